/*
 * Looks up bill-of-materials details for one named component of an output rail: its type code,
 * manufacturer, user note, voltage rating, part number, count and package dimensions. Each lookup
 * is a switch on the component name that reads the matching property of an OutputRailData. The FET
 * cases of every rail lookup also read the window's partTopology field. When it equals
 * "Buck-Boost", the Stage argument picks between the Stage1 and Stage2 MOSFET parameter sets;
 * otherwise Stage1 is used. Names a lookup does not list fall to a neutral value rather than an
 * error, and four Visibility helpers turn a type code into Visible or Collapsed for the matching
 * package drop-down.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MathNet.Numerics.Interpolation;

namespace GalroNia
{
    public partial class DesignWindow : Window
    {

        /// <summary>
        /// Maps a component name to a type code: IND for the two inductors, RES for resistors and
        /// CAP for capacitors. Matching is exact and case-sensitive, so "lo" or "Rsense " returns
        /// the empty string. So does any unlisted name, including the switching-device names
        /// Qcontrol, Mctrl, Qsync, Msync and Dsync that the other lookups handle. Callers comparing
        /// the result must use the same upper-case spellings.
        /// </summary>
        private string GetComponentType(string componentName)
        {
            // Starts empty so that an unlisted name returns "" instead of null.
            string componentType = "";

            switch (componentName)
            {
                // Lo and Ls further down are the only names typed IND.
                case "Lo":
                    componentType = "IND";
                    break;
                // Cinc and Cinb are separate names with separate properties in the other lookups,
                // but both are capacitors here.
                case "Cinc":
                    componentType = "CAP";
                    break;
                case "Cinb":
                    componentType = "CAP";
                    break;
                case "Cob":
                    componentType = "CAP";
                    break;
                case "Coc":
                    componentType = "CAP";
                    break;
                case "Cth":
                    componentType = "CAP";
                    break;
                case "Cthp":
                    componentType = "CAP";
                    break;
                case "Rth":
                    componentType = "RES";
                    break;
                case "Ccomp":
                    componentType = "CAP";
                    break;
                // The Actual suffix is part of the name itself; plain RfbTop or RfbBot are not
                // listed and would return an empty type.
                case "RfbTopActual":
                    componentType = "RES";
                    break;
                case "RfbBotActual":
                    componentType = "RES";
                    break;
                case "CfbTopActual":
                    componentType = "CAP";
                    break;
                case "CfbBotActual":
                    componentType = "CAP";
                    break;
                // Rsense, RinSense and RoutSense are the only resistors that also have
                // manufacturer, part number and dimension cases in the other lookups.
                case "Rsense":
                    componentType = "RES";
                    break;
                case "RsenseFilterR":
                    componentType = "RES";
                    break;
                case "RsenseFilterC":
                    componentType = "CAP";
                    break;
                case "SenseC":
                    componentType = "CAP";
                    break;
                case "SenseRp":
                    componentType = "RES";
                    break;
                case "SenseRs":
                    componentType = "RES";
                    break;
                case "SenseRsDC":
                    componentType = "RES";
                    break;
                case "SenseCDC":
                    componentType = "CAP";
                    break;
                case "RinSense":
                    componentType = "RES";
                    break;
                case "RoutSense":
                    componentType = "RES";
                    break;
                case "Rfreq":
                    componentType = "RES";
                    break;
                case "Rfreq2":
                    componentType = "RES";
                    break;
                case "RHYST":
                    componentType = "RES";
                    break;
                case "RTUV":
                    componentType = "RES";
                    break;
                case "RBUV":
                    componentType = "RES";
                    break;
                case "RBOV":
                    componentType = "RES";
                    break;
                case "RMOV":
                    componentType = "RES";
                    break;
                case "RTOV":
                    componentType = "RES";
                    break;
                // The _OVP variants are distinct names from RTOV and RBOV and need their own
                // cases, since each string must match exactly.
                case "RTOV_OVP":
                    componentType = "RES";
                    break;
                case "RBOV_OVP":
                    componentType = "RES";
                    break;
                case "COV_OVP":
                    componentType = "CAP";
                    break;
                // Ls, Cobf and Cocf parallel Lo, Cob and Coc but are separate names backed by
                // separate filter properties elsewhere.
                case "Ls":
                    componentType = "IND";
                    break;
                case "Cobf":
                    componentType = "CAP";
                    break;
                case "Cocf":
                    componentType = "CAP";
                    break;


            }

            // The result only ever holds IND, CAP, RES or the empty string.
            return componentType;
        }

   
        /// <summary>
        /// Returns the manufacturer string for a component, read from the property of
        /// newOutputRailData that belongs to that name. Passive parts read a Manufacturer property
        /// directly. MOSFET names read Vendor from a loss-estimate MOSFET parameter set, and the
        /// diode reads SchottkyVendor; both go through Convert.ToString. Names without a case, such
        /// as Rth, Ccomp or RTUV, return the empty string. Stage matters only for MOSFET names when
        /// partTopology is "Buck-Boost".
        /// </summary>
        private string GetComponentMfr(string componentName, OutputRailData newOutputRailData, int Stage = 1)
        {
            // The empty default is what the default branch and every unlisted name return.
            string componentMfr = "";
            switch (componentName)
            {

                // Lo and Ls read different properties, InductorManufacturer and
                // FilterInductorManufacturer, so the main and filter inductors can come from
                // different makers.
                case "Lo":
                    componentMfr = newOutputRailData.InductorManufacturer;
                    break;
                case "Cob":
                    componentMfr = newOutputRailData.BulkCapacitorManufacturer;
                    break;
                case "Coc":
                    componentMfr = newOutputRailData.CeramicCapacitorManufacturer;
                    break;                
                // Qcontrol and Mctrl are two names for the same control-side part, since both read
                // the control MOSFET sets. Changing one case without the other would make the two
                // names disagree.
                case "Qcontrol":
                    // partTopology is a window field, not a parameter, so the result depends on
                    // the topology set when the call is made. The comparison is exact and
                    // case-sensitive.
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        // Any Stage other than 1, such as 0 or 3, selects the Stage2 set. Outside
                        // Buck-Boost the argument is ignored and Stage1 is always read.
                        if (Stage == 1)
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Vendor);
                        else
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.Vendor);
                    }
                    else
                    {
                        componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Vendor);
                    }
                    
                    break;
                case "Mctrl":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Vendor);
                        else
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.Vendor);
                    }
                    else
                    {
                        componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Vendor);
                    }
                    break;
                // Qsync and Msync both read the sync MOSFET sets, syncMOSparaStage1 and
                // syncMOSparaStage2, under the same topology and Stage rule.
                case "Qsync":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Vendor);
                        else
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.Vendor);
                    }
                    else
                    {
                        componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Vendor);
                    }
                    break;
                case "Msync":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Vendor);
                        else
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.Vendor);
                    }
                    else
                    {
                        componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Vendor);
                    }
                    break;
                // The diode is not held in the MOSFET stage sets, so Dsync ignores both topology
                // and Stage.
                case "Dsync":
                    componentMfr = Convert.ToString(newOutputRailData.SchottkyVendor);
                    break;
                // Input capacitors use Cin-prefixed properties rather than the Bulk and Ceramic
                // names used for output capacitors.
                case "Cinb":
                    componentMfr = newOutputRailData.CinManufacturer;
                    break;
                case "Cinc":
                    componentMfr = newOutputRailData.CinCeramicManufacturer;
                    break;          
                case "Rsense":
                    componentMfr = newOutputRailData.RsenseManufacturer;
                    break;
                case "RinSense":
                    componentMfr = newOutputRailData.RinSenseManufacturer;
                    break;
                case "RoutSense":
                    componentMfr =  newOutputRailData.RoutSenseManufacturer;
                    break;
                case "Ls":
                    componentMfr = newOutputRailData.FilterInductorManufacturer;
                    break;
                case "Cobf":
                    componentMfr = newOutputRailData.BulkFilterCapacitorManufacturer;
                    break;
                case "Cocf":
                    componentMfr = newOutputRailData.CeramicFilterCapacitorManufacturer;
                    break;

                default:
                    break;
            }
            // Returns "" for any name the switch does not handle.
            return componentMfr;

        }

        /// <summary>
        /// Returns the free-text user note stored for a component, using the same name-to-property
        /// pattern as GetComponentMfr. Passive parts read a UserNote property, MOSFET names read
        /// UserNote from the stage-selected MOSFET set, and Dsync reads SchottkyUserNote. It
        /// handles the same sixteen names as GetComponentMfr, GetComponentMfrPartNum and
        /// GetComponentDimensions, so a component added to one of them is expected in all four.
        /// Anything else returns the empty string.
        /// </summary>
        private string GetComponentUserNote(string componentName, OutputRailData newOutputRailData, int Stage = 1)
        {
            string componentUserNote = "";
            switch (componentName)
            {

                // The filter parts Ls, Cobf and Cocf read their own FilterInductor,
                // BulkFilterCapacitor and CeramicFilterCapacitor notes.
                case "Lo":
                    componentUserNote = newOutputRailData.InductorUserNote;
                    break;
                case "Cob":
                    componentUserNote = newOutputRailData.BulkCapacitorUserNote;
                    break;
                case "Coc":
                    componentUserNote = newOutputRailData.CeramicCapacitorUserNote;
                    break;
                case "Ls":
                    componentUserNote = newOutputRailData.FilterInductorUserNote;
                    break;
                case "Cobf":
                    componentUserNote = newOutputRailData.BulkFilterCapacitorUserNote;
                    break;
                case "Cocf":
                    componentUserNote = newOutputRailData.CeramicFilterCapacitorUserNote;
                    break;

                // The stage choice mirrors GetComponentMfr, so with the same Stage and topology a
                // Buck-Boost FET's note and manufacturer come from the same parameter set.
                case "Qcontrol":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentUserNote = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.UserNote);
                        else
                            componentUserNote = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.UserNote);
                    }
                    else
                    {
                        componentUserNote = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.UserNote);
                    }

                    break;
                case "Mctrl":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentUserNote = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.UserNote);
                        else
                            componentUserNote = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.UserNote);
                    }
                    else
                    {
                        componentUserNote = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.UserNote);
                    }
                    break;
                case "Qsync":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentUserNote = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.UserNote);
                        else
                            componentUserNote = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.UserNote);
                    }
                    else
                    {
                        componentUserNote = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.UserNote);
                    }
                    break;
                case "Msync":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentUserNote = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.UserNote);
                        else
                            componentUserNote = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.UserNote);
                    }
                    else
                    {
                        componentUserNote = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.UserNote);
                    }
                    break;
                // Dsync's note comes from a rail-level Schottky property, independent of topology
                // and Stage.
                case "Dsync":
                    componentUserNote = Convert.ToString(newOutputRailData.SchottkyUserNote);
                    break;
                case "Cinb":
                    componentUserNote = newOutputRailData.CinUserNote;
                    break;
                case "Cinc":
                    componentUserNote = newOutputRailData.CinCeramicUserNote;
                    break;
                case "Rsense":
                    componentUserNote = newOutputRailData.RsenseUserNote;
                    break;
                case "RinSense":
                    componentUserNote = newOutputRailData.RinSenseUserNote;
                    break;
                case "RoutSense":
                    componentUserNote = newOutputRailData.RoutSenseUserNote;
                    break;

                default:
                    break;
            }
            return componentUserNote;

        }

        /// <summary>
        /// Builds a voltage-rating label for switching devices: MOSFET names read Vdss from the
        /// stage-selected parameter set, and Dsync reads SchottkyVRRM. The value is converted to
        /// text and suffixed with "V", so a Vdss of 40 gives "40V". Convert.ToString uses the
        /// current culture, so a fractional rating such as 12.5 may appear with a comma on some
        /// systems.
        /// </summary>
        private string GetComponentVdsMax(string componentName, OutputRailData newOutputRailData, int Stage = 1)
        {
            string componentVDSMax = "";
            switch (componentName)
            {
                // Passive components have no case here; only the five switching names read a
                // rating.
                case "Qcontrol":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentVDSMax = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Vdss);
                        else
                            componentVDSMax = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.Vdss);
                    }
                    else
                    {
                        componentVDSMax = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Vdss);
                    }

                    break;
                case "Mctrl":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentVDSMax = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Vdss);
                        else
                            componentVDSMax = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.Vdss);
                    }
                    else
                    {
                        componentVDSMax = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Vdss);
                    }
                    break;
                case "Qsync":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentVDSMax = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Vdss);
                        else
                            componentVDSMax = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.Vdss);
                    }
                    else
                    {
                        componentVDSMax = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Vdss);
                    }
                    break;
                case "Msync":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentVDSMax = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Vdss);
                        else
                            componentVDSMax = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.Vdss);
                    }
                    else
                    {
                        componentVDSMax = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Vdss);
                    }
                    break;
                // The diode contributes its reverse rating, SchottkyVRRM, in the same column the
                // MOSFETs fill with Vdss.
                case "Dsync":
                    componentVDSMax = Convert.ToString(newOutputRailData.SchottkyVRRM);
                    break;
                default:
                    break;
            }

            // The test compares text, so a numeric zero converted above becomes "" and is treated
            // as not set. A value such as 0.5 passes through as "0.5V".
            if (componentVDSMax == "0") componentVDSMax = ""; else componentVDSMax += "V";

            return componentVDSMax;
        }

        /// <summary>
        /// Returns the manufacturer part number for a component. The local variable is named
        /// componentMfr, but it holds a part number. Cases read PartNumber properties for passives,
        /// PartName from the stage-selected MOSFET set, and SchottkyPartName for the diode.
        /// Unlisted names return the empty string.
        /// </summary>
        private string GetComponentMfrPartNum(string componentName, OutputRailData newOutputRailData, int Stage = 1)
        {
            string componentMfr = "";
            switch (componentName)
            {

                case "Lo":
                    componentMfr = newOutputRailData.InductorPartNumber;
                    break;
                case "Cob":
                    componentMfr = newOutputRailData.BulkCapacitorPartNumber;
                    break;
                case "Coc":
                    componentMfr = newOutputRailData.CeramicCapacitorPartNumber;
                    break;
                // The same topology and Stage rule as the other lookups keeps part number,
                // manufacturer and dimensions of a Buck-Boost FET consistent when each is called
                // with the same Stage.
                case "Qcontrol":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.PartName);
                        else
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.PartName);
                    }
                    else
                    {
                        componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.PartName);
                    }

                    break;
                case "Mctrl":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.PartName);
                        else
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.PartName);
                    }
                    else
                    {
                        componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.PartName);
                    }
                    break;
                case "Qsync":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.PartName);
                        else
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.PartName);
                    }
                    else
                    {
                        componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.PartName);
                    }
                    break;
                case "Msync":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.PartName);
                        else
                            componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.PartName);
                    }
                    else
                    {
                        componentMfr = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.PartName);
                    }
                    break;
                // Dsync reads SchottkyPartName through Convert.ToString, like the manufacturer
                // lookup, and ignores Stage.
                case "Dsync":
                    componentMfr = Convert.ToString(newOutputRailData.SchottkyPartName);
                    break;
                // Input capacitors read CinPartNumber and CinCeramicPartNumber, not the output
                // Bulk and Ceramic properties.
                case "Cinb":
                    componentMfr = newOutputRailData.CinPartNumber;
                    break;
                case "Cinc":
                    componentMfr = newOutputRailData.CinCeramicPartNumber;
                    break;
                case "Rsense":
                    componentMfr = newOutputRailData.RsensePartNumber;
                    break;
                case "RinSense":
                    componentMfr =  newOutputRailData.RinSensePartNumber;
                    break;
                case "RoutSense":
                    componentMfr =  newOutputRailData.RoutSensePartNumber;
                    break;
                case "Ls":
                    componentMfr = newOutputRailData.FilterInductorPartNumber;
                    break;
                case "Cobf":
                    componentMfr = newOutputRailData.BulkFilterCapacitorPartNumber;
                    break;
                case "Cocf":
                    componentMfr = newOutputRailData.CeramicFilterCapacitorPartNumber;
                    break;
                default:
                    break;
            }
            return componentMfr;

        }

 
        /// <summary>
        /// Returns, as a string, how many physical parts a component name stands for. Capacitor
        /// banks read their stored counts: NCin, NCinCeramic, Numb, Numc, Numbf and Numcf.
        /// Switching devices multiply a stored device count by the phase count NPh. Every unlisted
        /// name, including Lo, Ls and all resistors, counts as "1" whatever NPh is.
        /// </summary>
        private string GetComponentCount(string componentName, OutputRailData newOutputRailData, int Stage = 1)
        {
            // The default is "1", not empty, so a name with no case still shows as a single part.
            string componentCount = "1";
            switch (componentName)
            {
                // Cin and Cinb share one case, so both read NCin; Cin has no case in the other
                // lookups.
                case "Cin":
                case "Cinb":
                    componentCount = Convert.ToString(newOutputRailData.NCin);
                    break;
                case "Cinc":
                    componentCount = Convert.ToString(newOutputRailData.NCinCeramic);
                    break;

                // Output capacitor counts are stored directly and are not multiplied by NPh.
                case "Cob":
                    componentCount = Convert.ToString(newOutputRailData.Numb);
                    break;
                case "Coc":
                    componentCount = Convert.ToString(newOutputRailData.Numc);
                    break;

                case "Cobf":
                    componentCount = Convert.ToString(newOutputRailData.Numbf);
                    break;
                case "Cocf":
                    componentCount = Convert.ToString(newOutputRailData.Numcf);
                    break;

                case "Qcontrol":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        // In Buck-Boost the product is used as is. For example, 2 FETs with NPh 3
                        // gives "6", while a stored count of 0 gives "0" with no fallback.
                        if (Stage == 1)
                            componentCount = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.NumOfControlFets * newOutputRailData.NPh);
                        else
                            componentCount = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.NumOfControlFets * newOutputRailData.NPh);
                    }
                    else
                    {
                        // Outside Buck-Boost, a stored count of 0 falls back to NPh, so with NPh 4
                        // the result is "4". A count of 2 with NPh 4 gives "8".
                        if (newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.NumOfControlFets == 0)
                            componentCount = Convert.ToString(newOutputRailData.NPh);
                        else
                            componentCount = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.NumOfControlFets * newOutputRailData.NPh);
                    }

                    break;
                // Mctrl repeats the Qcontrol arithmetic exactly, including the zero fallback
                // outside Buck-Boost.
                case "Mctrl":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentCount = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.NumOfControlFets * newOutputRailData.NPh);
                        else
                            componentCount = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.NumOfControlFets * newOutputRailData.NPh);
                    }
                    else
                    {
                        if (newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.NumOfControlFets == 0)
                            componentCount = Convert.ToString(newOutputRailData.NPh);
                        else
                            componentCount = Convert.ToString(newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.NumOfControlFets * newOutputRailData.NPh);
                    }
                    break;
                case "Qsync":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentCount = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.NumOfSyncFets * newOutputRailData.NPh);
                        else
                            componentCount = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.NumOfSyncFets * newOutputRailData.NPh);
                    }
                    else
                    {
                        // Sync FETs use NumOfSyncFets with the same zero fallback as the control
                        // FETs: 0 with NPh 2 gives "2".
                        if (newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.NumOfSyncFets == 0)
                            componentCount = Convert.ToString(newOutputRailData.NPh);
                        else
                            componentCount = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.NumOfSyncFets * newOutputRailData.NPh);
                    }
                    break;
                case "Msync":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                            componentCount = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.NumOfSyncFets * newOutputRailData.NPh);
                        else
                            componentCount = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.NumOfSyncFets * newOutputRailData.NPh);
                    }
                    else
                    {
                        if (newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.NumOfSyncFets == 0)
                            componentCount = Convert.ToString(newOutputRailData.NPh);
                        else
                            componentCount = Convert.ToString(newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.NumOfSyncFets * newOutputRailData.NPh);
                    }
                    break;
                case "Dsync":
                    // The diode count ignores topology: 0 Schottky parts falls back to NPh,
                    // otherwise NumOfSchottky times NPh. For example, 1 and NPh 3 gives "3".
                    if (newOutputRailData.NumOfSchottky == 0)

                        componentCount = Convert.ToString(newOutputRailData.NPh);
                    else
                        componentCount = Convert.ToString(newOutputRailData.NumOfSchottky * newOutputRailData.NPh);

                    break;

                default:
                    break;
            }
            return componentCount;
        }
        /// <summary>
        /// Returns a component's length, width and height as Item1, Item2 and Item3 of a tuple,
        /// read from its Length, Width and Height properties. Unlike its neighbours, it takes the
        /// rail first and the name second, so argument order matters when calling it. An unlisted
        /// name gives (0, 0, 0), and the units are whatever the rail properties hold.
        /// </summary>
        private Tuple<double, double, double> GetComponentDimensions(OutputRailData newOutputRailData, string name, int Stage = 1)
        {
            // Zero defaults mean an unmatched name returns a zero-size part rather than failing.
            double length = 0;
            double width = 0;
            double height = 0;
            switch (name)
            {
                case "Cob":
                    length = newOutputRailData.BulkCapacitorLength;
                    width = newOutputRailData.BulkCapacitorWidth;
                    height = newOutputRailData.BulkCapacitorHeight;
                    break;
                case "Coc":
                    length = newOutputRailData.CeramicCapacitorLength;
                    width = newOutputRailData.CeramicCapacitorWidth;
                    height = newOutputRailData.CeramicCapacitorHeight;
                    break;
                case "Cinb":
                    length = newOutputRailData.CinLength;
                    width = newOutputRailData.CinWidth;
                    height = newOutputRailData.CinHeight;
                    break;
                case "Cinc":
                    length = newOutputRailData.CinCeramicLength;
                    width = newOutputRailData.CinCeramicWidth;
                    height = newOutputRailData.CinCeramicHeight;
                    break;
   
                // The three sense resistors each have their own dimension properties, unlike the
                // other resistors, which fall to zeros.
                case "Rsense":
                    length = newOutputRailData.RsenseLength;
                    width = newOutputRailData.RsenseWidth;
                    height =  newOutputRailData.RsenseHeight;
                    break;
                case "RinSense":
                    length = newOutputRailData.RinSenseLength;
                    width = newOutputRailData.RinSenseWidth;
                    height = newOutputRailData.RinSenseHeight;
                    break;
                case "RoutSense":
                    length = newOutputRailData.RoutSenseLength;
                    width = newOutputRailData.RoutSenseWidth;
                    height = newOutputRailData.RoutSenseHeight;
                    break;
                case "Lo":
                    length = newOutputRailData.InductorLength;
                    width = newOutputRailData.InductorWidth;
                    height = newOutputRailData.InductorHeight;
                    break;
                case "Ls":
                    length = newOutputRailData.FilterInductorLength;
                    width = newOutputRailData.FilterInductorWidth;
                    height = newOutputRailData.FilterInductorHeight;
                    break;
                case "Cobf":
                    length = newOutputRailData.BulkFilterCapacitorLength;
                    width = newOutputRailData.BulkFilterCapacitorWidth;
                    height = newOutputRailData.BulkFilterCapacitorHeight;
                    break;
                case "Cocf":
                    length = newOutputRailData.CeramicFilterCapacitorLength;
                    width = newOutputRailData.CeramicFilterCapacitorWidth;
                    height = newOutputRailData.CeramicFilterCapacitorHeight;
                    break;

                // FET dimensions come from the same stage-selected set as the FET's part number,
                // so a Buck-Boost Stage 2 lookup reports the Stage2 package.
                case "Qcontrol":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                        {
                              length = newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Length;
                              width = newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Width;
                              height = newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Height;
                        }
                        else
                        {
                            length =  newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.Length;
                            width = newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.Width;
                            height = newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.Height;
                        }
                    }
                    else
                    {
                        length = newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Length;
                        width = newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Width;
                        height = newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Height;
                    }
                    break;
                case "Mctrl":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                        {
                            length = newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Length;
                            width = newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Width;
                            height = newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Height;
                        }
                        else
                        {
                            length = newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.Length;
                            width = newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.Width;
                            height = newOutputRailData.lossEstimateCtrl.controlMOSparaStage2.Height;
                        }
                    }
                    else
                    {
                        length = newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Length;
                        width = newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Width;
                        height = newOutputRailData.lossEstimateCtrl.controlMOSparaStage1.Height;
                    }
                    break;
                case "Qsync":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                        {
                            length = newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Length;
                            width = newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Width;
                            height = newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Height;
                        }
                        else
                        {
                            length = newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.Length;
                            width = newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.Width;
                            height = newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.Height;
                        }
                    }
                    else
                    {
                        length = newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Length;
                        width = newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Width;
                        height = newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Height;
                    }
                    break;
                case "Msync":
                    if (partTopology == "Buck-Boost")
                    {//Buck-Boost needs to use the Buck fet for Stage 1 and S/S fet for Stage 2
                        if (Stage == 1)
                        {
                            length = newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Length;
                            width = newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Width;
                            height = newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Height;
                        }
                        else
                        {
                            length = newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.Length;
                            width = newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.Width;
                            height = newOutputRailData.lossEstimateCtrl.syncMOSparaStage2.Height;
                        }
                    }
                    else
                    {
                        length = newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Length;
                        width = newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Width;
                        height = newOutputRailData.lossEstimateCtrl.syncMOSparaStage1.Height;
                    }
                    break;
                // Dsync dimensions come from rail-level Schottky properties and ignore topology
                // and Stage.
                case "Dsync":
                    length = newOutputRailData.SchottkyLength;
                    width = newOutputRailData.SchottkyWidth;
                    height = newOutputRailData.SchottkyHeight;
                    break;
                default:
                    break;
            }

            // The tuple order is length, width, height; callers reading Item1 to Item3 rely on it.
            System.Tuple<double, double, double> dimensionTuple = new System.Tuple<double, double, double>(length, width, height);
            return dimensionTuple;
        }

        /// <summary>
        /// Returns Visible only when the type string is exactly "CAP". Anything else gets
        /// Collapsed, including the empty string GetComponentType gives for unlisted names.
        /// </summary>
        private Visibility SetCAPComponentPackageDropDownVisibility(string componentType)
        {
            Visibility compTypeVisibility = Visibility.Collapsed;
            switch (componentType)
            {
                case "CAP":
                    compTypeVisibility = Visibility.Visible;
                    break;
                default:
                    break;
            }
            return compTypeVisibility;
        }

        /// <summary>
        /// Follows the same rule as the capacitor helper, keyed on "RES"; lower-case "res" stays
        /// Collapsed.
        /// </summary>
        private Visibility SetRESComponentPackageDropDownVisibility(string componentType)
        {
            Visibility compTypeVisibility = Visibility.Collapsed;
            switch (componentType)
            {
                case "RES":
                    compTypeVisibility = Visibility.Visible;
                    break;
                default:
                    break;
            }
            return compTypeVisibility;
        }

        /// <summary>
        /// Shows the FET package drop-down only when the type is exactly "FET" and HasInterMOSFET
        /// is false. A FET with that flag set, and every non-FET type, get Collapsed.
        /// </summary>
        private Visibility SetFETComponentPackageDropDownVisibility(string componentType, bool HasInterMOSFET)
        {
            Visibility compTypeVisibility = Visibility.Collapsed;
            switch (componentType)
            {
                case "FET":
                    if (HasInterMOSFET)
                        compTypeVisibility = Visibility.Collapsed;
                    else 
                        compTypeVisibility = Visibility.Visible;
                    break;
                default:
                    break;
            }
            return compTypeVisibility;
        }
        /// <summary>
        /// Returns Visible only for the exact type "DIODE". The four helpers match different codes,
        /// so at most one of them returns Visible for a given type string.
        /// </summary>
        private Visibility SetDIODEComponentPackageDropDownVisibility(string componentType)
        {
            Visibility compTypeVisibility = Visibility.Collapsed;
            switch (componentType)
            {
                case "DIODE":
                    compTypeVisibility = Visibility.Visible;
                    break;
                default:
                    break;
            }
            return compTypeVisibility;
        }
    }
}
