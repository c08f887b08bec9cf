using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using Microsoft.Win32;

namespace PellaRen
{
    public partial class SystemTab : TabItem
    {
        //zoom
        public void ZoomOutButton_Click(Object sender, RoutedEventArgs e)
        {
            // Zooming out is refused once zoom is below 0.4, so each click divides by 1.1 only
            // while zoom stays near or above roughly 0.36; this lower bound matches the fit loop's
            // floor of 0.4.
            if (zoom >= 0.4)
            {
                //record the center as a point percentage offset of the whole panel
                systemCanvasScrollViewer.ScrollToHorizontalOffset((systemCanvasScrollViewer.HorizontalOffset) / zoom);
                // Both offsets are divided by the old zoom before the scale changes, so they are
                // read in unscaled canvas units at the moment zoom is still the previous value;
                // moving this after the zoom update would divide by the new zoom instead.
                systemCanvasScrollViewer.ScrollToVerticalOffset((systemCanvasScrollViewer.VerticalOffset) / zoom);

                //zoom out
                zoom = zoom / 1.1;
                // A new ScaleTransform is built each time and assigned as LayoutTransform, so the
                // ScrollViewer re-measures the canvas and its scroll extents follow the new scale.
                ScaleTransform myScaleTransform = new ScaleTransform();
                myScaleTransform.ScaleX = zoom;
                myScaleTransform.ScaleY = zoom;
                this.systemCanvas.LayoutTransform = myScaleTransform;

                // Prints the zoom as a rounded percentage, for example zoom 1.0 / 1.1 gives about
                // 0.909 and prints "Zoom = %91".
                MainWindow.debugWrite("Zoom = %" + Math.Round(zoom * 100).ToString() + "\r\n");
            }
        }

