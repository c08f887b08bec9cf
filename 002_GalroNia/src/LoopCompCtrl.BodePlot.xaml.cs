/*
 * Recomputes the loop-gain Bode data for one output rail and pushes it into the loop-compensation
 * charts, result text boxes and rail data. UpdateBodePlot first gathers operating values from
 * outputRailData: input voltage, load, MOSFET resistances and the output capacitor bank, which can
 * be merged with internal capacitance. It then sweeps 100 log-spaced frequencies through the
 * TransferFunc model chosen by partTopology and, for Buck-Boost, by Mode. Each point fills the
 * shared GainY, PhaseY and AxisX arrays and the lg_Gain and lg_Phase lists, and an optional second
 * sweep with target compensator values fills the target arrays and lists. From these it derives
 * axis ranges, the crossover frequency, phase margin and gain at half the switching frequency,
 * sets two error flags and reloads the chart series.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Documents;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for LoopCompCtrl.xaml
    /// </summary>
    public partial class LoopCompCtrl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Does nothing unless the caller is the BOM page or one of the six curve tabs is selected.
        /// isRequestedByBOMPage also switches the model input voltage from VinToCalc to NomVin.
        /// When it runs, it replaces lg_Gain, lg_Phase, targetLG_Gain and targetLG_Phase with new
        /// lists and overwrites entries 0 to 99 of GainY, PhaseY and AxisX, plus the target arrays
        /// when the target sweep runs. It also updates the axis-range fields, LoopBW,
        /// outputRailData.BW and PM, three text boxes and two error flags.
        /// </summary>
        public void UpdateBodePlot(bool isRequestedByBOMPage)
        {
            // One true operand is enough, so a BOM-page request rebuilds the data and recomputes
            // BW and PM even when no curve tab is visible.
            if (isRequestedByBOMPage == true
                || this.LoopCompCurveTab.IsSelected == true
                || this.LoopCompCurveTab_2.IsSelected == true
                || this.FeedbackCurveTab.IsSelected == true
                || this.IthToVoutCurveTab.IsSelected == true
                || this.CompensatorCurveTab.IsSelected == true
                || this.OutputImpedanceCurveTab.IsSelected == true)   //select this tab, update plot
            {
                // Runs before any list is rebuilt; the matching LoadAllLGSeries call at the end
                // runs only after every list, axis range, strip and title has been reassigned.
                ClearAllLGSeries();

                // One model instance serves every sweep below; each Tv or TvBoost call receives
                // all of its inputs as arguments.
                TransferFunc tf = new TransferFunc();

                // Passed to every model call as its DCM/CCM flag: true for every configuration
                // type except 1, which gives false.
                bool DCMOrCCMConfigType = true;
                if (this.outputRailData.SynchronousOrNonSynchronousConfigurationType == 1)
                    DCMOrCCMConfigType = false;

                // Per-device on-resistance of the paralleled control MOSFETs: stage resistance
                // divided by their count, e.g. 0.01 over 2 gives 0.005. A count of 0 forces the
                // value to 0.
                double RdsControl = ((this.outputRailData.lossEstimateCtrl.RdsControlStage1) / (this.outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1));
                if (this.outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1 == 0)
                    RdsControl = 0;
                
                // Same rule for the synchronous MOSFETs. Only the TvBoost calls receive RdsSync2,
                // with RdsControl passed again next to it; the Tv calls get the raw
                // RdsControlStage1 and RdsSyncStage1 in those positions instead.
                double RdsSync2 = ((this.outputRailData.lossEstimateCtrl.RdsSyncStage1) / (this.outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1));
                if (this.outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1 == 0)
                    RdsSync2 = 0;

                // Vd, Ton and RdsControl go to every model call as one group, together with
                // DCMOrCCMConfigType.
                double Vd = outputRailData.Vforward;
                double Ton = Convert.ToDouble(outputRailData.TonMin);
                // Iout is the load current for every branch; several model arguments also read
                // IoToCalc directly rather than this local.
                double Iout = this.outputRailData.IoToCalc;
                double Vin = this.outputRailData.VinToCalc;
                // Only Vin depends on the caller; Iout and all other inputs are the same for
                // tab-driven and BOM-page updates.
                if (isRequestedByBOMPage)        //DCR display frm BOM page, uses Nominal Vin
                    Vin = outputRailData.NomVin;
               
                // Working copies of the external output capacitor bank: capacitance, ESR, ESL and
                // count. Every sweep passes these four rather than Coc, ESRc, ESLc and Numc, so
                // the internal-capacitor merge below reaches all curves.
                double Cout22 = outputRailData.Coc;
                double ESROut22 = outputRailData.ESRc;
                double ESLOut22 = outputRailData.ESLc;
                double NumOfOutCap22 = outputRailData.Numc;

                //if has internal cap, combine the two then override
                Tuple<double, double, double, double> combinedExtIntOutCap = new Tuple<double, double, double, double>(Cout22, ESROut22, ESLOut22, NumOfOutCap22);
                // The merge needs the part to report an internal output capacitor and all four
                // internal values to be nonzero. If any of them is 0, the external bank is used
                // unchanged, which is why the tuple starts out holding the external values.
                if (outputRailData.icPara.HasInterOutputCap == true)
                    if (outputRailData.intComponents.IntOutputC != 0 && outputRailData.intComponents.IntOutputESR != 0 && outputRailData.intComponents.IntOutputESL != 0 && outputRailData.intComponents.IntOutputCNum != 0)
                    {

                        // Combines the internal bank (first four arguments) with the external bank
                        // (last four) into one equivalent capacitance, ESR, ESL and count,
                        // returned as Item1 to Item4 in that order.
                        combinedExtIntOutCap =
                            CombineIntAndExtCoutAndReturnEquivParams(
                            outputRailData.intComponents.IntOutputC,
                            outputRailData.intComponents.IntOutputESR,
                            outputRailData.intComponents.IntOutputESL,
                            outputRailData.intComponents.IntOutputCNum,
                            outputRailData.Coc,
                            outputRailData.ESRc,
                            outputRailData.ESLc,
                            outputRailData.Numc);

                        // Overwrites only the working copies, so the model calls see the
                        // equivalent bank while the Coc, ESRc, ESLc and Numc fields of
                        // outputRailData keep their external values.
                        Cout22 = combinedExtIntOutCap.Item1;
                        ESROut22 = combinedExtIntOutCap.Item2;
                        ESLOut22 = combinedExtIntOutCap.Item3;
                        NumOfOutCap22 = combinedExtIntOutCap.Item4;
                    }

                // Fresh lists on every run, so points never pile up across updates; the export
                // copies set near the end refer to these new lists.
                this.lg_Gain = new List<KeyValuePair<double, double>>();
                this.lg_Phase = new List<KeyValuePair<double, double>>();

                // These stay empty unless a Buck-type sweep with the target-compensator checkbox
                // fills them; the Boost paths never add to them.
                this.targetLG_Gain = new List<KeyValuePair<double, double>>();
                this.targetLG_Phase = new List<KeyValuePair<double, double>>();

                // The five target compensator parts passed to the Tv model; only the Buck case and
                // the Buck mode of Buck-Boost assign and use them.
                double target_C1;
                double target_R2, target_C3, target_R3, target_C2;

                // A partTopology that matches none of the three cases adds no points, leaving all
                // four lists empty.
                switch (this.partTopology)
                {
                    // Buck runs the Tv model once for the actual loop and, when the second
                    // checkbox asks for it, once more for the target compensator.
                    case "Buck":
                        if (this.checkboxSetActualToTarget.IsChecked == true)          //For CAD, the third tab, user can specify target compensator values
                        {
                            // Order matters: R2 is derived from C1, R3 from C3 and C2 from R2, so
                            // each Calc call needs its predecessor first. C1 scales from
                            // RfbTopActual with CompensatorGain, and C3 from RfbTopActual with Z2.
                            target_C1 = outputRailData.circuitPara.CalcUserC1(outputRailData.RfbTopActual, outputRailData.CompensatorGain);
                            target_R2 = outputRailData.circuitPara.CalcUserR2(target_C1, outputRailData.Z1);
                            target_C3 = outputRailData.circuitPara.CalcUserC3(outputRailData.RfbTopActual, outputRailData.Z2);
                            target_R3 = outputRailData.circuitPara.CalcUserR3(target_C3, outputRailData.P1);
                            target_C2 = outputRailData.circuitPara.CalcUserC2(target_R2, outputRailData.P2);
                        }
                        else
                        {
                            target_C1 = outputRailData.C1;              //Design to target before custom entry
                            target_R2 = outputRailData.R2;               //bring this out, don't want to call in loopcomp
                            target_C3 = outputRailData.C3;
                            target_R3 = outputRailData.R3;
                            target_C2 = outputRailData.C2;
                        }
                        // Exactly 100 points, matching the 100 later passed to FindZero and
                        // FindFreq; GainY, PhaseY and AxisX must hold at least 100 entries.
                        for (int i = 0; i < 100; i++)
                        {
                            // Log-spaced frequency whose exponent grows by PlotStep per point. For
                            // example, with LogMINFREQ 2 and PlotStep 0.04, i = 0 gives 10^2 = 100
                            // and i = 99 gives 10^5.96, about 912,000.
                            double x = Math.Pow(10, (double)(LogMINFREQ + (double)i * PlotStep));
                            
                            // Evaluates the complex loop transfer at frequency x. The arguments
                            // are positional, so their order must match the Tv signature exactly;
                            // the target sweep repeats this list word for word except for the five
                            // target values.
                            System.Numerics.Complex y = tf.Tv(
                                    x,
                                    outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb,
                                    Cout22, ESROut22, ESLOut22, NumOfOutCap22,
                                    Vin, outputRailData.OutputVol, Iout, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR,
                                    outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp,
                                    outputRailData.icPara.SlopCompSlop, outputRailData.Ilim, outputRailData.icPara.Vith,
                                    outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual,
                                    outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth,
                                    outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.icPara.Roth, outputRailData.icPara.Gm,
                                    outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType,
                                    outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.NPh,
                                    outputRailData.icPara.OpAmpHFPole, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc,
                                    outputRailData.icPara.CurrentSenseDCPathGainKc,
                                    outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                    DCMOrCCMConfigType, Ton, RdsControl, Vd, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                    outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, this.dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod,
                                    outputRailData.RfbTopActual, target_R3, target_C3, target_R2, target_C1, target_C2, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope,
                                    outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase,
                                    outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                    outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                                    outputRailData.icPara.ExcludeFBDividerGain,
                                    outputRailData.R1, outputRailData.icPara.HasInterCthpOnly,
                                    outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.icPara.CompensatorHFPole,
                                    outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara,
                                    this.outputRailData.Cobf, this.outputRailData.ESRbf, this.outputRailData.ESLbf, this.outputRailData.Numbf, this.outputRailData.Cocf, this.outputRailData.ESRcf, this.outputRailData.ESLcf, this.outputRailData.Numcf,
                                    this.outputRailData.Ls, this.outputRailData.DCRs, this.outputRailData.OutputLCFilterEnabled, this.outputRailData.OutputLCFilterSensingIsLocal, this.outputRailData.OutputLCFilterSensingIsRemote);

                            // Magnitude and phase come from the helpers Gain and PhaseMarginDeg;
                            // the phase value read later at the crossover index is reported
                            // directly as phase margin.
                            GainY[i] = Gain(y);
                            PhaseY[i] = PhaseMarginDeg(y);
                            AxisX[i] = x;
                            // The lists hold the same (frequency, value) pairs as the arrays. The
                            // arrays serve the index-based lookups below, and the lists go to
                            // GetAxisMinMaxInterval and the export copies.
                            lg_Gain.Add(new KeyValuePair<double, double>(x, GainY[i]));
                            lg_Phase.Add(new KeyValuePair<double, double>(x, PhaseY[i]));
                        }
                        // This is the second curve, for comparison on the second loop-gain chart.
                        // It is computed only when this checkbox is checked, whatever the state of
                        // checkboxSetActualToTarget.
                        if (this.checkboxPlotTargetCompensator.IsChecked == true)
                        {   //User implements their own target compensator
                            // Recomputes the target set from the user entries whichever set the
                            // first sweep used, in the same dependency order. If
                            // checkboxSetActualToTarget is also checked, both sweeps get identical
                            // inputs and the two curves coincide.
                            target_C1 = outputRailData.circuitPara.CalcUserC1(outputRailData.RfbTopActual, outputRailData.CompensatorGain);
                            target_R2 = outputRailData.circuitPara.CalcUserR2(target_C1, outputRailData.Z1);
                            target_C3 = outputRailData.circuitPara.CalcUserC3(outputRailData.RfbTopActual, outputRailData.Z2);
                            target_R3 = outputRailData.circuitPara.CalcUserR3(target_C3, outputRailData.P1);
                            target_C2 = outputRailData.circuitPara.CalcUserC2(target_R2, outputRailData.P2);

                            // Same 100 frequencies as the actual sweep, so target and actual
                            // points pair up index by index.
                            for (int i = 0; i < 100; i++)
                            {
                                double x = Math.Pow(10, (double)(LogMINFREQ + (double)i * PlotStep));
                                System.Numerics.Complex y = tf.Tv(
                                    x,
                                    outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb,
                                    Cout22, ESROut22, ESLOut22, NumOfOutCap22,
                                    Vin, outputRailData.OutputVol, Iout, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR,
                                    outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp,
                                    outputRailData.icPara.SlopCompSlop, outputRailData.Ilim, outputRailData.icPara.Vith,
                                    outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual,
                                    outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth,
                                    outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.icPara.Roth, outputRailData.icPara.Gm,
                                    outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType,
                                    outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.NPh,
                                    outputRailData.icPara.OpAmpHFPole, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc,
                                    outputRailData.icPara.CurrentSenseDCPathGainKc,
                                    outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                    DCMOrCCMConfigType, Ton, RdsControl, Vd, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                    outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod,
                                    outputRailData.RfbTopActual, target_R3, target_C3, target_R2, target_C1, target_C2, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope,
                                    outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase,
                                    outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                    outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                                    outputRailData.icPara.ExcludeFBDividerGain,
                                    outputRailData.R1, outputRailData.icPara.HasInterCthpOnly,
                                    outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.icPara.CompensatorHFPole,
                                    outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara,
                                    this.outputRailData.Cobf, this.outputRailData.ESRbf, this.outputRailData.ESLbf, this.outputRailData.Numbf, this.outputRailData.Cocf, this.outputRailData.ESRcf, this.outputRailData.ESLcf, this.outputRailData.Numcf,
                                    this.outputRailData.Ls, this.outputRailData.DCRs, this.outputRailData.OutputLCFilterEnabled, this.outputRailData.OutputLCFilterSensingIsLocal, this.outputRailData.OutputLCFilterSensingIsRemote);

                                // Fills the separate target arrays, so GainY and PhaseY still hold
                                // the actual loop and the crossover and margins below describe the
                                // actual curve only.
                                TargetVoltageLoopGainY_2[i] = Gain(y);
                                TargetVoltageLoopPhaseY_2[i] = PhaseMarginDeg(y);
                                TargetVoltageLoopAxisX_2[i] = x;
                                targetLG_Gain.Add(new KeyValuePair<double, double>(x, TargetVoltageLoopGainY_2[i]));
                                targetLG_Phase.Add(new KeyValuePair<double, double>(x, TargetVoltageLoopPhaseY_2[i]));
                            }
                        }
                        break;
                    // Boost has no target-compensator sweep and calls TvBoost, whose argument list
                    // differs from Tv. It adds icAbsMax.MaxVout, icAbsMax.MinVin,
                    // VsenseMaxVsDutySlopeCondition and Slope, and drops the target, filter and
                    // feedback-capacitor arguments.
                    case "Boost":
                        // Same 100 log-spaced frequencies as the Buck sweeps.
                        for (int i = 0; i < 100; i++)
                        {
                            double x = Math.Pow(10, (double)(LogMINFREQ + (double)i * PlotStep));
                            // Positional arguments again; any change to the TvBoost signature must
                            // be mirrored here and in the Boost mode of the Buck-Boost case.
                            System.Numerics.Complex y = tf.TvBoost(
                                x,
                                outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb,
                                Cout22, ESROut22, ESLOut22, NumOfOutCap22,
                                Vin, outputRailData.OutputVol, Iout, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR,
                                outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp,
                                outputRailData.icPara.SlopCompSlop, outputRailData.Ilim, outputRailData.icPara.Vith,
                                outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual,
                                outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth,
                                outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.icPara.Roth, outputRailData.icPara.Gm,
                                outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType,
                                outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.NPh,
                                outputRailData.icPara.OpAmpHFPole, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc,
                                outputRailData.icPara.CurrentSenseDCPathGainKc,
                                outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                DCMOrCCMConfigType, Ton, RdsControl, Vd, outputRailData.PartTopology, outputRailData.IoToCalc, RdsControl, RdsSync2,
                                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR,
                                outputRailData.loopCompCtrl.icAbsMax.MaxVout, outputRailData.loopCompCtrl.icAbsMax.MinVin, outputRailData.icPara.VsenseMaxVsDutySlopeCondition, outputRailData.Slope,
                                outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                outputRailData.icPara.RthAreParalleledForPolyPhase,
                                outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.icPara.CompensatorHFPole,
                                outputRailData.icPara.CanDisableOtherRothForPara, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2
                                );

                            // Stores into the same arrays and lists as the Buck sweep, so
                            // everything after the switch works the same way for either topology.
                            GainY[i] = Gain(y);
                            PhaseY[i] = PhaseMarginDeg(y);
                            AxisX[i] = x;
                            lg_Gain.Add(new KeyValuePair<double, double>(x, GainY[i]));
                            lg_Phase.Add(new KeyValuePair<double, double>(x, PhaseY[i]));
                        }

                        break;
                    // Buck-Boost picks its model from outputRailData.Mode; a Mode other than
                    // "Buck" or "Boost" adds no points.
                    case "Buck-Boost":
                        // This branch repeats the Buck case, including both checkboxes and the
                        // optional target sweep.
                        if (outputRailData.Mode == "Buck")
                        {
                            if (this.checkboxSetActualToTarget.IsChecked == true)          //For CAD, the third tab, user can specify target compensator values
                            {
                                // Same derivation chain as in the Buck case: C1, then R2 from C1,
                                // C3, then R3 from C3, then C2 from R2.
                                target_C1 = outputRailData.circuitPara.CalcUserC1(outputRailData.RfbTopActual, outputRailData.CompensatorGain);
                                target_R2 = outputRailData.circuitPara.CalcUserR2(target_C1, outputRailData.Z1);
                                target_C3 = outputRailData.circuitPara.CalcUserC3(outputRailData.RfbTopActual, outputRailData.Z2);
                                target_R3 = outputRailData.circuitPara.CalcUserR3(target_C3, outputRailData.P1);
                                target_C2 = outputRailData.circuitPara.CalcUserC2(target_R2, outputRailData.P2);
                            }
                            else
                            {
                                target_C1 = outputRailData.C1;              //Design to target before custom entry
                                target_R2 = outputRailData.R2;               //bring this out, don't want to call in loopcomp
                                target_C3 = outputRailData.C3;
                                target_R3 = outputRailData.R3;
                                target_C2 = outputRailData.C2;
                            }

                            // 100 points at the same frequencies as the other branches.
                            for (int i = 0; i < 100; i++)
                            {
                                double x = Math.Pow(10, (double)(LogMINFREQ + (double)i * PlotStep));

                                // Same Tv argument list as the Buck case; the Mode argument here
                                // is always "Buck".
                                System.Numerics.Complex y = tf.Tv(
                                        x,
                                        outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb,
                                        Cout22, ESROut22, ESLOut22, NumOfOutCap22,
                                        Vin, outputRailData.OutputVol, Iout, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR,
                                        outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp,
                                        outputRailData.icPara.SlopCompSlop, outputRailData.Ilim, outputRailData.icPara.Vith,
                                        outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual,
                                        outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth,
                                        outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.icPara.Roth, outputRailData.icPara.Gm,
                                        outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType,
                                        outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.NPh,
                                        outputRailData.icPara.OpAmpHFPole, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc,
                                        outputRailData.icPara.CurrentSenseDCPathGainKc,
                                        outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                        DCMOrCCMConfigType, Ton, RdsControl, Vd, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                        outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, this.dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod,
                                        outputRailData.RfbTopActual, target_R3, target_C3, target_R2, target_C1, target_C2, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope,
                                        outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase,
                                        outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                        outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                                        outputRailData.icPara.ExcludeFBDividerGain,
                                        outputRailData.R1, outputRailData.icPara.HasInterCthpOnly,
                                        outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.icPara.CompensatorHFPole,
                                        outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara,
                                        this.outputRailData.Cobf, this.outputRailData.ESRbf, this.outputRailData.ESLbf, this.outputRailData.Numbf, this.outputRailData.Cocf, this.outputRailData.ESRcf, this.outputRailData.ESLcf, this.outputRailData.Numcf,
                                        this.outputRailData.Ls, this.outputRailData.DCRs, this.outputRailData.OutputLCFilterEnabled, this.outputRailData.OutputLCFilterSensingIsLocal, this.outputRailData.OutputLCFilterSensingIsRemote);

                                // Same storage as the Buck case, feeding the crossover and margin
                                // lookups after the switch.
                                GainY[i] = Gain(y);
                                PhaseY[i] = PhaseMarginDeg(y);
                                AxisX[i] = x;
                                lg_Gain.Add(new KeyValuePair<double, double>(x, GainY[i]));
                                lg_Phase.Add(new KeyValuePair<double, double>(x, PhaseY[i]));
                            }
                            // Optional target curve, built exactly as in the Buck case.
                            if (this.checkboxPlotTargetCompensator.IsChecked == true)
                            {   //User implements their own target compensator
                                target_C1 = outputRailData.circuitPara.CalcUserC1(outputRailData.RfbTopActual, outputRailData.CompensatorGain);
                                target_R2 = outputRailData.circuitPara.CalcUserR2(target_C1, outputRailData.Z1);
                                target_C3 = outputRailData.circuitPara.CalcUserC3(outputRailData.RfbTopActual, outputRailData.Z2);
                                target_R3 = outputRailData.circuitPara.CalcUserR3(target_C3, outputRailData.P1);
                                target_C2 = outputRailData.circuitPara.CalcUserC2(target_R2, outputRailData.P2);

                                for (int i = 0; i < 100; i++)
                                {
                                    double x = Math.Pow(10, (double)(LogMINFREQ + (double)i * PlotStep));
                                    // Only the five target values differ from the call in the
                                    // actual sweep above.
                                    System.Numerics.Complex y = tf.Tv(
                                        x,
                                        outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb,
                                        Cout22, ESROut22, ESLOut22, NumOfOutCap22,
                                        Vin, outputRailData.OutputVol, Iout, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR,
                                        outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp,
                                        outputRailData.icPara.SlopCompSlop, outputRailData.Ilim, outputRailData.icPara.Vith,
                                        outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual,
                                        outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth,
                                        outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.icPara.Roth, outputRailData.icPara.Gm,
                                        outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType,
                                        outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.NPh,
                                        outputRailData.icPara.OpAmpHFPole, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc,
                                        outputRailData.icPara.CurrentSenseDCPathGainKc,
                                        outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                        DCMOrCCMConfigType, Ton, RdsControl, Vd, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                        outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod,
                                        outputRailData.RfbTopActual, target_R3, target_C3, target_R2, target_C1, target_C2, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope,
                                        outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase,
                                        outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                        outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                                        outputRailData.icPara.ExcludeFBDividerGain,
                                        outputRailData.R1, outputRailData.icPara.HasInterCthpOnly,
                                        outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.icPara.CompensatorHFPole,
                                        outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara,
                                        this.outputRailData.Cobf, this.outputRailData.ESRbf, this.outputRailData.ESLbf, this.outputRailData.Numbf, this.outputRailData.Cocf, this.outputRailData.ESRcf, this.outputRailData.ESLcf, this.outputRailData.Numcf,
                                    this.outputRailData.Ls, this.outputRailData.DCRs, this.outputRailData.OutputLCFilterEnabled, this.outputRailData.OutputLCFilterSensingIsLocal, this.outputRailData.OutputLCFilterSensingIsRemote);

                                    // Target results go to the _2 arrays and the target lists,
                                    // leaving GainY and PhaseY for the actual loop.
                                    TargetVoltageLoopGainY_2[i] = Gain(y);
                                    TargetVoltageLoopPhaseY_2[i] = PhaseMarginDeg(y);
                                    TargetVoltageLoopAxisX_2[i] = x;
                                    targetLG_Gain.Add(new KeyValuePair<double, double>(x, TargetVoltageLoopGainY_2[i]));
                                    targetLG_Phase.Add(new KeyValuePair<double, double>(x, TargetVoltageLoopPhaseY_2[i]));
                                }
                            }
                        }
                        else if (outputRailData.Mode == "Boost")
                        {
                            // The Boost mode of a Buck-Boost part uses TvBoost with the same
                            // arguments as the plain Boost case, and again has no target sweep.
                            for (int i = 0; i < 100; i++)
                            {
                                double x = Math.Pow(10, (double)(LogMINFREQ + (double)i * PlotStep));
                                System.Numerics.Complex y = tf.TvBoost(
                                x,
                                outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb,
                                Cout22, ESROut22, ESLOut22,
                            NumOfOutCap22,
                                Vin, outputRailData.OutputVol, Iout, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR,
                                outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp,
                                outputRailData.icPara.SlopCompSlop, outputRailData.Ilim, outputRailData.icPara.Vith,
                                outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual,
                                outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth,
                                outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.icPara.Roth, outputRailData.icPara.Gm,
                                outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType,
                               outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.NPh,
                                outputRailData.icPara.OpAmpHFPole, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc,
                                outputRailData.icPara.CurrentSenseDCPathGainKc,
                                outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                DCMOrCCMConfigType, Ton, RdsControl, Vd, outputRailData.PartTopology, outputRailData.IoToCalc, RdsControl, RdsSync2,
                                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR,
                                outputRailData.loopCompCtrl.icAbsMax.MaxVout, outputRailData.loopCompCtrl.icAbsMax.MinVin, outputRailData.icPara.VsenseMaxVsDutySlopeCondition, outputRailData.Slope,
                                outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                outputRailData.icPara.RthAreParalleledForPolyPhase,
                                outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.icPara.CompensatorHFPole,
                                outputRailData.icPara.CanDisableOtherRothForPara, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2
                                );

                                // Same storage as every other branch.
                                GainY[i] = Gain(y);
                                PhaseY[i] = PhaseMarginDeg(y);
                                AxisX[i] = x;
                                lg_Gain.Add(new KeyValuePair<double, double>(x, GainY[i]));
                                lg_Phase.Add(new KeyValuePair<double, double>(x, PhaseY[i]));
                            }
                        }
                        break;
                }
                // Axis range for the first loop-gain chart, covering the new actual curve plus the
                // frozen and imported curves, with emptySeries in the unused slots. Item1, Item2
                // and Item3 are assigned below as minimum, maximum and interval.
                Tuple<double, double, double> lg_Gain_MinMaxInterval = GetAxisMinMaxInterval(lg_Gain, lg_GainFreeze, lg_GainImported, emptySeries, emptySeries, 4);
                Tuple<double, double, double> lg_Phase_MinMaxInterval = GetAxisMinMaxInterval(lg_Phase, lg_PhaseFreeze, lg_PhaseImported, emptySeries, emptySeries, 4);

                this.GMin_LG = lg_Gain_MinMaxInterval.Item1;
                this.GMax_LG = lg_Gain_MinMaxInterval.Item2;
                this.GInterval_LG = lg_Gain_MinMaxInterval.Item3;

                this.PMin_LG = lg_Phase_MinMaxInterval.Item1;
                this.PMax_LG = lg_Phase_MinMaxInterval.Item2;
                this.PInterval_LG = lg_Phase_MinMaxInterval.Item3;

                // The second chart's ranges also cover the target curve; when the target lists are
                // empty, the inputs match the first chart's.
                Tuple<double, double, double> lg2_Gain_MinMaxInterval = GetAxisMinMaxInterval(lg_Gain, lg_GainFreeze, lg_GainImported, targetLG_Gain, emptySeries, 4);
                Tuple<double, double, double> lg2_Phase_MinMaxInterval = GetAxisMinMaxInterval(lg_Phase, lg_PhaseFreeze, lg_PhaseImported, targetLG_Phase, emptySeries, 4);

                this.GMin_LG2 = lg2_Gain_MinMaxInterval.Item1;
                this.GMax_LG2 = lg2_Gain_MinMaxInterval.Item2;
                this.GInterval_LG2 = lg2_Gain_MinMaxInterval.Item3;

                this.PMin_LG2 = lg2_Phase_MinMaxInterval.Item1;
                this.PMax_LG2 = lg2_Phase_MinMaxInterval.Item2;
                this.PInterval_LG2 = lg2_Phase_MinMaxInterval.Item3;

                // The returned index is used directly on AxisX and PhaseY, so it must lie in 0 to
                // 99. LoopBW is the sweep frequency at that index, not an interpolated crossover.
                int IndexOfZero = FindZero(GainY, 100);   //Find Zero Crossing(Gain), then locate the corresponding Freq
                // Resolution is one sweep step; with a PlotStep of 0.04, neighbouring points
                // differ by a factor of 10^0.04, about 1.096.
                LoopBW = AxisX[IndexOfZero];

                // Each strip is a two-point vertical segment at the crossover frequency that spans
                // the range just computed, from minimum to maximum, so it has to be built after
                // the axis ranges.
                List<KeyValuePair<double, double>> lg_gain_strip = new List<KeyValuePair<double, double>>();
                lg_gain_strip.Add(new KeyValuePair<double, double>(AxisX[IndexOfZero], this.GMin_LG));
                lg_gain_strip.Add(new KeyValuePair<double, double>(AxisX[IndexOfZero], this.GMax_LG));
                this.LG_Series_GainStrip.ItemsSource = lg_gain_strip;

                // The phase strip uses the phase limits, so it spans the phase chart the same way.
                List<KeyValuePair<double, double>> lg_phase_strip = new List<KeyValuePair<double, double>>();
                lg_phase_strip.Add(new KeyValuePair<double, double>(AxisX[IndexOfZero], this.PMin_LG));
                lg_phase_strip.Add(new KeyValuePair<double, double>(AxisX[IndexOfZero], this.PMax_LG));
                this.LG_Series_PhaseStrip.ItemsSource = lg_phase_strip;

                // The second chart's strips use the LG2 limits but the same crossover frequency,
                // which comes from the actual curve even when a target curve is plotted.
                List<KeyValuePair<double, double>> lg2_gain_strip = new List<KeyValuePair<double, double>>();
                lg2_gain_strip.Add(new KeyValuePair<double, double>(AxisX[IndexOfZero], this.GMin_LG2));
                lg2_gain_strip.Add(new KeyValuePair<double, double>(AxisX[IndexOfZero], this.GMax_LG2));
                this.LG2_Series_GainStrip.ItemsSource = lg2_gain_strip;

                List<KeyValuePair<double, double>> lg2_phase_strip = new List<KeyValuePair<double, double>>();
                lg2_phase_strip.Add(new KeyValuePair<double, double>(AxisX[IndexOfZero], this.PMin_LG2));
                lg2_phase_strip.Add(new KeyValuePair<double, double>(AxisX[IndexOfZero], this.PMax_LG2));
                this.LG2_Series_PhaseStrip.ItemsSource = lg2_phase_strip;

                // The title combines rail number and output voltage; e.g. rail 2 at 1.2 gives
                // "Rail #2 (1.2V) Loop Gain".
                string t1 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " (" + Convert.ToString(outputRailData.OutputVol) + "V) Loop Gain";
                LG_Chart_Gain.Title = t1;

                // The second chart gets the same title text as the first.
                string t2 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " (" + Convert.ToString(outputRailData.OutputVol) + "V) Loop Gain";
                LG2_Chart_Gain.Title = t2;


                //////////////////////////////////////////////set seies for export graph button
                this.lg_GainCopy = lg_Gain;
                // These assignments copy references, not points: each copy is one of the List
                // objects created at the top of this run.
                this.lg_PhaseCopy = lg_Phase;
                // The lg2 copies are also taken from lg_Gain and lg_Phase, not from targetLG_Gain
                // or targetLG_Phase.
                this.lg2_GainCopy = lg_Gain;
                this.lg2_PhaseCopy = lg_Phase;

                // Index of the sweep point used for half the switching frequency; e.g. a switching
                // frequency of 500000 looks up 250000. The gain there is shown and checked below.
                int rfs_i = FindFreq(AxisX, 100, outputRailData.SwitchingFreq / 2);
                double atRfsDiv2 = GainY[rfs_i];   //GainAt_fsw/2            

                // The displayed bandwidth is the crossover frequency divided by 1000 and rounded
                // to two decimals, so 45678 becomes 45.68.
                tbBandwidth.Text = System.Math.Round(AxisX[IndexOfZero] / 1000, 2).ToString();
                // The same rounded number is stored on the rail as a double, while the text box
                // gets its string form.
                outputRailData.BW = System.Math.Round(AxisX[IndexOfZero] / 1000, 2);

                // Phase margin is the PhaseMarginDeg value at the crossover index, rounded to two
                // places for both display and outputRailData.PM.
                tbPhaseMargin.Text = System.Math.Round(PhaseY[IndexOfZero], 2).ToString();
                outputRailData.PM = System.Math.Round(PhaseY[IndexOfZero], 2);

                // Gain at half the switching frequency is only displayed; it is not written to
                // outputRailData.
                tbGainAtHalfFsw.Text = System.Math.Round(atRfsDiv2, 2).ToString();


                // The check uses the rounded margin, so 29.996 rounds to 30.00 and is not flagged,
                // while 29.994 becomes 29.99 and sets PMSpecHasError.
                if (System.Math.Round(PhaseY[IndexOfZero], 2) < 30)
                    this.PMSpecHasError = true;
                else
                    this.PMSpecHasError = false;

                // The unrounded gain is compared: -5.9 sets GainAtHalfFswSpecHasError, while
                // exactly -6 or anything lower clears it.
                if (atRfsDiv2 > -6)
                    this.GainAtHalfFswSpecHasError = true;
                else
                    this.GainAtHalfFswSpecHasError = false;

                // Pairs with ClearAllLGSeries at the top; every list, range, strip and title it
                // may use has been reassigned by this point.
                LoadAllLGSeries();
            }

        }

    }
}
