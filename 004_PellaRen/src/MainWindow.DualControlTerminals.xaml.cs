/*
 * Handles clicks on a Dual part's input terminal and first output terminal during wiring on the
 * focused design canvas. It also includes a small helper that builds a child-wire string. Wiring
 * is a two-click state machine kept in shared window fields. A click with the Cross cursor records
 * the start part, its net ID and start point, calls Routing and switches to the Pen cursor. A
 * second click with the Pen cursor turns the preview path into a rounded point list and then adds
 * a junction to a wire, creates a net, extends a net or merges two nets. Each handler first
 * refreshes the Dual's other terminal coordinates from its current canvas position.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Xml.Linq;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.IO.Ports;
using System.Printing;

namespace PellaRen
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns the literal "&lt;ChildrenWire&gt;{" followed by the first wire's ID and a
        /// semicolon, with no closing brace; for ID "Wire7" the result is
        /// "&lt;ChildrenWire&gt;{Wire7;". The incoming datastring value is replaced, not extended.
        /// </summary>
        string Dual_2OutputsConnected(Dual converter, DesignCanvas designCanvas, string datastring, WireControl firstwire1, WireControl firstwire2)
        {
            List<WireControl> childrenwires = new List<WireControl>();
            datastring = "<ChildrenWire>{" + firstwire1.ID + ";";
            if (!childrenwires.Contains(firstwire1))
                childrenwires.Add(firstwire1);
            return datastring;
        }
        /// <summary>
        /// Handles a click on the Dual's input terminal in either wiring step. It can be called
        /// from a routed event, or directly with args null and the Dual passed as source.
        /// </summary>
        public void DualControlInputTerminalClick(object source,RoutedEventArgs args) 
        { 
            // This fresh Dual is the one used when args is present but its OriginalSource text
            // lacks "Dual"; that instance has no canvas position of its own.
            Dual converter= new Dual();

            if (args != null)
            {
                // The Dual is identified by the OriginalSource's ToString text containing "Dual",
                // and the as cast then picks it up.
                if (args.OriginalSource.ToString().Contains("Dual"))
                {
                    converter = args.OriginalSource as Dual;
                }
            }
            else
            {
                // Without event args the caller supplies the Dual as source; a source that is not
                // a Dual gives null here.
                converter = source as Dual;
            }

           

            // All child lookups and removals below run on the focused tab's canvas. Both output
            // terminal points are then recomputed: X = left + Width - 101, Y1 = top + 35, Y2 = top
            // + Height - 85, each rounded to 3 decimals. For left 200, top 100, Width 300 and
            // Height 200 that gives (399, 135) and (399, 215).
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            // set output terminal coordinates.
            converter.OutputTerminalCoord1 = new Point(Math.Round(Canvas.GetLeft(converter) + converter.Width - 1.0 - 100, 3), Math.Round(Canvas.GetTop(converter) + 35.0, 3));
            /// set output terminal coordinates.
            converter.OutputTerminalCoord2 = new Point(Math.Round(Canvas.GetLeft(converter) + converter.Width - 1.0 - 100, 3), Math.Round(Canvas.GetTop(converter) + converter.Height - 85.0, 3));

            // A Cross cursor means no wire is in progress, so this click starts one at the input
            // terminal. A Pen cursor means a wire was started on an earlier click and ends here.
            // Any other cursor leaves the click without effect beyond the coordinate refresh
            // above.
            if (Cursor == Cursors.Cross)
            {
                Mode = "Wiring";
                // set input terminal coordinates. 
                double newPointX = Canvas.GetLeft(converter) + 1.0 + 100;
                // The input terminal sits at X = left + 101 and Y = top + (Height - 50) / 2. With
                // left 200, top 100 and Height 200 it is (301, 175).
                double newPointY = Canvas.GetTop(converter) + (converter.Height - 50.0) / 2.0;
                newPointX = Math.Round(newPointX, 3);
                newPointY = Math.Round(newPointY, 3);
                // set input terminal coordinates to converter.
                converter.InputTerminalCoord = new Point(newPointX, newPointY);
                // FirstPartID and startPoint are the state the second click reads; startPoint must
                // be set before Routing runs.
                FirstPartID = converter.ID;
                startPoint = new Point(newPointX, newPointY);

                // start routing
                Routing();

                // The starting net ID, possibly null, decides on the second click whether a net is
                // created, extended or merged.
                FirstPartNetID = converter.InputNetID;
                // Pen makes the next terminal click take the second-click branch.
                Cursor = System.Windows.Input.Cursors.Pen;
            }
            else if (Cursor == Cursors.Pen)
            {//secondclick
                // redundancy is a shared field recomputed on every second click. It is true when
                // the click lands on the Dual that started the wire (so its own input and output
                // count as the same part) or on a terminal already on the starting net. Only the
                // non-wire branch below reads it.
                redundancy = false;
                if (converter.ID == FirstPartID)//redundancy
                    redundancy = true;
                if ((FirstPartNetID != null) && (FirstPartNetID != "Null") && (FirstPartNetID == converter.InputNetID))
                    redundancy = true;
                // An ID containing "Wire" means the wire was started from an existing wire, so the
                // new path is joined to that wire through a junction rather than between two
                // parts.
                if (FirstPartID.Contains("Wire"))
                {
                    WireControl firstwire = designCanvas.findWireControlByID(FirstPartID);
                    // The junction work runs only while the preview line is still on the canvas.
                    // Otherwise this click changes nothing and the cursor stays Pen.
                    if (designCanvas.Children.Contains(sketchline))
                    {
                        designCanvas.Children.Remove(sketchline);
                        // The text form of the preview path figure is what DataPathToPoint parses
                        // into points.
                        string datastring = pathfigure.ToString();
                        List<Point> pointlist = new List<Point>();
                        Point AddPoint = new Point();
                        // The junction point is projected onto the first wire. For a wire whose
                        // cursortype is SizeWE it takes the wire's FPoint.X and the path start's
                        // Y; for SizeNS it takes the path start's X and the wire's FPoint.Y. For
                        // example, FPoint (50, 10), path start (48, 120) and SizeWE give (50,
                        // 120). Any other cursor type leaves AddPoint at (0, 0).
                        if (firstwire.cursortype == Cursors.SizeWE)
                        {
                            AddPoint = new Point(Math.Round(firstwire.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3));
                        }
                        else if (firstwire.cursortype == Cursors.SizeNS)
                        {
                            AddPoint = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(firstwire.FPoint.Y, 3));
                        }
                        // The point list is built from the segment count, the path text and this
                        // input terminal's coordinate, then rounded.
                        pointlist = DataPathToPoint(pathsegmentCollection.Count, datastring, converter.InputTerminalCoord);
                        RoundingPointsFromPointlist(pointlist);
                        RoundingPointsFromPointlist(pointlist);

                        // Overwriting the first point makes the new path begin exactly on the
                        // existing wire instead of at the raw start of the preview; the list must
                        // hold at least one point.
                        pointlist[0] = AddPoint;

                        // The net to extend is the one the first wire belongs to, found by its
                        // NetId.
                        NetConnection connection = designCanvas.findNetConnectionByID(firstwire.NetId);
                        if (designCanvas != null)
                        {
                            // let's prepare our reusable action in a new class..
                            AddJunction actionConn = new AddJunction(designCanvas, connection, pointlist, wireIndex, FirstPartID, converter.ID, AddPoint);
                            // the undoredo service handles adding the action to the undo pile
                            // because the wire hasn't been added yet..!
                            CloseableTabItem selectedtab = designTabs.SelectedItem as CloseableTabItem;
                            // Executing AddJunction through the selected tab's undo/redo service
                            // performs the change and records it, so the junction can be undone as
                            // one step.
                            selectedtab.undoredoservice.Execute(actionConn);
                            updateCanUndoRedostatus();
                        }
                        // Here wireIndex grows by pointlist.Count, since the -1 and +1 cancel;
                        // that is one more than in the other branches. For example, 4 points move
                        // it from 10 to 14.
                        wireIndex += pointlist.Count - 1 + 1;

                        if (designCanvas.Children.Contains(sketch))
                            designCanvas.Children.Remove(sketch);
                        // These lines reset the state for the next wire: both click lists are
                        // cleared and the string "Null" marks that there is no first part. The
                        // Cross cursor lets the next click start again while Mode stays "Wiring".
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        Cursor = Cursors.Cross;
                    }
                }
                else
                {
                    // A non-redundant second click falls into one of four cases. They depend on
                    // whether FirstPartNetID is set (null and "Null" both count as unset) and
                    // whether the input's net ID is set.
                    if (redundancy == false)
                    {
                        // set input terminal coordinates. 
                        double newPointX = Canvas.GetLeft(converter) + 1.0 + 100;
                        double newPointY = Canvas.GetTop(converter) + (converter.Height - 50.0) / 2.0;
                        newPointX = Math.Round(newPointX, 3);
                        newPointY = Math.Round(newPointY, 3);

                        // Case 1: neither end is on a net, so a new net is created. This case
                        // needs InputNetID to be null itself; the string "Null" does not qualify.
                        if (((FirstPartNetID == null) || (FirstPartNetID == "Null")) && (converter.InputNetID == null))
                        {
                            converter.InputTerminalCoord = new Point(newPointX, newPointY);

                            /// Initialisation
                            if (designCanvas.Children.Contains(sketchline))
                                designCanvas.Children.Remove(sketchline);

                            // firstPart = Start  secondPart=Finish
                            string datastring = pathfigure.ToString();
                            List<Point> pointlist = new List<Point>();
                            // The rounded point list runs along the preview path and includes this
                            // input terminal's coordinate.
                            pointlist = DataPathToPoint(pathsegmentCollection.Count, datastring, converter.InputTerminalCoord);
                            RoundingPointsFromPointlist(pointlist);


                            NetConnection outerConnection = new NetConnection();
                            // The new net's ID comes from the pre-incremented counter, so netIndex
                            // 4 yields "NetConnection5". The canvas is attached before
                            // createConnection receives the net.
                            netIndex++;
                            outerConnection.ID = "NetConnection" + netIndex;
                            outerConnection.canvas = designCanvas;
                            // netIndex is a counter for the net of the canvas
                            createConnection(designCanvas, outerConnection, pointlist, wireIndex, FirstPartID, converter.ID);
                            // wireIndex advances by pointlist.Count - 1, so 4 points move it from
                            // 10 to 13.
                            wireIndex = wireIndex + pointlist.Count - 1;


                            if (designCanvas.Children.Contains(sketch))
                                designCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        else if ((FirstPartNetID != null) && (FirstPartNetID != "Null") && (converter.InputNetID == null))
                        {
                            //addConnection only add connections between existing connection
                            converter.InputTerminalCoord = new Point(newPointX, newPointY);
                            // Case 2: only the starting part is on a net (InputNetID is null), so
                            // the new path is added to that net.
                            if (designCanvas.Children.Contains(sketchline))
                            {
                                designCanvas.Children.Remove(sketchline);

                            }
                            string datastring = pathfigure.ToString();
                            List<Point> pointlist = new List<Point>();
                            pointlist = DataPathToPoint(pathsegmentCollection.Count, datastring, converter.InputTerminalCoord);
                            RoundingPointsFromPointlist(pointlist);

                            // This lookup scans canvas children whose Name contains "Net" and
                            // casts them to NetConnection. It takes the first one whose ID equals
                            // FirstPartNetID. If nothing matches, the empty NetConnection created
                            // here is what addConnection receives.
                            NetConnection connection = new NetConnection();
                            foreach (FrameworkElement component in designCanvas.Children)
                            {
                                if (component.Name.Contains("Net"))
                                {
                                    NetConnection net = component as NetConnection;
                                    if (net.ID == FirstPartNetID)
                                    {
                                        connection = net;
                                        break;
                                    }
                                }
                            }
                            // addConnection joins the point list to the found net between
                            // FirstPartID and this Dual.
                            addConnection(designCanvas, connection, pointlist, wireIndex, FirstPartID, converter.ID);


                            wireIndex = wireIndex + pointlist.Count - 1;
                            if (designCanvas.Children.Contains(sketch))
                                designCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        else if ((converter.InputNetID != null) && (converter.InputNetID != "Null") && (FirstPartNetID == null || FirstPartNetID == "Null"))
                        {
                            // Case 3: only the input is on a net (and the first part has none), so
                            // the path joins the input's net. That net is found by the same name
                            // and ID scan using InputNetID.
                            converter.InputTerminalCoord = new Point(newPointX, newPointY);
                            if (designCanvas.Children.Contains(sketchline))
                            {
                                designCanvas.Children.Remove(sketchline);

                            }
                            string datastring = pathfigure.ToString();
                            List<Point> pointlist = new List<Point>();
                            pointlist = DataPathToPoint(pathsegmentCollection.Count, datastring, converter.InputTerminalCoord);
                            RoundingPointsFromPointlist(pointlist);


                            NetConnection connection = new NetConnection();
                            foreach (FrameworkElement component in designCanvas.Children)
                            {
                                if (component.Name.Contains("Net"))
                                {
                                    NetConnection net = component as NetConnection;
                                    if (net.ID == converter.InputNetID)
                                    {
                                        connection = net;
                                        break;
                                    }
                                }
                            }






                            addConnection(designCanvas, connection, pointlist, wireIndex, FirstPartID, converter.ID);


                            wireIndex = wireIndex + pointlist.Count - 1;
                            if (designCanvas.Children.Contains(sketch))
                                designCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        else if ((FirstPartNetID != null) && (FirstPartNetID != "Null") && (converter.InputNetID != null) && (converter.InputNetID != "Null") && (FirstPartNetID != converter.InputNetID))
                        {
                            //if both port are connected to net,do mergence
                            converter.InputTerminalCoord = new Point(newPointX, newPointY);
                            // Case 4: both ends are on nets, and the nets differ. Ends on the same
                            // net never get here, because redundancy is already true for them.
                            if (designCanvas.Children.Contains(sketchline))
                            {
                                designCanvas.Children.Remove(sketchline);
                            }
                            string datastring = pathfigure.ToString();
                            List<Point> pointlist = new List<Point>();
                            pointlist = DataPathToPoint(pathsegmentCollection.Count, datastring, converter.InputTerminalCoord);
                            RoundingPointsFromPointlist(pointlist);

                            // The first scan finds the starting part's net.
                            NetConnection connection1 = new NetConnection();
                            foreach (FrameworkElement component in designCanvas.Children)
                            {
                                if (component.Name.Contains("Net"))
                                {
                                    NetConnection net = component as NetConnection;
                                    if (net.ID == FirstPartNetID)
                                    {
                                        connection1 = net;
                                        break;
                                    }
                                }
                            }

                            // The second scan finds the input's net by InputNetID; either lookup
                            // falls back to a fresh empty NetConnection.
                            NetConnection connection2 = new NetConnection();
                            foreach (FrameworkElement component in designCanvas.Children)
                            {
                                if (component.Name.Contains("Net"))
                                {
                                    NetConnection net = component as NetConnection;
                                    if (net.ID == converter.InputNetID)
                                    {
                                        connection2 = net;
                                        break;
                                    }
                                }
                            }

                            // Both nets and the new path go to mergeConnections together.
                            mergeConnections(designCanvas, connection1, connection2, pointlist, wireIndex, FirstPartID, converter.ID);

                            wireIndex = wireIndex + pointlist.Count - 1;
                            if (designCanvas.Children.Contains(sketch))
                                designCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            // The cursor ends as Cross, because the Arrow assignment is replaced
                            // at once.
                            Cursor = Cursors.Arrow;
                            Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                    }
                    else if (redundancy == true)
                    {
                        // A redundant click discards the preview and resets the first-part state.
                        // It then leaves wiring entirely with Mode "Select" and the Arrow cursor,
                        // whereas successful branches return to Cross.
                        if (designCanvas.Children.Contains(sketchline))
                        {
                            designCanvas.Children.Remove(sketchline);
                        }
                        if (designCanvas.Children.Contains(sketch))
                        {
                            designCanvas.Children.Remove(sketch);
                        }
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        Mode = "Select";
                        Cursor = Cursors.Arrow;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the input handler for output terminal 1, using OutputTerminalCoord1 and
        /// OutputNetID1 in place of the input's coordinate and net.
        /// </summary>
        public void DualControlOutput1_TerminalClick(object source, RoutedEventArgs args)
        {
            Dual converter = new Dual();

            if (args != null)
            {
                if (args.OriginalSource.ToString().Contains("Dual"))
                {
                    converter = args.OriginalSource as Dual;
                }
            }
            else
            {
                converter = source as Dual;
            }
            // Before either step, the input point (left + 101, top + (Height - 50) / 2) and output
            // point 2 (left + Width - 101, top + Height - 85) are refreshed, each rounded to 3
            // decimals.
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);

            /// set input terminal coordinates. 
            converter.InputTerminalCoord = new Point(Math.Round(Canvas.GetLeft(converter) + 1.0 + 100, 3), Math.Round(Canvas.GetTop(converter) + (converter.Height - 50.0) / 2.0, 3));
            /// set output terminal coordinates.
            converter.OutputTerminalCoord2 = new Point(Math.Round(Canvas.GetLeft(converter) + converter.Width - 1.0 - 100, 3), Math.Round(Canvas.GetTop(converter) + converter.Height - 85.0, 3));

            // A Cross cursor starts a wire from output 1; a Pen cursor ends a wire here.
            if (Cursor == Cursors.Cross)
            {
                Mode = "Wiring";
                // set output terminal coordinates
                double newPointX = Canvas.GetLeft(converter) + converter.Width - 1.0 - 100;
                // Output 1 sits at X = left + Width - 101 and Y = top + 35. With left 200, Width
                // 300 and top 100 it is (399, 135).
                double newPointY = Canvas.GetTop(converter) + 35.0;
                newPointX = Math.Round(newPointX, 3);
                newPointY = Math.Round(newPointY, 3);
                converter.OutputTerminalCoord1 = new Point(newPointX, newPointY);
                FirstPartID = converter.ID;
                /// set start point
                startPoint = new Point(newPointX, newPointY);

                // routing()
                Routing();

                // Output 1's net ID, possibly null, becomes the starting net that the second click
                // compares against.
                FirstPartNetID = converter.OutputNetID1;
                Cursor = Cursors.Pen;
            }
            else if (Cursor == Cursors.Pen)
            {
                // The click is redundant when it lands on the same Dual or when OutputNetID1
                // equals the starting net.
                redundancy = false;
                if (converter.ID == FirstPartID)//redundancy
                    redundancy = true;
                if ((FirstPartNetID != null) && (FirstPartNetID != "Null") && (FirstPartNetID == converter.OutputNetID1))
                    redundancy = true;

                // Starting from a wire leads to a junction onto that wire, as in the input
                // handler.
                if (FirstPartID.Contains("Wire"))
                {
                    WireControl firstwire = designCanvas.findWireControlByID(FirstPartID);
                    if (designCanvas.Children.Contains(sketchline))
                    {
                        designCanvas.Children.Remove(sketchline);
                        string datastring = pathfigure.ToString();
                        List<Point> pointlist = new List<Point>();
                        Point AddPoint = new Point();
                        // AddPoint uses the same projection onto the first wire by its cursortype;
                        // other types leave it at (0, 0).
                        if (firstwire.cursortype == Cursors.SizeWE)
                        {
                            AddPoint = new Point(Math.Round(firstwire.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3));
                        }
                        else if (firstwire.cursortype == Cursors.SizeNS)
                        {
                            AddPoint = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(firstwire.FPoint.Y, 3));
                        }
                        // Output 1's coordinate is the terminal point handed to DataPathToPoint
                        // here.
                        pointlist = DataPathToPoint(pathsegmentCollection.Count, datastring, converter.OutputTerminalCoord1);
                        RoundingPointsFromPointlist(pointlist);

                        // The first point becomes the junction point on the existing wire.
                        pointlist[0] = AddPoint;
                        NetConnection connection = designCanvas.findNetConnectionByID(firstwire.NetId);
                        if (designCanvas != null)
                        {
                            // let's prepare our reusable action in a new class..
                            AddJunction actionConn = new AddJunction(designCanvas, connection, pointlist, wireIndex, FirstPartID, converter.ID, AddPoint);
                            // the undoredo service handles adding the action to the undo pile
                            // because the wire hasn't been added yet..!
                            CloseableTabItem selectedtab = designTabs.SelectedItem as CloseableTabItem;
                            // The junction goes through the tab's undo/redo service so it can be
                            // reversed.
                            selectedtab.undoredoservice.Execute(actionConn);
                            updateCanUndoRedostatus();
                        }
                        // wireIndex grows by the full point count in this branch.
                        wireIndex += pointlist.Count - 1 + 1;

                        if (designCanvas.Children.Contains(sketch))
                            designCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        Cursor = Cursors.Cross;
                    }
                }
                else
                {
                    // The same four net cases apply here, keyed on OutputNetID1.
                    if (redundancy == false)
                    {
                        double newPointX = Canvas.GetLeft(converter) + converter.Width - 1.0 - 100;
                        double newPointY = Canvas.GetTop(converter) + 35.0;
                        newPointX = Math.Round(newPointX, 3);
                        newPointY = Math.Round(newPointY, 3);

                        // Case 1: neither end is on a net. OutputNetID1 must be null itself for
                        // this case.
                        if (((FirstPartNetID == null) || (FirstPartNetID == "Null")) && (converter.OutputNetID1 == null))
                        {
                            converter.OutputTerminalCoord1 = new Point(newPointX, newPointY);

                            ///   Initialisation
                            if (designCanvas.Children.Contains(sketchline))
                                designCanvas.Children.Remove(sketchline);

                            // firstPart = Start  secondPart=Finish
                            string datastring = pathfigure.ToString();
                            List<Point> pointlist = new List<Point>();
                            pointlist = DataPathToPoint(pathsegmentCollection.Count, datastring, converter.OutputTerminalCoord1);
                            RoundingPointsFromPointlist(pointlist);

                            // netIndex is a counter for the net of the canvas
                            NetConnection outerConnection = new NetConnection();
                            // As before, a fresh "NetConnection" ID is formed from the incremented
                            // counter.
                            netIndex++;
                            outerConnection.ID = "NetConnection" + netIndex;
                            outerConnection.canvas = designCanvas;
                            createConnection(designCanvas, outerConnection, pointlist, wireIndex, FirstPartID, converter.ID);
                            // wireIndex moves on by one less than the number of points.
                            wireIndex = wireIndex + pointlist.Count - 1;

                            if (designCanvas.Children.Contains(sketch))
                                designCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        else if ((FirstPartNetID != null) && (FirstPartNetID != "Null") && (converter.OutputNetID1 == null))
                        {
                            // Case 2: only the starting part is on a net, so the path extends that
                            // net.
                            converter.OutputTerminalCoord1 = new Point(newPointX, newPointY);
                            if (designCanvas.Children.Contains(sketchline))
                            {
                                designCanvas.Children.Remove(sketchline);
                            }
                            string datastring = pathfigure.ToString();
                            List<Point> pointlist = new List<Point>();
                            pointlist = DataPathToPoint(pathsegmentCollection.Count, datastring, converter.OutputTerminalCoord1);
                            RoundingPointsFromPointlist(pointlist);

                            NetConnection connection = new NetConnection();
                            // This scan looks up the starting net by FirstPartNetID among children
                            // named with "Net"; the first match wins.
                            foreach (FrameworkElement component in designCanvas.Children)
                            {
                                if (component.Name.Contains("Net"))
                                {
                                    NetConnection net = component as NetConnection;
                                    if (net.ID == FirstPartNetID)
                                    {
                                        connection = net;
                                        break;
                                    }
                                }
                            }

                            addConnection(designCanvas, connection, pointlist, wireIndex, FirstPartID, converter.ID);


                            wireIndex = wireIndex + pointlist.Count - 1;
                            if (designCanvas.Children.Contains(sketch))
                                designCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        else if ((converter.OutputNetID1 != null) && (converter.OutputNetID1 != "Null") && (FirstPartNetID == null || FirstPartNetID == "Null"))
                        {
                            // Case 3: only output 1 is on a net, so the path joins the net found
                            // by OutputNetID1.
                            converter.OutputTerminalCoord1 = new Point(newPointX, newPointY);
                            if (designCanvas.Children.Contains(sketchline))
                            {
                                designCanvas.Children.Remove(sketchline);
                            }
                            string datastring = pathfigure.ToString();
                            List<Point> pointlist = new List<Point>();
                            pointlist = DataPathToPoint(pathsegmentCollection.Count, datastring, converter.OutputTerminalCoord1);
                            RoundingPointsFromPointlist(pointlist);

                            NetConnection connection = new NetConnection();
                            foreach (FrameworkElement component in designCanvas.Children)
                            {
                                if (component.Name.Contains("Net"))
                                {
                                    NetConnection net = component as NetConnection;
                                    if (net.ID == converter.OutputNetID1)
                                    {
                                        connection = net;
                                        break;
                                    }
                                }
                            }

                            addConnection(designCanvas, connection, pointlist, wireIndex, FirstPartID, converter.ID);


                            wireIndex = wireIndex + pointlist.Count - 1;
                            if (designCanvas.Children.Contains(sketch))
                                designCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        else if ((FirstPartNetID != null) && (FirstPartNetID != "Null") && (converter.OutputNetID1 != null) && (converter.OutputNetID1 != "Null") && (FirstPartNetID != converter.OutputNetID1))
                        {
                            // Case 4: the ends are on two different nets, and both are looked up
                            // before merging.
                            converter.OutputTerminalCoord1 = new Point(newPointX, newPointY);
                            if (designCanvas.Children.Contains(sketchline))
                            {
                                designCanvas.Children.Remove(sketchline);
                            }
                            string datastring = pathfigure.ToString();
                            List<Point> pointlist = new List<Point>();
                            pointlist = DataPathToPoint(pathsegmentCollection.Count, datastring, converter.OutputTerminalCoord1);
                            RoundingPointsFromPointlist(pointlist);

                            NetConnection connection1 = new NetConnection();
                            foreach (FrameworkElement component in designCanvas.Children)
                            {
                                if (component.Name.Contains("Net"))
                                {
                                    NetConnection net = component as NetConnection;
                                    if (net.ID == FirstPartNetID)
                                    {
                                        connection1 = net;
                                        break;
                                    }
                                }
                            }

                            NetConnection connection2 = new NetConnection();
                            foreach (FrameworkElement component in designCanvas.Children)
                            {
                                if (component.Name.Contains("Net"))
                                {
                                    NetConnection net = component as NetConnection;
                                    if (net.ID == converter.OutputNetID1)
                                    {
                                        connection2 = net;
                                        break;
                                    }
                                }
                            }

                            // mergeConnections receives the starting net, output 1's net and the
                            // new path.
                            mergeConnections(designCanvas, connection1, connection2, pointlist, wireIndex, FirstPartID, converter.ID);

                            wireIndex = wireIndex + pointlist.Count - 1;
                            if (designCanvas.Children.Contains(sketch))
                                designCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            // The cursor goes back to Cross so another wire can be started right
                            // away.
                            Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                    }
                    else if (redundancy == true)
                    {
                        // A redundant click cancels the wire, removes both sketch elements and
                        // returns to Select mode with the Arrow cursor.
                        if (designCanvas.Children.Contains(sketchline))
                        {
                            designCanvas.Children.Remove(sketchline);
                        }
                        if (designCanvas.Children.Contains(sketch))
                        {
                            designCanvas.Children.Remove(sketch);
                        }
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        Mode = "Select";
                        Cursor = Cursors.Arrow;
                    }
                }
            }

        }
    }
}