        /// <summary>
        /// Computes a bounding box over every canvas child, then starts from a fixed zoom and steps
        /// down by 1.1 until the box fits the viewport or the 0.4 floor is reached, and finally
        /// centres the box. Every child is cast to BaseUIElement, so the canvas must hold only such
        /// elements.
        /// </summary>
        public void ZoomFitButton_Click(Object sender, RoutedEventArgs e)
        {
            //find the topmost value
            Double topmostPixel = -1, leftmostPixel = -1, rightmostPixel = -1, bottommostPixel = -1;

            //loop through all children and compare their values
            foreach (BaseUIElement myUIElement in systemCanvas.Children)
            {
                // -1 marks an edge not yet set, so the first child always seeds it; a real
                // coordinate of exactly -1 would also be treated as unset.
                if ((leftmostPixel == -1) || (Canvas.GetLeft(myUIElement as System.Windows.UIElement) < leftmostPixel))
                    leftmostPixel = Canvas.GetLeft(myUIElement as System.Windows.UIElement);
                if ((topmostPixel == -1) || (Canvas.GetTop(myUIElement as System.Windows.UIElement) < topmostPixel))
                    topmostPixel = Canvas.GetTop(myUIElement as System.Windows.UIElement);

                // Right and bottom edges depend on the element kind, because each kind keeps its
                // size in a different place (part size, line ends, rectangle size, label actual
                // size, wire points).
                if (myUIElement.Type == GeneralType.BasePart)
                {
                    BasePart myBasePart = myUIElement as BasePart;
                    if ((rightmostPixel == -1) || (Canvas.GetLeft(myBasePart) + myBasePart.Width > rightmostPixel))
                        rightmostPixel = Canvas.GetLeft(myBasePart) + myBasePart.Width;
                    if ((bottommostPixel == -1) || (Canvas.GetTop(myBasePart) + myBasePart.Height > bottommostPixel))
                    {
                        // Converter parts grow downward by 15 pixels per output terminal beyond
                        // their Height, so a converter with 3 outputs adds 45 pixels to its bottom
                        // edge.
                        if (myBasePart.SubType == SubType.Converter)
                            bottommostPixel = Canvas.GetTop(myBasePart) + myBasePart.Height + myBasePart.OutputTerminals.Children.Count * 15;
                        else
                            bottommostPixel = Canvas.GetTop(myBasePart) + myBasePart.Height;
                    }
                }
                // This is a separate if, not an else of the BasePart test, so the Wire branch
                // below is only reached for children that are not Symbols.
                if (myUIElement.Type == GeneralType.Symbol)
                {
                    Symbol mySymbol = myUIElement as Symbol;
                    if (mySymbol.SubType == SubType.Line)
                    {
                        // Line ends are relative to the symbol's Canvas.Left; the right edge
                        // becomes the larger of X1 and X2 whenever either exceeds the current
                        // edge.
                        if ((rightmostPixel == -1) || (Canvas.GetLeft(mySymbol) + mySymbol.Line.X1 > rightmostPixel) || (Canvas.GetLeft(mySymbol) + mySymbol.Line.X2 > rightmostPixel))
                        {
                            rightmostPixel = Canvas.GetLeft(mySymbol) + mySymbol.Line.X1;
                            if (mySymbol.Line.X2 > mySymbol.Line.X1)
                                rightmostPixel = Canvas.GetLeft(mySymbol) + mySymbol.Line.X2;
                        }
                        // Same rule as for X: the bottom edge takes the larger of Y1 and Y2 once
                        // either end passes the current edge.
                        if ((bottommostPixel == -1) || (Canvas.GetTop(mySymbol) + mySymbol.Line.Y1 > bottommostPixel) || (Canvas.GetTop(mySymbol) + mySymbol.Line.Y2 > bottommostPixel))
                        {
                            bottommostPixel = Canvas.GetTop(mySymbol) + mySymbol.Line.Y1;
                            if (mySymbol.Line.Y2 > mySymbol.Line.Y1)
                                bottommostPixel = Canvas.GetTop(mySymbol) + mySymbol.Line.Y2;
                        }
                    }
                    else if (mySymbol.SubType == SubType.Rectangle)
                    {
                        if ((rightmostPixel == -1) || (Canvas.GetLeft(mySymbol) + mySymbol.Rectangle.Width > rightmostPixel))
                            rightmostPixel = Canvas.GetLeft(mySymbol) + mySymbol.Rectangle.Width;
                        if ((bottommostPixel == -1) || (Canvas.GetTop(mySymbol) + mySymbol.Rectangle.Height > bottommostPixel))
                            bottommostPixel = Canvas.GetTop(mySymbol) + mySymbol.Rectangle.Height;
                    }
                    else if ((mySymbol.SubType == SubType.Label) || (mySymbol.SubType == SubType.SummaryReport))
                    {
                        // ActualWidth and ActualHeight are 0 until the label has been laid out, so
                        // an unrendered label adds only its top-left corner to the box.
                        if ((rightmostPixel == -1) || (Canvas.GetLeft(mySymbol) + mySymbol.Label.ActualWidth > rightmostPixel))
                            rightmostPixel = Canvas.GetLeft(mySymbol) + mySymbol.Label.ActualWidth;
                        if ((bottommostPixel == -1) || (Canvas.GetTop(mySymbol) + mySymbol.Label.ActualHeight > bottommostPixel))
                            bottommostPixel = Canvas.GetTop(mySymbol) + mySymbol.Label.ActualHeight;
                    }
                }
                else if (myUIElement.Type == GeneralType.Wire)
                {
                    Wire myWire = myUIElement as Wire;
                    // Wire points are taken as absolute canvas positions, unlike Symbol lines, so
                    // they update all four edges directly without adding Canvas.Left or
                    // Canvas.Top.
                    foreach (Point myPoint in myWire.Polyline.Points)
                    {
                        if ((leftmostPixel == -1) || (myPoint.X < leftmostPixel))
                            leftmostPixel = myPoint.X;
                        if ((rightmostPixel == -1) || (myPoint.X > rightmostPixel))
                            rightmostPixel = myPoint.X;
                        if ((topmostPixel == -1) || (myPoint.Y < topmostPixel))
                            topmostPixel = myPoint.Y;
                        if ((bottommostPixel == -1) || (myPoint.Y > bottommostPixel))
                            bottommostPixel = myPoint.Y;
                    }
                }
            }

            //add 20 pixels of buffer room if the system is small enough
            if (leftmostPixel >= 20)
                leftmostPixel -= 20;
            // The 20-pixel margin is added only where it keeps the edge inside 0 to 2600, for
            // example a top edge of 15 keeps 15, while a top edge of 35 becomes 15.
            if (topmostPixel >= 20)
                topmostPixel -= 20;
            // The 2580 limit leaves room for the +20 margin to stay at or below 2600 on the right
            // and bottom.
            if (rightmostPixel <= 2580)
                rightmostPixel += 20;
            if (bottommostPixel <= 2580)
                bottommostPixel += 20;

            //zoom out as much as we need
            zoom = 1.1 * 1.1 * 1.1 * 1.1 * 1.1 * 1.1;
            // The search starts at 1.1 to the sixth power, about 1.77, so fitting a small system
            // can zoom in, not only out.
            ScaleTransform myScaleTransform = new ScaleTransform();
            myScaleTransform.ScaleX = zoom;
            myScaleTransform.ScaleY = zoom;
            this.systemCanvas.LayoutTransform = myScaleTransform;

            //center the top left most upon the viewport
            systemCanvasScrollViewer.ScrollToHorizontalOffset(leftmostPixel * zoom);
            // The box's top-left corner is scrolled to the viewport's top-left at the current
            // zoom, so the loop only has to check whether the right and bottom edges fit.
            systemCanvasScrollViewer.ScrollToVerticalOffset(topmostPixel * zoom);

            /*zoom out until it all fits within the viewport.
             no need to scroll since the top left most will always be contained within the viewport*/
            while (((leftmostPixel + systemCanvasScrollViewer.ViewportWidth / zoom < rightmostPixel) ||
                    (topmostPixel + systemCanvasScrollViewer.ViewportHeight / zoom < bottommostPixel)) &&
                    (zoom / 1.1 > 0.4))
            {
                // Each pass divides zoom by 1.1 once and re-tests; the loop stops before zoom
                // would drop to 0.4 or below, so a large system may still overflow the viewport.
                zoom = zoom / 1.1; //zoom out only once
                myScaleTransform.ScaleX = zoom;
                myScaleTransform.ScaleY = zoom;
                this.systemCanvas.LayoutTransform = myScaleTransform;

                // The scroll is reset after each scale change because the same canvas offset maps
                // to a different scrolled offset at the new zoom.
                systemCanvasScrollViewer.ScrollToHorizontalOffset(leftmostPixel * zoom);
                systemCanvasScrollViewer.ScrollToVerticalOffset(topmostPixel * zoom);
            }

            //center unless it is already fit
            double horizontalOffset = zoom / 2 * (leftmostPixel + rightmostPixel) - systemCanvasScrollViewer.ViewportWidth / 2;
            // Offset that puts the box centre at the viewport centre: zoom times the box midpoint,
            // minus half the viewport. For example, zoom 1, box 100 to 500 and viewport 300 give
            // 300 - 150 = 150.
            double verticalOffset = zoom / 2 * (topmostPixel + bottommostPixel) - systemCanvasScrollViewer.ViewportHeight / 2;
            // The centred offset is used only when it is no further right than the box's left
            // edge, so centring never pushes the left edge out of view. A negative value is
            // clamped to 0.
            if (horizontalOffset >= 0 && horizontalOffset < leftmostPixel * zoom)
                systemCanvasScrollViewer.ScrollToHorizontalOffset(horizontalOffset);
            else if (horizontalOffset < 0)
                systemCanvasScrollViewer.ScrollToHorizontalOffset(0);

            // The vertical offset follows the same rule as the horizontal one.
            if (verticalOffset >= 0 && verticalOffset < topmostPixel * zoom)
                systemCanvasScrollViewer.ScrollToVerticalOffset(verticalOffset);
            else if (verticalOffset < 0)
                systemCanvasScrollViewer.ScrollToVerticalOffset(0);
        }

