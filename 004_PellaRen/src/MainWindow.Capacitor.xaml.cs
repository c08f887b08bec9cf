/*
 * Handles mouse work on the schematic parts of the focused design canvas: placing capacitors,
 * finishing drags and resizes, deleting on click, changing colour, and two-click wiring from a
 * Dual's second output or a Capacitor's input terminal. Wiring is a small state machine driven by
 * the window cursor. Cross means no wire is in progress; the first terminal click records
 * FirstPartID, FirstPartNetID and startPoint, calls Routing and switches to Pen. The second click
 * turns the routed path in pathfigure and pathsegmentCollection into points, then adds a junction
 * on a wire, creates a net, extends one, or merges two. Shared window fields (Mode, wireIndex,
 * netIndex, capacitorIndex, _zindex, sketch, sketchline and the click lists) carry state between
 * calls and are reset after each finished or cancelled wire. Adding parts, adding junctions, drags
 * and deletes run through the current tab's undo/redo service, followed by
 * updateCanUndoRedostatus.
 */
#region using directives

using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Input;
using System.Resources;
using System.Printing;
using System.Windows.Markup;

#endregion

namespace PellaRen
{
    /*
     * This file contains all portions of the MainWindow class used
     * for manipulating the different tools.
    */


    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        // Dual Control Methods
        #region DualControl

