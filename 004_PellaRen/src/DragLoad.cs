/*
 * Records one drag or resize of a Load on a DesignCanvas as an undoable command, holding the
 * load's position and size from before and after the move. Undo and Redo place the load, Execute
 * leaves it where it already is, and then each calls LoadDragUpdate. LoadDragUpdate works out the
 * load's new input terminal point from its canvas position and re-routes every wire listed in the
 * load's ChildrenID. A wire that joins other wires is moved by
 * MoveWireAfterLoadDrag_NoDirectConnection; a wire running straight to the load is either shifted
 * along its own axis or split by a new segment that is registered with its net and numbered from
 * MainWindow.wireIndex. The load's terminal coordinate is overwritten only after all wires are
 * handled, because every endpoint match compares against the old value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PellaRen
{
    class DragLoad : IDiagramCommand
    {
        #region Fields
        /// <summary>
        /// Canvas that holds both the load and its wires; its Children collection is scanned for
        /// wires and nets on every update.
        /// </summary>
        DesignCanvas _designCanvas;
        Load _load;
        /// <summary>
        /// Position and size from before the drag; Undo writes these back.
        /// </summary>
        double _top;
        double _left;
        double _height;
        double _width;
        /// <summary>
        /// Position and size from after the drag; Redo applies these, pulling a negative left or
        /// top back to 0.
        /// </summary>
        double _newTop;
        double _newLeft;
        double _newHeight;
        double _newWidth;
        #endregion

        #region Properties

        public DesignCanvas designCanvas
        {
            get { return _designCanvas; }
            set { _designCanvas = value; }
        }

        public Load Load
        {
            get { return _load; }
            set { _load = value; }
        }

        public double Top
        {
            get { return _top; }
            set { _top = value; }

        }

        public double Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public double height
        {
            get { return _height; }
            set { _height = value; }
        }

        public double width
        {
            get { return _width; }
            set { _width = value; }
        }

        public double newTop
        {
            get { return _newTop; }
            set { _newTop = value; }
        }

        public double newLeft
        {
            get { return _newLeft; }
            set { _newLeft = value; }
        }

        public double newHeight
        {
            get { return _newHeight; }
            set { _newHeight = value; }
        }

        public double newWidth
        {
            get { return _newWidth; }
            set { _newWidth = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Canvas and load must be non-null; the eight numbers are stored unchanged, and in each
        /// pair top comes before left.
        /// </summary>
        public DragLoad(DesignCanvas canvas, Load load, double top, double left,double Height,double Width, double newtop, double newleft, double newheight, double newwidth)
        {
            if (canvas == null) throw new ArgumentNullException("canvas");
            if (load == null) throw new ArgumentNullException("load");

            this.designCanvas = canvas;
            this.Load = load;
            this.Top = top;
            this.Left = left;
            this.height = Height;
            this.width = Width;
            this.newTop = newtop;
            this.newLeft = newleft;
            this.newHeight = newheight;
            this.newWidth = newwidth;
        }

        #endregion

        #region IDiagramCommand Members
        #region Execute
        /// <summary>
        /// Reads the load's current canvas position, so the drag must already have moved the load;
        /// this only brings the terminal point and wires up to date. It does nothing if the load is
        /// no longer on the canvas.
        /// </summary>
        public void Execute()
        {
            if (this.Load != null)
            {                
                if (this.designCanvas.Children.Contains(this.Load))
                {
                    LoadDragUpdate(this.Load, this.designCanvas);
                }
            }
        }
        #endregion

        #region Unexecute
        public void Undo()
        {
            if (this.Load != null && this.designCanvas.Children.Contains(this.Load))
            {
                // The old position is restored without clamping, since it came from a placement
                // the canvas already held.
                Canvas.SetLeft(this.Load, Left);
                Canvas.SetTop(this.Load, Top);
                // Size is written back only when the drag changed it, so a plain move leaves
                // Height and Width untouched.
                if (height != newHeight) this.Load.Height = height;
                if (width != newWidth) this.Load.Width = width;
                LoadDragUpdate(this.Load, this.designCanvas);
            }
        }
        #endregion

        public void Redo()
        {    
            Canvas.SetLeft(this.Load, this.newLeft);
            Canvas.SetTop(this.Load, this.newTop);
            // Clamping after the set keeps the load from landing left of or above the canvas
            // origin. For example, a stored newLeft of -12 becomes 0, and the wires are then
            // routed to the clamped spot.
            if (Canvas.GetLeft(this.Load) < 0) Canvas.SetLeft(this.Load, 0);
            if (Canvas.GetTop(this.Load) < 0) Canvas.SetTop(this.Load, 0);

            if (height != newHeight) this.Load.Height = this.newHeight;
            if (width != newWidth) this.Load.Width = this.newWidth;
            LoadDragUpdate(this.Load, this.designCanvas);
        }

        #region Title
        /// <summary>
        /// The title is built from the load's ID; any value assigned is ignored.
        /// </summary>
        public string Title { get { return "Drag" + this.Load.ID; } set { } }
        #endregion

        #region Grouping

        /// <summary>
        /// Always reports group 0; assignments are ignored.
        /// </summary>
        public int Grouping { get { return 0; } set { } }
        #endregion
        #endregion

        /// <summary>
        /// Computes where the load's input terminal now sits, measures how far it moved from the
        /// stored InputTerminalCoord, moves or splits each connected wire by that amount, and
        /// finally stores the new terminal point.
        /// </summary>
        void LoadDragUpdate(Load load, DesignCanvas designCanvas)
        {
            // The terminal sits 101 units right of the load's left edge and halfway down its
            // height. For example, left 40, top 100 and height 60 give x = 141 and y = 130.
            double x = Canvas.GetLeft(load) + 1 + 100;
            double y = Canvas.GetTop(load) + (load.Height / 2);

            // Rounding to three decimals keeps the stored terminal and the wire ends on the same
            // grid, so the exact Point equality tests below compare like values.
            x = Math.Round(x, 3);
            y = Math.Round(y, 3);

            // Continuing the example, an old terminal of (121, 130) gives xoffset 20 and yoffset
            // 0.
            double xoffset = x - load.InputTerminalCoord.X;
            double yoffset = y - load.InputTerminalCoord.Y;

            xoffset = Math.Round(xoffset, 3);
            yoffset = Math.Round(yoffset, 3);
            // A load with no wire children has nothing to re-route; only its terminal point is
            // updated at the end.
            if (load.ChildrenID.Count != 0)//connected 
            {
                WireControl Wire = new WireControl();
                WireControl Wire2 = new WireControl();
                List<WireControl> newWires = new List<WireControl>();
                // Wires are found by the element's Name containing "Wire" and are then matched by
                // ID against the load's ChildrenID.
                foreach (FrameworkElement elements in designCanvas.Children)
                {
                    if (elements.Name.Contains("Wire"))
                    {
                        Wire = elements as WireControl;
                        if (load.ChildrenID.Contains(Wire.ID))
                        {
                            bool IsDirectWire = true;
                            bool LoadConnectedToTwoWires = false;
                            // A wire with exactly two children, one of which is another wire,
                            // joins a further segment and counts as not direct. Any other child
                            // count keeps IsDirectWire true.
                            if (Wire.ChildrenID.Count == 2)
                            {
                                for (int i = 0; i < Wire.ChildrenID.Count; i++)
                                {
                                    if (Wire.ChildrenID[i].Contains("Wire"))
                                    {
                                        IsDirectWire = false;
                                        break;
                                    }
                                }
                            }
                            if (Wire.ChildrenID.Count > 2) LoadConnectedToTwoWires = true;
                            // Wires that join another segment have that joint moved by the helper;
                            // every other connected wire is handled in the branch below.
                            if (!IsDirectWire) //wire connected to another wires
                            {
                                MoveWireAfterLoadDrag_NoDirectConnection(designCanvas, Wire, load, xoffset, yoffset);
                            }
                            else if (IsDirectWire || LoadConnectedToTwoWires) // direct wire with mentioned load, need to add new Wire
                            {
                                // A vertical (SizeNS) wire with no vertical move, or a horizontal
                                // (SizeWE) wire with no horizontal move, can just be stretched
                                // along its own axis. In the example above, xoffset 20 with
                                // yoffset 0 stretches a SizeNS wire without adding a segment.
                                if ((Wire.cursortype == Cursors.SizeNS && yoffset == 0) || (Wire.cursortype == Cursors.SizeWE && xoffset == 0))
                                {
                                    // no need to add new wire
                                    if (Wire.FPoint == load.InputTerminalCoord)
                                    {
                                        // Only the end lying exactly on the old terminal point is
                                        // shifted, by both offsets.
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset, Wire.FPoint.Y + yoffset);
                                    }
                                    else if (Wire.SPoint == load.InputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset, Wire.SPoint.Y + yoffset);
                                    }
                                    Wire.DrawWire();
                                }
                                else
                                {
                                    // Otherwise the wire is split: a new segment Wire2 runs from
                                    // the old wire's end to the new terminal, and the links are
                                    // rewired so that load, Wire2 and the old wire form a chain.
                                    NetConnection net = designCanvas.findNetConnectionByID(Wire.NetId);

                                    Wire2 = new WireControl();
                                    newWires.Add(Wire2);
                                    Wire2.ChildrenID = new List<string>();
                                    int ind = 0;
                                    // The new ID is one past the current index, which is advanced
                                    // at the same time. For example, a wireIndex of 7 gives
                                    // "Wire8" and leaves the index at 8, so the next split gets
                                    // "Wire9".
                                    MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
                                    ind = mw.wireIndex;
                                    mw.wireIndex = mw.wireIndex + 1;
                                    int wi = ind + 1;
                                    Wire2.ID = "Wire" + wi;
                                    if (!Wire.ChildrenID.Contains(Wire2.ID))
                                    {
                                        Wire.ChildrenID.Add(Wire2.ID);
                                    }
                                    Wire2.NetId = Wire.NetId;
                                    // The load now points to Wire2 instead of the old wire, and
                                    // Wire2 lists both the load and the old wire as children.
                                    load.ChildrenID.Remove(Wire.ID);
                                    load.ChildrenID.Add(Wire2.ID);
                                    if (!Wire2.ChildrenID.Contains(load.ID)) Wire2.ChildrenID.Add(load.ID);
                                    Wire2.ChildrenID.Add(Wire.ID);
                                    // The load's ID is taken out of the old wire's list whenever
                                    // an entry without it is found. Wire2's ID was just added
                                    // there, so such an entry is normally present.
                                    for (int i = 0; i < Wire.ChildrenID.Count; i++)
                                    {
                                        if (!Wire.ChildrenID[i].Contains(load.ID))
                                        {
                                            Wire.ChildrenID.Remove(load.ID);
                                        }
                                    }
                                    // For a horizontal wire, the end near the old terminal keeps
                                    // its X and takes the new y. Wire2 then runs level from there
                                    // to (x, y).
                                    if (Wire.cursortype == Cursors.SizeWE)
                                    {
                                        // An end counts as on the terminal when it lies strictly
                                        // within one terminal-rectangle width and height of the
                                        // old terminal point, not only when it matches exactly.
                                        if (Wire.FPoint.X < load.InputTerminalCoord.X + load.TerminalRect.ActualWidth && Wire.FPoint.X > load.InputTerminalCoord.X - load.TerminalRect.ActualWidth && Wire.FPoint.Y < load.InputTerminalCoord.Y + load.TerminalRect.ActualHeight && Wire.FPoint.Y > load.InputTerminalCoord.Y - load.TerminalRect.ActualHeight)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X, y);
                                            Wire2.FPoint = Wire.FPoint;

                                            Wire2.SPoint = new Point(x, y);
                                        }
                                        // If both ends qualify, this later check decides where
                                        // Wire2 starts.
                                        if (Wire.SPoint.X < load.InputTerminalCoord.X + load.TerminalRect.ActualWidth && Wire.SPoint.X > load.InputTerminalCoord.X - load.TerminalRect.ActualWidth && Wire.SPoint.Y < load.InputTerminalCoord.Y + load.TerminalRect.ActualHeight && Wire.SPoint.Y > load.InputTerminalCoord.Y - load.TerminalRect.ActualHeight)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X, y);
                                            Wire2.FPoint = Wire.SPoint;
                                            Wire2.SPoint = new Point(x, y);
                                        }
                                    }
                                    // For a vertical wire, the end keeps its Y and takes the new
                                    // x, so Wire2 drops straight down to the terminal. For
                                    // example, an end at (200, 150) and a new terminal at (230,
                                    // 180) give the wire end (230, 150) and Wire2 from (230, 150)
                                    // to (230, 180).
                                    if (Wire.cursortype == Cursors.SizeNS)
                                    {
                                        if (Wire.FPoint.X < load.InputTerminalCoord.X + load.TerminalRect.ActualWidth && Wire.FPoint.X > load.InputTerminalCoord.X - load.TerminalRect.ActualWidth && Wire.FPoint.Y < load.InputTerminalCoord.Y + load.TerminalRect.ActualHeight && Wire.FPoint.Y > load.InputTerminalCoord.Y - load.TerminalRect.ActualHeight)
                                        {
                                            Wire.FPoint = new Point(x, Wire.FPoint.Y);
                                            Wire2.FPoint = Wire.FPoint;
                                            Wire2.SPoint = new Point(x, y);
                                        }
                                        if (Wire.SPoint.X < load.InputTerminalCoord.X + load.TerminalRect.ActualWidth && Wire.SPoint.X > load.InputTerminalCoord.X - load.TerminalRect.ActualWidth && Wire.SPoint.Y < load.InputTerminalCoord.Y + load.TerminalRect.ActualHeight && Wire.SPoint.Y > load.InputTerminalCoord.Y - load.TerminalRect.ActualHeight)
                                        {
                                            Wire.SPoint = new Point(x, Wire.SPoint.Y);
                                            Wire2.FPoint = Wire.SPoint;
                                            Wire2.SPoint = new Point(x, y);
                                        }
                                    }

                                    // Both segments are redrawn because each had an end moved.
                                    Wire2.DrawWire();
                                    Wire.DrawWire();

                                    // Wire2 is added to its net's wire list and ID list only if
                                    // absent, so repeated updates do not duplicate it.
                                    if(!net.WireSeries.Contains(Wire2))net.WireSeries.Add(Wire2);
                                    if (!net.WireSeriesID.Contains(Wire2.ID)) net.WireSeriesID.Add(Wire2.ID);
                                }
                            }
                        }
                    }
                }
                // The new segment is added to the canvas after the loop, because adding to
                // Children while the foreach is still walking it would throw. Each split wire
                // gets its own new segment in this pass.
                foreach (WireControl newWire in newWires) designCanvas.Children.Add(newWire);
            }
            // Stored last because every comparison above must use the terminal position from
            // before the drag.
            load.InputTerminalCoord = new System.Windows.Point(x, y);
        }
        /// <summary>
        /// Moves a wire whose far end joins another wire. The end on the load shifts by both
        /// offsets, and the joint is moved so that both segments still meet there.
        /// </summary>
        void MoveWireAfterLoadDrag_NoDirectConnection(DesignCanvas designCanvas, WireControl Wire, Load load, double xoffset, double yoffset)
        {
            WireControl secondwire = new WireControl();
            // The canvas is rescanned once for each child ID that names a wire, and any wire in
            // ChildrenID is taken as secondwire.
            for (int i = 0; i < Wire.ChildrenID.Count; i++)
            {
                if (Wire.ChildrenID[i].Contains("Wire"))
                {
                    foreach (FrameworkElement elements in designCanvas.Children)
                    {
                        NetConnection Net = new NetConnection();

                        if (elements.Name.Contains("Net"))
                        {
                            Net = elements as NetConnection;
                            string id = Net.ID;
                        }
                        if (elements.Name.Contains("Wire"))
                        {
                            WireControl Wire2 = elements as WireControl;
                            if (Wire.ChildrenID.Contains(Wire2.ID))
                            {
                                secondwire = Wire2;
                                // For a vertical wire, the joint shifts its Y by yoffset and takes
                                // its X from secondwire's other end. secondwire's matching end is
                                // then set to that same point, so the two stay joined.
                                if (Wire.cursortype == Cursors.SizeNS)
                                {
                                    // The equality tests use the old terminal coordinate. Once an
                                    // end has been shifted by a non-zero offset it no longer
                                    // matches, so later rescans in the outer loop leave it alone.
                                    if (Wire.FPoint == load.InputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == secondwire.FPoint)
                                        {
                                            Wire.SPoint = new Point(secondwire.SPoint.X, Wire.SPoint.Y + yoffset);
                                            secondwire.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == secondwire.SPoint)
                                        {
                                            Wire.SPoint = new Point(secondwire.FPoint.X, Wire.SPoint.Y + yoffset);
                                            secondwire.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        secondwire.DrawWire();
                                    }
                                    else if (Wire.SPoint == load.InputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == secondwire.FPoint)
                                        {
                                            Wire.FPoint = new Point(secondwire.SPoint.X, Wire.FPoint.Y + yoffset);
                                            secondwire.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == secondwire.SPoint)
                                        {
                                            Wire.FPoint = new Point(secondwire.FPoint.X, Wire.FPoint.Y + yoffset);
                                            secondwire.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        secondwire.DrawWire();
                                    }
                                }
                                else if (Wire.cursortype == Cursors.SizeWE)
                                {
                                    // For a horizontal wire the roles swap: the joint shifts its X
                                    // by xoffset and takes its Y from secondwire's other end.
                                    if (Wire.FPoint == load.InputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == secondwire.FPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset, secondwire.SPoint.Y);
                                            secondwire.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == secondwire.SPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset, secondwire.FPoint.Y);
                                            secondwire.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        secondwire.DrawWire();
                                    }
                                    else if (Wire.SPoint == load.InputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == secondwire.FPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset, secondwire.SPoint.Y);
                                            secondwire.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == secondwire.SPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset, secondwire.FPoint.Y);
                                            secondwire.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        secondwire.DrawWire();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Looks up a NetConnection on the canvas by ID, checking only elements whose Name contains
        /// "NetConnection".
        /// </summary>
        NetConnection FindNet(string netID, DesignCanvas designCanvas)
        {
            NetConnection Net = new NetConnection();
            foreach (FrameworkElement elements in designCanvas.Children)
            {
                if (elements.Name.Contains("NetConnection"))
                {
                    Net = elements as NetConnection;
                    if (Net.ID == netID) return Net;
                }
            }
            // With no match, this returns the last NetConnection seen, or a new empty one if the
            // canvas holds none, so callers cannot tell a miss from a hit by null.
            return Net;
        }
    }
}