        //wire creation
        public void TerminalClick(Object sender, RoutedEventArgs e)
        {
            // Focus and clearing a pending mouse-left-down come first, so the terminal click is
            // not also treated as the start of a drag or selection.
            Focus();
            ClearMouseLeftDown();

            mainWindow.WireMode();

            //where the terminal connects
            Terminal mySelectedTerminal = e.OriginalSource as Terminal;
            // A terminal whose part cannot be found leaves position at (0,0). The start branch
            // then discards the wire, and the end branch adds no point.
            BasePart basePart = FindPartByID(mySelectedTerminal.basePartID) as BasePart;
            Point position = new Point();
            if (basePart != null)
                position = new Point(Canvas.GetLeft(basePart) + basePart.TerminalLocation(mySelectedTerminal).X, Canvas.GetTop(basePart) + basePart.TerminalLocation(mySelectedTerminal).Y);

            // An empty wireToDraw means this click starts a new wire; a wire that already has
            // points means this click ends it.
            if ((wireToDraw.StartTerminal == null) && (wireToDraw.Polyline.Points.Count == 0))
            {
                //prevents visibility in the Canvas until two points are chosen
                if (!systemCanvas.Children.Contains(wireToDraw))
                    systemCanvas.Children.Add(wireToDraw);
                wireToDraw.Polyline.Stroke = Brushes.Blue;
                wireToDraw.StartTerminal = mySelectedTerminal;
                // The new wire inherits the net of any wire already on this terminal, so drawing
                // from a connected terminal extends that net rather than starting a new one.
                wireToDraw.StartWires = GetWiresConnectedToTerminal(mySelectedTerminal);
                if (wireToDraw.StartWires.Count > 0)
                    wireToDraw.Net = wireToDraw.StartWires[0].Net;
                if (basePart != null)
                    wireToDraw.Polyline.Points.Add(position);
                else
                {
                    // The unfinished wire is discarded and replaced with a fresh one when the
                    // terminal's part is missing.
                    systemCanvas.Children.Remove(wireToDraw);
                    wireToDraw = new Wire();
                    // ID -2 marks the placeholder wire, which is not registered as a real part.
                    wireToDraw.ID = -2; //just to prevent UpdateWireList error
                }
            }
            else if (wireToDraw.Polyline.Points.Count > 0)
            {
                // Clicking the start terminal again is ignored, so a wire cannot begin and end on
                // the same terminal.
                if (wireToDraw.StartTerminal != mySelectedTerminal)
                {
                    //find if we are connecting two terminals on the same partID
                    bool wireIsValid = true;
                    // net stays 0 unless the end terminal belongs to a different net; a nonzero
                    // value is handed to AddWire as the second net the new wire touches.
                    List<Wire> wiresConnectedToTerminal = GetWiresConnectedToTerminal(mySelectedTerminal);
                    int net = 0;
                    // Two terminals of the same part are only rejected when their terminal types
                    // differ; same-type terminals on one part may still be joined.
                    if (wireToDraw.StartTerminal != null)
                        if (wireToDraw.StartTerminal.basePartID == mySelectedTerminal.basePartID && wireToDraw.StartTerminal.terminalType != mySelectedTerminal.terminalType)
                            wireIsValid = false;

                    // When both ends already lie on the same net, the wire would only loop within
                    // that net, so it is rejected.
                    if (wireToDraw.StartWires.Count > 0 && wiresConnectedToTerminal.Count > 0)
                    {
                        if (wireToDraw.StartWires[0].Net == wiresConnectedToTerminal[0].Net)
                            wireIsValid = false;
                        else
                            net = wiresConnectedToTerminal[0].Net; //set the net as the terminal net that already exists
                    }

                    if (wireIsValid)
                    {
                        // complete the connections
                        wireToDraw.EndTerminal = mySelectedTerminal;
                        // EndWires is the list returned by GetWiresConnectedToTerminal for this
                        // terminal.
                        wireToDraw.EndWires = wiresConnectedToTerminal;

                        //for transient voltage calculations, need to set a node number
                        if (wireToDraw.Net == 0)
                            if (wireToDraw.EndWires.Count > 0) //if connecting wire into net
                                wireToDraw.Net = wireToDraw.EndWires[0].Net;
                            else //if start of net
                            {
                                // A wire that touches no existing net takes a fresh number from
                                // PartIDIndex, so net numbers and part IDs share one counter and
                                // never collide.
                                PartIDIndex++;
                                wireToDraw.Net = PartIDIndex;
                            }

                        //end wire
                        if (basePart != null && wireToDraw.Polyline.Points.Count > 0)
                        {
                            //delete some points if they are in the same direction as position
                            if (wireToDraw.Polyline.Points.Count > 1)
                            {
                                // If the last segment already runs toward position along the same
                                // axis, its end point is dropped so the final point extends it
                                // instead of leaving a collinear bend.
                                if ((wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].X == position.X && wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].X == wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 2].X) ||
                                    (wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].Y == position.Y && wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].Y == wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 2].Y))
                                    wireToDraw.Polyline.Points.RemoveAt(wireToDraw.Polyline.Points.Count - 1);
                            }

