/*
 * Handles a left press on the focused design canvas, routed by cursor and by the window's Mode
 * string. Clicks outside the visible, zoom-adjusted area only set the drag start to (-1,-1) and
 * stop there. With the Pen cursor a click adds one snapped segment to the wire being drawn and
 * fires the handler of any terminal at the new end point. If the click also lands on a wire of
 * another net, the drawn path is joined to it through an AddJunction command. With the Cross
 * cursor a clicked wire starts wiring, and the Delete, ScreenCapture, annotation and Paste modes
 * then act on the same click.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Resources;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //Used when dragging and dropping items on the canvas
        private void designCanvas_LeftMouseDown(object sender, RoutedEventArgs e)
        {
            String pathcursortype = this.Cursor.ToString();
            // Every later hit test, ID lookup and undo command targets this canvas. The check that
            // follows takes Clipboard_Rect off any other canvas first, because a WPF element can
            // have only one parent panel, so it has to be detached before it can appear on the
            // canvas now in focus.
            DesignCanvas focusDesignCanvas = FindFocusDesignCanvas(designTabs);
            //Remove clipboard control when focusing other canvases
            if ((Clipboard_Rect.Parent != null) && (Clipboard_Rect.Parent != focusDesignCanvas))
            {
                (Clipboard_Rect.Parent as DesignCanvas).Children.Remove(Clipboard_Rect);
            }
            // The cast uses as, so a selected item that is not a CloseableTabItem becomes null.
            // This tab supplies the Zoom used in the visibility test and the undoredoservice
            // through which every edit further down is executed.
            CloseableTabItem selectedTabItem = designTabs.SelectedItem as CloseableTabItem;
            DesignTabContainer container;
            // Starts as a fresh ScrollViewer so the variable is assigned on every path. With a
            // selected tab it is replaced by the template part named scrollViewer, whose offsets
            // and viewport size describe the part of the canvas the user can currently see.
            ScrollViewer currentScrollviewer = new ScrollViewer();

            // Only a selected CloseableTabItem can provide the container, and therefore the real
            // scroll viewer.
            if (selectedTabItem != null)
            {
                // The tab's content is cast to DesignTabContainer, whose control template is
                // searched in the next line.
                container = selectedTabItem.Content as DesignTabContainer;
                // FindName looks the part up by name within the container's template, with the
                // container as the templated parent; the as-cast gives null if the part found is
                // not a ScrollViewer.
                currentScrollviewer = (container.Template.FindName("scrollViewer", container) as ScrollViewer);
            }
            // Mouse.GetPosition relative to the canvas gives unscaled canvas coordinates, while
            // the scroll offsets and viewport sizes are in scaled units. That mismatch is why each
            // of them is divided by Zoom in the test below.
            Point mousePosition = Mouse.GetPosition(FindFocusDesignCanvas(designTabs));
            // The click counts only when it lies inside the visible window of the canvas, with the
            // lower bounds inclusive and the upper bounds exclusive. Example: VerticalOffset 300,
            // ViewportHeight 600 and Zoom 1.5 give a visible Y range from 200 up to, but not
            // including, 600, so a click at Y 650 is rejected. The X range is built the same way
            // from HorizontalOffset and ViewportWidth.
            if (!((mousePosition.Y >= currentScrollviewer.VerticalOffset / selectedTabItem.Zoom)
                                    && (mousePosition.Y < currentScrollviewer.VerticalOffset / selectedTabItem.Zoom + currentScrollviewer.ViewportHeight / selectedTabItem.Zoom)
                                    && (mousePosition.X >= currentScrollviewer.HorizontalOffset / selectedTabItem.Zoom)
                                    && (mousePosition.X < currentScrollviewer.HorizontalOffset / selectedTabItem.Zoom + currentScrollviewer.ViewportWidth / selectedTabItem.Zoom)))
            {
                // (-1,-1) marks that this press recorded no drag starting point. The return that
                // follows means a click outside the visible area never reaches the wiring, delete,
                // capture, annotation or paste steps.
                MouseDrag_startingPoint = new Point(-1, -1);
                return;
            }

            //For wire clik
            WireControl wireclicked = WireClicked(focusDesignCanvas, mousePosition);


            //Mouse Click in the Canvas but outside the device control tool
            //Used in the wiring process
            MouseDrag_startingPoint = Mouse.GetPosition(focusDesignCanvas);

            // While the Pen cursor is active a wire is being drawn. Each press fixes one more
            // corner of the path held in pathsegmentCollection, and the code below decides whether
            // that corner ends on a part terminal, on another wire, or on neither.
            if (this.Cursor == Cursors.Pen)  //Wiring
            {
                // A new straight segment is created for every click; its end point is assigned
                // only after the snapping below.
                LineSegment seg = new LineSegment();
                // FindEndPoint derives the segment end from the click position. The result is kept
                // in the endPoint field, so the snapping, the new segment and the terminal scan
                // all work with the same value.
                endPoint = FindEndPoint(Mouse.GetPosition(FindFocusDesignCanvas(designTabs)));

                //Rebuild straight wire when position/endpoint changes
                if (secondendPoint.X == endPoint.X)
                {
                    // When the new end shares its X with the previous end the segment is vertical,
                    // so only Y is adjusted. The text below is parsed to 15 and handed to
                    // GetYSnapPoints together with an empty element list, and the value returned
                    // replaces endPoint.Y.
                    string temp = "15";

                    endPoint.Y = GetYSnapPoints(endPoint.Y, double.Parse(temp), new List<UIElement>());
                }
                else if (secondendPoint.Y == endPoint.Y)
                {
                    // Mirror case for a horizontal segment: the previous end has the same Y, so
                    // only X goes through GetXSnapPoints, again with 15 and an empty list. When
                    // neither coordinate matches the previous end, the end point is used without
                    // snapping.
                    string temp = "15";

                    endPoint.X = GetXSnapPoints(endPoint.X, double.Parse(temp), new List<UIElement>());
                }

                // The snapped point becomes the segment end, and the segment is appended to the
                // shared collection that forms the drawn path.
                seg.Point = endPoint;
                pathsegmentCollection.Add(seg);
                // secondendPoint keeps this end so that the next click can test whether it lines
                // up vertically or horizontally with it; InvalidateVisual then requests a redraw
                // so the new corner appears.
                secondendPoint = endPoint;
                this.InvalidateVisual();

                Type hittedbefore = VisualTreeHelper.HitTest(focusDesignCanvas, mousePosition).VisualHit.GetType();

                // The terminal scan runs only when the topmost visual under the click is neither a
                // ButtonChrome nor a TextBlock, compared by simple class name. The Pen cursor test
                // repeats the condition of the enclosing branch.
                if ((VisualTreeHelper.HitTest(focusDesignCanvas, mousePosition).VisualHit.GetType().Name != "ButtonChrome") && (VisualTreeHelper.HitTest(focusDesignCanvas, mousePosition).VisualHit.GetType().Name != "TextBlock") && (this.Cursor == Cursors.Pen))
                {
                    // Walks the canvas children for a part whose terminal coordinate equals
                    // endPoint. Point equality compares both doubles exactly, so the snapped end
                    // has to land precisely on the terminal. The first match calls that terminal's
                    // click handler as if the terminal itself had been pressed, and the break
                    // ensures at most one handler runs per click.
                    foreach (UIElement temp in focusDesignCanvas.Children)
                    {
                        // Parts are told apart by searching their ToString() text for a type word.
                        // The first word found decides the cast, so the order of these tests
                        // matters, and a child whose text holds none of the words is passed over.
                        if (temp.ToString().Contains("Capacitor"))
                        {
                            Capacitor tempc = temp as Capacitor;

                            // The input terminal is compared before the output terminal.
                            if (tempc.InputTerminalCoord == endPoint)
                            {
                                // The handler receives the part as sender and null event
                                // arguments, the same calling pattern used for every terminal
                                // below.
                                CapacitorInputTerminalClick(tempc, null);
                                break;
                            }
                            else if (tempc.OutputTerminalCoord == endPoint)
                            {
                                // The output terminal of the capacitor goes to its own handler.
                                CapacitorOutputTerminalClick(tempc, null);
                                break;
                            }
                        }
                        else if (temp.ToString().Contains("Dual"))
                        {
                            // A Dual part has one input and two outputs, so three coordinates are
                            // compared, each with its own handler.
                            Dual tempd = temp as Dual;

                            if (tempd.InputTerminalCoord == endPoint)
                            {
                                // Input terminal of the Dual part.
                                DualControlInputTerminalClick(tempd, null);
                                break;
                            }
                            else if (tempd.OutputTerminalCoord1 == endPoint)
                            {
                                // First output of the Dual part, coordinate OutputTerminalCoord1.
                                DualControlOutput1_TerminalClick(tempd, null);
                                break;
                            }
                            else if (tempd.OutputTerminalCoord2 == endPoint)
                            {
                                // Second output of the Dual part, coordinate OutputTerminalCoord2.
                                DualControlOutput2_TerminalClick(tempd, null);
                                break;
                            }
                        }
                        else if (temp.ToString().Contains("LDO"))
                        {
                            // LDO parts expose one input and one output terminal, checked in that
                            // order.
                            LDO templdo = temp as LDO;

                            if (templdo.InputTerminalCoord == endPoint)
                            {
                                // LDO input terminal.
                                LDOInputTerminalClick(templdo, null);
                                break;
                            }
                            else if (templdo.OutputTerminalCoord == endPoint)
                            {
                                // LDO output terminal.
                                LDOOutputTerminalClick(templdo, null);
                                break;
                            }
                        }
                        else if (temp.ToString().Contains("Load"))
                        {
                            // A Load has only an input terminal, so only that coordinate is
                            // checked.
                            Load templ = temp as Load;

                            if (templ.InputTerminalCoord == endPoint)
                            {
                                LoadTerminalClick(templ, null);
                                break;
                            }
                        }
                        else if (temp.ToString().Contains("Power"))
                        {
                            // A Power part has only an output terminal, so only that coordinate is
                            // checked.
                            Power tempp = temp as Power;
                            if (tempp.OutputTerminalCoord == endPoint)
                            {
                                PowerTerminalClick(tempp, null);
                                break;
                            }
                        }
                        else if (temp.ToString().Contains("Resistor"))
                        {
                            Resistor tempr = temp as Resistor;

                            if (tempr.InputTerminalCoord == endPoint)
                            {
                                // Resistor input terminal.
                                ResistorInputTerminalClick(tempr, null);
                                break;
                            }
                            else if (tempr.OutputTerminalCoord == endPoint)
                            {
                                // Resistor output terminal.
                                ResistorOutputTerminalClick(tempr, null);
                                break;
                            }
                        }
                        else if (temp.ToString().Contains("Single"))
                        {
                            // Single parts are handled by the Converter terminal handlers, input
                            // first, then output.
                            Single temps = temp as Single;

                            if (temps.InputTerminalCoord == endPoint)
                            {
                                ConverterInputTerminalClick(temps, null);
                                break;
                            }
                            else if (temps.OutputTerminalCoord == endPoint)
                            {
                                ConverterOutputTerminalClick(temps, null);
                                break;
                            }
                        }
                    }
                }

                // The sketch line is taken off the canvas once the segment is fixed. The later
                // removals in the blocks below are each guarded by Contains, so repeating them has
                // no effect when the line is already gone.
                if (focusDesignCanvas.Children.Contains(sketchline)) focusDesignCanvas.Children.Remove(sketchline);

                //PEN to wire -software come into the loop
                if (wireclicked != null)
                {
                    // This is a Pen click on an existing wire. redundancy starts false and becomes
                    // true only when the part or wire where the drawing began already belongs to
                    // the clicked wire's net. Each block below checks FirstPartID for one type
                    // word. After a junction is added, FirstPartID becomes "Null", which holds
                    // none of those words, so the remaining blocks are skipped.
                    redundancy = false;
                    // A wire drawn from a Load part.
                    if (FirstPartID.Contains("Load"))
                    {
                        // The starting Load is found by its ID on the focused canvas so that its
                        // net can be compared with the clicked wire's net.
                        Load l = focusDesignCanvas.findLoadByID(FirstPartID);

                        // Only a Load on a different net receives a junction. A Load already on
                        // the clicked wire's net sets redundancy instead, which ends wiring
                        // without adding anything.
                        if (l.NetID != wireclicked.NetId)
                        {
                            if (focusDesignCanvas.Children.Contains(sketchline))
                            {
                                focusDesignCanvas.Children.Remove(sketchline);
                            }
                            // The text form of the path figure is what DataPathToPoint turns back
                            // into a list of points.
                            String datafig = pathfigure.ToString();
                            List<Point> addJunctionPoints = new List<Point>();
                            Point junction = new Point();

                            // The junction is where the drawn path meets the clicked wire. A wire
                            // with the SizeWE cursor contributes the X of its FPoint and the
                            // sketch line's end Y; a SizeNS wire contributes the sketch line's end
                            // X and its FPoint's Y. Example: FPoint (200,50), sketch end (180,130)
                            // and SizeWE give (200,130). With any other cursor the junction stays
                            // at (0,0).
                            if (wireclicked.cursortype == Cursors.SizeWE)
                            {
                                junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                            }
                            else if (wireclicked.cursortype == Cursors.SizeNS)
                            {
                                junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                            }
                            // DataPathToPoint receives the segment count, the path text and the
                            // junction, and returns the corner points to be stored in the net.
                            addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                            // The return value is not used, so any rounding has to happen inside
                            // the list that is passed in.
                            RoundingPointsFromPointlist(addJunctionPoints);
                            // The net is found through the clicked wire's NetId; the junction
                            // command attaches the new points to that net.
                            NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                            if (focusDesignCanvas != null)
                            {
                                // AddJunction receives the canvas, the target net, the points, the
                                // next wire index, the starting part's ID, the clicked wire's ID
                                // and the junction point. Execute applies the command and records
                                // it so the join can be undone.
                                AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                selectedTabItem.undoredoservice.Execute(addjunction);
                                // The undo and redo availability is refreshed right after each
                                // command, as every other edit in this method does.
                                updateCanUndoRedostatus();
                                //update the undo redo status after user interacts with the UI
                            }
                            // wireIndex advances by exactly the number of points added, because -1
                            // + 1 cancels: three points move it from 10 to 13, so the next join
                            // starts past the indices used here.
                            wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                            // Wiring is over. The sketch is removed, both click lists are cleared,
                            // the cursor returns to Cross, and the starting IDs are set to "Null"
                            // so a later click cannot join again from this part.
                            if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            this.Cursor = Cursors.Cross; //Change back to Cross
                            FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                            FirstPartNetID = "Null";
                        }
                        else
                        {
                            // Same net: nothing is joined here, and the cleanup is done in the
                            // redundancy branch at the end.
                            redundancy = true;
                        }
                    }
                    // A wire drawn from a Power part follows the same steps as the Load case,
                    // compared through the Power part's single NetID.
                    if (FirstPartID.Contains("Power"))
                    {
                        Power p = focusDesignCanvas.findPowerByID(FirstPartID);

                        // A Power part already on the clicked wire's net sets redundancy.
                        if (p.NetID != wireclicked.NetId)
                        {
                            if (focusDesignCanvas.Children.Contains(sketchline))
                            {
                                focusDesignCanvas.Children.Remove(sketchline);
                            }
                            String datafig = pathfigure.ToString();
                            List<Point> addJunctionPoints = new List<Point>();
                            Point junction = new Point();

                            if (wireclicked.cursortype == Cursors.SizeWE)
                            {
                                junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                            }
                            else if (wireclicked.cursortype == Cursors.SizeNS)
                            {
                                junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                            }
                            // The Power case builds its points and junction in the same way as the
                            // Load case.
                            addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                            RoundingPointsFromPointlist(addJunctionPoints);
                            NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                            if (focusDesignCanvas != null)
                            {
                                AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                selectedTabItem.undoredoservice.Execute(addjunction);
                                updateCanUndoRedostatus();
                            }
                            wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                            if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            this.Cursor = Cursors.Cross; //Change back to Cross
                            FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                            FirstPartNetID = "Null";
                        }
                        else
                        {
                            redundancy = true;
                        }
                    }
                    // Single, LDO, Resistor, Dual and Capacitor parts have more than one terminal,
                    // so the start of the drawn path is read first to learn which terminal the
                    // wire began on.
                    if (FirstPartID.Contains("Single"))
                    {
                        // The starting Single part is looked up by its ID, then its terminal
                        // coordinates are compared with the parsed start point.
                        Single s = focusDesignCanvas.findSingleByID(FirstPartID);
                        String datafig = pathfigure.ToString();

                        //find port coordinate
                        int sIndex = datafig.IndexOf("M");
                        // The path text starts with a move command: X lies between the first M and
                        // the first comma, Y between that comma and the first L. Example:
                        // "M120,45L120,90" gives indices 0, 4 and 7, so Substring(1,3) is "120"
                        // and Substring(5,2) is "45". The parse relies on the first comma and the
                        // first L belonging to the start point.
                        int dIndex = datafig.IndexOf(",");
                        int lIndex = datafig.IndexOf("L");
                        int sd = dIndex - sIndex;
                        int dl = lIndex - dIndex;
                        double subxValue = Convert.ToDouble(datafig.Substring((sIndex + 1), sd - 1));
                        double subyValue = Convert.ToDouble(datafig.Substring((dIndex + 1), dl - 1));
                        // Both parsed values are rounded to three decimals before the exact Point
                        // comparison with the terminal coordinates below.
                        subxValue = Math.Round(subxValue, 3);
                        subyValue = Math.Round(subyValue, 3);
                        Point subPoint = new Point(subxValue, subyValue);

                        // The wire started on the input terminal, so the input net decides between
                        // a join and redundancy.
                        if (subPoint == s.InputTerminalCoord)
                        {
                            // A different input net leads to a junction; the same net sets
                            // redundancy.
                            if (s.InputNetID != wireclicked.NetId)
                            {
                                if (focusDesignCanvas.Children.Contains(sketchline))
                                {
                                    focusDesignCanvas.Children.Remove(sketchline);
                                }
                                datafig = pathfigure.ToString();
                                List<Point> addJunctionPoints = new List<Point>();
                                Point junction = new Point();

                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                                }
                                addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                                RoundingPointsFromPointlist(addJunctionPoints);
                                NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                                if (focusDesignCanvas != null)
                                {
                                    AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                    selectedTabItem.undoredoservice.Execute(addjunction);
                                    updateCanUndoRedostatus();
                                }
                                wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                                if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                                FirstClickList.Clear();
                                SecondClickList.Clear();
                                this.Cursor = Cursors.Cross; //Change back to Cross
                                FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                                FirstPartNetID = "Null";
                            }
                            else
                            {
                                redundancy = true;
                            }
                        }
                        // The output terminal is tested in a separate if, using OutputNetID. If
                        // subPoint matches neither terminal, nothing is joined and redundancy
                        // stays false.
                        if (subPoint == s.OutputTerminalCoord)
                        {
                            if (s.OutputNetID != wireclicked.NetId)
                            {
                                if (focusDesignCanvas.Children.Contains(sketchline))
                                {
                                    focusDesignCanvas.Children.Remove(sketchline);
                                }
                                datafig = pathfigure.ToString();
                                List<Point> addJunctionPoints = new List<Point>();
                                Point junction = new Point();

                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                                }
                                addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                                RoundingPointsFromPointlist(addJunctionPoints);
                                NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                                if (focusDesignCanvas != null)
                                {
                                    AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                    selectedTabItem.undoredoservice.Execute(addjunction);
                                    updateCanUndoRedostatus();
                                }
                                wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                                if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                                FirstClickList.Clear();
                                SecondClickList.Clear();
                                this.Cursor = Cursors.Cross; //Change back to Cross
                                FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                                FirstPartNetID = "Null";
                            }
                            else
                            {
                                redundancy = true;
                            }
                        }
                    }
                    // LDO parts repeat the Single steps, parsing the path start and comparing it
                    // with their own input and output coordinates.
                    if (FirstPartID.Contains("LDO"))
                    {
                        LDO l = focusDesignCanvas.findLDOByID(FirstPartID);
                        String datafig = pathfigure.ToString();

                        //find port coordinate
                        int sIndex = datafig.IndexOf("M");
                        int dIndex = datafig.IndexOf(",");
                        int lIndex = datafig.IndexOf("L");
                        int sd = dIndex - sIndex;
                        int dl = lIndex - dIndex;
                        double subxValue = Convert.ToDouble(datafig.Substring((sIndex + 1), sd - 1));
                        double subyValue = Convert.ToDouble(datafig.Substring((dIndex + 1), dl - 1));
                        subxValue = Math.Round(subxValue, 3);
                        subyValue = Math.Round(subyValue, 3);
                        Point subPoint = new Point(subxValue, subyValue);

                        // Wire began on the LDO input, so InputNetID is compared with the clicked
                        // wire's net.
                        if (subPoint == l.InputTerminalCoord)
                        {
                            if (l.InputNetID != wireclicked.NetId)
                            {
                                if (focusDesignCanvas.Children.Contains(sketchline))
                                {
                                    focusDesignCanvas.Children.Remove(sketchline);
                                }
                                datafig = pathfigure.ToString();
                                List<Point> addJunctionPoints = new List<Point>();
                                Point junction = new Point();

                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                                }
                                addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                                RoundingPointsFromPointlist(addJunctionPoints);
                                NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                                if (focusDesignCanvas != null)
                                {
                                    AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                    selectedTabItem.undoredoservice.Execute(addjunction);
                                    updateCanUndoRedostatus();
                                }
                                wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                                if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                                FirstClickList.Clear();
                                SecondClickList.Clear();
                                this.Cursor = Cursors.Cross; //Change back to Cross
                                FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                                FirstPartNetID = "Null";
                            }
                            else
                            {
                                redundancy = true;
                            }
                        }
                        // Wire began on the LDO output, so OutputNetID is compared.
                        if (subPoint == l.OutputTerminalCoord)
                        {
                            if (l.OutputNetID != wireclicked.NetId)
                            {
                                if (focusDesignCanvas.Children.Contains(sketchline))
                                {
                                    focusDesignCanvas.Children.Remove(sketchline);
                                }
                                datafig = pathfigure.ToString();
                                List<Point> addJunctionPoints = new List<Point>();
                                Point junction = new Point();

                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                                }
                                addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                                RoundingPointsFromPointlist(addJunctionPoints);
                                NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                                if (focusDesignCanvas != null)
                                {
                                    AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                    selectedTabItem.undoredoservice.Execute(addjunction);
                                    updateCanUndoRedostatus();
                                }
                                wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                                if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                                FirstClickList.Clear();
                                SecondClickList.Clear();
                                this.Cursor = Cursors.Cross; //Change back to Cross
                                FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                                FirstPartNetID = "Null";
                            }
                            else
                            {
                                redundancy = true;
                            }
                        }
                    }
                    // Resistor parts follow the same pattern: parse the path start, then compare
                    // it with each terminal in turn.
                    if (FirstPartID.Contains("Resistor"))
                    {
                        Resistor r = focusDesignCanvas.findResistorByID(FirstPartID);
                        String datafig = pathfigure.ToString();

                        //find port coordinate
                        int sIndex = datafig.IndexOf("M");
                        int dIndex = datafig.IndexOf(",");
                        int lIndex = datafig.IndexOf("L");
                        int sd = dIndex - sIndex;
                        int dl = lIndex - dIndex;
                        double subxValue = Convert.ToDouble(datafig.Substring((sIndex + 1), sd - 1));
                        double subyValue = Convert.ToDouble(datafig.Substring((dIndex + 1), dl - 1));
                        subxValue = Math.Round(subxValue, 3);
                        subyValue = Math.Round(subyValue, 3);
                        Point subPoint = new Point(subxValue, subyValue);

                        // Resistor input terminal with InputNetID.
                        if (subPoint == r.InputTerminalCoord)
                        {
                            if (r.InputNetID != wireclicked.NetId)
                            {
                                if (focusDesignCanvas.Children.Contains(sketchline))
                                {
                                    focusDesignCanvas.Children.Remove(sketchline);
                                }
                                datafig = pathfigure.ToString();
                                List<Point> addJunctionPoints = new List<Point>();
                                Point junction = new Point();

                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                                }
                                addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                                RoundingPointsFromPointlist(addJunctionPoints);
                                NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                                if (focusDesignCanvas != null)
                                {
                                    AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                    selectedTabItem.undoredoservice.Execute(addjunction);
                                    updateCanUndoRedostatus();
                                }
                                wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                                if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                                FirstClickList.Clear();
                                SecondClickList.Clear();
                                this.Cursor = Cursors.Cross; //Change back to Cross
                                FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                                FirstPartNetID = "Null";
                            }
                            else
                            {
                                redundancy = true;
                            }
                        }
                        // Resistor output terminal with OutputNetID.
                        if (subPoint == r.OutputTerminalCoord)
                        {
                            if (r.OutputNetID != wireclicked.NetId)
                            {
                                if (focusDesignCanvas.Children.Contains(sketchline))
                                {
                                    focusDesignCanvas.Children.Remove(sketchline);
                                }
                                datafig = pathfigure.ToString();
                                List<Point> addJunctionPoints = new List<Point>();
                                Point junction = new Point();

                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                                }
                                addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                                RoundingPointsFromPointlist(addJunctionPoints);
                                NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                                if (focusDesignCanvas != null)
                                {
                                    AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                    selectedTabItem.undoredoservice.Execute(addjunction);
                                    updateCanUndoRedostatus();
                                }
                                wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                                if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                                FirstClickList.Clear();
                                SecondClickList.Clear();
                                this.Cursor = Cursors.Cross; //Change back to Cross
                                FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                                FirstPartNetID = "Null";
                            }
                            else
                            {
                                redundancy = true;
                            }
                        }
                    }
                    // A Dual part can start a wire from its input or from either output, each with
                    // its own net ID.
                    if (FirstPartID.Contains("Dual"))
                    {
                        Dual d = focusDesignCanvas.findDualByID(FirstPartID);
                        String datafig = pathfigure.ToString();

                        //find port coordinate
                        int sIndex = datafig.IndexOf("M");
                        int dIndex = datafig.IndexOf(",");
                        int lIndex = datafig.IndexOf("L");
                        int sd = dIndex - sIndex;
                        int dl = lIndex - dIndex;
                        double subxValue = Convert.ToDouble(datafig.Substring((sIndex + 1), sd - 1));
                        double subyValue = Convert.ToDouble(datafig.Substring((dIndex + 1), dl - 1));
                        subxValue = Math.Round(subxValue, 3);
                        subyValue = Math.Round(subyValue, 3);
                        Point subPoint = new Point(subxValue, subyValue);

                        // Dual input, net InputNetID.
                        if (subPoint == d.InputTerminalCoord)
                        {
                            if (d.InputNetID != wireclicked.NetId)
                            {
                                if (focusDesignCanvas.Children.Contains(sketchline))
                                {
                                    focusDesignCanvas.Children.Remove(sketchline);
                                }
                                datafig = pathfigure.ToString();
                                List<Point> addJunctionPoints = new List<Point>();
                                Point junction = new Point();

                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                                }
                                addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                                RoundingPointsFromPointlist(addJunctionPoints);
                                NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                                if (focusDesignCanvas != null)
                                {
                                    AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                    selectedTabItem.undoredoservice.Execute(addjunction);
                                    updateCanUndoRedostatus();
                                }
                                wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                                if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                                FirstClickList.Clear();
                                SecondClickList.Clear();
                                this.Cursor = Cursors.Cross; //Change back to Cross
                                FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                                FirstPartNetID = "Null";
                            }
                            else
                            {
                                redundancy = true;
                            }
                        }
                        // First output, net OutputNetID1.
                        if (subPoint == d.OutputTerminalCoord1)
                        {
                            if (d.OutputNetID1 != wireclicked.NetId)
                            {
                                if (focusDesignCanvas.Children.Contains(sketchline))
                                {
                                    focusDesignCanvas.Children.Remove(sketchline);
                                }
                                datafig = pathfigure.ToString();
                                List<Point> addJunctionPoints = new List<Point>();
                                Point junction = new Point();

                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                                }
                                addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                                RoundingPointsFromPointlist(addJunctionPoints);
                                NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                                if (focusDesignCanvas != null)
                                {
                                    AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                    selectedTabItem.undoredoservice.Execute(addjunction);
                                    updateCanUndoRedostatus();
                                }
                                wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                                if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                                FirstClickList.Clear();
                                SecondClickList.Clear();
                                this.Cursor = Cursors.Cross; //Change back to Cross
                                FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                                FirstPartNetID = "Null";
                            }
                            else
                            {
                                redundancy = true;
                            }
                        }
                        // Second output, net OutputNetID2.
                        if (subPoint == d.OutputTerminalCoord2)
                        {
                            if (d.OutputNetID2 != wireclicked.NetId)
                            {
                                if (focusDesignCanvas.Children.Contains(sketchline))
                                {
                                    focusDesignCanvas.Children.Remove(sketchline);
                                }
                                datafig = pathfigure.ToString();
                                List<Point> addJunctionPoints = new List<Point>();
                                Point junction = new Point();

                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                                }
                                addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                                RoundingPointsFromPointlist(addJunctionPoints);
                                NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                                if (focusDesignCanvas != null)
                                {
                                    AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                    selectedTabItem.undoredoservice.Execute(addjunction);
                                    updateCanUndoRedostatus();
                                }
                                wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                                if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                                FirstClickList.Clear();
                                SecondClickList.Clear();
                                this.Cursor = Cursors.Cross; //Change back to Cross
                                FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                                FirstPartNetID = "Null";
                            }
                            else
                            {
                                redundancy = true;
                            }
                        }
                    }
                    // The wire was drawn from another wire, so both ends of the new path have to
                    // sit on a wire. The points returned by DataPathToPoint are adjusted so that
                    // the first point lies on w, the wire where drawing began, and the last lies
                    // on the clicked wire.
                    if (FirstPartID.Contains("Wire"))
                    {
                        WireControl w = focusDesignCanvas.findWireControlByID(FirstPartID);

                        // Two wires already on the same net set redundancy instead of joining.
                        if (w.NetId != wireclicked.NetId)
                        {
                            String datafig = pathfigure.ToString();
                            if (focusDesignCanvas.Children.Contains(sketchline))
                            {
                                focusDesignCanvas.Children.Remove(sketchline);
                            }
                            //Get FPoint and the second point, if path has only two point.
                            List<Point> addJunctionPoints = new List<Point>();
                            Point junction = new Point();
                            // The junction on the clicked wire is computed exactly as in the part
                            // cases.
                            if (wireclicked.cursortype == Cursors.SizeWE)
                            {
                                junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                            }
                            else if (wireclicked.cursortype == Cursors.SizeNS)
                            {
                                junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                            }
                            addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);

                            //Check the internal path and update its first, second and last point according to its type.
                            if (addJunctionPoints.Count == 2)
                            {
                                // With exactly two points both are rebuilt from the sketch line's
                                // end, each taking its fixed coordinate from its own wire: SizeWE
                                // takes the wire's FPoint X, SizeNS its FPoint Y. Example: w with
                                // SizeWE at X 100, a clicked wire with SizeNS at Y 300 and sketch
                                // end (160,220) give (100,220) and (160,300).
                                if (w.cursortype == Cursors.SizeWE)
                                {
                                    addJunctionPoints[0] = new Point(w.FPoint.X, sketchline.Y2);
                                }
                                else if (w.cursortype == Cursors.SizeNS)
                                {
                                    addJunctionPoints[0] = new Point(sketchline.X2, w.FPoint.Y);
                                }
                                // Second point, aligned with the clicked wire.
                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    addJunctionPoints[1] = new Point(wireclicked.FPoint.X, sketchline.Y2);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    addJunctionPoints[1] = new Point(sketchline.X2, wireclicked.FPoint.Y);
                                }
                            }
                            else if (addJunctionPoints.Count > 2)
                            {
                                // With more points only the coordinate that meets each wire is
                                // replaced, and the other is kept from the path, so the interior
                                // corners stay as drawn. A list shorter than two points is left
                                // unchanged.
                                if (w.cursortype == Cursors.SizeWE)
                                {
                                    addJunctionPoints[0] = new Point(w.FPoint.X, addJunctionPoints[0].Y);
                                }
                                else if (w.cursortype == Cursors.SizeNS)
                                {
                                    addJunctionPoints[0] = new Point(addJunctionPoints[0].X, w.FPoint.Y);
                                }
                                // The last point is aligned with the clicked wire, the first with
                                // the starting wire w.
                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    addJunctionPoints[addJunctionPoints.Count - 1] = new Point(wireclicked.FPoint.X, addJunctionPoints[addJunctionPoints.Count - 1].Y);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    addJunctionPoints[addJunctionPoints.Count - 1] = new Point(addJunctionPoints[addJunctionPoints.Count - 1].X, wireclicked.FPoint.Y);
                                }
                            }
                            // The adjusted list goes through the same rounding as in the part
                            // cases before the command is built.
                            RoundingPointsFromPointlist(addJunctionPoints);
                            NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                            if (focusDesignCanvas != null)
                            {
                                AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                selectedTabItem.undoredoservice.Execute(addjunction);
                                updateCanUndoRedostatus();
                            }
                            // Here wireIndex moves by the point count plus one, one more than in
                            // the part cases: three points move it from 10 to 14.
                            wireIndex = wireIndex + addJunctionPoints.Count - 1 + 2;
                            if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            this.Cursor = Cursors.Cross; //Change back to Cross
                            FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                            FirstPartNetID = "Null";
                        }
                        else
                        {
                            redundancy = true;
                        }
                    }
                    // Capacitor parts follow the Single pattern with their own input and output
                    // net IDs.
                    if (FirstPartID.Contains("Capacitor"))
                    {
                        Capacitor c = focusDesignCanvas.findCapacitorByID(FirstPartID);
                        String datafig = pathfigure.ToString();

                        //find port coordinate
                        int sIndex = datafig.IndexOf("M");
                        int dIndex = datafig.IndexOf(",");
                        int lIndex = datafig.IndexOf("L");
                        int sd = dIndex - sIndex;
                        int dl = lIndex - dIndex;
                        double subxValue = Convert.ToDouble(datafig.Substring((sIndex + 1), sd - 1));
                        double subyValue = Convert.ToDouble(datafig.Substring((dIndex + 1), dl - 1));
                        subxValue = Math.Round(subxValue, 3);
                        subyValue = Math.Round(subyValue, 3);
                        Point subPoint = new Point(subxValue, subyValue);

                        // Capacitor input terminal with InputNetID.
                        if (subPoint == c.InputTerminalCoord)
                        {
                            if (c.InputNetID != wireclicked.NetId)
                            {
                                if (focusDesignCanvas.Children.Contains(sketchline))
                                {
                                    focusDesignCanvas.Children.Remove(sketchline);
                                }
                                datafig = pathfigure.ToString();
                                List<Point> addJunctionPoints = new List<Point>();
                                Point junction = new Point();

                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                                }
                                addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                                RoundingPointsFromPointlist(addJunctionPoints);
                                NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                                if (focusDesignCanvas != null)
                                {
                                    AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                    selectedTabItem.undoredoservice.Execute(addjunction);
                                    updateCanUndoRedostatus();
                                }
                                wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                                if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                                FirstClickList.Clear();
                                SecondClickList.Clear();
                                this.Cursor = Cursors.Cross; //Change back to Cross
                                FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                                FirstPartNetID = "Null";
                            }
                            else
                            {
                                redundancy = true;
                            }
                        }
                        // Capacitor output terminal with OutputNetID.
                        if (subPoint == c.OutputTerminalCoord)
                        {
                            if (c.OutputNetID != wireclicked.NetId)
                            {
                                if (focusDesignCanvas.Children.Contains(sketchline))
                                {
                                    focusDesignCanvas.Children.Remove(sketchline);
                                }
                                datafig = pathfigure.ToString();
                                List<Point> addJunctionPoints = new List<Point>();
                                Point junction = new Point();

                                if (wireclicked.cursortype == Cursors.SizeWE)
                                {
                                    junction = new Point(wireclicked.FPoint.X, sketchline.Y2);
                                }
                                else if (wireclicked.cursortype == Cursors.SizeNS)
                                {
                                    junction = new Point(sketchline.X2, wireclicked.FPoint.Y);
                                }
                                addJunctionPoints = DataPathToPoint(pathsegmentCollection.Count, datafig, junction);
                                RoundingPointsFromPointlist(addJunctionPoints);
                                NetConnection net = focusDesignCanvas.findNetConnectionByID(wireclicked.NetId);
                                if (focusDesignCanvas != null)
                                {
                                    AddJunction addjunction = new AddJunction(focusDesignCanvas, net, addJunctionPoints, wireIndex, FirstPartID, wireclicked.ID, junction);
                                    selectedTabItem.undoredoservice.Execute(addjunction);
                                    updateCanUndoRedostatus();
                                }
                                wireIndex = wireIndex + addJunctionPoints.Count - 1 + 1;
                                if (focusDesignCanvas.Children.Contains(sketch)) focusDesignCanvas.Children.Remove(sketch);
                                FirstClickList.Clear();
                                SecondClickList.Clear();
                                this.Cursor = Cursors.Cross; //Change back to Cross
                                FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                                FirstPartNetID = "Null";
                            }
                            else
                            {
                                redundancy = true;
                            }
                        }
                    }
                    // Redundant join: the sketch line, sketch, click lists and starting IDs are
                    // cleared as after a join, but the cursor returns to Arrow and Mode to
                    // "Select", so wiring ends completely.
                    if (redundancy)
                    {
                        if (focusDesignCanvas.Children.Contains(sketchline))
                        {
                            focusDesignCanvas.Children.Remove(sketchline);
                        }
                        if (focusDesignCanvas.Children.Contains(sketch))
                        {
                            focusDesignCanvas.Children.Remove(sketch);
                        }
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";  //make sure the old firstpartID doesn't work anymore
                        FirstPartNetID = "Null";
                        this.Cursor = Cursors.Arrow;  //return to Select State
                        Mode = "Select";
                    }
                    else
                    {
                        // No redundancy: either a junction was added or no start block applied,
                        // and Mode is set to "Wiring".
                        Mode = "Wiring";
                    }
                }
            }
            else if (this.Cursor == Cursors.Cross)  //Wiring
            {
                // With the Cross cursor no path is being drawn yet. A press on a wire hands the
                // wire, canvas, click position and cursor to WiringAfterClickOnWire to begin
                // wiring from it; a press elsewhere does nothing in this branch.
                if (wireclicked != null)
                {
                    WiringAfterClickOnWire(wireclicked, focusDesignCanvas, mousePosition, this.Cursor);
                }
            }

            //Delete 
            if (Mode == "Delete")  //begin for delete mode
            {
                // Delete mode acts only on a press over a wire.
                if (wireclicked != null)
                {
                    List<UIElement> deleteListComplete = new List<UIElement>();
                    List<UIElement> deleteListUncomplete1 = new List<UIElement>();
                    List<UIElement> deleteListUncomplete2 = new List<UIElement>();
                    List<List<UIElement>> deleteListRange = new List<List<UIElement>>();
                    // getDeleteParts collects the elements that go with that wire; the code reads
                    // the first four lists it returns and passes them in order to CutAndDelete,
                    // with 0 as the last argument.
                    deleteListRange = getDeleteParts(wireclicked);

                    CutAndDelete cutanddelete = new CutAndDelete(focusDesignCanvas, deleteListRange[0], deleteListRange[1], deleteListRange[2], deleteListRange[3], 0);
                    // Running the deletion through undoredoservice makes it undoable as a single
                    // step.
                    selectedTabItem.undoredoservice.Execute(cutanddelete);
                    updateCanUndoRedostatus();
                }
            }  //delete function in one

            //ScreenCapture
            if (Mode == "ScreenCapture") //for ScreenCapture
            {
                // A press in ScreenCapture mode discards any previous capture rectangle: its size
                // is reset to zero and it is removed, so the new selection starts from nothing.
                if (focusDesignCanvas.Children.Contains(Clipboard_Rect))
                {
                    Clipboard_Rect.Width = 0;
                    Clipboard_Rect.Height = 0;
                    focusDesignCanvas.Children.Remove(Clipboard_Rect);
                }
            }

            //Create comment
            if (Mode == "CreateText")
            {
                // CreateText needs an exact Mode match, while the line, arrow and rectangle tests
                // below use Contains, so any Mode text holding those words triggers them. All four
                // creators receive the click position in canvas coordinates.
                CreateText(mousePosition);
            }

            if (Mode.Contains("CreateLine"))
            {
                CreateLine(mousePosition);
            }

            if (Mode.Contains("CreateArrow"))
            {
                CreateArrow(mousePosition);
            }

            if (Mode.Contains("CreateRectangle"))
            {
                CreateRectangle(mousePosition);
            }

            //Paste: build copy to paste
            if (Mode == "Paste")  //for paste mode
            {
                // Paste builds a new control for each selected element, with a fresh ID and the
                // next Z-index, and copies its settings. The originals go into toBeCopied, and
                // both lists together with an anchor point go into one CopyAndPaste command.
                List<UIElement> toBeCopied = new List<UIElement>();
                List<UIElement> partsListToPaste = new List<UIElement>();
                // The anchor starts at the canvas size and is lowered to the smallest Left and Top
                // among the copied items, the top-left corner of the selection. Example: items at
                // (120,80) and (60,200) give (60,80). Canvas.GetLeft returns NaN when no Left is
                // set, and NaN never compares less, so such an item leaves the anchor unchanged.
                double pasteCopiedLeft = focusDesignCanvas.Width;
                double pasteCopiedTop = focusDesignCanvas.Height;
                // An empty selection pastes nothing and no command is created.
                if (ElementSelList.Count > 0)
                {
                    for (int i=0; i < ElementSelList.Count; i++)
                    {
                        // Element kinds are told apart by a word in their ToString() text; the
                        // first matching word wins, and the cast uses as.
                        if (ElementSelList[i].ToString().Contains("Power"))
                        {
                            Power originalPower = ElementSelList[i] as Power;
                            // Each kind keeps its own counter, raised before use: powerIndex 3
                            // makes the copy "Power4".
                            powerIndex = powerIndex + 1;
                            Power pastedPower = new Power();
                            // The copy starts with an empty ChildrenID list, so no child links are
                            // carried over from the original.
                            pastedPower.ChildrenID = new List<String>();
                            pastedPower.ID = "Power" + powerIndex;
                            // _zindex++ gives every pasted element the next Z-index in turn, so
                            // later copies are stacked above earlier ones.
                            System.Windows.Controls.Panel.SetZIndex(pastedPower, _zindex++);
                            partsListToPaste.Add(pastedPower);
                            if (Canvas.GetLeft(originalPower) < pasteCopiedLeft)
                                pasteCopiedLeft = Canvas.GetLeft(originalPower);
                            if (Canvas.GetTop(originalPower) < pasteCopiedTop)
                                pasteCopiedTop = Canvas.GetTop(originalPower);
                            // Text, size, electrical values, comment and fills are copied one by
                            // one; the position is not copied here.
                            pastedPower.PText.Text = originalPower.PText.Text;
                            pastedPower.Width = originalPower.Width;
                            pastedPower.Height = originalPower.Height;
                            pastedPower.Vout = originalPower.Vout;
                            pastedPower.Vout_max = originalPower.Vout_max;
                            pastedPower.Vout_min = originalPower.Vout_min;
                            pastedPower.Vout_typ = originalPower.Vout_typ;
                            pastedPower.Iout_max = originalPower.Iout_max;
                            pastedPower.PartComment = originalPower.PartComment;
                            pastedPower.OuterRect.Fill = originalPower.OuterRect.Fill;
                            pastedPower.TerminalRect.Fill = originalPower.TerminalRect.Fill;
                            // The output label is rebuilt from the copied Vout with zero current:
                            // Vout 3.3 gives "3.3V, 0A".
                            pastedPower.Label_out.Content = pastedPower.Vout.ToString() + "V, 0A";
                            // toBeCopied lists each original only once, even if the selection
                            // holds it twice.
                            if (!toBeCopied.Contains(originalPower)) toBeCopied.Add(originalPower);
                        }
                        else if (ElementSelList[i].ToString().Contains("Load"))
                        {
                            Load originalLoad = ElementSelList[i] as Load;
                            loadIndex = loadIndex + 1;
                            Load pastedLoad = new Load();
                            pastedLoad.ChildrenID = new List<String>();
                            pastedLoad.ID = "Load" + loadIndex;
                            System.Windows.Controls.Panel.SetZIndex(pastedLoad, _zindex++);
                            partsListToPaste.Add(pastedLoad);
                            if (Canvas.GetLeft(originalLoad) < pasteCopiedLeft)
                                pasteCopiedLeft = Canvas.GetLeft(originalLoad);
                            if (Canvas.GetTop(originalLoad) < pasteCopiedTop)
                                pasteCopiedTop = Canvas.GetTop(originalLoad);
                            pastedLoad.LText.Text = originalLoad.LText.Text;
                            pastedLoad.Width = originalLoad.Width;
                            pastedLoad.Height = originalLoad.Height;
                            pastedLoad.Inom = originalLoad.Inom;
                            pastedLoad.Ipeak = originalLoad.Ipeak;
                            pastedLoad.PkSel = originalLoad.PkSel;
                            pastedLoad.NomSel = originalLoad.NomSel;
                            pastedLoad.LoadComment = originalLoad.LoadComment;
                            pastedLoad.OuterRect.Fill = originalLoad.OuterRect.Fill;
                            pastedLoad.TerminalRect.Fill = originalLoad.TerminalRect.Fill;
                            // The peak/nominal selection decides the button colours and the label:
                            // PkSel alone shows Ipeak, NomSel alone shows Inom, for example "5V,
                            // 2A". With both flags equal, the new Load keeps its default look.
                            if (pastedLoad.PkSel && !pastedLoad.NomSel)
                            {
                                pastedLoad.Peak.Background = Brushes.GreenYellow;
                                pastedLoad.Nominal.Background = Brushes.Red;
                                pastedLoad.Label_in.Content = pastedLoad.Vin + "V, " + pastedLoad.Ipeak + "A";
                            }
                            else if (!pastedLoad.PkSel && pastedLoad.NomSel)
                            {
                                pastedLoad.Peak.Background = Brushes.Red;
                                pastedLoad.Nominal.Background = Brushes.GreenYellow;
                                pastedLoad.Label_in.Content = pastedLoad.Vin + "V, " + pastedLoad.Inom + "A";
                            }
                            pastedLoad.EnableStatus = originalLoad.EnableStatus;
                            // A disabled Load gets a red enable button; an enabled one keeps its
                            // default background.
                            if (!pastedLoad.EnableStatus)
                            {
                                pastedLoad.EnableButton.Background = Brushes.Red;
                            }
                            if (!toBeCopied.Contains(originalLoad)) toBeCopied.Add(originalLoad);
                        }
                        else if (ElementSelList[i].ToString().Contains("Single"))
                        {
                            Single originalConverter = ElementSelList[i] as Single;
                            compIndex = compIndex + 1;
                            Single pastedConverter = new Single();
                            pastedConverter.ChildrenID = new List<String>();
                            // Single copies are named with the SingleControl prefix and the shared
                            // compIndex counter.
                            pastedConverter.ID = "SingleControl" + compIndex;
                            System.Windows.Controls.Panel.SetZIndex(pastedConverter, _zindex++);
                            partsListToPaste.Add(pastedConverter);
                            if (Canvas.GetLeft(originalConverter) < pasteCopiedLeft)
                                pasteCopiedLeft = Canvas.GetLeft(originalConverter);
                            if (Canvas.GetTop(originalConverter) < pasteCopiedTop)
                                pasteCopiedTop = Canvas.GetTop(originalConverter);
                            // Label, part number, size, voltage, current and efficiency values,
                            // input and output ranges, solution size and comment are all copied.
                            pastedConverter.LText.Text = originalConverter.LText.Text;
                            pastedConverter.ICPartNumber = originalConverter.ICPartNumber;
                            pastedConverter.Width = originalConverter.Width;
                            pastedConverter.Height = originalConverter.Height;
                            pastedConverter.Vomax = originalConverter.Vomax;
                            pastedConverter.Vomin = originalConverter.Vomin;
                            pastedConverter.Vo = originalConverter.Vo;
                            pastedConverter.Io = originalConverter.Io;
                            pastedConverter.Iomax = originalConverter.Iomax;
                            pastedConverter.Effpk = originalConverter.Effpk;
                            pastedConverter.EffNom = originalConverter.EffNom;
                            pastedConverter.EffNom1 = originalConverter.EffNom1;
                            pastedConverter.EffNom2 = originalConverter.EffNom2;
                            pastedConverter.EffNom3 = originalConverter.EffNom3;
                            pastedConverter.EffNom4 = originalConverter.EffNom4;
                            pastedConverter.Vinmin = originalConverter.Vinmin;
                            pastedConverter.Vinmax = originalConverter.Vinmax;
                            pastedConverter.VinACpk = originalConverter.VinACpk;
                            pastedConverter.VinACvalley = originalConverter.VinACvalley;
                            pastedConverter.VinDCmax = originalConverter.VinDCmax;
                            pastedConverter.VinDCmin = originalConverter.VinDCmin;
                            pastedConverter.VoACpk = originalConverter.VoACpk;
                            pastedConverter.VoACvalley = originalConverter.VoACvalley;
                            pastedConverter.VoDCmax = originalConverter.VoDCmax;
                            pastedConverter.VoDCmin = originalConverter.VoDCmin;
                            pastedConverter.SolutionX = originalConverter.SolutionX;
                            pastedConverter.SolutionY = originalConverter.SolutionY;
                            pastedConverter.SolutionArea = originalConverter.SolutionArea;
                            pastedConverter.ConverterComment = originalConverter.ConverterComment;
                            pastedConverter.IsolateStatus = originalConverter.IsolateStatus;
                            // IsolateImage visibility follows the copied IsolateStatus.
                            if (pastedConverter.IsolateStatus) pastedConverter.IsolateImage.Visibility = Visibility.Visible;
                            else pastedConverter.IsolateImage.Visibility = Visibility.Hidden;
                            pastedConverter.UseNomEff = originalConverter.UseNomEff;
                            // The efficiency label shows EffNom when UseNomEff is set and Effpk
                            // otherwise: EffNom 92 gives "Eff=92%".
                            if (pastedConverter.UseNomEff)
                                pastedConverter.Label_Eff.Content = "Eff=" + pastedConverter.EffNom + "%";
                            else pastedConverter.Label_Eff.Content = "Eff=" + pastedConverter.Effpk + "%";
                            // The fills of the body and both terminal rectangles are copied so the
                            // copy looks like the original.
                            pastedConverter.OuterRect.Fill = originalConverter.OuterRect.Fill;
                            pastedConverter.InputTerminalRect.Fill = originalConverter.InputTerminalRect.Fill;
                            pastedConverter.OutputTerminalRect.Fill = originalConverter.OutputTerminalRect.Fill;
                            if (!toBeCopied.Contains(originalConverter)) toBeCopied.Add(originalConverter);
                        }
                        else if (ElementSelList[i].ToString().Contains("LDO"))
                        {
                            LDO originalLDO = ElementSelList[i] as LDO;
                            ldoIndex = ldoIndex + 1;
                            LDO pastedLDO = new LDO();
                            pastedLDO.ChildrenID = new List<String>();
                            // LDO copies are named with the LDO prefix and ldoIndex.
                            pastedLDO.ID = "LDO" + ldoIndex;
                            System.Windows.Controls.Panel.SetZIndex(pastedLDO, _zindex++);
                            partsListToPaste.Add(pastedLDO);
                            if (Canvas.GetLeft(originalLDO) < pasteCopiedLeft)
                                pasteCopiedLeft = Canvas.GetLeft(originalLDO);
                            if (Canvas.GetTop(originalLDO) < pasteCopiedTop)
                                pasteCopiedTop = Canvas.GetTop(originalLDO);
                            // Label, part number, size, voltages, currents, dropout, AC/DC ranges,
                            // solution size and comment are copied field by field.
                            pastedLDO.LText.Text = originalLDO.LText.Text;
                            pastedLDO.ICPartNumber = originalLDO.ICPartNumber;
                            pastedLDO.Width = originalLDO.Width;
                            pastedLDO.Height = originalLDO.Height;
                            pastedLDO.Vomax = originalLDO.Vomax;
                            pastedLDO.Vomin = originalLDO.Vomin;
                            pastedLDO.Vo = originalLDO.Vo;
                            pastedLDO.Vinmax = originalLDO.Vinmax;
                            pastedLDO.Vinmin = originalLDO.Vinmin;
                            pastedLDO.Ioutmin = originalLDO.Iout;
                            pastedLDO.Ioutmax = originalLDO.Ioutmax;
                            pastedLDO.Ioutmin = originalLDO.Ioutmin;
                            pastedLDO.Vdropout = originalLDO.Vdropout;
                            pastedLDO.VinACpk = originalLDO.VinACpk;
                            pastedLDO.VinACvalley = originalLDO.VinACvalley;
                            pastedLDO.VinDCmax = originalLDO.VinDCmax;
                            pastedLDO.VinDCmin = originalLDO.VinDCmin;
                            pastedLDO.VoACpk = originalLDO.VoACpk;
                            pastedLDO.VoACvalley = originalLDO.VoACvalley;
                            pastedLDO.VoDCmax = originalLDO.VoDCmax;
                            pastedLDO.VoDCmin = originalLDO.VoDCmin;
                            pastedLDO.SolutionX = originalLDO.SolutionX;
                            pastedLDO.SolutionY = originalLDO.SolutionY;
                            pastedLDO.SolutionArea = originalLDO.SolutionArea;
                            pastedLDO.LDOComment = originalLDO.LDOComment;
                            pastedLDO.OuterRect.Fill = originalLDO.OuterRect.Fill;
                            pastedLDO.InputTerminalRect.Fill = originalLDO.InputTerminalRect.Fill;
                            pastedLDO.OutputTerminalRect.Fill = originalLDO.OutputTerminalRect.Fill;
                            if (!toBeCopied.Contains(originalLDO)) toBeCopied.Add(originalLDO);
                        }
                        else if (ElementSelList[i].ToString().Contains("Dual"))
                        {
                            Dual originalDualControl = ElementSelList[i] as Dual;
                            DualControlIndex = DualControlIndex + 1;
                            Dual pastedDualControl = new Dual();
                            pastedDualControl.ChildrenID = new List<String>();
                            // Dual copies use the DualControl prefix with DualControlIndex.
                            pastedDualControl.ID = "DualControl" + DualControlIndex;
                            System.Windows.Controls.Panel.SetZIndex(pastedDualControl, _zindex++);
                            partsListToPaste.Add(pastedDualControl);
                            if (Canvas.GetLeft(originalDualControl) < pasteCopiedLeft)
                                pasteCopiedLeft = Canvas.GetLeft(originalDualControl);
                            if (Canvas.GetTop(originalDualControl) < pasteCopiedTop)
                                pasteCopiedTop = Canvas.GetTop(originalDualControl);
                            // All three labels of the Dual part are copied, then its per-output
                            // values.
                            pastedDualControl.LText.Text = originalDualControl.LText.Text;
                            pastedDualControl.LText1.Text = originalDualControl.LText1.Text;
                            pastedDualControl.LText2.Text = originalDualControl.LText2.Text;
                            pastedDualControl.ICPartNumber = originalDualControl.ICPartNumber;
                            pastedDualControl.Width = originalDualControl.Width;
                            pastedDualControl.Height = originalDualControl.Height;
                            pastedDualControl.Vo1max = originalDualControl.Vo1max;
                            pastedDualControl.Vo2max = originalDualControl.Vo2max;
                            pastedDualControl.Vo1min = originalDualControl.Vo1min;
                            pastedDualControl.Vo2min = originalDualControl.Vo2min;
                            pastedDualControl.Vo1 = originalDualControl.Vo1;
                            pastedDualControl.Vo2 = originalDualControl.Vo2;
                            pastedDualControl.Vinmax = originalDualControl.Vinmax;
                            pastedDualControl.Vinmin = originalDualControl.Vinmin;
                            pastedDualControl.Io1 = originalDualControl.Io1;
                            pastedDualControl.Io1max = originalDualControl.Io1max;
                            pastedDualControl.Io2 = originalDualControl.Io2;
                            pastedDualControl.Io2max = originalDualControl.Io2max;
                            pastedDualControl.EffPk1 = originalDualControl.EffPk1;
                            pastedDualControl.EffPk2 = originalDualControl.EffPk2;
                            pastedDualControl.EffNom1 = originalDualControl.EffNom1;
                            pastedDualControl.EffNom2 = originalDualControl.EffNom2;
                            pastedDualControl.UseNomEff1 = originalDualControl.UseNomEff1;
                            pastedDualControl.UseNomEff2 = originalDualControl.UseNomEff2;
                            pastedDualControl.UsePkEff1 = originalDualControl.UsePkEff1;
                            pastedDualControl.UsePkEff2 = originalDualControl.UsePkEff2;
                            // Each output's label picks nominal or peak efficiency from the
                            // original's flags, separately for outputs 1 and 2.
                            if (originalDualControl.UseNomEff1)
                                pastedDualControl.Label_Eff1.Content = "Eff1=" + pastedDualControl.EffNom1 + "%";
                            else pastedDualControl.Label_Eff1.Content = "Eff1=" + pastedDualControl.EffPk1 + "%";
                            if (originalDualControl.UseNomEff2)
                                pastedDualControl.Label_Eff2.Content = "Eff2=" + pastedDualControl.EffNom2 + "%";
                            else pastedDualControl.Label_Eff2.Content = "Eff2=" + pastedDualControl.EffPk2 + "%";
                            pastedDualControl.VinACpk = originalDualControl.VinACpk;
                            pastedDualControl.VinACvalley = originalDualControl.VinACvalley;
                            pastedDualControl.VinDCmax = originalDualControl.VinDCmax;
                            pastedDualControl.VinDCmin = originalDualControl.VinDCmin;
                            pastedDualControl.VoACpk = originalDualControl.VoACpk;
                            pastedDualControl.VoACvalley = originalDualControl.VoACvalley;
                            pastedDualControl.VoDCmax = originalDualControl.VoDCmax;
                            pastedDualControl.VoDCmin = originalDualControl.VoDCmin;
                            pastedDualControl.SolutionX = originalDualControl.SolutionX;
                            pastedDualControl.SolutionY = originalDualControl.SolutionY;
                            pastedDualControl.SolutionArea = originalDualControl.SolutionArea;
                            pastedDualControl.DualControlComment = originalDualControl.DualControlComment;
                            pastedDualControl.IsolateStatus = originalDualControl.IsolateStatus;
                            // IsolateImage visibility follows IsolateStatus, as for Single parts.
                            if (pastedDualControl.IsolateStatus) pastedDualControl.IsolateImage.Visibility = Visibility.Visible;
                            else pastedDualControl.IsolateImage.Visibility = Visibility.Hidden;
                            pastedDualControl.OuterRect.Fill = originalDualControl.OuterRect.Fill;
                            pastedDualControl.InputTerminalRect.Fill = originalDualControl.InputTerminalRect.Fill;
                            pastedDualControl.OutputTerminalRect1.Fill = originalDualControl.OutputTerminalRect1.Fill;
                            pastedDualControl.OutputTerminalRect2.Fill = originalDualControl.OutputTerminalRect2.Fill;
                            if (!toBeCopied.Contains(originalDualControl)) toBeCopied.Add(originalDualControl);
                        }
                        else if (ElementSelList[i].ToString().Contains("Resistor"))
                        {
                            Resistor originalResistor = ElementSelList[i] as Resistor;
                            resistorIndex = resistorIndex + 1;
                            Resistor pastedResistor = new Resistor();
                            pastedResistor.ChildrenID = new List<String>();
                            // Resistor copies use the Resistor prefix with resistorIndex.
                            pastedResistor.ID = "Resistor" + resistorIndex;
                            System.Windows.Controls.Panel.SetZIndex(pastedResistor, _zindex++);
                            partsListToPaste.Add(pastedResistor);
                            if (Canvas.GetLeft(originalResistor) < pasteCopiedLeft)
                                pasteCopiedLeft = Canvas.GetLeft(originalResistor);
                            if (Canvas.GetTop(originalResistor) < pasteCopiedTop)
                                pasteCopiedTop = Canvas.GetTop(originalResistor);
                            pastedResistor.LText.Text = originalResistor.LText.Text;
                            pastedResistor.Width = originalResistor.Width;
                            pastedResistor.Height = originalResistor.Height;
                            pastedResistor.Vomax = originalResistor.Vomax;
                            pastedResistor.Vomin = originalResistor.Vomin;
                            pastedResistor.Vo = originalResistor.Vo;
                            pastedResistor.Vinmin = originalResistor.Vinmin;
                            pastedResistor.Vinmax = originalResistor.Vinmax;
                            pastedResistor.Resistance = originalResistor.Resistance;
                            pastedResistor.PLossMax = originalResistor.PLossMax;
                            // The visibility of all four images is copied as is, so the copy shows
                            // the same symbol as the original.
                            pastedResistor.ResistorImage.Visibility = originalResistor.ResistorImage.Visibility;
                            pastedResistor.DCRImage.Visibility = originalResistor.DCRImage.Visibility;
                            pastedResistor.RdsImage.Visibility = originalResistor.RdsImage.Visibility;
                            pastedResistor.RonImage.Visibility = originalResistor.RonImage.Visibility;
                            pastedResistor.VinACpk = originalResistor.VinACpk;
                            pastedResistor.VinACvalley = originalResistor.VinACvalley;
                            pastedResistor.VinDCmax = originalResistor.VinDCmax;
                            pastedResistor.VinDCmin = originalResistor.VinDCmin;
                            pastedResistor.VoACpk = originalResistor.VoACpk;
                            pastedResistor.VoACvalley = originalResistor.VoACvalley;
                            pastedResistor.VoDCmax = originalResistor.VoDCmax;
                            pastedResistor.VoDCmin = originalResistor.VoDCmin;
                            pastedResistor.SolutionX = originalResistor.SolutionX;
                            pastedResistor.SolutionY = originalResistor.SolutionY;
                            pastedResistor.SolutionArea = originalResistor.SolutionArea;
                            pastedResistor.ResistorComment = originalResistor.ResistorComment;
                            pastedResistor.OuterRect.Fill = originalResistor.OuterRect.Fill;
                            pastedResistor.InputTerminalRect.Fill = originalResistor.InputTerminalRect.Fill;
                            pastedResistor.OutputTerminalRect.Fill = originalResistor.OutputTerminalRect.Fill;
                            if (!toBeCopied.Contains(originalResistor)) toBeCopied.Add(originalResistor);
                        }
                        else if (ElementSelList[i].ToString().Contains("Capacitor"))
                        {
                            Capacitor originalCapacitor = ElementSelList[i] as Capacitor;
                            capacitorIndex = capacitorIndex + 1;
                            Capacitor pastedCapacitor = new Capacitor();
                            pastedCapacitor.ChildrenID = new List<String>();
                            // Capacitor copies use the Capacitor prefix with capacitorIndex and
                            // copy their label, size, solution values, comment and fills.
                            pastedCapacitor.ID = "Capacitor" + capacitorIndex;
                            System.Windows.Controls.Panel.SetZIndex(pastedCapacitor, _zindex++);
                            partsListToPaste.Add(pastedCapacitor);
                            if (Canvas.GetLeft(originalCapacitor) < pasteCopiedLeft)
                                pasteCopiedLeft = Canvas.GetLeft(originalCapacitor);
                            if (Canvas.GetTop(originalCapacitor) < pasteCopiedTop)
                                pasteCopiedTop = Canvas.GetTop(originalCapacitor);
                            pastedCapacitor.LText.Text = originalCapacitor.LText.Text;
                            pastedCapacitor.Width = originalCapacitor.Width;
                            pastedCapacitor.Height = originalCapacitor.Height;
                            pastedCapacitor.SolutionX = originalCapacitor.SolutionX;
                            pastedCapacitor.SolutionY = originalCapacitor.SolutionY;
                            pastedCapacitor.SolutionArea = originalCapacitor.SolutionArea;
                            pastedCapacitor.CapacitorComment = originalCapacitor.CapacitorComment;
                            pastedCapacitor.OuterRect.Fill = originalCapacitor.OuterRect.Fill;
                            pastedCapacitor.InputTerminalRect.Fill = originalCapacitor.InputTerminalRect.Fill;
                            pastedCapacitor.OutputTerminalRect.Fill = originalCapacitor.OutputTerminalRect.Fill;
                            if (!toBeCopied.Contains(originalCapacitor)) toBeCopied.Add(originalCapacitor);
                        }
                        else if (ElementSelList[i].ToString().Contains("Text"))
                        {
                            // Text_box comments copy their text and font settings; unlike parts
                            // they have no ChildrenID.
                            Text_box originalComment = ElementSelList[i] as Text_box;
                            textIndex = textIndex + 1;
                            Text_box pastedComment = new Text_box();
                            // Text copies use the Text prefix with textIndex.
                            pastedComment.ID = "Text" + textIndex;
                            System.Windows.Controls.Panel.SetZIndex(pastedComment, _zindex++);
                            partsListToPaste.Add(pastedComment);
                            if (Canvas.GetLeft(originalComment) < pasteCopiedLeft)
                                pasteCopiedLeft = Canvas.GetLeft(originalComment);
                            if (Canvas.GetTop(originalComment) < pasteCopiedTop)
                                pasteCopiedTop = Canvas.GetTop(originalComment);
                            pastedComment.Width = originalComment.Width;
                            pastedComment.Height = originalComment.Height;
                            pastedComment.MyText.Text = originalComment.MyText.Text;
                            pastedComment.MyText.FontFamily = originalComment.MyText.FontFamily;
                            pastedComment.MyText.FontWeight = originalComment.MyText.FontWeight;
                            pastedComment.MyText.FontStyle = originalComment.MyText.FontStyle;
                            pastedComment.MyText.FontSize = originalComment.MyText.FontSize;
                            pastedComment.MyText.Foreground = originalComment.MyText.Foreground;
                            if (!toBeCopied.Contains(originalComment)) toBeCopied.Add(originalComment);
                        }
                        else if (ElementSelList[i].ToString().Contains("LineArrow"))
                        {
                            Microsoft.Expression.Controls.LineArrow originalLine = ElementSelList[i] as Microsoft.Expression.Controls.LineArrow;
                            Microsoft.Expression.Controls.LineArrow pastedLine = new Microsoft.Expression.Controls.LineArrow();
                            // A line without an end arrow is named as a line comment, and anything
                            // else as an arrow comment, each with its own counter.
                            if (originalLine.EndArrow == Microsoft.Expression.Media.ArrowType.NoArrow)
                            {
                                lineIndex = lineIndex + 1;
                                pastedLine.Name = "LineComment" + lineIndex;
                            }
                            else
                            {
                                arrowIndex = arrowIndex + 1;
                                pastedLine.Name = "ArrowComment" + arrowIndex;
                            }
                            System.Windows.Controls.Panel.SetZIndex(pastedLine, _zindex++);
                            partsListToPaste.Add(pastedLine);
                            if (Canvas.GetLeft(originalLine) < pasteCopiedLeft)
                                pasteCopiedLeft = Canvas.GetLeft(originalLine);
                            if (Canvas.GetTop(originalLine) < pasteCopiedTop)
                                pasteCopiedTop = Canvas.GetTop(originalLine);
                            // Geometry, arrow settings and stroke are copied property by property.
                            pastedLine.StartCorner = originalLine.StartCorner;
                            pastedLine.Width = originalLine.Width;
                            pastedLine.Height = originalLine.Height;
                            pastedLine.EndArrow = originalLine.EndArrow;
                            pastedLine.ArrowSize = originalLine.ArrowSize;
                            pastedLine.BendAmount = originalLine.BendAmount;
                            pastedLine.StrokeThickness = originalLine.StrokeThickness;
                            pastedLine.Stroke = originalLine.Stroke;
                            pastedLine.StrokeDashArray = originalLine.StrokeDashArray;
                            pastedLine.StrokeEndLineCap = originalLine.StrokeEndLineCap;
                            // The new line gets its own MouseDown handler and a fresh ContextMenu
                            // with ChangeColor and ChangeStyle items, wired to the line handlers.
                            pastedLine.MouseDown += new MouseButtonEventHandler(LineComment_MouseDown);
                            ContextMenu cmLine = new ContextMenu();
                            pastedLine.ContextMenu = cmLine;
                            MenuItem miLineColor = new MenuItem();
                            miLineColor.Header = "ChangeColor";
                            miLineColor.Click += new RoutedEventHandler(LineChangeColor_Click);
                            MenuItem miLineStyle = new MenuItem();
                            miLineStyle.Header = "ChangeStyle";
                            miLineStyle.Click += new RoutedEventHandler(LineChangeStyle_Click);
                            cmLine.Items.Add(miLineColor);
                            cmLine.Items.Add(miLineStyle);
                            if (!toBeCopied.Contains(originalLine)) toBeCopied.Add(originalLine);
                        }
                        else if (ElementSelList[i].ToString().Contains("Rectangle"))
                        {
                            // Rectangle comments are named with the RectangleComment prefix and
                            // rectIndex.
                            System.Windows.Shapes.Rectangle originalRect = ElementSelList[i] as System.Windows.Shapes.Rectangle;
                            System.Windows.Shapes.Rectangle pastedRect = new System.Windows.Shapes.Rectangle();
                            rectIndex = rectIndex + 1;
                            pastedRect.Name = "RectangleComment" + rectIndex;
                            System.Windows.Controls.Panel.SetZIndex(pastedRect, _zindex++);
                            partsListToPaste.Add(pastedRect);
                            if (Canvas.GetLeft(originalRect) < pasteCopiedLeft)
                                pasteCopiedLeft = Canvas.GetLeft(originalRect);
                            if (Canvas.GetTop(originalRect) < pasteCopiedTop)
                                pasteCopiedTop = Canvas.GetTop(originalRect);
                            // Size and stroke are copied property by property.
                            pastedRect.Width = originalRect.Width;
                            pastedRect.Height = originalRect.Height;
                            pastedRect.StrokeThickness = originalRect.StrokeThickness;
                            pastedRect.Stroke = originalRect.Stroke;
                            pastedRect.StrokeDashArray = originalRect.StrokeDashArray;
                            pastedRect.StrokeEndLineCap = originalRect.StrokeEndLineCap;
                            // The new rectangle gets its own MouseDown handler and a ContextMenu
                            // wired to the rectangle colour and style handlers.
                            pastedRect.MouseDown += new MouseButtonEventHandler(RectangleComment_MouseDown);
                            ContextMenu cmLine = new ContextMenu();
                            pastedRect.ContextMenu = cmLine;
                            MenuItem miLineColor = new MenuItem();
                            miLineColor.Header = "ChangeColor";
                            miLineColor.Click += new RoutedEventHandler(RectangleChangeColor_Click);
                            MenuItem miLineStyle = new MenuItem();
                            miLineStyle.Header = "ChangeStyle";
                            miLineStyle.Click += new RoutedEventHandler(RectangleChangeStyle_Click);
                            cmLine.Items.Add(miLineColor);
                            cmLine.Items.Add(miLineStyle);
                            if (!toBeCopied.Contains(originalRect)) toBeCopied.Add(originalRect);
                        }
                    }
                    // A command is built only if at least one element was recognized; a selection
                    // of other kinds produces none.
                    if (partsListToPaste.Count != 0)
                    {
                        // CopyAndPaste receives the originals, the copies, the canvas, the
                        // selection's top-left corner and the click position. Executing it through
                        // undoredoservice makes the whole paste a single undoable step.
                        CopyAndPaste copyandpaste = new CopyAndPaste(toBeCopied, partsListToPaste, focusDesignCanvas, pasteCopiedLeft, pasteCopiedTop, mousePosition.X, mousePosition.Y);
                        selectedTabItem.undoredoservice.Execute(copyandpaste);
                        updateCanUndoRedostatus();
                    }
                }
            }
        }
    }
}
