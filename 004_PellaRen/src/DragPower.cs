/*
 * Records a move or resize of a Power element on a DesignCanvas as an undoable command that holds
 * its old and new position and size. Execute, Undo and Redo set or keep the element's geometry,
 * then call PowerDragUpdate. PowerDragUpdate recomputes the output terminal point from the canvas
 * position and shifts, bends or extends each wire listed in the power's ChildrenID by the
 * terminal's offset. The power's stored OutputTerminalCoord is the shared reference: every offset
 * is measured against it, and it is overwritten only at the end of each update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PellaRen
{
    /// <summary>
    /// Command object for one drag of one Power; the canvas and power are fixed at construction,
    /// and the geometry pairs let Undo and Redo move between the two states.
    /// </summary>
    class DragPower : IDiagramCommand
    {
        public DesignCanvas designCanvas
        {
            get;
            set;
        }

        public Power Power
        {
            get;
            set;
        }

        /// <summary>
        /// Geometry before the drag; Undo restores it.
        /// </summary>
        public Double Top { get; set; }
        public Double Left { get; set; }
        public Double height { get; set; }
        public Double width { get; set; }

        /// <summary>
        /// Geometry after the drag; Redo reapplies it.
        /// </summary>
        public Double newTop { get; set; }
        public Double newLeft { get; set; }
        public Double newHeight { get; set; }
        public Double newWidth { get; set; }
        /// <summary>
        /// Rejects a null canvas or power, so later members can use both without checks.
        /// </summary>
        public DragPower(DesignCanvas canvas, Power power, Double top, Double left, Double Height, Double Width, Double newtop, Double newleft, Double newheight, Double newwidth)
        {
            if (canvas == null)
                throw new ArgumentNullException("canvas");
            if (power == null)
                throw new ArgumentNullException("power");

            this.designCanvas = canvas;
            this.Power = power;
            this.Top = top;
            this.Left = left;
            this.height = Height;
            this.width = Width;
            this.newTop = newtop;
            this.newLeft = newleft;
            this.newHeight = newheight;
            this.newWidth = newwidth;
        }

        /// <summary>
        /// Leaves the element's position and size as they are and only brings the attached wires in
        /// line with them. A power that is no longer a child of the canvas is ignored.
        /// </summary>
        public void Execute()
        {
            if (this.Power != null && this.designCanvas.Children.Contains(this.Power))
            {      
                PowerDragUpdate(this.Power, designCanvas); //设置源头的ChildrenID根据Canvas的坐标


            }
        }

        /// <summary>
        /// Position is always restored, but height and width are written only when the drag changed
        /// them. A pure move therefore leaves the size untouched. PowerDragUpdate runs afterwards
        /// so the wires follow the restored terminal.
        /// </summary>
        public void Undo()
        {
            if (this.Power != null && this.designCanvas.Children.Contains(this.Power))
            {
                Canvas.SetLeft(this.Power, this.Left);
                Canvas.SetTop(this.Power, this.Top);
                if(this.height!=this.newHeight)
                    this.Power.Height = this.height;
                if (this.width != this.newWidth)
                    this.Power.Width = this.width;
                PowerDragUpdate(this.Power, designCanvas); //设置源头的ChildrenID根据Canvas的坐标
            }
        } 

        /// <summary>
        /// Unlike Undo, this does not check that the power is still on the canvas. A negative
        /// target is clamped to zero after it is set; for example, newLeft -15 ends at Left 0.
        /// </summary>
        public void Redo()
        {          
            Canvas.SetLeft(this.Power, newLeft);
            Canvas.SetTop(this.Power, newTop);
            if(Canvas.GetLeft(this.Power)<0)
                Canvas.SetLeft(this.Power, 0);
            if (Canvas.GetTop(this.Power) < 0)
                Canvas.SetTop(this.Power, 0);
            if (this.height != this.newHeight)
                this.Power.Height = newHeight;
            if (this.width != this.newWidth)
                this.Power.Width = newWidth;
            PowerDragUpdate(this.Power, designCanvas); //设置源头的ChildrenID根据Canvas的坐标
        }

        /// <summary>
        /// Label built from the power's ID; assignments are ignored.
        /// </summary>
        public String Title
        {
            get
            {
                return "Drag" + this.Power.ID;
            }
            set { }
        }

        /// <summary>
        /// Always 0; assignments are ignored.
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
        /// The new terminal point is taken from the current canvas position. Its difference from
        /// the stored OutputTerminalCoord is the offset applied to each attached wire.
        /// </summary>
        private void PowerDragUpdate(Power power, DesignCanvas designCanvas)
        {
            // Worked example: Left 300 and Width 80 give x = 300 + 80 - 1 - 100 = 279.
            double x = Canvas.GetLeft(power) + power.Width - 1-100;//拿到挪动后的提供源的OutputTerminalCoord.X,-100；是因为画布边距左侧100
            // With Top 140 and Height 100, y = 140 + 50 = 190.
            double y = Canvas.GetTop(power) + power.Height / 2;//拿到挪动后的提供源的OutputTerminalCoord.Y            

            // Coordinates are kept to three decimals. Wire endpoints are later matched to the
            // terminal with exact Point equality against these values.
            x = Math.Round(x, 3);
            y = Math.Round(y, 3);

            // If the old terminal was (200,150) and the new one is (279,190), the offsets are
            // (79,40).
            double xoffset = x - power.OutputTerminalCoord.X;
            double yoffset = y - power.OutputTerminalCoord.Y;

            xoffset = Math.Round(xoffset, 3);
            yoffset = Math.Round(yoffset, 3);
            // With no attached wires, only the stored terminal point at the end changes.
            if (power.ChildrenID.Count != 0)
            {
                // Each attached wire that takes the new-segment branch gets its own wire_new;
                // all inserted segments are collected and added to the canvas after the loop.
                WireControl wire_old = new WireControl();
                WireControl wire_new = new WireControl();
                List<WireControl> newWires = new List<WireControl>();
                // Scans every canvas child whose Name contains "Wire" and handles only the wires
                // whose ID the power lists as a child.
                foreach (FrameworkElement child in designCanvas.Children)
                {
                    if (child.Name.Contains("Wire"))
                    {
                        wire_old =  child as WireControl;
                        if (power.ChildrenID.Contains(wire_old.ID))
                        {
                            #region legal drag
                            // Starts true, so only a wire with exactly two children, one of them a
                            // wire, clears it. For example, ChildrenID ["Power1","Wire5"] gives
                            // false, while a wire with one or three children keeps true.
                            Boolean wire_all_power = true;
                            Boolean flag_III_IV = false;
                            if (wire_old.ChildrenID.Count == 2)
                            {
                                for (int k = 0; k < wire_old.ChildrenID.Count; k++)
                                {
                                    if (wire_old.ChildrenID[k].Contains("Wire"))
                                    {
                                        wire_all_power = false;
                                        break;
                                    }
                                }

                            }
                            // More than two children also sends the wire to the new-segment branch
                            // when it cannot simply slide.
                            if (wire_old.ChildrenID.Count > 2)
                                flag_III_IV = true;

                            // A wire joined to another wire has its corner point moved with it
                            // before the slide check below runs.
                            if (!wire_all_power)
                            {
                                MoveWireAfterPowerDrag_NoDirectConnection(designCanvas, wire_old, power, xoffset, yoffset);
                            }

                            // The wire is moved in place only when its cursor type is SizeNS and
                            // there is no vertical offset, or SizeWE and there is no horizontal
                            // offset. In that case the endpoint that exactly equals the old
                            // terminal is shifted by the offset and the wire is redrawn.
                            if ((wire_old.cursortype == (System.Windows.Input.Cursor)Cursors.SizeNS && yoffset == 0) || (wire_old.cursortype == (System.Windows.Input.Cursor)Cursors.SizeWE && xoffset == 0))
                            {
                                if (wire_old.FPoint == power.OutputTerminalCoord)
                                {
                                    wire_old.FPoint = new System.Windows.Point(wire_old.FPoint.X + xoffset, wire_old.FPoint.Y + yoffset);
                                }
                                else if (wire_old.SPoint == power.OutputTerminalCoord)
                                {
                                    wire_old.SPoint = new System.Windows.Point(wire_old.SPoint.X + xoffset, wire_old.SPoint.Y + yoffset);
                                }
                                wire_old.DrawWire();
                            }
                            #endregion
                            #region illegal drag
                            else if (wire_all_power || flag_III_IV)
                            {
                                {
                                    #region old wire
                                    // The new segment must join the same net as the old wire.
                                    NetConnection net = designCanvas.findNetConnectionByID(wire_old.NetId);//源端所在的net都得放下
                                    #endregion

                                    #region new wire
                                    wire_new = new WireControl();
                                    wire_new.ChildrenID = new List<string>();
                                    int wireIndex = 0;
                                    // The main window holds the shared wire counter. The new ID is
                                    // the old counter plus one: a counter of 7 gives "Wire8" and
                                    // leaves the counter at 8.
                                    MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
                                    wireIndex = (mw).wireIndex;
                                    (mw).wireIndex++;
                                    int wire1id = wireIndex + 1;
                                    wire_new.ID = "Wire" + wire1id;
                                    // The old wire and the new segment list each other as
                                    // children, so the chain from power to wire stays linked.
                                    if (!wire_old.ChildrenID.Contains(wire_new.ID))
                                    {
                                        wire_old.ChildrenID.Add(wire_new.ID);
                                    }
                                    wire_new.NetId = wire_old.NetId;
                                    #endregion                                 

                                    // The power now feeds the new segment instead of the old wire,
                                    // and the new segment lists the power first and then the old
                                    // wire.
                                    power.ChildrenID.Remove(wire_old.ID);
                                    power.ChildrenID.Add(wire_new.ID);
                                    if (! wire_new.ChildrenID.Contains(power.ID))
                                        wire_new.ChildrenID.Add(power.ID);
                                    wire_new.ChildrenID.Add(wire_old.ID);
                                    for (int k = 0; k < wire_old.ChildrenID.Count; k++)
                                    {
                                        if (!wire_old.ChildrenID[k].Contains(power.ID))
                                        {
                                            wire_old.ChildrenID.Remove(power.ID);
                                        }
                                    }
                                   
                                    // For SizeWE the old wire's endpoint is treated as touching
                                    // the terminal when it lies strictly within one
                                    // terminal-rectangle width and height of the old terminal
                                    // point. That endpoint keeps its X and takes the new y. The
                                    // new segment then runs from it to the new terminal (x,y).
                                    if (wire_old.cursortype == (System.Windows.Input.Cursor)Cursors.SizeWE)
                                    {
                                        if ((wire_old.FPoint.X < (power.OutputTerminalCoord.X + power.TerminalRect.ActualWidth)) && (wire_old.FPoint.X > (power.OutputTerminalCoord.X - power.TerminalRect.ActualWidth)) && (wire_old.FPoint.Y < (power.OutputTerminalCoord.Y + power.TerminalRect.ActualHeight))
                                            && (wire_old.FPoint.Y > (power.OutputTerminalCoord.Y - power.TerminalRect.ActualHeight)))
                                        {
                                            wire_old.FPoint = new System.Windows.Point(wire_old.FPoint.X, y);
                                            wire_new.FPoint = wire_old.FPoint;
                                            wire_new.SPoint = new System.Windows.Point(x, y);
                                        }
                                        // The same test is applied to the second endpoint. If
                                        // neither endpoint is near the terminal, the new segment
                                        // keeps default endpoints.
                                        if ((wire_old.SPoint.X < power.OutputTerminalCoord.X + power.TerminalRect.ActualWidth) && (wire_old.SPoint.X > (power.OutputTerminalCoord.X - power.TerminalRect.ActualWidth)) && (wire_old.SPoint.Y < (power.OutputTerminalCoord.Y + power.TerminalRect.ActualHeight))
                                            && (wire_old.SPoint.Y > (power.OutputTerminalCoord.Y - power.TerminalRect.ActualHeight)))
                                        {
                                            wire_old.SPoint = new System.Windows.Point(wire_old.SPoint.X, y);
                                            wire_new.FPoint = wire_old.SPoint;
                                            wire_new.SPoint = new System.Windows.Point(x, y);
                                        }
                                    }
                                    // For SizeNS the matched endpoint keeps its Y and takes the
                                    // new x instead, so the old wire stays at its own height and
                                    // the new segment closes the vertical gap.
                                    if (wire_old.cursortype == (System.Windows.Input.Cursor)Cursors.SizeNS)
                                    {
                                        if ((wire_old.FPoint.X < (power.OutputTerminalCoord.X + power.TerminalRect.ActualWidth)) && (wire_old.FPoint.X > (power.OutputTerminalCoord.X - power.TerminalRect.ActualWidth)) && (wire_old.FPoint.Y < (power.OutputTerminalCoord.Y + power.TerminalRect.ActualHeight))
                                            && (wire_old.FPoint.Y > (power.OutputTerminalCoord.Y - power.TerminalRect.ActualHeight)))
                                        {
                                            wire_old.FPoint = new System.Windows.Point(x, wire_old.FPoint.Y);
                                            wire_new.FPoint = wire_old.FPoint;
                                            wire_new.SPoint = new System.Windows.Point(x, y);
                                        }                                      

                                        if ((wire_old.SPoint.X < (power.OutputTerminalCoord.X + power.TerminalRect.ActualWidth)) && (wire_old.SPoint.X > (power.OutputTerminalCoord.X - power.TerminalRect.ActualWidth)) && (wire_old.SPoint.Y < (power.OutputTerminalCoord.Y + power.TerminalRect.ActualHeight))
                                            && (wire_old.SPoint.Y > (power.OutputTerminalCoord.Y - power.TerminalRect.ActualHeight)))
                                        {
                                            wire_old.SPoint = new System.Windows.Point(x, wire_old.SPoint.Y);
                                            wire_new.FPoint = wire_old.SPoint;
                                            wire_new.SPoint = new System.Windows.Point(x, y);
                                        }
                                    }
                                    // Both wires are redrawn because the old wire's endpoint may
                                    // also have changed.
                                    wire_new.DrawWire();
                                    wire_old.DrawWire();

                                    // The net's wire list and ID list are updated separately, and
                                    // each is checked first so the new segment is not added twice.
                                    if (!net.WireSeries.Contains(wire_new))
                                        net.WireSeries.Add(wire_new);
                                    if (!net.WireSeriesID.Contains(wire_new.ID))
                                        net.WireSeriesID.Add(wire_new.ID);
                                    // The new segment is added to the canvas after the scan,
                                    // because Children is being enumerated here.
                                    newWires.Add(wire_new);

                                }

                            }
                            #endregion
                        }
                    }
                }
                // Only segments actually inserted are collected, so a freshly constructed
                // placeholder never reaches the canvas.
                foreach (WireControl added in newWires)
                    designCanvas.Children.Add(added);
               
            }
            // Stored last so the offsets computed on the next drag, undo or redo are relative to
            // this position. It is updated even when no wires are attached.
            power.OutputTerminalCoord = new System.Windows.Point(x,y);
        }

        /// <summary>
        /// Handles a wire whose far end meets another wire at a shared corner. The wire's terminal
        /// endpoint moves by the full offset, and the corner moves so the other wire stays joined
        /// to it. Matching is done by exact Point equality on FPoint and SPoint.
        /// </summary>
        private void MoveWireAfterPowerDrag_NoDirectConnection(DesignCanvas designCanvas, WireControl Wire, Power power, double xoffset, double yoffset)
        {  //Wire本质上和power相连，但是needWirePoint出现中间端点   
            WireControl other_Wire = new WireControl();
            // For each wire-type child ID, the canvas is scanned for every wire listed in
            // ChildrenID. With one wire child this runs once; with more, each listed wire is
            // processed once per wire ID.
            for (int i = 0; i < Wire.ChildrenID.Count; i++)
            {
                if (Wire.ChildrenID[i].Contains("Wire"))
                {
                    foreach (FrameworkElement child in designCanvas.Children)
                    {
                        if (child.Name.Contains("Wire"))
                        {
                            WireControl wire = child as WireControl;
                            if (Wire.ChildrenID.Contains(wire.ID))
                            {
                                other_Wire = wire;
                                // SizeNS: the corner moves vertically by yoffset and takes its X
                                // from the other wire's far end, and the other wire's matching
                                // endpoint is set to the new corner.
                                if ((Wire.cursortype == (System.Windows.Input.Cursor)Cursors.SizeNS))
                                {

                                    #region MVP

                                    // Only the endpoint that exactly equals the old terminal point
                                    // is moved. If neither endpoint matches, nothing changes.
                                    if (Wire.FPoint == power.OutputTerminalCoord)
                                    {

                                        Wire.FPoint = new System.Windows.Point(Wire.FPoint.X + xoffset, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == other_Wire.FPoint)
                                        {
                                            Wire.SPoint = new System.Windows.Point(other_Wire.SPoint.X, Wire.SPoint.Y + yoffset);
                                            other_Wire.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == other_Wire.SPoint)
                                        {
                                            Wire.SPoint = new System.Windows.Point(other_Wire.FPoint.X, Wire.SPoint.Y + yoffset);
                                            other_Wire.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        other_Wire.DrawWire();
                                    }
                                    else if (Wire.SPoint == power.OutputTerminalCoord)
                                    {

                                        Wire.SPoint = new System.Windows.Point(Wire.SPoint.X + xoffset, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == other_Wire.FPoint)
                                        {
                                            Wire.FPoint = new System.Windows.Point(other_Wire.SPoint.X, Wire.FPoint.Y + yoffset);
                                            other_Wire.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == other_Wire.SPoint)
                                        {
                                            Wire.FPoint = new System.Windows.Point(other_Wire.FPoint.X, Wire.FPoint.Y + yoffset);
                                            other_Wire.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        other_Wire.DrawWire();
                                    }
                                    else
                                    {

                                    }
                                    #endregion
                                }
                                else if ((Wire.cursortype == (System.Windows.Input.Cursor)Cursors.SizeWE))
                                {
                                    #region MVP
                                    if (Wire.FPoint == power.OutputTerminalCoord)
                                    {
                                        Wire.FPoint = new System.Windows.Point(Wire.FPoint.X + xoffset, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == other_Wire.FPoint)
                                        {
                                            Wire.SPoint = new System.Windows.Point(Wire.SPoint.X + xoffset, other_Wire.SPoint.Y);
                                            other_Wire.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == other_Wire.SPoint)
                                        {
                                            Wire.SPoint = new System.Windows.Point(Wire.SPoint.X + xoffset, other_Wire.FPoint.Y);
                                            other_Wire.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        other_Wire.DrawWire();
                                    }
                                    else if (Wire.SPoint == power.OutputTerminalCoord)
                                    {
                                        Wire.SPoint = new System.Windows.Point(Wire.SPoint.X + xoffset, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == other_Wire.FPoint)
                                        {
                                            Wire.FPoint = new System.Windows.Point(Wire.FPoint.X + xoffset, other_Wire.SPoint.Y);
                                            other_Wire.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == other_Wire.SPoint)
                                        {
                                            Wire.FPoint = new System.Windows.Point(Wire.FPoint.X + xoffset, other_Wire.FPoint.Y);
                                            other_Wire.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        other_Wire.DrawWire();
                                    }
                                    else
                                    {

                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first canvas child named like a NetConnection whose ID equals netID. Without
        /// a match it returns the last such child scanned, or a new NetConnection when the canvas
        /// has none.
        /// </summary>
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
