/*
 * Decides how a junction between the two items ID1 and ID2 should be made, then writes the
 * resulting net links onto the parts. FindConnectionMode classifies the pair by whether each ID
 * contains "Wire". For a part, it also checks whether the terminal being joined already carries a
 * net ID, and yields Wire_To_Wire, a Wire_To_ or _To_Wire variant, or the mode it was given.
 * Setup_1stAnd2ndPart takes one wire segment and, when that segment lies at an end of Ptlist,
 * records the wire among the end part's children and stores the net ID on the matching terminal,
 * so that part is later classified as NonIsoPart. Both methods read the instance members ID1, ID2,
 * ID1Terminal, ID2Terminal, designCanvas, Ptlist and MODE.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Linq;

namespace PellaRen
{
    partial class AddJunction : IDiagramCommand //add a junction at end of two objects that will connect these two objects creating a net
    {
        // checks to see what mode is being used to add the connection
        private string FindConnectionMode(string mode)
        {
                // MODE is compared with the text "Null", not with a null reference. Any other MODE
                // value is returned as it is at the end and the mode parameter is ignored. Only in
                // the "Null" case is the pair classified, and the parameter then serves as the
                // result when no branch assigns a mode.
                if (MODE == "Null") //if no set mode has been determined
                {
                    // determines what type of object is being connected and applys appropriate modes and actions
                    if (ID1.Contains("Wire") && ID2.Contains("Wire"))
                        mode = "Wire_To_Wire";
                    else if (ID1.Contains("Wire") && !ID2.Contains("Wire"))
                    {
                        // When only ID1 is a wire, each part type below is tested with its own if
                        // rather than else if, so an ID2 containing two type names would get the
                        // result of the later test. A Load or Power has a single net ID, so the
                        // terminal name is not consulted for them: a non-null NetID gives
                        // Wire_To_NonIsoPart, a null one gives Wire_To_IsoPart.
                        if (ID2.Contains("Load"))
                        {
                            // The part is looked up on designCanvas by its full ID each time it is
                            // needed; no reference is kept between calls.
                            Load load = designCanvas.findLoadByID(ID2);
                            if (load.NetID != null)
                            {
                                mode = "Wire_To_NonIsoPart";
                                //action for "wire to non iso part" is to connect wire to net for load, call this connection
                            }
                            else
                            {
                                mode = "Wire_To_IsoPart";
                                //action for "wire to iso part" is to connect wire to iso part, call this connection
                            }
                        }
                        if (ID2.Contains("Power"))
                        {
                            Power power = designCanvas.findPowerByID(ID2);
                            if (power.NetID != null)
                            {
                                mode = "Wire_To_NonIsoPart";
                                //action for "wire to non iso part" is to connect wire to net for source, call this "connection
                            }
                            else
                            {
                                mode = "Wire_To_IsoPart";
                                //action for "wire to iso part" is to connect wire to iso part, call this connection
                            }
                        }
                        // SingleControl has separate input and output nets, so the mode depends on
                        // which terminal, named by ID2Terminal, the wire reaches.
                        if (ID2.Contains("SingleControl"))
                        {
                            Single single = designCanvas.findSingleByID(ID2);

                           
                            // Because && binds tighter than ||, this reads as (terminal In and
                            // input net set) or (terminal Out and output net set). Example:
                            // ID2Terminal "Out" with OutputNetID set gives Wire_To_NonIsoPart even
                            // when InputNetID is null. The next test is the exact opposite for In
                            // and Out, so at most one of them fires; for any other terminal name
                            // neither fires and mode keeps its incoming value.
                            if (ID2Terminal == "In" && single.InputNetID != null || ID2Terminal == "Out" && single.OutputNetID != null)
                            {
                            
                                mode = "Wire_To_NonIsoPart";
                            }
                            if (ID2Terminal == "In" && single.InputNetID == null || ID2Terminal == "Out" && single.OutputNetID == null)
                            {
                           
                                mode = "Wire_To_IsoPart";
                            }

                        }
                        // Resistor, LDO and Capacitor follow the same two-terminal rule as
                        // SingleControl, keyed on ID2Terminal being "In" or "Out".
                        if (ID2.Contains("Resistor"))
                        {
                            Resistor resistor = designCanvas.findResistorByID(ID2);
                            if (ID2Terminal == "In" && resistor.InputNetID != null || ID2Terminal == "Out" && resistor.OutputNetID != null)
                            {
                                mode = "Wire_To_NonIsoPart";
                            }
                            if (ID2Terminal == "In" && resistor.InputNetID == null || ID2Terminal == "Out" && resistor.OutputNetID == null)
                            {
                                mode = "Wire_To_IsoPart";
                            }
                        }
                        if (ID2.Contains("LDO"))
                        {
                            LDO ldo = designCanvas.findLDOByID(ID2);
                            if (ID2Terminal == "In" && ldo.InputNetID != null || ID2Terminal == "Out" && ldo.OutputNetID != null)
                            {
                                mode = "Wire_To_NonIsoPart";
                            }
                            if (ID2Terminal == "In" && ldo.InputNetID == null || ID2Terminal == "Out" && ldo.OutputNetID == null)
                            {
                                mode = "Wire_To_IsoPart";
                            }
                        }
                        if (ID2.Contains("DualControl"))
                        {
                            Dual dual = designCanvas.findDualByID(ID2);
                            // A DualControl has three terminals, In, Out1 and Out2, each with its
                            // own net ID. The second test here is an else if, so a terminal name
                            // outside these three again leaves mode as it came in. Example:
                            // ID2Terminal "Out2" with OutputNetID2 null and OutputNetID1 set gives
                            // Wire_To_IsoPart, since only the Out2 net is checked.
                            if (ID2Terminal == "In" && dual.InputNetID != null || ID2Terminal == "Out1" && dual.OutputNetID1 != null || ID2Terminal == "Out2" && dual.OutputNetID2 != null)
                            {
                                mode = "Wire_To_NonIsoPart";
                            }
                            else if (ID2Terminal == "In" && dual.InputNetID == null || ID2Terminal == "Out1" && dual.OutputNetID1 == null || ID2Terminal == "Out2" && dual.OutputNetID2 == null)
                            {
                                mode = "Wire_To_IsoPart";
                            }
                        }
                        if (ID2.Contains("Capacitor"))
                        {
                            Capacitor capacitor = designCanvas.findCapacitorByID(ID2);
                            if (ID2Terminal == "In" && capacitor.InputNetID != null || ID2Terminal == "Out" && capacitor.OutputNetID != null)
                            {
                                mode = "Wire_To_NonIsoPart";
                            }
                            if (ID2Terminal == "In" && capacitor.InputNetID == null || ID2Terminal == "Out" && capacitor.OutputNetID == null)
                            {
                                mode = "Wire_To_IsoPart";
                            }
                        }
                    }
                    else if (!ID1.Contains("Wire") && ID2.Contains("Wire"))
                    {
                        // Mirror image of the branch above with the roles swapped: the part is
                        // ID1, its terminal is ID1Terminal, and the result names the part first,
                        // NonIsoPart_To_Wire or IsoPart_To_Wire.
                        if (ID1.Contains("Load"))
                        {
                            Load load = designCanvas.findLoadByID(ID1);
                            if (load.NetID != null)
                            {
                                mode = "NonIsoPart_To_Wire";
                                //action for "non iso part to wire" is to connect non iso part to wire that is connected to a net, call this "part to wire" connection
                            }
                            else
                            {
                                mode = "IsoPart_To_Wire";
                                //action for "iso part to wire" is to connect iso part to wire, call this connection
                            }
                        }
                        if (ID1.Contains("Power"))
                        {
                            Power power = designCanvas.findPowerByID(ID1);
                            if (power.NetID != null)
                            {
                                mode = "NonIsoPart_To_Wire";
                                //action for "non iso part to wire" is to connect non iso part to wire that is connected to a net, call this "part to wire" connection
                            }
                            else
                            {
                                mode = "IsoPart_To_Wire";
                                //action for "iso part to wire" is to connect iso part to wire, call this connection
                            }
                        }
                        // Same rule as for ID2: the net ID of the terminal named by ID1Terminal
                        // decides the mode, and a terminal name other than In or Out sets nothing.
                        if (ID1.Contains("SingleControl"))
                        {
                            Single single = designCanvas.findSingleByID(ID1);
                            if (ID1Terminal == "In" && single.InputNetID != null || ID1Terminal == "Out" && single.OutputNetID != null)
                            {
                                mode = "NonIsoPart_To_Wire";
                            }
                            if (ID1Terminal == "In" && single.InputNetID == null || ID1Terminal == "Out" && single.OutputNetID == null)
                            {
                                mode = "IsoPart_To_Wire";
                            }
                        }
                        if (ID1.Contains("Resistor"))
                        {
                            Resistor resistor = designCanvas.findResistorByID(ID1);
                            if (ID1Terminal == "In" && resistor.InputNetID != null || ID1Terminal == "Out" && resistor.OutputNetID != null)
                            {
                                mode = "NonIsoPart_To_Wire";
                            }
                            if (ID1Terminal == "In" && resistor.InputNetID == null || ID1Terminal == "Out" && resistor.OutputNetID == null)
                            {
                                mode = "IsoPart_To_Wire";
                            }
                        }
                        if (ID1.Contains("LDO"))
                        {
                            LDO ldo = designCanvas.findLDOByID(ID1);
                            if (ID1Terminal == "In" && ldo.InputNetID != null || ID1Terminal == "Out" && ldo.OutputNetID != null)
                            {
                                mode = "NonIsoPart_To_Wire";
                            }
                            if (ID1Terminal == "In" && ldo.InputNetID == null || ID1Terminal == "Out" && ldo.OutputNetID == null)
                            {
                                mode = "IsoPart_To_Wire";
                            }
                        }
                        if (ID1.Contains("DualControl"))
                        {
                            Dual dual = designCanvas.findDualByID(ID1);
                            // Only the net of the named Dual terminal is checked, so Out1 and Out2
                            // are judged independently of each other and of In.
                            if (ID1Terminal == "In" && dual.InputNetID != null || ID1Terminal == "Out1" && dual.OutputNetID1 != null || ID1Terminal == "Out2" && dual.OutputNetID2 != null)
                            {
                                mode = "NonIsoPart_To_Wire";
                            }
                            else if (ID1Terminal == "In" && dual.InputNetID == null || ID1Terminal == "Out1" && dual.OutputNetID1 == null || ID1Terminal == "Out2" && dual.OutputNetID2 == null)
                            {
                                mode = "IsoPart_To_Wire";
                            }
                        }
                        if (ID1.Contains("Capacitor"))
                        {
                            Capacitor capacitor = designCanvas.findCapacitorByID(ID1);
                            if (ID1Terminal == "In" && capacitor.InputNetID != null || ID1Terminal == "Out" && capacitor.OutputNetID != null)
                            {
                                mode = "NonIsoPart_To_Wire";
                            }
                            if (ID1Terminal == "In" && capacitor.InputNetID == null || ID1Terminal == "Out" && capacitor.OutputNetID == null)
                            {
                                mode = "IsoPart_To_Wire";
                            }
                        }
                    }
                    else if (!ID1.Contains("Wire") && !ID2.Contains("Wire"))
                    {
                        // Two non-wire items are not joined directly. The user is shown a message
                        // and no mode is assigned, so the caller gets back the value it passed in.
                        MessageBox.Show("Incorrect wiring scheme. There is no junction.");
                    }
                    // Returns the classification, or the incoming mode if no branch assigned one,
                    // for example when the part type is not listed or a two-terminal part is named
                    // with an unlisted terminal.
                    return mode;
                }
                // Reached only when MODE holds something other than "Null"; that preset value wins
                // over any classification.
                return MODE;
        }

        /// <summary>
        /// Text describing the command, built again from ID1 and ID2 on each read; with ID1 "A" and
        /// ID2 "B" it reads "Connect A To B".
        /// </summary>
        public string Title
        {
            get { return "Connect " + ID1 + " To " + ID2; }
            // Assignments are accepted and discarded, so the title always follows the current IDs.
            set { }
        }

        #region IDiagramCommand Members

        public int Grouping
        {
            // The group number is always 0, and values written through the setter are discarded.
            get { return 0; }
            set { }
        }

        #endregion

        /// <summary>
        /// Records the wire as a child of the end part and stores the net ID on that part.
        /// segmentIndex counts segments along Ptlist: 0 is the segment at ID1's end, and
        /// Ptlist.Count - 2 is the last segment, the one at ID2's end.
        /// </summary>
        private void Setup_1stAnd2ndPart(WireControl wire, int segmentIndex, NetConnection net) //setup to connect wire with one of two objects
        {            
            //segmentIndex=0 or segmentIndex=size situation is wire to Load or Source(source/sink), determine which child point on net it is to connect to Load/source
            //note: power is type of source
            if (segmentIndex == 0)
            {
                // Segment 0 touches ID1, so ID1's part is updated here. As in FindConnectionMode,
                // Load and Power carry one NetID and ignore the terminal name.
                if (ID1.Contains("Load"))
                {
                    Load load = designCanvas.findLoadByID(ID1);
                    // The Contains check keeps ChildrenID free of duplicates when the same wire is
                    // set up again. The net ID is still overwritten on each call, so the net from
                    // the latest call is the one stored.
                    if(!load.ChildrenID.Contains(wire.ID))load.ChildrenID.Add(wire.ID);
                    load.NetID = net.ID;
                }
                if (ID1.Contains("Power"))
                {
                    Power power = designCanvas.findPowerByID(ID1);
                    if (!power.ChildrenID.Contains(wire.ID))power.ChildrenID.Add(wire.ID);
                    power.NetID = net.ID;
                }
                // Two-terminal parts are updated only when ID1Terminal matches. With any other
                // terminal name, no child is added and no net ID is stored.
                if (ID1.Contains("SingleControl") && ID1Terminal == "In")
                {
                    Single single = designCanvas.findSingleByID(ID1);
                    if (!single.ChildrenID.Contains(wire.ID))single.ChildrenID.Add(wire.ID);
                    single.InputNetID = net.ID;
                }
                if (ID1.Contains("SingleControl") && ID1Terminal == "Out")
                {
                    Single single = designCanvas.findSingleByID(ID1);
                    if (!single.ChildrenID.Contains(wire.ID))single.ChildrenID.Add(wire.ID);
                    single.OutputNetID = net.ID;
                }
                if (ID1.Contains("Resistor") && ID1Terminal == "In")
                {
                    Resistor resistor = designCanvas.findResistorByID(ID1);
                    if (!resistor.ChildrenID.Contains(wire.ID))resistor.ChildrenID.Add(wire.ID);
                    resistor.InputNetID = net.ID;
                }
                if (ID1.Contains("Resistor") && ID1Terminal == "Out")
                {
                    Resistor resistor = designCanvas.findResistorByID(ID1);
                    if (!resistor.ChildrenID.Contains(wire.ID))resistor.ChildrenID.Add(wire.ID);
                    resistor.OutputNetID = net.ID;
                }
                if (ID1.Contains("LDO") && ID1Terminal == "In")
                {
                    LDO ldo = designCanvas.findLDOByID(ID1);
                    if (!ldo.ChildrenID.Contains(wire.ID))ldo.ChildrenID.Add(wire.ID);
                    ldo.InputNetID = net.ID;
                }
                if (ID1.Contains("LDO") && ID1Terminal == "Out")
                {
                    LDO ldo = designCanvas.findLDOByID(ID1);
                    if (!ldo.ChildrenID.Contains(wire.ID))ldo.ChildrenID.Add(wire.ID);
                    ldo.OutputNetID = net.ID;
                }
                // The Dual terminals In, Out1 and Out2 each map to their own net ID field, so one
                // wire changes only the terminal it ends on.
                if (ID1.Contains("DualControl") && ID1Terminal == "In")
                {
                    Dual dual = designCanvas.findDualByID(ID1);
                    if (!dual.ChildrenID.Contains(wire.ID))dual.ChildrenID.Add(wire.ID);
                    dual.InputNetID = net.ID;
                }
                if (ID1.Contains("DualControl") && ID1Terminal == "Out1")
                {
                    Dual dual = designCanvas.findDualByID(ID1);
                    if (!dual.ChildrenID.Contains(wire.ID))dual.ChildrenID.Add(wire.ID);
                    dual.OutputNetID1 = net.ID;
                }
                if (ID1.Contains("DualControl") && ID1Terminal == "Out2")
                {
                    Dual dual = designCanvas.findDualByID(ID1);
                    if (!dual.ChildrenID.Contains(wire.ID))dual.ChildrenID.Add(wire.ID);
                    dual.OutputNetID2 = net.ID;
                }
                if (ID1.Contains("Capacitor") && ID1Terminal == "In")
                {
                    Capacitor capacitor = designCanvas.findCapacitorByID(ID1);
                    if (!capacitor.ChildrenID.Contains(wire.ID))capacitor.ChildrenID.Add(wire.ID);
                    capacitor.InputNetID = net.ID;
                }
                if (ID1.Contains("Capacitor") && ID1Terminal == "Out")
                {
                    Capacitor capacitor = designCanvas.findCapacitorByID(ID1);
                    if (!capacitor.ChildrenID.Contains(wire.ID))capacitor.ChildrenID.Add(wire.ID);
                    capacitor.OutputNetID = net.ID;
                }
            }
            // This test is independent of the segment 0 test above. With a Ptlist of just two
            // points, the single segment 0 is also Count - 2, and both end parts are updated in
            // one call. With four points the segments are 0 to 2: index 2 updates ID2's part and
            // index 1 updates nothing.
            if (segmentIndex == Ptlist.Count - 2)
            {
                
                // The ID2 side applies the same rules as the ID1 side, using ID2 and ID2Terminal.
                if (ID2.Contains("Load"))
                {
                    Load load = designCanvas.findLoadByID(ID2);
                    if (!load.ChildrenID.Contains(wire.ID)) load.ChildrenID.Add(wire.ID);
                    load.NetID = net.ID;
                }
                if (ID2.Contains("Power"))
                {
                    Power power = designCanvas.findPowerByID(ID2);
                    if (!power.ChildrenID.Contains(wire.ID)) power.ChildrenID.Add(wire.ID);
                    power.NetID = net.ID;
                }
                if (ID2.Contains("SingleControl") && ID2Terminal == "In")
                {
                    Single single = designCanvas.findSingleByID(ID2);
                    if (!single.ChildrenID.Contains(wire.ID)) single.ChildrenID.Add(wire.ID);
                    single.InputNetID = net.ID;
                }
                if (ID2.Contains("SingleControl") && ID2Terminal == "Out")
                {
                    Single single = designCanvas.findSingleByID(ID2);
                    if (!single.ChildrenID.Contains(wire.ID)) single.ChildrenID.Add(wire.ID);
                    single.OutputNetID = net.ID;
                }
                if (ID2.Contains("Resistor") && ID2Terminal == "In")
                {
                    Resistor resistor = designCanvas.findResistorByID(ID2);
                    if (!resistor.ChildrenID.Contains(wire.ID)) resistor.ChildrenID.Add(wire.ID);
                    resistor.InputNetID = net.ID;
                }
                if (ID2.Contains("Resistor") && ID2Terminal == "Out")
                {
                    Resistor resistor = designCanvas.findResistorByID(ID2);
                    if (!resistor.ChildrenID.Contains(wire.ID)) resistor.ChildrenID.Add(wire.ID);
                    resistor.OutputNetID = net.ID;
                }
                if (ID2.Contains("LDO") && ID2Terminal == "In")
                {
                    LDO ldo = designCanvas.findLDOByID(ID2);
                    if (!ldo.ChildrenID.Contains(wire.ID)) ldo.ChildrenID.Add(wire.ID);
                    ldo.InputNetID = net.ID;
                }
                if (ID2.Contains("LDO") && ID2Terminal == "Out")
                {
                    LDO ldo = designCanvas.findLDOByID(ID2);
                    if (!ldo.ChildrenID.Contains(wire.ID)) ldo.ChildrenID.Add(wire.ID);
                    ldo.OutputNetID = net.ID;
                }
                if (ID2.Contains("DualControl") && ID2Terminal == "In")
                {
                    Dual dual = designCanvas.findDualByID(ID2);
                    if (!dual.ChildrenID.Contains(wire.ID)) dual.ChildrenID.Add(wire.ID);
                    dual.InputNetID = net.ID;
                }
                if (ID2.Contains("DualControl") && ID2Terminal == "Out1")
                {
                    Dual dual = designCanvas.findDualByID(ID2);
                    if (!dual.ChildrenID.Contains(wire.ID)) dual.ChildrenID.Add(wire.ID);
                    dual.OutputNetID1 = net.ID;
                }
                if (ID2.Contains("DualControl") && ID2Terminal == "Out2")
                {
                    Dual dual = designCanvas.findDualByID(ID2);
                    if (!dual.ChildrenID.Contains(wire.ID)) dual.ChildrenID.Add(wire.ID);
                    dual.OutputNetID2 = net.ID;
                }
                if (ID2.Contains("Capacitor") && ID2Terminal == "In")
                {
                    Capacitor capacitor = designCanvas.findCapacitorByID(ID2);
                    if (!capacitor.ChildrenID.Contains(wire.ID)) capacitor.ChildrenID.Add(wire.ID);
                    capacitor.InputNetID = net.ID;
                }
                // This is the last check. A part type not named in these tests leaves ChildrenID
                // and the net fields at this end untouched.
                if (ID2.Contains("Capacitor") && ID2Terminal == "Out")
                {
                    Capacitor capacitor = designCanvas.findCapacitorByID(ID2);
                    if (!capacitor.ChildrenID.Contains(wire.ID)) capacitor.ChildrenID.Add(wire.ID);
                    capacitor.OutputNetID = net.ID;
                }
            }
        }
    }
}
