/*
 * Joins two nets on the design canvas as an undoable command. The constructor works out which
 * terminal of each end part the route touches. Execute lays new wire segments along Ptlist, folds
 * Net1's wires and parts into Net2, and takes Net1 off the canvas. Undo peels those changes back.
 * Parts and wires refer to each other only by string IDs: each wire lists its neighbours and end
 * parts in ChildrenID, and each part lists its wires in ChildrenID and its net in NetID or
 * per-terminal net fields. WireIndex is the shared counter for new wire names; Execute advances it
 * and Undo rewinds it, so Redo, which just runs Execute again, reuses the same names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;

//多で依存しているファイル
//DesignCanvas.cs
//NetConnection.cs

namespace PellaRen
{
    /// <summary>
    /// Implements IDiagramCommand, so the fields below must keep the exact net objects, route and
    /// terminals used by Execute for Undo to reverse it.
    /// </summary>
    class MergeConnections : IDiagramCommand
    {
        // --- Properties ---
        public DesignCanvas designCanvas { get; set; }
        /// <summary>
        /// The net being absorbed: its wires and parts are copied into Net2 and it is removed from
        /// the canvas, but its own lists are only read, never emptied, so Undo can restore it.
        /// </summary>
        public NetConnection Net1 { get; set; }
        /// <summary>
        /// The surviving net; Execute appends the new segments and then Net1's wires to its
        /// WireSeries, and Undo finds its starting point from that order.
        /// </summary>
        public NetConnection Net2 { get; set; }
        /// <summary>
        /// Part at the start of the route, where Ptlist[0] is placed on the first segment.
        /// </summary>
        public string ID1 { get; set; }
        /// <summary>
        /// Part at the end of the route, reached by the last segment.
        /// </summary>
        public string ID2 { get; set; }
        /// <summary>
        /// Route points in drawing order; n points give n - 1 segments, the first starting at the
        /// ID1 end and the last ending at the ID2 end.
        /// </summary>
        public List<Point> Ptlist { get; set; }
        /// <summary>
        /// Counter used to name new wires; each segment increments it before use, so with WireIndex
        /// 5 and three segments the new wires are Wire6, Wire7 and Wire8, and WireIndex ends at 8.
        /// </summary>
        public int WireIndex { get; set; }
        /// <summary>
        /// Terminal of the ID1 part that the route touches: "In", "Out", "Out1" or "Out2", or null
        /// when none of that part's terminal coordinates is in Ptlist.
        /// </summary>
        public string ID1Terminal { get; set; }
        /// <summary>
        /// Same as ID1Terminal for the ID2 part; null leaves every per-terminal link for that end
        /// skipped in Execute.
        /// </summary>
        public string ID2Terminal { get; set; }

        // Constructor:
        public MergeConnections(DesignCanvas canvas, NetConnection net1,
            NetConnection net2, List<Point> ptlist, int wireIndex,string id1,string id2)
        {
            // All arguments are checked before any field is set; wireIndex is an int and needs no
            // check.
            if (canvas == null)
                throw new ArgumentNullException("canvas");

            if (net1 == null)
                throw new ArgumentNullException("net1");

            if (net2 == null)
                throw new ArgumentNullException("net2");

            if (ptlist == null)
                throw new ArgumentNullException("Pointlist");

            if (id1 == null)
                throw new ArgumentNullException("ID1");

            if (id2 == null)
                throw new ArgumentNullException("ID2");

            designCanvas = canvas;
            Net1 = net1;
            Net2 = net2;
            Ptlist = ptlist;
            WireIndex = wireIndex;

            // A terminal counts as touched when its coordinate equals any point in the list, not
            // only an endpoint, and Point equality compares X and Y exactly. The output check runs
            // after the input check, so if both coordinates appear the terminal ends up "Out".
            if (id1.Contains("SingleControl"))
            {
                // The lookup result is used directly, so an id containing this type name must name
                // a part that exists on the canvas.
                Single findS = designCanvas.findSingleByID(id1);
                if (ptlist.Contains(findS.InputTerminalCoord))
                    ID1Terminal = "In";
                if (ptlist.Contains(findS.OutputTerminalCoord))
                    ID1Terminal = "Out";
            }

            if (id2.Contains("SingleControl"))
            {
                Single findS = designCanvas.findSingleByID(id2);
                if (ptlist.Contains(findS.InputTerminalCoord))
                    ID2Terminal = "In";
                if (ptlist.Contains(findS.OutputTerminalCoord))
                    ID2Terminal = "Out";
            }

            // The type blocks are independent ifs, not an else chain, so an id containing several
            // type names is examined by each, and the last matching block sets the terminal.
            if (id1.Contains("Resistor"))
            {
                Resistor findS = designCanvas.findResistorByID(id1);
                if (ptlist.Contains(findS.InputTerminalCoord))
                    ID1Terminal = "In";
                if (ptlist.Contains(findS.OutputTerminalCoord))
                    ID1Terminal = "Out";
            }

            if (id2.Contains("Resistor"))
            {
                Resistor findS = designCanvas.findResistorByID(id2);
                if (ptlist.Contains(findS.InputTerminalCoord))
                    ID2Terminal = "In";
                if (ptlist.Contains(findS.OutputTerminalCoord))
                    ID2Terminal = "Out";
            }

            // LDO, like Resistor, Capacitor and SingleControl, has two terminals, tested In then
            // Out.
            if (id1.Contains("LDO"))
            {
                LDO findS = designCanvas.findLDOByID(id1);
                if (ptlist.Contains(findS.InputTerminalCoord))
                    ID1Terminal = "In";
                if (ptlist.Contains(findS.OutputTerminalCoord))
                    ID1Terminal = "Out";
            }

            if (id2.Contains("LDO"))
            {
                LDO findS = designCanvas.findLDOByID(id2);
                if (ptlist.Contains(findS.InputTerminalCoord))
                    ID2Terminal = "In";
                if (ptlist.Contains(findS.OutputTerminalCoord))
                    ID2Terminal = "Out";
            }

            // A Dual has one input and two outputs; the checks run In, Out1, Out2, so Out2 wins
            // when several of its terminals lie on the route.
            if (id1.Contains("DualControl"))
            {
                Dual findS = designCanvas.findDualByID(id1);
                if (ptlist.Contains(findS.InputTerminalCoord))
                    ID1Terminal = "In";
                if (ptlist.Contains(findS.OutputTerminalCoord1))
                    ID1Terminal = "Out1";
                if (ptlist.Contains(findS.OutputTerminalCoord2))
                    ID1Terminal = "Out2";
            }

            if (id2.Contains("DualControl"))
            {
                Dual findS = designCanvas.findDualByID(id2);
                if (ptlist.Contains(findS.InputTerminalCoord))
                    ID2Terminal = "In";
                if (ptlist.Contains(findS.OutputTerminalCoord1))
                    ID2Terminal = "Out1";
                if (ptlist.Contains(findS.OutputTerminalCoord2))
                    ID2Terminal = "Out2";
            }

            if (id1.Contains("Capacitor"))
            {
                Capacitor findS = designCanvas.findCapacitorByID(id1);
                if (ptlist.Contains(findS.InputTerminalCoord))
                    ID1Terminal = "In";
                if (ptlist.Contains(findS.OutputTerminalCoord))
                    ID1Terminal = "Out";
            }

            if (id2.Contains("Capacitor"))
            {
                Capacitor findS = designCanvas.findCapacitorByID(id2);
                if (ptlist.Contains(findS.InputTerminalCoord))
                    ID2Terminal = "In";
                if (ptlist.Contains(findS.OutputTerminalCoord))
                    ID2Terminal = "Out";
            }

            // ID1 and ID2 are stored only after the terminal scan, which works from the parameters
            // rather than the properties.
            ID1 = id1;
            ID2 = id2;
        }

        // --- IDiagramCommand Methods & Properties ---

        /// <summary>
        /// Merging the WireSeries
        /// </summary>
        public void Execute()
        {
            Load findLoad = new Load();
            Power findPower = new Power();
            // With fewer than two points there is no segment to draw, so Execute changes nothing.
            if (Ptlist.Count < 2)
            {
                return;
            }

            //WireSeriesDraw
            if (Ptlist.Count == 2)
            {

                // Two-point route: a single wire carries both ends, so its ChildrenID holds ID1
                // and ID2 directly and it has no neighbour wires.
                WireControl newWire = new WireControl();
                newWire.ChildrenID = new List<string>();

                // Increment first, then name: with WireIndex 5 this wire is Wire6.
                WireIndex += 1;
                newWire.ID = "Wire" + WireIndex;
                // New wires are stamped with Net2's ID because Net2 is the net that survives the
                // merge.
                newWire.NetId = Net2.ID;


                // The Contains checks leave a single entry when ID1 and ID2 are the same part.
                if (!newWire.ChildrenID.Contains(ID1))
                    newWire.ChildrenID.Add(ID1);
                if (!newWire.ChildrenID.Contains(ID2))
                    newWire.ChildrenID.Add(ID2);
                // The wire's two ends are the two route points, in the same order.
                newWire.FPoint = Ptlist[0];
                newWire.SPoint = Ptlist[1];
                newWire.DrawWire();

                // Only this branch creates Net2's lists when WireSeries is null; all three are
                // created together, so they start empty and aligned.
                if (Net2.WireSeries == null)
                {
                    Net2.WireSeries = new List<WireControl>();
                    Net2.WireSeriesID = new List<string>();
                    Net2.PartIDList = new List<string>();
                }

                // The new wire goes before Net1's wires in Net2.WireSeries, which is the layout
                // Undo counts back from.
                Net2.WireSeries.Add(newWire);
                Net2.WireSeriesID.Add(newWire.ID);

                // WireSeries and WireSeriesID are kept in step, one ID per wire at the same index.
                designCanvas.Children.Add(newWire);

                // Only ID1 is recorded in Net2's part list here; ID2 is not added.
                Net2.PartIDList.Add(ID1);

                // Load, Power and SingleControl are handled here; the other part types go through
                // ConnectTerminal below.
                if (ID1.Contains("Load"))
                {
                    // A Load or Power at the ID1 end takes Net2 as its net; at the ID2 end below
                    // they only gain the wire in ChildrenID.
                    Load findID = designCanvas.findLoadByID(ID1);
                    findID.ChildrenID.Add(newWire.ID);
                    findID.NetID = Net2.ID;
                }

                if (ID1.Contains("Power"))
                {
                    Power findID = designCanvas.findPowerByID(ID1);
                    findID.ChildrenID.Add(newWire.ID);
                    findID.NetID = Net2.ID;
                }

                // SingleControl has separate input and output nets, so ID1Terminal picks which one
                // is set; with a null terminal neither block runs.
                if (ID1.Contains("SingleControl") && ID1Terminal == "In")
                {
                    Single findS = designCanvas.findSingleByID(ID1);
                    findS.ChildrenID.Add(newWire.ID);
                    findS.InputNetID = Net2.ID;
                }

                if (ID1.Contains("SingleControl") && ID1Terminal == "Out")
                {
                    Single findS = designCanvas.findSingleByID(ID1);
                    findS.ChildrenID.Add(newWire.ID);
                    findS.OutputNetID = Net2.ID;
                }

                // ConnectTerminal handles Resistor, LDO, Capacitor and DualControl ids and does
                // nothing for other ids, so it is called for every ID1.
                ConnectTerminal(ID1, ID1Terminal, newWire.ID, Net2.ID);

                // At the ID2 end Load and Power gain the wire but keep their current NetID.
                if (ID2.Contains("Load"))
                {
                    Load findID = designCanvas.findLoadByID(ID2);
                    findID.ChildrenID.Add(newWire.ID);
                }

                if (ID2.Contains("Power"))
                {
                    Power findID = designCanvas.findPowerByID(ID2);
                    findID.ChildrenID.Add(newWire.ID);
                }

                //findingChildren
                if (ID2.Contains("SingleControl") && ID2Terminal == "In")
                {
                    // SingleControl at the ID2 end is linked the same way as at the ID1 end, using
                    // ID2Terminal.
                    Single findS = designCanvas.findSingleByID(ID2);
                    findS.ChildrenID.Add(newWire.ID);
                    findS.InputNetID = Net2.ID;
                }

                if (ID2.Contains("SingleControl") && ID2Terminal == "Out")
                {
                    Single findS = designCanvas.findSingleByID(ID2);
                    findS.ChildrenID.Add(newWire.ID);
                    findS.OutputNetID = Net2.ID;
                }

                // Same routing for the ID2 end; a terminal that does not fit the part type leaves
                // the part untouched.
                ConnectTerminal(ID2, ID2Terminal, newWire.ID, Net2.ID);


                // WireSeries の内部要素
                for (int j = 0; j < Net1.WireSeries.Count; j++)
                {
                    // Net1's wires are appended after the new wire, so Net2.WireSeries ends as
                    // original wires, new wire, Net1's wires. Net1.WireSeries and WireSeriesID are
                    // read by the same index, so they must have equal lengths.
                    Net2.WireSeries.Add(Net1.WireSeries[j]);
                    Net2.WireSeriesID.Add(Net1.WireSeriesID[j]);

                    // Relabelling is the only change made to Net1's wires; the objects stay in
                    // Net1's list and on the canvas.
                    Net1.WireSeries[j].NetId = Net2.ID;

                }

                // Parts merge without duplicates, so an ID1 already added above is not repeated if
                // Net1 also lists it.
                for (int k = 0; k < Net1.PartIDList.Count; k++)
                {
                    if (!Net2.PartIDList.Contains(Net1.PartIDList[k]))
                        Net2.PartIDList.Add(Net1.PartIDList[k]);
                }


                // PartIDList の内部要素
                for (int j = 0; j < Net1.PartIDList.Count; j++)
                {
                    // Net1's parts are found by scanning the canvas children, matching Name by
                    // substring and then ID, and each match takes Net2's ID; this branch updates
                    // only Load, Power and SingleControl parts.
                    if (Net1.PartIDList[j].Contains("Load"))
                    {
                        foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                        {
                            if (child.Name.Contains("LoadControl"))
                            {
                                Load findID = child as Load;
                                // The as-cast expects every child whose Name contains LoadControl
                                // to be a Load; the ID comparison then picks the one listed in
                                // Net1.
                                if (findID.ID == Net1.PartIDList[j])
                                    findID.NetID = Net2.ID;
                            }
                        }
                    }

                    // Name matching is by substring, so any child whose Name contains Power is
                    // cast to Power here.
                    if (Net1.PartIDList[j].Contains("Power"))
                    {
                        foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                        {
                            if (child.Name.Contains("Power"))
                            {
                                Power findID = child as Power;
                                if (findID.ID == Net1.PartIDList[j])
                                    findID.NetID = Net2.ID;
                            }
                        }
                    }

                    if (Net1.PartIDList[j].Contains("SingleControl"))
                    {
                        foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                        {
                            if (child.Name.Contains("SingleControl"))
                            {
                                Single findID = child as Single;
                                if (findID.ID == Net1.PartIDList[j])
                                {
                                    // The input or output net is chosen by ID1Terminal, the
                                    // terminal at the ID1 end, for every matching part in Net1's
                                    // list.
                                    if (ID1Terminal == "In")
                                        findID.InputNetID = Net2.ID;
                                    if (ID1Terminal == "Out")
                                        findID.OutputNetID = Net2.ID;
                                }
                            }
                        }
                    }

                }

                // This branch removes the Net1 element from the canvas, as the multi-segment
                // branch does.
                designCanvas.Children.Remove(Net1);

            }

            else
            {
                // Multi-point route: segment i runs from Ptlist[i] to Ptlist[i + 1], and its
                // ChildrenID links it to its neighbours by predicted name. Example: WireIndex 5
                // and four points give Wire6 {ID1, Wire7}, Wire7 {Wire6, Wire8} and Wire8 {Wire7,
                // ID2}.
                for (int i = 0; i < (Ptlist.Count - 1); i++)
                {
                    WireControl newWire = new WireControl();
                    newWire.ChildrenID = new List<string>();

                    WireIndex += 1;
                    newWire.ID = "Wire" + WireIndex;
                    newWire.NetId = Net2.ID;

                    // The first segment touches the ID1 part and the next wire.
                    if (i == 0)
                    {
                        if (!newWire.ChildrenID.Contains(ID1))
                            newWire.ChildrenID.Add(ID1);
                        // The next segment's name is predicted as WireIndex + 1, which matches
                        // because each pass increments WireIndex by exactly one.
                        if (!newWire.ChildrenID.Contains("Wire" + (Convert.ToString(WireIndex + 1))))
                        {
                            newWire.ChildrenID.Add("Wire" + (Convert.ToString(WireIndex + 1)));
                        }
                    }
                    // Middle segments link to both neighbours. A three-point route has no middle
                    // case, since i = 1 already equals Ptlist.Count - 2.
                    if (i > 0 && i < (Ptlist.Count - 2))
                    {
                        if (!newWire.ChildrenID.Contains("Wire" + (Convert.ToString(WireIndex - 1))))
                        {
                            newWire.ChildrenID.Add("Wire" + (Convert.ToString(WireIndex - 1)));
                        }
                        if (!newWire.ChildrenID.Contains("Wire" + (Convert.ToString(WireIndex + 1))))
                        {
                            newWire.ChildrenID.Add("Wire" + (Convert.ToString(WireIndex + 1)));
                        }
                    }
                    // The last segment links back to the previous wire and to the ID2 part.
                    if (i == (Ptlist.Count - 2))
                    {
                        if (!newWire.ChildrenID.Contains("Wire" + (Convert.ToString(WireIndex - 1))))
                        {
                            newWire.ChildrenID.Add("Wire" + (Convert.ToString(WireIndex - 1)));
                        }
                        if (!newWire.ChildrenID.Contains(ID2))
                            newWire.ChildrenID.Add(ID2);
                    }

                    // Consecutive segments share a point, so the drawn route is continuous.
                    newWire.FPoint = Ptlist[i];
                    newWire.SPoint = Ptlist[i + 1];
                    newWire.DrawWire();

                    // This branch appends to Net2's lists without creating them, so
                    // Net2.WireSeries, WireSeriesID and PartIDList must already exist.
                    Net2.WireSeries.Add(newWire);
                    Net2.WireSeriesID.Add(newWire.ID);

                    designCanvas.Children.Add(newWire);

                    // Checked on each pass so that ID1 enters the part list once for the whole
                    // route.
                    if (!Net2.PartIDList.Contains(ID1))
                        Net2.PartIDList.Add(ID1);


                    // Load and Power link only to a wire whose ChildrenID names them, which for
                    // ID1 is the first segment; the other ID1 types below take every segment.
                    if (ID1.Contains("Load"))
                    {
                        Load findID = designCanvas.findLoadByID(ID1);
                        // findID.ID equals ID1, so this holds only for segment 0, whose ChildrenID
                        // contains ID1.
                        if (newWire.ChildrenID.Contains(findID.ID))
                        {
                            findID.ChildrenID.Add(newWire.ID);
                            findID.NetID = Net2.ID;
                        }
                    }

                    if (ID1.Contains("Power"))
                    {
                        Power findID = designCanvas.findPowerByID(ID1);
                        if (newWire.ChildrenID.Contains(findID.ID))
                        {
                            findID.ChildrenID.Add(newWire.ID);
                            findID.NetID = Net2.ID;
                        }
                    }

                    // SingleControl, LDO, DualControl and Capacitor at the ID1 end gain each new
                    // segment in ChildrenID and have the net set on the terminal named by
                    // ID1Terminal; repeating the assignment on each pass leaves the same value.
                    if (ID1.Contains("SingleControl") && ID1Terminal == "In")
                    {
                        Single findS = designCanvas.findSingleByID(ID1);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.InputNetID = Net2.ID;
                    }

                    if (ID1.Contains("SingleControl") && ID1Terminal == "Out")
                    {
                        Single findS = designCanvas.findSingleByID(ID1);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.OutputNetID = Net2.ID;
                    }

                    if (ID1.Contains("LDO") && ID1Terminal == "In")
                    {
                        LDO findS = designCanvas.findLDOByID(ID1);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.InputNetID = Net2.ID;
                    }

                    if (ID1.Contains("LDO") && ID1Terminal == "Out")
                    {
                        LDO findS = designCanvas.findLDOByID(ID1);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.OutputNetID = Net2.ID;
                    }

                    //DualControl
                    if (ID1.Contains("DualControl") && ID1Terminal == "In")
                    {
                        // The Dual input block is a separate if from the output chain, but
                        // ID1Terminal holds one value, so at most one of the three runs.
                        Dual findS = designCanvas.findDualByID(ID1);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.InputNetID = Net2.ID;
                    }

                    if (ID1.Contains("DualControl") && ID1Terminal == "Out1")
                    {
                        Dual findS = designCanvas.findDualByID(ID1);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.OutputNetID1 = Net2.ID;
                    }
                    else if (ID1.Contains("DualControl") && ID1Terminal == "Out2")
                    {
                        Dual findS = designCanvas.findDualByID(ID1);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.OutputNetID2 = Net2.ID;
                    }

                    //Capacitor
                    if (ID1.Contains("Capacitor") && ID1Terminal == "In")
                    {
                        Capacitor findS = designCanvas.findCapacitorByID(ID1);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.InputNetID = Net2.ID;
                    }

                    else if (ID1.Contains("Capacitor") && ID1Terminal == "Out")
                    {
                        Capacitor findS = designCanvas.findCapacitorByID(ID1);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.OutputNetID = Net2.ID;
                    }

                    // ConnectTerminal is limited to Resistor ids here because LDO, Capacitor and
                    // DualControl were linked inline above; calling it for them as well would add
                    // each wire to those parts twice.
                    if (ID1.Contains("Resistor"))
                        ConnectTerminal(ID1, ID1Terminal, newWire.ID, Net2.ID);

                    // At the ID2 end Load and Power link only to the last segment, the one whose
                    // ChildrenID holds ID2, and their NetID is left as it was.
                    if (ID2.Contains("Load"))
                    {
                        Load findID = designCanvas.findLoadByID(ID2);
                        if (newWire.ChildrenID.Contains(findID.ID))
                        {
                            findID.ChildrenID.Add(newWire.ID);
                        }
                    }

                    if (ID2.Contains("Power"))
                    {
                        Power findID = designCanvas.findPowerByID(ID2);
                        if (newWire.ChildrenID.Contains(findID.ID))
                        {
                            findID.ChildrenID.Add(newWire.ID);
                        }
                    }

                    // Every part type at the ID2 end gets Net2's ID.
                    if (ID2.Contains("SingleControl") && ID2Terminal == "In")
                    {
                        // From here the ID2 end mirrors the ID1 end, keyed on ID2Terminal, so
                        // every new segment is added to these parts' ChildrenID.
                        Single findS = designCanvas.findSingleByID(ID2);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.InputNetID = Net2.ID;
                    }

                    if (ID2.Contains("SingleControl") && ID2Terminal == "Out")
                    {
                        Single findS = designCanvas.findSingleByID(ID2);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.OutputNetID = Net2.ID;
                    }

                    if (ID2.Contains("LDO") && ID2Terminal == "In")
                    {
                        LDO findS = designCanvas.findLDOByID(ID2);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.InputNetID = Net2.ID;
                    }

                    if (ID2.Contains("LDO") && ID2Terminal == "Out")
                    {
                        LDO findS = designCanvas.findLDOByID(ID2);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.OutputNetID = Net2.ID;
                    }

                    //DualControl
                    if (ID2.Contains("DualControl") && ID2Terminal == "In")
                    {
                        Dual findS = designCanvas.findDualByID(ID2);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.InputNetID = Net2.ID;
                    }

                    else if (ID2.Contains("DualControl") && ID2Terminal == "Out1")
                    {
                        Dual findS = designCanvas.findDualByID(ID2);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.OutputNetID1 = Net2.ID;
                    }
                    else if (ID2.Contains("DualControl") && ID2Terminal == "Out2")
                    {
                        Dual findS = designCanvas.findDualByID(ID2);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.OutputNetID2 = Net2.ID;
                    }

                    //Capacitor
                    if (ID2.Contains("Capacitor") && ID2Terminal == "In")
                    {
                        Capacitor findS = designCanvas.findCapacitorByID(ID2);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.InputNetID = Net2.ID;
                    }

                    else if (ID2.Contains("Capacitor") && ID2Terminal == "Out")
                    {
                        Capacitor findS = designCanvas.findCapacitorByID(ID2);
                        findS.ChildrenID.Add(newWire.ID);
                        findS.OutputNetID = Net2.ID;
                    }

                    // Same Resistor-only guard as for ID1, for the same reason.
                    if (ID2.Contains("Resistor"))
                        ConnectTerminal(ID2, ID2Terminal, newWire.ID, Net2.ID);
                }


                //WireControl
                for (int j = 0; j < Net1.WireSeries.Count; j++)
                {
                    // As in the two-point branch, Net1's wires follow the new segments in Net2 and
                    // take Net2's ID, while Net1 keeps its own references.
                    Net2.WireSeries.Add(Net1.WireSeries[j]);
                    Net2.WireSeriesID.Add(Net1.WireSeriesID[j]);
                    Net1.WireSeries[j].NetId = Net2.ID;

                }

                // Duplicate part IDs are skipped, so a part already in Net2 keeps one entry.
                for (int k = 0; k < Net1.PartIDList.Count; k++)
                {
                    if (!Net2.PartIDList.Contains(Net1.PartIDList[k]))
                        Net2.PartIDList.Add(Net1.PartIDList[k]);

                }


                //PartID in PartIDList
                for (int j = 0; j < Net1.PartIDList.Count; j++)
                {
                    // This branch also updates LDO, Resistor, DualControl and Capacitor parts from
                    // Net1, each by a canvas scan matching Name and then ID.
                    if (Net1.PartIDList[j].Contains("Load"))
                    {
                        foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                        {
                            if (child.Name.Contains("LoadControl"))
                            {
                                Load findID = child as Load;
                                if (findID.ID == Net1.PartIDList[j])
                                    findID.NetID = Net2.ID;
                            }
                        }
                    }

                    if (Net1.PartIDList[j].Contains("Power"))
                    {
                        foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                        {
                            if (child.Name.Contains("Power"))
                            {
                                Power findID = child as Power;
                                if (findID.ID == Net1.PartIDList[j])
                                    findID.NetID = Net2.ID;
                            }
                        }
                    }

                    if (Net1.PartIDList[j].Contains("SingleControl"))
                    {
                        foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                        {
                            if (child.Name.Contains("SingleControl"))
                            {
                                Single findID = child as Single;
                                if (findID.ID == Net1.PartIDList[j])
                                {
                                    // The terminal used for each Net1 part is ID1Terminal, not a
                                    // terminal found on that part.
                                    if (ID1Terminal == "In")
                                        findID.InputNetID = Net2.ID;
                                    if (ID1Terminal == "Out")
                                        findID.OutputNetID = Net2.ID;
                                }
                            }
                        }
                    }

                    if (Net1.PartIDList[j].Contains("LDO"))
                    {
                        foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                        {
                            if (child.Name.Contains("LDO"))
                            {
                                LDO findID = child as LDO;
                                if (findID.ID == Net1.PartIDList[j])
                                {
                                    if (ID1Terminal == "In")
                                        findID.InputNetID = Net2.ID;
                                    if (ID1Terminal == "Out")
                                        findID.OutputNetID = Net2.ID;
                                }
                            }
                        }
                    }

                    if (Net1.PartIDList[j].Contains("Resistor"))
                    {
                        foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                        {
                            if (child.Name.Contains("Resistor"))
                            {
                                Resistor findID = child as Resistor;
                                if (findID.ID == Net1.PartIDList[j])
                                {
                                    if (ID1Terminal == "In")
                                        findID.InputNetID = Net2.ID;
                                    if (ID1Terminal == "Out")
                                        findID.OutputNetID = Net2.ID;
                                }
                            }
                        }
                    }

                    // A Dual gets one of its three net fields set, chosen by ID1Terminal through
                    // an else-if chain.
                    if (Net1.PartIDList[j].Contains("DualControl"))
                    {
                        foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                        {
                            if (child.Name.Contains("DualControl"))
                            {
                                Dual findID = child as Dual;
                                if (findID.ID == Net1.PartIDList[j])
                                {
                                    if (ID1Terminal == "In")
                                        findID.InputNetID = Net2.ID;
                                    else if (ID1Terminal == "Out1")
                                        findID.OutputNetID1 = Net2.ID;
                                    else if (ID1Terminal == "Out2")
                                        findID.OutputNetID2 = Net2.ID;
                                }
                            }
                        }
                    }

                    if (Net1.PartIDList[j].Contains("Capacitor"))
                    {
                        foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                        {
                            if (child.Name.Contains("Capacitor"))
                            {
                                Capacitor findID = child as Capacitor;
                                if (findID.ID == Net1.PartIDList[j])
                                {
                                    if (ID1Terminal == "In")
                                        findID.InputNetID = Net2.ID;
                                    if (ID1Terminal == "Out")
                                        findID.OutputNetID = Net2.ID;
                                }
                            }
                        }
                    }

                }
                // Removing Net1 only detaches that element from the canvas; its wires stay on the
                // canvas, now under Net2's ID.
                designCanvas.Children.Remove(Net1);

            }

        }

        /// <summary>
        /// Undoing the WireSeries
        /// </summary>
        public void Undo()
        {
            //Mergedして追加されたWireControlを探索して削除
            int start = Net2.WireSeries.Count - Net1.WireSeries.Count - (Ptlist.Count - 1);
            //取り除き
            for (int k = start; k < Net2.WireSeries.Count; k++)
            {
                //ChildrenIDの書き換え(削除)
                foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                {
                    // ID2's children lists are cleaned here. ID1's children are cleaned after
                    // this scan.
                    if (ID2.Contains("Load"))
                    {
                        // Net2.WireSeries is laid out as original wires, new segments, then Net1's
                        // wires, so the first new wire is at start = Count - Net1 wires -
                        // (Ptlist.Count - 1). Example: 3 original wires, 4 points (3 segments) and
                        // 2 Net1 wires give Count 8 and start 3. This scan removes the current
                        // wire's ID from the ChildrenID of the child whose ID equals ID2, picked
                        // by the first type name found in ID2.
                        if (child.Name.Contains("LoadControl"))
                        {
                            Load findID = child as Load;
                            if (findID.ID == ID2 && findID.ChildrenID.Contains(Net2.WireSeries[k].ID))
                            {
                                findID.ChildrenID.Remove(Net2.WireSeries[k].ID);
                            }
                        }
                    }
                    else if (ID2.Contains("Power"))
                    {
                        // Substring Name matching, as in Execute, so the ID comparison is what
                        // selects the ID2 part.
                        if (child.Name.Contains("Power"))
                        {
                            Power findID = child as Power;
                            if (findID.ID == ID2 && findID.ChildrenID.Contains(Net2.WireSeries[k].ID))
                            {
                                findID.ChildrenID.Remove(Net2.WireSeries[k].ID);
                            }
                        }
                    }
                    else if (ID2.Contains("SingleControl"))
                    {
                        if (child.Name.Contains("SingleControl"))
                        {
                            Single findID = child as Single;
                            if (findID.ID == ID2 && findID.ChildrenID.Contains(Net2.WireSeries[k].ID))
                            {
                                findID.ChildrenID.Remove(Net2.WireSeries[k].ID);
                            }
                        }
                    }
                    else if (ID2.Contains("Resistor"))
                    {
                        if (child.Name.Contains("Resistor"))
                        {
                            Resistor findID = child as Resistor;
                            if (findID.ID == ID2 && findID.ChildrenID.Contains(Net2.WireSeries[k].ID))
                            {
                                findID.ChildrenID.Remove(Net2.WireSeries[k].ID);
                            }
                        }
                    }
                    else if (ID2.Contains("LDO"))
                    {
                        if (child.Name.Contains("LDO"))
                        {
                            LDO findID = child as LDO;
                            if (findID.ID == ID2 && findID.ChildrenID.Contains(Net2.WireSeries[k].ID))
                            {
                                findID.ChildrenID.Remove(Net2.WireSeries[k].ID);
                            }
                        }
                    }
                    else if (ID2.Contains("Capacitor"))
                    {
                        if (child.Name.Contains("Capacitor"))
                        {
                            Capacitor findID = child as Capacitor;
                            if (findID.ID == ID2 && findID.ChildrenID.Contains(Net2.WireSeries[k].ID))
                            {
                                findID.ChildrenID.Remove(Net2.WireSeries[k].ID);
                            }
                        }
                    }
                    else if (ID2.Contains("DualControl"))
                    {
                        // DualControl is tested last in this chain, so an ID2 containing an
                        // earlier type name never reaches it.
                        if (child.Name.Contains("DualControl"))
                        {
                            Dual findID = child as Dual;
                            if (findID.ID == ID2 && findID.ChildrenID.Contains(Net2.WireSeries[k].ID))
                            {
                                findID.ChildrenID.Remove(Net2.WireSeries[k].ID);
                            }
                        }
                    }

                }
                // ID1 is cleaned through its find method; List.Remove simply returns false when
                // the wire is absent, so segments that never joined ID1, such as middle segments
                // for a Load, need no check.
                RemoveChildWire(ID1, Net2.WireSeries[k].ID);

                // This truncates Net2's wire lists back to start on the pass for the last new
                // wire. After that, Count is no greater than start, so the loop ends.
                while (k == start + Ptlist.Count - 2 && Net2.WireSeries.Count > start)
                {
                    // This runs on the pass for the last new wire, k = start + Ptlist.Count - 2 (3
                    // + 4 - 2 = 5 in the example). It removes index start until Count equals
                    // start, taking the new segments and Net1's wires off the canvas and out of
                    // Net2's lists. Net1's wires are put back on the canvas below.
                    designCanvas.Children.Remove(Net2.WireSeries[start]);
                    Net2.WireSeries.Remove(Net2.WireSeries[start]);
                    Net2.WireSeriesID.Remove(Net2.WireSeriesID[start]);
                }

                //Undoing Children
                for (int j = 0; j < Net1.PartIDList.Count; j++)
                {
                    // Runs on every pass of the outer loop, but once an id is removed the Contains
                    // check fails, so with no duplicate entries the work happens on the first
                    // pass. Any id listed by Net1 is taken out of Net2's part list.
                    if (Net2.PartIDList.Contains(Net1.PartIDList[j]))
                    {
                        Net2.PartIDList.Remove(Net1.PartIDList[j]);

                        // Load and Power have a single NetID, which returns to Net1's ID.
                        if (Net1.PartIDList[j].Contains("Load"))
                        {
                            foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                            {
                                if (child.Name.Contains("LoadControl"))
                                {
                                    Load findID = child as Load;
                                    if (findID.ID == Net1.PartIDList[j])
                                        findID.NetID = Net1.ID;
                                }
                            }
                        }
                        else if (Net1.PartIDList[j].Contains("Power"))
                        {
                            foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                            {
                                if (child.Name.Contains("Power"))
                                {
                                    Power findID = child as Power;
                                    if (findID.ID == Net1.PartIDList[j])
                                        findID.NetID = Net1.ID;
                                }
                            }
                        }
                        else if (Net1.PartIDList[j].Contains("SingleControl"))
                        {
                            foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                            {
                                if (child.Name.Contains("SingleControl"))
                                {
                                    Single findID = child as Single;
                                    if (findID.ID == Net1.PartIDList[j])
                                    {
                                        // For two-terminal parts only one field is restored: Input
                                        // is tried first, and Output only when Input does not hold
                                        // Net2's ID.
                                        if (findID.InputNetID == Net2.ID)
                                            findID.InputNetID = Net1.ID;
                                        else if (findID.OutputNetID == Net2.ID)
                                            findID.OutputNetID = Net1.ID;
                                    }
                                }
                            }
                        }
                        else if (Net1.PartIDList[j].Contains("Resistor"))
                        {
                            // Resistor, LDO and Capacitor follow the same Input-first rule as
                            // SingleControl.
                            foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                            {
                                if (child.Name.Contains("Resistor"))
                                {
                                    Resistor findID = child as Resistor;
                                    if (findID.ID == Net1.PartIDList[j])
                                    {
                                        if (findID.InputNetID == Net2.ID)
                                            findID.InputNetID = Net1.ID;
                                        else if (findID.OutputNetID == Net2.ID)
                                            findID.OutputNetID = Net1.ID;
                                    }
                                }
                            }
                        }
                        else if (Net1.PartIDList[j].Contains("LDO"))
                        {
                            foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                            {
                                if (child.Name.Contains("LDO"))
                                {
                                    LDO findID = child as LDO;
                                    if (findID.ID == Net1.PartIDList[j])
                                    {
                                        if (findID.InputNetID == Net2.ID)
                                            findID.InputNetID = Net1.ID;
                                        else if (findID.OutputNetID == Net2.ID)
                                            findID.OutputNetID = Net1.ID;
                                    }
                                }
                            }
                        }
                        else if (Net1.PartIDList[j].Contains("Capacitor"))
                        {
                            foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                            {
                                if (child.Name.Contains("Capacitor"))
                                {
                                    Capacitor findID = child as Capacitor;
                                    if (findID.ID == Net1.PartIDList[j])
                                    {
                                        if (findID.InputNetID == Net2.ID)
                                            findID.InputNetID = Net1.ID;
                                        else if (findID.OutputNetID == Net2.ID)
                                            findID.OutputNetID = Net1.ID;
                                    }
                                }
                            }
                        }
                        else if (Net1.PartIDList[j].Contains("DualControl"))
                        {
                            foreach (System.Windows.FrameworkElement child in designCanvas.Children)
                            {
                                if (child.Name.Contains("DualControl"))
                                {
                                    Dual findID = child as Dual;
                                    if (findID.ID == Net1.PartIDList[j])
                                    {
                                        // A Dual checks all three fields independently, so every
                                        // field holding Net2's ID returns to Net1.
                                        if (findID.InputNetID == Net2.ID)
                                            findID.InputNetID = Net1.ID;
                                        if (findID.OutputNetID1 == Net2.ID)
                                            findID.OutputNetID1 = Net1.ID;
                                        if (findID.OutputNetID2 == Net2.ID)
                                            findID.OutputNetID2 = Net1.ID;
                                    }
                                }
                            }
                        }
                    }

                }

            }

            // This restores Net1, which both merge paths remove from the canvas.
            designCanvas.Children.Add(Net1);

            //Net1のWireSeriesの追加
            for (int j = 0; j < Net1.WireSeries.Count; j++)
            {
                // Net1.WireSeries still holds the wires Execute copied, since Execute never
                // emptied it; they are re-added after the truncation above took them off the
                // canvas.
                designCanvas.Children.Add(Net1.WireSeries[j]);
                // Relabelling back to Net1 reverses the NetId change Execute made to these same
                // objects.
                Net1.WireSeries[j].NetId = Net1.ID;
            }

            // Rewinds the name counter by the number of segments, so Redo names them the same: 8
            // becomes 5 for a four-point route, and Execute then yields Wire6 to Wire8 again.
            WireIndex -= (Ptlist.Count - 1);
        }

        /// <summary>
        /// Re-runs Execute with the stored fields; the terminals found by the constructor are
        /// reused, not recomputed from the canvas.
        /// </summary>
        public void Redo()
        {
            Execute();
        }

        /// <summary>
        /// Links a wire to a Resistor, LDO, Capacitor or DualControl part: the wire ID joins the
        /// part's ChildrenID and netID goes to the field for the given terminal. The checks are
        /// separate ifs, so an id containing several type names is linked once per match, and a
        /// terminal that does not fit the type, or null, does nothing.
        /// </summary>
        private void ConnectTerminal(string partID, string terminal, string wireID, string netID)
        {
            // The condition admits only "In" or "Out", so the else branch below always means
            // "Out".
            if (partID.Contains("Resistor") && (terminal == "In" || terminal == "Out"))
            {
                Resistor findS = designCanvas.findResistorByID(partID);
                findS.ChildrenID.Add(wireID);
                if (terminal == "In")
                    findS.InputNetID = netID;
                else
                    findS.OutputNetID = netID;
            }
            if (partID.Contains("LDO") && (terminal == "In" || terminal == "Out"))
            {
                LDO findS = designCanvas.findLDOByID(partID);
                findS.ChildrenID.Add(wireID);
                if (terminal == "In")
                    findS.InputNetID = netID;
                else
                    findS.OutputNetID = netID;
            }
            if (partID.Contains("Capacitor") && (terminal == "In" || terminal == "Out"))
            {
                Capacitor findS = designCanvas.findCapacitorByID(partID);
                findS.ChildrenID.Add(wireID);
                if (terminal == "In")
                    findS.InputNetID = netID;
                else
                    findS.OutputNetID = netID;
            }
            // For a Dual, "In" and "Out1" are tested and "Out2" is the fallback once the condition
            // has limited the values.
            if (partID.Contains("DualControl") && (terminal == "In" || terminal == "Out1" || terminal == "Out2"))
            {
                Dual findS = designCanvas.findDualByID(partID);
                findS.ChildrenID.Add(wireID);
                if (terminal == "In")
                    findS.InputNetID = netID;
                else if (terminal == "Out1")
                    findS.OutputNetID1 = netID;
                else
                    findS.OutputNetID2 = netID;
            }
        }

        /// <summary>
        /// Takes a wire ID out of one part's ChildrenID. The else-if order means only the first
        /// type name found in partID is used, and an id naming none of the types is ignored.
        /// </summary>
        private void RemoveChildWire(string partID, string wireID)
        {
            // The find result is used directly, so a matching id must name a part present on the
            // canvas.
            if (partID.Contains("Load"))
                designCanvas.findLoadByID(partID).ChildrenID.Remove(wireID);
            else if (partID.Contains("Power"))
                designCanvas.findPowerByID(partID).ChildrenID.Remove(wireID);
            else if (partID.Contains("SingleControl"))
                designCanvas.findSingleByID(partID).ChildrenID.Remove(wireID);
            else if (partID.Contains("Resistor"))
                designCanvas.findResistorByID(partID).ChildrenID.Remove(wireID);
            else if (partID.Contains("LDO"))
                designCanvas.findLDOByID(partID).ChildrenID.Remove(wireID);
            else if (partID.Contains("Capacitor"))
                designCanvas.findCapacitorByID(partID).ChildrenID.Remove(wireID);
            else if (partID.Contains("DualControl"))
                designCanvas.findDualByID(partID).ChildrenID.Remove(wireID);
        }

        /// <summary>
        /// Label for the command, built from both net IDs: Net1.ID "N3" and Net2.ID "N1" give
        /// "Merge N3 To N1".
        /// </summary>
        public string Title
        {
            get { return "Merge " + Net1.ID + " To " + Net2.ID; }
            // Assignments are discarded; the title always reflects the current net IDs.
            set { }
        }

        public int Grouping
        {
            // Always 0, and the setter ignores its value.
            get { return 0; }
            set { }
        }
    }
}
