/*
 * Builds the bill of materials shown in the design window from the output-rail data and computes
 * the board footprint and maximum height from it. UpdateBOMData walks the rails and fills many
 * parallel lists, one entry per BOM row. It packs these lists into three single-tuple lists, keeps
 * them in the listBOM*Copy fields and hands them to LoadBOMData. LoadBOMData turns index i of
 * every list into one BOMPartData row and then runs UpdateFootprintCalcs. The package combo box
 * and the clearance-factor text box write their edits back to the rail data and the stored lists,
 * then re-run the load or the footprint calculation.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Reflection;
using System.Windows.Resources;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for DesignWindow.xaml
    /// </summary>
    public partial class DesignWindow : Window
    {
        /// <summary>
        /// Rebuilds every BOM row from outputRailDataList and then displays them. Each row is
        /// spread across seventeen lists that must all grow by exactly one entry together, because
        /// LoadBOMData reads index i of each list as one row. The first row is always the IC.
        /// Passive components found by reflection come next for each rail, followed by that rail's
        /// switching FETs or diodes.
        /// </summary>
        private void UpdateBOMData()
        {
            // Holds the text columns. The designator list is also the one LoadBOMData uses to
            // count rows.
            List<Tuple<List<string>, List<string>, List<string>, List<string>, List<string>, List<string>, List<string>>> listBOM1 = new List<Tuple<List<string>, List<string>, List<string>, List<string>, List<string>, List<string>, List<string>>>();
            // Each text column gets one entry per row, in the same order as the other lists.
            List<string> BOMDesignator = new List<string>(); List<string> BOMValue = new List<string>(); List<string> BOMCount = new List<string>(); List<string> BOMType = new List<string>(); List<string> BOMMfr = new List<string>(); List<string> BOMMfrPartNum = new List<string>(); List<string> BOMOutputRailNum = new List<string>();
            // Holds the size columns, the capacitor, resistor and MOSFET package drop-down
            // visibilities and the package text.
            List<Tuple<List<double>, List<double>, List<double>, List<Visibility>, List<Visibility>, List<string>, List<Visibility>>> listBOM2 = new List<Tuple<List<double>, List<double>, List<double>, List<Visibility>, List<Visibility>, List<string>, List<Visibility>>>();
            // The diode visibility list is declared here but packed into the third tuple, next to
            // the user notes.
            List<double> BOMLength = new List<double>(); List<double> BOMWidth = new List<double>(); List<double> BOMHeight = new List<double>(); List<Visibility> BOMCapacitorComponentPackageDropDownVisibility = new List<Visibility>(); List<Visibility> BOMResistorComponentPackageDropDownVisibility = new List<Visibility>(); List<string> BOMComponentPackageDropDownText = new List<string>(); List<Visibility> BOMMosfetComponentPackageDropDownVisibility = new List<Visibility>(); List<Visibility> BOMDiodeComponentPackageDropDownVisibility = new List<Visibility>();
            // A third tuple is needed because the first two already use all seven of their item
            // slots.
            List<Tuple<List<string>, List<Visibility>>> listBOM3 = new List<Tuple<List<string>, List<Visibility>>>();
            List<string> BOMUserNote = new List<string>();
            ////ADD IC
            string theActualPartName = outputRailDataList[0].PartName; double NumberOfICs = outputRailDataList[0].NIc; int icCount = 1; string icCountString = Convert.ToString(icCount);
            // Builds space-separated designators with a trailing space. For example, NIc = 3 gives
            // "U1 U2 U3 ", and NIc = 0 gives an empty string.
            string designators = "";
            while (icCount <= NumberOfICs)
            {
                designators = designators + "U" + icCount.ToString() + " ";
                icCount++;
            }

            // The IC row has an empty value and a fixed manufacturer string, and its count is NIc
            // as text.
            BOMDesignator.Add(designators); BOMValue.Add(""); BOMCount.Add(NumberOfICs.ToString()); BOMType.Add("IC"); BOMMfr.Add("EXAMPLE SEMI"); BOMMfrPartNum.Add(outputRailDataList[0].PartName);
            double Length = outputRailDataList[0].PartLength; double Width = outputRailDataList[0].PartWidth; double Height = outputRailDataList[0].PartHeight;
            // Dimensions are kept only when all three are nonzero. If any one is zero, the row
            // stores 0 × 0 × 0, and later it adds no footprint clearance.
            if (Length != 0 && Width != 0 && Height != 0)
            {
                BOMLength.Add(Length); BOMWidth.Add(Width); BOMHeight.Add(Height);
            }
            else
            {
                BOMLength.Add(0); BOMWidth.Add(0); BOMHeight.Add(0);
            }
            // The FET drop-down visibility for the IC row also depends on whether the IC has
            // integrated MOSFETs.
            BOMCapacitorComponentPackageDropDownVisibility.Add(SetCAPComponentPackageDropDownVisibility("IC")); BOMResistorComponentPackageDropDownVisibility.Add(SetRESComponentPackageDropDownVisibility("IC")); BOMMosfetComponentPackageDropDownVisibility.Add(SetFETComponentPackageDropDownVisibility("IC", outputRailDataList[0].icPara.HasInterMOSFET)); BOMDiodeComponentPackageDropDownVisibility.Add(SetDIODEComponentPackageDropDownVisibility("IC"));
            BOMComponentPackageDropDownText.Add("");
            // The IC row is tagged with rail "0", the same tag the first rail's component rows get
            // from their zero-based index.
            BOMOutputRailNum.Add("0"); BOMUserNote.Add(outputRailDataList[0].PartUserNote);
            icCount++;
            icCountString = Convert.ToString(icCount);
            // Resets the counters named after each designator prefix to zero before any rail is
            // processed. GetHighestComponentIndex and UpdateHighestComponentIndex then carry the
            // numbering from rail to rail within this rebuild.
            highestIndexCob = 0;
            highestIndexCoc = 0;
            highestIndexLo = 0;
            highestIndexCobf = 0;
            highestIndexCocf = 0;
            highestIndexLs = 0;
            highestIndexQcontrol = 0;
            highestIndexQsync = 0;
            highestIndexDsync = 0;
            highestIndexRsense = 0;
            highestIndexCin = 0;
            highestIndexCinCeramic = 0;
            highestIndexRinSense = 0;
            highestIndexRoutSense = 0;

            // Each rail adds its passive rows first and then its switch rows, so BOM order follows
            // rail order.
            for (int OutputRailIndex = 0; OutputRailIndex < outputRailDataList.Count(); OutputRailIndex++)
            {
                OutputRailData testOutputRail = new OutputRailData(); testOutputRail = outputRailDataList[OutputRailIndex];

                //ADD ALL THE BOM ENTRIES IF THERE ARE COMPONENTS
                PropertyInfo[] properties = testOutputRail.GetType().GetProperties();
                // Every public property of the rail is tried as a possible component. Only names
                // that CheckForComponents reports as components, through Item1, produce a row.
                foreach (PropertyInfo info in properties)
                {
                    string thePropertyStringName = info.Name;
                    // Cin, CinCeramic, Cob and Coc are renamed to "x". Their no-voltage variants
                    // take the designator names instead, so a row's value comes from the
                    // no-voltage property.
                    if (thePropertyStringName == "Cin")
                        thePropertyStringName = "x";
                    else if (thePropertyStringName == "CinAtNoVoltage")
                    {
                        // The input capacitors appear under Cinb or Cinc only for rail number 1 or
                        // lower. On higher rails they are also renamed to "x".
                        if (testOutputRail.RailNumber > 1) thePropertyStringName = "x";
                        else thePropertyStringName = "Cinb";
                    }
                    else if (thePropertyStringName == "CinCeramic")
                        thePropertyStringName = "x";
                    else if (thePropertyStringName == "CinCeramicAtNoVoltage")
                    {
                        if (testOutputRail.RailNumber > 1) thePropertyStringName = "x";
                        else thePropertyStringName = "Cinc";
                    }
                    else if (thePropertyStringName == "Cob")
                        thePropertyStringName = "x";
                    else if (thePropertyStringName == "CobAtNoVoltage")
                        thePropertyStringName = "Cob";
                    else if (thePropertyStringName == "Coc")
                        thePropertyStringName = "x";
                    else if (thePropertyStringName == "CocAtNoVoltage")
                        thePropertyStringName = "Coc";

                    // CheckForComponents is read for three things: Item1 says whether the name is
                    // a component, Item2 is a value multiplier and Item3 is a units suffix.
                    bool hasSpecifiedComponent = CheckForComponents(thePropertyStringName).Item1;
                    if (hasSpecifiedComponent == true)
                    {
                        // The one-based rail number is used only for the exclusion check. The
                        // row's rail tag later uses the zero-based index.
                        double ThisOutputRailNum = OutputRailIndex + 1;
                        var thisOutputRailNum = Convert.ToString(OutputRailIndex + 1);
                        string thePropertyValue = Convert.ToString(info.GetValue(testOutputRail, null));
                        double theParsedPropertyValue = Convert.ToDouble(info.GetValue(testOutputRail, null));
                        // Item1 of the exclusion check says whether to drop the row. Item2 gives a
                        // substitute part value.
                        bool shouldComponentBeExcludedFromBom = CheckIfComponentShouldBeExcludedFromBomBasedOnPartType(thePropertyStringName, testOutputRail, theParsedPropertyValue, ThisOutputRailNum).Item1; double theActualPartValueIfThereWereMadeUpNumbers = CheckIfComponentShouldBeExcludedFromBomBasedOnPartType(thePropertyStringName, testOutputRail, theParsedPropertyValue, ThisOutputRailNum).Item2;
                        // The substitute replaces the value only when the rail's own value is
                        // exactly zero and the substitute is nonzero.
                        if (theActualPartValueIfThereWereMadeUpNumbers != 0 && theParsedPropertyValue == 0) { theParsedPropertyValue = theActualPartValueIfThereWereMadeUpNumbers; }
                        if (shouldComponentBeExcludedFromBom == false)
                        {
                            // Scales the value into display units with the multiplier from
                            // CheckForComponents before any rounding is done.
                            double Multiplier = CheckForComponents(thePropertyStringName).Item2; theParsedPropertyValue = theParsedPropertyValue * Multiplier;
                            //Ls Correction
                            if (thePropertyStringName == "Ls") { theParsedPropertyValue = Math.Round(theParsedPropertyValue, 0); }
                            //Cobf, Cocf Corrections
                            else if (thePropertyStringName == "Cocf" || thePropertyStringName == "Cobf")
                            {
                                // Keeps about two significant digits. For example, 0.04567 becomes
                                // 0.046, 0.4567 becomes 0.46, 4.567 becomes 4.6 and 45.67 becomes
                                // 46. Ls values are instead rounded to a whole number.
                                if (theParsedPropertyValue < 0.1) { theParsedPropertyValue = Math.Round(theParsedPropertyValue, 3); }
                                else if (theParsedPropertyValue < 1) { theParsedPropertyValue = Math.Round(theParsedPropertyValue, 2); }
                                else if (theParsedPropertyValue < 10) { theParsedPropertyValue = Math.Round(theParsedPropertyValue, 1); }
                                else theParsedPropertyValue = Math.Round(theParsedPropertyValue, 0);
                            }
                            // The number is formatted with the current culture and joined directly
                            // to the units suffix, with no space between them.
                            var units = CheckForComponents(thePropertyStringName).Item3; string thePropertyValueWithUnits = Convert.ToString(theParsedPropertyValue) + units;
                            // The count is converted to double. When it is zero, the loop below
                            // adds no names, and the row still appears with an empty designator
                            // and count "0".
                            var numberOfComponents = Convert.ToDouble(CheckForComponentCount(thePropertyStringName, testOutputRail));
                            int componentCount = 1;
                            var componentCountString = Convert.ToString(componentCount); string componentNames = "";
                            double theHighestComponentIndex = 0;
                            // Each name is the prefix plus componentCount plus the current highest
                            // index. For example, two parts with a highest index of 2 become "Cob3
                            // Cob4 ".
                            while (componentCount <= numberOfComponents)
                            {
                                theHighestComponentIndex = GetHighestComponentIndex(thePropertyStringName);
                                componentNames = componentNames + thePropertyStringName + (componentCount + theHighestComponentIndex).ToString() + " ";
                                componentCount++;
                                componentCountString = Convert.ToString(componentCount);
                            }
                            BOMDesignator.Add(componentNames);
                            // Advances the shared counter by this row's count after the names are
                            // built, so the same prefix on the next rail continues the numbering.
                            UpdateHighestComponentIndex(thePropertyStringName, numberOfComponents);
                            BOMValue.Add(thePropertyValueWithUnits);
                            BOMCount.Add(numberOfComponents.ToString());
                            BOMType.Add(GetComponentType(thePropertyStringName));
                            BOMMfr.Add(GetComponentMfr(thePropertyStringName, testOutputRail, 1));
                            BOMMfrPartNum.Add(GetComponentMfrPartNum(thePropertyStringName, testOutputRail, 1));
                            BOMLength.Add(GetComponentDimensions(testOutputRail, thePropertyStringName, 1).Item1);
                            BOMWidth.Add(GetComponentDimensions(testOutputRail, thePropertyStringName, 1).Item2);
                            BOMHeight.Add(GetComponentDimensions(testOutputRail, thePropertyStringName, 1).Item3);
                            BOMCapacitorComponentPackageDropDownVisibility.Add(SetCAPComponentPackageDropDownVisibility(GetComponentType(thePropertyStringName)));
                            BOMResistorComponentPackageDropDownVisibility.Add(SetRESComponentPackageDropDownVisibility(GetComponentType(thePropertyStringName)));
                            // Passive rows never show the MOSFET or diode package drop-downs.
                            BOMMosfetComponentPackageDropDownVisibility.Add(Visibility.Hidden); BOMDiodeComponentPackageDropDownVisibility.Add(Visibility.Hidden);
                            BOMComponentPackageDropDownText.Add(GetComponentPackage(testOutputRail, thePropertyStringName, 1));
                            // Component rows store the zero-based rail index.
                            // ComponentSizeComboBox_DropDownClosed later passes this value back to
                            // the rail-data update.
                            BOMOutputRailNum.Add(OutputRailIndex.ToString());
                            BOMUserNote.Add(GetComponentUserNote(thePropertyStringName, testOutputRail, 1));
                            componentCount++;
                            componentCountString = Convert.ToString(componentCount);
                        }
                    }
                }

                //Q, Q Sync
                if (outputRailDataList[OutputRailIndex].icPara.HasInterMOSFET == false)
                {
                    // With no integrated MOSFETs, the IC needs external switches, and each switch
                    // position becomes a BOM row.
                    var InterMOSFETS = Convert.ToString(OutputRailIndex + 1); //convert the output rail index to a string
                    int interMOSFETCount = 1;
                    string interMOSFETCountString = Convert.ToString(interMOSFETCount);
                    string InterMOSFETNames = "";
                    double theHighestComponentIndex = 0;
                    // Two passes cover the control position and then the synchronous position.
                    double currentHighestInterMOSFETCount = 2; //1 for Q1, Q2, Qsync1, Qsync2
                    double currentInterMOSFETCount = 1;
                    string interMOSFETName = "Qcontrol";
                    // The first position is named Mctrl for Boost and Qcontrol otherwise.
                    // Buck-Boost therefore starts from Qcontrol, which the half-bridge naming
                    // below relies on.
                    if (partTopology == "Boost") interMOSFETName = "Mctrl";
                    double interMOSFETHalfBridgeCount = 1;
                    double interMOSFETHalfBridgeCurrentHighestCount = 2;
                    string interMOSFETHalfBridgeName = "";
                    // Buck-Boost has two half-bridges, each with a control switch and a sync
                    // switch, which gives four rows per rail.
                    if (partTopology == "Buck-Boost")
                    {
                        while (interMOSFETHalfBridgeCount <= interMOSFETHalfBridgeCurrentHighestCount)
                        {
                            while (currentInterMOSFETCount <= currentHighestInterMOSFETCount)
                            {
                                // The half-bridge number, 1 or 2, selects which device's count and
                                // later its value, maker, part number, size, package and note are
                                // read from the rail.
                                double numberOfComponents = Convert.ToDouble(GetComponentCount(interMOSFETName, testOutputRail, Convert.ToInt32(interMOSFETHalfBridgeCount)));
                                // Maps the position and half-bridge to the designator prefix:
                                // MctrlA and MsyncB for bridge 1, MctrlC and MsyncD for bridge 2.
                                if (interMOSFETName == "Qcontrol") { if (interMOSFETHalfBridgeCount == 1) interMOSFETHalfBridgeName = "MctrlA"; else if (interMOSFETHalfBridgeCount == 2) interMOSFETHalfBridgeName = "MctrlC"; }
                                else { if (interMOSFETHalfBridgeCount == 1) interMOSFETHalfBridgeName = "MsyncB"; else if (interMOSFETHalfBridgeCount == 2) interMOSFETHalfBridgeName = "MsyncD"; }
                                int componentCount = 1;
                                string componentCountString = Convert.ToString(componentCount);
                                string componentNames = ""; theHighestComponentIndex = 0;
                                while (componentCount <= numberOfComponents)
                                {
                                    theHighestComponentIndex = GetHighestComponentIndex(interMOSFETName);
                                    // The number comes from the Qcontrol or Qsync counter, not
                                    // from the displayed prefix. Bridge 2's MctrlC names therefore
                                    // continue after the numbers used by bridge 1's MctrlA.
                                    componentNames = componentNames + interMOSFETHalfBridgeName + (componentCount + theHighestComponentIndex).ToString() + " ";
                                    componentCount++;
                                    componentCountString = Convert.ToString(componentCount);
                                }
                                BOMDesignator.Add(componentNames);
                                UpdateHighestComponentIndex(interMOSFETName, numberOfComponents);
                                // For switches, the value column shows the device's maximum Vds as
                                // returned for that half-bridge.
                                BOMValue.Add(GetComponentVdsMax(interMOSFETName, testOutputRail, Convert.ToInt32(interMOSFETHalfBridgeCount)));
                                BOMCount.Add(numberOfComponents.ToString());
                                string TheBOMTypeStringValue = "";
                                // A Dsync position is typed DIODE, and that type drives the diode
                                // drop-down visibility. Every other position is typed FET.
                                if (interMOSFETName == "Dsync") { BOMType.Add("DIODE"); TheBOMTypeStringValue = "DIODE"; }
                                else { BOMType.Add("FET"); TheBOMTypeStringValue = "FET"; }
                                BOMMfr.Add(GetComponentMfr(interMOSFETName, testOutputRail, Convert.ToInt32(interMOSFETHalfBridgeCount)));
                                BOMMfrPartNum.Add(GetComponentMfrPartNum(interMOSFETName, testOutputRail, Convert.ToInt32(interMOSFETHalfBridgeCount)));
                                BOMLength.Add(GetComponentDimensions(testOutputRail, interMOSFETName, Convert.ToInt32(interMOSFETHalfBridgeCount)).Item1);
                                BOMWidth.Add(GetComponentDimensions(testOutputRail, interMOSFETName, Convert.ToInt32(interMOSFETHalfBridgeCount)).Item2);
                                BOMHeight.Add(GetComponentDimensions(testOutputRail, interMOSFETName, Convert.ToInt32(interMOSFETHalfBridgeCount)).Item3);
                                BOMCapacitorComponentPackageDropDownVisibility.Add(SetCAPComponentPackageDropDownVisibility("FET"));
                                BOMResistorComponentPackageDropDownVisibility.Add(SetRESComponentPackageDropDownVisibility("FET"));
                                BOMMosfetComponentPackageDropDownVisibility.Add(SetFETComponentPackageDropDownVisibility("FET", outputRailDataList[OutputRailIndex].icPara.HasInterMOSFET)); BOMDiodeComponentPackageDropDownVisibility.Add(SetDIODEComponentPackageDropDownVisibility(TheBOMTypeStringValue));
                                BOMComponentPackageDropDownText.Add(GetComponentPackage(testOutputRail, interMOSFETName, Convert.ToInt32(interMOSFETHalfBridgeCount)));
                                BOMOutputRailNum.Add(OutputRailIndex.ToString());
                                BOMUserNote.Add(GetComponentUserNote(interMOSFETName, testOutputRail, Convert.ToInt32(interMOSFETHalfBridgeCount)));
                                currentInterMOSFETCount++;
                                // After the control position is processed, the second pass of the
                                // inner loop handles Qsync.
                                interMOSFETName = "Qsync";
                                componentCount = 1;
                                componentCountString = Convert.ToString(componentCount);
                                componentNames = "";
                                theHighestComponentIndex = 0;
                            }
                            interMOSFETHalfBridgeCount++;
                            // Resets the name and position so the next half-bridge starts again at
                            // its control switch.
                            interMOSFETName = "Qcontrol";
                            currentInterMOSFETCount = 1;
                        }
                    }
                    else
                    {
                        // Non-Buck-Boost topologies make exactly two rows per rail: the control
                        // position, then the sync position.
                        while (currentInterMOSFETCount <= currentHighestInterMOSFETCount)
                        {
                            double numberOfComponents = Convert.ToDouble(GetComponentCount(interMOSFETName, testOutputRail, 1));
                            int componentCount = 1;
                            string componentCountString = Convert.ToString(componentCount);
                            string componentNames = ""; theHighestComponentIndex = 0;
                            while (componentCount <= numberOfComponents)
                            {
                                theHighestComponentIndex = GetHighestComponentIndex(interMOSFETName);
                                componentNames = componentNames + interMOSFETName + (componentCount + theHighestComponentIndex).ToString() + " ";
                                componentCount++;
                                componentCountString = Convert.ToString(componentCount);
                            }
                            BOMDesignator.Add(componentNames);
                            UpdateHighestComponentIndex(interMOSFETName, numberOfComponents);
                            BOMValue.Add(GetComponentVdsMax(interMOSFETName, testOutputRail, 1));
                            BOMCount.Add(numberOfComponents.ToString());
                            string TheBOMTypeStringValue = "";
                            if (interMOSFETName == "Dsync") { BOMType.Add("DIODE"); TheBOMTypeStringValue = "DIODE"; }
                            else { BOMType.Add("FET"); TheBOMTypeStringValue = "FET"; }
                            BOMMfr.Add(GetComponentMfr(interMOSFETName, testOutputRail, 1));
                            BOMMfrPartNum.Add(GetComponentMfrPartNum(interMOSFETName, testOutputRail, 1));
                            BOMLength.Add(GetComponentDimensions(testOutputRail, interMOSFETName, 1).Item1);
                            BOMWidth.Add(GetComponentDimensions(testOutputRail, interMOSFETName, 1).Item2);
                            BOMHeight.Add(GetComponentDimensions(testOutputRail, interMOSFETName, 1).Item3);
                            BOMCapacitorComponentPackageDropDownVisibility.Add(SetCAPComponentPackageDropDownVisibility("FET"));
                            BOMResistorComponentPackageDropDownVisibility.Add(SetRESComponentPackageDropDownVisibility("FET"));
                            BOMMosfetComponentPackageDropDownVisibility.Add(SetFETComponentPackageDropDownVisibility("FET", outputRailDataList[OutputRailIndex].icPara.HasInterMOSFET)); BOMDiodeComponentPackageDropDownVisibility.Add(SetDIODEComponentPackageDropDownVisibility(TheBOMTypeStringValue));
                            BOMComponentPackageDropDownText.Add(GetComponentPackage(testOutputRail, interMOSFETName, 1));
                            BOMOutputRailNum.Add(OutputRailIndex.ToString());
                            BOMUserNote.Add(GetComponentUserNote(interMOSFETName, testOutputRail, 1));
                            currentInterMOSFETCount++;
                            // Chooses the second position's name. Buck uses Qsync or Dsync, and
                            // Boost uses Msync or Dsync, depending on whether a synchronous sync
                            // FET is supported. For any other topology the name stays as it was.
                            if (partTopology == "Buck")
                            {
                                if (supportsSynchronousSyncFet == true) interMOSFETName = "Qsync";
                                else interMOSFETName = "Dsync";
                            }
                            else if (partTopology == "Boost")
                            {
                                if (supportsSynchronousSyncFet == true) interMOSFETName = "Msync";
                                else interMOSFETName = "Dsync";
                            }
                            componentCount = 1;
                            componentCountString = Convert.ToString(componentCount);
                            componentNames = "";
                            theHighestComponentIndex = 0;
                        }
                    }
                }
                else if (outputRailDataList[OutputRailIndex].icPara.HasInterMOSFET == true && supportsSynchronousSyncFet == false)
                {
                    // With integrated MOSFETs and no synchronous sync FET, the same walk runs, but
                    // control-switch rows are dropped. In effect only the sync-side device is
                    // listed. When integrated MOSFETs and a synchronous sync FET are both present,
                    // no switch rows are added at all.
                    var InterMOSFETS = Convert.ToString(OutputRailIndex + 1); //convert the output rail index to a string
                    int interMOSFETCount = 1;
                    string interMOSFETCountString = Convert.ToString(interMOSFETCount);
                    string InterMOSFETNames = "";
                    double theHighestComponentIndex = 0;
                    double currentHighestInterMOSFETCount = 2; //1 for Q1, Q2, Qsync1, Qsync2
                    double currentInterMOSFETCount = 1;
                    string interMOSFETName = "Qcontrol";
                    if (partTopology == "Boost") interMOSFETName = "Mctrl";
                    double interMOSFETHalfBridgeCount = 1;
                    double interMOSFETHalfBridgeCurrentHighestCount = 2;
                    string interMOSFETHalfBridgeName = "";
                    if (partTopology == "Buck-Boost")
                    {
                        while (interMOSFETHalfBridgeCount <= interMOSFETHalfBridgeCurrentHighestCount)
                        {
                            while (currentInterMOSFETCount <= currentHighestInterMOSFETCount)
                            {
                                double numberOfComponents = Convert.ToDouble(GetComponentCount(interMOSFETName, testOutputRail, Convert.ToInt32(interMOSFETHalfBridgeCount)));
                                if (interMOSFETName == "Qcontrol") { if (interMOSFETHalfBridgeCount == 1) interMOSFETHalfBridgeName = "MctrlA"; else if (interMOSFETHalfBridgeCount == 2) interMOSFETHalfBridgeName = "MctrlC"; }
                                else { if (interMOSFETHalfBridgeCount == 1) interMOSFETHalfBridgeName = "MsyncB"; else if (interMOSFETHalfBridgeCount == 2) interMOSFETHalfBridgeName = "MsyncD"; }
                                int componentCount = 1;
                                string componentCountString = Convert.ToString(componentCount);
                                string componentNames = ""; theHighestComponentIndex = 0;
                                while (componentCount <= numberOfComponents)
                                {
                                    theHighestComponentIndex = GetHighestComponentIndex(interMOSFETName);
                                    componentNames = componentNames + interMOSFETHalfBridgeName + (componentCount + theHighestComponentIndex).ToString() + " ";
                                    componentCount++;
                                    componentCountString = Convert.ToString(componentCount);
                                }
                                // The filter tests the built designator string. A skipped row also
                                // leaves its counter unadvanced. A zero count leaves an empty
                                // string, which passes this test.
                                if (componentNames.Contains("Mctrl") == false && componentNames.Contains("Qcontrol") == false)
                                {
                                    BOMDesignator.Add(componentNames);
                                    UpdateHighestComponentIndex(interMOSFETName, numberOfComponents);
                                    BOMValue.Add(GetComponentVdsMax(interMOSFETName, testOutputRail, Convert.ToInt32(interMOSFETHalfBridgeCount)));
                                    BOMCount.Add(numberOfComponents.ToString());
                                    string TheBOMTypeStringValue = "";
                                    if (interMOSFETName == "Dsync") { BOMType.Add("DIODE"); TheBOMTypeStringValue = "DIODE"; }
                                    else { BOMType.Add("FET"); TheBOMTypeStringValue = "FET"; }
                                    BOMMfr.Add(GetComponentMfr(interMOSFETName, testOutputRail, Convert.ToInt32(interMOSFETHalfBridgeCount)));
                                    BOMMfrPartNum.Add(GetComponentMfrPartNum(interMOSFETName, testOutputRail, Convert.ToInt32(interMOSFETHalfBridgeCount)));
                                    BOMLength.Add(GetComponentDimensions(testOutputRail, interMOSFETName, Convert.ToInt32(interMOSFETHalfBridgeCount)).Item1);
                                    BOMWidth.Add(GetComponentDimensions(testOutputRail, interMOSFETName, Convert.ToInt32(interMOSFETHalfBridgeCount)).Item2);
                                    BOMHeight.Add(GetComponentDimensions(testOutputRail, interMOSFETName, Convert.ToInt32(interMOSFETHalfBridgeCount)).Item3);
                                    BOMCapacitorComponentPackageDropDownVisibility.Add(SetCAPComponentPackageDropDownVisibility("FET"));
                                    BOMResistorComponentPackageDropDownVisibility.Add(SetRESComponentPackageDropDownVisibility("FET"));
                                    BOMMosfetComponentPackageDropDownVisibility.Add(SetFETComponentPackageDropDownVisibility("FET", outputRailDataList[OutputRailIndex].icPara.HasInterMOSFET)); BOMDiodeComponentPackageDropDownVisibility.Add(SetDIODEComponentPackageDropDownVisibility(TheBOMTypeStringValue));
                                    BOMComponentPackageDropDownText.Add(GetComponentPackage(testOutputRail, interMOSFETName, Convert.ToInt32(interMOSFETHalfBridgeCount)));
                                    BOMOutputRailNum.Add(OutputRailIndex.ToString());
                                    BOMUserNote.Add(GetComponentUserNote(interMOSFETName, testOutputRail, Convert.ToInt32(interMOSFETHalfBridgeCount)));
                                }
                                currentInterMOSFETCount++;
                                interMOSFETName = "Qsync";
                                componentCount = 1;
                                componentCountString = Convert.ToString(componentCount);
                                componentNames = ""; theHighestComponentIndex = 0;
                            }
                            interMOSFETHalfBridgeCount++;
                            interMOSFETName = "Qcontrol";
                            currentInterMOSFETCount = 1;
                        }
                    }
                    else
                    {
                        while (currentInterMOSFETCount <= currentHighestInterMOSFETCount)
                        {
                            double numberOfComponents = Convert.ToDouble(GetComponentCount(interMOSFETName, testOutputRail, 1));
                            int componentCount = 1;
                            string componentCountString = Convert.ToString(componentCount);
                            string componentNames = ""; theHighestComponentIndex = 0;
                            while (componentCount <= numberOfComponents)
                            {
                                theHighestComponentIndex = GetHighestComponentIndex(interMOSFETName);
                                componentNames = componentNames + interMOSFETName + (componentCount + theHighestComponentIndex).ToString() + " ";
                                componentCount++;
                                componentCountString = Convert.ToString(componentCount);
                            }
                            // The filter works as in the Buck-Boost branch: rows whose names
                            // contain Mctrl or Qcontrol are skipped.
                            if (componentNames.Contains("Mctrl") == false && componentNames.Contains("Qcontrol") == false)
                            {
                                BOMDesignator.Add(componentNames);
                                UpdateHighestComponentIndex(interMOSFETName, numberOfComponents);
                                BOMValue.Add(GetComponentVdsMax(interMOSFETName, testOutputRail, 1));
                                BOMCount.Add(numberOfComponents.ToString());
                                string TheBOMTypeStringValue = "";
                                if (interMOSFETName == "Dsync") { BOMType.Add("DIODE"); TheBOMTypeStringValue = "DIODE"; }
                                else { BOMType.Add("FET"); TheBOMTypeStringValue = "FET"; }
                                BOMMfr.Add(GetComponentMfr(interMOSFETName, testOutputRail, 1));
                                BOMMfrPartNum.Add(GetComponentMfrPartNum(interMOSFETName, testOutputRail, 1));
                                BOMLength.Add(GetComponentDimensions(testOutputRail, interMOSFETName, 1).Item1);
                                BOMWidth.Add(GetComponentDimensions(testOutputRail, interMOSFETName, 1).Item2);
                                BOMHeight.Add(GetComponentDimensions(testOutputRail, interMOSFETName, 1).Item3);
                                BOMCapacitorComponentPackageDropDownVisibility.Add(SetCAPComponentPackageDropDownVisibility("FET"));
                                BOMResistorComponentPackageDropDownVisibility.Add(SetRESComponentPackageDropDownVisibility("FET"));
                                BOMMosfetComponentPackageDropDownVisibility.Add(SetFETComponentPackageDropDownVisibility("FET", outputRailDataList[OutputRailIndex].icPara.HasInterMOSFET)); BOMDiodeComponentPackageDropDownVisibility.Add(SetDIODEComponentPackageDropDownVisibility(TheBOMTypeStringValue));
                                BOMComponentPackageDropDownText.Add(GetComponentPackage(testOutputRail, interMOSFETName, 1));
                                BOMOutputRailNum.Add(OutputRailIndex.ToString());
                                BOMUserNote.Add(GetComponentUserNote(interMOSFETName, testOutputRail, 1));
                            }
                            currentInterMOSFETCount++;
                            if (partTopology == "Buck")
                            {
                                if (supportsSynchronousSyncFet == true) interMOSFETName = "Qsync";
                                else interMOSFETName = "Dsync";
                            }
                            else if (partTopology == "Boost")
                            {
                                if (supportsSynchronousSyncFet == true) interMOSFETName = "Msync";
                                else interMOSFETName = "Dsync";
                            }
                            componentCount = 1;
                            componentCountString = Convert.ToString(componentCount);
                            componentNames = ""; theHighestComponentIndex = 0;
                        }
                    }

                }
            }

            // Each tuple list holds exactly one tuple. LoadBOMData and the combo-box handler
            // always read element [0].
            listBOM1.Add(Tuple.Create(BOMDesignator, BOMValue, BOMCount, BOMType, BOMMfr, BOMMfrPartNum, BOMOutputRailNum));
            listBOM2.Add(Tuple.Create(BOMLength, BOMWidth, BOMHeight, BOMCapacitorComponentPackageDropDownVisibility, BOMResistorComponentPackageDropDownVisibility, BOMComponentPackageDropDownText, BOMMosfetComponentPackageDropDownVisibility));
            listBOM3.Add(Tuple.Create(BOMUserNote, BOMDiodeComponentPackageDropDownVisibility));
            // The fields store the same list objects, not copies. Later edits made through the
            // fields therefore change the lists built here.
            listBOM1Copy = listBOM1; listBOM2Copy = listBOM2; listBOM3Copy = listBOM3;

            // Display, part total and footprint all come from the lists just built.
            LoadBOMData(listBOM1, listBOM2, listBOM3);
        }

        /// <summary>
        /// Rebuilds the bound BOM collection from the three tuple lists. Every inner list must hold
        /// at least as many entries as the designator list, or indexing fails.
        /// </summary>
        public void LoadBOMData(List<Tuple<List<string>, List<string>, List<string>, List<string>, List<string>, List<string>, List<string>>> listBOM1, List<Tuple<List<double>, List<double>, List<double>, List<Visibility>, List<Visibility>, List<string>, List<Visibility>>> listBOM2, List<Tuple<List<string>, List<Visibility>>> listBOM3)
        {
            // Clearing first makes each call replace the displayed rows rather than add to them.
            _BOMPartsCollection.Clear();
            // The row count is taken from the designator list alone.
            int BOMItemCount = listBOM1[0].Item1.Count();
            for (int Count = 0; Count < BOMItemCount; Count++)
            {
                // Copies index Count of every column into one row. The diode visibility and user
                // note come from the third tuple.
                _BOMPartsCollection.Add(new BOMPartData() { ComponentName = listBOM1[0].Item1[Count], ComponentValue = listBOM1[0].Item2[Count], ComponentCount = listBOM1[0].Item3[Count], ComponentType = listBOM1[0].Item4[Count], ComponentMfr = listBOM1[0].Item5[Count], ComponentMfrPartNum = listBOM1[0].Item6[Count], ComponentOutputRailNum = listBOM1[0].Item7[Count], ComponentLength = listBOM2[0].Item1[Count], ComponentWidth = listBOM2[0].Item2[Count], ComponentHeight = listBOM2[0].Item3[Count], CapacitorComponentPackageDropDownVisibility = listBOM2[0].Item4[Count], ResistorComponentPackageDropDownVisibility = listBOM2[0].Item5[Count], ComponentPackageDropDownText = listBOM2[0].Item6[Count], MosfetComponentPackageDropDownVisibility = listBOM2[0].Item7[Count], DiodeComponentPackageDropDownVisibility = listBOM3[0].Item2[Count], ComponentUserNote = listBOM3[0].Item1[Count] });
            }
            // Sums each row's count string as a number. For example, rows counting 1, 2 and 3 show
            // a total of 6.
            double PartCount = 0;
            for (int i = 0; i < _BOMPartsCollection.Count; i++)
            {
                PartCount = PartCount + Convert.ToDouble(_BOMPartsCollection[i].ComponentCount);
            }
            this.TBtotalPowerComponentsCount.Text = (PartCount.ToString());
            // Footprint totals must be recomputed after the collection changes, because they are
            // read from the rows.
            UpdateFootprintCalcs();
            // Shows the first rail's clearance factor. Setting the text raises TextChanged when
            // the value differs, and that handler copies the factor to every rail and recomputes.
            this.TBfootprintClearanceFactor.Text = Convert.ToString(outputRailDataList[0].FootprintClearanceFactor);
        }

        /// <summary>
        /// Keeps a single clearance factor across all rails and refreshes the footprint totals
        /// after any change to the box.
        /// </summary>
        private void TBfootprintClearanceFactor_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Passes FootprintClearanceFactor and the current culture name to the culture-aware
            // numeric check. Item2 is the parsed number.
            string CurrentCulture = System.Globalization.CultureInfo.CurrentCulture.Name; double value = CheckIfNumAndReturnManyConsiderCulture(FootprintClearanceFactor, CurrentCulture).Item2;
            for (int i = 0; i < outputRailDataList.Count(); i++)
            {
                outputRailDataList[i].FootprintClearanceFactor = value;
            }
            UpdateFootprintCalcs();
        }

        /// <summary>
        /// Computes the total area with and without the IC, the component count and the tallest
        /// part height from the current rows, then writes the results to converterSpec and the text
        /// boxes.
        /// </summary>
        private void UpdateFootprintCalcs()
        {
            double SolutionArea = 0; double SolutionAreaNoIC = 0; double SolutionMaxHeight = 0; double SolutionCompCount = 0;
            for (int i = 0; i < _BOMPartsCollection.Count; i++)
            {
                // Size and count are converted from the row values. The count total here matches
                // the sum LoadBOMData shows.
                double CompLength = Convert.ToDouble(_BOMPartsCollection[i].ComponentLength); double CompWidth = Convert.ToDouble(_BOMPartsCollection[i].ComponentWidth); double CompCount = Convert.ToDouble(_BOMPartsCollection[i].ComponentCount); SolutionCompCount = SolutionCompCount + CompCount;
                // Half the clearance factor is added on each side of an axis, but only when the
                // part has a nonzero size on that axis.
                double FootprintClearanceX = FootprintClearanceFactor / 2; if (CompLength == 0) FootprintClearanceX = 0; double FootprintClearanceY = FootprintClearanceFactor / 2; if (CompWidth == 0) FootprintClearanceY = 0;
                double CompAreaWithClearanceFactorX = CompLength + (2 * FootprintClearanceX); double CompAreaWithClearanceFactorY = CompWidth + (2 * FootprintClearanceY);
                // For example, a 2 × 1.25 mm part with a factor of 0.5 takes 2.5 × 1.75 = 4.375
                // mm², and a count of 3 gives 13.125 mm². A row with a zero length or width adds
                // no area.
                double CompAreaWithClearanceFactor = CompAreaWithClearanceFactorX * CompAreaWithClearanceFactorY;
                double CompTotalArea = CompAreaWithClearanceFactor * CompCount;
                SolutionArea = SolutionArea + CompTotalArea;
                // Rows typed "IC" count toward the full total only, so the second total covers the
                // external parts alone.
                if (_BOMPartsCollection[i].ComponentType != "IC") SolutionAreaNoIC = SolutionAreaNoIC + CompTotalArea;
                // Height is the single tallest part, not a sum. Clearance is not applied to
                // height.
                double CompHeight = Convert.ToDouble(_BOMPartsCollection[i].ComponentHeight); if (CompHeight > SolutionMaxHeight) SolutionMaxHeight = CompHeight;
            }
            TBmaxHeight.Text = (Convert.ToString(SolutionMaxHeight));
            // The area is rounded to 0.1 mm² before conversion. The factor gives square inches
            // from square millimetres, so 100 mm² shows as 0.155.
            double roundedSolutionArea = Math.Round(SolutionArea, 1); double conversionMM2to2Inch = .0015500031;           
            // The solution totals are stored in converterSpec as well as displayed.
            converterSpec.SolutionAreamm2 = roundedSolutionArea; converterSpec.SolutionComponentCount = SolutionCompCount; converterSpec.SolutionMaxHeightmm = SolutionMaxHeight;
            // Each footprint text box is updated only when it is not null.
            if (TBtotalPowerComponentsFootprint != null) TBtotalPowerComponentsFootprint.Text = (roundedSolutionArea.ToString());
            if (TBtotalPowerComponentsFootprintInch != null) TBtotalPowerComponentsFootprintInch.Text = Convert.ToString(Math.Round(roundedSolutionArea * conversionMM2to2Inch, 3));
            double roundedSolutionAreaNoIC = Math.Round(SolutionAreaNoIC, 1);
            if (TBtotalPowerComponentsFootprintNoIC != null) TBtotalPowerComponentsFootprintNoIC.Text = (roundedSolutionAreaNoIC.ToString());
            if (TBtotalPowerComponentsFootprintInchNoIC != null) TBtotalPowerComponentsFootprintInchNoIC.Text = Convert.ToString(Math.Round(roundedSolutionAreaNoIC * conversionMM2to2Inch, 3));
        }

        /// <summary>
        /// Applies a package chosen in a BOM row's combo box. It updates the rail data and the
        /// stored lists, then reloads the BOM.
        /// </summary>
        private void ComponentSizeComboBox_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox senderComboBox = sender as ComboBox;
            if (senderComboBox != null)
            {
                string customText = senderComboBox.Text;
                // The combo box's DataContext must be a BOMPartData row.
                BOMPartData theBOMItem = senderComboBox.DataContext as BOMPartData;
                var componentName = theBOMItem.ComponentName;
                var outputRailNumber = Convert.ToInt16(theBOMItem.ComponentOutputRailNum);
                // Finds the row by its designator string, taking the first match, so rows with
                // identical designators resolve to the earliest one.
                var currentBOMIndex = this._BOMPartsCollection.IndexOf(_BOMPartsCollection.Where(elm => elm.ComponentName == componentName).FirstOrDefault());
                //Set combobox text back to original if the string is empty or if "Other" 
                if (customText == "Other" || customText == "")
                {
                    // For "Other" or empty text, the stored dimensions are kept and sent back to
                    // the rail data along with the text.
                    double Length = listBOM2Copy[0].Item1[currentBOMIndex]; double Width = listBOM2Copy[0].Item2[currentBOMIndex]; double Height = listBOM2Copy[0].Item3[currentBOMIndex];
                    UpdateBOMDimensionComboboxEntryToOutputRailData(componentName, outputRailNumber, Length, Width, Height, customText);
                    // Only the package text in the stored list changes here.
                    listBOM2Copy[0].Item6[currentBOMIndex] = customText;
                    LoadBOMData(listBOM1Copy, listBOM2Copy, listBOM3Copy);
                }
                else
                {
                    // Any other choice is treated as a listed surface-mount package, and its
                    // length, width and height are looked up by name.
                    double length = GetSurfaceMountDropDownListDimensions(customText).Item1; double width = GetSurfaceMountDropDownListDimensions(customText).Item2; double height = GetSurfaceMountDropDownListDimensions(customText).Item3;
                    UpdateBOMDimensionComboboxEntryToOutputRailData(componentName, outputRailNumber, length, width, height, customText);
                    // The stored lists are updated in place, so the reload below and later reloads
                    // from these fields keep the new size until UpdateBOMData rebuilds from rail
                    // data.
                    listBOM2Copy[0].Item1[currentBOMIndex] = length; listBOM2Copy[0].Item2[currentBOMIndex] = width; listBOM2Copy[0].Item3[currentBOMIndex] = height; listBOM2Copy[0].Item6[currentBOMIndex] = customText;
                    // Reloading also recomputes the footprint with the new dimensions.
                    LoadBOMData(listBOM1Copy, listBOM2Copy, listBOM3Copy);
                }
            }
        }
    }
}
