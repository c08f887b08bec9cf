/*
 * A schematic text item hosted on a canvas: one thumb moves it, another resizes it, and
 * context-menu items ask the window to edit its colour, font or text. Drag and resize handlers
 * record the position and size before and after each gesture, then bubble a routed event so
 * ancestors can read both pairs. While dragging, the item is kept inside the visible area of the
 * selected design tab's scroll viewer, which scrolls in 10-pixel steps when the item hits an edge.
 * Mouse enter and leave handlers share the main window's cursor with other modes, and that cursor
 * also decides whether a thumb drag moves the item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;


namespace PellaRen
{
    /// <summary>
    ///     Class outlining the features and physicality of a text box in a schematic
    /// </summary>
    public partial class Text_box : UserControl, IIdentifiable, IDraggable, IResizable
    {
        // routed events for text controls
        public static readonly RoutedEvent TextDragComplete_Event = EventManager.RegisterRoutedEvent("TextDragComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Text_box));
        /// <summary>
        /// Each event is registered once per type with the Bubble strategy, so a handler added on
        /// any ancestor, such as the canvas or window, receives it with this control as source.
        /// </summary>
        public static readonly RoutedEvent TextBeingDragged_Event = EventManager.RegisterRoutedEvent("TextBeingDragged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Text_box));
        public static readonly RoutedEvent TextMouseDown_Event = EventManager.RegisterRoutedEvent("TextMouseDown", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Text_box));
        public static readonly RoutedEvent TextColorChange_Event = EventManager.RegisterRoutedEvent("TextColorChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Text_box));
        public static readonly RoutedEvent TextFontSettingChange_Event = EventManager.RegisterRoutedEvent("TextFontSettingChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Text_box));
        public static readonly RoutedEvent TextChange_Event = EventManager.RegisterRoutedEvent("TextChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Text_box));
        public static readonly RoutedEvent TextResizeComplete_Event = EventManager.RegisterRoutedEvent("TextResizeComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Text_box));

        // custom properties
        private string id;
        /// <summary>
        /// The font fields and the position and size pairs only hold values for other code to read;
        /// nothing in this class applies the font fields to MyText.
        /// </summary>
        private FontFamily fonts;
        private FontWeight fontWeight;
        private FontStyle fontStyle;
        private double fontSize;
        private double beforeDragTop;
        private double beforeDragLeft;
        private double afterDragTop;
        private double afterDragLeft;
        private double heightBeforeResize;
        private double heightAfterResize;
        private double widthBeforeResize;
        private double widthAfterResize;
        private MainWindow mainWindow;

        /// <summary>
        /// The preview mouse-down handler is attached here rather than in markup. MainWindow comes
        /// from an "as" cast, so it is null when the application's main window is another type, and
        /// the cursor handlers read it on every mouse enter and leave.
        /// </summary>
        public Text_box()
        {
            InitializeComponent();
            this.PreviewMouseLeftButtonDown += TextMouseDown;
            MainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
        }

        /// <summary>
        /// using this function to expand the height of the
        /// text box relative to the amount of lines.
        /// </summary>
        public void AdjustHeight()
        {
            // The height is estimated as 1.5 times MyText's font size per line and only ever
            // grows. For example, 3 lines at size 12 give 54, so a box 40 high becomes 54, while a
            // box 80 high keeps its height.
            double lineHeight = MyText.LineCount*MyText.FontSize*1.5;
            if (lineHeight > this.Height)
            {
                this.Height = lineHeight;
            }   
        }
        #region Properties

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public FontFamily Fonts
        {
            get { return fonts; }
            set { fonts = value; }
        }

        /// <summary>
        /// These properties hide the inherited Control properties of the same name, so setting them
        /// through a Text_box reference only stores the value and does not change the rendered
        /// font.
        /// </summary>
        public FontWeight FontWeight
        {
            get { return fontWeight; }
            set { fontWeight = value; }
        }

        public FontStyle FontStyle
        {
            get { return fontStyle; }
            set { fontStyle = value; }
        }

        public double FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        /// <summary>
        /// The before and after values are filled by the thumb handlers below, so they hold
        /// meaningful numbers only after a drag or resize has started and completed.
        /// </summary>
        public double TopBeforeDrag
        {
            get { return beforeDragTop; }
            set { beforeDragTop = value; }
        }

        public double LeftBeforeDrag
        {
            get { return beforeDragLeft; }
            set { beforeDragLeft = value; }
        }

        public double TopAfterDrag
        {
            get { return afterDragTop; }
            set { afterDragTop = value; }
        }

        public double LeftAfterDrag
        {
            get { return afterDragLeft; }
            set { afterDragLeft = value; }
        }

        public double HeightBeforeResize
        {
            get { return heightBeforeResize; }
            set { heightBeforeResize = value; }
        }

        public double HeightAfterResize
        {
            get { return heightAfterResize; }
            set { heightAfterResize = value; }
        }

        public double WidthBeforeResize
        {
            get { return widthBeforeResize; }
            set { widthBeforeResize = value; }
        }

        public double WidthAfterResize
        {
            get { return widthAfterResize; }
            set { widthAfterResize = value; }
        }

        private MainWindow MainWindow
        {
            get { return mainWindow; }
            set { mainWindow = value; }
        }
        #endregion

        #region Function

        /// <summary>
        /// Because this runs on the tunnelling preview event, it fires before child controls handle
        /// the click, but it raises TextMouseDown only when the press lands on BaseThumb.
        /// </summary>
        private void TextMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (BaseThumb.IsMouseOver)
            {
                RaiseEvent(new RoutedEventArgs(TextMouseDown_Event, this));
            }
        }
        #endregion

        #region Thumb Listeners
        private void BaseThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            // Movement is allowed only while BaseThumb shows the hand cursor, which the
            // mouse-enter handler sets only when the window cursor was the plain arrow; another
            // mode's cursor or the resize cursor blocks it.
            if (BaseThumb.Cursor == Cursors.Hand)
            {
                double currentLeft = Canvas.GetLeft(TextControl);
                double currentTop = Canvas.GetTop(TextControl);

                Canvas.SetLeft(TextControl, currentLeft + e.HorizontalChange);
                Canvas.SetTop(TextControl, currentTop + e.VerticalChange);

                // The bounds come from the scroll viewer named "scrollViewer" in the template of
                // the selected tab's DesignTabContainer, and canvas coordinates are offsets
                // divided by the tab's Zoom.
                CloseableTabItem ti = MainWindow.designTabs.SelectedItem as CloseableTabItem;
                DesignTabContainer dv;
                ScrollViewer sv = new ScrollViewer();
                if (ti != null)
                {
                    dv = ti.Content as DesignTabContainer;
                    sv = dv.Template.FindName("scrollViewer", dv) as ScrollViewer;
                }


                // Past the left visible edge, the view scrolls back 10 pixels and the item is
                // pinned to the edge. With HorizontalOffset 200 and Zoom 2 that edge is 100 in
                // canvas units.
                if (Canvas.GetLeft(TextControl) < sv.HorizontalOffset / ti.Zoom)
                {
                    sv.ScrollToHorizontalOffset(sv.HorizontalOffset - 10);
                    Canvas.SetLeft(TextControl, sv.HorizontalOffset / ti.Zoom);
                }

                else if (Canvas.GetLeft(TextControl) > -this.Width + ((sv.HorizontalOffset + sv.ViewportWidth) / ti.Zoom))
                {

                    sv.ScrollToHorizontalOffset(sv.HorizontalOffset + 10);
                    Canvas.SetLeft(TextControl, -this.Width + ((sv.HorizontalOffset + sv.ViewportWidth) / ti.Zoom));
                }

                // The vertical checks mirror the horizontal ones, using VerticalOffset,
                // ViewportHeight and this control's Height.
                if (Canvas.GetTop(TextControl) < sv.VerticalOffset / ti.Zoom)
                {
                    sv.ScrollToVerticalOffset(sv.VerticalOffset - 10);
                    Canvas.SetTop(TextControl, sv.VerticalOffset / ti.Zoom);
                }

                else if (Canvas.GetTop(TextControl) > -this.Height + ((sv.VerticalOffset + sv.ViewportHeight) / ti.Zoom))
                {
                    sv.ScrollToVerticalOffset(sv.VerticalOffset + 10);
                    Canvas.SetTop(TextControl, -this.Height + ((sv.VerticalOffset + sv.ViewportHeight) / ti.Zoom));
                }

                TextControl.RaiseEvent(new RoutedEventArgs(TextBeingDragged_Event, this));
            }
        }

        /// <summary>
        /// Only the end position is recorded here; the start values were captured in DragStarted,
        /// so handlers of TextDragComplete can compare the two pairs.
        /// </summary>
        private void BaseThumb_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            TextControl.LeftAfterDrag = Canvas.GetLeft(TextControl);
            TextControl.TopAfterDrag = Canvas.GetTop(TextControl);

            TextControl.RaiseEvent(new RoutedEventArgs(TextDragComplete_Event, this));
        }

        private void BaseThumb_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            TextControl.LeftBeforeDrag = Canvas.GetLeft(TextControl);
            TextControl.TopBeforeDrag = Canvas.GetTop(TextControl);
            // The size is captured too, so a plain move also leaves a current before-resize size.
            TextControl.HeightBeforeResize = TextControl.Height;
            TextControl.WidthBeforeResize = TextControl.Width;
        }
        #endregion

        #region Custom Context Menu
        /// <summary>
        /// The context-menu handlers make no change themselves; they only bubble a request for
        /// ancestors to handle.
        /// </summary>
        private void ChangeColorSetting_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(TextColorChange_Event, this));
        }

        private void ChangeFontSetting_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(TextFontSettingChange_Event, this));
        }
        #endregion

        #region Text

        private void MyText_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void BaseThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            // The window cursor is changed only from the arrow, so a cursor set by another mode is
            // left as it is and copied onto the thumb instead.
            if (MainWindow.Cursor == Cursors.Arrow)
            {
                MainWindow.Cursor = Cursors.Hand;
                BaseThumb.Cursor = Cursors.Hand;
            }
            else
            {
                BaseThumb.Cursor = MainWindow.Cursor;
            }
            TextControl.MyText.BorderBrush = Brushes.Black;
            BaseThumb.Opacity = .2;
        }

        private void BaseThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            // The arrow is restored only when the window still shows the hand, so a cursor another
            // mode set in the meantime survives.
            if (MainWindow.Cursor == Cursors.Hand)
            {
                MainWindow.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
            TextControl.MyText.BorderBrush = System.Windows.Media.Brushes.Transparent;
            BaseThumb.Opacity = 0;
        }

        private void TextDoulbeClick(object sender, MouseButtonEventArgs e)
        {
        }
        #endregion

        #region Right-Click Context Menu
        private void ChangeText_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(TextChange_Event, this));
        }
        #endregion
        #region Resize Thumb Drag
        private void ResizeThumb_Enter(object sender, MouseEventArgs e)
        {
            if (MainWindow.Cursor == Cursors.Arrow)
            {
                // The thumb takes the resize cursor as well, which stops BaseThumb_DragDelta from
                // moving the item while resizing.
                MainWindow.Cursor = Cursors.SizeNWSE;
                BaseThumb.Cursor = Cursors.SizeNWSE;
            }
            else
            {
                BaseThumb.Cursor = MainWindow.Cursor;
            }
            TextControl.MyText.BorderBrush = Brushes.Black;
            BaseThumb.Opacity = .2;
            ResizeThumb.Opacity = 1;
        }

        private void ResizeThumb_Leave(object sender, MouseEventArgs e)
        {
            if (MainWindow.Cursor == Cursors.SizeNWSE)
            {
                MainWindow.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
            TextControl.MyText.BorderBrush = System.Windows.Media.Brushes.Transparent;
            BaseThumb.Opacity = 0;
            ResizeThumb.Opacity = 0;
        }

        private void ResizeThumb_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            TextControl.HeightBeforeResize = TextControl.Height;
            TextControl.WidthBeforeResize = TextControl.Width;
        }

        private void ResizeThumb_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            TextControl.LeftAfterDrag = Canvas.GetLeft(TextControl);
            TextControl.TopAfterDrag = Canvas.GetTop(TextControl);

            // The before-drag position is set equal to the after-drag position, so a resize shows
            // no movement to anything comparing the two pairs.
            TextControl.LeftBeforeDrag = TextControl.LeftAfterDrag;
            TextControl.TopBeforeDrag = TextControl.TopAfterDrag;

            TextControl.HeightAfterResize = TextControl.Height;
            TextControl.WidthAfterResize = TextControl.Width;

            TextControl.RaiseEvent(new RoutedEventArgs(TextResizeComplete_Event, this));
        }

        private void ResizeThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            double heightNew = TextControl.Height + e.VerticalChange;
            double widthNew = TextControl.Width + e.HorizontalChange;

            // Both new dimensions must meet the minimum of 65 wide and 40 high, or neither
            // changes. With Width 70 and a horizontal change of -10, the width would be 60, so the
            // height is not changed either.
            if (widthNew >= 65 && heightNew >= 40)
            {
                TextControl.Width = widthNew;
                TextControl.Height = heightNew;
            }
        }
        #endregion

        private void MyText_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hovering over the text shows the border and a faint thumb but leaves both cursors
            // unchanged.
            TextControl.MyText.BorderBrush = Brushes.Black;
            BaseThumb.Opacity = .2;
        }

        private void MyText_MouseLeave(object sender, MouseEventArgs e)
        {
            TextControl.MyText.BorderBrush = Brushes.Transparent;
            BaseThumb.Opacity = 0;
        }
    }
}