        // When the second output terminal of the Dual control has been clicked
        public void DualControlOutput2_TerminalClick(object source, RoutedEventArgs args)
        {
            // Placeholder part. It is replaced by the routed event's original source when that is
            // a Dual, or by the sender when args is null, so code can call this handler directly
            // with a part as the source.
            Dual dual = new Dual();
            if (args != null)
            {
                // The original source is taken only when its ToString text contains "Dual".
                if (args.OriginalSource.ToString().Contains("Dual"))
                    dual = args.OriginalSource as Dual;
            }
            else
            {
                dual = source as Dual;
            }

            // All later lookups and child add/remove calls work on the canvas of the currently
            // focused design tab.
            DesignCanvas myDesignCanvas = FindFocusDesignCanvas(designTabs);
            // Refresh the other two terminal positions from the part's current canvas position,
            // since the part may have moved since they were last set. The input sits 101 px in
            // from the left edge, and output 1 sits 101 px in from the right edge at 35 px down.
            // For example, with left 200 and width 300, input x is 301 and output 1 x is 399.
            dual.InputTerminalCoord = new Point(Math.Round((Canvas.GetLeft(dual) + 1) + 100, 3), Math.Round(Canvas.GetTop(dual) + ((dual.Height - 50) / 2), 3));
            dual.OutputTerminalCoord1 = new Point(Math.Round((Canvas.GetLeft(dual) + dual.Width - 1) - 100, 3), Math.Round(Canvas.GetTop(dual) + 35, 3));
            // A Cross cursor means no wire is in progress, so this click starts a wire from output
            // terminal 2.
            if (this.Cursor == Cursors.Cross) //Useful for first click
            {
                //General for both Wires and Junctions.
                Mode = "Wiring";
                // Output 2 is 101 px in from the right edge and 85 px above the bottom. For
                // example, left 200, top 50, width 300 and height 200 give (399, 165), rounded to
                // 3 decimals like the other terminal coordinates.
                double x = (Canvas.GetLeft(dual) + dual.Width - 1) - 100;
                double y = (Canvas.GetTop(dual) + dual.Height) - 85;
                x = Math.Round(x, 3);
                y = Math.Round(y, 3);
                dual.OutputTerminalCoord2 = new Point(x, y);

                // The second click compares against FirstPartID and FirstPartNetID, and startPoint
                // marks where the route begins.
                FirstPartID = dual.ID;
              
                startPoint = new Point(x, y);
                Routing();
                FirstPartNetID = dual.OutputNetID2;
                // The Pen cursor marks a wire as in progress, so the next terminal click takes the
                // branch below.
                this.Cursor = Cursors.Pen;
            }

            else if (this.Cursor == Cursors.Pen)
            {
                //Check for redundancy (Check to see if you're clicking on the same part as the first time)
                redundancy = false;
                // Clicking the same part again, or a terminal already in the first part's net,
                // counts as redundant and cancels the wire instead of connecting it. For
                // FirstPartNetID, both null and the string "Null" mean the first part has no net.
                if ((dual.ID == FirstPartID) || ((FirstPartNetID != null) && (FirstPartNetID != "Null") && (FirstPartNetID == dual.OutputNetID2)))
                    redundancy = true;

                //Wire Operation 
                if (FirstPartID.Contains("Wire")) //If Wire is the first part clicked on
                {
                    // When the first click was on a wire, the new route ends in a junction on that
                    // wire's net rather than in a part-to-part connection.
                    WireControl firstwire = myDesignCanvas.findWireControlByID(FirstPartID); //Get the first wire
                    //Check already drawn wire
                    if (myDesignCanvas.Children.Contains(sketchline))
                    {
                        // This branch runs only while the sketch line is still on the canvas.
                        // Otherwise the click does nothing and the cursor stays Pen.
                        myDesignCanvas.Children.Remove(sketchline);
                        String pathstring = pathfigure.ToString();
                        List<Point> pointlist = new List<Point>();
                        Point temp = new Point();

                        // Snap the junction point onto the first wire. A SizeWE wire keeps its own
                        // X and takes the route's start Y; a SizeNS wire keeps its own Y and takes
                        // the route's start X.
                        if (firstwire.cursortype == Cursors.SizeWE){
                            temp = new Point(Math.Round(firstwire.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3)); 
                        }
                        else if (firstwire.cursortype == Cursors.SizeNS){
                            temp = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(firstwire.FPoint.Y, 3));
                        }

                        // Convert the routed path markup into points, passing the segment count
                        // and this terminal as the far end.
                        pointlist = DataPathToPoint(pathsegmentCollection.Count, pathstring, dual.OutputTerminalCoord2);
                        RoundingPointsFromPointlist(pointlist);
                        // This is set after the rounding step, so the snapped junction point
                        // replaces the route's first point exactly as computed above.
                        pointlist[0] = temp;

                        // The junction joins the net of the first wire, found by the wire's NetId.
                        NetConnection net = myDesignCanvas.findNetConnectionByID(firstwire.NetId); //Find the net that the first part belongs to
                        if (myDesignCanvas != null){
                            // AddJunction gets the points, the starting wire index, both IDs and
                            // the junction point. Running it through the tab's undo service makes
                            // the junction undoable.
                            AddJunction addjunction = new AddJunction(myDesignCanvas, net, pointlist, wireIndex, FirstPartID, dual.ID, temp);
                            CloseableTabItem currentTab = designTabs.SelectedItem as CloseableTabItem;
                            currentTab.undoredoservice.Execute(addjunction);
                            updateCanUndoRedostatus();
                        }
                      
                        // Here wireIndex advances by pointlist.Count; for example, 4 points move
                        // it from 10 to 14. The part-to-part branches below advance it by Count -
                        // 1.
                        wireIndex = wireIndex + pointlist.Count - 1 + 1;
                        if (myDesignCanvas.Children.Contains(sketch)) //Remove sketch if there is any
                            myDesignCanvas.Children.Remove(sketch);

                        // Clear the click state so the next terminal click starts a fresh wire.
                        // The cursor returns to Cross, which keeps the wiring tool active.
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";

                        this.Cursor = Cursors.Cross;
                    }

                    //END of Wire Operation
                }
                
                //For Operations included Connect, Merge and Branch;
                else
                {
                    // Four cases follow, chosen by which ends already have a net: neither (new
                    // net), only the first part, only this terminal, or both in different nets
                    // (merge).
                    if ((!redundancy)) // Connections between two different parts or branch
                    {
                        double x = (Canvas.GetLeft(dual) + dual.Width - 1) - 100;
                        double y = (Canvas.GetTop(dual) + dual.Height) - 85;
                        x = Math.Round(x, 3);
                        y = Math.Round(y, 3);

                        //Create a new net
                        if (((FirstPartNetID == null || FirstPartNetID == "Null") && (dual.OutputNetID2 == null)))
                        {
                            // Neither end belongs to a net, so a new NetConnection is built for
                            // this route.
                            dual.OutputTerminalCoord2 = new Point(x, y);
                            if (myDesignCanvas.Children.Contains(sketchline))
                                myDesignCanvas.Children.Remove(sketchline);

                            //Get routing points. Add endpoints.
                            String pathstring = pathfigure.ToString();
                            List<Point> pointlist = new List<Point>();
                            pointlist = DataPathToPoint(pathsegmentCollection.Count, pathstring, dual.OutputTerminalCoord2);
                            RoundingPointsFromPointlist(pointlist);

                            //Create a new NetConnection.
                            NetConnection netconnection = new NetConnection();
                            // netIndex is incremented before use, so when netIndex is 3 the new
                            // net is named NetConnection4.
                            netIndex = netIndex + 1;
                            netconnection.ID = "NetConnection" + netIndex;
                            netconnection.canvas = myDesignCanvas;
                            // createConnection receives the points, the starting wire index and
                            // both part IDs. wireIndex then advances by Count - 1; for example, 4
                            // points move it from 10 to 13.
                            createConnection(myDesignCanvas, netconnection, pointlist, wireIndex, FirstPartID, dual.ID);
                            wireIndex += pointlist.Count - 1;

                            if (myDesignCanvas.Children.Contains(sketch))
                                myDesignCanvas.Children.Remove(sketch);

                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            this.Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";

                        }


                        //------------------------------------------

                        else if ((FirstPartNetID != null && FirstPartNetID != "Null") && (dual.OutputNetID2 == null))
                        {
                            // The first part's net exists and this terminal has none, so the route
                            // is added to the first part's net.
                            dual.OutputTerminalCoord2 = new Point(x, y);
                            if (myDesignCanvas.Children.Contains(sketchline))
                            {
                                {
                                    myDesignCanvas.Children.Remove(sketchline);
                                }
                            }

                            String pathstring = pathfigure.ToString();
                            List<Point> pointlist = new List<Point>();
                            pointlist = DataPathToPoint(pathsegmentCollection.Count, pathstring, dual.OutputTerminalCoord2);
                            RoundingPointsFromPointlist(pointlist);

                            //access NetConnection to add a wire
                            NetConnection netconnection = new NetConnection();
                            // Find the net by scanning canvas children whose Name contains "Net".
                            // The first child with a matching ID wins; if none matches, the empty
                            // NetConnection created just above is used.
                            foreach (FrameworkElement element in myDesignCanvas.Children)
                            {
                                if (element.Name.Contains("Net"))
                                {
                                    NetConnection nettemp = element as NetConnection;
                                    if (nettemp.ID == FirstPartNetID)
                                    {
                                        netconnection = nettemp;
                                        break;
                                    }
                                }
                            }
                            addConnection(myDesignCanvas, netconnection, pointlist, wireIndex, FirstPartID, dual.ID);
                            wireIndex += pointlist.Count - 1;

                            if (myDesignCanvas.Children.Contains(sketch))
                                myDesignCanvas.Children.Remove(sketch);

                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            this.Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }

                        //--------------------------------------

                        else if ((dual.OutputNetID2 != null && dual.OutputNetID2 != "Null") && (FirstPartNetID == null || FirstPartNetID == "Null"))
                        {
                            // This terminal already has a net and the first part does not, so the
                            // route joins this terminal's net instead.
                            dual.OutputTerminalCoord2 = new Point(x, y);
                            if (myDesignCanvas.Children.Contains(sketchline))
                            {
                                {
                                    myDesignCanvas.Children.Remove(sketchline);
                                }
                            }

                            String pathstring = pathfigure.ToString();
                            List<Point> pointlist = new List<Point>();
                            pointlist = DataPathToPoint(pathsegmentCollection.Count, pathstring, dual.OutputTerminalCoord2);
                            RoundingPointsFromPointlist(pointlist);

                            //access NetConnection to add a wire
                            NetConnection netconnection = new NetConnection();
                            foreach (FrameworkElement element in myDesignCanvas.Children)
                            {
                                if (element.Name.Contains("Net"))
                                {
                                    NetConnection nettemp = element as NetConnection;
                                    // This lookup searches for the clicked terminal's net, not the
                                    // first part's.
                                    if (nettemp.ID == dual.OutputNetID2)
                                    {
                                        netconnection = nettemp;
                                        break;
                                    }
                                }
                            }
                            addConnection(myDesignCanvas, netconnection, pointlist, wireIndex, FirstPartID, dual.ID);
                            wireIndex += pointlist.Count - 1;
                            
                            if (myDesignCanvas.Children.Contains(sketch))
                                myDesignCanvas.Children.Remove(sketch);

                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            this.Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        else if ((FirstPartNetID != null && FirstPartNetID != "Null") && (dual.OutputNetID2 != null && dual.OutputNetID2 != "Null") && FirstPartNetID != dual.OutputNetID2)
                        {
                            // Both ends are in different nets. Each net is found separately, and
                            // both are passed with the new route to mergeConnections.
                            dual.OutputTerminalCoord2 = new Point(x, y);
                            if (myDesignCanvas.Children.Contains(sketchline))
                            {
                                {
                                    myDesignCanvas.Children.Remove(sketchline);
                                }
                            }

                            String pathstring = pathfigure.ToString();
                            List<Point> pointlist = new List<Point>();
                            pointlist = DataPathToPoint(pathsegmentCollection.Count, pathstring, dual.OutputTerminalCoord2);
                            RoundingPointsFromPointlist(pointlist);

                            //access NetConnection to add/merge a wire
                            NetConnection netone = new NetConnection();
                            foreach (FrameworkElement element in myDesignCanvas.Children)
                            {
                                if (element.Name.Contains("Net"))
                                {
                                    NetConnection nettemp = element as NetConnection;
                                    if (nettemp.ID == FirstPartNetID)
                                    {
                                        netone = nettemp;
                                        break;
                                    }
                                }
                            }
                            NetConnection nettwo = new NetConnection();
                            foreach (FrameworkElement element in myDesignCanvas.Children)
                            {
                                if (element.Name.Contains("Net"))
                                {
                                    NetConnection nettemp = element as NetConnection;
                                    if (nettemp.ID == dual.OutputNetID2)
                                    {
                                        nettwo = nettemp;
                                        break;
                                    }
                                }
                            }
                            // The first part's net is passed as netone and this terminal's net as
                            // nettwo.
                            mergeConnections(myDesignCanvas, netone, nettwo, pointlist, wireIndex, FirstPartID, dual.ID);
                            wireIndex += pointlist.Count - 1;

                            if (myDesignCanvas.Children.Contains(sketch))
                                myDesignCanvas.Children.Remove(sketch);

                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            this.Cursor = Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                    }
                    else if (redundancy)
                    {
                        // Redundant click: remove the preview line and sketch and clear the click
                        // state. Wiring ends completely, switching to Select mode and the arrow
                        // cursor rather than going back to Cross.
                        if (myDesignCanvas.Children.Contains(sketchline))
                        {
                            {
                                myDesignCanvas.Children.Remove(sketchline);
                            }
                        }
                        if (myDesignCanvas.Children.Contains(sketch))
                            myDesignCanvas.Children.Remove(sketch);

                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        // Unlike a completed wire, a cancelled one leaves the wiring tool.
                        Mode = "Select";
                        this.Cursor = Cursors.Arrow;
                    }
                }

            }

            return;
        }
        #endregion Dual

        #region Capacitor
        /// <summary>
        /// Mouse Click method for the capacitor creation tool, creates a capacitor.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Capacitor_Click(object sender, RoutedEventArgs e)
        {
            Reset();
            // The capacitor is created at a computed spot in the visible area, not at the click
            // location.
            CreateCapacitor();
        }
        private void CreateCapacitor() // Method to create Capacitors.
        {
            // Without a focused design canvas, nothing is created.
            DesignCanvas myDesignCanvas = FindFocusDesignCanvas(designTabs);

            if (myDesignCanvas != null)
            {
                //Count the number of component on current DesignCanvas
                myDesignCanvas.componentCount = 0;
                // Only the seven named part controls are counted; wires, nets and other children
                // are ignored. The count drives the placement offset below.
                foreach (FrameworkElement element in myDesignCanvas.Children)
                {
                    if (element.Name == "LoadControl" || element.Name == "PowerControl" || element.Name == "LDOControl"
                        || element.Name == "ResistorControl" || element.Name == "SingleControl" || element.Name == "DualControl"
                        || element.Name == "CapacitorControl")
                        myDesignCanvas.componentCount += 1;
                }

                CloseableTabItem currentCloseTabItem = designTabs.SelectedItem as CloseableTabItem; //Get the current closeabletabitem
                DesignTabContainer DesignTabs;
                ScrollViewer currentScrollViewer = new ScrollViewer();
                // If no tab is selected, the new ScrollViewer keeps its zero offsets.
                if (currentCloseTabItem != null)
                {
                    DesignTabs = currentCloseTabItem.Content as DesignTabContainer;
                    // The scroll viewer comes from the container's control template, looked up by
                    // its name.
                    currentScrollViewer = DesignTabs.Template.FindName("scrollViewer", DesignTabs) as ScrollViewer;
                }

                // Place the part 100 units into the visible area, converting the scroll offset to
                // canvas units by dividing by zoom. Each new part is stepped 10 units further,
                // cycling every 5 parts so successive parts do not stack exactly. For example,
                // offset 300, zoom 1.5 and 7 parts give 300/1.5 + 100 + (7 % 5)*10 = 320.
                double TopOfNewPart = currentScrollViewer.VerticalOffset / currentCloseTabItem.Zoom + 100 + (myDesignCanvas.componentCount % 5) * 10;
                double LeftOfNewPart = currentScrollViewer.HorizontalOffset / currentCloseTabItem.Zoom + 100 + (myDesignCanvas.componentCount % 5) * 10;

                Capacitor newcapacitor = new Capacitor();
                // capacitorIndex is incremented first, so IDs and labels run Capacitor1/Cap1,
                // Capacitor2/Cap2 and so on.
                capacitorIndex++;
                newcapacitor.ID = "Capacitor" + capacitorIndex;
                //This is used for child adding confliction of netconvert and delete
                newcapacitor.ChildrenID = new List<string>();
                newcapacitor.LText.Text = "Cap" + capacitorIndex;
                Canvas.SetTop(newcapacitor, TopOfNewPart);
                Canvas.SetLeft(newcapacitor, LeftOfNewPart);
                // Post-increment gives this part the current _zindex and raises it for the next
                // part, so newer parts are drawn above older ones.
                Panel.SetZIndex(newcapacitor, _zindex++);

                // Terminals sit 101 px in from each side and are centred vertically. For example,
                // left 320, top 320, width 300 and height 80 give input (421, 360) and output
                // (519, 360).
                newcapacitor.InputTerminalCoord = new Point(Canvas.GetLeft(newcapacitor) + 1 + 100, Canvas.GetTop(newcapacitor) + newcapacitor.Height / 2);
                newcapacitor.OutputTerminalCoord = new Point(Canvas.GetLeft(newcapacitor) + newcapacitor.Width - 1 - 100, Canvas.GetTop(newcapacitor) + newcapacitor.Height / 2);

                // Adding the part through AddPart and the tab's undo service makes placement
                // undoable; updateCanUndoRedostatus then refreshes the undo/redo state.
                AddPart addpart = new AddPart(myDesignCanvas, newcapacitor);
                currentCloseTabItem.undoredoservice.Execute(addpart);
                updateCanUndoRedostatus();
            }
        }
        /// <summary>
        /// This method detect when the part drags are being dragged, and also detect
        /// and differentiate the part drag and the thumb drag.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        public void ThumbBeingDragged(object source, RoutedEventArgs args)
        {
            DesignCanvas myDesignCanvas = FindFocusDesignCanvas(designTabs);
            // The part type is chosen by testing the routed event's owner type name, in the order
            // shown. Each branch records a drag only under the hand cursor, by setting Mode to
            // "DragPart" plus the part's ID.
            if (args.RoutedEvent.OwnerType.Name.Contains("Capacitor"))
            {
                Capacitor movedpart = args.OriginalSource as Capacitor;
                if (this.Cursor == Cursors.Hand)
                    Mode = "DragPart" + movedpart.ID;
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("Dual"))
            {
                Dual movedpart = args.OriginalSource as Dual;
                if (this.Cursor == Cursors.Hand)
                    Mode = "DragPart" + movedpart.ID;
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("LDO"))
            {
                LDO movedpart = args.OriginalSource as LDO;
                if (this.Cursor == Cursors.Hand)
                    Mode = "DragPart" + movedpart.ID;
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("Load"))
            {
                Load movedpart = args.OriginalSource as Load;
                if (this.Cursor == Cursors.Hand)
                    Mode = "DragPart" + movedpart.ID;
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("Power"))
            {
                Power movedpart = args.OriginalSource as Power;
                if (this.Cursor == Cursors.Hand)
                    Mode = "DragPart" + movedpart.ID;
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("Resistor"))
            {
                Resistor movedpart = args.OriginalSource as Resistor;
                if (this.Cursor == Cursors.Hand)
                    Mode = "DragPart" + movedpart.ID;
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("Single"))
            {
                Single movedpart = args.OriginalSource as Single;
                if (this.Cursor == Cursors.Hand)
                    Mode = "DragPart" + movedpart.ID;
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("SummaryReport"))
            {
                // The summary report is identified by its Name rather than an ID.
                SummaryReport movedpart = args.OriginalSource as SummaryReport;
                if (this.Cursor == Cursors.Hand)
                    Mode = "DragPart" + movedpart.Name;
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("Text_box"))
            {
                Text_box movedpart = args.OriginalSource as Text_box;
                if (this.Cursor == Cursors.Hand)
                    Mode = "DragPart" + movedpart.ID;
            }

        }

       /// <summary>
       /// This method will trigger after the part dragged complete. 
       /// It detects whether the part move, shrink or expand
       /// and then record these change as an undo/redo consumer.
       /// </summary>
       /// <param name="source"></param>
       /// <param name="args"></param>
        private void CapacitorDragComplete(object source, RoutedEventArgs args)
        {
            // Drag completion is handled only under the hand, arrow or diagonal resize cursor; in
            // other tools the event is ignored.
            if (this.Cursor == Cursors.Hand || this.Cursor == Cursors.Arrow || this.Cursor == Cursors.SizeNWSE)
            {
                Capacitor dragpart = args.OriginalSource as Capacitor;
                DesignCanvas myDesignCanvas = FindFocusDesignCanvas(designTabs);

                //relocation or resizing of the part
                if ((designTabs != null)
                    && ((dragpart.LeftAfterDrag != dragpart.LeftBeforeDrag)
                      || (dragpart.TopAfterDrag != dragpart.TopBeforeDrag))
                    || (dragpart.HeightAfterResize != dragpart.HeightBeforeResize)
                    || (dragpart.WidthAfterResize != dragpart.WidthBeforeResize))
                {

                    // Because && binds tighter than ||, the designTabs check applies only to the
                    // move test, and a height or width change alone also records a step. The
                    // after-size comes from the part's current Height and Width.
                    DragCapacitor dragexcuted = new DragCapacitor(myDesignCanvas, dragpart,
                        dragpart.TopBeforeDrag, dragpart.LeftBeforeDrag, dragpart.HeightBeforeResize, dragpart.WidthBeforeResize,
                        dragpart.TopAfterDrag, dragpart.LeftAfterDrag, dragpart.Height, dragpart.Width);
                    CloseableTabItem currentTab = designTabs.SelectedItem as CloseableTabItem;
                    currentTab.undoredoservice.Execute(dragexcuted);
                    updateCanUndoRedostatus();
                }


                // Whether or not anything moved, remove any of the four converter helper elements
                // still on the canvas, then return to Select mode.
                if (myDesignCanvas.Children.Contains(converteroutputupper))
                    myDesignCanvas.Children.Remove(converteroutputupper);
                if (myDesignCanvas.Children.Contains(converteroutputlower))
                    myDesignCanvas.Children.Remove(converteroutputlower);
                if (myDesignCanvas.Children.Contains(converterinputupper))
                    myDesignCanvas.Children.Remove(converterinputupper);
                if (myDesignCanvas.Children.Contains(converterinputlower))
                    myDesignCanvas.Children.Remove(converterinputlower);
                Mode = "Select";

            }
        }
        #endregion Capacitor
        
        #region Capacitor

        #region Capacitor_Thumb_Funcitons
        public void ThumbMouseDown(object source, RoutedEventArgs args)
        {
            // In Delete mode, a click deletes the part unless it is in the current selection; in
            // that case this handler does nothing.
            if (Mode == "Delete")
            {
                UIElement ele = args.OriginalSource as UIElement;
                if (ElementSelList == null || ElementSelList.Count == 0 || !ElementSelList.Contains(ele))
                {
                    DesignCanvas designcanvas = FindFocusDesignCanvas(designTabs);
                    // getDeleteParts returns four element lists for this part. They are passed in
                    // order to CutAndDelete, which runs through the undo service so the delete can
                    // be undone.
                    List<List<UIElement>> elements = getDeleteParts(ele);
                    CutAndDelete deleteAction = new CutAndDelete(designcanvas, elements[0], elements[1], elements[2], elements[3], 0);
                    CloseableTabItem currentTab = designTabs.SelectedItem as CloseableTabItem;
                    currentTab.undoredoservice.Execute(deleteAction);
                    updateCanUndoRedostatus();
                }
            }
        }
        public void ThumbColorChange(object source, RoutedEventArgs args)
        {
            DesignCanvas myDesignCanvas = FindFocusDesignCanvas(designTabs);
            // Uses the same owner-type dispatch as ThumbBeingDragged. The part's outer rectangle
            // fill is passed to ColorChange, and it must be a SolidColorBrush or the cast throws.
            if (args.RoutedEvent.OwnerType.Name.Contains("Capacitor"))
            {
                Capacitor thumbparent = args.OriginalSource as Capacitor;
                ColorChange(myDesignCanvas, thumbparent, (System.Windows.Media.SolidColorBrush)thumbparent.OuterRect.Fill);
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("Dual"))
            {
                Dual thumbparent = args.OriginalSource as Dual;
                ColorChange(myDesignCanvas, thumbparent, (System.Windows.Media.SolidColorBrush)thumbparent.OuterRect.Fill);
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("LDO"))
            {
                LDO thumbparent = args.OriginalSource as LDO;
                ColorChange(myDesignCanvas, thumbparent, (System.Windows.Media.SolidColorBrush)thumbparent.OuterRect.Fill);
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("Load"))
            {
                Load thumbparent = args.OriginalSource as Load;
                ColorChange(myDesignCanvas, thumbparent, (System.Windows.Media.SolidColorBrush)thumbparent.OuterRect.Fill);
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("Power"))
            {
                Power thumbparent = args.OriginalSource as Power;
                ColorChange(myDesignCanvas, thumbparent, (System.Windows.Media.SolidColorBrush)thumbparent.OuterRect.Fill);
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("Resistor"))
            {
                Resistor thumbparent = args.OriginalSource as Resistor;
                ColorChange(myDesignCanvas, thumbparent, (System.Windows.Media.SolidColorBrush)thumbparent.OuterRect.Fill);
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("Single"))
            {
                Single thumbparent = args.OriginalSource as Single;
                ColorChange(myDesignCanvas, thumbparent, (System.Windows.Media.SolidColorBrush)thumbparent.OuterRect.Fill);
            }
            else if (args.RoutedEvent.OwnerType.Name.Contains("Text"))
            {
                // The "Text" test matches Text_box, whose foreground brush is used instead of a
                // fill. SummaryReport has no branch here.
                Text_box thumbparent = args.OriginalSource as Text_box;
                ColorChange(myDesignCanvas, thumbparent,(System.Windows.Media.SolidColorBrush)thumbparent.Foreground);
            }

        }

        #endregion Capacitor_Thumb_Funcitons
        

        #region Capacitor_Terminal_Functions

        public void CapacitorInputTerminalClick(object source, RoutedEventArgs args)
        {
            // Placeholder, replaced as in the Dual handler: by the original source when it is a
            // Capacitor, or by the sender when args is null.
            Capacitor capacitor = new Capacitor();
            if (args != null)
            {
                if (args.OriginalSource.ToString().Contains("Capacitor"))
                    capacitor = args.OriginalSource as Capacitor;
            }
            else
            {
                capacitor = source as Capacitor;
            }

            DesignCanvas myDesignCanvas = FindFocusDesignCanvas(designTabs);
            // The output coordinate is refreshed from the current position first. The input
            // terminal is 101 px in from the left and centred vertically.
            capacitor.OutputTerminalCoord = new Point(Math.Round((Canvas.GetLeft(capacitor) + capacitor.Width - 1) - 100, 3), Math.Round(Canvas.GetTop(capacitor) + (capacitor.Height / 2), 3));
            // The first click starts a wire from the input terminal, recording this capacitor's ID
            // and input net.
            if (this.Cursor == Cursors.Cross)
            {
                //General for both Wires and Junctions.
                Mode = "Wiring";
                double x = (Canvas.GetLeft(capacitor) + 1) + 100;
                double y = (Canvas.GetTop(capacitor) + (capacitor.Height / 2));
                x = Math.Round(x, 3);
                y = Math.Round(y, 3);
                capacitor.InputTerminalCoord = new Point(x, y);

                FirstPartID = capacitor.ID;

                startPoint = new Point(x, y);
                Routing();
                FirstPartNetID = capacitor.InputNetID;
                this.Cursor = Cursors.Pen;
            }

            else if (this.Cursor == Cursors.Pen)
            {
                //Check for redundancy (Check to see if you're clicking on the same part as the first time)
                redundancy = false;
                // Redundancy is tested against the input terminal's net.
                if ((capacitor.ID == FirstPartID) || ((FirstPartNetID != null) && (FirstPartNetID != "Null") && (FirstPartNetID == capacitor.InputNetID)))
                    redundancy = true;

                //Wire Operation 
                if (FirstPartID.Contains("Wire")) //If Wire is the first part clicked on
                {
                    // Follows the same junction flow as the Dual handler, with this capacitor's
                    // input terminal as the route's far end.
                    if (myDesignCanvas.Children.Contains(sketchline))
                    {
                        myDesignCanvas.Children.Remove(sketchline);
                        String pathstring = pathfigure.ToString();
                        List<Point> pointlist = new List<Point>();
                        Point temp = new Point();
                        WireControl firstwire = myDesignCanvas.findWireControlByID(FirstPartID);

                        if (firstwire.cursortype == Cursors.SizeWE)
                        {
                            temp = new Point(Math.Round(firstwire.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3));
                        }
                        else if (firstwire.cursortype == Cursors.SizeNS)
                        {
                            temp = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(firstwire.FPoint.Y, 3));
                        }

                        pointlist = DataPathToPoint(pathsegmentCollection.Count, pathstring, capacitor.InputTerminalCoord);
                        RoundingPointsFromPointlist(pointlist);
                        // The snapped point on the first wire replaces the route's first point
                        // after rounding.
                        pointlist[0] = temp;

                        NetConnection net = myDesignCanvas.findNetConnectionByID(firstwire.NetId); //Find the net that the first part belongs to
                        if (myDesignCanvas != null)
                        {
                            AddJunction addjunction = new AddJunction(myDesignCanvas, net, pointlist, wireIndex, FirstPartID, capacitor.ID, temp);
                            CloseableTabItem currentTab = designTabs.SelectedItem as CloseableTabItem;
                            currentTab.undoredoservice.Execute(addjunction);
                            updateCanUndoRedostatus();
                        }

                        // As in the Dual junction case, wireIndex advances by the full point
                        // count.
                        wireIndex = wireIndex + pointlist.Count - 1 + 1;
                        if (myDesignCanvas.Children.Contains(sketch)) //Remove sketch if there is any
                            myDesignCanvas.Children.Remove(sketch);

                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";

                        this.Cursor = Cursors.Cross;
                    }
                }


                //For Operations included Connect, Merge and Branch;
                else if (!redundancy) // Connections between two different parts or branch
                {
                    // Here the non-redundant case is tested directly after the wire case, and the
                    // same four net cases follow for the input terminal.
                    double x = (Canvas.GetLeft(capacitor) + 1) + 100;
                    double y = (Canvas.GetTop(capacitor) + (capacitor.Height / 2));
                    x = Math.Round(x, 3);
                    y = Math.Round(y, 3);

                    //Create a new net
                    if (((FirstPartNetID == null || FirstPartNetID == "Null") && (capacitor.InputNetID == null)))
                    {
                        capacitor.InputTerminalCoord = new Point(x, y);
                        if (myDesignCanvas.Children.Contains(sketchline))
                            myDesignCanvas.Children.Remove(sketchline);

                        //Get routing points. Add endpoints.
                        String pathstring = pathfigure.ToString();
                        List<Point> pointlist = new List<Point>();
                        pointlist = DataPathToPoint(pathsegmentCollection.Count, pathstring, capacitor.InputTerminalCoord);
                        RoundingPointsFromPointlist(pointlist);

                        //Create a new NetConnection.
                        NetConnection netconnection = new NetConnection();
                        netIndex = netIndex + 1;
                        netconnection.ID = "NetConnection" + netIndex;
                        netconnection.canvas = myDesignCanvas;
                        // Same as the Dual new-net case: the name comes from the incremented
                        // netIndex, and wireIndex then advances by Count - 1.
                        createConnection(myDesignCanvas, netconnection, pointlist, wireIndex, FirstPartID, capacitor.ID);
                        wireIndex += pointlist.Count - 1;

                        if (myDesignCanvas.Children.Contains(sketch))
                            myDesignCanvas.Children.Remove(sketch);

                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";

                    }
                    //if first is already in a net
                    else if ((FirstPartNetID != null && FirstPartNetID != "Null") && (capacitor.InputNetID == null))
                    {
                        capacitor.InputTerminalCoord = new Point(x, y);
                        if (myDesignCanvas.Children.Contains(sketchline))
                        {
                            {
                                myDesignCanvas.Children.Remove(sketchline);
                            }
                        }

                        String pathstring = pathfigure.ToString();
                        List<Point> pointlist = new List<Point>();
                        pointlist = DataPathToPoint(pathsegmentCollection.Count, pathstring, capacitor.InputTerminalCoord);
                        RoundingPointsFromPointlist(pointlist);

                        NetConnection netconnection = new NetConnection();
                        // Finds the first part's net among the canvas children; the empty
                        // NetConnection stays if no ID matches.
                        foreach (FrameworkElement element in myDesignCanvas.Children)
                        {
                            if (element.Name.Contains("Net"))
                            {
                                NetConnection nettemp = element as NetConnection;
                                if (nettemp.ID == FirstPartNetID)
                                {
                                    netconnection = nettemp;
                                    break;
                                }
                            }
                        }
                        addConnection(myDesignCanvas, netconnection, pointlist, wireIndex, FirstPartID, capacitor.ID);
                        wireIndex += pointlist.Count - 1;

                        if (myDesignCanvas.Children.Contains(sketch))
                            myDesignCanvas.Children.Remove(sketch);

                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }

                    //if second is already in a net
                    else if ((capacitor.InputNetID != null && capacitor.InputNetID != "Null") && (FirstPartNetID == null || FirstPartNetID == "Null"))
                    {
                        capacitor.InputTerminalCoord = new Point(x, y);
                        if (myDesignCanvas.Children.Contains(sketchline))
                        {
                            {
                                myDesignCanvas.Children.Remove(sketchline);
                            }
                        }

                        String pathstring = pathfigure.ToString();
                        List<Point> pointlist = new List<Point>();
                        pointlist = DataPathToPoint(pathsegmentCollection.Count, pathstring, capacitor.InputTerminalCoord);
                        RoundingPointsFromPointlist(pointlist);

                        NetConnection netconnection = new NetConnection();
                        // Looks up the capacitor input's own net, since the first part has none.
                        foreach (FrameworkElement element in myDesignCanvas.Children)
                        {
                            if (element.Name.Contains("Net"))
                            {
                                NetConnection nettemp = element as NetConnection;
                                if (nettemp.ID == capacitor.InputNetID)
                                {
                                    netconnection = nettemp;
                                    break;
                                }
                            }
                        }
                        addConnection(myDesignCanvas, netconnection, pointlist, wireIndex, FirstPartID, capacitor.ID);
                        wireIndex += pointlist.Count - 1;

                        if (myDesignCanvas.Children.Contains(sketch))
                            myDesignCanvas.Children.Remove(sketch);

                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    //merge 2 nets into 1
                    else if ((FirstPartNetID != null && FirstPartNetID != "Null") && (capacitor.InputNetID != null && capacitor.InputNetID != "Null") && FirstPartNetID != capacitor.InputNetID)
                    {
                        capacitor.InputTerminalCoord = new Point(x, y);
                        if (myDesignCanvas.Children.Contains(sketchline))
                        {
                                myDesignCanvas.Children.Remove(sketchline);
                        }

                        String pathstring = pathfigure.ToString();
                        List<Point> pointlist = new List<Point>();
                        pointlist = DataPathToPoint(pathsegmentCollection.Count, pathstring, capacitor.InputTerminalCoord);
                        RoundingPointsFromPointlist(pointlist);

                        //access NetConnection to add/merge a wire
                        NetConnection netone = new NetConnection();
                        foreach (FrameworkElement element in myDesignCanvas.Children)
                        {
                            if (element.Name.Contains("Net"))
                            {
                                NetConnection nettemp = element as NetConnection;
                                if (nettemp.ID == FirstPartNetID)
                                {
                                    netone = nettemp;
                                    break;
                                }
                            }
                        }
                        NetConnection nettwo = new NetConnection();
                        foreach (FrameworkElement element in myDesignCanvas.Children)
                        {
                            if (element.Name.Contains("Net"))
                            {
                                NetConnection nettemp = element as NetConnection;
                                if (nettemp.ID == capacitor.InputNetID)
                                {
                                    nettwo = nettemp;
                                    break;
                                }
                            }
                        }
                        // The first part's net comes first and the capacitor input's net second.
                        mergeConnections(myDesignCanvas, netone, nettwo, pointlist, wireIndex, FirstPartID, capacitor.ID);
                        wireIndex += pointlist.Count - 1;

                        if (myDesignCanvas.Children.Contains(sketch))
                            myDesignCanvas.Children.Remove(sketch);

                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                }
                else if (redundancy)
                {
                    // Cancel the wire on a redundant click and return to Select mode with the
                    // arrow cursor.
                    if (myDesignCanvas.Children.Contains(sketchline))
                    {
                        myDesignCanvas.Children.Remove(sketchline);
                    }
                    if (myDesignCanvas.Children.Contains(sketch))
                        myDesignCanvas.Children.Remove(sketch);

                    FirstClickList.Clear();
                    SecondClickList.Clear();
                    FirstPartID = "Null";
                    FirstPartNetID = "Null";
                    Mode = "Select";
                    this.Cursor = Cursors.Arrow;
                }
            }
            return;
        }


        #endregion Capacitor_Terminal_Functions

        #endregion Capacitor
    }
}
