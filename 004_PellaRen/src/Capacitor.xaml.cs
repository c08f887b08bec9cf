/*
 * Implements a schematic part as a WPF user control that can be moved, resized, annotated and
 * wired through an input and an output terminal. Dragging the base thumb moves the control on its
 * Canvas, snaps reference points through the main window's snap helpers, and scrolls the current
 * design tab's ScrollViewer when the control passes the visible edge. The corner thumb resizes it
 * within fixed bounds. Start and completion handlers record positions and sizes before and after
 * each drag or resize, then raise bubbling routed events so ancestors can react. The window-wide
 * cursor acts as shared mode state: handlers change it only from an expected value, and dragging
 * and double-click editing act only while the base thumb shows the hand cursor.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace PellaRen
{
    public partial class Capacitor: UserControl, IIdentifiable, IDraggable, IResizable
    {
        #region Private Fields

        /// <summary>
        /// Identity and net assignments are plain fields, not dependency properties, so they cannot
        /// be bound or styled from XAML.
        /// </summary>
        private string _id;
        private string _inputNetId;
        private string _outputNetId;

        private List<string> _parentId;
        private List<string> _childrenId;

        private Point _inputTerminalCoord;
        private Point _outputTerminalCoord;

        /// <summary>
        /// Backing fields for TopBeforeDrag and LeftBeforeDrag; the names differ from the
        /// properties that expose them.
        /// </summary>
        private double _top;
        private double _left;
        private double _topAfter;
        private double _leftAfter;

        private double _height;
        private double _heightAfter;
        private double _width;
        private double _widthAfter;
        private bool _enableStatus;

        /// <summary>
        /// Pointer position relative to this control, captured when a base-thumb drag starts.
        /// </summary>
        private Point _cursorLocationBeforeDrag;

        /// <summary>
        /// Resolved once in the constructor and used for snapping, for the shared cursor and for
        /// finding the active design tab.
        /// </summary>
        private MainWindow parentWindow;

        #endregion

        #region Public Properties
        /// <summary>
        /// Backed by PartNameProperty, whose registered name is "CapacitorName" and whose default
        /// is "Capacitor".
        /// </summary>
        public string CapacitorName
        {
            get { return (string)GetValue(PartNameProperty); }
            set { SetValue(PartNameProperty, value); }
        }

        public string CapacitorComment
        {
            get { return (string)GetValue(CapacitorCommentProperty); }
            set { SetValue(CapacitorCommentProperty, value); }
        }

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string InputNetID
        {
            get { return _inputNetId; }
            set { _inputNetId = value; }
        }

        public string OutputNetID
        {
            get { return _outputNetId; }
            set { _outputNetId = value; }
        }

        public List<string> ParentID
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        public List<string> ChildrenID
        {
            get { return _childrenId; }
            set { _childrenId = value; }
        }

        public Point InputTerminalCoord
        {
            get { return _inputTerminalCoord; }
            set { _inputTerminalCoord = value; }
        }

        public Point OutputTerminalCoord
        {
            get { return _outputTerminalCoord; }
            set { _outputTerminalCoord = value; }
        }

        public double TopBeforeDrag
        {
            get { return _top; }
            set { _top = value; }
        }

        public double LeftBeforeDrag
        {
            get { return _left; }
            set { _left = value; }
        }

        public double TopAfterDrag
        {
            get { return _topAfter; }
            set { _topAfter = value; }
        }

        public double LeftAfterDrag
        {
            get { return _leftAfter; }
            set { _leftAfter = value; }
        }

        public double HeightBeforeResize
        {
            get { return _height; }
            set { _height = value; }
        }

        public double HeightAfterResize
        {
            get { return _heightAfter; }
            set { _heightAfter = value; }
        }

        public double WidthBeforeResize
        {
            get { return _width; }
            set { _width = value; }
        }

        public double WidthAfterResize
        {
            get { return _widthAfter; }
            set { _widthAfter = value; }
        }

        public bool EnableStatus
        {
            get { return _enableStatus; }
            set { _enableStatus = value; }
        }

        /// <summary>
        /// Vin, Vo and OutputCurrent default to 0.0; Solution X, Y and Area default to 1.0, as
        /// registered below.
        /// </summary>
        public double Vin
        {
            get { return (double)GetValue(VinProperty); }
            set { SetValue(VinProperty, value); }
        }
        public double Vo
        {
            get { return (double)GetValue(VoProperty); }
            set { SetValue(VoProperty, value); }
        }
        public double OutputCurrent
        {
            get { return (double)GetValue(IoProperty); }
            set { SetValue(IoProperty, value); }
        }

        public double SolutionX
        {
            get { return (double)GetValue(SolutionXProperty); }
            set { SetValue(SolutionXProperty, value); }
        }

        public double SolutionY
        {
            get { return (double)GetValue(SolutionYProperty); }
            set { SetValue(SolutionYProperty, value); }
        }

        public double SolutionArea
        {
            get { return (double)GetValue(SolutionAreaProperty); }
            set { SetValue(SolutionAreaProperty, value); }
        }


        private Point CursorLocation
        {
            get { return _cursorLocationBeforeDrag; }
            set { _cursorLocationBeforeDrag = value; }
        }

        private MainWindow mainWindow
        {
            get { return parentWindow; }
            set { parentWindow = value; }
        }

        #endregion

        #region Public Events&Routed Events

        /// <summary>
        /// The remaining routed events below are all registered with the Bubble strategy, so
        /// handlers on any ancestor (for example a Canvas or window using AddHandler) receive them
        /// after this control raises them.
        /// </summary>
        public static readonly RoutedEvent Capacitor_ColorChange_Event = EventManager.RegisterRoutedEvent(
            "CapacitorColorChange",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(Capacitor));

        #endregion

        #region Dependency Property
        public static readonly DependencyProperty PartNameProperty = DependencyProperty.Register(
          "CapacitorName",
          typeof(string),
          typeof(Capacitor),
          new PropertyMetadata("Capacitor"));

        public static readonly DependencyProperty CapacitorCommentProperty = DependencyProperty.Register(
          "CapacitorComment",
          typeof(string),
          typeof(Capacitor),
          new PropertyMetadata());

        /// <summary>
        /// Defaults are written as (double)0.0 and (double)1.0 because WPF requires the metadata
        /// default to match the registered property type; an int literal would fail at
        /// registration.
        /// </summary>
        public static readonly DependencyProperty VinProperty =
       DependencyProperty.Register("Vin", typeof(double), typeof(Capacitor), new PropertyMetadata((double)0.0));
        public static readonly DependencyProperty VoProperty =
            DependencyProperty.Register("Vo", typeof(double), typeof(Capacitor), new PropertyMetadata((double)0.0));
        public static readonly DependencyProperty IoProperty =
            DependencyProperty.Register("OutputCurrent", typeof(double), typeof(Capacitor), new PropertyMetadata((double)0.0));
        public static readonly DependencyProperty SolutionXProperty =
            DependencyProperty.Register("SolutionX", typeof(double), typeof(Capacitor), new PropertyMetadata((double)1.0));
        public static readonly DependencyProperty SolutionYProperty =
            DependencyProperty.Register("SolutionY", typeof(double), typeof(Capacitor), new PropertyMetadata((double)1.0));
        public static readonly DependencyProperty SolutionAreaProperty =
            DependencyProperty.Register("SolutionArea", typeof(double), typeof(Capacitor), new PropertyMetadata((double)1.0));
        #endregion

        


        public static readonly RoutedEvent CapacitorDragComplete_Event = EventManager.RegisterRoutedEvent(
            "CapacitorDragComplete",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(Capacitor));


        public static readonly RoutedEvent CapacitorResizeComplete_Event = EventManager.RegisterRoutedEvent(
            "CapacitorResizeComplete",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(Capacitor));

        public static readonly RoutedEvent CapacitorBeingDragged_Event = EventManager.RegisterRoutedEvent(
            "CapacitorBeingDragged",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(Capacitor));

        public static readonly RoutedEvent InputTerminal_ClickEvent = EventManager.RegisterRoutedEvent(
            "InputTerminalClick",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(Capacitor));

        public static readonly RoutedEvent OutputTerminal_ClickEvent = EventManager.RegisterRoutedEvent(
            "OutputTerminalClick",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(Capacitor));

        public static readonly RoutedEvent CapacitorMouseDown_Event = EventManager.RegisterRoutedEvent(
            "CapacitorMouseDown",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(Capacitor));


        #region Constructor
        public Capacitor()
        {
            InitializeComponent();
            /*register the events*/
            this.MouseDoubleClick += new MouseButtonEventHandler(CapacitorMouseDoubleClick);
            // The preview (tunnelling) event fires before child elements such as the thumbs handle
            // the press, so CapacitorMouseDown still sees the click.
            this.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(CapacitorMouseDown);
            EnableStatus = true;

            // Runs right after construction, when Vin, Vo and OutputCurrent still hold their 0.0
            // defaults, so both labels start as "0V, 0A"; nothing in this class updates them
            // later.
            Label_in.Content = Math.Round(Vin,3) + "V, " + OutputCurrent + "A";
            Label_out.Content = Math.Round(Vo,3) + "V, " + OutputCurrent+ "A";



            HeightAfterResize = HeightBeforeResize = this.Height;
            WidthAfterResize = WidthBeforeResize = this.Width;
            // Canvas.GetLeft and GetTop return NaN when no position has been set, so these start
            // as NaN unless the position was set during InitializeComponent.
            LeftAfterDrag = LeftBeforeDrag = Canvas.GetLeft(this);
            TopAfterDrag = TopBeforeDrag = Canvas.GetTop(this);

            // The as-cast yields null when the application's main window is not a MainWindow.
            mainWindow = Application.Current.MainWindow as MainWindow;
        }
        #endregion

        #region Event Handler
        private void CapacitorMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Opens the editor only for double-clicks on the body: not over either terminal, not
            // pressing a terminal button, not over the resize thumb, and only while the base thumb
            // shows the hand cursor (set when the pointer entered from the idle arrow state).
            if (!InputTerminalRect.IsMouseOver && !InputTerminalButton.IsPressed && !OutputTerminalRect.IsMouseOver && !OutputTerminalButton.IsPressed
                && !PThumb_BR.IsMouseOver && BaseThumb.Cursor == Cursors.Hand)
            {
                CapacitorPartBinding();
            }
        }

        private void ChangeCapacitorSetting_Click(object sender, RoutedEventArgs e)
        {
            CapacitorPartBinding();
        }

        /// <summary>
        /// Opens TextEditWindow modally, seeded with the current comment, and writes the text back
        /// only when its OK_btn_click flag is set, so cancelling leaves CapacitorComment unchanged.
        /// </summary>
        public void CapacitorPartBinding()
        {
            TextEditWindow newOne = new TextEditWindow();
            newOne.Text_input.Text = CapacitorComment;
            newOne.ShowDialog();
            if (newOne.OK_btn_click)
            {
                CapacitorComment = newOne.Text_input.Text;
            }
        }

        /// <summary>
        /// Width is clamped to 260..400 and height to 56..100 on every drag step. Example: width
        /// 300 plus a 150 drag gives 450, stored as 400.
        /// </summary>
        private void ChangeSize(object sender, DragDeltaEventArgs e)
        {
            double yadjust = CapacitorControl.Height + e.VerticalChange;
            double xadjust = CapacitorControl.Width + e.HorizontalChange;
            if (xadjust <= 260)
            {
                xadjust = 260;
            }
            else if (xadjust >= 400)
            {
                xadjust = 400;
            }
            if (yadjust <= 56)
            {
                yadjust = 56;
            }
            else if (yadjust >= 100)
            {
                yadjust = 100;
            }
            CapacitorControl.Width = xadjust;
            CapacitorControl.Height = yadjust;

            // Text capacity scales with width at 8 units per character after a 32-unit margin. At
            // width 400 that is 368/8 = 46; at 260 it is 228/8 = 28.5, which Convert.ToInt16
            // rounds to even, giving 28.
            CapacitorControl.LText.MaxLength = (int)Convert.ToInt16((CapacitorControl.Width - 32) / 8);

        }

        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {

            // Moving is allowed only in hand-cursor state, so a drag that starts while a terminal
            // has set the cross cursor does not move the part.
            if (BaseThumb.Cursor == Cursors.Hand)
            {
                IInputElement element = Mouse.DirectlyOver;
                double CapacitorLeft = Canvas.GetLeft(CapacitorControl);
                double CapacitorTop = Canvas.GetTop(CapacitorControl);
                double initialX = CursorLocation.X;
                double initialY = CursorLocation.Y;
                Point finalCoord = new Point(Mouse.GetPosition(this).X + CapacitorLeft, Mouse.GetPosition(this).Y + CapacitorTop);
                // Two horizontal reference points sit 101 units inside the left and right edges,
                // and one vertical point at mid-height. Each is offered to the snap helpers with a
                // 15-unit tolerance, excluding this control from the candidates.
                double XLocationThumb0 = CapacitorLeft + 101 + e.HorizontalChange, YLocationThumb0 = CapacitorTop + (Height / 2) + e.VerticalChange;
                double XLocationThumbN = CapacitorLeft + Width - 101 + e.HorizontalChange;
                XLocationThumb0 = mainWindow.GetXSnapPoints(XLocationThumb0, 15, new List<UIElement> { this });
                XLocationThumbN = mainWindow.GetXSnapPoints(XLocationThumbN, 15, new List<UIElement> { this });
                YLocationThumb0 = mainWindow.GetYSnapPoints(YLocationThumb0, 15, new List<UIElement> { this });
                // A snapped value differs from its raw input, so snap0 is true when the left
                // reference point was pulled to a snap point.
                bool snap0 = (XLocationThumb0 != CapacitorLeft + 101 + e.HorizontalChange);
                // The right point decides the position only when it snapped and the left did not;
                // otherwise the left point is used, snapped or raw. Example: left 200, width 300,
                // horizontal change 5 gives a right point of 404; if it snaps to 410, Left becomes
                // 410 + 101 - 300 = 211.
                if (XLocationThumbN != CapacitorLeft + Width - 101 + e.HorizontalChange && !snap0)
                {
                    Canvas.SetLeft(CapacitorControl, XLocationThumbN + 101 - Width);
                }
                else
                {
                    Canvas.SetLeft(CapacitorControl, XLocationThumb0 - 101);
                }
                Canvas.SetTop(CapacitorControl, YLocationThumb0 - (Height / 2));
                CloseableTabItem CurrentDesignTab = (mainWindow.designTabs.SelectedItem as CloseableTabItem);
                ScrollViewer WorkingScrollViewer = new ScrollViewer();
                // The ScrollViewer is found by name in the DesignTabContainer's template of the
                // selected tab.
                if (CurrentDesignTab != null)
                {
                    DesignTabContainer m = CurrentDesignTab.Content as DesignTabContainer;
                    WorkingScrollViewer = m.Template.FindName("scrollViewer", m) as ScrollViewer;
                }
                // Scroll offsets are in screen pixels, so dividing by Zoom converts them to canvas
                // units. Example: HorizontalOffset 400 at Zoom 2 puts the visible left edge at
                // canvas 200. The part may overhang that edge by at most 100 units; beyond it the
                // view scrolls 10 pixels left and the part is clamped.
                if (Canvas.GetLeft(CapacitorControl) < -100 + WorkingScrollViewer.HorizontalOffset / CurrentDesignTab.Zoom)
                {
                    WorkingScrollViewer.ScrollToHorizontalOffset(WorkingScrollViewer.HorizontalOffset - 10);

                    Canvas.SetLeft(CapacitorControl, -100 + (WorkingScrollViewer.HorizontalOffset / CurrentDesignTab.Zoom));

                }
                else if (Canvas.GetLeft(CapacitorControl) > 100 - this.Width + (WorkingScrollViewer.HorizontalOffset + WorkingScrollViewer.ViewportWidth) / CurrentDesignTab.Zoom)
                {
                    WorkingScrollViewer.ScrollToHorizontalOffset(WorkingScrollViewer.HorizontalOffset + 10);

                    Canvas.SetLeft(CapacitorControl, 100 - this.Width + (WorkingScrollViewer.HorizontalOffset + WorkingScrollViewer.ViewportWidth) / CurrentDesignTab.Zoom);
                }
                // Vertically there is no 100-unit allowance: the top is held at the visible top
                // edge, and below the bottom is held so the bottom edge stays inside the viewport.
                if (Canvas.GetTop(CapacitorControl) < WorkingScrollViewer.VerticalOffset / CurrentDesignTab.Zoom)
                {
                    WorkingScrollViewer.ScrollToVerticalOffset(WorkingScrollViewer.VerticalOffset - 10);

                    Canvas.SetTop(CapacitorControl, WorkingScrollViewer.VerticalOffset / CurrentDesignTab.Zoom);
                }
                else if (Canvas.GetTop(CapacitorControl) > -this.Height + (WorkingScrollViewer.VerticalOffset + WorkingScrollViewer.ViewportHeight) / CurrentDesignTab.Zoom)
                {
                    WorkingScrollViewer.ScrollToVerticalOffset(WorkingScrollViewer.VerticalOffset + 10);

                    Canvas.SetTop(CapacitorControl, -this.Height + (WorkingScrollViewer.VerticalOffset + WorkingScrollViewer.ViewportHeight) / CurrentDesignTab.Zoom);
                }

                // Raised on every drag step, after snapping and clamping, so listeners see the
                // final position for this step.
                this.RaiseEvent(new RoutedEventArgs(CapacitorBeingDragged_Event, this));
            }

        }

        /// <summary>
        /// Double-clicking the corner thumb resets the size to 285 by 56, giving a text capacity of
        /// 253/8 = 31.625, rounded to 32. It then records the new size and position as after values
        /// and reports the change as a completed resize.
        /// </summary>
        private void PThumb_BR_DoubleClick(object sender, MouseEventArgs e)
        {
            CapacitorControl.Width = 285;
            CapacitorControl.Height = 56;
            CapacitorControl.LText.MaxLength = (int)Convert.ToInt16((CapacitorControl.Width - 32) / 8);
            CapacitorControl.LeftAfterDrag = Canvas.GetLeft(CapacitorControl);
            CapacitorControl.TopAfterDrag = Canvas.GetTop(CapacitorControl);
            CapacitorControl.LeftBeforeDrag = CapacitorControl.LeftAfterDrag;
            CapacitorControl.TopBeforeDrag = CapacitorControl.TopAfterDrag;
            CapacitorControl.HeightAfterResize = CapacitorControl.Height;
            CapacitorControl.WidthAfterResize = CapacitorControl.Width;
            CapacitorControl.RaiseEvent(new RoutedEventArgs(CapacitorResizeComplete_Event, this));
        }

        private void PThumb_BR_MouseEnter(object sender, MouseEventArgs e)
        {
            // Takes the resize cursor only from the idle arrow state, so it does not replace a
            // cursor another mode has set.
            if (mainWindow.Cursor == Cursors.Arrow)
            {
                mainWindow.Cursor = Cursors.SizeNWSE;
                PThumb_BR.Cursor = Cursors.SizeNWSE;
            }
        }

        private void PThumb_BR_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the arrow only when the window still shows the resize cursor set on entry.
            if (mainWindow.Cursor == Cursors.SizeNWSE)
            {
                mainWindow.Cursor = Cursors.Arrow;
                PThumb_BR.Cursor = Cursors.Arrow;
            }
        }

        private void BaseThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            // When another mode owns the window cursor, the thumb copies it instead, which keeps
            // the hand-cursor checks in drag and double-click false.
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
            if (mainWindow.Cursor == Cursors.Hand)
            {
                mainWindow.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
        }

        private void ChangeColorSetting_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(Capacitor_ColorChange_Event, this));
        }

        /// <summary>
        /// Only the after position is recorded; listeners of CapacitorDragComplete can compare it
        /// with the before values captured in BaseThumb_DragStarted.
        /// </summary>
        private void BaseThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            CapacitorControl.LeftAfterDrag = Canvas.GetLeft(CapacitorControl);
            CapacitorControl.TopAfterDrag = Canvas.GetTop(CapacitorControl);
            CapacitorControl.RaiseEvent(new RoutedEventArgs(CapacitorDragComplete_Event, this));
        }

        private void BaseThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            // Size is captured along with position so that any completion handler has a consistent
            // before state.
            CapacitorControl.LeftBeforeDrag = Canvas.GetLeft(CapacitorControl);
            CapacitorControl.TopBeforeDrag = Canvas.GetTop(CapacitorControl);
            CapacitorControl.HeightBeforeResize = CapacitorControl.Height;
            CapacitorControl.WidthBeforeResize = CapacitorControl.Width;

            CapacitorControl.CursorLocation = Mouse.GetPosition(this);

        }

        private void ShowCapacitorComment_Click(object sender, RoutedEventArgs e)
        {
            CommentText.Visibility = Visibility.Visible;
        }

        private void HideCapacitorComment_Click(object sender, RoutedEventArgs e)
        {
            CommentText.Visibility = Visibility.Collapsed;
        }

        private void PThumb_BR_ResizeStarted(object sender, DragStartedEventArgs e)
        {
            // Only the size is captured here; the completion handler syncs the before and after
            // positions, since resizing from this thumb does not move the part.
            CapacitorControl.HeightBeforeResize = CapacitorControl.Height;
            CapacitorControl.WidthBeforeResize = CapacitorControl.Width;
        }

        private void PThumb_BR_ResizeCompleted(object sender, DragCompletedEventArgs e)
        {
            CapacitorControl.LeftAfterDrag = Canvas.GetLeft(CapacitorControl);
            CapacitorControl.TopAfterDrag = Canvas.GetTop(CapacitorControl);
            CapacitorControl.LeftBeforeDrag = CapacitorControl.LeftAfterDrag;
            CapacitorControl.TopBeforeDrag = CapacitorControl.TopAfterDrag;
            CapacitorControl.HeightAfterResize = CapacitorControl.Height;
            CapacitorControl.WidthAfterResize = CapacitorControl.Width;
            CapacitorControl.RaiseEvent(new RoutedEventArgs(CapacitorResizeComplete_Event, this));
        }

        /// <summary>
        /// Re-raises terminal button clicks as this control's routed events, guarded against the
        /// buttons not being present.
        /// </summary>
        public override void OnApplyTemplate()
        {

            base.OnApplyTemplate();

            if (InputTerminalButton != null)
            {
                InputTerminalButton.Click += new RoutedEventHandler(InputTerminalButton_Click);
            }

            if (OutputTerminalButton != null)
            {
                OutputTerminalButton.Click += new RoutedEventHandler(OutputTerminalButton_Click);
            }
        }

        #endregion

        private void TerminalMouseEnter(object sender, MouseEventArgs e)
        {
            // The second clause reduces to an arrow check. The cross cursor is set from the hand
            // or arrow state, and setting it on the base thumb also disables dragging until it is
            // restored.
            if (mainWindow.Cursor == Cursors.Hand || (mainWindow.Cursor == Cursors.Arrow && mainWindow.Cursor != Cursors.Pen))
            {
                mainWindow.Cursor = Cursors.Cross;
                BaseThumb.Cursor = Cursors.Cross;
            }
        }

        private void TerminalMouseLeave(object sender, MouseEventArgs e)
        {
            // While the main window's Mode is "Wiring", the cross cursor is kept after leaving a
            // terminal, so it stays in place for the rest of the wiring gesture.
            if (mainWindow.Cursor == Cursors.Cross && mainWindow.Cursor != Cursors.Pen && mainWindow.Mode != "Wiring")
            {
                mainWindow.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
        }

        private void OutputTerminalButton_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(OutputTerminal_ClickEvent, this));
        }

        private void InputTerminalButton_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(InputTerminal_ClickEvent, this));
        }

        /// <summary>
        /// Reports the press only when it lands on the base thumb, not on terminals or other child
        /// elements.
        /// </summary>
        private void CapacitorMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (BaseThumb.IsMouseOver)
            {
                this.RaiseEvent(new RoutedEventArgs(CapacitorMouseDown_Event, this));
            }
        }
    }

}
