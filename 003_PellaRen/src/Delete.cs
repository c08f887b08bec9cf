/*
 * Implements an undoable delete on a SystemTab diagram. It takes parts off the canvas, clears
 * their terminals from the wires that remain, removes whole wires, and folds each partner wire
 * into a survivor wire whose end touches it. The caller passes three wire lists: wires to delete,
 * survivors, and the partners to fold into the survivors at the same index. Execute and Redo run
 * the same steps in the same order. Undo runs them backwards: it re-adds parts and reattaches
 * terminals, then splits merged wires, and only then brings back the removed wires. Deleting a
 * single wire that joins two sides gives the far side a new net id, which Undo reverts and Redo
 * reapplies.
 */
namespace PellaRen
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Windows.Documents;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using System.Linq;
    
    /// <summary>
    /// The lists given to the constructor are held for the command's whole life, so Undo and Redo
    /// replay against the same wire objects rather than a fresh scan of the canvas.
    /// </summary>
    class Delete : IDiagramCommand
    {
        private SystemTab tab;
        private List<BaseUIElement> parts;
        /// <summary>
        /// deleteWires are removed outright. wireMerge1[i] is the wire that stays and absorbs
        /// wireMerge2[i], so the two lists are read by a shared index and wireMerge2 must be at
        /// least as long as wireMerge1. wiresToNewNet records the wires that Execute moved to
        /// newNet.
        /// </summary>
        private List<Wire> deleteWires, wireMerge1, wireMerge2, wiresToNewNet;
        /// <summary>
        /// Net id set by Execute. Redo reuses it, so repeated redos take no further ids from the
        /// tab.
        /// </summary>
        private int newNet;

        /// <summary>
        /// wiringAdjustments must hold at least three lists, in the order delete, survivors,
        /// partners. The lists are stored as given, not copied, so later edits by the caller show
        /// up here.
        /// </summary>
        public Delete(SystemTab systemTab, List<BaseUIElement> deleteParts, List<List<Wire>> wiringAdjustments)
        {
            tab = systemTab;
            parts = deleteParts;
            deleteWires = wiringAdjustments[0];
            wireMerge1 = wiringAdjustments[1];
            wireMerge2 = wiringAdjustments[2];
            wiresToNewNet = new List<Wire>();
        }

        public void Execute()
        {
            MainWindow.debugWrite("Execute: Delete\r\n");

            foreach (BaseUIElement part in parts)
            {
                MainWindow.debugWrite("\t" + part.SubType + " " + part.ID + "\r\n");

                // The Contains check turns the removal into a no-op for a part that is already off
                // the canvas.
                if (tab.systemCanvas.Children.Contains(part as UIElement))
                {
                    tab.systemCanvas.Children.Remove(part as UIElement);
                }

                // Wires still on the canvas lose any terminal whose basePartID matches the removed
                // part. Wires in deleteWires or wireMerge2 are skipped, so they keep their
                // terminals. Undo re-adds those wires intact and reattaches terminals only on the
                // wires cleared here.
                if(part.Type == GeneralType.BasePart)
                {
                    BasePart bp = (part as BasePart);

                    foreach (BaseUIElement ee in tab.systemCanvas.Children)
                    {
                        if (ee.Type == GeneralType.Wire)
                        {
                            Wire w1 = (ee as Wire);

                            if(!deleteWires.Contains(w1) && !wireMerge2.Contains(w1))
                            {
                                if (w1.StartTerminal != null)
                                {
                                    if (w1.StartTerminal.basePartID == part.ID)
                                        w1.StartTerminal = null;
                                }

                                if (w1.EndTerminal != null)
                                {
                                    if (w1.EndTerminal.basePartID == part.ID)
                                        w1.EndTerminal = null;
                                }
                            }
                        }
                    }
                }
            }

            // Unlinks each deleted wire from its neighbours' connection lists but leaves the
            // deleted wire's own StartWires and EndWires untouched, because Undo reads those lists
            // to reconnect it. Neighbours that are themselves in deleteWires are skipped, since
            // they leave the canvas too.
            foreach(Wire w in deleteWires)
            {
                Wire w1 = w;
                
                MainWindow.debugWrite("\t" + w1.SubType + " " + w1.ID + "\r\n");

                if(tab.systemCanvas.Children.Contains(w1))
                {
                    tab.systemCanvas.Children.Remove(w1);
                }
                
                foreach(Wire w2 in w1.StartWires.Concat(w1.EndWires))
                {
                    if(!deleteWires.Contains(w2))
                    {
                        // A neighbour is expected to list w1 at one of its ends only. StartWires
                        // is checked first, and EndWires is checked only when StartWires lacks w1.
                        if(w2.StartWires.Contains(w1))
                        {
                            w2.StartWires.Remove(w1);
                        }
                        else if(w2.EndWires.Contains(w1))
                        {
                            w2.EndWires.Remove(w1);
                        }
                    }
                }
            }

            // Folds each partner into its survivor. The survivor's polyline gains the partner's
            // points, and the survivor end that touched the partner takes over the partner's
            // far-end terminal and a copy of its far-end neighbour list. The four branches cover
            // which end of each wire holds the shared point P. If no end matches, no points move,
            // but the points copy is still rebuilt and the chain check still runs.
            for (int i = 0; i < wireMerge1.Count; i++)
            {
                Wire w1 = wireMerge2[i];

                MainWindow.debugWrite("\tMerge Wires\r\n\t\t" + wireMerge1[i].SubType + " " + wireMerge1[i].ID + "\r\n");

                bool resetWire = true;
                while(resetWire)
                {
                    // When the survivor is no longer on the canvas, it was already joined into an
                    // earlier survivor together with its partner, so this pair is skipped.
                    if (tab.systemCanvas.Children.Contains(wireMerge1[i]))
                    {
                        MainWindow.debugWrite("\t\t" + w1.SubType + " " + w1.ID + "\r\n");

                        // Both wires start at P, so the survivor's new start is the partner's far
                        // end. The partner's points after P are pushed onto the front one at a
                        // time, which reverses them. For example, partner [P, a, b] and survivor
                        // [P, s, ...] give [b, a, P, s, ...], or [b, a, s, ...] when P was
                        // dropped.
                        if (wireMerge1[i].Polyline.Points[0] == w1.Polyline.Points[0])
                        {
                            // If the survivor's point next to P and the partner's point next to P
                            // share an X or a Y, the two segments through P are taken as one
                            // straight run and P is dropped from the survivor. Otherwise P stays
                            // as a corner. Undo detects a dropped P by its absence from the merged
                            // polyline.
                            if(wireMerge1[i].Polyline.Points[1].X == w1.Polyline.Points[1].X || wireMerge1[i].Polyline.Points[1].Y == w1.Polyline.Points[1].Y)
                                wireMerge1[i].Polyline.Points.RemoveAt(0);

                            for(int j = 1; j < w1.Polyline.Points.Count; j++)
                            {
                                wireMerge1[i].Polyline.Points.Insert(0, w1.Polyline.Points[j]);
                            }

                            // The survivor's start now sits where the partner's end was, so it
                            // takes the partner's end terminal and a copy of the partner's end
                            // neighbours.
                            wireMerge1[i].StartTerminal = w1.EndTerminal;
                            wireMerge1[i].StartWires = new List<Wire>();

                            foreach(Wire w2 in w1.EndWires)
                            {
                                wireMerge1[i].StartWires.Add(w2);
                            }

                            tab.UpdateWires(wireMerge1[i], w1, wireMerge1[i].StartWires);
                        }
                        else if (wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 1] == w1.Polyline.Points[0])
                        {
                            // The survivor ends at P where the partner starts, so the partner's
                            // points after P are appended in order. For example, survivor [..., s,
                            // P] and partner [P, a, b] give [..., s, P, a, b].
                            if (wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 2].X == w1.Polyline.Points[1].X || wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 2].Y == w1.Polyline.Points[1].Y)
                                wireMerge1[i].Polyline.Points.RemoveAt(wireMerge1[i].Polyline.Points.Count - 1);

                            for (int j = 1; j < w1.Polyline.Points.Count; j++)
                            {
                                wireMerge1[i].Polyline.Points.Add(w1.Polyline.Points[j]);
                            }

                            // The survivor's end moves to the partner's far end, so it takes that
                            // end's terminal and neighbours.
                            wireMerge1[i].EndTerminal = w1.EndTerminal;
                            wireMerge1[i].EndWires = new List<Wire>();

                            foreach (Wire w2 in w1.EndWires)
                            {
                                wireMerge1[i].EndWires.Add(w2);
                            }

                            tab.UpdateWires(wireMerge1[i], w1, wireMerge1[i].EndWires);
                        }
                        else if (wireMerge1[i].Polyline.Points[0] == w1.Polyline.Points[w1.Polyline.Points.Count - 1])
                        {
                            // The survivor starts at P where the partner ends. Inserting the
                            // partner's points from Count-2 down to 0 at the front keeps their
                            // order. For example, partner [a, b, P] and survivor [P, s, ...] give
                            // [a, b, P, s, ...], or [a, b, s, ...] when P was dropped.
                            if (wireMerge1[i].Polyline.Points[1].X == w1.Polyline.Points[w1.Polyline.Points.Count - 2].X || wireMerge1[i].Polyline.Points[1].Y == w1.Polyline.Points[w1.Polyline.Points.Count - 2].Y)
                                wireMerge1[i].Polyline.Points.RemoveAt(0);

                            for (int j = w1.Polyline.Points.Count - 1; j > 0; j--)
                            {
                                wireMerge1[i].Polyline.Points.Insert(0, w1.Polyline.Points[j - 1]);
                            }

                            // The survivor's start now lies at the partner's start, so it takes
                            // the partner's start terminal and start neighbours.
                            wireMerge1[i].StartTerminal = w1.StartTerminal;
                            wireMerge1[i].StartWires = new List<Wire>();

                            foreach (Wire w2 in w1.StartWires)
                            {
                                wireMerge1[i].StartWires.Add(w2);
                            }

                            tab.UpdateWires(wireMerge1[i], w1, wireMerge1[i].StartWires);
                        }
                        else if (wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 1] == w1.Polyline.Points[w1.Polyline.Points.Count - 1])
                        {
                            // Both wires end at P, so the partner's points are appended from
                            // Count-2 down to 0 and run reversed. For example, partner [a, b, P]
                            // after survivor [..., s, P] gives [..., s, P, b, a].
                            if (wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 2].X == w1.Polyline.Points[w1.Polyline.Points.Count - 2].X || wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 2].Y == w1.Polyline.Points[w1.Polyline.Points.Count - 2].Y)
                                wireMerge1[i].Polyline.Points.RemoveAt(wireMerge1[i].Polyline.Points.Count - 1);

                            for (int j = w1.Polyline.Points.Count - 1; j > 0; j--)
                            {
                                wireMerge1[i].Polyline.Points.Add(w1.Polyline.Points[j - 1]);
                            }

                            wireMerge1[i].EndTerminal = w1.StartTerminal;
                            wireMerge1[i].EndWires = new List<Wire>();

                            foreach (Wire w2 in w1.StartWires)
                            {
                                wireMerge1[i].EndWires.Add(w2);
                            }

                            tab.UpdateWires(wireMerge1[i], w1, wireMerge1[i].EndWires);
                        }
                        // The points field is rebuilt from the polyline so both hold the same
                        // sequence after the merge.
                        wireMerge1[i].points = new PointCollection();

                        foreach (Point p in wireMerge1[i].Polyline.Points)
                        {
                            wireMerge1[i].points.Add(p);
                        }

                        // A partner that is itself a survivor has a partner of its own. That wire
                        // is taken off the canvas, and its partner is folded into the same
                        // survivor on the next pass, so a chain of pairs collapses into one wire.
                        // The loop ends at the first partner that is not a survivor.
                        if (wireMerge1.Contains(w1))
                        {
                            tab.systemCanvas.Children.Remove(w1);
                            w1 = wireMerge2[wireMerge1.IndexOf(w1)];
                        }
                        else
                        {
                            resetWire = false;
                        }
                    }
                    else
                        resetWire = false;
                }
            }

            // Partners leave the canvas only after all merges, because the merge loop reads their
            // points and neighbour lists. The objects themselves are kept so Undo can restore
            // them.
            foreach (Wire w in wireMerge2)
            {
                Wire w1 = w;

                if(tab.systemCanvas.Children.Contains(w1))
                {
                    tab.systemCanvas.Children.Remove(w1);
                }
            }

            // Deleting one wire that has neighbours at both ends can split a net. A breadth-first
            // walk from the first end neighbour gives every wire it reaches without crossing the
            // deleted wire a fresh net id, and records those wires for Undo and Redo. If the start
            // side is still reachable by another path, it is renamed as well.
            if (parts.Count == 1 && parts[0].Type == GeneralType.Wire)
            {
                Wire w1 = (parts[0] as Wire);

                if (w1.StartWires.Count > 0 && w1.EndWires.Count > 0)
                {
                    List<Wire> newNetWires = new List<Wire>();

                    wiresToNewNet.Add(w1.EndWires[0]);

                    newNetWires.Add(w1.EndWires[0]);

                    // The new id comes from incrementing tab.PartIDIndex, so a counter of 41
                    // yields net 42.
                    tab.PartIDIndex++;
                    newNet = tab.PartIDIndex;

                    while (newNetWires.Count > 0)
                    {
                        foreach (Wire w2 in newNetWires[0].StartWires)
                        {
                            Wire w3 = w2;

                            // A wire is skipped if it is the deleted wire or already carries
                            // newNet. Net is set only when a wire leaves the front of the queue,
                            // so this check stops the walk from circling back through wires
                            // already handled.
                            if (w3 != w1 && w3.Net != newNet)
                            {
                                wiresToNewNet.Add(w3);
                                newNetWires.Add(w3);
                            }
                        }

                        foreach (Wire w2 in newNetWires[0].EndWires)
                        {
                            Wire w3 = w2;

                            if (w3 != w1 && w3.Net != newNet)
                            {
                                wiresToNewNet.Add(w3);
                                newNetWires.Add(w3);
                            }
                        }

                        newNetWires[0].Net = newNet;
                        newNetWires.RemoveAt(0);
                    }
                }
            }

            // Runs once, after all canvas and connection edits are done.
            tab.UpdateWirePoints();
        }

        public void Undo()
        {
            MainWindow.debugWrite("Undo: Delete\r\n");

            // Parts come back first, and their terminals are reattached while deleted wires and
            // partners are still off the canvas. As a result, only the wires whose terminals
            // Execute cleared are matched.
            foreach (BaseUIElement part in parts)
            {
                MainWindow.debugWrite("\t" + part.SubType + " " + part.ID + "\r\n");

                if (!tab.systemCanvas.Children.Contains(part as UIElement))
                {
                    tab.systemCanvas.Children.Add(part as UIElement);
                }
                
                if (part.Type == GeneralType.BasePart)
                {
                    BasePart bp = (part as BasePart);
                    
                    List<Wire> wireTerminalCheck = new List<Wire>();

                    // A wire end is reattached when it lies exactly on the terminal's canvas
                    // position, which is the part's left and top plus TerminalLocation. For
                    // example, a part at (100, 50) with a terminal at (10, 20) matches a wire end
                    // at (110, 70). The match is exact, so it relies on neither the part nor the
                    // wire having moved since the delete. A start match is checked before an end
                    // match.
                    foreach (Terminal term in bp.InputTerminals.Children)
                    {
                        Point terminalLocation1 = bp.TerminalLocation(term);
                        Point terminalLocation2 = new Point(bp.left + terminalLocation1.X, bp.top + terminalLocation1.Y);
                        foreach (BaseUIElement ee in tab.systemCanvas.Children)
                        {
                            if (ee.Type == GeneralType.Wire)
                            {
                                Wire w1 = (ee as Wire);

                                if (w1.Polyline.Points[0] == terminalLocation2)
                                {
                                    w1.StartTerminal = term;
                                }
                                else if (w1.Polyline.Points[w1.Polyline.Points.Count - 1] == terminalLocation2)
                                {
                                    w1.EndTerminal = term;
                                }
                            }
                        }
                    }

                    // Output terminals are matched against wire ends with the same exact-position
                    // rule.
                    foreach (Terminal term in bp.OutputTerminals.Children)
                    {
                        Point terminalLocation1 = bp.TerminalLocation(term);
                        Point terminalLocation2 = new Point(bp.left + terminalLocation1.X, bp.top + terminalLocation1.Y);
                        foreach (BaseUIElement ee in tab.systemCanvas.Children)
                        {
                            if (ee.Type == GeneralType.Wire)
                            {
                                Wire w1 = (ee as Wire);

                                if (w1.Polyline.Points[0] == terminalLocation2)
                                {
                                    w1.StartTerminal = term;
                                }
                                else if (w1.Polyline.Points[w1.Polyline.Points.Count - 1] == terminalLocation2)
                                {
                                    w1.EndTerminal = term;
                                }
                            }
                        }
                    }

                    // Aux terminals follow the same rule as input and output terminals.
                    foreach (Terminal term in bp.AuxTerminals.Children)
                    {
                        Point terminalLocation1 = bp.TerminalLocation(term);
                        Point terminalLocation2 = new Point(bp.left + terminalLocation1.X, bp.top + terminalLocation1.Y);
                        foreach (BaseUIElement ee in tab.systemCanvas.Children)
                        {
                            if (ee.Type == GeneralType.Wire)
                            {
                                Wire w1 = (ee as Wire);

                                if (w1.Polyline.Points[0] == terminalLocation2)
                                {
                                    w1.StartTerminal = term;
                                }
                                else if (w1.Polyline.Points[w1.Polyline.Points.Count - 1] == terminalLocation2)
                                {
                                    w1.EndTerminal = term;
                                }
                            }
                        }
                    }
                }
            }

            // Splits each merged survivor back apart. If w1 was itself a survivor whose partner is
            // off canvas, the walk moves to the last wire in that chain not yet split off, so the
            // chain is trimmed from its far end back to wireMerge2[i].
            for (int i = 0; i < wireMerge1.Count; i++)
            {
                Wire w1 = wireMerge2[i];
                List<Wire> unmerged = new List<Wire>();

                MainWindow.debugWrite("\tUnmerge Wires\r\n\t\t" + wireMerge1[i].SubType + " " + wireMerge1[i].ID + "\r\n");

                bool resetWire = true;
                while(resetWire)
                {
                    w1 = wireMerge2[i];
                    // Only a partner that is also an absorbed survivor leads further. The walk
                    // stops at a wire that is back on the canvas or was already split off in an
                    // earlier pass.
                    if (wireMerge1.Contains(w1) && !tab.systemCanvas.Children.Contains(w1))
                    {
                        while (wireMerge1.Contains(w1))
                        {
                            if (!tab.systemCanvas.Children.Contains(wireMerge2[wireMerge1.IndexOf(w1)]) && !unmerged.Contains(wireMerge2[wireMerge1.IndexOf(w1)]))
                            {
                                w1 = wireMerge2[wireMerge1.IndexOf(w1)];
                            }
                            else
                                break;
                        }
                    }
                    // The direct partner is split last, so once the walk lands on it this is the
                    // final pass for index i.
                    if (w1 == wireMerge2[i])
                        resetWire = false;

                    if (tab.systemCanvas.Children.Contains(wireMerge1[i]))
                    {
                        MainWindow.debugWrite("\t\t" + w1.SubType + " " + w1.ID + "\r\n");

                        // num is how many of w1's points the survivor keeps at the joint. If both
                        // ends of w1 still appear in the survivor, P was kept during the merge and
                        // num stays 1. If one end is missing, P was dropped and num becomes 2.
                        // Each branch then removes Count - num points and overwrites the new end
                        // with P.
                        int num = 1;
                        if (!wireMerge1[i].Polyline.Points.Contains(w1.Polyline.Points[0]) || !wireMerge1[i].Polyline.Points.Contains(w1.Polyline.Points[w1.Polyline.Points.Count - 1]))
                            num++;

                        // Each branch reverses one merge case. Here the survivor starts with w1's
                        // start, so w1's far end was the joint, and the survivor's first point is
                        // reset to w1's last point.
                        if (wireMerge1[i].Polyline.Points[0] == w1.Polyline.Points[0])
                        {
                            for(int j = num; j < w1.Polyline.Points.Count; j++)
                            {
                                wireMerge1[i].Polyline.Points.RemoveAt(0);
                            }

                            wireMerge1[i].Polyline.Points[0] = w1.Polyline.Points[w1.Polyline.Points.Count - 1];
                            // UpdateWires receives w1, the survivor and the survivor's current
                            // start neighbours before that list is replaced. The new list is w1's
                            // neighbours at the joint, minus the survivor itself, plus w1, so the
                            // two wires list each other.
                            wireMerge1[i].StartTerminal = w1.EndTerminal;
                            tab.UpdateWires(w1, wireMerge1[i], wireMerge1[i].StartWires);
                            wireMerge1[i].StartWires = new List<Wire>();

                            foreach(Wire w2 in w1.EndWires)
                            {
                                wireMerge1[i].StartWires.Add(w2);
                            }

                            wireMerge1[i].StartWires.Remove(wireMerge1[i]);
                            wireMerge1[i].StartWires.Add(w1);
                        }
                        else if (wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 1] == w1.Polyline.Points[0])
                        {
                            // The survivor ends with w1's start, so the trailing Count - num
                            // points are removed and the last point is set to w1's end, the joint.
                            for (int j = num; j < w1.Polyline.Points.Count; j++)
                            {
                                wireMerge1[i].Polyline.Points.RemoveAt(wireMerge1[i].Polyline.Points.Count - 1);
                            }

                            wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 1] = w1.Polyline.Points[w1.Polyline.Points.Count - 1];
                            wireMerge1[i].EndTerminal = w1.EndTerminal;
                            tab.UpdateWires(w1, wireMerge1[i], wireMerge1[i].EndWires);
                            wireMerge1[i].EndWires = new List<Wire>();

                            foreach (Wire w2 in w1.EndWires)
                            {
                                wireMerge1[i].EndWires.Add(w2);
                            }

                            wireMerge1[i].EndWires.Remove(wireMerge1[i]);
                            wireMerge1[i].EndWires.Add(w1);
                        }
                        else if (wireMerge1[i].Polyline.Points[0] == w1.Polyline.Points[w1.Polyline.Points.Count - 1])
                        {
                            // The survivor starts with w1's end. Example: partner [P, a, b] merged
                            // with P dropped left [b, a, s, ...], and num is 2. One point is
                            // removed, giving [a, s, ...], and the first point is then set to P,
                            // giving [P, s, ...].
                            for (int j = num; j < w1.Polyline.Points.Count; j++)
                            {
                                wireMerge1[i].Polyline.Points.RemoveAt(0);
                            }

                            wireMerge1[i].Polyline.Points[0] = w1.Polyline.Points[0];
                            wireMerge1[i].StartTerminal = w1.StartTerminal;
                            tab.UpdateWires(w1, wireMerge1[i], wireMerge1[i].StartWires);
                            wireMerge1[i].StartWires = new List<Wire>();

                            foreach (Wire w2 in w1.StartWires)
                            {
                                wireMerge1[i].StartWires.Add(w2);
                            }

                            wireMerge1[i].StartWires.Remove(wireMerge1[i]);
                            wireMerge1[i].StartWires.Add(w1);
                        }
                        else if (wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 1] == w1.Polyline.Points[w1.Polyline.Points.Count - 1])
                        {
                            // The survivor ends with w1's end, so trailing points are trimmed and
                            // the last point is set to w1's start, the joint.
                            for (int j = num; j < w1.Polyline.Points.Count; j++)
                            {
                                wireMerge1[i].Polyline.Points.RemoveAt(wireMerge1[i].Polyline.Points.Count - 1);
                            }

                            wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 1] = w1.Polyline.Points[0];
                            wireMerge1[i].EndTerminal = w1.StartTerminal;
                            tab.UpdateWires(w1, wireMerge1[i], wireMerge1[i].EndWires);
                            wireMerge1[i].EndWires = new List<Wire>();

                            foreach (Wire w2 in w1.StartWires)
                            {
                                wireMerge1[i].EndWires.Add(w2);
                            }

                            wireMerge1[i].EndWires.Remove(wireMerge1[i]);
                            wireMerge1[i].EndWires.Add(w1);
                        }
                        // The points copy is rebuilt after each split, as in the merge.
                        wireMerge1[i].points = new PointCollection();

                        foreach (Point p in wireMerge1[i].Polyline.Points)
                        {
                            wireMerge1[i].points.Add(p);
                        }
                    }
                    // w1 is recorded even when the survivor is off the canvas. This keeps the walk
                    // from returning to it and lets the loop for index i still reach the direct
                    // partner.
                    unmerged.Add(w1);
                }
            }

            // Deleted wires come back carrying the neighbour lists Execute left on them. Each end
            // point and that end's list are passed to the tab's UpdateWires.
            foreach(Wire w in deleteWires)
            {
                Wire w1 = w;

                MainWindow.debugWrite("\t" + w1.SubType + " " + w1.ID + "\r\n");

                if (!tab.systemCanvas.Children.Contains(w1))
                {
                    tab.systemCanvas.Children.Add(w1);
                }

                tab.UpdateWires(w1, w1.Polyline.Points[0], w1.StartWires);
                tab.UpdateWires(w1, w1.Polyline.Points[w1.Polyline.Points.Count - 1], w1.EndWires);
            }

            // Partners return to the canvas only after unmerging, because the unmerge walk tells
            // absorbed wires apart by their absence from the canvas.
            foreach (Wire w in wireMerge2)
            {
                Wire w1 = w;

                if (!tab.systemCanvas.Children.Contains(w1))
                {
                    tab.systemCanvas.Children.Add(w1);
                }
            }

            // Execute never changed the deleted wire's own Net, so it still holds the original id.
            // That id is copied back onto every wire that was moved to newNet.
            if (parts.Count == 1 && parts[0].Type == GeneralType.Wire)
            {
                int oldNet = (parts[0] as Wire).Net;

                foreach(Wire w in wiresToNewNet)
                {
                    Wire w1 = w;

                    w1.Net = oldNet;
                }
            }

            tab.UpdateWirePoints();
        }

        /// <summary>
        /// Repeats Execute, reusing the same newNet ID rather than allocating another.
        /// </summary>
        public void Redo()
        {
            MainWindow.debugWrite("Redo: Delete\r\n");

            MainWindow.debugWrite("Execute: Delete\r\n");

            // Parts are removed and their terminals cleared as in Execute. Skipping deleteWires
            // and wireMerge2 matters again here, since Undo re-added those wires with their
            // terminals intact.
            foreach (BaseUIElement part in parts)
            {
                MainWindow.debugWrite("\t" + part.SubType + " " + part.ID + "\r\n");

                if (tab.systemCanvas.Children.Contains(part as UIElement))
                {
                    tab.systemCanvas.Children.Remove(part as UIElement);
                }

                if (part.Type == GeneralType.BasePart)
                {
                    BasePart bp = (part as BasePart);

                    foreach (BaseUIElement ee in tab.systemCanvas.Children)
                    {
                        if (ee.Type == GeneralType.Wire)
                        {
                            Wire w1 = (ee as Wire);

                            if (!deleteWires.Contains(w1) && !wireMerge2.Contains(w1))
                            {
                                if (w1.StartTerminal != null)
                                {
                                    if (w1.StartTerminal.basePartID == part.ID)
                                        w1.StartTerminal = null;
                                }

                                if (w1.EndTerminal != null)
                                {
                                    if (w1.EndTerminal.basePartID == part.ID)
                                        w1.EndTerminal = null;
                                }
                            }
                        }
                    }
                }
            }

            // Neighbour lists are cleared of the deleted wires again, while each deleted wire
            // keeps its own lists for a later Undo.
            foreach (Wire w in deleteWires)
            {
                Wire w1 = w;
                
                MainWindow.debugWrite("\t" + w1.SubType + " " + w1.ID + "\r\n");

                if (tab.systemCanvas.Children.Contains(w1))
                {
                    tab.systemCanvas.Children.Remove(w1);
                }
                
                foreach (Wire w2 in w1.StartWires.Concat(w1.EndWires))
                {
                    if (!deleteWires.Contains(w2))
                    {
                        if (w2.StartWires.Contains(w1))
                        {
                            w2.StartWires.Remove(w1);
                        }
                        else if (w2.EndWires.Contains(w1))
                        {
                            w2.EndWires.Remove(w1);
                        }
                    }
                }
            }

            // Merges are replayed in the same index order as Execute, so chains of pairs collapse
            // in the same way.
            for (int i = 0; i < wireMerge1.Count; i++)
            {
                Wire w1 = wireMerge2[i];

                MainWindow.debugWrite("\tMerge Wires\r\n\t\t" + wireMerge1[i].SubType + " " + wireMerge1[i].ID + "\r\n");

                bool resetWire = true;
                while (resetWire)
                {
                    // A survivor missing from the canvas was already joined into an earlier
                    // survivor together with its partner, so the pair is skipped.
                    if (tab.systemCanvas.Children.Contains(wireMerge1[i]))
                    {
                        MainWindow.debugWrite("\t\t" + w1.SubType + " " + w1.ID + "\r\n");

                        if (wireMerge1[i].Polyline.Points[0] == w1.Polyline.Points[0])
                        {
                            if (wireMerge1[i].Polyline.Points[1].X == w1.Polyline.Points[1].X || wireMerge1[i].Polyline.Points[1].Y == w1.Polyline.Points[1].Y)
                                wireMerge1[i].Polyline.Points.RemoveAt(0);

                            for (int j = 1; j < w1.Polyline.Points.Count; j++)
                            {
                                wireMerge1[i].Polyline.Points.Insert(0, w1.Polyline.Points[j]);
                            }

                            wireMerge1[i].StartTerminal = w1.EndTerminal;
                            wireMerge1[i].StartWires = new List<Wire>();

                            foreach (Wire w2 in w1.EndWires)
                            {
                                wireMerge1[i].StartWires.Add(w2);
                            }

                            tab.UpdateWires(wireMerge1[i], w1, wireMerge1[i].StartWires);
                        }
                        else if (wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 1] == w1.Polyline.Points[0])
                        {
                            if (wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 2].X == w1.Polyline.Points[1].X || wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 2].Y == w1.Polyline.Points[1].Y)
                                wireMerge1[i].Polyline.Points.RemoveAt(wireMerge1[i].Polyline.Points.Count - 1);

                            for (int j = 1; j < w1.Polyline.Points.Count; j++)
                            {
                                wireMerge1[i].Polyline.Points.Add(w1.Polyline.Points[j]);
                            }

                            wireMerge1[i].EndTerminal = w1.EndTerminal;
                            wireMerge1[i].EndWires = new List<Wire>();

                            foreach (Wire w2 in w1.EndWires)
                            {
                                wireMerge1[i].EndWires.Add(w2);
                            }

                            tab.UpdateWires(wireMerge1[i], w1, wireMerge1[i].EndWires);
                        }
                        else if (wireMerge1[i].Polyline.Points[0] == w1.Polyline.Points[w1.Polyline.Points.Count - 1])
                        {
                            if (wireMerge1[i].Polyline.Points[1].X == w1.Polyline.Points[w1.Polyline.Points.Count - 2].X || wireMerge1[i].Polyline.Points[1].Y == w1.Polyline.Points[w1.Polyline.Points.Count - 2].Y)
                                wireMerge1[i].Polyline.Points.RemoveAt(0);

                            for (int j = w1.Polyline.Points.Count - 1; j > 0; j--)
                            {
                                wireMerge1[i].Polyline.Points.Insert(0, w1.Polyline.Points[j - 1]);
                            }

                            wireMerge1[i].StartTerminal = w1.StartTerminal;
                            wireMerge1[i].StartWires = new List<Wire>();

                            foreach (Wire w2 in w1.StartWires)
                            {
                                wireMerge1[i].StartWires.Add(w2);
                            }

                            tab.UpdateWires(wireMerge1[i], w1, wireMerge1[i].StartWires);
                        }
                        else if (wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 1] == w1.Polyline.Points[w1.Polyline.Points.Count - 1])
                        {
                            if (wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 2].X == w1.Polyline.Points[w1.Polyline.Points.Count - 2].X || wireMerge1[i].Polyline.Points[wireMerge1[i].Polyline.Points.Count - 2].Y == w1.Polyline.Points[w1.Polyline.Points.Count - 2].Y)
                                wireMerge1[i].Polyline.Points.RemoveAt(wireMerge1[i].Polyline.Points.Count - 1);

                            for (int j = w1.Polyline.Points.Count - 1; j > 0; j--)
                            {
                                wireMerge1[i].Polyline.Points.Add(w1.Polyline.Points[j - 1]);
                            }

                            wireMerge1[i].EndTerminal = w1.StartTerminal;
                            wireMerge1[i].EndWires = new List<Wire>();

                            foreach (Wire w2 in w1.StartWires)
                            {
                                wireMerge1[i].EndWires.Add(w2);
                            }

                            tab.UpdateWires(wireMerge1[i], w1, wireMerge1[i].EndWires);
                        }
                        wireMerge1[i].points = new PointCollection();

                        foreach (Point p in wireMerge1[i].Polyline.Points)
                        {
                            wireMerge1[i].points.Add(p);
                        }

                        if (wireMerge1.Contains(w1))
                        {
                            tab.systemCanvas.Children.Remove(w1);
                            w1 = wireMerge2[wireMerge1.IndexOf(w1)];
                        }
                        else
                        {
                            resetWire = false;
                        }
                    }
                    else
                        resetWire = false;
                }
            }

            // Partners leave the canvas after all merges, as in Execute.
            foreach (Wire w in wireMerge2)
            {
                Wire w1 = w;

                if (tab.systemCanvas.Children.Contains(w1))
                {
                    tab.systemCanvas.Children.Remove(w1);
                }
            }

            // There is no walk and no new id here. The wires and id recorded by the first Execute
            // are reused, so the same wires get newNet back.
            if (parts.Count == 1 && parts[0].Type == GeneralType.Wire)
            {
                int oldNet = (parts[0] as Wire).Net;
                
                foreach (Wire w in wiresToNewNet)
                {
                    Wire w1 = w;
                    
                    w1.Net = newNet;
                    
                }
            }

            tab.UpdateWirePoints();
        }

        /// <summary>
        /// Title is fixed at "Delete", and assigned values are ignored.
        /// </summary>
        public string Title
        {
            get { return "Delete"; }
            set { }
        }
        /// <summary>
        /// Grouping is always 0, and its setter discards any value.
        /// </summary>
        public int Grouping
        {
            get { return 0; }
            set { }
        }
    }
}
