/*
 * Draws a wire between two terminals as an axis-aligned polyline on a 5-unit grid and turns mouse
 * gestures on it into bubbling routed events. A press finds the segment under the snapped cursor,
 * a drag shifts that segment across its own direction while the wire's end points stay put, and
 * the release raises a click, delete or move event depending on the global MainWindow.mode.
 * isMouseDown, isDragging and indexAdjust carry state from the press through the moves to the
 * release, which resets them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for Wire.xaml
    /// </summary>
    public partial class Wire : UserControl, BaseUIElement
    {
        public Wire()
        {
            InitializeComponent();
            StartTerminal = null;
            EndTerminal = null;
        }

        /// <summary>
        /// Constructor for a wire by-hand
        /// </summary>
        public Wire(int wireID,
            Terminal terminal1, List<Wire> terminal1Wires, PointCollection polyPoints, 
            PointCollection wirePoints, 
            Terminal terminal2, List<Wire> terminal2Wires,
            int net)
        {
            // Null or empty arguments leave the matching defaults in place: empty wire lists, an
            // empty points collection and whatever points the XAML gave the polyline.
            InitializeComponent();

            if (terminal1 != null) StartTerminal = terminal1;
            if (terminal2 != null) EndTerminal = terminal2;

            if (terminal1Wires != null) StartWires = terminal1Wires;
            if (terminal2Wires != null) EndWires = terminal2Wires;

            if (polyPoints != null) if (polyPoints.Count > 0) this.Polyline.Points = polyPoints;
            if (wirePoints != null) if (wirePoints.Count > 0) this.points = wirePoints;
            
            this.ID = wireID;
            this.Net = net;

        }

        /// <summary>
        /// Constructor for a clone wire
        /// </summary>
        public Wire(int wireID, Wire toClone)
        {
            InitializeComponent();            

            this.StartTerminal = toClone.StartTerminal;
            this.EndTerminal = toClone.EndTerminal;

            // List<Wire> is a reference type, so the clone and the original share the same
            // StartWires and EndWires lists; adding to one list shows up in both wires.
            this.StartWires = toClone.StartWires;
            this.EndWires = toClone.EndWires;

            if (toClone.Polyline.Points != null) if (toClone.Polyline.Points.Count > 0) this.Polyline.Points = toClone.Polyline.Points;
            if (toClone.points != null) if (toClone.points.Count > 0) this.points = toClone.points;

            this.ID = wireID;
            this.Net = toClone.Net;
    
            this.Polyline.Stroke = toClone.Polyline.Stroke;

        }

        #region Properties

        /// <summary>
        /// Kept apart from Polyline.Points; in this class it is assigned only by the constructors.
        /// </summary>
        public PointCollection points = new PointCollection();

        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private GeneralType _Type = GeneralType.Wire;
        public GeneralType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private SubType _SubType = PellaRen.SubType.Wire;
        public SubType SubType
        {
            get { return _SubType; }
            set { _SubType = value; }
        }

        private Terminal _StartTerminal;
        public Terminal StartTerminal
        {
            get { return _StartTerminal; }
            set { _StartTerminal = value; }
        }

        private Terminal _EndTerminal;
        public Terminal EndTerminal
        {
            get { return _EndTerminal; }
            set { _EndTerminal = value; }
        }

        private List<Wire> _StartWires = new List<Wire>();
        public List<Wire> StartWires
        {
            get { return _StartWires; }
            set { _StartWires = value; }
        }

        private List<Wire> _EndWires = new List<Wire>();
        public List<Wire> EndWires
        {
            get { return _EndWires; }
            set { _EndWires = value; }
        }

        private int _Net = 0;
        public int Net
        {
            get { return _Net; }
            set { _Net = value; }
        }

        

        #endregion

        #region Methods

        public void AddPoint(Point newPoint)
        {
            // Needs at least one existing point. A point sharing X or Y with the last point is
            // appended unless identical to it; otherwise one sharing X or Y with the first point
            // is put at the front; any other point is ignored. Example: with (0,0),(10,0), the
            // point (10,20) is appended, while (0,30) goes before (0,0).
            if (newPoint.X == Polyline.Points[Polyline.Points.Count - 1].X || newPoint.Y == Polyline.Points[Polyline.Points.Count - 1].Y)
            {
                if (newPoint.X != Polyline.Points[Polyline.Points.Count - 1].X || newPoint.Y != Polyline.Points[Polyline.Points.Count - 1].Y)
                {
                    Polyline.Points.Add(newPoint);
                }
            }
            else if (newPoint.X == Polyline.Points[0].X || newPoint.Y == Polyline.Points[0].Y)
            {
                if (newPoint.X != Polyline.Points[0].X || newPoint.Y != Polyline.Points[0].Y)
                {
                    Polyline.Points.Insert(0, newPoint);
                }
            }

        }

        #endregion

        #region Mouse Events

        private bool isMouseDown = false;
        private bool isDragging = false;

        /// <summary>
        /// Index of the first point of the segment being dragged; 0 also covers a press that found
        /// no segment.
        /// </summary>
        public int indexAdjust = 0;

        protected void Polyline_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
               
                // isDragging is set by any move while pressed, even in modes where the points are
                // left unchanged.
                isDragging = true;

                Point position = Mouse.GetPosition(this);

                // When the first segment is dragged, its start point is duplicated so the copy can
                // move while the original stays on the terminal, and the segment then starts at
                // index 1; the last point is treated the same way below. Example: (0,0),(0,50)
                // becomes (0,0),(0,0),(0,50),(0,50), and points 1 and 2 move.
                if (indexAdjust == 0)
                {
                    Polyline.Points.Insert(1, Polyline.Points[0]);
                    indexAdjust = 1;
                }
                if (indexAdjust == Polyline.Points.Count - 2)
                {
                    Polyline.Points.Add(Polyline.Points[Polyline.Points.Count - 1]);
                }

                if (MainWindow.mode == Mode.Select || MainWindow.mode == Mode.Move)
                {                    
                    // A vertical segment (equal X) moves sideways and a horizontal one moves up or
                    // down, snapped to a multiple of 5. Math.Round rounds halves to even: a cursor
                    // X of 23 gives 25, but 12.5 gives 10.
                    if (Polyline.Points[indexAdjust].X == Polyline.Points[indexAdjust + 1].X)
                    {
                        Polyline.Points[indexAdjust] = new Point(Math.Round(position.X / 5) * 5, Polyline.Points[indexAdjust].Y);
                        Polyline.Points[indexAdjust + 1] = new Point(Math.Round(position.X / 5) * 5, Polyline.Points[indexAdjust + 1].Y);
                    }
                    else if (Polyline.Points[indexAdjust].Y == Polyline.Points[indexAdjust + 1].Y)
                    {
                        Polyline.Points[indexAdjust] = new Point(Polyline.Points[indexAdjust].X, Math.Round(position.Y / 5) * 5);
                        Polyline.Points[indexAdjust + 1] = new Point(Polyline.Points[indexAdjust + 1].X, Math.Round(position.Y / 5) * 5);
                    }

                    // Switching the global mode to Move makes the release that ends this drag
                    // raise WireMove rather than WireClick; WireAdjust is raised on every move
                    // step.
                    MainWindow.mode = Mode.Move;
                    RaiseEvent(new RoutedEventArgs(WireAdjust_Event, this));
                }

               
                e.Handled = true;
            }
        }

      


        protected void  Polyline_MouseEnter(object sender, MouseEventArgs e)
        { 
            if (MainWindow.mode == Mode.Select && !isMouseDown)
            {
                // The cursor defaults to SizeNS and becomes SizeWE only when the snapped pointer
                // lies strictly inside a vertical segment, matching the sideways move such a
                // segment gets when dragged.
                Point p = Mouse.GetPosition(Polyline);
                p.X = Math.Round(p.X / 5) * 5;
                p.Y = Math.Round(p.Y / 5) * 5;

                this.Cursor = Cursors.SizeNS;

                for (int i = 1; i < Polyline.Points.Count; i++)
                {
                    if (Polyline.Points[i - 1].X == Polyline.Points[i].X && ((p.Y < Polyline.Points[i - 1].Y && p.Y > Polyline.Points[i].Y)
                        || (p.Y < Polyline.Points[i].Y && p.Y > Polyline.Points[i - 1].Y)) && p.X == Polyline.Points[i - 1].X)
                    {
                        this.Cursor = Cursors.SizeWE;
                        break;
                    }
                }
            }

            // In debug mode MouseEnter_Event is raised for a handler further up; otherwise the
            // tooltip is cleared.
            if (MainWindow.debugMode)
                RaiseEvent(new RoutedEventArgs(MouseEnter_Event, this));
            else
            {
                this.ToolTip = null;
            }
        }

        protected void Polyline_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Cursor = null;

            isMouseDown = false;
           
        }

        protected void Polyline_MouseDown(object sender, MouseEventArgs e)
        {
            isMouseDown = true;
            indexAdjust = 0;     

            if (MainWindow.mode == Mode.Select || MainWindow.mode == Mode.Wire)
            {
                // Capturing keeps MouseMove and MouseUp coming to the polyline while the cursor is
                // outside it.
                Polyline.CaptureMouse();
                Point p = Mouse.GetPosition(Polyline);
                p.X = Math.Round(p.X / 5) * 5;
                p.Y = Math.Round(p.Y / 5) * 5;

                // Picks the first segment, vertical or horizontal, that strictly contains the
                // snapped press point; ends are excluded, so a press on a corner leaves
                // indexAdjust at 0, the first segment.
                for (int i = 1; i < Polyline.Points.Count; i++)
                {
                    if (Polyline.Points[i - 1].X == Polyline.Points[i].X && ((p.Y < Polyline.Points[i - 1].Y && p.Y > Polyline.Points[i].Y)
                        || (p.Y < Polyline.Points[i].Y && p.Y > Polyline.Points[i - 1].Y)) && p.X == Polyline.Points[i - 1].X)
                    {
                        indexAdjust = i - 1;
                        break;                       
                    }
                    else if (Polyline.Points[i - 1].Y == Polyline.Points[i].Y && ((p.X < Polyline.Points[i - 1].X && p.X > Polyline.Points[i].X)
                        || (p.X < Polyline.Points[i].X && p.X > Polyline.Points[i - 1].X)) && p.Y == Polyline.Points[i - 1].Y)
                    {
                        indexAdjust = i - 1;
                        break;
                    }                 
                }
            }

            e.Handled = true;
        }

        protected void Polyline_MouseUp(object sender, MouseEventArgs e)
        {
            Polyline.ReleaseMouseCapture();

            // Select mode always raises WireClick, but a drag has already switched the mode to
            // Move, so after a drag this falls through to WireMove. In Wire mode only a press
            // without a drag counts as a click; in Delete mode a press raises WireDelete.
            if (MainWindow.mode == Mode.Select ||(MainWindow.mode == Mode.Wire && isMouseDown && !isDragging))
            {
                RaiseEvent(new RoutedEventArgs(WireClick_Event, this));
            }
            else
                if (MainWindow.mode == Mode.Delete && isMouseDown) RaiseEvent(new RoutedEventArgs(WireDelete_Event, this));
                else if (isDragging) RaiseEvent(new RoutedEventArgs(WireMove_Event, this));

            indexAdjust = 0;

            isMouseDown = false;
            isDragging = false;      
         
        }

        #endregion

        #region Events

        /// <summary>
        /// All these events bubble, so containers of the wire receive them; MouseEnter_Event is
        /// registered as WireTooltip with BasePart as its owner type.
        /// </summary>
        public static readonly RoutedEvent WireAdjust_Event = EventManager.RegisterRoutedEvent("WireAdjust", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wire));
        public static readonly RoutedEvent MouseEnter_Event = EventManager.RegisterRoutedEvent("WireTooltip", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BasePart));
        public static readonly RoutedEvent WireClick_Event = EventManager.RegisterRoutedEvent("WireClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wire));
        public static readonly RoutedEvent WireDelete_Event = EventManager.RegisterRoutedEvent("WireDelete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wire));
        public static readonly RoutedEvent WireMove_Event = EventManager.RegisterRoutedEvent("WireMove", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wire));

        #endregion      
       
    }
}
