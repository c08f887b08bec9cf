/*
 * Turns a routed connection that ends on at least one existing wire into new WireControl segments,
 * one per consecutive pair of Ptlist points, keeping the ChildrenID link lists and the nets' wire
 * and part lists in step. A reversed MODE is first normalized by swapping the ends, their
 * terminals and the point order. One part-to-wire path adds segments to the net field, another
 * folds the wire's net into the part's net, and the wire-to-wire path folds wire2's net into
 * wire1's. Wherever the route lands on an existing wire, that wire is cut there and the new piece
 * takes over its far end.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
namespace PellaRen
{
    partial class AddJunction : IDiagramCommand
    {
        /// <summary>
        /// Does anything only when an end ID contains "Wire" and the net field is a NetConnection
        /// still on designCanvas; otherwise it returns with nothing changed. The mode blocks below
        /// are separate if statements, not an else-if chain. A block that rewrites MODE (the two
        /// Wire_To_... cases) therefore hands control to the matching ..._To_Wire block in the same
        /// call. All blocks read and write the fields ID1, ID2, ID1Terminal, ID2Terminal, Ptlist,
        /// AdjPt, WireIndex, MODE and net, so these must hold the current connection before Execute
        /// runs.
        /// </summary>
        public void Execute()
        {
            // The check is a substring test on the IDs. An ID such as "Wire12" passes, while a
            // connection between two parts whose IDs both lack "Wire" falls through with no
            // effect.
            if(ID1.Contains("Wire")||ID2.Contains("Wire"))
            {
                // net must be non-null and still a child of designCanvas. A net that has left the
                // canvas stops the command here, and that includes one removed by the merge steps
                // further down.
                if(net!=null&&designCanvas.Children.Contains(net)==true)
                {
                    string mode = "";
                    // FindConnectionMode is handed an empty string and returns the mode string.
                    // The result is copied into the MODE field, which the blocks below both test
                    // and overwrite.
                    mode = FindConnectionMode(mode);
                    MODE = mode;

                    // In this mode the route starts on the wire and ends on the part. The block
                    // flips it so that the part becomes ID1 and the route starts at the part,
                    // which lets the single IsoPart_To_Wire path below serve both drawing
                    // directions.
                    if (MODE == "Wire_To_IsoPart")
                    {
                        // The IDs, their terminal names and the point order are all swapped
                        // together. Swapping only the IDs would leave ID1Terminal describing the
                        // wrong end and Ptlist[0] sitting at the wrong part.
                        string tempID;
                        tempID = ID1;
                        ID1 = ID2;
                        ID2 = tempID;

                        string tempIDTerminal;
                        tempIDTerminal = ID1Terminal;
                        ID1Terminal = ID2Terminal;
                        ID2Terminal = tempIDTerminal;

                        // Builds a reversed copy of the route. Example: Ptlist [A, B, C] becomes
                        // [C, B, A], so after the swap Ptlist[0] is again at ID1's end and the
                        // last point is at ID2's end.
                        List<Point> tempPtlist = new List<Point>();
                        for (int i = Ptlist.Count - 1; i >= 0; i--)
                        {
                            tempPtlist.Add(Ptlist[i]);
                        }
                        Ptlist = tempPtlist;

                        // Overwriting MODE is what makes the IsoPart_To_Wire block that follows
                        // run during this same call.
                        MODE = "IsoPart_To_Wire";
                    }
                    // Here ID1 is the part and ID2 is the wire the route lands on. New segments
                    // join the net field's lists, and no second net is merged in this path.
                    if(MODE=="IsoPart_To_Wire")
                    {
                        // A route with fewer than two points describes no segment, so nothing is
                        // created or linked.
                        if (Ptlist.Count < 2)
                        {

                        }
                        else if(Ptlist.Count == 2)
                        {
                            // With exactly two points the route is one straight segment, wire1,
                            // from Ptlist[0] to Ptlist[1]. Its ChildrenID starts with both end
                            // IDs, and the Contains guards stop the same ID from being listed
                            // twice if ID1 and ID2 are equal.
                            WireControl wire1 = new WireControl();
                            wire1.ChildrenID = new List<string>();
                            // WireIndex is incremented before each use, so IDs issued in one call
                            // are consecutive. If WireIndex is 7 on entry, wire1 becomes "Wire8"
                            // and the split piece created below becomes "Wire9".
                            WireIndex += 1;
                            wire1.ID = "Wire" + WireIndex;
                            wire1.NetId = net.ID;
                            if (!wire1.ChildrenID.Contains(ID1))
                                wire1.ChildrenID.Add(ID1);
                            if(!wire1.ChildrenID.Contains(ID2))
                                wire1.ChildrenID.Add(ID2);

                            // In this branch Setup_1stAnd2ndPart receives segment index 0 and runs
                            // before FPoint and SPoint are assigned. The multi-point branch below
                            // calls it after the endpoints are set.
                            Setup_1stAnd2ndPart(wire1, 0, net);


                            wire1.FPoint = Ptlist[0];
                            wire1.SPoint = Ptlist[1];
                            // wire1 goes into both net lists: WireSeries holds the object and
                            // WireSeriesID holds its ID. The merge loops further down read both
                            // lists with one shared index, so every Add here is paired.
                            net.WireSeries.Add(wire1);
                            net.WireSeriesID.Add(wire1.ID);
                            designCanvas.Children.Add(wire1);

                            // Only a non-wire ID2 is recorded in the net's part list. For a wire
                            // ID2 nothing is added here.
                            if (!ID2.Contains("Wire"))
                                net.PartIDList.Add(ID2);

                            // wire2 is the existing wire the route ends on, and it is split at
                            // AdjPt. wire2 keeps the stretch from its FPoint to AdjPt, and
                            // new_wire2 takes the stretch from AdjPt to wire2's old SPoint.
                            WireControl wire2 = designCanvas.findWireControlByID(ID2);

                            WireControl new_wire2 = new WireControl();
                            new_wire2.ChildrenID = new List<string>();
                            WireIndex += 1;
                            new_wire2.ID = "Wire" + WireIndex;
                            // new_wire2 copies wire2's net ID, so both halves of the split wire
                            // stay in one net.
                            new_wire2.NetId = wire2.NetId;
                            new_wire2.FPoint = AdjPt;
                            // new_wire2.SPoint copies wire2.SPoint here, before wire2.SPoint is
                            // overwritten with AdjPt further down. Reversing that order would
                            // leave both halves ending at AdjPt and lose the far end.
                            new_wire2.SPoint = wire2.SPoint;

                            // IDs that move to new_wire2 are collected here and removed from
                            // wire2.ChildrenID only after the loop. The loop walks
                            // wire2.ChildrenID by index, and removing entries inside it would
                            // shift later entries down and skip some of them.
                            List<string> TemporaryRemoveList = new List<string>();
                            // Each child of wire2 is classified by a substring of its ID and moves
                            // to new_wire2 only if it touches wire2's far end, its current SPoint.
                            // Children touching the kept stretch stay with wire2. Point equality
                            // compares X and Y exactly, so a link whose coordinate is off by any
                            // fraction does not move.
                            for(int i = 0; i < wire2.ChildrenID.Count; i++)
                            {
                                // A child wire moves if either of its endpoints equals
                                // wire2.SPoint. Its own back-link is rewritten from wire2 to
                                // new_wire2, so the link stays two-way after the split.
                                if(wire2.ChildrenID[i].Contains("Wire"))
                                {
                                    WireControl childWire = designCanvas.findWireControlByID(wire2.ChildrenID[i]);
                                    if(childWire.FPoint == wire2.SPoint||childWire.SPoint==wire2.SPoint)
                                    {
                                        if (!new_wire2.ChildrenID.Contains(childWire.ID))
                                            new_wire2.ChildrenID.Add(childWire.ID);
                                        if (!TemporaryRemoveList.Contains(childWire.ID))
                                            TemporaryRemoveList.Add(childWire.ID);
                                        if (childWire.ChildrenID.Contains(wire2.ID))
                                            childWire.ChildrenID.Remove(wire2.ID);
                                        if (!childWire.ChildrenID.Contains(new_wire2.ID))
                                            childWire.ChildrenID.Add(new_wire2.ID);
                                    }
                                }
                                // A power part is matched through its output terminal coordinate
                                // alone.
                                if(wire2.ChildrenID[i].Contains("Power"))
                                {
                                    Power power = designCanvas.findPowerByID(wire2.ChildrenID[i]);
                                    if(power.OutputTerminalCoord== wire2.SPoint)
                                    {
                                        if (!new_wire2.ChildrenID.Contains(power.ID))
                                            new_wire2.ChildrenID.Add(power.ID);
                                        if (!TemporaryRemoveList.Contains(power.ID))
                                            TemporaryRemoveList.Add(power.ID);
                                        if (power.ChildrenID.Contains(wire2.ID))
                                            power.ChildrenID.Remove(wire2.ID);
                                        if (!power.ChildrenID.Contains(new_wire2.ID))
                                            power.ChildrenID.Add(new_wire2.ID);
                                    }
                                }

                                // A load is matched through its input terminal coordinate alone.
                                if (wire2.ChildrenID[i].Contains("Load"))
                                {
                                    Load load = designCanvas.findLoadByID(wire2.ChildrenID[i]);
                                    if (load.InputTerminalCoord == wire2.SPoint)
                                    {
                                        if (!new_wire2.ChildrenID.Contains(load.ID))
                                            new_wire2.ChildrenID.Add(load.ID);
                                        if (!TemporaryRemoveList.Contains(load.ID))
                                            TemporaryRemoveList.Add(load.ID);
                                        if (load.ChildrenID.Contains(wire2.ID))
                                            load.ChildrenID.Remove(wire2.ID);
                                        if (!load.ChildrenID.Contains(new_wire2.ID))
                                            load.ChildrenID.Add(new_wire2.ID);
                                    }
                                }

                                // Single, Resistor and LDO parts move when either the input or the
                                // output terminal lies on wire2's far end. In each case the part's
                                // ChildrenID swaps wire2 for new_wire2.
                                if (wire2.ChildrenID[i].Contains("SingleControl"))
                                {
                                    Single single = designCanvas.findSingleByID(wire2.ChildrenID[i]);
                                    if (single.InputTerminalCoord == wire2.SPoint || single.OutputTerminalCoord == wire2.SPoint)
                                    {
                                        if (!new_wire2.ChildrenID.Contains(single.ID))
                                            new_wire2.ChildrenID.Add(single.ID);
                                        if (!TemporaryRemoveList.Contains(single.ID))
                                            TemporaryRemoveList.Add(single.ID);
                                        if (single.ChildrenID.Contains(wire2.ID))
                                            single.ChildrenID.Remove(wire2.ID);
                                        if (!single.ChildrenID.Contains(new_wire2.ID))
                                            single.ChildrenID.Add(new_wire2.ID);
                                    }
                                }
                                if (wire2.ChildrenID[i].Contains("Resistor"))
                                {
                                    Resistor resistor = designCanvas.findResistorByID(wire2.ChildrenID[i]);
                                    if (resistor.InputTerminalCoord == wire2.SPoint || resistor.OutputTerminalCoord == wire2.SPoint)
                                    {
                                        if (!new_wire2.ChildrenID.Contains(resistor.ID))
                                            new_wire2.ChildrenID.Add(resistor.ID);
                                        if (!TemporaryRemoveList.Contains(resistor.ID))
                                            TemporaryRemoveList.Add(resistor.ID);
                                        if (resistor.ChildrenID.Contains(wire2.ID))
                                            resistor.ChildrenID.Remove(wire2.ID);
                                        if (!resistor.ChildrenID.Contains(new_wire2.ID))
                                            resistor.ChildrenID.Add(new_wire2.ID);
                                    }
                                }
                                if (wire2.ChildrenID[i].Contains("LDO"))
                                {
                                    LDO ldo = designCanvas.findLDOByID(wire2.ChildrenID[i]);
                                    if (ldo.InputTerminalCoord == wire2.SPoint || ldo.OutputTerminalCoord == wire2.SPoint)
                                    {
                                        if (!new_wire2.ChildrenID.Contains(ldo.ID))
                                            new_wire2.ChildrenID.Add(ldo.ID);
                                        if (!TemporaryRemoveList.Contains(ldo.ID))
                                            TemporaryRemoveList.Add(ldo.ID);
                                        if (ldo.ChildrenID.Contains(wire2.ID))
                                            ldo.ChildrenID.Remove(wire2.ID);
                                        if (!ldo.ChildrenID.Contains(new_wire2.ID))
                                            ldo.ChildrenID.Add(new_wire2.ID);
                                    }
                                }
                                // A DualControl part has one input and two output terminals, and
                                // the link moves if any of the three coordinates lies on
                                // wire2.SPoint.
                                if (wire2.ChildrenID[i].Contains("DualControl"))
                                {
                                    Dual dual = designCanvas.findDualByID(wire2.ChildrenID[i]);
                                    if (dual.InputTerminalCoord == wire2.SPoint || dual.OutputTerminalCoord1 == wire2.SPoint||dual.OutputTerminalCoord2==wire2.SPoint)
                                    {
                                        if (!new_wire2.ChildrenID.Contains(dual.ID))
                                            new_wire2.ChildrenID.Add(dual.ID);
                                        if (!TemporaryRemoveList.Contains(dual.ID))
                                            TemporaryRemoveList.Add(dual.ID);
                                        if (dual.ChildrenID.Contains(wire2.ID))
                                            dual.ChildrenID.Remove(wire2.ID);
                                        if (!dual.ChildrenID.Contains(new_wire2.ID))
                                            dual.ChildrenID.Add(new_wire2.ID);
                                    }
                                }
                            }

                            // This second pass covers the wires now linked from new_wire2: any
                            // that still lists wire2 is repointed to new_wire2. The body changes
                            // only the other wire's list. Modifying new_wire2.ChildrenID inside
                            // this foreach would throw InvalidOperationException.
                            foreach(string str in new_wire2.ChildrenID)
                            {
                                if (str.Contains("Wire"))
                                {
                                    WireControl temp_wire = designCanvas.findWireControlByID(str);
                                    if (temp_wire.ChildrenID.Contains(wire2.ID))
                                    {
                                        temp_wire.ChildrenID.Remove(wire2.ID);
                                        if (!temp_wire.ChildrenID.Contains(new_wire2.ID))
                                            temp_wire.ChildrenID.Add(new_wire2.ID);
                                    }
                                }
                            }

                            // These two links are appended only after the foreach above has
                            // finished, for that same reason. new_wire2 now lists its other half,
                            // wire2, and the new segment wire1.
                            new_wire2.ChildrenID.Add(wire2.ID);
                            new_wire2.ChildrenID.Add(wire1.ID);

                            // wire2 is shortened to end at AdjPt only after every comparison
                            // against its old SPoint. Done earlier, the loop above would have
                            // matched links at AdjPt instead of at the real far end.
                            wire2.SPoint = AdjPt;
                            // Drops the moved links from wire2. List.Remove deletes only the first
                            // occurrence, and the queue was built with Contains guards, so each
                            // moved ID is queued once.
                            for (int i = 0; i < TemporaryRemoveList.Count; i++)
                            {
                                if (wire2.ChildrenID.Contains(TemporaryRemoveList[i]))
                                {
                                    wire2.ChildrenID.Remove(TemporaryRemoveList[i]);
                                }
                            }
                            // wire2, new_wire2 and wire1 meet at the junction, and these guarded
                            // adds make each of them list the other two.
                            if (!wire2.ChildrenID.Contains(wire1.ID))
                                wire2.ChildrenID.Add(wire1.ID);
                            if (!wire2.ChildrenID.Contains(new_wire2.ID))
                                wire2.ChildrenID.Add(new_wire2.ID);

                            if (!wire1.ChildrenID.Contains(new_wire2.ID))
                                wire1.ChildrenID.Add(new_wire2.ID);

                            if (!wire1.ChildrenID.Contains(wire2.ID))
                                wire1.ChildrenID.Add(wire2.ID);


                            // The guards keep new_wire2 from being entered in the net's lists
                            // twice, and they add its object and its ID together so the two lists
                            // stay paired.
                            if (!net.WireSeries.Contains(new_wire2))
                                net.WireSeries.Add(new_wire2);
                            if (!net.WireSeriesID.Contains(new_wire2.ID))
                                net.WireSeriesID.Add(new_wire2.ID);

                            // new_wire2 is drawn and then placed on the canvas. wire2 and wire1
                            // are redrawn so the shortened wire2 and the final links are shown.
                            new_wire2.DrawWire();
                            designCanvas.Children.Add(new_wire2);
                            wire2.DrawWire();
                            wire1.DrawWire();
                            // The part end, ID1, is entered in the net's part list once, after the
                            // wires are in place.
                            if (!ID1.Contains("Wire")&&!net.PartIDList.Contains(ID1))
                                net.PartIDList.Add(ID1);


                        }
                        else
                        {
                            // A route with three or more points becomes one segment per
                            // consecutive pair, so n points give n - 1 wires. Neighbour IDs are
                            // predicted from WireIndex instead of being looked up. Example with
                            // WireIndex at 10 and four points: Wire11 lists ID1 and Wire12, Wire12
                            // lists Wire11 and Wire13, and Wire13 lists Wire12 and ID2.
                            for (int i = 0; i < Ptlist.Count - 1; i++)
                            {
                                WireControl wire1 = new WireControl();
                                wire1.ChildrenID = new List<string>();
                                WireIndex += 1;
                                wire1.ID = "Wire" + WireIndex;
                                wire1.NetId = net.ID;

                                // The first segment links to ID1 and to WireIndex + 1, an ID the
                                // next segment will receive on the next pass. The prediction holds
                                // only while nothing else changes WireIndex between passes of this
                                // loop.
                                if (i == 0)
                                {
                                    if (!wire1.ChildrenID.Contains(ID1))
                                        wire1.ChildrenID.Add(ID1);

                                    if (!wire1.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex + 1)))
                                    {
                                        wire1.ChildrenID.Add("Wire" + Convert.ToString(WireIndex + 1));
                                    }
                                }

                                // Interior segments, strictly between the first and the last, link
                                // both neighbours. With three points there are only two segments,
                                // so this block never runs for them.
                                if (i > 0 && i < Ptlist.Count - 2)
                                {
                                    if (!wire1.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex - 1)))
                                    {
                                        wire1.ChildrenID.Add("Wire" + Convert.ToString(WireIndex - 1));
                                    }

                                    if (!wire1.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex + 1)))
                                    {
                                        wire1.ChildrenID.Add("Wire" + Convert.ToString(WireIndex + 1));
                                    }
                                }

                                // The last segment links back to its predecessor and to ID2. The
                                // wire at ID2 gets a back-link to this segment and is redrawn.
                                // Because Ptlist.Count is at least three here, the first and last
                                // cases fall on different passes.
                                if (i == Ptlist.Count - 2)
                                {
                                    if (!wire1.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex - 1)))
                                    {
                                        wire1.ChildrenID.Add("Wire" + Convert.ToString(WireIndex - 1));
                                    }
                                    if (!wire1.ChildrenID.Contains(ID2))
                                        wire1.ChildrenID.Add(ID2);
                                    if (!designCanvas.findWireControlByID(ID2).ChildrenID.Contains(wire1.ID))
                                        designCanvas.findWireControlByID(ID2).ChildrenID.Add(wire1.ID);
                                    designCanvas.findWireControlByID(ID2).DrawWire();
                                }

                                // Segment i spans Ptlist[i] to Ptlist[i + 1] and is drawn as soon
                                // as both endpoints are set.
                                wire1.FPoint = Ptlist[i];
                                wire1.SPoint = Ptlist[i + 1];
                                wire1.DrawWire();
                                // If the net has no wire list yet, its wire list, ID list and part
                                // list are all created together before the first Add.
                                if (net.WireSeries == null)
                                {

                                    net.WireSeries = new List<WireControl>();
                                    net.WireSeriesID = new List<string>();
                                    net.PartIDList = new List<string>();
                                }
                                net.WireSeries.Add(wire1);
                                net.WireSeriesID.Add(wire1.ID);

                                // Setup_1stAnd2ndPart gets the real segment index i here, after
                                // the segment's endpoints and net membership are set.
                                Setup_1stAnd2ndPart(wire1, i, net);

                                designCanvas.Children.Add(wire1);
                                // Once the last segment is placed, a wire at ID2 is split at AdjPt
                                // in the same way as in the two-point branch, with new_wire2
                                // taking the far end.
                                if (i == Ptlist.Count - 2 && ID2.Contains("Wire"))
                                {
                                    WireControl wire2 = designCanvas.findWireControlByID(ID2);

                                    // WireIndex is incremented again here. The split piece
                                    // therefore takes the ID right after the last segment and
                                    // cannot clash with the IDs the loop predicted.
                                    WireControl new_wire2 = new WireControl();
                                    new_wire2.ChildrenID = new List<string>();
                                    WireIndex += 1;
                                    new_wire2.ID = "Wire" + WireIndex;
                                    new_wire2.NetId = wire2.NetId;
                                    new_wire2.FPoint = AdjPt;
                                    new_wire2.SPoint = wire2.SPoint;

                                    // The endpoint tests match those of the two-point branch, but
                                    // here the adds and removals run without Contains checks. Each
                                    // matching child is queued and relinked once for every time it
                                    // appears in wire2's list.
                                    List<string> TemporaryRemoveList = new List<string>();
                                    for (int j = 0; j < wire2.ChildrenID.Count; j++)
                                    {
                                        // A child wire moves when either of its ends sits exactly
                                        // on wire2's current SPoint.
                                        if (wire2.ChildrenID[j].Contains("Wire"))
                                        {
                                            WireControl childWire = designCanvas.findWireControlByID(wire2.ChildrenID[j]);
                                            if (childWire.FPoint == wire2.SPoint || childWire.SPoint == wire2.SPoint)
                                            {
                                                new_wire2.ChildrenID.Add(childWire.ID);
                                                TemporaryRemoveList.Add(childWire.ID);
                                                childWire.ChildrenID.Remove(wire2.ID);
                                                childWire.ChildrenID.Add(new_wire2.ID);
                                            }
                                        }
                                        // As above, a power part moves only through its output
                                        // terminal and a load only through its input terminal.
                                        if (wire2.ChildrenID[j].Contains("Power"))
                                        {
                                            Power power = designCanvas.findPowerByID(wire2.ChildrenID[j]);
                                            if (power.OutputTerminalCoord == wire2.SPoint)
                                            {
                                                new_wire2.ChildrenID.Add(power.ID);
                                                TemporaryRemoveList.Add(power.ID);
                                                power.ChildrenID.Remove(wire2.ID);
                                                power.ChildrenID.Add(new_wire2.ID);
                                            }
                                        }

                                        if (wire2.ChildrenID[j].Contains("Load"))
                                        {
                                            Load load = designCanvas.findLoadByID(wire2.ChildrenID[j]);
                                            if (load.InputTerminalCoord == wire2.SPoint)
                                            {
                                                new_wire2.ChildrenID.Add(load.ID);
                                                TemporaryRemoveList.Add(load.ID);
                                                load.ChildrenID.Remove(wire2.ID);
                                                load.ChildrenID.Add(new_wire2.ID);
                                            }
                                        }

                                        // Two-terminal parts move on either terminal and
                                        // DualControl parts on any of their three terminals.
                                        if (wire2.ChildrenID[j].Contains("SingleControl"))
                                        {
                                            Single single = designCanvas.findSingleByID(wire2.ChildrenID[j]);
                                            if (single.InputTerminalCoord == wire2.SPoint || single.OutputTerminalCoord == wire2.SPoint)
                                            {
                                                new_wire2.ChildrenID.Add(single.ID);
                                                TemporaryRemoveList.Add(single.ID);
                                                single.ChildrenID.Remove(wire2.ID);
                                                single.ChildrenID.Add(new_wire2.ID);
                                            }
                                        }
                                        if (wire2.ChildrenID[j].Contains("Resistor"))
                                        {
                                            Resistor resistor = designCanvas.findResistorByID(wire2.ChildrenID[j]);
                                            if (resistor.InputTerminalCoord == wire2.SPoint || resistor.OutputTerminalCoord == wire2.SPoint)
                                            {
                                                new_wire2.ChildrenID.Add(resistor.ID);
                                                TemporaryRemoveList.Add(resistor.ID);
                                                resistor.ChildrenID.Remove(wire2.ID);
                                                resistor.ChildrenID.Add(new_wire2.ID);
                                            }
                                        }
                                        if (wire2.ChildrenID[j].Contains("LDO"))
                                        {
                                            LDO ldo = designCanvas.findLDOByID(wire2.ChildrenID[j]);
                                            if (ldo.InputTerminalCoord == wire2.SPoint || ldo.OutputTerminalCoord == wire2.SPoint)
                                            {
                                                new_wire2.ChildrenID.Add(ldo.ID);
                                                TemporaryRemoveList.Add(ldo.ID);
                                                ldo.ChildrenID.Remove(wire2.ID);
                                                ldo.ChildrenID.Add(new_wire2.ID);
                                            }
                                        }
                                        if (wire2.ChildrenID[j].Contains("DualControl"))
                                        {
                                            Dual dual = designCanvas.findDualByID(wire2.ChildrenID[j]);
                                            if (dual.InputTerminalCoord == wire2.SPoint || dual.OutputTerminalCoord1 == wire2.SPoint || dual.OutputTerminalCoord2 == wire2.SPoint)
                                            {
                                                new_wire2.ChildrenID.Add(dual.ID);
                                                TemporaryRemoveList.Add(dual.ID);
                                                dual.ChildrenID.Remove(wire2.ID);
                                                dual.ChildrenID.Add(new_wire2.ID);
                                            }
                                        }
                                    }

                                    // Same repointing pass as in the two-point branch. new_wire2's
                                    // own list is only read inside the foreach.
                                    foreach (string str in new_wire2.ChildrenID)
                                    {
                                        if (str.Contains("Wire"))
                                        {
                                            WireControl temp_wire = designCanvas.findWireControlByID(str);
                                            if (temp_wire.ChildrenID.Contains(wire2.ID))
                                            {
                                                temp_wire.ChildrenID.Remove(wire2.ID);
                                                if (!temp_wire.ChildrenID.Contains(new_wire2.ID))
                                                    temp_wire.ChildrenID.Add(new_wire2.ID);
                                            }
                                        }
                                    }

                                    // new_wire2 links back to wire2 and to the last segment, which
                                    // is named wire1 inside this loop.
                                    new_wire2.ChildrenID.Add(wire2.ID);
                                    new_wire2.ChildrenID.Add(wire1.ID);

                                    // wire2 is cut back to AdjPt only after every comparison
                                    // against its old far end is done.
                                    wire2.SPoint = AdjPt;
                                    for (int j = 0; j < TemporaryRemoveList.Count; j++)
                                    {
                                        if (wire2.ChildrenID.Contains(TemporaryRemoveList[j]))
                                        {
                                            wire2.ChildrenID.Remove(TemporaryRemoveList[j]);
                                        }
                                    }
                                    // wire2, new_wire2 and the last segment are cross-linked at
                                    // the junction, each add guarded against duplicates.
                                    if (!wire2.ChildrenID.Contains(wire1.ID))
                                        wire2.ChildrenID.Add(wire1.ID);
                                    if (!wire2.ChildrenID.Contains(new_wire2.ID))
                                        wire2.ChildrenID.Add(new_wire2.ID);

                                    if (!wire1.ChildrenID.Contains(new_wire2.ID))
                                        wire1.ChildrenID.Add(new_wire2.ID);

                                    if (!wire1.ChildrenID.Contains(wire2.ID))
                                        wire1.ChildrenID.Add(wire2.ID);


                                    // new_wire2 joins the net by object and by ID, keeping
                                    // WireSeries and WireSeriesID paired.
                                    if (!net.WireSeries.Contains(new_wire2))
                                        net.WireSeries.Add(new_wire2);
                                    if (!net.WireSeriesID.Contains(new_wire2.ID))
                                        net.WireSeriesID.Add(new_wire2.ID);

                                    // The split piece is drawn and placed, and then both wire2 and
                                    // the last segment are redrawn.
                                    new_wire2.DrawWire();
                                    designCanvas.Children.Add(new_wire2);
                                    wire2.DrawWire();
                                    wire1.DrawWire();

                                }
                            }
                            // After the loop, the part end ID1 is entered once in the net's part
                            // list.
                            if (!ID1.Contains("Wire")&&!net.PartIDList.Contains(ID1))
                                net.PartIDList.Add(ID1);



                        }

                    }
                    // Same normalization as for Wire_To_IsoPart: swap the ends and terminals,
                    // reverse the route, and hand over to the NonIsoPart_To_Wire block that
                    // follows.
                    if (MODE == "Wire_To_NonIsoPart")
                    {
                        string tempID;
                        tempID = ID1;
                        ID1 = ID2;
                        ID2 = tempID;

                        string tempIDTerminal;
                        tempIDTerminal = ID1Terminal;
                        ID1Terminal = ID2Terminal;
                        ID2Terminal = tempIDTerminal;

                        List<Point> tempPtlist = new List<Point>();
                        for (int i = Ptlist.Count - 1; i >= 0; i--)
                        {
                            tempPtlist.Add(Ptlist[i]);
                        }
                        Ptlist = tempPtlist;

                        MODE = "NonIsoPart_To_Wire";

                    }
                    // In this path ID1 is the part and ID2 is the wire. The part's own net, when
                    // it has one, becomes new_Net, and the net of the wire being landed on is
                    // folded into it.
                    if (MODE == "NonIsoPart_To_Wire")
                    {
                        if (Ptlist.Count < 2)
                        {

                        }
                        else
                        {
                            
                            if (Ptlist.Count == 2)
                            {
                                // wire1 is looked up with ID2, the same ID as wire2, so in this
                                // branch the two names refer to the wire being landed on. Or_net
                                // is that wire's current net, which is merged into new_Net below.
                                WireControl temp_wire = new WireControl();
                                WireControl wire2 = designCanvas.findWireControlByID(ID2);
                                NetConnection Or_net = designCanvas.findNetConnectionByID(wire2.NetId);
                                WireControl wire1 = designCanvas.findWireControlByID(ID2);
                                // new_Net starts as a fresh NetConnection. It is replaced by the
                                // part's existing net when the part kind and terminal yield a
                                // non-null net ID. If nothing matches, for example an ID1Terminal
                                // outside the names tested, the fresh object is kept.
                                NetConnection new_Net = new NetConnection();
                                // Load and Power parts carry a single NetID, so the terminal name
                                // is not consulted for them.
                                if(ID1.Contains("Load"))
                                {
                                    Load temp_load = designCanvas.findLoadByID(ID1);
                                    if (temp_load.NetID!=null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_load.NetID);

                                }

                                else if(ID1.Contains("Power"))
                                {
                                    Power temp_power = designCanvas.findPowerByID(ID1);
                                    if (temp_power.NetID!=null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_power.NetID);
                                }
                                else if(ID1.Contains("SingleControl"))
                                {
                                    // Two-terminal parts take the net of the terminal named by
                                    // ID1Terminal, "In" or "Out". A terminal whose net ID is null
                                    // leaves new_Net unchanged.
                                    Single temp_single = designCanvas.findSingleByID(ID1);
                                    if (ID1Terminal == "In"&&temp_single.InputNetID!=null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_single.InputNetID);
                                    else if (ID1Terminal == "Out"&&temp_single.OutputNetID!=null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_single.OutputNetID);
                                }
                                else if(ID1.Contains("Resistor"))
                                {
                                    Resistor temp_resistor = designCanvas.findResistorByID(ID1);
                                    if (ID1Terminal == "In"&&temp_resistor.InputNetID!=null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_resistor.InputNetID);
                                    else if (ID1Terminal == "Out"&&temp_resistor.OutputNetID!=null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_resistor.OutputNetID);
                                }
                                else if(ID1.Contains("LDO"))
                                {
                                    LDO temp_ldo = designCanvas.findLDOByID(ID1);
                                    if (ID1Terminal == "In"&&temp_ldo.InputNetID!=null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_ldo.InputNetID);
                                    else if (ID1Terminal == "Out"&&temp_ldo.OutputNetID!=null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_ldo.OutputNetID);
                                }
                                else if(ID1.Contains("Capacitor"))
                                {
                                    Capacitor temp_capacitor = designCanvas.findCapacitorByID(ID1);
                                    if (ID1Terminal == "In"&& temp_capacitor.InputNetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_capacitor.InputNetID);
                                    else if (ID1Terminal == "Out"&& temp_capacitor.OutputNetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_capacitor.OutputNetID);
                                }
                                else if(ID1.Contains("DualControl"))
                                {
                                    // A DualControl part chooses among "In", "Out1" and "Out2",
                                    // each with its own net ID.
                                    Dual temp_dual = designCanvas.findDualByID(ID1);
                                    if (ID1Terminal == "In"&&temp_dual.InputNetID!=null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_dual.InputNetID);
                                    else if (ID1Terminal == "Out1"&&temp_dual.OutputNetID1!=null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_dual.OutputNetID1);
                                    else if(ID1Terminal=="Out2"&&temp_dual.OutputNetID2!=null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_dual.OutputNetID2);
                                }

                                // The route segment temp_wire is created in new_Net, the part's
                                // net, and not in the net of the wire it lands on.
                                temp_wire.ChildrenID = new List<string>();
                                WireIndex += 1;
                                temp_wire.ID = "Wire" + WireIndex;
                                temp_wire.NetId = new_Net.ID;

                                // As in the other two-point branch, Setup_1stAnd2ndPart runs with
                                // index 0 before the endpoints are assigned, and here it is given
                                // new_Net.
                                Setup_1stAnd2ndPart(temp_wire, 0, new_Net);


                                temp_wire.FPoint = Ptlist[0];
                                temp_wire.SPoint = Ptlist[1];
                                new_Net.WireSeries.Add(temp_wire);
                                new_Net.WireSeriesID.Add(temp_wire.ID);
                                designCanvas.Children.Add(temp_wire);

                                // temp_wire lists the part here. Its wire-side links, wire2 and
                                // new_wire2, are added after the split below.
                                if (!temp_wire.ChildrenID.Contains(ID1))
                                    temp_wire.ChildrenID.Add(ID1);

                                // new_wire2 takes new_Net's ID directly, while the IsoPart path
                                // copies wire2's net. wire2 and the rest of Or_net's wires are
                                // moved over by the merge loop further down.
                                WireControl new_wire2 = new WireControl();
                                new_wire2.ChildrenID = new List<string>();
                                WireIndex += 1;
                                new_wire2.ID = "Wire" + WireIndex;
                                new_wire2.NetId = new_Net.ID;
                                new_wire2.FPoint = AdjPt;
                                // The far end is copied from wire2 before wire2.SPoint is moved to
                                // AdjPt further down.
                                new_wire2.SPoint = wire2.SPoint;

                                // Moves are queued and removed after the loop, because the loop
                                // indexes wire2.ChildrenID directly.
                                List<string> TemporaryRemoveList = new List<string>();
                                // Each child of wire2 that touches wire2's far end is relinked to
                                // new_wire2, with the same per-kind terminal tests as the IsoPart
                                // branch and with Contains guards on every add and removal.
                                for (int i = 0; i < wire2.ChildrenID.Count; i++)
                                {
                                    if (wire2.ChildrenID[i].Contains("Wire"))
                                    {
                                        WireControl childWire = designCanvas.findWireControlByID(wire2.ChildrenID[i]);
                                        if (childWire.FPoint == wire2.SPoint || childWire.SPoint == wire2.SPoint)
                                        {
                                            if (!new_wire2.ChildrenID.Contains(childWire.ID))
                                                new_wire2.ChildrenID.Add(childWire.ID);
                                            if (!TemporaryRemoveList.Contains(childWire.ID))
                                                TemporaryRemoveList.Add(childWire.ID);
                                            if (childWire.ChildrenID.Contains(wire2.ID))
                                                childWire.ChildrenID.Remove(wire2.ID);
                                            if (!childWire.ChildrenID.Contains(new_wire2.ID))
                                                childWire.ChildrenID.Add(new_wire2.ID);
                                        }
                                    }
                                    if (wire2.ChildrenID[i].Contains("Power"))
                                    {
                                        Power power = designCanvas.findPowerByID(wire2.ChildrenID[i]);
                                        if (power.OutputTerminalCoord == wire2.SPoint)
                                        {
                                            if (!new_wire2.ChildrenID.Contains(power.ID))
                                                new_wire2.ChildrenID.Add(power.ID);
                                            if (!TemporaryRemoveList.Contains(power.ID))
                                                TemporaryRemoveList.Add(power.ID);
                                            if (power.ChildrenID.Contains(wire2.ID))
                                                power.ChildrenID.Remove(wire2.ID);
                                            if (!power.ChildrenID.Contains(new_wire2.ID))
                                                power.ChildrenID.Add(new_wire2.ID);
                                        }
                                    }

                                    if (wire2.ChildrenID[i].Contains("Load"))
                                    {
                                        Load load = designCanvas.findLoadByID(wire2.ChildrenID[i]);
                                        if (load.InputTerminalCoord == wire2.SPoint)
                                        {
                                            if (!new_wire2.ChildrenID.Contains(load.ID))
                                                new_wire2.ChildrenID.Add(load.ID);
                                            if (!TemporaryRemoveList.Contains(load.ID))
                                                TemporaryRemoveList.Add(load.ID);
                                            if (load.ChildrenID.Contains(wire2.ID))
                                                load.ChildrenID.Remove(wire2.ID);
                                            if (!load.ChildrenID.Contains(new_wire2.ID))
                                                load.ChildrenID.Add(new_wire2.ID);
                                        }
                                    }

                                    if (wire2.ChildrenID[i].Contains("SingleControl"))
                                    {
                                        Single single = designCanvas.findSingleByID(wire2.ChildrenID[i]);
                                        if (single.InputTerminalCoord == wire2.SPoint || single.OutputTerminalCoord == wire2.SPoint)
                                        {
                                            if (!new_wire2.ChildrenID.Contains(single.ID))
                                                new_wire2.ChildrenID.Add(single.ID);
                                            if (!TemporaryRemoveList.Contains(single.ID))
                                                TemporaryRemoveList.Add(single.ID);
                                            if (single.ChildrenID.Contains(wire2.ID))
                                                single.ChildrenID.Remove(wire2.ID);
                                            if (!single.ChildrenID.Contains(new_wire2.ID))
                                                single.ChildrenID.Add(new_wire2.ID);
                                        }
                                    }
                                    if (wire2.ChildrenID[i].Contains("Resistor"))
                                    {
                                        Resistor resistor = designCanvas.findResistorByID(wire2.ChildrenID[i]);
                                        if (resistor.InputTerminalCoord == wire2.SPoint || resistor.OutputTerminalCoord == wire2.SPoint)
                                        {
                                            if (!new_wire2.ChildrenID.Contains(resistor.ID))
                                                new_wire2.ChildrenID.Add(resistor.ID);
                                            if (!TemporaryRemoveList.Contains(resistor.ID))
                                                TemporaryRemoveList.Add(resistor.ID);
                                            if (resistor.ChildrenID.Contains(wire2.ID))
                                                resistor.ChildrenID.Remove(wire2.ID);
                                            if (!resistor.ChildrenID.Contains(new_wire2.ID))
                                                resistor.ChildrenID.Add(new_wire2.ID);
                                        }
                                    }
                                    if (wire2.ChildrenID[i].Contains("LDO"))
                                    {
                                        LDO ldo = designCanvas.findLDOByID(wire2.ChildrenID[i]);
                                        if (ldo.InputTerminalCoord == wire2.SPoint || ldo.OutputTerminalCoord == wire2.SPoint)
                                        {
                                            if (!new_wire2.ChildrenID.Contains(ldo.ID))
                                                new_wire2.ChildrenID.Add(ldo.ID);
                                            if (!TemporaryRemoveList.Contains(ldo.ID))
                                                TemporaryRemoveList.Add(ldo.ID);
                                            if (ldo.ChildrenID.Contains(wire2.ID))
                                                ldo.ChildrenID.Remove(wire2.ID);
                                            if (!ldo.ChildrenID.Contains(new_wire2.ID))
                                                ldo.ChildrenID.Add(new_wire2.ID);
                                        }
                                    }
                                    if (wire2.ChildrenID[i].Contains("DualControl"))
                                    {
                                        Dual dual = designCanvas.findDualByID(wire2.ChildrenID[i]);
                                        if (dual.InputTerminalCoord == wire2.SPoint || dual.OutputTerminalCoord1 == wire2.SPoint || dual.OutputTerminalCoord2 == wire2.SPoint)
                                        {
                                            if (!new_wire2.ChildrenID.Contains(dual.ID))
                                                new_wire2.ChildrenID.Add(dual.ID);
                                            if (!TemporaryRemoveList.Contains(dual.ID))
                                                TemporaryRemoveList.Add(dual.ID);
                                            if (dual.ChildrenID.Contains(wire2.ID))
                                                dual.ChildrenID.Remove(wire2.ID);
                                            if (!dual.ChildrenID.Contains(new_wire2.ID))
                                                dual.ChildrenID.Add(new_wire2.ID);
                                        }
                                    }
                                }

                                // Repoints wires linked from new_wire2 that still name wire2. The
                                // loop variable temp_wire2 is used so that the route segment
                                // temp_wire is not shadowed.
                                foreach (string str in new_wire2.ChildrenID)
                                {
                                    if (str.Contains("Wire"))
                                    {
                                        WireControl temp_wire2 = designCanvas.findWireControlByID(str);
                                        if (temp_wire2.ChildrenID.Contains(wire2.ID))
                                        {
                                            temp_wire2.ChildrenID.Remove(wire2.ID);
                                            if (!temp_wire2.ChildrenID.Contains(new_wire2.ID))
                                                temp_wire2.ChildrenID.Add(new_wire2.ID);
                                        }
                                    }
                                }

                                // new_wire2 links to its other half and to the route segment,
                                // appended after the foreach so the list is not changed while it
                                // is being enumerated.
                                new_wire2.ChildrenID.Add(wire2.ID);
                                new_wire2.ChildrenID.Add(temp_wire.ID);

                                // wire2 is cut back to AdjPt, then drops the links that moved to
                                // new_wire2 and gains the route segment and new_wire2.
                                wire2.SPoint = AdjPt;
                                for (int i = 0; i < TemporaryRemoveList.Count; i++)
                                {
                                    if (wire2.ChildrenID.Contains(TemporaryRemoveList[i]))
                                    {
                                        wire2.ChildrenID.Remove(TemporaryRemoveList[i]);
                                    }
                                }
                                if (!wire2.ChildrenID.Contains(temp_wire.ID))
                                    wire2.ChildrenID.Add(temp_wire.ID);
                                if (!wire2.ChildrenID.Contains(new_wire2.ID))
                                    wire2.ChildrenID.Add(new_wire2.ID);

                                // The route segment lists both halves of the split wire, so all
                                // three wires at the junction list each other.
                                if (!temp_wire.ChildrenID.Contains(new_wire2.ID))
                                    temp_wire.ChildrenID.Add(new_wire2.ID);

                                if (!temp_wire.ChildrenID.Contains(wire2.ID))
                                    temp_wire.ChildrenID.Add(wire2.ID);


                                // new_wire2 is placed on the canvas here but drawn only at the
                                // end, after the net merge.
                                designCanvas.Children.Add(new_wire2);
                                if (!new_Net.WireSeries.Contains(new_wire2))
                                    new_Net.WireSeries.Add(new_wire2);
                                if (!new_Net.WireSeriesID.Contains(new_wire2.ID))
                                    new_Net.WireSeriesID.Add(new_wire2.ID);
                                // The part ID is entered in the net field's part list, while the
                                // new wires went to new_Net. new_Net's part list receives Or_net's
                                // parts in the merge below.
                                if(!ID1.Contains("Wire")&&!net.PartIDList.Contains(ID1))
                                    net.PartIDList.Add(ID1);


                                // Every wire of Or_net is added to new_Net if missing, and its
                                // NetId is rewritten. WireSeries and WireSeriesID are read with
                                // the same index i, so the two lists must line up entry for entry.
                                // When Or_net and new_Net are the same object, the Contains checks
                                // make the copy a no-op.
                                for(int i = 0; i<Or_net.WireSeries.Count;i++)
                                {
                                    if (!new_Net.WireSeries.Contains(Or_net.WireSeries[i]))
                                        new_Net.WireSeries.Add(Or_net.WireSeries[i]);
                                    if (!new_Net.WireSeriesID.Contains(Or_net.WireSeriesID[i]))
                                        new_Net.WireSeriesID.Add(Or_net.WireSeriesID[i]);
                                    Or_net.WireSeries[i].NetId = new_Net.ID;
                                }
                                // Each part of Or_net joins new_Net's part list, and then that
                                // part's own net fields are updated according to its kind. The ifs
                                // here are independent, not chained.
                                for(int i = 0; i<Or_net.PartIDList.Count;i++)
                                {
                                    if (!new_Net.PartIDList.Contains(Or_net.PartIDList[i]))
                                        new_Net.PartIDList.Add(Or_net.PartIDList[i]);
                                    // Loads are found by scanning the canvas children whose Name
                                    // contains "LoadControl" and comparing IDs. Only the NetID is
                                    // assigned inside the foreach, so the Children collection is
                                    // not modified while it is enumerated.
                                    if (Or_net.PartIDList[i].Contains("Load"))
                                    {
                                        foreach (FrameworkElement child in designCanvas.Children)
                                        {
                                            if (child.Name.Contains("LoadControl"))
                                            {
                                                Load temp_load = child as Load;
                                                if (temp_load.ID == Or_net.PartIDList[i])
                                                    temp_load.NetID = new_Net.ID;
                                            }
                                        }
                                    }
                                    // Powers are found the same way, through canvas children whose
                                    // Name contains "Power".
                                    if (Or_net.PartIDList[i].Contains("Power"))
                                    {
                                        foreach (FrameworkElement child in designCanvas.Children)
                                        {
                                            if (child.Name.Contains("Power"))
                                            {
                                                Power temp_power = child as Power;
                                                if (temp_power.ID == Or_net.PartIDList[i])
                                                    temp_power.NetID = new_Net.ID;
                                            }
                                        }

                                    }
                                    // Multi-terminal parts are updated per terminal. Each child
                                    // wire of the part whose NetId already equals new_Net's ID is
                                    // checked against the terminal coordinates, and the terminal
                                    // it touches takes new_Net's ID. This test relies on the wire
                                    // merge above having rewritten the NetIds first.
                                    if (Or_net.PartIDList[i].Contains("SingleControl"))
                                    {
                                        Single temp_single = designCanvas.findSingleByID(Or_net.PartIDList[i]);
                                        for (int j = 0; j < temp_single.ChildrenID.Count; j++)
                                        {
                                            WireControl child_wire = designCanvas.findWireControlByID(temp_single.ChildrenID[j]);
                                            if (child_wire.NetId == new_Net.ID)
                                            {
                                                if (child_wire.FPoint == temp_single.InputTerminalCoord || child_wire.SPoint == temp_single.InputTerminalCoord)
                                                {
                                                    temp_single.InputNetID = new_Net.ID;
                                                }
                                                else if (child_wire.FPoint == temp_single.OutputTerminalCoord || child_wire.SPoint == temp_single.OutputTerminalCoord)
                                                {
                                                    temp_single.OutputNetID = new_Net.ID;
                                                }
                                            }
                                        }
                                    }
                                    // LDO terminals are resolved the same way. If a wire touches
                                    // the input coordinate, the else-if skips the output test for
                                    // that wire.
                                    if (Or_net.PartIDList[i].Contains("LDO"))
                                    {
                                        LDO temp_ldo = designCanvas.findLDOByID(Or_net.PartIDList[i]);
                                        for (int j = 0; j < temp_ldo.ChildrenID.Count; j++)
                                        {
                                            WireControl child_wire = designCanvas.findWireControlByID(temp_ldo.ChildrenID[j]);
                                            if (child_wire.NetId == new_Net.ID)
                                            {
                                                if (child_wire.FPoint == temp_ldo.InputTerminalCoord || child_wire.SPoint == temp_ldo.InputTerminalCoord)
                                                {
                                                    temp_ldo.InputNetID = new_Net.ID;
                                                }
                                                else if (child_wire.FPoint == temp_ldo.OutputTerminalCoord || child_wire.SPoint == temp_ldo.OutputTerminalCoord)
                                                {
                                                    temp_ldo.OutputNetID = new_Net.ID;
                                                }
                                            }
                                        }
                                    }
                                    // Example: a resistor whose child wire in new_Net has FPoint
                                    // equal to the resistor's OutputTerminalCoord gets its
                                    // OutputNetID set to new_Net's ID. If no wire touches its
                                    // input, InputNetID is left alone.
                                    if (Or_net.PartIDList[i].Contains("Resistor"))
                                    {
                                        Resistor temp_resistor = designCanvas.findResistorByID(Or_net.PartIDList[i]);
                                        for (int j = 0; j < temp_resistor.ChildrenID.Count; j++)
                                        {
                                            WireControl child_wire = designCanvas.findWireControlByID(temp_resistor.ChildrenID[j]);
                                            if (child_wire.NetId == new_Net.ID)
                                            {
                                                if (child_wire.FPoint == temp_resistor.InputTerminalCoord || child_wire.SPoint == temp_resistor.InputTerminalCoord)
                                                {
                                                    temp_resistor.InputNetID = new_Net.ID;
                                                }
                                                else if(child_wire.FPoint==temp_resistor.OutputTerminalCoord||child_wire.SPoint==temp_resistor.OutputTerminalCoord)
                                                {
                                                    temp_resistor.OutputNetID = new_Net.ID;
                                                }
                                            }
                                        }
                                    }
                                    // A DualControl part checks the input first, then output 1,
                                    // then output 2. Each wire sets at most one of the three net
                                    // IDs.
                                    if (Or_net.PartIDList[i].Contains("DualControl"))
                                    {
                                        Dual temp_dual = designCanvas.findDualByID(Or_net.PartIDList[i]);
                                        for (int j = 0; j < temp_dual.ChildrenID.Count; j++)
                                        {
                                            WireControl child_wire = designCanvas.findWireControlByID(temp_dual.ChildrenID[j]);
                                            if (child_wire.NetId == new_Net.ID)
                                            {
                                                if (child_wire.FPoint == temp_dual.InputTerminalCoord || child_wire.SPoint == temp_dual.InputTerminalCoord)
                                                {
                                                    temp_dual.InputNetID = new_Net.ID;
                                                }
                                                else if (child_wire.FPoint == temp_dual.OutputTerminalCoord1 || child_wire.SPoint == temp_dual.OutputTerminalCoord1)
                                                {
                                                    temp_dual.OutputNetID1 = new_Net.ID;
                                                }
                                                else if (child_wire.FPoint == temp_dual.OutputTerminalCoord2 || child_wire.SPoint == temp_dual.OutputTerminalCoord2)
                                                {
                                                    temp_dual.OutputNetID2 = new_Net.ID;
                                                }
                                            }
                                        }
                                    }

                                }

                                // Drawing waits until the links and the net membership are final.
                                // wire1 is the same wire as wire2 here, so this redraws the
                                // shortened wire.
                                new_wire2.DrawWire();
                                wire1.DrawWire();
                                temp_wire.DrawWire();

                                // The absorbed net is taken off the canvas only if it is a
                                // different object from new_Net and is still present.
                                if (Or_net != new_Net && designCanvas.Children.Contains(Or_net))
                                    designCanvas.Children.Remove(Or_net);
                            }
                            else if(Ptlist.Count>2)
                            {
                                // Same net selection as the two-point branch, with Capacitor
                                // tested last in the chain. new_Net keeps the fresh NetConnection
                                // when nothing matches.
                                WireControl wire2 = designCanvas.findWireControlByID(ID2);
                                NetConnection new_Net = new NetConnection();
                                NetConnection Or_net = designCanvas.findNetConnectionByID(wire2.NetId);
                                WireControl wire1 = designCanvas.findWireControlByID(ID2);
                                if (ID1.Contains("Load"))
                                {
                                    Load temp_load = designCanvas.findLoadByID(ID1);
                                    if (temp_load.NetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_load.NetID);

                                }

                                else if (ID1.Contains("Power"))
                                {
                                    Power temp_power = designCanvas.findPowerByID(ID1);
                                    if (temp_power.NetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_power.NetID);
                                }
                                else if (ID1.Contains("SingleControl"))
                                {
                                    Single temp_single = designCanvas.findSingleByID(ID1);
                                    if (ID1Terminal == "In" && temp_single.InputNetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_single.InputNetID);
                                    else if (ID1Terminal == "Out" && temp_single.OutputNetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_single.OutputNetID);
                                }
                                else if (ID1.Contains("Resistor"))
                                {
                                    Resistor temp_resistor = designCanvas.findResistorByID(ID1);
                                    if (ID1Terminal == "In" && temp_resistor.InputNetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_resistor.InputNetID);
                                    else if (ID1Terminal == "Out" && temp_resistor.OutputNetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_resistor.OutputNetID);
                                }
                                else if (ID1.Contains("LDO"))
                                {
                                    LDO temp_ldo = designCanvas.findLDOByID(ID1);
                                    if (ID1Terminal == "In" && temp_ldo.InputNetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_ldo.InputNetID);
                                    else if (ID1Terminal == "Out" && temp_ldo.OutputNetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_ldo.OutputNetID);
                                }
                                else if (ID1.Contains("DualControl"))
                                {
                                    Dual temp_dual = designCanvas.findDualByID(ID1);
                                    if (ID1Terminal == "In" && temp_dual.InputNetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_dual.InputNetID);
                                    else if (ID1Terminal == "Out1" && temp_dual.OutputNetID1 != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_dual.OutputNetID1);
                                    else if (ID1Terminal == "Out2" && temp_dual.OutputNetID2 != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_dual.OutputNetID2);
                                }
                                else if (ID1.Contains("Capacitor"))
                                {
                                    Capacitor temp_capacitor = designCanvas.findCapacitorByID(ID1);
                                    if (ID1Terminal == "In" && temp_capacitor.InputNetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_capacitor.InputNetID);
                                    else if (ID1Terminal == "Out" && temp_capacitor.OutputNetID != null)
                                        new_Net = designCanvas.findNetConnectionByID(temp_capacitor.OutputNetID);
                                }

                                // Segments are built as in the IsoPart multi-point path, but in
                                // new_Net, and the first one is also registered on the part.
                                // WireIndex-based neighbour prediction works as it does there.
                                for (int i = 0; i < Ptlist.Count - 1; i++)
                                {
                                    WireControl temp_wire = new WireControl();
                                    temp_wire.ChildrenID = new List<string>();
                                    WireIndex += 1;
                                    temp_wire.ID = "Wire" + WireIndex;
                                    temp_wire.NetId = new_Net.ID;


                                    // The first segment lists the part and predicts the next
                                    // segment's ID.
                                    if (i == 0)
                                    {
                                        if (!temp_wire.ChildrenID.Contains(ID1))
                                            temp_wire.ChildrenID.Add(ID1);

                                        if (!temp_wire.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex + 1)))
                                        {
                                            temp_wire.ChildrenID.Add("Wire" + Convert.ToString(WireIndex + 1));
                                        }
                                        // The first segment is added to the part's own ChildrenID,
                                        // so the part lists the wire that reaches it, for the
                                        // kinds and terminals in the chain below.
                                        if(ID1.Contains("Load"))
                                        {
                                            Load temp_load = designCanvas.findLoadByID(ID1);
                                            if (!temp_load.ChildrenID.Contains(temp_wire.ID))
                                                temp_load.ChildrenID.Add(temp_wire.ID);
                                        }
                                        else if(ID1.Contains("Power"))
                                        {
                                            Power temp_power = designCanvas.findPowerByID(ID1);
                                            if (!temp_power.ChildrenID.Contains(temp_wire.ID))
                                                temp_power.ChildrenID.Add(temp_wire.ID);
                                        }
                                        else if(ID1.Contains("SingleControl")&&ID1Terminal=="In")
                                        {
                                            Single temp_single = designCanvas.findSingleByID(ID1);
                                            if (!temp_single.ChildrenID.Contains(temp_wire.ID))
                                                temp_single.ChildrenID.Add(temp_wire.ID);
                                        }
                                        else if(ID1.Contains("SingleControl") && ID1Terminal == "Out")
                                        {
                                            Single temp_single = designCanvas.findSingleByID(ID1);
                                            if (!temp_single.ChildrenID.Contains(temp_wire.ID))
                                                temp_single.ChildrenID.Add(temp_wire.ID);
                                        }
                                        else if(ID1.Contains("LDO")&&ID1Terminal=="In")
                                        {
                                            LDO temp_LDO = designCanvas.findLDOByID(ID1);
                                        }
                                        else if (ID1.Contains("LDO")&&ID1Terminal=="Out")
                                        {
                                            LDO temp_LDO = designCanvas.findLDOByID(ID1);
                                            if (!temp_LDO.ChildrenID.Contains(temp_wire.ID))
                                                temp_LDO.ChildrenID.Add(temp_wire.ID);
                                        }
                                        else if(ID1.Contains("DualControl") && ID1Terminal == "In")
                                        {
                                            Dual temp_dual = designCanvas.findDualByID(ID1);
                                        }
                                        else if(ID1.Contains("DualControl") && ID1Terminal == "Out")
                                        {
                                            Dual temp_dual = designCanvas.findDualByID(ID1);
                                            if (!temp_dual.ChildrenID.Contains(temp_wire.ID))
                                                temp_dual.ChildrenID.Add(temp_wire.ID);
                                        }
                                        else if(ID1.Contains("Resistor")&&ID1Terminal=="In")
                                        {
                                            Resistor temp_resistor = designCanvas.findResistorByID(ID1);
                                            if (!temp_resistor.ChildrenID.Contains(temp_wire.ID))
                                                temp_resistor.ChildrenID.Add(temp_wire.ID);
                                        }
                                        else if(ID1.Contains("Resistor") && ID1Terminal == "Out")
                                        {
                                            Resistor temp_resistor = designCanvas.findResistorByID(ID1);
                                            if (!temp_resistor.ChildrenID.Contains(temp_wire.ID))
                                                temp_resistor.ChildrenID.Add(temp_wire.ID);
                                        }
                                    }

                                    // Interior segments link both predicted neighbours. With three
                                    // points no segment is interior.
                                    if (i > 0 && i < Ptlist.Count - 2)
                                    {
                                        if (!temp_wire.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex - 1)))
                                        {
                                            temp_wire.ChildrenID.Add("Wire" + Convert.ToString(WireIndex - 1));
                                        }

                                        if (!temp_wire.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex + 1)))
                                        {
                                            temp_wire.ChildrenID.Add("Wire" + Convert.ToString(WireIndex + 1));
                                        }
                                    }

                                    // The last segment links back to its predecessor and to the
                                    // wire ID2, which gains a back-link and is redrawn.
                                    if (i == Ptlist.Count - 2)
                                    {
                                        if (!temp_wire.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex - 1)))
                                        {
                                            temp_wire.ChildrenID.Add("Wire" + Convert.ToString(WireIndex - 1));
                                        }
                                        if (!temp_wire.ChildrenID.Contains(ID2))
                                            temp_wire.ChildrenID.Add(ID2);
                                        if (!designCanvas.findWireControlByID(ID2).ChildrenID.Contains(temp_wire.ID))
                                            designCanvas.findWireControlByID(ID2).ChildrenID.Add(temp_wire.ID);
                                        designCanvas.findWireControlByID(ID2).DrawWire();
                                    }

                                    // Segment i spans Ptlist[i] to Ptlist[i + 1] and is drawn
                                    // straight away.
                                    temp_wire.FPoint = Ptlist[i];
                                    temp_wire.SPoint = Ptlist[i + 1];
                                    temp_wire.DrawWire();

                                    // Each segment joins new_Net by object and by ID before
                                    // Setup_1stAnd2ndPart is called with its index.
                                    new_Net.WireSeries.Add(temp_wire);
                                    new_Net.WireSeriesID.Add(temp_wire.ID);
                                    Setup_1stAnd2ndPart(temp_wire, i, new_Net);
                                    designCanvas.Children.Add(temp_wire);

                                    // On the last segment the wire at ID2 is split at AdjPt, and
                                    // new_wire2 is created directly in new_Net.
                                    if (i == Ptlist.Count - 2)
                                    {
                                        WireControl new_wire2 = new WireControl();
                                        new_wire2.ChildrenID = new List<string>();
                                        WireIndex += 1;
                                        new_wire2.ID = "Wire" + WireIndex;
                                        new_wire2.NetId = new_Net.ID;
                                        new_wire2.FPoint = AdjPt;
                                        new_wire2.SPoint = wire2.SPoint;

                                        // Same queued-move loop as in the IsoPart multi-point
                                        // branch. The adds are unconditional, and only links on
                                        // wire2's old far end move.
                                        List<string> TemporaryRemoveList = new List<string>();
                                        for (int j = 0; j < wire2.ChildrenID.Count; j++)
                                        {
                                            if (wire2.ChildrenID[j].Contains("Wire"))
                                            {
                                                WireControl childWire = designCanvas.findWireControlByID(wire2.ChildrenID[j]);
                                                if (childWire.FPoint == wire2.SPoint || childWire.SPoint == wire2.SPoint)
                                                {
                                                    new_wire2.ChildrenID.Add(childWire.ID);
                                                    TemporaryRemoveList.Add(childWire.ID);
                                                    childWire.ChildrenID.Remove(wire2.ID);
                                                    childWire.ChildrenID.Add(new_wire2.ID);
                                                }
                                            }
                                            if (wire2.ChildrenID[j].Contains("Power"))
                                            {
                                                Power power = designCanvas.findPowerByID(wire2.ChildrenID[j]);
                                                if (power.OutputTerminalCoord == wire2.SPoint)
                                                {
                                                    new_wire2.ChildrenID.Add(power.ID);
                                                    TemporaryRemoveList.Add(power.ID);
                                                    power.ChildrenID.Remove(wire2.ID);
                                                    power.ChildrenID.Add(new_wire2.ID);
                                                }
                                            }

                                            if (wire2.ChildrenID[j].Contains("Load"))
                                            {
                                                Load load = designCanvas.findLoadByID(wire2.ChildrenID[j]);
                                                if (load.InputTerminalCoord == wire2.SPoint)
                                                {
                                                    new_wire2.ChildrenID.Add(load.ID);
                                                    TemporaryRemoveList.Add(load.ID);
                                                    load.ChildrenID.Remove(wire2.ID);
                                                    load.ChildrenID.Add(new_wire2.ID);
                                                }
                                            }

                                            if (wire2.ChildrenID[j].Contains("SingleControl"))
                                            {
                                                Single single = designCanvas.findSingleByID(wire2.ChildrenID[j]);
                                                if (single.InputTerminalCoord == wire2.SPoint || single.OutputTerminalCoord == wire2.SPoint)
                                                {
                                                    new_wire2.ChildrenID.Add(single.ID);
                                                    TemporaryRemoveList.Add(single.ID);
                                                    single.ChildrenID.Remove(wire2.ID);
                                                    single.ChildrenID.Add(new_wire2.ID);
                                                }
                                            }
                                            if (wire2.ChildrenID[j].Contains("Resistor"))
                                            {
                                                Resistor resistor = designCanvas.findResistorByID(wire2.ChildrenID[j]);
                                                if (resistor.InputTerminalCoord == wire2.SPoint || resistor.OutputTerminalCoord == wire2.SPoint)
                                                {
                                                    new_wire2.ChildrenID.Add(resistor.ID);
                                                    TemporaryRemoveList.Add(resistor.ID);
                                                    resistor.ChildrenID.Remove(wire2.ID);
                                                    resistor.ChildrenID.Add(new_wire2.ID);
                                                }
                                            }
                                            if (wire2.ChildrenID[j].Contains("LDO"))
                                            {
                                                LDO ldo = designCanvas.findLDOByID(wire2.ChildrenID[j]);
                                                if (ldo.InputTerminalCoord == wire2.SPoint || ldo.OutputTerminalCoord == wire2.SPoint)
                                                {
                                                    new_wire2.ChildrenID.Add(ldo.ID);
                                                    TemporaryRemoveList.Add(ldo.ID);
                                                    ldo.ChildrenID.Remove(wire2.ID);
                                                    ldo.ChildrenID.Add(new_wire2.ID);
                                                }
                                            }
                                            if (wire2.ChildrenID[j].Contains("DualControl"))
                                            {
                                                Dual dual = designCanvas.findDualByID(wire2.ChildrenID[j]);
                                                if (dual.InputTerminalCoord == wire2.SPoint || dual.OutputTerminalCoord1 == wire2.SPoint || dual.OutputTerminalCoord2 == wire2.SPoint)
                                                {
                                                    new_wire2.ChildrenID.Add(dual.ID);
                                                    TemporaryRemoveList.Add(dual.ID);
                                                    dual.ChildrenID.Remove(wire2.ID);
                                                    dual.ChildrenID.Add(new_wire2.ID);
                                                }
                                            }
                                        }

                                        // Wires linked from new_wire2 that still name wire2 are
                                        // repointed. new_wire2's list is only read inside the
                                        // foreach.
                                        foreach (string str in new_wire2.ChildrenID)
                                        {
                                            if (str.Contains("Wire"))
                                            {
                                                WireControl temp_wire2 = designCanvas.findWireControlByID(str);
                                                if (temp_wire2.ChildrenID.Contains(wire2.ID))
                                                {
                                                    temp_wire2.ChildrenID.Remove(wire2.ID);
                                                    if (!temp_wire2.ChildrenID.Contains(new_wire2.ID))
                                                        temp_wire2.ChildrenID.Add(new_wire2.ID);
                                                }
                                            }
                                        }

                                        // The split piece links to wire2 and to the last route
                                        // segment.
                                        new_wire2.ChildrenID.Add(wire2.ID);
                                        new_wire2.ChildrenID.Add(temp_wire.ID);

                                        // wire2 is cut back to AdjPt after all comparisons against
                                        // its old end, then swaps the moved links for the segment
                                        // and new_wire2.
                                        wire2.SPoint = AdjPt;
                                        for (int j = 0; j < TemporaryRemoveList.Count; j++)
                                        {
                                            if (wire2.ChildrenID.Contains(TemporaryRemoveList[j]))
                                            {
                                                wire2.ChildrenID.Remove(TemporaryRemoveList[j]);
                                            }
                                        }
                                        if (!wire2.ChildrenID.Contains(temp_wire.ID))
                                            wire2.ChildrenID.Add(temp_wire.ID);
                                        if (!wire2.ChildrenID.Contains(new_wire2.ID))
                                            wire2.ChildrenID.Add(new_wire2.ID);

                                        if (!temp_wire.ChildrenID.Contains(new_wire2.ID))
                                            temp_wire.ChildrenID.Add(new_wire2.ID);

                                        if (!temp_wire.ChildrenID.Contains(wire2.ID))
                                            temp_wire.ChildrenID.Add(wire2.ID);


                                        // new_wire2 joins new_Net by object and ID, with guards
                                        // against a second entry.
                                        if (!new_Net.WireSeries.Contains(new_wire2))
                                            new_Net.WireSeries.Add(new_wire2);
                                        if (!new_Net.WireSeriesID.Contains(new_wire2.ID))
                                            new_Net.WireSeriesID.Add(new_wire2.ID);

                                        // Or_net's wires are merged inside the last-segment block,
                                        // so this runs once per Execute, since the block fires
                                        // only when i == Ptlist.Count - 2. The paired lists are
                                        // again read with one index.
                                        for (int j = 0; j < Or_net.WireSeries.Count; j++)
                                        {
                                            if (!new_Net.WireSeries.Contains(Or_net.WireSeries[j]))
                                                new_Net.WireSeries.Add(Or_net.WireSeries[j]);
                                            if (!new_Net.WireSeriesID.Contains(Or_net.WireSeriesID[j]))
                                                new_Net.WireSeriesID.Add(Or_net.WireSeriesID[j]);
                                            Or_net.WireSeries[j].NetId = new_Net.ID;
                                        }

                                        // The split piece is drawn and placed, then the shortened
                                        // wire2 and the last segment are redrawn.
                                        new_wire2.DrawWire();
                                        designCanvas.Children.Add(new_wire2);
                                        wire2.DrawWire();
                                        temp_wire.DrawWire();
                                    }
                                }
                                // The part merge runs once, after the segment loop, as an else-if
                                // chain by kind. This chain also handles Capacitor parts.
                                for (int i = 0; i < Or_net.PartIDList.Count; i++)
                                {
                                    if (!new_Net.PartIDList.Contains(Or_net.PartIDList[i]))
                                        new_Net.PartIDList.Add(Or_net.PartIDList[i]);
                                    // Loads and powers are located by scanning the canvas children
                                    // by Name and then comparing IDs.
                                    if (Or_net.PartIDList[i].Contains("Load"))
                                    {
                                        foreach (FrameworkElement child in designCanvas.Children)
                                        {
                                            if (child.Name.Contains("LoadControl"))
                                            {
                                                Load temp_load = child as Load;
                                                if (temp_load.ID == Or_net.PartIDList[i])
                                                    temp_load.NetID = new_Net.ID;
                                            }
                                        }
                                    }
                                    else if (Or_net.PartIDList[i].Contains("Power"))
                                    {
                                        foreach (FrameworkElement child in designCanvas.Children)
                                        {
                                            if (child.Name.Contains("Power"))
                                            {
                                                Power temp_power = child as Power;
                                                if (temp_power.ID == Or_net.PartIDList[i])
                                                    temp_power.NetID = new_Net.ID;
                                            }
                                        }

                                    }
                                    else if (Or_net.PartIDList[i].Contains("SingleControl"))
                                    {
                                        Single temp_single = designCanvas.findSingleByID(Or_net.PartIDList[i]);
                                        for (int j = 0; j < temp_single.ChildrenID.Count; j++)
                                        {
                                            WireControl child_wire = designCanvas.findWireControlByID(temp_single.ChildrenID[j]);
                                            if (child_wire.NetId == new_Net.ID)
                                            {
                                                if (child_wire.FPoint == temp_single.InputTerminalCoord || child_wire.SPoint == temp_single.InputTerminalCoord)
                                                {
                                                    temp_single.InputNetID = new_Net.ID;
                                                }
                                                else if (child_wire.FPoint == temp_single.OutputTerminalCoord || child_wire.SPoint == temp_single.OutputTerminalCoord)
                                                {
                                                    temp_single.OutputNetID = new_Net.ID;
                                                }
                                            }
                                        }
                                    }
                                    else if (Or_net.PartIDList[i].Contains("LDO"))
                                    {
                                        LDO temp_ldo = designCanvas.findLDOByID(Or_net.PartIDList[i]);
                                        for (int j = 0; j < temp_ldo.ChildrenID.Count; j++)
                                        {
                                            WireControl child_wire = designCanvas.findWireControlByID(temp_ldo.ChildrenID[j]);
                                            if (child_wire.NetId == new_Net.ID)
                                            {
                                                if (child_wire.FPoint == temp_ldo.InputTerminalCoord || child_wire.SPoint == temp_ldo.InputTerminalCoord)
                                                {
                                                    temp_ldo.InputNetID = new_Net.ID;
                                                }
                                                else if (child_wire.FPoint == temp_ldo.OutputTerminalCoord || child_wire.SPoint == temp_ldo.OutputTerminalCoord)
                                                {
                                                    temp_ldo.OutputNetID = new_Net.ID;
                                                }
                                            }
                                        }
                                    }
                                    else if (Or_net.PartIDList[i].Contains("Resistor"))
                                    {
                                        Resistor temp_resistor = designCanvas.findResistorByID(Or_net.PartIDList[i]);
                                        for (int j = 0; j < temp_resistor.ChildrenID.Count; j++)
                                        {
                                            WireControl child_wire = designCanvas.findWireControlByID(temp_resistor.ChildrenID[j]);
                                            if (child_wire.NetId == new_Net.ID)
                                            {
                                                if (child_wire.FPoint == temp_resistor.InputTerminalCoord || child_wire.SPoint == temp_resistor.InputTerminalCoord)
                                                {
                                                    temp_resistor.InputNetID = new_Net.ID;
                                                }
                                                else if (child_wire.FPoint == temp_resistor.OutputTerminalCoord || child_wire.SPoint == temp_resistor.OutputTerminalCoord)
                                                {
                                                    temp_resistor.OutputNetID = new_Net.ID;
                                                }
                                            }
                                        }
                                    }
                                    else if (Or_net.PartIDList[i].Contains("DualControl"))
                                    {
                                        Dual temp_dual = designCanvas.findDualByID(Or_net.PartIDList[i]);
                                        for (int j = 0; j < temp_dual.ChildrenID.Count; j++)
                                        {
                                            WireControl child_wire = designCanvas.findWireControlByID(temp_dual.ChildrenID[j]);
                                            if (child_wire.NetId == new_Net.ID)
                                            {
                                                if (child_wire.FPoint == temp_dual.InputTerminalCoord || child_wire.SPoint == temp_dual.InputTerminalCoord)
                                                {
                                                    temp_dual.InputNetID = new_Net.ID;
                                                }
                                                else if (child_wire.FPoint == temp_dual.OutputTerminalCoord1 || child_wire.SPoint == temp_dual.OutputTerminalCoord1)
                                                {
                                                    temp_dual.OutputNetID1 = new_Net.ID;
                                                }
                                                else if (child_wire.FPoint == temp_dual.OutputTerminalCoord2 || child_wire.SPoint == temp_dual.OutputTerminalCoord2)
                                                {
                                                    temp_dual.OutputNetID2 = new_Net.ID;
                                                }
                                            }
                                        }
                                    }
                                    else if(Or_net.PartIDList[i].Contains("Capacitor"))
                                    {
                                        Capacitor temp_capacitor = designCanvas.findCapacitorByID(Or_net.PartIDList[i]);
                                        for (int j = 0; j < temp_capacitor.ChildrenID.Count; j++)
                                        {
                                            WireControl child_wire = designCanvas.findWireControlByID(temp_capacitor.ChildrenID[j]);
                                            if (child_wire.NetId == new_Net.ID)
                                            {
                                                if (child_wire.FPoint == temp_capacitor.InputTerminalCoord || child_wire.SPoint == temp_capacitor.InputTerminalCoord)
                                                {
                                                    temp_capacitor.InputNetID = new_Net.ID;
                                                }
                                                else if (child_wire.FPoint == temp_capacitor.OutputTerminalCoord || child_wire.SPoint == temp_capacitor.OutputTerminalCoord)
                                                {
                                                    temp_capacitor.OutputNetID = new_Net.ID;
                                                }
                                            }
                                        }
                                    }
                                }

                                // The absorbed net leaves the canvas only if it is a separate
                                // object that is still present.
                                if (Or_net != new_Net && designCanvas.Children.Contains(Or_net))
                                    designCanvas.Children.Remove(Or_net);
                            }
                        }
                    }
                    // Both ends of the route are wires. Each is split where the route meets it,
                    // and wire2's net is folded into wire1's net, which survives as new_Net.
                    if (MODE == "Wire_To_Wire")
                    {
                        // The point-count tests here are separate ifs. A count below two matches
                        // neither of the later tests, so nothing happens.
                        if (Ptlist.Count < 2)
                        {

                        }
                        if (Ptlist.Count == 2)
                        {
                            // new_Net is wire1's net and Or_net is wire2's net. The route segment
                            // temp_wire joins new_Net.
                            WireControl temp_wire = new WireControl();
                            WireControl wire2 = designCanvas.findWireControlByID(ID2);
                            NetConnection Or_net = designCanvas.findNetConnectionByID(wire2.NetId);
                            WireControl wire1 = designCanvas.findWireControlByID(ID1);
                            NetConnection new_Net = designCanvas.findNetConnectionByID(wire1.NetId);

                            temp_wire.ChildrenID = new List<string>();
                            // WireIndex example: at 20 on entry, temp_wire becomes "Wire21",
                            // new_wire1 "Wire22" and new_wire2 "Wire23".
                            WireIndex += 1;
                            temp_wire.ID = "Wire" + WireIndex;
                            temp_wire.NetId = new_Net.ID;

                            // With two points, Ptlist[0] is the split point on wire1 and Ptlist[1]
                            // the split point on wire2. AdjPt is not used in this mode.
                            temp_wire.FPoint = Ptlist[0];
                            temp_wire.SPoint = Ptlist[1];
                            new_Net.WireSeries.Add(temp_wire);
                            new_Net.WireSeriesID.Add(temp_wire.ID);
                            designCanvas.Children.Add(temp_wire);

                            if (!temp_wire.ChildrenID.Contains(ID1))
                                temp_wire.ChildrenID.Add(ID1);

                            // new_wire1 takes wire1's stretch from Ptlist[0] to wire1's old
                            // SPoint, and wire1 itself is cut back to end at Ptlist[0] further
                            // down.
                            WireControl new_wire1 = new WireControl();
                            new_wire1.ChildrenID = new List<string>();
                            WireIndex += 1;
                            new_wire1.ID = "Wire" + WireIndex;
                            new_wire1.NetId = wire1.NetId;
                            new_wire1.FPoint = Ptlist[0];
                            new_wire1.SPoint = wire1.SPoint;

                            List<string> TemporaryRemoveList = new List<string>();
                            // The list MoveStartPointLinks returns is used later as the set of entries to
                            // drop from wire1's children.
                            TemporaryRemoveList = MoveStartPointLinks(wire1, new_wire1);

                            // new_wire2 likewise takes wire2 from Ptlist[1] to wire2's old SPoint.
                            // It is given wire1's net ID, since that net survives the merge.
                            WireControl new_wire2 = new WireControl();
                            new_wire2.ChildrenID = new List<string>();
                            WireIndex += 1;
                            new_wire2.ID = "Wire" + WireIndex;
                            new_wire2.NetId = wire1.NetId;
                            new_wire2.FPoint = Ptlist[1];
                            new_wire2.SPoint = wire2.SPoint;

                            List<string> TemporaryRemoveList2 = new List<string>();
                            // Both MoveStartPointLinks calls happen while wire1 and wire2 still
                            // have their original SPoint values.
                            TemporaryRemoveList2 = MoveStartPointLinks(wire2, new_wire2);
                            

                            // Wires linked from new_wire1 that still name wire1 or wire2 are
                            // repointed to the matching new half. Only new_wire1's list is walked
                            // here.
                            foreach (string str in new_wire1.ChildrenID)
                            {
                                if (str.Contains("Wire"))
                                {
                                    WireControl temp_wire2 = designCanvas.findWireControlByID(str);
                                    if (temp_wire2.ChildrenID.Contains(wire1.ID))
                                    {
                                        temp_wire2.ChildrenID.Remove(wire1.ID);
                                        if (!temp_wire2.ChildrenID.Contains(new_wire1.ID))
                                            temp_wire2.ChildrenID.Add(new_wire1.ID);
                                    }
                                    if(temp_wire2.ChildrenID.Contains(wire2.ID))
                                    {
                                        temp_wire2.ChildrenID.Remove(wire2.ID);
                                        if (!temp_wire2.ChildrenID.Contains(new_wire2.ID))
                                            temp_wire2.ChildrenID.Add(new_wire2.ID);
                                    }
                                }
                            }
                            // Each new half links to the original it came from and to the route
                            // segment. These adds come after the foreach, because adding to
                            // new_wire1.ChildrenID during it would throw.
                            new_wire1.ChildrenID.Add(wire1.ID);
                            new_wire1.ChildrenID.Add(temp_wire.ID);

                            new_wire2.ChildrenID.Add(wire2.ID);
                            new_wire2.ChildrenID.Add(temp_wire.ID);

                            // wire1 shrinks to end at Ptlist[0], drops the links that moved to
                            // new_wire1, and gains the route segment and new_wire1.
                            wire1.SPoint = Ptlist[0];
                            for (int i = 0; i < TemporaryRemoveList.Count; i++)
                            {
                                if (wire1.ChildrenID.Contains(TemporaryRemoveList[i]))
                                {
                                    wire1.ChildrenID.Remove(TemporaryRemoveList[i]);
                                }
                            }
                            if (!wire1.ChildrenID.Contains(temp_wire.ID))
                                wire1.ChildrenID.Add(temp_wire.ID);
                            if (!wire1.ChildrenID.Contains(new_wire1.ID))
                                wire1.ChildrenID.Add(new_wire1.ID);

                            // wire2 is shortened to Ptlist[1] in the same way, using its own list
                            // of moved links.
                            wire2.SPoint = Ptlist[1];
                            for (int i = 0; i < TemporaryRemoveList2.Count; i++)
                            {
                                if (wire2.ChildrenID.Contains(TemporaryRemoveList2[i]))
                                {
                                    wire2.ChildrenID.Remove(TemporaryRemoveList2[i]);
                                }
                            }
                            if (!wire2.ChildrenID.Contains(temp_wire.ID))
                                wire2.ChildrenID.Add(temp_wire.ID);
                            if (!wire2.ChildrenID.Contains(new_wire2.ID))
                                wire2.ChildrenID.Add(new_wire2.ID);

                            // temp_wire touches both split points, so it lists all four halves:
                            // wire1 and new_wire1 at one end, and wire2 and new_wire2 at the
                            // other.
                            if (!temp_wire.ChildrenID.Contains(new_wire1.ID))
                                temp_wire.ChildrenID.Add(new_wire1.ID);
                            if (!temp_wire.ChildrenID.Contains(wire1.ID))
                                temp_wire.ChildrenID.Add(wire1.ID);
                            if (!temp_wire.ChildrenID.Contains(new_wire2.ID))
                                temp_wire.ChildrenID.Add(new_wire2.ID);
                            if (!temp_wire.ChildrenID.Contains(wire2.ID))
                                temp_wire.ChildrenID.Add(wire2.ID);

                            // Both new halves join the surviving net by object and by ID.
                            if (!new_Net.WireSeries.Contains(new_wire1))
                                new_Net.WireSeries.Add(new_wire1);
                            if (!new_Net.WireSeriesID.Contains(new_wire1.ID))
                                new_Net.WireSeriesID.Add(new_wire1.ID);
                            if (!new_Net.WireSeries.Contains(new_wire2))
                                new_Net.WireSeries.Add(new_wire2);
                            if (!new_Net.WireSeriesID.Contains(new_wire2.ID))
                                new_Net.WireSeriesID.Add(new_wire2.ID);

                            // Or_net's wires move into new_Net and take its ID. When both wires
                            // already shared one net, the two references are the same object and
                            // the Contains guards skip every add.
                            for (int i = 0; i < Or_net.WireSeries.Count; i++)
                            {
                                if (!new_Net.WireSeries.Contains(Or_net.WireSeries[i]))
                                    new_Net.WireSeries.Add(Or_net.WireSeries[i]);
                                if (!new_Net.WireSeriesID.Contains(Or_net.WireSeriesID[i]))
                                    new_Net.WireSeriesID.Add(Or_net.WireSeriesID[i]);
                                Or_net.WireSeries[i].NetId = new_Net.ID;
                            }
                            // Here loads and powers are found by ID lookup instead of a canvas
                            // scan, and their NetID is set without a match test.
                            for (int i = 0; i < Or_net.PartIDList.Count; i++)
                            {
                                if (!new_Net.PartIDList.Contains(Or_net.PartIDList[i]))
                                {
                                    new_Net.PartIDList.Add(Or_net.PartIDList[i]);
                                }
                                if (Or_net.PartIDList[i].Contains("Load"))
                                {
                                    Load tempload = designCanvas.findLoadByID(Or_net.PartIDList[i]);
                                    tempload.NetID = new_Net.ID;
                                }
                                if (Or_net.PartIDList[i].Contains("Power"))
                                {
                                    Power temppower = designCanvas.findPowerByID(Or_net.PartIDList[i]);
                                    temppower.NetID = new_Net.ID;
                                }
                                // Multi-terminal parts get new_Net's ID on whichever terminal a
                                // child wire already in new_Net touches exactly.
                                if (Or_net.PartIDList[i].Contains("SingleControl"))
                                {
                                    Single temp_single = designCanvas.findSingleByID(Or_net.PartIDList[i]);
                                    for (int j = 0; j < temp_single.ChildrenID.Count; j++)
                                    {
                                        WireControl child_wire = designCanvas.findWireControlByID(temp_single.ChildrenID[j]);
                                        if (child_wire.NetId == new_Net.ID)
                                        {
                                            if (child_wire.FPoint == temp_single.InputTerminalCoord || child_wire.SPoint == temp_single.InputTerminalCoord)
                                            {
                                                temp_single.InputNetID = new_Net.ID;
                                            }
                                            else if (child_wire.FPoint == temp_single.OutputTerminalCoord || child_wire.SPoint == temp_single.OutputTerminalCoord)
                                            {
                                                temp_single.OutputNetID = new_Net.ID;
                                            }
                                        }
                                    }
                                }
                                if (Or_net.PartIDList[i].Contains("LDO"))
                                {
                                    LDO temp_ldo = designCanvas.findLDOByID(Or_net.PartIDList[i]);
                                    for (int j = 0; j < temp_ldo.ChildrenID.Count; j++)
                                    {
                                        WireControl child_wire = designCanvas.findWireControlByID(temp_ldo.ChildrenID[j]);
                                        if (child_wire.NetId == new_Net.ID)
                                        {
                                            if (child_wire.FPoint == temp_ldo.InputTerminalCoord || child_wire.SPoint == temp_ldo.InputTerminalCoord)
                                            {
                                                temp_ldo.InputNetID = new_Net.ID;
                                            }
                                            else if (child_wire.FPoint == temp_ldo.OutputTerminalCoord || child_wire.SPoint == temp_ldo.OutputTerminalCoord)
                                            {
                                                temp_ldo.OutputNetID = new_Net.ID;
                                            }
                                        }
                                    }
                                }
                                if (Or_net.PartIDList[i].Contains("Resistor"))
                                {
                                    Resistor temp_resistor = designCanvas.findResistorByID(Or_net.PartIDList[i]);
                                    for (int j = 0; j < temp_resistor.ChildrenID.Count; j++)
                                    {
                                        WireControl child_wire = designCanvas.findWireControlByID(temp_resistor.ChildrenID[j]);
                                        if (child_wire.NetId == new_Net.ID)
                                        {
                                            if (child_wire.FPoint == temp_resistor.InputTerminalCoord || child_wire.SPoint == temp_resistor.InputTerminalCoord)
                                            {
                                                temp_resistor.InputNetID = new_Net.ID;
                                            }
                                            else if (child_wire.FPoint == temp_resistor.OutputTerminalCoord || child_wire.SPoint == temp_resistor.OutputTerminalCoord)
                                            {
                                                temp_resistor.OutputNetID = new_Net.ID;
                                            }
                                        }
                                    }
                                }
                                if (Or_net.PartIDList[i].Contains("DualControl"))
                                {
                                    Dual temp_dual = designCanvas.findDualByID(Or_net.PartIDList[i]);
                                    for (int j = 0; j < temp_dual.ChildrenID.Count; j++)
                                    {
                                        WireControl child_wire = designCanvas.findWireControlByID(temp_dual.ChildrenID[j]);
                                        if (child_wire.NetId == new_Net.ID)
                                        {
                                            if (child_wire.FPoint == temp_dual.InputTerminalCoord || child_wire.SPoint == temp_dual.InputTerminalCoord)
                                            {
                                                temp_dual.InputNetID = new_Net.ID;
                                            }
                                            else if (child_wire.FPoint == temp_dual.OutputTerminalCoord1 || child_wire.SPoint == temp_dual.OutputTerminalCoord1)
                                            {
                                                temp_dual.OutputNetID1 = new_Net.ID;
                                            }
                                            else if (child_wire.FPoint == temp_dual.OutputTerminalCoord2 || child_wire.SPoint == temp_dual.OutputTerminalCoord2)
                                            {
                                                temp_dual.OutputNetID2 = new_Net.ID;
                                            }
                                        }
                                    }
                                }
                            }

                            

                            // temp_wire was placed on the canvas earlier, and the Contains guard
                            // keeps it from being added a second time.
                            if(!designCanvas.Children.Contains(temp_wire))
                                designCanvas.Children.Add(temp_wire);
                            if(!designCanvas.Children.Contains(new_wire1))
                                designCanvas.Children.Add(new_wire1);
                            if (!designCanvas.Children.Contains(new_wire2))
                                designCanvas.Children.Add(new_wire2);
                            // Everything is drawn after links and nets are final: the route
                            // segment, both new halves and both shortened originals.
                            temp_wire.DrawWire();
                            new_wire1.DrawWire();
                            new_wire2.DrawWire();
                            wire1.DrawWire();
                            wire2.DrawWire();

                            // When wire2 sat on a separate net, that net is removed from the
                            // canvas after the merge. When both wires shared one net, nothing is
                            // removed.
                            if (Or_net != new_Net)
                                designCanvas.Children.Remove(Or_net);
                        }
                        // For three or more points the route segments are built first, and wire1
                        // and wire2 are split afterwards at the route's first and last points.
                        if(Ptlist.Count>2)
                        {
                            WireControl wire2 = designCanvas.findWireControlByID(ID2);
                            NetConnection Or_net = designCanvas.findNetConnectionByID(wire2.NetId);
                            WireControl wire1 = designCanvas.findWireControlByID(ID1);
                            NetConnection new_Net = designCanvas.findNetConnectionByID(wire1.NetId);
                            // listWire collects every wire this branch touches, so that all of
                            // them can be redrawn together at the end.
                            List<WireControl> listWire = new List<WireControl>();
                            // firstwire and lastwire record the IDs of the route's end segments
                            // for the cross-linking after the loop. With at least three points
                            // they are different segments.
                            string firstwire = "";
                            string lastwire = "";
                            // Example with WireIndex at 10 and four points: the segments become
                            // Wire11 to Wire13, firstwire is "Wire11" and lastwire is "Wire13",
                            // and the halves created after the loop take Wire14 and Wire15.
                            for (int i = 0; i < Ptlist.Count - 1; i++)
                            {
                                WireControl temp_wire = new WireControl();
                                temp_wire.ChildrenID = new List<string>();
                                WireIndex += 1;
                                temp_wire.ID = "Wire" + WireIndex;
                                temp_wire.NetId = new_Net.ID;

                                // The first segment lists wire1 (ID1) and the predicted next
                                // segment ID.
                                if(i==0)
                                {
                                    if (!temp_wire.ChildrenID.Contains(ID1))
                                        temp_wire.ChildrenID.Add(ID1);

                                    if (!temp_wire.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex + 1)))
                                    {
                                        temp_wire.ChildrenID.Add("Wire" + Convert.ToString(WireIndex + 1));
                                    }
                                    firstwire = temp_wire.ID;


                                }
                                // Interior segments link both predicted neighbours. With three
                                // points there is no interior segment.
                                if (i > 0 && i < Ptlist.Count - 2)
                                {
                                    if (!temp_wire.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex - 1)))
                                    {
                                        temp_wire.ChildrenID.Add("Wire" + Convert.ToString(WireIndex - 1));
                                    }

                                    if (!temp_wire.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex + 1)))
                                    {
                                        temp_wire.ChildrenID.Add("Wire" + Convert.ToString(WireIndex + 1));
                                    }
                                }

                                // The last segment links to its predecessor and to wire2, which
                                // gets a back-link and is redrawn.
                                if (i == Ptlist.Count - 2)
                                {
                                    if (!temp_wire.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex - 1)))
                                    {
                                        temp_wire.ChildrenID.Add("Wire" + Convert.ToString(WireIndex - 1));
                                    }
                                    if (!temp_wire.ChildrenID.Contains(ID2))
                                        temp_wire.ChildrenID.Add(ID2);
                                    if (!designCanvas.findWireControlByID(ID2).ChildrenID.Contains(temp_wire.ID))
                                        designCanvas.findWireControlByID(ID2).ChildrenID.Add(temp_wire.ID);
                                    designCanvas.findWireControlByID(ID2).DrawWire();

                                    lastwire = temp_wire.ID;
                                }

                                // Segment i spans Ptlist[i] to Ptlist[i + 1].
                                temp_wire.FPoint = Ptlist[i];
                                temp_wire.SPoint = Ptlist[i + 1];
                                temp_wire.DrawWire();
                                // The null check initializes the lists of the net field, and the
                                // segments are then added to new_Net.
                                if (net.WireSeries == null)
                                {

                                    net.WireSeries = new List<WireControl>();
                                    net.WireSeriesID = new List<string>();
                                    net.PartIDList = new List<string>();
                                }
                                new_Net.WireSeries.Add(temp_wire);
                                new_Net.WireSeriesID.Add(temp_wire.ID);

                                // Setup_1stAnd2ndPart receives the segment index and new_Net once
                                // the segment's endpoints and net membership are set.
                                Setup_1stAnd2ndPart(temp_wire, i, new_Net);

                                designCanvas.Children.Add(temp_wire);
                                if(!listWire.Contains(temp_wire))
                                    listWire.Add(temp_wire);
                            }
                            // new_wire1 takes wire1 from Ptlist[0] to wire1's old SPoint, copied
                            // before wire1 is cut back below.
                            WireControl new_wire1 = new WireControl();
                            new_wire1.ChildrenID = new List<string>();
                            WireIndex += 1;
                            new_wire1.ID = "Wire" + WireIndex;
                            new_wire1.NetId = wire1.NetId;
                            new_wire1.FPoint = Ptlist[0];
                            new_wire1.SPoint = wire1.SPoint;

                            List<string> TemporaryRemoveList = new List<string>();
                            TemporaryRemoveList = MoveStartPointLinks(wire1, new_wire1);
                            if (!listWire.Contains(new_wire1))
                                listWire.Add(new_wire1);
                            WireControl new_wire2 = new WireControl();
                            new_wire2.ChildrenID = new List<string>();
                            WireIndex += 1;
                            new_wire2.ID = "Wire" + WireIndex;
                            new_wire2.NetId = wire1.NetId;
                            // new_wire2 starts at the route's last point, Ptlist[Ptlist.Count -
                            // 1], where the route meets wire2, and runs to wire2's old SPoint.
                            new_wire2.FPoint = Ptlist[Ptlist.Count-1];
                            new_wire2.SPoint = wire2.SPoint;

                            List<string> TemporaryRemoveList2 = new List<string>();
                            TemporaryRemoveList2 = MoveStartPointLinks(wire2, new_wire2);
                            if (!listWire.Contains(new_wire2))
                                listWire.Add(new_wire2);

                            // Process_addWire is called for each original wire with its new half
                            // and its list of moved links, before the repointing passes below.
                            Process_addWire(wire1, new_wire1, TemporaryRemoveList);
                            Process_addWire(wire2, new_wire2, TemporaryRemoveList2);

                            // Wires linked from new_wire1 that still name wire1 are repointed to
                            // new_wire1.
                            foreach (string str in new_wire1.ChildrenID)
                            {
                                if (str.Contains("Wire"))
                                {
                                    WireControl temp_wire2 = designCanvas.findWireControlByID(str);
                                    if (temp_wire2.ChildrenID.Contains(wire1.ID))
                                    {
                                        temp_wire2.ChildrenID.Remove(wire1.ID);
                                        if (!temp_wire2.ChildrenID.Contains(new_wire1.ID))
                                            temp_wire2.ChildrenID.Add(new_wire1.ID);
                                    }
                                }
                            }
                            // In this branch new_wire2's linked wires get their own repointing
                            // pass, from wire2 to new_wire2.
                            foreach (string str in new_wire2.ChildrenID)
                            {
                                if (str.Contains("Wire"))
                                {
                                    WireControl temp_wire2 = designCanvas.findWireControlByID(str);
                                    if (temp_wire2.ChildrenID.Contains(wire2.ID))
                                    {
                                        temp_wire2.ChildrenID.Remove(wire2.ID);
                                        if (!temp_wire2.ChildrenID.Contains(new_wire2.ID))
                                            temp_wire2.ChildrenID.Add(new_wire2.ID);
                                    }
                                }
                            }

                            // new_wire1 joins wire1 and the first segment at Ptlist[0], and
                            // new_wire2 joins wire2 and the last segment at the final point.
                            if (!new_wire1.ChildrenID.Contains(wire1.ID))
                                new_wire1.ChildrenID.Add(wire1.ID);

                            if (!new_wire1.ChildrenID.Contains(firstwire))
                                new_wire1.ChildrenID.Add(firstwire);

                            if (!new_wire2.ChildrenID.Contains(wire2.ID))
                                new_wire2.ChildrenID.Add(wire2.ID);

                            if (!new_wire2.ChildrenID.Contains(lastwire))
                                new_wire2.ChildrenID.Add(lastwire);


                            // Both originals are cut back only now, after every use of their old
                            // SPoint values. They then drop the links that moved to their new
                            // halves.
                            wire1.SPoint = Ptlist[0];
                            wire2.SPoint = Ptlist[Ptlist.Count-1];
                            for (int i = 0; i < TemporaryRemoveList.Count; i++)
                            {
                                if (wire1.ChildrenID.Contains(TemporaryRemoveList[i]))
                                {
                                    wire1.ChildrenID.Remove(TemporaryRemoveList[i]);
                                }
                            }
                            for (int i = 0; i < TemporaryRemoveList2.Count; i++)
                            {
                                if (wire2.ChildrenID.Contains(TemporaryRemoveList2[i]))
                                {
                                    wire2.ChildrenID.Remove(TemporaryRemoveList2[i]);
                                }
                            }
                            // Each original then lists the end segment and the new half that meet
                            // it.
                            if(!wire1.ChildrenID.Contains(firstwire))
                                wire1.ChildrenID.Add(firstwire);
                            if (!wire1.ChildrenID.Contains(new_wire1.ID))
                                wire1.ChildrenID.Add(new_wire1.ID);
                            if (!wire2.ChildrenID.Contains(lastwire))
                                wire2.ChildrenID.Add(lastwire);
                            if (!wire2.ChildrenID.Contains(new_wire2.ID))
                                wire2.ChildrenID.Add(new_wire2.ID);

                            // The first segment also lists both halves of wire1, and the last
                            // segment lists both halves of wire2. Each lookup finds the segment
                            // again by its stored ID.
                            if (!designCanvas.findWireControlByID(firstwire).ChildrenID.Contains(new_wire1.ID))
                                designCanvas.findWireControlByID(firstwire).ChildrenID.Add(new_wire1.ID);
                            if (!designCanvas.findWireControlByID(firstwire).ChildrenID.Contains(wire1.ID))
                                designCanvas.findWireControlByID(firstwire).ChildrenID.Add(wire1.ID);


                            if (!designCanvas.findWireControlByID(lastwire).ChildrenID.Contains(new_wire2.ID))
                                designCanvas.findWireControlByID(lastwire).ChildrenID.Add(new_wire2.ID);
                            if (!designCanvas.findWireControlByID(lastwire).ChildrenID.Contains(wire2.ID))
                                designCanvas.findWireControlByID(lastwire).ChildrenID.Add(wire2.ID);


                            // The new halves join the surviving net by object and by ID.
                            if (!new_Net.WireSeries.Contains(new_wire1))
                                new_Net.WireSeries.Add(new_wire1);
                            if (!new_Net.WireSeriesID.Contains(new_wire1.ID))
                                new_Net.WireSeriesID.Add(new_wire1.ID);
                            if (!new_Net.WireSeries.Contains(new_wire2))
                                new_Net.WireSeries.Add(new_wire2);
                            if (!new_Net.WireSeriesID.Contains(new_wire2.ID))
                                new_Net.WireSeriesID.Add(new_wire2.ID);

                            // Or_net's wires move into new_Net under the same paired-index rule.
                            // If both wires share one net, the copy adds nothing.
                            for (int i = 0; i < Or_net.WireSeries.Count; i++)
                            {
                                if (!new_Net.WireSeries.Contains(Or_net.WireSeries[i]))
                                    new_Net.WireSeries.Add(Or_net.WireSeries[i]);
                                if (!new_Net.WireSeriesID.Contains(Or_net.WireSeriesID[i]))
                                    new_Net.WireSeriesID.Add(Or_net.WireSeriesID[i]);
                                Or_net.WireSeries[i].NetId = new_Net.ID;
                            }
                            // Parts of Or_net join new_Net's part list, and their net fields are
                            // updated by ID lookup or by terminal coordinate matching.
                            for (int i = 0; i < Or_net.PartIDList.Count; i++)
                            {
                                if (!new_Net.PartIDList.Contains(Or_net.PartIDList[i]))
                                {
                                    new_Net.PartIDList.Add(Or_net.PartIDList[i]);
                                }
                                if (Or_net.PartIDList[i].Contains("Load"))
                                {
                                    Load tempload = designCanvas.findLoadByID(Or_net.PartIDList[i]);
                                    tempload.NetID = new_Net.ID;
                                }
                                if (Or_net.PartIDList[i].Contains("Power"))
                                {
                                    Power temppower = designCanvas.findPowerByID(Or_net.PartIDList[i]);
                                    temppower.NetID = new_Net.ID;
                                }
                                if (Or_net.PartIDList[i].Contains("SingleControl"))
                                {
                                    Single temp_single = designCanvas.findSingleByID(Or_net.PartIDList[i]);
                                    for (int j = 0; j < temp_single.ChildrenID.Count; j++)
                                    {
                                        WireControl child_wire = designCanvas.findWireControlByID(temp_single.ChildrenID[j]);
                                        if (child_wire.NetId == new_Net.ID)
                                        {
                                            if (child_wire.FPoint == temp_single.InputTerminalCoord || child_wire.SPoint == temp_single.InputTerminalCoord)
                                            {
                                                temp_single.InputNetID = new_Net.ID;
                                            }
                                            else if (child_wire.FPoint == temp_single.OutputTerminalCoord || child_wire.SPoint == temp_single.OutputTerminalCoord)
                                            {
                                                temp_single.OutputNetID = new_Net.ID;
                                            }
                                        }
                                    }
                                }
                                if (Or_net.PartIDList[i].Contains("LDO"))
                                {
                                    LDO temp_ldo = designCanvas.findLDOByID(Or_net.PartIDList[i]);
                                    for (int j = 0; j < temp_ldo.ChildrenID.Count; j++)
                                    {
                                        WireControl child_wire = designCanvas.findWireControlByID(temp_ldo.ChildrenID[j]);
                                        if (child_wire.NetId == new_Net.ID)
                                        {
                                            if (child_wire.FPoint == temp_ldo.InputTerminalCoord || child_wire.SPoint == temp_ldo.InputTerminalCoord)
                                            {
                                                temp_ldo.InputNetID = new_Net.ID;
                                            }
                                            else if (child_wire.FPoint == temp_ldo.OutputTerminalCoord || child_wire.SPoint == temp_ldo.OutputTerminalCoord)
                                            {
                                                temp_ldo.OutputNetID = new_Net.ID;
                                            }
                                        }
                                    }
                                }
                                if (Or_net.PartIDList[i].Contains("Resistor"))
                                {
                                    Resistor temp_resistor = designCanvas.findResistorByID(Or_net.PartIDList[i]);
                                    for (int j = 0; j < temp_resistor.ChildrenID.Count; j++)
                                    {
                                        WireControl child_wire = designCanvas.findWireControlByID(temp_resistor.ChildrenID[j]);
                                        if (child_wire.NetId == new_Net.ID)
                                        {
                                            if (child_wire.FPoint == temp_resistor.InputTerminalCoord || child_wire.SPoint == temp_resistor.InputTerminalCoord)
                                            {
                                                temp_resistor.InputNetID = new_Net.ID;
                                            }
                                            else if (child_wire.FPoint == temp_resistor.OutputTerminalCoord || child_wire.SPoint == temp_resistor.OutputTerminalCoord)
                                            {
                                                temp_resistor.OutputNetID = new_Net.ID;
                                            }
                                        }
                                    }
                                }
                                if (Or_net.PartIDList[i].Contains("DualControl"))
                                {
                                    Dual temp_dual = designCanvas.findDualByID(Or_net.PartIDList[i]);
                                    for (int j = 0; j < temp_dual.ChildrenID.Count; j++)
                                    {
                                        WireControl child_wire = designCanvas.findWireControlByID(temp_dual.ChildrenID[j]);
                                        if (child_wire.NetId == new_Net.ID)
                                        {
                                            if (child_wire.FPoint == temp_dual.InputTerminalCoord || child_wire.SPoint == temp_dual.InputTerminalCoord)
                                            {
                                                temp_dual.InputNetID = new_Net.ID;
                                            }
                                            else if (child_wire.FPoint == temp_dual.OutputTerminalCoord1 || child_wire.SPoint == temp_dual.OutputTerminalCoord1)
                                            {
                                                temp_dual.OutputNetID1 = new_Net.ID;
                                            }
                                            else if (child_wire.FPoint == temp_dual.OutputTerminalCoord2 || child_wire.SPoint == temp_dual.OutputTerminalCoord2)
                                            {
                                                temp_dual.OutputNetID2 = new_Net.ID;
                                            }
                                        }
                                    }
                                }
                            }



                            // The split halves are placed on the canvas if not already there,
                            // while the route segments were placed inside the loop.
                            if (!designCanvas.Children.Contains(new_wire1))
                                designCanvas.Children.Add(new_wire1);
                            if (!designCanvas.Children.Contains(new_wire2))
                                designCanvas.Children.Add(new_wire2);
                            // With both originals added, the redraw covers every wire this branch
                            // changed. For four points that is three segments, two new halves and
                            // two shortened originals, seven wires in all.
                            if(!listWire.Contains(wire1))
                                listWire.Add(wire1);
                            if (!listWire.Contains(wire2))
                                listWire.Add(wire2);
                            for(int i = 0; i < listWire.Count; i++)
                            {
                                listWire[i].DrawWire();
                            }
                            // A non-wire ID1 is entered once in the net field's part list.
                            if (!ID1.Contains("Wire") && !net.PartIDList.Contains(ID1))
                                net.PartIDList.Add(ID1);

                            // wire2's former net is taken off the canvas when it was a separate
                            // net.
                            if (Or_net != new_Net)
                                designCanvas.Children.Remove(Or_net);
                        }
                    }
                }
            }
        }
        
    }
}