                            //remove last point and point a horizontla or vertical line to position
                            if (wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].X != position.X &&
                                wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].Y != position.Y)
                            {
                                //one point: make an elbow at (x1,y2)
                                if (wireToDraw.Polyline.Points.Count == 1)
                                    wireToDraw.AddPoint(new Point(wireToDraw.Polyline.Points[0].X, position.Y));
                                //two or more points
                                else if (wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].X == wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 2].X)
                                    wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1] = new Point(wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].X, position.Y);
                                else
                                    wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1] = new Point(position.X, wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].Y);
                            }

                            // Up to here the wire is right-angled: a single point gets an elbow at
                            // (first X, target Y), and a longer wire has its last point moved
                            // along its current axis so the final segment to position is straight.
                            wireToDraw.AddPoint(position);

                            if (systemCanvas.Children.Contains(wireToDraw))
                                systemCanvas.Children.Remove(wireToDraw);
                            // PartIDIndex is incremented before the wire is built, so the
                            // committed wire and AddWire share the same new ID.
                            PartIDIndex++;
                            // The finished wire is copied into a new Wire with that ID, and
                            // wireToDraw is reset. The preview objects come off the canvas, and
                            // AddWire puts the real wire on it.
                            Wire nextWire = new Wire(PartIDIndex, wireToDraw);
                            wireToDraw = new Wire();
                            if (systemCanvas.Children.Contains(currentWire))
                                systemCanvas.Children.Remove(currentWire);

                            //execute the command
                            AddWire myAddWire = new AddWire(this, nextWire, PartIDIndex, net, splitWireIndex, -1);
                            // The wire is added through the undo stack, so undo and redo can
                            // remove and restore it along with any split of the wire it started
                            // from.
                            undoRedoStack.Execute(myAddWire);
                            UpdateUndoRedoButtons();
                            // splitWireIndex is reset so a later terminal-to-terminal wire does
                            // not split a wire again.
                            splitWireIndex = -1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In wire mode, a click on an existing wire either starts or ends the wire being drawn at
        /// that spot. The click point snaps to a 5-pixel grid and is matched against the wire's
        /// segments; clicking a free end reuses that end's connections.
        /// </summary>
        public void WireClick(Object sender, RoutedEventArgs e)
        {
            ClearMouseLeftDown();

            bool startWireFlag = false;
            bool endWireFlag = false;
            Wire mySelectedWire = e.OriginalSource as Wire;
            // Outside wire mode the click only leads to the debug trace below.
            if (MainWindow.mode == Mode.Wire)
            {
                Focus();
                mainWindow.WireMode();

                //the node clicked
                Point position = new Point(Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5);

                /* check which line (if any) was selected. We are basically creating a new node in a wire since we know we're not starting or ending it here
                 if no line was clicked, then none of these will be activated.
                 if one of the lines is selected from above, then:
                 -A wire added is going to be added going from the selected node to the one clicked.
                 -We set the splitwireindex so RemoveWire can know which node to get rid of
                 -The point is Copied so the pointer is not referencing the same object. Otherwise Undo and Redo will be messed up, as wires were being changed when nodes were added
                 -after we use it, set everything to null otherwise things are added twice to the canvas
                 -the node highlights are shown*/
                int splitWireIndex = -1;
                //first see if we clicked on a node by comparing each node with the position of the mouse
                for (int i = 0; i < mySelectedWire.Polyline.Points.Count - 1; i++)
                    if (mySelectedWire.Polyline.Points[i].X == mySelectedWire.Polyline.Points[i + 1].X) //vertical
                    {
                        // A vertical segment counts only when the snapped X equals the segment's X
                        // exactly and Y lies between its ends, in either order.
                        if (position.X == mySelectedWire.Polyline.Points[i].X && //vertical wire will only count if the mouse is within 10 pixels like the starting or ending points
                            (position.Y <= mySelectedWire.Polyline.Points[i].Y && position.Y >= mySelectedWire.Polyline.Points[i + 1].Y ||
                            position.Y <= mySelectedWire.Polyline.Points[i + 1].Y && position.Y >= mySelectedWire.Polyline.Points[i].Y))
                        {
                            // splitWireIndex holds the index of the segment's first point. It
                            // moves to i + 1 when the click snaps to the second point.
                            splitWireIndex = i;
                            //the wire collision check/fix is: If the mouse position is within the endpoint of the line (from the  nodes), then the position to the line
                            if (Math.Abs(position.Y - mySelectedWire.Polyline.Points[i].Y) <= 10)
                                position = mySelectedWire.Polyline.Points[i];
                            else if (Math.Abs(position.Y - mySelectedWire.Polyline.Points[i + 1].Y) <= 10)
                            {
                                position = mySelectedWire.Polyline.Points[i + 1];
                                splitWireIndex = i + 1;
                            }

                            // Only the first segment that matches is used.
                            break;
                        }
                    }
                    else if (mySelectedWire.Polyline.Points[i].Y == mySelectedWire.Polyline.Points[i + 1].Y && //horizontal
                        position.Y == mySelectedWire.Polyline.Points[i].Y && //horizontal wire will only count if the mouse is within 10 pixels like the starting or ending points
                        (position.X <= mySelectedWire.Polyline.Points[i].X && position.X >= mySelectedWire.Polyline.Points[i + 1].X ||
                        position.X <= mySelectedWire.Polyline.Points[i + 1].X && position.X >= mySelectedWire.Polyline.Points[i].X))
                    {
                        // splitWireIndex follows the same rule for a horizontal segment.
                        splitWireIndex = i;
                        //the wire collision check/fix is: If the mouse position is within the endpoint of the line (from the  nodes), then the position to the line
                        if (Math.Abs(position.X - mySelectedWire.Polyline.Points[i].X) <= 10)
                            position = mySelectedWire.Polyline.Points[i];
                        else if (Math.Abs(position.X - mySelectedWire.Polyline.Points[i + 1].X) <= 10)
                        {
                            position = mySelectedWire.Polyline.Points[i + 1];
                            splitWireIndex = i + 1;
                        }

                        // Only the first matching segment is used.
                        break;
                    }
               

                //if the first point is clicked, draw the wire from the known startWires and startTerminal
                if (position == mySelectedWire.Polyline.Points[0])
                {
                    // A click on the wire's first point is an endpoint, not a split. If that end
                    // has a terminal, the click is handed to it so that terminal's connections are
                    // used.
                    splitWireIndex = -1;
                    //if there's a start terminal, then call its click but if there's no click, we're going to need to add this wire to the starting list
                    if (mySelectedWire.StartTerminal != null)
                        mySelectedWire.StartTerminal.Terminal_Click(new Object(), new RoutedEventArgs());
                    else
                        startWireFlag = true;
                }
                //opposite end
                else if (position == mySelectedWire.Polyline.Points[mySelectedWire.Polyline.Points.Count - 1])
                {
                    // The last point follows the same rule as the first.
                    splitWireIndex = -1;
                    if (mySelectedWire.EndTerminal != null)
                        mySelectedWire.EndTerminal.Terminal_Click(new Object(), new RoutedEventArgs());
                    else
                        endWireFlag = true;
                }


                //if a node is clicked or if a starting or ending node that is not connected to a terminal is clicked:
                //add it to the wireToDraw (if it's alreadya a point, it will automatically connect), and reset the positions
                if (splitWireIndex != -1 || startWireFlag || endWireFlag)
                {
                    // The click starts a new wire from this point, and it takes the stroke and net
                    // of the wire that was clicked.
                    if ((wireToDraw.StartTerminal == null) && (wireToDraw.Polyline.Points.Count == 0))
                    {
                        //prevents visibility in the Canvas until three points are chosen
                        if (!systemCanvas.Children.Contains(wireToDraw))
                            systemCanvas.Children.Add(wireToDraw);
                        // The new wire copies the clicked wire's stroke colour, not the blue used
                        // when starting from a terminal.
                        wireToDraw.Polyline.Stroke = mySelectedWire.Polyline.Stroke;

                        // StartWires is a new list, so adding to it does not change the clicked
                        // wire's own StartWires or EndWires.
                        wireToDraw.StartWires = new List<Wire>();

                        //we don't know so we have to go in one direction, either the starting point or the ending to get any terminals
                        if (startWireFlag)
                            foreach (Wire myWire in mySelectedWire.StartWires)
                            {
                                // myWire2 is the same Wire reference as myWire; only the list is
                                // separate.
                                Wire myWire2 = myWire;
                                wireToDraw.StartWires.Add(myWire2);
                            }
                        else if (endWireFlag)
                            foreach (Wire myWire in mySelectedWire.EndWires)
                            {
                                // This copies the wire references from EndWires into the new list.
                                Wire myWire2 = myWire;
                                wireToDraw.StartWires.Add(myWire2);
                            }
                        
                        //add the selected wire
                        wireToDraw.StartWires.Add(mySelectedWire);

                        //set the Net of the new wire
                        wireToDraw.Net = mySelectedWire.Net;

                        //add the first point, which is the location where we clicked
                        wireToDraw.Polyline.Points.Add(position);

                        //set the splitWireIndex to remove later from selectedWire and add to wireToDraw
                        this.splitWireIndex = splitWireIndex;

                        //set the current wire, which represents the next line for drawing the wire, to be a single point (nonvisible at mouse location)
                        currentWire.Line.X1 = position.X;
                        // currentWire starts as a zero-length line at the click point, so no
                        // preview segment shows until the mouse moves.
                        currentWire.Line.Y1 = position.Y;
                        currentWire.Line.X2 = position.X;
                        currentWire.Line.Y2 = position.Y;
                    }
                    else if (wireToDraw.Polyline.Points.Count > 0)
                    {
                        // A wire ending on its own net is ignored, matching the same-net rejection
                        // for terminals.
                        if (wireToDraw.Net != mySelectedWire.Net)
                        {
                            //set the EndWires of wireToDraw
                            int net = 0;
                            // If the wire in progress has no net yet it takes this one, and net
                            // stays 0. Otherwise net carries the second net to AddWire.
                            if (wireToDraw.Net == 0)
                            {
                                //for transient voltage calculations, need to set a node number, set that here
                                wireToDraw.Net = mySelectedWire.Net;
                            }
                            else
                                net = mySelectedWire.Net;
                            
                            // The end connections are built the same way as the start ones: the
                            // wires at the clicked free end, plus the clicked wire itself.
                            wireToDraw.EndWires = new List<Wire>();
                            if (startWireFlag)
                                foreach (Wire myWire in mySelectedWire.StartWires)
                                {
                                    // myWire2 is the same Wire reference as myWire; only the list
                                    // is separate.
                                    Wire myWire2 = myWire;
                                    wireToDraw.EndWires.Add(myWire2);
                                }
                            else if (endWireFlag)
                                foreach (Wire myWire in mySelectedWire.EndWires)
                                {
                                    // This copies the wire references from EndWires into the new
                                    // list.
                                    Wire myWire2 = myWire;
                                    wireToDraw.EndWires.Add(myWire2);
                                }

                            // The clicked wire itself is always part of the end connections,
                            // whether the click landed on a free end or a segment.
                            wireToDraw.EndWires.Add(mySelectedWire);


                            //end wire
                            //delete some points if it is extending the wire in a straight direction
                            if (wireToDraw.Polyline.Points.Count > 1)
                            {
                                // This uses the same collinear trimming as the terminal case.
                                if ((wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].X == position.X && wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].X == wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 2].X) ||
                                    (wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].Y == position.Y && wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].Y == wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 2].Y))
                                    wireToDraw.Polyline.Points.RemoveAt(wireToDraw.Polyline.Points.Count - 1);
                            }

                            //remove last point and point a horizontla or vertical line to position
                            if (wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].X != position.X &&
                                wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].Y != position.Y)
                            {
                                //one point: make an elbow at (x1,y2)
                                if (wireToDraw.Polyline.Points.Count == 1)
                                    wireToDraw.AddPoint(new Point(wireToDraw.Polyline.Points[0].X, position.Y));
                                //two or more points
                                else if (wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].X == wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 2].X)
                                    wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1] = new Point(wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].X, position.Y);
                                else
                                    wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1] = new Point(position.X, wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].Y);
                            }

                            // The final point is added after the path has been made right-angled.
                            wireToDraw.AddPoint(position);

                            // The preview is removed and a new Wire is created with the next ID,
                            // the same way as at a terminal.
                            if (systemCanvas.Children.Contains(wireToDraw))
                                systemCanvas.Children.Remove(wireToDraw);
                            // PartIDIndex is incremented before building the wire so the wire and
                            // AddWire share the new ID.
                            PartIDIndex++;
                            // The finished wire is copied into a new Wire with that ID.
                            Wire nextWire = new Wire(PartIDIndex, wireToDraw);
                            // wireToDraw is reset so the next click starts a new wire.
                            wireToDraw = new Wire();
                            // The preview line is removed from the canvas.
                            if (systemCanvas.Children.Contains(currentWire))
                                systemCanvas.Children.Remove(currentWire);

                            //execute the command
                            AddWire myAddWire = new AddWire(this, nextWire, PartIDIndex, net, this.splitWireIndex, splitWireIndex);
                            // Two split indices are passed: the field holds the split at the start
                            // of the wire, and the local holds the split at this end.
                            undoRedoStack.Execute(myAddWire);
                            // The undo and redo buttons are refreshed after the command runs.
                            UpdateUndoRedoButtons();
                            // The start split is reset so it does not carry into the next wire.
                            this.splitWireIndex = -1;
                        }
                    }
                }
            }

            // The trace lists every wire on the clicked wire's net, with the terminals and wires
            // at each end.
            if (MainWindow.debugMode)
            {
                // Prints the net number of the wire that was clicked.
                MainWindow.debugWrite("Net: " + mySelectedWire.Net + "\r\n");
                // The loop walks every canvas child; every child must be a BaseUIElement.
                foreach (BaseUIElement myChild in systemCanvas.Children)
                {

                    // Only wires are traced.
                    if (myChild.Type == GeneralType.Wire)
                    {
                        // Only wires on the same net as the clicked wire are listed.
                        Wire myWire = myChild as Wire;
                        // The net comparison is against the clicked wire's net.
                        if (myWire.Net == mySelectedWire.Net)
                        {
                            // Each matching wire is listed by ID.
                            MainWindow.debugWrite("\tWire " + myWire.ID.ToString() + "\r\n");
                            // Shows the part attached at the start of the wire.
                            if (myWire.StartTerminal != null)
                            {
                                // The part is looked up by the terminal's basePartID.
                                BasePart basePart = FindPartByID(myWire.StartTerminal.basePartID) as BasePart;
                                // The part is printed by subtype and ID.
                                MainWindow.debugWrite("\t\tStarting Terminal: " + basePart.SubType + " " + basePart.ID.ToString() + "\r\n");
                            }
                            // Lists the wires connected at the start end.
                            MainWindow.debugWrite("\t\tStarting Wires\r\n");
                            // Each start wire is listed by ID.
                            foreach (Wire myWire2 in myWire.StartWires)
                            {
                                // One line per start wire.
                                MainWindow.debugWrite("\t\t\tWire " + myWire2.ID.ToString() + "\r\n");
                            }
                            // Shows the part attached at the end of the wire.
                            if (myWire.EndTerminal != null)
                            {
                                // The part is looked up by the terminal's basePartID.
                                BasePart basePart = FindPartByID(myWire.EndTerminal.basePartID) as BasePart;
                                // The part is printed by subtype and ID.
                                MainWindow.debugWrite("\t\tEnding Terminal: " + basePart.SubType + " " + basePart.ID.ToString() + "\r\n");
                            }
                            // Lists the wires connected at the end.
                            MainWindow.debugWrite("\t\tEnding Wires\r\n");
                            // Each end wire is listed by ID.
                            foreach (Wire myWire2 in myWire.EndWires)
                            {
                                // One line per end wire.
                                MainWindow.debugWrite("\t\t\tWire " + myWire2.ID.ToString() + "\r\n");
                            }
                        }
                    }
                }
            }
            
        }

        public void WireAdjust(Object sender, RoutedEventArgs e)
        {

        }

        public void WireDelete(Object sender, RoutedEventArgs e)
        {
            // Deletion happens only in Delete mode. The command gets the selection together with
            // the wire updates that WireUpdate computes for it, so undo can restore both.
            if (MainWindow.mode == Mode.Delete)
            {
                // The selection list holds only the clicked element.
                List<BaseUIElement> selection = new List<BaseUIElement>();
                // e.Source is cast to BaseUIElement.
                selection.Add(e.Source as BaseUIElement);


                // WireUpdate(selection) is evaluated when the Delete command is built.
                Delete myDelete = new Delete(this, selection, WireUpdate(selection));
                // The delete runs through the undo stack.
                undoRedoStack.Execute(myDelete);
                // The undo and redo buttons are refreshed.
                UpdateUndoRedoButtons();
            }
        }

        public void WireMove(Object sender, RoutedEventArgs e)
        {
            // The move is recorded on the undo stack, after which the tool goes back to Select
            // mode.
            MoveWire myMoveWire = new MoveWire(e.Source as Wire);
            // The move runs through the undo stack.
            undoRedoStack.Execute(myMoveWire);
            // The undo and redo buttons are refreshed.
            UpdateUndoRedoButtons();

            // The canvas is redrawn after the move.
            systemCanvas.InvalidateVisual();
            // The tool returns to Select mode after one move.
            MainWindow.mode = Mode.Select;
        }

        //wire node and slide functions
        public bool CheckForSlidingWireNode(List<Wire> wiresToAdjust, Point oldPoint, Point newPoint)
        {
            //if all wires are moving horizontally or vertically right next to the Node
            if (oldPoint.X == newPoint.X)
            {
                // Returns true when the node moves along the axis its attached segment already
                // runs on, and the new spot falls strictly inside that segment. Each wire needs at
                // least two points.
                foreach (Wire myWire in wiresToAdjust)
                {
                    // sliderWire is the same reference as myWire.
                    Wire sliderWire = myWire;
                    // This case is for the wire's first point moving.
                    if (sliderWire.Polyline.Points[0] == oldPoint)
                    {
                        // Strict inequalities mean landing exactly on the segment's far end does
                        // not count as sliding.
                        if (sliderWire.Polyline.Points[0].X == sliderWire.Polyline.Points[1].X &&
                            ((sliderWire.Polyline.Points[0].Y < newPoint.Y && newPoint.Y < sliderWire.Polyline.Points[1].Y) ||
                             (sliderWire.Polyline.Points[1].Y < newPoint.Y && newPoint.Y < sliderWire.Polyline.Points[0].Y)))
                            return true;
                    }
                    else if (sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 1] == oldPoint)
                    {
                        // This is the wire-end case, so the orientation test reads the last
                        // segment.
                        if (sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 1].X == sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 2].X &&
                            ((sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 1].Y < newPoint.Y && newPoint.Y < sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 2].Y) ||
                             (sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 2].Y < newPoint.Y && newPoint.Y < sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 1].Y)))
                            return true;
                    }
                }
            }
            else if (oldPoint.Y == newPoint.Y)
            {
                // The Y case is the mirror of the X case.
                foreach (Wire myWire in wiresToAdjust)
                {
                    // sliderWire is the same reference as myWire.
                    Wire sliderWire = myWire;
                    // This case is for the wire's first point moving.
                    if (sliderWire.Polyline.Points[0] == oldPoint)
                    {
                        // The same strict range test is applied along X.
                        if (sliderWire.Polyline.Points[0].Y == sliderWire.Polyline.Points[1].Y &&
                            ((sliderWire.Polyline.Points[0].X < newPoint.X && newPoint.X < sliderWire.Polyline.Points[1].X) ||
                             (sliderWire.Polyline.Points[1].X < newPoint.X && newPoint.X < sliderWire.Polyline.Points[0].X)))
                            return true;
                    }
                    else if (sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 1] == oldPoint)
                    {
                        // As in the X case, the orientation test reads the last segment for the
                        // end point.
                        if (sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 1].Y == sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 2].Y &&
                            ((sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 1].X < newPoint.X && newPoint.X < sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 2].X) ||
                             (sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 2].X < newPoint.X && newPoint.X < sliderWire.Polyline.Points[sliderWire.Polyline.Points.Count - 1].X)))
                            return true;
                    }
                }
            }

            // Also false when the node moves diagonally, since neither coordinate matches.
            return false;
        }

        //move the wires that are touching that oldPoint to the newPoint and move the next points accordingly
        public void WireMoveNode(List<Wire> wiresToAdjust, Point oldPoint, Point newPoint)
        {
            // Moves any wire end found at oldPoint to newPoint. When the move is across the
            // attached segment, the neighbouring point moves too so the path stays right-angled. A
            // 2-point wire first gets an extra point so it keeps its far end.
            foreach (Wire myWire in wiresToAdjust)
            {
                // Only wire ends are moved; interior points equal to oldPoint are left alone.
                if (myWire.Polyline.Points[0] == oldPoint)
                {
                    //the point is changing in the same direction so you need to create a new segment on the wire
                    if (oldPoint.X == newPoint.X)
                    {
                        // A vertical move on a horizontal first segment: point 1 follows to
                        // newPoint.Y, keeping segment 0-1 vertical.
                        if (myWire.Polyline.Points[0].Y == myWire.Polyline.Points[1].Y) //the oldpoint-nextpoint segment is horizontal
                        {
                            // A 2-point wire duplicates its far end first, so moving point 1
                            // leaves the far end where it was.
                            if (myWire.Polyline.Points.Count == 2)
                                myWire.Polyline.Points.Add(new Point(myWire.Polyline.Points[1].X, myWire.Polyline.Points[1].Y));
                            // Point 1 takes newPoint.Y and keeps its X.
                            myWire.Polyline.Points[1] = new Point(myWire.Polyline.Points[1].X, newPoint.Y);
                        }
                    }
                    else if (oldPoint.Y == newPoint.Y)
                    {
                        // A horizontal move on a vertical first segment: point 1 follows to
                        // newPoint.X.
                        if (myWire.Polyline.Points[0].X == myWire.Polyline.Points[1].X) //the oldPoint-nextpoint segment is vertical
                        {
                            // A 2-point wire duplicates its far end first, for the same reason.
                            if (myWire.Polyline.Points.Count == 2)
                                myWire.Polyline.Points.Add(new Point(myWire.Polyline.Points[1].X, myWire.Polyline.Points[1].Y));
                            // Point 1 takes newPoint.X and keeps its Y.
                            myWire.Polyline.Points[1] = new Point(newPoint.X, myWire.Polyline.Points[1].Y);
                        }
                    }

                    // The end point is moved to newPoint.
                    myWire.Polyline.Points[0] = newPoint;
                }
                else if (myWire.Polyline.Points[myWire.Polyline.Points.Count - 1] == oldPoint)
                {
                    //the point is changing in the same direction so you need to create a new segment on the wire
                    if (oldPoint.X == newPoint.X)
                    {
                        // The last point follows the same rule as the first, applied to the
                        // second-to-last point.
                        if (myWire.Polyline.Points[myWire.Polyline.Points.Count - 1].Y == myWire.Polyline.Points[myWire.Polyline.Points.Count - 2].Y)
                        {
                            // A 2-point wire duplicates its far start first, so moving the
                            // second-to-last point leaves the far start where it was.
                            if (myWire.Polyline.Points.Count == 2)
                                myWire.Polyline.Points.Insert(0, new Point(myWire.Polyline.Points[0].X, myWire.Polyline.Points[0].Y));
                            // The second-to-last point takes newPoint.Y.
                            myWire.Polyline.Points[myWire.Polyline.Points.Count - 2] = new Point(myWire.Polyline.Points[myWire.Polyline.Points.Count - 2].X, newPoint.Y);
                        }
                    }
                    else if (oldPoint.Y == newPoint.Y)
                    {
                        // A horizontal move on a vertical last segment moves the second-to-last
                        // point to newPoint.X.
                        if (myWire.Polyline.Points[myWire.Polyline.Points.Count - 1].X == myWire.Polyline.Points[myWire.Polyline.Points.Count - 2].X)
                        {
                            // A 2-point wire duplicates its far start first, for the same reason.
                            if (myWire.Polyline.Points.Count == 2)
                                myWire.Polyline.Points.Insert(0, new Point(myWire.Polyline.Points[0].X, myWire.Polyline.Points[0].Y));
                            // The second-to-last point takes newPoint.X.
                            myWire.Polyline.Points[myWire.Polyline.Points.Count - 2] = new Point(newPoint.X, myWire.Polyline.Points[myWire.Polyline.Points.Count - 2].Y);
                        }
                    }

                    // The last point is moved to newPoint.
                    myWire.Polyline.Points[myWire.Polyline.Points.Count - 1] = newPoint;
                }
            }
        }
    }
}
