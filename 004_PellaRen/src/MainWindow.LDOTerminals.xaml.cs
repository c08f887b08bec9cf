/*
 * Runs the two-click wiring flow on an LDO part's input and output terminals, creates and
 * drag-records the dual part, and serializes the wire chains that leave a dual part into a tagged
 * string. With the Cross cursor, a terminal click records the part, its net and a route start and
 * switches to the Pen cursor. The next Pen click either adds a junction onto an existing wire or
 * creates, extends or merges nets. It then resets the shared fields FirstPartID, FirstPartNetID,
 * the click lists and the sketch shapes, and advances wireIndex. Junctions, new dual parts and
 * dual drags go through the selected tab's undoredoservice, followed by updateCanUndoRedostatus.
 * The two string builders emit a ChildrenWire section and a Terminated section of ";"-terminated
 * IDs, closed by "*".
 */
using Microsoft.Win32;
using PellaRen;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using System.Windows.Markup;
using Size = System.Windows.Size;
using System.Windows.Controls.Primitives;
using System.IO.Packaging;
using System.Printing;
using System.Xml.Linq;
namespace PellaRen
{
    public partial class MainWindow : Window
    {
        #region Initialize LDO Component
        /// <summary>
        /// Handles a click on an LDO's input terminal. A Cross cursor makes it the first end of a
        /// new wire, and a Pen cursor makes it the second end of the wire begun by an earlier
        /// click. It can also be called with args null, and then source must be the LDO.
        /// </summary>
        public void LDOInputTerminalClick(object source, RoutedEventArgs args)
        {
            // A placeholder LDO keeps chain assigned. It is replaced by args.OriginalSource when
            // that object's string form contains "LDO", or by source when args is null.
            LDO chain = new LDO();
            if (args != null)
            {
                if (args.OriginalSource.ToString().Contains("LDO"))
                {
                    chain = args.OriginalSource as LDO;
                }
            }
            else
            {
                chain = source as LDO;
            }

            // The focused tab's design canvas is where sketch shapes are removed and nets are
            // looked up in every branch below.
            DesignCanvas FocusCanvas = FindFocusDesignCanvas(designTabs);
            //使用component的控制点赋值首尾坐标
            chain.OutputTerminalCoord = new Point(Math.Round(Canvas.GetLeft(chain) + chain.Width - 1.0 - 100, 3),
                                                        Math.Round(Canvas.GetTop(chain) + (chain.Height - 30) / 2, 3));

            // M and D are the input terminal's X and Y: 101 px in from the left edge, and (Height
            // − 30)/2 below the top, the same height as the output terminal refreshed above. With
            // left 200, top 50, width 400 and height 130, the input is at (301, 100) and the
            // output at (499, 100). Both are rounded to 3 decimals, the same precision
            // RoundingPointsFromPointlist applies to route points.
            Double M = 0.0, D = 0.0;
            // First click: switch to wiring mode, anchor the route at this terminal, and remember
            // this part and its input net for the second click.
            if (Cursor == Cursors.Cross)
            {
                Mode = "Wiring";

                M = Canvas.GetLeft(chain) + 1.0 + 100; D = Canvas.GetTop(chain) + (chain.Height - 30) / 2;
                M = Math.Round(M, 3);
                D = Math.Round(D, 3);
                chain.InputTerminalCoord = new Point(M, D);

                FirstPartID = chain.ID;
                startPoint = new Point(M, D);
                Routing();

                // An unconnected terminal's net ID may be null or the string "Null". The checks
                // below treat both as "no net".
                FirstPartNetID = chain.InputNetID;
                // The Pen cursor is the state flag read by the else-if below on the next terminal
                // click.
                Cursor = Cursors.Pen;
            }
            //再次点击进行完成
            else if (Cursor == Cursors.Pen)
            {
                // redundancy marks a second click on the same part as the first, or on a terminal
                // already on the first terminal's net. Such a click cancels wiring instead of
                // adding a wire.
                redundancy = false;
                if (chain.ID == FirstPartID)
                    redundancy = true;
                if (FirstPartNetID != null)
                    if (FirstPartNetID != "Null")
                        if (FirstPartNetID == chain.InputNetID)
                            redundancy = true;
                #region WireToAdd
                // When the first click was on an existing wire (its ID contains "Wire"), the route
                // ends in a junction on that wire. This happens only while the sketch line is
                // still on the canvas. Otherwise control falls through to the net cases below.
                if (FirstPartID.Contains("Wire"))
                {
                    WireControl fwire = FocusCanvas.findWireControlByID(FirstPartID);
                    if (FocusCanvas.Children.Contains(sketchline))
                    {
                        FocusCanvas.Children.Remove(sketchline);
                        var pathData = pathfigure.ToString();
                        List<Point> PointsWire = new List<Point>();

                        Point wireStart = new Point();
                        // The route's first point is snapped onto the clicked wire. For a SizeWE
                        // wire, X comes from the wire's FPoint and Y from the route start. For
                        // SizeNS, it is the other way round. With FPoint (120, 80) and route start
                        // (140.2, 95), SizeWE gives (120, 95). If the cursor type is neither,
                        // wireStart keeps its default (0, 0).
                        if (fwire.cursortype == Cursors.SizeWE)
                        {
                            wireStart = new Point(Math.Round(fwire.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3));
                        }
                        else if (fwire.cursortype == Cursors.SizeNS)
                        {
                            wireStart = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(fwire.FPoint.Y, 3));
                        }
                        // DataPathToPoint turns the path figure's string form and segment count
                        // into a point list ending at this terminal. After rounding, the first
                        // point is overwritten with the snapped wireStart.
                        PointsWire = this.DataPathToPoint(pathsegmentCollection.Count, pathData, chain.InputTerminalCoord);
                        RoundingPointsFromPointlist(PointsWire);
                        PointsWire[0] = wireStart;
                        // The junction joins the net that owns the clicked wire, looked up through
                        // the wire's NetId.
                        NetConnection net = FocusCanvas.findNetConnectionByID(fwire.NetId);
                        if (FocusCanvas != null)
                        {
                            // The junction is executed as an AddJunction command on the selected
                            // tab's undo/redo service, so it can be undone. The undo/redo
                            // availability is refreshed afterwards.
                            AddJunction addJunction = new AddJunction(FocusCanvas, net, PointsWire, wireIndex, FirstPartID, chain.ID, wireStart);
                            CloseableTabItem selectedItem = designTabs.SelectedItem as CloseableTabItem;
                            selectedItem.undoredoservice.Execute(addJunction);
                            updateCanUndoRedostatus();
                        }
                        // wireIndex advances by the number of points, one more than the segment
                        // count used in the plain connection cases. For example, 4 points move it
                        // from 10 to 14.
                        wireIndex = (wireIndex + PointsWire.Count - 1) + 1;

                        if (FocusCanvas.Children.Contains(sketch))
                            FocusCanvas.Children.Remove(sketch);
                        // Reset the shared wiring state to the Cross cursor while staying in
                        // wiring mode. The return skips the net cases below.
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        Cursor = Cursors.Cross;
                        return;
                    }
                }
                #endregion
                // The four branches choose by whether the first terminal and this one are already
                // on a net. If neither is, a new net is made. If only one is, that net is
                // extended. If both are, on different nets, the two are merged.
                if (!redundancy)
                {
                    //添加起止点
                    M = Canvas.GetLeft(chain) + 1.0 + 100;
                    D = Canvas.GetTop(chain) + (chain.Height - 30) / 2;
                    M = Math.Round(M, 3);
                    D = Math.Round(D, 3);

                    // Neither end is on a net. A fresh NetConnection takes the next netIndex:
                    // netIndex 4 becomes 5, giving the ID "NetConnection5". The net is bound to
                    // this canvas before createConnection receives it.
                    if ((FirstPartNetID == null || FirstPartNetID == "Null") && chain.InputNetID == null)
                    {
                        chain.InputTerminalCoord = new Point(M, D);

                        //画线
                        if (FocusCanvas.Children.Contains(sketchline))
                            FocusCanvas.Children.Remove(sketchline);
                        var Location = pathfigure.ToString();
                        List<Point> Points = new List<Point>();
                        // The route is rebuilt from the current path figure, with this terminal's
                        // coordinate as its end point, then rounded to 3 decimals.
                        Points = this.DataPathToPoint(pathsegmentCollection.Count, Location, chain.InputTerminalCoord);
                        RoundingPointsFromPointlist(Points);
                        NetConnection net = new NetConnection();
                        netIndex++;
                        net.ID = "NetConnection" + netIndex;
                        net.canvas = FocusCanvas;
                        createConnection(FocusCanvas, net, Points, wireIndex, FirstPartID, chain.ID);
                        //更新Index和清空List
                        wireIndex = wireIndex + Points.Count - 1;
                        if (FocusCanvas.Children.Contains(sketch))
                            FocusCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    else if (FirstPartNetID != null && FirstPartNetID != "Null" && chain.InputNetID == null)
                    {
                        chain.InputTerminalCoord = new Point(M, D);
                        //画线
                        if (FocusCanvas.Children.Contains(sketchline))
                        {
                            FocusCanvas.Children.Remove(sketchline);
                        }
                        var Location = pathfigure.ToString();
                        List<Point> Points = new List<Point>();
                        Points = this.DataPathToPoint(pathsegmentCollection.Count, Location, chain.InputTerminalCoord);
                        RoundingPointsFromPointlist(Points);
                        NetConnection net = new NetConnection();
                        foreach (FrameworkElement child in FocusCanvas.Children)
                        {
                            if (child.Name.Contains("Net"))
                            {
                                NetConnection temp = child as NetConnection;
                                if (temp.ID == FirstPartNetID)
                                {
                                    net = temp;
                                    break;
                                }
                            }
                        }
                        addConnection(FocusCanvas, net, Points, wireIndex, FirstPartID, chain.ID);
                        //更新Index和清空List
                        wireIndex = wireIndex + Points.Count - 1;
                        if (FocusCanvas.Children.Contains(sketch))
                            FocusCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";

                    }
                    else if (chain.InputNetID != null && chain.InputNetID != "Null" && (FirstPartNetID == null || FirstPartNetID == "Null"))
                    {
                        chain.InputTerminalCoord = new Point(M, D);
                        //画线
                        if (FocusCanvas.Children.Contains(sketchline))
                        {
                            FocusCanvas.Children.Remove(sketchline);
                        }
                        var Location = pathfigure.ToString();
                        List<Point> Points = new List<Point>();
                        Points = this.DataPathToPoint(pathsegmentCollection.Count, Location, chain.InputTerminalCoord);
                        RoundingPointsFromPointlist(Points);
                        NetConnection net = new NetConnection();
                        foreach (FrameworkElement child in FocusCanvas.Children)
                        {
                            if (child.Name.Contains("Net"))
                            {
                                NetConnection temp = child as NetConnection;
                                if (temp.ID == chain.InputNetID)
                                {
                                    net = temp;
                                    break;
                                }
                            }
                        }
                        addConnection(FocusCanvas, net, Points, wireIndex, FirstPartID, chain.ID);
                        //更新Index和清空List
                        wireIndex = wireIndex + Points.Count - 1;
                        if (FocusCanvas.Children.Contains(sketch))
                            FocusCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    //两个net合并
                    else if (FirstPartNetID != null && FirstPartNetID != "Null" && chain.InputNetID != null
                                    && chain.InputNetID != "Null" && FirstPartNetID != chain.InputNetID)
                    {
                        // Both ends are on different nets, since equal nets were already caught as
                        // redundant. Each net is found by its own scan, and mergeConnections joins
                        // them through the new wire.
                        chain.InputTerminalCoord = new Point(M, D);
                        //画线
                        if (FocusCanvas.Children.Contains(sketchline))
                        {
                            FocusCanvas.Children.Remove(sketchline);
                        }
                        var Location = pathfigure.ToString();
                        List<Point> Points = new List<Point>();
                        Points = this.DataPathToPoint(pathsegmentCollection.Count, Location, chain.InputTerminalCoord);
                        RoundingPointsFromPointlist(Points);
                        NetConnection net1 = new NetConnection();
                        foreach (FrameworkElement child in FocusCanvas.Children)
                        {
                            if (child.Name.Contains("Net"))
                            {
                                NetConnection temp1 = child as NetConnection;
                                if (temp1.ID == FirstPartNetID)
                                {
                                    net1 = temp1;
                                    break;
                                }
                            }
                        }
                        // The second scan finds the net this input terminal already belongs to.
                        NetConnection net2 = new NetConnection();
                        foreach (FrameworkElement child in FocusCanvas.Children)
                        {
                            if (child.Name.Contains("Net"))
                            {
                                NetConnection temp2 = child as NetConnection;
                                if (temp2.ID == chain.InputNetID)
                                {
                                    net2 = temp2;
                                    break;
                                }
                            }
                        }
                        mergeConnections(FocusCanvas, net1, net2, Points, wireIndex, FirstPartID, chain.ID);
                        //更新Index和清空List
                        wireIndex = wireIndex + Points.Count - 1;
                        if (FocusCanvas.Children.Contains(sketch))
                            FocusCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                }
                else if (redundancy)
                {
                    // A redundant click ends wiring completely. It drops both sketch shapes,
                    // clears the first-click state, and returns to Select mode with the Arrow
                    // cursor rather than the Cross cursor.
                    if (FocusCanvas.Children.Contains(sketchline))
                    {
                        FocusCanvas.Children.Remove(sketchline);
                    }
                    if (FocusCanvas.Children.Contains(sketch))
                    {
                        FocusCanvas.Children.Remove(sketch);
                    }
                    FirstClickList.Clear();
                    SecondClickList.Clear();
                    FirstPartID = "Null";
                    FirstPartNetID = "Null";
                    Mode = "Select";//wiring结束
                    this.Cursor = Cursors.Arrow;
                }
            }
        }
        /// <summary>
        /// Output-terminal counterpart of LDOInputTerminalClick. It follows the same two-click
        /// flow, but this terminal is the LDO's right-hand output and nets are matched through
        /// OutputNetID. The input terminal's coordinate is the one refreshed up front.
        /// </summary>
        public void LDOOutputTerminalClick(object source, RoutedEventArgs args)
        {
            LDO chain = new LDO();
            if (args != null)
            {
                if (args.OriginalSource.ToString().Contains("LDO"))
                {
                    chain = args.OriginalSource as LDO;
                }
            }
            else
            {
                chain = source as LDO;
            }

            DesignCanvas FocusCanvas = FindFocusDesignCanvas(designTabs);
            // The input terminal is refreshed 101 px in from the left edge, (Height − 30)/2 below
            // the top, rounded to 3 decimals.
            chain.InputTerminalCoord = new Point(Math.Round(Canvas.GetLeft(chain) + 1.0 + 100, 3),
                                                        Math.Round(Canvas.GetTop(chain) + (chain.Height - 30) / 2, 3));

            Double M = 0.0, D = 0.0;
            if (Cursor == Cursors.Cross)
            {
                Mode = "Wiring";

                // The output terminal sits 101 px in from the right edge. For example, left 200
                // and width 400 give X = 499, at the same height as the input.
                M = Canvas.GetLeft(chain) + chain.Width - 1.0 - 100; D = Canvas.GetTop(chain) + (chain.Height - 30) / 2;
                M = Math.Round(M, 3);
                D = Math.Round(D, 3);
                chain.OutputTerminalCoord = new Point(M, D);

                FirstPartID = chain.ID;
                startPoint = new Point(M, D);
                Routing();

                // The wire in progress starts on this part's output net. That net may be null or
                // "Null" when the output is unconnected.
                FirstPartNetID = chain.OutputNetID;
                Cursor = Cursors.Pen;
            }
            //再次点击进行完成
            else if (Cursor == Cursors.Pen)
            {
                // Same redundancy rule as the input handler, but compared against OutputNetID.
                redundancy = false;
                if (chain.ID == FirstPartID)
                    redundancy = true;
                if (FirstPartNetID != null)
                    if (FirstPartNetID != "Null")
                        if (FirstPartNetID == chain.OutputNetID)
                            redundancy = true;
                #region WireToAdd
                // Junction onto an existing wire. It works as in the input handler, except that
                // the route ends at the output terminal.
                if (FirstPartID.Contains("Wire"))
                {
                    WireControl fwire = FocusCanvas.findWireControlByID(FirstPartID);
                    if (FocusCanvas.Children.Contains(sketchline))
                    {
                        FocusCanvas.Children.Remove(sketchline);
                        var pathData = pathfigure.ToString();
                        List<Point> PointsWire = new List<Point>();

                        Point wireStart = new Point();
                        if (fwire.cursortype == Cursors.SizeWE)
                        {
                            wireStart = new Point(Math.Round(fwire.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3));
                        }
                        else if (fwire.cursortype == Cursors.SizeNS)
                        {
                            wireStart = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(fwire.FPoint.Y, 3));
                        }
                        PointsWire = this.DataPathToPoint(pathsegmentCollection.Count, pathData, chain.OutputTerminalCoord);
                        RoundingPointsFromPointlist(PointsWire);
                        PointsWire[0] = wireStart;
                        NetConnection net = FocusCanvas.findNetConnectionByID(fwire.NetId);
                        if (FocusCanvas != null)
                        {
                            AddJunction addJunction = new AddJunction(FocusCanvas, net, PointsWire, wireIndex, FirstPartID, chain.ID, wireStart);
                            CloseableTabItem selectedItem = designTabs.SelectedItem as CloseableTabItem;
                            selectedItem.undoredoservice.Execute(addJunction);
                            updateCanUndoRedostatus();
                        }
                        // As with the input junction, the index moves by the full point count.
                        wireIndex = (wireIndex + PointsWire.Count - 1) + 1;

                        if (FocusCanvas.Children.Contains(sketch))
                            FocusCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        Cursor = Cursors.Cross;
                        return;
                    }
                }
                #endregion
                // Same four net cases as the input handler, keyed on OutputNetID.
                if (!redundancy)
                {
                    //添加起止点
                    M = Canvas.GetLeft(chain) + chain.Width - 1.0 - 100;
                    D = Canvas.GetTop(chain) + (chain.Height - 30) / 2;
                    M = Math.Round(M, 3);
                    D = Math.Round(D, 3);

                    // Neither end is on a net, so a new NetConnection with the next netIndex is
                    // created.
                    if ((FirstPartNetID == null || FirstPartNetID == "Null") && chain.OutputNetID == null)
                    {
                        chain.OutputTerminalCoord = new Point(M, D);

                        //画线
                        if (FocusCanvas.Children.Contains(sketchline))
                            FocusCanvas.Children.Remove(sketchline);
                        var Location = pathfigure.ToString();
                        List<Point> Points = new List<Point>();
                        Points = this.DataPathToPoint(pathsegmentCollection.Count, Location, chain.OutputTerminalCoord);
                        RoundingPointsFromPointlist(Points);
                        NetConnection net = new NetConnection();
                        netIndex++;
                        net.ID = "NetConnection" + netIndex;
                        net.canvas = FocusCanvas;
                        createConnection(FocusCanvas, net, Points, wireIndex, FirstPartID, chain.ID);
                        //更新Index和清空List
                        wireIndex = wireIndex + Points.Count - 1;
                        if (FocusCanvas.Children.Contains(sketch))
                            FocusCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    else if (FirstPartNetID != null && FirstPartNetID != "Null" && chain.OutputNetID == null)
                    {
                        chain.OutputTerminalCoord = new Point(M, D);
                        //画线
                        if (FocusCanvas.Children.Contains(sketchline))
                        {
                            FocusCanvas.Children.Remove(sketchline);
                        }
                        var Location = pathfigure.ToString();
                        List<Point> Points = new List<Point>();
                        Points = this.DataPathToPoint(pathsegmentCollection.Count, Location, chain.OutputTerminalCoord);
                        RoundingPointsFromPointlist(Points);
                        NetConnection net = new NetConnection();
                        foreach (FrameworkElement child in FocusCanvas.Children)
                        {
                            if (child.Name.Contains("Net"))
                            {
                                NetConnection temp = child as NetConnection;
                                if (temp.ID == FirstPartNetID)
                                {
                                    net = temp;
                                    break;
                                }
                            }
                        }
                        addConnection(FocusCanvas, net, Points, wireIndex, FirstPartID, chain.ID);
                        //更新Index和清空List
                        wireIndex = wireIndex + Points.Count - 1;
                        if (FocusCanvas.Children.Contains(sketch))
                            FocusCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";

                    }
                    else if (chain.OutputNetID != null && chain.OutputNetID != "Null" && (FirstPartNetID == null || FirstPartNetID == "Null"))
                    {
                        chain.OutputTerminalCoord = new Point(M, D);
                        //画线
                        if (FocusCanvas.Children.Contains(sketchline))
                        {
                            FocusCanvas.Children.Remove(sketchline);
                        }
                        var Location = pathfigure.ToString();
                        List<Point> Points = new List<Point>();
                        Points = this.DataPathToPoint(pathsegmentCollection.Count, Location, chain.OutputTerminalCoord);
                        RoundingPointsFromPointlist(Points);
                        NetConnection net = new NetConnection();
                        foreach (FrameworkElement child in FocusCanvas.Children)
                        {
                            if (child.Name.Contains("Net"))
                            {
                                NetConnection temp = child as NetConnection;
                                if (temp.ID == chain.OutputNetID)
                                {
                                    net = temp;
                                    break;
                                }
                            }
                        }
                        addConnection(FocusCanvas, net, Points, wireIndex, FirstPartID, chain.ID);
                        //更新Index和清空List
                        wireIndex = wireIndex + Points.Count - 1;
                        if (FocusCanvas.Children.Contains(sketch))
                            FocusCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    //两个net合并
                    else if (FirstPartNetID != null && FirstPartNetID != "Null" && chain.OutputNetID != null
                                    && chain.OutputNetID != "Null" && FirstPartNetID != chain.OutputNetID)
                    {
                        // Both ends are on different nets. Both nets are found and merged through
                        // the new wire.
                        chain.OutputTerminalCoord = new Point(M, D);
                        //画线
                        if (FocusCanvas.Children.Contains(sketchline))
                        {
                            FocusCanvas.Children.Remove(sketchline);
                        }
                        var Location = pathfigure.ToString();
                        List<Point> Points = new List<Point>();
                        Points = this.DataPathToPoint(pathsegmentCollection.Count, Location, chain.OutputTerminalCoord);
                        RoundingPointsFromPointlist(Points);
                        NetConnection net1 = new NetConnection();
                        foreach (FrameworkElement child in FocusCanvas.Children)
                        {
                            if (child.Name.Contains("Net"))
                            {
                                NetConnection temp1 = child as NetConnection;
                                if (temp1.ID == FirstPartNetID)
                                {
                                    net1 = temp1;
                                    break;
                                }
                            }
                        }
                        NetConnection net2 = new NetConnection();
                        foreach (FrameworkElement child in FocusCanvas.Children)
                        {
                            if (child.Name.Contains("Net"))
                            {
                                NetConnection temp2 = child as NetConnection;
                                if (temp2.ID == chain.OutputNetID)
                                {
                                    net2 = temp2;
                                    break;
                                }
                            }
                        }
                        mergeConnections(FocusCanvas, net1, net2, Points, wireIndex, FirstPartID, chain.ID);
                        //更新Index和清空List
                        wireIndex = wireIndex + Points.Count - 1;
                        if (FocusCanvas.Children.Contains(sketch))
                            FocusCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                }
                else if (redundancy)
                {
                    // A redundant second click cancels wiring and returns to Select mode with the
                    // Arrow cursor.
                    if (FocusCanvas.Children.Contains(sketchline))
                    {
                        FocusCanvas.Children.Remove(sketchline);
                    }
                    if (FocusCanvas.Children.Contains(sketch))
                    {
                        FocusCanvas.Children.Remove(sketch);
                    }
                    FirstClickList.Clear();
                    SecondClickList.Clear();
                    FirstPartID = "Null";
                    FirstPartNetID = "Null";
                    Mode = "Select";//wiring结束
                    this.Cursor = Cursors.Arrow;
                }
            }
        }

        #endregion

        #region Initialize DualControl
        /// <summary>
        /// Resets the current interaction before placing a new dual part on the focused canvas.
        /// </summary>
        private void DualControl_Click(object sender, RoutedEventArgs e)
        {
            Reset();
            CreateDualControl();
        }

        /// <summary>
        /// Builds a new Dual part near the top-left of the visible area and adds it through the
        /// undo/redo service. Nothing happens when no design canvas has focus.
        /// </summary>
        private void CreateDualControl()
        {
            //判断当前定位的canvas
            DesignCanvas FocusCanvas = FindFocusDesignCanvas(designTabs);

            if (FocusCanvas != null)
            {
                // componentCount is recounted from scratch on every call. It counts only children
                // whose Name equals one of the seven listed part names, and here it is used only
                // for the placement stagger.
                FocusCanvas.componentCount = 0;
                foreach (FrameworkElement child in FocusCanvas.Children)
                {
                    if (child.Name == "LoadControl" || child.Name == "PowerControl" || child.Name == "LDOControl" || child.Name == "ResistorControl" || child.Name == "SingleControl" || child.Name == "DualControl" || child.Name == "CapacitorControl")
                        FocusCanvas.componentCount = FocusCanvas.componentCount + 1;
                }
                CloseableTabItem tabItem = designTabs.SelectedItem as CloseableTabItem;
                DesignTabContainer container;
                ScrollViewer scrollViewer = new ScrollViewer();
                if (tabItem != null)
                {
                    container = tabItem.Content as DesignTabContainer;
                    scrollViewer = container.Template.FindName("scrollViewer", container) as ScrollViewer;
                }
                // Scroll offsets divided by Zoom turn the visible top-left into canvas units. To
                // that are added a 100 px margin and a stagger of (count % 5) × 10. For example,
                // VerticalOffset 300, Zoom 1.5 and 7 counted parts give 200 + 100 + 20 = 320. The
                // stagger repeats every five parts.
                double d1 = scrollViewer.VerticalOffset / tabItem.Zoom + 100 + (FocusCanvas.componentCount) % 5 * 10;
                var d2 = scrollViewer.HorizontalOffset / tabItem.Zoom + 100 + (FocusCanvas.componentCount) % 5 * 10;
                Dual ldo = new Dual();
                // DualControlIndex only increases here, so each new part gets the next ID, also
                // shown as its label text. ChildrenID starts as an empty list.
                DualControlIndex = DualControlIndex + 1;
                ldo.ID = "DualControl" + DualControlIndex;
                ldo.LText.Text = ldo.ID;
                ldo.ChildrenID = new List<string>();
                Canvas.SetTop(ldo, d1);
                Canvas.SetLeft(ldo, d2);

                // The part is placed above everything added before it, and the shared _zindex
                // counter moves on for the next part.
                Panel.SetZIndex(ldo, _zindex);
                _zindex = _zindex + 1;

                //设计端子
                ldo.InputTerminalCoord = new Point(Canvas.GetLeft(ldo) + 1.0 + 100,
                    Canvas.GetTop(ldo) + (ldo.Height - 50) / 2);
                // Output 1 sits 101 px in from the right edge and 35 px below the top. Output 2
                // sits Height − 85 below the top. The input, set just above, is at (Height −
                // 50)/2. With top 100 and height 200, the outputs are at Y 135 and 215 and the
                // input at Y 175. Unlike the LDO coordinates, these are not rounded.
                ldo.OutputTerminalCoord1 = new Point(Canvas.GetLeft(ldo) + ldo.Width - 1.0 - 100, Canvas.GetTop(ldo) + 35);
                ldo.OutputTerminalCoord2 = new Point(Canvas.GetLeft(ldo) + ldo.Width - 1.0 - 100, Canvas.GetTop(ldo) + (ldo.Height - 50 - 30 - 5));

                // Adding the part through an AddPart command on the tab's undo/redo service makes
                // the placement undoable.
                AddPart addpart = new AddPart(FocusCanvas, ldo);

                tabItem.undoredoservice.Execute(addpart);
                updateCanUndoRedostatus();
            }
        }

        /// <summary>
        /// Runs when a drag or resize of a dual part ends. It records the change as one undoable
        /// command and clears the terminal marker shapes.
        /// </summary>
        private void DualControlDragComplete(object source, RoutedEventArgs args)
        {
            // Only the Hand, Arrow or SizeNWSE cursors qualify, so the Cross and Pen cursors of
            // wiring mode skip this handler.
            if (this.Cursor == Cursors.Hand || this.Cursor == Cursors.Arrow || this.Cursor == Cursors.SizeNWSE)
            {
                //属性记录
                Dual dual = args.OriginalSource as Dual;
                DesignCanvas FocusCanvas = FindFocusDesignCanvas(designTabs);
                // A command is recorded only when the position or the size changed. The && binds
                // tighter than ||, so a size change alone qualifies even without the designTabs
                // check. The "after" size is read from the current Height and Width.
                if (designTabs != null && (dual.LeftAfterDrag != dual.LeftBeforeDrag || dual.TopAfterDrag != dual.TopBeforeDrag) || (dual.HeightAfterResize != dual.HeightBeforeResize || dual.WidthAfterResize != dual.WidthBeforeResize))
                {
                    DragDualControl dragComponent = new DragDualControl(FocusCanvas, dual, dual.TopBeforeDrag, dual.LeftBeforeDrag, dual.HeightBeforeResize, dual.WidthBeforeResize, dual.TopAfterDrag, dual.LeftAfterDrag, dual.Height, dual.Width);
                    CloseableTabItem selectedItem = designTabs.SelectedItem as CloseableTabItem;
                    selectedItem.undoredoservice.Execute(dragComponent);
                    updateCanUndoRedostatus();
                }
                // Six shared marker elements, an upper and a lower one for each of the dual's
                // three terminals, are removed if present before returning to Select mode.
                if (FocusCanvas.Children.Contains(DualControloutput1upper))
                    FocusCanvas.Children.Remove(DualControloutput1upper);
                if (FocusCanvas.Children.Contains(DualControloutput1lower))
                    FocusCanvas.Children.Remove(DualControloutput1lower);
                if (FocusCanvas.Children.Contains(DualControloutput2upper))
                    FocusCanvas.Children.Remove(DualControloutput2upper);
                if (FocusCanvas.Children.Contains(DualControloutput2lower))
                    FocusCanvas.Children.Remove(DualControloutput2lower);
                if (FocusCanvas.Children.Contains(DualControlinputupper))
                    FocusCanvas.Children.Remove(DualControlinputupper);
                if (FocusCanvas.Children.Contains(DualControlinputlower))
                    FocusCanvas.Children.Remove(DualControlinputlower);
                Mode = "Select";
            }
        }


        //加上第二个和之后的输出线
        private static string ExtractStr_DualControlCommonOutput(String datastring, List<WireControl> output1list, List<WireControl> output2list, List<WireControl> subseqList, List<string> LastTerminate)
        {
            // Lists the IDs of output1list, then output2list, then subseqList, each followed by
            // ";", and then the LastTerminate entries. For example, [Wire1], [Wire4], [] and
            // ["Load2"] append
            // "<ChildrenWire>{Wire1;Wire4;}</ChildrenWire><Terminated>{Load2;}</Terminated>*".
            // Empty lists give "{}". The lists themselves are not changed.
            datastring = datastring + "<ChildrenWire>{";
            for (var i = 0; i < output1list.Count; i++)
            {
                datastring = datastring + output1list[i].ID + ";";
            }
            for (var i = 0; i < output2list.Count; i++)
            {
                datastring = datastring + output2list[i].ID + ";";
            }
            for (var i = 0; i < subseqList.Count; i++)
            {
                datastring = datastring + subseqList[i].ID + ";";
            }
            datastring = datastring + "}</ChildrenWire>";
            datastring = datastring + "<Terminated>{";
            for (var i = 0; i < LastTerminate.Count; i++)
            {
                datastring = datastring + LastTerminate[i] + ";";
            }
            // The trailing "*" closes the record and follows the Terminated section.
            datastring = datastring + "}</Terminated>*";
            return datastring;
        }
        //Dulxonverter之后的线路延伸至终结符
        private String Dual_SingleControlWireTerminal(Dual converter, DesignCanvas designCanvas, String datastring, WireControl firstwire)
        {
            // Walks from firstwire through wires that chain end to end, recording each wire ID,
            // until a junction or a non-wire element ends the chain. Those end elements go into
            // the Terminated section. The datastring argument is overwritten on the next lines, so
            // the caller's value is not kept.
            WireControl wirechild = new WireControl();
            // wirelist holds the wires visited, in walk order. Its last entry is the current wire,
            // and the entry before it is the wire the walk came from.
            List<WireControl> wirelist = new List<WireControl>();
            bool Terminated = false;
            datastring = "<ChildrenWire>{" + firstwire.ID + ";";
            if (!wirelist.Contains(firstwire))
                wirelist.Add(firstwire);
            #region TerminationwireOutput1
            //最坏情况:线那头为接地符或是断线
            if (firstwire.ChildrenID.Count < 2)
            { }
            else
            {
                // With fewer than two children, the result stays "<ChildrenWire>{firstID;" with no
                // closing tags. With more than two, firstwire is a branch point, and every child
                // except the converter goes into Terminated.
                if (firstwire.ChildrenID.Count > 2)
                {
                    datastring = datastring + "}</ChildrenWire><Terminated>{";
                    for (var i = 0; i < firstwire.ChildrenID.Count; i++)
                    {
                        if (firstwire.ChildrenID[i] != converter.ID)
                        {
                            datastring = datastring + firstwire.ChildrenID[i] + ";";
                        }
                    }
                    datastring = datastring + "}</Terminated>*";
                    Terminated = true;
                }
                else if (firstwire.ChildrenID.Count == 2)
                {
                    // Both children are parts or symbols rather than wires. Both are listed as
                    // terminations, except the converter itself.
                    if (!firstwire.ChildrenID[0].Contains("Wire") && !firstwire.ChildrenID[1].Contains("Wire"))
                    {
                        datastring = datastring + "}</ChildrenWire><Terminated>{";
                        for (var i = 0; i < firstwire.ChildrenID.Count; i++)
                        {
                            if (firstwire.ChildrenID[i] != converter.ID)
                            {
                                datastring = datastring + firstwire.ChildrenID[i] + ";";
                            }
                        }
                        datastring = datastring + "}</Terminated>*";
                        Terminated = true;
                    }
                    else if (firstwire.ChildrenID[0].Contains("Wire"))
                    {
                        // The chain continues into a wire child. Child 0 is checked first, so when
                        // both children are wires the first one is followed.
                        wirechild = designCanvas.findWireControlByID(firstwire.ChildrenID[0]);
                        datastring = datastring + wirechild.ID + ";";
                        if (!wirelist.Contains(wirechild))
                            wirelist.Add(wirechild);
                    }
                    else if (firstwire.ChildrenID[1].Contains("Wire"))
                    {
                        wirechild = designCanvas.findWireControlByID(firstwire.ChildrenID[1]);
                        datastring = datastring + wirechild.ID + ";";
                        if (!wirelist.Contains(wirechild))
                            wirelist.Add(wirechild);
                    }
                    // Each pass examines the newest wire. For example, Wire1 [DualControl1, Wire2]
                    // followed by Wire2 [Wire1, Load3] yields
                    // "<ChildrenWire>{Wire1;Wire2;}</ChildrenWire><Terminated>{Load3;}</Terminated>*".
                    // A wire with fewer than two children ends the loop without closing tags.
                    while (true)
                    {
                        if (!Terminated)
                        {
                            var temp = wirelist[wirelist.Count - 1];
                            #region 情况一
                            // A branch point: every child except the wire the walk arrived from
                            // goes into Terminated. The Terminated section is opened only if it is
                            // not already open.
                            if (temp.ChildrenID.Count > 2)
                            {
                                for (var i = 0; i < temp.ChildrenID.Count; i++)
                                {
                                    if (temp.ChildrenID[i] != wirelist[wirelist.Count - 2].ID)
                                    {
                                        if (datastring.Contains("<Terminated>{"))
                                        {
                                            datastring = datastring + temp.ChildrenID[i] + ";";
                                        }
                                        else
                                        {
                                            datastring = datastring + "}</ChildrenWire><Terminated>{" + temp.ChildrenID[i] + ";";
                                        }
                                    }
                                }
                                datastring = datastring + "}</Terminated>*";
                                Terminated = true;
                                break;
                            }
                            #endregion
                            #region 情况二
                            //情况二
                            else if (temp.ChildrenID.Count == 2)
                            {
                                // With two children, a non-wire child other than the converter
                                // ends the chain as its termination. Child 0 is checked before
                                // child 1.
                                if (!temp.ChildrenID[0].Contains("Wire") && temp.ChildrenID[0] != converter.ID)
                                {
                                    datastring = datastring + "}</ChildrenWire><Terminated>{" + temp.ChildrenID[0] + ";";
                                    datastring = datastring + "}</Terminated>*";
                                    Terminated = true;
                                    break;
                                }
                                else if (!temp.ChildrenID[1].Contains("Wire") && temp.ChildrenID[1] != converter.ID)
                                {
                                    datastring = datastring + "}</ChildrenWire><Terminated>{" + temp.ChildrenID[1] + ";";
                                    datastring = datastring + "}</Terminated>*";
                                    Terminated = true;
                                    break;
                                }
                                else if (temp.ChildrenID[0].Contains("Wire") && !wirelist.Contains(designCanvas.findWireControlByID(temp.ChildrenID[0])))
                                {
                                    // An unvisited wire child becomes the new current wire. The
                                    // visited check stops the walk from stepping back to the wire
                                    // it came from.
                                    temp = designCanvas.findWireControlByID(temp.ChildrenID[0]);
                                    datastring = datastring + temp.ID + ";";
                                    if (!wirelist.Contains(temp))
                                        wirelist.Add(temp);
                                }
                                else if (temp.ChildrenID[1].Contains("Wire") && !wirelist.Contains(designCanvas.findWireControlByID(temp.ChildrenID[1])))
                                {
                                    temp = designCanvas.findWireControlByID(temp.ChildrenID[1]);
                                    datastring = datastring + temp.ID + ";";
                                    if (!wirelist.Contains(temp))
                                        wirelist.Add(temp);
                                }
                                else if (temp.ChildrenID[0].Contains(converter.ID) || temp.ChildrenID[1].Contains(converter.ID))
                                {
                                    // The chain leads back into the converter itself, so the
                                    // converter's own ID is recorded as the termination.
                                    datastring = datastring + "}</ChildrenWire><Terminated>{" + converter.ID + ";";
                                    datastring = datastring + "}</Terminated>*";
                                    Terminated = true;
                                    break;
                                }
                            }
                            #endregion
                            else
                                break;
                        }
                        else
                            //break the loop
                            break;
                    }
                }
            }
            // The result contains only firstwire and the wires the walk reached, and its sections
            // are closed only when a termination was found.
            return datastring;
            #endregion
        }
        #endregion

    }
}
