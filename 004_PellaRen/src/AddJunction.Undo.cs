/*
 * Reverses an added junction by restoring the wire graph on designCanvas. Undo reads the
 * connection mode and runs one of three paths: a part joined to a wire, a part that already had a
 * net joined to a wire, or a wire joined to a wire. Wires and parts are found by string ID through
 * designCanvas lookups and linked through their ChildrenID lists. Each path re-points those lists,
 * folds a split wire back into one wire by moving its start point, and removes the segments the
 * junction created from the canvas and from NetConnection.WireSeries and WireSeriesID. Ptlist, the
 * point list of the drawn path, decides which wires are matched at its ends and how far WireIndex
 * steps back. Undo also changes the command's own MODE, ID1, ID2, terminal and Ptlist fields, and
 * those changes remain after it returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Collections.Generic;
using System.Printing;

namespace PellaRen
{
    partial class AddJunction : IDiagramCommand
    {
        /// <summary>
        /// Does nothing unless net is set. MODE is chosen once, and the three mode blocks are
        /// separate if statements rather than an else-if chain. That lets the Wire_To_IsoPart
        /// rewrite below fall straight into the IsoPart_To_Wire block in the same call. Whatever
        /// mode runs, the last step puts net back on designCanvas if it is missing.
        /// </summary>
        public void Undo()
        {
            //Undo Adding Junction
            //Cases: 1. Isolated Part to Wire 2. Non-Isolated Part to Wire 3. Wire to Wire
            
            if (net != null)
            {
                // FindConnectionMode is handed an empty string and its result replaces it. The
                // only values the blocks below act on are "Wire_To_IsoPart", "IsoPart_To_Wire",
                // "NonIsoPart_To_Wire" and "Wire_To_Wire". Any other result skips every block and
                // only re-adds net.
                string mode = "";
                mode = FindConnectionMode(mode);
                // The mode is stored in the MODE field, so it stays set on the command after Undo
                // returns. The block below may overwrite it with "IsoPart_To_Wire".
                MODE = mode;

                //switch ID1 and ID2 
                if(MODE == "Wire_To_IsoPart")
                {
                    // In the IsoPart_To_Wire block, ID1 is looked up as the part and ID2 as the
                    // wire. A path recorded from wire to part therefore has its IDs swapped here,
                    // so that block sees the part as ID1.
                    string temp = ID1;
                    ID1 = ID2;
                    ID2 = temp;

                    // The terminal names are swapped along with the IDs. ID1Terminal must describe
                    // the terminal of the element named by ID1, because the part searches below
                    // compare it with "In", "Out", "Out1" and "Out2".
                    temp = ID1Terminal;
                    ID1Terminal = ID2Terminal;
                    ID2Terminal = temp;

                    //reverse Ptlist
                    List<Point> pl = new List<Point>();
                    // The point list is reversed so its order matches the swapped IDs. For
                    // example, [A, B, C] becomes [C, B, A], so Ptlist[0] is now at the end that
                    // ID1 names. The reversed list replaces the field itself.
                    for (int i = Ptlist.Count - 1; i >= 0; i--)
                    {
                        pl.Add(Ptlist[i]);
                    }
                    Ptlist = pl;
                    // Changing MODE here makes the next if block handle this case in the same
                    // call. The swapped IDs, terminals and reversed Ptlist stay on the command
                    // afterwards.
                    MODE = "IsoPart_To_Wire";
                }

                // Undoes a join from a part that had no net to an existing wire. The part's net ID
                // field for the joined terminal is cleared to null, the wire wc1 is restored, and
                // the extra segments are removed from net. The two-point path is handled inline
                // here; longer paths are handed to UndoWiring_IsoPart_To_Wire.
                if (MODE == "IsoPart_To_Wire")
                {
                    //Declare Nodes
                    Load ld = new Load();
                    // Every node variable starts as a freshly constructed object. The ref
                    // arguments below and later member reads therefore always have an instance.
                    // When no search replaces wc2 or wc3, the code goes on working with these
                    // unattached objects.
                    Power pw = new Power();
                    Single si = new Single();
                    LDO ldo = new LDO();
                    Resistor rst = new Resistor();
                    Dual dl = new Dual();
                    Capacitor cap = new Capacitor();
                    WireControl wc1 = new WireControl();
                    WireControl wc2 = new WireControl();
                    WireControl wc3 = new WireControl();
                    // wl is never filled in this block. It is passed empty to
                    // UndoWiring_IsoPart_To_Wire in every call made here.
                    List<WireControl> wl = new List<WireControl>();
                    

                    //Declare Direct Adjacent boolean
                    bool directCon = DirectConPartDrag_IsoPart_To_Wire(ref ld, ref pw, ref si, ref ldo, ref rst, ref dl, ref cap, ref wc3);

                    // wc1 is the wire named by ID2. In the two-point case it is the wire that
                    // survives and takes over wc2's start point.
                    wc1 = designCanvas.findWireControlByID(ID2);

                    //Direct Adjacency Conditions
                    if(Ptlist.Count == 2)
                    {
                        // This branch runs for a single-segment path when
                        // DirectConPartDrag_IsoPart_To_Wire returned false. That method also
                        // received the part variables and wc3 by ref. The scan below walks every
                        // canvas child until it finds the part whose ID equals ID1. It then sets
                        // wc3 to the part's wire and wc2 to the wire beyond it, and unhooks the
                        // part.
                        if(!directCon)
                        {
                            //Find IsoPart node
                            foreach (FrameworkElement fe in designCanvas.Children)
                            {
                                //Find Isolated Nodes
                                if (fe.Name.Contains("Power"))
                                {
                                    // The element's Name substring decides which cast is used, so
                                    // any child whose Name contains "Power" must actually be a
                                    // Power or the cast throws. The ID comparison then picks only
                                    // the part named by ID1.
                                    if (((Power)fe).ID == ID1)
                                    {
                                        pw = fe as Power;
                                        pw.NetID = null;
                                        // Power and Load keep their wire at ChildrenID[0], so the
                                        // part must have at least one child. NetID has already
                                        // been cleared, and the wc2 search that follows does not
                                        // depend on it.
                                        wc3 = designCanvas.findWireControlByID(pw.ChildrenID[0]);
                                        // The loop has no break, so wc2 ends up as the last wire
                                        // child of wc3 whose ID does not contain wc1's ID.
                                        // Contains is a substring test on the ID string. If no
                                        // child passes, wc2 keeps its fresh instance.
                                        for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                            if (wc3.ChildrenID[j].Contains("Wire") && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                        // This removes the first entry, which is the ID wc3 was
                                        // taken from. The part no longer lists wc3.
                                        pw.ChildrenID.Remove(pw.ChildrenID[0]);
                                        // Leaves the canvas scan once the matching part has been
                                        // unhooked, so later children are not tested.
                                        break;
                                    }
                                }
                                if (fe.Name.Contains("LoadControl"))
                                {
                                    if (((Load)fe).ID == ID1)
                                    {
                                        // Same steps as the Power case, applied to a Load: clear
                                        // NetID, take wc3 from ChildrenID[0], choose wc2 from
                                        // wc3's other wire children, and drop wc3 from the part.
                                        ld = fe as Load;
                                        ld.NetID = null;
                                        wc3 = designCanvas.findWireControlByID(ld.ChildrenID[0]);
                                        for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                            if (wc3.ChildrenID[j].Contains("Wire") && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                        ld.ChildrenID.Remove(ld.ChildrenID[0]);
                                        break;
                                    }
                                }
                                if (fe.Name.Contains("SingleControl"))
                                {
                                    if (((Single)fe).ID == ID1)
                                    {
                                        si = fe as Single;
                                        // For a two-terminal part, the terminal's net ID selects
                                        // the wire. wc3 is the first wire child whose NetId equals
                                        // InputNetID, and the break stops at that first match.
                                        if (ID1Terminal == "In")
                                        {
                                            for (int j = 0; j < si.ChildrenID.Count; j++)
                                                if (si.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(si.ChildrenID[j]).NetId == si.InputNetID)
                                                {
                                                    wc3 = designCanvas.findWireControlByID(si.ChildrenID[j]);
                                                    break;
                                                }

                                            // wc2 is the last wire child of wc3 that is on the
                                            // same input net and is not wc1. InputNetID is still
                                            // set at this point, and the comparison depends on it.
                                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == si.InputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                {
                                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                                }
                                            // The terminal's net ID is cleared only after both
                                            // searches. Clearing it earlier would turn every NetId
                                            // comparison above into a test against null.
                                            si.InputNetID = null;
                                        }
                                        // The same pair of searches, run against OutputNetID for
                                        // the output terminal. If ID1Terminal is neither "In" nor
                                        // "Out", wc3 keeps its fresh instance and that object's ID
                                        // is what gets removed below.
                                        if (ID1Terminal == "Out")
                                        {
                                            for (int j = 0; j < si.ChildrenID.Count; j++)
                                                if (si.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(si.ChildrenID[j]).NetId == si.OutputNetID)
                                                {
                                                    wc3 = designCanvas.findWireControlByID(si.ChildrenID[j]);
                                                    break;
                                                }

                                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == si.OutputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                {
                                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                                }
                                            si.OutputNetID = null;
                                        }
                                        // The part stops listing wc3. Unlike Power and Load, the
                                        // entry is removed by wc3's ID rather than by position.
                                        si.ChildrenID.Remove(wc3.ID);
                                        break;
                                    }
                                }
                                // LDO follows the Single pattern. The terminal picks which net ID
                                // selects wc3, wc2 is the last matching neighbor of wc3 other than
                                // wc1, and the net ID is cleared after the searches.
                                if (fe.Name.Contains("LDO"))
                                {
                                    if (((LDO)fe).ID == ID1)
                                    {
                                        ldo = fe as LDO;
                                        if (ID1Terminal == "In")
                                        {
                                            for (int j = 0; j < ldo.ChildrenID.Count; j++)
                                                if (ldo.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(ldo.ChildrenID[j]).NetId == ldo.InputNetID)
                                                {
                                                    wc3 = designCanvas.findWireControlByID(ldo.ChildrenID[j]);
                                                    break;
                                                }

                                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == ldo.InputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                {
                                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                                }
                                            ldo.InputNetID = null;
                                        }
                                        if (ID1Terminal == "Out")
                                        {
                                            for (int j = 0; j < ldo.ChildrenID.Count; j++)
                                                if (ldo.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(ldo.ChildrenID[j]).NetId == ldo.OutputNetID)
                                                {
                                                    wc3 = designCanvas.findWireControlByID(ldo.ChildrenID[j]);
                                                    break;
                                                }

                                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == ldo.OutputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                {
                                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                                }
                                            ldo.OutputNetID = null;
                                        }
                                        ldo.ChildrenID.Remove(wc3.ID);
                                        break;
                                    }
                                }
                                // Resistor uses the same In/Out search and clear sequence as
                                // Single and LDO.
                                if (fe.Name.Contains("Resistor"))
                                {
                                    if (((Resistor)fe).ID == ID1)
                                    {
                                        rst = fe as Resistor;
                                        if (ID1Terminal == "In")
                                        {
                                            for (int j = 0; j < rst.ChildrenID.Count; j++)
                                                if (rst.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(rst.ChildrenID[j]).NetId == rst.InputNetID)
                                                {
                                                    wc3 = designCanvas.findWireControlByID(rst.ChildrenID[j]);
                                                    break;
                                                }

                                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == rst.InputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                {
                                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                                }
                                            rst.InputNetID = null;
                                        }
                                        if (ID1Terminal == "Out")
                                        {
                                            for (int j = 0; j < rst.ChildrenID.Count; j++)
                                                if (rst.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(rst.ChildrenID[j]).NetId == rst.OutputNetID)
                                                {
                                                    wc3 = designCanvas.findWireControlByID(rst.ChildrenID[j]);
                                                    break;
                                                }

                                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == rst.OutputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                {
                                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                                }
                                            rst.OutputNetID = null;
                                        }
                                        rst.ChildrenID.Remove(wc3.ID);
                                        break;
                                    }
                                }
                                // A Dual has three terminals: In, Out1 and Out2. The input side
                                // works like the two-terminal parts. The two outputs add a
                                // coordinate test, covered below.
                                if (fe.Name.Contains("DualControl"))
                                {
                                    if (((Dual)fe).ID == ID1)
                                    {                                        
                                        dl = fe as Dual;
                                        if (ID1Terminal == "In")
                                        {
                                            for (int j = 0; j < dl.ChildrenID.Count; j++)
                                                if (dl.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(dl.ChildrenID[j]).NetId == dl.InputNetID)
                                                {
                                                    wc3 = designCanvas.findWireControlByID(dl.ChildrenID[j]);
                                                    break;
                                                }

                                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == dl.InputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                {
                                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                                }
                                            dl.InputNetID = null;
                                        }
                                        // For Out1, a matching net alone does not pick the wire.
                                        // The candidate must also not be ID2, and its SPoint or
                                        // FPoint must equal OutputTerminalCoord1 exactly. Only a
                                        // wire drawn to that terminal becomes wc3.
                                        if (ID1Terminal == "Out1")
                                        {
                                            for (int j = 0; j < dl.ChildrenID.Count; j++)
                                                if (dl.ChildrenID[j].Contains("Wire") && dl.ChildrenID[j] != ID2 && designCanvas.findWireControlByID(dl.ChildrenID[j]).NetId == dl.OutputNetID1)
                                                {
                                                    WireControl temp = designCanvas.findWireControlByID(dl.ChildrenID[j]);
                                                    //WireControl is attached to Output Terminal Coord
                                                    if (temp.SPoint == dl.OutputTerminalCoord1 || temp.FPoint == dl.OutputTerminalCoord1)
                                                    {
                                                        wc3 = temp;
                                                        break;
                                                    }
                                                }

                                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == dl.OutputNetID1 && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                {
                                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                                }
                                            dl.OutputNetID1 = null;
                                        }
                                        // For Out2, the wire must touch OutputTerminalCoord2. In
                                        // this branch the ID that is excluded is ID1 rather than
                                        // ID2.
                                        if (ID1Terminal == "Out2")
                                        {
                                            for (int j = 0; j < dl.ChildrenID.Count; j++)
                                                if (dl.ChildrenID[j].Contains("Wire") && dl.ChildrenID[j] != ID1 && designCanvas.findWireControlByID(dl.ChildrenID[j]).NetId == dl.OutputNetID2)
                                                {
                                                    WireControl temp = designCanvas.findWireControlByID(dl.ChildrenID[j]);
                                                    //WireControl is attached to Output Terminal Coord
                                                    if (temp.SPoint == dl.OutputTerminalCoord2 || temp.FPoint == dl.OutputTerminalCoord2)
                                                    {
                                                        wc3 = temp;
                                                        break;
                                                    }
                                                }

                                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == dl.OutputNetID2 && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                {
                                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                                }
                                            dl.OutputNetID2 = null;
                                        }
                                        // As with the other multi-terminal parts, the Dual stops
                                        // listing the wc3 it found.
                                        dl.ChildrenID.Remove(wc3.ID);
                                        break;
                                    }
                                }
                                // Capacitor repeats the In/Out pattern of Single. After the
                                // searches, the matching terminal's net ID is cleared.
                                if (fe.Name.Contains("Capacitor"))
                                {
                                    if (((Capacitor)fe).ID == ID1)
                                    {
                                        cap = fe as Capacitor;
                                        if (ID1Terminal == "In")
                                        {
                                            for (int j = 0; j < cap.ChildrenID.Count; j++)
                                                if (cap.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(cap.ChildrenID[j]).NetId == cap.InputNetID)
                                                {
                                                    wc3 = designCanvas.findWireControlByID(cap.ChildrenID[j]);
                                                    break;
                                                }

                                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == cap.InputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                {
                                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                                }
                                            cap.InputNetID = null;
                                        }
                                        if (ID1Terminal == "Out")
                                        {
                                            for (int j = 0; j < cap.ChildrenID.Count; j++)
                                                if (cap.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(cap.ChildrenID[j]).NetId == cap.OutputNetID)
                                                {
                                                    wc3 = designCanvas.findWireControlByID(cap.ChildrenID[j]);
                                                    break;
                                                }

                                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == cap.OutputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                                {
                                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                                }
                                            cap.OutputNetID = null;
                                        }
                                        cap.ChildrenID.Remove(wc3.ID);
                                        break;
                                    }
                                }
                            }
                            
                            //swap wc2 and wc1
                            //wc2 to wc1
                            wc1.SPoint = wc2.SPoint;
                            // With wc1 now starting at wc2's old start point, wc1 takes over wc2's
                            // place. Every neighbor of wc2 other than wc1 and wc3 that still lists
                            // wc2 gets wc2's ID replaced by wc1's. For example, a wire W that
                            // lists wc2 ends up listing wc1 instead.
                            for (int i = 0; i < wc2.ChildrenID.Count; i++)
                            {
                                // Both exclusions are substring tests, so any child ID that
                                // contains wc1's or wc3's ID is skipped. Neither wire needs to
                                // point at wc1 through this loop.
                                if (!wc2.ChildrenID[i].Contains(wc1.ID) && !wc2.ChildrenID[i].Contains(wc3.ID))
                                {
                                    // The neighbor is changed only when its list really contains
                                    // wc2. That way Remove followed by Add swaps one ID for the
                                    // other and does not add wc1 to an unrelated list.
                                    if (wc2.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(wc2.ChildrenID[i]).ChildrenID.Contains(wc2.ID))
                                    {
                                        designCanvas.findWireControlByID(wc2.ChildrenID[i]).ChildrenID.Remove(wc2.ID);
                                        designCanvas.findWireControlByID(wc2.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    // Parts get the same swap. The ID substring ("Power", "Load",
                                    // "SingleControl", "LDO", "Resistor", "DualControl",
                                    // "Capacitor") decides which typed lookup is used. These
                                    // checks are independent ifs, so an ID matching several
                                    // keywords runs each matching lookup.
                                    if (wc2.ChildrenID[i].Contains("Power") && designCanvas.findPowerByID(wc2.ChildrenID[i]).ChildrenID.Contains(wc2.ID))
                                    {
                                        designCanvas.findPowerByID(wc2.ChildrenID[i]).ChildrenID.Remove(wc2.ID);
                                        designCanvas.findPowerByID(wc2.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    if (wc2.ChildrenID[i].Contains("Load") && designCanvas.findLoadByID(wc2.ChildrenID[i]).ChildrenID.Contains(wc2.ID))
                                    {
                                        designCanvas.findLoadByID(wc2.ChildrenID[i]).ChildrenID.Remove(wc2.ID);
                                        designCanvas.findLoadByID(wc2.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    if (wc2.ChildrenID[i].Contains("SingleControl") && designCanvas.findSingleByID(wc2.ChildrenID[i]).ChildrenID.Contains(wc2.ID))
                                    {
                                        designCanvas.findSingleByID(wc2.ChildrenID[i]).ChildrenID.Remove(wc2.ID);
                                        designCanvas.findSingleByID(wc2.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    if (wc2.ChildrenID[i].Contains("LDO") && designCanvas.findLDOByID(wc2.ChildrenID[i]).ChildrenID.Contains(wc2.ID))
                                    {
                                        designCanvas.findLDOByID(wc2.ChildrenID[i]).ChildrenID.Remove(wc2.ID);
                                        designCanvas.findLDOByID(wc2.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    if (wc2.ChildrenID[i].Contains("Resistor") && designCanvas.findResistorByID(wc2.ChildrenID[i]).ChildrenID.Contains(wc2.ID))
                                    {
                                        designCanvas.findResistorByID(wc2.ChildrenID[i]).ChildrenID.Remove(wc2.ID);
                                        designCanvas.findResistorByID(wc2.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    if (wc2.ChildrenID[i].Contains("DualControl") && designCanvas.findDualByID(wc2.ChildrenID[i]).ChildrenID.Contains(wc2.ID))
                                    {
                                        designCanvas.findDualByID(wc2.ChildrenID[i]).ChildrenID.Remove(wc2.ID);
                                        designCanvas.findDualByID(wc2.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    if (wc2.ChildrenID[i].Contains("Capacitor") && designCanvas.findCapacitorByID(wc2.ChildrenID[i]).ChildrenID.Contains(wc2.ID))
                                    {
                                        designCanvas.findCapacitorByID(wc2.ChildrenID[i]).ChildrenID.Remove(wc2.ID);
                                        designCanvas.findCapacitorByID(wc2.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                }
                            }

                            // wc2 and wc3 are about to leave the canvas, so wc1 drops any links to
                            // them.
                            if (wc1.ChildrenID.Contains(wc2.ID))
                                wc1.ChildrenID.Remove(wc2.ID);

                            if (wc1.ChildrenID.Contains(wc3.ID))
                                wc1.ChildrenID.Remove(wc3.ID);

                            // wc2's remaining neighbors are copied into wc1. The Contains check
                            // prevents duplicates. If wc2 lists wc1, wc3, a wire W and a part P,
                            // then wc1 gains W and P unless it already lists them.
                            foreach (string s in wc2.ChildrenID)
                            {
                                if(!s.Contains(wc1.ID) && !s.Contains(wc3.ID))
                                    if (!wc1.ChildrenID.Contains(s))
                                        wc1.ChildrenID.Add(s);
                            }
                                                                   
                            // wc1 is redrawn after its start point and links change, so the shape
                            // on screen matches the restored span.
                            wc1.DrawWire();                            
                            // The two segments the junction introduced leave the visual tree.
                            designCanvas.Children.Remove(wc2);
                            designCanvas.Children.Remove(wc3);

                            // Each removed wire is taken out of both WireSeriesID and WireSeries.
                            // The two lists are read in parallel elsewhere, so they have to lose
                            // the same entries.
                            if (net.WireSeriesID.Contains(wc3.ID))
                                    net.WireSeriesID.Remove(wc3.ID);
                            if(net.WireSeries.Contains(wc3))
                                net.WireSeries.Remove(wc3);

                            if (net.WireSeriesID.Contains(wc2.ID))
                                net.WireSeriesID.Remove(wc2.ID);
                            if (net.WireSeries.Contains(wc2))
                                net.WireSeries.Remove(wc2);
                        }
                        else if (directCon)
                        {
                            // Direct-connection case. The part is fetched by ID1 through the typed
                            // lookup rather than a canvas scan. wc3 is the part's first child.
                            // Before handing off, the part forgets its net and wc3.
                            if (ID1.Contains("Power"))
                            {
                                pw = designCanvas.findPowerByID(ID1);
                                pw.NetID = null;

                                wc3 = designCanvas.findWireControlByID(pw.ChildrenID[0]);
                                pw.ChildrenID.Remove(wc3.ID);

                                // wc2 was never assigned on this path, so it is still the freshly
                                // constructed wire, and wl is empty. The count passed is 3, not
                                // Ptlist.Count.
                                UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, 3);
                            }
                            if (ID1.Contains("Load"))
                            {
                                ld = designCanvas.findLoadByID(ID1);
                                ld.NetID = null;

                                wc3 = designCanvas.findWireControlByID(ld.ChildrenID[0]);
                                ld.ChildrenID.Remove(wc3.ID);

                                UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, 3);
                            }
                            if (ID1.Contains("SingleControl"))
                            {
                                si = designCanvas.findSingleByID(ID1);
                                if(ID1Terminal == "In")
                                {
                                    // Every child ID is looked up as a wire, with no "Wire"
                                    // filter, and the loop has no break. Once a match clears
                                    // InputNetID, later children are compared against null. A
                                    // later wire replaces wc3 only if its own NetId is null.
                                    for (int i = 0; i < si.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(si.ChildrenID[i]).NetId == si.InputNetID)
                                        {
                                            wc3 = designCanvas.findWireControlByID(si.ChildrenID[i]);
                                            si.InputNetID = null;
                                        }
                                }
                                else if(ID1Terminal == "Out")
                                {
                                    for (int i = 0; i < si.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(si.ChildrenID[i]).NetId == si.OutputNetID)
                                        {
                                            wc3 = designCanvas.findWireControlByID(si.ChildrenID[i]);
                                            si.OutputNetID = null;
                                        }
                                }
                                // The Single drops the wire found for its terminal before the
                                // helper undoes the wiring.
                                si.ChildrenID.Remove(wc3.ID);
                                UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, 3);
                            }

                            // LDO direct case: the same terminal-driven lookup, net clear and
                            // helper call as the Single case.
                            if (ID1.Contains("LDO"))
                            {
                                ldo = designCanvas.findLDOByID(ID1);
                                if (ID1Terminal == "In")
                                {
                                    for (int i = 0; i < ldo.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(ldo.ChildrenID[i]).NetId == ldo.InputNetID)
                                        {
                                            wc3 = designCanvas.findWireControlByID(ldo.ChildrenID[i]);
                                            ldo.InputNetID = null;
                                        }
                                }
                                else if (ID1Terminal == "Out")
                                {
                                    for (int i = 0; i < ldo.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(ldo.ChildrenID[i]).NetId == ldo.OutputNetID)
                                        {
                                            wc3 = designCanvas.findWireControlByID(ldo.ChildrenID[i]);
                                            ldo.OutputNetID = null;
                                        }
                                }
                                ldo.ChildrenID.Remove(wc3.ID);
                                UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, 3);
                            }

                            // Resistor direct case: the same terminal-driven lookup, net clear and
                            // helper call.
                            if (ID1.Contains("Resistor"))
                            {
                                rst = designCanvas.findResistorByID(ID1);
                                if (ID1Terminal == "In")
                                {
                                    for (int i = 0; i < rst.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(rst.ChildrenID[i]).NetId == rst.InputNetID)
                                        {
                                            wc3 = designCanvas.findWireControlByID(rst.ChildrenID[i]);
                                            rst.InputNetID = null;
                                        }
                                }
                                else if (ID1Terminal == "Out")
                                {
                                    for (int i = 0; i < rst.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(rst.ChildrenID[i]).NetId == rst.OutputNetID)
                                        {
                                            wc3 = designCanvas.findWireControlByID(rst.ChildrenID[i]);
                                            rst.OutputNetID = null;
                                        }
                                }
                                rst.ChildrenID.Remove(wc3.ID);
                                UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, 3);
                            }

                            // Capacitor direct case: the same terminal-driven lookup, net clear
                            // and helper call.
                            if (ID1.Contains("Capacitor"))
                            {
                                cap = designCanvas.findCapacitorByID(ID1);
                                if (ID1Terminal == "In")
                                {
                                    for (int i = 0; i < cap.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(cap.ChildrenID[i]).NetId == cap.InputNetID)
                                        {
                                            wc3 = designCanvas.findWireControlByID(cap.ChildrenID[i]);
                                            cap.InputNetID = null;
                                        }
                                }
                                else if (ID1Terminal == "Out")
                                {
                                    for (int i = 0; i < cap.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(cap.ChildrenID[i]).NetId == cap.OutputNetID)
                                        {
                                            wc3 = designCanvas.findWireControlByID(cap.ChildrenID[i]);
                                            cap.OutputNetID = null;
                                        }
                                }
                                cap.ChildrenID.Remove(wc3.ID);
                                UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, 3);
                            }

                            // Here the Dual's Out1 and Out2 wires are matched by net ID only.
                            // Unlike the non-direct search, there is no terminal-coordinate test.
                            if (ID1.Contains("DualControl"))
                            {
                                dl = designCanvas.findDualByID(ID1);
                                if (ID1Terminal == "In")
                                {
                                    for (int i = 0; i < dl.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(dl.ChildrenID[i]).NetId == dl.InputNetID)
                                        {
                                            wc3 = designCanvas.findWireControlByID(dl.ChildrenID[i]);
                                            dl.InputNetID = null;
                                        }
                                }
                                else if (ID1Terminal == "Out1")
                                {
                                    for (int i = 0; i < dl.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(dl.ChildrenID[i]).NetId == dl.OutputNetID1)
                                        {
                                            wc3 = designCanvas.findWireControlByID(dl.ChildrenID[i]);
                                            dl.OutputNetID1 = null;
                                        }
                                }
                                else if (ID1Terminal == "Out2")
                                {
                                    for (int i = 0; i < dl.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(dl.ChildrenID[i]).NetId == dl.OutputNetID2)
                                        {
                                            wc3 = designCanvas.findWireControlByID(dl.ChildrenID[i]);
                                            dl.OutputNetID2 = null;
                                        }
                                }
                                dl.ChildrenID.Remove(wc3.ID);
                                UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, 3);
                            }
                        }
                        // No Change needed for Wire IDs if directly connected    
                    }
                    
                    //Undo Algorithm for wire cutting:
                    /*  1. Find the wc who's coords are the same with the two lastpoints of ptlist
                     *  2. From the 2underlying wireseries of the source node, getting that that are attached to the pt1 of ptlist
                     *  3. Iteratively push the children wireseries of the last added wc (index alw last in list) until the index of wc == ptlist count - 1
                     *  4. Selectively "hop" from each indexes like in the process of getting source node wires as node is plotted with wire only
                     *  5. Add the last wireseries  to wirelist series
                    */
                    if (Ptlist.Count > 2)
                    {
                        // Path with more than two points. For the part named by ID1, wc3 is the
                        // part's wire on the joined net and wc2 is a neighbor of wc3 on that net
                        // other than wc1. Removing the remaining segments is left to
                        // UndoWiring_IsoPart_To_Wire, which receives Ptlist.Count; for example, a
                        // four-point path passes 4.
                        if(ID1.Contains("Power"))
                        {
                            pw = designCanvas.findPowerByID(ID1);
                            // Only wire children are tested, and the break keeps the first whose
                            // NetId equals the part's NetID. If none matches, wc3 stays the fresh
                            // instance.
                            for (int i = 0; i < pw.ChildrenID.Count; i++)
                                    if (pw.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(pw.ChildrenID[i]).NetId == pw.NetID)                                                                            
                                    {
                                        wc3 = designCanvas.findWireControlByID(pw.ChildrenID[i]);
                                        break;
                                    }
                            // The last qualifying neighbor of wc3 wins. It must share the part's
                            // net and must not contain wc1's ID.
                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == pw.NetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                {
                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                }
                            // NetID is cleared only after both searches have used it. After this,
                            // the power part belongs to no net.
                            pw.NetID = null;
                            pw.ChildrenID.Remove(wc3.ID);

                            // wl is still empty here. The helper gets wc1, the wires found above
                            // and the full point count.
                            UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, Ptlist.Count);
                        }

                        if (ID1.Contains("Load"))
                        {
                            ld = designCanvas.findLoadByID(ID1);
                            // Load repeats the Power sequence: find wc3 by NetID, choose wc2
                            // beside it, clear NetID, drop wc3, then call the helper.
                            for (int i = 0; i < ld.ChildrenID.Count; i++)
                                if (ld.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(ld.ChildrenID[i]).NetId == ld.NetID)
                                {
                                    wc3 = designCanvas.findWireControlByID(ld.ChildrenID[i]);
                                    break;
                                }
                            for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == ld.NetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                {
                                    wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                }
                            ld.NetID = null;
                            ld.ChildrenID.Remove(wc3.ID);

                            UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, Ptlist.Count);
                        }

                        if (ID1.Contains("SingleControl"))
                        {
                            si = designCanvas.findSingleByID(ID1);
                            // "In" and "Out" are tested by separate ifs. A terminal name runs at
                            // most one of them, and any other name leaves wc3 and wc2 as their
                            // fresh instances.
                            if (ID1Terminal == "In")
                            {
                                for (int i = 0; i < si.ChildrenID.Count; i++)
                                    if (si.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(si.ChildrenID[i]).NetId == si.InputNetID)
                                    {
                                        wc3 = designCanvas.findWireControlByID(si.ChildrenID[i]);
                                        break;
                                    }
                                for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                    if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == si.InputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                    {
                                        wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                    }
                                si.InputNetID = null;
                            }
                            if (ID1Terminal == "Out")
                            {
                                for (int i = 0; i < si.ChildrenID.Count; i++)
                                    if (si.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(si.ChildrenID[i]).NetId == si.OutputNetID)
                                    {
                                        wc3 = designCanvas.findWireControlByID(si.ChildrenID[i]);
                                        break;
                                    }
                                for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                    if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == si.OutputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                    {
                                        wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                    }
                                si.OutputNetID = null;
                            }
                            // wc3's ID is removed from the Single whichever terminal was used,
                            // before the helper runs.
                            si.ChildrenID.Remove(wc3.ID);
                            UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, Ptlist.Count);
                        }

                        // LDO repeats the Single sequence for the multi-point path.
                        if (ID1.Contains("LDO"))
                        {
                            ldo = designCanvas.findLDOByID(ID1);
                            if (ID1Terminal == "In")
                            {
                                for (int i = 0; i < ldo.ChildrenID.Count; i++)
                                    if (ldo.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(ldo.ChildrenID[i]).NetId == ldo.InputNetID)
                                    {
                                        wc3 = designCanvas.findWireControlByID(ldo.ChildrenID[i]);
                                        break;
                                    }
                                for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                    if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == ldo.InputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                    {
                                        wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                    }
                                ldo.InputNetID = null;
                            }
                            if (ID1Terminal == "Out")
                            {
                                for (int i = 0; i < ldo.ChildrenID.Count; i++)
                                    if (ldo.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(ldo.ChildrenID[i]).NetId == ldo.OutputNetID)
                                    {
                                        wc3 = designCanvas.findWireControlByID(ldo.ChildrenID[i]);
                                        break;
                                    }
                                for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                    if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == ldo.OutputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                    {
                                        wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                    }
                                ldo.OutputNetID = null;
                            }
                            ldo.ChildrenID.Remove(wc3.ID);
                            UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, Ptlist.Count);
                        }

                        // Resistor repeats the Single sequence for the multi-point path.
                        if (ID1.Contains("Resistor"))
                        {
                            rst = designCanvas.findResistorByID(ID1);
                            if (ID1Terminal == "In")
                            {
                                for (int i = 0; i < rst.ChildrenID.Count; i++)
                                    if (rst.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(rst.ChildrenID[i]).NetId == rst.InputNetID)
                                    {
                                        wc3 = designCanvas.findWireControlByID(rst.ChildrenID[i]);
                                        break;
                                    }
                                for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                    if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == rst.InputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                    {
                                        wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                    }
                                rst.InputNetID = null;
                            }
                            if (ID1Terminal == "Out")
                            {
                                for (int i = 0; i < rst.ChildrenID.Count; i++)
                                    if (rst.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(rst.ChildrenID[i]).NetId == rst.OutputNetID)
                                    {
                                        wc3 = designCanvas.findWireControlByID(rst.ChildrenID[i]);
                                        break;
                                    }
                                for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                    if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == rst.OutputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                    {
                                        wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                    }
                                rst.OutputNetID = null;
                            }
                            rst.ChildrenID.Remove(wc3.ID);
                            UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, Ptlist.Count);
                        }

                        // Dual, multi-point path. The input works like the other parts. The
                        // outputs again require the wire to touch the matching
                        // OutputTerminalCoord.
                        if (ID1.Contains("DualControl"))
                        {
                            dl = designCanvas.findDualByID(ID1);
                            if (ID1Terminal == "In")
                            {
                                for (int i = 0; i < dl.ChildrenID.Count; i++)
                                    if (dl.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(dl.ChildrenID[i]).NetId == dl.InputNetID)
                                    {
                                        wc3 = designCanvas.findWireControlByID(dl.ChildrenID[i]);
                                        break;
                                    }
                                for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                    if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == dl.InputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                    {
                                        wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                    }
                                dl.InputNetID = null;
                            }
                            if (ID1Terminal == "Out1")
                            {
                                // wc3 for Out1 must be a wire child other than ID2, on
                                // OutputNetID1, with an endpoint exactly at OutputTerminalCoord1.
                                // The break keeps the first such wire.
                                for (int i = 0; i < dl.ChildrenID.Count; i++)
                                    if (dl.ChildrenID[i].Contains("Wire") && dl.ChildrenID[i] != ID2 && designCanvas.findWireControlByID(dl.ChildrenID[i]).NetId == dl.OutputNetID1)
                                    {
                                        WireControl temp = designCanvas.findWireControlByID(dl.ChildrenID[i]);
                                        //WireControl is attached to Output Terminal Coord
                                        if (temp.SPoint == dl.OutputTerminalCoord1 || temp.FPoint == dl.OutputTerminalCoord1)
                                        {
                                            wc3 = temp;
                                            break;
                                        }
                                    }
                                for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                    if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == dl.OutputNetID1 && !wc3.ChildrenID[j].Contains(wc1.ID))
                                    {
                                        wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                    }
                                dl.OutputNetID1 = null;
                            }
                            if (ID1Terminal == "Out2")
                            {
                                // For Out2 the wire must touch OutputTerminalCoord2. The ID
                                // excluded here is ID1.
                                for (int i = 0; i < dl.ChildrenID.Count; i++)
                                    if (dl.ChildrenID[i].Contains("Wire") && dl.ChildrenID[i] != ID1 && designCanvas.findWireControlByID(dl.ChildrenID[i]).NetId == dl.OutputNetID2)
                                    {
                                        WireControl temp = designCanvas.findWireControlByID(dl.ChildrenID[i]);
                                        //WireControl is attached to Output Terminal Coord
                                        if (temp.SPoint == dl.OutputTerminalCoord2 || temp.FPoint == dl.OutputTerminalCoord2)
                                        {
                                            wc3 = temp;
                                            break;
                                        }
                                    }
                                for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                    if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == dl.OutputNetID2 && !wc3.ChildrenID[j].Contains(wc1.ID))
                                    {
                                        wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                    }
                                dl.OutputNetID2 = null;
                            }
                            dl.ChildrenID.Remove(wc3.ID);
                            UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, Ptlist.Count);
                        }

                        // Capacitor repeats the Single sequence for the multi-point path.
                        if (ID1.Contains("Capacitor"))
                        {
                            cap = designCanvas.findCapacitorByID(ID1);
                            if (ID1Terminal == "In")
                            {
                                for (int i = 0; i < cap.ChildrenID.Count; i++)
                                    if (cap.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(cap.ChildrenID[i]).NetId == cap.InputNetID)
                                    {
                                        wc3 = designCanvas.findWireControlByID(cap.ChildrenID[i]);
                                        break;
                                    }
                                for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                    if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == cap.InputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                    {
                                        wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                    }
                                cap.InputNetID = null;
                            }
                            if (ID1Terminal == "Out")
                            {
                                for (int i = 0; i < cap.ChildrenID.Count; i++)
                                    if (cap.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(cap.ChildrenID[i]).NetId == cap.OutputNetID)
                                    {
                                        wc3 = designCanvas.findWireControlByID(cap.ChildrenID[i]);
                                        break;
                                    }
                                for (int j = 0; j < wc3.ChildrenID.Count; j++)
                                    if (wc3.ChildrenID[j].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[j]).NetId == cap.OutputNetID && !wc3.ChildrenID[j].Contains(wc1.ID))
                                    {
                                        wc2 = designCanvas.findWireControlByID(wc3.ChildrenID[j]);
                                    }
                                cap.OutputNetID = null;
                            }
                            cap.ChildrenID.Remove(wc3.ID);
                            UndoWiring_IsoPart_To_Wire(wc1, wc2, wc3, wl, Ptlist.Count);
                        }
                    }

                    // The wire counter steps back by the number of path points. A three-point path
                    // lowers WireIndex by 3, and a two-point path by 2.
                    WireIndex -= Ptlist.Count;
                }

                // Undoes a join from a part that was already on a net (nc) to wire wc1. The
                // segments are removed and wc1 is restored. The wires in net get net's ID again,
                // and nc stops listing net's parts.
                if (MODE == "NonIsoPart_To_Wire")
                {
                    //Declare Nodes
                    Load ld = new Load();
                    Power pw = new Power();
                    Single si = new Single();
                    LDO ldo = new LDO();
                    Resistor rst = new Resistor();
                    Dual dl = new Dual();
                    Capacitor cap = new Capacitor();
                    WireControl wc1 = new WireControl();
                    WireControl wc2 = new WireControl();
                    WireControl wc3 = new WireControl();
                    // wl gathers the drawn segments in the multi-point path below. Its last entry
                    // is treated as the wire next to the part.
                    List<WireControl> wl = new List<WireControl>();

                    //Find intermediate Wire
                    wc1 = designCanvas.findWireControlByID(ID2);

                    //Declare Direct Adjacent boolean
                    bool directCon = false;

                    //Direct Adjacency Conditions
                    if (Ptlist.Count == 2)
                    {
                        if (!directCon)
                        {

                            //Find IsoPart node
                            foreach (FrameworkElement fe in designCanvas.Children)
                            {
                                //Find Isolated Nodes
                                if (fe.Name.Contains("Power"))
                                {
                                    // wc2 is the wire that both the Power part and wc1 list, and
                                    // it is unlinked from the part. There is no break, so if
                                    // several children are shared, the last one found becomes wc2.
                                    if (((Power)fe).ID == ID1)
                                    {
                                        pw = fe as Power;
                                        for (int i = 0; i < pw.ChildrenID.Count; i++)
                                        {
                                            if (wc1.ChildrenID.Contains(pw.ChildrenID[i]))
                                            {
                                                wc2 = designCanvas.findWireControlByID(pw.ChildrenID[i]);
                                                pw.ChildrenID.Remove(pw.ChildrenID[i]);
                                            }
                                        }                                        
                                        // wc3 is the last wire neighbor of wc2 whose ID does not
                                        // contain wc1's ID.
                                        for (int j = 0; j < wc2.ChildrenID.Count; j++)
                                            if (wc2.ChildrenID[j].Contains("Wire") && !wc2.ChildrenID[j].Contains(wc1.ID))
                                                wc3 = designCanvas.findWireControlByID(wc2.ChildrenID[j]);
                                        // Stops the canvas scan once the Power part has been
                                        // handled.
                                        break;
                                    }
                                }
                                if (fe.Name.Contains("LoadControl"))
                                {
                                    // Load uses the same shared-child search as Power.
                                    if (((Load)fe).ID == ID1)
                                    {
                                        ld = fe as Load;
                                        for (int i = 0; i < ld.ChildrenID.Count; i++)
                                        {
                                            if (wc1.ChildrenID.Contains(ld.ChildrenID[i]))
                                            {
                                                wc2 = designCanvas.findWireControlByID(ld.ChildrenID[i]);
                                                ld.ChildrenID.Remove(ld.ChildrenID[i]);
                                            }
                                        }                                      
                                        for (int j = 0; j < wc2.ChildrenID.Count; j++)
                                            if (wc2.ChildrenID[j].Contains("Wire") && !wc2.ChildrenID[j].Contains(wc1.ID))
                                                wc3 = designCanvas.findWireControlByID(wc2.ChildrenID[j]);
                                        break;
                                    }
                                }
                                if (fe.Name.Contains("SingleControl"))
                                {
                                    // wc2 is the first child of the Single that wc1 also lists,
                                    // and it is removed from the part. wc3 is then the first child
                                    // of wc2 that wc1 also lists, a wire that touches both. For
                                    // example, if wc1 lists W2 and W3 and W2 lists W3, then wc2 is
                                    // W2 and wc3 is W3.
                                    if (((Single)fe).ID == ID1)
                                    {
                                        si = fe as Single;
                                        for (int i = 0; i < si.ChildrenID.Count; i++)
                                            if (wc1.ChildrenID.Contains(si.ChildrenID[i]))
                                            {
                                                wc2 = designCanvas.findWireControlByID(si.ChildrenID[i]);
                                                si.ChildrenID.Remove(si.ChildrenID[i]);
                                                break;
                                            }
                                        for (int j = 0; j < wc2.ChildrenID.Count; j++)
                                            if (wc1.ChildrenID.Contains(wc2.ChildrenID[j]))
                                            {
                                                wc3 = designCanvas.findWireControlByID(wc2.ChildrenID[j]);
                                                break;
                                            }
                                    }
                                }
                                if (fe.Name.Contains("LDO"))
                                {
                                    // LDO uses the two-step shared-neighbor search shown for
                                    // Single.
                                    if (((LDO)fe).ID == ID1)
                                    {
                                        ldo = fe as LDO;
                                        for (int i = 0; i < ldo.ChildrenID.Count; i++)
                                            if (wc1.ChildrenID.Contains(ldo.ChildrenID[i]))
                                            {
                                                wc2 = designCanvas.findWireControlByID(ldo.ChildrenID[i]);
                                                ldo.ChildrenID.Remove(ldo.ChildrenID[i]);
                                                break;
                                            }
                                        for (int j = 0; j < wc2.ChildrenID.Count; j++)
                                            if (wc1.ChildrenID.Contains(wc2.ChildrenID[j]))
                                            {
                                                wc3 = designCanvas.findWireControlByID(wc2.ChildrenID[j]);
                                                break;
                                            }
                                    }
                                }
                                if (fe.Name.Contains("Resistor"))
                                {
                                    // Resistor uses the two-step shared-neighbor search shown for
                                    // Single.
                                    if (((Resistor)fe).ID == ID1)
                                    {
                                        rst = fe as Resistor;
                                        for (int i = 0; i < rst.ChildrenID.Count; i++)
                                            if (wc1.ChildrenID.Contains(rst.ChildrenID[i]))
                                            {
                                                wc2 = designCanvas.findWireControlByID(rst.ChildrenID[i]);
                                                rst.ChildrenID.Remove(rst.ChildrenID[i]);
                                                break;
                                            }
                                        for (int j = 0; j < wc2.ChildrenID.Count; j++)
                                            if (wc1.ChildrenID.Contains(wc2.ChildrenID[j]))
                                            {
                                                wc3 = designCanvas.findWireControlByID(wc2.ChildrenID[j]);
                                                break;
                                            }
                                    }
                                }
                                if (fe.Name.Contains("DualControl"))
                                {
                                    // Dual uses the two-step shared-neighbor search. No terminal
                                    // coordinates are checked here.
                                    if (((Dual)fe).ID == ID1)
                                    {
                                        dl = fe as Dual;
                                        for (int i = 0; i < dl.ChildrenID.Count; i++)
                                            if (wc1.ChildrenID.Contains(dl.ChildrenID[i]))
                                            {
                                                wc2 = designCanvas.findWireControlByID(dl.ChildrenID[i]);
                                                dl.ChildrenID.Remove(dl.ChildrenID[i]);
                                                break;
                                            }
                                        for (int j = 0; j < wc2.ChildrenID.Count; j++)
                                            if (wc1.ChildrenID.Contains(wc2.ChildrenID[j]))
                                            {
                                                wc3 = designCanvas.findWireControlByID(wc2.ChildrenID[j]);
                                                break;
                                            }
                                    }
                                }
                                if (fe.Name.Contains("Capacitor"))
                                {
                                    // Capacitor uses the two-step shared-neighbor search shown for
                                    // Single.
                                    if (((Capacitor)fe).ID == ID1)
                                    {
                                        cap = fe as Capacitor;
                                        for (int i = 0; i < cap.ChildrenID.Count; i++)
                                            if (wc1.ChildrenID.Contains(cap.ChildrenID[i]))
                                            {
                                                wc2 = designCanvas.findWireControlByID(cap.ChildrenID[i]);
                                                cap.ChildrenID.Remove(cap.ChildrenID[i]);
                                                break;
                                            }
                                        for (int j = 0; j < wc2.ChildrenID.Count; j++)
                                            if (wc1.ChildrenID.Contains(wc2.ChildrenID[j]))
                                            {
                                                wc3 = designCanvas.findWireControlByID(wc2.ChildrenID[j]);
                                                break;
                                            }
                                    }
                                }
                            }

                            // nc is the net the part belonged to before the join. It is looked up
                            // through wc2.NetId, once wc2 has been found above.
                            NetConnection nc = designCanvas.findNetConnectionByID(wc2.NetId);

                            //swap wc3 and wc1
                            //wc3 to wc1
                            wc1.SPoint = wc3.SPoint;
                            // The roles of wc2 and wc3 are the reverse of the isolated-part case.
                            // wc1 takes wc3's start point and absorbs wc3, while wc2 is the part's
                            // wire. Neighbors of wc3 other than wc1 and wc2 that list wc3 are
                            // re-pointed to wc1.
                            for (int i = 0; i < wc3.ChildrenID.Count; i++)
                            {
                                if (!wc3.ChildrenID[i].Contains(wc1.ID) && !wc3.ChildrenID[i].Contains(wc2.ID))
                                {
                                    // A wire neighbor is changed only if it still lists wc3, so
                                    // that Remove followed by Add swaps exactly one ID.
                                    if (wc3.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(wc3.ChildrenID[i]).ChildrenID.Contains(wc3.ID))
                                    {
                                        designCanvas.findWireControlByID(wc3.ChildrenID[i]).ChildrenID.Remove(wc3.ID);
                                        designCanvas.findWireControlByID(wc3.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    // Part neighbors get the same ID swap through their typed
                                    // lookup, chosen by the substring in the ID.
                                    if (wc3.ChildrenID[i].Contains("Power") && designCanvas.findPowerByID(wc3.ChildrenID[i]).ChildrenID.Contains(wc3.ID))
                                    {
                                        designCanvas.findPowerByID(wc3.ChildrenID[i]).ChildrenID.Remove(wc3.ID);
                                        designCanvas.findPowerByID(wc3.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    if (wc3.ChildrenID[i].Contains("Load") && designCanvas.findLoadByID(wc3.ChildrenID[i]).ChildrenID.Contains(wc3.ID))
                                    {
                                        designCanvas.findLoadByID(wc3.ChildrenID[i]).ChildrenID.Remove(wc3.ID);
                                        designCanvas.findLoadByID(wc3.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    if (wc3.ChildrenID[i].Contains("SingleControl") && designCanvas.findSingleByID(wc3.ChildrenID[i]).ChildrenID.Contains(wc3.ID))
                                    {
                                        designCanvas.findSingleByID(wc3.ChildrenID[i]).ChildrenID.Remove(wc3.ID);
                                        designCanvas.findSingleByID(wc3.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    if (wc3.ChildrenID[i].Contains("LDO") && designCanvas.findLDOByID(wc3.ChildrenID[i]).ChildrenID.Contains(wc3.ID))
                                    {
                                        designCanvas.findLDOByID(wc3.ChildrenID[i]).ChildrenID.Remove(wc3.ID);
                                        designCanvas.findLDOByID(wc3.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    if (wc3.ChildrenID[i].Contains("Resistor") && designCanvas.findResistorByID(wc3.ChildrenID[i]).ChildrenID.Contains(wc3.ID))
                                    {
                                        designCanvas.findResistorByID(wc3.ChildrenID[i]).ChildrenID.Remove(wc3.ID);
                                        designCanvas.findResistorByID(wc3.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    if (wc3.ChildrenID[i].Contains("DualControl") && designCanvas.findDualByID(wc3.ChildrenID[i]).ChildrenID.Contains(wc3.ID))
                                    {
                                        designCanvas.findDualByID(wc3.ChildrenID[i]).ChildrenID.Remove(wc3.ID);
                                        designCanvas.findDualByID(wc3.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                    if (wc3.ChildrenID[i].Contains("Capacitor") && designCanvas.findCapacitorByID(wc3.ChildrenID[i]).ChildrenID.Contains(wc3.ID))
                                    {
                                        designCanvas.findCapacitorByID(wc3.ChildrenID[i]).ChildrenID.Remove(wc3.ID);
                                        designCanvas.findCapacitorByID(wc3.ChildrenID[i]).ChildrenID.Add(wc1.ID);
                                    }
                                }
                            }

                            // wc3 and wc2 are leaving the graph, so wc1 drops any links to them.
                            if (wc1.ChildrenID.Contains(wc3.ID))
                                wc1.ChildrenID.Remove(wc3.ID);

                            if (wc1.ChildrenID.Contains(wc2.ID))
                                wc1.ChildrenID.Remove(wc2.ID);

                            // wc3's other neighbors move into wc1, and the Contains check keeps
                            // each ID listed once.
                            foreach (string s in wc3.ChildrenID)
                            {
                                if (!s.Contains(wc1.ID) && !s.Contains(wc2.ID))
                                    if (!wc1.ChildrenID.Contains(s))
                                        wc1.ChildrenID.Add(s);
                            }

                            // wc1 is redrawn after its geometry and links changed.
                            wc1.DrawWire();
                            // Both wires leave the visual tree. The nc lookup already used wc2's
                            // NetId, so this removal does not affect it.
                            designCanvas.Children.Remove(wc3);
                            designCanvas.Children.Remove(wc2);

                            // The removed wires are taken out of nc, the net they were filed
                            // under, rather than out of net. ID list and object list are updated
                            // together.
                            if (nc.WireSeriesID.Contains(wc2.ID))
                                nc.WireSeriesID.Remove(wc2.ID);
                            if (nc.WireSeries.Contains(wc2))
                                nc.WireSeries.Remove(wc2);

                            if (nc.WireSeriesID.Contains(wc3.ID))
                                nc.WireSeriesID.Remove(wc3.ID);
                            if (nc.WireSeries.Contains(wc3))
                                nc.WireSeries.Remove(wc3);

                            //override new nc for new wc1
                            for (int i = 0; i < net.WireSeriesID.Count; i++)
                            {
                                // The loop is bounded by WireSeriesID.Count but indexes
                                // WireSeries, so the two lists must have the same length and
                                // order. Wires still carrying another net's ID get net.ID and are
                                // redrawn. Wires already on net are left alone.
                                if (net.WireSeries[i].NetId != net.ID)
                                {
                                    net.WireSeries[i].NetId = net.ID;
                                    net.WireSeries[i].DrawWire();
                                }
                            }

                            //Remove unncessary nc.partIDlist
                            for (int i = 0; i < net.PartIDList.Count; i++)
                            {
                                // nc stops listing any part that net lists, so no part ID stays in
                                // both nets after the split.
                                if (nc.PartIDList.Contains(net.PartIDList[i]))
                                {
                                    nc.PartIDList.Remove(net.PartIDList[i]);
                                }
                            }
                        }
                        else if (directCon)
                        {
                            if (ID1.Contains("Power"))
                            {
                                pw = designCanvas.findPowerByID(ID1);
                                pw.NetID = null;

                                wc2 = designCanvas.findWireControlByID(pw.ChildrenID[0]);
                                pw.ChildrenID.Remove(wc2.ID);

                                UndoWiring_IsoPart_To_Wire(wc1, wc3, wc2, wl, 3);
                            }
                            if (ID1.Contains("Load"))
                            {
                                ld = designCanvas.findLoadByID(ID1);
                                ld.NetID = null;

                                wc2 = designCanvas.findWireControlByID(ld.ChildrenID[0]);
                                ld.ChildrenID.Remove(wc2.ID);

                                UndoWiring_IsoPart_To_Wire(wc1, wc3, wc2, wl, 3);
                            }
                            if (ID1.Contains("SingleControl"))
                            {
                                si = designCanvas.findSingleByID(ID1);
                                if (ID1Terminal == "In")
                                {
                                    for (int i = 0; i < si.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(si.ChildrenID[i]).NetId == si.InputNetID)
                                        {
                                            wc2 = designCanvas.findWireControlByID(si.ChildrenID[i]);
                                            si.InputNetID = null;
                                        }
                                }
                                else if (ID1Terminal == "Out")
                                {
                                    for (int i = 0; i < si.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(si.ChildrenID[i]).NetId == si.OutputNetID)
                                        {
                                            wc2 = designCanvas.findWireControlByID(si.ChildrenID[i]);
                                            si.OutputNetID = null;
                                        }
                                }
                                si.ChildrenID.Remove(wc2.ID);
                                UndoWiring_IsoPart_To_Wire(wc1, wc3, wc2, wl, 3);
                            }

                            if (ID1.Contains("LDO"))
                            {
                                ldo = designCanvas.findLDOByID(ID1);
                                if (ID1Terminal == "In")
                                {
                                    for (int i = 0; i < ldo.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(ldo.ChildrenID[i]).NetId == ldo.InputNetID)
                                        {
                                            wc2 = designCanvas.findWireControlByID(ldo.ChildrenID[i]);
                                            ldo.InputNetID = null;
                                        }
                                }
                                else if (ID1Terminal == "Out")
                                {
                                    for (int i = 0; i < ldo.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(ldo.ChildrenID[i]).NetId == ldo.OutputNetID)
                                        {
                                            wc2 = designCanvas.findWireControlByID(ldo.ChildrenID[i]);
                                            ldo.OutputNetID = null;
                                        }
                                }
                                ldo.ChildrenID.Remove(wc2.ID);
                                UndoWiring_IsoPart_To_Wire(wc1, wc3, wc2, wl, 3);
                            }

                            if (ID1.Contains("Resistor"))
                            {
                                rst = designCanvas.findResistorByID(ID1);
                                if (ID1Terminal == "In")
                                {
                                    for (int i = 0; i < rst.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(rst.ChildrenID[i]).NetId == rst.InputNetID)
                                        {
                                            wc2 = designCanvas.findWireControlByID(rst.ChildrenID[i]);
                                            rst.InputNetID = null;
                                        }
                                }
                                else if (ID1Terminal == "Out")
                                {
                                    for (int i = 0; i < rst.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(rst.ChildrenID[i]).NetId == rst.OutputNetID)
                                        {
                                            wc2 = designCanvas.findWireControlByID(rst.ChildrenID[i]);
                                            rst.OutputNetID = null;
                                        }
                                }
                                rst.ChildrenID.Remove(wc2.ID);
                                UndoWiring_IsoPart_To_Wire(wc1, wc3, wc2, wl, 3);
                            }

                            if (ID1.Contains("DualControl"))
                            {
                                dl = designCanvas.findDualByID(ID1);
                                if (ID1Terminal == "In")
                                {
                                    for (int i = 0; i < dl.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(dl.ChildrenID[i]).NetId == dl.InputNetID)
                                        {
                                            wc2 = designCanvas.findWireControlByID(dl.ChildrenID[i]);
                                            dl.InputNetID = null;
                                        }
                                }
                                else if (ID1Terminal == "Out1")
                                {
                                    for (int i = 0; i < dl.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(dl.ChildrenID[i]).NetId == dl.OutputNetID1)
                                        {
                                            wc2 = designCanvas.findWireControlByID(dl.ChildrenID[i]);
                                            dl.OutputNetID1 = null;
                                        }
                                }
                                else if (ID1Terminal == "Out2")
                                {
                                    for (int i = 0; i < dl.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(dl.ChildrenID[i]).NetId == dl.OutputNetID2)
                                        {
                                            wc2 = designCanvas.findWireControlByID(dl.ChildrenID[i]);
                                            dl.OutputNetID2 = null;
                                        }
                                }
                                dl.ChildrenID.Remove(wc2.ID);
                                UndoWiring_IsoPart_To_Wire(wc1, wc3, wc2, wl, 3);
                            }
                            if (ID1.Contains("Capacitor"))
                            {
                                cap = designCanvas.findCapacitorByID(ID1);
                                if (ID1Terminal == "In")
                                {
                                    for (int i = 0; i < cap.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(cap.ChildrenID[i]).NetId == cap.InputNetID)
                                        {
                                            wc2 = designCanvas.findWireControlByID(cap.ChildrenID[i]);
                                            cap.InputNetID = null;
                                        }
                                }
                                else if (ID1Terminal == "Out")
                                {
                                    for (int i = 0; i < cap.ChildrenID.Count; i++)
                                        if (designCanvas.findWireControlByID(cap.ChildrenID[i]).NetId == cap.OutputNetID)
                                        {
                                            wc2 = designCanvas.findWireControlByID(cap.ChildrenID[i]);
                                            cap.OutputNetID = null;
                                        }
                                }
                                cap.ChildrenID.Remove(wc2.ID);
                                UndoWiring_IsoPart_To_Wire(wc1, wc3, wc2, wl, 3);
                            }
                        }
                        // No Change needed for Wire IDs if directly connected    
                    }

                    //Undo Algorithm for wire cutting:
                    /*  1. Find the wc who's coords are the same with the two lastpoints of ptlist
                     *  2. From the 2underlying wireseries of the source node, getting that that are attached to the pt1 of ptlist
                     *  3. Iteratively push the children wireseries of the last added wc (index alw last in list) until the index of wc == ptlist count - 1
                     *  4. Selectively "hop" from each indexes like in the process of getting source node wires as node is plotted with wire only
                     *  5. Add the last wireseries  to wirelist series
                    */
                    if (Ptlist.Count > 2)
                    {

                        // Multi-point path. Only wire children of wc1 touching the last path point
                        // matter. One that also touches the second-to-last point is the final
                        // drawn segment and goes into wl. One touching only the last point is the
                        // other piece of the cut wire and becomes wc3. For Ptlist [P0, P1, P2],
                        // wire P1–P2 goes to wl and wire P2–Q becomes wc3.
                        for (int j = 0; j < wc1.ChildrenID.Count; j++)
                        {                            
                            if(wc1.ChildrenID[j].Contains("Wire"))
                            {
                                WireControl temp = designCanvas.findWireControlByID(wc1.ChildrenID[j]);
                                // Point equality compares X and Y exactly, so endpoints must match
                                // the recorded path points with no tolerance.
                                if (temp.FPoint == Ptlist[Ptlist.Count - 1] || temp.SPoint == Ptlist[Ptlist.Count - 1])
                                {
                                    if (temp.FPoint == Ptlist[Ptlist.Count - 2] || temp.SPoint == Ptlist[Ptlist.Count - 2])
                                    {
                                        if (!wl.Contains(temp))
                                            wl.Add(temp);
                                    }
                                    else
                                    {
                                        wc3 = temp;
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }                            
                        }

                        if (Ptlist.Count > 2)
                        {
                            // Growth starts from the segment found at the end. Its wire neighbors
                            // not already in wl, and not wc3 or wc1, are added. This needs the
                            // scan above to have found at least one segment, because wl[0] is
                            // read.
                            for (int i = 0; i < wl[0].ChildrenID.Count; i++)
                            {
                                if (wl[0].ChildrenID[i].Contains("Wire"))
                                {
                                    WireControl temp = designCanvas.findWireControlByID(wl[0].ChildrenID[i]);
                                    if (!wl.Contains(temp) && temp != wc3 && temp != wc1 )
                                    {
                                        wl.Add(temp);
                                    }
                                }
                            }
                            // The target is Ptlist.Count - 1 wires, one per gap between
                            // consecutive points. For example, a five-point path needs four wires.
                            while(wl.Count < Ptlist.Count-1)
                            {
                                // The count before the pass lets the check at the end of the loop
                                // stop when a pass adds nothing, so a chain shorter than the
                                // target cannot loop forever.
                                int startCount = wl.Count;
                                // With exactly two wires found, both are expanded. Their wire
                                // neighbors that are not already in wl, not wc3 and not wc1 are
                                // appended.
                                if(wl.Count == 2)
                                {
                                    for (int i = 0; i < wl[0].ChildrenID.Count; i++)
                                    {
                                        if (wl[0].ChildrenID[i].Contains("Wire"))
                                        {
                                            WireControl temp = designCanvas.findWireControlByID(wl[0].ChildrenID[i]);
                                            if (!wl.Contains(temp) && temp != wc3 && temp != wc1)
                                            {
                                                wl.Add(temp);
                                            }
                                        }
                                    }

                                    for (int i = 0; i < wl[1].ChildrenID.Count; i++)
                                    {
                                        if (wl[1].ChildrenID[i].Contains("Wire"))
                                        {
                                            WireControl temp = designCanvas.findWireControlByID(wl[1].ChildrenID[i]);
                                            if (!wl.Contains(temp) && temp != wc3 && temp != wc1)
                                            {
                                                wl.Add(temp);
                                            }
                                        }
                                    }
                                }
                                // With more than two wires, only the newest wire is followed,
                                // through its first two child IDs. That wire must list at least
                                // two children. Here only wires already in wl are skipped; wc3 and
                                // wc1 are not excluded.
                                if(wl.Count > 2)
                                {
                                    int lastwire = wl.Count - 1;
                                    if (wl[lastwire].ChildrenID[0].Contains("Wire"))
                                    {
                                        WireControl temp = designCanvas.findWireControlByID(wl[lastwire].ChildrenID[0]);
                                        if (!wl.Contains(temp))
                                        {
                                            wl.Add(temp);
                                        }
                                    }
                                    if (wl[lastwire].ChildrenID[1].Contains("Wire"))
                                    {
                                        WireControl temp = designCanvas.findWireControlByID(wl[lastwire].ChildrenID[1]);
                                        if (!wl.Contains(temp))
                                        {
                                            wl.Add(temp);
                                        }
                                    }
                                }
                                // No new wire was added in this pass, so the walk ends even if wl
                                // is still short of the target.
                                if (wl.Count == startCount)
                                    break;
                            }
                        }

                        // temp is the net the Power part is on, found through its NetID, and it is
                        // passed on to the helper. The part stops listing the wire added last to
                        // wl, if it lists it.
                        if (ID1.Contains("Power"))
                        {
                            pw = designCanvas.findPowerByID(ID1);
                            NetConnection temp = designCanvas.findNetConnectionByID(pw.NetID);
                            if(pw.ChildrenID.Contains(wl[wl.Count-1].ID))
                                pw.ChildrenID.Remove(wl[wl.Count - 1].ID);

                            // wc3 is passed before wc2 in this call. On this path nothing assigned
                            // wc2, so it is the freshly constructed wire.
                            UndoWiring_NonIsoPart_To_Wire(wc1, wc3, wc2, wl, Ptlist.Count,temp);
                        }

                        if (ID1.Contains("Load"))
                        {
                            ld = designCanvas.findLoadByID(ID1);
                            // Load follows the Power sequence: look up its net, drop the last wl
                            // wire, and call the helper.
                            NetConnection temp = designCanvas.findNetConnectionByID(ld.NetID);
                            if(ld.ChildrenID.Contains(wl[wl.Count - 1].ID))
                                ld.ChildrenID.Remove(wl[wl.Count - 1].ID);
                            UndoWiring_NonIsoPart_To_Wire(wc1, wc3, wc2, wl, Ptlist.Count,temp);
                        }

                        if (ID1.Contains("SingleControl"))
                        {
                            si = designCanvas.findSingleByID(ID1);
                            // temp starts as a new NetConnection and is replaced only for the "In"
                            // or "Out" terminal. Any other terminal name passes that new object to
                            // the helper.
                            NetConnection temp = new NetConnection();
                            if (ID1Terminal == "In")
                                temp = designCanvas.findNetConnectionByID(si.InputNetID);
                            else if (ID1Terminal == "Out")
                                temp = designCanvas.findNetConnectionByID(si.OutputNetID);

                            // The Single drops the last wire in wl only if it lists it, so a
                            // missing link does not throw.
                            if(si.ChildrenID.Contains(wl[wl.Count - 1].ID))
                                si.ChildrenID.Remove(wl[wl.Count - 1].ID);

                            UndoWiring_NonIsoPart_To_Wire(wc1, wc3, wc2, wl, Ptlist.Count,temp);
                        }

                        if (ID1.Contains("LDO"))
                        {
                            ldo = designCanvas.findLDOByID(ID1);
                            // LDO picks its net by terminal, in the same way as Single.
                            NetConnection temp = new NetConnection();
                            if (ID1Terminal == "In")
                                temp = designCanvas.findNetConnectionByID(ldo.InputNetID);
                            else if (ID1Terminal == "Out")
                                temp = designCanvas.findNetConnectionByID(ldo.OutputNetID);

                            if (ldo.ChildrenID.Contains(wl[wl.Count - 1].ID))
                                ldo.ChildrenID.Remove(wl[wl.Count - 1].ID);

                            UndoWiring_NonIsoPart_To_Wire(wc1, wc3, wc2, wl, Ptlist.Count,temp);
                        }

                        if (ID1.Contains("Resistor"))
                        {
                            rst = designCanvas.findResistorByID(ID1);
                            // Resistor picks its net by terminal, in the same way as Single.
                            NetConnection temp = new NetConnection();
                            if (ID1Terminal == "In")
                                temp = designCanvas.findNetConnectionByID(rst.InputNetID);
                            else if (ID1Terminal == "Out")
                                temp = designCanvas.findNetConnectionByID(rst.OutputNetID);

                            if (rst.ChildrenID.Contains(wl[wl.Count - 1].ID))
                                rst.ChildrenID.Remove(wl[wl.Count - 1].ID);
                            UndoWiring_NonIsoPart_To_Wire(wc1, wc3, wc2, wl, Ptlist.Count,temp);
                        }

                        if (ID1.Contains("DualControl"))
                        {
                            dl = designCanvas.findDualByID(ID1);
                            // The Dual chooses among three terminal nets: In, Out1 and Out2.
                            NetConnection temp = new NetConnection();
                            if (ID1Terminal == "In")
                                temp = designCanvas.findNetConnectionByID(dl.InputNetID);
                            else if (ID1Terminal == "Out1")
                                temp = designCanvas.findNetConnectionByID(dl.OutputNetID1);
                            else if (ID1Terminal == "Out2")
                                temp = designCanvas.findNetConnectionByID(dl.OutputNetID2);

                            if (dl.ChildrenID.Contains(wl[wl.Count - 1].ID))
                                dl.ChildrenID.Remove(wl[wl.Count - 1].ID);
                            UndoWiring_NonIsoPart_To_Wire(wc1, wc3, wc2, wl, Ptlist.Count,temp);
                        }

                        if (ID1.Contains("Capacitor"))
                        {
                            cap = designCanvas.findCapacitorByID(ID1);
                            // Capacitor picks its net by terminal, in the same way as Single.
                            NetConnection temp = new NetConnection();
                            if (ID1Terminal == "In")
                                temp = designCanvas.findNetConnectionByID(cap.InputNetID);
                            else if (ID1Terminal == "Out")
                                temp = designCanvas.findNetConnectionByID(cap.OutputNetID);
                            if (cap.ChildrenID.Contains(wl[wl.Count - 1].ID))
                                cap.ChildrenID.Remove(wl[wl.Count - 1].ID);
                            UndoWiring_NonIsoPart_To_Wire(wc1, wc3, wc2, wl, Ptlist.Count,temp);
                        }
                    }

                    // Puts net back on the canvas if it is not there. Contains keeps it from being
                    // added twice.
                    if (!designCanvas.Children.Contains(net))
                        designCanvas.Children.Add(net);

                    // As in the isolated-part path, WireIndex drops by the number of path points.
                    WireIndex -= Ptlist.Count;

                }

                // Undoes a path drawn from wire ID1 to wire ID2. Both target wires were split
                // where the path met them, so each is restored by taking back its cut piece (wc3
                // and wc4). The drawn segments in wl are deleted, and the two nets' wire and part
                // lists are separated again.
                if (MODE == "Wire_To_Wire")
                {
                    // OG_Wire is the wire at the path start and DrawnWireControl the wire at its
                    // end. wc3 and wc4 start as fresh instances until the end scans assign them.
                    WireControl OG_Wire = designCanvas.findWireControlByID(ID1);                    
                    WireControl DrawnWireControl = designCanvas.findWireControlByID(ID2);
                    WireControl wc3 = new WireControl();
                    WireControl wc4 = new WireControl();                   
                    List<WireControl> wl = new List<WireControl>();

                    // At the start of the path, a wire child of OG_Wire touching both Ptlist[0]
                    // and Ptlist[1] is the first drawn segment and goes into wl. One touching only
                    // Ptlist[0] is OG_Wire's cut-off piece and becomes wc3.
                    for (int i = 0; i < OG_Wire.ChildrenID.Count; i++)
                    {
                        if (OG_Wire.ChildrenID[i].Contains("Wire"))
                        {
                            WireControl temp = designCanvas.findWireControlByID(OG_Wire.ChildrenID[i]);
                            if (temp.FPoint == Ptlist[0] || temp.SPoint == Ptlist[0])
                            {
                                if (temp.FPoint == Ptlist[1] || temp.SPoint == Ptlist[1])
                                {
                                    if (!wl.Contains(temp))
                                        wl.Add(temp);
                                }
                                else
                                {
                                    wc3 = temp;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }

                    // The same test at the far end, using the last two points, yields the last
                    // segment and wc4. For a two-point path [A, B], segment A–B is found by both
                    // scans, and the Contains check keeps it once in wl.
                    for (int i = 0; i < DrawnWireControl.ChildrenID.Count; i++)
                    {
                        if (DrawnWireControl.ChildrenID[i].Contains("Wire"))
                        {
                            WireControl temp = designCanvas.findWireControlByID(DrawnWireControl.ChildrenID[i]);
                            if (temp.FPoint == Ptlist[Ptlist.Count - 1] || temp.SPoint == Ptlist[Ptlist.Count - 1])
                            {
                                if (temp.FPoint == Ptlist[Ptlist.Count - 2] || temp.SPoint == Ptlist[Ptlist.Count - 2])
                                {
                                    if (!wl.Contains(temp))
                                        wl.Add(temp);
                                }
                                else
                                {
                                    wc4 = temp;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }

                    // Growth from wl[0] excludes both cut pieces and both target wires, so only
                    // drawn segments are gathered. wl must be non-empty here.
                    if(Ptlist.Count > 2)
                    {
                        for (int i = 0; i < wl[0].ChildrenID.Count; i++)
                        {
                            if (wl[0].ChildrenID[i].Contains("Wire"))
                            {
                                WireControl temp = designCanvas.findWireControlByID(wl[0].ChildrenID[i]);
                                if (!wl.Contains(temp) && temp != wc3 && temp != OG_Wire && temp != wc4 && temp != DrawnWireControl)
                                {
                                    wl.Add(temp);
                                }
                            }
                        }

                        // The walk aims at one wire per gap between points, so four points give
                        // three wires, and it stops early if a pass adds nothing. When wl has two
                        // entries, only wl[0] is expanded and only wc3 and OG_Wire are excluded.
                        // After that, the newest wire's first two child IDs are followed.
                        while (wl.Count < Ptlist.Count - 1)
                        {
                            int startCount = wl.Count;
                            if (wl.Count == 2)
                            {
                                for (int i = 0; i < wl[0].ChildrenID.Count; i++)
                                {
                                    if (wl[0].ChildrenID[i].Contains("Wire"))
                                    {
                                        WireControl temp = designCanvas.findWireControlByID(wl[0].ChildrenID[i]);
                                        if (!wl.Contains(temp) && temp != wc3 && temp != OG_Wire)
                                        {
                                            wl.Add(temp);
                                        }
                                    }
                                }
                            }
                            if (wl.Count > 2)
                            {
                                int lastwire = wl.Count - 1;
                                if (wl[lastwire].ChildrenID[0].Contains("Wire"))
                                {
                                    WireControl temp = designCanvas.findWireControlByID(wl[lastwire].ChildrenID[0]);
                                    if (!wl.Contains(temp))
                                    {
                                        wl.Add(temp);
                                    }
                                }
                                if (wl[lastwire].ChildrenID[1].Contains("Wire"))
                                {
                                    WireControl temp = designCanvas.findWireControlByID(wl[lastwire].ChildrenID[1]);
                                    if (!wl.Contains(temp))
                                    {
                                        wl.Add(temp);
                                    }
                                }
                            }
                            if (wl.Count == startCount)
                                break;
                        }
                    }
                    

                    //Unwire network
                    
                    OG_Wire.SPoint =  wc3.SPoint;
                    // Like OG_Wire with wc3, the drawn-side wire takes wc4's start point and so
                    // absorbs the cut piece.
                    DrawnWireControl.SPoint= wc4.SPoint;
                    // Only the drawn-side wire is moved to net. OG_Wire keeps its NetId, which is
                    // later used to find nc, the net being split off.
                    DrawnWireControl.NetId = net.ID;

                    //Undo OG_Wire.ChildrenIDlist
                    for (int i = 0; i < wc3.ChildrenID.Count; i++)
                    {
                        // Wire neighbors of wc3, other than OG_Wire itself and the drawn segments,
                        // are linked to OG_Wire in both directions and stop listing wc3.
                        if (wc3.ChildrenID[i].Contains("Wire"))
                        {
                            WireControl temp = designCanvas.findWireControlByID(wc3.ChildrenID[i]);
                            if(wc3.ChildrenID[i] != OG_Wire.ID && !wl.Contains(temp))
                            {
                                if (!OG_Wire.ChildrenID.Contains(temp.ID))
                                    OG_Wire.ChildrenID.Add(temp.ID);
                                if (!temp.ChildrenID.Contains(OG_Wire.ID))
                                    temp.ChildrenID.Add(OG_Wire.ID);
                                if (temp.ChildrenID.Contains(wc3.ID))
                                    temp.ChildrenID.Remove(wc3.ID);
                            }
                        }
                        else if(wc3.ChildrenID[i].Contains("Load"))
                        {
                            // Part neighbors of wc3 are linked to OG_Wire in both directions. On
                            // this side the parts' net IDs are not changed.
                            Load temp = designCanvas.findLoadByID(wc3.ChildrenID[i]);
                            if (!OG_Wire.ChildrenID.Contains(temp.ID))
                                OG_Wire.ChildrenID.Add(temp.ID);
                            if (!temp.ChildrenID.Contains(OG_Wire.ID))
                                temp.ChildrenID.Add(OG_Wire.ID);
                        }
                        else if (wc3.ChildrenID[i].Contains("Power"))
                        {
                            Power temp = designCanvas.findPowerByID(wc3.ChildrenID[i]);
                            if (!OG_Wire.ChildrenID.Contains(temp.ID))
                                OG_Wire.ChildrenID.Add(temp.ID);
                            if (!temp.ChildrenID.Contains(OG_Wire.ID))
                                temp.ChildrenID.Add(OG_Wire.ID);
                        }
                        else if (wc3.ChildrenID[i].Contains("LDO"))
                        {
                            LDO temp = designCanvas.findLDOByID(wc3.ChildrenID[i]);
                            if (!OG_Wire.ChildrenID.Contains(temp.ID))
                                OG_Wire.ChildrenID.Add(temp.ID);
                            if (!temp.ChildrenID.Contains(OG_Wire.ID))
                                temp.ChildrenID.Add(OG_Wire.ID);
                        }
                        else if (wc3.ChildrenID[i].Contains("SingleControl"))
                        {
                            Single temp = designCanvas.findSingleByID(wc3.ChildrenID[i]);
                            if (!OG_Wire.ChildrenID.Contains(temp.ID))
                                OG_Wire.ChildrenID.Add(temp.ID);
                            if (!temp.ChildrenID.Contains(OG_Wire.ID))
                                temp.ChildrenID.Add(OG_Wire.ID);
                        }
                        else if (wc3.ChildrenID[i].Contains("Resistor"))
                        {
                            Resistor temp = designCanvas.findResistorByID(wc3.ChildrenID[i]);
                            if (!OG_Wire.ChildrenID.Contains(temp.ID))
                                OG_Wire.ChildrenID.Add(temp.ID);
                            if (!temp.ChildrenID.Contains(OG_Wire.ID))
                                temp.ChildrenID.Add(OG_Wire.ID);
                        }
                        else if (wc3.ChildrenID[i].Contains("DualControl"))
                        {
                            Dual temp = designCanvas.findDualByID(wc3.ChildrenID[i]);
                            if (!OG_Wire.ChildrenID.Contains(temp.ID))
                                OG_Wire.ChildrenID.Add(temp.ID);
                            if (!temp.ChildrenID.Contains(OG_Wire.ID))
                                temp.ChildrenID.Add(OG_Wire.ID);
                        }
                    }

                    // Each pass removes one remaining copy of wc3's ID from OG_Wire's list.
                    for (int i = 0; i < OG_Wire.ChildrenID.Count; i++)
                    {
                        if (OG_Wire.ChildrenID.Contains(wc3.ID))
                            OG_Wire.ChildrenID.Remove(wc3.ID);
                    }

                    // Each pass removes one remaining copy of wc4's ID from the drawn-side wire's
                    // list.
                    for (int i = 0; i < DrawnWireControl.ChildrenID.Count; i++)
                    {
                        if (DrawnWireControl.ChildrenID.Contains(wc4.ID))
                            DrawnWireControl.ChildrenID.Remove(wc4.ID);
                    }

                    //Undo DrawnWireControl ChildrenID
                    for (int i = 0; i < wc4.ChildrenID.Count; i++)
                    {
                        // wc4's wire neighbors move to DrawnWireControl in the same way as wc3's
                        // move to OG_Wire.
                        if (wc4.ChildrenID[i].Contains("Wire"))
                        {
                            WireControl temp = designCanvas.findWireControlByID(wc4.ChildrenID[i]);
                            if (wc4.ChildrenID[i] != DrawnWireControl.ID && !wl.Contains(temp))
                            {
                                if (!DrawnWireControl.ChildrenID.Contains(temp.ID))
                                    DrawnWireControl.ChildrenID.Add(temp.ID);
                                if (!temp.ChildrenID.Contains(DrawnWireControl.ID))
                                    temp.ChildrenID.Add(DrawnWireControl.ID);
                                if (temp.ChildrenID.Contains(wc4.ID))
                                    temp.ChildrenID.Remove(wc4.ID);
                            }
                        }
                        else if (wc4.ChildrenID[i].Contains("Load"))
                        {
                            Load temp = designCanvas.findLoadByID(wc4.ChildrenID[i]);
                            if (!DrawnWireControl.ChildrenID.Contains(temp.ID))
                                DrawnWireControl.ChildrenID.Add(temp.ID);
                            if (!temp.ChildrenID.Contains(DrawnWireControl.ID))
                                temp.ChildrenID.Add(DrawnWireControl.ID);
                            // Unlike the OG_Wire side, parts reached through wc4 are moved onto
                            // net.
                            temp.NetID = net.ID;
                            
                        }
                        else if (wc4.ChildrenID[i].Contains("Power"))
                        {
                            Power temp = designCanvas.findPowerByID(wc4.ChildrenID[i]);
                            if (!DrawnWireControl.ChildrenID.Contains(temp.ID))
                                DrawnWireControl.ChildrenID.Add(temp.ID);
                            if (!temp.ChildrenID.Contains(DrawnWireControl.ID))
                                temp.ChildrenID.Add(DrawnWireControl.ID);
                            temp.NetID = net.ID;
                        }
                        else if (wc4.ChildrenID[i].Contains("LDO"))
                        {
                            LDO temp = designCanvas.findLDOByID(wc4.ChildrenID[i]);
                            if (!DrawnWireControl.ChildrenID.Contains(temp.ID))
                                DrawnWireControl.ChildrenID.Add(temp.ID);
                            if (!temp.ChildrenID.Contains(DrawnWireControl.ID))
                                temp.ChildrenID.Add(DrawnWireControl.ID);
                            // The terminal to update is the one whose coordinate equals one of
                            // wc4's endpoints. That terminal gets net.ID. If no terminal
                            // coordinate matches, the LDO's net IDs stay unchanged.
                            if (wc4.SPoint == temp.InputTerminalCoord || wc4.FPoint == temp.InputTerminalCoord)
                                temp.InputNetID = net.ID;
                            else if (wc4.SPoint == temp.OutputTerminalCoord || wc4.FPoint == temp.OutputTerminalCoord)
                                temp.OutputNetID = net.ID;
                        }
                        else if (wc4.ChildrenID[i].Contains("SingleControl"))
                        {
                            Single temp = designCanvas.findSingleByID(wc4.ChildrenID[i]);
                            if (!DrawnWireControl.ChildrenID.Contains(temp.ID))
                                DrawnWireControl.ChildrenID.Add(temp.ID);
                            if (!temp.ChildrenID.Contains(DrawnWireControl.ID))
                                temp.ChildrenID.Add(DrawnWireControl.ID);
                            // Single uses the same endpoint-to-terminal match as LDO.
                            if (wc4.SPoint == temp.InputTerminalCoord || wc4.FPoint == temp.InputTerminalCoord)
                                temp.InputNetID = net.ID;
                            else if (wc4.SPoint == temp.OutputTerminalCoord || wc4.FPoint == temp.OutputTerminalCoord)
                                temp.OutputNetID = net.ID;
                        }
                        else if (wc4.ChildrenID[i].Contains("Resistor"))
                        {
                            Resistor temp = designCanvas.findResistorByID(wc4.ChildrenID[i]);
                            if (!DrawnWireControl.ChildrenID.Contains(temp.ID))
                                DrawnWireControl.ChildrenID.Add(temp.ID);
                            if (!temp.ChildrenID.Contains(DrawnWireControl.ID))
                                temp.ChildrenID.Add(DrawnWireControl.ID);
                            // Resistor uses the same endpoint-to-terminal match as LDO.
                            if (wc4.SPoint == temp.InputTerminalCoord || wc4.FPoint == temp.InputTerminalCoord)
                                temp.InputNetID = net.ID;
                            else if (wc4.SPoint == temp.OutputTerminalCoord || wc4.FPoint == temp.OutputTerminalCoord)
                                temp.OutputNetID = net.ID;
                        }
                        else if (wc4.ChildrenID[i].Contains("DualControl"))
                        {
                            Dual temp = designCanvas.findDualByID(wc4.ChildrenID[i]);
                            if (!DrawnWireControl.ChildrenID.Contains(temp.ID))
                                DrawnWireControl.ChildrenID.Add(temp.ID);
                            if (!temp.ChildrenID.Contains(DrawnWireControl.ID))
                                temp.ChildrenID.Add(DrawnWireControl.ID);
                            // For a Dual, the input is checked first, then Out1, then Out2. The
                            // first terminal coordinate that equals a wc4 endpoint gets net.ID.
                            if (wc4.SPoint == temp.InputTerminalCoord || wc4.FPoint == temp.InputTerminalCoord)
                                temp.InputNetID = net.ID;
                            else if (wc4.SPoint == temp.OutputTerminalCoord1 || wc4.FPoint == temp.OutputTerminalCoord1)
                                temp.OutputNetID1 = net.ID;
                            else if (wc4.SPoint == temp.OutputTerminalCoord2 || wc4.FPoint == temp.OutputTerminalCoord2)
                                temp.OutputNetID2 = net.ID;
                        }
                    }

                    // net.ID is pushed over every wire in net and over the direct children of
                    // those wires. Wires are redrawn only when their NetId actually changes.
                    for (int i = 0; i < net.WireSeries.Count; i++)
                    {
                        //Override new ID and Update all connectivity variables
                        if (net.WireSeries[i].NetId != net.ID)
                        {
                            net.WireSeries[i].NetId = net.ID;
                            net.WireSeries[i].DrawWire();
                        }
                        // A child that is a wire gets NetId and a redraw. A part gets NetID, or,
                        // for a multi-terminal part, the terminal whose coordinate matches the
                        // series wire's SPoint or FPoint. For example, a Resistor whose
                        // OutputTerminalCoord equals the wire's FPoint gets OutputNetID = net.ID.
                        for (int j = 0; j < net.WireSeries[i].ChildrenID.Count; j++)
                        {
                            if (net.WireSeries[i].ChildrenID[j].Contains("Wire"))
                            {
                                WireControl temp = designCanvas.findWireControlByID(net.WireSeries[i].ChildrenID[j]);
                                if (temp.NetId != net.ID)
                                {
                                    temp.NetId = net.ID;
                                    temp.DrawWire();
                                }

                            }
                            // The wire test above is a separate if, while the part tests form an
                            // else-if chain. Only the first matching part keyword is applied to an
                            // ID.
                            if (net.WireSeries[i].ChildrenID[j].Contains("Load"))
                            {
                                Load temp = designCanvas.findLoadByID(net.WireSeries[i].ChildrenID[j]);
                                if (temp.NetID != net.ID)
                                    temp.NetID = net.ID;
                            }
                            else if (net.WireSeries[i].ChildrenID[j].Contains("Power"))
                            {
                                Power temp = designCanvas.findPowerByID(net.WireSeries[i].ChildrenID[j]);
                                if (temp.NetID != net.ID)
                                    temp.NetID = net.ID;
                            }
                            else if (net.WireSeries[i].ChildrenID[j].Contains("SingleControl"))
                            {
                                Single temp = designCanvas.findSingleByID(net.WireSeries[i].ChildrenID[j]);
                                if (net.WireSeries[i].SPoint == temp.InputTerminalCoord || net.WireSeries[i].FPoint == temp.InputTerminalCoord)
                                    temp.InputNetID = net.ID;
                                else if (net.WireSeries[i].SPoint == temp.OutputTerminalCoord || net.WireSeries[i].FPoint == temp.OutputTerminalCoord)
                                    temp.OutputNetID = net.ID;
                            }
                            else if (net.WireSeries[i].ChildrenID[j].Contains("LDO"))
                            {
                                LDO temp = designCanvas.findLDOByID(net.WireSeries[i].ChildrenID[j]);
                                if (net.WireSeries[i].SPoint == temp.InputTerminalCoord || net.WireSeries[i].FPoint == temp.InputTerminalCoord)
                                    temp.InputNetID = net.ID;
                                else if (net.WireSeries[i].SPoint == temp.OutputTerminalCoord || net.WireSeries[i].FPoint == temp.OutputTerminalCoord)
                                    temp.OutputNetID = net.ID;
                            }
                            else if (net.WireSeries[i].ChildrenID[j].Contains("Resistor"))
                            {
                                Resistor temp = designCanvas.findResistorByID(net.WireSeries[i].ChildrenID[j]);
                                if (net.WireSeries[i].SPoint == temp.InputTerminalCoord || net.WireSeries[i].FPoint == temp.InputTerminalCoord)
                                    temp.InputNetID = net.ID;
                                else if (net.WireSeries[i].SPoint == temp.OutputTerminalCoord || net.WireSeries[i].FPoint == temp.OutputTerminalCoord)
                                    temp.OutputNetID = net.ID;
                            }
                            else if (net.WireSeries[i].ChildrenID[j].Contains("DualControl"))
                            {
                                Dual temp = designCanvas.findDualByID(net.WireSeries[i].ChildrenID[j]);
                                if (net.WireSeries[i].SPoint == temp.InputTerminalCoord || net.WireSeries[i].FPoint == temp.InputTerminalCoord)
                                    temp.InputNetID = net.ID;
                                else if (net.WireSeries[i].SPoint == temp.OutputTerminalCoord1 || net.WireSeries[i].FPoint == temp.OutputTerminalCoord1)
                                    temp.OutputNetID1 = net.ID;
                                else if (net.WireSeries[i].SPoint == temp.OutputTerminalCoord2 || net.WireSeries[i].FPoint == temp.OutputTerminalCoord2)
                                    temp.OutputNetID2 = net.ID;
                            }
                        }                        
                    }

                    // nc stops listing net's parts. nc is looked up through OG_Wire.NetId on each
                    // pass; that value has not changed, since only the drawn-side wire was moved
                    // to net.
                    for (int i = 0; i < net.PartIDList.Count; i++)
                    {
                        if (designCanvas.findNetConnectionByID(OG_Wire.NetId).PartIDList.Contains(net.PartIDList[i]))
                        {
                            designCanvas.findNetConnectionByID(OG_Wire.NetId).PartIDList.Remove(net.PartIDList[i]);
                        }
                    }

                    //Undo NC1 wireseries.
                    
                    if (designCanvas.Children.Contains(wc3))
                            designCanvas.Children.Remove(wc3);
                    // The absorbed cut pieces leave the visual tree. Each removal runs only if the
                    // wire is present.
                    if (designCanvas.Children.Contains(wc4))
                            designCanvas.Children.Remove(wc4);

                    // nc is OG_Wire's net. Both cut pieces are removed from its object list and
                    // its ID list.
                    NetConnection nc = designCanvas.findNetConnectionByID(OG_Wire.NetId);
                    if (nc.WireSeries.Contains(wc3))
                        nc.WireSeries.Remove(wc3);
                    if (nc.WireSeriesID.Contains(wc3.ID))
                        nc.WireSeriesID.Remove(wc3.ID);
                    if (nc.WireSeries.Contains(wc4))
                        nc.WireSeries.Remove(wc4);
                    if (nc.WireSeriesID.Contains(wc4.ID))
                        nc.WireSeriesID.Remove(wc4.ID);
                    
                    // Any part that nc still lists is dropped from net's part list.
                    for (int i = 0; i < nc.PartIDList.Count; i++)
                    {
                        if(net.PartIDList.Contains(nc.PartIDList[i]))
                            net.PartIDList.Remove(nc.PartIDList[i]);
                    }
                    
                    // Each drawn segment leaves nc and the canvas. Its link is removed from
                    // OG_Wire or DrawnWireControl only where the link exists in both directions.
                    for (int i = 0; i < wl.Count; i++)
                    {
                        if (nc.WireSeries.Contains(wl[i]))
                            nc.WireSeries.Remove(wl[i]);
                        if (nc.WireSeriesID.Contains(wl[i].ID))
                            nc.WireSeriesID.Remove(wl[i].ID);
                        if (designCanvas.Children.Contains(wl[i]))
                            designCanvas.Children.Remove(wl[i]);
                        if (wl[i].ChildrenID.Contains(OG_Wire.ID) && OG_Wire.ChildrenID.Contains(wl[i].ID))
                            OG_Wire.ChildrenID.Remove(wl[i].ID);
                        if (wl[i].ChildrenID.Contains(DrawnWireControl.ID) && DrawnWireControl.ChildrenID.Contains(wl[i].ID))
                            DrawnWireControl.ChildrenID.Remove(wl[i].ID);                        
                    }

                    // Wires that now belong to net are removed from nc. The object and ID removals
                    // share index i, so net's WireSeries and WireSeriesID must line up entry for
                    // entry.
                    for (int i = 0; i < net.WireSeriesID.Count; i++)
                    {
                        if (nc.WireSeries.Contains(net.WireSeries[i]))
                        {
                            nc.WireSeries.Remove(net.WireSeries[i]);
                            nc.WireSeriesID.Remove(net.WireSeriesID[i]);
                        }
                            
                    }

                    // Both surviving wires are redrawn after their start points and links changed.
                    OG_Wire.DrawWire();
                    DrawnWireControl.DrawWire();

                    // This mode steps back one more than the others. A three-point path lowers
                    // WireIndex by 4.
                    WireIndex = WireIndex - Ptlist.Count - 1;
                }

                // Runs for every mode once net is set, and ends Undo with net on the canvas.
                if (!designCanvas.Children.Contains(net))
                    designCanvas.Children.Add(net);                                
            }            
        }
    }
}
