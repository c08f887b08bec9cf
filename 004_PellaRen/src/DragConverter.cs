/*
 * Records one drag or resize of a converter block on a DesignCanvas as an undoable command, then
 * re-routes the wires attached to the block. The constructor stores the block's position and size
 * before and after the change. Undo and Redo each write one of those states back to the block,
 * while Execute keeps the state already on the canvas; all three then call ConverterDragUpdate.
 * That routine derives the block's new input and output terminal points from its canvas position
 * and size and compares them with the terminal points stored on the block. For each wire listed in
 * the block's ChildrenID, it then shifts the wire's end, moves it with a neighbouring wire, or
 * splits it by adding a new wire to the canvas and to the wire's net. The stored terminal points
 * are overwritten only at the end, so each call measures the move made since the previous call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;

namespace PellaRen
{
    /// <summary>
    /// Serves as an IDiagramCommand for a single change of a single block. Execute and Undo do
    /// nothing unless the block is still a child of designCanvas; Redo acts without that check.
    /// </summary>
    class DragConverter : IDiagramCommand
    {
        /// <summary>
        /// Canvas whose Children hold the block, its wires and the net objects; every lookup in
        /// this class is a scan over these children.
        /// </summary>
        private DesignCanvas _designCanvas = default(DesignCanvas);

        /// <summary>
        /// Block that was dragged or resized; ConverterDragUpdate reads and rewrites its terminal
        /// points and its ChildrenID list.
        /// </summary>
        private Single _converter = default(Single);

        /// <summary>
        /// Top, left, height and width from before the change; Undo writes these back.
        /// </summary>
        private double _top = default(double);

        private double _left = default(double);

        private double _height = default(double);

        private double _width = default(double);

        /// <summary>
        /// Top, left, height and width from after the change; Redo writes these back. A size is
        /// assigned only when it differs from the old one.
        /// </summary>
        private double _newTop = default(double);

        private double _newLeft = default(double);

        private double _newHeight = default(double);

        private double _newWidth;

        public DesignCanvas designCanvas
        {
            get
            {
                return this._designCanvas;
            }
            set
            {
                this._designCanvas = value;
            }
        }

        public Single converter
        {
            get
            {
                return this._converter;
            }
            set
            {
                this._converter = value;
            }
        }

        public double Top
        {
            get
            {
                return this._top;
            }
            set
            {
                this._top = value;
            }
        }

        public double Left
        {
            get
            {
                return this._left;
            }
            set
            {
                this._left = value;
            }
        }

        public double height
        {
            get
            {
                return this._height;
            }
            set
            {
                this._height = value;
            }
        }

        public double width
        {
            get
            {
                return this._width;
            }
            set
            {
                this._width = value;
            }
        }

        public double newTop
        {
            get
            {
                return this._newTop;
            }
            set
            {
                this._newTop = value;
            }
        }

        public double newLeft
        {
            get
            {
                return this._newLeft;
            }
            set
            {
                this._newLeft = value;
            }
        }

        public double newHeight
        {
            get
            {
                return this._newHeight;
            }
            set
            {
                this._newHeight = value;
            }
        }

        public double newWidth
        {
            get
            {
                return this._newWidth;
            }
            set
            {
                this._newWidth = value;
            }
        }

        /// <summary>
        /// Both snapshots come from the caller and the constructor moves nothing, so what Execute
        /// does depends on the canvas state at the time it runs.
        /// </summary>
        public DragConverter(DesignCanvas canvas, Single Converter, double top, double left, double Height, double Width, double newtop, double newleft, double newheight, double newwidth)
        {
            #region validation

            // Only the canvas and the block are checked. The eight coordinates may be any double,
            // including negative positions, which only Redo clamps to zero.
            if (canvas == null) throw new ArgumentNullException("canvas");

            if (Converter == null) throw new ArgumentNullException("load");

            #endregion //validation

            this.designCanvas = canvas;
            this.converter = Converter;
            this.Top = top;
            this.Left = left;
            this.height = Height;
            this.width = Width;
            this.newTop = newtop;

            this.newLeft = newleft;

            this.newHeight = newheight;

            this.newWidth = newwidth;
        }

        #region ICommand


        /// <summary>
        /// Does not apply the new snapshot: it expects the block to sit where the drag left it and
        /// only re-routes the attached wires. Nothing happens if the block has been removed from
        /// the canvas.
        /// </summary>
        public void Execute()
        {
            if (converter != null && this.designCanvas.Children.Contains(converter))
            {
                ConverterDragUpdate(converter, designCanvas);
            }
        }


        /// <summary>
        /// Puts the block back at the stored left and top and, where the size changed, at its old
        /// size. It then re-routes the wires so their ends follow the terminals back.
        /// </summary>
        public void Undo()
        {
            if (converter != null && this.designCanvas.Children.Contains(converter))
            {
                Canvas.SetLeft(converter, this.Left);
                Canvas.SetTop(converter, this.Top);
                // Sizes are compared with the new snapshot, so a pure move leaves Height and Width
                // untouched; for example, height and newHeight of 90 and 90 skip the assignment.
                if (height != newHeight) converter.Height = height;

                if (width != newWidth) converter.Width = width;

                // Must run after position and size are restored, because ConverterDragUpdate reads
                // the block's current canvas position and size to place the terminals.
                ConverterDragUpdate(converter, designCanvas);

                
                NetConnection temp;
                foreach (FrameworkElement element in designCanvas.Children)
                {
                    if (converter.InputNetID != null)
                    {
                        if (element.Name.Contains("NetConnection") && element.Name.Contains(converter.InputNetID))
                        {
                            temp = new NetConnection();
                            temp = element as NetConnection;
                            
                         
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies the after-change snapshot. Unlike Execute and Undo, it does not first check
        /// that the block is still on the canvas.
        /// </summary>
        public void Redo()
        {
            Canvas.SetLeft(converter, this.newLeft);
            Canvas.SetTop(converter, this.newTop);

            // A negative position is clamped to the canvas edge. For example, a newLeft of -15
            // gives a canvas left of 0, while the stored newLeft stays -15.
            if (Canvas.GetLeft(converter) < 0)
                Canvas.SetLeft(converter, 0);
            if (Canvas.GetTop(converter) < 0)
                Canvas.SetTop(converter, 0);


            if (height != newHeight) converter.Height = newHeight;

            if (width != newWidth) converter.Width = newWidth;

            // Terminals are derived from the clamped position, so the wires attach where the block
            // is actually drawn.
            ConverterDragUpdate(converter, designCanvas);
            

        }

        #endregion ICommand

        /// <summary>
        /// The label is "Drag" joined directly to the block's ID, with no separator; the setter
        /// ignores any assignment.
        /// </summary>
        public string Title
        {
            get
            {
                return "Drag" + converter.ID;
            }
            set { }
        }

        /// <summary>
        /// Always reports group 0, and assignments are ignored.
        /// </summary>
        public int Grouping
        {
            get { return 0; }
            set { }
        }

        #region Routine.

        /// <summary>
        /// Re-routes the block's wires after its position or size changed. Terminal points are
        /// computed from the block's geometry, and offsets are taken against the terminal points
        /// stored on the block, which still describe the position before this change. Each attached
        /// wire is then classified by its own ChildrenID. A wire reached through another wire is
        /// moved together with that neighbour; any other wire either follows the terminal or is
        /// split in two.
        /// </summary>
        private void ConverterDragUpdate(Single converter, DesignCanvas designCanvas)
        {
            
            // The output terminal sits 101 units in from the right edge and the input terminal 101
            // units in from the left edge, both on a row (Height - 30) / 2 below the top. For left
            // 200, top 100, width 300 and height 90: output X is 399, input X is 301, and Y is
            // 130.
            double OutputPointX = Canvas.GetLeft(converter) + converter.Width - 1 - 100;
            double InputPointX = Canvas.GetLeft(converter) + 1 + 100;
            double InputPointY = Canvas.GetTop(converter) + (converter.Height - 30) / 2;
            double OutputPointY = InputPointY;

            // These rounded values are what get stored as the block's terminal points at the end,
            // and later calls compare wire ends with those stored points by exact equality.
            OutputPointX = Math.Round(OutputPointX, 3);
            InputPointY = Math.Round(InputPointY, 3);
            InputPointX = Math.Round(InputPointX, 3);
            OutputPointY = Math.Round(OutputPointY, 3);

            // Each offset is how far a terminal moved since the last update; the stored terminal
            // points still hold the old values here. With the old input terminal at (281, 110) and
            // the example above, xoffset_input is 20 and yoffset is 20. A single yoffset serves
            // both terminals because both are placed on the same row.
            double xoffset_input = InputPointX - converter.InputTerminalCoord.X;
            double xoffset_output = OutputPointX - converter.OutputTerminalCoord.X;
            double yoffset = OutputPointY - converter.InputTerminalCoord.Y;

            // The offsets are rounded as well, so the comparisons with zero that decide whether a
            // wire follows or is split see clean values.
            xoffset_input = Math.Round(xoffset_input, 3);
            xoffset_output = Math.Round(xoffset_output, 3);
            yoffset = Math.Round(yoffset, 3);

            // A block with no attached wire IDs skips straight to storing its new terminal points.
            if (converter.ChildrenID.Count != 0)
            {
                WireControl Wire_temp = new WireControl();
                List<WireControl> ListOfWire = new List<WireControl>();
                // Collects the canvas wires whose ID appears in the block's ChildrenID. An element
                // is treated as a WireControl when its Name contains "Wire"; IDs listed on the
                // block but absent from the canvas are ignored.
                foreach (FrameworkElement element in designCanvas.Children)
                {
                    if (element.Name.Contains("Wire"))
                    {
                        Wire_temp = element as WireControl;
                        if (converter.ChildrenID.Contains(Wire_temp.ID))
                        {
                            ListOfWire.Add(Wire_temp);
                        }
                    }
                }
                for (int i = 0; i < ListOfWire.Count; i++)
                {
                    //间接连线，转换器端点2支
                    WireControl wire1_temp = new WireControl();
                    WireControl wire2_temp = new WireControl();
                    wire1_temp = ListOfWire[i];
                    // Classification by the wire's own ChildrenID. Exactly two children, one
                    // naming another wire (for example [block ID, "Wire4"]), clears direct and
                    // leaves indirect false. More than two children sets indirect while direct
                    // stays true. Any other case leaves direct true.
                    bool isWireDirect2Converter = true;
                    bool isWireIndirect2Converter = false;
                    if (wire1_temp.ChildrenID.Count == 2)
                    {
                        for (int j = 0; j < wire1_temp.ChildrenID.Count; j++)
                        {
                            if (wire1_temp.ChildrenID[j].Contains("Wire"))
                            {
                                isWireDirect2Converter = false;
                                break;
                            }
                        }
                    }

                    if (wire1_temp.ChildrenID.Count > 2)
                        isWireIndirect2Converter = true;


                    // Wires that reach the block only through a neighbour are moved together with
                    // it. Because indirect is set only for more than two children, these wires
                    // never enter the follow-or-split branch below.
                    if (!isWireDirect2Converter)
                    {
                        MoveWireAfterConverterDrag_NoDirectConnection(designCanvas, wire1_temp, converter, xoffset_input, xoffset_output, yoffset);
                    }


                    //转换器直接连接两节点
                    if (isWireDirect2Converter || isWireIndirect2Converter)
                    {
                        // A wire follows the block only when the drag does not bend it: a vertical
                        // wire (SizeNS) needs no vertical shift, and a horizontal wire (SizeWE)
                        // needs no X offset at the terminal it joins. Any other case splits the wire.
                        if ((wire1_temp.cursortype == System.Windows.Input.Cursors.SizeNS && yoffset == 0) || (wire1_temp.cursortype == System.Windows.Input.Cursors.SizeWE && ((wire1_temp.FPoint == converter.OutputTerminalCoord || wire1_temp.SPoint == converter.OutputTerminalCoord) ? xoffset_output : xoffset_input) == 0))
                        {
                            //跟随移动
                            if (wire1_temp.FPoint == converter.OutputTerminalCoord)
                            {

                                // Only the first end that matches a stored terminal point moves,
                                // shifted by that terminal's offsets. For example, a vertical wire
                                // with yoffset 0 at the output terminal just slides sideways by
                                // xoffset_output.
                                wire1_temp.FPoint = new Point(wire1_temp.FPoint.X + xoffset_output, wire1_temp.FPoint.Y + yoffset);
                            }
                            else if (wire1_temp.SPoint == converter.OutputTerminalCoord)
                            {

                                wire1_temp.SPoint = new Point(wire1_temp.SPoint.X + xoffset_output, wire1_temp.SPoint.Y + yoffset);
                            }
                            else if (wire1_temp.FPoint == converter.InputTerminalCoord)
                            {

                                wire1_temp.FPoint = new Point(wire1_temp.FPoint.X + xoffset_input, wire1_temp.FPoint.Y + yoffset);
                            }
                            else if (wire1_temp.SPoint == converter.InputTerminalCoord)
                            {

                                wire1_temp.SPoint = new Point(wire1_temp.SPoint.X + xoffset_input, wire1_temp.SPoint.Y + yoffset);
                            }
                            // If no end matches a stored terminal point, the wire is only redrawn
                            // in place.
                            wire1_temp.DrawWire();
                        }
                        else
                        {
                            //指向转换器，需要拆线
                            
                            NetConnection net = designCanvas.findNetConnectionByID(wire1_temp.NetId);
                            // The new wire joins the old wire's end to the moved terminal. Each
                            // loop pass creates a fresh WireControl for it, which gets an empty
                            // child list and shares the old wire's net.
                            wire2_temp.ChildrenID = new List<string>();
                            int t1 = 0;
                            // The new wire's number comes from the main window's wireIndex
                            // counter, which is advanced by one so the next split gets a fresh
                            // number. With wireIndex 7, the counter becomes 8 and the new wire is
                            // named "Wire8".
                            MainWindow main_temp = System.Windows.Application.Current.MainWindow as MainWindow;
                            t1 = main_temp.wireIndex;
                            main_temp.wireIndex = main_temp.wireIndex + 1;
                            int t2 = t1 + 1;
                            wire2_temp.ID = "Wire" + t2;
                            // Links are rewritten in both directions. The old wire lists the new
                            // one; the block swaps the old wire's ID for the new one in its
                            // ChildrenID; and the new wire lists both the block and the old wire.
                            // Editing the block's ChildrenID does not disturb the outer loop,
                            // which runs over the separate ListOfWire.
                            if (!wire1_temp.ChildrenID.Contains(wire2_temp.ID)) {
                                wire1_temp.ChildrenID.Add(wire2_temp.ID);
                            }
                            wire2_temp.NetId = wire1_temp.NetId;
                            converter.ChildrenID.Remove(wire1_temp.ID);
                            converter.ChildrenID.Add(wire2_temp.ID);
                            if (!wire2_temp.ChildrenID.Contains(converter.ID))
                                wire2_temp.ChildrenID.Add(converter.ID);

                            wire2_temp.ChildrenID.Add(wire1_temp.ID);
                            // Removes the block's ID from the old wire's children once an entry
                            // not containing that ID is met, such as the new wire's ID just added.
                            // After that, the old wire reaches the block only through the new
                            // wire. Remove does nothing if the ID is already gone.
                            for (int k = 0; k < wire1_temp.ChildrenID.Count; k++)
                            {
                                if (!wire1_temp.ChildrenID[k].Contains(converter.ID))
                                {
                                    wire1_temp.ChildrenID.Remove(converter.ID);
                                }
                            }


                            // Horizontal wire case. Each end of the old wire that lies within one
                            // terminal width and one terminal height of a stored terminal point
                            // (strict bounds) keeps its X and moves to the terminal's new row. The
                            // new wire then runs from that end horizontally to the new terminal
                            // point. With the old output terminal at (379, 110) and a 10 by 10
                            // terminal rect, ends with X in (369, 389) and Y in (100, 120) are
                            // accepted.
                            if (wire1_temp.cursortype == Cursors.SizeWE)
                            {

                                if (wire1_temp.FPoint.X < converter.OutputTerminalCoord.X + converter.OutputTerminalRect.ActualWidth
                                    && wire1_temp.FPoint.X > converter.OutputTerminalCoord.X - converter.OutputTerminalRect.ActualWidth
                                    && wire1_temp.FPoint.Y < converter.OutputTerminalCoord.Y + converter.OutputTerminalRect.ActualHeight
                                    && wire1_temp.FPoint.Y > converter.OutputTerminalCoord.Y - converter.OutputTerminalRect.ActualHeight)//拖动起点为输出端口
                                {
                                    // With the old output terminal at (379, 110) and the new one
                                    // at (399, 130), a start at (379, 110) becomes (379, 130), and
                                    // the new wire spans (379, 130) to (399, 130).
                                    wire1_temp.FPoint = new Point(wire1_temp.FPoint.X, InputPointY);
                                    wire2_temp.FPoint = wire1_temp.FPoint;
                                    wire2_temp.SPoint = new Point(OutputPointX, InputPointY);
                                }
                                //增加对导线末端拖动的判断
                                if (wire1_temp.SPoint.X < converter.OutputTerminalCoord.X + converter.OutputTerminalRect.ActualWidth
                                    && wire1_temp.SPoint.X > converter.OutputTerminalCoord.X - converter.OutputTerminalRect.ActualWidth
                                    && wire1_temp.SPoint.Y < converter.OutputTerminalCoord.Y + converter.OutputTerminalRect.ActualHeight
                                    && wire1_temp.SPoint.Y > converter.OutputTerminalCoord.Y - converter.OutputTerminalRect.ActualHeight)//拖动末端为输出端口
                                {
                                    // The same rule applied to the old wire's end point. The four
                                    // checks are separate ifs, so if both ends fall in terminal
                                    // boxes, the later check decides the new wire's points.
                                    wire1_temp.SPoint = new Point(wire1_temp.SPoint.X, InputPointY);
                                    wire2_temp.FPoint = wire1_temp.SPoint;
                                    wire2_temp.SPoint = new Point(OutputPointX, InputPointY);
                                }


                                // The input terminal cases mirror the output ones. OutputPointY
                                // equals InputPointY, so the target row is the same.
                                if (wire1_temp.FPoint.X < converter.InputTerminalCoord.X + converter.InputTerminalRect.ActualWidth
                                    && wire1_temp.FPoint.X > converter.InputTerminalCoord.X - converter.InputTerminalRect.ActualWidth
                                    && wire1_temp.FPoint.Y < converter.InputTerminalCoord.Y + converter.InputTerminalRect.ActualHeight
                                    && wire1_temp.FPoint.Y > converter.InputTerminalCoord.Y - converter.InputTerminalRect.ActualHeight)//拖动起点为输入端口
                                {
                                    wire1_temp.FPoint = new Point(wire1_temp.FPoint.X, OutputPointY);
                                    wire2_temp.FPoint = wire1_temp.FPoint;
                                    wire2_temp.SPoint = new Point(InputPointX, OutputPointY);
                                }
                                //增加对导线末端拖动的判断
                                if (wire1_temp.SPoint.X < converter.InputTerminalCoord.X + converter.InputTerminalRect.ActualWidth
                                    && wire1_temp.SPoint.X > converter.InputTerminalCoord.X - converter.InputTerminalRect.ActualWidth
                                    && wire1_temp.SPoint.Y < converter.InputTerminalCoord.Y + converter.InputTerminalRect.ActualHeight
                                    && wire1_temp.SPoint.Y > converter.InputTerminalCoord.Y - converter.InputTerminalRect.ActualHeight)//拖动末端为输入端口
                                {
                                    wire1_temp.SPoint = new Point(wire1_temp.SPoint.X, OutputPointY);
                                    wire2_temp.FPoint = wire1_temp.SPoint;
                                    wire2_temp.SPoint = new Point(InputPointX, OutputPointY);
                                }

                            }

                            // Vertical wire case. A matching end keeps its Y and moves to the
                            // terminal's new X, and the new wire runs vertically from there to the
                            // new terminal point. With the old output terminal at (379, 110) and
                            // the new one at (399, 130), a start at (379, 110) becomes (399, 110),
                            // and the new wire spans (399, 110) to (399, 130).
                            if (wire1_temp.cursortype == Cursors.SizeNS)
                            {
                                if (wire1_temp.FPoint.X < converter.OutputTerminalCoord.X + converter.OutputTerminalRect.ActualWidth
                                    && wire1_temp.FPoint.X > converter.OutputTerminalCoord.X - converter.OutputTerminalRect.ActualWidth
                                    && wire1_temp.FPoint.Y < converter.OutputTerminalCoord.Y + converter.OutputTerminalRect.ActualHeight
                                    && wire1_temp.FPoint.Y > converter.OutputTerminalCoord.Y - converter.OutputTerminalRect.ActualHeight)//拖动起点为输出端口
                                {
                                    wire1_temp.FPoint = new Point(OutputPointX, wire1_temp.FPoint.Y);
                                    wire2_temp.FPoint = wire1_temp.FPoint;
                                    wire2_temp.SPoint = new Point(OutputPointX, InputPointY);
                                }
                                //增加对导线末端拖动的判断
                                if (wire1_temp.SPoint.X < converter.OutputTerminalCoord.X + converter.OutputTerminalRect.ActualWidth
                                    && wire1_temp.SPoint.X > converter.OutputTerminalCoord.X - converter.OutputTerminalRect.ActualWidth
                                    && wire1_temp.SPoint.Y < converter.OutputTerminalCoord.Y + converter.OutputTerminalRect.ActualHeight
                                    && wire1_temp.SPoint.Y > converter.OutputTerminalCoord.Y - converter.OutputTerminalRect.ActualHeight)//拖动末端为输出端口
                                {
                                    wire1_temp.SPoint = new Point(OutputPointX, wire1_temp.SPoint.Y);
                                    wire2_temp.FPoint = wire1_temp.SPoint;
                                    wire2_temp.SPoint = new Point(OutputPointX, InputPointY);
                                }
                                //增加对导线初始点是否为输入端口的判断

                                if (wire1_temp.FPoint.X < converter.InputTerminalCoord.X + converter.InputTerminalRect.ActualWidth
                                    && wire1_temp.FPoint.X > converter.InputTerminalCoord.X - converter.InputTerminalRect.ActualWidth
                                    && wire1_temp.FPoint.Y < converter.InputTerminalCoord.Y + converter.InputTerminalRect.ActualHeight
                                    && wire1_temp.FPoint.Y > converter.InputTerminalCoord.Y - converter.InputTerminalRect.ActualHeight)//拖动起点为输入端口
                                {
                                    wire1_temp.FPoint = new Point(InputPointX, wire1_temp.FPoint.Y);
                                    wire2_temp.FPoint = wire1_temp.FPoint;
                                    wire2_temp.SPoint = new Point(InputPointX, OutputPointY);
                                }
                                //增加对导线末端拖动的判断
                                if (wire1_temp.SPoint.X < converter.InputTerminalCoord.X + converter.InputTerminalRect.ActualWidth
                                    && wire1_temp.SPoint.X > converter.InputTerminalCoord.X - converter.InputTerminalRect.ActualWidth
                                    && wire1_temp.SPoint.Y < converter.InputTerminalCoord.Y + converter.InputTerminalRect.ActualHeight
                                    && wire1_temp.SPoint.Y > converter.InputTerminalCoord.Y - converter.InputTerminalRect.ActualHeight)//拖动末端为输入端口
                                {
                                    wire1_temp.SPoint = new Point(InputPointX, wire1_temp.SPoint.Y);
                                    wire2_temp.FPoint = wire1_temp.SPoint;
                                    wire2_temp.SPoint = new Point(InputPointX, OutputPointY);
                                }
                            }
                            // Both wires are redrawn with their new ends before the new wire is
                            // registered with the net and the canvas.
                            wire2_temp.DrawWire();
                            wire1_temp.DrawWire();
                            // The net is the one looked up by the old wire's NetId. Each
                            // registration checks for duplicates, so the new wire is added once to
                            // the net's wire list, once to its ID list and once to the canvas
                            // children.
                            if (!net.WireSeries.Contains(wire2_temp))
                                net.WireSeries.Add(wire2_temp);
                            if (!net.WireSeriesID.Contains(wire2_temp.ID))
                                net.WireSeriesID.Add(wire2_temp.ID);
                            if (wire2_temp.ID != null)
                            {
                                if (!designCanvas.Children.Contains(wire2_temp))
                                    designCanvas.Children.Add(wire2_temp);//向designCanvas中添加一个新的节点；
                            }
                            
                        }
                    }
                }
            }
            // Stored only after every wire is handled, because the matching and the offsets above
            // rely on the old terminal points; the next update measures its move from these
            // values.
            converter.OutputTerminalCoord = new Point(OutputPointX, OutputPointY);
            converter.InputTerminalCoord = new Point(InputPointX, InputPointY);
        }
    
        /// <summary>
        /// Linear search of the canvas for a NetConnection by ID, testing only elements whose Name
        /// contains "NetConnection". When none matches, it returns the last such element examined,
        /// or the NetConnection it created first if the canvas holds none.
        /// </summary>
        private NetConnection FindNet(string netID, DesignCanvas designCanvas)
        {
            NetConnection temp_net = new NetConnection();

            foreach (FrameworkElement element in designCanvas.Children)
            {
                if (element.Name.Contains("NetConnection"))
                {
                    temp_net = element as NetConnection;
                    if (temp_net.ID == netID)
                        return temp_net;
                }
            }
            return temp_net;

        }

        /// <summary>
        /// Moves a wire that reaches the block through a neighbouring wire. For each neighbour
        /// listed in Wire.ChildrenID and found on the canvas, the end of Wire that equals a stored,
        /// pre-move terminal point is shifted by that terminal's offsets. The joint shared with the
        /// neighbour is then recomputed and copied to the neighbour, so the two wires stay joined.
        /// </summary>
        private void MoveWireAfterConverterDrag_NoDirectConnection(DesignCanvas designCanvas, WireControl Wire, Single converter, double xoffset_input, double xoffset_output, double yoffset)
        {
            WireControl wire_temp = new WireControl();
            // The scan repeats once per child ID containing "Wire". After a pass with a non-zero
            // offset, the moved end no longer equals the stored terminal point, so later passes do
            // not shift it again.
            for (int i = 0; i < Wire.ChildrenID.Count; i++)
            {
                if (Wire.ChildrenID[i].Contains("Wire"))
                {
                    WireControl wire2_temp;
                    foreach (FrameworkElement element in designCanvas.Children)
                    {
                        if (element.Name.Contains("Wire"))
                        {
                            wire2_temp = element as WireControl;
                            if (Wire.ChildrenID.Contains(wire2_temp.ID))
                            {
                                wire_temp = wire2_temp;
                                // Vertical wire case. The four terminal checks are independent
                                // ifs, so each end is tested against both terminals. The joint is
                                // rebuilt from the neighbour's other-end X and the joint's own Y
                                // plus yoffset.
                                if (Wire.cursortype == System.Windows.Input.Cursors.SizeNS)
                                {
                                    if (Wire.FPoint == converter.InputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, Wire.FPoint.Y + yoffset);
                                        // The neighbour is joined at whichever of its ends equals
                                        // Wire's other end. If neither does, only Wire's terminal
                                        // end moves before both are redrawn.
                                        if (Wire.SPoint == wire_temp.FPoint)
                                        {
                                            Wire.SPoint = new Point(wire_temp.SPoint.X, Wire.SPoint.Y + yoffset);
                                            wire_temp.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == wire_temp.SPoint)
                                        {
                                            Wire.SPoint = new Point(wire_temp.FPoint.X, Wire.SPoint.Y + yoffset);
                                            wire_temp.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_temp.DrawWire();
                                    }
                                    if (Wire.SPoint == converter.InputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == wire_temp.FPoint)
                                        {
                                            Wire.FPoint = new Point(wire_temp.SPoint.X, Wire.FPoint.Y + yoffset);
                                            wire_temp.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == wire_temp.SPoint)
                                        {
                                            Wire.FPoint = new Point(wire_temp.FPoint.X, Wire.FPoint.Y + yoffset);
                                            wire_temp.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_temp.DrawWire();
                                    }
                                    if (Wire.FPoint == converter.OutputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == wire_temp.FPoint)
                                        {
                                            Wire.SPoint = new Point(wire_temp.SPoint.X, Wire.SPoint.Y + yoffset);
                                            wire_temp.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == wire_temp.SPoint)
                                        {
                                            Wire.SPoint = new Point(wire_temp.FPoint.X, Wire.SPoint.Y + yoffset);
                                            wire_temp.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_temp.DrawWire();
                                    }
                                    if (Wire.SPoint == converter.OutputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == wire_temp.FPoint)
                                        {
                                            Wire.FPoint = new Point(wire_temp.SPoint.X, Wire.FPoint.Y + yoffset);
                                            wire_temp.FPoint = Wire.FPoint;
                                        }
                                        else if (Wire.FPoint == wire_temp.SPoint)
                                        {
                                            Wire.FPoint = new Point(wire_temp.FPoint.X, Wire.FPoint.Y + yoffset);
                                            wire_temp.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_temp.DrawWire();
                                    }
                                }
                                else if (Wire.cursortype == System.Windows.Input.Cursors.SizeWE)
                                {
                                    // Horizontal wire case. The terminal end shifts by both
                                    // offsets, and the joint moves sideways by the same X offset
                                    // while taking its Y from the neighbour's other end. Here the
                                    // FPoint and SPoint checks for one terminal form else-if
                                    // pairs, so at most one end per terminal moves.
                                    if (Wire.FPoint == converter.InputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == wire_temp.FPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, wire_temp.SPoint.Y);
                                            wire_temp.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == wire_temp.SPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, wire_temp.FPoint.Y);
                                            wire_temp.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_temp.DrawWire();
                                    }
                                    else if (Wire.SPoint == converter.InputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == wire_temp.FPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, wire_temp.SPoint.Y);
                                            wire_temp.FPoint = Wire.FPoint;
                                        }
                                        if (Wire.FPoint == wire_temp.SPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, wire_temp.FPoint.Y);
                                            wire_temp.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_temp.DrawWire();
                                    }
                                    // Output terminal cases work like the input ones above but use
                                    // xoffset_output, matching ends against the stored output
                                    // terminal point.
                                    if (Wire.FPoint == converter.OutputTerminalCoord)
                                    {
                                        Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, Wire.FPoint.Y + yoffset);
                                        if (Wire.SPoint == wire_temp.FPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, wire_temp.SPoint.Y);
                                            wire_temp.FPoint = Wire.SPoint;
                                        }
                                        else if (Wire.SPoint == wire_temp.SPoint)
                                        {
                                            Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, wire_temp.FPoint.Y);
                                            wire_temp.SPoint = Wire.SPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_temp.DrawWire();
                                    }
                                    else if (Wire.SPoint == converter.OutputTerminalCoord)
                                    {
                                        Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, Wire.SPoint.Y + yoffset);
                                        if (Wire.FPoint == wire_temp.FPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, wire_temp.SPoint.Y);
                                            wire_temp.FPoint = Wire.FPoint;
                                        }
                                        if (Wire.FPoint == wire_temp.SPoint)
                                        {
                                            Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, wire_temp.FPoint.Y);
                                            wire_temp.SPoint = Wire.FPoint;
                                        }
                                        Wire.DrawWire();
                                        wire_temp.DrawWire();

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
