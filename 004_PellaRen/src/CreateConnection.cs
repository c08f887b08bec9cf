/*
 * Records the creation of a net connection between two parts on a DesignCanvas as an undoable
 * diagram command. The constructor stores the canvas, net, route points and two part IDs, and
 * works out which terminal of each part the route touches. Execute splits the route into one
 * WireControl per segment, numbers the wires from WireIndex, and links neighbouring wires to each
 * other through ChildrenID. It also links the end wires and the net ID back to both parts, then
 * adds the wires and the net to the canvas. Undo clears these links, removes the wires and the
 * net, and rewinds WireIndex, so Redo, which only calls Execute, builds fresh wires with the same
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PellaRen;
using System.Windows;

namespace PellaRen
{
    /// <summary>
    /// Execute advances WireIndex once per wire it creates, and Undo moves it back by the same
    /// count. After either call, the property holds either the last wire number this command used
    /// or the number it started from.
    /// </summary>
    class CreateConnection : IDiagramCommand
    {
        /// <summary>
        /// Gets or sets the DesignCanvas the connection is drawn on.
        /// </summary>
        private DesignCanvas _designCanvas;
        /// <summary>
        /// Every part and wire lookup in this command goes through this canvas. Execute and Undo
        /// both decide whether to act by checking whether the net is among its Children.
        /// </summary>
        public DesignCanvas designCanvas
        {
            get { return _designCanvas; }
            set { _designCanvas = value; }
        }
        /// <summary>
        /// Gets or sets the net which is created.
        /// </summary>
        private NetConnection _net;
        /// <summary>
        /// The net whose WireSeries, WireSeriesID and PartIDList lists are filled by Execute and
        /// emptied by Undo. Its ID is stamped onto every wire and onto the net ID fields of the
        /// connected parts.
        /// </summary>
        public NetConnection net
        {
            get { return _net; }
            set { _net = value; }
        }
        /// <summary>
        /// Both IDs are matched by substring, such as "Load", "Power", "SingleControl", "Resistor",
        /// "LDO", "DualControl" or "Capacitor", to choose which canvas lookup and which net ID
        /// fields apply.
        /// </summary>
        private string _id1;
        private string _id2;
        #region ID1
        /// <summary>
        /// Gets or sets the ID of the first part.
        /// </summary>
        public string ID1
        {
            get { return _id1; }
            set { _id1 = value; }
        }
        #endregion
        #region ID2
        /// <summary>
        /// Gets or sets the ID of the second part.
        /// </summary>
        public string ID2
        {
            get { return _id2; }
            set { _id2 = value; }
        }
        #endregion
        #region Ptlist
        /// <summary>
        /// Route points in drawing order. Each consecutive pair becomes one wire, so N points give
        /// N-1 wires. The first point is expected at part ID1 and the last at part ID2.
        /// </summary>
        private List<System.Windows.Point> _ptlist;

        public List<System.Windows.Point> Ptlist
        {
            get { return _ptlist; }
            set { _ptlist = value; }
        }
        #endregion

        #region WireIndex
        /// <summary>
        /// Holds the number of the last wire created. A new wire takes this value plus one, and the
        /// property is updated as each wire is made.
        /// </summary>
        private int _wireIndex;

        public int WireIndex
        {
            get { return _wireIndex; }
            set { _wireIndex = value; }
        }
        #endregion
        #region Terminals
        /// <summary>
        /// Terminal of part ID1 that the route touches: "In" or "Out", or for a dual part "In",
        /// "Out1" or "Out2". It stays null when no terminal coordinate is in the route and for Load
        /// and Power parts, whose code here never sets it.
        /// </summary>
        private string _id1Terminal;

        public string ID1Terminal
        {
            get { return _id1Terminal; }
            set { _id1Terminal = value; }
        }

        /// <summary>
        /// Terminal of part ID2, worked out the same way as ID1Terminal. AddWireToSPart and Undo
        /// use it to pick which net ID field of the part to set or clear.
        /// </summary>
        private string _id2Terminal;

        public string ID2Terminal
        {
            get { return _id2Terminal; }
            set { _id2Terminal = value; }
        }
        #endregion
        /// <summary>
        /// Initializes a new instance of the CreateConnection class.
        /// </summary>
        /// <param name="canvas">The DesignCanvas the connection is drawn on.</param>
        /// <param name="netConnection">The net which is created.</param>
        /// <param name="ptlist">The points the wires run through.</param>
        /// <param name="wireIndex">The index of the last wire.</param>
        /// <param name="id1">The ID of the first part.</param>
        /// <param name="id2">The ID of the second part.</param>
        public CreateConnection(DesignCanvas canvas, NetConnection netConnection, List<Point> ptlist, int wireIndex, string id1, string id2)
        {
            // The null checks come before any canvas lookup, because the terminal detection below
            // dereferences canvas, ptlist and both IDs. wireIndex is a value type and needs no
            // check.
            if (canvas == null)
                throw new ArgumentNullException("canvas");

            if (netConnection == null)
                throw new ArgumentNullException("net");

            if (ptlist == null)
                throw new ArgumentNullException("Pointlist");

            if (id1 == null)
                throw new ArgumentNullException("ID1");

            if (id2 == null)
                throw new ArgumentNullException("ID2");

            // The canvas must be stored before terminal detection, which calls the lookup methods
            // through the designCanvas property rather than through the parameter.
            designCanvas = canvas;
            net = netConnection;
            Ptlist = ptlist;
            this.WireIndex = wireIndex;

            #region Terminals
            // Terminal detection tests whether a terminal coordinate of the part appears in the
            // route. List.Contains compares Points by exact X and Y values, so a route point that
            // is off by even a fraction gives no match and leaves the terminal null.
            if (id1.Contains("SingleControl"))
            {
                Single singlePart = designCanvas.findSingleByID(id1);
                // Both tests run, and the later one wins. If a route passes through both the input
                // and output coordinates, the terminal ends up as "Out".
                if (ptlist.Contains(singlePart.InputTerminalCoord))
                    ID1Terminal = "In";
                if (ptlist.Contains(singlePart.OutputTerminalCoord))
                    ID1Terminal = "Out";
            }
            // The second part is checked against the same coordinate rules. Because the whole
            // route is searched, a point that sits on a terminal of ID2 is also found here, not
            // only the last point.
            if (id2.Contains("SingleControl"))
            {
                Single singlePart = designCanvas.findSingleByID(id2);
                if (ptlist.Contains(singlePart.InputTerminalCoord))
                    ID2Terminal = "In";
                if (ptlist.Contains(singlePart.OutputTerminalCoord))
                    ID2Terminal = "Out";
            }
            // An ID that contains more than one type keyword runs every matching block, and the
            // last block to match decides the terminal.
            if (id1.Contains("Resistor"))
            {
                Resistor resistorPart = designCanvas.findResistorByID(id1);
                if (ptlist.Contains(resistorPart.InputTerminalCoord))
                    ID1Terminal = "In";
                if (ptlist.Contains(resistorPart.OutputTerminalCoord))
                    ID1Terminal = "Out";
            }
            if (id2.Contains("Resistor"))
            {
                Resistor resistorPart = designCanvas.findResistorByID(id2);
                if (ptlist.Contains(resistorPart.InputTerminalCoord))
                    ID2Terminal = "In";
                if (ptlist.Contains(resistorPart.OutputTerminalCoord))
                    ID2Terminal = "Out";
            }
            // Same pattern for LDO parts, found through findLDOByID and using their single input
            // and output coordinates.
            if (id1.Contains("LDO"))
            {
                LDO ldoPart = designCanvas.findLDOByID(id1);
                if (ptlist.Contains(ldoPart.InputTerminalCoord))
                    ID1Terminal = "In";
                if (ptlist.Contains(ldoPart.OutputTerminalCoord))
                    ID1Terminal = "Out";
            }
            if (id2.Contains("LDO"))
            {
                LDO ldoPart = designCanvas.findLDOByID(id2);
                if (ptlist.Contains(ldoPart.InputTerminalCoord))
                    ID2Terminal = "In";
                if (ptlist.Contains(ldoPart.OutputTerminalCoord))
                    ID2Terminal = "Out";
            }
            // Dual parts have two outputs. The tests run In, then Out1, then Out2, so if a route
            // touches several of them the last match is kept. For example, a route through
            // InputTerminalCoord and OutputTerminalCoord2 gives "Out2".
            if (id1.Contains("DualControl"))
            {
                Dual dualPart = designCanvas.findDualByID(id1);
                if (ptlist.Contains(dualPart.InputTerminalCoord))
                    ID1Terminal = "In";
                if (ptlist.Contains(dualPart.OutputTerminalCoord1))
                    ID1Terminal = "Out1";
                if (ptlist.Contains(dualPart.OutputTerminalCoord2))
                    ID1Terminal = "Out2";
            }
            if (id2.Contains("DualControl"))
            {
                Dual dualPart = designCanvas.findDualByID(id2);
                if (ptlist.Contains(dualPart.InputTerminalCoord))
                    ID2Terminal = "In";
                if (ptlist.Contains(dualPart.OutputTerminalCoord1))
                    ID2Terminal = "Out1";
                if (ptlist.Contains(dualPart.OutputTerminalCoord2))
                    ID2Terminal = "Out2";
            }
            // Capacitor detection is the last block, so for an ID that also contains an earlier
            // keyword, its result overrides the earlier ones.
            if (id1.Contains("Capacitor"))
            {
                Capacitor capacitorPart = designCanvas.findCapacitorByID(id1);
                if (ptlist.Contains(capacitorPart.InputTerminalCoord))
                    ID1Terminal = "In";
                if (ptlist.Contains(capacitorPart.OutputTerminalCoord))
                    ID1Terminal = "Out";
            }
            if (id2.Contains("Capacitor"))
            {
                Capacitor capacitorPart = designCanvas.findCapacitorByID(id2);
                if (ptlist.Contains(capacitorPart.InputTerminalCoord))
                    ID2Terminal = "In";
                if (ptlist.Contains(capacitorPart.OutputTerminalCoord))
                    ID2Terminal = "Out";
            }
            #endregion

            // The IDs are stored only after detection, which works from the parameters and so does
            // not depend on these properties.
            this.ID1 = id1;
            this.ID2 = id2;
        }

        #region IDiagramCommand Members

        /// <summary>
        /// Performs the action encapsulated by the IDiagramCommand.
        /// </summary>
        public void Execute()
        {
            // Execute acts only while the net is off the canvas. A second Execute or Redo without
            // an Undo in between does nothing, so wires are not added twice.
            if (net != null && !designCanvas.Children.Contains(net))
            {
                WireControl Scopya;

                    #region Wire_Clone
                    // A two-point route makes one wire that joins the two parts directly. A route
                    // with more points is chained. A route with fewer than two points makes no
                    // wires, but the net is still added to the canvas.
                    if (Ptlist.Count == 2)
                    {
                        Scopya = new WireControl();
                        Scopya.ChildrenID = new List<string>();
                        // The counter is advanced before the ID is built. For example, with
                        // WireIndex 5 the new wire becomes "Wire6" and WireIndex is left at 6.
                        WireIndex = WireIndex + 1;
                        Scopya.ID = "Wire" + Convert.ToString(WireIndex);
                        Scopya.NetId = net.ID;
                        // The single wire lists both end parts as its children. The Contains guard
                        // stops ID2 from being added twice when ID1 and ID2 are equal.
                        if (!Scopya.ChildrenID.Contains(ID1))
                            Scopya.ChildrenID.Add(ID1);
                        if (!Scopya.ChildrenID.Contains(ID2))
                            Scopya.ChildrenID.Add(ID2);


                        // The same wire is linked to both parts, because it is at once the first
                        // and the last segment of the route.
                        AddWireToFPart(Scopya);
                        AddWireToSPart(Scopya);
                        

                        // The endpoints must be set before DrawWire, which draws the segment
                        // between FPoint and SPoint.
                        Scopya.FPoint = Ptlist[0];
                        Scopya.SPoint = Ptlist[1];
                        Scopya.DrawWire();



                        // The net's three lists are created together the first time any wire is
                        // added, so checking WireSeries alone is enough to know that WireSeriesID
                        // and PartIDList also exist.
                        if (net.WireSeries == null)
                        {
                            net.WireSeries = new List<WireControl>();
                            net.WireSeriesID = new List<string>();
                            net.PartIDList = new List<string>();
                        }


                        net.WireSeries.Add(Scopya);
                        net.WireSeriesID.Add(Scopya.ID);
                        // In this branch the wire goes onto the canvas right away. The multi-point
                        // branch instead waits until all segments are built.
                        designCanvas.Children.Add(Scopya);
                        // PartIDList gets the two endpoint part IDs once per Execute. Undo empties
                        // it again.
                        net.PartIDList.Add(ID1);
                        net.PartIDList.Add(ID2);
                    }
                    else if (Ptlist.Count > 2)
                    {

                        // One wire per segment between Ptlist[i] and Ptlist[i+1]. For 4 points and
                        // a starting WireIndex of 5, the loop makes Wire6, Wire7 and Wire8, and
                        // WireIndex ends at 8.
                        for (int i = 0; i < Ptlist.Count - 1; i++)
                        {
                            Scopya = new WireControl();
                            Scopya.ChildrenID = new List<string>();
                            WireIndex = WireIndex + 1;
                            Scopya.ID = "Wire" + Convert.ToString(WireIndex);
                            Scopya.NetId = net.ID;
                            
                            // The first segment links to part ID1 and to the wire that the next
                            // pass will create, whose number is WireIndex + 1. In the example,
                            // Wire6 gets ID1 and "Wire7".
                            if (i == 0)
                            {
                                if (!Scopya.ChildrenID.Contains(ID1))
                                    Scopya.ChildrenID.Add(ID1);
                                // The next wire's ID is predicted here, before that wire exists.
                                // This works only because each pass adds exactly one to WireIndex.
                                if (!Scopya.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex + 1)))
                                {
                                    Scopya.ChildrenID.Add("Wire" + Convert.ToString(WireIndex + 1));
                                }
                                
                            }
                            // Middle segments link to the wires on both sides. In the example,
                            // Wire7 gets "Wire6" and "Wire8". With exactly three points there is
                            // no middle segment, and this block never runs.
                            if (i > 0 && i < Ptlist.Count - 2)
                            {
                                if (!Scopya.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex - 1)))
                                {
                                    Scopya.ChildrenID.Add("Wire" + Convert.ToString(WireIndex - 1));
                                }
                                if (!Scopya.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex + 1)))
                                {
                                    Scopya.ChildrenID.Add("Wire" + Convert.ToString(WireIndex + 1));
                                }
                            }
                            // The last segment links back to the previous wire and to part ID2. In
                            // the example, Wire8 gets "Wire7" and ID2. For three points this is
                            // pass 1, right after the first segment.
                            if (i == Ptlist.Count - 2)
                            {
                                if (!Scopya.ChildrenID.Contains("Wire" + Convert.ToString(WireIndex - 1)))
                                    Scopya.ChildrenID.Add("Wire" + Convert.ToString(WireIndex - 1));
                                if (!Scopya.ChildrenID.Contains(ID2))
                                    Scopya.ChildrenID.Add(ID2);
                                
                            }


                            



                            // Neighbouring segments share an endpoint: this wire's FPoint is the
                            // previous wire's SPoint. This is what makes the drawn route
                            // continuous.
                            Scopya.FPoint = Ptlist[i];
                            Scopya.SPoint = Ptlist[i + 1];
                            Scopya.DrawWire();

                            // The check sits inside the loop so the lists are created on the first
                            // pass. On later passes, and when the net already has lists, nothing
                            // is recreated.
                            if (net.WireSeries == null)
                            {
                                net.WireSeries = new List<WireControl>();
                                net.WireSeriesID = new List<string>();
                                net.PartIDList = new List<string>();
                            }
                            net.WireSeries.Add(Scopya);
                            net.WireSeriesID.Add(Scopya.ID);
                            // Only the first and last segments are tied to the end parts. Middle
                            // wires reach the parts only through their neighbours' ChildrenID.
                            Setup_1stAnd2ndPart(Scopya, i);
                        }



                        // Every wire now held in net.WireSeries is put on the canvas in list
                        // order. This happens only after all ChildrenID links and endpoints have
                        // been set.
                        if (net.WireSeries != null)
                        {
                            for (int i = 0; i < net.WireSeries.Count; i++)
                            {
                                designCanvas.Children.Add(net.WireSeries[i]);
                            }
                            net.PartIDList.Add(ID1);
                            net.PartIDList.Add(ID2);
                        }
                    }
                    #endregion
                // The net itself is added last, after its wires. Adding it is what the guard at
                // the top of Execute and Undo checks for.
                designCanvas.Children.Add(net);
            }
        }

        /// <summary>
        /// count is the segment index from the Execute loop. Segment 0 links to part ID1, and
        /// segment Ptlist.Count - 2 links to part ID2.
        /// </summary>
        private void Setup_1stAnd2ndPart(WireControl wire, int count)
        {
            
            if (count == 0)
            {
                AddWireToFPart(wire);
            }
            // The count != 0 test keeps one segment from linking to both parts. That case belongs
            // to the two-point branch of Execute, which calls both link methods itself.
            if (count != 0 && count == Ptlist.Count - 2)
            {
                AddWireToSPart(wire);
            }
        }

        /// <summary>
        /// Links a wire to part ID2 by adding the wire's ID to the part's ChildrenID and writing
        /// the net ID into the part. Parts with terminals get the net ID in the field that matches
        /// ID2Terminal. If that terminal is null, those parts are not linked at all.
        /// </summary>
        private void AddWireToSPart(WireControl wire)
        {
            // Load and Power parts have a single NetID and no terminal, so they are linked
            // whatever ID2Terminal holds.
            if (ID2.Contains("Load"))
            {
                Load loadParent = designCanvas.findLoadByID(ID2);
                loadParent.ChildrenID.Add(wire.ID);
                loadParent.NetID = net.ID;
            }
            #region Power
            if (ID2.Contains("Power"))
            {
                Power powerParent = designCanvas.findPowerByID(ID2);
                powerParent.ChildrenID.Add(wire.ID);
                powerParent.NetID = net.ID;
            }
            #endregion

            #region Single
            // A single-control part stores separate net IDs for its input and output. Only the one
            // on the side the route reached is set, and the ChildrenID entry is added only if it
            // is not already there.
            if (ID2.Contains("SingleControl") && ID2Terminal == "In")
            {
                Single singleParent = designCanvas.findSingleByID(ID2);
                if (!singleParent.ChildrenID.Contains(wire.ID))
                    singleParent.ChildrenID.Add(wire.ID);
                singleParent.InputNetID = net.ID;
            }
            if (ID2.Contains("SingleControl") && ID2Terminal == "Out")
            {
                Single singleParent = designCanvas.findSingleByID(ID2);
                if (!singleParent.ChildrenID.Contains(wire.ID))
                    singleParent.ChildrenID.Add(wire.ID);
                singleParent.OutputNetID = net.ID;
            }
            #endregion

            #region Resistor
            // Resistor parts follow the same input and output split as single-control parts.
            if (ID2.Contains("Resistor") && ID2Terminal == "In")
            {
                Resistor ResistorParent = designCanvas.findResistorByID(ID2);
                if (!ResistorParent.ChildrenID.Contains(wire.ID))
                    ResistorParent.ChildrenID.Add(wire.ID);
                ResistorParent.InputNetID = net.ID;
            }
            if (ID2.Contains("Resistor") && ID2Terminal == "Out")
            {
                Resistor ResistorParent = designCanvas.findResistorByID(ID2);
                if (!ResistorParent.ChildrenID.Contains(wire.ID))
                    ResistorParent.ChildrenID.Add(wire.ID);
                ResistorParent.OutputNetID = net.ID;
            }
            #endregion

            #region LDO
            // LDO parts use the same rule: "In" sets InputNetID and "Out" sets OutputNetID.
            if (ID2.Contains("LDO") && ID2Terminal == "In")
            {
                LDO LDOParent = designCanvas.findLDOByID(ID2);
                if (!LDOParent.ChildrenID.Contains(wire.ID))
                    LDOParent.ChildrenID.Add(wire.ID);
                LDOParent.InputNetID = net.ID;
            }
            if (ID2.Contains("LDO") && ID2Terminal == "Out")
            {
                LDO LDOParent = designCanvas.findLDOByID(ID2);
                if (!LDOParent.ChildrenID.Contains(wire.ID))
                    LDOParent.ChildrenID.Add(wire.ID);
                LDOParent.OutputNetID = net.ID;
            }
            #endregion

            #region Dual
            // Dual parts use three terminal names. "Out1" and "Out2" write to OutputNetID1 and
            // OutputNetID2, so two nets can hold the two outputs at once.
            if (ID2.Contains("DualControl") && ID2Terminal == "In")
            {
                Dual DualParent = designCanvas.findDualByID(ID2);
                if (!DualParent.ChildrenID.Contains(wire.ID))
                    DualParent.ChildrenID.Add(wire.ID);
                DualParent.InputNetID = net.ID;
            }
            if (ID2.Contains("DualControl") && ID2Terminal == "Out1")
            {
                Dual DualParent = designCanvas.findDualByID(ID2);
                if (!DualParent.ChildrenID.Contains(wire.ID))
                    DualParent.ChildrenID.Add(wire.ID);
                DualParent.OutputNetID1 = net.ID;
            }
            if (ID2.Contains("DualControl") && ID2Terminal == "Out2")
            {
                Dual DualParent = designCanvas.findDualByID(ID2);
                if (!DualParent.ChildrenID.Contains(wire.ID))
                    DualParent.ChildrenID.Add(wire.ID);
                DualParent.OutputNetID2 = net.ID;
            }
            #endregion

            #region Capacitor
            // Capacitor parts are linked the same way, and only when a terminal was found for ID2.
            if (ID2.Contains("Capacitor") && ID2Terminal == "In")
            {
                Capacitor CapacitorParent = designCanvas.findCapacitorByID(ID2);
                if (!CapacitorParent.ChildrenID.Contains(wire.ID))
                    CapacitorParent.ChildrenID.Add(wire.ID);
                CapacitorParent.InputNetID = net.ID;
            }
            if (ID2.Contains("Capacitor") && ID2Terminal == "Out")
            {
                Capacitor CapacitorParent = designCanvas.findCapacitorByID(ID2);
                if (!CapacitorParent.ChildrenID.Contains(wire.ID))
                    CapacitorParent.ChildrenID.Add(wire.ID);
                CapacitorParent.OutputNetID = net.ID;
            }
            #endregion
        }

        /// <summary>
        /// Mirror of AddWireToSPart for part ID1, driven by ID1Terminal. Here every part type, Load
        /// and Power included, skips adding a wire ID that its ChildrenID already holds.
        /// </summary>
        private void AddWireToFPart(WireControl wire)
        {
            #region Load
                // Load and Power parts are linked whenever the ID matches, because no terminal is
                // ever found for them.
                if (ID1.Contains("Load"))
                {
                    Load loadParent = designCanvas.findLoadByID(ID1);
                    if (!loadParent.ChildrenID.Contains(wire.ID))
                        loadParent.ChildrenID.Add(wire.ID);
                    loadParent.NetID = net.ID;
                }
            #endregion
            #region Power
                if (ID1.Contains("Power"))
                {
                    Power powerParent = designCanvas.findPowerByID(ID1);
                    if (!powerParent.ChildrenID.Contains(wire.ID))
                        powerParent.ChildrenID.Add(wire.ID);
                    powerParent.NetID = net.ID;
                }
            #endregion
            #region Single
                // For terminal-based parts, nothing is linked unless the constructor found one of
                // this part's terminal coordinates in the route.
                if (ID1.Contains("SingleControl") && ID1Terminal == "In")
                {

                    Single singleParent = designCanvas.findSingleByID(ID1);
                    if (!singleParent.ChildrenID.Contains(wire.ID))
                        singleParent.ChildrenID.Add(wire.ID);
                    singleParent.InputNetID = net.ID;
                }
                if (ID1.Contains("SingleControl") && ID1Terminal == "Out")
                {

                    Single singleParent = designCanvas.findSingleByID(ID1);
                    if (!singleParent.ChildrenID.Contains(wire.ID))
                        singleParent.ChildrenID.Add(wire.ID);
                    singleParent.OutputNetID = net.ID;
                }
            #endregion
            #region Resistor
                if (ID1.Contains("Resistor") && ID1Terminal == "In")
                {
                    Resistor ResistorParent = designCanvas.findResistorByID(ID1);
                    if (!ResistorParent.ChildrenID.Contains(wire.ID))
                        ResistorParent.ChildrenID.Add(wire.ID);
                    ResistorParent.InputNetID = net.ID;
                }
                if (ID1.Contains("Resistor") && ID1Terminal == "Out")
                {
                    Resistor ResistorParent = designCanvas.findResistorByID(ID1);
                    if (!ResistorParent.ChildrenID.Contains(wire.ID))
                        ResistorParent.ChildrenID.Add(wire.ID);
                    ResistorParent.OutputNetID = net.ID;
                }
            #endregion
            #region LDO
                if (ID1.Contains("LDO") && ID1Terminal == "In")
                {
                    LDO LDOParent = designCanvas.findLDOByID(ID1);
                    if (!LDOParent.ChildrenID.Contains(wire.ID))
                        LDOParent.ChildrenID.Add(wire.ID);
                    LDOParent.InputNetID = net.ID;
                }
                if (ID1.Contains("LDO") && ID1Terminal == "Out")
                {
                    LDO LDOParent = designCanvas.findLDOByID(ID1);
                    if (!LDOParent.ChildrenID.Contains(wire.ID))
                        LDOParent.ChildrenID.Add(wire.ID);
                    LDOParent.OutputNetID = net.ID;
                }
            #endregion
            #region Dual
                // The three Dual terminal names are checked one after another. Only one can match,
                // because ID1Terminal holds a single value.
                if (ID1.Contains("DualControl") && ID1Terminal == "In")
                {
                    Dual DualParent = designCanvas.findDualByID(ID1);
                    if (!DualParent.ChildrenID.Contains(wire.ID))
                        DualParent.ChildrenID.Add(wire.ID);
                    DualParent.InputNetID = net.ID;
                }
                if (ID1.Contains("DualControl") && ID1Terminal == "Out1")
                {
                    Dual DualParent = designCanvas.findDualByID(ID1);
                    if (!DualParent.ChildrenID.Contains(wire.ID))
                        DualParent.ChildrenID.Add(wire.ID);
                    DualParent.OutputNetID1 = net.ID;
                }

                if (ID1.Contains("DualControl") && ID1Terminal == "Out2")
                {
                    Dual DualParent = designCanvas.findDualByID(ID1);
                    if (!DualParent.ChildrenID.Contains(wire.ID))
                        DualParent.ChildrenID.Add(wire.ID);
                    DualParent.OutputNetID2 = net.ID;
                }
            #endregion
            #region Capacitor
                if (ID1.Contains("Capacitor") && ID1Terminal == "In")
                {
                    Capacitor CapacitorParent = designCanvas.findCapacitorByID(ID1);
                    if (!CapacitorParent.ChildrenID.Contains(wire.ID))
                        CapacitorParent.ChildrenID.Add(wire.ID);
                    CapacitorParent.InputNetID = net.ID;
                }
                if (ID1.Contains("Capacitor") && ID1Terminal == "Out")
                {
                    Capacitor CapacitorParent = designCanvas.findCapacitorByID(ID1);
                    if (!CapacitorParent.ChildrenID.Contains(wire.ID))
                        CapacitorParent.ChildrenID.Add(wire.ID);
                    CapacitorParent.OutputNetID = net.ID;
                }
            #endregion
            
        }


        /// <summary>
        /// Acts only while the net is on the canvas, which is the reverse of the guard in Execute.
        /// It runs in three steps: clear net IDs on the two end parts, detach wire IDs from the
        /// parts' ChildrenID, then take the wires and the net off the canvas.
        /// </summary>
        public void Undo()
        {
            if (net != null && designCanvas.Children.Contains(net))
            {
                // These locals are filled below with the matched canvas elements. The starting
                // instances are replaced whenever a match is found.
                Load Scopy = new Load();
                Power Scopy1 = new Power();
                Single Scopy2 = new Single();
                Dual Scopy3 = new Dual();
                Resistor Scopy4 = new Resistor();
                LDO Scopy5 = new LDO();
                Capacitor Scopy6 = new Capacitor();
                // Parts are found here by scanning canvas children and testing each element's
                // Name, not through the find lookups used elsewhere. A part is cleared only if its
                // ID equals ID1 or ID2.
                foreach (FrameworkElement element in designCanvas.Children)
                {
                    // Both comparisons run for each element, so a part that is both ID1 and ID2 is
                    // cleared once for each role.
                    if (element.Name.Contains("LoadControl"))
                    {
                        if ((element as Load).ID == ID2)
                        {
                            Scopy = element as Load;
                            Scopy.NetID = null;
                        }
                        if ((element as Load).ID == ID1)
                        {
                            Scopy = element as Load;
                            Scopy.NetID = null;
                        }
                    }
                    // Load and Power parts lose their single NetID whichever terminal was
                    // recorded.
                    if (element.Name.Contains("Power"))
                    {
                        if ((element as Power).ID == ID2)
                        {
                            Scopy1 = element as Power;
                            Scopy1.NetID = null;
                        }
                        if ((element as Power).ID == ID1)
                        {
                            Scopy1 = element as Power;
                            Scopy1.NetID = null;
                        }
                    }
                    // For terminal-based parts, only the net ID on the terminal this connection
                    // used is cleared. A net on the part's other terminal stays in place.
                    if (element.Name.Contains("SingleControl"))
                    {
                        if ((element as Single).ID == ID2)
                        {
                            Scopy2 = element as Single;
                            if(ID2Terminal == "In")
                                Scopy2.InputNetID = null;
                            
                            if (ID2Terminal == "Out")
                                Scopy2.OutputNetID = null;
                        }
                        if ((element as Single).ID == ID1)
                        {
                            Scopy2 = element as Single;
                            if (ID1Terminal == "In")
                                Scopy2.InputNetID = null;

                            if (ID1Terminal == "Out")
                                Scopy2.OutputNetID = null;
                        }
                    }
                    if (element.Name.Contains("ResistorControl"))
                    {
                        if ((element as Resistor).ID == ID2)
                        {
                            Scopy4 = element as Resistor;
                            if (ID2Terminal == "In")
                                Scopy4.InputNetID = null;

                            if (ID2Terminal == "Out")
                                Scopy4.OutputNetID = null;
                        }
                        if ((element as Resistor).ID == ID1)
                        {
                            Scopy4 = element as Resistor;
                            if (ID1Terminal == "In")
                                Scopy4.InputNetID = null;

                            if (ID1Terminal == "Out")
                                Scopy4.OutputNetID = null;
                        }
                    }
                    if (element.Name.Contains("LDOControl"))
                    {
                        if ((element as LDO).ID == ID2)
                        {
                            Scopy5 = element as LDO;
                            if (ID2Terminal == "In")
                                Scopy5.InputNetID = null;

                            if (ID2Terminal == "Out")
                                Scopy5.OutputNetID = null;
                        }
                        if ((element as LDO).ID == ID1)
                        {
                            Scopy5 = element as LDO;
                            if (ID1Terminal == "In")
                                Scopy5.InputNetID = null;

                            if (ID1Terminal == "Out")
                                Scopy5.OutputNetID = null;
                        }
                    }
                    // A dual part clears InputNetID, OutputNetID1 or OutputNetID2, depending on
                    // the terminal recorded for that end.
                    if (element.Name.Contains("DualControl"))
                    {
                        if ((element as Dual).ID == ID2)
                        {
                            Scopy3 = element as Dual;
                            if (ID2Terminal == "In")
                                Scopy3.InputNetID = null;

                            if (ID2Terminal == "Out1")
                                Scopy3.OutputNetID1 = null;

                            if (ID2Terminal == "Out2")
                                Scopy3.OutputNetID2 = null;
                        }
                        if ((element as Dual).ID == ID1)
                        {
                            Scopy3 = element as Dual;
                            if (ID1Terminal == "In")
                                Scopy3.InputNetID = null;

                            if (ID1Terminal == "Out1")
                                Scopy3.OutputNetID1 = null;

                            if (ID1Terminal == "Out2")
                                Scopy3.OutputNetID2 = null;
                        }
                    }
                    if (element.Name.Contains("Capacitor"))
                    {
                        if ((element as Capacitor).ID == ID2)
                        {
                            Scopy6 = element as Capacitor;
                            if (ID2Terminal == "In")
                                Scopy6.InputNetID = null;

                            if (ID2Terminal == "Out")
                                Scopy6.OutputNetID = null;
                        }
                        if ((element as Capacitor).ID == ID1)
                        {
                            Scopy6 = element as Capacitor;
                            if (ID1Terminal == "In")
                                Scopy6.InputNetID = null;

                            if (ID1Terminal == "Out")
                                Scopy6.OutputNetID = null;
                        }
                    }
                }
                // Wire IDs are detached and wires removed only when Execute actually created
                // wires. For a route of fewer than two points, Undo just clears the net IDs and
                // removes the net, and WireIndex is left alone.
                if (net.WireSeries != null && net.WireSeries.Count > 0)
                {
                    // Load and Power parts have their ChildrenID emptied completely, including
                    // wire IDs that belong to other nets.
                    if (ID1.Contains("Load"))
                    {
                        Load CScopythat;
                        CScopythat = new Load();
                        CScopythat = designCanvas.findLoadByID(ID1);
                        while (CScopythat.ChildrenID.Count != 0)
                            CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[0]);
                    }
                    if (ID2.Contains("Load"))
                    {
                        Load CScopythat;
                        CScopythat = new Load();
                        CScopythat = designCanvas.findLoadByID(ID2);
                        while (CScopythat.ChildrenID.Count != 0)
                            CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[0]);
                    }

                    if (ID1.Contains("Power"))
                    {
                        Power CScopythat;
                        CScopythat = new Power();
                        CScopythat = designCanvas.findPowerByID(ID1);
                        while (CScopythat.ChildrenID.Count != 0)
                            CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[0]);
                    }
                    if (ID2.Contains("Power"))
                    {
                        Power CScopythat;
                        CScopythat = new Power();
                        CScopythat = designCanvas.findPowerByID(ID2);
                        while (CScopythat.ChildrenID.Count != 0)
                            CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[0]);
                    }

                    // Other part types remove only the wire IDs whose wire, found with
                    // findWireControlByID, carries this net's ID. Wires of other nets stay
                    // attached. This runs before the wires are taken off the canvas.
                    if (ID1.Contains("SingleControl"))
                    {
                        Single CScopythat;
                        CScopythat = new Single();
                        CScopythat = designCanvas.findSingleByID(ID1);
                        for (int i = 0; i < CScopythat.ChildrenID.Count; i++)
                        {
                            WireControl CScope;
                            CScope = new WireControl();
                            // Each child ID is resolved to its wire on the canvas, so that wire's
                            // NetId can be compared with the net's ID.
                            CScope = designCanvas.findWireControlByID(CScopythat.ChildrenID[i]);
                            if (CScope.NetId == net.ID)
                                CScopythat.ChildrenID.Remove(CScope.ID);
                        }

                    }
                    if (ID2.Contains("SingleControl"))
                    {
                        Single CScopythat;
                        CScopythat = new Single();
                        CScopythat = designCanvas.findSingleByID(ID2);
                        for (int i = 0; i < CScopythat.ChildrenID.Count; i++)
                        {
                            // The same net-based filtering used for single-control parts, written
                            // with the lookup inline.
                            if (designCanvas.findWireControlByID(CScopythat.ChildrenID[i]).NetId == net.ID)
                                CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[i]);
                        }
                    }
                    if (ID1.Contains("LDO"))
                    {
                        LDO CScopythat;
                        CScopythat = new LDO();
                        CScopythat = designCanvas.findLDOByID(ID1);
                        for (int i = 0; i < CScopythat.ChildrenID.Count; i++)
                        {
                            if (designCanvas.findWireControlByID(CScopythat.ChildrenID[i]).NetId == net.ID)
                                CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[i]);
                        }
                    }
                    if (ID2.Contains("LDO"))
                    {
                        LDO CScopythat;
                        CScopythat = new LDO();
                        CScopythat = designCanvas.findLDOByID(ID2);
                        for (int i = 0; i < CScopythat.ChildrenID.Count; i++)
                        {
                            if (designCanvas.findWireControlByID(CScopythat.ChildrenID[i]).NetId == net.ID)
                                CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[i]);
                        }
                    }

                    if (ID1.Contains("Resistor"))
                    {
                        Resistor CScopythat;
                        CScopythat = new Resistor();
                        CScopythat = designCanvas.findResistorByID(ID1);
                        for (int i = 0; i < CScopythat.ChildrenID.Count; i++)
                        {
                            if (designCanvas.findWireControlByID(CScopythat.ChildrenID[i]).NetId == net.ID)
                                CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[i]);
                        }
                    }
                    if (ID2.Contains("Resistor"))
                    {
                        Resistor CScopythat;
                        CScopythat = new Resistor();
                        CScopythat = designCanvas.findResistorByID(ID2);
                        for (int i = 0; i < CScopythat.ChildrenID.Count; i++)
                        {
                            if (designCanvas.findWireControlByID(CScopythat.ChildrenID[i]).NetId == net.ID)
                                CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[i]);
                        }
                    }

                    if (ID1.Contains("DualControl"))
                    {
                        Dual CScopythat;
                        CScopythat = new Dual();
                        CScopythat = designCanvas.findDualByID(ID1);
                        for (int i = 0; i < CScopythat.ChildrenID.Count; i++)
                        {
                            if (designCanvas.findWireControlByID(CScopythat.ChildrenID[i]).NetId == net.ID)
                                CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[i]);
                        }
                    }
                    if (ID2.Contains("DualControl"))
                    {
                        Dual CScopythat;
                        CScopythat = new Dual();
                        CScopythat = designCanvas.findDualByID(ID2);
                        for (int i = 0; i < CScopythat.ChildrenID.Count; i++)
                        {
                            if (designCanvas.findWireControlByID(CScopythat.ChildrenID[i]).NetId == net.ID)
                                CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[i]);
                        }
                    }

                    if (ID1.Contains("Capacitor"))
                    {
                        Capacitor CScopythat;
                        CScopythat = new Capacitor();
                        CScopythat = designCanvas.findCapacitorByID(ID1);
                        for (int i = 0; i < CScopythat.ChildrenID.Count; i++)
                        {
                            if (designCanvas.findWireControlByID(CScopythat.ChildrenID[i]).NetId == net.ID)
                                CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[i]);
                        }
                    }
                    if (ID2.Contains("Capacitor"))
                    {
                        Capacitor CScopythat;
                        CScopythat = new Capacitor();
                        CScopythat = designCanvas.findCapacitorByID(ID2);
                        for (int i = 0; i < CScopythat.ChildrenID.Count; i++)
                        {
                            if (designCanvas.findWireControlByID(CScopythat.ChildrenID[i]).NetId == net.ID)
                                CScopythat.ChildrenID.Remove(CScopythat.ChildrenID[i]);
                        }
                    }



                    // Removes from the canvas every wire that Execute recorded in net.WireSeries.
                    for (int i = 0; i < net.WireSeries.Count; i++)
                    {
                        designCanvas.Children.Remove(net.WireSeries[i]);
                    }

                    // Empties the net's three lists one item at a time. The lists themselves stay
                    // in place, so a later Execute appends to them and does not recreate them.
                    while (net.WireSeries.Count != 0)
                    {
                        net.WireSeries.Remove(net.WireSeries[0]);
                    }
                    while (net.WireSeriesID.Count != 0)
                    {
                        net.WireSeriesID.Remove(net.WireSeriesID[0]);
                    }
                    while (net.PartIDList.Count != 0)
                    {
                        net.PartIDList.Remove(net.PartIDList[0]);
                    }
                   // Rewinds the counter by the number of wires made, one per segment. In the
                   // four-point example, WireIndex goes from 8 back to 5, and a Redo would again
                   // create Wire6 to Wire8.
                   WireIndex = WireIndex - (Ptlist.Count - 1);
                   
                }
                // Taking the net off the canvas last re-arms Execute's guard, so Redo can rebuild
                // the connection.
                designCanvas.Children.Remove(net);
            }
        }

        /// <summary>
        /// Performs the action encapsulated by the IDiagramCommand again.
        /// </summary>
        public void Redo()
        {
            // Redo rebuilds through Execute, which creates new WireControl instances rather than
            // putting back the ones that Undo removed.
            Execute();
        }

        /// <summary>
        /// Label built from the net's ID each time it is read. Reading it with a null net would
        /// throw, and assigned values are ignored.
        /// </summary>
        public string Title
        {
            get
            {
                return "Create " + net.ID;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always reports group 0, and assignments are ignored.
        /// </summary>
        public int Grouping
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        #endregion
    }
}
