/*
 * A WPF user control for a power-source part on a design canvas. Its output settings live in
 * dependency properties, and a modal property dialog edits them. The part can be dragged with
 * snapping and auto-scroll, resized within fixed bounds, and switched between enabled and
 * disabled, which moves Vout between Vout_typ and 0. Drag and resize handlers record before/after
 * positions and sizes in the interface properties and then raise bubbling routed events so a
 * parent can react. The main window reference b is captured in the constructor and read by the
 * cursor and drag handlers, so the control expects Application.Current.MainWindow to be a
 * MainWindow.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Windows.Input;
using System;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Globalization;

namespace PellaRen
{
    public partial class Power : UserControl,IIdentifiable,IDraggable,IResizable
    {
        #region Attached_Property

        /// <summary>
        /// PowerPartBinding sets PartName from PText once the dialog is confirmed; the default
        /// shown here is only the initial value.
        /// </summary>
        public static readonly DependencyProperty PartNameProperty =
            DependencyProperty.Register("PartName", typeof(string), typeof(Power), new PropertyMetadata("LTCxxxx"));

        public static readonly DependencyProperty Vout_maxProperty =
            DependencyProperty.Register("Vout_max", typeof(double), typeof(Power), new PropertyMetadata(20.0));

        /// <summary>
        /// Vout_typ is the voltage the part outputs while enabled: Vout =
        /// ConvertBoolToInt(EnableStatus) * Vout_typ.
        /// </summary>
        public static readonly DependencyProperty Vout_typProperty =
            DependencyProperty.Register("Vout_typ", typeof(double), typeof(Power), new PropertyMetadata(15.0));

        public static readonly DependencyProperty Vout_minProperty =
            DependencyProperty.Register("Vout_min", typeof(double), typeof(Power), new PropertyMetadata(12.0));

        /// <summary>
        /// Iout is only displayed in Label_out here. After the dialog it is rounded to 3 places,
        /// but the constructor and OnClick print it unrounded.
        /// </summary>
        public static readonly DependencyProperty IoutProperty =
            DependencyProperty.Register("Iout", typeof(double), typeof(Power), new PropertyMetadata(0.0));

        public static readonly DependencyProperty Iout_maxProperty =
            DependencyProperty.Register("Iout_max", typeof(double), typeof(Power), new PropertyMetadata(15.0));

        /// <summary>
        /// A null default means the dialog's CommentBox starts empty until a comment is saved.
        /// </summary>
        public static readonly DependencyProperty PartCommentProperty =
            DependencyProperty.Register("PartComment", typeof(string), typeof(Power),
               new PropertyMetadata(null));

        #endregion
   
        public double left, top;
        public string MyMode = "Select";
        /// <summary>
        /// Backing flag for EnableStatus. The constructor sets it to true, so a new part starts
        /// enabled.
        /// </summary>
        public bool ToggleState_ = false;

        #region Routed_Events
 
        /// <summary>
        /// The CLR wrapper for this event is Terminal1stClick, but the registered name is
        /// "TerminalClick". Terminal_Click raises it after OnApplyTemplate wires it to
        /// TerminalButton.
        /// </summary>
        public static readonly RoutedEvent Terminal_ClickEvent = EventManager.RegisterRoutedEvent
           ( "TerminalClick", RoutingStrategy.Bubble, typeof( RoutedEventHandler ), typeof( Power ));
        
        public static readonly RoutedEvent Terminal_2ndClickEvent = EventManager.RegisterRoutedEvent
           ( "Terminal2ndClick", RoutingStrategy.Bubble, typeof( RoutedEventHandler ), typeof( Power ));
         
        /// <summary>
        /// DragCompleted raises this after storing LeftAfterDrag/TopAfterDrag, so handlers can
        /// compare them with the Before values set at drag start.
        /// </summary>
        public static readonly RoutedEvent PowerDragComplete_Event = EventManager.RegisterRoutedEvent
           ("PowerDragComplete",RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Power));
       
        /// <summary>
        /// ChangeSizeCompleted and PThumb_BR_DoubleClick raise this only after the after-resize
        /// width and height have been stored.
        /// </summary>
        public static readonly RoutedEvent PowerResizeComplete_Event = EventManager.RegisterRoutedEvent
           ("PowerResizeComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Power));
        
        /// <summary>
        /// Raised on every DragDelta step that moves the part, after the new position has been
        /// snapped and clamped.
        /// </summary>
        public static readonly RoutedEvent PowerBeingDragged_Event = EventManager.RegisterRoutedEvent
           ("PowerBeingDragged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Power));
      
        /// <summary>
        /// Raised from the preview left-button handler, and only when the pointer is over
        /// BaseThumb.
        /// </summary>
        public static readonly RoutedEvent PowerMouseDown_Event = EventManager.RegisterRoutedEvent
           ("PowerMouseDown", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Power));
       
        /// <summary>
        /// The registered name "PoweColorChange" is what XAML or AddHandler by name must match. The
        /// control only raises it and changes no colour itself.
        /// </summary>
        public static readonly RoutedEvent PowerColorChange_Event = EventManager.RegisterRoutedEvent
          ("PoweColorChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Power));
        #endregion
        /// <summary>
        /// Backing field for ID; nothing here assigns it, so it stays null until a caller sets it.
        /// </summary>
        private string iD;
        public string ID
        {
            get { return iD; }
            set { iD = value; }
        }
         #region Power_Constructor
        /// <summary>
        /// InitializeComponent must run first because PText, Label_out and the thumbs are used
        /// right after. With EnableStatus true and default Vout_typ 15, Vout becomes 1 * 15 = 15
        /// and the label reads "15V, 0A". b is assigned last, so nothing that reads b may run
        /// inside the constructor before that.
        /// </summary>
        public Power()
        {
            InitializeComponent();
            MouseDoubleClick+=new MouseButtonEventHandler(PowerMouseDoubleClick);
            PreviewMouseLeftButtonDown += new MouseButtonEventHandler(PowerMouseDown);  
            this.EnableStatus = true;
            PText.VerticalContentAlignment = VerticalAlignment.Center; //Vertical center alignment of the text in a textbox
            Vout = ConvertBoolToInt(EnableStatus) * Vout_typ;
            Label_out.Content = Vout.ToString() + "V, " + Iout.ToString() + "A";
            b = Application.Current.MainWindow as MainWindow;
        }
        /// <summary>
        /// Turns the enable flag into a 1/0 multiplier so Vout can be computed as multiplier *
        /// Vout_typ instead of branching.
        /// </summary>
        public int ConvertBoolToInt(bool statement)
        {
            if (statement == true) //Turn on
                return 1;
            else //Turn off
                return 0;
        }

        /// <summary>
        /// Opens the property dialog only when the double-click is not on the terminal, neither
        /// button is pressed, and BaseThumb shows the Hand cursor. BaseThumb gets Hand only when
        /// the window cursor was Arrow on entry.
        /// </summary>
        private void PowerMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if ((!this.TerminalRect.IsMouseOver && !this.TerminalButton.IsPressed && !this.EnableButton.IsPressed) 
                && (this.BaseThumb.Cursor == Cursors.Hand))
                PowerPartBinding();
        }

        /// <summary>
        /// Opens the same dialog with none of the double-click checks.
        /// </summary>
        private void ChangePwrSetting_Click(object sender, RoutedEventArgs e)
        {
            PowerPartBinding();
        }
        
        /// <summary>
        /// Copies the current values into a new PowerPropertyWindow, shows it modally, and applies
        /// changes only if OK_btn_click is set. Each numeric field is parsed in its own try block,
        /// so one bad entry resets only that value to 0 and the rest are still applied.
        /// </summary>
        public void PowerPartBinding()
        {
            PowerPropertyWindow propWin = new PowerPropertyWindow();

            propWin.Text_input.Text = this.PText.Text;
            propWin.Vomax_input.Text = this.Vout_max.ToString();
            propWin.Vomin_input.Text = this.Vout_min.ToString();
            propWin.Votyp_input.Text = this.Vout_typ.ToString();
            propWin.Iomax_input.Text = this.Iout_max.ToString();
            propWin.CommentBox.Text = this.PartComment;
            propWin.ShowDialog();

            if (propWin.OK_btn_click)
            {
                // PText.Text becomes bound to the dialog's TextBox instead of receiving a copy,
                // while PartName receives a one-time copy of the resulting text.
                Binding bind = new Binding();
                bind.Source = propWin.Text_input;
                bind.Path = new PropertyPath("Text");
                this.PText.SetBinding(TextBox.TextProperty, bind);
                this.PartName = this.PText.Text.ToString();
                this.PartComment = propWin.CommentBox.Text;
                // Every numeric input goes through ParseStr_CommaForDouble and then an
                // invariant-culture parse. "12,5" becomes "12.5" and then 12.5, while "1,000"
                // becomes "1.000" and then 1.
                string temp;
                try
                {
                    temp = propWin.Vomax_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    this.Vout_max = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Voutmax. Temporarily reset it to 0.");
                    temp = "0";
                    // The reset value "0" parses the same under any culture, so no culture
                    // argument is needed here.
                    this.Vout_max = Convert.ToDouble(temp);
                }

                try
                {
                    temp = propWin.Votyp_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    this.Vout_typ = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                    // Vout is recomputed because Vout_typ just changed. A disabled part still gets
                    // 0 * Vout_typ = 0.
                    Vout = ConvertBoolToInt(EnableStatus) * Vout_typ;
                    Label_out.Content = Vout.ToString() + "V, " + Math.Round(Iout,3) + "A";
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vouttyp. Temporarily reset it to 0.");
                    temp = "0";
                    this.Vout_typ = Convert.ToDouble(temp);
                    Vout = ConvertBoolToInt(EnableStatus) * Vout_typ;
                    Label_out.Content = Vout.ToString() + "V, " + Math.Round(Iout, 3) + "A";
                }

                try
                {
                    temp = propWin.Vomin_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    this.Vout_min = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Voutmin. Temporarily reset it to 0.");
                    temp = "0";
                    this.Vout_min = Convert.ToDouble(temp);
                }

                try
                {
                    temp = propWin.Iomax_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    this.Iout_max = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Ioutmax. Temporarily reset it to 0.");
                    temp = "0";
                    this.Iout_max = Convert.ToDouble(temp);
                }
            }
        }

        /// <summary>
        /// Replaces every comma, not just the first. "1,2,3" becomes "1.2.3", which then fails to
        /// parse and lands in the caller's catch.
        /// </summary>
        private string ParseStr_CommaForDouble(string temp)
        {
            if (temp.Contains(","))
                temp = temp.Replace(",", ".");
            return temp;
        }

        /// <summary>
        /// Clamps width to 155–260 and height to 56–110, then limits the text length to the room
        /// left. Convert.ToInt16 rounds to nearest with ties to even: width 155 gives (155-32)/8 =
        /// 15.375, so 15, and width 260 gives 228/8 = 28.5, so 28.
        /// </summary>
        private void ChangeSize(object sender, DragDeltaEventArgs e)
        {

            double yAdjust = PowerControl.Height + e.VerticalChange;
            double xAdjust = PowerControl.Width + e.HorizontalChange;

            if (xAdjust <= 155)
                xAdjust = 155;
            else if (xAdjust >= 260)
                xAdjust = 260;

            if (yAdjust <= 56)
                yAdjust = 56;
            else if (yAdjust >= 110)
                yAdjust = 110;

            PowerControl.Width = xAdjust;
            PowerControl.Height = yAdjust;
            this.PowerControl.PText.MaxLength = (int)Convert.ToInt16((PowerControl.Width - 32) / 8);
        }

        /// <summary>
        /// The resize thumb turns red while resizing, and the size before the change is stored for
        /// the resize-complete listeners.
        /// </summary>
        private void ChangeSizeStarted(object sender, DragStartedEventArgs e)
        {
            PThumb_BR.Background = System.Windows.Media.Brushes.Red;
            this.HeightBeforeResize = this.Height;
            this.WidthBeforeResize = this.Width;
        }

        #endregion

        #region Power_Methods 
 
        /// <summary>
        /// Moves the part only while BaseThumb shows Hand. Other cursors, such as Cross over the
        /// terminal, block dragging.
        /// </summary>
        private void BaseThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (this.BaseThumb.Cursor == Cursors.Hand)   //Can prevent terminal button drag
            {
                double absoluteLeft = Canvas.GetLeft(this.PowerControl);
                double absoluteTop = Canvas.GetTop(this.PowerControl);

                // The snap point is 101 units left of the right edge horizontally and the vertical
                // centre. For example, with left 100, width 180 and no delta, Xplus = 179.
                double Xplus = absoluteLeft + this.Width - 101 + e.HorizontalChange;
                double Yplus = absoluteTop + this.Height / 2 + e.VerticalChange;

                // Both axes snap with tolerance 15, and this part is excluded so it cannot snap to
                // itself. The snapped point is converted back to a top-left position below.
                Xplus = b.GetXSnapPoints(Xplus, 15, new List<UIElement>() { this });
                Yplus = b.GetYSnapPoints(Yplus, 15, new List<UIElement>() { this });

                Canvas.SetLeft(this.PowerControl, Xplus + 101 - this.Width);
                Canvas.SetTop(this.PowerControl, Yplus - this.Height / 2);

                CloseableTabItem cti = b.designTabs.SelectedItem as CloseableTabItem;

                ScrollViewer scrollViewer = new ScrollViewer();

                if (cti != null)
                {
                    DesignTabContainer dtc = cti.Content as DesignTabContainer;
                    scrollViewer = dtc.Template.FindName("scrollViewer", dtc) as ScrollViewer;
                }

                // Scroll offsets are in zoomed pixels and Canvas positions are not, so offsets are
                // divided by Zoom. With offset 200 and Zoom 2, the visible left edge is canvas
                // 100. Past it, the view scrolls 10 and the part is pinned to that edge.
                if (Canvas.GetLeft(this.PowerControl) < scrollViewer.HorizontalOffset / cti.Zoom)
                {
                    scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - 10);
                    Canvas.SetLeft(this.PowerControl, scrollViewer.HorizontalOffset / cti.Zoom);
                }
                else if (Canvas.GetLeft(this.PowerControl) > 100 - this.Width + (scrollViewer.HorizontalOffset + scrollViewer.ViewportWidth) / cti.Zoom)
                {
                    scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + 10);
                    Canvas.SetLeft(this.PowerControl, 100 - this.Width + (scrollViewer.HorizontalOffset + scrollViewer.ViewportWidth) / cti.Zoom);
                }
                if (Canvas.GetTop(this.PowerControl) < scrollViewer.VerticalOffset / cti.Zoom)
                {
                    scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - 10);
                    Canvas.SetTop(this.PowerControl, scrollViewer.VerticalOffset / cti.Zoom);
                }
                else if (Canvas.GetTop(this.PowerControl) > -this.Height + (scrollViewer.VerticalOffset + scrollViewer.ViewportHeight) / cti.Zoom)
                {
                    scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + 10);
                    Canvas.SetTop(this.PowerControl, -this.Height + (scrollViewer.VerticalOffset + scrollViewer.ViewportHeight) / cti.Zoom);
                }

                this.RaiseEvent(new RoutedEventArgs(PowerBeingDragged_Event, this));

            }
        }

        #endregion

        /// <summary>
        /// BaseThumb_DragStarted sets this to the pointer position relative to this control.
        /// </summary>
        private Point cursorLocation;

        private Point CursorLocation
        {
            get { return cursorLocation; }
            set { cursorLocation = value; }
        }

        #region Thumb_Events
  
        /// <summary>
        /// Resets the part to 180x56, and MaxLength becomes 148/8 = 18.5, which rounds to 18.
        /// Before and after positions are set equal so listeners see a resize with no move.
        /// HeightBeforeResize and WidthBeforeResize keep whatever was stored earlier.
        /// </summary>
        private void PThumb_BR_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.PowerControl.Width = 180;
            this.PowerControl.Height = 56;
            this.PowerControl.PText.MaxLength = (int)Convert.ToInt16((PowerControl.Width - 32) / 8);
            this.PowerControl.LeftAfterDrag = Canvas.GetLeft(PowerControl);
            this.PowerControl.TopAfterDrag = Canvas.GetTop(PowerControl);
            this.PowerControl.LeftBeforeDrag = this.PowerControl.LeftAfterDrag;
            this.PowerControl.TopBeforeDrag = this.PowerControl.TopAfterDrag;
            this.PowerControl.HeightAfterResize = this.PowerControl.Height;
            this.PowerControl.WidthAfterResize = this.PowerControl.Width;
            this.RaiseEvent(new RoutedEventArgs(PowerResizeComplete_Event, this));
        }

        /// <summary>
        /// Switches to the resize cursor only from Arrow, so another cursor already in use is not
        /// overridden. Leave restores Arrow only if the cursor is still SizeNWSE.
        /// </summary>
        private void PThumb_BR_MouseEnter(object sender, MouseEventArgs e)
        {
            if (b.Cursor == Cursors.Arrow)
            {
                b.Cursor = Cursors.SizeNWSE;
                PThumb_BR.Cursor = Cursors.SizeNWSE;
            }
        }

        private void PThumb_BR_MouseLeave(object sender, MouseEventArgs e)
        {
            if (b.Cursor == Cursors.SizeNWSE)
            {
                b.Cursor = Cursors.Arrow;
                PThumb_BR.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Any window cursor other than Arrow is copied onto BaseThumb. That keeps BaseThumb.Cursor
        /// off Hand, which disables both dragging and the double-click dialog.
        /// </summary>
        private void BaseThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            if (b.Cursor == Cursors.Arrow)
            {
                b.Cursor = Cursors.Hand;
                BaseThumb.Cursor = Cursors.Hand;
            }
            else
            {
                BaseThumb.Cursor = b.Cursor;
            }
        }

        /// <summary>
        /// Restores Arrow only if this control set Hand, so cursors set by other modes survive the
        /// leave.
        /// </summary>
        private void BaseThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            if (b.Cursor == Cursors.Hand)
            {
                b.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
        }

        private void ChangeColorSetting_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(PowerColorChange_Event, this));
        }
        #endregion

        #region Interface_Members_Power

        /// <summary>
        /// Plain backing fields for the members below; none of the setters validates or raises
        /// change notifications.
        /// </summary>
        private string _netID;
        private double _vout;
        private List<string> _childrenID;
        private Point _outputTerminalCoord;
        private double _topBeforeDrag;
        private double _leftBeforeDrag;
        private double _topAfterDrag;
        private double _leftAfterDrag;
        private double _heightBeforeResize;
        private double _heightAfterResize;
        private double _widthBeforeResize;
        private double _widthAfterResize;

        public string NetID
        {
            get { return _netID; }
            set { _netID = value; }
        }

        /// <summary>
        /// Vout is a plain property, not a dependency property, so every change is followed by a
        /// manual Label_out update.
        /// </summary>
        public double Vout
        {
            get { return _vout; }
            set { _vout = value; }
        }

        /// <summary>
        /// Null until a caller assigns a list; nothing here creates one.
        /// </summary>
        public List<string> ChildrenID
        {
            set { _childrenID = value; }
            get { return _childrenID; }
        }

        public Point OutputTerminalCoord
        {
            set { _outputTerminalCoord = value; }
            get { return _outputTerminalCoord; }
        }

        /// <summary>
        /// BaseThumb_DragStarted sets the Before positions, while DragCompleted and the resize
        /// handlers set the After positions.
        /// </summary>
        public double TopBeforeDrag
        {
            set { _topBeforeDrag = value; }
            get { return _topBeforeDrag; }
        }

        public double LeftBeforeDrag
        {
            set { _leftBeforeDrag = value; }
            get { return _leftBeforeDrag; }
        }

        public double TopAfterDrag
        {
            set { _topAfterDrag = value; }
            get { return _topAfterDrag; }
        }

        public double LeftAfterDrag
        {
            set { _leftAfterDrag = value; }
            get { return _leftAfterDrag; }
        }

        public double HeightBeforeResize
        {
            set { _heightBeforeResize = value; }
            get { return _heightBeforeResize; }
        }

        public double HeightAfterResize
        {
            set { _heightAfterResize = value; }
            get { return _heightAfterResize; }
        }

        public double WidthBeforeResize
        {
            set { _widthBeforeResize = value; }
            get { return _widthBeforeResize; }
        }

        public double WidthAfterResize
        {
            set { _widthAfterResize = value; }
            get { return _widthAfterResize; }
        }


        #endregion

        #region Installed_Properties
        public string PartName
        {
            get { return (string)this.GetValue(PartNameProperty); }
            set { this.SetValue(PartNameProperty, value); }
        }

        public double Vout_max
        {
            get { return (double)this.GetValue(Vout_maxProperty); }
            set
            {
                this.SetValue(Vout_maxProperty, value);
            }
        }

        public double Vout_typ
        {
            get { return (double)this.GetValue(Vout_typProperty); }
            set
            {
                this.SetValue(Vout_typProperty, value);
            }
        }

        public double Vout_min
        {
            get { return (double)this.GetValue(Vout_minProperty); }
            set
            {
                this.SetValue(Vout_minProperty, value);
            }
        }

        /// <summary>
        /// Setting EnableStatus only stores the flag. Vout and the label are recomputed by the
        /// callers, as OnClick and the constructor do.
        /// </summary>
        public bool EnableStatus
        {
            set { ToggleState_ = value; }
            get { return this.ToggleState_; }
        }

        public double Iout
        {
            get { return (double)this.GetValue(IoutProperty); }
            set { this.SetValue(IoutProperty, value); }
        }


        public double Iout_max
        {
            get { return (double)this.GetValue(Iout_maxProperty); }
            set { this.SetValue(Iout_maxProperty, value); }
        }

        public String PartComment
        {
            get { return (String)this.GetValue(PartCommentProperty); }
            set { this.SetValue(PartCommentProperty, value); }
        }
        #endregion

        #region User_Controls_Members
        /// <summary>
        /// The null check covers templates without a TerminalButton. Each call adds one more Click
        /// handler to it.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (this.TerminalButton != null)
            {
                this.TerminalButton.Click += new RoutedEventHandler(Terminal_Click);
            }
        }

        /// <summary>
        /// The second clause reduces to the cursor being Arrow, so Cross is taken from Hand or
        /// Arrow. Setting BaseThumb to Cross also blocks dragging while the pointer is on the
        /// terminal.
        /// </summary>
        private void TerminalMouseEnter(object sender, MouseEventArgs e)
        {
            if (b.Cursor == Cursors.Hand || (b.Cursor == Cursors.Arrow && b.Cursor != Cursors.Pen))
            {
                b.Cursor = Cursors.Cross;
                BaseThumb.Cursor = Cursors.Cross;
            }
        }

        /// <summary>
        /// Cross stays while the window Mode is "Wiring", so the wiring cursor survives leaving the
        /// terminal.
        /// </summary>
        private void TerminalMouseLeave(object sender, MouseEventArgs e)
        {
            if (b.Cursor == Cursors.Cross && b.Cursor != Cursors.Pen && b.Mode != "Wiring")
            {
                b.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
        }
        #endregion

        #region Terminal_Methods
        // Terminal's implementation part
        //RoutedEvents
        public event RoutedEventHandler Terminal1stClick
        {
            add { this.AddHandler(Terminal_ClickEvent, value); }
            remove { this.RemoveHandler(Terminal_ClickEvent, value); }
        }

        /// <summary>
        /// Re-raises the inner button's click with this control as source, so parents get the part
        /// rather than the button.
        /// </summary>
        private void Terminal_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(Terminal_ClickEvent, this));
        }

        public event RoutedEventHandler Terminal2ndClick
        {
            add { this.AddHandler(Terminal_2ndClickEvent, value); }
            remove { this.RemoveHandler(Terminal_2ndClickEvent, value); }
        }

        private void Terminal_2ndClick(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(Terminal_2ndClickEvent, this));
        }

        #endregion Terminal_Methods

        #region Power_Events

        /// <summary>
        /// Runs as a preview handler, so it fires before child controls handle the press, but only
        /// over BaseThumb.
        /// </summary>
        private void PowerMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (BaseThumb.IsMouseOver)
            {
                this.RaiseEvent(new RoutedEventArgs(PowerMouseDown_Event, this));
            }
        }

        /// <summary>
        /// A resize does not move the part, so the before and after positions are set equal and
        /// only the size values differ for listeners.
        /// </summary>
        private void ChangeSizeCompleted(object sender, DragCompletedEventArgs e)
        {
            this.PowerControl.LeftAfterDrag = Canvas.GetLeft(PowerControl);
            this.PowerControl.TopAfterDrag = Canvas.GetTop(PowerControl);
            this.PowerControl.LeftBeforeDrag = this.PowerControl.LeftAfterDrag;
            this.PowerControl.TopBeforeDrag = this.PowerControl.TopAfterDrag;
            this.PowerControl.HeightAfterResize = this.PowerControl.Height;
            this.PowerControl.WidthAfterResize = this.PowerControl.Width;
            this.RaiseEvent(new RoutedEventArgs(PowerResizeComplete_Event, this));
        }

        /// <summary>
        /// The Before values come from BaseThumb_DragStarted, so listeners can undo or compare the
        /// move.
        /// </summary>
        private void DragCompleted(object sender, DragCompletedEventArgs e)
        {
            this.PowerControl.LeftAfterDrag = Canvas.GetLeft(PowerControl);
            this.PowerControl.TopAfterDrag = Canvas.GetTop(PowerControl);
            this.RaiseEvent(new RoutedEventArgs(PowerDragComplete_Event, this));
        }

        /// <summary>
        /// Takes a snapshot of position, size and pointer at drag start. The After values set on
        /// completion are compared against it.
        /// </summary>
        private void BaseThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            this.PowerControl.LeftBeforeDrag = Canvas.GetLeft(PowerControl);
            this.PowerControl.TopBeforeDrag = Canvas.GetTop(PowerControl);
            this.PowerControl.HeightBeforeResize = this.PowerControl.Height;
            this.PowerControl.WidthBeforeResize = this.PowerControl.Width;
            this.PowerControl.CursorLocation = Mouse.GetPosition(this);
        }


        #endregion

        /// <summary>
        /// If the button is GreenYellow the flag is first forced to true so flag and colour agree,
        /// then the state is flipped. With Vout_typ 15, enabled becomes red and "0V, 0A", and
        /// disabled becomes GreenYellow and "15V, 0A".
        /// </summary>
        private void OnClick(object sender, RoutedEventArgs e)
        {
            if (EnableButton.Background == Brushes.GreenYellow)
            {
                EnableStatus = true;
            }
            if (EnableStatus == true)
            {
                EnableButton.Background = System.Windows.Media.Brushes.Red;
                EnableStatus = false;
                this.Vout = ConvertBoolToInt(EnableStatus) * Vout_typ;
                Label_out.Content = Vout.ToString() + "V, " + Iout.ToString() + "A";
            }
            else
            {
                EnableButton.Background = System.Windows.Media.Brushes.GreenYellow;
                EnableStatus = true;
                this.Vout = ConvertBoolToInt(EnableStatus) * Vout_typ;
                Label_out.Content = Vout.ToString() + "V, " + Iout.ToString() + "A";
            }
        }

        /// <summary>
        /// Holds the main window captured in the constructor; the cursor, snapping and tab lookups
        /// all go through it.
        /// </summary>
        private MainWindow _b;

        private MainWindow b
        {
            get
            {
                return _b;
            }
            set
            {
                _b = value;
            }
        }
    }
}
