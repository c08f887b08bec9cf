/*
 * Moves the links that meet a wire's SPoint end over to a second wire. Both methods walk
 * IDwire.ChildrenID and resolve each ID through designCanvas, choosing the kind by a substring in
 * the ID. Each element with a terminal or endpoint exactly on IDwire.SPoint is relinked both ways
 * to addWire: its ID goes into addWire.ChildrenID, addWire.ID replaces IDwire.ID in its own
 * ChildrenID, and its ID is recorded in SptIDList. Process_addWire appends to a list the caller
 * passes in, while MoveStartPointLinks builds and returns a new one. Neither method changes
 * IDwire.ChildrenID, so IDwire still lists every element that was moved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PellaRen
{
    partial class AddJunction: IDiagramCommand
    {
        /// <summary>
        /// Adds to the caller's SptIDList instead of creating one, so results from several calls
        /// can build up in a single list, with repeats skipped by the Contains checks. Most
        /// branches call Remove without first checking Contains, unlike MoveStartPointLinks.
        /// List.Remove returns false when the ID is absent, so the outcome is the same.
        /// </summary>
        private void Process_addWire(WireControl IDwire, WireControl addWire, List<string> SptIDList)
        { 
            // The bound is read again on every pass. The body edits only the neighbours' lists and
            // addWire's, so the count stays fixed as long as addWire and the children are not
            // IDwire itself.
            for (int k = 0; k < IDwire.ChildrenID.Count; k++)
            {
                // The tests are separate ifs, not else-if, so an ID containing two of the keywords
                // runs both branches. Every branch uses the lookup result without a null check, so
                // each listed ID must resolve to an element on designCanvas.
                if (IDwire.ChildrenID[k].Contains("Wire"))
                {
                    WireControl TempWire = designCanvas.findWireControlByID(IDwire.ChildrenID[k]);
                    // A neighbouring wire counts as attached at either of its own ends. For
                    // example, with IDwire.SPoint at (10,20), a wire whose FPoint is (10,20) is
                    // moved, while a wire touching only IDwire's FPoint stays. Points are compared
                    // with == and no tolerance.
                    if (TempWire.FPoint == IDwire.SPoint || TempWire.SPoint == IDwire.SPoint)
                    {
                        // The two guarded adds keep addWire.ChildrenID and SptIDList free of
                        // repeats, even if IDwire lists the same child twice or an earlier call
                        // already added it.
                        if (!addWire.ChildrenID.Contains(TempWire.ID))
                            addWire.ChildrenID.Add(TempWire.ID);                       
                        if (!SptIDList.Contains(TempWire.ID))
                            SptIDList.Add(TempWire.ID);
                        // Swapping IDwire.ID for addWire.ID keeps the link symmetric, because the
                        // neighbour now points back at addWire, matching the entry just added to
                        // addWire.
                        TempWire.ChildrenID.Remove(IDwire.ID);
                        if(!TempWire.ChildrenID.Contains(addWire.ID))
                            TempWire.ChildrenID.Add(addWire.ID);
                    }
                }
                // A Power element matches only through its output terminal. No other coordinate of
                // it is compared here.
                if (IDwire.ChildrenID[k].Contains("Power"))
                {
                    Power TempPower = designCanvas.findPowerByID(IDwire.ChildrenID[k]);
                    if (TempPower.OutputTerminalCoord == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempPower.ID))
                            addWire.ChildrenID.Add(TempPower.ID); 
                        if (!SptIDList.Contains(TempPower.ID))
                            SptIDList.Add(TempPower.ID);
                        TempPower.ChildrenID.Remove(IDwire.ID);
                        if (!TempPower.ChildrenID.Contains(addWire.ID))
                            TempPower.ChildrenID.Add(addWire.ID);
                    }
                }
                if (IDwire.ChildrenID[k].Contains("Load"))
                {
                    Load TempLoad = designCanvas.findLoadByID(IDwire.ChildrenID[k]);
                    // A Load matches only through its input terminal, the mirror of the Power
                    // rule.
                    if (TempLoad.InputTerminalCoord == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempLoad.ID))
                            addWire.ChildrenID.Add(TempLoad.ID);
                        if (!SptIDList.Contains(TempLoad.ID))
                            SptIDList.Add(TempLoad.ID);
                        TempLoad.ChildrenID.Remove(IDwire.ID);
                        if (!TempLoad.ChildrenID.Contains(addWire.ID))
                            TempLoad.ChildrenID.Add(addWire.ID);
                    }
                }
                if (IDwire.ChildrenID[k].Contains("SingleControl"))
                {
                    Single TempSingle = designCanvas.findSingleByID(IDwire.ChildrenID[k]);
                    // The two-terminal kinds (Single, Resistor, LDO, Capacitor) match when either
                    // their input or their output terminal sits on IDwire.SPoint.
                    if (TempSingle.InputTerminalCoord == IDwire.SPoint || TempSingle.OutputTerminalCoord == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempSingle.ID))
                            addWire.ChildrenID.Add(TempSingle.ID);
                        if (!SptIDList.Contains(TempSingle.ID))
                            SptIDList.Add(TempSingle.ID);
                        TempSingle.ChildrenID.Remove(IDwire.ID);
                        if (!TempSingle.ChildrenID.Contains(addWire.ID))
                            TempSingle.ChildrenID.Add(addWire.ID);
                    }
                }
                if (IDwire.ChildrenID[k].Contains("Resistor"))
                {
                    Resistor TempResistor = designCanvas.findResistorByID(IDwire.ChildrenID[k]);
                    if (TempResistor.InputTerminalCoord == IDwire.SPoint || TempResistor.OutputTerminalCoord == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempResistor.ID))
                            addWire.ChildrenID.Add(TempResistor.ID);
                        if (!SptIDList.Contains(TempResistor.ID))
                            SptIDList.Add(TempResistor.ID);
                        TempResistor.ChildrenID.Remove(IDwire.ID);
                        if (!TempResistor.ChildrenID.Contains(addWire.ID))
                            TempResistor.ChildrenID.Add(addWire.ID);
                    }
                }
                if (IDwire.ChildrenID[k].Contains("LDO"))
                {
                    LDO TempLDO = designCanvas.findLDOByID(IDwire.ChildrenID[k]);

                    // Same two-terminal rule as Single and Resistor. The relinking steps below
                    // match the other branches.
                    if (TempLDO.InputTerminalCoord == IDwire.SPoint || TempLDO.OutputTerminalCoord == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempLDO.ID))
                            addWire.ChildrenID.Add(TempLDO.ID);
                        if (!SptIDList.Contains(TempLDO.ID))
                            SptIDList.Add(TempLDO.ID);
                        TempLDO.ChildrenID.Remove(IDwire.ID);
                        if (!TempLDO.ChildrenID.Contains(addWire.ID))
                            TempLDO.ChildrenID.Add(addWire.ID);
                    }
                }
                if (IDwire.ChildrenID[k].Contains("DualControl"))
                {
                    Dual TempDual = designCanvas.findDualByID(IDwire.ChildrenID[k]);
                    // A Dual has one input and two output terminals, and any one of the three
                    // lying on IDwire.SPoint is enough to move it.
                    if (TempDual.InputTerminalCoord == IDwire.SPoint || TempDual.OutputTerminalCoord1 == IDwire.SPoint || TempDual.OutputTerminalCoord2 == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempDual.ID))
                            addWire.ChildrenID.Add(TempDual.ID);
                        if (!SptIDList.Contains(TempDual.ID))
                            SptIDList.Add(TempDual.ID);
                        // This is the only guarded Remove in this method. An unguarded call would
                        // leave the list the same.
                        if (TempDual.ChildrenID.Contains(IDwire.ID))
                            TempDual.ChildrenID.Remove(IDwire.ID);
                        if (!TempDual.ChildrenID.Contains(addWire.ID))
                            TempDual.ChildrenID.Add(addWire.ID);
                    }
                }
                // Capacitor is the last kind checked. An ID containing none of the eight
                // substrings is passed over with no change.
                if (IDwire.ChildrenID[k].Contains("Capacitor"))
                {
                    Capacitor TempCapacitor = designCanvas.findCapacitorByID(IDwire.ChildrenID[k]);
                    if (TempCapacitor.InputTerminalCoord == IDwire.SPoint || TempCapacitor.OutputTerminalCoord == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempCapacitor.ID))
                            addWire.ChildrenID.Add(TempCapacitor.ID);
                        if (!SptIDList.Contains(TempCapacitor.ID))
                            SptIDList.Add(TempCapacitor.ID);
                        TempCapacitor.ChildrenID.Remove(IDwire.ID);
                        if (!TempCapacitor.ChildrenID.Contains(addWire.ID))
                            TempCapacitor.ChildrenID.Add(addWire.ID);
                    }
                }
            }
        }
        /// <summary>
        /// Does the same walk as Process_addWire but starts from an empty list and returns it, so
        /// the result holds only the elements moved by this call. Every Remove here is guarded by
        /// Contains.
        /// </summary>
        private List<string> MoveStartPointLinks(WireControl IDwire, WireControl addWire)
        {
            // A new list is made on each call. An IDwire with no children, or none touching
            // SPoint, gives an empty list and leaves every element unchanged.
            List<string> SptIDList = new List<string>();
            for (int k = 0; k < IDwire.ChildrenID.Count; k++)
            {
                if (IDwire.ChildrenID[k].Contains("Wire"))
                {
                    WireControl TempWire = designCanvas.findWireControlByID(IDwire.ChildrenID[k]);
                    // Example: with IDwire.SPoint at (0,0), a child wire whose SPoint is (0,0) is
                    // linked to addWire and returned, while a child wire whose ends are (5,0) and
                    // (9,0) is skipped.
                    if (TempWire.FPoint == IDwire.SPoint || TempWire.SPoint == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempWire.ID))
                            addWire.ChildrenID.Add(TempWire.ID);                       
                        if (!SptIDList.Contains(TempWire.ID))
                            SptIDList.Add(TempWire.ID);
                        // Even if this neighbour never listed IDwire back, addWire is still added
                        // to it below, so the link ends up two-way either way.
                        if(TempWire.ChildrenID.Contains(IDwire.ID))
                            TempWire.ChildrenID.Remove(IDwire.ID);
                        if (!TempWire.ChildrenID.Contains(addWire.ID))
                            TempWire.ChildrenID.Add(addWire.ID);
                    }
                }
                if (IDwire.ChildrenID[k].Contains("Power"))
                {
                    Power TempPower = designCanvas.findPowerByID(IDwire.ChildrenID[k]);
                    // Power again matches on its output terminal only.
                    if (TempPower.OutputTerminalCoord == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempPower.ID))
                            addWire.ChildrenID.Add(TempPower.ID); 
                        if (!SptIDList.Contains(TempPower.ID))
                            SptIDList.Add(TempPower.ID);
                        if(TempPower.ChildrenID.Contains(IDwire.ID))
                            TempPower.ChildrenID.Remove(IDwire.ID);
                        if (!TempPower.ChildrenID.Contains(addWire.ID))
                            TempPower.ChildrenID.Add(addWire.ID);
                    }
                }
                if (IDwire.ChildrenID[k].Contains("Load"))
                {
                    Load TempLoad = designCanvas.findLoadByID(IDwire.ChildrenID[k]);
                    // Load again matches on its input terminal only.
                    if (TempLoad.InputTerminalCoord == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempLoad.ID))
                            addWire.ChildrenID.Add(TempLoad.ID);
                        if (!SptIDList.Contains(TempLoad.ID))
                            SptIDList.Add(TempLoad.ID);
                        if(TempLoad.ChildrenID.Contains(IDwire.ID))
                            TempLoad.ChildrenID.Remove(IDwire.ID);
                        if (!TempLoad.ChildrenID.Contains(addWire.ID))
                            TempLoad.ChildrenID.Add(addWire.ID);
                    }
                }
                if (IDwire.ChildrenID[k].Contains("SingleControl"))
                {
                    Single TempSingle = designCanvas.findSingleByID(IDwire.ChildrenID[k]);
                    // Either terminal of a Single is enough. The same holds for Resistor, LDO and
                    // Capacitor below.
                    if (TempSingle.InputTerminalCoord == IDwire.SPoint || TempSingle.OutputTerminalCoord == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempSingle.ID))
                            addWire.ChildrenID.Add(TempSingle.ID);
                        if (!SptIDList.Contains(TempSingle.ID))
                            SptIDList.Add(TempSingle.ID);
                        if(TempSingle.ChildrenID.Contains(IDwire.ID))
                            TempSingle.ChildrenID.Remove(IDwire.ID);
                        if (!TempSingle.ChildrenID.Contains(addWire.ID))
                            TempSingle.ChildrenID.Add(addWire.ID);
                    }
                }
                if (IDwire.ChildrenID[k].Contains("Resistor"))
                {
                    Resistor TempResistor = designCanvas.findResistorByID(IDwire.ChildrenID[k]);
                    if (TempResistor.InputTerminalCoord == IDwire.SPoint || TempResistor.OutputTerminalCoord == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempResistor.ID))
                            addWire.ChildrenID.Add(TempResistor.ID);
                        if (!SptIDList.Contains(TempResistor.ID))
                            SptIDList.Add(TempResistor.ID);
                        if(TempResistor.ChildrenID.Contains(IDwire.ID))
                            TempResistor.ChildrenID.Remove(IDwire.ID);
                        if (!TempResistor.ChildrenID.Contains(addWire.ID))
                            TempResistor.ChildrenID.Add(addWire.ID);
                    }
                }
                if (IDwire.ChildrenID[k].Contains("LDO"))
                {
                    LDO TempLDO = designCanvas.findLDOByID(IDwire.ChildrenID[k]);

                    if (TempLDO.InputTerminalCoord == IDwire.SPoint || TempLDO.OutputTerminalCoord == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempLDO.ID))
                            addWire.ChildrenID.Add(TempLDO.ID);
                        if (!SptIDList.Contains(TempLDO.ID))
                            SptIDList.Add(TempLDO.ID);
                        if(TempLDO.ChildrenID.Contains(IDwire.ID))
                            TempLDO.ChildrenID.Remove(IDwire.ID);
                        if (!TempLDO.ChildrenID.Contains(addWire.ID))
                            TempLDO.ChildrenID.Add(addWire.ID);
                    }
                }
                if (IDwire.ChildrenID[k].Contains("DualControl"))
                {
                    Dual TempDual = designCanvas.findDualByID(IDwire.ChildrenID[k]);
                    // All three Dual terminals are tested, as in Process_addWire.
                    if (TempDual.InputTerminalCoord == IDwire.SPoint || TempDual.OutputTerminalCoord1 == IDwire.SPoint || TempDual.OutputTerminalCoord2 == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempDual.ID))
                            addWire.ChildrenID.Add(TempDual.ID);
                        if (!SptIDList.Contains(TempDual.ID))
                            SptIDList.Add(TempDual.ID);
                        if (TempDual.ChildrenID.Contains(IDwire.ID))
                            TempDual.ChildrenID.Remove(IDwire.ID);
                        if (!TempDual.ChildrenID.Contains(addWire.ID))
                            TempDual.ChildrenID.Add(addWire.ID);
                    }
                }
                if (IDwire.ChildrenID[k].Contains("Capacitor"))
                {
                    Capacitor TempCapacitor = designCanvas.findCapacitorByID(IDwire.ChildrenID[k]);
                    // IDs are added to SptIDList in the order their elements appear in
                    // IDwire.ChildrenID.
                    if (TempCapacitor.InputTerminalCoord == IDwire.SPoint || TempCapacitor.OutputTerminalCoord == IDwire.SPoint)
                    {
                        if (!addWire.ChildrenID.Contains(TempCapacitor.ID))
                            addWire.ChildrenID.Add(TempCapacitor.ID);
                        if (!SptIDList.Contains(TempCapacitor.ID))
                            SptIDList.Add(TempCapacitor.ID);
                        if(TempCapacitor.ChildrenID.Contains(IDwire.ID))
                            TempCapacitor.ChildrenID.Remove(IDwire.ID);
                        if (!TempCapacitor.ChildrenID.Contains(addWire.ID))
                            TempCapacitor.ChildrenID.Add(addWire.ID);
                    }
                }
            }
            // The list has each moved element once, in the order first met. Those IDs also stay in
            // IDwire.ChildrenID, because nothing here removes them from it.
            return SptIDList;
        }
    }
}
