/*
 * Moves the wires attached to a Dual control after the control is dragged or resized, as one
 * undoable diagram command. Redo and Undo place the control at the stored new or old position and
 * size, while Execute leaves it where it is; all three then call DualControlDragUpdate. That
 * method derives the control's three terminal points from its canvas position and size and
 * compares them with the terminal points stored on the control to get offsets. It then handles
 * each canvas wire listed in the control's ChildrenID in one of three ways: it stretches the wire,
 * moves it together with a wire it is joined to, or splits it by adding a new wire. The stored
 * terminal points are overwritten only at the end, so every endpoint match during an update is
 * made against the old positions.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;


namespace PellaRen
{
    /// <summary>
    /// Holds one drag or resize of a Dual control as a reversible IDiagramCommand. The canvas and
    /// control are fixed at construction, and the eight numbers describe the control's box before
    /// and after the change.
    /// </summary>
    class DragDualControl: IDiagramCommand
    {

        /// <summary>
        /// Canvas whose Children are searched for the control and its wires, and to which wires
        /// created by a split are added.
        /// </summary>
        public DesignCanvas designCanvas { get; set; }
        public Dual DualControl { get; set; }
        /// <summary>
        /// Left, Top, width and height describe the control before the change, and the new*
        /// properties after it. Undo and Redo copy a size only when the two values differ, so an
        /// unchanged dimension is not reassigned.
        /// </summary>
        public double Top { get; set; }
        public double Left { get; set; }
        public double height { get; set; }
        public double width { get; set; }
        public double newTop { get; set; }
        public double newLeft { get; set; }
        public double newHeight { get; set; }
        public double newWidth { get; set; }

        /// <summary>
        /// Stores all ten arguments as given, with no range check. A null canvas or control throws
        /// ArgumentNullException at once, which is why the members below do not test designCanvas
        /// for null before using it.
        /// </summary>
        public DragDualControl(DesignCanvas canvas, Dual _Dual, double top, double left, double Height, double Width, double newtop, double newleft, double newheight, double newwidth)
        {
            if (canvas == null)
                throw new ArgumentNullException("canvas");
            if (_Dual == null)
                throw new ArgumentNullException("DualControl");

            designCanvas = canvas;
            DualControl = _Dual;
            Top = top;
            Left = left;
            height = Height;
            width = Width;
            newTop = newtop;
            newLeft = newleft;
            newHeight = newheight;
            newWidth = newwidth;
        }


        /// <summary>
        /// Leaves the control where it is and only brings its wires and terminal points up to date
        /// with its present position and size. When the control is no longer a child of the canvas,
        /// nothing happens.
        /// </summary>
        public void Execute()
        {
            if (DualControl != null && designCanvas.Children.Contains(DualControl))
            {

                DualControlDragUpdate(DualControl, designCanvas);
            }
        }
        /// <summary>
        /// Moves the control back to its stored Left and Top and restores the old height or width
        /// where the change altered them, then runs the same wire update as Redo. That update
        /// measures offsets from the terminal points stored by the previous update, so the wires
        /// follow the control back by the same distance.
        /// </summary>
        public void Undo()
        {
            if (DualControl != null && designCanvas.Children.Contains(DualControl))
            {
                Canvas.SetLeft(DualControl, Left);
                Canvas.SetTop(DualControl, Top);
                if (height != newHeight)
                    DualControl.Height = height;
                if (width != newWidth)
                    DualControl.Width = width;

                DualControlDragUpdate(DualControl, designCanvas);

                NetConnection NetControl;
                foreach (FrameworkElement child in designCanvas.Children)
                {
                    if (DualControl.InputNetID != null)
                    {
                        if (child.Name.Contains("NetConnection") && child.Name.Contains(DualControl.InputNetID))
                        {
                            NetControl = new NetConnection();
                            NetControl = child as NetConnection;
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Reapplies the after-change position and size. A negative left or top is clamped to 0
        /// after it is set. For example, newLeft -12 places the control at 0, and the wires are
        /// then moved by the offset to 0, not to -12.
        /// </summary>
        public void Redo()
        {
            if (DualControl != null && designCanvas.Children.Contains(DualControl))
            {
                Canvas.SetLeft(DualControl, newLeft);
                Canvas.SetTop(DualControl, newTop);
                if (Canvas.GetLeft(DualControl) < 0)
                    Canvas.SetLeft(DualControl, 0);
                if (Canvas.GetTop(DualControl) < 0)
                    Canvas.SetTop(DualControl, 0);
                if (height != newHeight)
                    DualControl.Height = newHeight;
                if (width != newWidth)
                    DualControl.Width = newWidth;

                DualControlDragUpdate(DualControl, designCanvas);
            }

        }
        /// <summary>
        /// Label of the command: "Drag" followed by the control's ID, so an ID of "X" gives
        /// "DragX". The setter ignores any value.
        /// </summary>
        public string Title
        {
            get
            {
                return "Drag" + DualControl.ID;
            }
            set { }
        }
        /// <summary>
        /// Always 0; the setter discards its value.
        /// </summary>
        public int Grouping
        {
            get
            {
                return 0;
            }
            set { }
        }

        /// <summary>
        /// Recomputes the control's three terminal points from its canvas position and size. It
        /// then moves or splits every attached wire so that the wire still reaches those points,
        /// and finally stores the new points on the control. Execute, Undo and Redo all end in this
        /// method, and each call measures its offsets from the points the previous call stored.
        /// </summary>
        private void DualControlDragUpdate(Dual DualControl, DesignCanvas designCanvas)
        {
            // Terminals sit at fixed distances from the control's edges. Both outputs are 101 in
            // from the right and the input is 101 in from the left. Output 1 is 35 below the top,
            // output 2 is 85 above the bottom, and the input is at half of height minus 50. For
            // left 200, top 100, width 300 and height 250, this gives outputx 399, inputx 301,
            // outputy1 135, outputy2 265 and inputy 200.
            double outputx = Canvas.GetLeft(DualControl) + DualControl.Width - 1 - 100;
            double inputx = Canvas.GetLeft(DualControl) + 1 + 100;
            double outputy1 = Canvas.GetTop(DualControl) + 35;
            double outputy2 = Canvas.GetTop(DualControl) + (DualControl.Height - 50 - 30 - 5);
            double inputy = Canvas.GetTop(DualControl) + (DualControl.Height - 50) / 2;

            // Rounding to three decimals keeps the terminal coordinates on the same grid as the
            // wire endpoints written from them. This matters because all endpoint matching below
            // uses exact Point equality.
            outputx = Math.Round(outputx, 3);
            outputy1 = Math.Round(outputy1, 3);
            outputy2 = Math.Round(outputy2, 3);
            inputx = Math.Round(inputx, 3);
            inputy = Math.Round(inputy, 3);
            // The stored terminal points still hold the values from the last update, so these
            // differences are how far each terminal moved. Continuing the example after a drag
            // from left 150 to 200 with no height change, the old inputx 251 gives xoffset_input
            // 50. Both outputs share one x, so output 1 alone gives the output offset, and yoffset
            // comes from the input terminal only.
            double xoffset_input = inputx - DualControl.InputTerminalCoord.X;
            double xoffset_output = outputx - DualControl.OutputTerminalCoord1.X;
            double yoffset = inputy - DualControl.InputTerminalCoord.Y;
            // round to 3 digits
            xoffset_input = Math.Round(xoffset_input, 3);
            xoffset_output = Math.Round(xoffset_output, 3);
            yoffset = Math.Round(yoffset, 3);
            
            // A control with no attached wires skips straight to storing the new terminal points.
            if (DualControl.ChildrenID.Count != 0)
            {
                WireControl iwire = new WireControl();
                List<WireControl> NetOfWire = new List<WireControl>();
                // Collects the canvas wires whose ID is in the control's ChildrenID. Only elements
                // whose Name contains "Wire" are considered.
                foreach (FrameworkElement child in designCanvas.Children)
                {
                    if (child.Name.Contains("Wire"))// find Wire 
                    {
                        iwire = child as WireControl;
                        if (DualControl.ChildrenID.Contains(iwire.ID))
                        {
                            NetOfWire.Add(iwire);
                        }
                    }

                }

                // Each attached wire is classified by its own ChildrenID before it is moved.
                for (int i = 0; i < NetOfWire.Count; i++)
                {
                    WireControl Wire = new WireControl();
                    WireControl newWire = new WireControl();
                    Wire = NetOfWire[i];
                    // IsNewConnection starts true, so a wire with fewer than two children counts
                    // as a new connection. So does a wire with exactly two children when neither
                    // child names a wire.
                    bool IsNewConnection = true;
                    bool IsTee = false;
                    if (Wire.ChildrenID.Count == 2)
                    {
                        for(int z=0; z<Wire.ChildrenID.Count; z++)
                        {
                            if (Wire.ChildrenID[z].Contains("Wire"))// direct connection
                            {
                                IsNewConnection = false;
                                break;
                            }
                        }
                        
                    }
                    // With more than two children, IsNewConnection is never set false. A tee
                    // therefore goes to the stretch-or-split branch and not to the joined-wire
                    // move.
                    if (Wire.ChildrenID.Count > 2) // three connection point
                    {
                        IsTee = true;
                    }
                    else if (IsNewConnection == false)// direct connection
                    {
                        // A wire with two children, one of which is a wire, is moved together with
                        // that joined wire, keeping the joint between them, instead of being
                        // stretched or split.
                        MoveWireAfterDualControlDrag_NoDirectConnection(designCanvas, Wire, DualControl, xoffset_input, xoffset_output, yoffset);
                    }

                    if (IsNewConnection || IsTee)
                    {
                        // A wire is stretched in place only when the move runs along its own
                        // direction. A vertical (SizeNS) wire needs no vertical shift, and a
                        // horizontal (SizeWE) wire needs no horizontal shift at the terminal it joins. Any other
                        // move would bend it, so the else branch splits it instead.
                        if ((Wire.cursortype == System.Windows.Input.Cursors.SizeNS && yoffset == 0) || ((Wire.cursortype == System.Windows.Input.Cursors.SizeWE) && ((Wire.FPoint == DualControl.InputTerminalCoord || Wire.SPoint == DualControl.InputTerminalCoord) ? xoffset_input == 0 : xoffset_output == 0)))
                        {

                            // Only the first endpoint that equals an old terminal point is moved,
                            // tested in the order output 1, output 2, input. An output end keeps
                            // its x plus the output offset and takes the new output y outright,
                            // while an input end is shifted by both input offsets. If neither end
                            // equals a terminal point, the wire is redrawn unchanged.
                            if (Wire.FPoint == DualControl.OutputTerminalCoord1)
                            {
                                Wire.FPoint = new Point(Wire.FPoint.X +xoffset_output, outputy1);

                            }
                            else if (Wire.SPoint == DualControl.OutputTerminalCoord1)
                            {
                                Wire.SPoint = new Point(Wire.SPoint.X  + xoffset_output, outputy1);
                            }
                            else if (Wire.FPoint == DualControl.OutputTerminalCoord2)
                            {
                                Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, outputy2);

                            }
                            else if (Wire.SPoint == DualControl.OutputTerminalCoord2)
                            {
                                Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, outputy2);

                            }
                            else if (Wire.FPoint == DualControl.InputTerminalCoord)
                            {
                                Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, Wire.FPoint.Y + yoffset);

                            }
                            else if (Wire.SPoint == DualControl.InputTerminalCoord)
                            {
                                Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, Wire.SPoint.Y + yoffset);
                            }

                            Wire.DrawWire();

                        }

                        else // split
                        {
                            // Splits the wire. A new wire is created between the old wire's end
                            // near the terminal and the terminal's new point, and the new wire
                            // takes the old wire's place in the control's ChildrenID. The net
                            // named by the old wire's NetId is looked up so the new wire can be
                            // added to it.
                            NetConnection net = designCanvas.findNetConnectionByID(Wire.NetId);
                            newWire.ChildrenID = new List<string>();
                            int wireID = 0;
                             // The wire ID comes from a counter on the main window: the current
                             // wireIndex plus one, with the counter then advanced by one. With
                             // wireIndex 7, the new wire is named "Wire8" and the counter becomes
                             // 8.
                             MainWindow win = System.Windows.Application.Current.MainWindow as MainWindow;
                             wireID = win.wireIndex;
                             win.wireIndex = win.wireIndex + 1;
                             int loc = wireID + 1;
                             newWire.ID = "Wire" + loc;
                            // The links run both ways. The old wire lists the new one, and the new
                            // one lists the control and the old wire.
                            if (!Wire.ChildrenID.Contains(newWire.ID))
                            {
                                Wire.ChildrenID.Add(newWire.ID);
                            }
                            newWire.NetId = Wire.NetId;
                            // After this swap, the control reaches the old wire only through the
                            // new one, and a later drag of the control moves the new wire.
                            DualControl.ChildrenID.Remove(Wire.ID);
                            DualControl.ChildrenID.Add(newWire.ID);

                            if (!newWire.ChildrenID.Contains(DualControl.ID))
                                newWire.ChildrenID.Add(DualControl.ID);
                            newWire.ChildrenID.Add(Wire.ID);
                            for(int index=0; index<Wire.ChildrenID.Count; index++)
                            {
                                if (!Wire.ChildrenID[index].Contains(DualControl.ID))
                                {
                                    Wire.ChildrenID.Remove(DualControl.ID);
                                }
                            }
                            // reset wire's coordination if wire's connection point is in the terminal area
                            if (Wire.cursortype == System.Windows.Input.Cursors.SizeWE)
                            {

                                // For a SizeWE wire, an end counts as on a terminal when it lies
                                // strictly within one terminal rectangle's rendered width and
                                // height of the old terminal point on each side. For a point (251,
                                // 150) and a 10 by 10 rectangle, an end at (255, 146) matches but
                                // one at (261, 150) does not. The matched end keeps its x and
                                // moves to the terminal's new y, and the new wire runs level from
                                // there to the new terminal point.
                                if ((Wire.FPoint.X < DualControl.OutputTerminalCoord1.X  + DualControl.OutputTerminalRect1.ActualWidth && Wire.FPoint.X > DualControl.OutputTerminalCoord1.X  - DualControl.OutputTerminalRect1.ActualWidth) && (Wire.FPoint.Y < DualControl.OutputTerminalCoord1.Y + DualControl.OutputTerminalRect1.ActualHeight && Wire.FPoint.Y > DualControl.OutputTerminalCoord1.Y  - DualControl.OutputTerminalRect1.ActualHeight))
                                {
                                    Wire.FPoint = new Point(Wire.FPoint.X, outputy1);
                                    newWire.FPoint = Wire.FPoint;
                                    newWire.SPoint = new Point(outputx, outputy1);

                                }
                                if ((Wire.SPoint.X < DualControl.OutputTerminalCoord1.X  + DualControl.OutputTerminalRect1.ActualWidth && Wire.SPoint.X > DualControl.OutputTerminalCoord1.X  - DualControl.OutputTerminalRect1.ActualWidth) && (Wire.SPoint.Y < DualControl.OutputTerminalCoord1.Y  + DualControl.OutputTerminalRect1.ActualHeight && Wire.SPoint.Y > DualControl.OutputTerminalCoord1.Y  - DualControl.OutputTerminalRect1.ActualHeight))
                                {
                                    Wire.SPoint = new Point(Wire.SPoint.X, outputy1);
                                    newWire.FPoint = Wire.SPoint;
                                    newWire.SPoint = new Point(outputx, outputy1);

                                }
                                // The six area tests are not exclusive, so where an end lies in
                                // more than one terminal area, the later match sets newWire's
                                // points.
                                if ((Wire.FPoint.X < DualControl.OutputTerminalCoord2.X  + DualControl.OutputTerminalRect2.ActualWidth && Wire.FPoint.X > DualControl.OutputTerminalCoord2.X  - DualControl.OutputTerminalRect2.ActualWidth) && (Wire.FPoint.Y < DualControl.OutputTerminalCoord2.Y  + DualControl.OutputTerminalRect2.ActualHeight && Wire.FPoint.Y > DualControl.OutputTerminalCoord2.Y  - DualControl.OutputTerminalRect2.ActualHeight))
                                {
                                    Wire.FPoint = new Point(Wire.FPoint.X, outputy2);
                                    newWire.FPoint = Wire.FPoint;
                                    newWire.SPoint = new Point(outputx, outputy2);


                                }
                                if ((Wire.SPoint.X < DualControl.OutputTerminalCoord2.X  + DualControl.OutputTerminalRect2.ActualWidth && Wire.SPoint.X > DualControl.OutputTerminalCoord2.X  - DualControl.OutputTerminalRect2.ActualWidth) && (Wire.SPoint.Y < DualControl.OutputTerminalCoord2.Y  + DualControl.OutputTerminalRect2.ActualHeight && Wire.SPoint.Y > DualControl.OutputTerminalCoord2.Y  - DualControl.OutputTerminalRect2.ActualHeight))
                                {
                                    Wire.SPoint = new Point(Wire.SPoint.X, outputy2);
                                    newWire.FPoint = Wire.SPoint;
                                    newWire.SPoint = new Point(outputx, outputy2);
                                }
                                if ((Wire.FPoint.X < DualControl.InputTerminalCoord.X + DualControl.InputTerminalRect.ActualWidth && Wire.FPoint.X > DualControl.InputTerminalCoord.X  - DualControl.InputTerminalRect.ActualWidth) && (Wire.FPoint.Y < DualControl.InputTerminalCoord.Y  + DualControl.InputTerminalRect.ActualHeight && Wire.FPoint.Y > DualControl.InputTerminalCoord.Y  - DualControl.InputTerminalRect.ActualHeight))
                                {
                                    Wire.FPoint = new Point(Wire.FPoint.X, inputy);
                                    newWire.FPoint = Wire.FPoint;
                                    newWire.SPoint = new Point(inputx, inputy);

                                }
                                if ((Wire.SPoint.X < DualControl.InputTerminalCoord.X  + DualControl.InputTerminalRect.ActualWidth && Wire.SPoint.X > DualControl.InputTerminalCoord.X  - DualControl.InputTerminalRect.ActualWidth) && (Wire.SPoint.Y < DualControl.InputTerminalCoord.Y  + DualControl.InputTerminalRect.ActualHeight && Wire.SPoint.Y > DualControl.InputTerminalCoord.Y  - DualControl.InputTerminalRect.ActualHeight))
                                {
                                    Wire.SPoint = new Point(Wire.SPoint.X, inputy);
                                    newWire.FPoint = Wire.SPoint;
                                    newWire.SPoint = new Point(inputx, inputy);
                                }
                            }
                            // For a SizeNS wire, the same six area tests apply, but the matched
                            // end keeps its y and takes the terminal's new x. The new wire then
                            // runs straight along y from there to the new terminal point.
                            if (Wire.cursortype == System.Windows.Input.Cursors.SizeNS)
                            {
                                if ((Wire.FPoint.X < DualControl.OutputTerminalCoord1.X  + DualControl.OutputTerminalRect1.ActualWidth && Wire.FPoint.X > DualControl.OutputTerminalCoord1.X  - DualControl.OutputTerminalRect1.ActualWidth) && (Wire.FPoint.Y < DualControl.OutputTerminalCoord1.Y  + DualControl.OutputTerminalRect1.ActualHeight && Wire.FPoint.Y > DualControl.OutputTerminalCoord1.Y  - DualControl.OutputTerminalRect1.ActualHeight))
                                {
                                    Wire.FPoint = new Point(outputx, Wire.FPoint.Y);
                                    newWire.FPoint = Wire.FPoint;
                                    newWire.SPoint = new Point(outputx, outputy1);

                                }
                                if ((Wire.SPoint.X < DualControl.OutputTerminalCoord1.X  + DualControl.OutputTerminalRect1.ActualWidth && Wire.SPoint.X > DualControl.OutputTerminalCoord1.X  - DualControl.OutputTerminalRect1.ActualWidth) && (Wire.SPoint.Y < DualControl.OutputTerminalCoord1.Y  + DualControl.OutputTerminalRect1.ActualHeight && Wire.SPoint.Y > DualControl.OutputTerminalCoord1.Y  - DualControl.OutputTerminalRect1.ActualHeight))
                                {
                                    Wire.SPoint = new Point(outputx, Wire.SPoint.Y);
                                    newWire.FPoint = Wire.SPoint;
                                    newWire.SPoint = new Point(outputx, outputy1);

                                }
                                if ((Wire.FPoint.X < DualControl.OutputTerminalCoord2.X  + DualControl.OutputTerminalRect2.ActualWidth && Wire.FPoint.X > DualControl.OutputTerminalCoord2.X  - DualControl.OutputTerminalRect2.ActualWidth) && (Wire.FPoint.Y < DualControl.OutputTerminalCoord2.Y  + DualControl.OutputTerminalRect2.ActualHeight && Wire.FPoint.Y > DualControl.OutputTerminalCoord2.Y  - DualControl.OutputTerminalRect2.ActualHeight))
                                {
                                    Wire.FPoint = new Point(outputx, Wire.FPoint.Y);
                                    newWire.FPoint = Wire.FPoint;
                                    newWire.SPoint = new Point(outputx, outputy2);


                                }
                                if ((Wire.SPoint.X < DualControl.OutputTerminalCoord2.X  + DualControl.OutputTerminalRect2.ActualWidth && Wire.SPoint.X > DualControl.OutputTerminalCoord2.X  - DualControl.OutputTerminalRect2.ActualWidth) && (Wire.SPoint.Y < DualControl.OutputTerminalCoord2.Y  + DualControl.OutputTerminalRect2.ActualHeight && Wire.SPoint.Y > DualControl.OutputTerminalCoord2.Y  - DualControl.OutputTerminalRect2.ActualHeight))
                                {
                                    Wire.SPoint = new Point(outputx, Wire.SPoint.Y);
                                    newWire.FPoint = Wire.SPoint;
                                    newWire.SPoint = new Point(outputx, outputy2);
                                }
                                if ((Wire.FPoint.X < DualControl.InputTerminalCoord.X  + DualControl.InputTerminalRect.ActualWidth && Wire.FPoint.X > DualControl.InputTerminalCoord.X  - DualControl.InputTerminalRect.ActualWidth) && (Wire.FPoint.Y < DualControl.InputTerminalCoord.Y  + DualControl.InputTerminalRect.ActualHeight && Wire.FPoint.Y > DualControl.InputTerminalCoord.Y  - DualControl.InputTerminalRect.ActualHeight))
                                {
                                    Wire.FPoint = new Point(inputx, Wire.FPoint.Y);
                                    newWire.FPoint = Wire.FPoint;
                                    newWire.SPoint = new Point(inputx, inputy);

                                }
                                if ((Wire.SPoint.X < DualControl.InputTerminalCoord.X  + DualControl.InputTerminalRect.ActualWidth && Wire.SPoint.X > DualControl.InputTerminalCoord.X  - DualControl.InputTerminalRect.ActualWidth) && (Wire.SPoint.Y < DualControl.InputTerminalCoord.Y  + DualControl.InputTerminalRect.ActualHeight && Wire.SPoint.Y > DualControl.InputTerminalCoord.Y  - DualControl.InputTerminalRect.ActualHeight))
                                {
                                    Wire.SPoint = new Point(inputx, Wire.SPoint.Y);
                                    newWire.FPoint = Wire.SPoint;
                                    newWire.SPoint = new Point(inputx, inputy);

                                }

                            }

                            // Both wires are redrawn with their final points before the new wire
                            // is registered with the net and placed on the canvas.
                            newWire.DrawWire();
                            Wire.DrawWire();

                            // The Contains checks keep the net's wire list and ID list free of a
                            // second copy of the same wire object or ID.
                            if (!net.WireSeries.Contains(newWire))
                                net.WireSeries.Add(newWire);
                            if (!net.WireSeriesID.Contains(newWire.ID))
                                net.WireSeriesID.Add(newWire.ID);

                            if (newWire.ID != null)
                            {
                                // Once on the canvas, the new wire is found by later drags through
                                // its name, like any other wire.
                                if (!designCanvas.Children.Contains(newWire))
                                    designCanvas.Children.Add(newWire);

                            }



                        } // End Else
                    } // End if New Connection
                } // End for
            } // End If
              // Update the terminal coordinates to the new location
            DualControl.OutputTerminalCoord1 = new Point(outputx, outputy1);
            DualControl.OutputTerminalCoord2 = new Point(outputx, outputy2);
            // The new terminal points are stored only after every wire has been matched against
            // the old ones. Assigning them earlier would make the equality and area tests above
            // look at the new place, while the wire ends are still at the old one.
            DualControl.InputTerminalCoord = new Point(inputx, inputy);
        }

        /// <summary>
        /// Moves a wire that is joined to one other wire together with that wire. The end at the
        /// control's old terminal is shifted to the terminal's new place. The shared end is moved
        /// so the joint stays on both wires, and the joined wire's far end stays fixed. The offsets
        /// come from DualControlDragUpdate, so this runs before the control's terminal points are
        /// overwritten.
        /// </summary>
        private void MoveWireAfterDualControlDrag_NoDirectConnection(DesignCanvas designCanvas, WireControl Wire, Dual DualControl, double xoffset_input, double xoffset_output, double yoffset)
        {   
            WireControl middleWire = new WireControl();
            for (int i = 0; i < Wire.ChildrenID.Count; i++)
            {
                // For each child entry naming a wire, every canvas wire whose ID appears in this
                // wire's ChildrenID becomes middleWire, the partner whose near end is adjusted.
                if (Wire.ChildrenID[i].Contains("Wire")) // find the connection wire
                {

                    WireControl newWire;
                    foreach (FrameworkElement child in designCanvas.Children)
                    {
                        if (child.Name.Contains("Wire"))// find Wire 
                        {
                            newWire = child as WireControl;

                            if (Wire.ChildrenID.Contains(newWire.ID))
                            {
                                middleWire = newWire;


                                // For a SizeNS wire, the shared end takes the x of the joined
                                // wire's other end and moves by the vertical offset. The joined
                                // wire therefore changes only in length along y.
                                if (Wire.cursortype == System.Windows.Input.Cursors.SizeNS)
                                {
                                    // Input end: moved by both input offsets. Comparing points
                                    // finds which end of the joined wire is shared, and only that
                                    // end is rewritten.
                                    if (Wire.FPoint == DualControl.InputTerminalCoord) // input
                                    {
                                        
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == middleWire.FPoint)
                                        {
                                            Wire.SPoint = new Point(middleWire.SPoint.X, Wire.SPoint.Y + yoffset);
                                            middleWire.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == middleWire.SPoint)
                                        {
                                            Wire.SPoint = new Point(middleWire.FPoint.X, Wire.SPoint.Y + yoffset);
                                            middleWire.SPoint = Wire.SPoint;
                                        }


                                        // Both wires are redrawn right after their points change;
                                        // the joined wire is redrawn even when neither of its ends
                                        // matched the shared point.
                                        Wire.DrawWire();
                                        middleWire.DrawWire();
                                    }
                                    if (Wire.SPoint == DualControl.InputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == middleWire.FPoint)
                                        {
                                            Wire.FPoint = new Point(middleWire.SPoint.X, Wire.FPoint.Y + yoffset);
                                            middleWire.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == middleWire.SPoint)
                                        {
                                            Wire.FPoint = new Point(middleWire.FPoint.X,Wire.FPoint.Y+ yoffset);
                                            middleWire.SPoint = Wire.FPoint;
                                        }

                                        Wire.DrawWire();
                                        middleWire.DrawWire();
                                    }
                                    // output
                                    if (Wire.FPoint == DualControl.OutputTerminalCoord1)
                                    {
                                        // Output 1 takes its new y directly from the control's top
                                        // plus 35, the same value as outputy1, because that
                                        // terminal moves only with the top and not with a resize.
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output,Math.Round(Canvas.GetTop(DualControl) + 35, 3));
                                        if (Wire.SPoint == middleWire.FPoint)
                                        {
                                            Wire.SPoint = new Point(middleWire.SPoint.X,Math.Round(Canvas.GetTop(DualControl) + 35, 3));
                                            middleWire.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == middleWire.SPoint)
                                        {
                                            Wire.SPoint = new Point(middleWire.FPoint.X, Math.Round(Canvas.GetTop(DualControl) + 35, 3));
                                            middleWire.SPoint = Wire.SPoint;
                                        }


                                        Wire.DrawWire();
                                        middleWire.DrawWire();
                                    }
                                    if (Wire.SPoint == DualControl.OutputTerminalCoord1)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, Math.Round(Canvas.GetTop(DualControl) + 35, 3));
                                        if (Wire.FPoint == middleWire.FPoint)
                                        {
                                            Wire.FPoint = new Point(middleWire.SPoint.X, Math.Round(Canvas.GetTop(DualControl) + 35, 3));
                                            middleWire.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == middleWire.SPoint)
                                        {
                                            Wire.FPoint = new Point(middleWire.FPoint.X, Math.Round(Canvas.GetTop(DualControl) + 35, 3));
                                            middleWire.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        middleWire.DrawWire();
                                    }
                                    if (Wire.FPoint == DualControl.OutputTerminalCoord2)
                                    {
                                        // Output 2 follows the bottom edge, so on a resize it
                                        // moves twice as far as the input, which sits at half the
                                        // height. For example, growing the height by 40 moves the
                                        // input by 20 and output 2 by 40. Setting yoffset to output
                                        // 2's own move covers that. That value then stays in place
                                        // for the rest of the loop.
                                        if(DualControl.HeightBeforeResize != DualControl.HeightAfterResize)
                                        {
                                            yoffset = Math.Round(Canvas.GetTop(DualControl) + (DualControl.Height - 50 - 30 - 5) - DualControl.OutputTerminalCoord2.Y, 3);
                                        }

                                        // With no resize, yoffset is still the input's move, which
                                        // equals output 2's move when only the top changes.
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == middleWire.FPoint)
                                        {
                                            Wire.SPoint = new Point(middleWire.SPoint.X, Wire.SPoint.Y + yoffset);
                                            middleWire.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == middleWire.SPoint)
                                        {
                                            Wire.SPoint = new Point(middleWire.FPoint.X, Wire.SPoint.Y + yoffset);
                                            middleWire.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        middleWire.DrawWire();
                                    }
                                    if (Wire.SPoint == DualControl.OutputTerminalCoord2)
                                    {
                                        if(DualControl.HeightBeforeResize != DualControl.HeightAfterResize)
                                        {
                                            yoffset = Math.Round(Canvas.GetTop(DualControl) + (DualControl.Height - 50 - 30 - 5) - DualControl.OutputTerminalCoord2.Y, 3);
                                        }

                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == middleWire.FPoint)
                                        {
                                            Wire.FPoint = new Point(middleWire.SPoint.X, Wire.FPoint.Y + yoffset);
                                            middleWire.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == middleWire.SPoint)
                                        {
                                            Wire.FPoint = new Point(middleWire.FPoint.X, Wire.FPoint.Y + yoffset);
                                            middleWire.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        middleWire.DrawWire();
                                    }

                                }
                                else if (Wire.cursortype == System.Windows.Input.Cursors.SizeWE)
                                {
                                     // For a SizeWE wire the roles swap. The shared end moves by
                                     // the horizontal offset and takes the y of the joined wire's
                                     // other end, so the joined wire changes only in length along
                                     // x.
                                     if (Wire.FPoint == DualControl.InputTerminalCoord) // input
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == middleWire.FPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, middleWire.SPoint.Y);
                                            middleWire.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == middleWire.SPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, middleWire.FPoint.Y);
                                            middleWire.SPoint = Wire.SPoint;
                                        }

                                        Wire.DrawWire();
                                        middleWire.DrawWire();
                                    }
                                    else if (Wire.SPoint == DualControl.InputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == middleWire.FPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, middleWire.SPoint.Y);
                                            middleWire.FPoint = Wire.FPoint;
                                        }
                                        if (Wire.FPoint == middleWire.SPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, middleWire.FPoint.Y);
                                            middleWire.SPoint = Wire.FPoint;
                                        }

                                        Wire.DrawWire();
                                        middleWire.DrawWire();
                                    }
                                    //output
                                    if (Wire.FPoint == DualControl.OutputTerminalCoord1) // output port1
                                    {
                                        // As in the SizeNS case, output 1's new y comes straight
                                        // from the top plus 35, while output 2 uses yoffset, reset
                                        // on a resize.
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output,Math.Round(Canvas.GetTop(DualControl) + 35, 3));
                                        if (Wire.SPoint == middleWire.FPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, middleWire.SPoint.Y);
                                            middleWire.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == middleWire.SPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, middleWire.FPoint.Y);
                                            middleWire.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        middleWire.DrawWire();
                                    }
                                    else if (Wire.SPoint == DualControl.OutputTerminalCoord1)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, Math.Round(Canvas.GetTop(DualControl) + 35, 3));
                                        if (Wire.FPoint == middleWire.FPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, middleWire.SPoint.Y);
                                            middleWire.FPoint = Wire.FPoint;
                                        }
                                        if (Wire.FPoint == middleWire.SPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, middleWire.FPoint.Y);
                                            middleWire.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        middleWire.DrawWire();
                                    }
                                    if (Wire.FPoint == DualControl.OutputTerminalCoord2)
                                    {
                                        // Same resize rule as in the SizeNS branch: on a resize,
                                        // yoffset becomes output 2's own move before it is used.
                                        if (DualControl.HeightBeforeResize != DualControl.HeightAfterResize)
                                        {
                                            yoffset = Math.Round(Canvas.GetTop(DualControl) + (DualControl.Height - 50 - 30 - 5) - DualControl.OutputTerminalCoord2.Y, 3);
                                        }

                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == middleWire.FPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, middleWire.SPoint.Y);
                                            middleWire.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == middleWire.SPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, middleWire.FPoint.Y);
                                            middleWire.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        middleWire.DrawWire();
                                    }
                                    else if (Wire.SPoint == DualControl.OutputTerminalCoord2)
                                    {
                                        if (DualControl.HeightBeforeResize != DualControl.HeightAfterResize)
                                        {
                                            yoffset = Math.Round(Canvas.GetTop(DualControl) + (DualControl.Height - 50 - 30 - 5) - DualControl.OutputTerminalCoord2.Y, 3);
                                        }
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == middleWire.FPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, middleWire.SPoint.Y);
                                            middleWire.FPoint = Wire.FPoint;
                                        }
                                        if (Wire.FPoint == middleWire.SPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, middleWire.FPoint.Y);
                                            middleWire.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        middleWire.DrawWire();
                                    }
                                }

                            }

                        }
                    }
                }
            }
            
        }

        private NetConnection FindNet(string netID, DesignCanvas designCanvas)
        {

            NetConnection net = new NetConnection();
            foreach (FrameworkElement child in designCanvas.Children)
            {
                if (child.Name.Contains("NetConnection"))
                {
                    net = child as NetConnection;
                    if (net.ID == netID)
                        return net;
                }
            }
            return net;
        }

    }
}
