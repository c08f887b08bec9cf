/*
 * Records a capacitor move or resize as an undoable diagram command and keeps the attached wires
 * following the capacitor. The constructor captures old and new Top, Left, Height and Width.
 * Execute keeps whatever geometry the capacitor already has, while Undo and Redo first write the
 * old or new values back, and all three then call CapacitorDragUpdate. That method derives new
 * terminal points and compares them with the points stored on the capacitor. It uses the
 * difference to shift, reroute or bridge each child wire, and only then stores the new points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Documents;//Adorners
using System.Collections.ObjectModel;//ObservableCollection 

namespace PellaRen
{
    /// <summary>
    /// Holds two snapshots of the same capacitor, before and after, so the command can move it
    /// either way. The wires are recomputed each time from the capacitor's current position rather
    /// than from stored wire geometry.
    /// </summary>
    class DragCapacitor : IDiagramCommand
    {
        /// <summary>
        /// Gets or sets the canvas.
        /// </summary>
        /// <value>The canvas.</value>
        DesignCanvas mg;
        /// <summary>
        /// Execute and Undo act only while the capacitor is one of this canvas's children, and
        /// every wire lookup scans the same Children collection.
        /// </summary>
        public DesignCanvas designCanvas
        {
            get { return mg; }
            set { mg = value; }
        }
        /// <summary>
        /// Gets or sets the capacitor.
        /// </summary>
        /// <value>The capacitor.</value>
        Capacitor mh;
        /// <summary>
        /// The constructor rejects null here, but the setter accepts it; Execute and Undo test for
        /// null before doing anything.
        /// </summary>
        public Capacitor capacitor
        {
            get { return mh; }
            set { mh = value; }
        }
        /// <summary>
        /// Gets or sets the top.
        /// </summary>
        /// <value>The top.</value>
        double mi;
        /// <summary>
        /// Top and Left are the pre-drag canvas position that Undo restores; they are written back
        /// without the clamp to zero that Redo applies to the new position.
        /// </summary>
        public double Top
        {
            get { return mi; }
            set { mi = value; }
        }
        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <value>The left.</value>
        double mj;
        public double Left
        {
            get { return mj; }
            set { mj = value; }
        }
        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>

        double mk;
        /// <summary>
        /// height and width are the pre-drag size. Undo writes each back only when it differs from
        /// the matching new value, so a pure move never touches the control's size.
        /// </summary>
        public double height
        {
            get { return mk; }
            set { mk = value; }
        }
        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>

        double ml;
        public double width
        {
            get { return ml; }
            set { ml = value; }
        }
        /// <summary>
        /// Gets or sets the new top.
        /// </summary>
        /// <value>The new top.</value>

        double mm;
        /// <summary>
        /// newTop, newLeft, newHeight and newWidth are the post-drag geometry that Redo applies.
        /// </summary>
        public double newTop
        {
            get { return mm; }
            set { mm = value; }
        }
        /// <summary>
        /// Gets or sets the new left.
        /// </summary>
        /// <value>The new left.</value>
        double mn;
        public double newLeft
        {
            get { return mn; }
            set { mn = value; }
        }
        /// <summary>
        /// Gets or sets the new height.
        /// </summary>
        /// <value>The new height.</value>
        double mo;
        public double newHeight
        {
            get { return mo; }
            set { mo = value; }
        }
        /// <summary>
        /// Gets or sets the new width.
        /// </summary>
        /// <value>The new width.</value>
        double mp;
        public double newWidth
        {
            get { return mp; }
            set { mp = value; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DragCapacitor"/> class.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="Cap">The capacitor.</param>
        /// <param name="top">The top.</param>
        /// <param name="left">The left.</param>
        /// <param name="Height">The height.</param>
        /// <param name="Width">The width.</param>
        /// <param name="newtop">The newtop.</param>
        /// <param name="newleft">The newleft.</param>
        /// <param name="newheight">The newheight.</param>
        /// <param name="newwidth">The newwidth.</param>
        public DragCapacitor(DesignCanvas canvas, Capacitor Cap, double top, double left, double Height, double Width, double newtop, double newleft, double newheight, double newwidth)
        {
            // Only the two references are checked. The eight doubles are stored as given, so a
            // negative new position is accepted here and is clamped only when Redo runs.
            if (canvas == null)
                throw new ArgumentNullException("canvas");
            if (Cap == null)
                throw new ArgumentNullException("capacitor");
            designCanvas = canvas;
            capacitor = Cap;
            this.Top = top;
            this.Left = left;
            this.height = Height;
            this.width = Width;
            newTop = newtop;
            newLeft = newleft;
            newHeight = newheight;
            newWidth = newwidth;
        }
        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {
            // Execute does not move the capacitor. It uses the position and size the control
            // already has, only bringing terminals and wires in line with them, and does nothing
            // when the capacitor is no longer on the canvas.
            if (capacitor != null && designCanvas.Children.Contains(capacitor))
            {
                CapacitorDragUpdate(capacitor, designCanvas);
            }
        }

        /// <summary>
        /// Undoes this instance.
        /// </summary>
        public void Undo()
        {
            if (capacitor != null && designCanvas.Children.Contains(capacitor))
            {
                // The old geometry must be in place before CapacitorDragUpdate runs, because that
                // method derives the terminal points from Canvas.GetLeft, Canvas.GetTop, Width and
                // Height.
                Canvas.SetLeft(capacitor, Left);
                Canvas.SetTop(capacitor, Top);
                if (height != newHeight)
                    capacitor.Height = height;
                if (width != newWidth)
                    capacitor.Width = width;

                // After an Execute, the stored terminal points still sit at the dragged position,
                // so the wire offsets computed inside come out as the reverse of the drag.
                CapacitorDragUpdate(capacitor, designCanvas);
                NetConnection netTemp;
                foreach (FrameworkElement ele in designCanvas.Children)
                {
                    if (capacitor.InputNetID != null)
                    {
                        if (ele.Name.Contains("NetConnection") && ele.Name.Contains(capacitor.InputNetID))
                        {
                            netTemp = new NetConnection();
                            netTemp = ele as NetConnection;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redoes this instance.
        /// </summary>
        public void Redo()
        {
            // Unlike Execute and Undo, Redo does not check that the capacitor is still on the
            // canvas before moving it.
            Canvas.SetLeft(capacitor, newLeft);
            Canvas.SetTop(capacitor, newTop);
            // Clamping reads back the value just set, so a newLeft of -15 ends as 0 while a newTop
            // of 40 stays 40.
            if (Canvas.GetLeft(capacitor) < 0)
                Canvas.SetLeft(capacitor, 0);
            if (Canvas.GetTop(capacitor) < 0)
                Canvas.SetTop(capacitor, 0);

            // Size changes are applied before the update so that the output terminal X and the
            // vertical centre are computed from the new Width and Height.
            if (height != newHeight)
                capacitor.Height = newHeight;
            if (width != newWidth)
                capacitor.Width = newWidth;

            CapacitorDragUpdate(capacitor, designCanvas);
        }



        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            // The title is built from the capacitor's ID on every read, and assignments are
            // ignored; an ID of C3 reads as DragC3.
            get { return "Drag" + capacitor.ID; }
            set { }
        }

        public int Grouping
        {
            // Grouping is constant at 0 and ignores assignments.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Works in four steps: compute new terminal points from the capacitor's current geometry,
        /// collect the wires listed in its ChildrenID, move or bridge each one, then store the new
        /// terminal points. The caller must have set the capacitor's position and size before
        /// calling it.
        /// </summary>
        private void CapacitorDragUpdate(Capacitor capacitor, DesignCanvas designCanvas)
        {
            ///Step1  Update Input & Output Node
            ///
            double outputX = Canvas.GetLeft(capacitor) + capacitor.Width - 1 - 100;
            // Each terminal sits 101 units inside its side of the capacitor, at half its height.
            // For Left 200, Width 300, Top 50 and Height 80, outputX = 200 + 300 - 1 - 100 = 399,
            // intputX = 200 + 1 + 100 = 301, and both Y values are 50 + 40 = 90.
            double intputX = Canvas.GetLeft(capacitor) + 1 + 100;
            double outputY = Canvas.GetTop(capacitor) + capacitor.Height / 2;
            double inputY = outputY;

            // Coordinates and offsets are rounded to three decimals, so the exact Point equality
            // tests against terminal coordinates below compare values produced the same way.
            outputX = Math.Round(outputX, 3);
            outputY = Math.Round(outputY, 3);
            intputX = Math.Round(intputX, 3);
            inputY = Math.Round(inputY, 3);

            // Offsets are the new point minus the stored terminal point, and the stored ones are
            // still the pre-update values. If InputTerminalCoord was (281, 90) and the new input
            // point is (301, 90), xoffset_input is 20 and yoffset is 0. Both terminals share one
            // yoffset because the new points share one Y.
            double xoffset_input = intputX - capacitor.InputTerminalCoord.X;
            double xoffset_output = outputX - capacitor.OutputTerminalCoord.X;
            double yoffset = inputY - capacitor.InputTerminalCoord.Y;

            xoffset_input = Math.Round(xoffset_input, 3);
            xoffset_output = Math.Round(xoffset_output, 3);
            yoffset = Math.Round(yoffset, 3);

            ///Step2 Update Following Wire if Any
            if (capacitor.ChildrenID.Count != 0)
            {
                WireControl wiretemp = new WireControl();//For locating WireControl
                List<WireControl> listtemp = new List<WireControl>();

                // Any canvas element whose Name contains Wire is cast to WireControl, and only
                // those whose ID the capacitor lists as a child are collected.
                foreach (FrameworkElement ele in designCanvas.Children)
                {
                    if (ele.Name.Contains("Wire"))
                    {
                        wiretemp = ele as WireControl;
                        if (capacitor.ChildrenID.Contains(wiretemp.ID))
                        {
                            listtemp.Add(wiretemp);
                        }
                    }
                }

                ///Step3 Calculate Offset
                for (int i = 0; i < listtemp.Count; i++)
                {
                    WireControl wire1 = new WireControl();
                    WireControl wire2 = new WireControl();
                    wire1 = listtemp[i];


                    // Sert stays true unless the wire has exactly two children and at least one of
                    // them is a wire ID. Such a wire is handed to
                    // MoveWireAfterCapacitorDrag_NoDirectConnection instead of the shift or bridge
                    // logic below.
                    bool Sert = true;
                    bool nextwirechange = false;
                    if (wire1.ChildrenID.Count == 2)//If Parallel, Sert must be false
                    {
                        for (int j = 0; j < wire1.ChildrenID.Count; j++)
                        {
                            if (wire1.ChildrenID[j].Contains("Wire"))
                            {
                                Sert = false;
                                break;
                            }
                        }
                    }
                    // With more than two children the check above is skipped and Sert stays true,
                    // so such a wire also reaches the block below.
                    if (wire1.ChildrenID.Count > 2)
                    {
                        nextwirechange = true;
                    }
                    else
                    {
                        if (!Sert)
                        {
                            MoveWireAfterCapacitorDrag_NoDirectConnection(designCanvas, wire1, capacitor, xoffset_input, xoffset_output, yoffset);
                        }
                    }


                    // Every wire except the two-children case handled just above reaches this
                    // block.
                    if (Sert || nextwirechange)
                    {
                        // && binds tighter than ||. A vertical-cursor wire takes this path when
                        // yoffset is 0. A horizontal-cursor wire takes it when the x offset of the
                        // terminal it touches is 0. In both cases the endpoint touching a terminal
                        // is shifted and no new wire is created.
                        if (wire1.cursortype == Cursors.SizeNS && yoffset == 0 || wire1.cursortype == Cursors.SizeWE && (wire1.FPoint == capacitor.OutputTerminalCoord || wire1.SPoint == capacitor.OutputTerminalCoord ? xoffset_output : xoffset_input) == 0)//NS Offset = 0
                        {
                            // Only the first endpoint that equals a stored terminal coordinate is
                            // shifted, and output is checked before input. A wire touching neither
                            // terminal keeps its points but is still redrawn.
                            if (wire1.FPoint == capacitor.OutputTerminalCoord)
                            {
                                wire1.FPoint = new Point(wire1.FPoint.X + xoffset_output, wire1.FPoint.Y + yoffset);
                            }
                            else if (wire1.SPoint == capacitor.OutputTerminalCoord)
                            {
                                wire1.SPoint = new Point(wire1.SPoint.X + xoffset_output, wire1.SPoint.Y + yoffset);
                            }
                            else if (wire1.FPoint == capacitor.InputTerminalCoord)
                            {
                                wire1.FPoint = new Point(wire1.FPoint.X + xoffset_input, wire1.FPoint.Y + yoffset);
                            }
                            else if (wire1.SPoint == capacitor.InputTerminalCoord)
                            {
                                wire1.SPoint = new Point(wire1.SPoint.X + xoffset_input, wire1.SPoint.Y + yoffset);
                            }
                            wire1.DrawWire();
                        }
                        else
                        {
                            NetConnection ntemp;
                            // The net is looked up before any links change, so the bridging wire
                            // can be registered in the same net's series at the end.
                            ntemp = designCanvas.findNetConnectionByID(wire1.NetId);//Find the Net Connection
                            wire2.ChildrenID = new List<string>();
                            int i_temp = 0;
                            // The main window holds the running wire counter. It is advanced here,
                            // and the new ID uses the pre-increment value plus one, so a counter
                            // of 7 becomes 8 and the bridge is named Wire8.
                            MainWindow mw = Application.Current.MainWindow as MainWindow;
                            i_temp = mw.wireIndex;
                            mw.wireIndex = mw.wireIndex + 1;
                            int j_temp;
                            j_temp = i_temp + 1;
                            wire2.ID = "Wire" + j_temp;




                            // Rewires the links so that the capacitor's child becomes the bridge
                            // wire2, wire2 lists the capacitor and wire1, and wire1 lists wire2.
                            // wire2 also joins wire1's net.
                            if (!wire1.ChildrenID.Contains(wire2.ID))
                            {
                                wire1.ChildrenID.Add(wire2.ID);
                            }

                            wire2.NetId = wire1.NetId;
                            capacitor.ChildrenID.Remove(wire1.ID);
                            capacitor.ChildrenID.Add(wire2.ID);
                            if (!wire2.ChildrenID.Contains(capacitor.ID))
                                wire2.ChildrenID.Add(capacitor.ID);
                            wire2.ChildrenID.Add(wire1.ID);
                            // Removes capacitor.ID from wire1's children as soon as the list holds
                            // any ID that does not contain it. This is how wire1 stops listing the
                            // capacitor directly.
                            for (int j = 0; j < wire1.ChildrenID.Count; j++)
                            {
                                if (!wire1.ChildrenID[j].Contains(capacitor.ID))
                                {
                                    wire1.ChildrenID.Remove(capacitor.ID);
                                }
                            }


                            // Rerouting tests wire1's endpoints against a box around each stored,
                            // pre-move terminal coordinate, extending plus or minus the terminal
                            // rectangle's ActualWidth and ActualHeight, with strict bounds.
                            if (wire1.cursortype == Cursors.SizeWE)
                            {
                                #region PI_5


                                // The test is negated, so this branch runs when FPoint lies
                                // outside the box around the output terminal. FPoint then takes
                                // the output terminal's new Y, and wire2 runs from it to the new
                                // output point. The checks that follow can overwrite wire2's
                                // points, so the last one that fires decides where the bridge
                                // ends.
                                if (!((wire1.FPoint.X < capacitor.OutputTerminalCoord.X + capacitor.OutputTerminalRect.ActualWidth &&
                                    wire1.FPoint.X > capacitor.OutputTerminalCoord.X - capacitor.OutputTerminalRect.ActualWidth &&
                                    wire1.FPoint.Y < capacitor.OutputTerminalCoord.Y + capacitor.OutputTerminalRect.ActualHeight &&
                                    wire1.FPoint.Y > capacitor.OutputTerminalCoord.Y - capacitor.OutputTerminalRect.ActualHeight)))
                                {
                                    wire1.FPoint = new Point(wire1.FPoint.X, outputY);
                                    wire2.FPoint = wire1.FPoint;
                                    wire2.SPoint = new Point(outputX, outputY);
                                }

                                if (!((wire1.SPoint.X < capacitor.OutputTerminalCoord.X + capacitor.OutputTerminalRect.ActualWidth &&
                                    wire1.SPoint.X > capacitor.OutputTerminalCoord.X - capacitor.OutputTerminalRect.ActualWidth &&
                                    wire1.SPoint.Y < capacitor.OutputTerminalCoord.Y + capacitor.OutputTerminalRect.ActualHeight &&
                                    wire1.SPoint.Y > capacitor.OutputTerminalCoord.Y - capacitor.OutputTerminalRect.ActualHeight)))
                                {
                                    wire1.SPoint = new Point(wire1.SPoint.X, outputY);
                                    wire2.FPoint = wire1.SPoint;
                                    wire2.SPoint = new Point(outputX, outputY);
                                }

                                // Uses the same pattern for the input terminal, with inputY and
                                // intputX.
                                if (!((wire1.FPoint.X < capacitor.InputTerminalCoord.X + capacitor.InputTerminalRect.ActualWidth &&
                                    wire1.FPoint.X > capacitor.InputTerminalCoord.X - capacitor.InputTerminalRect.ActualWidth &&
                                    wire1.FPoint.Y < capacitor.InputTerminalCoord.Y + capacitor.InputTerminalRect.ActualHeight &&
                                    wire1.FPoint.Y > capacitor.InputTerminalCoord.Y - capacitor.InputTerminalRect.ActualHeight)))
                                {
                                    wire1.FPoint = new Point(wire1.FPoint.X, inputY);
                                    wire2.FPoint = wire1.FPoint;
                                    wire2.SPoint = new Point(intputX, inputY);
                                }

                                if (!((wire1.SPoint.X < capacitor.InputTerminalCoord.X + capacitor.InputTerminalRect.ActualWidth &&
                                    wire1.SPoint.X > capacitor.InputTerminalCoord.X - capacitor.InputTerminalRect.ActualWidth &&
                                    wire1.SPoint.Y < capacitor.InputTerminalCoord.Y + capacitor.InputTerminalRect.ActualHeight &&
                                    wire1.SPoint.Y > capacitor.InputTerminalCoord.Y - capacitor.InputTerminalRect.ActualHeight)))
                                {

                                    wire1.SPoint = new Point(wire1.SPoint.X, inputY);
                                    wire2.FPoint = wire1.SPoint;
                                    wire2.SPoint = new Point(intputX, inputY);
                                }
                                #endregion
                            }
                            // Mirrors the block above with the axes swapped. An endpoint outside a
                            // terminal's box keeps its Y and takes the terminal's new X, and wire2
                            // runs along that X to the new terminal point.
                            if (wire1.cursortype == Cursors.SizeNS)
                            {
                                #region PI_6

                                if (!((wire1.FPoint.X < capacitor.OutputTerminalCoord.X + capacitor.OutputTerminalRect.ActualWidth &&
                                    wire1.FPoint.X > capacitor.OutputTerminalCoord.X - capacitor.OutputTerminalRect.ActualWidth &&
                                    wire1.FPoint.Y < capacitor.OutputTerminalCoord.Y + capacitor.OutputTerminalRect.ActualHeight &&
                                    wire1.FPoint.Y > capacitor.OutputTerminalCoord.Y - capacitor.OutputTerminalRect.ActualHeight)))
                                {
                                    wire1.FPoint = new Point(outputX, wire1.FPoint.Y);
                                    wire2.FPoint = wire1.FPoint;
                                    wire2.SPoint = new Point(outputX, outputY);
                                }

                                if (!((wire1.SPoint.X < capacitor.OutputTerminalCoord.X + capacitor.OutputTerminalRect.ActualWidth &&
                                    wire1.SPoint.X > capacitor.OutputTerminalCoord.X - capacitor.OutputTerminalRect.ActualWidth &&
                                    wire1.SPoint.Y < capacitor.OutputTerminalCoord.Y + capacitor.OutputTerminalRect.ActualHeight &&
                                    wire1.SPoint.Y > capacitor.OutputTerminalCoord.Y - capacitor.OutputTerminalRect.ActualHeight)))
                                {
                                    wire1.SPoint = new Point(outputX, wire1.SPoint.Y);
                                    wire2.FPoint = wire1.SPoint;
                                    wire2.SPoint = new Point(outputX, outputY);
                                }

                                if (!((wire1.FPoint.X < capacitor.InputTerminalCoord.X + capacitor.InputTerminalRect.ActualWidth &&
                                    wire1.FPoint.X > capacitor.InputTerminalCoord.X - capacitor.InputTerminalRect.ActualWidth &&
                                    wire1.FPoint.Y < capacitor.InputTerminalCoord.Y + capacitor.InputTerminalRect.ActualHeight &&
                                    wire1.FPoint.Y > capacitor.InputTerminalCoord.Y - capacitor.InputTerminalRect.ActualHeight)))
                                {
                                    wire1.FPoint = new Point(intputX, wire1.FPoint.Y);
                                    wire2.FPoint = wire1.FPoint;
                                    wire2.SPoint = new Point(intputX, inputY);
                                }

                                if (!((wire1.SPoint.X < capacitor.InputTerminalCoord.X + capacitor.InputTerminalRect.ActualWidth &&
                                    wire1.SPoint.X > capacitor.InputTerminalCoord.X - capacitor.InputTerminalRect.ActualWidth &&
                                    wire1.SPoint.Y < capacitor.InputTerminalCoord.Y + capacitor.InputTerminalRect.ActualHeight &&
                                    wire1.SPoint.Y > capacitor.InputTerminalCoord.Y - capacitor.InputTerminalRect.ActualHeight)))
                                {
                                    wire1.SPoint = new Point(intputX, wire1.SPoint.Y);
                                    wire2.FPoint = wire1.SPoint;
                                    wire2.SPoint = new Point(intputX, inputY);
                                }

                                #endregion
                            }

                            // Both wires are redrawn only after all endpoint edits, so they render
                            // the final points.
                            wire2.DrawWire();
                            wire1.DrawWire();

                            // The bridge is added to wire1's net both as an object and by ID, each
                            // guarded against duplicates.
                            if (!ntemp.WireSeries.Contains(wire2))
                                ntemp.WireSeries.Add(wire2);


                            if (!ntemp.WireSeriesID.Contains(wire2.ID))
                                ntemp.WireSeriesID.Add(wire2.ID);
                            // wire2.ID was set above from the counter, so this adds the new bridge
                            // to the canvas unless it is already there.
                            if (wire2.ID != null)
                            {
                                if (!designCanvas.Children.Contains(wire2))
                                    designCanvas.Children.Add(wire2);
                            }
                        }
                    }
                }
            }

            /// Step4 Update Output Node & Intput Node
            capacitor.OutputTerminalCoord = new Point(outputX, outputY);
            // The new terminal points are stored only now, because every offset, equality test and
            // box test above must compare against where the terminals were before this update.
            capacitor.InputTerminalCoord = new Point(intputX, inputY);
        }

        private NetConnection FindNet(string netID, DesignCanvas designCanvas)
        {
            NetConnection ntemp = new NetConnection();
            foreach (FrameworkElement ele in designCanvas.Children)
            {
                if (ele.Name.Contains("NetConnection"))
                {
                    ntemp = ele as NetConnection;
                    if (ntemp.ID == netID)
                        return ntemp;
                }
            }
            return ntemp;
        }

        /// <summary>
        /// Called for a wire with two children, at least one of which is a wire ID. The endpoint on
        /// a terminal moves by that terminal's offsets. The opposite endpoint, shared with the
        /// neighbouring wire wt, is adjusted, and wt's matching end is set to the same point so the
        /// joint stays shared.
        /// </summary>
        private void MoveWireAfterCapacitorDrag_NoDirectConnection(DesignCanvas designCanvas, WireControl Wire, Capacitor capacitor, double xoffset_input, double xoffset_output, double yoffset)
        {
            WireControl wt = new WireControl();
            // The outer loop runs once per wire ID in Wire.ChildrenID, but the inner scan acts on
            // every listed wire each time. Repeat passes normally find nothing to shift, because a
            // moved endpoint no longer equals the stored terminal coordinate unless its offset is
            // zero.
            for (int i = 0; i < Wire.ChildrenID.Count; i++)
            {
                if (Wire.ChildrenID[i].Contains("Wire"))
                {
                    foreach (FrameworkElement ele in designCanvas.Children)
                    {
                        if (ele.Name.Contains("Wire"))
                        {
                            WireControl w2 = ele as WireControl;
                            // wt is the neighbouring wire whose shared endpoint is kept in step
                            // with Wire's far end.
                            if (Wire.ChildrenID.Contains(w2.ID))
                            {
                                wt = w2;
                                // For SizeNS, the far end takes the X of wt's other end and moves
                                // by yoffset, and wt's shared end is set to the same point.
                                if (Wire.cursortype == Cursors.SizeNS)
                                {
                                    // The four tests in this SizeNS branch are independent ifs, so
                                    // once one endpoint moves, the later tests see the updated
                                    // points.
                                    if (Wire.FPoint == capacitor.InputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == wt.FPoint)
                                        {
                                            // Example with xoffset_input 20 and yoffset 10: Wire
                                            // (281, 90)-(281, 40) and wt (281, 40)-(500, 40) end
                                            // with Wire.FPoint (301, 100), Wire.SPoint (500, 50)
                                            // and wt.FPoint (500, 50).
                                            Wire.SPoint = new Point(wt.SPoint.X, Wire.SPoint.Y + yoffset);
                                            wt.FPoint = Wire.SPoint;

                                        }
                                        else if (Wire.SPoint == wt.SPoint)
                                        {
                                            Wire.SPoint = new Point(wt.FPoint.X, Wire.SPoint.Y + yoffset);
                                            wt.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        wt.DrawWire();
                                    }
                                    if (Wire.SPoint == capacitor.InputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == wt.FPoint)
                                        {
                                            Wire.FPoint = new Point(wt.SPoint.X, Wire.FPoint.Y + yoffset);
                                            wt.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == wt.SPoint)
                                        {
                                            Wire.FPoint = new Point(wt.FPoint.X, Wire.FPoint.Y + yoffset);
                                            wt.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        wt.DrawWire();
                                    }
                                    if (Wire.FPoint == capacitor.OutputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == wt.FPoint)
                                        {
                                            Wire.SPoint = new Point(wt.SPoint.X, Wire.SPoint.Y + yoffset);
                                            wt.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == wt.SPoint)
                                        {
                                            Wire.SPoint = new Point(wt.FPoint.X, Wire.SPoint.Y + yoffset);
                                            wt.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        wt.DrawWire();
                                    }
                                    if (Wire.SPoint == capacitor.OutputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == wt.FPoint)
                                        {
                                            Wire.FPoint = new Point(wt.SPoint.X, Wire.FPoint.Y + yoffset);
                                            wt.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == wt.SPoint)
                                        {
                                            Wire.FPoint = new Point(wt.FPoint.X, Wire.FPoint.Y + yoffset);
                                            wt.SPoint = Wire.FPoint;
                                        }

                                        Wire.DrawWire();
                                        wt.DrawWire();
                                    }
                                    else
                                    {
                                    }
                                }
                                else if (Wire.cursortype == Cursors.SizeWE)
                                {
                                    // For SizeWE, the far end moves by the same x offset and takes
                                    // the Y of wt's other end, and wt's shared end follows.
                                    // Example with xoffset_input 20: Wire (281, 90)-(281, 40) and
                                    // wt (281, 40)-(500, 40) end with Wire (301, 90 +
                                    // yoffset)-(301, 40) and wt.FPoint (301, 40).
                                    if (Wire.FPoint == capacitor.InputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == wt.FPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, wt.SPoint.Y);
                                            wt.FPoint = Wire.SPoint;

                                        }
                                        else if (Wire.SPoint == wt.SPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, wt.FPoint.Y);
                                            wt.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        wt.DrawWire();
                                    }
                                    else if (Wire.SPoint == capacitor.InputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == wt.FPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, wt.SPoint.Y);
                                            wt.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == wt.SPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, wt.FPoint.Y);
                                            wt.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        wt.DrawWire();
                                    }
                                    // In this branch each terminal has an if/else-if pair, so at
                                    // most one endpoint per terminal is shifted.
                                    if (Wire.FPoint == capacitor.OutputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == wt.FPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, wt.SPoint.Y);
                                            wt.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == wt.SPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, wt.FPoint.Y);
                                            wt.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        wt.DrawWire();
                                    }
                                    else if (Wire.SPoint == capacitor.OutputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == wt.FPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, wt.SPoint.Y);
                                            wt.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == wt.SPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, wt.FPoint.Y);
                                            wt.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        wt.DrawWire();
                                    }
                                    else
                                    {
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }
    }
}
