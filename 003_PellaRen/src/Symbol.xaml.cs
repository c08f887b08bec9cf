/*
 * Draws one diagram element as a line, a rectangle or a text label, showing only the child shape
 * that matches SubType. The mouse handlers do not move or resize anything here. They set cursors,
 * track the isMouseDown and isDragging flags, switch the shared MainWindow.mode between Select,
 * Move and ResizePart, and raise bubbling routed events for handlers higher in the element tree. A
 * press starting in Select mode picks a move or a specific endpoint or corner resize by a 10-pixel
 * hit test, and later moves follow the mode it switched to. p1 and p2 hold geometry snapshots, and
 * for rectangles and labels p2 also holds a corner code. AdjustCaps builds the shapes drawn at the
 * two ends of a line.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Ink;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for Symbol.xaml
    /// </summary>
    public partial class Symbol : UserControl, BaseUIElement
    {
        /// <summary>
        /// Backing field of SubType. It decides which of Line, Rectangle and Label is made visible
        /// and which branch the mouse handlers take.
        /// </summary>
        public SubType _SubType;

        private Int32 _ID;

        /// <summary>
        /// Every instance starts as GeneralType.Symbol. SubType then narrows it to a line,
        /// rectangle or label.
        /// </summary>
        public GeneralType _Type = GeneralType.Symbol;
        public Double left = 0;
        public Double top = 0;
        /// <summary>
        /// Used as the stroke of Line and Rectangle at construction and as the fill and stroke of
        /// both caps in AdjustCaps. Changing it later does not restyle shapes that are already
        /// drawn.
        /// </summary>
        public Brush color = Brushes.Black;
        /// <summary>
        /// Stroke width for lines and rectangles. For labels the constructors reuse it to hold the
        /// font size instead.
        /// </summary>
        public Double thickness = 5;
        public DoubleCollection dash = new DoubleCollection();

        /// <summary>
        /// Set on mouse down and cleared on mouse up, on leave when no drag is running, or whenever
        /// a handler finds the left button no longer pressed.
        /// </summary>
        private Boolean isMouseDown = false;
        /// <summary>
        /// Pointer position relative to this control, recorded at mouse down.
        /// </summary>
        public Point startingPoint = new Point();
        /// <summary>
        /// Becomes true once a move handler has raised a move or resize event. Mouse up uses it to
        /// tell a click from a drag.
        /// </summary>
        private Boolean isDragging = false;

        /// <summary>
        /// All of these events bubble with plain RoutedEventArgs whose source is this control, so a
        /// single ancestor handler can serve every symbol.
        /// </summary>
        public static readonly RoutedEvent SymbolClick_Event = EventManager.RegisterRoutedEvent("SymbolClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));
        public static readonly RoutedEvent SymbolMoveEnd_Event = EventManager.RegisterRoutedEvent("SymbolMoveEnd", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));
        public static readonly RoutedEvent SymbolResizeEnd_Event = EventManager.RegisterRoutedEvent("SymbolResizeEnd", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));
        public static readonly RoutedEvent DoubleClick_Event = EventManager.RegisterRoutedEvent("DoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));

        /// <summary>
        /// Raised on every mouse move while one end of a line is being dragged. Point 1 is
        /// (Line.X1, Line.Y1) and point 2 is (Line.X2, Line.Y2).
        /// </summary>
        public static readonly RoutedEvent LineResizePoint1_Event = EventManager.RegisterRoutedEvent("LineResizePoint1", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));
        public static readonly RoutedEvent LineResizePoint2_Event = EventManager.RegisterRoutedEvent("LineResizePoint2", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));
        public static readonly RoutedEvent SymbolMove_Event = EventManager.RegisterRoutedEvent("SymbolMove", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));
        /// <summary>
        /// TextChanged fires on each edit, while LostFocus fires only when editing ends with text
        /// that differs from the displayed TextBlock.
        /// </summary>
        public static readonly RoutedEvent TextBoxTextChanged_Event = EventManager.RegisterRoutedEvent("TextBoxTextChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));
        public static readonly RoutedEvent TextBoxLostFocus_Event = EventManager.RegisterRoutedEvent("TextBoxLostFocus", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));

        /// <summary>
        /// Corner resize events. Labels resize only from the bottom-right corner, and rectangles
        /// from any corner.
        /// </summary>
        public static readonly RoutedEvent LabelBottomRight_Event = EventManager.RegisterRoutedEvent("LabelBottomRight", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));
        public static readonly RoutedEvent RectangleTopLeft_Event = EventManager.RegisterRoutedEvent("RectangleTopLeft", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));
        public static readonly RoutedEvent RectangleBottomRight_Event = EventManager.RegisterRoutedEvent("RectangleBottomRight", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));
        public static readonly RoutedEvent RectangleBottomLeft_Event = EventManager.RegisterRoutedEvent("RectangleBottomLeft", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));
        public static readonly RoutedEvent RectangleTopRight_Event = EventManager.RegisterRoutedEvent("RectangleTopRight", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Symbol));

        /// <summary>
        /// Receives whatever element held mouse capture when the pointer last left the line, label
        /// or rectangle.
        /// </summary>
        public IInputElement i;

        /// <summary>
        /// For lines, p1 and p2 are the endpoints in local coordinates. For rectangles and labels,
        /// p1 is (width, height) and p2 is a corner code: (0,0) top-left, (1,1) bottom-right, (0,1)
        /// bottom-left, (1,0) top-right.
        /// </summary>
        public Point p1 = new Point();
        public Point p2 = new Point();

        /// <summary>
        /// Cap codes in the range AdjustCaps understands: 0 for none, 1 to 4 for a shape. The copy
        /// constructor carries them over.
        /// </summary>
        public Int32 startCap = 0;
        public Int32 endCap = 0;

        public String comments = "";

        /// <summary>
        /// Applies the default color and thickness to both shapes. It leaves visibility as the
        /// markup sets it and SubType at its default value.
        /// </summary>
        public Symbol()
        {
            InitializeComponent();

            Line.Stroke = color;
            Line.StrokeThickness = thickness;
            Rectangle.Stroke = color;
            Rectangle.StrokeThickness = thickness;
        }

        /// <summary>
        /// Copy constructor. It hides all three shapes, then reveals and copies only the one
        /// matching s.SubType under the new ID. If s.SubType is none of Label, Line or Rectangle,
        /// every shape stays hidden.
        /// </summary>
        public Symbol(Symbol s, Int32 IDArg)
        {
            InitializeComponent();

            this.Width = s.Width;
            this.Height = s.Height;

            Rectangle.Visibility = Visibility.Hidden;
            Line.Visibility = Visibility.Hidden;
            Label.Visibility = Visibility.Hidden;

            ID = IDArg;

            if (s.SubType == SubType.Label)
            {
                SubType = SubType.Label;

                Width = s.Width;
                Height = s.Height;
                // comments is copied only in the label branch.
                TextBlock.Text = s.TextBlock.Text;
                comments = s.comments;

                Label.Visibility = Visibility.Visible;
                TextBlock.Width = s.TextBlock.Width;
                TextBlock.Height = s.TextBlock.Height;

                TextBox.Width = s.TextBox.Width;
                TextBox.Height = s.TextBox.Height;
                // Seeds the editor with the copied text so that a later double-click starts
                // editing from it.
                TextBox.Text = TextBlock.Text.ToString();

                // Label size is kept in p1, the same (width, height) convention the rectangle
                // uses.
                p1.X = TextBlock.Width;
                p1.Y = TextBlock.Height;

                // Both text elements get the source's font size, so swapping the TextBlock for the
                // TextBox while editing does not change the text's size.
                thickness = s.TextBlock.FontSize;
                TextBox.FontSize = thickness;
                TextBlock.FontSize = thickness;
            }
            else if (s.SubType == SubType.Line)
            {
                SubType = SubType.Line;

                // Copies the stored fields and also the live Line brush and thickness. The cap
                // codes are copied, but this constructor does not call AdjustCaps, so Path1 and
                // Path2 stay as the markup defines them until AdjustCaps runs.
                color = s.color;
                thickness = s.thickness;
                startCap = s.startCap;
                endCap = s.endCap;

                Line.Visibility = Visibility.Visible;
                Line.Stroke = s.Line.Stroke;
                Line.StrokeThickness = s.Line.StrokeThickness;
                Line.X1 = s.Line.X1;
                Line.Y1 = s.Line.Y1;
                Line.X2 = s.Line.X2;
                Line.Y2 = s.Line.Y2;

                // Mirrors the copied endpoints so later comparisons against p1 and p2 start equal.
                p1.X = Line.X1;
                p1.Y = Line.Y1;
                p2.X = Line.X2;
                p2.Y = Line.Y2;
            }
            else if (s.SubType == SubType.Rectangle)
            {
                this.SubType = SubType.Rectangle;

                color = s.color;
                thickness = s.thickness;

                Rectangle.Visibility = Visibility.Visible;
                // The rectangle's stroke comes from the source's live Rectangle, not from its
                // color field.
                Rectangle.Stroke = s.Rectangle.Stroke;
                Rectangle.StrokeThickness = s.Rectangle.StrokeThickness;
                Rectangle.Width = s.Rectangle.Width;
                Rectangle.Height = s.Rectangle.Height;

                p1.X = Rectangle.Width;
                p1.Y = Rectangle.Height;
            }
        }

        /// <summary>
        /// For a line, p1Var and p2Var are the two end positions. For a rectangle or label, p1Var
        /// is the size and p2Var is ignored.
        /// </summary>
        public Symbol(Int32 IDArg, SubType SubTypeArg, Point p1Var, Point p2Var)
        {
            InitializeComponent();

            Rectangle.Visibility = Visibility.Hidden;
            Line.Visibility = Visibility.Hidden;
            Label.Visibility = Visibility.Hidden;

            Line.Stroke = color;
            Line.StrokeThickness = thickness;
            Rectangle.Stroke = color;
            Rectangle.StrokeThickness = thickness;

            ID = IDArg;

            if (SubTypeArg == SubType.Label)
            {
                SubType = SubType.Label;

                Label.Visibility = Visibility.Visible;
                // A zero width or height means no size was given. NaN makes WPF size both text
                // elements to their content. For example, p1Var (0, 30) gives auto size, while
                // (120, 30) fixes 120 by 30.
                if (p1Var.X == 0 || p1Var.Y == 0)
                {
                    TextBlock.Width = Double.NaN;
                    TextBlock.Height = Double.NaN;

                    TextBox.Width = Double.NaN;
                    TextBox.Height = Double.NaN;
                }
                else
                {
                    TextBlock.Width = p1Var.X;
                    TextBlock.Height = p1Var.Y;

                    TextBox.Width = p1Var.X;
                    TextBox.Height = p1Var.Y;
                }

                // Labels take their font size from the markup's TextBlock and record it in
                // thickness, as the copy constructor does.
                thickness = TextBlock.FontSize;
                TextBox.FontSize = thickness;
                TextBlock.FontSize = thickness;
                TextBox.Text = TextBlock.Text.ToString();
            }
            else if (SubTypeArg == SubType.Line)
            {
                SubType = SubType.Line;

                Line.Visibility = Visibility.Visible;

                // Moves the line into a local box whose top-left is the smaller coordinate on each
                // axis, while keeping which end is which. For example, p1Var (100,50) and p2Var
                // (40,80) give X1=60, X2=0, Y1=0, Y2=30. When the X values are equal, both X ends
                // become 0.
                if (p1Var.X < p2Var.X)
                {
                    Line.X1 = 0;
                    Line.X2 = p2Var.X - p1Var.X;
                }
                else
                {
                    Line.X2 = 0;
                    Line.X1 = p1Var.X - p2Var.X;
                }

                if (p1Var.Y < p2Var.Y)
                {
                    Line.Y1 = 0;
                    Line.Y2 = p2Var.Y - p1Var.Y;
                }
                else
                {
                    Line.Y2 = 0;
                    Line.Y1 = p1Var.Y - p2Var.Y;
                }

                // Snapshots the normalized ends so that Line_MouseMove can later tell whether an
                // end has shifted.
                p1 = new Point(Line.X1, Line.Y1);
                p2 = new Point(Line.X2, Line.Y2);
            }
            else if (SubTypeArg == SubType.Rectangle)
            {
                SubType = SubType.Rectangle;

                Rectangle.Visibility = Visibility.Visible;
                // p1Var is taken directly as the rectangle's size.
                Rectangle.Width = p1Var.X;
                Rectangle.Height = p1Var.Y;

                p1.X = Rectangle.Width;
                p1.Y = Rectangle.Height;
            }
        }

        public Int32 ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public GeneralType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public SubType SubType
        {
            get { return _SubType; }
            set { _SubType = value; }
        }

        /// <summary>
        /// Marks the event handled so it goes no further up the tree. It captures the mouse on the
        /// visible shape so move and up events keep arriving even when a fast drag leaves the
        /// shape. It then snapshots the current geometry into p1 and p2, which the resize logic
        /// compares against.
        /// </summary>
        protected void Symbol_MouseDown(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            isMouseDown = true;
            startingPoint = Mouse.GetPosition(this);

            if (SubType == SubType.Line)
            {
                Line.CaptureMouse();

                p1 = new Point(Line.X1, Line.Y1);
                p2 = new Point(Line.X2, Line.Y2);
            }
            else if (this.SubType == SubType.Label)
            {
                Label.CaptureMouse();

                // An auto-sized label has NaN width and height, which are recorded as (0,0).
                if (!Double.IsNaN(TextBlock.Width) && !Double.IsNaN(TextBlock.Height))
                {
                    p1 = new Point(TextBlock.Width, TextBlock.Height);

                }
                else
                {
                    p1 = new Point(0, 0);
                }
            }
            else if (this.SubType == SubType.Rectangle)
            {
                // p2 is not reset here, so a rectangle keeps the corner code from its last resize
                // until Select mode assigns a new one.
                Rectangle.CaptureMouse();

                p1 = new Point(Rectangle.Width, Rectangle.Height);
            }
        }

        /// <summary>
        /// A press with no drag counts as a click. If the mode is Move at that moment, the move-end
        /// event is raised as well. The mode is not set back to Select here.
        /// </summary>
        protected void Symbol_MouseUp(object sender, MouseEventArgs e)
        {
            if (isMouseDown && !isDragging)
            {
                this.RaiseEvent(new RoutedEventArgs(SymbolClick_Event, this));
            }

            // The end events tell listeners that the drag begun by the move handlers has finished,
            // and isDragging is cleared so the next press starts fresh.
            if (MainWindow.mode == Mode.Move)
            {
                this.RaiseEvent(new RoutedEventArgs(SymbolMoveEnd_Event, this));
                isDragging = false;
            }
            else if (MainWindow.mode == Mode.ResizePart)
            {
                this.RaiseEvent(new RoutedEventArgs(SymbolResizeEnd_Event, this));
                isDragging = false;
            }

            isMouseDown = false;

            // Releases capture on all three shapes, since MouseDown captured whichever one was
            // visible.
            Line.ReleaseMouseCapture();
            Label.ReleaseMouseCapture();
            Rectangle.ReleaseMouseCapture();
        }

        /// <summary>
        /// Marked handled after raising so the double-click goes no further up the tree as a mouse
        /// event.
        /// </summary>
        protected void DoubleClick(object sender, MouseEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(DoubleClick_Event, this));
            e.Handled = true;
        }

        /// <summary>
        /// A button released outside the control leaves stale flags behind, so they are cleared
        /// here when the button is up. In Select mode, being within 10 pixels on both axes of
        /// either end gives the resize cursor. For example, with X1,Y1 = (60,0), a pointer at
        /// (55,4) gives SizeNWSE.
        /// </summary>
        protected void Line_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!(Mouse.LeftButton == MouseButtonState.Pressed))
            {
                isDragging = false;
                isMouseDown = false;
            }

            if (MainWindow.mode == Mode.Select)
            {
                Point m = Mouse.GetPosition(Line);

                if(Math.Abs(m.X - Line.X1) < 10 && Math.Abs(m.Y - Line.Y1) < 10)
                {
                    this.Cursor = Cursors.SizeNWSE;
                }
                else if (Math.Abs(m.X - Line.X2) < 10 && Math.Abs(m.Y - Line.Y2) < 10)
                {
                    this.Cursor = Cursors.SizeNWSE;
                }
                else
                {
                    this.Cursor = Cursors.SizeAll;
                }
            }
        }

        /// <summary>
        /// During a drag the pointer can outrun the shape. The cursor and the press state are kept
        /// then, so the drag continues through capture.
        /// </summary>
        protected void Line_MouseLeave(object sender, MouseEventArgs e)
        {
            i = Mouse.Captured;
            if (!isDragging) this.Cursor = null;
            if (!isDragging) isMouseDown = false;
        }

        /// <summary>
        /// Runs on every move. In Move mode it raises SymbolMove each time while pressed. In Select
        /// mode the first move after a press chooses resize or move and switches MainWindow.mode,
        /// so later moves go through those branches.
        /// </summary>
        protected void Line_MouseMove(object sender, MouseEventArgs e)
        {
            Point m = Mouse.GetPosition(Line);

            if (MainWindow.mode == Mode.Move)
            {
                this.Cursor = Cursors.SizeAll;

                if (isMouseDown)
                {
                    isDragging = true;
                    MainWindow.mode = Mode.Move;

                    this.RaiseEvent(new RoutedEventArgs(SymbolMove_Event, this));
                }

                if (!(Mouse.LeftButton == MouseButtonState.Pressed))
                {
                    isDragging = false;
                    isMouseDown = false;
                }
            }
            else if (MainWindow.mode == Mode.ResizePart)
            {
                // Point 1 is chosen when its end no longer matches the snapshot from mouse down,
                // or when the pointer is within 10 pixels of it. Once the end has moved, it keeps
                // winning wherever the pointer is. It is tested first, so when neither end has
                // moved and both are near, point 1 wins. If neither test passes, no event is
                // raised.
                if(Line.X1 != p1.X || Line.Y1 != p1.Y || (Math.Abs(Mouse.GetPosition(this).X - Line.X1) < 10 && Math.Abs(Mouse.GetPosition(this).Y - Line.Y1) < 10))
                {
                    this.Cursor = Cursors.SizeNWSE;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;

                        this.RaiseEvent(new RoutedEventArgs(LineResizePoint1_Event, this));
                    }
                }
                else if (Line.X2 != p2.X || Line.Y2 != p2.Y || (Math.Abs(Mouse.GetPosition(this).X - Line.X2) < 10 && Math.Abs(Mouse.GetPosition(this).Y - Line.Y2) < 10))
                {
                    this.Cursor = Cursors.SizeNWSE;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;

                        this.RaiseEvent(new RoutedEventArgs(LineResizePoint2_Event, this));
                    }
                }
            }
            else if (MainWindow.mode == Mode.Select)
            {
                // The hit test uses the pointer relative to Line, with the same 10-pixel box as
                // Line_MouseEnter. For example, with X2,Y2 = (0,30), a pointer at (3,25) selects
                // point 2.
                if (Math.Abs(m.X - Line.X1) < 10 && Math.Abs(m.Y - Line.Y1) < 10)
                {
                    this.Cursor = Cursors.SizeNWSE;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;
                        
                        this.RaiseEvent(new RoutedEventArgs(LineResizePoint1_Event, this));
                    }
                }
                else if (Math.Abs(m.X - Line.X2) < 10 && Math.Abs(m.Y - Line.Y2) < 10)
                {
                    this.Cursor = Cursors.SizeNWSE;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;
                        
                        this.RaiseEvent(new RoutedEventArgs(LineResizePoint2_Event, this));
                    }
                }
                else
                {
                    // Anywhere else on the line starts a whole-symbol move.
                    this.Cursor = Cursors.SizeAll;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.Move;

                        this.RaiseEvent(new RoutedEventArgs(SymbolMove_Event, this));
                    }
                }

                // Catches a button released without a MouseUp reaching this control, so the next
                // hover does not act as a drag.
                if (!(Mouse.LeftButton == MouseButtonState.Pressed))
                {
                    isDragging = false;
                    isMouseDown = false;
                }
            }

            // Handled so enclosing elements do not also react to the move.
            e.Handled = true;
        }

        /// <summary>
        /// Each cap is built around its own (0,0), with +x pointing from point 2 toward point 1.
        /// Both caps are then rotated by that direction and moved onto their ends. For example,
        /// with (60,0) and (0,30), Atan2(-30,60) gives about -26.57 degrees. Codes outside 0 to 4
        /// leave an empty figure and keep the path's current visibility.
        /// </summary>
        public void AdjustCaps(Int32 startCapValue, Int32 endCapValue, Double symbolThickness)
        {
            Double angle = Math.Atan2(Line.Y1 - Line.Y2, Line.X1 - Line.X2) * 180 / Math.PI;

            PathFigure figure1 = new PathFigure();
            figure1.IsClosed = true;

            if (startCapValue == 0)
            {
                Path1.Visibility = Visibility.Hidden;
            }
            else if (startCapValue == 1)
            {
                Path1.Visibility = Visibility.Visible;

                // Code 1 at the start is a triangle with its tip at +t beyond point 1 and its base
                // at -2t, where t is symbolThickness. With t=5 the corners are (-10,-10), (5,0)
                // and (-10,10).
                figure1.StartPoint = new Point(symbolThickness * -2, symbolThickness * -2);
                figure1.Segments.Add(new LineSegment(new Point(symbolThickness, 0), true));
                figure1.Segments.Add(new LineSegment(new Point(symbolThickness * -2, symbolThickness * 2), true));
            }
            else if (startCapValue == 2)
            {
                Path1.Visibility = Visibility.Visible;

                // Code 2 is a circle of radius 1.5t centred on the end. The start and end of the
                // large arc sit .01 apart so the arc runs almost all the way round.
                figure1.StartPoint = new Point(symbolThickness * -1.5, .01);
                figure1.Segments.Add(new ArcSegment(new Point(symbolThickness * -1.5, -.01), new Size(symbolThickness * 1.5, symbolThickness * 1.5), 0, true, SweepDirection.Counterclockwise, true));

            }
            else if (startCapValue == 3)
            {
                Path1.Visibility = Visibility.Visible;

                // Code 3 is a filled square of side 3t centred on the end.
                figure1.StartPoint = new Point(symbolThickness * -1.5, symbolThickness * -1.5);
                figure1.Segments.Add(new LineSegment(new Point(symbolThickness * 1.5, symbolThickness * -1.5), true));
                figure1.Segments.Add(new LineSegment(new Point(symbolThickness * 1.5, symbolThickness * 1.5), true));
                figure1.Segments.Add(new LineSegment(new Point(symbolThickness * -1.5, symbolThickness * 1.5), true));
            }
            else if (startCapValue == 4)
            {
                Path1.Visibility = Visibility.Visible;

                // Code 4 is a triangle with its base across the end and its tip 3t back along the
                // line toward point 2.
                figure1.StartPoint = new Point(0, symbolThickness * -2);
                figure1.Segments.Add(new LineSegment(new Point(symbolThickness * -3, 0), true));
                figure1.Segments.Add(new LineSegment(new Point(0, symbolThickness * 2), true));
            }

            // The old figure is replaced, not added to, so calling this again redraws the caps
            // cleanly. The fill uses the color field, not Line.Stroke.
            Cap1.Figures.Clear();
            Cap1.Figures.Add(figure1);
            Path1.Fill = color;
            Path1.Stroke = color;

            PathFigure figure2 = new PathFigure();
            figure2.IsClosed = true;

            if (endCapValue == 0)
            {
                Path2.Visibility = Visibility.Hidden;
            }
            else if (endCapValue == 1)
            {
                Path2.Visibility = Visibility.Visible;

                // The end cap mirrors the start cap. Its +x still points toward point 1, so code
                // 1's tip at -t lies beyond point 2 and code 4's tip at +3t points back along the
                // line.
                figure2.StartPoint = new Point(symbolThickness * 2, symbolThickness * -2);
                figure2.Segments.Add(new LineSegment(new Point(symbolThickness * -1, 0), true));
                figure2.Segments.Add(new LineSegment(new Point(symbolThickness * 2, symbolThickness * 2), true));
            }
            else if (endCapValue == 2)
            {
                Path2.Visibility = Visibility.Visible;

                figure2.StartPoint = new Point(symbolThickness * 1.5, .01);
                // The sweep runs the opposite way from the start cap's, matching the mirrored
                // start point.
                figure2.Segments.Add(new ArcSegment(new Point(symbolThickness * 1.5, -.01), new Size(symbolThickness * 1.5, symbolThickness * 1.5), 0, true, SweepDirection.Clockwise, true));

            }
            else if (endCapValue == 3)
            {
                Path2.Visibility = Visibility.Visible;

                figure2.StartPoint = new Point(symbolThickness * -1.5, symbolThickness * -1.5);
                figure2.Segments.Add(new LineSegment(new Point(symbolThickness * 1.5, symbolThickness * -1.5), true));
                figure2.Segments.Add(new LineSegment(new Point(symbolThickness * 1.5, symbolThickness * 1.5), true));
                figure2.Segments.Add(new LineSegment(new Point(symbolThickness * -1.5, symbolThickness * 1.5), true));
            }
            else if (endCapValue == 4)
            {
                Path2.Visibility = Visibility.Visible;
                figure2.StartPoint = new Point(0, symbolThickness * -2);
                figure2.Segments.Add(new LineSegment(new Point(symbolThickness * 3, 0), true));
                figure2.Segments.Add(new LineSegment(new Point(0, symbolThickness * 2), true));
            }

            Cap2.Figures.Clear();
            Cap2.Figures.Add(figure2);
            Path2.Fill = color;
            Path2.Stroke = color;

            // One rotation instance is shared by both caps, since both ends lie on the same line
            // direction.
            RotateTransform rotation = new RotateTransform();
            rotation.Angle = angle;

            // The margins shift each path so its geometry's origin sits on its endpoint in line
            // coordinates.
            Path1.Margin = new Thickness(Line.X1, Line.Y1, 0, 0);
            Path2.Margin = new Thickness(Line.X2, Line.Y2, 0, 0);
            Cap1.Transform = rotation;
            Cap2.Transform = rotation;
        }

        /// <summary>
        /// Swaps the read-only TextBlock for the editable TextBox, except on summary reports. The
        /// "Add Text" placeholder is fully selected so that typing replaces it.
        /// </summary>
        public void Label_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (!(this.SubType == SubType.SummaryReport))
            {
                TextBlock.Visibility = Visibility.Hidden;
                TextBox.Text = TextBlock.Text;
                TextBox.Visibility = Visibility.Visible;
                TextBox.Focus();

                if (TextBox.Text == "Add Text")
                {
                    TextBox.SelectAll();
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Raised on every change to the TextBox.
        /// </summary>
        public void TextBox_TextChanged(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(TextBoxTextChanged_Event, this));
        }

        /// <summary>
        /// Swaps the display back. The event is raised only when the edited text differs from
        /// TextBlock.Text, and this handler does not copy the text over itself.
        /// </summary>
        public void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBlock.Visibility = Visibility.Visible;
            TextBox.Visibility = Visibility.Hidden;

            if (TextBox.Text != TextBlock.Text)
            {
                this.RaiseEvent(new RoutedEventArgs(TextBoxLostFocus_Event, this));
            }
        }

        /// <summary>
        /// Same stale-flag reset as the line. Only the label's bottom-right corner resizes. For
        /// example, with ActualWidth 120 and ActualHeight 40, a pointer at (115,36) gives SizeNWSE.
        /// </summary>
        protected void Label_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!(Mouse.LeftButton == MouseButtonState.Pressed))
            {
                isDragging = false;
                isMouseDown = false;
            }

            if (MainWindow.mode == Mode.Select)
            {
                Point m = Mouse.GetPosition(Label);

                if (Math.Abs(m.X - Label.ActualWidth) < 10 && Math.Abs(m.Y - Label.ActualHeight) < 10)
                {
                    this.Cursor = Cursors.SizeNWSE;
                }
                else
                {
                    this.Cursor = Cursors.SizeAll;
                }
            }
        }

        /// <summary>
        /// Same as Line_MouseLeave: state survives leaving while a drag is in progress.
        /// </summary>
        protected void Label_MouseLeave(object sender, MouseEventArgs e)
        {
            i = Mouse.Captured;
            if (!isDragging) this.Cursor = null;
            if (!isDragging) isMouseDown = false;
        }

        /// <summary>
        /// Works like Line_MouseMove, but a label has one resize handle. Once in ResizePart, every
        /// move raises the bottom-right event without a hit test.
        /// </summary>
        protected void Label_MouseMove(object sender, MouseEventArgs e)
        {
            Point m = Mouse.GetPosition(Label);

            if (MainWindow.mode == Mode.Move)
            {
                this.Cursor = Cursors.SizeAll;

                if (isMouseDown)
                {
                    isDragging = true;
                    MainWindow.mode = Mode.Move;

                    this.RaiseEvent(new RoutedEventArgs(SymbolMove_Event, this));
                }

                if (!(Mouse.LeftButton == MouseButtonState.Pressed))
                {
                    isDragging = false;
                    isMouseDown = false;
                }
            }
            else if (MainWindow.mode == Mode.ResizePart)
            {
                this.Cursor = Cursors.SizeNWSE;

                if (isMouseDown)
                {
                    isDragging = true;
                    MainWindow.mode = Mode.ResizePart;

                    this.RaiseEvent(new RoutedEventArgs(LabelBottomRight_Event, this));
                }
            }
            else if (MainWindow.mode == Mode.Select)
            {
                // Unlike Label_MouseEnter, this hit test measures the pointer against this
                // control, not against Label.
                if (Math.Abs(Mouse.GetPosition(this).X - Label.ActualWidth) < 10 && Math.Abs(Mouse.GetPosition(this).Y - Label.ActualHeight) < 10)
                {
                    this.Cursor = Cursors.SizeNWSE;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;
                        // Records the bottom-right corner code, matching the rectangle's
                        // convention.
                        p2 = new Point(1, 1);

                        this.RaiseEvent(new RoutedEventArgs(LabelBottomRight_Event, this));
                    }
                }
                else
                {
                    this.Cursor = Cursors.SizeAll;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.Move;

                        this.RaiseEvent(new RoutedEventArgs(SymbolMove_Event, this));
                    }
                }

                if (!(Mouse.LeftButton == MouseButtonState.Pressed))
                {
                    isDragging = false;
                    isMouseDown = false;
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Tests the four corners in the order top-left, bottom-right, bottom-left, top-right, each
        /// within 10 pixels on both axes, and the first match wins. For example, on a 12 by 12
        /// rectangle a pointer at (5,5) is near both top-left and bottom-right, and top-left is
        /// chosen.
        /// </summary>
        protected void Rectangle_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!(Mouse.LeftButton == MouseButtonState.Pressed))
            {
                isDragging = false;
                isMouseDown = false;
            }

            if (MainWindow.mode == Mode.Select)
            {
                Point m = Mouse.GetPosition(Rectangle);

                if (Math.Abs(m.X) < 10 && Math.Abs(m.Y) < 10)
                {
                    this.Cursor = Cursors.SizeNWSE;
                }
                else if (Math.Abs(m.X - Rectangle.Width) < 10 && Math.Abs(m.Y - Rectangle.Height) < 10)
                {
                    this.Cursor = Cursors.SizeNWSE;
                }
                else if (Math.Abs(m.X) < 10 && Math.Abs(m.Y - Rectangle.Height) < 10)
                {
                    this.Cursor = Cursors.SizeNESW;
                }
                else if (Math.Abs(m.X - Rectangle.Width) < 10 && Math.Abs(m.Y) < 10)
                {
                    this.Cursor = Cursors.SizeNESW;
                }
                else
                {
                    this.Cursor = Cursors.SizeAll;
                }
            }
        }

        /// <summary>
        /// Same as Line_MouseLeave.
        /// </summary>
        protected void Rectangle_MouseLeave(object sender, MouseEventArgs e)
        {
            i = Mouse.Captured;
            if (!isDragging) this.Cursor = null;
            if (!isDragging) isMouseDown = false;
        }

        /// <summary>
        /// In ResizePart mode the corner comes from the p2 code stored when the drag began in
        /// Select mode, not from the pointer, so the same corner keeps resizing however far the
        /// pointer strays. If p2 holds no corner code, nothing is raised.
        /// </summary>
        protected void Rectangle_MouseMove(object sender, MouseEventArgs e)
        {
            Point m = Mouse.GetPosition(Rectangle);

            if (MainWindow.mode == Mode.Move)
            {
                this.Cursor = Cursors.SizeAll;

                if (isMouseDown)
                {
                    isDragging = true;
                    MainWindow.mode = Mode.Move;

                    this.RaiseEvent(new RoutedEventArgs(SymbolMove_Event, this));
                }

                if (!(Mouse.LeftButton == MouseButtonState.Pressed))
                {
                    isDragging = false;
                    isMouseDown = false;
                }
            }
            else if (MainWindow.mode == Mode.ResizePart)
            {
                if (p2.X == 0 && p2.Y == 0)
                {
                    this.Cursor = Cursors.SizeNWSE;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;

                        this.RaiseEvent(new RoutedEventArgs(RectangleTopLeft_Event, this));
                    }
                }
                else if (p2.X == 1 && p2.Y == 1)
                {
                    this.Cursor = Cursors.SizeNWSE;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;

                        this.RaiseEvent(new RoutedEventArgs(RectangleBottomRight_Event, this));
                    }
                }
                else if(p2.X == 0 && p2.Y == 1)
                {
                    this.Cursor = Cursors.SizeNESW;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;

                        this.RaiseEvent(new RoutedEventArgs(RectangleBottomLeft_Event, this));
                    }
                }
                else if (p2.X == 1 && p2.Y == 0)
                {
                    this.Cursor = Cursors.SizeNESW;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;

                        this.RaiseEvent(new RoutedEventArgs(RectangleTopRight_Event, this));
                    }
                }
            }
            else if (MainWindow.mode == Mode.Select)
            {
                // Same corner order as Rectangle_MouseEnter, measured against this control. Each
                // corner stores its code in p2 before raising, so the ResizePart branch can keep
                // following it.
                if (Math.Abs(Mouse.GetPosition(this).X) < 10 && Math.Abs(Mouse.GetPosition(this).Y) < 10)
                {
                    this.Cursor = Cursors.SizeNWSE;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;
                        p2 = new Point(0, 0);

                        this.RaiseEvent(new RoutedEventArgs(RectangleTopLeft_Event, this));
                    }
                }
                else if (Math.Abs(Mouse.GetPosition(this).X - Rectangle.Width) < 10 && Math.Abs(Mouse.GetPosition(this).Y - Rectangle.Height) < 10)
                {
                    this.Cursor = Cursors.SizeNWSE;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;
                        p2 = new Point(1, 1);

                        this.RaiseEvent(new RoutedEventArgs(RectangleBottomRight_Event, this));
                    }
                }
                else if (Math.Abs(Mouse.GetPosition(this).X) < 10 && Math.Abs(Mouse.GetPosition(this).Y - Rectangle.Height) < 10)
                {
                    this.Cursor = Cursors.SizeNESW;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;
                        p2 = new Point(0, 1);

                        this.RaiseEvent(new RoutedEventArgs(RectangleBottomLeft_Event, this));
                    }
                }
                else if (Math.Abs(Mouse.GetPosition(this).X - Rectangle.Width) < 10 && Math.Abs(Mouse.GetPosition(this).Y) < 10)
                {
                    this.Cursor = Cursors.SizeNESW;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.ResizePart;
                        p2 = new Point(1, 0);

                        this.RaiseEvent(new RoutedEventArgs(RectangleTopRight_Event, this));
                    }
                }
                else
                {
                    // A press away from every corner starts a whole-symbol move.
                    this.Cursor = Cursors.SizeAll;

                    if (isMouseDown)
                    {
                        isDragging = true;
                        MainWindow.mode = Mode.Move;

                        this.RaiseEvent(new RoutedEventArgs(SymbolMove_Event, this));
                    }
                }

                // Clears the drag when the button was released without this control seeing
                // MouseUp.
                if (!(Mouse.LeftButton == MouseButtonState.Pressed))
                {
                    isDragging = false;
                    isMouseDown = false;
                }
            }

            // Handled so enclosing elements do not also react to the move.
            e.Handled = true;
        }
    }
}
