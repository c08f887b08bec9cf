/*
 * Undoable diagram command that places a new wire on a system tab's canvas and links it into the
 * existing graph of wires. When the new wire starts or ends partway along an existing wire,
 * Execute cuts that wire at a stored point index into two pieces and rewires the start and end
 * neighbour lists so that both pieces and the new wire meet at the junction; otherwise the tab's
 * UpdateWires makes the connection. If the new wire joins two nets, every wire of the absorbed net
 * is renumbered and remembered. Undo rejoins the cut pieces and restores the net numbers, and Redo
 * cuts them again, finding the stored pieces by part ID, so Execute must have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;

namespace PellaRen
{
    /// <summary>
    /// Implements IDiagramCommand through Execute, Undo, Redo, Title and Grouping, and keeps in its
    /// fields everything needed to reverse or repeat the edit.
    /// </summary>
    class AddWire : IDiagramCommand
    {
        private SystemTab tab;
        private Wire wire;
        /// <summary>
        /// Net number absorbed by the new wire; 0 means no second net is joined and no renumbering
        /// happens.
        /// </summary>
        private int net = 0;
        /// <summary>
        /// Index of the point in the first StartWires entry after which the new wire's start point
        /// is spliced in; a negative value means the start is not split.
        /// </summary>
        private int startSplit;
        /// <summary>
        /// Same as startSplit, but for the first EndWires entry and the new wire's last point.
        /// </summary>
        private int endSplit;
        /// <summary>
        /// Base ID for Redo, which looks up the start piece as partIndex + 1 and, when both ends
        /// were split, the end piece as partIndex + 2.
        /// </summary>
        private int partIndex;
        /// <summary>
        /// Wires whose Net was overwritten in Execute, so that Undo can hand them back the absorbed
        /// net number.
        /// </summary>
        private List<Wire> mergedWires;

        public AddWire(SystemTab systemTab, Wire wireToAdd, int currentPartIDIndex, int absorbedNet, int startSplitIndex, int endSplitIndex)
        {
            tab = systemTab; 
            wire = wireToAdd;
            net = absorbedNet;
            startSplit = startSplitIndex;
            endSplit = endSplitIndex;
            partIndex = currentPartIDIndex;
            mergedWires = new List<Wire>();
        }

        public void Execute()
        {

            List<Wire> firstWires = new List<Wire>();

            tab.systemCanvas.Children.Add(wire);
            tab.allParts.Add(wire);

            // points is a second copy of the polyline's points, and every later cut and rejoin
            // keeps it in step with Polyline.Points index for index.
            wire.points = new PointCollection();
            foreach (Point p in wire.Polyline.Points)
            {
                wire.points.Add(p);
            }

            //clean up the wire segments at needing split locations

            Panel.SetZIndex(wire, -1);

            Wire wire1 = new Wire();
            Wire wire2 = new Wire();
            Wire w;


            //split the start wire where the new wire begins
            if (startSplit >= 0)
            {
                wire1 = new Wire();
                // wire2 is the existing wire that the new wire starts on, and its points after
                // startSplit move into the new piece wire1.
                wire2 = wire.StartWires[0];

                // Example: wire2 has A,B,C,D and startSplit is 1, so the loop runs while the count
                // is above 2 and moves C and D into wire1, leaving A,B.
                while (wire2.Polyline.Points.Count > startSplit + 1)
                {
                    wire1.Polyline.Points.Add(wire2.Polyline.Points[startSplit + 1]);
                    wire1.points.Add(wire2.Polyline.Points[startSplit + 1]);
                    wire2.Polyline.Points.RemoveAt(startSplit + 1);
                    wire2.points.RemoveAt(startSplit + 1);
                }

                // wire2 ends at the junction point and wire1 starts at it, and the Contains checks
                // stop a point that already lies on a vertex from being doubled.
                if (!wire2.Polyline.Points.Contains(wire.Polyline.Points[0]))
                {
                    wire2.Polyline.Points.Add(wire.Polyline.Points[0]);
                    wire2.points.Add(wire.Polyline.Points[0]);
                }

                if (!wire1.Polyline.Points.Contains(wire.Polyline.Points[0]))
                {
                    wire1.Polyline.Points.Insert(0, wire.Polyline.Points[0]);  
                    wire1.points.Insert(0, wire.Polyline.Points[0]);  
                }
                // The new piece takes the next part ID, and Redo finds it again by this number.
                tab.PartIDIndex++;
                wire1.ID = tab.PartIDIndex;
                // wire1 takes over wire2's whole downstream side by sharing the same EndWires list
                // object; wire2.EndWires is only replaced with a fresh list further down, so this
                // step must come first or that list would be lost.
                wire1.EndWires = wire2.EndWires;
                wire1.EndTerminal = wire2.EndTerminal;
                wire1.StartWires.Add(wire);
                wire1.StartWires.Add(wire2);
                wire1.Net = wire2.Net;

                //clean up wires following the wire2
                foreach (Wire wirep1 in wire1.EndWires)
                {
                    w = wirep1;
                    if (w.StartWires.Contains(wire2))
                    {
                        w.StartWires.Remove(wire2);
                        w.StartWires.Add(wire1);
                    }
                    else if (w.EndWires.Contains(wire2))
                    {
                        w.EndWires.Remove(wire2);
                        w.EndWires.Add(wire1);
                    }
                }
                // wire2 now stops at the junction with no terminal and feeds only the new wire and
                // wire1.
                wire2.EndWires = new List<Wire>();
                wire2.EndTerminal = null;
                wire2.EndWires.Add(wire);
                wire2.EndWires.Add(wire1);

                tab.systemCanvas.Children.Add(wire1);
                tab.allParts.Add(wire1);
                Panel.SetZIndex(wire1, -1);

                // wire.StartWires now holds the cut wire first and its new piece second, which is
                // the two-entry shape that Undo checks for.
                wire.StartWires.Add(wire1);
            }

            else
            {
                // With no split, the start point is connected through the tab's UpdateWires
                // together with the existing StartWires list.
                tab.UpdateWires(wire, wire.Polyline.Points[0], wire.StartWires);
            }

            //split the end wire where the new wire ends
            if (endSplit >= 0)
            {
                wire1 = new Wire();
                // The same cut is made at the new wire's last point, this time on the first
                // EndWires entry, reusing the wire1 and wire2 variables.
                wire2 = wire.EndWires[0];

                while (wire2.Polyline.Points.Count > endSplit + 1)
                {
                    wire1.Polyline.Points.Add(wire2.Polyline.Points[endSplit + 1]);
                    wire1.points.Add(wire2.Polyline.Points[endSplit + 1]);
                    wire2.Polyline.Points.RemoveAt(endSplit + 1);
                    wire2.points.RemoveAt(endSplit + 1);
                }

                if (!wire2.Polyline.Points.Contains(wire.Polyline.Points[wire.Polyline.Points.Count - 1]))
                {
                    wire2.Polyline.Points.Add(wire.Polyline.Points[wire.Polyline.Points.Count - 1]);
                    wire2.points.Add(wire.Polyline.Points[wire.Polyline.Points.Count - 1]);
                }


                if (!wire1.Polyline.Points.Contains(wire.Polyline.Points[wire.Polyline.Points.Count - 1]))
                {
                    wire1.Polyline.Points.Insert(0, wire.Polyline.Points[wire.Polyline.Points.Count - 1]);
                    wire1.points.Insert(0, wire.Polyline.Points[wire.Polyline.Points.Count - 1]);
                }
                // A second ID is taken here, so when both ends split, the end piece's ID is one
                // higher than the start piece's ID.
                tab.PartIDIndex++;
                wire1.ID = tab.PartIDIndex;
                wire1.EndWires = wire2.EndWires;
                wire1.EndTerminal = wire2.EndTerminal;
                wire1.StartWires.Add(wire);
                wire1.StartWires.Add(wire2);
                wire1.Net = wire2.Net;

                //clean up wires following the wire2
                foreach (Wire wirep1 in wire1.EndWires)
                {
                    w = wirep1;
                    if (w.StartWires.Contains(wire2))
                    {
                        w.StartWires.Remove(wire2);
                        w.StartWires.Add(wire1);
                    }
                    else if (w.EndWires.Contains(wire2))
                    {
                        w.EndWires.Remove(wire2);
                        w.EndWires.Add(wire1);
                    }
                }


                wire2.EndWires = new List<Wire>();
                wire2.EndTerminal = null;
                wire2.EndWires.Add(wire);
                wire2.EndWires.Add(wire1);

                tab.systemCanvas.Children.Add(wire1);
                tab.allParts.Add(wire1);
                Panel.SetZIndex(wire1, -1);

                // wire.EndWires now holds the cut wire and then its new piece.
                wire.EndWires.Add(wire1);
            }

            else
            {
                tab.UpdateWires(wire, wire.Polyline.Points[wire.Polyline.Points.Count - 1], wire.EndWires);
            }



            // Example: the start side is on net 3 and the end side is on net 7 with net = 7; every
            // net-7 wire on the canvas becomes net 3 and is recorded in mergedWires.
            if (net != 0)  /* If the wire connects two nets together */
            {
                if (net == wire.EndWires[0].Net)
                {
                    // The scan covers every canvas child, including the pieces added above, and
                    // casts each one to BaseUIElement, so every child must be one.
                    foreach (BaseUIElement c in tab.systemCanvas.Children)
                    {
                        if (c.Type == GeneralType.Wire)
                        {
                            w = c as Wire;
                            if (w.Net == net)

                            {
                                mergedWires.Add(w);
                                w.Net = wire.StartWires[0].Net;
                            }
                        }
                    }
                }
            }


            // Runs once, after all links and net numbers are settled.
            tab.UpdateWirePoints();

        }

        /// <summary>
        /// Removes the new wire, rejoins any pieces that Execute cut, detaches the new wire from
        /// its remaining neighbours and puts back the absorbed net numbers.
        /// </summary>
        public void Undo()
        {
            MainWindow.debugWrite("Undo: Add Wire\r\n");
            if (tab.systemCanvas.Children.Contains(wire))
            {
                tab.systemCanvas.Children.Remove(wire);
            }

            //if the wires connected are right next to each other before, set them back
            int i;
            Wire w;
            // Two start neighbours is the shape Execute leaves after a start split: the cut wire
            // and its piece.
            if (wire.StartWires.Count == 2)  /* only connected to a single wire before */
            {
                // The pieces are rejoined only if they still meet end to start, in either order.
                if (wire.StartWires[0].Polyline.Points[wire.StartWires[0].Polyline.Points.Count - 1] == wire.StartWires[1].Polyline.Points[0] ||
                    wire.StartWires[0].Polyline.Points[0] == wire.StartWires[1].Polyline.Points[wire.StartWires[1].Polyline.Points.Count - 1])
                {
                    // If the second piece actually comes first, the entries are swapped: [X,Y]
                    // becomes [Y,X,Y] after the insert and [Y,X] after the removal.
                    if (wire.StartWires[0].Polyline.Points[0] == wire.StartWires[1].Polyline.Points[wire.StartWires[1].Polyline.Points.Count - 1])
                    {
                        wire.StartWires.Insert(0, wire.StartWires[1]);
                        wire.StartWires.RemoveAt(2);
                    }
                    // Example: the first piece is (0,0),(10,0),(20,0) and the second is
                    // (20,0),(30,0),(30,10); since 0 equals 0 on Y, the junction (20,0) is dropped
                    // as a needless vertex, and appending yields (0,0),(10,0),(30,0),(30,10).
                    if (wire.StartWires[0].Polyline.Points[wire.StartWires[0].Polyline.Points.Count - 2].X == wire.StartWires[1].Polyline.Points[1].X ||
                    wire.StartWires[0].Polyline.Points[wire.StartWires[0].Polyline.Points.Count - 2].Y == wire.StartWires[1].Polyline.Points[1].Y)
                    {
                        wire.StartWires[0].Polyline.Points.RemoveAt(wire.StartWires[0].Polyline.Points.Count - 1);
                        wire.StartWires[0].points.RemoveAt(wire.StartWires[0].points.Count - 1);
                    }

                    // Copying starts at index 1 because the second piece's first point is the
                    // junction, which is either already kept or was just dropped.
                    for (i = 1; i < wire.StartWires[1].Polyline.Points.Count; i++)
                    {
                        wire.StartWires[0].Polyline.Points.Add(wire.StartWires[1].Polyline.Points[i]);
                        wire.StartWires[0].points.Add(wire.StartWires[1].Polyline.Points[i]);
                    }
                    // The joined wire inherits the second piece's end terminal and its downstream
                    // list.
                    wire.StartWires[0].EndTerminal = wire.StartWires[1].EndTerminal;
                    wire.StartWires[0].EndWires = wire.StartWires[1].EndWires;
                    foreach (Wire w1 in wire.StartWires[0].EndWires)
                    {
                        w = w1;
                        if (w.StartWires.Count > 0)
                        {
                            if (w.StartWires.Contains(wire.StartWires[1]))
                            {
                                w.StartWires.Remove(wire.StartWires[1]);
                                w.StartWires.Add(wire.StartWires[0]);
                            }
                        }
                        if (w.EndWires.Count > 0)
                        {
                            if (w.EndWires.Contains(wire.StartWires[1]))
                            {
                                w.EndWires.Remove(wire.StartWires[1]);
                                w.EndWires.Add(wire.StartWires[0]);
                            }
                        }
                    }
                    // The absorbed piece leaves the canvas but stays in wire.StartWires, and the
                    // detach loop below skips it because that loop checks canvas membership.
                    tab.systemCanvas.Children.Remove(wire.StartWires[1]);
                }
            }

            //if the wires connected are right next to each other before, set them back
            if (wire.EndWires.Count == 2)   /* only connected to a single wire before */
            {

                if (wire.EndWires[0].Polyline.Points[wire.EndWires[0].Polyline.Points.Count - 1] == wire.EndWires[1].Polyline.Points[0] ||
                    wire.EndWires[0].Polyline.Points[0] == wire.EndWires[1].Polyline.Points[wire.EndWires[1].Polyline.Points.Count - 1])
                {
                    if (wire.EndWires[0].Polyline.Points[0] == wire.EndWires[1].Polyline.Points[wire.EndWires[1].Polyline.Points.Count - 1])
                    {
                        wire.EndWires.Insert(0, wire.EndWires[1]);
                        wire.EndWires.RemoveAt(2);
                    }

                    if (wire.EndWires[0].Polyline.Points[wire.EndWires[0].Polyline.Points.Count - 2].X == wire.EndWires[1].Polyline.Points[1].X ||
                    wire.EndWires[0].Polyline.Points[wire.EndWires[0].Polyline.Points.Count - 2].Y == wire.EndWires[1].Polyline.Points[1].Y)
                    {
                        wire.EndWires[0].Polyline.Points.RemoveAt(wire.EndWires[0].Polyline.Points.Count - 1);
                        wire.EndWires[0].points.RemoveAt(wire.EndWires[0].points.Count - 1);
                    }

                    for (i = 1; i < wire.EndWires[1].Polyline.Points.Count; i++)
                    {
                        wire.EndWires[0].Polyline.Points.Add(wire.EndWires[1].Polyline.Points[i]);
                        wire.EndWires[0].points.Add(wire.EndWires[1].Polyline.Points[i]);
                    }
                    wire.EndWires[0].EndTerminal = wire.EndWires[1].EndTerminal;
                    wire.EndWires[0].EndWires = wire.EndWires[1].EndWires;
                    foreach (Wire w1 in wire.EndWires[0].EndWires)
                    {
                        w = w1;
                        if (w.StartWires.Count > 0)
                        {
                            if (w.StartWires.Contains(wire.EndWires[1]))
                            {
                                w.StartWires.Remove(wire.EndWires[1]);
                                w.StartWires.Add(wire.EndWires[0]);
                            }
                        }
                        if (w.EndWires.Count > 0)
                        {
                            if (w.EndWires.Contains(wire.EndWires[1]))
                            {
                                w.EndWires.Remove(wire.EndWires[1]);
                                w.EndWires.Add(wire.EndWires[0]);
                            }
                        }
                    }

                    tab.systemCanvas.Children.Remove(wire.EndWires[1]);
                }
            }

            // Neighbours still on the canvas drop their reference to the removed wire.
            foreach (Wire w1 in wire.StartWires)
            {
                w = w1;
                if (tab.systemCanvas.Children.Contains(w))
                {
                    if (w.StartWires.Contains(wire))
                    {
                        w.StartWires.Remove(wire);
                    }
                    else if (w.EndWires.Contains(wire))
                    {
                        w.EndWires.Remove(wire);
                    }
                }
            }

            foreach (Wire w1 in wire.EndWires)
            {
                w = w1;
                if (tab.systemCanvas.Children.Contains(w))
                {
                    if (w.StartWires.Contains(wire))
                    {
                        w.StartWires.Remove(wire);
                    }
                    else if (w.EndWires.Contains(wire))
                    {
                        w.EndWires.Remove(wire);
                    }
                }
            }


            // Wires that were renumbered in Execute get the absorbed net back.
            if ((net != 0) && (mergedWires.Count != 0))
            {
                foreach (Wire w1 in mergedWires)
                {
                    w = w1;
                    w.Net = net;

                }
            }

                // Recomputed once after every link and net has been restored.
                tab.UpdateWirePoints();


        }

        /// <summary>
        /// Puts the new wire back on the canvas, cuts the rejoined wires again and relinks the
        /// stored pieces, which are fetched by ID rather than rebuilt.
        /// </summary>
        public void Redo()
        {
            tab.systemCanvas.Children.Add(wire);
            wire.points = new PointCollection();
            foreach (Point p in wire.Polyline.Points)
            {
                wire.points.Add(p);
            }

            //clean up the wire segments at needing split locations

            Panel.SetZIndex(wire, -1);

            Wire wire1 = new Wire();
            Wire wire2;
            Wire w;

            if (startSplit >= 0)
            {
                // This is the wire that Undo rejoined, and trimming it to startSplit + 1 points
                // drops the section that the stored piece still holds.
                wire1 = wire.StartWires[0];

                while (wire1.Polyline.Points.Count > startSplit + 1)
                {
                    wire1.Polyline.Points.RemoveAt(startSplit + 1);
                    wire1.points.RemoveAt(startSplit + 1);
                }
                if (!wire1.Polyline.Points.Contains(wire.Polyline.Points[0]))
                {
                    wire1.Polyline.Points.Add(wire.Polyline.Points[0]);
                    wire1.points.Add(wire.Polyline.Points[0]);
                }

                // The trimmed wire ends at the junction and feeds only the new wire and the stored
                // piece.
                wire1.EndWires = new List<Wire>();
                wire1.EndTerminal = null;

                wire1.EndWires.Add(wire);
                // Redo leaves the stored piece's own points unchanged and relinks it as it is.
                wire2 = tab.FindAllPartByID(partIndex + 1) as Wire;
                wire1.EndWires.Add(wire2);

                //clean up wires following the wire1
                foreach (Wire wirep1 in wire2.EndWires)
                {
                    w = wirep1;
                    if (w.StartWires.Contains(wire1))
                    {
                        w.StartWires.Remove(wire1);
                        w.StartWires.Add(wire2);
                    }
                    else if (w.EndWires.Contains(wire1))
                    {
                        w.EndWires.Remove(wire1);
                        w.EndWires.Add(wire2);
                    }
                }

                tab.systemCanvas.Children.Add(wire2);
                Panel.SetZIndex(wire2, -1);
            }
            else
            {
                tab.UpdateWires(wire, wire.Polyline.Points[0], wire.StartWires);
            }

            if (endSplit >= 0)
            {
                wire1 = wire.EndWires[0];

                while (wire1.Polyline.Points.Count > endSplit + 1)
                {
                    wire1.Polyline.Points.RemoveAt(endSplit + 1);
                    wire1.points.RemoveAt(endSplit + 1);
                }
                if (!wire1.Polyline.Points.Contains(wire.Polyline.Points[wire.Polyline.Points.Count - 1]))
                {
                    wire1.Polyline.Points.Add(wire.Polyline.Points[wire.Polyline.Points.Count - 1]);
                    wire1.points.Add(wire.Polyline.Points[wire.Polyline.Points.Count - 1]);
                }

                wire1.EndWires = new List<Wire>();
                wire1.EndTerminal = null;

                wire1.EndWires.Add(wire);
                wire2 = tab.FindAllPartByID(partIndex + 1) as Wire;
                // When the start was also split, that piece took partIndex + 1, so the end piece
                // is partIndex + 2.
                if (startSplit != -1)
                    wire2 = tab.FindAllPartByID(partIndex + 2) as Wire;
                wire1.EndWires.Add(wire2);

                //clean up wires following the wire1
                foreach (Wire wirep1 in wire2.EndWires)
                {
                    w = wirep1;
                    if (w.StartWires.Contains(wire1))
                    {
                        w.StartWires.Remove(wire1);
                        w.StartWires.Add(wire2);
                    }
                    else if (w.EndWires.Contains(wire1))
                    {
                        w.EndWires.Remove(wire1);
                        w.EndWires.Add(wire2);
                    }
                }

                tab.systemCanvas.Children.Add(wire2);
                Panel.SetZIndex(wire2, -1);
            }
            else
            {
                tab.UpdateWires(wire, wire.Polyline.Points[wire.Polyline.Points.Count - 1], wire.EndWires);
            }

            // Merged wires take the new wire's own Net.
            if (mergedWires.Count != 0)
            {
                foreach (Wire w1 in mergedWires)
                {
                    w = w1;
                    w.Net = wire.Net;

                }
            }

            
            
            
            tab.UpdateWirePoints();


        }

        /// <summary>
        /// Fixed label for this command; the setter ignores any value.
        /// </summary>
        public string Title
        {
            get { return "Add Wire"; }
            set { }
        }

        /// <summary>
        /// Always 0; the setter ignores any value.
        /// </summary>
        public int Grouping
        {
            get
            {
                return 0;
            }
            set { }
        }
    }


}
