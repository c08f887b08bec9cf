/*This is the most importent class that define all interactions with user*/
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Xml.Serialization;
using us = System.Windows;
using xc = System.Windows.Controls;
using MessageBox = System.Windows.MessageBox;
using Forms = System.Windows.Forms;
using SWM = System.Windows.Media;
using Microsoft.Win32;
using Point = System.Windows.Point;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;
using Panel = System.Windows.Controls.Panel;


// Using Undo Redo Library
using System.Windows.Markup;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using System.Xml.Linq;

namespace PellaRen
{
    public partial class MainWindow : Window
    {
        #region >> Function LoadTerminalClick - Deal with Wiring procedure after click load terminal
        /*Detail salgorithm for onnecting wires can be referred in document*/
        private void LoadTerminalClick(object source, RoutedEventArgs args)
        {
            // The handler serves both a routed click and a direct call. With event args, the load
            // is taken from OriginalSource. With null args, the load comes from the source
            // parameter. If OriginalSource's text lacks "Load", the fresh placeholder Load built
            // here stays selected.
            Load SelectedLoadControl = new Load();
            if (args != null)
            {
                // OriginalSource is matched by its ToString text rather than by a type test, so
                // any source whose text contains "Load" is then cast with "as".
                if (args.OriginalSource.ToString().Contains("Load"))
                {
                    SelectedLoadControl = args.OriginalSource as Load;
                }
            }
            else
            {
                // This branch is taken when the handler is called in code with null args and the
                // load itself passed as source.
                SelectedLoadControl = source as Load;
            }
            // Every wire, net lookup and undo command below works on this canvas, the one returned
            // for the design tabs.
            DesignCanvas newDesignCanvas = FindFocusDesignCanvas(designTabs);

            // The window cursor is the wiring state. Cross means no wire is started and this click
            // begins one. Pen means a wire is being drawn and this click ends it. Under any other
            // cursor the click does nothing.
            if (this.Cursor == System.Windows.Input.Cursors.Cross)
            {
                Mode = "Wiring";
                // The input terminal sits 1 + 100 units right of the load's left edge, at half its
                // height. For left 250.12345 this gives 351.12345, rounded to 351.123. For top 100
                // and Height 60, y is 130. Rounding to three places matches the point CreateLoad
                // stores for the same terminal.
                double left = System.Windows.Controls.Canvas.GetLeft(SelectedLoadControl) + 1 + 100;
                left = Math.Round(left, 3);
                double top = System.Windows.Controls.Canvas.GetTop(SelectedLoadControl) + SelectedLoadControl.Height / 2;
                top = Math.Round(top, 3);
                // The terminal point is saved on the load so the wire's end point can later be
                // read back from InputTerminalCoord.
                SelectedLoadControl.InputTerminalCoord = new Point(left, top);
                // FirstPartID and FirstPartNetID hold the start of the wire until the second click
                // reads them. startPoint is set before Routing runs so that Routing starts from
                // the terminal.
                FirstPartID = SelectedLoadControl.ID;
                startPoint = new Point(left, top);
                Routing();
                // NetID can be null for a load in no net. The wiring checks treat null and the
                // string "Null" alike as "no net".
                FirstPartNetID = SelectedLoadControl.NetID;
                
                // Switching to Pen makes the next terminal click take the Pen branch and finish
                // the wire.
                this.Cursor = System.Windows.Input.Cursors.Pen;
            }
            else if (this.Cursor == System.Windows.Input.Cursors.Pen)
            {
                // redundancy marks a second click that would join a part to itself or to a net it
                // already belongs to. Such a click cancels the wire instead of adding one.
                redundancy = false;
                if (SelectedLoadControl.ID == FirstPartID) redundancy = true;
                
                // For example, if both the start part and this load carry NetID "NetConnection3",
                // the wire would add nothing and is flagged.
                if (FirstPartNetID != null && FirstPartNetID != "Null" && FirstPartNetID == SelectedLoadControl.NetID) redundancy = true;
               
                // A start ID containing "Wire" means the drawing began on an existing wire. The
                // new wire then becomes a junction on that wire's net, and the redundancy flag is
                // not consulted on this path.
                if (FirstPartID.Contains("Wire"))
                {
                    // H is the wire the drawing started from. Its cursortype and FPoint give the
                    // junction point.
                    WireControl H = newDesignCanvas.findWireControlByID(FirstPartID);  //wire1
                    // The wire is only committed while the sketch line is still on the canvas.
                    // Otherwise nothing is reset and the cursor stays Pen.
                    if (newDesignCanvas.Children.Contains(sketchline))
                    {
                        newDesignCanvas.Children.Remove(sketchline);
                        // The text of the sketch's path figure, together with the segment count
                        // and the load's terminal as end point, is turned by DataPathToPoint into
                        // the corner points of the new wire.
                        string newpath = pathfigure.ToString();
                        List<Point> points = new List<Point>();
                        Point TPoint = new Point();
                        // For a SizeWE wire, the junction takes the wire's X from FPoint and the
                        // sketch's starting Y. For SizeNS it takes the sketch's starting X and the
                        // wire's Y. With any other cursortype, TPoint stays at (0, 0).
                        if (H.cursortype == System.Windows.Input.Cursors.SizeWE)
                        {
                            TPoint = new Point(Math.Round(H.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3));
                        }
                        else if (H.cursortype == System.Windows.Input.Cursors.SizeNS)
                        {
                            TPoint = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(H.FPoint.Y, 3));
                        }
                        // The points are rounded first, and then the first point is overwritten
                        // with TPoint. The order matters so the wire begins exactly on the
                        // existing wire; TPoint is already rounded.
                        points = DataPathToPoint(pathsegmentCollection.Count, newpath, SelectedLoadControl.InputTerminalCoord);
                        RoundingPointsFromPointlist(points);
                        points[0] = TPoint;
                        // X is the net the start wire belongs to, found through the wire's NetId.
                        // The junction command adds the new wire to that net.
                        NetConnection X = newDesignCanvas.findNetConnectionByID(H.NetId);
                        if (newDesignCanvas != null)
                        {
                            // Undo-Service
                            AddJunction undo_service_add = new AddJunction(newDesignCanvas, X, points, wireIndex, FirstPartID, SelectedLoadControl.ID, TPoint);
                            // AddJunction is executed through the selected tab's undo service so
                            // the junction can be undone. The undo/redo status is refreshed right
                            // after.
                            CloseableTabItem selectedtabitem = designTabs.SelectedItem as CloseableTabItem;
                            selectedtabitem.undoredoservice.Execute(undo_service_add);
                            updateCanUndoRedostatus();
                        }
                        // wireIndex moves past the IDs this wire used: one per segment
                        // (points.Count - 1) plus one more. With 4 points and wireIndex 10, the
                        // next index is 14.
                        wireIndex = wireIndex + points.Count - 1 + 1;
                        // The preview sketch and the recorded clicks are dropped so the next wire
                        // starts from nothing.
                        if (newDesignCanvas.Children.Contains(sketch)) newDesignCanvas.Children.Remove(sketch);
                       
                        
                        FirstClickList.Clear();
                        SecondClickList.Clear();

                        // Resetting to "Null" instead of null keeps these fields non-null. The net
                        // tests treat the string the same as null.
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        // The cursor goes back to Cross, ready for another wire. Mode is left as
                        // "Wiring"; only a cancelled wire switches to "Select".
                        this.Cursor = System.Windows.Input.Cursors.Cross;
                    }


                }
                else
                {
                    // A wire between two different parts takes one of four paths, chosen by
                    // whether the start part and this load already have a net. Nets are then
                    // created, extended or merged.
                    if (!redundancy)
                    {
                        // This is the same terminal formula as the first click, recomputed because
                        // the load's position may differ from when it was last stored.
                        double left = System.Windows.Controls.Canvas.GetLeft(SelectedLoadControl) + 1 + 100;
                        double top = System.Windows.Controls.Canvas.GetTop(SelectedLoadControl) + SelectedLoadControl.Height / 2;
                        left = Math.Round(left, 3);
                        top = Math.Round(top, 3);
                        // Case one: neither end is in a net, so a new net is made. The load's
                        // NetID must be exactly null here. A load whose NetID is the string "Null"
                        // fits none of the four tests, so such a click changes nothing.
                        if ((FirstPartNetID == null || FirstPartNetID == "Null") && SelectedLoadControl.NetID == null)
                        {
                            SelectedLoadControl.InputTerminalCoord = new Point(left, top);
                            if (newDesignCanvas.Children.Contains(sketchline)) newDesignCanvas.Children.Remove(sketchline);
                            string newpath = pathfigure.ToString();
                            List<Point> points = new List<Point>();
                            points = DataPathToPoint(pathsegmentCollection.Count, newpath, SelectedLoadControl.InputTerminalCoord);
                            RoundingPointsFromPointlist(points);

                            // The new net gets the next number. For netIndex 4, it becomes 5 and
                            // the ID is "NetConnection5". Its canvas is set before
                            // createConnection uses it.
                            NetConnection X = new NetConnection();
                            netIndex++;
                            X.ID = "NetConnection" + netIndex;
                            X.canvas = newDesignCanvas;
                            // createConnection runs the new net through the undo service, as
                            // junctions are.
                            createConnection(newDesignCanvas, X, points, wireIndex, FirstPartID, SelectedLoadControl.ID);

                            // Segments use one wire index each. A path of 3 points uses 2 indices,
                            // so wireIndex grows by 2.
                            wireIndex = wireIndex + points.Count - 1;
                            // The cleanup matches the other cases: drop the preview, clear the
                            // click lists, return to Cross and reset both start fields.
                            if (newDesignCanvas.Children.Contains(sketch)) newDesignCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            
                            //restore mose shape
                            this.Cursor = System.Windows.Input.Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        else if (FirstPartNetID != null && FirstPartNetID != "Null" && SelectedLoadControl.NetID == null)
                        {
                            // Case two: only the start part is in a net, so the new wire and this
                            // load are added to that net.
                            SelectedLoadControl.InputTerminalCoord = new Point(left, top);
                            if (newDesignCanvas.Children.Contains(sketchline))
                            {
                                newDesignCanvas.Children.Remove(sketchline);
                            }
                            string newpath = pathfigure.ToString();
                            List<Point> points = new List<Point>();
                            points = DataPathToPoint(pathsegmentCollection.Count, newpath, SelectedLoadControl.InputTerminalCoord);
                            RoundingPointsFromPointlist(points);
                            NetConnection X = new NetConnection();
                            // The canvas children are scanned for the net whose ID matches the
                            // start part's net. Only children whose Name contains "Net" are cast
                            // to NetConnection. If none match, X stays a new NetConnection that is
                            // on no canvas.
                            foreach (var child in newDesignCanvas.Children)
                            {
                                FrameworkElement fe = child as FrameworkElement;
                                // Every child is used as a FrameworkElement here, so each child's
                                // Name is read during the scan.
                                if (fe.Name.Contains("Net"))
                                {
                                    NetConnection D = fe as NetConnection;
                                    if (D.ID == FirstPartNetID)
                                    {
                                        X = D;
                                        break;
                                    }
                                }
                            }

                            // addConnection receives the existing net, the wire points, the first
                            // free wire index and the IDs of both ends.
                            addConnection(newDesignCanvas, X, points, wireIndex, FirstPartID, SelectedLoadControl.ID);

                            wireIndex = wireIndex + points.Count - 1;
                            if (newDesignCanvas.Children.Contains(sketch)) newDesignCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            
                             this.Cursor = System.Windows.Input.Cursors.Cross;
                             FirstPartID = "Null";
                             FirstPartNetID = "Null";
                        }
                        else if (SelectedLoadControl.NetID != null && SelectedLoadControl.NetID != "Null" && (FirstPartNetID == null || FirstPartNetID == "Null"))
                        {
                            // Case three: only this load is in a net. The steps mirror case two,
                            // but the net is looked up by the load's NetID instead of the start
                            // part's.
                            SelectedLoadControl.InputTerminalCoord = new Point(left, top);
                            if (newDesignCanvas.Children.Contains(sketchline))
                            {
                                newDesignCanvas.Children.Remove(sketchline);
                            }
                            string newpath = pathfigure.ToString();
                            List<Point> points = new List<Point>();
                            points = DataPathToPoint(pathsegmentCollection.Count, newpath, SelectedLoadControl.InputTerminalCoord);
                            RoundingPointsFromPointlist(points);
                            NetConnection X = new NetConnection();
                            foreach (var child in newDesignCanvas.Children)
                            {
                                FrameworkElement fe = child as FrameworkElement;
                                if (fe.Name.Contains("Net"))
                                {
                                    NetConnection D = fe as NetConnection;
                                    if (D.ID == SelectedLoadControl.NetID)
                                    {
                                        X = D;
                                        break;
                                    }
                                }
                            }

                            // The start part is joined into the load's net in the same way the
                            // load was joined into the start net in case two.
                            addConnection(newDesignCanvas, X, points, wireIndex, FirstPartID, SelectedLoadControl.ID);

                            wireIndex = wireIndex + points.Count - 1;
                            if (newDesignCanvas.Children.Contains(sketch)) newDesignCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                            this.Cursor = System.Windows.Input.Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                        else if (FirstPartNetID != null && FirstPartNetID != "Null" && SelectedLoadControl.NetID != null && SelectedLoadControl.NetID != "Null" && FirstPartNetID != SelectedLoadControl.NetID)
                        {
                            // Case four: both ends are in nets, and the nets differ. Equal nets
                            // never reach here, because they set redundancy earlier.
                            SelectedLoadControl.InputTerminalCoord = new Point(left, top);
                            if (newDesignCanvas.Children.Contains(sketchline))
                            {
                                newDesignCanvas.Children.Remove(sketchline);
                            }
                            string newpath = pathfigure.ToString();
                            List<Point> points = new List<Point>();
                            points = DataPathToPoint(pathsegmentCollection.Count, newpath, SelectedLoadControl.InputTerminalCoord);
                            RoundingPointsFromPointlist(points);
                            NetConnection X = new NetConnection();
                            foreach (var child in newDesignCanvas.Children)
                            {
                                FrameworkElement fe = child as FrameworkElement;
                                if (fe.Name.Contains("Net"))
                                {
                                    NetConnection D = fe as NetConnection;
                                    if (D.ID == FirstPartNetID)
                                    {
                                        X = D;
                                        break;
                                    }
                                }
                            }
                            // Y is the load's net. Both nets are found by the same scan and handed
                            // to mergeConnections along with the new wire.
                            NetConnection Y = new NetConnection();
                            foreach (var child in newDesignCanvas.Children)
                            {
                                FrameworkElement fe = child as FrameworkElement;
                                if (fe.Name.Contains("Net"))
                                {
                                    NetConnection D = fe as NetConnection;
                                    if (D.ID == SelectedLoadControl.NetID)
                                    {
                                        Y = D;
                                        break;
                                    }
                                }
                            }

                            // mergeConnections gets both nets, so the wire ends up joining two
                            // groups that were separate before.
                            mergeConnections(newDesignCanvas, X, Y, points, wireIndex, FirstPartID, SelectedLoadControl.ID);

                            // The index step and cleanup are the same as in the single-net cases.
                            wireIndex = wireIndex + points.Count - 1;
                            if (newDesignCanvas.Children.Contains(sketch)) newDesignCanvas.Children.Remove(sketch);
                            FirstClickList.Clear();
                            SecondClickList.Clear();
                             this.Cursor = System.Windows.Input.Cursors.Cross;
                            FirstPartID = "Null";
                            FirstPartNetID = "Null";
                        }
                    }
                    else if (redundancy)
                    {
                        // A cancelled wire removes the sketch line and preview and clears the
                        // start fields. Unlike a finished wire, it also leaves wiring entirely,
                        // with Mode "Select" and the Arrow cursor.
                        if (newDesignCanvas.Children.Contains(sketchline))
                        {
                            newDesignCanvas.Children.Remove(sketchline);
                        }
                        if (newDesignCanvas.Children.Contains(sketch))
                        {
                            newDesignCanvas.Children.Remove(sketch);
                        }
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        Mode = "Select";
                        this.Cursor = System.Windows.Input.Cursors.Arrow;
                    }


                }
            }
        }
        #endregion
        #region >> Function PowerClick - Deal with adding power in the right place
        /*Adding a power*/
        private void PowerClick(object sender, RoutedEventArgs e)
        {
            // Reset runs before the new part is made. LoadClick and Component_Click follow the
            // same order.
            Reset();
            CreatePower();      
        }

        /*This function to try to add power to the place where it was not overlaped with others*/
        private void CreatePower()
        {
            DesignCanvas newDesignCanvas = FindFocusDesignCanvas(designTabs);
            if (newDesignCanvas != null)
            {
                // The count is rebuilt from zero on every add. It counts only children whose Name
                // is one of the seven part names, so wires and nets do not shift the placement.
                newDesignCanvas.componentCount = 0;
                foreach (FrameworkElement child in newDesignCanvas.Children)
                {
                    if (child.Name == "LoadControl" || child.Name == "PowerControl" || child.Name == "LDOControl" || child.Name == "ResistorControl"
                        || child.Name == "SingleControl" || child.Name == "DualControl" || child.Name == "CapacitorControl")
                        newDesignCanvas.componentCount += 1;
                }
                // selectedtabitem may be null. In that case the new ScrollViewer stays in use with
                // zero offsets.
                CloseableTabItem selectedtabitem = designTabs.SelectedItem as CloseableTabItem;
                
                double top;
                double left;
                ScrollViewer selectedscrollViewer = new ScrollViewer();
                //get component top and left distance to avoid overlap
                if (selectedtabitem != null)
                {
                    DesignTabContainer newdesigntabcontainer = selectedtabitem.Content as DesignTabContainer;
                    selectedscrollViewer = newdesigntabcontainer.Template.FindName("scrollViewer", newdesigntabcontainer) as ScrollViewer;
                }
                
                // adding power at left top of screen
                top = (selectedscrollViewer.VerticalOffset) / selectedtabitem.Zoom + 100 + ((newDesignCanvas.componentCount) % 5) * 10;
                // The scroll offset divided by zoom turns the visible top-left corner into canvas
                // units. The part is placed 100 units in, and staggered by (count % 5) * 10, so
                // every fifth part starts over. For VerticalOffset 200, Zoom 2 and 7 parts, top =
                // 100 + 100 + 20 = 220. Left adds a further 100.
                left =  (selectedscrollViewer.HorizontalOffset) / selectedtabitem.Zoom + 100 + (((newDesignCanvas.componentCount) % 5) * 10+ 100) ;

                // The power part is placed at the computed spot before any values that read its
                // position are worked out.
                Power D = new Power();
                Canvas.SetTop(D, top);
                Canvas.SetLeft(D, left);

                // _zindex grows with each new part, so the newest part is drawn above the older
                // ones.
                Panel.SetZIndex(D, _zindex++);
                // powerIndex is the running number for power IDs. The label starts out showing
                // that ID, for example "Power3".
                powerIndex++;
                D.ID = "Power" + powerIndex;
                D.PText.Text = D.ID;
                D.ChildrenID = new List<string>();
                // The label length allows one character per 14 units of width after 32 units are
                // set aside. For Width 190: (190 - 32) / 14 = 11.29, which Convert.ToInt16 rounds
                // to 11.
                D.PText.MaxLength = (int)Convert.ToInt16((D.Width - 32) / 14);
                D.PText.MaxLines = 1;
                // The output terminal is 1 + 100 units in from the right edge, at half height,
                // mirroring the load's input terminal. It is not rounded here; PowerTerminalClick
                // rounds it when a wire starts.
                D.OutputTerminalCoord = new Point(Canvas.GetLeft(D) + D.Width - 1 - 100, Canvas.GetTop(D) + D.Height / 2);


                //USE UNDO SERVICE FOR OPERATION OF ADDING POWER
                AddPart undo_service_add = new AddPart(newDesignCanvas, D);
                // Adding goes through an AddPart command on the selected tab's undo service,
                // followed by the undo/redo status refresh.
                selectedtabitem.undoredoservice.Execute(undo_service_add);
                updateCanUndoRedostatus();

            }


        }
        #endregion
        #region >> Function LoadClick - Deal with adding a load in the right place
        /*Adding a load*/
        private void LoadClick(object sender, RoutedEventArgs e)
        {
            // The same sequence as for power: Reset first, then create and place the part.
            Reset();
            CreateLoad();
        }

        /*Adds a load the way CreatePower adds a power source, to the right of where power sources go*/
        private void CreateLoad()
        {
            DesignCanvas newDesignCanvas = FindFocusDesignCanvas(designTabs);
            if (newDesignCanvas != null)
            {
                // The count, and the staggering it drives, come from the same seven part names
                // that CreatePower counts.
                newDesignCanvas.componentCount = 0;
                foreach (FrameworkElement child in newDesignCanvas.Children)
                {
                    if (child.Name == "LoadControl" || child.Name == "PowerControl" || child.Name == "LDOControl" || child.Name == "ResistorControl"
                        || child.Name == "SingleControl" || child.Name == "DualControl" || child.Name == "CapacitorControl")
                        newDesignCanvas.componentCount += 1;
                }
                CloseableTabItem selectedtabitem = designTabs.SelectedItem as CloseableTabItem;
                DesignTabContainer newdesigntabcontainer = selectedtabitem.Content as DesignTabContainer;
                ScrollViewer selectedscrollViewer = newdesigntabcontainer.Template.FindName("scrollViewer", newdesigntabcontainer) as ScrollViewer;

                // The formula matches CreatePower, but the load is shifted 400 units right instead
                // of 100, so a new load lands 300 units to the right of a new power. For 3 parts
                // and no scroll, left = 100 + 30 + 400 = 530.
                double top = (selectedscrollViewer.VerticalOffset) / selectedtabitem.Zoom + 100 + ((newDesignCanvas.componentCount) % 5) * 10;
                double left = (selectedscrollViewer.HorizontalOffset) / selectedtabitem.Zoom + 100 + (((newDesignCanvas.componentCount) % 5) * 10 + 400);

                Load D = new Load();
                Canvas.SetTop(D, top);
                Canvas.SetLeft(D, left);
                // The new load is layered above older parts and numbered through loadIndex, for
                // example "Load4".
                Panel.SetZIndex(D, _zindex++);
                loadIndex++;
                D.ID = "Load" + loadIndex;
                D.LText.Text = D.ID;
                D.ChildrenID = new List<string>();
                // This uses the same label length rule as the power label: one character per 14
                // units of width beyond 32.
                D.LText.MaxLength = Convert.ToInt16((D.Width - 32) / 14);
                D.LText.MaxLines = 1;
                // The same point LoadTerminalClick computes for the input terminal.
                D.InputTerminalCoord = new Point(Math.Round(Canvas.GetLeft(D) + 1 + 100, 3), Math.Round(Canvas.GetTop(D) + D.Height / 2, 3));

                // The load is added through the tab's undo service, like the power part.
                AddPart undo_service_add = new AddPart(newDesignCanvas, D);
                selectedtabitem.undoredoservice.Execute(undo_service_add);
                updateCanUndoRedostatus();
            }
        }
        #endregion
        #region >> Function LoadDragComplete - Deal with after load dragged or resized
        /// <summary>
        /// This runs when a load's drag or resize finishes. It records the change for undo and
        /// clears the terminal markers.
        /// </summary>
        private void LoadDragComplete(object source, RoutedEventArgs args)
        {
            Load H = args.OriginalSource as Load;
            // This only runs under the Hand, Arrow or SizeNWSE cursors. A load reporting a drag
            // while the cursor is Cross or Pen is ignored.
            if (this.Cursor == System.Windows.Input.Cursors.Hand || this.Cursor == System.Windows.Input.Cursors.Arrow || this.Cursor == System.Windows.Input.Cursors.SizeNWSE)
            {
                DesignCanvas selectedDesignCanvas = FindFocusDesignCanvas(designTabs);
                // A command is recorded only if position or size changed. A press and release with
                // no movement leaves the undo history unchanged.
                if (selectedDesignCanvas != null && (H.LeftAfterDrag != H.LeftBeforeDrag || H.TopAfterDrag != H.TopBeforeDrag || H.HeightAfterResize != H.HeightBeforeResize || H.WidthAfterResize != H.WidthBeforeResize))
                {
                    // DragLoad gets the before and after position and size. The after size is the
                    // load's current Height and Width rather than the AfterResize fields.
                    DragLoad selectedDragLoad = new DragLoad(selectedDesignCanvas, H, H.TopBeforeDrag, H.LeftBeforeDrag, H.HeightBeforeResize, H.WidthBeforeResize,
                    H.TopAfterDrag, H.LeftAfterDrag, H.Height, H.Width);
                    CloseableTabItem selectedtabitem = designTabs.SelectedItem as CloseableTabItem;
                    selectedtabitem.undoredoservice.Execute(selectedDragLoad);
                    updateCanUndoRedostatus();
                }
                if (selectedDesignCanvas != null)
                {
                    // The loadinputupper and loadinputlower elements are taken off the canvas
                    // whether or not anything moved.
                    if (selectedDesignCanvas.Children.Contains(loadinputupper)) selectedDesignCanvas.Children.Remove(loadinputupper);
                    if (selectedDesignCanvas.Children.Contains(loadinputlower)) selectedDesignCanvas.Children.Remove(loadinputlower);
                }
                // Finishing a drag always returns the window to "Select" mode.
                Mode = "Select";
            }
        }
        #endregion
        #region >> Function PowerDragComplete - Deal with after power dragged and function that add power to canvas
        /// <summary>
        /// This is the power counterpart of LoadDragComplete. It records a DragPower command and
        /// removes the poweroutputupper and poweroutputlower elements.
        /// </summary>
        private void PowerDragComplete(object source, RoutedEventArgs args)
        {
            Power H = args.OriginalSource as Power;
            if(this.Cursor == System.Windows.Input.Cursors.Hand || this.Cursor == System.Windows.Input.Cursors.Arrow || this.Cursor == System.Windows.Input.Cursors.SizeNWSE)
            {
                DesignCanvas selectedDesignCanvas = FindFocusDesignCanvas(designTabs);
                // A change in position or in size makes the drag worth an undo entry.
                if (selectedDesignCanvas != null && (H.LeftAfterDrag != H.LeftBeforeDrag || H.TopAfterDrag != H.TopBeforeDrag) || (H.HeightAfterResize!=H.HeightBeforeResize || H.WidthAfterResize!=H.WidthBeforeResize))
                {
                    //Dragging operation needs to be saved in commandhistorylist
                    DragPower selectedDragPower =  new DragPower(selectedDesignCanvas, H, H.TopBeforeDrag, H.LeftBeforeDrag, H.HeightBeforeResize, H.WidthBeforeResize,
                    H.TopAfterDrag, H.LeftAfterDrag, H.Height, H.Width);
                    CloseableTabItem selectedtabitem = designTabs.SelectedItem as CloseableTabItem;
                    // The drag command goes to the selected tab's undo service, followed by the
                    // status refresh.
                    selectedtabitem.undoredoservice.Execute(selectedDragPower);
                    updateCanUndoRedostatus();
                }
                // The output markers are removed after every finished drag, changed or not.
                if (selectedDesignCanvas.Children.Contains(poweroutputupper)) selectedDesignCanvas.Children.Remove(poweroutputupper);
                if (selectedDesignCanvas.Children.Contains(poweroutputlower)) selectedDesignCanvas.Children.Remove(poweroutputlower);
                Mode = "Select";
            }
        }
        #endregion
        #region >> Function PowerTerminalClick - Deal with PowerTerminal Click procedure
        /// <summary>
        /// This mirrors LoadTerminalClick. A power part is wired from its output terminal on the
        /// right edge instead of an input on the left.
        /// </summary>
        private void PowerTerminalClick(object source, RoutedEventArgs args)
        {
            // The power is taken from the event's OriginalSource when args are given, or from
            // source when args are null. A new placeholder Power stays if OriginalSource's text
            // lacks "Power".
            Power SelectedPowerControl = new Power();
            if (args != null)
            {
                if (args.OriginalSource.ToString().Contains("Power"))
                {
                    SelectedPowerControl = args.OriginalSource as Power;
                }
            }
            else
            {
                SelectedPowerControl = source as Power;
            }
            DesignCanvas newDesignCanvas = FindFocusDesignCanvas(designTabs);

            // Cross begins a wire at this power's output terminal. Pen ends a wire here.
            if (this.Cursor == System.Windows.Input.Cursors.Cross)
            {
                Mode = "Wiring";
                // The output terminal is 1 + 100 units in from the right edge, rounded to three
                // places. For left 220 and Width 300, x is 419.
                double left = System.Windows.Controls.Canvas.GetLeft(SelectedPowerControl) + SelectedPowerControl.Width - 1 - 100;
                double top = System.Windows.Controls.Canvas.GetTop(SelectedPowerControl) + SelectedPowerControl.Height / 2;
                left = Math.Round(left, 3);
                top = Math.Round(top, 3);
                SelectedPowerControl.OutputTerminalCoord = new Point(left, top);

                // The start part, start point and start net are stored for the second click in the
                // same way as for loads.
                FirstPartID = SelectedPowerControl.ID;
                startPoint = new Point(left, top);
                Routing();
                FirstPartNetID = SelectedPowerControl.NetID;
                this.Cursor = System.Windows.Input.Cursors.Pen;
            }
            else if (this.Cursor == System.Windows.Input.Cursors.Pen)
            {
                // The redundancy rule is the same: the same part, or an already shared net,
                // cancels the wire.
                redundancy = false;
                if (SelectedPowerControl.ID == FirstPartID) redundancy = true;
                if (FirstPartNetID != null && FirstPartNetID != "Null" && FirstPartNetID == SelectedPowerControl.NetID) redundancy = true;
                
                // A wire that started on another wire ends here as a junction on that wire's net.
                if(FirstPartID.Contains("Wire"))
                {
                    WireControl H = newDesignCanvas.findWireControlByID(FirstPartID);  //wire1
                    if (newDesignCanvas.Children.Contains(sketchline))
                    {
                        newDesignCanvas.Children.Remove(sketchline);
                        string newpath = pathfigure.ToString();
                        List<Point> points = new List<Point>();
                        Point TPoint = new Point();
                        // The junction point comes from the start wire's FPoint and the sketch's
                        // start, chosen by the wire's cursortype. Any cursortype other than SizeWE
                        // or SizeNS leaves (0, 0).
                        if (H.cursortype == System.Windows.Input.Cursors.SizeWE)
                        {
                            TPoint = new Point(Math.Round(H.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3));
                        }
                        else if (H.cursortype == System.Windows.Input.Cursors.SizeNS)
                        {
                            TPoint = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(H.FPoint.Y, 3));
                        }
                        // Here the end point is the power's output terminal; otherwise the steps
                        // are the same as in the load handler.
                        points = DataPathToPoint(pathsegmentCollection.Count, newpath, SelectedPowerControl.OutputTerminalCoord);
                        RoundingPointsFromPointlist(points);
                        // The first point is overwritten only after rounding, so the junction
                        // stays exactly on the start wire.
                        points[0] = TPoint;
                        NetConnection X = newDesignCanvas.findNetConnectionByID(H.NetId);
                        if (newDesignCanvas != null)
                        {
                            // Undo-Service
                            AddJunction undo_service_add = new AddJunction(newDesignCanvas, X, points, wireIndex, FirstPartID, SelectedPowerControl.ID, TPoint);
                            CloseableTabItem selectedtabitem = designTabs.SelectedItem as CloseableTabItem;
                            selectedtabitem.undoredoservice.Execute(undo_service_add);
                            updateCanUndoRedostatus();
                        }
                        // As for loads, a junction moves wireIndex one further than the segment
                        // count.
                        wireIndex = wireIndex + points.Count - 1 + 1;
                        if (newDesignCanvas.Children.Contains(sketch)) newDesignCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();

                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        // The cursor returns to Cross and Mode stays "Wiring" after a successful
                        // junction.
                        this.Cursor = System.Windows.Input.Cursors.Cross;
                    }
                }
                // As in the load handler, this check is skipped after the junction branch.
                else if (!redundancy)
                {
                    // The output terminal is recomputed from the power's current position before
                    // one of the four net cases is chosen.
                    double left = System.Windows.Controls.Canvas.GetLeft(SelectedPowerControl) + SelectedPowerControl.Width - 1 - 100;
                    double top = System.Windows.Controls.Canvas.GetTop(SelectedPowerControl) + SelectedPowerControl.Height / 2;
                    left = Math.Round(left, 3);
                    top = Math.Round(top, 3);
                    // Case one: neither end is in a net, so a new numbered net is created and
                    // filled by createConnection.
                    if ((FirstPartNetID == null || FirstPartNetID == "Null") && SelectedPowerControl.NetID == null)
                    {
                        SelectedPowerControl.OutputTerminalCoord = new Point(left, top);
                        if (newDesignCanvas.Children.Contains(sketchline)) newDesignCanvas.Children.Remove(sketchline);
                        string newpath = pathfigure.ToString();
                        List<Point> points = new List<Point>();
                        points = DataPathToPoint(pathsegmentCollection.Count, newpath, SelectedPowerControl.OutputTerminalCoord);
                        RoundingPointsFromPointlist(points);
                        
                        // The next free net number is used. The canvas is set on the new net
                        // before createConnection is called.
                        NetConnection X = new NetConnection();
                        netIndex++;
                        X.ID = "NetConnection" + netIndex;
                        X.canvas = newDesignCanvas;
                        createConnection(newDesignCanvas, X, points, wireIndex, FirstPartID, SelectedPowerControl.ID);

                        // wireIndex advances by one per segment, that is, points.Count - 1.
                        wireIndex = wireIndex + points.Count - 1;
                        if (newDesignCanvas.Children.Contains(sketch)) newDesignCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = System.Windows.Input.Cursors.Cross;                   
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";                  
                    }
                    else if (FirstPartNetID != null && FirstPartNetID != "Null" && SelectedPowerControl.NetID == null)
                    {
                        // Case two: only the start part has a net, so this power joins it.
                        SelectedPowerControl.OutputTerminalCoord = new Point(left, top);
                        if (newDesignCanvas.Children.Contains(sketchline))
                        {
                            newDesignCanvas.Children.Remove(sketchline);
                        }
                        string newpath = pathfigure.ToString();
                        List<Point> points = new List<Point>();
                        points = DataPathToPoint(pathsegmentCollection.Count, newpath, SelectedPowerControl.OutputTerminalCoord);
                        RoundingPointsFromPointlist(points);
                        NetConnection X = new NetConnection();
                        // The start part's net is found by scanning canvas children whose Name
                        // contains "Net" and comparing IDs. If none is found, the new, unattached
                        // NetConnection remains.
                        foreach (var child in newDesignCanvas.Children)
                        {
                            FrameworkElement fe = child as FrameworkElement;
                            if (fe.Name.Contains("Net"))
                            {
                                NetConnection D = fe as NetConnection;
                                if (D.ID == FirstPartNetID)
                                {
                                    X = D;
                                    break;
                                }
                            }
                        }

                        // The new wire and this power are added to the start net.
                        addConnection(newDesignCanvas, X, points, wireIndex, FirstPartID, SelectedPowerControl.ID);

                        wireIndex = wireIndex + points.Count - 1;
                        if (newDesignCanvas.Children.Contains(sketch)) newDesignCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = System.Windows.Input.Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    else if (SelectedPowerControl.NetID != null && SelectedPowerControl.NetID != "Null" && (FirstPartNetID == null || FirstPartNetID == "Null"))
                    {
                        // Case three: only this power has a net. The start part joins the power's
                        // net.
                        SelectedPowerControl.OutputTerminalCoord = new Point(left, top);
                        if (newDesignCanvas.Children.Contains(sketchline))
                        {
                            newDesignCanvas.Children.Remove(sketchline);
                        }
                        string newpath = pathfigure.ToString();
                        List<Point> points = new List<Point>();
                        points = DataPathToPoint(pathsegmentCollection.Count, newpath, SelectedPowerControl.OutputTerminalCoord);
                        RoundingPointsFromPointlist(points);
                        NetConnection X = new NetConnection();
                        foreach (var child in newDesignCanvas.Children)
                        {
                            FrameworkElement fe = child as FrameworkElement;
                            if (fe.Name.Contains("Net"))
                            {
                                NetConnection D = fe as NetConnection;
                                // The lookup key here is the power's own NetID.
                                if (D.ID == SelectedPowerControl.NetID)
                                {
                                    X = D;
                                    break;
                                }
                            }
                        }

                        addConnection(newDesignCanvas, X, points, wireIndex, FirstPartID, SelectedPowerControl.ID);

                        wireIndex = wireIndex + points.Count - 1;
                        if (newDesignCanvas.Children.Contains(sketch)) newDesignCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        
                        this.Cursor = System.Windows.Input.Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    else if (FirstPartNetID != null && FirstPartNetID != "Null" && SelectedPowerControl.NetID != null && SelectedPowerControl.NetID != "Null" && FirstPartNetID != SelectedPowerControl.NetID)
                    {
                        // Case four: both ends are in different nets, which mergeConnections joins
                        // through the new wire.
                        SelectedPowerControl.OutputTerminalCoord = new Point(left, top);
                        if (newDesignCanvas.Children.Contains(sketchline))
                        {
                            newDesignCanvas.Children.Remove(sketchline);
                        }
                        string newpath = pathfigure.ToString();
                        List<Point> points = new List<Point>();
                        points = DataPathToPoint(pathsegmentCollection.Count, newpath, SelectedPowerControl.OutputTerminalCoord);
                        RoundingPointsFromPointlist(points);
                        NetConnection X = new NetConnection();
                        foreach (var child in newDesignCanvas.Children)
                        {
                            FrameworkElement fe = child as FrameworkElement;
                            if (fe.Name.Contains("Net"))
                            {
                                NetConnection D = fe as NetConnection;
                                if (D.ID == FirstPartNetID)
                                {
                                    X = D;
                                    break;
                                }
                            }
                        }
                        // The second scan finds the power's net, which becomes Y in the merge.
                        NetConnection Y = new NetConnection();
                        foreach (var child in newDesignCanvas.Children)
                        {
                            FrameworkElement fe = child as FrameworkElement;
                            if (fe.Name.Contains("Net"))
                            {
                                NetConnection D = fe as NetConnection;
                                if (D.ID == SelectedPowerControl.NetID)
                                {
                                    Y = D;
                                    break;
                                }
                            }
                        }

                        // Both nets, the wire points, the next wire index and the IDs of both ends
                        // are passed to mergeConnections.
                        mergeConnections(newDesignCanvas, X, Y, points, wireIndex, FirstPartID, SelectedPowerControl.ID);

                        wireIndex = wireIndex + points.Count - 1;
                        if (newDesignCanvas.Children.Contains(sketch)) newDesignCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        this.Cursor = System.Windows.Input.Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                }
                else if(redundancy)
                {
                    // A redundant click discards the sketch and leaves wiring, ending in "Select"
                    // mode with the Arrow cursor.
                    if (newDesignCanvas.Children.Contains(sketchline))
                    {
                        newDesignCanvas.Children.Remove(sketchline);
                    }
                    if (newDesignCanvas.Children.Contains(sketch))
                    {
                        newDesignCanvas.Children.Remove(sketch);
                    }
                    FirstClickList.Clear();
                    SecondClickList.Clear();
                    FirstPartID = "Null";
                    FirstPartNetID = "Null";
                    Mode = "Select";
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                }
            }         
        }
        #endregion
        #region >> Function IC_Click - Show hide method for IC panel
        /// <summary>
        /// The IC panel toggles between Collapsed and Visible. IsVisible is also false while a
        /// parent is hidden, so in that state the click sets the panel to Visible.
        /// </summary>
        private void IC_Click(object sender, RoutedEventArgs e)
        {
            ICPanel.Visibility = ICPanel.IsVisible ? Visibility.Collapsed : Visibility.Visible;
        }
        #endregion
        #region >> Function OBDERENProductSearch - Coonecting to foreign network
        private void OBDERENProductSearch_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start with a web address hands it to the system's default handler, normally
            // the browser, to open a product search page.
            System.Diagnostics.Process.Start("http://www.vendor.example/parametric/Switching_Regulator");
        }
        #endregion
        #region  >> Function Component_Click - Deal with adding converter
        //This function to try to add converter to the place where it was not overlaped with others
        private void Component_Click(object sender, RoutedEventArgs e)
        {
            // Reset runs first, then the converter is created and placed.
            Reset();
            CreateConverter();        
        }

        /// <summary>
        /// Adds a Single converter at the top-left of the visible area. The placement uses the same
        /// staggering as power and load, but with no extra horizontal shift.
        /// </summary>
        private void CreateConverter()
        {
            DesignCanvas newDesignCanvas = FindFocusDesignCanvas(designTabs);
            if (newDesignCanvas != null)
            {
                // The part count is rebuilt from the seven part names before it drives the
                // stagger.
                newDesignCanvas.componentCount = 0;
                foreach (FrameworkElement child in newDesignCanvas.Children)
                {
                    if (child.Name == "LoadControl" || child.Name == "PowerControl" || child.Name == "LDOControl" || child.Name == "ResistorControl"
                        || child.Name == "SingleControl" || child.Name == "DualControl" || child.Name == "CapacitorControl")
                        newDesignCanvas.componentCount += 1;
                }
                CloseableTabItem selectedtabitem = designTabs.SelectedItem as CloseableTabItem;
                
                double top;
                double left;
                ScrollViewer selectedscrollViewer = new ScrollViewer();
                //get component top and left distance to avoid overlap
                if (selectedtabitem != null)
                {
                    DesignTabContainer newdesigntabcontainer = selectedtabitem.Content as DesignTabContainer;
                    selectedscrollViewer = newdesigntabcontainer.Template.FindName("scrollViewer", newdesigntabcontainer) as ScrollViewer;
                }
                
                // adding converter at left top of screen
                top = (selectedscrollViewer.VerticalOffset) / selectedtabitem.Zoom + 100 + ((newDesignCanvas.componentCount) % 5) * 10;
                // Unlike power (+100) and load (+400), no extra horizontal shift is added here, so
                // converters land furthest left. For 2 parts and no scroll, left = 100 + 20 = 120.
                left = (selectedscrollViewer.HorizontalOffset) / selectedtabitem.Zoom + 100 + (((newDesignCanvas.componentCount)%5 ) * 10);

                Single D = new Single();
                // compIndex numbers converters. The ID "SingleControl" + n is also shown as the
                // label text.
                compIndex++;
                D.ID = "SingleControl" + compIndex;
                D.ChildrenID = new List<string>();
                Canvas.SetTop(D, top);
                Canvas.SetLeft(D, left);

                // Converters are layered through the same _zindex counter as the other parts.
                Panel.SetZIndex(D, _zindex++);
                D.LText.Text = D.ID;
                // Both terminals sit at half of (Height - 30) below the top. For Height 150, that
                // is top + 60. Input is 1 + 100 units in from the left edge; output is 1 + 100
                // units in from the right edge.
                D.InputTerminalCoord = new Point(Canvas.GetLeft(D) + 1 + 100, Canvas.GetTop(D) + (D.Height - 30) / 2);
                D.OutputTerminalCoord = new Point(Canvas.GetLeft(D) + D.Width - 1 - 100, Canvas.GetTop(D) + (D.Height - 30) / 2);

                // The output terminal is computed again and rounded to three places. It replaces
                // the unrounded value set just above, while the input terminal stays unrounded.
                double left2 = Canvas.GetLeft(D) + D.Width - 1 - 100;
                double top2 = Canvas.GetTop(D) + (D.Height - 30) / 2;
                left2 = Math.Round(left2, 3);
                top2 = Math.Round(top2, 3);
                D.OutputTerminalCoord = new Point(left2, top2);


                //USE UNDO SERVICE
                AddPart undo_service_add = new AddPart(newDesignCanvas,D);
                // The converter is added through the tab's undo service with an AddPart command.
                selectedtabitem.undoredoservice.Execute(undo_service_add);
                updateCanUndoRedostatus();
            }
        }
        #endregion
        #region >> Function ConverterDragComplete - Deal with after dragging converter
        /// <summary>
        /// Records a converter's drag or resize for undo and removes the four terminal markers, two
        /// for input and two for output.
        /// </summary>
        private void ConverterDragComplete(object source, RoutedEventArgs args)
        {
            // This only acts under the Hand, Arrow or SizeNWSE cursors, so wiring clicks do not
            // count as drags.
            if (this.Cursor == System.Windows.Input.Cursors.Hand || this.Cursor == System.Windows.Input.Cursors.Arrow || this.Cursor == System.Windows.Input.Cursors.SizeNWSE)
            {
                Single H = args.OriginalSource as Single;
                DesignCanvas selectedDesignCanvas = FindFocusDesignCanvas(designTabs);
                // A change in position or size leads to a DragConverter entry. The test checks
                // designTabs rather than the canvas.
                if (designTabs != null && (H.LeftAfterDrag != H.LeftBeforeDrag || H.TopAfterDrag != H.TopBeforeDrag) || (H.HeightAfterResize!=H.HeightBeforeResize || H.WidthAfterResize!=H.WidthBeforeResize))
                {
                    //Dragging operation needs to be saved      
                    DragConverter drag_converter =  new DragConverter(selectedDesignCanvas, H, H.TopBeforeDrag, H.LeftBeforeDrag, H.HeightBeforeResize, H.WidthBeforeResize,
                    H.TopAfterDrag, H.LeftAfterDrag, H.Height, H.Width);
                    CloseableTabItem selectedtabitem = designTabs.SelectedItem as CloseableTabItem;
                    selectedtabitem.undoredoservice.Execute(drag_converter);
                    updateCanUndoRedostatus();
                }
                // All four converter markers are removed after every finished drag.
                if (selectedDesignCanvas.Children.Contains(converteroutputupper)) selectedDesignCanvas.Children.Remove(converteroutputupper);
                if (selectedDesignCanvas.Children.Contains(converteroutputlower)) selectedDesignCanvas.Children.Remove(converteroutputlower);
                if (selectedDesignCanvas.Children.Contains(converterinputupper)) selectedDesignCanvas.Children.Remove(converterinputupper);
                if (selectedDesignCanvas.Children.Contains(converterinputlower)) selectedDesignCanvas.Children.Remove(converterinputlower);
                // Finishing the drag returns the window to "Select" mode.
                Mode = "Select";
            }
        }
        #endregion

    }
}
