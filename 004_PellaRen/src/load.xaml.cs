/*
 * Implements a draggable, resizable load block for a WPF design canvas. It keeps the load's
 * settings (input voltage, nominal and peak current, name and comment) in dependency properties,
 * and shows the active values in Label_in as "V, A". Body-thumb handlers move the block with
 * snapping and auto-scrolling, while the corner thumb resizes it within fixed limits. Both record
 * before and after position and size, so listeners can compare them, and each change of interest
 * is reported by raising a bubbling routed event. The enable, peak and nominal buttons and the
 * property dialog all rewrite the PkSel/NomSel pair and the label together, and the hover handlers
 * use the main window cursor as a shared mode flag that dragging and double-clicking later test.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Media;

namespace PellaRen
{
    public partial class Load : UserControl, IIdentifiable, IDraggable, IResizable
    {
        #region Fields and Parameters
        #region ID, Connectivity, and Prevous, Post Drag Parameters
        public string ID { get; set; }
        public string NetID { get; set; }
        /// <summary>
        /// NomSel and PkSel form a pair: every assignment in this class sets one true and the other
        /// false. The label shows Inom when NomSel holds and Ipeak when PkSel holds.
        /// </summary>
        public bool NomSel { get; set; }
        public bool PkSel { get; set; }
        /// <summary>
        /// The constructor does not create these lists, so they stay null until a caller assigns
        /// them.
        /// </summary>
        public List<string> ParentID { get; set; }
        public List<string> ChildrenID { get; set; }
        public Point InputTerminalCoord { get; set; }
        /// <summary>
        /// These before/after pairs let a listener of the drag or resize events compare the old and
        /// new placement. A resize copies the after position into the before position, so it does
        /// not look like a move.
        /// </summary>
        public double TopBeforeDrag { get; set; }
        public double LeftBeforeDrag { get; set; }
        public double TopAfterDrag { get; set; }
        public double LeftAfterDrag { get; set; }
        public double HeightBeforeResize { get; set; }
        public double HeightAfterResize { get; set; }
        public double WidthBeforeResize { get; set; }
        public double WidthAfterResize { get; set; }
        /// <summary>
        /// When false, the label shows 0A in place of the selected current. It starts true.
        /// </summary>
        public bool EnableStatus { get; set; }
        /// <summary>
        /// Pointer position relative to this control, captured when a body drag starts.
        /// </summary>
        private Point CursorLocation { get; set; }
        /// <summary>
        /// Found with an as-cast, so it is null if the application's main window is not a
        /// MainWindow. The cursor and snapping code uses it without a null check.
        /// </summary>
        private MainWindow mainWindow { get; set; }
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Backs LoadName. The field name differs, but the registered property name is "LoadName",
        /// and that is the name bindings must use. The default name is "LOAD".
        /// </summary>
        public static readonly DependencyProperty PartNameProperty =
            DependencyProperty.Register(
                "LoadName",
                typeof(string),
                typeof(Load),
                new PropertyMetadata("LOAD"));

        public string LoadName
        {
            get { return (string)GetValue(PartNameProperty); }
            set { SetValue(PartNameProperty, value); }
        }

        /// <summary>
        /// Defaults to 0, so a new block reads "0V, 15A" until Vin is set.
        /// </summary>
        public static readonly DependencyProperty VinProperty =
            DependencyProperty.Register(
                "Vin",
                typeof(double),
                typeof(Load),
                new PropertyMetadata(0.0));

        public double Vin
        {
            get { return (double)GetValue(VinProperty); }
            set { SetValue(VinProperty, value); }
        }

        public static readonly DependencyProperty InomProperty =
            DependencyProperty.Register(
                "Inom",
                typeof(double),
                typeof(Load),
                new PropertyMetadata(10.0));

        /// <summary>
        /// Registered as "Ipeak" although the field is IpkProperty. Its default of 15 is the
        /// current shown first, because PkSel starts true.
        /// </summary>
        public static readonly DependencyProperty IpkProperty =
            DependencyProperty.Register(
                "Ipeak",
                typeof(double),
                typeof(Load),
                new PropertyMetadata(15.0));

        public static readonly DependencyProperty LoadCommentProperty =
            DependencyProperty.Register(
                "LoadComment",
                typeof(string),
                typeof(Load),
                 new PropertyMetadata(null));

        public double Inom
        {
            get { return (double)GetValue(InomProperty); }
            set { SetValue(InomProperty, value); }
        }

        public double Ipeak
        {
            get { return (double)GetValue(IpkProperty); }
            set { SetValue(IpkProperty, value); }
        }

        public string LoadComment
        {
            get { return (string)GetValue(LoadCommentProperty); }
            set { SetValue(LoadCommentProperty, value); }
        }
        #endregion

        #region Routed Events
        /// <summary>
        /// All six events bubble, so one handler on an ancestor can receive them from every block.
        /// Each is raised with the block as its source.
        /// </summary>
        public static readonly RoutedEvent Terminal_ClickEvent =
            EventManager.RegisterRoutedEvent("TerminalClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Load));

        public static readonly RoutedEvent LoadDragComplete_Event =
            EventManager.RegisterRoutedEvent("LoadDragComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Load));

        public static readonly RoutedEvent LoadResizeComplete_Event =
            EventManager.RegisterRoutedEvent("LoadResizeComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Load));

        public static readonly RoutedEvent LoadBeingDragged_Event =
            EventManager.RegisterRoutedEvent("LoadBeingDragged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Load));

        public static readonly RoutedEvent LoadMouseDown_Event =
            EventManager.RegisterRoutedEvent("LoadMouseDown", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Load));

        public static readonly RoutedEvent LoadColorChange_Event =
            EventManager.RegisterRoutedEvent("LoadColorChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Load));
        #endregion
        #endregion

        #region Constructor
        public Load()
        {
            InitializeComponent();
            this.MouseDoubleClick += LoadMouseDoubleClick;
            // PreviewMouseLeftButtonDown tunnels down from the root, so LoadMouseDown sees the
            // press before the thumbs or buttons inside can handle it.
            this.PreviewMouseLeftButtonDown += LoadMouseDown;
            EnableStatus = true;
            PkSel = true;
            NomSel = false;
            // Built after the flags above, so the first label uses Ipeak. With the defaults it
            // reads "0V, 15A".
            Label_in.Content = Math.Round(this.Vin, 3) + "V, " + Ipeak + "A";
            mainWindow = Application.Current.MainWindow as MainWindow;
        }
        #endregion

        #region Behavior Functions
        #region Override
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The null check keeps a missing TerminalButton from throwing while the click handler
            // is attached.
            if (TerminalButton != null)
            {
                TerminalButton.Click += Terminal_Click;
            }
        }


        void TerminalMouseEnter(object sender, MouseEventArgs e)
        {
            // Because && binds tighter than ||, this reads Hand || (Arrow && not Pen). Over the
            // terminal, either plain cursor becomes a crosshair, and any other window cursor is
            // left alone.
            if (this.mainWindow.Cursor == Cursors.Hand || this.mainWindow.Cursor == Cursors.Arrow &&
                this.mainWindow.Cursor != Cursors.Pen)
            {
                this.mainWindow.Cursor = Cursors.Cross;
                BaseThumb.Cursor = Cursors.Cross;
            }

        }

        void TerminalMouseLeave(object sender, MouseEventArgs e)
        {

            // In Wiring mode the crosshair is kept after the pointer leaves the terminal, so only
            // outside that mode does the cursor return to Arrow.
            if (this.mainWindow.Cursor == Cursors.Cross && this.mainWindow.Cursor != Cursors.Pen&& this.mainWindow.Mode != "Wiring")
            {
                this.mainWindow.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
        }

        private void Terminal_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(Terminal_ClickEvent, this));
        }

        private void LoadMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only presses over the body thumb are reported. Presses elsewhere in the block do not
            // raise LoadMouseDown.
            if (BaseThumb.IsMouseOver)
            {
                RaiseEvent(new RoutedEventArgs(LoadMouseDown_Event, this));
            }
        }

        private void LoadMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The dialog opens only for a double-click on the body in the plain move state (Hand
            // cursor). It does not open while the pointer is over the terminal area or while the
            // terminal, enable, peak or nominal buttons are pressed.
            if (!TerminalRect.IsMouseOver && !TerminalButton.IsPressed && !EnableButton.IsPressed &&
                !Peak.IsPressed && !Nominal.IsPressed && BaseThumb.IsMouseOver && BaseThumb.Cursor == Cursors.Hand)
            {
                LoadPartBinding();
            }
        }
        #endregion

        #region Drag and Resize part
        private void BaseThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // The after values are stored before the event is raised, so handlers can read them
            // against the values saved in BaseThumb_DragStarted.
            this.LoadControl.LeftAfterDrag = Canvas.GetLeft(this.LoadControl);
            this.LoadControl.TopAfterDrag = Canvas.GetTop(this.LoadControl);
            LoadControl.RaiseEvent(new RoutedEventArgs(LoadDragComplete_Event, this));
           

        }

        private void PThumb_BR_ResizeCompleted(object sender, DragCompletedEventArgs e)
        {
            LoadControl.LeftAfterDrag = Canvas.GetLeft(LoadControl);
            LoadControl.TopAfterDrag = Canvas.GetTop(LoadControl);
            // Copying after into before marks the resize as not being a move: listeners see a
            // position change of zero.
            LoadControl.LeftBeforeDrag = LoadControl.LeftAfterDrag;
            LoadControl.TopBeforeDrag = LoadControl.TopAfterDrag;
            LoadControl.HeightAfterResize = LoadControl.Height;
            LoadControl.WidthAfterResize = LoadControl.Width;
            RaiseEvent(new RoutedEventArgs(LoadResizeComplete_Event, this));
        }

        private void BaseThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            // Size is captured here as well, so a listener has a consistent before-state even
            // though only the position changes during a body drag.
            this.LoadControl.LeftBeforeDrag = Canvas.GetLeft(this.LoadControl);
            this.LoadControl.TopBeforeDrag = Canvas.GetTop(this.LoadControl);
            this.LoadControl.HeightBeforeResize = this.LoadControl.Height;
            this.LoadControl.WidthBeforeResize = this.LoadControl.Width;
            LoadControl.CursorLocation = Mouse.GetPosition(this);
        }
        private void PThumb_BR_ResizeStarted(object sender, DragStartedEventArgs e)
        {
            LoadControl.HeightBeforeResize = LoadControl.Height;
            LoadControl.WidthBeforeResize = LoadControl.Width;
        }
        #endregion

        #region Load specific behavior
        private void OnClick(object sender, RoutedEventArgs e)
        {
            // A GreenYellow button forces EnableStatus true, so the next test always disables: the
            // button turns red and the label shows 0A. With any other background, the stored
            // EnableStatus decides. From false, the block re-enables, turns the button GreenYellow
            // and shows the selected current.
            if (EnableButton.Background == Brushes.GreenYellow)
            {
                this.EnableStatus = true;
                if (NomSel)
                {
                    Label_in.Content = Math.Round(this.Vin, 3) + "V, " + Inom + "A";
                }
                else if (PkSel)
                {
                    Label_in.Content = Math.Round(this.Vin, 3) + "V, " + Ipeak + "A";
                }
            }
            if (EnableStatus)
            {
                
                EnableButton.Background = Brushes.Red;
                this.EnableStatus = false;
                Label_in.Content = Math.Round(this.Vin, 3) + "V, " + "0A";
            }
            else
            {
                EnableButton.Background = Brushes.GreenYellow;
                this.EnableStatus = true;
                if (NomSel)
                {
                    Label_in.Content = Math.Round(this.Vin, 3) + "V, " + Inom + "A";
                }
                else if (PkSel)
                {
                    Label_in.Content = Math.Round(this.Vin, 3) + "V, " + Ipeak + "A";
                }
            }
        }

        private void Peak_Click(object sender, RoutedEventArgs e)
        {
            // Trace: a red Peak button sets PkSel false, so the test below takes the else branch
            // and selects peak. With any other background, PkSel decides, and when it is true the
            // selection moves to nominal. In each case the buttons are recolored to match the new
            // pair.
            if (Peak.Background == Brushes.Red)
            {
                PkSel = false;
                NomSel = true;
                Label_in.Content = Math.Round(this.Vin, 3) + "V, " + Inom + "A";
            }
            if (PkSel)
            {
                PkSel = false;
                NomSel = true;
                Nominal.Background = Brushes.GreenYellow;
                Peak.Background = Brushes.Red;
                Label_in.Content = Math.Round(this.Vin, 3) + "V, " + Inom + "A";
            }
            else
            {
                PkSel = true;
                NomSel = false;
                Peak.Background = Brushes.GreenYellow;
                Nominal.Background = Brushes.Red;
                Label_in.Content = Math.Round(this.Vin, 3) + "V, " + Ipeak + "A";
            }
            // UpdateLayout makes both buttons re-measure and re-arrange right away instead of
            // waiting for the next layout pass.
            Peak.UpdateLayout();
            Nominal.UpdateLayout();

        }

        private void Nominal_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors Peak_Click. A GreenYellow Nominal button sets NomSel true, so the next test
            // switches to peak. Otherwise NomSel decides, and when it is false the selection moves
            // to nominal.
            if (Nominal.Background == Brushes.GreenYellow)
            {
                NomSel = true;
                PkSel = false;
                Label_in.Content = Math.Round(this.Vin, 3) + "V, " + Inom + "A";
            }
            if (NomSel)
            {
                NomSel = false;
                PkSel = true;
                Nominal.Background = Brushes.Red;
                Peak.Background = Brushes.GreenYellow;
                Label_in.Content = Math.Round(this.Vin, 3) + "V, " + Ipeak + "A";
            }
            else
            {
                NomSel = true;
                PkSel = false;
                Nominal.Background = Brushes.GreenYellow;
                Peak.Background = Brushes.Red;
                Label_in.Content = Math.Round(this.Vin, 3) + "V, " + Inom + "A";
            }
            Peak.UpdateLayout();
            Nominal.UpdateLayout();
        }
        #endregion

        #region Load Setting Change
        private void ChangeLoadSetting_Click(object sender, RoutedEventArgs e)
        {
            LoadPartBinding();
        }

        public void LoadPartBinding()
        {
            // The dialog is filled from the current state, and ShowDialog blocks until it closes.
            // Nothing is applied unless OK_btn_click is set.
            LoadPropertyWindow LPW = new LoadPropertyWindow();
            LPW.Text_input.Text = LText.Text;
            LPW.Inom_input.Text = Inom.ToString();
            LPW.Ipk_input.Text = Ipeak.ToString();
            LPW.CommentBox.Text = LoadComment;
            LPW.PkSelect.IsChecked = PkSel;
            LPW.NomSelect.IsChecked = NomSel;
            LPW.ShowDialog();

            if (LPW.OK_btn_click)
            {
                // LText is bound to the dialog's text box rather than given a copied string, so it
                // takes that box's text. LoadName is then read back from LText.
                Binding binding = new Binding();
                binding.Source = LPW.Text_input;
                binding.Path = new PropertyPath("Text");
                LText.SetBinding(TextBox.TextProperty, binding);

                LoadName = LText.Text.ToString();

                LoadComment = LPW.CommentBox.Text;

                string temp;
                
                //Inom
                try
                {
                    temp = LPW.Inom_input.Text.ToString();
                    // Commas become dots, so "1,5" is read as 1.5 under any culture. Text that
                    // still fails to convert, including an empty box, resets the value to 1.
                    temp = ParseStr_CommaForDouble(temp);
                    Inom = Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    // The fallback parses "1" with the current culture, which gives 1 in any
                    // culture.
                    MessageBox.Show("Illegal characters are used for Inom. Temporarily reset it to 1.");
                    temp = "1";
                    Inom = Convert.ToDouble(temp);
                }

                //Ipeak
                try
                {
                    // Converted the same way as Inom, but in its own try block, so a bad Ipeak
                    // resets only Ipeak to 1 and leaves a valid Inom unchanged.
                    temp = LPW.Ipk_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Ipeak = Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Ipeak. Temporarily reset it to 1.");
                    temp = "1";
                    Ipeak = Convert.ToDouble(temp);
                }
                


                // IsChecked is a nullable bool, so only an explicit true selects peak. False or
                // null selects nominal.
                if (LPW.PkSelect.IsChecked == true)
                {
                    PkSel = true;
                    NomSel = false;
                    Peak.Background = Brushes.GreenYellow;
                    Nominal.Background = Brushes.Red;
                    Label_in.Content = Vin + "V, " + Ipeak + "A";


                }
                else
                {
                    PkSel = false;
                    NomSel = true;
                    Peak.Background = Brushes.Red;
                    Nominal.Background = Brushes.GreenYellow;
                    Label_in.Content = Vin + "V, " + Inom + "A";
                }
            }
        }
        #endregion
        #region Comment related
        private void ShowLoadComment_Click(object sender, RoutedEventArgs e)
        {
            CommentText.Visibility = Visibility.Visible;
        }

        private void HideLoadComment_Click(object sender, RoutedEventArgs e)
        {
            // Collapsed, not Hidden, so the hidden comment takes no layout space.
            CommentText.Visibility = Visibility.Collapsed;
        }
        #endregion
        #region Extra exception handle for string with ','
        private string ParseStr_CommaForDouble(string temp)
        {

            // Every comma is replaced, not just one. For example, "1,234.5" becomes "1.234.5",
            // which the invariant-culture conversion rejects, so the caller falls back to 1.
            if (temp.Contains(","))
                temp = temp.Replace(",", ".");
            return temp;
        }
        #endregion
        #region Drag and drop related Thumb Part
        private void ChangeSize(object sender, DragDeltaEventArgs e)
        {

            // The new size is the current size plus the thumb's movement since the last delta
            // event.
            double yadjust = LoadControl.Height + e.VerticalChange;
            double xadjust = LoadControl.Width + e.HorizontalChange;


            // Width is held to 155..260 and height to 56..110, so dragging past a limit leaves the
            // block at that limit.
            if (xadjust <= 155)
                xadjust = 155;
            else if (xadjust >= 260)
                xadjust = 260;

            if (yadjust <= 56)
                yadjust = 56;
            else if (yadjust >= 110)
                yadjust = 110;

            LoadControl.Width = xadjust;
            LoadControl.Height = yadjust;
            // Maximum name length follows the width as (Width - 32) / 8, converted with
            // round-half-to-even. At 180 wide that is 18.5, giving 18; at 155 it is 15.375, giving
            // 15; at 260 it is 28.5, giving 28.
            LoadControl.LText.MaxLength = Convert.ToInt16((LoadControl.Width - 32) / 8);
        }

        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Only a body in the plain move state (Hand cursor) is moved. Under any other body
            // cursor, such as the crosshair, the block stays in place.
            if (BaseThumb.Cursor == Cursors.Hand)
            {
                double xadjust = Canvas.GetLeft(LoadControl);
                double yadjust = Canvas.GetTop(LoadControl);

                // Snapping works on a reference point 101 right of the left edge and at
                // mid-height, not on the corner. For a block at left 200, top 40 and height 56,
                // that point is (301, 68) plus the movement. The snapped point is shifted back by
                // the same amounts to give the new corner.
                xadjust = xadjust + 101 + e.HorizontalChange;
                yadjust = yadjust + this.Height / 2 + e.VerticalChange;

                xadjust = mainWindow.GetXSnapPoints(xadjust, 15, new List<UIElement> { this });
                yadjust = mainWindow.GetYSnapPoints(yadjust, 15, new List<UIElement> { this });

                Canvas.SetLeft(LoadControl, (xadjust - 101));
                Canvas.SetTop(LoadControl, (yadjust - this.Height / 2) );


                // The scroll viewer of the selected design tab gives the visible region. Its
                // offsets are divided by the tab's Zoom to turn viewer pixels into canvas units.
                CloseableTabItem selectedTab = mainWindow.designTabs.SelectedItem as CloseableTabItem;
                ScrollViewer scrollViewer = new ScrollViewer();
                if (selectedTab != null)
                {
                    DesignTabContainer container = selectedTab.Content as DesignTabContainer;
                    scrollViewer = container.Template.FindName("scrollViewer", container) as ScrollViewer;
                }

                // The left edge may go up to 100 units past the visible left side. Beyond that,
                // the view scrolls back 10 pixels and the block is pinned to the bound. With
                // HorizontalOffset 300 and Zoom 1.5, the bound is -100 + 200 = 100.
                if (Canvas.GetLeft(LoadControl) < -100 + (scrollViewer.HorizontalOffset / selectedTab.Zoom))
                {
                    scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - 10);
                    Canvas.SetLeft(LoadControl, -100 + (scrollViewer.HorizontalOffset / selectedTab.Zoom));
                }
                else if (Canvas.GetLeft(LoadControl) > -Width + (scrollViewer.HorizontalOffset + scrollViewer.ViewportWidth) / selectedTab.Zoom)
                {
                    // The right bound keeps the whole width in view: the left edge may not exceed
                    // the visible right side minus Width.
                    scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + 10);
                    Canvas.SetLeft(LoadControl, -Width + (scrollViewer.HorizontalOffset + scrollViewer.ViewportWidth) / selectedTab.Zoom);
                }
                // Vertically, the top edge is held inside the view with no margin, and the bottom
                // edge by subtracting Height. Both use the same 10-pixel scroll step.
                if (Canvas.GetTop(LoadControl) < scrollViewer.VerticalOffset / selectedTab.Zoom)
                {
                    scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - 10);
                    Canvas.SetTop(LoadControl, scrollViewer.VerticalOffset / selectedTab.Zoom);
                }
                else if (Canvas.GetTop(LoadControl) > -Height + (scrollViewer.VerticalOffset + scrollViewer.ViewportHeight) / selectedTab.Zoom)
                {
                    scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + 10);
                    Canvas.SetTop(LoadControl, -Height + (scrollViewer.VerticalOffset + scrollViewer.ViewportHeight) / selectedTab.Zoom);
                }

                // Raised on every move step rather than only at the end, so listeners learn each
                // intermediate position.
                LoadControl.RaiseEvent(new RoutedEventArgs(LoadBeingDragged_Event, this));
            }

        }


        private void PThumb_BR_DoubleClick(object sender, MouseEventArgs e)
        {
            // Resets the size to 180 by 56, which lies inside the ChangeSize limits, and sets
            // MaxLength to 18. It then does the same bookkeeping as PThumb_BR_ResizeCompleted, so
            // listeners see a resize with no move.
            LoadControl.Width = 180;
            LoadControl.Height = 56;
            LoadControl.LText.MaxLength = Convert.ToInt16((LoadControl.Width - 32) / 8);
            LoadControl.LeftAfterDrag = Canvas.GetLeft(LoadControl);
            LoadControl.TopAfterDrag = Canvas.GetTop(LoadControl);
            LoadControl.LeftBeforeDrag = LoadControl.LeftAfterDrag;
            LoadControl.TopBeforeDrag = LoadControl.TopAfterDrag;
            LoadControl.HeightAfterResize = LoadControl.Height;
            LoadControl.WidthAfterResize = LoadControl.Width;
            LoadControl.RaiseEvent(new RoutedEventArgs(LoadResizeComplete_Event, this));
        }
        #endregion

        #region HightLight related
        private void PThumb_BR_MouseEnter(object sender, MouseEventArgs e)
        {
            // The corner thumb changes the cursor only from the plain Arrow state, so a cursor set
            // by another mode is not overwritten. On leave, Arrow is restored only if the resize
            // cursor is still showing.
            if (mainWindow.Cursor == Cursors.Arrow)
            {
                mainWindow.Cursor = Cursors.SizeNWSE;
                PThumb_BR.Cursor = Cursors.SizeNWSE;
            }
        }

        private void PThumb_BR_MouseLeave(object sender, MouseEventArgs e)
        {
            if (mainWindow.Cursor == Cursors.SizeNWSE)
            {
                mainWindow.Cursor = Cursors.Arrow;
                PThumb_BR.Cursor = Cursors.Arrow;
            }
        }
        

        private void BaseThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            // In the plain state the body shows Hand, which is the flag that Thumb_DragDelta and
            // the double-click handler test. In any other state the thumb copies the window
            // cursor, so neither moving nor the dialog is enabled.
            if (mainWindow.Cursor == Cursors.Arrow)
            {
                mainWindow.Cursor = Cursors.Hand;
                BaseThumb.Cursor = Cursors.Hand;
            }
            else
            {
                BaseThumb.Cursor = mainWindow.Cursor;
            }
        }

        private void BaseThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores Arrow only when the window still shows Hand, so a mode cursor set while
            // hovering survives leaving the body.
            if (mainWindow.Cursor == Cursors.Hand)
            {
                mainWindow.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
        }
        #endregion

        #region Change color
        private void ChangeColorSetting_Click(object sender, RoutedEventArgs e)
        {
            // The block does not change its own colors here; it only raises LoadColorChange for an
            // ancestor handler.
            this.RaiseEvent(new RoutedEventArgs(LoadColorChange_Event, this));

        }
        #endregion
        #endregion
    }


}
