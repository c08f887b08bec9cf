/*
 * Draws wires between resistor terminals, and creates and drags LDO parts, on the focused design
 * canvas. The cursor holds the wiring state. Cross waits for a first terminal click, which records
 * the starting part, its net and the start point, then calls Routing. Pen means a wire is in
 * progress, and the next terminal click finishes it: it joins an existing wire, creates a new net,
 * extends one net or merges two. FirstPartID, FirstPartNetID, wireIndex, netIndex, pathfigure,
 * sketchline and sketch carry state between the two clicks, and the IDs are reset to "Null" after
 * each finished or cancelled wire. LDO creation and LDO drags go through the selected tab's
 * undo/redo service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace PellaRen
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Handles a click on the resistor's input terminal, as either the first or the second
        /// click of a wire depending on the cursor. With null args it is called directly and takes
        /// the resistor from source; otherwise it takes it from the event's OriginalSource.
        /// </summary>
        public void ResistorInputTerminalClick(object source, System.Windows.RoutedEventArgs args)
        {
            // Placeholder; it stays a freshly built Resistor when the text of OriginalSource does
            // not contain "Resistor".
            Resistor resistor = new Resistor();
            if (args != null)
            {
                if (args.OriginalSource.ToString().Contains("Resistor"))
                {
                    resistor = args.OriginalSource as Resistor;
                }
            }
            else
            {
                resistor = source as Resistor;
            }


            // The canvas of the focused design tab; every sketch element, wire and net below is
            // looked up on it or removed from it.
            DesignCanvas Target = FindFocusDesignCanvas(designTabs);
            // Refreshes the opposite (output) terminal from the current position so it stays
            // correct after a move. Example: left 200, width 300, top 50 and height 45 give (200 +
            // 300 - 1 - 100, 50 + 15) = (399, 65), rounded to 3 decimals.
            resistor.OutputTerminalCoord = new Point(Math.Round(Canvas.GetLeft(resistor) + resistor.Width - 1 - 100, 3), Math.Round(Canvas.GetTop(resistor) + (resistor.Height - 15) / 2, 3));


            // First click: no wire is in progress yet.
            if (this.Cursor == Cursors.Cross)
            {
                Mode = "Wiring";
                // Input terminal position. Example: left 200 gives x = 301, and top 50 with height
                // 45 gives y = 65. It is rounded to 3 decimals like the other terminal coordinates
                // in this file.
                double x = Canvas.GetLeft(resistor) + 1 + 100;
                double y = Canvas.GetTop(resistor) + (resistor.Height - 15) / 2;
                x = Math.Round(x, 3);
                y = Math.Round(y, 3);
                resistor.InputTerminalCoord = new Point(x, y);
                // FirstPartID, startPoint and FirstPartNetID are what the second click reads.
                // Routing is called once startPoint holds this terminal's position.
                FirstPartID = resistor.ID;
                startPoint = new Point(x, y);
                Routing();
                FirstPartNetID = resistor.InputNetID;
                // Pen marks a wire in progress, so the next terminal click takes the branch below.
                this.Cursor = Cursors.Pen;
            }

            else if (this.Cursor == Cursors.Pen)
            {
                // A wire is redundant when it would end on the part it started from, or when both
                // ends already belong to the same net. In the general case below, such a click
                // cancels the wire.
                redundancy = false;
                if (resistor.ID == FirstPartID) redundancy = true;
                if (FirstPartNetID != null && FirstPartNetID != "Null" && FirstPartNetID == resistor.InputNetID) redundancy = true;

                #region Special case: wire end point to a component terminal
                // When the wire was started on an existing wire, FirstPartID holds that wire's ID,
                // and the new path ends in a junction on it. This runs before the redundancy flag
                // is used, so it applies even when the flag is true.
                if (FirstPartID.Contains("Wire"))
                {
                    WireControl wire = Target.findWireControlByID(FirstPartID);
                    // Acts only while the sketch line is still on the canvas; otherwise control
                    // falls through to the general case.
                    if (Target.Children.Contains(sketchline))
                    {
                        Target.Children.Remove(sketchline);
                        string datapath1 = pathfigure.ToString();
                        List<Point> PList = new List<Point>();
                        Point tpoint = new Point();
                        // Snaps the first point onto the wire. With SizeWE it keeps the wire's X
                        // and the sketch's start Y; with SizeNS it keeps the sketch's start X and
                        // the wire's Y. For any other cursor type tpoint stays (0, 0).
                        if (wire.cursortype == Cursors.SizeWE)
                        {
                            tpoint = new Point(Math.Round(wire.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3));
                        }
                        else if (wire.cursortype == Cursors.SizeNS)
                        {
                            tpoint = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(wire.FPoint.Y, 3));
                        }
                        // Turns the sketched path text into a point list that ends at the
                        // resistor's stored input terminal coordinate, then puts the snapped point
                        // in first place.
                        PList = DataPathToPoint(pathsegmentCollection.Count, datapath1, resistor.InputTerminalCoord);
                        RoundingPointsFromPointlist(PList);
                        PList[0] = tpoint;
                        // The net to extend is the one the clicked wire belongs to.
                        NetConnection connection = Target.findNetConnectionByID(wire.NetId);
                        if (Target != null)
                        {
                            // Runs as an undoable AddJunction command on the selected tab;
                            // updateCanUndoRedostatus then refreshes the undo/redo state.
                            IDiagramCommand add = new AddJunction(Target, connection, PList, wireIndex, FirstPartID, resistor.ID, tpoint);
                            CloseableTabItem item = designTabs.SelectedItem as CloseableTabItem;
                            item.undoredoservice.Execute(add);
                            updateCanUndoRedostatus();
                        }
                        // Advances wireIndex by PList.Count, whereas the general cases below
                        // advance it by Count - 1. Example: 4 points advance it by 4 here and by 3
                        // there.
                        wireIndex = wireIndex + PList.Count - 1 + 1;
                        if (Target.Children.Contains(sketch)) Target.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        // Back to Cross so the next terminal click starts a new wire; the return
                        // skips the general case.
                        this.Cursor = Cursors.Cross;
                        return;
                    }
                }
                #endregion

                #region General case: wire begins and ends at component terminals
                // At most one of the four branches below applies. They depend on whether the
                // starting part and this terminal are already on nets: neither, only the start,
                // only this terminal, or both on different nets.
                if (!redundancy)
                {
                    double x = Canvas.GetLeft(resistor) + 1 + 100;
                    double y = Canvas.GetTop(resistor) + (resistor.Height - 15) / 2;
                    x = Math.Round(x, 3);
                    y = Math.Round(y, 3);
                    // Neither end is on a net yet, so a new net is created for this wire.
                    if ((FirstPartNetID == null || FirstPartNetID == "Null") && resistor.InputNetID == null)
                    {

                        resistor.InputTerminalCoord = new Point(x, y);
                        if (Target.Children.Contains(sketchline)) Target.Children.Remove(sketchline);
                        string datapath1 = pathfigure.ToString();
                        List<Point> P1 = new List<Point>();
                        P1 = DataPathToPoint(pathsegmentCollection.Count, datapath1, resistor.InputTerminalCoord);
                        RoundingPointsFromPointlist(P1);
                        // New net IDs come from the shared counter. Example: netIndex 3 becomes 4
                        // and gives the ID "NetConnection4".
                        NetConnection netconnection = new NetConnection();
                        netIndex++;
                        netconnection.ID = "NetConnection" + netIndex;
                        netconnection.canvas = Target;
                        createConnection(Target, netconnection, P1, wireIndex, FirstPartID, resistor.ID);
                        // Advances wireIndex by the number of gaps between consecutive points.
                        // Example: 5 points advance it by 4.
                        wireIndex = wireIndex + P1.Count - 1;
                        if (Target.Children.Contains(sketch)) Target.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        // Returns to Cross and clears the shared IDs so the next terminal click
                        // starts a fresh wire.
                        this.Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    else if (FirstPartNetID != null && FirstPartNetID != "Null" && resistor.InputNetID == null)
                    {
                        resistor.InputTerminalCoord = new Point(x, y);
                        if (Target.Children.Contains(sketchline))
                        {
                            Target.Children.Remove(sketchline);

                        }
                        string datapath1 = pathfigure.ToString();
                        List<Point> P1 = new List<Point>();
                        P1 = DataPathToPoint(pathsegmentCollection.Count, datapath1, resistor.InputTerminalCoord);
                        RoundingPointsFromPointlist(P1);

                        NetConnection netconnection = new NetConnection();
                        // Searches the canvas children whose Name contains "Net" for the start's
                        // net. If no ID matches, the blank NetConnection created above is passed
                        // to addConnection.
                        foreach (FrameworkElement elem in Target.Children)
                        {
                            if (elem.Name.Contains("Net"))
                            {
                                NetConnection subject = elem as NetConnection;
                                if (subject.ID == FirstPartNetID)
                                {
                                    netconnection = subject;
                                    break;
                                }
                            }
                        }
                        addConnection(Target, netconnection, P1, wireIndex, FirstPartID, resistor.ID);
                        wireIndex = wireIndex + P1.Count - 1;
                        if (Target.Children.Contains(sketch)) Target.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }

                    else if (resistor.InputNetID != null && resistor.InputNetID != "Null" && (FirstPartNetID == null || FirstPartNetID == "Null"))
                    {
                        resistor.InputTerminalCoord = new Point(x, y);
                        if (Target.Children.Contains(sketchline))
                        {
                            Target.Children.Remove(sketchline);

                        }
                        string datapath1 = pathfigure.ToString();
                        List<Point> P1 = new List<Point>();
                        P1 = DataPathToPoint(pathsegmentCollection.Count, datapath1, resistor.InputTerminalCoord);
                        RoundingPointsFromPointlist(P1);

                        NetConnection netconnection = new NetConnection();
                        foreach (FrameworkElement elem in Target.Children)
                        {
                            if (elem.Name.Contains("Net"))
                            {
                                NetConnection subject = elem as NetConnection;
                                if (subject.ID == resistor.InputNetID)
                                {
                                    netconnection = subject;
                                    break;
                                }
                            }
                        }
                        addConnection(Target, netconnection, P1, wireIndex, FirstPartID, resistor.ID);
                        wireIndex = wireIndex + P1.Count - 1;
                        if (Target.Children.Contains(sketch)) Target.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    else if (FirstPartNetID != null && FirstPartNetID != "Null" && resistor.InputNetID != null && resistor.InputNetID != "Null" && FirstPartNetID != resistor.InputNetID)
                    {
                        resistor.InputTerminalCoord = new Point(x, y);
                        if (Target.Children.Contains(sketchline))
                        {
                            Target.Children.Remove(sketchline);

                        }
                        string datapath1 = pathfigure.ToString();
                        List<Point> P1 = new List<Point>();
                        P1 = DataPathToPoint(pathsegmentCollection.Count, datapath1, resistor.InputTerminalCoord);
                        RoundingPointsFromPointlist(P1);
                        NetConnection netconnection1 = new NetConnection();
                        foreach (FrameworkElement elem in Target.Children)
                        {
                            if (elem.Name.Contains("Net"))
                            {
                                NetConnection subject = elem as NetConnection;
                                if (subject.ID == FirstPartNetID)
                                {
                                    netconnection1 = subject;
                                    break;
                                }
                            }
                        }
                        NetConnection netconnection2 = new NetConnection();
                        foreach (FrameworkElement elem in Target.Children)
                        {
                            if (elem.Name.Contains("Net"))
                            {
                                NetConnection subject = elem as NetConnection;
                                if (subject.ID == resistor.InputNetID)
                                {
                                    netconnection2 = subject;
                                    break;
                                }
                            }
                        }
                        mergeConnections(Target, netconnection1, netconnection2, P1, wireIndex, FirstPartID, resistor.ID);
                        wireIndex = wireIndex + P1.Count - 1;
                        if (Target.Children.Contains(sketch)) Target.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                #endregion
                }
                else if (redundancy)
                {
                    if (Target.Children.Contains(sketchline))
                    {
                        Target.Children.Remove(sketchline);
                    }
                    if (Target.Children.Contains(sketch))
                    {
                        Target.Children.Remove(sketch);
                    }
                    FirstClickList.Clear();
                    SecondClickList.Clear();
                    FirstPartID = "Null";
                    FirstPartNetID = "Null";
                    Mode = "Select";
                    this.Cursor = Cursors.Arrow;
                }
            }

        }

        /// <summary>
        /// Mirrors ResistorInputTerminalClick for the output terminal, with the same two-click flow
        /// and net cases. It uses OutputTerminalCoord and OutputNetID, and refreshes the input
        /// coordinate at the top instead.
        /// </summary>
        public void ResistorOutputTerminalClick(object source, System.Windows.RoutedEventArgs args)
        {
            Resistor resistor = new Resistor();
            if (args != null)
            {
                if (args.OriginalSource.ToString().Contains("Resistor"))
                {
                    resistor = args.OriginalSource as Resistor;
                }
            }
            else
            {
                resistor = source as Resistor;
            }



            DesignCanvas Target = FindFocusDesignCanvas(designTabs);
            // Refreshes the input terminal from the current position. Example: left 200 and top 50
            // with height 45 give (301, 65).
            resistor.InputTerminalCoord = new Point(Math.Round(Canvas.GetLeft(resistor) + 1 + 100, 3), Math.Round(Canvas.GetTop(resistor) + (resistor.Height - 15) / 2, 3));

            if (this.Cursor == Cursors.Cross)
            {
                Mode = "Wiring";
                // Output terminal x is left + width - 101. Example: left 200 and width 300 give
                // 399.
                double x = Canvas.GetLeft(resistor) + resistor.Width - 1 - 100;
                double y = Canvas.GetTop(resistor) + (resistor.Height - 15) / 2;
                x = Math.Round(x, 3);
                y = Math.Round(y, 3);
                resistor.OutputTerminalCoord = new Point(x, y);
                FirstPartID = resistor.ID;
                startPoint = new Point(x, y);
                Routing();
                // Records the output net, so a wire started here joins or merges with that net on
                // completion.
                FirstPartNetID = resistor.OutputNetID;
                this.Cursor = Cursors.Pen;
            }

            else if (this.Cursor == Cursors.Pen)
            {
                // Same redundancy rule as on the input side, compared against the output net.
                redundancy = false;
                //Prevent redundancy
                if (resistor.ID == FirstPartID) redundancy = true;
                if (FirstPartNetID != null && FirstPartNetID != "Null" && FirstPartNetID == resistor.OutputNetID) redundancy = true;

                #region Special case: wire end point to a component terminal
                // Junction case for a wire started on an existing wire; as on the input side, it
                // returns before the general case.
                if (FirstPartID.Contains("Wire"))
                {
                    WireControl wire = Target.findWireControlByID(FirstPartID);
                    if (Target.Children.Contains(sketchline))
                    {
                        Target.Children.Remove(sketchline);
                        string datapath1 = pathfigure.ToString();
                        List<Point> PList = new List<Point>();
                        Point tpoint = new Point();
                        // Same snapping as on the input side; a cursor type other than SizeWE or
                        // SizeNS leaves tpoint at (0, 0).
                        if (wire.cursortype == Cursors.SizeWE)
                        {
                            tpoint = new Point(Math.Round(wire.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3));
                        }
                        else if (wire.cursortype == Cursors.SizeNS)
                        {
                            tpoint = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(wire.FPoint.Y, 3));
                        }
                        // The end point is computed inline from the resistor's current position
                        // with the output-terminal formula, rather than read from
                        // OutputTerminalCoord.
                        PList = DataPathToPoint(pathsegmentCollection.Count, datapath1, new Point(Math.Round(Canvas.GetLeft(resistor) + resistor.Width - 1 - 100, 3), Math.Round(Canvas.GetTop(resistor) + (resistor.Height - 15) / 2, 3)));
                        RoundingPointsFromPointlist(PList);
                        PList[0] = tpoint;
                        NetConnection connection = Target.findNetConnectionByID(wire.NetId);
                        if (Target != null)
                        {
                            // Runs as an undoable AddJunction command on the net of the clicked
                            // wire.
                            IDiagramCommand add = new AddJunction(Target, connection, PList, wireIndex, FirstPartID, resistor.ID, tpoint);
                            CloseableTabItem item = designTabs.SelectedItem as CloseableTabItem;
                            item.undoredoservice.Execute(add);
                            updateCanUndoRedostatus();
                        }

                        // Advances wireIndex by PList.Count, as on the input side.
                        wireIndex = wireIndex + PList.Count - 1 + 1;
                        if (Target.Children.Contains(sketch)) Target.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        this.Cursor = Cursors.Cross;
                        return;
                    }
                }
                #endregion

                #region General case: wire begins and ends at component terminals
                // Same four net cases as on the input side, tested against OutputNetID.
                if (!redundancy)
                {
                    double x = Canvas.GetLeft(resistor) + resistor.Width - 1 - 100;
                    double y = Canvas.GetTop(resistor) + (resistor.Height - 15) / 2;
                    x = Math.Round(x, 3);
                    y = Math.Round(y, 3);
                    // Neither end is on a net, so a new net is created with the next netIndex.
                    if ((FirstPartNetID == null || FirstPartNetID == "Null") && resistor.OutputNetID == null)
                    {

                        resistor.OutputTerminalCoord = new Point(x, y);
                        if (Target.Children.Contains(sketchline)) Target.Children.Remove(sketchline);
                        string datapath1 = pathfigure.ToString();
                        List<Point> P1 = new List<Point>();
                        P1 = DataPathToPoint(pathsegmentCollection.Count, datapath1, resistor.OutputTerminalCoord);
                        RoundingPointsFromPointlist(P1);
                        NetConnection netconnection = new NetConnection();
                        netIndex++;
                        netconnection.ID = "NetConnection" + netIndex;
                        netconnection.canvas = Target;
                        createConnection(Target, netconnection, P1, wireIndex, FirstPartID, resistor.ID);
                        // Advances wireIndex by the number of gaps between points, e.g. 3 points
                        // advance it by 2.
                        wireIndex = wireIndex + P1.Count - 1;
                        if (Target.Children.Contains(sketch)) Target.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    else if (FirstPartNetID != null && FirstPartNetID != "Null" && resistor.OutputNetID == null)
                    {
                        resistor.OutputTerminalCoord = new Point(x, y);
                        if (Target.Children.Contains(sketchline))
                        {
                            Target.Children.Remove(sketchline);

                        }
                        string datapath1 = pathfigure.ToString();
                        List<Point> P1 = new List<Point>();
                        P1 = DataPathToPoint(pathsegmentCollection.Count, datapath1, resistor.OutputTerminalCoord);
                        RoundingPointsFromPointlist(P1);

                        NetConnection netconnection = new NetConnection();
                        // Falls back to the blank NetConnection when no child named with "Net" has
                        // the start's net ID.
                        foreach (FrameworkElement elem in Target.Children)
                        {
                            if (elem.Name.Contains("Net"))
                            {
                                NetConnection subject = elem as NetConnection;
                                if (subject.ID == FirstPartNetID)
                                {
                                    netconnection = subject;
                                    break;
                                }
                            }
                        }
                        addConnection(Target, netconnection, P1, wireIndex, FirstPartID, resistor.ID);
                        wireIndex = wireIndex + P1.Count - 1;
                        if (Target.Children.Contains(sketch)) Target.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }

                    else if (resistor.OutputNetID != null && resistor.OutputNetID != "Null" && (FirstPartNetID == null || FirstPartNetID == "Null"))
                    {
                        resistor.OutputTerminalCoord = new Point(x, y);
                        if (Target.Children.Contains(sketchline))
                        {
                            Target.Children.Remove(sketchline);

                        }
                        string datapath1 = pathfigure.ToString();
                        List<Point> P1 = new List<Point>();
                        P1 = DataPathToPoint(pathsegmentCollection.Count, datapath1, resistor.OutputTerminalCoord);
                        RoundingPointsFromPointlist(P1);

                        NetConnection netconnection = new NetConnection();
                        foreach (FrameworkElement elem in Target.Children)
                        {
                            if (elem.Name.Contains("Net"))
                            {
                                NetConnection subject = elem as NetConnection;
                                if (subject.ID == resistor.OutputNetID)
                                {
                                    netconnection = subject;
                                    break;
                                }
                            }
                        }
                        addConnection(Target, netconnection, P1, wireIndex, FirstPartID, resistor.ID);
                        wireIndex = wireIndex + P1.Count - 1;
                        if (Target.Children.Contains(sketch)) Target.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    else if (FirstPartNetID != null && FirstPartNetID != "Null" && resistor.OutputNetID != null && resistor.OutputNetID != "Null" && FirstPartNetID != resistor.OutputNetID)
                    {
                        resistor.OutputTerminalCoord = new Point(x, y);
                        if (Target.Children.Contains(sketchline))
                        {
                            Target.Children.Remove(sketchline);

                        }
                        string datapath1 = pathfigure.ToString();
                        List<Point> P1 = new List<Point>();
                        P1 = DataPathToPoint(pathsegmentCollection.Count, datapath1, resistor.OutputTerminalCoord);
                        RoundingPointsFromPointlist(P1);
                        NetConnection netconnection1 = new NetConnection();
                        foreach (FrameworkElement elem in Target.Children)
                        {
                            if (elem.Name.Contains("Net"))
                            {
                                NetConnection subject = elem as NetConnection;
                                if (subject.ID == FirstPartNetID)
                                {
                                    netconnection1 = subject;
                                    break;
                                }
                            }
                        }
                        NetConnection netconnection2 = new NetConnection();
                        foreach (FrameworkElement elem in Target.Children)
                        {
                            if (elem.Name.Contains("Net"))
                            {
                                NetConnection subject = elem as NetConnection;
                                if (subject.ID == resistor.OutputNetID)
                                {
                                    netconnection2 = subject;
                                    break;
                                }
                            }
                        }
                        mergeConnections(Target, netconnection1, netconnection2, P1, wireIndex, FirstPartID, resistor.ID);
                        wireIndex = wireIndex + P1.Count - 1;
                        if (Target.Children.Contains(sketch)) Target.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                }
                #endregion
                else if (redundancy)
                {
                    if (Target.Children.Contains(sketchline))
                    {
                        Target.Children.Remove(sketchline);
                    }
                    if (Target.Children.Contains(sketch))
                    {
                        Target.Children.Remove(sketch);
                    }
                    FirstClickList.Clear();
                    SecondClickList.Clear();
                    FirstPartID = "Null";
                    FirstPartNetID = "Null";
                    Mode = "Select";
                    this.Cursor = Cursors.Arrow;
                }
            }
        }
        /// <summary>
        /// Menu or toolbar handler: Reset() runs first, then a new LDO is placed.
        /// </summary>
        private void LDO_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Reset();
            CreateLDO();
        }

        /// <summary>
        /// Places a new LDO near the top-left of the visible area and adds it as an undoable
        /// command. It does nothing when no design canvas has focus.
        /// </summary>
        private void CreateLDO()
        {
            DesignCanvas Target = FindFocusDesignCanvas(designTabs);
            if (Target != null)
            {
                // Recounts from zero each time. Only children named as one of these seven part
                // controls count; other children do not shift the placement.
                Target.componentCount = 0;
                foreach (FrameworkElement elem in Target.Children)
                {
                    if (elem.Name == "LoadControl" || elem.Name == "PowerControl" || elem.Name == "LDOControl" || elem.Name == "ResistorControl" || elem.Name == "SingleControl" || elem.Name == "DualControl" || elem.Name == "CapacitorControl")
                        Target.componentCount += 1;
                }

                CloseableTabItem item = designTabs.SelectedItem as CloseableTabItem;
                DesignTabContainer connected;
                // Stays an empty ScrollViewer, with offsets of 0, when no tab item is selected.
                ScrollViewer scroll = new ScrollViewer();
                if (item != null)
                {
                    connected = item.Content as DesignTabContainer;
                    scroll = connected.Template.FindName("scrollViewer", connected) as ScrollViewer;
                }
                // Divides the scroll offsets by the zoom to get canvas units, then adds 100 plus a
                // stagger of 0 to 40 in steps of 10, so five successive parts land at different
                // spots. Example: 7 parts, zoom 2 and offset 400 give 400 / 2 + 100 + 7 % 5 * 10 =
                // 320.
                double t = scroll.VerticalOffset / item.Zoom + 100 + Target.componentCount % 5 * 10;
                double l = scroll.HorizontalOffset / item.Zoom + 100 + Target.componentCount % 5 * 10;

                // IDs come from the shared counter. Example: ldoIndex 2 gives "LDO3", which the
                // label then shows.
                LDO ldo = new LDO()
                {
                    ID = "LDO" + (++ldoIndex),
                    ChildrenID = new List<string>(),
                };

                Canvas.SetTop(ldo, t);
                Canvas.SetLeft(ldo, l);
                // Each new part takes the next z-index, placing it above earlier parts.
                Panel.SetZIndex(ldo, _zindex++);
                ldo.LText.Text = ldo.ID;

                // LDO terminals use (Height - 30) / 2 for the vertical offset, unlike the
                // resistor's (Height - 15) / 2. The output coordinate is set again below with
                // rounding to 3 decimals; the input one stays unrounded.
                ldo.InputTerminalCoord = new Point(Canvas.GetLeft(ldo) + 1 + 100, Canvas.GetTop(ldo) + (ldo.Height - 30) / 2);
                ldo.OutputTerminalCoord = new Point(Canvas.GetLeft(ldo) + ldo.Width - 1 - 100, Canvas.GetTop(ldo) + (ldo.Height - 30) / 2);
                double x = Canvas.GetLeft(ldo) + ldo.Width - 1 - 100;
                double y = Canvas.GetTop(ldo) + (ldo.Height - 30) / 2;
                x = Math.Round(x, 3);
                y = Math.Round(y, 3);
                ldo.OutputTerminalCoord = new Point(x, y);
                // The LDO is added through an AddPart command on the selected tab's undo/redo
                // service, so its creation can be undone.
                IDiagramCommand add = new AddPart(Target, ldo);
                item.undoredoservice.Execute(add);
                updateCanUndoRedostatus();
            }

        }

        #region LDO
        /// <summary>
        /// Runs when an LDO drag or resize ends. It acts only with the Hand, Arrow or SizeNWSE
        /// cursor, so it does nothing while wiring with Cross or Pen.
        /// </summary>
        private void LDODragComplete(object source, System.Windows.RoutedEventArgs args)
        {

            if (this.Cursor == Cursors.Hand || this.Cursor == Cursors.Arrow || this.Cursor == Cursors.SizeNWSE)
            {
                LDO ldo = args.OriginalSource as LDO;
                DesignCanvas Target = FindFocusDesignCanvas(designTabs);
                // Records a command only when position or size changed. Because && binds before
                // ||, the designTabs check applies only to the move test. The before values come
                // from the LDO's own Before fields, and the after size is its current Height and
                // Width.
                if ((designTabs != null) && (ldo.LeftAfterDrag != ldo.LeftBeforeDrag || ldo.TopAfterDrag != ldo.TopBeforeDrag) || (ldo.HeightAfterResize != ldo.HeightBeforeResize || ldo.WidthAfterResize != ldo.WidthBeforeResize))
                {
                    // DragLDO holds both the old and the new position and size, and runs through
                    // the undo/redo service so the change can be undone.
                    IDiagramCommand drag = new DragLDO(Target, ldo, ldo.TopBeforeDrag, ldo.LeftBeforeDrag, ldo.HeightBeforeResize, ldo.WidthBeforeResize, ldo.TopAfterDrag, ldo.LeftAfterDrag, ldo.Height, ldo.Width);
                    CloseableTabItem item = designTabs.SelectedItem as CloseableTabItem;
                    item.undoredoservice.Execute(drag);
                    updateCanUndoRedostatus();
                }
                // Removes the four converter guide elements from the canvas, if present, and
                // returns to Select mode.
                if (Target.Children.Contains(converteroutputupper)) Target.Children.Remove(converteroutputupper);
                if (Target.Children.Contains(converteroutputlower)) Target.Children.Remove(converteroutputlower);
                if (Target.Children.Contains(converterinputupper)) Target.Children.Remove(converterinputupper);
                if (Target.Children.Contains(converterinputlower)) Target.Children.Remove(converterinputlower);
                Mode = "Select";
            }
        }

        #endregion
    }
}
