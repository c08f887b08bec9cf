/*
 * Undoable command that re-routes the wires attached to an LDO after the LDO has been moved or
 * resized on a DesignCanvas. The constructor records the LDO's old and new top, left, height and
 * width. Execute, Undo and Redo each place the LDO and then call LDODragUpdate: Undo puts it back
 * at the old geometry, Redo applies the new one, and Execute leaves it where it already is.
 * LDODragUpdate works out the new input and output terminal points from the LDO's position and
 * size. It compares them with the terminal coordinates stored on the LDO and uses the differences
 * to shift, stretch or extend each attached wire. Wires joined to exactly one other wire are
 * passed to MoveWireAfterLDODrag_NoDirectConnection, and the stored terminal coordinates are
 * overwritten only at the very end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Media.Effects;

namespace PellaRen
{
    /// <summary>
    /// Holds one LDO move or resize as a before-and-after geometry pair. Title is "Drag" followed
    /// by the LDO ID, Grouping is always 0, and both setters ignore the value they are given.
    /// </summary>
    class DragLDO : IDiagramCommand
    {
        #region Instance Variables & Properties
       
        /// <summary>
        /// The canvas whose Children list is searched for the LDO, its wires and the new wire
        /// segments this command adds.
        /// </summary>
        private DesignCanvas cj;
        private LDO ck;
        /// <summary>
        /// cl, cm, cn and co back Top, Left, height and width, the geometry that Undo restores.
        /// </summary>
        private double cl;
        private double cm;
        private double cn;
        private double co;
        /// <summary>
        /// cp, cq, cr and cs back newTop, newLeft, newHeight and newWidth, the geometry that Redo
        /// applies.
        /// </summary>
        private double cp;
        private double cq;
        private double cr;
        private double cs;

        


        /// <summary>
        /// Set once by the constructor, which rejects null. Execute and Undo still check that the
        /// LDO is a child of this canvas before acting.
        /// </summary>
        public DesignCanvas designCanvas
        {
            get { return cj; }
            set { cj = value; }
        }
        public LDO ldo
        {
            get { return ck; }
            set { ck = value; }
        }
        /// <summary>
        /// Top, Left, height and width describe the LDO before the change. Undo writes them back,
        /// and height and width are written only when they differ from the new values.
        /// </summary>
        public double Top
        {
            get { return cl; }
            set { cl = value; }
        }
        public double Left
        {
            get { return cm; }
            set { cm = value; }
        }
        public double height
        {
            get { return cn; }
            set { cn = value; }
        }
        public double width
        {
            get { return co; }
            set { co = value; }
        }
        /// <summary>
        /// newTop, newLeft, newHeight and newWidth describe the LDO after the change. Redo writes
        /// them back and clamps a negative top or left to 0.
        /// </summary>
        public double newTop
        {
            get { return cp; }
            set { cp = value; }
        }
        public double newLeft
        {
            get { return cq; }
            set { cq = value; }
        }
        public double newHeight
        {
            get { return cr; }
            set { cr = value; }
        }
        public double newWidth
        {
            get { return cs; }
            set { cs = value; }
        }
       
        #endregion 
#region Constructors
        // Initializes all properties
        public DragLDO(DesignCanvas canvas, LDO _LDO, double top, double left, double Height,double Width, double newtop, double newleft, double newheight, double newwidth)
        {
            // The exception for a null LDO reports the parameter as "ldo", while the parameter
            // itself is named _LDO.
            if (canvas == null) throw new ArgumentNullException("canvas");
            if (_LDO == null) throw new ArgumentNullException("ldo");
            designCanvas = canvas;
            ldo = _LDO;
            Top = top;
            Left = left;
            height = Height;
            width = Width;
            newTop = newtop;
            newLeft = newleft;
            newHeight = newheight;
            newWidth = newwidth;
        }
        #endregion

        #region IDiagramCommand Members
        // Performs the process of updating DragLDO import and output coordinates and updating wire coordinates after LDO drag 
        public void Execute()
        {
            // Execute() will take the current LDO and will track the LDOs position
            if (ldo != null && designCanvas.Children.Contains(ldo))
            {
                // Execute does not move the LDO itself. It reads the LDO's current Canvas.Left and
                // Canvas.Top, so the LDO must already sit at its new place before Execute runs.
                LDODragUpdate(ldo, designCanvas);
            }
            
           
        }

        public void Undo()
        {
            if (ldo != null && designCanvas.Children.Contains(ldo))
            {
                // Moving the LDO back first matters because LDODragUpdate derives the terminal
                // points from the LDO's current canvas position. The attached wires then follow it
                // back.
                Canvas.SetLeft(ldo, Left);
                Canvas.SetTop(ldo, Top);
                // Height and width are only assigned when the command recorded a size change. A
                // pure move therefore leaves the LDO's current size untouched.
                if(height!=newHeight)
                    ldo.Height = height;
                if(width!=newWidth)
                    ldo.Width = width;
                // At this point the stored terminal coordinates still hold the positions after the
                // drag. The offsets computed inside are therefore the reverse of the drag, e.g.
                // -20 in x if the drag moved the LDO 20 to the right.
                LDODragUpdate(ldo, designCanvas);

                NetConnection net;

                foreach (FrameworkElement child in designCanvas.Children)
                {
                    if (ldo.InputNetID != null)
                    {
                        if (child.Name.Contains("NetConnection") && child.Name.Contains(ldo.InputNetID))
                        {
                            net = new NetConnection();
                            net = child as NetConnection;
                        }
                    }
                }
            }
        }

        public void Redo()
        {
            // The new position is applied first and then clamped. A newLeft of -15, for example,
            // ends at Left 0, so the LDO never stays above or left of the canvas origin after
            // Redo.
            Canvas.SetLeft(ldo, newLeft);
            Canvas.SetTop(ldo, newTop);
            if (Canvas.GetLeft(ldo) < 0)
                Canvas.SetLeft(ldo, 0);
            if (Canvas.GetTop(ldo) < 0)
                Canvas.SetTop(ldo, 0);
            // Size follows the same rule as in Undo: it is changed only when the old and new
            // values differ.
            if (height != newHeight)
                ldo.Height = newHeight;
            if (width != newWidth)
                ldo.Width = newWidth;
            // Wires are re-routed from the clamped position. That is why the clamping has to
            // happen before this call.
            LDODragUpdate(ldo, designCanvas);
        }

        #endregion
        #region IAUndoRedo Members

        // sets the Title to the identifying LDO ID.  
        public string Title { get { return "Drag" + ldo.ID; } set { } }

        // Grouping is a measure to store operations done after an operation where redofilter failed. So that those similar operations can be grouped together
        public int Grouping { get { return 0; } set { } }

        #endregion

        //This private function is calling the functions which move the wires attached to designCanvas when LDO is dragged
        /*
         * Here the LDO might have wires that are attached to other wires and also might just have single wires.
         * The MoveWireAfterLDODrag_NoDirectConnection function takes care of wires that have other wires attached.
         * The remaining wires are moved or extended here.
         */
        private void LDODragUpdate(LDO ldo, DesignCanvas designCanvas)

        {

            // The output terminal x lies 101 units inside the right edge and the input terminal x
            // lies 101 units inside the left edge. For example, Left 200 and Width 400 give
            // xoutput 499 and xinput 301, so by this arithmetic the output is on the right side
            // and the input on the left.
            double xoutput = Canvas.GetLeft(ldo) + ldo.Width - 1 - 100;
            double xinput = Canvas.GetLeft(ldo) + 1 + 100;
            // Both terminals share one y, which is Top plus half of (Height - 30). For example,
            // Top 100 and Height 130 give 100 + 50 = 150.
            double youtput = Canvas.GetTop(ldo) + (ldo.Height - 30) / 2;//new position of left output terminal
            double yinput = Canvas.GetTop(ldo) + (ldo.Height - 30) / 2;//new position of right input terminal
            // Wire endpoints are later compared with the stored terminal points using exact Point
            // equality. Rounding to three decimals keeps the stored terminals, and the endpoints
            // shifted by these offsets, on the same grid for those comparisons.
            xoutput = Math.Round(xoutput, 3);
            youtput = Math.Round(youtput, 3);
            xinput = Math.Round(xinput, 3);
            yinput = Math.Round(yinput, 3);
            //for double number,round it to three decimals. Ie. 3243.234234234 -> 3243.234

            //calculating offset in x and y for input and output terminals.
            //Will be used for moving the wires
            double xoffset_input = (xinput - ldo.InputTerminalCoord.X);
            // Each offset is the new terminal position minus the stored one, and it must be taken
            // before the stored values are replaced at the end. For example, a stored input at
            // (301,150) and an LDO moved 20 right and 10 down give xoffset_input 20 and yoffset
            // 10. The yoffset is measured on the input terminal and applied to both terminals.
            double xoffset_output = (xoutput - ldo.OutputTerminalCoord.X);
            double yoffset = (yinput - ldo.InputTerminalCoord.Y);
            xoffset_input = Math.Round(xoffset_input, 3);
            xoffset_output = Math.Round(xoffset_output, 3);
            yoffset = Math.Round(yoffset, 3);

            //if the ldo has wires connecting it's inputs to outputs of other ldos, it will enter the if loop
            //that wire will be moved
            if (ldo.ChildrenID.Count != 0)
            {
                // The LDO's wires are the canvas children whose Name contains "Wire" and whose ID
                // appears in ldo.ChildrenID.
                WireControl wire = new WireControl();
                List<WireControl> wirelist = new List<WireControl>();
                foreach (FrameworkElement f in designCanvas.Children)
                {
                    if (f.Name.Contains("Wire"))
                    {
                        wire = f as WireControl;
                        if (ldo.ChildrenID.Contains(wire.ID))
                        { wirelist.Add(wire); }


                    }
                }
                // The loop runs over the wirelist snapshot and not over ldo.ChildrenID, because
                // the loop body removes and adds entries in ldo.ChildrenID.
                for (int i = 0; i < wirelist.Count; i++)
                {
                    WireControl w = new WireControl();
                    WireControl wnew = new WireControl();
                    w = wirelist[i];
                    // ifSINGLE stays true unless the wire has exactly two children and at least
                    // one of them is a wire ID. ifMULTIPLE is set when the wire has more than two
                    // children.
                    bool ifSINGLE = true;
                    bool ifMULTIPLE = false;

                    /*Check if there are more than 1 wires attached to ldo along with destination wire
                     * These wires might also need to be dragged. The algorithm checks if there is any wire 
                     *attached to the destination wire w. If there , the enaire chain of wires is dragged
                    */


                    if (w.ChildrenID.Count == 2)
                    {
                        for (int j = 0; j < w.ChildrenID.Count; j++)
                        {
                            if (w.ChildrenID[j].Contains("Wire"))
                            { ifSINGLE = false; break; }
                        }

                    }

                    // A wire with exactly two children, one of them a wire, goes only to the chain
                    // routine. Every other wire, including one with zero, one or more than two
                    // children, falls through to the direct handling below.
                    if (w.ChildrenID.Count > 2)
                    { ifMULTIPLE = true; }
                    else if (ifSINGLE == false)
                    {
                        MoveWireAfterLDODrag_NoDirectConnection(designCanvas, w, ldo, xoffset_input, xoffset_output, yoffset);
                    }


                    // The first test inside picks the in-place case. That is a SizeNS wire when
                    // yoffset is 0, or a SizeWE wire with an endpoint exactly on a terminal whose
                    // x offset is 0. In that case one endpoint is shifted. Otherwise the existing
                    // wire is adjusted and a new segment is added to reach the terminal.
                    if (ifSINGLE || ifMULTIPLE)
                    {
                        //the if loop that handles wires without any other wires attached
                        // y is unchanged - moving on x
                        if ((w.cursortype == Cursors.SizeNS && yoffset == 0) || (w.cursortype == Cursors.SizeWE && ((xoffset_input == 0 && (w.FPoint == ldo.InputTerminalCoord || w.SPoint == ldo.InputTerminalCoord)) || (xoffset_output == 0 && (w.FPoint == ldo.OutputTerminalCoord || w.SPoint == ldo.OutputTerminalCoord)))))
                        {

                            // change node coordinates, don't create a new wire, can just change points of current wire
                            if (w.FPoint == ldo.OutputTerminalCoord)
                            {
                                // Only the first endpoint that equals a stored terminal point is
                                // shifted, checked in the order output first point, output second
                                // point, input first point, input second point. If none matches,
                                // the wire is just redrawn as it was.
                                w.FPoint = new Point(w.FPoint.X + xoffset_output, w.FPoint.Y + yoffset); ;
                            }
                            else if (w.SPoint == ldo.OutputTerminalCoord)
                            {
                                w.SPoint = new Point(w.SPoint.X + xoffset_output, w.SPoint.Y + yoffset);
                            }
                            else if (w.FPoint == ldo.InputTerminalCoord)
                            {
                                w.FPoint = new Point(w.FPoint.X + xoffset_input, w.FPoint.Y + yoffset);
                            }
                            else if (w.SPoint == ldo.InputTerminalCoord)
                            {
                                w.SPoint = new Point(w.SPoint.X + xoffset_input, w.SPoint.Y + yoffset);
                            }
                            // draw wire with new coordinates
                            w.DrawWire();

                        }
                        else // the else part handles wires with more than one node, while the if loop handles wires with two nodes.
                             // the else loop creates a new wire, the if loop just changes the original wire (happens in one dimensional wires)
                        {
                            // The new segment is attached to the same net as the wire it extends,
                            // found through w.NetId.
                            NetConnection wire_net = designCanvas.findNetConnectionByID(w.NetId);
                            wnew.ChildrenID = new List<string>();
                            int x = 0;
                            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                            // The new ID comes from the shared counter on the main window, which
                            // is incremented first. For example, wireIndex 7 yields the ID "Wire8"
                            // and leaves the counter at 8.
                            x = mainWindow.wireIndex;
                            mainWindow.wireIndex = mainWindow.wireIndex + 1;
                            var number = x + 1;
                            wnew.ID = "Wire" + number;
                            // The old wire records the new segment as one of its children, and the
                            // new segment gets the old wire's net.
                            if (!w.ChildrenID.Contains(wnew.ID))
                            {
                                w.ChildrenID.Add(wnew.ID);
                            }

                            wnew.NetId = w.NetId;
                            // The LDO swaps w for the new segment in its children list. From now
                            // on the new segment is the wire that directly touches the LDO.
                            ldo.ChildrenID.Remove(w.ID);
                            ldo.ChildrenID.Add(wnew.ID);

                            // The new segment lists both the LDO and the old wire as children, so
                            // it is linked at both of its ends.
                            if (!wnew.ChildrenID.Contains(ldo.ID))
                                wnew.ChildrenID.Add(ldo.ID);
                            wnew.ChildrenID.Add(w.ID);
                            // The LDO's ID is removed from w's children as soon as an entry is met
                            // that does not contain it. With wnew.ID just appended, this is how w
                            // stops pointing at the LDO.
                            for (int j = 0; j < w.ChildrenID.Count; j++)
                            {
                                if (!(w.ChildrenID[j].Contains(ldo.ID)))
                                {
                                    w.ChildrenID.Remove(ldo.ID);
                                }
                            }
                            //if confition below "w.cursortype == Cursors.SizeWE" says that if the wire is one dimensional,
                            //In ie. x if no wires are attached and the ldo is dragged along.
                            // Or if the cycle is completely two dimensional.
                            // Like three bend wire control
                            //or two bend wire control such that one of the bends is holding wires.
                            if (w.cursortype == Cursors.SizeWE)
                            {
                                // The endpoint keeps its X and moves to the terminal's new y. The
                                // new segment then runs horizontally from there to the new
                                // terminal point, e.g. from (450,160) to (499,160).
                                if (w.FPoint.X < ldo.OutputTerminalCoord.X + ldo.OutputTerminalRect.ActualWidth && w.FPoint.X > ldo.OutputTerminalCoord.X - ldo.OutputTerminalRect.ActualWidth && w.FPoint.Y < ldo.OutputTerminalCoord.Y + ldo.OutputTerminalRect.ActualHeight && w.FPoint.Y > ldo.OutputTerminalCoord.Y - ldo.OutputTerminalRect.ActualHeight)
                                {//change coordinates of first point to left output terminals position
                                    w.FPoint = new Point(w.FPoint.X, youtput);
                                    //change new wires first point to first wires second point
                                    wnew.FPoint = w.FPoint;
                                    //change new wires second point to left output terminals corresponding point
                                    wnew.SPoint = new Point(xoutput, youtput);
                                }
                                if (w.SPoint.X < ldo.OutputTerminalCoord.X + ldo.OutputTerminalRect.ActualWidth && w.SPoint.X > ldo.OutputTerminalCoord.X - ldo.OutputTerminalRect.ActualWidth && w.SPoint.Y < ldo.OutputTerminalCoord.Y + ldo.OutputTerminalRect.ActualHeight && w.SPoint.Y > ldo.OutputTerminalCoord.Y - ldo.OutputTerminalRect.ActualHeight)
                                {
                                    // The same hit test and adjustment as above, applied to w's
                                    // second point and the output terminal.
                                    w.SPoint = new Point(w.SPoint.X, youtput);
                                    wnew.FPoint = w.SPoint;
                                    wnew.SPoint = new Point(xoutput, youtput);
                                }
                                if (w.FPoint.X < ldo.InputTerminalCoord.X + ldo.InputTerminalRect.ActualWidth && w.FPoint.X > ldo.InputTerminalCoord.X - ldo.InputTerminalRect.ActualWidth && w.FPoint.Y < ldo.InputTerminalCoord.Y + ldo.InputTerminalRect.ActualHeight && w.FPoint.Y > ldo.InputTerminalCoord.Y - ldo.InputTerminalRect.ActualHeight)
                                {
                                    // For the input terminal the endpoint is moved to yinput, and
                                    // the new segment ends at (xinput, yinput).
                                    w.FPoint = new Point(w.FPoint.X, yinput);
                                    wnew.FPoint = w.FPoint;
                                    wnew.SPoint = new Point(xinput, yinput);
                                }
                                if (w.SPoint.X < ldo.InputTerminalCoord.X + ldo.InputTerminalRect.ActualWidth && w.SPoint.X > ldo.InputTerminalCoord.X - ldo.InputTerminalRect.ActualWidth && w.SPoint.Y < ldo.InputTerminalCoord.Y + ldo.InputTerminalRect.ActualHeight && w.SPoint.Y > ldo.InputTerminalCoord.Y - ldo.InputTerminalRect.ActualHeight)
                                {
                                    w.SPoint = new Point(w.SPoint.X, yinput);
                                    wnew.FPoint = w.SPoint;
                                    wnew.SPoint = new Point(xinput, yinput);
                                }

                            }
                            // SizeNS case: the matching endpoint moves to the terminal's new x and
                            // keeps its own y. The new segment then runs vertically from there
                            // down or up to the new terminal point.
                            if (w.cursortype == Cursors.SizeNS)
                            {

                                if (w.FPoint.X < ldo.OutputTerminalCoord.X + ldo.OutputTerminalRect.ActualWidth && w.FPoint.X > ldo.OutputTerminalCoord.X - ldo.OutputTerminalRect.ActualWidth && w.FPoint.Y < ldo.OutputTerminalCoord.Y + ldo.OutputTerminalRect.ActualHeight && w.FPoint.Y > ldo.OutputTerminalCoord.Y - ldo.OutputTerminalRect.ActualHeight)
                                {
                                    // For example, with xoutput 499 and youtput 160, an endpoint
                                    // at (479,150) becomes (499,150), and the new segment spans
                                    // (499,150) to (499,160).
                                    w.FPoint = new Point(xoutput, w.FPoint.Y);
                                    wnew.FPoint = w.FPoint;
                                    wnew.SPoint = new Point(xoutput, youtput);
                                }
                                if (w.SPoint.X < ldo.OutputTerminalCoord.X + ldo.OutputTerminalRect.ActualWidth && w.SPoint.X > ldo.OutputTerminalCoord.X - ldo.OutputTerminalRect.ActualWidth && w.SPoint.Y < ldo.OutputTerminalCoord.Y + ldo.OutputTerminalRect.ActualHeight && w.SPoint.Y > ldo.OutputTerminalCoord.Y - ldo.OutputTerminalRect.ActualHeight)
                                {
                                    w.SPoint = new Point(xoutput, w.SPoint.Y);
                                    wnew.FPoint = w.SPoint;
                                    wnew.SPoint = new Point(xoutput, youtput);
                                }
                                if (w.FPoint.X < ldo.InputTerminalCoord.X + ldo.InputTerminalRect.ActualWidth && w.FPoint.X > ldo.InputTerminalCoord.X - ldo.InputTerminalRect.ActualWidth && w.FPoint.Y < ldo.InputTerminalCoord.Y + ldo.InputTerminalRect.ActualHeight && w.FPoint.Y > ldo.InputTerminalCoord.Y - ldo.InputTerminalRect.ActualHeight)
                                {
                                    // For the input terminal the same logic uses xinput, so the
                                    // new segment ends at (xinput, yinput).
                                    w.FPoint = new Point(xinput, w.FPoint.Y);
                                    wnew.FPoint = w.FPoint;
                                    wnew.SPoint = new Point(xinput, yinput);
                                }
                                if (w.SPoint.X < ldo.InputTerminalCoord.X + ldo.InputTerminalRect.ActualWidth && w.SPoint.X > ldo.InputTerminalCoord.X - ldo.InputTerminalRect.ActualWidth && w.SPoint.Y < ldo.InputTerminalCoord.Y + ldo.InputTerminalRect.ActualHeight && w.SPoint.Y > ldo.InputTerminalCoord.Y - ldo.InputTerminalRect.ActualHeight)
                                {
                                    w.SPoint = new Point(xinput, w.SPoint.Y);
                                    wnew.FPoint = w.SPoint;
                                    wnew.SPoint = new Point(xinput, yinput);
                                }

                            }
                            // Both wires are redrawn from their updated points. The Contains
                            // checks keep repeated runs from adding the new segment twice to the
                            // net's WireSeries, WireSeriesID or the canvas.
                            wnew.DrawWire();
                            w.DrawWire();
                            if(!wire_net.WireSeries.Contains(wnew))
                            wire_net.WireSeries.Add(wnew);
                            if(!wire_net.WireSeriesID.Contains(wnew.ID))
                            wire_net.WireSeriesID.Add(wnew.ID);
                            // after drawing wire, add to the display canvas
                            if (!designCanvas.Children.Contains(wnew))
                                designCanvas.Children.Add(wnew);




                        }


                    }
                }

            }
            // The stored terminal coordinates are replaced only after all wires have been handled.
            // Every offset and every endpoint test above relies on the old values, and the next
            // drag measures its offsets from these new ones.
            ldo.OutputTerminalCoord = new Point(xoutput, youtput);
            ldo.InputTerminalCoord = new Point(xinput, yinput);

        }

        private NetConnection FindNet(string netID, DesignCanvas designCanvas)
        {
            NetConnection net = new NetConnection();
            foreach (FrameworkElement f in designCanvas.Children)
            {
                if (f.Name.Contains("NetConnection"))
                {
                    net = f as NetConnection;
                    if (net.ID == netID)
                        return net;
                }

            }
            return net;

        }

        /// <summary>
        /// Re-routes a wire that touches the LDO and is joined to another wire. The end on the
        /// terminal follows the terminal, the end at the joint moves along one axis, and the
        /// partner wire's touching endpoint is set to the same point so the two stay connected. No
        /// wire is created.
        /// </summary>
        private void MoveWireAfterLDODrag_NoDirectConnection(DesignCanvas designCanvas, WireControl Wire, LDO ldo, double xoffset_input, double xoffset_output, double yoffset)
        {

            WireControl wire_new = new WireControl();

            // For each child ID that contains "Wire", the inner loop visits every canvas wire
            // whose ID is in Wire.ChildrenID, not only the i-th entry. A partner may therefore be
            // processed once for each wire-like child ID.
            for (int i = 0; i < Wire.ChildrenID.Count; i++)
            {
                if (Wire.ChildrenID[i].Contains("Wire"))
                {
                    foreach (FrameworkElement f in designCanvas.Children)
                    {
                        if (f.Name.Contains("Wire"))
                        {

                            WireControl wire1 = f as WireControl;
                            if (Wire.ChildrenID.Contains(wire1.ID))
                            {

                                // wire_new refers to the existing partner control, so the
                                // assignments below change that wire directly.
                                wire_new = wire1;

                                // x and y have same offset with ldo
                                if (Wire.cursortype == Cursors.SizeNS)
                                {
                                    // SizeNS: the terminal end moves by the full x and y offset,
                                    // while the joint end keeps the partner's x and moves only by
                                    // yoffset. For example, with offsets (20,10), a joint at
                                    // (400,150) becomes (400,160), and the partner's endpoint
                                    // follows.
                                    if (Wire.FPoint == ldo.InputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, (Wire.FPoint.Y + yoffset));
                                        if (Wire.SPoint == wire_new.FPoint)
                                        {
                                            Wire.SPoint = new Point(wire_new.SPoint.X, (Wire.SPoint.Y + yoffset));
                                            wire_new.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == wire_new.SPoint)
                                        {
                                            Wire.SPoint = new Point(wire_new.FPoint.X, (Wire.SPoint.Y + yoffset));
                                            wire_new.SPoint = Wire.SPoint;
                                        }
                                        // Both wires are redrawn straight after each adjustment,
                                        // so each terminal match shows its change on its own.
                                        Wire.DrawWire();
                                        wire_new.DrawWire();
                                    }
                                    // The four SizeNS tests are separate ifs. After one end has
                                    // moved, the later tests compare the updated points against
                                    // the terminal coordinates as they were before the drag.
                                    if (Wire.SPoint == ldo.InputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, (Wire.SPoint.Y + yoffset));
                                        if (Wire.FPoint == wire_new.FPoint)
                                        {
                                            Wire.FPoint = new Point(wire_new.SPoint.X, (Wire.FPoint.Y + yoffset));
                                            wire_new.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == wire_new.SPoint)
                                        {
                                            Wire.FPoint = new Point(wire_new.FPoint.X, (Wire.FPoint.Y + yoffset));
                                            wire_new.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_new.DrawWire();
                                    }
                                    // The output terminal is handled the same way as the input
                                    // one, using xoffset_output for the terminal end.
                                    if (Wire.FPoint == ldo.OutputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, (Wire.FPoint.Y + yoffset));
                                        if (Wire.SPoint == wire_new.FPoint)
                                        {
                                            Wire.SPoint = new Point(wire_new.SPoint.X, (Wire.SPoint.Y + yoffset));
                                            wire_new.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == wire_new.SPoint)
                                        {
                                            Wire.SPoint = new Point(wire_new.FPoint.X, (Wire.SPoint.Y + yoffset));
                                            wire_new.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_new.DrawWire();
                                    }
                                    if (Wire.SPoint == ldo.OutputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, (Wire.SPoint.Y + yoffset));
                                        if (Wire.FPoint == wire_new.FPoint)
                                        {
                                            Wire.FPoint = new Point(wire_new.SPoint.X, (Wire.FPoint.Y + yoffset));
                                            wire_new.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == wire_new.SPoint)
                                        {
                                            Wire.FPoint = new Point(wire_new.FPoint.X, (Wire.FPoint.Y + yoffset));
                                            wire_new.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_new.DrawWire();
                                    }
                                    else { }
                                }
                                else if (Wire.cursortype == Cursors.SizeWE)
                                {
                                    // SizeWE: the terminal end moves by the x offset and yoffset.
                                    // The joint end moves by the same x offset and takes the y of
                                    // the partner's far end. For example, with offsets (20,10), a
                                    // joint at (300,200) whose partner ends at (350,200) becomes
                                    // (320,200).
                                    if (Wire.FPoint == ldo.InputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, (Wire.FPoint.Y + yoffset));
                                        if (Wire.SPoint == wire_new.FPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, wire_new.SPoint.Y);
                                            wire_new.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == wire_new.SPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, wire_new.FPoint.Y);
                                            wire_new.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_new.DrawWire();
                                    }
                                    else if (Wire.SPoint == ldo.InputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, (Wire.SPoint.Y + yoffset));
                                        if (Wire.FPoint == wire_new.FPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, wire_new.SPoint.Y);
                                            wire_new.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == wire_new.SPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, wire_new.FPoint.Y);
                                            wire_new.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_new.DrawWire();
                                    }
                                    // The output pair is checked after the input pair, so a wire
                                    // touching both terminals is adjusted twice, once with each x
                                    // offset.
                                    if (Wire.FPoint == ldo.OutputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, (Wire.FPoint.Y + yoffset));
                                        if (Wire.SPoint == wire_new.FPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, wire_new.SPoint.Y);
                                            wire_new.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == wire_new.SPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, wire_new.FPoint.Y);
                                            wire_new.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_new.DrawWire();
                                    }
                                    else if (Wire.SPoint == ldo.OutputTerminalCoord)
                                    {
                                        // The joint end takes the y of the partner's far endpoint.
                                        // That keeps the partner on its own line while its
                                        // touching endpoint is moved to the new joint.
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, (Wire.SPoint.Y + yoffset));
                                        if (Wire.FPoint == wire_new.FPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, wire_new.SPoint.Y);
                                            wire_new.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == wire_new.SPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, wire_new.FPoint.Y);
                                            wire_new.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_new.DrawWire();
                                    }
                                    else { }
                                }
                            }


                        }
                    }

                }
            }

        }

        
    }
}
