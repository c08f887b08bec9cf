/*
 * A WPF label on a Canvas that shows its Text, opens a property dialog on double-click or from its
 * context menu, and can delete itself or copy the selected labels. Copying marks this label
 * selected and gathers every selected label of exactly this type from the parent Canvas. It writes
 * their position, size, text and font settings as XML to a fixed file under the application's base
 * directory, replacing any earlier copy. The point helpers store Canvas coordinates in public
 * fields for other code to read. Copy, delete and the mouse-down helper expect the visual parent
 * to be a Canvas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Markup;
using System.Windows.Xps.Packaging;
using System.Xml.Linq;
using System.Windows.Media;

namespace GalroNia
{
    public class NotationLabelCtrl : Label
    {
        /// <summary>
        /// Pointer position in the parent Canvas's coordinates, filled by
        /// GetLabelCtrlMouseDownPoints.
        /// </summary>
        public Point origMouseDownPoint;
        /// <summary>
        /// Canvas.Left and Canvas.Top of this label as captured by GetLabelCtrlOrigPoints, and
        /// written into the copied XML; a component is NaN if that attached property was never set.
        /// </summary>
        public Point origOriginPoint;

        /// <summary>
        /// Registered under the name Text with the default "Text", so a new label shows that word
        /// until Text is assigned.
        /// </summary>
        public static readonly DependencyProperty textProperty =
            DependencyProperty.Register("Text",
            typeof(string),
            typeof(NotationLabelCtrl),
            new PropertyMetadata("Text"));

        public string Text
        {
            get { return (string)GetValue(textProperty); }
            set { SetValue(textProperty, value); }
        }

        /// <summary>
        /// No default is given, so Left starts at 0; it is separate from the Canvas.Left attached
        /// value that positioning and copying read.
        /// </summary>
        public static readonly DependencyProperty LeftProperty =
            DependencyProperty.Register("Left",
            typeof(int),
            typeof(NotationLabelCtrl),
            new PropertyMetadata());

        public int Left
        {
            get { return (int)GetValue(LeftProperty); }
            set { SetValue(LeftProperty, value); }
        }

        public static readonly DependencyProperty TopProperty =
            DependencyProperty.Register("Top",
            typeof(int),
            typeof(NotationLabelCtrl),
            new PropertyMetadata());

        public int Top
        {
            get { return (int)GetValue(TopProperty); }
            set { SetValue(TopProperty, value); }
        }

        /// <summary>
        /// Selection flag that the copy command checks to decide which labels on the Canvas are
        /// written out.
        /// </summary>
        public static readonly DependencyProperty isSelectedProperty =
            DependencyProperty.Register("IsSelected",
            typeof(bool),
            typeof(NotationLabelCtrl), 
            new PropertyMetadata(false));

        public bool IsSelected
        {
            get { return (bool)GetValue(isSelectedProperty); }
            set { SetValue(isSelectedProperty, value); }
        }

        public NotationLabelCtrl()
        {
            // The label shows its Text, and the property dialog's edits of Content reach Text.
            this.SetBinding(ContentProperty, new System.Windows.Data.Binding("Text") { Source = this, Mode = System.Windows.Data.BindingMode.TwoWay });
            // Double-clicking opens the same property dialog as the Property menu item.
            this.MouseDoubleClick += new MouseButtonEventHandler(NotationLabelCtrl_MouseDoubleClick);

            // create context menu
            ContextMenu ctxMenu = new ContextMenu();

            // create menu items
            MenuItem miAdd = new MenuItem();
            miAdd.Header = "Property";
            miAdd.Click += menuItem_Click;
            ctxMenu.Items.Add(miAdd);

            MenuItem miDel = new MenuItem();
            miDel.Header = "Delete";
            miDel.Click += menuItemDel_Click;
            ctxMenu.Items.Add(miDel);

            MenuItem miCopy = new MenuItem();
            miCopy.Header = "Copy";
            miCopy.Click += menuItemCopy_Click;
            ctxMenu.Items.Add(miCopy);

            // set menu as context menu for this label
            this.ContextMenu = ctxMenu;
        }


        public void GetLabelCtrlOrigPoints()
        {
            Canvas Canvas1 = VisualTreeHelper.GetParent(this) as Canvas;
            origOriginPoint = new Point(Canvas.GetLeft(this), Canvas.GetTop(this));
        }

        public void GetLabelCtrlMouseDownPoints(object sender, MouseEventArgs e)
        {
            Canvas Canvas1 = VisualTreeHelper.GetParent(this) as Canvas;
            origMouseDownPoint = e.GetPosition(Canvas1);
        }

        void menuItemCopy_Click(object sender, RoutedEventArgs e)
        {
            // Marks this label first so the right-clicked label is copied even when it was not
            // already selected.
            IsSelected = true;
            string copiedRailLabelCtrls = AppDomain.CurrentDomain.BaseDirectory + "\\Program Resources\\Temp\\Resource.ltpc";

            Canvas Canvas1 = VisualTreeHelper.GetParent(this) as Canvas;


            List<NotationLabelCtrl> allCopiedNotationLabelControls = new List<NotationLabelCtrl>();
            foreach (var item in Canvas1.Children)
            {

                // The exact type comparison means subclasses of this control are not collected.
                if (item.GetType() == typeof(NotationLabelCtrl) && ((NotationLabelCtrl)item).IsSelected)
                {
                    NotationLabelCtrl NotationLabelControl = item as NotationLabelCtrl;
                    allCopiedNotationLabelControls.Add(NotationLabelControl);

                }
            }

            // Only this label's flag is cleared here; other labels stay selected after the copy.
            IsSelected = false;

            // serialize the list of NotationLabelControls
            IEnumerable<NotationLabelCtrl> someRailLabelCtrls = allCopiedNotationLabelControls;

            XElement xRailLabelCtrl = SerializeCopiedNotationLabelCtrl(someRailLabelCtrls);

            //插入添加内容.
            XElement XrootRailLabelCtrl = new XElement("Root");
            XrootRailLabelCtrl.Add(xRailLabelCtrl);

            // Save to file
            mtdSaveCopiedElementsToFile(XrootRailLabelCtrl, copiedRailLabelCtrls);
        }

        private XElement SerializeCopiedNotationLabelCtrl(IEnumerable<NotationLabelCtrl> notationLabelCtrls)
        {        // serialize notationLabelControls in XML format
            // Each value is stored as the object's text form, so brushes, font family, style,
            // weight and the origin point become strings rather than structured elements; the
            // result holds one NotationLabelControl element per copied label.
            XElement xNotationLabelControls = new XElement("NotationLabelControls",
                                      from item in notationLabelCtrls
                                      select new XElement("NotationLabelControl",
                new XElement("Left", Canvas.GetLeft(item)),
                new XElement("Top", Canvas.GetTop(item)),
                new XElement("Width", item.Width),
                new XElement("Height", item.Height),
                new XElement("Text", item.Text),
                new XElement("Background", item.Background),
                new XElement("FontFamily", item.FontFamily),
                new XElement("FontSize", item.FontSize),
                new XElement("Foreground", item.Foreground),
                new XElement("FontStyle", item.FontStyle),
                new XElement("FontWeight", item.FontWeight),
                new XElement("origOriginPoint", item.origOriginPoint)
                           ));

            return xNotationLabelControls;
        }

        //save in a file
        private void mtdSaveCopiedElementsToFile(XElement xElement, string FilePathName)
        {
            // If file exist, delete first
            if (File.Exists(FilePathName)) File.Delete(FilePathName);

            // The existing file is deleted before this try block, so only directory creation and
            // saving failures reach the message box.
            try
            {
                FileInfo f = new FileInfo(FilePathName);
                // Creates any missing folders on the path; an existing folder is left as is.
                f.Directory.Create();  // If need to create directory

                // Save into file
                xElement.Save(FilePathName);
            }
            catch (Exception e)
            {
                // The stack trace becomes the message body and the exception message the caption.
                MessageBox.Show(e.StackTrace, e.Message, MessageBoxButton.OK, MessageBoxImage.Error);

            }
        }

        public void menuItem_Click(object sender, RoutedEventArgs e)
        {
            mtdShowDialog(sender);
        }

        void menuItemDel_Click(object sender, RoutedEventArgs e)
        {
            Canvas Canvas1 = VisualTreeHelper.GetParent(this) as Canvas;
            // Removing the label from the Canvas children takes it off the drawing surface.
            Canvas1.Children.Remove(this);
        }

        public void NotationLabelCtrl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            mtdShowDialog(sender);
        }

        public void mtdShowDialog(object sender) 
        {
            // 在长Label处双击即可出现属性编辑窗，解决对齐问题.
            NotationLabelCtrl obj = sender as NotationLabelCtrl;

            // From a double-click the sender is this label itself; from the Property menu item the
            // sender is the MenuItem, so this cast yields null there, while the DataContext below
            // is this label in both cases.
            NotationLabelCtrlDiag ntlc = new NotationLabelCtrlDiag(obj);

            // If it is clicked....
            ntlc.DataContext = this;
            // ShowDialog blocks until the dialog is closed.
            ntlc.ShowDialog();
        }

    }
}
