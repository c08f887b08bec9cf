using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroNia
{
    public partial class CircuitPara
    {
        
        /// <summary>
        /// Fills the boost-mode result properties from the current rail's outputRailData and
        /// returns nothing. The only outputRailData fields assigned here are the input-capacitor
        /// ones, and only when more than one rail exists. outputRailDataList must not be null,
        /// because Count() is called on it. With an empty list neither input-RMS branch runs, so
        /// IinRMSAtVinMax keeps whatever value it held before the call. Rounding differs per
        /// result: most currents and voltages go to 2 places, sense voltages to 4, and capacitances
        /// to 12 so that very small values are not lost.
        /// </summary>
        public void UpdateCalculatedValuesForBoost(List<OutputRailData> outputRailDataList)
        {
            #region Update Calculated Values

            #region Calculate Boost-only Equations

            // The VsenseMaxProgType setting is converted to a string once here and passed in that
            // form to the mode-based ripple and inductor-suggestion calls below.
            string typeOfVsenseMaxProgDesired = Convert.ToString(outputRailData.icPara.VsenseMaxProgType);

            #region Rout emulation - 1 inductor phase

            // Start from the external output-ceramic values: capacitance, ESR, ESL and count. If
            // the block below does not replace them, every later use sees exactly these values.
            double CoutToCalc = outputRailData.Coc;
            double ESRoutToCalc = outputRailData.ESRc;
            double ESLoutToCalc = outputRailData.ESLc;
            double CoutNumToCalc = outputRailData.Numc;
            // The tuple is seeded with the same four external values. The loop-compensation calls
            // read Item1 to Item4 instead of the locals, so this seeding gives them the same
            // inputs whether or not the combination step runs.
            var routEquivalentComponentsValues = new Tuple<double, double, double, double>(CoutToCalc, ESRoutToCalc, ESLoutToCalc, CoutNumToCalc);

            // The values are combined only when the IC declares an internal output capacitor and
            // all four of its parameters are non-zero. A single zero, for example IntOutputESL =
            // 0, skips the merge and leaves the external-only values in place.
            if (outputRailData.icPara.HasInterOutputCap 
                && outputRailData.intComponents.IntOutputC != 0
                && outputRailData.intComponents.IntOutputESR != 0
                && outputRailData.intComponents.IntOutputESL != 0
                && outputRailData.intComponents.IntOutputCNum != 0)
            {
                // Internal parameters are passed first and external ones second. The returned
                // tuple keeps the order capacitance, ESR, ESL, count, and the unpacking below
                // relies on that order.
                routEquivalentComponentsValues = CombineIntAndExtCoutAndReturnEquivParams(
                    outputRailData.intComponents.IntOutputC, 
                    outputRailData.intComponents.IntOutputESR, 
                    outputRailData.intComponents.IntOutputESL, 
                    outputRailData.intComponents.IntOutputCNum,
                    outputRailData.Coc,
                    outputRailData.ESRc,
                    outputRailData.ESLc,
                    outputRailData.Numc
                    );

                // Copying the merged values back into the locals keeps two paths in step: the
                // ripple calculation reads the locals, and the compensation calls read the tuple.
                CoutToCalc        = routEquivalentComponentsValues.Item1;
                ESRoutToCalc      = routEquivalentComponentsValues.Item2;
                ESLoutToCalc      = routEquivalentComponentsValues.Item3;
                CoutNumToCalc     = routEquivalentComponentsValues.Item4;
            }

            #endregion

            // Duty is stored unrounded at nominal input. The display value below is computed from
            // the same arguments but is rounded.
            Duty = CalcDutyBoost(
                    outputRailData.NomVin, 
                    outputRailData.OutputVol, 
                    outputRailData.OutputCur, 
                    outputRailData.lossEstimateCtrl.RdsControlStage1, 
                    outputRailData.lossEstimateCtrl.RdsSyncStage1, 
                    outputRailData.SynchronousOrNonSynchronousConfigurationType,
                    outputRailData.Vforward, 
                    outputRailData.NPh, 
                    outputRailData.Lo, 
                    outputRailData.SwitchingFreq
                    );

            // Math.Round with 0 digits uses .NET's default to-even rule at midpoints. A computed
            // 62.5 therefore displays as 62, while 63.5 displays as 64.
            DutyCycleDisplay = Math.Round(CalcDutyCycleDisplayBoost(
                                                    outputRailData.NomVin, 
                                                    outputRailData.OutputVol, 
                                                    outputRailData.OutputCur, 
                                                    outputRailData.lossEstimateCtrl.RdsControlStage1, 
                                                    outputRailData.lossEstimateCtrl.RdsSyncStage1, 
                                                    outputRailData.SynchronousOrNonSynchronousConfigurationType,
                                                    outputRailData.Vforward, 
                                                    outputRailData.NPh,
                                                    outputRailData.Lo, 
                                                    outputRailData.SwitchingFreq
                                                    ),0);

            // This is the same display figure, evaluated at the minimum input voltage through the
            // mode-based function. It gives the worst-case duty shown next to the nominal one.
            DutyCycleAtVinMinDisplay = Math.Round(CalcDutyCycleDisplayBasedOnMode(
                                                                outputRailData.MinVin, 
                                                                outputRailData.OutputVol, 
                                                                outputRailData.OutputCur, 
                                                                outputRailData.lossEstimateCtrl.RdsControlStage1, 
                                                                outputRailData.lossEstimateCtrl.RdsSyncStage1, 
                                                                outputRailData.SynchronousOrNonSynchronousConfigurationType,
                                                                outputRailData.Vforward, 
                                                                outputRailData.NPh, 
                                                                outputRailData.Lo, 
                                                                outputRailData.SwitchingFreq
                                                                ),0);

            // Both thresholds take the class-level threshold constant and type together with
            // output voltage and switching frequency. Neither depends on anything computed earlier
            // in this method.
            VBB_Low = Math.Round((CalcVBB_Low(BuckBoostThresholdConstant, BuckBoostThresholdType, outputRailData.OutputVol, outputRailData.SwitchingFreq)), 2);
            VBB_High = Math.Round((CalcVBB_High(BuckBoostThresholdConstant, BuckBoostThresholdType, outputRailData.OutputVol, outputRailData.SwitchingFreq)), 2);
            // Each feedback-divider suggestion solves for one resistor from the other's actual
            // value. The top suggestion uses the actual bottom resistor, and the bottom suggestion
            // uses the actual top resistor plus the IC's set current for the Vout programming
            // type.
            RfbTopSuggest = (CalcRfbTopSuggestBoost(outputRailData.OutputVol, outputRailData.icPara.Vref, outputRailData.RfbBotActual, outputRailData.icPara.VoutProgType));
            // RfbTopInternal is a plain copy of the actual top resistor, not a calculation.
            RfbTopInternal = outputRailData.RfbTopActual;
            RfbBotSuggest = (CalcRfbBotSuggestBoost(outputRailData.OutputVol, outputRailData.icPara.Vref, outputRailData.RfbTopActual, outputRailData.icPara.VoutProgType, outputRailData.icPara.IsetForVoutProg));
            // This is the output voltage that the actual divider resistors produce, rounded to 2
            // places, so the user can compare it with OutputVol.
            OutputVoltageActual = Math.Round((CalcOutputVoltageActualBoost(outputRailData.RfbTopActual, outputRailData.icPara.Vref, outputRailData.RfbBotActual, outputRailData.icPara.VoutProgType)), 2);
            MaxPhaseBoost = Math.Round((CalcMaxPhaseBoostBoost(outputRailData.icPara.Vref, outputRailData.OutputVol)), 2);
            // Feedforward capacitor suggestions are rounded to 12 places so that values far below
            // 1 survive: 3.3e-10 stays 3.3e-10, whereas rounding to 2 places would give 0. The
            // bottom suggestion also takes the actual top capacitor, so it follows the user's
            // choice rather than the suggestion computed here.
            CfbTopSuggest = Math.Round((CalcCfbTopSuggestBoost(outputRailData.PhaseBoostDesired, outputRailData.RfbTopActual, outputRailData.FcDesired)), 12);
            CfbBotSuggest = Math.Round((CalcCfbBotSuggestBoost(outputRailData.icPara.Vref, outputRailData.OutputVol, outputRailData.PhaseBoostDesired, outputRailData.RfbTopActual, outputRailData.FcDesired, outputRailData.CfbTopActual)), 12);
            // PhaseCur is the per-phase current at nominal input. The on-time and off-time calls
            // further down read it, so it must be assigned before them.
            PhaseCur = Math.Round((CalcPhaseCurBoost(outputRailData.OutputCur, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.Lo, outputRailData.SwitchingFreq)), 2);
            // Like the other AtVinD results, this repeats the nominal calculation with VinD in
            // place of NomVin, here through the BasedOnMode variant of the function.
            PhaseCurAtVinD = Math.Round((CalcCalcPhaseCurBasedOnMode(outputRailData.OutputCur, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.Lo, outputRailData.SwitchingFreq)), 2);
            PhaseCurTotal = Math.Round((CalcTotalPhaseCurBoost(outputRailData.OutputCur, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.Lo, outputRailData.SwitchingFreq)), 2);
            // IoutPhaseCur depends only on output current and phase count. PhaseCur, by contrast,
            // also takes the input-side, switch and inductor parameters.
            IoutPhaseCur = Math.Round((CalcIoutPhaseCurBoost(outputRailData.OutputCur, outputRailData.NPh)), 2);
            // Ripple at nominal input is computed in absolute terms, rounded to 2 places, and as a
            // percentage, rounded to a whole number.
            CurRipple = Math.Round((CalcCurRippleBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 2);
            CurRipplePercent = Math.Round((CalcCurRipplePercentBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 0);
            // The mode-based ripple percentage also receives the class field IcAbsMaxIoutMax, the
            // Vsense programming type string and the internal-inductor flag. It is evaluated at
            // VinD here and at the maximum input voltage on the next line.
            CurRipplePercentAtVinD = Math.Round((CalcCurRipplePercentBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, IcAbsMaxIoutMax, typeOfVsenseMaxProgDesired, outputRailData.icPara.HasInterInductor)), 0);
            CurRipplePercentAtVinMax = Math.Round((CalcCurRipplePercentBasedOnMode(outputRailData.MaxVin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, IcAbsMaxIoutMax, typeOfVsenseMaxProgDesired, outputRailData.icPara.HasInterInductor)), 0);
            // Peak current is taken at nominal, minimum and VinD input so the three can be
            // compared directly. Valley current is computed only at nominal input.
            PeakCur = Math.Round((CalcPeakCurBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 2);
            PeakCurAtVinMin = Math.Round((CalcPeakCurBasedOnMode(outputRailData.MinVin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 2);
            PeakCurAtVinD = Math.Round((CalcPeakCurBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 2);
            ValleyCur = Math.Round((CalcValleyCurBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 2);
            // The inductor suggestion is evaluated at VinD with the desired ripple percentage and
            // also receives partType and PartTopology. Rounding to 8 places keeps a value such as
            // 2.2e-6 intact.
            LoSuggest = Math.Round((CalcLoSuggestBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.InductorRipplePercentDesired, outputRailData.NPh, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, partType, IcAbsMaxIoutMax, typeOfVsenseMaxProgDesired, outputRailData.PartTopology, outputRailData.VinD)), 8);
            // LoInternal is a copy of the IC's internal inductance, not a calculation.
            LoInternal = outputRailData.intComponents.IntLo;
            // Worst-case on time is taken at maximum input and worst-case off time at minimum
            // input. Both use PhaseCur from above and are rounded to 9 places, enough to keep
            // values near 1e-9.
            TonAtVinMax = Math.Round((CalcTonAtVinMaxBasedOnMode(outputRailData.MaxVin, outputRailData.OutputVol, outputRailData.SwitchingFreq, PhaseCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.NPh, outputRailData.Lo)), 9);
            ToffAtVinMin = Math.Round((CalcToffAtVinMinBasedOnMode(outputRailData.MinVin, outputRailData.OutputVol, outputRailData.SwitchingFreq, PhaseCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.NPh, outputRailData.Lo)), 9);

            // A single rail uses the per-rail RMS formula. With more than one rail, the multi-rail
            // formula takes the whole list. An empty list takes neither branch.
            if (outputRailDataList.Count() == 1)
            {
                IinRMS = CalcIinRMS(outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh);
                IinRMSAtVinMax = Math.Round((CalcIinRMS(outputRailData.MaxVin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh)), 2);
            }
            else if (outputRailDataList.Count() > 1)
            {
                // When several rails share one input, this rail's input-capacitor fields are
                // overwritten with the first rail's values. The capacitor split and losses
                // computed below then use that shared set.
                IinRMS = CalcIinRMS2(outputRailDataList, outputRailData.VinToCalc);
                outputRailData.Cin = outputRailDataList[0].Cin;
                outputRailData.CinESR = outputRailDataList[0].CinESR;
                outputRailData.NCin = outputRailDataList[0].NCin;
                outputRailData.CinCeramic = outputRailDataList[0].CinCeramic;
                outputRailData.CinCeramicESR = outputRailDataList[0].CinCeramicESR;
                outputRailData.NCinCeramic = outputRailDataList[0].NCinCeramic;
                IinRMSAtVinMax = Math.Round((CalcIinRMS2(outputRailDataList, outputRailData.MaxVin)), 2);
            }

            // IinRMS is set from the boost formula at nominal input and rounded to 2 places. This
            // is the value the bulk and ceramic split below consumes.
            IinRMS = Math.Round((CalcIinRMSBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 2);
            // The input RMS current is split between bulk and ceramic capacitors using their
            // capacitance, ESR and count. Each share then gives a loss, and the two losses combine
            // into the total. Each step takes the previous step's rounded result, so these lines
            // must stay in this order.
            IinRMSBulk = Math.Round((CalcIinRMSBulkBoost(IinRMS, outputRailData.Cin, outputRailData.CinESR, outputRailData.NCin, outputRailData.CinCeramic, outputRailData.CinCeramicESR, outputRailData.NCinCeramic, outputRailData.SwitchingFreq, outputRailData.NPh)), 2);
            IinRMSCeramic = Math.Round((CalcIinRMSCeramicBoost(IinRMS, outputRailData.Cin, outputRailData.CinESR, outputRailData.NCin, outputRailData.CinCeramic, outputRailData.CinCeramicESR, outputRailData.NCinCeramic, outputRailData.SwitchingFreq, outputRailData.NPh)), 2);
            CinbLoss = Math.Round((CalcCinbLossBoost(IinRMSBulk, outputRailData.CinESR, outputRailData.NCin, outputRailData.CinCeramicESR, outputRailData.NCinCeramic)), 2);
            CincLoss = Math.Round((CalcCincLossBoost(IinRMSCeramic, outputRailData.CinESR, outputRailData.NCin, outputRailData.CinCeramicESR, outputRailData.NCinCeramic)), 2);
            CinTotalLoss = Math.Round((CalcCinTotalLossBoost(CinbLoss, CincLoss)), 2);
            // Output ripple uses the ceramic locals, which may be the merged internal-and-external
            // set, and the bulk values Cob, ESLb, ESRb and Numb as entered. Rounding to 5 places
            // keeps small ripple values: 0.012346 becomes 0.01235.
            VoutRipplePkPk = Math.Round((CalcVoutRipplePkPkBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, CoutNumToCalc, CoutToCalc, ESLoutToCalc, ESRoutToCalc, outputRailData.Numb, outputRailData.Cob, outputRailData.ESLb, outputRailData.ESRb, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.OutputCur, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 5);
            VoutRipplePkPkAtVinD = Math.Round((CalcVoutRipplePkPkBoost(outputRailData.VinD, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, CoutNumToCalc, CoutToCalc, ESLoutToCalc, ESRoutToCalc, outputRailData.Numb, outputRailData.Cob, outputRailData.ESLb, outputRailData.ESRb, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.OutputCur, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 5);
            // Both percentages are computed from the already rounded peak-to-peak values and are
            // not rounded themselves. The VinD percentage also receives VinD.
            VoutRipplePercent = CalcVoutRipplePercentBoost(VoutRipplePkPk, outputRailData.OutputVol);
            VoutRipplePercentAtVinD = CalcVoutRipplePercentBasedOnMode(VoutRipplePkPkAtVinD, outputRailData.OutputVol, outputRailData.VinD);

            // Output RMS current comes from designCurvesFunc, which receives the whole rail list
            // and is evaluated at nominal input.
            IoutRMS = designCurvesFunc.CalcIoutRMSBoost2(outputRailData.NomVin, outputRailDataList, outputRailData.OutputCur);
            // The bulk and ceramic shares are kept unrounded in locals. The rounded copy is stored
            // for display, while the loss calls use the full value: with a share of 1.2345,
            // IoutRMSBulk shows 1.23 but the loss is computed from 1.2345. This split takes the
            // external ceramic set Coc, ESRc and Numc as entered.
            double IoutRMSBulkCalc = (CalcIoutRMSBulk(IoutRMS, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.NPh, outputRailData.SwitchingFreq));
            IoutRMSBulk = Math.Round(IoutRMSBulkCalc, 2);
            double IoutRMSCeramicCalc = (CalcIoutRMSCeramic(IoutRMS, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.NPh, outputRailData.SwitchingFreq));
            IoutRMSCeramic = Math.Round(IoutRMSCeramicCalc, 2);
            // The individual bulk and ceramic losses are stored unrounded; only their total is
            // rounded to 2 places.
            CoutbLoss = CalcCoutbLoss(IoutRMSBulkCalc, outputRailData.ESRb, outputRailData.Numb, outputRailData.ESRc, outputRailData.Numc);
            CoutcLoss = CalcCoutcLoss(IoutRMSCeramicCalc, outputRailData.ESRb, outputRailData.Numb, outputRailData.ESRc, outputRailData.Numc);
            CoutTotalLoss = Math.Round((CalcCoutTotalLoss(CoutbLoss, CoutcLoss)), 2);

            // The same RMS split and loss chain is repeated at VinD, again keeping unrounded
            // locals for the loss calls.
            IoutRMSAtVinD = designCurvesFunc.CalcIoutRMSBoost2(outputRailData.VinD, outputRailDataList, outputRailData.OutputCur);
            double IoutRMSBulkCalcAtVinD = (CalcIoutRMSBulk(IoutRMSAtVinD, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.NPh, outputRailData.SwitchingFreq));
            IoutRMSBulkAtVinD = Math.Round(IoutRMSBulkCalcAtVinD, 2);
            double IoutRMSCeramicCalcAtVinD = (CalcIoutRMSCeramic(IoutRMSAtVinD, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.NPh, outputRailData.SwitchingFreq));
            IoutRMSCeramicAtVinD = Math.Round(IoutRMSCeramicCalcAtVinD, 2);
            CoutbLossAtVinD = CalcCoutbLoss(IoutRMSBulkCalcAtVinD, outputRailData.ESRb, outputRailData.Numb, outputRailData.ESRc, outputRailData.Numc);
            CoutcLossAtVinD = CalcCoutcLoss(IoutRMSCeramicCalcAtVinD, outputRailData.ESRb, outputRailData.Numb, outputRailData.ESRc, outputRailData.Numc);
            CoutTotalLossAtVinD = Math.Round((CalcCoutTotalLoss(CoutbLossAtVinD, CoutcLossAtVinD)), 2);

            // Current-limit and range settings are converted and rounded to 4 places. They depend
            // only on the user's Ilim and VRNG choices.
            ILIMInternal = Math.Round(CalcILIMInternalBoost(outputRailData.Ilim), 4);
            VRNGActual = Math.Round(CalcVRNGActualBoost(outputRailData.VRNG), 4);
            VsenseMaxProgByVRNG = Math.Round(CalcVsenseMaxProgByVRNGBoost(outputRailData.VRNG), 4);
            // The desired current limit comes from output current and the margin. The peak and
            // valley inductor currents at that limit then pass OutputCur in two argument
            // positions.
            OutputCurrentLimitDesired = Math.Round((CalcOutputCurrentLimitDesiredBoost(outputRailData.OutputCur, outputRailData.MarginIoLimit)), 2);
            InductorPeakAtDesiredCurrentLimit = Math.Round((CalcInductorPeakAtDesiredCurrentLimitBoost(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 2);
            InductorValleyAtDesiredCurrentLimit = Math.Round((CalcInductorValleyAtDesiredCurrentLimitBoost(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 2);
            // SuggestRPROG is stored without rounding. It takes the current-sensing configuration
            // type, phase count, output current, margin and the IC's Vsense maximum.
            SuggestRPROG = CalcSuggestRPROG(outputRailData.CurrentSensingConfigurationType, outputRailData.NPh, outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.icPara.VsenseMaxLimit);
            // SuggestRsense is rounded to 6 places and must be set before the DC-path sense
            // suggestions below, which read it. Its VinD twin uses the same arguments with VinD in
            // place of NomVin.
            SuggestRsense = Math.Round(CalcSuggestRsenseBasedOnMode(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.Ilim, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.PartTopology, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing), 6);
            SuggestRsenseAtVinD = Math.Round(CalcSuggestRsenseBasedOnMode(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.Ilim, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.PartTopology, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing), 6);
            // The peak inductor current and output current limit for the chosen Rsense are
            // computed at nominal input and at VinD. They take Ilim, the actual Rsense, RPROG, the
            // sensing configuration, the Kc gain and the sense filter values SenseRs and SenseC.
            InductorPeakAtActualRsenseCurrentLimit = Math.Round((CalcInductorPeakAtActualRsenseCurrentLimitBoost(outputRailData.Ilim, outputRailData.Rsense, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.PartTopology, outputRailData.RPROG, outputRailData.icPara.VsenseMaxLimit, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.InductorCurrentLimit, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRs, outputRailData.SenseC)), 2);
            InductorPeakAtActualRsenseCurrentLimitAtVinD = Math.Round((CalcInductorPeakAtActualRsenseCurrentLimitBasedOnMode(outputRailData.Ilim, outputRailData.Rsense, outputRailData.VinD, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.PartTopology, outputRailData.RPROG, outputRailData.icPara.VsenseMaxLimit, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.InductorCurrentLimit, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.CurrentSenseDCPathGainKc)), 2);
            // The valley figure takes fewer inputs than the peak one: no topology, RPROG, Vsense
            // limit or sense filter values.
            InductorValleyAtActualRsenseCurrentLimit = Math.Round((CalcInductorValleyAtActualRsenseCurrentLimitBoost(outputRailData.Ilim, outputRailData.Rsense, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 2);
            OutputCurrentLimitActualRsense = Math.Round((CalcOutputCurrentLimitActualRsenseBoost(outputRailData.Ilim, outputRailData.Rsense, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.PartTopology, outputRailData.RPROG, outputRailData.icPara.VsenseMaxLimit, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.InductorCurrentLimit, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRs, outputRailData.SenseC)), 2);
            OutputCurrentLimitActualRsenseAtVinD = Math.Round((CalcOutputCurrentLimitActualRsenseBasedOnMode(outputRailData.Ilim, outputRailData.Rsense, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.PartTopology, outputRailData.RPROG, outputRailData.icPara.VsenseMaxLimit, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.InductorCurrentLimit, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.CurrentSenseDCPathGainKc)), 2);
            // Maximum sense-resistor loss is evaluated at nominal, VinD and maximum input, and
            // each result is rounded to 5 places.
            PLossMaxOnRsense = Math.Round((CalcPLossMaxOnRsenseBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.Rsense, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.PartTopology)), 5);
            PLossMaxOnRsenseAtVinD = Math.Round((CalcPLossMaxOnRsenseBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.Rsense, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.PartTopology)), 5);
            PLossMaxOnRsenseAtVinMax = Math.Round((CalcPLossMaxOnRsenseBasedOnMode(outputRailData.MaxVin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.Rsense, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.PartTopology)), 5);
            // Peak, valley and ripple sense voltages across Rsense are rounded to 4 places. The
            // VinD variants take the class fields CanDoUltraLowDCRSensing and
            // CanDoUltraLowRsenseSensing, while the nominal valley call takes the icPara flags of
            // the same names.
            VsensePkRsense = Math.Round((CalcVsensePkRsenseBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.NPh, outputRailData.Rsense, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward)), 4);
            VsenseVlyRsense = Math.Round((CalcVsenseVlyRsenseBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.NPh, outputRailData.Rsense, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRs, outputRailData.SenseC)), 4);
            VsenseRipplePkPkRsense = Math.Round((CalcVsenseRipplePkPkRsenseBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.Rsense, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.SenseRs, outputRailData.SenseC)), 4);
            VsenseRipplePkPkRsenseAtVinD = Math.Round((CalcVsenseRipplePkPkRsenseBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.Rsense, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.CurrentSensingConfigurationType, outputRailData.SenseRs, outputRailData.SenseC)), 4);
            VsensePkRsenseAtVinD = Math.Round((CalcVsensePkRsenseBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.NPh, outputRailData.Rsense, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.CurrentSensingConfigurationType, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.CurrentSenseDCPathGainKc)), 4);
            // The diode loss uses the forward voltage Vforward, the synchronous configuration type
            // and the per-phase operating point at nominal input, rounded to 5 places.
            PLossmaxOnNonSynchronousDiode = Math.Round((CalcPLossmaxOnNonSynchronousDiodeBoost(outputRailData.OutputCur, outputRailData.NPh, outputRailData.Vforward, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.Lo, outputRailData.SwitchingFreq)), 5);
            // DCRInternal is a copy of the IC's internal DCR value.
            DCRInternal = outputRailData.intComponents.IntDCR;
            // SuggestRsDC depends on SuggestRsense from above, and SuggestRs takes both
            // SuggestRsDC and SuggestRsense. These three assignments must therefore keep this
            // order.
            SuggestRsDC = CalcSenseRsDCSuggestBoost(outputRailData.Lo, SuggestRsense, outputRailData.SenseC);
            SuggestRsDC2 = CalcSenseRsDC2SuggestBoost(outputRailData.DCR, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SuggestRsense, outputRailData.SenseRsDC, outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Ilim, outputRailData.Lo, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.icPara.ControlType);
            SuggestRs = CalcSenseRsSuggestBasedOnMode(outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Ilim, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.icPara.HasNoKcGainForStdDCRSensing, SuggestRsDC, outputRailData.Rsense, SuggestRsense);
            // Sense-Rs loss is evaluated only at VinD, from output voltage and the actual SenseRs.
            PLossMaxOnRs = Math.Round((CalcPLossMaxOnRsBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.SenseRs)), 5);
            // DCR-sensing ripple at nominal input and at VinD uses the filter values SenseRs,
            // SenseC and SenseRp.
            VsenseRipplePkPkDCR = Math.Round((CalcVsenseRipplePkPkDCRBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.SenseRp, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.Lo)), 4);
            VsenseRipplePkPkDCRAtVinD = Math.Round((CalcVsenseRipplePkPkDCRBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.SenseRp, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.Lo)), 4);
            // SuggestRp reads OutputCurrentLimitDesired assigned earlier in this method, so it
            // must stay after that assignment.
            SuggestRp = CalcSenseRpSuggestBasedOnMode(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseC, OutputCurrentLimitDesired, outputRailData.NPh, outputRailData.DCR, outputRailData.Ilim, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.Lo, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.icPara.HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.Rsense);
            // The actual DCR-sensing current limit and the matching peak inductor current are
            // computed at nominal input and at VinD. The VinD variants also take
            // HasNoKcGainForStdDCRSensing.
            OutputCurrentLimitActualDCR = Math.Round((CalcOutputCurrentLimitActualDCRBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.SenseC, outputRailData.NPh, outputRailData.DCR, outputRailData.Ilim, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.Lo, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.SenseRsDC2)), 2);
            OutputCurrentLimitActualDCRAtVinD = Math.Round((CalcOutputCurrentLimitActualDCRBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.SenseC, outputRailData.NPh, outputRailData.DCR, outputRailData.Ilim, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.Lo, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.icPara.HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2)), 2);
            InductorPeakAtActualDCRSensingCurrentLimit = Math.Round((CalcInductorPeakAtActualDCRSensingCurrentLimitBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.SenseC, outputRailData.NPh, outputRailData.DCR, outputRailData.Ilim, outputRailData.Lo, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.SenseRsDC2)), 2);
            InductorPeakAtActualDCRSensingCurrentLimitAtVinD = Math.Round((CalcInductorPeakAtActualDCRSensingCurrentLimitBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.SenseC, outputRailData.NPh, outputRailData.DCR, outputRailData.Ilim, outputRailData.Lo, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.SenseRsDC2)), 2);
            // Peak and valley sense voltages for DCR sensing take both DC-path resistors,
            // SenseRsDC and SenseRsDC2, together with the Kc gain, and are rounded to 4 places.
            VsensePkDCRSense = Math.Round((CalcVsensePkDCRSenseBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.NPh, outputRailData.DCR, outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.SenseRp, outputRailData.CurrentSensingConfigurationType, outputRailData.Lo, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.SenseRsDC, outputRailData.SenseRsDC2, outputRailData.icPara.CurrentSenseDCPathGainKc)), 4);
            VsenseVlyDCRSense = Math.Round((CalcVsenseVlyDCRSenseBoost(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.NPh, outputRailData.DCR, outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.SenseRp, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.Lo, outputRailData.CurrentSensingConfigurationType, outputRailData.SenseRsDC, outputRailData.SenseRsDC2, outputRailData.icPara.CurrentSenseDCPathGainKc)), 4);
            // SuggestCdcr2 takes no arguments, so it does not depend on this rail's data.
            SuggestCdcr2 = CalcSenseCdcr2SuggestBoost();

            // hasSyncODC is false only when the configuration type equals 1. Any other value
            // counts as synchronous for the compensation calls below.
            bool hasSyncODC = true;
            if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 1)
            {
                hasSyncODC = false;
            }

            // The per-device control on-resistance divides the stage-1 total by the number of
            // control devices. It is set to 0 whenever the stage has no sync devices.
            double SynchODCRdsonEach = outputRailData.lossEstimateCtrl.RdsControlStage1 / outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1;
            if (outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1 == 0)
            {
                SynchODCRdsonEach = 0;
            }
            // The per-device sync on-resistance divides the stage-1 sync total by the sync device
            // count. The guard replaces the quotient with 0 when that count is 0.
            double SynchODCRdsonRdsEach = outputRailData.lossEstimateCtrl.RdsSyncStage1 / outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1;
            if (outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1 == 0)
            {
                SynchODCRdsonRdsEach = 0;
            }
            double Vf = outputRailData.Vforward;
            double Ton = Convert.ToDouble(outputRailData.TonMin);


            // SuggestCth takes the ceramic values through the tuple items, which hold the merged
            // set when the merge ran, and the bulk set as entered. It also takes the sense
            // network, amplifier parameters and the locals prepared above, including both
            // per-device on-resistances. Rounding to 12 places keeps small capacitances.
            SuggestCth = Math.Round((CalcSuggestCthBoost(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.PhaseMarginDesired, outputRailData.icPara.Roth, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.NomVin, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, routEquivalentComponentsValues.Item1, routEquivalentComponentsValues.Item2, routEquivalentComponentsValues.Item3, routEquivalentComponentsValues.Item4, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop, outputRailData.icPara.Gm, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc,
                                                                            outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, hasSyncODC, Ton, SynchODCRdsonEach, Vf, outputRailData.PartTopology, outputRailData.IoToCalc, SynchODCRdsonRdsEach, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.loopCompCtrl.icAbsMax.MaxVout, outputRailData.loopCompCtrl.icAbsMax.MinVin, outputRailData.icPara.VsenseMaxVsDutySlopeCondition, outputRailData.Slope, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave, outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2, outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.SenseRsDC2)), 12);
            // SuggestRth uses the actual Cth from outputRailData rather than SuggestCth, and it is
            // stored without rounding.
            SuggestRth = CalcSuggestRthBoost(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.PhaseMarginDesired, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, routEquivalentComponentsValues.Item1, routEquivalentComponentsValues.Item2, routEquivalentComponentsValues.Item3, routEquivalentComponentsValues.Item4, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop, outputRailData.Cth, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.NPh, outputRailData.icPara.ControlType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, hasSyncODC, Ton, SynchODCRdsonEach, Vf, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.icPara.Gm, outputRailData.NIc, outputRailData.loopCompCtrl.icAbsMax.MaxVout, outputRailData.loopCompCtrl.icAbsMax.MinVin, outputRailData.icPara.VsenseMaxVsDutySlopeCondition, outputRailData.Slope, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave, outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2, outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.SenseRsDC2);
            // SuggestCthp takes the stage-1 control and sync on-resistance totals directly, plus
            // the same loop, sense and amplifier parameters as the other compensation calls, and
            // is rounded to 12 places.
            SuggestCthp = Math.Round((CalcSuggestCthpBoost(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.RfbTopActual, outputRailData.RfbBotActual,
                                                            outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, routEquivalentComponentsValues.Item1, routEquivalentComponentsValues.Item2, routEquivalentComponentsValues.Item3, routEquivalentComponentsValues.Item4, outputRailData.icPara.Gm, outputRailData.NPh,
                                                            outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.PhaseMarginDesired, outputRailData.Lo, outputRailData.DCR,
                                                            outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, hasSyncODC, Ton, Vf, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.loopCompCtrl.icAbsMax.MaxVout, outputRailData.loopCompCtrl.icAbsMax.MinVin, outputRailData.icPara.VsenseMaxVsDutySlopeCondition, outputRailData.Slope, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                                            outputRailData.icPara.CurrentSensingAmpRx, outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1, outputRailData.icPara.CurrentSensingAmpRcs2, outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2, outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3, outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.SenseRsDC2)), 12);
            // SuggestCcomp is derived from the IC's internal Rth and Cthp, the switching
            // frequency, the compensation configuration and whether internal compensation exists
            // and can be disabled.
            SuggestCcomp = Math.Round((CalcSuggestCcompBoost(outputRailData.intComponents.IntRth, outputRailData.intComponents.IntCthp, outputRailData.SwitchingFreq, outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, outputRailData.icPara.CanDisableInterComp)), 12);

            // For frequency programming, the voltage suggestion depends only on the desired
            // frequency. Each of the two resistor suggestions takes the current values of both
            // Rfreq and Rfreq2. The programmed frequency is computed back from the actual Vfreq
            // and Rfreq and rounded to a whole number.
            SuggestVfreq = Math.Round((CalcSuggestVfreqBoost(outputRailData.SwitchingFreqDesired)), 2);
            SuggestRfreq = Math.Round((CalcSuggestRfreqBoost(outputRailData.SwitchingFreqDesired, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Vvon, outputRailData.Vb, outputRailData.Rfreq2, outputRailData.Rfreq)), 2);
            SuggestRfreq2 = Math.Round((CalcSuggestRfreq2Boost(outputRailData.SwitchingFreqDesired, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Vvon, outputRailData.Vb, outputRailData.Rfreq2, outputRailData.Rfreq)), 2);
            SwitchingFrequencyProgrammed = Math.Round((CalcSwitchingFrequencyProgrammedBoost(outputRailData.Vfreq, outputRailData.Rfreq, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Vvon, outputRailData.Vb, outputRailData.Rfreq2)), 0);

            // Channel 1 and channel 2 MOSFET names and counts are both copied from the same
            // lossEstimateCtrl, so after this method the two channels show identical values.
            ControlMosfetPartNameCH1Stage1 = outputRailData.lossEstimateCtrl.ControlMosfetPartNameStage1;
            ControlMosfetPartNameCH1Stage2 = outputRailData.lossEstimateCtrl.ControlMosfetPartNameStage2;
            SyncMosfetPartNameCH1Stage1 = outputRailData.lossEstimateCtrl.SyncMosfetPartNameStage1;
            SyncMosfetPartNameCH1Stage2 = outputRailData.lossEstimateCtrl.SyncMosfetPartNameStage2;
            ControlMosfetPartNameCH2Stage1 = outputRailData.lossEstimateCtrl.ControlMosfetPartNameStage1;
            ControlMosfetPartNameCH2Stage2 = outputRailData.lossEstimateCtrl.ControlMosfetPartNameStage2;
            SyncMosfetPartNameCH2Stage1 = outputRailData.lossEstimateCtrl.SyncMosfetPartNameStage1;
            SyncMosfetPartNameCH2Stage2 = outputRailData.lossEstimateCtrl.SyncMosfetPartNameStage2;
            NumOfControlMosfetsCH1Stage1 = outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1;
            NumOfControlMosfetsCH1Stage2 = outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage2;
            NumOfSyncMosfetsCH1Stage1 = outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1;
            NumOfSyncMosfetsCH1Stage2 = outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage2;
            NumOfControlMosfetsCH2Stage1 = outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1;
            NumOfControlMosfetsCH2Stage2 = outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage2;
            NumOfSyncMosfetsCH2Stage1 = outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1;
            NumOfSyncMosfetsCH2Stage2 = outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage2;

            // The voltage and power across the output sense resistor come from output current,
            // phase count and RoutSense.
            VRoutSense = CalcVRoutSense(outputRailData.OutputCur, outputRailData.NPh, outputRailData.RoutSense);
            PRoutSense = CalcPRoutSense(outputRailData.OutputCur, outputRailData.NPh, outputRailData.RoutSense);

            // The right-half-plane zero frequency is evaluated at VinToCalc and IoToCalc, the same
            // operating point the compensation calls use, and is rounded to a whole number.
            RHPZeroFreq = Math.Round((CalcRHPZeroFreq(outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.NPh, outputRailData.Lo, outputRailData.SwitchingFreq)), 0);

            #endregion

            #endregion
        }
    }
}
