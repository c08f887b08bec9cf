/*
 * Reverses a junction edit on the design canvas by merging wire segments back into one original
 * wire and bringing net membership back into line. DirectConPartDrag_IsoPart_To_Wire takes the
 * part named by ID1 and its terminal ID1Terminal. It finds the wire attached to that terminal and
 * reports whether that wire has exactly two connections. The two undo routines then extend
 * OriginalWire to AddedWire's start point, re-point every neighbour that referenced AddedWire to
 * OriginalWire, and delete the surplus wires. Finally they stamp net.ID on every wire and part
 * terminal reached from net.WireSeries. All of them work on the shared designCanvas lookups and
 * the command's net field, and Redo simply re-runs Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Printing;

namespace PellaRen
{
    partial class AddJunction : IDiagramCommand
    {
        #region addindirect part to wire

        /// <summary>
        /// Returns true when the wire on the part's chosen terminal has exactly two entries in its
        /// ChildrenID. Each part kind is tested by substring on ID1 in an independent if rather
        /// than an else-if chain, so only the ref parameter for the matching kind and newwire are
        /// assigned; the other ref arguments keep whatever the caller passed in.
        /// </summary>
        private bool DirectConPartDrag_IsoPart_To_Wire(ref Load isoload, ref Power isopower, ref Single isoconverter, ref LDO isoldo, ref Resistor isoresistor, ref Dual isoDualControl, ref Capacitor isocap, ref WireControl newwire) //connection made if this function returns TRUE 
        {
            // Stays false when ID1 matches no kind, when the terminal name is not recognised, or
            // when no child wire carries the terminal's net id.
            bool rc = false;

            // Power and Load have a single connection, so their first child is taken as the wire
            // without consulting any terminal.
            if (this.ID1.Contains("Power"))
            {
                isopower = designCanvas.findPowerByID(this.ID1);
                // The part's NetID is cleared before the connection count is checked, so it is
                // left null even when the method returns false.
                isopower.NetID = null;
                newwire = designCanvas.findWireControlByID(isopower.ChildrenID[0]);
                // Exactly two children is the only count accepted; a wire with one or three
                // children leaves rc false.
                if (newwire.ChildrenID.Count == 2)
                {
                    rc = true;
                }
            }
            if (this.ID1.Contains("Load"))
            {
                isoload = designCanvas.findLoadByID(this.ID1);
                isoload.NetID = null;
                newwire = designCanvas.findWireControlByID(isoload.ChildrenID[0]);
                if (newwire.ChildrenID.Count == 2)
                {
                    rc = true;
                }
            }
            // For parts with input and output terminals, ID1Terminal chooses which stored net id
            // identifies the wire. Any terminal string other than "In" or "Out" skips both loops.
            if (this.ID1.Contains("SingleControl"))
            {
                isoconverter = designCanvas.findSingleByID(this.ID1);
                if (this.ID1Terminal == "In")
                {
                    // Every child is scanned without breaking, so newwire ends as the last child
                    // whose NetId matches, while rc is true if any match had two children.
                    // Example: children W1 (match, 3 children) then W2 (match, 2 children) gives
                    // newwire W2 and true; in the reverse order newwire is W1 and rc is still
                    // true.
                    for (int i = 0; i < isoconverter.ChildrenID.Count; i++)
                    {
                        // Every entry in the part's ChildrenID is looked up as a wire, so the
                        // part's children are expected to be wire ids.
                        if (designCanvas.findWireControlByID(isoconverter.ChildrenID[i]).NetId == isoconverter.InputNetID)
                        {
                            newwire = designCanvas.findWireControlByID(isoconverter.ChildrenID[i]);
                            if (newwire.ChildrenID.Count == 2)
                            {
                                rc = true;
                            }
                        }
                    }
                }
                else if (this.ID1Terminal == "Out")
                {
                    for (int i = 0; i < isoconverter.ChildrenID.Count; i++)
                    {
                        if (designCanvas.findWireControlByID(isoconverter.ChildrenID[i]).NetId == isoconverter.OutputNetID)
                        {
                            newwire = designCanvas.findWireControlByID(isoconverter.ChildrenID[i]);
                            if (newwire.ChildrenID.Count == 2)
                            {
                                rc = true;
                            }
                        }
                    }
                }
            }
            // Same terminal-driven search as the single converter, using the LDO's input or output
            // net id.
            if (this.ID1.Contains("LDO"))
            {
                isoldo = designCanvas.findLDOByID(this.ID1);
                if (this.ID1Terminal == "In")
                {
                    for (int i = 0; i < isoldo.ChildrenID.Count; i++)
                    {
                        if (designCanvas.findWireControlByID(isoldo.ChildrenID[i]).NetId == isoldo.InputNetID)
                        {
                            newwire = designCanvas.findWireControlByID(isoldo.ChildrenID[i]);
                            if (newwire.ChildrenID.Count == 2)
                            {
                                rc = true;
                            }
                        }
                    }
                }
                else if (this.ID1Terminal == "Out")
                {
                    for (int i = 0; i < isoldo.ChildrenID.Count; i++)
                    {
                        if (designCanvas.findWireControlByID(isoldo.ChildrenID[i]).NetId == isoldo.OutputNetID)
                        {
                            newwire = designCanvas.findWireControlByID(isoldo.ChildrenID[i]);
                            if (newwire.ChildrenID.Count == 2)
                            {
                                rc = true;
                            }
                        }
                    }
                }
            }
            // Same terminal-driven search, with the resistor's two sides treated as input and
            // output.
            if (this.ID1.Contains("Resistor"))
            {
                isoresistor = designCanvas.findResistorByID(this.ID1);
                if (this.ID1Terminal == "In")
                {
                    for (int i = 0; i < isoresistor.ChildrenID.Count; i++)
                    {
                        if (designCanvas.findWireControlByID(isoresistor.ChildrenID[i]).NetId == isoresistor.InputNetID)
                        {
                            newwire = designCanvas.findWireControlByID(isoresistor.ChildrenID[i]);
                            if (newwire.ChildrenID.Count == 2)
                            {
                                rc = true;
                            }
                        }
                    }
                }
                else if (this.ID1Terminal == "Out")
                {
                    for (int i = 0; i < isoresistor.ChildrenID.Count; i++)
                    {
                        if (designCanvas.findWireControlByID(isoresistor.ChildrenID[i]).NetId == isoresistor.OutputNetID)
                        {
                            newwire = designCanvas.findWireControlByID(isoresistor.ChildrenID[i]);
                            if (newwire.ChildrenID.Count == 2)
                            {
                                rc = true;
                            }
                        }
                    }
                }
            }
            // Same terminal-driven search, with the capacitor's two sides treated as input and
            // output.
            if (this.ID1.Contains("Capacitor"))
            {
                isocap = designCanvas.findCapacitorByID(this.ID1);
                if (this.ID1Terminal == "In")
                {
                    for (int i = 0; i < isocap.ChildrenID.Count; i++)
                    {
                        if (designCanvas.findWireControlByID(isocap.ChildrenID[i]).NetId == isocap.InputNetID)
                        {
                            newwire = designCanvas.findWireControlByID(isocap.ChildrenID[i]);
                            if (newwire.ChildrenID.Count == 2)
                            {
                                rc = true;
                            }
                        }
                    }
                }
                else if (this.ID1Terminal == "Out")
                {
                    for (int i = 0; i < isocap.ChildrenID.Count; i++)
                    {
                        if (designCanvas.findWireControlByID(isocap.ChildrenID[i]).NetId == isocap.OutputNetID)
                        {
                            newwire = designCanvas.findWireControlByID(isocap.ChildrenID[i]);
                            if (newwire.ChildrenID.Count == 2)
                            {
                                rc = true;
                            }
                        }
                    }
                }
            }
            // The dual part has one input and two outputs, so it accepts "In", "Out1" and "Out2"
            // and matches them against InputNetID, OutputNetID1 and OutputNetID2.
            if (this.ID1.Contains("DualControl"))
            {
                isoDualControl = designCanvas.findDualByID(this.ID1);
                if (this.ID1Terminal == "In")
                {
                    for (int i = 0; i < isoDualControl.ChildrenID.Count; i++)
                    {
                        if (designCanvas.findWireControlByID(isoDualControl.ChildrenID[i]).NetId == isoDualControl.InputNetID)
                        {
                            newwire = designCanvas.findWireControlByID(isoDualControl.ChildrenID[i]);
                            if (newwire.ChildrenID.Count == 2)
                            {
                                rc = true;
                            }
                        }
                    }
                }
                else if (this.ID1Terminal == "Out1")
                {
                    for (int i = 0; i < isoDualControl.ChildrenID.Count; i++)
                    {
                        if (designCanvas.findWireControlByID(isoDualControl.ChildrenID[i]).NetId == isoDualControl.OutputNetID1)
                        {
                            newwire = designCanvas.findWireControlByID(isoDualControl.ChildrenID[i]);
                            if (newwire.ChildrenID.Count == 2)
                            {
                                rc = true;
                            }
                        }
                    }
                }
                else if (this.ID1Terminal == "Out2")
                {
                    for (int i = 0; i < isoDualControl.ChildrenID.Count; i++)
                    {
                        if (designCanvas.findWireControlByID(isoDualControl.ChildrenID[i]).NetId == isoDualControl.OutputNetID2)
                        {
                            newwire = designCanvas.findWireControlByID(isoDualControl.ChildrenID[i]);
                            if (newwire.ChildrenID.Count == 2)
                            {
                                rc = true;
                            }
                        }
                    }
                }
            }

            return rc;
        }
        /// <summary>
        /// Walks the chain of wires that starts at newwire, identifies the far-end wire as
        /// AddedWire, and folds AddedWire back into OriginalWire. It then deletes the chain and
        /// AddedWire from the canvas and from net, and re-stamps net.ID on everything
        /// net.WireSeries reaches. newwireList is extended in place, so the caller's list holds the
        /// collected chain afterwards.
        /// </summary>
        private void UndoWiring_IsoPart_To_Wire(WireControl OriginalWire, WireControl AddedWire, WireControl newwire, List<WireControl> newwireList, int ptcount)
        {
            #region newwireList management
            // newwire becomes the chain's first element if it is not already present. The walk
            // below indexes newwireList[i] from 0.
            if (!newwireList.Contains(newwire)) newwireList.Add(newwire);
            // Placeholder that the i == 0 step replaces once newwire has a wire child. Later steps
            // follow rightneighbor rather than newwireList[i].
            WireControl rightneighbor = new WireControl();
            // Runs ptcount - 1 steps, from i = 0 to ptcount - 2, adding one wire per step. For
            // example, with ptcount = 3 the steps are i = 0 and i = 1, and i = 1 is also the final
            // step that picks AddedWire.
            for (int i = 0; i <= ptcount - 2; i++)
            {
                // Slot 0 of the current wire is followed only if it names a wire and the wire has
                // exactly two children.
                if (newwireList[i].ChildrenID[0].Contains("Wire") && newwireList[i].ChildrenID.Count == 2)
                {
                    if (i == 0)
                    {
                        rightneighbor = designCanvas.findWireControlByID(newwireList[i].ChildrenID[0]);
                        if (!newwireList.Contains(rightneighbor)) newwireList.Add(rightneighbor);
                    }
                    else if (i > 0)
                    {
                        // Later steps advance from rightneighbor, not from the list entry. They
                        // refuse to step back onto the previous list wire, so the walk keeps
                        // moving forward.
                        if (rightneighbor.ChildrenID[0].Contains("Wire") && rightneighbor.ChildrenID[0] != newwireList[i - 1].ID)
                        {
                            string temp = rightneighbor.ChildrenID[0];
                            rightneighbor = designCanvas.findWireControlByID(temp);
                            if (!newwireList.Contains(rightneighbor)) newwireList.Add(rightneighbor);
                        }
                    }
                }
                // Slot 1 is tested after slot 0 in the same step, so when both slots hold wires
                // the slot-1 neighbour is the one that rightneighbor ends on.
                if (newwireList[i].ChildrenID[1].Contains("Wire") && newwireList[i].ChildrenID.Count == 2)
                {
                    if (i == 0)
                    {
                        rightneighbor = designCanvas.findWireControlByID(newwireList[i].ChildrenID[1]);
                        if (!newwireList.Contains(rightneighbor)) newwireList.Add(rightneighbor);
                    }
                    else if (i > 0)
                    {
                        // Slot 1 also excludes OriginalWire, so the walk does not continue into
                        // the wire being restored.
                        if (rightneighbor.ChildrenID[1].Contains("Wire") && rightneighbor.ChildrenID[1] != newwireList[i - 1].ID && rightneighbor.ChildrenID[1] != OriginalWire.ID)
                        {
                            string temp = rightneighbor.ChildrenID[1];
                            rightneighbor = designCanvas.findWireControlByID(temp);
                            if (!newwireList.Contains(rightneighbor)) newwireList.Add(rightneighbor);
                        }
                    }
                }

                // On the last step, the far neighbour of the chain's end becomes the wire to
                // merge.
                if (i == ptcount - 2)
                {
                    for (int o = 0; o < rightneighbor.ChildrenID.Count; o++)
                    {
                        // The first child that is a wire other than OriginalWire and the chain's
                        // previous wire is taken, and break stops at that one.
                        if (rightneighbor.ChildrenID[o].Contains("Wire") && rightneighbor.ChildrenID[o] != OriginalWire.ID && rightneighbor.ChildrenID[o] != newwireList[i - 1].ID)
                        {
                            // This reassigns only the local parameter. The caller's variable still
                            // refers to whatever it passed, and everything below uses the chosen
                            // far wire.
                            AddedWire = designCanvas.findWireControlByID(rightneighbor.ChildrenID[o]);
                            // The chosen wire's id is removed from both OriginalWire and AddedWire
                            // children so neither lists it once the merge is done.
                            if (OriginalWire.ChildrenID.Contains(rightneighbor.ChildrenID[o])) OriginalWire.ChildrenID.Remove(rightneighbor.ChildrenID[o]);
                            if (AddedWire.ChildrenID.Contains(rightneighbor.ChildrenID[o])) AddedWire.ChildrenID.Remove(rightneighbor.ChildrenID[o]);
                            break;
                        }
                    }
                }
            }

            // OriginalWire takes AddedWire's start point, so the restored wire spans from there to
            // its own end point.
            OriginalWire.SPoint = AddedWire.SPoint;

            #endregion

            #region snippet to allow the AddedWire's connections to be reallocated to the OriginWire
            // Every connection of AddedWire, other than OriginalWire and newwire, that points back
            // at AddedWire is rewritten to point at OriginalWire instead. This keeps the links
            // two-way after AddedWire is deleted.
            for (int i = 0; i < AddedWire.ChildrenID.Count; i++)
            {
                if (AddedWire.ChildrenID[i] != OriginalWire.ID && AddedWire.ChildrenID[i] != newwire.ID)
                {
                    // Wires in newwireList are skipped because they are deleted below and need no
                    // rewiring.
                    if (AddedWire.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID) && !newwireList.Contains(designCanvas.findWireControlByID(AddedWire.ChildrenID[i])))
                    {
                        designCanvas.findWireControlByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findWireControlByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    // Parts are relinked the same way. The part kind is found by substring on the
                    // child id, and the part's own ChildrenID must already contain AddedWire.
                    if (AddedWire.ChildrenID[i].Contains("Power") && designCanvas.findPowerByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findPowerByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findPowerByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("Load") && designCanvas.findLoadByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findLoadByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findLoadByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("SingleControl") && designCanvas.findSingleByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findSingleByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findSingleByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("LDO") && designCanvas.findLDOByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findLDOByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findLDOByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("Resistor") && designCanvas.findResistorByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findResistorByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findResistorByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("DualControl") && designCanvas.findDualByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findDualByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findDualByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("Capacitor") && designCanvas.findCapacitorByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findCapacitorByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findCapacitorByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                }
            }
            // OriginalWire must not keep a link to the wire it absorbs.
            if (OriginalWire.ChildrenID.Contains(AddedWire.ID)) OriginalWire.ChildrenID.Remove(AddedWire.ID);
            foreach (string addedwirelistID in AddedWire.ChildrenID)
            {
                // AddedWire's remaining children are copied onto OriginalWire, with duplicates
                // skipped. Ids that contain OriginalWire.ID as a substring are excluded, and so is
                // the chain's last wire, newwireList[ptcount - 2], which is about to be removed.
                if (!addedwirelistID.Contains(OriginalWire.ID) && addedwirelistID != newwireList[ptcount - 2].ID && !OriginalWire.ChildrenID.Contains(addedwirelistID)) OriginalWire.ChildrenID.Add(addedwirelistID);
            }
            #endregion

            #region remove items off the designcanvas and wire list
            // AddedWire leaves the canvas and both of net's parallel wire collections.
            designCanvas.Children.Remove(AddedWire);
            net.WireSeries.Remove(AddedWire);
            net.WireSeriesID.Remove(AddedWire.ID);
            // Each chain wire is removed the same way, and any lingering link from OriginalWire to
            // it is dropped.
            for (int i = 0; i < newwireList.Count; i++)
            {
                designCanvas.Children.Remove(newwireList[i]);
                net.WireSeries.Remove(newwireList[i]);
                net.WireSeriesID.Remove(newwireList[i].ID);
                if (OriginalWire.ChildrenID.Contains(newwireList[i].ID)) OriginalWire.ChildrenID.Remove(newwireList[i].ID);
            }
            #endregion

            #region fix the wire and netid connection of the ConnectedEquip in net.WireSeries
            // Every wire still in net, and every wire it links to, is given net.ID. A wire is
            // redrawn only when its id actually changed.
            for (int i = 0; i < net.WireSeries.Count; i++)
            {
                if (net.WireSeries[i].NetId != net.ID)
                {
                    net.WireSeries[i].NetId = net.ID;
                    net.WireSeries[i].DrawWire();
                }
                for (int n = 0; n < net.WireSeries[i].ChildrenID.Count; n++)
                {
                    // Wire children are handled in a separate if, so the part chain below is still
                    // evaluated for the same id.
                    if (net.WireSeries[i].ChildrenID[n].Contains("Wire"))
                    {
                        WireControl ReAssignedWire = designCanvas.findWireControlByID(net.WireSeries[i].ChildrenID[n]);
                        if (ReAssignedWire.NetId != net.ID)
                        {
                            ReAssignedWire.NetId = net.ID;
                            ReAssignedWire.DrawWire();
                        }
                    }
                    // Load and Power carry one net id, so it is overwritten directly.
                    if (net.WireSeries[i].ChildrenID[n].Contains("Load"))
                    {
                        Load ReAssignedLoad = designCanvas.findLoadByID(net.WireSeries[i].ChildrenID[n]);
                        if (ReAssignedLoad.NetID != net.ID) ReAssignedLoad.NetID = net.ID;
                    }
                    else if (net.WireSeries[i].ChildrenID[n].Contains("Power"))
                    {
                        Power ReAssignedPower = designCanvas.findPowerByID(net.WireSeries[i].ChildrenID[n]);
                        if (ReAssignedPower.NetID != net.ID) ReAssignedPower.NetID = net.ID;
                    }
                    else if (net.WireSeries[i].ChildrenID[n].Contains("SingleControl"))
                    {
                        // Which terminal gets net.ID is decided by matching the wire's start or
                        // end point to the part's terminal coordinates. The input is tested first,
                        // so a wire touching both terminals updates only the input. A wire
                        // touching neither terminal changes nothing.
                        Single ReAssignedConverter = designCanvas.findSingleByID(net.WireSeries[i].ChildrenID[n]);
                        if (net.WireSeries[i].SPoint == ReAssignedConverter.InputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedConverter.InputTerminalCoord) ReAssignedConverter.InputNetID = net.ID;
                        else if (net.WireSeries[i].SPoint == ReAssignedConverter.OutputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedConverter.OutputTerminalCoord) ReAssignedConverter.OutputNetID = net.ID;
                    }
                    else if (net.WireSeries[i].ChildrenID[n].Contains("LDO"))
                    {
                        LDO ReAssignedLDO = designCanvas.findLDOByID(net.WireSeries[i].ChildrenID[n]);
                        if (net.WireSeries[i].SPoint == ReAssignedLDO.InputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedLDO.InputTerminalCoord) ReAssignedLDO.InputNetID = net.ID;
                        else if (net.WireSeries[i].SPoint == ReAssignedLDO.OutputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedLDO.OutputTerminalCoord) ReAssignedLDO.OutputNetID = net.ID;
                    }
                    else if (net.WireSeries[i].ChildrenID[n].Contains("Resistor"))
                    {
                        Resistor ReAssignedResistor = designCanvas.findResistorByID(net.WireSeries[i].ChildrenID[n]);
                        if (net.WireSeries[i].SPoint == ReAssignedResistor.InputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedResistor.InputTerminalCoord) ReAssignedResistor.InputNetID = net.ID;
                        else if (net.WireSeries[i].SPoint == ReAssignedResistor.OutputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedResistor.OutputTerminalCoord) ReAssignedResistor.OutputNetID = net.ID;
                    }
                    else if (net.WireSeries[i].ChildrenID[n].Contains("DualControl"))
                    {
                        // The dual part is tested against its input, then output 1, then output 2,
                        // and only the first coordinate match is updated.
                        Dual ReAssignedDual = designCanvas.findDualByID(net.WireSeries[i].ChildrenID[n]);
                        if (net.WireSeries[i].SPoint == ReAssignedDual.InputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedDual.InputTerminalCoord) ReAssignedDual.InputNetID = net.ID;
                        else if (net.WireSeries[i].SPoint == ReAssignedDual.OutputTerminalCoord1 || net.WireSeries[i].FPoint == ReAssignedDual.OutputTerminalCoord1) ReAssignedDual.OutputNetID1 = net.ID;
                        else if (net.WireSeries[i].SPoint == ReAssignedDual.OutputTerminalCoord2 || net.WireSeries[i].FPoint == ReAssignedDual.OutputTerminalCoord2) ReAssignedDual.OutputNetID2 = net.ID;
                    }
                    else if (net.WireSeries[i].ChildrenID[n].Contains("Capacitor"))
                    {
                        Capacitor ReAssignedCap = designCanvas.findCapacitorByID(net.WireSeries[i].ChildrenID[n]);
                        if (net.WireSeries[i].SPoint == ReAssignedCap.InputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedCap.InputTerminalCoord) ReAssignedCap.InputNetID = net.ID;
                        else if (net.WireSeries[i].SPoint == ReAssignedCap.OutputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedCap.OutputTerminalCoord) ReAssignedCap.OutputNetID = net.ID;
                    }
                }
            }
            #endregion

            // OriginalWire is redrawn last because its start point and links changed above.
            OriginalWire.DrawWire();
        }
        /// <summary>
        /// Variant used when the part's wires sit in a separate partNet. Wires are removed from
        /// partNet, and net's wires, terminals and part ids are then taken out of partNet and given
        /// to net. Unlike the isolated variant, it does not walk the chain, so newwireList must
        /// already hold the wires to delete.
        /// </summary>
        private void UndoWiring_NonIsoPart_To_Wire(WireControl OriginalWire, WireControl AddedWire, WireControl newwire, List<WireControl> newwireList, int ptcount, NetConnection partNet)
        {
            // net is put back on the canvas if it is missing, so that it is present while its
            // wires are restored.
            if (!designCanvas.Children.Contains(net)) designCanvas.Children.Add(net);

            OriginalWire.SPoint = AddedWire.SPoint;

            #region snippet to allow the AddedWire's connections to be reallocated to the OriginWire
            // Same relinking as the isolated variant, except wires in newwireList are not excluded
            // here.
            for (int i = 0; i < AddedWire.ChildrenID.Count; i++)
            {
                if (AddedWire.ChildrenID[i] != OriginalWire.ID && AddedWire.ChildrenID[i] != newwire.ID)
                {
                    if (AddedWire.ChildrenID[i].Contains("Wire") && designCanvas.findWireControlByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findWireControlByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findWireControlByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("Power") && designCanvas.findPowerByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findPowerByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findPowerByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("Load") && designCanvas.findLoadByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findLoadByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findLoadByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("SingleControl") && designCanvas.findSingleByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findSingleByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findSingleByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("LDO") && designCanvas.findLDOByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findLDOByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findLDOByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("Resistor") && designCanvas.findResistorByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findResistorByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findResistorByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("DualControl") && designCanvas.findDualByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findDualByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findDualByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                    if (AddedWire.ChildrenID[i].Contains("Capacitor") && designCanvas.findCapacitorByID(AddedWire.ChildrenID[i]).ChildrenID.Contains(AddedWire.ID))
                    {
                        designCanvas.findCapacitorByID(AddedWire.ChildrenID[i]).ChildrenID.Remove(AddedWire.ID);
                        designCanvas.findCapacitorByID(AddedWire.ChildrenID[i]).ChildrenID.Add(OriginalWire.ID);
                    }
                }
            }
            if (OriginalWire.ChildrenID.Contains(AddedWire.ID)) OriginalWire.ChildrenID.Remove(AddedWire.ID);
            foreach (string addedwirelistID in AddedWire.ChildrenID)
            {
                // Uses newwireList[ptcount - 2], so the list supplied must hold at least ptcount -
                // 1 wires.
                if (!addedwirelistID.Contains(OriginalWire.ID) && addedwirelistID != newwireList[ptcount - 2].ID && !OriginalWire.ChildrenID.Contains(addedwirelistID)) OriginalWire.ChildrenID.Add(addedwirelistID);
            }
            #endregion

            #region remove items off the designcanvas and wire list
            // The deleted wires are removed from partNet's collections, not from net's.
            designCanvas.Children.Remove(AddedWire);
            partNet.WireSeries.Remove(AddedWire);
            partNet.WireSeriesID.Remove(AddedWire.ID);
            for (int i = 0; i < newwireList.Count; i++)
            {
                designCanvas.Children.Remove(newwireList[i]);
                partNet.WireSeries.Remove(newwireList[i]);
                partNet.WireSeriesID.Remove(newwireList[i].ID);
                if (OriginalWire.ChildrenID.Contains(newwireList[i].ID)) OriginalWire.ChildrenID.Remove(newwireList[i].ID);
            }
            #endregion

            #region fix the wire and netid connection of the ConnectedWire/Equip in net.WireSeries
            // Every wire that net owns is taken out of partNet if partNet also lists it, leaving
            // it only in net.
            for (int i = 0; i < net.WireSeries.Count; i++)
            {
                if (partNet.WireSeries.Contains(net.WireSeries[i]))
                {
                    partNet.WireSeries.Remove(net.WireSeries[i]);
                    // The id is read from net.WireSeriesID at the same index i, which relies on
                    // net.WireSeries and net.WireSeriesID being kept in the same order.
                    partNet.WireSeriesID.Remove(net.WireSeriesID[i]);
                }
                // As in the isolated variant, wires are redrawn only when their net id changes.
                if (net.WireSeries[i].NetId != net.ID)
                {
                    net.WireSeries[i].NetId = net.ID;
                    net.WireSeries[i].DrawWire();
                }
                for (int n = 0; n < net.WireSeries[i].ChildrenID.Count; n++)
                {
                    if (net.WireSeries[i].ChildrenID[n].Contains("Wire"))
                    {
                        WireControl ReAssignedWire = designCanvas.findWireControlByID(net.WireSeries[i].ChildrenID[n]);
                        if (ReAssignedWire.NetId != net.ID)
                        {
                            ReAssignedWire.NetId = net.ID;
                            ReAssignedWire.DrawWire();
                        }
                    }
                    if (net.WireSeries[i].ChildrenID[n].Contains("Load"))
                    {
                        Load ReAssignedLoad = designCanvas.findLoadByID(net.WireSeries[i].ChildrenID[n]);
                        if (ReAssignedLoad.NetID != net.ID) ReAssignedLoad.NetID = net.ID;
                    }
                    else if (net.WireSeries[i].ChildrenID[n].Contains("Power"))
                    {
                        Power ReAssignedPower = designCanvas.findPowerByID(net.WireSeries[i].ChildrenID[n]);
                        if (ReAssignedPower.NetID != net.ID) ReAssignedPower.NetID = net.ID;
                    }
                    else if (net.WireSeries[i].ChildrenID[n].Contains("SingleControl"))
                    {
                        Single ReAssignedConverter = designCanvas.findSingleByID(net.WireSeries[i].ChildrenID[n]);
                        if (net.WireSeries[i].SPoint == ReAssignedConverter.InputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedConverter.InputTerminalCoord) ReAssignedConverter.InputNetID = net.ID;
                        else if (net.WireSeries[i].SPoint == ReAssignedConverter.OutputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedConverter.OutputTerminalCoord) ReAssignedConverter.OutputNetID = net.ID;
                    }
                    else if (net.WireSeries[i].ChildrenID[n].Contains("LDO"))
                    {
                        LDO ReAssignedLDO = designCanvas.findLDOByID(net.WireSeries[i].ChildrenID[n]);
                        if (net.WireSeries[i].SPoint == ReAssignedLDO.InputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedLDO.InputTerminalCoord) ReAssignedLDO.InputNetID = net.ID;
                        else if (net.WireSeries[i].SPoint == ReAssignedLDO.OutputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedLDO.OutputTerminalCoord) ReAssignedLDO.OutputNetID = net.ID;
                    }
                    else if (net.WireSeries[i].ChildrenID[n].Contains("Resistor"))
                    {
                        Resistor ReAssignedResistor = designCanvas.findResistorByID(net.WireSeries[i].ChildrenID[n]);
                        if (net.WireSeries[i].SPoint == ReAssignedResistor.InputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedResistor.InputTerminalCoord) ReAssignedResistor.InputNetID = net.ID;
                        else if (net.WireSeries[i].SPoint == ReAssignedResistor.OutputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedResistor.OutputTerminalCoord) ReAssignedResistor.OutputNetID = net.ID;
                    }
                    else if (net.WireSeries[i].ChildrenID[n].Contains("DualControl"))
                    {
                        Dual ReAssignedDual = designCanvas.findDualByID(net.WireSeries[i].ChildrenID[n]);
                        if (net.WireSeries[i].SPoint == ReAssignedDual.InputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedDual.InputTerminalCoord) ReAssignedDual.InputNetID = net.ID;
                        else if (net.WireSeries[i].SPoint == ReAssignedDual.OutputTerminalCoord1 || net.WireSeries[i].FPoint == ReAssignedDual.OutputTerminalCoord1) ReAssignedDual.OutputNetID1 = net.ID;
                        else if (net.WireSeries[i].SPoint == ReAssignedDual.OutputTerminalCoord2 || net.WireSeries[i].FPoint == ReAssignedDual.OutputTerminalCoord2) ReAssignedDual.OutputNetID2 = net.ID;
                    }
                    else if (net.WireSeries[i].ChildrenID[n].Contains("Capacitor"))
                    {
                        Capacitor ReAssignedCap = designCanvas.findCapacitorByID(net.WireSeries[i].ChildrenID[n]);
                        if (net.WireSeries[i].SPoint == ReAssignedCap.InputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedCap.InputTerminalCoord) ReAssignedCap.InputNetID = net.ID;
                        else if (net.WireSeries[i].SPoint == ReAssignedCap.OutputTerminalCoord || net.WireSeries[i].FPoint == ReAssignedCap.OutputTerminalCoord) ReAssignedCap.OutputNetID = net.ID;
                    }
                }
            }

            // Part ids that belong to net are removed from partNet, so each part is listed under
            // one net.
            for (int i = 0; i < net.PartIDList.Count; i++)
            {
                if (partNet.PartIDList.Contains(net.PartIDList[i]))
                {
                    partNet.PartIDList.Remove(net.PartIDList[i]);
                }
            }
            #endregion

            // OriginalWire is set to net.ID explicitly, since it may not appear in net.WireSeries
            // and so may not have been reached by the loop above.
            OriginalWire.NetId = net.ID;
            OriginalWire.DrawWire();

            // The list is the caller's object, so clearing it here empties it for the caller too.
            newwireList.Clear();
        }
        #endregion
        #region Redo Script
        /// <summary>
        /// Re-runs Execute, but only while this command's net exists and is still a child of the
        /// canvas. Otherwise the call does nothing.
        /// </summary>
        public void Redo()
        {
            if (this.net != null && designCanvas.Children.Contains(this.net))
            {
                this.Execute(); //only redo if the net is still on the canvas
            }
        }
        #endregion     
    }
}
