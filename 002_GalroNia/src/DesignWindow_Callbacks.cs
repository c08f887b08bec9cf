/*
 * Works out the total IC power loss over all output rails, and handles the design window's button
 * and zoom callbacks. For both buck and boost, each rail first has its driver voltage and EXTVCC
 * discharge term set from its EXTVCC, INTVCC and LDO settings. Each rail's loss then comes from a
 * LossFunc call, the losses are summed, and the sum is divided by the IC count of rail 0. The
 * library buttons find their rail by mapping the sender's OutputRailNum to an index into
 * outputRailDataList, which all handlers share. They pass the click to that rail's control and
 * then refresh the rail data before any warning, error or pole/zero display that depends on it.
 * Other handlers switch a rail's compensation setup or the current-sensing scheme and keep the
 * matching button labels and visibility in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static GalroNia.EnumTypes;
using Point = System.Windows.Point;

namespace GalroNia
{
    public partial class DesignWindow
    {
        /// <summary>
        /// Returns the summed per-rail IC loss at the given input voltage, divided by rail 0's NIc.
        /// The list must hold at least one rail because rail 0 is read after the loop. A zero NIc
        /// gives an infinite or NaN result instead of an exception, since the division is in
        /// double.
        /// </summary>
        public double GetTotalIcLossBuck(double inputVoltageForCalc)
        {
            // Power losses
            double ICPowerLossesIndividualRails = 0;
            // One LossFunc instance is reused for every rail in the loop.
            LossFunc CalcIC = new LossFunc();

            for (var railNum = 0; railNum < outputRailDataList.Count(); railNum++)
            {
                // first calaulate discharge loss of external LDO
                var extvcc = outputRailDataList[railNum].lossEstimateCtrl.ExtvccVoltage;
                var Intvcc = outputRailDataList[railNum].icPara.Intvcc;
                var Vdr = outputRailDataList[railNum].icPara.Vdr;

                // By default the IC's own INTVCC and Vdr are used, and the discharge term carries
                // the Intvcc value; the block below replaces these only when EXTVCC is high
                // enough.
                var intvccForward = Intvcc;
                var vdrForward = Vdr;
                var extvccDischargeLoss = Intvcc;

                bool hasExtvccLDO = outputRailDataList[railNum].icPara.HasExtvccLDO;
                bool isVdrAdjustable = outputRailDataList[railNum].icPara.IsVdrAdjustable;

                // EXTVCC must come within this 0.3 margin of INTVCC to take over; the same value
                // is also subtracted from EXTVCC when there is no EXTVCC LDO.
                double dropBeforeBMV = 0.3;

                // Example: with Intvcc 5 and extvcc 4.8, 4.8 >= 4.7 holds, so with no LDO
                // intvccForward becomes 4.5, a fixed Vdr follows it to 4.5, and the discharge term
                // is 0. With extvcc 4.6 the defaults Vdr and 5 are kept.
                if (extvcc >= Intvcc - dropBeforeBMV)
                {
                    if (hasExtvccLDO)
                        intvccForward = Intvcc;
                    else
                        intvccForward = extvcc - dropBeforeBMV;
                    // intvccForward reaches the loss call only through vdrForward; when Vdr is
                    // adjustable the IC's own Vdr is kept.
                    if (!isVdrAdjustable)
                        vdrForward = intvccForward;
                    extvccDischargeLoss = 0;
                }

                // All arguments are positional and must match the order of CalcIcLossForRail's
                // parameters. Every value comes from the current rail, except the input voltage
                // (the method argument) and the shared partTopology and partType.
                double PowerLossThisRail = CalcIC.CalcIcLossForRail(
                    outputRailDataList[railNum].lossEstimateCtrl.controlMOSparaStage1, outputRailDataList[railNum].lossEstimateCtrl.syncMOSparaStage1,
                    inputVoltageForCalc, outputRailDataList[railNum].OutputVol, outputRailDataList[railNum].OutputCur, outputRailDataList[railNum].Lo, outputRailDataList[railNum].SwitchingFreq,
                    vdrForward, extvccDischargeLoss, outputRailDataList[railNum].DCR, outputRailDataList[railNum].icPara.DeadTimeOn, outputRailDataList[railNum].icPara.DeadTimeOff,
                    outputRailDataList[railNum].NPh, outputRailDataList[railNum].icPara.RdriverPullUp, outputRailDataList[railNum].icPara.RdriverPullDown, outputRailDataList[railNum].lossEstimateCtrl.InductorCoreLoss, outputRailDataList[railNum].Rsense,
                    outputRailDataList[railNum].intComponents.IntCurrentSenseR, outputRailDataList[railNum].CurrentSensingConfigurationType, outputRailDataList[railNum].Vforward, outputRailDataList[railNum].SynchronousOrNonSynchronousConfigurationType,
                    outputRailDataList[railNum].icPara.SensingElement, outputRailDataList[railNum].RinSense,
                    outputRailDataList[railNum].icPara.LossModelType, outputRailDataList[railNum].icPara.IbiasVsVin_Slope, outputRailDataList[railNum].icPara.IbiasVsVin_Offset, outputRailDataList[railNum].icPara.IbiasVsVin_FsBias, outputRailDataList[railNum].icPara.kv1,
                    outputRailDataList[railNum].icPara.kv2, outputRailDataList[railNum].icPara.ki1, outputRailDataList[railNum].icPara.ki2, outputRailDataList[railNum].lossEstimateCtrl.syncMOSparaStage1,
                    outputRailDataList[railNum].Vbias, outputRailDataList[railNum].lossEstimateCtrl.TotalCinLoss, outputRailDataList[railNum].lossEstimateCtrl.Iq, outputRailDataList[railNum].NIc,
                    outputRailDataList[railNum].icPara.DriverLossBeta, outputRailDataList[railNum].icPara.DriverLossOffset,
                    hasExtvccLDO, extvcc, Intvcc, outputRailDataList[railNum].lossEstimateCtrl.syncMOSparaStage2,
                    partTopology, outputRailDataList[railNum].RoutSense, partType, outputRailDataList[railNum].InductorThetaWA, outputRailDataList[railNum].Ta, outputRailDataList[railNum].lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailDataList[railNum].lossEstimateCtrl.SyncFetThermalImpedanceStage1, outputRailDataList[railNum].lossEstimateCtrl.SyncFetThermalImpedanceStage2,
                    outputRailDataList[railNum].RdsOnDeratingEnabled, outputRailDataList[railNum].DcrDeratingEnabled);

                // Adds up raw rail losses; dividing by the IC count happens once, after the loop.
                ICPowerLossesIndividualRails += PowerLossThisRail;
            }
            // Only rail 0's NIc is used, so this assumes every rail shares one IC count. For
            // example, rails at 1.2 W and 0.8 W with NIc 2 give 1.0 W.
            var NIc = outputRailDataList[0].NIc;
            var ICLossTotalBuck = ICPowerLossesIndividualRails / NIc;
            return ICLossTotalBuck;
        }

        /// <summary>
        /// Boost version of the same total: rail preprocessing, summing and the division by rail
        /// 0's NIc follow the buck method. The per-rail call takes a different argument set,
        /// including the whole rail list and the rail's boost and output capacitor data.
        /// </summary>
        public double GetTotalIcLossBoost(double inputVoltageForCalc)
        {
            // Power losses
            double ICPowerLossesIndividualNewRails = 0;
            // A single LossFunc serves all rails here too.
            LossFunc CalcIC = new LossFunc();

            for (var railNum = 0; railNum < outputRailDataList.Count(); railNum++)
            {
                // first calaulate discharge loss of external LDO
                var extvcc = outputRailDataList[railNum].lossEstimateCtrl.ExtvccVoltage;
                var Intvcc = outputRailDataList[railNum].icPara.Intvcc;
                var Vdr = outputRailDataList[railNum].icPara.Vdr;

                // Same defaults as the buck path: IC INTVCC and Vdr, with the discharge term
                // starting at the Intvcc value.
                var intvccForward = Intvcc;
                var vdrForward = Vdr;
                var extvccDischargeLoss = Intvcc;

                bool hasExtvccLDO = outputRailDataList[railNum].icPara.HasExtvccLDO;
                bool isVdrAdjustable = outputRailDataList[railNum].icPara.IsVdrAdjustable;

                double dropBeforeBMV = 0.3;

                // Same 0.3 V switchover test as the buck path; for example, Intvcc 5 with extvcc
                // 4.7 passes the test exactly at the boundary.
                if (extvcc >= Intvcc - dropBeforeBMV)
                {
                    if (hasExtvccLDO)
                        intvccForward = Intvcc;
                    else
                        intvccForward = extvcc - dropBeforeBMV;
                    if (!isVdrAdjustable)
                        vdrForward = intvccForward;
                    extvccDischargeLoss = 0;
                }

                // Positional argument list for CalcIcLossForRailBoost. The input voltage here is
                // each rail's own VinToCalc. The Rdson values of both stage-1 MOSFETs are passed
                // alongside their full parameter objects, together with the complete
                // outputRailDataList.
                var PowerLossThisRail = CalcIC.CalcIcLossForRailBoost(
                    outputRailDataList[railNum].lossEstimateCtrl.controlMOSparaStage1, outputRailDataList[railNum].lossEstimateCtrl.syncMOSparaStage1,
                    outputRailDataList[railNum].VinToCalc, outputRailDataList[railNum].OutputVol, outputRailDataList[railNum].OutputCur, outputRailDataList[railNum].Lo, outputRailDataList[railNum].SwitchingFreq,
                    vdrForward, extvccDischargeLoss, outputRailDataList[railNum].DCR, outputRailDataList[railNum].icPara.DeadTimeOn, outputRailDataList[railNum].icPara.DeadTimeOff,
                    outputRailDataList[railNum].NPh, outputRailDataList[railNum].icPara.RdriverPullUp, outputRailDataList[railNum].icPara.RdriverPullDown, outputRailDataList[railNum].lossEstimateCtrl.InductorCoreLoss, outputRailDataList[railNum].Rsense,
                    outputRailDataList[railNum].intComponents.IntCurrentSenseR, outputRailDataList[railNum].CurrentSensingConfigurationType, outputRailDataList[railNum].Vforward, outputRailDataList[railNum].SynchronousOrNonSynchronousConfigurationType,
                    outputRailDataList[railNum].icPara.SensingElement, outputRailDataList[railNum].RinSense,
                    outputRailDataList[railNum].lossEstimateCtrl.controlMOSparaStage1.Rdson, outputRailDataList[railNum].lossEstimateCtrl.syncMOSparaStage1.Rdson,
                    hasExtvccLDO, extvcc, Intvcc, outputRailDataList[railNum].lossEstimateCtrl.controlMOSparaStage2,
                    partTopology, outputRailDataList[railNum].lossEstimateCtrl.syncMOSparaStage2, outputRailDataList,
                    outputRailDataList[railNum].Cob, outputRailDataList[railNum].ESRb, outputRailDataList[railNum].Numb, outputRailDataList[railNum].Coc, outputRailDataList[railNum].ESRc, outputRailDataList[railNum].Numc, outputRailDataList[railNum].RoutSense,
                    outputRailDataList[railNum].icPara.LossModelType, outputRailDataList[railNum].icPara.IbiasVsVin_Slope, outputRailDataList[railNum].icPara.IbiasVsVin_Offset, outputRailDataList[railNum].icPara.IbiasVsVin_FsBias, outputRailDataList[railNum].icPara.kv1, outputRailDataList[railNum].icPara.kv2,
                    outputRailDataList[railNum].icPara.ki1, outputRailDataList[railNum].icPara.ki2, outputRailDataList[railNum].lossEstimateCtrl.Iq, outputRailDataList[railNum].NIc,
                    partType, outputRailDataList[railNum].InductorThetaWA, outputRailDataList[railNum].Ta, outputRailDataList[railNum].lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailDataList[railNum].lossEstimateCtrl.SyncFetThermalImpedanceStage2,
                    outputRailDataList[railNum].RdsOnDeratingEnabled, outputRailDataList[railNum].DcrDeratingEnabled);

                // Raw per-rail sum; the IC-count division comes after the loop.
                ICPowerLossesIndividualNewRails += PowerLossThisRail;

            }
            // An empty rail list fails here, and a zero NIc gives Infinity or NaN.
            var NInc = outputRailDataList[0].NIc;
            var ICLossTotalBoost = ICPowerLossesIndividualNewRails / NInc;
            return ICLossTotalBoost;
        }

        /// <summary>
        /// Turns a sender into a zero-based rail index. Rails 1 to 4 map to 0 to 3, and any other
        /// enum value or control type gives 0. When controlType is "Button", the sender must be a
        /// ButtonCtrl, because the `as` cast otherwise yields null and reading OutputRailNum
        /// throws.
        /// </summary>
        private int GetOutputRailNumber(string controlType, object sender)
        {
            int railNum;
            switch (controlType)
            {//determine which button was pressed
                case "Button":
                    var tb = sender as ButtonCtrl;
                    switch (tb.OutputRailNum)//determine output rail
                    {
                        case enumOutputRailNum.OutputRail1:
                            railNum = 0;
                            break;
                        case enumOutputRailNum.OutputRail2:
                            railNum = 1;
                            break;
                        case enumOutputRailNum.OutputRail3:
                            railNum = 2;
                            break;
                        case enumOutputRailNum.OutputRail4:
                            railNum = 3;
                            break;
                        default:
                            railNum = 0;
                            break;
                    }
                    break;
                // Control types other than "Button" never look at the sender and always select
                // rail 0.
                default:
                    railNum = 0;
                    break;
            }
            return railNum;
        }
        /// <summary>
        /// Passes the click to the chosen rail's sense-resistor selector, then refreshes in a fixed
        /// order. Rail and circuit data are rebuilt first so that the warnings, tab errors and
        /// voltage-mode pole/zero targets that follow are computed from the new part.
        /// </summary>
        private void ButtonOpenSenseResistorLibrary_Click(object sender, RoutedEventArgs e)
        {
            var railNum = GetOutputRailNumber("Button", sender);
            outputRailDataList[railNum].lossEstimateCtrl.senseResistorSelectButton_Click(sender,e);  //pass sender or next step to next method

            UpdateAllOutputRailDataAndCircuitPara();
            UpdateSchematicTextboxCtrlWarnings();
            UpdateSchematicTabsDataDisplayErrors();
            InitializeVoltageModeTargetPolesAndZeroes();


        }

        /// <summary>
        /// The inductor selector lives in the rail's loop-compensation display component rather
        /// than in the loss-estimate control; the refresh order is the same as for the sense
        /// resistor.
        /// </summary>
        private void ButtonOpenInductorLibrary_Click(object sender, RoutedEventArgs e)
        {
            var railNum = GetOutputRailNumber("Button", sender);
            outputRailDataList[railNum].loopCompCtrl.outputRailDataDisplayComponentL.inductorSelectButton_Click(sender, e);

            UpdateAllOutputRailDataAndCircuitPara();
            UpdateSchematicTextboxCtrlWarnings();
            UpdateSchematicTabsDataDisplayErrors();
            InitializeVoltageModeTargetPolesAndZeroes();
        }

        /// <summary>
        /// Rail chosen from the sender; the diode selector is the loss-estimate control's sync
        /// diode handler, followed by the standard four-step refresh.
        /// </summary>
        private void ButtonOpenDiodeLibrary_Click(object sender, RoutedEventArgs e)
        {
            var railNum = GetOutputRailNumber("Button", sender);
            outputRailDataList[railNum].lossEstimateCtrl.syncDiodeSelectButton_Click(sender, e);

            UpdateAllOutputRailDataAndCircuitPara();
            UpdateSchematicTextboxCtrlWarnings();
            UpdateSchematicTabsDataDisplayErrors(); 
            InitializeVoltageModeTargetPolesAndZeroes();

        }

        /// <summary>
        /// Bulk output capacitors go through the loop-compensation Cout display component, then the
        /// standard refresh.
        /// </summary>
        private void ButtonOpenBulkOutputCapacitorLibrary_Click(object sender, RoutedEventArgs e)
        {
            var railNum = GetOutputRailNumber("Button", sender);
            outputRailDataList[railNum].loopCompCtrl.outputRailDataDisplayComponentCout.coutBulkSelectButton_Click(sender, e);

            UpdateAllOutputRailDataAndCircuitPara();
            UpdateSchematicTextboxCtrlWarnings();
            UpdateSchematicTabsDataDisplayErrors();
            InitializeVoltageModeTargetPolesAndZeroes();
        }

        /// <summary>
        /// Unlike the other output-part handlers, this one only rebuilds rail and circuit data; it
        /// runs no warning, tab-error or pole/zero refresh.
        /// </summary>
        private void ButtonOpenCeramicOutputCapacitorLibrary_Click(object sender, RoutedEventArgs e)
        {
            var railNum = GetOutputRailNumber("Button", sender);
            outputRailDataList[railNum].loopCompCtrl.outputRailDataDisplayComponentCout.coutCerSelectButton_Click(sender, e);

            UpdateAllOutputRailDataAndCircuitPara();

        }

        /// <summary>
        /// Control MOSFET, stage 1: handled by the rail's loss-estimate control, then the standard
        /// refresh sequence.
        /// </summary>
        private void ButtonOpenCtrlMosfetLibraryStage1_Click(object sender, RoutedEventArgs e)
        {
            var railNum = GetOutputRailNumber("Button", sender);
            outputRailDataList[railNum].lossEstimateCtrl.controlMOSselectButtonStage1_Click(sender, e);

            UpdateAllOutputRailDataAndCircuitPara();
            UpdateSchematicTextboxCtrlWarnings();
            UpdateSchematicTabsDataDisplayErrors();
            InitializeVoltageModeTargetPolesAndZeroes();
        }

        /// <summary>
        /// Stage 2 control MOSFET; same routing and refresh as stage 1.
        /// </summary>
        private void ButtonOpenCtrlMosfetLibraryStage2_Click(object sender, RoutedEventArgs e)
        {
            var railNum = GetOutputRailNumber("Button", sender);
            outputRailDataList[railNum].lossEstimateCtrl.controlMOSselectButtonStage2_Click(sender, e);

            UpdateAllOutputRailDataAndCircuitPara();
            UpdateSchematicTextboxCtrlWarnings();
            UpdateSchematicTabsDataDisplayErrors();
            InitializeVoltageModeTargetPolesAndZeroes();
        }
        /// <summary>
        /// Sync MOSFET, stage 1; same routing and refresh as the control MOSFET handlers.
        /// </summary>
        private void ButtonOpenSyncMosfetLibraryStage1_Click(object sender, RoutedEventArgs e)
        {
            var railNum = GetOutputRailNumber("Button", sender);
            outputRailDataList[railNum].lossEstimateCtrl.syncMOSselectButtonStage1_Click(sender, e);

            UpdateAllOutputRailDataAndCircuitPara();
            UpdateSchematicTextboxCtrlWarnings();
            UpdateSchematicTabsDataDisplayErrors();
            InitializeVoltageModeTargetPolesAndZeroes();

        }
        /// <summary>
        /// Stage 2 sync MOSFET; same routing and refresh pattern.
        /// </summary>
        private void ButtonOpenSyncMosfetLibraryStage2_Click(object sender, RoutedEventArgs e)
        {
            var railNum = GetOutputRailNumber("Button", sender);
            outputRailDataList[railNum].lossEstimateCtrl.syncMOSselectButtonStage2_Click(sender, e);

            UpdateAllOutputRailDataAndCircuitPara();
            UpdateSchematicTextboxCtrlWarnings();
            UpdateSchematicTabsDataDisplayErrors();
            InitializeVoltageModeTargetPolesAndZeroes();
        }
        //Button Mouse Entering and Leaving
        private void ButtonOpenLibrary_MouseEnter(object sender, EventArgs e)
        {
            ButtonCtrl button = sender as ButtonCtrl;
            button.Background = Brushes.AliceBlue;
            button.Foreground = Brushes.Blue;
        }
        /// <summary>
        /// Both brushes become transparent, so the button text and face stay hidden until the next
        /// MouseEnter.
        /// </summary>
        private void ButtonOpenLibrary_MouseLeave(object sender, EventArgs e)
        {
            ButtonCtrl button = sender as ButtonCtrl;
            button.Foreground = Brushes.Transparent;
            button.Background = Brushes.Transparent;
        }

        /// <summary>
        /// Opens a modal capacitor library limited to bulk input parts for the rail. Rail fields
        /// are copied only when the dialog returns true, but rail data is rebuilt in every case,
        /// including after Cancel.
        /// </summary>
        private void ButtonOpenInputCapacitorLibrary_Click(object sender, RoutedEventArgs e)
        {
            var railNum = GetOutputRailNumber("Button", sender);

            CapacitorLibraryWindow capacitorLibraryWindow =
                new CapacitorLibraryWindow("Capacitors", outputRailDataList[railNum], "BULK", "Input");

            capacitorLibraryWindow.ShowDialog();
            if (capacitorLibraryWindow.DialogResult == true)
            {
                Capacitorpara selectedCapacitor = capacitorLibraryWindow.selectedCapacitor;

                // The library value is multiplied by 1e-6, a micro-to-base conversion, and rounded
                // to nine decimals. For example, 22 gives 2.2E-05. The rounding also trims the
                // small error of the single-precision 1E-06f factor.
                outputRailDataList[railNum].Cin = Math.Round(selectedCapacitor.Capacitance * 1E-06f, 9);
                outputRailDataList[railNum].CinHeight = selectedCapacitor.Height;
                outputRailDataList[railNum].CinLength = selectedCapacitor.Length;
                outputRailDataList[railNum].CinManufacturer = selectedCapacitor.Vendor;
                outputRailDataList[railNum].CinPackage = selectedCapacitor.CaseSize;
                outputRailDataList[railNum].CinPartNumber = selectedCapacitor.PartName;
                outputRailDataList[railNum].CinWidth = selectedCapacitor.Width;
                // ESR is scaled by 1e-3 and kept to three decimals. For example, 5 becomes 0.005,
                // while 0.4 rounds down to 0.
                outputRailDataList[railNum].CinESR = Math.Round(selectedCapacitor.ESR * 1E-03f, 3);
                // The capacitance at half rating, full rating and no voltage uses the same 1e-6
                // scaling and nine-decimal rounding as the nominal value.
                outputRailDataList[railNum].CinAtHalfRated = Math.Round(selectedCapacitor.CapacitanceAtHalfRatedVoltage * 1E-06f, 9);
                outputRailDataList[railNum].CinAtFullRated = Math.Round(selectedCapacitor.CapacitanceAtFullRatedVoltage * 1E-06f, 9);
                outputRailDataList[railNum].CinAtNoVoltage = Math.Round(selectedCapacitor.CapacitanceAtNoVoltage * 1E-06f, 9);
                outputRailDataList[railNum].CinVoltageRating = selectedCapacitor.VoltageRating;
            }
            UpdateAllOutputRailDataAndCircuitPara();
        }

        /// <summary>
        /// Same flow as the bulk input handler, but it asks for "CERAMIC" parts and fills the
        /// separate CinCeramic fields. Rail data is rebuilt even when the dialog is cancelled.
        /// </summary>
        private void ButtonOpenInputCeramicCapacitorLibrary_Click(object sender, RoutedEventArgs e)
        {
            var railNum = GetOutputRailNumber("Button", sender);

            CapacitorLibraryWindow capacitorLibraryWindow =
                new CapacitorLibraryWindow("Capacitors", outputRailDataList[railNum], "CERAMIC", "Input");

            capacitorLibraryWindow.ShowDialog();
            if (capacitorLibraryWindow.DialogResult == true)
            {
                Capacitorpara selectedCapacitor = capacitorLibraryWindow.selectedCapacitor;

                // Same 1e-6 conversion with nine-decimal rounding as the bulk path; ESR below uses
                // 1e-3 with three decimals.
                outputRailDataList[railNum].CinCeramic = Math.Round(selectedCapacitor.Capacitance * 1E-06f, 9);
                outputRailDataList[railNum].CinCeramicHeight = selectedCapacitor.Height;
                outputRailDataList[railNum].CinCeramicLength = selectedCapacitor.Length;
                outputRailDataList[railNum].CinCeramicManufacturer = selectedCapacitor.Vendor;
                outputRailDataList[railNum].CinCeramicPackage = selectedCapacitor.CaseSize;
                outputRailDataList[railNum].CinCeramicPartNumber = selectedCapacitor.PartName;
                outputRailDataList[railNum].CinCeramicWidth = selectedCapacitor.Width;
                outputRailDataList[railNum].CinCeramicESR = Math.Round(selectedCapacitor.ESR * 1E-03f, 3);
                outputRailDataList[railNum].CinCeramicAtHalfRated = Math.Round(selectedCapacitor.CapacitanceAtHalfRatedVoltage * 1E-06f, 9);
                outputRailDataList[railNum].CinCeramicAtFullRated = Math.Round(selectedCapacitor.CapacitanceAtFullRatedVoltage * 1E-06f, 9);
                outputRailDataList[railNum].CinCeramicAtNoVoltage = Math.Round(selectedCapacitor.CapacitanceAtNoVoltage * 1E-06f, 9);
                outputRailDataList[railNum].CinCeramicVoltageRating = selectedCapacitor.VoltageRating;
            }
            UpdateAllOutputRailDataAndCircuitPara();
        }
        private void UpdateOptionSchemeVisibility_Click(object sender, RoutedEventArgs e)
        {
            UpdateOptionSchemeVisibility();
        }

        /// <summary>
        /// Moves every rail to its next current-sensing configuration, using the ultra-low DCR and
        /// Rsense capability flags. The schematic visibility and button text then follow rail 0
        /// only. The final full update is called with null sender and args, so it must not rely on
        /// them. An empty rail list fails at the rail 0 read.
        /// </summary>
        private void UpdateOptionSchemeVisibility()
        {
            for (var railNum = 0; railNum < outputRailDataList.Count(); railNum++)
            {
                outputRailDataList[railNum].CurrentSensingConfigurationType = GetToggledCurrentSensingConfigurationTypeValue(outputRailDataList[railNum].CurrentSensingConfigurationType, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing);
            }
            UpdateCurrentSensingConfigSchVisibility(outputRailDataList[0].CurrentSensingConfigurationType);
            UpdateCurrentSensingConfigButtonText(outputRailDataList[0].CurrentSensingConfigurationType);

            UpdateOutputRailDataListOutputRailDataAndCircuitPara(null, null);
        }


        /// <summary>
        /// Uses a direct cast, so a sender that is not a ButtonCtrl throws InvalidCastException.
        /// The rail mapping matches GetOutputRailNumber, with 0 as the fallback.
        /// </summary>
        private void UpdateCompSetup_Click(object sender, RoutedEventArgs e)
        {
            int railNumToUpdate = 0;
            switch (((ButtonCtrl)sender).OutputRailNum)
            {
                case enumOutputRailNum.OutputRail1:
                    railNumToUpdate = 0;
                    break;
                case enumOutputRailNum.OutputRail2:
                    railNumToUpdate = 1;
                    break;
                case enumOutputRailNum.OutputRail3:
                    railNumToUpdate = 2;
                    break;
                case enumOutputRailNum.OutputRail4:
                    railNumToUpdate = 3;
                    break;
                default:
                    railNumToUpdate = 0;
                    break;
            }
            UpdateCompSetup(railNumToUpdate);
        }
        /// <summary>
        /// For one rail, flips the internal/external compensation visibility pair, then switches
        /// CompConfigurationType between 0 and 1 and reloads Gm and Roth to match. Last, it swaps
        /// the label on that rail's buttons.
        /// </summary>
        private void UpdateCompSetup(int railNumToUpdate)
        {
            switch (railNumToUpdate)
            {
                case 0:
                    InterCompVisibility0 = ToggleVisibility(InterCompVisibility0);
                    ExterCompVisibility0 = ToggleVisibility(ExterCompVisibility0);
                    break;
                case 1:
                    InterCompVisibility1 = ToggleVisibility(InterCompVisibility1);
                    ExterCompVisibility1 = ToggleVisibility(ExterCompVisibility1);
                    break;
                case 2:
                    InterCompVisibility2 = ToggleVisibility(InterCompVisibility2);
                    ExterCompVisibility2 = ToggleVisibility(ExterCompVisibility2);
                    break;
                case 3:
                    InterCompVisibility3 = ToggleVisibility(InterCompVisibility3);
                    ExterCompVisibility3 = ToggleVisibility(ExterCompVisibility3);
                    break;
                case 4:
                    InterCompVisibility4 = ToggleVisibility(InterCompVisibility4);
                    ExterCompVisibility4 = ToggleVisibility(ExterCompVisibility4);
                    break;
            }

            //toggle the comp setup : 0D for original, 1D for internal comp setup
            if (outputRailDataList[railNumToUpdate].CompConfigurationType == 0D)
            {
                outputRailDataList[railNumToUpdate].CompConfigurationType = 1D;
                // Each line builds a fresh tuple; Item1 holds Gm and Item2 holds Roth for the new
                // configuration.
                outputRailDataList[railNumToUpdate].icPara.Gm = ReturnParamsForIntCompOption(outputRailDataList[railNumToUpdate].CompConfigurationType).Item1;
                outputRailDataList[railNumToUpdate].icPara.Roth = ReturnParamsForIntCompOption(outputRailDataList[railNumToUpdate].CompConfigurationType).Item2;
            }
            else if (outputRailDataList[railNumToUpdate].CompConfigurationType == 1D)
            {
                outputRailDataList[railNumToUpdate].CompConfigurationType = 0D;
                outputRailDataList[railNumToUpdate].icPara.Gm = ReturnParamsForIntCompOption(outputRailDataList[railNumToUpdate].CompConfigurationType).Item1;
                outputRailDataList[railNumToUpdate].icPara.Roth = ReturnParamsForIntCompOption(outputRailDataList[railNumToUpdate].CompConfigurationType).Item2;
            }

            // Only children whose exact type is ButtonCtrl are handled, so subclasses of
            // ButtonCtrl and nested controls are skipped.
            foreach (UIElement ctrl in designCanvas.Children)
            {
                if (ctrl.GetType() == typeof(ButtonCtrl))
                {
                    int railNum = 0;
                    switch (((ButtonCtrl)ctrl).OutputRailNum)
                    {
                        case enumOutputRailNum.OutputRail1:
                            railNum = 0;
                            break;
                        case enumOutputRailNum.OutputRail2:
                            railNum = 1;
                            break;
                        case enumOutputRailNum.OutputRail3:
                            railNum = 2;
                            break;
                        case enumOutputRailNum.OutputRail4:
                            railNum = 3;
                            break;
                        default:
                            railNum = 0;
                            break;
                    }
                    if (railNum == railNumToUpdate) //only update this rail's button since no coupling
                    {
                        // Text and Content are changed together so the shown label and the stored
                        // text stay equal. A button whose text matches neither setup string keeps
                        // its label.
                        if (((ButtonCtrl)ctrl).Text == ((ButtonCtrl)ctrl).TextDefaultSetup)
                        {
                            ((ButtonCtrl)ctrl).Text = ((ButtonCtrl)ctrl).TextOptSetup;
                            ((ButtonCtrl)ctrl).Content = ((ButtonCtrl)ctrl).TextOptSetup;
                        }
                        else if (((ButtonCtrl)ctrl).Text == ((ButtonCtrl)ctrl).TextOptSetup)
                        {
                            ((ButtonCtrl)ctrl).Text = ((ButtonCtrl)ctrl).TextDefaultSetup;
                            ((ButtonCtrl)ctrl).Content = ((ButtonCtrl)ctrl).TextDefaultSetup;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses Gm and Roth for a configuration, starting from the original values. Only
        /// configuration 1 swaps in the internal-comp value, and only where the matching
        /// HasDifferent flag is set. For example, 1 with only the Gm flag set gives (GmForIntComp,
        /// RothOriginal). Any other value returns the originals.
        /// </summary>
        public Tuple<double, double> ReturnParamsForIntCompOption(double CompConfigurationType)
        {
            var tmpGm = GmOriginal;
            var tmpRoth = RothOriginal;
            // This branch only reassigns the original values, so configuration 0 gives the same
            // result as the defaults.
            if (CompConfigurationType == 0D) // original setup
            {
                if (HasDifferentGmForIntComp)
                    tmpGm = GmOriginal;
                if (HasDifferentRothForIntComp)
                    tmpRoth = RothOriginal;
            }
            else if (CompConfigurationType == 1D) // new setup
            {
                if (HasDifferentGmForIntComp)
                    tmpGm = GmForIntComp;
                if (HasDifferentRothForIntComp)
                    tmpRoth = RothForIntComp;
            }
            return new Tuple<double, double>(tmpGm, tmpRoth);
        }
        /// <summary>
        /// The query is deferred and runs against the database only when enumerated.
        /// prideDor must still be alive at that point, and a part name with no match
        /// yields an empty sequence.
        /// </summary>
        public IQueryable<InternalComponent> GetInternalComponents(PrideDor prideDor, string partName)
        {
            // Every part whose PartName equals partName is kept, so a duplicated name yields
            // several rows.
            var query = from Part
                        in prideDor.InternalComponents
                        where Part.PartName == partName
                        select Part;
            return query;
        }

        // Zoom in/out callback functions
        private void butZoomIn_Click(object sender, RoutedEventArgs e)
        {
            // Zoom steps are handled entirely by the design canvas.
            designCanvas.ZoomIn();
        }
        private void butZoomOut_Click(object sender, RoutedEventArgs e)
        {
            designCanvas.ZoomOut();
        }
        private void butZoomFit_Click(object sender, RoutedEventArgs e)
        {
            ZoomFit();
        }
        /// <summary>
        /// Fits the drawing to the visible area of the scroll viewer; the canvas method takes
        /// height first, then width.
        /// </summary>
        private void ZoomFit()
        {
            designCanvas.ZoomFit(designScrollViewer.ViewportHeight, designScrollViewer.ViewportWidth);
        }

    }
}
