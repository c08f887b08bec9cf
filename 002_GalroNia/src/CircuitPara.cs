/*
 * Computes the derived design figures for one buck output rail and stores each result in a member
 * of this control; nothing is returned. The rail being computed is read from the outputRailData
 * member. The list argument only decides how input RMS current is found, and it supplies the rails
 * for the multi-rail sums. The steps run in a fixed order: output capacitance, duty and divider,
 * currents and ripple, current-limit sensing, loop compensation, frequency programming, FET
 * counts, input and output voltage thresholds, and remote-sense figures. Many later steps read
 * results stored by earlier ones, so moving a step can make it read a stale value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace GalroNia
{
    public partial class CircuitPara : Control
    {
        /// <summary>
        /// Recomputes every derived value for the rail held in outputRailData, not for a rail taken
        /// from the list, so the caller has to set outputRailData to the rail wanted before
        /// calling. Two kinds of result come out. Suggestions start from desired targets and from
        /// the component values the rail holds for the other parts. Actual figures evaluate the
        /// components as they are placed. Many figures are worked out twice: once at nominal input
        /// voltage and once at VinD, MinVin or MaxVin. The BasedOnMode helpers also take the FET
        /// resistances, the synchronous type and the forward voltage.
        /// </summary>
        public void UpdateCalculatedValuesForBuck(List<OutputRailData> outputRailDataList)

        {
            #region assign configuration parameters if needed (I believe might be important for loading an already designed circuit)

            // The synchronous flag defaults to true and is cleared only when the configuration
            // type equals 1. A type of 0, 2 or any other number leaves it true. The flag is passed
            // into each compensation call in the Feedback and Compensation region, so it has to be
            // settled before those calls.
            bool IsSynchronous = true;
            if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 1)
                IsSynchronous = false;

            #endregion

           

            #region Internal Component values

            // Going by the code, this local holds a quotient, not a count: the stage-1
            // RdsControlStage1 value divided by NumOfControlMosfetsStage1. For example, 0.01 with
            // two devices gives 0.005. It is read only by the compensation calls in the Feedback
            // and Compensation region, always right after TON_MIN_Number in their argument lists.
            double NumControlFETs_Buck = outputRailData.lossEstimateCtrl.RdsControlStage1 /
                                         outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1;
            // The forward voltage is copied into a local that only the compensation calls use. The
            // current, ripple and loss calls read outputRailData.Vforward directly. Both hold the
            // same value during this update, because nothing in this method writes Vforward.
            double Schottkydiodevoltage = outputRailData.Vforward;
            double TON_MIN_Number = Convert.ToDouble(outputRailData.TonMin);

            // The IC's Vsense programming type is converted to a string once here. It is then
            // passed, in that string form, to the ripple-percent calls and to the inductor
            // suggestion.
            string maxVsenseProgType = Convert.ToString(outputRailData.icPara.VsenseMaxProgType);

            // Override input values in case there is internal 
            double COUT_DESIGN = outputRailData.Coc;
            // Together with COUT_DESIGN above and the count below, these locals start as the
            // rail's Coc, ESRc, ESLc and Numc values. The output ripple, remote ripple, pole/zero
            // and compensation calls read the locals instead of those fields. That way, an
            // internal capacitor merged in below reaches all of those calls at once.
            double w_COUT_DESIGN_ESR = outputRailData.ESRc;
            double w_COUT_DESIGN_ESL = outputRailData.ESLc;
            double COUT_DESIGN_Number = outputRailData.Numc;

            // The tuple is first filled with the same four values as the locals, in the order
            // capacitance, ESR, ESL, count. It is only read back inside the branch that merges the
            // internal capacitor. When that branch is skipped, the locals keep the external values
            // unchanged.
            Tuple<double, double, double, double> COUT_Result = new Tuple<double, double, double, double>(COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number);
            // Internal output capacitance is merged in only when the IC reports an internal output
            // capacitor and all four internal values are non-zero. If any one of them is 0, for
            // instance an internal ESL left at 0, the merge is skipped and the external values are
            // used on their own.
            if (outputRailData.icPara.HasInterOutputCap &&
                (outputRailData.intComponents.IntOutputC != 0 && outputRailData.intComponents.IntOutputESR != 0 &&
                 outputRailData.intComponents.IntOutputESL != 0 && outputRailData.intComponents.IntOutputCNum != 0))
            {

                // The combining helper receives the internal set first and the rail's external set
                // second. It returns the equivalent capacitance, ESR, ESL and count as Item1 to
                // Item4. The four assignments after the call unpack them into the locals in that
                // same order.
                COUT_Result = CombineIntAndExtCoutAndReturnEquivParams(outputRailData.intComponents.IntOutputC,
                    outputRailData.intComponents.IntOutputESR, outputRailData.intComponents.IntOutputESL, outputRailData.intComponents.IntOutputCNum,
                    outputRailData.Coc, outputRailData.ESRc, outputRailData.ESLc,
                    outputRailData.Numc);
                COUT_DESIGN = COUT_Result.Item1;
                w_COUT_DESIGN_ESR = COUT_Result.Item2;
                w_COUT_DESIGN_ESL = COUT_Result.Item3;
                COUT_DESIGN_Number = COUT_Result.Item4;
            }

            #endregion


            #region duty, turn on time, turn off time, output voltage, programming resistors


            // Duty and its display form use the nominal input voltage only. The VinMin display
            // form goes through the mode-aware helper. That helper also receives load current,
            // both stage-1 FET resistances, the synchronous type, forward voltage, phase count,
            // inductor and switching frequency.
            Duty = CalcDuty(outputRailData.NomVin, outputRailData.OutputVol);
            DutyCycleDisplay = CalcDutyCycleDisplay(outputRailData.NomVin, outputRailData.OutputVol);
            // Math.Round with no mode argument rounds midpoints to the even neighbour, so a raw
            // 42.5 shows as 42 and 43.5 shows as 44. Every zero-digit rounding in this method
            // behaves the same way, including the ripple percents below.
            DutyCycleAtVinMinDisplay = Math.Round(CalcDutyCycleDisplayBasedOnMode(outputRailData.MinVin,
                outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                outputRailData.Vforward, outputRailData.NPh, outputRailData.Lo, outputRailData.SwitchingFreq), 0);
            // Both buck-boost thresholds use the class members BuckBoostThresholdConstant and
            // BuckBoostThresholdType, together with the rail's output voltage and switching
            // frequency. The only difference between the two calls is the helper called. Each
            // result is kept to two decimals, so a raw 4.9876 is stored as 4.99.
            VBB_Low = Math.Round(CalcVBB_Low(BuckBoostThresholdConstant, BuckBoostThresholdType, outputRailData.OutputVol,
                outputRailData.SwitchingFreq), 2);
            VBB_High = Math.Round(CalcVBB_High(BuckBoostThresholdConstant, BuckBoostThresholdType, outputRailData.OutputVol,
                outputRailData.SwitchingFreq), 2);

            // The top-resistor suggestion is computed against the bottom resistor the rail
            // currently holds. The bottom suggestion below is computed against the current top
            // resistor. Changing either placed resistor therefore changes the suggestion for the
            // other one on the next update. Both calls also take the IC's Vref, Vout programming
            // type and remote-sense amplifier resistance.
            RfbTopSuggest = CalcRfbTopSuggest(outputRailData.OutputVol, outputRailData.icPara.Vref,
                outputRailData.RfbBotActual, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR);

            // The rail's current top feedback resistor is copied into RfbTopInternal as it stands;
            // no calculation is applied.
            RfbTopInternal = outputRailData.RfbTopActual;

            // Besides the top resistor, the bottom suggestion receives the rail's current bottom
            // resistor and the IC's current setting for Vout programming. So the existing bottom
            // value is an input to its own suggestion.
            RfbBotSuggest = CalcRfbBotSuggest(outputRailData.OutputVol, outputRailData.icPara.Vref,
                outputRailData.RfbTopActual, outputRailData.icPara.VoutProgType, outputRailData.icPara.IsetForVoutProg,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.RfbBotActual);
            // The actual output voltage is evaluated from both placed resistors and Vref, not from
            // the requested OutputVol. It therefore shows what the divider as built would produce.
            OutputVoltageActual = CalcOutputVoltageActual(outputRailData.RfbTopActual, outputRailData.icPara.Vref,
                outputRailData.RfbBotActual, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR);

            // The reference for Vout programming depends on the output voltage, the rail's divider
            // selection and the IC's programming type. MaxPhaseBoost needs only Vref and the
            // output voltage.
            VrefForProgrammingVout = CalcVrefForProgrammingVout(outputRailData.OutputVol, outputRailData.DividerSelection,
                outputRailData.icPara.VoutProgType);

            MaxPhaseBoost = CalcMaxPhaseBoost(outputRailData.icPara.Vref, outputRailData.OutputVol);

            #endregion

            #region phase current, current ripple and peak/valley current

            // The feed-forward capacitor suggestions start from the desired phase boost and
            // crossover frequency, with the actual top resistor. The bottom suggestion also takes
            // Vref, the output voltage and the currently placed top capacitor, so it follows
            // whatever top capacitor is in place.
            CfbTopSuggest = CalcCfbTopSuggest(outputRailData.PhaseBoostDesired, outputRailData.RfbTopActual,
                outputRailData.FcDesired);
            CfbBotSuggest = CalcCfbBotSuggest(outputRailData.icPara.Vref, outputRailData.OutputVol,
                outputRailData.PhaseBoostDesired, outputRailData.RfbTopActual, outputRailData.FcDesired,
                outputRailData.CfbTopActual);

            // PhaseCur has to be assigned before the calls below that read it: ripple percent,
            // both peak forms, valley current, the inductor suggestion, and the on-time and
            // off-time calls. PhaseCurTotal and IoutPhaseCur come from the same two inputs, load
            // current and phase count.
            PhaseCur = CalcPhaseCur(outputRailData.OutputCur, outputRailData.NPh);
            PhaseCurTotal = CalcTotalPhaseCur(outputRailData.OutputCur, outputRailData.NPh);
            IoutPhaseCur = CalcIoutPhaseCur(outputRailData.OutputCur, outputRailData.NPh);

            // The plain ripple uses the nominal input voltage and is not rounded. The percent form
            // beside it also takes the phase current, the class member IcAbsMaxIoutMax, the Vsense
            // programming string and the IC's internal-inductor flag, and is rounded to a whole
            // number.
            CurRipple = CalcCurRipple(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo,
                outputRailData.SwitchingFreq);

            CurRipplePercent = Math.Round(CalcCurRipplePercent(outputRailData.NomVin, outputRailData.OutputVol, PhaseCur,
                outputRailData.Lo, outputRailData.SwitchingFreq, IcAbsMaxIoutMax, maxVsenseProgType,
                outputRailData.icPara.HasInterInductor), 0);
            // The VinD and VinMax ripple percents pass identical arguments except for the input
            // voltage in first position. A change to one of these calls usually belongs in the
            // other as well, or the two figures stop being comparable.
            CurRipplePercentAtVinD = Math.Round(CalcCurRipplePercentBasedOnMode(outputRailData.VinD,
                outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq,
                outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.NPh,
                outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, IcAbsMaxIoutMax,
                maxVsenseProgType, outputRailData.icPara.HasInterInductor), 0);
            CurRipplePercentAtVinMax = Math.Round(CalcCurRipplePercentBasedOnMode(outputRailData.MaxVin,
                outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq,
                outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.NPh,
                outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, IcAbsMaxIoutMax,
                maxVsenseProgType, outputRailData.icPara.HasInterInductor), 0);
            // The mode-aware phase current at VinD is kept to two decimals, so 12.3456 is stored
            // as 12.35. The plain PhaseCur above is stored unrounded and is the one passed on to
            // later calls.
            PhaseCurAtVinD = Math.Round(CalcCalcPhaseCurBasedOnMode(outputRailData.OutputCur, outputRailData.NPh,
                outputRailData.VinD, outputRailData.OutputVol, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.Lo,
                outputRailData.SwitchingFreq), 2);

            // The plain peak and valley currents use nominal input and are stored unrounded. Both
            // take PhaseCur as their current input.
            PeakCur = CalcPeakCur(outputRailData.NomVin, outputRailData.OutputVol, PhaseCur, outputRailData.Lo,
                outputRailData.SwitchingFreq);

            // The VinMin and VinD peak currents call the same mode-aware helper with the same
            // PhaseCur. Only the input voltage differs, and each result keeps two decimals.
            PeakCurAtVinMin = Math.Round(CalcPeakCurBasedOnMode(outputRailData.MinVin, outputRailData.OutputVol,
                PhaseCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh,
                outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward), 2);

            PeakCurAtVinD = Math.Round(CalcPeakCurBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, PhaseCur,
                outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh,
                outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward), 2);

            ValleyCur = CalcValleyCur(outputRailData.NomVin, outputRailData.OutputVol, PhaseCur, outputRailData.Lo,
                outputRailData.SwitchingFreq);

            // The no-load valley current reuses the valley helper with the phase current forced to
            // 0 and the maximum input voltage. The load term drops out, leaving input voltage,
            // output voltage, inductor and frequency as the only inputs.
            InductorValleyCurrentAtNoLoad = CalcValleyCur(outputRailData.MaxVin, outputRailData.OutputVol, 0,
                outputRailData.Lo, outputRailData.SwitchingFreq);

            // The inductor suggestion is rounded to eight decimals, so a raw 0.000004737 becomes
            // 0.00000474. It reads the current inductor, the desired ripple percent, the class
            // member partType and the topology. It also takes both the nominal input and VinD.
            LoSuggest = Math.Round(CalcLoSuggestBasedOnMode(outputRailData.NomVin, outputRailData.OutputVol, PhaseCur,
                outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.InductorRipplePercentDesired,
                outputRailData.NPh, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                outputRailData.Vforward, partType, IcAbsMaxIoutMax, maxVsenseProgType, outputRailData.PartTopology,
                outputRailData.VinD), 8);
            // LoInternal and, further down, DCRInternal are plain copies of the IC's internal
            // component values, with no calculation.
            LoInternal = outputRailData.intComponents.IntLo;
            // On-time at maximum input is kept to nine decimals, so 0.0000001234567 becomes
            // 0.000000123. Off-time at minimum input is stored unrounded. Both receive the same
            // mode arguments: FET resistances, synchronous type, forward voltage, phase count and
            // inductor.
            TonAtVinMax = Math.Round(CalcTonAtVinMaxBasedOnMode(outputRailData.MaxVin, outputRailData.OutputVol,
                outputRailData.SwitchingFreq, PhaseCur, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward,
                outputRailData.NPh, outputRailData.Lo), 9);

            ToffAtVinMin = CalcToffAtVinMinBasedOnMode(outputRailData.MinVin, outputRailData.OutputVol,
                outputRailData.SwitchingFreq, PhaseCur, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                outputRailData.Vforward, outputRailData.NPh, outputRailData.Lo);

            // With exactly one rail, input RMS current comes from this rail's own values. With
            // more than one, the helper is given the whole list and sums over it. With an empty
            // list neither branch runs, so IinRMS and IinRMSAtVinMax keep whatever they held from
            // the previous update.
            if (outputRailDataList.Count() == 1)
            {
                IinRMS = CalcIinRMS(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.OutputCur,
                    outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh);
                // The nominal figure is stored unrounded and the VinMax figure is kept to two
                // decimals. The multi-rail branch follows the same rule.
                IinRMSAtVinMax = Math.Round(CalcIinRMS(outputRailData.MaxVin, outputRailData.OutputVol, outputRailData.OutputCur,
                    outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh), 2);
            }
            else if (outputRailDataList.Count() > 1)
            {
                IinRMS = CalcIinRMS2(outputRailDataList, outputRailData.NomVin);
                // In the multi-rail case, this rail's bulk and ceramic input capacitor values,
                // ESRs and counts are overwritten with the first rail's. Every rail therefore ends
                // up sharing the first rail's input capacitor set. The copy must stay ahead of the
                // split and loss calls below, which read these fields. When outputRailData is
                // itself the first list entry, the copy changes nothing.
                outputRailData.Cin = outputRailDataList[0].Cin;
                outputRailData.CinESR = outputRailDataList[0].CinESR;
                outputRailData.NCin = outputRailDataList[0].NCin;
                outputRailData.CinCeramic = outputRailDataList[0].CinCeramic;

                outputRailData.CinCeramicESR = outputRailDataList[0].CinCeramicESR;
                outputRailData.NCinCeramic = outputRailDataList[0].NCinCeramic;

                IinRMSAtVinMax = Math.Round(CalcIinRMS2(outputRailDataList, outputRailData.MaxVin), 2);
            }

            // The input RMS current is split between bulk and ceramic input capacitors using their
            // capacitances, ESRs, counts, the switching frequency and the phase count. The two
            // splits take identical arguments and differ only in the helper called.
            IinRMSBulk = CalcIinRMSBulk(IinRMS, outputRailData.Cin, outputRailData.CinESR, outputRailData.NCin,
                outputRailData.CinCeramic, outputRailData.CinCeramicESR, outputRailData.NCinCeramic, outputRailData.SwitchingFreq,
                outputRailData.NPh);
            IinRMSCeramic = CalcIinRMSCeramic(IinRMS, outputRailData.Cin, outputRailData.CinESR, outputRailData.NCin,
                outputRailData.CinCeramic, outputRailData.CinCeramicESR, outputRailData.NCinCeramic, outputRailData.SwitchingFreq, outputRailData.NPh);

            // Each capacitor loss uses its own RMS share together with both ESR and count pairs.
            // The total is then formed from the two losses, so the bulk and ceramic losses must be
            // computed first.
            CinbLoss = CalcCinbLoss(IinRMSBulk, outputRailData.CinESR, outputRailData.NCin, outputRailData.CinCeramicESR,
                outputRailData.NCinCeramic);
            CincLoss = CalcCincLoss(IinRMSCeramic, outputRailData.CinESR, outputRailData.NCin, outputRailData.CinCeramicESR,
                outputRailData.NCinCeramic);
            CinTotalLoss = CalcCinTotalLoss(CinbLoss, CincLoss);

            // Output ripple combines the settled output capacitor locals with the rail's bulk set
            // (count, capacitance, ESL, ESR). The VinD form also takes both FET resistances, load
            // current, synchronous type and forward voltage, and keeps five decimals.
            VoutRipplePkPk = CalcVoutRipplePkPk(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo,
                outputRailData.SwitchingFreq, outputRailData.NPh, COUT_DESIGN_Number, COUT_DESIGN, w_COUT_DESIGN_ESL, w_COUT_DESIGN_ESR,
                outputRailData.Numb, outputRailData.Cob, outputRailData.ESLb, outputRailData.ESRb);
            VoutRipplePkPkAtVinD = Math.Round(CalcVoutRipplePkPkBasedOnMode(outputRailData.VinD,
                outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, COUT_DESIGN_Number, COUT_DESIGN,
                w_COUT_DESIGN_ESL, w_COUT_DESIGN_ESR,
                outputRailData.Numb, outputRailData.Cob, outputRailData.ESLb, outputRailData.ESRb,
                outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.OutputCur,
                outputRailData.SynchronousOrNonSynchronousConfigurationType,
                outputRailData.Vforward), 5);

            // The ripple percentages read the peak-to-peak values stored just before, so these
            // lines must stay after them. The VinD percent keeps one decimal, so 1.26 becomes 1.3.
            VoutRipplePercent = CalcVoutRipplePercent(VoutRipplePkPk, outputRailData.OutputVol);
            VoutRipplePercentAtVinD = Math.Round(CalcVoutRipplePercentBasedOnMode(VoutRipplePkPkAtVinD,
                outputRailData.OutputVol, outputRailData.NomVin), 1);

            // Output RMS current at nominal input comes from designCurvesFunc. It is split into
            // bulk and ceramic shares, each kept to two decimals. Those shares then give the two
            // capacitor losses and their total, which is also kept to two decimals.
            IoutRMS = designCurvesFunc.CalcIoutRMS(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo,
                outputRailData.SwitchingFreq, outputRailData.NPh);

            IoutRMSBulk = Math.Round(CalcIoutRMSBulk(IoutRMS, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb,
                outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.NPh, outputRailData.SwitchingFreq), 2);
            IoutRMSCeramic = Math.Round(CalcIoutRMSCeramic(IoutRMS, outputRailData.Cob, outputRailData.ESRb,
                outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.NPh, outputRailData.SwitchingFreq),
                2);

            CoutbLoss = CalcCoutbLoss(IoutRMSBulk, outputRailData.ESRb, outputRailData.Numb, outputRailData.ESRc,
                outputRailData.Numc);
            CoutcLoss = CalcCoutcLoss(IoutRMSCeramic, outputRailData.ESRb, outputRailData.Numb, outputRailData.ESRc,
                outputRailData.Numc);
            CoutTotalLoss = Math.Round(CalcCoutTotalLoss(CoutbLoss, CoutcLoss), 2);

            // The VinD output RMS current is computed from the whole rail list, the VinD voltage
            // and this rail's load current. It is then split and turned into losses in the same
            // pattern as the nominal figure, with the same two-decimal rounding on the shares and
            // the total.
            IoutRMSAtVinD = designCurvesFunc.CalcIoutRMSBoost2(outputRailData.VinD, outputRailDataList,
                outputRailData.OutputCur);

            IoutRMSBulkAtVinD = Math.Round(CalcIoutRMSBulk(IoutRMSAtVinD, outputRailData.Cob, outputRailData.ESRb,
                outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.NPh, outputRailData.SwitchingFreq), 2);
            IoutRMSCeramicAtVinD = Math.Round(CalcIoutRMSCeramic(IoutRMSAtVinD, outputRailData.Cob, outputRailData.ESRb,
                outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.NPh, outputRailData.SwitchingFreq), 2);

            CoutbLossAtVinD = CalcCoutbLoss(IoutRMSBulkAtVinD, outputRailData.ESRb, outputRailData.Numb, outputRailData.ESRc,
                outputRailData.Numc);
            CoutcLossAtVinD = CalcCoutcLoss(IoutRMSCeramicAtVinD, outputRailData.ESRb, outputRailData.Numb, outputRailData.ESRc,
                outputRailData.Numc);
            CoutTotalLossAtVinD = Math.Round(CalcCoutTotalLoss(CoutbLossAtVinD, CoutcLossAtVinD), 2);


            #endregion

            #region ILIM, VRNG and other current limiting parameters

            // ILIMInternal, VRNGActual and VsenseMaxProgByVRNG each depend on a single rail
            // setting, Ilim or VRNG, and nothing else.
            ILIMInternal = CalcILIMInternal(outputRailData.Ilim);
            VRNGActual = CalcVRNGActual(outputRailData.VRNG);
            VsenseMaxProgByVRNG = CalcVsenseMaxProgByVRNG(outputRailData.VRNG);

            // The desired output current limit is derived from load current and the limit margin.
            // It is read later by the Rp suggestion, so it must be assigned before that call.
            OutputCurrentLimitDesired = CalcOutputCurrentLimitDesired(outputRailData.OutputCur, outputRailData.MarginIoLimit);

            // The peak and valley inductor currents at the desired limit take the same margin and
            // phase count as the desired limit. They also take the nominal-input ripple inputs:
            // input and output voltage, inductor and switching frequency.
            InductorPeakAtDesiredCurrentLimit = CalcInductorPeakAtDesiredCurrentLimit(outputRailData.OutputCur, 
                outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, 
                outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq);
            
            InductorValleyAtDesiredCurrentLimit = CalcInductorValleyAtDesiredCurrentLimit(outputRailData.OutputCur, 
                outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, 
                outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq);

            // The RLIM suggestion uses the class members RLIMCurrent, RLIMSetOffset and
            // RLIMSetConstant, plus the IC's RLIM flag and Vsense limit. Through the sensing
            // configuration type it receives both Rsense and the DCR network values (DCR, Rs, C,
            // Rp), so one call covers either sensing layout.
            SuggestRLIM = CalcSuggestRLIM(outputRailData.CurrentSensingConfigurationType, outputRailData.NomVin, 
                outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, 
                outputRailData.Rsense, outputRailData.RLIM, RLIMCurrent, RLIMSetOffset, RLIMSetConstant, outputRailData.DCR,
                outputRailData.SenseRs, outputRailData.SenseC, outputRailData.SenseRp, outputRailData.OutputCur,
                outputRailData.MarginIoLimit, outputRailData.icPara.HasRLIM, outputRailData.icPara.VsenseMaxLimit);

            // The RPROG suggestion needs only the sensing type, phase count, load current, margin
            // and the IC's Vsense limit.
            SuggestRPROG = CalcSuggestRPROG(outputRailData.CurrentSensingConfigurationType, outputRailData.NPh,
                outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.icPara.VsenseMaxLimit);

            // SuggestRsense is kept to six decimals, so 0.0012345 becomes 0.001235 (0.00123449
            // would become 0.001234). It has to be assigned before the RsDC, RsDC2 and Rs
            // suggestions, which all read it.
            SuggestRsense = Math.Round(CalcSuggestRsenseBasedOnMode(outputRailData.OutputCur, outputRailData.MarginIoLimit,
                outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq,
                outputRailData.Ilim, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                outputRailData.Vforward, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.PartTopology, 
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing), 6);

            // The VinD sense-resistor suggestion repeats the call above with VinD in place of the
            // nominal input. Nothing else in this method reads its result.
            SuggestRsenseAtVinD = Math.Round(CalcSuggestRsenseBasedOnMode(outputRailData.OutputCur, outputRailData.MarginIoLimit,
                outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq,
                outputRailData.Ilim, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                outputRailData.Vforward, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.PartTopology,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing), 6);

            // The peak inductor current at the actual sense-resistor limit is worked out from Ilim
            // and the placed Rsense, plus RPROG, the IC's Vsense and inductor current limits, the
            // sensing type and the Rs/C filter. The VinD form adds the mode arguments and keeps
            // two decimals.
            InductorPeakAtActualRsenseCurrentLimit = CalcInductorPeakAtActualRsenseCurrentLimit(outputRailData.Ilim, outputRailData.Rsense,
                outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq,
                outputRailData.RPROG, outputRailData.icPara.VsenseMaxLimit, outputRailData.NPh, 
                outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.InductorCurrentLimit, 
                outputRailData.OutputCur, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.CurrentSenseDCPathGainKc);

            InductorPeakAtActualRsenseCurrentLimitAtVinD = Math.Round(CalcInductorPeakAtActualRsenseCurrentLimitBasedOnMode(outputRailData.Ilim, outputRailData.Rsense,
                outputRailData.VinD, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur,
                outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh,
                outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.PartTopology,
                outputRailData.RPROG, outputRailData.icPara.VsenseMaxLimit, outputRailData.CurrentSensingConfigurationType, 
                outputRailData.icPara.InductorCurrentLimit, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.CurrentSenseDCPathGainKc), 2);

            // The valley counterpart needs only Ilim, Rsense and the nominal-input ripple inputs.
            InductorValleyAtActualRsenseCurrentLimit = CalcInductorValleyAtActualRsenseCurrentLimit(outputRailData.Ilim, outputRailData.Rsense,
                outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq);

            // The actual-Rsense output limit also takes the class-level ultra-low sensing flags.
            // Its VinD form takes the mode arguments and the topology instead of those flags, and
            // keeps two decimals.
            OutputCurrentLimitActualRsense = CalcOutputCurrentLimitActualRsense(outputRailData.Ilim, outputRailData.Rsense,
                outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo,
                outputRailData.SwitchingFreq, outputRailData.RPROG, outputRailData.icPara.VsenseMaxLimit,
                outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.InductorCurrentLimit,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.OutputCur, outputRailData.SenseRs,
                outputRailData.SenseC, outputRailData.icPara.CurrentSenseDCPathGainKc);

            OutputCurrentLimitActualRsenseAtVinD = Math.Round(CalcOutputCurrentLimitActualRsenseBasedOnMode(outputRailData.Ilim,
                outputRailData.Rsense,
                outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, outputRailData.Lo,
                outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                outputRailData.Vforward, outputRailData.PartTopology, outputRailData.RPROG,
                outputRailData.icPara.VsenseMaxLimit, outputRailData.CurrentSensingConfigurationType,
                outputRailData.icPara.InductorCurrentLimit, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.CurrentSenseDCPathGainKc), 2);

            // Sense-resistor loss at nominal input is stored unrounded. The VinD and VinMax forms
            // differ only in the input voltage and keep five decimals.
            PLossMaxOnRsense = CalcPLossMaxOnRsense(outputRailData.NomVin, outputRailData.OutputVol,
                outputRailData.OutputCur,
                outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.Rsense,
                outputRailData.PartTopology);
            PLossMaxOnRsenseAtVinD = Math.Round(CalcPLossMaxOnRsenseBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur,
                outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.Rsense,
                outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward,
                outputRailData.PartTopology), 5);
            PLossMaxOnRsenseAtVinMax = Math.Round(CalcPLossMaxOnRsenseBasedOnMode(outputRailData.MaxVin, outputRailData.OutputVol, outputRailData.OutputCur,
                outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.Rsense,
                outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward,
                outputRailData.PartTopology), 5);

            // The peak and ripple sense voltages for resistor sensing take the sensing type, the
            // Rs/C filter and the class-level ultra-low flags. The valley form takes only the
            // basic ripple and load inputs. The VinD ripple and peak forms keep four decimals, so
            // 0.012345 becomes 0.0123.
            VsensePkRsense = CalcVsensePkRsense(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo,
                outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.NPh, outputRailData.Rsense,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.CurrentSensingConfigurationType, outputRailData.SenseRs, outputRailData.SenseC, 
                outputRailData.icPara.CurrentSenseDCPathGainKc);
            VsenseVlyRsense = CalcVsenseVlyRsense(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo,
                outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.NPh, outputRailData.Rsense);
            VsenseRipplePkPkRsense = CalcVsenseRipplePkPkRsense(outputRailData.NomVin, outputRailData.OutputVol,
                outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.Rsense, CanDoUltraLowDCRSensing, 
                CanDoUltraLowRsenseSensing, outputRailData.CurrentSensingConfigurationType, outputRailData.SenseRs, outputRailData.SenseC);
            VsenseRipplePkPkRsenseAtVinD = Math.Round(CalcVsenseRipplePkPkRsenseBasedOnMode(outputRailData.VinD, outputRailData.OutputVol,
                outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.Rsense, outputRailData.OutputCur,
                outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                outputRailData.Vforward, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.CurrentSensingConfigurationType, 
                outputRailData.SenseRs, outputRailData.SenseC), 4);

            VsensePkRsenseAtVinD = Math.Round(CalcVsensePkRsenseBasedOnMode(outputRailData.VinD, outputRailData.OutputVol,
                outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.NPh, outputRailData.Rsense,
                outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.CurrentSensingConfigurationType,
                outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.CurrentSenseDCPathGainKc), 4);

            // Voltage and loss on the input sense resistor use the full ripple inputs plus
            // RinSense.
            VRinSense = CalcVRinSense(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo,
                outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.NPh, outputRailData.RinSense);
            PRinSense = CalcPRinSense(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo,
                outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.RinSense);

            // The output-side voltage and loss need only load current, phase count and RoutSense.
            VRoutSense = CalcVRoutSense(outputRailData.OutputCur, outputRailData.NPh, outputRailData.RoutSense);
            PRoutSense = CalcPRoutSense(outputRailData.OutputCur, outputRailData.NPh, outputRailData.RoutSense);
            // The forward-voltage loss takes the configuration type together with the forward
            // voltage, load current, phase count, and input and output voltage.
            PLossmaxOnNonSynchronousDiode = CalcPLossmaxOnNonSynchronousDiode(outputRailData.OutputCur, outputRailData.NPh,
                outputRailData.Vforward, outputRailData.NomVin, outputRailData.OutputVol,
                outputRailData.SynchronousOrNonSynchronousConfigurationType);

            DCRInternal = outputRailData.intComponents.IntDCR;
            // SuggestRsDC and SuggestRsDC2 both read SuggestRsense from above. SuggestRs reads
            // SuggestRsense and SuggestRsDC. The three must therefore follow the Rsense
            // suggestion, with RsDC ahead of Rs.
            SuggestRsDC = CalcSenseRsDCSuggest(outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SuggestRsense, outputRailData.SenseCDC, outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Ilim);
            
            SuggestRsDC2 = CalcSenseRsDC2Suggest(outputRailData.DCR, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SuggestRsense,
                outputRailData.SenseRsDC, outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Ilim, outputRailData.Lo);
            
            // SuggestRs is stored unrounded. It also receives the IC's flag for standard DCR
            // sensing without Kc gain and the placed Rsense.
            SuggestRs = CalcSenseRsSuggestBasedOnMode(outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.CurrentSenseDCPathGainKc, 
                outputRailData.SenseRsDC, outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh,
                outputRailData.NomVin, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Ilim, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward,
                outputRailData.icPara.HasNoKcGainForStdDCRSensing, SuggestRsDC, outputRailData.Rsense, SuggestRsense);
            
            // The Rs loss needs only the input voltage, output voltage and the placed Rs.
            PLossMaxOnRs = CalcPLossMaxOnRsBasedOnMode(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.SenseRs);
            // The DCR-sense ripple uses the placed Rs, C and Rp with nominal input. The VinD form
            // adds the mode arguments and the inductor, and keeps four decimals.
            VsenseRipplePkPkDCR = CalcVsenseRipplePkPkDCR(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.SwitchingFreq,
                outputRailData.SenseRs, outputRailData.SenseC, outputRailData.SenseRp);
            VsenseRipplePkPkDCRAtVinD = Math.Round(CalcVsenseRipplePkPkDCRBasedOnMode(outputRailData.VinD, outputRailData.OutputVol,
                outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.SenseRp,
                outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh,
                outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.Lo), 4);

            // The Rp suggestion takes OutputCurrentLimitDesired from earlier in this region, not a
            // rail field. It also receives the class-level ultra-low flags and the placed Rsense.
            SuggestRp = CalcSenseRpSuggestBasedOnMode(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseC, OutputCurrentLimitDesired,
                outputRailData.NPh, outputRailData.DCR, outputRailData.Ilim, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.CurrentSenseDCPathGainKc,
                outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.Lo, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, 
                outputRailData.icPara.HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.Rsense);


            // The actual output limit with DCR sensing is evaluated from the placed network,
            // including both DC resistors SenseRsDC and SenseRsDC2. The VinD form adds the mode
            // arguments and keeps two decimals.
            OutputCurrentLimitActualDCR = CalcOutputCurrentLimitActualDCR(outputRailData.NomVin, outputRailData.OutputVol,
                outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.SenseC,
                outputRailData.NPh, outputRailData.DCR, outputRailData.Ilim, outputRailData.CurrentSensingConfigurationType,
                outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.Lo, outputRailData.icPara.HasNoKcGainForStdDCRSensing,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2);
            
            OutputCurrentLimitActualDCRAtVinD = Math.Round(CalcOutputCurrentLimitActualDCRBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.SenseC,
                outputRailData.NPh, outputRailData.DCR, outputRailData.Ilim, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC,
                outputRailData.Lo, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                outputRailData.Vforward, outputRailData.icPara.HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2), 2);
            
            // The peak inductor current at the DCR-sense limit takes the same network. Its VinD
            // form keeps two decimals and does not receive the class-level ultra-low flags.
            InductorPeakAtActualDCRSensingCurrentLimit = CalcInductorPeakAtActualDCRSensingCurrentLimit(outputRailData.NomVin, outputRailData.OutputVol,
                outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.SenseC,
                outputRailData.NPh, outputRailData.DCR, outputRailData.Ilim, outputRailData.Lo, outputRailData.CurrentSensingConfigurationType,
                outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.icPara.HasNoKcGainForStdDCRSensing,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2);
            
            InductorPeakAtActualDCRSensingCurrentLimitAtVinD = Math.Round(CalcInductorPeakAtActualDCRSensingCurrentLimitBasedOnMode(outputRailData.VinD, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.SenseC,
                outputRailData.NPh, outputRailData.DCR, outputRailData.Ilim, outputRailData.Lo, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.OutputCur,
                outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, 
                outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.SenseRsDC2), 2);
            
            // The peak DCR sense voltage takes the whole network, the sensing type, the Kc gain
            // and the ultra-low flags. The valley form below takes only Rs, C, Rp and the ripple
            // inputs.
            VsensePkDCRSense = CalcVsensePkDCRSense(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.OutputCur,
                outputRailData.NPh, outputRailData.DCR, outputRailData.SwitchingFreq, outputRailData.SenseRs,
                outputRailData.SenseC, outputRailData.SenseRp, outputRailData.CurrentSensingConfigurationType, 
                outputRailData.Lo, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC,
                outputRailData.SenseRsDC2, outputRailData.icPara.CurrentSenseDCPathGainKc);

            VsenseVlyDCRSense = CalcVsenseVlyDCRSense(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.OutputCur,
                outputRailData.NPh, outputRailData.DCR, outputRailData.SwitchingFreq, outputRailData.SenseRs,
                outputRailData.SenseC, outputRailData.SenseRp);
            // The Cdcr2 suggestion takes no inputs, so its result does not depend on the rail.
            SuggestCdcr2 = CalcSenseCdcr2Suggest();

            #endregion

            #region Feedback and Compensation

           


            // The Cth suggestion carries the widest plant model: divider, output and filter
            // capacitors, inductor, sense network, sensing amplifier, and IC compensation flags.
            // Most of this argument list is repeated in each compensation call below, so a new
            // model input has to be added to every one of them. Among those calls, only this one
            // passes IsMasterSlave, NPhSlave and CanDisableOtherRothForPara.
            SuggestCth = CalcSuggestCth(outputRailData.SwitchingFreq, outputRailData.FcDesired,
                outputRailData.PhaseMarginDesired, outputRailData.icPara.Roth, outputRailData.NPh,
                outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual,
                outputRailData.CfbBotActual, outputRailData.NomVin, outputRailData.VinToCalc, outputRailData.OutputVol,
                outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb,
                COUT_DESIGN, w_COUT_DESIGN_ESR,
                w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC,
                outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop,
                outputRailData.icPara.Gm, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, 
                outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith,
                outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType,
                outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc,
                outputRailData.SenseRsDC,
                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                outputRailData.intComponents.UltraLowDCRSensingInternalCx, IsSynchronous, TON_MIN_Number, NumControlFETs_Buck,
                Schottkydiodevoltage, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod,
                outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth,
                outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave, outputRailData.icPara.CurrentSensingAmpRx,
                outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1,
                outputRailData.icPara.CurrentSensingAmpRcs2,
                outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, 
                outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing,
                outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara,
                outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, 
                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, 
                outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

            // SuggestRth leaves out Roth, NomVin, Gm, NIc and CanDisableOtherGmForPara. It takes
            // the rail's placed Cth instead of SuggestCth, so the resistor suggestion follows the
            // capacitor actually chosen.
            SuggestRth = CalcSuggestRth(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.PhaseMarginDesired,
                outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual,
                outputRailData.CfbBotActual, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR,
                outputRailData.SenseC, outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop,
                outputRailData.Cth,
                outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, outputRailData.icPara.CanDisableInterComp,
                outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope,
                outputRailData.NPh,
                outputRailData.icPara.ControlType, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC,
                outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, 
                IsSynchronous, TON_MIN_Number,
                NumControlFETs_Buck, Schottkydiodevoltage, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod,                 
                outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth,  
                outputRailData.icPara.CurrentSensingAmpRx,
                outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1,
                outputRailData.icPara.CurrentSensingAmpRcs2,
                outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter, outputRailData.intComponents.IntFBCup,
                outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing,
                outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, 
                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, 
                outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote
            );

            // The Cthp suggestion uses the placed Rth and the switching frequency. The Ccomp
            // suggestion uses the IC-internal Rth and Cthp. Both take the compensation type and
            // the IC's internal-compensation flags.
            SuggestCthp = CalcSuggestCthp(outputRailData.Rth, outputRailData.SwitchingFreq,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, outputRailData.icPara.CanDisableInterComp);

            SuggestCcomp = CalcSuggestCcomp(outputRailData.intComponents.IntRth, outputRailData.intComponents.IntCthp,
                outputRailData.SwitchingFreq, outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp,
                outputRailData.icPara.CanDisableInterComp);

            // The C1, R2, C3, R3, C2, Z1, Z2, P1, P2 and gain calls share one argument list; only
            // the helper called differs. Compared with the Cth list, it adds the rail's current
            // C1, C3 and R2, after Amod. It drops the internal feedback capacitors IntFBCup and
            // IntFBCbot.
            SuggestC1 = CalcSuggestC1(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.PhaseMarginDesired,
                outputRailData.icPara.Roth, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual,
                outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.NomVin, outputRailData.VinToCalc,
                outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC,
                outputRailData.SenseRs,
                outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop, outputRailData.icPara.Gm, outputRailData.Rsense,
                outputRailData.CurrentSensingConfigurationType,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, 
                outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith,
                outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType,
                outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc,
                outputRailData.SenseRsDC,
                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                outputRailData.intComponents.UltraLowDCRSensingInternalCx, IsSynchronous, TON_MIN_Number, NumControlFETs_Buck,
                Schottkydiodevoltage, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.C1,
                outputRailData.C3, outputRailData.R2, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth,
                outputRailData.icPara.CurrentSensingAmpRx,
                outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1,
                outputRailData.icPara.CurrentSensingAmpRcs2,
                outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter,
                outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing,
                outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, 
                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, 
                outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

             // Same argument list as the C1 suggestion, passed to the R2 helper.
             SuggestR2 = CalcSuggestR2(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.PhaseMarginDesired,
                outputRailData.icPara.Roth, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual,
                outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.NomVin, outputRailData.VinToCalc,
                outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC,
                outputRailData.SenseRs,
                outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop, outputRailData.icPara.Gm, outputRailData.Rsense,
                outputRailData.CurrentSensingConfigurationType,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, 
                outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith,
                outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType,
                outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc,
                outputRailData.SenseRsDC,
                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                outputRailData.intComponents.UltraLowDCRSensingInternalCx, IsSynchronous, TON_MIN_Number, NumControlFETs_Buck,
                Schottkydiodevoltage, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.C1,
                outputRailData.C3, outputRailData.R2, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.CurrentSensingAmpRx,
                outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1,
                outputRailData.icPara.CurrentSensingAmpRcs2,
                outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter,
                outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing,
                outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, 
                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, 
                outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

             // Same argument list, passed to the C3 helper.
             SuggestC3 = CalcSuggestC3(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.PhaseMarginDesired,
                outputRailData.icPara.Roth, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual,
                outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.NomVin, outputRailData.VinToCalc,
                outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC,
                outputRailData.SenseRs,
                outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop, outputRailData.icPara.Gm, outputRailData.Rsense,
                outputRailData.CurrentSensingConfigurationType,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, 
                outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith,
                outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType,
                outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc,
                outputRailData.SenseRsDC,
                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                outputRailData.intComponents.UltraLowDCRSensingInternalCx, IsSynchronous, TON_MIN_Number, NumControlFETs_Buck,
                Schottkydiodevoltage, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.C1,
                outputRailData.C3, outputRailData.R2, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.CurrentSensingAmpRx,
                outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1,
                outputRailData.icPara.CurrentSensingAmpRcs2,
                outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter,
                outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing,
                outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, 
                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, 
                outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

            // Same argument list, passed to the R3 helper.
            SuggestR3 = CalcSuggestR3(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.PhaseMarginDesired,
                outputRailData.icPara.Roth, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual,
                outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.NomVin, outputRailData.VinToCalc,
                outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC,
                outputRailData.SenseRs,
                outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop, outputRailData.icPara.Gm, outputRailData.Rsense,
                outputRailData.CurrentSensingConfigurationType,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, 
                outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith,
                outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType,
                outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc,
                outputRailData.SenseRsDC,
                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                outputRailData.intComponents.UltraLowDCRSensingInternalCx, IsSynchronous, TON_MIN_Number, NumControlFETs_Buck,
                Schottkydiodevoltage, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.C1,
                outputRailData.C3, outputRailData.R2, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.CurrentSensingAmpRx,
                outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1,
                outputRailData.icPara.CurrentSensingAmpRcs2,
                outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter,
                outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing,
                outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, 
                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, 
                outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

            // Same argument list, passed to the C2 helper.
            SuggestC2 = CalcSuggestC2(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.PhaseMarginDesired,
                outputRailData.icPara.Roth, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual,
                outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.NomVin, outputRailData.VinToCalc,
                outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC,
                outputRailData.SenseRs,
                outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop, outputRailData.icPara.Gm, outputRailData.Rsense,
                outputRailData.CurrentSensingConfigurationType,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, 
                outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith,
                outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType,
                outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc,
                outputRailData.SenseRsDC,
                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                outputRailData.intComponents.UltraLowDCRSensingInternalCx, IsSynchronous, TON_MIN_Number, NumControlFETs_Buck,
                Schottkydiodevoltage, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.C1,
                outputRailData.C3, outputRailData.R2, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.CurrentSensingAmpRx,
                outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1,
                outputRailData.icPara.CurrentSensingAmpRcs2,
                outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter,
                outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, 
                outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, 
                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, 
                outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

            // The LC double pole and the bulk ESR zero use only the output filter: phase count,
            // the bulk capacitor set, the settled output capacitor locals, the inductor and its
            // DCR.
            LCDoublePole = CalcLCDoublePole(outputRailData.NPh, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR);
            CoutBulkESRZero = CalcCoutBulkESRZero(outputRailData.NPh, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR);
            // The pole and zero suggestions share the C1 argument list. Their results are stored
            // for display only: the user component chain below reads the rail's Z1, Z2, P1 and P2,
            // not these suggestions.
            Z1Suggest = CalcZ1Suggest(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.PhaseMarginDesired,
                outputRailData.icPara.Roth, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual,
                outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.NomVin, outputRailData.VinToCalc,
                outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC,
                outputRailData.SenseRs,
                outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop, outputRailData.icPara.Gm, outputRailData.Rsense,
                outputRailData.CurrentSensingConfigurationType,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, 
                outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith,
                outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType,
                outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc,
                outputRailData.SenseRsDC,
                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                outputRailData.intComponents.UltraLowDCRSensingInternalCx, IsSynchronous, TON_MIN_Number, NumControlFETs_Buck,
                Schottkydiodevoltage, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.C1,
                outputRailData.C3, outputRailData.R2, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.CurrentSensingAmpRx,
                outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1,
                outputRailData.icPara.CurrentSensingAmpRcs2,
                outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter,
                outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing,
                outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, 
                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, 
                outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

            Z2Suggest = CalcZ2Suggest(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.PhaseMarginDesired,
                outputRailData.icPara.Roth, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual,
                outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.NomVin, outputRailData.VinToCalc,
                outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC,
                outputRailData.SenseRs,
                outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop, outputRailData.icPara.Gm, outputRailData.Rsense,
                outputRailData.CurrentSensingConfigurationType,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, 
                outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith,
                outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType,
                outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc,
                outputRailData.SenseRsDC,
                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                outputRailData.intComponents.UltraLowDCRSensingInternalCx, IsSynchronous, TON_MIN_Number, NumControlFETs_Buck,
                Schottkydiodevoltage, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.C1,
                outputRailData.C3, outputRailData.R2, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.CurrentSensingAmpRx,
                outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1,
                outputRailData.icPara.CurrentSensingAmpRcs2,
                outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter,
                outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing,
                outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, 
                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, 
                outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

            P1Suggest = CalcP1Suggest(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.PhaseMarginDesired,
                outputRailData.icPara.Roth, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual,
                outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.NomVin, outputRailData.VinToCalc,
                outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC,
                outputRailData.SenseRs,
                outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop, outputRailData.icPara.Gm, outputRailData.Rsense,
                outputRailData.CurrentSensingConfigurationType,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, 
                outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith,
                outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType,
                outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc,
                outputRailData.SenseRsDC,
                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                outputRailData.intComponents.UltraLowDCRSensingInternalCx, IsSynchronous, TON_MIN_Number, NumControlFETs_Buck,
                Schottkydiodevoltage, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.C1,
                outputRailData.C3, outputRailData.R2, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.CurrentSensingAmpRx,
                outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1,
                outputRailData.icPara.CurrentSensingAmpRcs2,
                outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter,
                outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing,
                outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, 
                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, 
                outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

            P2Suggest = CalcP2Suggest(outputRailData.SwitchingFreq, outputRailData.FcDesired, outputRailData.PhaseMarginDesired,
                outputRailData.icPara.Roth, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual,
                outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.NomVin, outputRailData.VinToCalc,
                outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC,
                outputRailData.SenseRs,
                outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop, outputRailData.icPara.Gm, outputRailData.Rsense,
                outputRailData.CurrentSensingConfigurationType,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp, 
                outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith,
                outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType,
                outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc,
                outputRailData.SenseRsDC,
                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                outputRailData.intComponents.UltraLowDCRSensingInternalCx, IsSynchronous, TON_MIN_Number, NumControlFETs_Buck,
                Schottkydiodevoltage, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.C1,
                outputRailData.C3, outputRailData.R2, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.CurrentSensingAmpRx,
                outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1,
                outputRailData.icPara.CurrentSensingAmpRcs2,
                outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter,
                outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing,
                outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, 
                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, 
                outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

            // CompensatorGainSuggest is stored only. The user chain below reads the rail's
            // CompensatorGain, not this suggestion.
            CompensatorGainSuggest = CalcCompensatorGainSuggest(outputRailData.SwitchingFreq, outputRailData.FcDesired,
                outputRailData.PhaseMarginDesired,
                outputRailData.icPara.Roth, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual,
                outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.NomVin, outputRailData.VinToCalc,
                outputRailData.OutputVol, outputRailData.IoToCalc, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb,
                outputRailData.Numb, COUT_DESIGN,
                w_COUT_DESIGN_ESR, w_COUT_DESIGN_ESL, COUT_DESIGN_Number, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseC,
                outputRailData.SenseRs, outputRailData.SenseRp, outputRailData.icPara.SlopCompSlop,
                outputRailData.icPara.Gm, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType,
                outputRailData.CompConfigurationType, outputRailData.icPara.HasInterComp,
                outputRailData.icPara.CanDisableInterComp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType,
                outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC,
                outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                outputRailData.intComponents.UltraLowDCRSensingInternalCx, IsSynchronous, TON_MIN_Number, NumControlFETs_Buck,
                Schottkydiodevoltage, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType,
                outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2, outputRailData.icPara.Amod, outputRailData.C1,
                outputRailData.C3, outputRailData.R2, outputRailData.Mode, outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.CurrentSensingAmpRx,
                outputRailData.icPara.CurrentSensingAmpGm, outputRailData.icPara.CurrentSensingAmpRcs1,
                outputRailData.icPara.CurrentSensingAmpRcs2,
                outputRailData.icPara.CurrentSensingAmpCcs1, outputRailData.icPara.CurrentSensingAmpCcs2,
                outputRailData.icPara.CurrentSensingAmpRcs3, outputRailData.icPara.CurrentSensingAmpCcs3,
                outputRailData.icPara.CurrentSensingAmpRceaFilter, outputRailData.icPara.CurrentSensingAmpCceaFilter,
                outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing,
                outputRailData.SenseRsDC2, outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, 
                outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf,
                outputRailData.Ls, outputRailData.DCRs, outputRailData.OutputLCFilterEnabled, 
                outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote);

            // Compensation implementation
            UserC1 = FindCapacitorValue(CalcUserC1(outputRailData.RfbTopActual, outputRailData.CompensatorGain));

            // UserR2 needs UserC1, and UserC2 needs UserR2, so these three must run in that order.
            // The UserC3 to UserR3 pair is a separate chain. Each raw value is snapped by
            // FindCapacitorValue or FindResistorValue before the next step reads it, so every
            // later part is built on the snapped value rather than the raw one.
            UserR2 = FindResistorValue(CalcUserR2(UserC1, outputRailData.Z1));

            // UserC3 depends only on the placed top feedback resistor and the rail's Z2. It is
            // independent of the C1 chain above.
            UserC3 = FindCapacitorValue(CalcUserC3(outputRailData.RfbTopActual, outputRailData.Z2));

            // UserR3 reads the snapped UserC3 and the rail's P1, so it must stay after UserC3.
            UserR3 = FindResistorValue(CalcUserR3(UserC3, outputRailData.P1));

            // UserC2 reads the snapped UserR2 and the rail's P2, which closes the chain that
            // started at UserC1.
            UserC2 = FindCapacitorValue(CalcUserC2(UserR2, outputRailData.P2));

            #endregion

            #region Frequency programmming related suggested value calculations

            // The Vfreq suggestion comes from the desired switching frequency alone. The Rfreq and
            // Rfreq2 suggestions both receive the placed Rfreq and Rfreq2, along with input
            // voltage, output voltage, Vvon and Vb. Changing either placed resistor can therefore
            // change both suggestions.
            SuggestVfreq = CalcSuggestVfreq(outputRailData.SwitchingFreqDesired);

            SuggestRfreq = CalcSuggestRfreq(outputRailData.SwitchingFreqDesired, outputRailData.NomVin,
                outputRailData.OutputVol, outputRailData.Vvon, outputRailData.Vb, outputRailData.Rfreq2,
                outputRailData.Rfreq);

            SuggestRfreq2 = CalcSuggestRfreq2(outputRailData.SwitchingFreqDesired, outputRailData.NomVin,
                outputRailData.OutputVol, outputRailData.Vvon, outputRailData.Vb, outputRailData.Rfreq2, outputRailData.Rfreq);

            // The programmed frequency evaluates the placed Vfreq, Rfreq and Rfreq2 with the same
            // voltages. It also receives the desired frequency.
            SwitchingFrequencyProgrammed = CalcSwitchingFrequencyProgrammed(outputRailData.Vfreq, outputRailData.Rfreq,
                outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Vvon, outputRailData.Vb, outputRailData.Rfreq2,
                outputRailData.SwitchingFreqDesired);

            #endregion


            #region Stage FET Count and Estimate loss calculations

            // The CH1 and CH2 part names are copied from the rail's single set of stage-1 and
            // stage-2 names. After this update both channels always show the same parts.
            ControlMosfetPartNameCH1Stage1 = outputRailData.lossEstimateCtrl.ControlMosfetPartNameStage1;
            ControlMosfetPartNameCH1Stage2 = outputRailData.lossEstimateCtrl.ControlMosfetPartNameStage2;
            SyncMosfetPartNameCH1Stage1 = outputRailData.lossEstimateCtrl.SyncMosfetPartNameStage1;
            SyncMosfetPartNameCH1Stage2 = outputRailData.lossEstimateCtrl.SyncMosfetPartNameStage2;

            ControlMosfetPartNameCH2Stage1 = outputRailData.lossEstimateCtrl.ControlMosfetPartNameStage1;
            ControlMosfetPartNameCH2Stage2 = outputRailData.lossEstimateCtrl.ControlMosfetPartNameStage2;
            SyncMosfetPartNameCH2Stage1 = outputRailData.lossEstimateCtrl.SyncMosfetPartNameStage1;
            SyncMosfetPartNameCH2Stage2 = outputRailData.lossEstimateCtrl.SyncMosfetPartNameStage2;

            // The CH1 and CH2 counts are likewise copied from the same four stage counts. Both
            // channels therefore always show identical FET counts after this update.
            NumOfControlMosfetsCH1Stage1 = outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1;
            NumOfControlMosfetsCH1Stage2 = outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage2;
            NumOfSyncMosfetsCH1Stage1 = outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1;
            NumOfSyncMosfetsCH1Stage2 = outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage2;

            NumOfControlMosfetsCH2Stage1 = outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1;
            NumOfControlMosfetsCH2Stage2 = outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage2;
            NumOfSyncMosfetsCH2Stage1 = outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1;
            NumOfSyncMosfetsCH2Stage2 = outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage2;

            #endregion

            #region VIN UV OV thresholds and Output OV thresholds

            // The RHYST suggestion takes no inputs. The RTUV suggestion uses the rail's placed
            // RHYST. The RBUV suggestion reads RTUV_Sug from the line before, so those two lines
            // must stay in this order.
            RHYST_Sug = CalcRHYST_Sug();

            RTUV_Sug = CalcRTUV_Sug(outputRailData.VinStartUp, outputRailData.VSD_Desired, outputRailData.icPara.Vdr, outputRailData.VRUN,
                outputRailData.RHYST);
            RBUV_Sug = CalcRBUV_Sug(outputRailData.VinStartUp, outputRailData.VSD_Desired, outputRailData.icPara.Vdr, outputRailData.VRUN, RTUV_Sug,
                outputRailData.RHYST);

            // VSU and VSD evaluate the placed RTUV, RBUV and RHYST with the IC's Vdr and the
            // rail's VRUN. They still receive the desired start-up and shutdown voltages as
            // arguments.
            VSU = CalcVSU(outputRailData.VinStartUp, outputRailData.VSD_Desired, outputRailData.icPara.Vdr, outputRailData.VRUN, outputRailData.RTUV, outputRailData.RBUV,
                outputRailData.RHYST);
            VSD = CalcVSD(outputRailData.VinStartUp, outputRailData.VSD_Desired, outputRailData.icPara.Vdr, outputRailData.VRUN, outputRailData.RTUV, outputRailData.RBUV, outputRailData.RHYST);

            // The three overvoltage resistor suggestions come from the desired latching and
            // non-latching thresholds. The RBOV suggestion needs only the latching threshold.
            RBOV_Sug = CalcRBOV_Sug(outputRailData.VOV_Latch_Desired);
            RMOV_Sug = CalcRMOV_Sug(outputRailData.VOV_Latch_Desired, outputRailData.VOV_NonLatch_Desired);
            RTOV_Sug = CalcRTOV_Sug(outputRailData.VOV_Latch_Desired, outputRailData.VOV_NonLatch_Desired);

            // The actual latching and non-latching thresholds are evaluated from the three placed
            // resistors RTOV, RMOV and RBOV.
            VOV_Latch = CalcVOV_Latch(outputRailData.RTOV, outputRailData.RMOV, outputRailData.RBOV);
            VOV_NonLatch = CalcVOV_NonLatch(outputRailData.RTOV, outputRailData.RMOV, outputRailData.RBOV);

            // The OVP resistor and capacitor suggestions all take the output voltage, Vref and the
            // desired OVP level. VOVP_PGM evaluates the placed RTOV_OVP and RBOV_OVP instead.
            RTOV_OVPSug = CalcRTOV_OVP_Sug(outputRailData.OutputVol, outputRailData.icPara.Vref, outputRailData.VOVP_Desired);

            RBOV_OVPSug = CalcRBOV_OVP_Sug(outputRailData.OutputVol, outputRailData.icPara.Vref, outputRailData.VOVP_Desired);

            COV_OVPSug = CalcCOV_OVP_Sug(outputRailData.OutputVol, outputRailData.icPara.Vref, outputRailData.VOVP_Desired);

            VOVP_PGM = CalcVOVP_PGM(outputRailData.RTOV_OVP, outputRailData.RBOV_OVP, outputRailData.icPara.Vref, outputRailData.OutputVol);

            #endregion

            // The remote output voltage uses the LC filter enable and sensing-location flags, the
            // output voltage, load current and the filter DCRs.
            OutputVoltageRemoteActual = CalcOutputVoltageRemoteActual(outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal,
                outputRailData.OutputLCFilterSensingIsRemote, outputRailData.OutputVol, outputRailData.OutputCur,
                outputRailData.DCRs);

            // The remote ripple combines the settled output capacitor locals and the bulk set with
            // the filter's bulk and ceramic sets, Ls and DCRs, under the same filter flags.
            VoutRemoteRipplePkPk = CalcVoutRemoteRipplePkPk(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, 
                COUT_DESIGN_Number, COUT_DESIGN, w_COUT_DESIGN_ESL, w_COUT_DESIGN_ESR, outputRailData.Numb, 
                outputRailData.Cob, outputRailData.ESLb, outputRailData.ESRb, outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal,
                outputRailData.OutputLCFilterSensingIsRemote, outputRailData.Cocf, outputRailData.ESRcf,
                outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Cobf, outputRailData.ESRbf,
                outputRailData.ESLbf, outputRailData.Numbf, outputRailData.Ls, outputRailData.DCRs);
            
            // The remote ripple percent divides the ripple against OutputVoltageRemoteActual, so
            // it must stay after both of those assignments.
            VoutRemoteRipplePercent = CalcVoutRemoteRipplePercent(VoutRemoteRipplePkPk, OutputVoltageRemoteActual);
            // RHPZeroFreq is set to 0 on every buck update, whatever the rail's inputs are.
            RHPZeroFreq = 0;
        }
    }
}
