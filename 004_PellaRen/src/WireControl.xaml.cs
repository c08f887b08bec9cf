/*
 * Draws one straight wire segment on a design canvas between two rounded points, records whether
 * it runs horizontally or vertically, and lets the user start dragging it or start special wiring
 * from it. Hovering walks the chain of connected wires that share the same orientation and checks
 * whether any of them touches a component; only a free wire gets a resize cursor. A later press
 * then subscribes a handler that raises WireDragging or WiringSpecial as a bubbling routed event
 * for an ancestor to handle. DrawWire must run before hover checks, since it sets cursortype,
 * which the chain walk compares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for WireControl.xaml
    /// </summary>
    public partial class WireControl : UserControl, IIdentifiable
    {
        /// <summary>
        /// Orientation tag set by DrawWire: SizeNS for a wire with equal Y ends, SizeWE for one
        /// with equal X ends. SimilarWireList groups neighbouring wires by comparing this value.
        /// </summary>
        public Cursor cursortype;
        
        #region Constructor
        public WireControl()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Event
        /// <summary>
        /// Bubbles up the element tree when a press starts on a wire that may be moved.
        /// </summary>
        public static readonly RoutedEvent WireDraggingEvent =
        EventManager.RegisterRoutedEvent("WireDragging",
        RoutingStrategy.Bubble, typeof(MouseButtonEventHandler), typeof(WireControl));

        // Provide CLR accessors for the event
        public event RoutedEventHandler WireDragging
        {
            add { AddHandler(WireDraggingEvent, value); }
            remove { RemoveHandler(WireDraggingEvent, value); }
        }

        /// <summary>
        /// Bubbles up when a press starts while the cursor is Cross or Pen.
        /// </summary>
        public static readonly RoutedEvent WiringSpecialEvent =
        EventManager.RegisterRoutedEvent("WiringSpecial",
        RoutingStrategy.Bubble, typeof(MouseButtonEventHandler), typeof(WireControl));

        // Provide CLR accessors for the event
        public event RoutedEventHandler WiringSpecial
        {
            add { AddHandler(WiringSpecialEvent, value); }
            remove { RemoveHandler(WiringSpecialEvent, value); }
        }
        #endregion Event

        #region Normal operation to draw the wire
        /// <summary>
        /// Both ends are rounded to three decimals first, so the later exact equality tests on X
        /// and Y do not fail on tiny floating-point differences.
        /// </summary>
        public void DrawWire()
        {
            FPoint = new Point(Math.Round(FPoint.X, 3), Math.Round(FPoint.Y, 3));
            SPoint = new Point(Math.Round(SPoint.X, 3), Math.Round(SPoint.Y, 3));

            pathFigure.StartPoint = new Point(Math.Round(FPoint.X, 3), Math.Round(FPoint.Y, 3));
            Segment1.Point = new Point(Math.Round(SPoint.X, 3), Math.Round(SPoint.Y, 3));
            Wirepath.StrokeThickness = 2.5;
            Wirepath.Stroke = Brushes.Blue;

            // When both ends are equal neither branch runs, so cursortype keeps whatever it held
            // before.
            if (FPoint != SPoint)
            {
                if (FPoint.Y == SPoint.Y) { cursortype = Cursors.SizeNS; }
                else if (FPoint.X == SPoint.X) { cursortype = Cursors.SizeWE; }
            }
            else { }

            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;

            // Once set, debugMode never returns to false here, even after the main window turns
            // debug mode off.
            if (mainWindow.debugMode)               // ////////// Check if debug mode is enabled
            { debugMode = true; }
            if (debugMode)
            {
                // For ID "Wire1", NetId "Connection3" and children "Wire2" and "Load1", the label
                // reads "Wire1 3--Wire2,Load1,".
                WireText.Content = ID + " " + NetId.Replace("Connection", "") + "--";

                for (int i = 0; i < ChildrenID.Count; i++) { WireText.Content += ChildrenID[i] + ","; }
            }
            else { WireText.Content = ""; }

            // About six units per character, so a six-character label gets a width of 36.
            WireText.Width = WireText.Content.ToString().Length * 6;
            // For a horizontal wire from (10,20) to (50,20), the label's left margin is the
            // midpoint 30 and its top margin is the wire's Y, 20.
            if (cursortype == Cursors.SizeNS)
            {
                if (FPoint.X < SPoint.X)
                {
                    WireText.Margin = new Thickness(((FPoint.X + SPoint.X) / 2), FPoint.Y, WireText.Content.ToString().Length,
                        FPoint.Y);
                }
                else if (FPoint.X >= SPoint.X)
                {
                    WireText.Margin = new Thickness(((FPoint.X + SPoint.X) / 2), SPoint.Y, ID.Length, SPoint.Y);
                }
            }
            // For a vertical wire the label sits at the midpoint of both coordinates; both
            // branches compute the same margin.
            if (cursortype == Cursors.SizeWE)
            {
                if (FPoint.Y < SPoint.Y)
                {
                    WireText.Margin = new Thickness(((FPoint.X + SPoint.X) / 2), ((FPoint.Y + SPoint.Y) / 2),
                        WireText.Content.ToString().Length, ((FPoint.Y + SPoint.Y) / 2));
                }
                else if (FPoint.Y >= SPoint.Y)
                {
                    WireText.Margin = new Thickness(((FPoint.X + SPoint.X) / 2), ((FPoint.Y + SPoint.Y) / 2),
                        WireText.Content.ToString().Length, ((FPoint.Y + SPoint.Y) / 2));
                }
            }
            WireText.Foreground = Brushes.Sienna;
        }

        /// <summary>
        /// Rounds the given ends and stores them as FPoint and SPoint before running the main
        /// DrawWire, so callers can pass raw mouse or layout points.
        /// </summary>
        public void DrawWire(Point firstPoint, Point secondPoint)
        {
            FPoint = new Point(Math.Round(firstPoint.X, 3), Math.Round(firstPoint.Y, 3));
            SPoint = new Point(Math.Round(secondPoint.X, 3), Math.Round(secondPoint.Y, 3));

            DrawWire();
        }
        #endregion Normal operation to draw the wire

        #region Additional properties
        public Point FPoint { get; set; }
        public Point SPoint { get; set; }

        public Point FPointB4Drag { get; set; }
        public Point SPointB4Drag { get; set; }

        public Point FPointAfterDrag { get; set; }
        public Point SPointAfterDrag { get; set; }

        public string ID { get; set; }
        public List<string> ParentID { get; set; }
        public List<string> ChildrenID { get; set; }
        public int NumOfPart { get; set; }

        public string NetId { get; set; }

        public bool fixWire { get; set; }
        #endregion Additional properties

        #region Event triggers

        /// <summary>
        /// The cursor is first copied from the main window. Only an unanchored wire group, while
        /// that cursor is Arrow, switches to a resize cursor chosen by orientation.
        /// </summary>
        private void Wirepath_MouseEnter(object sender, MouseEventArgs e)
        {
            DesignCanvas designCanvas = new DesignCanvas();
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;

            this.Cursor = mainWindow.Cursor;

            // The red stroke lasts until Wirepath_MouseLeave sets it back to blue.
            if (mainWindow.Mode == "Delete") { Wirepath.Stroke = Brushes.Red; }

            fixWire = false;
            designCanvas = FindCanvasFromWire(Wire);

            List<String> IDlist = new List<String>();
            IDlist = SimilarWireList(Wire, IDlist, designCanvas);

            // The whole same-orientation chain counts as fixed if any wire in it touches a
            // component.
            fixWire = CheckWireAnchored(IDlist, designCanvas);
            if (fixWire == false)
            {
                if (this.Cursor == Cursors.Arrow)
                {
                    Point position = e.GetPosition((IInputElement)this);


                    if (FPoint.Y == SPoint.Y)
                    {
                        this.Cursor = Cursors.SizeNS;
                    }
                    else if (FPoint.X == SPoint.X) { this.Cursor = Cursors.SizeWE; }


                }
            }
        }

        /// <summary>
        /// Depth-first walk from wire through child IDs containing "Wire" whose cursortype matches,
        /// adding each to IDlist. Checking IDlist before recursing keeps cycles between wires from
        /// looping forever. The caller's list is filled and also returned.
        /// </summary>
        private List<String> SimilarWireList(WireControl wire, List<String> IDlist, DesignCanvas designCanvas)
        {
            if (!IDlist.Contains(wire.ID))
                IDlist.Add(wire.ID);
            for (int i = 0; i < wire.ChildrenID.Count; i++)
            {
                if (wire.ChildrenID[i].Contains("Wire") && (!IDlist.Contains(wire.ChildrenID[i])))
                {
                    WireControl wirecontrol = designCanvas.findWireControlByID(wire.ChildrenID[i]);
                    if (wirecontrol.cursortype == wire.cursortype)
                    {
                        IDlist.Add(wirecontrol.ID);
                        IDlist = SimilarWireList(wirecontrol, IDlist, designCanvas);
                    }
                }
            }
            return IDlist;
        }

        /// <summary>
        /// Returns true as soon as any listed wire has a child ID containing one of seven component
        /// names, and false for an empty list. The local fixWire is separate from the fixWire
        /// property.
        /// </summary>
        public bool CheckWireAnchored(List<String> IDlist, DesignCanvas designCanvas)
        {
            bool fixWire = false;
            List<WireControl> wireList = new List<WireControl>();

            // change from ID to wirecontrol
            for (int i = 0; i < IDlist.Count; i++) { wireList.Add(designCanvas.findWireControlByID(IDlist[i])); }

            for (int i = 0; i < wireList.Count; i++)
            {
                if (fixWire == true) { break; }
                for (int j = 0; j < wireList[i].ChildrenID.Count; j++)
                {
                    if (wireList[i].ChildrenID[j].Contains("Power") || wireList[i].ChildrenID[j].Contains("SingleControl") ||
                                wireList[i].ChildrenID[j].Contains("Load") || wireList[i].ChildrenID[j].Contains("Resistor") || wireList[i].ChildrenID[j].Contains("LDO") || wireList[i].ChildrenID[j].Contains("DualControl") ||
                                wireList[i].ChildrenID[j].Contains("Capacitor"))
                    {
                        fixWire = true;
                        break;
                    }
                }
            }
            return fixWire;
        }

        /// <summary>
        /// Reads the canvas from the selected tab's DesignTabContainer template part named
        /// "dCanvas". With no tab selected, a newly built DesignCanvas is returned.
        /// </summary>
        public DesignCanvas FindCanvasFromWire(WireControl wire)
        {
            DesignCanvas designCanvas = new DesignCanvas();
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            //find designCanvas source
            CloseableTabItem selectedTab = mainWindow.designTabs.SelectedItem as CloseableTabItem;
            DesignTabContainer tabContainer = new DesignTabContainer();
            if (selectedTab != null)
            {
                tabContainer = selectedTab.Content as DesignTabContainer;
                designCanvas = tabContainer.Template.FindName("dCanvas", tabContainer) as DesignCanvas;
            }
            else { }

            return designCanvas;
        }

        /// <summary>
        /// Tracks the largest positive X and a second point with a smaller positive X, then returns
        /// the value halfway between them. For X values 40 then 10, this gives 10 + (40 - 10) / 2 =
        /// 25.
        /// </summary>
        private double FindMidPoint_X(List<Point> list)
        {
            Point highestPoint = new Point(0, 0);
            Point lowestPoint = new Point(0, 0);

            foreach (Point point in list)
            {
                if ((point.X >= highestPoint.X) && (point.X > 0))
                {
                    highestPoint = point;
                }
                else if ((point.X > 0) && (point.X < highestPoint.X) && (point.X >= lowestPoint.X))
                {
                    lowestPoint = point;
                }
            }
            double midPoint_X = ((highestPoint.X - lowestPoint.X) / 2) + lowestPoint.X;
            return midPoint_X;
        }



        /// <summary>
        /// Only points with X above zero count, and a tie goes to the later point; with none, (0,0)
        /// is returned.
        /// </summary>
        private Point FindHighestXPoint(List<Point> list)
        {
            Point highestPoint = new Point(0, 0);

            foreach (Point point in list)
            {
                if ((point.X >= highestPoint.X) && (point.X > 0))
                {
                    highestPoint = point;
                }
            }
            return highestPoint;
        }

        /// <summary>
        /// Same rule as FindHighestXPoint, applied to Y.
        /// </summary>
        private Point FindHighestYPoint(List<Point> list)
        {
            Point highestPoint = new Point(0, 0);

            foreach (Point point in list)
            {
                if ((point.Y >= highestPoint.Y) && (point.Y > 0))
                {
                    highestPoint = point;
                }
            }
            return highestPoint;
        }
        private Point FindLowestYPoint(List<Point> list)
        {
            Point highestPoint = new Point(0, 0);

            foreach (Point point in list)
            {
                if ((point.Y >= highestPoint.Y) && (point.Y > 0))
                {
                    highestPoint = point;
                }
            }
            return highestPoint;
        }

        /// <summary>
        /// Both handlers are removed first, so each press leaves at most one of them subscribed and
        /// the routed event is raised once per press rather than once per earlier click.
        /// </summary>
        private void Wirepath_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MouseLeftButtonDown -= new MouseButtonEventHandler(StartWireDragging);
            MouseLeftButtonDown -= new MouseButtonEventHandler(WiringSpecialCase);
            if (this.Cursor == Cursors.SizeNS || this.Cursor == Cursors.SizeWE)
            {
                //Check if the wire is anchored, allow manipulation only when it is not anchored
                bool isAnchored = false;
                // Only this wire's own children are checked here, unlike the hover check, which
                // scans the whole same-orientation chain.
                foreach (string childrenID in Wire.ChildrenID)
                {
                    if (childrenID.Contains("Load") || childrenID.Contains("Power") ||
                        childrenID.Contains("SingleControl") || childrenID.Contains("Resistor") || childrenID.Contains("LDO") ||
                         childrenID.Contains("Capacitor") || childrenID.Contains("DualControl"))
                    {
                        isAnchored = true;
                        break;
                    }
                }
                if (!isAnchored)
                {
                    MouseLeftButtonDown += new MouseButtonEventHandler(StartWireDragging);
                }
            }
            else if ((this.Cursor == Cursors.Cross || this.Cursor == Cursors.Pen))
            {
                MouseLeftButtonDown += new MouseButtonEventHandler(WiringSpecialCase);
            }
        }

        /// <summary>
        /// Releases any mouse capture this control holds when the button comes up over the wire.
        /// </summary>
        private void Wirepath_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ReleaseMouseCapture();
        }

        private void Wirepath_MouseMove(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Raised with this control as the source, so the handler that receives the bubbled event
        /// can tell which wire is being dragged.
        /// </summary>
        private void StartWireDragging(object sender, MouseEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(WireDraggingEvent, this));
        }
        private void WiringSpecialCase(object sender, MouseEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(WiringSpecialEvent, this));
        }

        /// <summary>
        /// When true, DrawWire shows the debug label even if the main window's flag is off.
        /// </summary>
        public bool debugMode = false;
        public bool StartMoving = false;

        /// <summary>
        /// Restores the normal stroke after the red Delete-mode highlight set on mouse enter.
        /// </summary>
        private void Wirepath_MouseLeave(object sender, MouseEventArgs e) { Wirepath.Stroke = Brushes.Blue; }

        #endregion Event triggers


    }
}
