using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;

using System.Xml.Linq;
using System.Windows.Markup;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// This handler finishes or starts a wire on a Single's input terminal, using the cursor as
        /// a two-step state. With the Cross cursor, the first click records the start part and
        /// shows the routing sketch, then switches to Pen. With the Pen cursor, the second click
        /// builds the wire. When args is null the part comes from source, so the method can also be
        /// called directly.
        /// </summary>
        public void ConverterInputTerminalClick(object source, RoutedEventArgs args)
        {
            // If args is given but its OriginalSource is not a Single, the method goes on with
            // this fresh Single, which is not on the canvas.
            Single FirstSourcePart = new Single();
            if (args != null)
            {
                if (args.OriginalSource.ToString().Contains("Single"))
                {
                    FirstSourcePart = args.OriginalSource as Single;
                }
            }
            else
            {
                FirstSourcePart = source as Single;
            }
            DesignCanvas canvas = FindFocusDesignCanvas(designTabs);
            // The output terminal is recomputed from the part's current position before anything
            // else, so it stays correct after a drag. For example, left 200, width 400 and height
            // 130 give (499, top + 50).
            FirstSourcePart.OutputTerminalCoord = new Point((Math.Round(Canvas.GetLeft(FirstSourcePart) + FirstSourcePart.Width - 1 - 100, 3)), Math.Round((Canvas.GetTop(FirstSourcePart) + (FirstSourcePart.Height - 30) / 2), 3));
            string data;
            double left;
            double top;
            if (this.Cursor == Cursors.Cross)
            {
                // Change mode to Wiring
                Mode = "Wiring";

                // The input terminal sits 101 to the right of the part's left edge, so left 200
                // gives X 301. Y is centred on a 30-high terminal. Values are rounded to 3
                // decimals so they match the rounded route points exactly.
                left = Canvas.GetLeft(FirstSourcePart) + 1 + 100;
                top = Canvas.GetTop(FirstSourcePart) + (FirstSourcePart.Height - 30) / 2;
                left = Math.Round(left, 3);
                top = Math.Round(top, 3);
                FirstSourcePart.InputTerminalCoord = new Point(left, top);

                // FirstPartID and FirstPartNetID carry the first click into the second click. They
                // are reset to the string "Null" once the wire is finished or cancelled.
                FirstPartID = FirstSourcePart.ID;
                // create path and figure for first routing option
                startPoint = new Point(left, top);
                // 1st routing option
                Routing();
                // This is null when the terminal has never been wired.
                FirstPartNetID = FirstSourcePart.InputNetID;
                // change cursor
                this.Cursor = Cursors.Pen;
            }
            else if (this.Cursor == Cursors.Pen)
            {
                // A redundant wire is one back to the same part, or one between two terminals
                // already in the same net. Such a click only cancels wiring and creates nothing.
                redundancy = false;
                // avoid redundancy of the drawn wire
                // avoid connecting with itself
                if (FirstSourcePart.ID == FirstPartID) redundancy = true;
                // avoid creating wire parts among parts that are in same net
                if (FirstPartNetID != null && FirstPartNetID != "Null" && FirstPartNetID == FirstSourcePart.InputNetID) redundancy = true;

                // If the first click was on a wire, this click adds a junction branch to that
                // wire's net. The redundancy flag is not consulted on this path.
                if (FirstPartID.Contains("Wire"))
                {
                    // find wire control by using ID of the wire
                    WireControl wc = canvas.findWireControlByID(FirstPartID);

                    // The junction is only built while the sketch line is still on the canvas,
                    // that is, while a route preview exists.
                    if (canvas.Children.Contains(sketchline))
                    {
                        canvas.Children.Remove(sketchline);

                        data = pathfigure.ToString();
                        List<Point> points = new List<Point>();

                        // if the wire is horizontal
                        Point FPoint = new Point();
                        // The junction point is placed on the existing wire. X comes from the wire
                        // and Y from the route start when the wire's cursor is SizeWE, and the
                        // reverse when it is SizeNS. With any other cursor, FPoint stays at (0,
                        // 0).
                        if (wc.cursortype == Cursors.SizeWE)
                        {
                            FPoint = new Point(Math.Round(wc.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3));
                        }
                        // else if the wire is vertical
                        else if (wc.cursortype == Cursors.SizeNS)
                        {
                            FPoint = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(wc.FPoint.Y, 3));
                        }
                        // transfer points from data(string)
                        points = DataPathToPoint(pathsegmentCollection.Count, data, FirstSourcePart.InputTerminalCoord);
                        RoundingPointsFromPointlist(points);
                        // The first route point is replaced by the junction point, so the new
                        // branch starts on the existing wire.
                        points[0] = FPoint;
                        // at first wire was dragged and then outer connecting wire was created,
                        // create member of NetConnection class for adding junction and add the new wire.
                        NetConnection outernet = canvas.findNetConnectionByID(wc.NetId);
                        if (canvas != null)
                        {
                            // The junction goes through the tab's undo/redo service, so it can be
                            // undone as one step.
                            AddJunction change = new AddJunction(canvas, outernet, points, wireIndex, FirstPartID, FirstSourcePart.ID, FPoint);
                            CloseableTabItem currentTabitem = designTabs.SelectedItem as CloseableTabItem;
                            currentTabitem.undoredoservice.Execute(change);
                            updateCanUndoRedostatus();
                        }
                        // This advances the index by points.Count, one more than the other
                        // branches, which reserve only points.Count - 1 IDs. For example, a
                        // 4-point route advances it by 4 here and by 3 elsewhere.
                        wireIndex = wireIndex + (points.Count - 1) + 1;

                        if (canvas.Children.Contains(sketch))
                            canvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";

                        // change cursor
                        this.Cursor = Cursors.Cross;
                    }
                }
                else
                {
                    if (redundancy == false)
                    {
                        // left = 1 + 100 (1 is left distance from Single, 100 is gap between Source/Load and Single part)
                        left = Canvas.GetLeft(FirstSourcePart) + 1 + 100;
                        top = Canvas.GetTop(FirstSourcePart) + (FirstSourcePart.Height - 30) / 2;
                        left = Math.Round(left, 3);
                        top = Math.Round(top, 3);

                        // if both parts aren't connected with any other parts
                        if ((FirstPartNetID == null || FirstPartNetID == "Null") && FirstSourcePart.InputNetID == null)
                        {
                            FirstSourcePart.InputTerminalCoord = new Point(left, top);
                            // remove the sketch line
                            if (canvas.Children.Contains(sketchline)) canvas.Children.Remove(sketchline);

                            // fetch routing datastring from pathfigure
                            data = pathfigure.ToString();
                            // make points list from data
                            List<Point> points = new List<Point>();
                            points = DataPathToPoint(pathsegmentCollection.Count, data, FirstSourcePart.InputTerminalCoord);
                            RoundingPointsFromPointlist(points);

                            // add connection
                            NetConnection net = new NetConnection();
                            // The index is incremented before building the ID, so net IDs start at
                            // NetConnection1 and are never reused within a session.
                            netIndex++;
                            net.ID = "NetConnection" + netIndex;
                            net.canvas = canvas;
                            createConnection(canvas, net, points, wireIndex, FirstPartID, FirstSourcePart.ID);

                            // increment of wire index after creating wire, because new wire ID has to be different.
                            wireIndex = wireIndex + points.Count - 1;

                            // Remove dash line sketch after drawing
                            if (canvas.Children.Contains(sketch)) canvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            // change cursor
                            this.Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            // Resetting to "Null" rather than null is what the next first click's
                            // checks rely on.
                            FirstPartNetID = "Null";

                        }
                        // if first part has net but second part doesn't
                        else if (FirstPartNetID != null && FirstPartNetID != "Null" && FirstSourcePart.InputNetID == null)
                        {
                            FirstSourcePart.InputTerminalCoord = new Point(left, top);
                            // remove the sketch line
                            if (canvas.Children.Contains(sketchline))
                            {
                                canvas.Children.Remove(sketchline);
                            }

                            // fetch routing datastring from pathfigure
                            data = pathfigure.ToString();
                            // make points list from data
                            List<Point> points = new List<Point>();
                            points = DataPathToPoint(pathsegmentCollection.Count, data, FirstSourcePart.InputTerminalCoord);
                            RoundingPointsFromPointlist(points);

                            // find the Net which is connected to first part
                            NetConnection net = new NetConnection();
                            // The net is found by scanning canvas children whose Name contains
                            // "Net", matching on ID. If none matches, the unattached NetConnection
                            // created above is passed on.
                            foreach (FrameworkElement element in canvas.Children)
                            {
                                if (element.Name.Contains("Net"))
                                {
                                    NetConnection connection = element as NetConnection;
                                    if (connection.ID == FirstPartNetID)
                                    {
                                        net = connection;
                                        break;
                                    }
                                }
                            }
                            // This extends the existing net with the new wire and the second part.
                            addConnection(canvas, net, points, wireIndex, FirstPartID, FirstSourcePart.ID);

                            // increment of wire index after creating wire, because new wire ID has to be different.
                            wireIndex = wireIndex + points.Count - 1;

                            // Remove dash line sketch after drawing
                            if (canvas.Children.Contains(sketch)) canvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            // change cursor
                            this.Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        // if second part has net but first part doesn't
                        else if (FirstSourcePart.InputNetID != null && FirstSourcePart.InputNetID != "Null" && (FirstPartNetID == null || FirstPartNetID == "Null"))
                        {
                            FirstSourcePart.InputTerminalCoord = new Point(left, top);
                            // remove the sketch line
                            if (canvas.Children.Contains(sketchline))
                            {
                                canvas.Children.Remove(sketchline);
                            }

                            // fetch routing datastring from pathfigure
                            data = pathfigure.ToString();
                            // make points list from data
                            List<Point> points = new List<Point>();
                            points = DataPathToPoint(pathsegmentCollection.Count, data, FirstSourcePart.InputTerminalCoord);
                            RoundingPointsFromPointlist(points);

                            // find the Net which is connected to second part
                            NetConnection net = new NetConnection();
                            foreach (FrameworkElement element in canvas.Children)
                            {
                                if (element.Name.Contains("Net"))
                                {
                                    NetConnection connection = element as NetConnection;
                                    if (connection.ID == FirstSourcePart.InputNetID)
                                    {
                                        net = connection;
                                        break;
                                    }
                                }
                            }
                            // Here the net is taken from the second part, but the wire is still
                            // passed from the first part to this one.
                            addConnection(canvas, net, points, wireIndex, FirstPartID, FirstSourcePart.ID);

                            // increment of wire index after creating wire, because new wire ID has to be different.
                            wireIndex = wireIndex + points.Count - 1;

                            // Remove dash line sketch after drawing
                            if (canvas.Children.Contains(sketch)) canvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            // change cursor
                            this.Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        // if both parts have different net
                        else if (FirstPartNetID != null && FirstPartNetID != "Null" && FirstSourcePart.InputNetID != null && FirstSourcePart.InputNetID != "Null" && FirstPartNetID != FirstSourcePart.InputNetID)
                        {
                            FirstSourcePart.InputTerminalCoord = new Point(left, top);
                            // remove the sketch line
                            if (canvas.Children.Contains(sketchline))
                            {
                                canvas.Children.Remove(sketchline);
                            }

                            // fetch routing datastring from pathfigure
                            data = pathfigure.ToString();
                            // make points list from data
                            List<Point> points = new List<Point>();
                            points = DataPathToPoint(pathsegmentCollection.Count, data, FirstSourcePart.InputTerminalCoord);
                            RoundingPointsFromPointlist(points);

                            // find NetConnection member which is placed in FirstPartNetID and then put it into FirstPartNet
                            NetConnection FirstPartNet = new NetConnection();
                            foreach (FrameworkElement element in canvas.Children)
                            {
                                if (element.Name.Contains("Net"))
                                {
                                    NetConnection connection = element as NetConnection;
                                    if (connection.ID == FirstPartNetID)
                                    {
                                        FirstPartNet = connection;
                                        break;
                                    }
                                }
                            }
                            // find NetConnection member which is placed in FirstSourcePart.InputNetID and then put it into FirstSourcePartNet
                            NetConnection FirstSourcePartNet = new NetConnection();
                            foreach (FrameworkElement element in canvas.Children)
                            {
                                if (element.Name.Contains("Net"))
                                {
                                    NetConnection connection = element as NetConnection;
                                    if (connection.ID == FirstSourcePart.InputNetID)
                                    {
                                        FirstSourcePartNet = connection;
                                        break;
                                    }
                                }
                            }


                            // The two different nets are joined through the new wire. The first
                            // net and the clicked part's net are both passed in.
                            mergeConnections(canvas, FirstPartNet, FirstSourcePartNet, points, wireIndex, FirstPartID, FirstSourcePart.ID);

                            // increment of wire index after creating wire, because new wire ID has to be different.
                            wireIndex = wireIndex + points.Count - 1;

                            // Remove dash line sketch after drawing
                            if (canvas.Children.Contains(sketch)) canvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            // change cursor
                            // this code is for avoiding bug which is caused by drawing wire on the same coordinates while wiring
                            this.Cursor = Cursors.Arrow;

                            this.Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }

                    }
                    else if (redundancy == true)
                    {
                        // Remove dash line sketch after drawing
                        if (canvas.Children.Contains(sketchline))
                        {
                            canvas.Children.Remove(sketchline);
                        }
                        if (canvas.Children.Contains(sketch)) canvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        // Cancelling returns to Select mode with the Arrow cursor. A successful
                        // wire instead keeps Cross so another wire can be started at once.
                        Mode = "Select";
                        // change cursor
                        this.Cursor = Cursors.Arrow;
                    }
                }
            }
        }
        /// <summary>
        /// This mirrors ConverterInputTerminalClick for the output terminal: it reads OutputNetID
        /// and OutputTerminalCoord and places the terminal at left + Width - 101.
        /// </summary>
        public void ConverterOutputTerminalClick(object source, RoutedEventArgs args)
        {
            Single FirstSourcePart = new Single();
            if (args != null)
            {
                if (args.OriginalSource.ToString().Contains("Single"))
                {
                    FirstSourcePart = args.OriginalSource as Single;
                }
            }
            else
            {
                FirstSourcePart = source as Single;
            }
            DesignCanvas canvas = FindFocusDesignCanvas(designTabs);
            // The input terminal is refreshed from the current position for the same reason the
            // other handler refreshes the output terminal.
            FirstSourcePart.InputTerminalCoord = new Point((Math.Round(Canvas.GetLeft(FirstSourcePart) + 1 + 100, 3)), Math.Round((Canvas.GetTop(FirstSourcePart) + (FirstSourcePart.Height - 30) / 2), 3));
            string data;
            double left;
            double top;
            if (this.Cursor == Cursors.Cross)
            {
                // Change mode to Wiring
                Mode = "Wiring";

                // For example, left 200 and width 400 give an X of 499.
                left = Canvas.GetLeft(FirstSourcePart) + FirstSourcePart.Width - 1 - 100;
                top = Canvas.GetTop(FirstSourcePart) + (FirstSourcePart.Height - 30) / 2;
                left = Math.Round(left, 3);
                top = Math.Round(top, 3);
                // Set OutputNet Point to the terminal Coordinate
                FirstSourcePart.OutputTerminalCoord = new Point(left, top);
                FirstPartID = FirstSourcePart.ID;
                // create path and figure for first routing option
                startPoint = new Point(left, top);
                // 1st routing option
                Routing();
                // This is null when the output terminal has never been wired.
                FirstPartNetID = FirstSourcePart.OutputNetID;
                // change cursor
                this.Cursor = Cursors.Pen;
            }
            else if (this.Cursor == Cursors.Pen)
            {
                redundancy = false;
                // avoid redundancy of the drawn wire
                // avoid connecting with itself
                if (FirstSourcePart.ID == FirstPartID) redundancy = true;
                // avoid creating wire parts among parts that are in same net
                if (FirstPartNetID != null && FirstPartNetID != "Null" && FirstPartNetID == FirstSourcePart.OutputNetID) redundancy = true;

                // The redundancy flag is not checked on the junction path.
                if (FirstPartID.Contains("Wire"))
                {
                    // find wire control by using ID of the wire
                    WireControl wc = canvas.findWireControlByID(FirstPartID);

                    if (canvas.Children.Contains(sketchline))
                    {
                        canvas.Children.Remove(sketchline);

                        data = pathfigure.ToString();
                        List<Point> points = new List<Point>();

                        // if the wire is horizontal
                        Point FPoint = new Point();
                        if (wc.cursortype == Cursors.SizeWE)
                        {
                            FPoint = new Point(Math.Round(wc.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3));
                        }
                        // else if the wire is vertical
                        else if (wc.cursortype == Cursors.SizeNS)
                        {
                            FPoint = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(wc.FPoint.Y, 3));
                        }
                        // transfer points from data(string)
                        points = DataPathToPoint(pathsegmentCollection.Count, data, FirstSourcePart.OutputTerminalCoord);
                        RoundingPointsFromPointlist(points);
                        // This puts the start of the branch on the existing wire.
                        points[0] = FPoint;
                        // at first wire was dragged and then outer connecting wire was created,
                        // create member of NetConnection class for adding junction and add the new wire.
                        NetConnection outernet = canvas.findNetConnectionByID(wc.NetId);
                        if (canvas != null)
                        {
                            AddJunction change = new AddJunction(canvas, outernet, points, wireIndex, FirstPartID, FirstSourcePart.ID, FPoint);
                            CloseableTabItem currentTabitem = designTabs.SelectedItem as CloseableTabItem;
                            currentTabitem.undoredoservice.Execute(change);
                            updateCanUndoRedostatus();
                        }
                        // This advances the index by one more ID than the plain wiring branches
                        // do.
                        wireIndex = wireIndex + (points.Count - 1) + 1;

                        if (canvas.Children.Contains(sketch))
                            canvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";

                        // change cursor
                        this.Cursor = Cursors.Cross;
                    }
                }
                else
                {
                    if (redundancy == false)
                    {
                        left = Canvas.GetLeft(FirstSourcePart) + FirstSourcePart.Width - 1 - 100;
                        top = Canvas.GetTop(FirstSourcePart) + (FirstSourcePart.Height - 30) / 2;
                        left = Math.Round(left, 3);
                        top = Math.Round(top, 3);

                        // if both parts aren't connected with any other parts
                        if ((FirstPartNetID == null || FirstPartNetID == "Null") && FirstSourcePart.OutputNetID == null)
                        {
                            FirstSourcePart.OutputTerminalCoord = new Point(left, top);
                            // remove the sketch line
                            if (canvas.Children.Contains(sketchline)) canvas.Children.Remove(sketchline);

                            // fetch routing datastring from pathfigure
                            data = pathfigure.ToString();
                            // make points list from data
                            List<Point> points = new List<Point>();
                            points = DataPathToPoint(pathsegmentCollection.Count, data, FirstSourcePart.OutputTerminalCoord);
                            RoundingPointsFromPointlist(points);

                            // add connection
                            NetConnection net = new NetConnection();
                            // The net index is incremented first, so the new ID is unique.
                            netIndex++;
                            net.ID = "NetConnection" + netIndex;
                            net.canvas = canvas;
                            createConnection(canvas, net, points, wireIndex, FirstPartID, FirstSourcePart.ID);

                            // increment of wire index after creating wire, because new wire ID has to be different.
                            wireIndex = wireIndex + points.Count - 1;

                            // Remove dash line sketch after drawing
                            if (canvas.Children.Contains(sketch)) canvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            // change cursor
                            this.Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";

                        }
                        // if first part has net but second part doesn't
                        else if (FirstPartNetID != null && FirstPartNetID != "Null" && FirstSourcePart.OutputNetID == null)
                        {
                            FirstSourcePart.OutputTerminalCoord = new Point(left, top);
                            // remove the sketch line
                            if (canvas.Children.Contains(sketchline))
                            {
                                canvas.Children.Remove(sketchline);
                            }

                            // fetch routing datastring from pathfigure
                            data = pathfigure.ToString();
                            // make points list from data
                            List<Point> points = new List<Point>();
                            points = DataPathToPoint(pathsegmentCollection.Count, data, FirstSourcePart.OutputTerminalCoord);
                            RoundingPointsFromPointlist(points);

                            // find the Net which is connected to first part
                            NetConnection net = new NetConnection();
                            foreach (FrameworkElement element in canvas.Children)
                            {
                                if (element.Name.Contains("Net"))
                                {
                                    NetConnection connection = element as NetConnection;
                                    if (connection.ID == FirstPartNetID)
                                    {
                                        net = connection;
                                        break;
                                    }
                                }
                            }
                            addConnection(canvas, net, points, wireIndex, FirstPartID, FirstSourcePart.ID);

                            // increment of wire index after creating wire, because new wire ID has to be different.
                            wireIndex = wireIndex + points.Count - 1;

                            // Remove dash line sketch after drawing
                            if (canvas.Children.Contains(sketch)) canvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            // change cursor
                            this.Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        // if second part has net but first part doesn't
                        else if (FirstSourcePart.OutputNetID != null && FirstSourcePart.OutputNetID != "Null" && (FirstPartNetID == null || FirstPartNetID == "Null"))
                        {
                            FirstSourcePart.OutputTerminalCoord = new Point(left, top);
                            // remove the sketch line
                            if (canvas.Children.Contains(sketchline))
                            {
                                canvas.Children.Remove(sketchline);
                            }

                            // fetch routing datastring from pathfigure
                            data = pathfigure.ToString();
                            // make points list from data
                            List<Point> points = new List<Point>();
                            points = DataPathToPoint(pathsegmentCollection.Count, data, FirstSourcePart.OutputTerminalCoord);
                            RoundingPointsFromPointlist(points);

                            // find the Net which is connected to second part
                            NetConnection net = new NetConnection();
                            foreach (FrameworkElement element in canvas.Children)
                            {
                                if (element.Name.Contains("Net"))
                                {
                                    NetConnection connection = element as NetConnection;
                                    if (connection.ID == FirstSourcePart.OutputNetID)
                                    {
                                        net = connection;
                                        break;
                                    }
                                }
                            }
                            // The net is taken from the clicked part; the wire runs from the first
                            // part to here.
                            addConnection(canvas, net, points, wireIndex, FirstPartID, FirstSourcePart.ID);

                            // increment of wire index after creating wire, because new wire ID has to be different.
                            wireIndex = wireIndex + points.Count - 1;

                            // Remove dash line sketch after drawing
                            if (canvas.Children.Contains(sketch)) canvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            // change cursor
                            this.Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        // if both parts have different net
                        else if (FirstPartNetID != null && FirstPartNetID != "Null" && FirstSourcePart.OutputNetID != null && FirstSourcePart.OutputNetID != "Null" && FirstPartNetID != FirstSourcePart.OutputNetID)
                        {
                            FirstSourcePart.OutputTerminalCoord = new Point(left, top);
                            // remove the sketch line
                            if (canvas.Children.Contains(sketchline))
                            {
                                canvas.Children.Remove(sketchline);
                            }

                            // fetch routing datastring from pathfigure
                            data = pathfigure.ToString();
                            // make points list from data
                            List<Point> points = new List<Point>();
                            points = DataPathToPoint(pathsegmentCollection.Count, data, FirstSourcePart.OutputTerminalCoord);
                            RoundingPointsFromPointlist(points);

                            // find NetConnection member which is placed in FirstPartNetID and then put it into FirstPartNet
                            NetConnection FirstPartNet = new NetConnection();
                            foreach (FrameworkElement element in canvas.Children)
                            {
                                if (element.Name.Contains("Net"))
                                {
                                    NetConnection connection = element as NetConnection;
                                    if (connection.ID == FirstPartNetID)
                                    {
                                        FirstPartNet = connection;
                                        break;
                                    }
                                }
                            }
                            // find NetConnection member which is placed in FirstSourcePart.OutputNetID and then put it into FirstSourcePartNet
                            NetConnection FirstSourcePartNet = new NetConnection();
                            foreach (FrameworkElement element in canvas.Children)
                            {
                                if (element.Name.Contains("Net"))
                                {
                                    NetConnection connection = element as NetConnection;
                                    if (connection.ID == FirstSourcePart.OutputNetID)
                                    {
                                        FirstSourcePartNet = connection;
                                        break;
                                    }
                                }
                            }

                            // This joins two distinct nets into one through the new wire.
                            mergeConnections(canvas, FirstPartNet, FirstSourcePartNet, points, wireIndex, FirstPartID, FirstSourcePart.ID);

                            // increment of wire index after creating wire, because new wire ID has to be different.
                            wireIndex = wireIndex + points.Count - 1;

                            // Remove dash line sketch after drawing
                            if (canvas.Children.Contains(sketch)) canvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            // change cursor
                            this.Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";

                        }
                    }
                    else if (redundancy == true)
                    {
                        // Remove dash line sketch after drawing
                        if (canvas.Children.Contains(sketchline))
                        {
                            canvas.Children.Remove(sketchline);
                        }
                        if (canvas.Children.Contains(sketch)) canvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        // Cancelling returns to Select mode and drops the pending first click.
                        Mode = "Select";
                        // change cursor
                        this.Cursor = Cursors.Arrow;
                    }
                }
            }
        }
        private void Resistor_Click(object sender, RoutedEventArgs e)
        {
            // Reset is called first so any pending wiring or mode is cleared before the part is
            // placed.
            Reset();
            CreateResistor();
        }
        private void CreateResistor()
        {
            // Create Resistor
            DesignCanvas canvas = FindFocusDesignCanvas(designTabs);

            if (canvas != null)
            {
                // The count is rebuilt from the names of the part controls on every call, so
                // deleted parts are not counted.
                canvas.componentCount = 0;
                foreach (FrameworkElement child in canvas.Children)
                {
                    if (child.Name == "LoadControl" || child.Name == "PowerControl" || child.Name == "LDOControl" || child.Name == "ResistorControl" || child.Name == "SingleControl" || child.Name == "DualControl" || child.Name == "CapacitorControl") canvas.componentCount += 1;
                }
                CloseableTabItem currentTabitem = designTabs.SelectedItem as CloseableTabItem;
                DesignTabContainer container;

                ScrollViewer sv = new ScrollViewer();
                // When no tab is selected, sv stays a new ScrollViewer, but currentTabitem.Zoom
                // below is still read.
                if (currentTabitem != null)
                {
                    container = currentTabitem.Content as DesignTabContainer;
                    sv = container.Template.FindName("scrollViewer", container) as ScrollViewer;
                }
                // The scroll offset is divided by the zoom to turn screen pixels into canvas
                // units. The count mod 5 staggers new parts by 10 units, repeating every 5. For
                // example, offset 300, zoom 1.5 and 7 parts give 200 + 100 + 20 = 320.
                double top = (sv.VerticalOffset) / currentTabitem.Zoom + 100 + (canvas.componentCount % 5) * 10;
                double left = (sv.HorizontalOffset) / currentTabitem.Zoom + 100 + (canvas.componentCount % 5) * 10;

                Resistor resistor = new Resistor();

                // increment of resistor index
                resistorIndex++;
                // The index is incremented before use, so IDs start at Resistor1.
                resistor.ID = "Resistor" + resistorIndex.ToString();
                resistor.ChildrenID = new List<string>();
                Canvas.SetTop(resistor, top);
                Canvas.SetLeft(resistor, left);
                // Each new part is placed above every part placed before it.
                Panel.SetZIndex(resistor, _zindex++);

                // Resistor terminals are centred on a 15-high terminal, where the Single code uses
                // 30. This is computed after SetLeft and SetTop so it reads the new position.
                resistor.InputTerminalCoord = new Point(Canvas.GetLeft(resistor) + 1 + 100, Canvas.GetTop(resistor) + (resistor.Height - 15) / 2);
                resistor.OutputTerminalCoord = new Point(Canvas.GetLeft(resistor) + resistor.Width - 1 - 100, Canvas.GetTop(resistor) + (resistor.Height - 15) / 2);
                // The part is added through the undo service instead of straight to the canvas, so
                // it can be undone.
                AddPart change = new AddPart(canvas, resistor);
                currentTabitem.undoredoservice.Execute(change);
                updateCanUndoRedostatus();
            }
        }

        /// <summary>
        /// Events for Resistor
        /// </summary>

        private void ResistorDragComplete(object source, RoutedEventArgs args)
        {
            // Drag completion is handled only in select, hand or resize cursor states, never while
            // wiring with Cross or Pen.
            if (this.Cursor == Cursors.Hand || this.Cursor == Cursors.Arrow || this.Cursor == Cursors.SizeNWSE)
            {
                Resistor resistor = args.OriginalSource as Resistor;
                DesignCanvas canvas = FindFocusDesignCanvas(designTabs);

                // A click with no change in position or size adds no undo entry. The && binds
                // tighter than ||, so a size change alone enters without the designTabs check.
                if (designTabs != null && (resistor.LeftAfterDrag != resistor.LeftBeforeDrag || resistor.TopAfterDrag != resistor.TopBeforeDrag) || (resistor.HeightAfterResize != resistor.HeightBeforeResize || resistor.WidthAfterResize != resistor.WidthBeforeResize))
                {
                    // The after-size passed is the control's current Height and Width, not the
                    // stored *AfterResize values.
                    DragResistor change = new DragResistor(canvas, resistor, resistor.TopBeforeDrag, resistor.LeftBeforeDrag, resistor.HeightBeforeResize, resistor.WidthBeforeResize, resistor.TopAfterDrag, resistor.LeftAfterDrag, resistor.Height, resistor.Width);
                    CloseableTabItem currentTabitem = designTabs.SelectedItem as CloseableTabItem;
                    currentTabitem.undoredoservice.Execute(change);
                    updateCanUndoRedostatus();
                }

                // The converter terminal markers are removed whether or not anything moved.
                if (canvas.Children.Contains(converteroutputupper))
                    canvas.Children.Remove(converteroutputupper);
                if (canvas.Children.Contains(converteroutputlower))
                    canvas.Children.Remove(converteroutputlower);
                if (canvas.Children.Contains(converterinputupper))
                    canvas.Children.Remove(converterinputupper);
                if (canvas.Children.Contains(converterinputlower))
                    canvas.Children.Remove(converterinputlower);
                Mode = "Select";
            }
        }
    }
}
