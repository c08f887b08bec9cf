/*
 * Computes the output impedance of the rail held in outputRailData and draws it, but only while
 * its chart tab is selected. The method gathers scalar inputs and, when the part has an internal
 * output capacitor bank, merges it with the external one into a single equivalent set. It then
 * picks a transfer-function routine by topology, and for Buck-Boost also by Mode, and evaluates it
 * at 100 log-spaced frequencies. Each complex result fills the GainY3, PhaseY3 and AxisX3 arrays
 * and the zout_Gain and zout_Phase point lists at the same time. Axis limits, a vertical marker
 * and the chart title are set afterwards, and LoadAllZOUTSeries runs last.
 */
using System;
using System.Numerics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra.Double.Solvers;
using System.Linq.Expressions;


namespace GalroNia
{
    public partial class LoopCompCtrl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Rebuilds the output-impedance data from scratch on each call. Across calls, only the
        /// frozen and imported series carry over, and they take part in the phase range. When the
        /// tab is not selected, the method returns without touching any field, so the curves can be
        /// stale until the next call made with the tab shown.
        /// </summary>
        public void UpdateOutputImpedancePlot()
        {
            if (OutputImpedanceCurveTab.IsSelected)
            {
                // Clearing runs first, before the point lists are replaced below.
                ClearAllZOUTSeries();

                // One TransferFunc instance serves every evaluation in whichever branch runs.
                TransferFunc TF1 = new TransferFunc();
                // New lists are made on each call rather than clearing the old ones. This matters
                // further down, where zout_GainCopy and zout_PhaseCopy are pointed at these same
                // objects.
                zout_Gain = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, double>>(); 
                zout_Phase = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, double>>(); 

                double tonMin = System.Convert.ToDouble(outputRailData.TonMin);
                bool exist_IsSyncConfiguration = true;
                // Only a configuration type of exactly 1 clears the flag. Every other value,
                // including an unexpected one, is treated as synchronous.
                if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 1) exist_IsSyncConfiguration = false;

                // Per-device on-resistance is the stage total split across parallel devices; for
                // example, 0.006 over 3 devices gives 0.002. Only the Boost calls use these
                // per-device values, while the Buck calls pass the lossEstimateCtrl stage totals
                // unchanged.
                double rds_ctrl_per_mosfet = outputRailData.lossEstimateCtrl.RdsControlStage1 / outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1;
                // A device count of zero replaces the quotient with 0, so the value handed on is 0
                // rather than the result of a division by zero.
                if (outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1 == 0) rds_ctrl_per_mosfet = 0;

                double rds_sync_per_mosfet = outputRailData.lossEstimateCtrl.RdsSyncStage1 / outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1;
                // Same zero-count override for the synchronous devices.
                if (outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1 == 0) rds_sync_per_mosfet = 0;

                // Vforward is passed to every branch, Buck and Boost alike.
                double Vforward = outputRailData.Vforward;

                // Start from the external output capacitor bank alone. These four locals, not the
                // outputRailData fields, are what every transfer-function call receives as the
                // output capacitance, ESR, ESL and count.
                double Cout = outputRailData.Coc;
                double ESRout = outputRailData.ESRc;
                double ESLout = outputRailData.ESLc;
                double Nc = outputRailData.Numc;

                // The tuple keeps the four values together so that the combined result can replace
                // them in one step.
                System.Tuple<double, double, double, double> COUT = new System.Tuple<double, double, double, double>(Cout, ESRout, ESLout, Nc);

                // The internal bank is merged only when the part reports one and all four of its
                // parameters are nonzero. If any of them is zero, the external values are used
                // alone.
                if ((outputRailData.icPara.HasInterOutputCap == true) && (outputRailData.intComponents.IntOutputC != 0) && (outputRailData.intComponents.IntOutputESR != 0) && (outputRailData.intComponents.IntOutputESL != 0) && (outputRailData.intComponents.IntOutputCNum != 0))
                {
                    // The combining routine takes the internal set first and the external set
                    // second. The external values are read straight from outputRailData, not from
                    // the locals.
                    COUT = CombineIntAndExtCoutAndReturnEquivParams(outputRailData.intComponents.IntOutputC, outputRailData.intComponents.IntOutputESR, outputRailData.intComponents.IntOutputESL, outputRailData.intComponents.IntOutputCNum, outputRailData.Coc, outputRailData.ESRc, outputRailData.ESLc, outputRailData.Numc);
                    // The locals are overwritten so that the loops below use the equivalent bank.
                    Cout = COUT.Item1;
                    ESRout = COUT.Item2;
                    ESLout = COUT.Item3;
                    Nc = COUT.Item4;
                }

                // The model is chosen by the control's partTopology string. An unmatched value
                // falls to default and leaves both point lists empty, but the range, marker and
                // title steps below still run on them.
                switch (partTopology)
                {
                    case "Buck":
                        {
                            // IsChecked is a nullable bool, so an indeterminate (null) state takes
                            // the else branch. When it is checked, the compensation values are
                            // derived in a fixed order: r2 needs c1, r3 needs c3 and c2 needs r2,
                            // so these lines cannot be reordered.
                            if (checkboxSetActualToTarget.IsChecked == true)
                            {
                                double c1 = outputRailData.circuitPara.CalcUserC1(outputRailData.RfbTopActual, outputRailData.CompensatorGain);
                                double r2 = outputRailData.circuitPara.CalcUserR2(c1, outputRailData.Z1);
                                double c3 = outputRailData.circuitPara.CalcUserC3(outputRailData.RfbTopActual, outputRailData.Z2);
                                double r3 = outputRailData.circuitPara.CalcUserR3(c3, outputRailData.P1);
                                double c2 = outputRailData.circuitPara.CalcUserC2(r2, outputRailData.P2);

                                // Frequencies are log-spaced: point i sits at 10^(LogMINFREQ +
                                // i·PlotStep). For example, with LogMINFREQ = 1 and PlotStep =
                                // 0.06, i = 0 gives 10, i = 50 gives 10^4 = 10000 and i = 99 gives
                                // 10^6.94, about 8.7 million. GainY3, PhaseY3 and AxisX3 must each
                                // hold at least 100 entries.
                                for (int i = 0; i < 100; i++)
                                {
                                    double freq = System.Math.Pow(10, LogMINFREQ + i * PlotStep);

                                    // The arguments are positional only. Here the compensation
                                    // values follow a second RfbTopActual in the order r3, c3, r2,
                                    // c1, c2, and the on-resistance arguments are the stage
                                    // totals. Any added or moved argument must match the callee's
                                    // parameter order exactly.
                                    Complex T3 = TF1.OutputImpedance(freq, outputRailData.VinToCalc, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Cout, ESRout, ESLout, Nc, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.RfbTopActual, r3, c3, r2, c1, c2, outputRailData.icPara.OpAmpHFPole, exist_IsSyncConfiguration, tonMin, Vforward, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave, outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2, outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.icPara.CompensatorHFPole, outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

                                    // The magnitude is divided by m before it is stored. Every
                                    // branch applies the same division, so the curves stay on one
                                    // scale.
                                    GainY3[i] = T3.Magnitude / m;
                                    // PhaseDeg reduces the complex result to the value kept in the
                                    // phase array.
                                    PhaseY3[i] = PhaseDeg(T3);
                                    // The sweep frequency is stored at the same index, so entry i
                                    // of all three arrays describes one point.
                                    AxisX3[i] = freq;

                                    // The lists mirror the arrays as (frequency, value) pairs,
                                    // which is the form passed to the axis-range helpers below.
                                    zout_Gain.Add(new System.Collections.Generic.KeyValuePair<double, double>(freq, GainY3[i]));
                                    zout_Phase.Add(new System.Collections.Generic.KeyValuePair<double, double>(freq, PhaseY3[i]));
                                }
                            }
                            else
                            {
                                // Unchecked: the stored component values are used as they are,
                                // with no derivation from targets.
                                double c1 = outputRailData.C1;
                                double r2 = outputRailData.R2;
                                double c3 = outputRailData.C3;
                                double r3 = outputRailData.R3;
                                double c2 = outputRailData.C2;

                                // Same sweep and per-point handling as the checked branch. Only
                                // the source of c1, c2, c3, r2 and r3 differs.
                                for (int i = 0; i < 100; i++)
                                {
                                    double freq = System.Math.Pow(10, LogMINFREQ + i * PlotStep);

                                    // The argument list is the same as in the checked branch, now
                                    // fed with the stored components.
                                    Complex T3 = TF1.OutputImpedance(freq, outputRailData.VinToCalc, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Cout, ESRout, ESLout, Nc, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.RfbTopActual, r3, c3, r2, c1, c2, outputRailData.icPara.OpAmpHFPole, exist_IsSyncConfiguration, tonMin, Vforward, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave, outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2, outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.icPara.CompensatorHFPole, outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

                                    // Same scaling, phase and indexing as above.
                                    GainY3[i] = T3.Magnitude / m;
                                    PhaseY3[i] = PhaseDeg(T3);
                                    AxisX3[i] = freq;

                                    // Points are appended, so after the loop each list holds
                                    // exactly 100 pairs.
                                    zout_Gain.Add(new System.Collections.Generic.KeyValuePair<double, double>(freq, GainY3[i]));
                                    zout_Phase.Add(new System.Collections.Generic.KeyValuePair<double, double>(freq, PhaseY3[i]));
                                }
                            }
                            break; 
                        }
                    // Boost has no choice of compensation source, and its call passes no r2/c1
                    // values. It receives the per-device on-resistances, with rds_ctrl_per_mosfet
                    // in two positions, plus MaxVout and MinVin from icAbsMax and the rail's
                    // Slope.
                    case "Boost":
                        {
                            // Same 100-point logarithmic sweep as the Buck case, so every branch
                            // yields identical x positions.
                            for (int i = 0; i < 100; i++)
                            {
                                double freq = System.Math.Pow(10, LogMINFREQ + i * PlotStep);

                                // OutputImpedanceBoost has its own, shorter argument order, which
                                // differs from OutputImpedance after the OutputCur argument.
                                Complex T3 = TF1.OutputImpedanceBoost(freq, outputRailData.VinToCalc, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Cout, ESRout, ESLout, Nc, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.OutputCur, rds_ctrl_per_mosfet, rds_sync_per_mosfet, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, exist_IsSyncConfiguration, tonMin, rds_ctrl_per_mosfet, Vforward, outputRailData.loopCompCtrl.icAbsMax.MaxVout, outputRailData.loopCompCtrl.icAbsMax.MinVin, outputRailData.icPara.VsenseMaxVsDutySlopeCondition, outputRailData.Slope, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2);

                                // Stored the same way as in the Buck branches, so the later steps
                                // need not know which model ran.
                                GainY3[i] = T3.Magnitude / m;
                                PhaseY3[i] = PhaseDeg(T3);
                                AxisX3[i] = freq;

                                // Filled in step with the arrays, as in the other branches.
                                zout_Gain.Add(new System.Collections.Generic.KeyValuePair<double, double>(freq, GainY3[i]));
                                zout_Phase.Add(new System.Collections.Generic.KeyValuePair<double, double>(freq, PhaseY3[i]));
                            }
                            break;
                        }
                    // Buck-Boost chooses the Buck or Boost model from outputRailData.Mode. Each
                    // branch repeats the matching single-topology case, so any change to one must
                    // be repeated in the other.
                    case "Buck-Boost":
                        {
                            // The string comparison is exact and case-sensitive. A Mode other than
                            // "Buck" or "Boost", including null, computes no points.
                            if (outputRailData.Mode == "Buck")
                            {
                                // As in the Buck case, a null IsChecked goes to the
                                // stored-component branch.
                                if (checkboxSetActualToTarget.IsChecked == true)
                                {
                                    // Same derivation chain as the Buck case: c1 before r2, c3
                                    // before r3, r2 before c2.
                                    double c1 = outputRailData.circuitPara.CalcUserC1(outputRailData.RfbTopActual, outputRailData.CompensatorGain);
                                    double r2 = outputRailData.circuitPara.CalcUserR2(c1, outputRailData.Z1);
                                    double c3 = outputRailData.circuitPara.CalcUserC3(outputRailData.RfbTopActual, outputRailData.Z2);
                                    double r3 = outputRailData.circuitPara.CalcUserR3(c3, outputRailData.P1);
                                    double c2 = outputRailData.circuitPara.CalcUserC2(r2, outputRailData.P2);

                                    // Same log sweep, with the same index-to-frequency mapping.
                                    for (int i = 0; i < 100; i++)
                                    {
                                        double freq = System.Math.Pow(10, LogMINFREQ + i * PlotStep);

                                        // Identical to the Buck-case call, including the
                                        // stage-total on-resistances and the compensation order
                                        // r3, c3, r2, c1, c2.
                                        Complex T3 = TF1.OutputImpedance(freq, outputRailData.VinToCalc, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Cout, ESRout, ESLout, Nc, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.RfbTopActual, r3, c3, r2, c1, c2, outputRailData.icPara.OpAmpHFPole, exist_IsSyncConfiguration, tonMin, Vforward, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave, outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2, outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.icPara.CompensatorHFPole, outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

                                        // Same storage into the shared arrays.
                                        GainY3[i] = T3.Magnitude / m;
                                        PhaseY3[i] = PhaseDeg(T3);
                                        AxisX3[i] = freq;

                                        zout_Gain.Add(new System.Collections.Generic.KeyValuePair<double, double>(freq, GainY3[i]));
                                        zout_Phase.Add(new System.Collections.Generic.KeyValuePair<double, double>(freq, PhaseY3[i]));
                                    }
                                }
                                else
                                {
                                    // Stored component values, unchanged.
                                    double c1 = outputRailData.C1;
                                    double r2 = outputRailData.R2;
                                    double c3 = outputRailData.C3;
                                    double r3 = outputRailData.R3;
                                    double c2 = outputRailData.C2;

                                    // Same sweep as the checked branch.
                                    for (int i = 0; i < 100; i++)
                                    {
                                        double freq = System.Math.Pow(10, LogMINFREQ + i * PlotStep);

                                        // The same call as in the plain Buck stored-component
                                        // branch.
                                        Complex T3 = TF1.OutputImpedance(freq, outputRailData.VinToCalc, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Cout, ESRout, ESLout, Nc, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.RfbTopActual, r3, c3, r2, c1, c2, outputRailData.icPara.OpAmpHFPole, exist_IsSyncConfiguration, tonMin, Vforward, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave, outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2, outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.icPara.CompensatorHFPole, outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

                                        // Same storage into the shared arrays.
                                        GainY3[i] = T3.Magnitude / m;
                                        PhaseY3[i] = PhaseDeg(T3);
                                        AxisX3[i] = freq;

                                        zout_Gain.Add(new System.Collections.Generic.KeyValuePair<double, double>(freq, GainY3[i]));
                                        zout_Phase.Add(new System.Collections.Generic.KeyValuePair<double, double>(freq, PhaseY3[i]));
                                    }
                                }
                            }
                            else if (outputRailData.Mode == "Boost")
                            {
                                // Boost mode of a Buck-Boost part uses the same per-device
                                // resistances and icAbsMax limits as the plain Boost case.
                                for (int i = 0; i < 100; i++)
                                {
                                    double freq = System.Math.Pow(10, LogMINFREQ + i * PlotStep);

                                    // Same call and argument order as the plain Boost case.
                                    Complex T3 = TF1.OutputImpedanceBoost(freq, outputRailData.VinToCalc, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Cout, ESRout, ESLout, Nc, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.OutputCur, rds_ctrl_per_mosfet, rds_sync_per_mosfet, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, exist_IsSyncConfiguration, tonMin, rds_ctrl_per_mosfet, Vforward, outputRailData.loopCompCtrl.icAbsMax.MaxVout, outputRailData.loopCompCtrl.icAbsMax.MinVin, outputRailData.icPara.VsenseMaxVsDutySlopeCondition, outputRailData.Slope, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2);

                                    // Same storage into the shared arrays.
                                    GainY3[i] = T3.Magnitude / m;
                                    PhaseY3[i] = PhaseDeg(T3);
                                    AxisX3[i] = freq;

                                    zout_Gain.Add(new System.Collections.Generic.KeyValuePair<double, double>(freq, GainY3[i]));
                                    zout_Phase.Add(new System.Collections.Generic.KeyValuePair<double, double>(freq, PhaseY3[i]));
                                }
                            }
                            // With an unmatched Mode, control reaches this point with both lists
                            // still empty.
                            break; 
                        }
                    // No model for other topologies; both lists stay empty.
                    default: break;
                }

                // The range helpers look at the current, frozen and imported series together, and
                // the two emptySeries slots contribute no points. As a result, a comparison curve
                // that lies outside the new data still fits. Both helpers receive the same final
                // argument, 4.
                System.Tuple<double, double, double> gain_series_min_max_step = GetLogAxisMinMaxInterval(zout_Gain, zout_GainFreeze, zout_GainImported, emptySeries, emptySeries, 4);
                // The phase range uses the linear helper, unlike the gain range.
                System.Tuple<double, double, double> phase_series_min_max_step = GetAxisMinMaxInterval(zout_Phase, zout_PhaseFreeze, zout_PhaseImported, emptySeries, emptySeries, 4);

                // The gain axis is fixed at 0.01 to 1000, five decades, whatever the data holds.
                GMin_ZOUT = 0.01;
                GMax_ZOUT = 1000;
                // The tuple supplies the phase minimum, maximum and step, in that order.
                PMin_ZOUT = phase_series_min_max_step.Item1;
                PMax_ZOUT = phase_series_min_max_step.Item2;
                PInterval_ZOUT = phase_series_min_max_step.Item3;

                // FindZero scans GainY, and its index is looked up in AxisX, not in the GainY3 and
                // AxisX3 arrays filled above. The marker therefore depends on those arrays as they
                // stand when this runs, and the index must fall inside AxisX.
                int zero_crossover_index_gain = FindZero(GainY, 100);

                // Two points at the same frequency, spanning the fixed gain limits, form a
                // vertical line across the whole gain chart.
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, double>> ZOUT_Series_GainStripLineMinX = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, double>>();
                ZOUT_Series_GainStripLineMinX.Add(new System.Collections.Generic.KeyValuePair<double, double>(AxisX[zero_crossover_index_gain], GMin_ZOUT));
                ZOUT_Series_GainStripLineMinX.Add(new System.Collections.Generic.KeyValuePair<double, double>(AxisX[zero_crossover_index_gain], GMax_ZOUT));

                // Assigning ItemsSource replaces the previous marker list.
                ZOUT_Series_GainStrip.ItemsSource = ZOUT_Series_GainStripLineMinX;

                // The phase marker spans PMin_ZOUT to PMax_ZOUT, so it has to be built after those
                // limits are set above.
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, double>> ZOUT_Series_PhaseStripLineMinX = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, double>>();
                ZOUT_Series_PhaseStripLineMinX.Add(new System.Collections.Generic.KeyValuePair<double, double>(AxisX[zero_crossover_index_gain], PMin_ZOUT));
                ZOUT_Series_PhaseStripLineMinX.Add(new System.Collections.Generic.KeyValuePair<double, double>(AxisX[zero_crossover_index_gain], PMax_ZOUT));

                // The phase marker sits at the same frequency as the gain marker.
                ZOUT_Series_PhaseStrip.ItemsSource = ZOUT_Series_PhaseStripLineMinX;

                // For example, RailNumber 3 and OutputVol 1.8 give "Rail #3 (1.8V) Output
                // Impedance". Convert.ToString formats a floating-point value with the current
                // culture, so the decimal separator can differ.
                string title1 = "Rail #" + System.Convert.ToString(outputRailData.RailNumber) + " (" + System.Convert.ToString(outputRailData.OutputVol) + "V) Output Impedance";
                // Only the gain chart's title is set here.
                OutputImpedance_Chart_Gain.Title = title1;

                // This is a reference assignment: zout_GainCopy and zout_Gain now name the same
                // list objects. The next call builds new lists instead of clearing these, so the
                // copies keep this run's points until they are reassigned.
                zout_GainCopy = zout_Gain;
                zout_PhaseCopy = zout_Phase;

                // Loading comes after the point lists, axis limits, markers and title are all set.
                LoadAllZOUTSeries();
            }
        }
    }
}
