/*
 * Computes and charts two Bode responses for the selected output rail. One is the feedback divider
 * network; the other runs from the ITH or Comp pin to Vout. Each update method works only while
 * its chart tab is selected. It samples 100 log-spaced frequencies and evaluates the
 * topology-specific TransferFunc call at each one. It writes gain and phase into shared arrays and
 * into new point lists, then sizes the axes from the live, frozen and imported series. Finally it
 * places a vertical crossover strip, sets the chart title and reloads the chart series. Both
 * methods read and write fields of the partial class, so they rely on outputRailData, the
 * frequency settings and the arrays already being set up.
 */
using System;
using GalroNia;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Math = System.Math;
using System.Windows.Controls.DataVisualization.Charting;
using System.Numerics;

namespace GalroNia
{
    public partial class LoopCompCtrl : Control
    {

        /// <summary>
        /// Recomputes the feedback divider curve and refreshes its chart. It does nothing when the
        /// feedback tab is not selected, so the plot keeps its previous data until this method runs
        /// again while that tab is active.
        /// </summary>
        public void UpdateFeedbackPlot()
        {

            // This guard skips all the calculation work for a chart the user cannot currently see.
            if (FeedbackCurveTab.IsSelected)
            {
                // Old series are cleared before the fields they bind to are rebuilt.
                // LoadAllFBSeries at the end of the method reattaches them.
                ClearAllFBSeries();
                TransferFunc Tfunc = new TransferFunc();
                // New lists are created on every call rather than cleared. Any earlier reference,
                // such as fb_GainCopy, therefore keeps the previous run's points until it is
                // reassigned near the end.
                fb_Gain = new List<KeyValuePair<double, double>>();
                fb_Phase = new List<KeyValuePair<double, double>>();

                // The match on partTopology is an exact string comparison. Any other value leaves
                // both lists empty and GainY2/PhaseY2/AxisX2 untouched, and the axis and strip
                // steps below still run on that empty data.
                switch (partTopology)
                {
                    case "Buck":
                        // There are exactly 100 sample points, so GainY2, PhaseY2 and AxisX2 must
                        // each hold at least 100 elements.
                        for (int i = 0; i < 100; i++)
                        {
                            // Frequencies are evenly spaced in log10. For example, with LogMINFREQ
                            // = 2 and PlotStep = 0.04, i = 0 gives 10^2 = 100 Hz and i = 50 gives
                            // 10^4 = 10 kHz.
                            double FREQ = Math.Pow(10, LogMINFREQ + i * PlotStep);
                            // The buck divider response also takes the IC's internal feedback
                            // capacitors (IntFBCup, IntFBCbot) along with the external resistors
                            // and capacitors.
                            Complex calcKdiv = Tfunc.Kdiv(FREQ, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual
                                , outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot);
                            // The complex response is reduced to a gain and a phase in degrees.
                            // The same values are kept both in the indexed arrays and in the
                            // frequency-keyed pairs that feed the chart.
                            GainY2[i] = Gain(calcKdiv);
                            PhaseY2[i] = PhaseDeg(calcKdiv);
                            AxisX2[i] = FREQ;
                            fb_Gain.Add(new KeyValuePair<double, double>(FREQ, GainY2[i]));
                            fb_Phase.Add(new KeyValuePair<double, double>(FREQ, PhaseY2[i]));
                        }
                        break;
                    // The boost divider uses KdivBoost. Unlike the buck case, this call receives
                    // no internal feedback capacitor values.
                    case "Boost":
                        for (int i = 0; i < 100; i++)
                        {
                            double FREQ = Math.Pow(10, LogMINFREQ + i * PlotStep);
                            // The argument list matches the buck call up to RemoteSenseAmpR, but
                            // it stops there.
                            Complex calcKdivBoost = Tfunc.KdivBoost(FREQ, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual
                                , outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR);
                            GainY2[i] = Gain(calcKdivBoost);
                            PhaseY2[i] = PhaseDeg(calcKdivBoost);
                            AxisX2[i] = FREQ;
                            fb_Gain.Add(new KeyValuePair<double, double>(FREQ, GainY2[i]));
                            fb_Phase.Add(new KeyValuePair<double, double>(FREQ, PhaseY2[i]));
                        }
                        break;
                    // For Buck-Boost, the rail's current Mode chooses between the buck and the
                    // boost divider formulas. A Mode other than "Buck" or "Boost" computes no
                    // points at all.
                    case "Buck-Boost":
                        if (outputRailData.Mode == "Buck")
                        {
                            for (int i = 0; i < 100; i++)
                            {
                                double FREQ = Math.Pow(10, LogMINFREQ + i * PlotStep);
                                Complex calcKdiv = Tfunc.Kdiv(FREQ, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual
                                    , outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot);
                                GainY2[i] = Gain(calcKdiv);
                                PhaseY2[i] = PhaseDeg(calcKdiv);
                                AxisX2[i] = FREQ;
                                fb_Gain.Add(new KeyValuePair<double, double>(FREQ, GainY2[i]));
                                fb_Phase.Add(new KeyValuePair<double, double>(FREQ, PhaseY2[i]));
                            }
                        }
                        else if (outputRailData.Mode == "Boost")
                        {
                            // The boost-mode branch of Buck-Boost repeats the standalone Boost
                            // loop exactly.
                            for (int i = 0; i < 100; i++)
                            {
                                double FREQ = Math.Pow(10, LogMINFREQ + i * PlotStep);
                                Complex calcKdivBoost = Tfunc.KdivBoost(FREQ, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual
                                    , outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR);
                                GainY2[i] = Gain(calcKdivBoost);
                                PhaseY2[i] = PhaseDeg(calcKdivBoost);
                                AxisX2[i] = FREQ;
                                fb_Gain.Add(new KeyValuePair<double, double>(FREQ, GainY2[i]));
                                fb_Phase.Add(new KeyValuePair<double, double>(FREQ, PhaseY2[i]));
                            }
                        }
                        break;
                }


                // Axis limits are derived from the live curve together with its frozen and
                // imported counterparts. The two trailing slots receive emptySeries, and 4 is
                // passed as the final argument to both calls.
                var gainReturns = GetAxisMinMaxInterval(fb_Gain, fb_GainFreeze, fb_GainImported, emptySeries, emptySeries, 4);
                var phaseReturns = GetAxisMinMaxInterval(fb_Phase, fb_PhaseFreeze, fb_PhaseImported, emptySeries, emptySeries, 4);
                // The tuple order used here is Item1 = minimum, Item2 = maximum, Item3 = tick
                // interval. The phase tuple below follows the same order.
                GMin_FB = gainReturns.Item1;
                GMax_FB = gainReturns.Item2;
                GInterval_FB = gainReturns.Item3;

                PMin_FB = phaseReturns.Item1;
                PMax_FB = phaseReturns.Item2;
                PInterval_FB = phaseReturns.Item3;

                //Find zero crossover strip position.
                int ZeroPos = FindZero(GainY, 100); //find zero crossover

                //Update loop strip position in Feedback chart.
                List<KeyValuePair<double, double>> fbStrip = new List<KeyValuePair<double, double>>();
                // The crossover index ZeroPos is found in GainY and AxisX, not in the divider
                // arrays filled above. The strip therefore marks whatever crossover those arrays
                // currently describe, drawn as a vertical line spanning the full gain axis from
                // GMin_FB to GMax_FB.
                fbStrip.Add(new KeyValuePair<double, double>(AxisX[ZeroPos], GMin_FB));
                fbStrip.Add(new KeyValuePair<double, double>(AxisX[ZeroPos], GMax_FB));
                FB_Series_GainStrip.ItemsSource = fbStrip;

                // The phase chart gets the same vertical marker at the same frequency, spanning
                // PMin_FB to PMax_FB.
                List<KeyValuePair<double, double>> fbPhaseStrip = new List<KeyValuePair<double, double>>();
                fbPhaseStrip.Add(new KeyValuePair<double, double>(AxisX[ZeroPos], PMin_FB));
                fbPhaseStrip.Add(new KeyValuePair<double, double>(AxisX[ZeroPos], PMax_FB));
                FB_Series_PhaseStrip.ItemsSource = fbPhaseStrip;

                // Only the gain chart receives a title, built from the rail number and output
                // voltage.
                string str1 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " (" + Convert.ToString(outputRailData.OutputVol) + "V) Feedback Divider Network";
                FB_Chart_Gain.Title = str1;

                // These assignments copy references, not contents. The Copy fields and the working
                // fields point to the same list objects until the next update replaces the working
                // ones.
                fb_GainCopy = fb_Gain;
                fb_PhaseCopy = fb_Phase;

                // The series are loaded only after the axis limits, strips and title have been
                // set.
                LoadAllFBSeries();

            }
        }

        /// <summary>
        /// Recomputes the ITH/Comp-to-Vout curve and refreshes its chart, following the same tab
        /// guard, sampling and axis steps as UpdateFeedbackPlot. The difference is that this method
        /// first derives the MOSFET, timing and output capacitor values the power-stage model
        /// needs.
        /// </summary>
        public void UpdateIthToVoutPlot()
        {

            if (IthToVoutCurveTab.IsSelected)
            {
                // Series are cleared up front and reloaded by LoadAllITHSeries at the end.
                ClearAllITHSeries();
                TransferFunc Tfunc = new TransferFunc();
                ithToVout_Gain = new List<KeyValuePair<double, double>>();
                ithToVout_Phase = new List<KeyValuePair<double, double>>();

                // Current sensing is treated as reusing the output capacitor sense unless the
                // synchronous/non-synchronous configuration type equals 1.
                bool currentSensingReusesOutputCapSense = true;
                if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 1) currentSensingReusesOutputCapSense = false;
                double RdsSyncDuringMinTon;
                // The stage-1 Rds value is divided by the device count to get the parallel
                // on-resistance. A count of zero yields 0 instead of dividing. For example,
                // RdsSyncStage1 = 0.01 with 2 MOSFETs gives 0.005.
                if (outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1 == 0) RdsSyncDuringMinTon = 0;
                else RdsSyncDuringMinTon = outputRailData.lossEstimateCtrl.RdsSyncStage1 / outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1;
                double RdsControlDuringMinTon;
                // The control-side value uses the same per-device division, with the same
                // zero-count rule.
                if (outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1 == 0) RdsControlDuringMinTon = 0;
                else RdsControlDuringMinTon = outputRailData.lossEstimateCtrl.RdsControlStage1 / outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1;

                // The forward-voltage and minimum on-time values are passed into the gain
                // calculation so that the diode drop is reflected in the Kc*Vcp term.
                double VforwardDuringMinTon = outputRailData.Vforward;
                //For including Vf effect into Kc*Vcp term of gain TF
                double TonMinDuringMinOverlap = Convert.ToDouble(outputRailData.TonMin);
              

                // These values start as local copies of the external output capacitor parameters.
                // They are overwritten only when an internal output capacitor is merged in below.
                double Coc = outputRailData.Coc;
                double ESRc = outputRailData.ESRc;
                double ESLc = outputRailData.ESLc;
                double Numc = (outputRailData.Numc);

                //Update internal and external Cout values, then take argument.
                var CoutTuple = new Tuple<double, double, double, double>(Coc, ESRc, ESLc, Numc);
                // An internal capacitor is merged only when the IC reports one and all four of its
                // parameters are nonzero. Otherwise the external values pass through unchanged.
                if (outputRailData.icPara.HasInterOutputCap && outputRailData.intComponents.IntOutputC != 0 && outputRailData.intComponents.IntOutputESR != 0 &&
                    outputRailData.intComponents.IntOutputESL != 0 && outputRailData.intComponents.IntOutputCNum != 0)
                {
                    // The combiner takes the internal capacitor set first and the external set
                    // second, and returns equivalent C, ESR, ESL and count values in that order.
                    CoutTuple = CombineIntAndExtCoutAndReturnEquivParams
                        (outputRailData.intComponents.IntOutputC, outputRailData.intComponents.IntOutputESR, outputRailData.intComponents.IntOutputESL, outputRailData.intComponents.IntOutputCNum,
                        outputRailData.Coc,outputRailData.ESRc,outputRailData.ESLc, outputRailData.Numc);

                    // From here on, the locals hold the equivalent values, and both the buck and
                    // boost calls below use them in place of the raw external capacitor fields.
                    Coc = CoutTuple.Item1;
                    ESRc = CoutTuple.Item2;
                    ESLc = CoutTuple.Item3;
                    Numc = CoutTuple.Item4;
                }

                // Any topology string other than these three leaves both lists empty. Buck-Boost
                // also needs a Mode of exactly "Buck" or "Boost".
                switch (partTopology)
                {
                    case "Buck":
                        for (int i = 0; i < 100; i++)
                        {
                            double FREQ = Math.Pow(10, LogMINFREQ + i * PlotStep);
                            // The buck model gets the combined capacitor values and the full
                            // current-sense parameter set, including the output LC filter options.
                            // Note that it passes the raw RdsControlStage1 in both Rds control
                            // positions, not the per-device value computed above.
                            Complex calcGcv = Tfunc.Gcv(FREQ, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc, ESRc, ESLc, Numc,
                                outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.SwitchingFreq,
                                outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp,
                                outputRailData.icPara.SlopCompSlop, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType,
                                outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.NPh,
                                outputRailData.icPara.ControlType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC,
                                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                currentSensingReusesOutputCapSense, TonMinDuringMinOverlap, outputRailData.lossEstimateCtrl.RdsControlStage1, VforwardDuringMinTon, outputRailData.PartTopology,
                                outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType,
                                outputRailData.IlimRangeSelectedMaxValue, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, 
                                outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, 
                                outputRailData.FixedAth, outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, 
                                outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1,
                                outputRailData.icPara.CurrentSensingAmpCcs2, outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, 
                                outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, 
                                outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf,
                                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled,
                                outputRailData.OutputLCFilterSensingIsLocal,outputRailData.OutputLCFilterSensingIsRemote);

                            // The result goes into GainY4/PhaseY4/AxisX4, which also need at least
                            // 100 slots each.
                            GainY4[i] = Gain(calcGcv);
                            PhaseY4[i] = PhaseDeg(calcGcv);
                            AxisX4[i] = FREQ;
                            ithToVout_Gain.Add(new KeyValuePair<double, double>(FREQ, GainY4[i]));
                            ithToVout_Phase.Add(new KeyValuePair<double, double>(FREQ, PhaseY4[i]));
                        }
                        break;
                    case "Boost":
                        for (int i = 0; i < 100; i++)
                        {
                            double FREQ = Math.Pow(10, LogMINFREQ + i * PlotStep);
                            // The boost model uses the per-device RdsControlDuringMinTon and
                            // RdsSyncDuringMinTon. It adds the IC's absolute MaxVout and MinVin,
                            // the slope condition and the rail slope, and it receives none of the
                            // DCR-network or output LC filter arguments.
                            Complex calcGcvBoost = Tfunc.GcvBoost(FREQ, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc, ESRc, ESLc, Numc,
                                outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.SwitchingFreq,
                                outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp,
                                outputRailData.icPara.SlopCompSlop, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType,
                                outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.NPh,
                                outputRailData.icPara.ControlType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC,
                                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                currentSensingReusesOutputCapSense, TonMinDuringMinOverlap, RdsControlDuringMinTon, VforwardDuringMinTon,
                                outputRailData.PartTopology, outputRailData.OutputCur, RdsControlDuringMinTon, RdsSyncDuringMinTon,
                                outputRailData.icPara.IoutProgType,outputRailData.IlimRangeSelectedMaxValue, outputRailData.loopCompCtrl.icAbsMax.MaxVout,
                                outputRailData.loopCompCtrl.icAbsMax.MinVin, outputRailData.icPara.VsenseMaxVsDutySlopeCondition,
                                outputRailData.Slope, outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm,
                                outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1,
                                outputRailData.icPara.CurrentSensingAmpCcs2, outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2);

                            GainY4[i] = Gain(calcGcvBoost);
                            PhaseY4[i] = PhaseDeg(calcGcvBoost);
                            AxisX4[i] = FREQ;
                            ithToVout_Gain.Add(new KeyValuePair<double, double>(FREQ, GainY4[i]));
                            ithToVout_Phase.Add(new KeyValuePair<double, double>(FREQ, PhaseY4[i]));
                        }
                        break;
                    case "Buck-Boost":
                        // When Mode is "Buck", the Buck-Boost rail reuses the buck Gcv call with
                        // the same argument list as the standalone Buck case.
                        if (outputRailData.Mode == "Buck")
                        {
                            for (int i = 0; i < 100; i++)
                            {
                                double FREQ = Math.Pow(10, LogMINFREQ + i * PlotStep);
                                Complex calcGcv = Tfunc.Gcv(FREQ, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc, ESRc, ESLc, Numc,
                                    outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.SwitchingFreq,
                                    outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp,
                                    outputRailData.icPara.SlopCompSlop, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType,
                                    outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.NPh,
                                    outputRailData.icPara.ControlType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC,
                                    outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                    currentSensingReusesOutputCapSense,TonMinDuringMinOverlap, outputRailData.lossEstimateCtrl.RdsControlStage1, VforwardDuringMinTon,
                                    outputRailData.PartTopology, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                    outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, 
                                    outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.Mode, 
                                    outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, 
                                    outputRailData.FixedAth, outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, 
                                    outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1,
                                    outputRailData.icPara.CurrentSensingAmpCcs2, outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                                    outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, 
                                    outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, 
                                    outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf,
                                    outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled,
                                    outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

                                GainY4[i] = Gain(calcGcv);
                                PhaseY4[i] = PhaseDeg(calcGcv);
                                AxisX4[i] = FREQ;
                                ithToVout_Gain.Add(new KeyValuePair<double, double>(FREQ, GainY4[i]));
                                ithToVout_Phase.Add(new KeyValuePair<double, double>(FREQ, PhaseY4[i]));
                            }
                        }
                        else if (outputRailData.Mode == "Boost")
                        {
                            for (int i = 0; i < 100; i++)
                            {
                                double FREQ = Math.Pow(10, LogMINFREQ + i * PlotStep);
                                // The boost-mode branch of Buck-Boost mirrors the standalone Boost
                                // call exactly.
                                Complex calcGcvBoost = Tfunc.GcvBoost(FREQ, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc, ESRc, ESLc, Numc,
                                    outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.SwitchingFreq,
                                    outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp,
                                    outputRailData.icPara.SlopCompSlop, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType,
                                    outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.NPh,
                                    outputRailData.icPara.ControlType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC,
                                    outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                    currentSensingReusesOutputCapSense, TonMinDuringMinOverlap, RdsControlDuringMinTon, VforwardDuringMinTon,
                                    outputRailData.PartTopology, outputRailData.OutputCur, RdsControlDuringMinTon, RdsSyncDuringMinTon,
                                    outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.loopCompCtrl.icAbsMax.MaxVout,
                                    outputRailData.loopCompCtrl.icAbsMax.MinVin, outputRailData.icPara.VsenseMaxVsDutySlopeCondition,
                                    outputRailData.Slope, outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm,
                                    outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1,
                                    outputRailData.icPara.CurrentSensingAmpCcs2, outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                                    outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                    outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2);

                                GainY4[i] = Gain(calcGcvBoost);
                                PhaseY4[i] = PhaseDeg(calcGcvBoost);
                                AxisX4[i] = FREQ;
                                ithToVout_Gain.Add(new KeyValuePair<double, double>(FREQ, GainY4[i]));
                                ithToVout_Phase.Add(new KeyValuePair<double, double>(FREQ, PhaseY4[i]));
                            }
                        }
                        break;
                }


                // The ITH chart's axis limits combine the live, frozen and imported series, just
                // as the feedback chart's limits do.
                var gainReturns = GetAxisMinMaxInterval(ithToVout_Gain, ithToVout_GainFreeze, ithToVout_GainImported, emptySeries, emptySeries, 4);
                var phaseReturns = GetAxisMinMaxInterval(ithToVout_Phase, ithToVout_PhaseFreeze, ithToVout_PhaseImported, emptySeries, emptySeries, 4);
                GMin_ITH = gainReturns.Item1;
                GMax_ITH = gainReturns.Item2;
                GInterval_ITH = gainReturns.Item3;

                PMin_ITH = phaseReturns.Item1;
                PMax_ITH = phaseReturns.Item2;
                PInterval_ITH = phaseReturns.Item3;

                //Find zero crossover strip position.
                int ZeroPos = FindZero(GainY, 100); //find zero crossover

                //Update loop strip position in ITH to Vout chart.
                List<KeyValuePair<double, double>> fbStrip = new List<KeyValuePair<double, double>>();
                // The crossover strip again takes its position from GainY and AxisX. It lands at
                // the same frequency as the feedback chart's strip and spans this chart's own gain
                // range.
                fbStrip.Add(new KeyValuePair<double, double>(AxisX[ZeroPos], GMin_ITH));
                fbStrip.Add(new KeyValuePair<double, double>(AxisX[ZeroPos], GMax_ITH));
                IthToVout_Series_GainStrip.ItemsSource = fbStrip;

                List<KeyValuePair<double, double>> fbPhaseStrip = new List<KeyValuePair<double, double>>();
                fbPhaseStrip.Add(new KeyValuePair<double, double>(AxisX[ZeroPos], PMin_ITH));
                fbPhaseStrip.Add(new KeyValuePair<double, double>(AxisX[ZeroPos], PMax_ITH));
                IthToVout_Series_PhaseStrip.ItemsSource = fbPhaseStrip;

                // The title defaults to "ITH to Vout". Voltage-mode control has no ITH pin, so in
                // that case the title is replaced with "Comp to Vout".
                string str1 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " (" + Convert.ToString(outputRailData.OutputVol) + "V) ITH to Vout";
                if(outputRailData.icPara.ControlType == "VoltageMode") str1 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " (" + Convert.ToString(outputRailData.OutputVol) + "V) Comp to Vout";
                IthToVout_Chart_Gain.Title = str1;

                // As in the feedback method, the Copy fields share the same list instances as the
                // working lists.
                ithToVout_GainCopy = ithToVout_Gain;
                ithToVout_PhaseCopy = ithToVout_Phase;

                // Series are reloaded last, after the axis ranges, strips and title are in place.
                LoadAllITHSeries();

            }
        }


}
}
