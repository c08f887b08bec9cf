/*
 * Sizes a converter's feedback compensator, frequency-set resistors and UV/OV resistor dividers,
 * and computes the values those parts produce. The two compensator suggestion methods evaluate
 * TransferFunc.Gcv at the desired crossover and derive the gain needed for unity loop gain along
 * with candidate pole and zero positions. The CalcUser methods turn a gain in dB plus chosen zero
 * and pole frequencies into C1, R2, C3, R3 and C2, where R2 needs C1 and C2 needs R2. Frequency
 * programming branches on the FreqSetType string: CalcSuggestRfreq and CalcSuggestRfreq2 solve for
 * resistors, and CalcSwitchingFrequencyProgrammed applies the forward formula for the same code,
 * using the same FreqSet and Int fields. The UV and OV methods chain the same way: RTUV feeds
 * RBUV, CalcVSU's start-up voltage feeds CalcVSD, and the three OV suggestions reproduce the latch
 * voltage through CalcVOV_Latch.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows;
using System.Data.Objects;


namespace GalroNia
{
    public partial class CircuitPara : Control
    {
        /// <summary>
        /// Returns wup01/(2π), which is ten times FcDesired; for example, FcDesired = 50 kHz
        /// returns 500 kHz. Its plant evaluation and intermediate steps are the same as in
        /// CalcCompensatorGainSuggest.
        /// </summary>
        public double CalcP2Suggest(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double Roth, double NPh,
            double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual,
            double NomVin,
            double VinForCalc, double OutputVol,
            double IoForCalc,
            double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
            double Lo, double DCR,
            double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double gm,
            double Rsense, double CurrentSensingConfigurationType,
            double CompConfigurationType, bool HasInterComp, bool CanDisableInterComp,
            double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, bool CanDisableOtherGmForPara,
            double NIc,
            double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
            double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
            bool IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology,
            double OutputCur, double RdsSync,
            double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType,
            double RemoteSenseAmpR, double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod,
            double C1Actual, double C3Actual, double R2Actual, string Mode,

            bool HasNoKcGainForStdDCRSensing, bool HasAthFixed, double FixedAth,
            double CurrentSensingAmpRx, double CurrentSensingAmpGm,
            double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2,
            double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter,
            bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC,

            double Cobf, double ESRbf, double ESLbf, double Numbf,
            double Cocf, double ESRcf, double ESLcf, double Numcf,
            double Ls, double DCRs,
            bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote
            )
        {

            // Converts degrees to radians, so 60° becomes π/3 ≈ 1.047 rad.
            double pmRad = PhaseMarginDesired * (pi / 180);
            double tmpfc = FcDesired;
            double switchingFreq = SwitchingFreq;
            double vinForCalc = VinForCalc;
            double outputVol = OutputVol;
            double ioForCalc = IoForCalc;

            var tf = new GalroNia.TransferFunc();
            // Gives the complex control-to-output response at the crossover frequency. The
            // magnitude and phase read from it set the gain and phase the compensator must supply.
            var gcvAtFc = tf.Gcv(tmpfc,
                Cob, ESRb, ESLb, Numb,
                EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                vinForCalc, outputVol, ioForCalc, switchingFreq,
                Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType,
                Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType,
                CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC,
                UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx,
                IsSynchronous, TonMin, RdsControl, Vdiode, PartTopology,
                OutputCur, RdsControl, RdsSync,
                IoutProgType, IlimRangeSelectedMaxValue,
                SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth,
                CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2,
                CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3,
                CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC,
                Cobf, ESRbf, ESLbf, Numbf,
                Cocf, ESRcf, ESLcf, Numcf,
                Ls, DCRs,
                OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote
                );
            var gcvMag = gcvAtFc.Magnitude;
            // Phase returns degrees here, because the next line converts its result with π/180.
            var gcvPhase = Phase(gcvAtFc);
            var gcvPhaseRad = gcvPhase * (pi / 180);

            // This is the phase the compensator must add at crossover to reach the desired margin.
            // For example, a plant phase of −150° (−2.618 rad) with a 60° margin gives 2.618 −
            // 3.1416 + 1.047 ≈ 0.524 rad, or 30°.
            var polephase = -gcvPhaseRad - pi + pmRad;


            // This is the compensator gain that makes loop gain exactly 1 at crossover; |Gcv| =
            // 0.1 needs 10. If the magnitude is zero, the result is +∞.
            var gainNeeded = Convert.ToDouble(1) / gcvMag;
            // Uses the bulk ESR zero when the total bulk capacitance is more than twice the total
            // ceramic capacitance, and otherwise uses π·fsw (half the switching frequency in
            // rad/s). Example: 2×100 µF bulk against 4×22 µF ceramic gives 200 µF > 176 µF, so
            // with ESRb = 10 mΩ this is 1/(0.01·100e-6) = 1e6 rad/s. Only one Cob enters the ESR
            // product.
            var wup1 = Numb * Cob > 2 * EquivNumc * EquivCoc ? Convert.ToDouble(1) / (ESRb * Cob) : pi * switchingFreq;
            // Places a high-frequency pole one decade above crossover, in rad/s.
            var wup01 = 2 * pi * tmpfc * 10;
            var f2 = 2 * pi * tmpfc;
            var f21 = f2 / wup1;
            var phasez1 = Math.Atan(f21);
            var f1 = f2 / wup01;
            // Because wup01 is always ten times ωc, this phase is always atan(0.1) ≈ 5.7°.
            var phasep0 = Math.Atan(f1);
            // Halves the sum of 90°, the required boost and the two high-frequency phase terms to
            // get the angle used to place the lower corner.
            double polephase2 = (pi / 2 + polephase + phasez1 + phasep0) / 2;

            var tp = Math.Tan(polephase2);
            // A 45° angle puts wdown1 at ωc itself. Larger angles move it below crossover. When
            // the angle is near 0, tan goes to 0 and the result grows without bound.
            var wdown1 = f2 / tp;
            // Despite the name, this holds the total output capacitance (bulk count × value plus
            // ceramic count × value), not a frequency.
            var wo = Convert.ToDouble(Numb * Cob + EquivNumc * EquivCoc);
            var fLC = Lo / NPh * wo;
            // This is the LC resonance in rad/s, using the phase-paralleled inductance Lo/NPh.
            // Example: Lo = 1 µH, NPh = 2 and 200 µF give 1/√(0.5e-6·200e-6) = 1e5 rad/s.
            var wdown2 = 1 / Math.Pow(fLC, 0.5);
            // Keeps the lower of the phase-derived corner and the LC resonance.
            var wdown3 = wdown1 > wdown2 ? wdown2 : wdown1;
            var wdown21 = wdown3;
            var p2 = gainNeeded * wdown3 / (2 * pi * tmpfc / wdown21);
            var p3 = gainNeeded * wdown3 / (wup1 / wdown21);
            // Both candidates equal gainNeeded·wdown3²; p4 divides that by whichever is smaller,
            // ωc or wup1.
            var p4 = wup1 > 2 * pi * tmpfc ? p2 : p3;

            var p1 = wup01 / (2 * pi);




            return p1;
        }
        /// <summary>
        /// Returns the suggested compensator gain in dB, 20·log10|p4|, so p4 = 1000 gives 60 dB. It
        /// follows the same steps as CalcP2Suggest up to p4. The dB value is the form CalcUserC1
        /// expects.
        /// </summary>
        public double CalcCompensatorGainSuggest(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double Roth, double NPh,
            double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual,
            double NomVin,
            double VinForCalc, double OutputVol,
            double IoForCalc,
            double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
            double Lo, double DCR,
            double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double gm,
            double Rsense, double CurrentSensingConfigurationType,
            double CompConfigurationType, bool HasInterComp, bool CanDisableInterComp,
            double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, bool CanDisableOtherGmForPara,
            double NIc,
            double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
            double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
             bool IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology,
             double OutputCur, double RdsSync,
             double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType,
            double RemoteSenseAmpR, double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod,

            double C1Actual, double C3Actual, double R2Actual, string Mode,

            bool HasNoKcGainForStdDCRSensing, bool HasAthFixed, double FixedAth,
            double CurrentSensingAmpRx, double CurrentSensingAmpGm,
            double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2,
            double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter,
            bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC,
            double Cobf, double ESRbf, double ESLbf, double Numbf,
            double Cocf, double ESRcf, double ESLcf, double Numcf,
            double Ls, double DCRs,
            bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote

            )
        {
            double pmRad = PhaseMarginDesired * (pi / 180);
            double tmpfc = FcDesired;
            double switchingFreq = SwitchingFreq;
            double vinForCalc = VinForCalc;
            double outputVol = OutputVol;
            double ioForCalc = IoForCalc;

            var tf = new GalroNia.TransferFunc();
            var gcvAtFc = tf.Gcv(tmpfc,
                Cob, ESRb, ESLb, Numb,
                EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                vinForCalc, outputVol, ioForCalc, switchingFreq,
                Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType,
                Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType,
                CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC,
                UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx,
                IsSynchronous, TonMin, RdsControl, Vdiode, PartTopology,
                OutputCur, RdsControl, RdsSync,
                IoutProgType, IlimRangeSelectedMaxValue,
                SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode,
                 HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth,
                 CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2,
                CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3,
                CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC,
                Cobf, ESRbf, ESLbf, Numbf,
                 Cocf, ESRcf, ESLcf, Numcf,
                  Ls, DCRs,
                OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote
                );
            var gcvMag = gcvAtFc.Magnitude;
            var gcvPhase = Phase(gcvAtFc);
            var gcvPhaseRad = gcvPhase * (pi / 180);

            var polephase = -gcvPhaseRad - pi + pmRad;


            var gainNeeded = Convert.ToDouble(1) / gcvMag;
            var wup1 = Numb * Cob > 2 * EquivNumc * EquivCoc ? Convert.ToDouble(1) / (ESRb * Cob) : pi * switchingFreq;
            var wup01 = 2 * pi * tmpfc * 10;
            var f2 = 2 * pi * tmpfc;
            var f21 = f2 / wup1;
            var phasez1 = Math.Atan(f21);
            var f1 = f2 / wup01;
            var phasep0 = Math.Atan(f1);
            double polephase2 = (pi / 2 + polephase + phasez1 + phasep0) / 2;

            var tp = Math.Tan(polephase2);
            var wdown1 = f2 / tp;
            var wo = Convert.ToDouble(Numb * Cob + EquivNumc * EquivCoc);
            var fLC = Lo / NPh * wo;
            var wdown2 = 1 / Math.Pow(fLC, 0.5);
            var wdown3 = wdown1 > wdown2 ? wdown2 : wdown1;
            var wdown21 = wdown3;
            var p2 = gainNeeded * wdown3 / (2 * pi * tmpfc / wdown21);
            var p3 = gainNeeded * wdown3 / (wup1 / wdown21);
            var p4 = wup1 > 2 * pi * tmpfc ? p2 : p3;
            var p5 = p4;
            // Math.Abs keeps the logarithm's argument non-negative. A p4 of 0 yields −∞ dB.
            double gs = 20 * Math.Log10(Math.Abs(p4));

            return gs;
        }
        /// <summary>
        /// Converts the dB gain back to linear and sets C1 so that 1/(RfbTop·C1) equals that gain.
        /// Example: 40 dB gives 100, and with RfbTop = 10 kΩ that yields C1 = 1/(1e4·100) = 1 µF.
        /// </summary>
        public double CalcUserC1(double RfbTopActual, double userCompensatorGain)
        {
            var tmpgain = userCompensatorGain;

            double compgain = System.Math.Pow(10, tmpgain / 20);
            double C1 = (1 / (RfbTopActual * compgain));
            return C1;
        }
        /// <summary>
        /// Places the zero 1/(R2·C1) at userZ1, so it must be given the C1 from CalcUserC1.
        /// Example: C1 = 1 nF and 10 kHz give R2 = 1/(1e-9·62832) ≈ 15.9 kΩ.
        /// </summary>
        public double CalcUserR2(double C1, double userZ1)
        {

            var w1 = 2 * pi * userZ1;

            var R2 = 1 / (C1 * w1);

            return R2;
        }
        /// <summary>
        /// Places the zero formed by C3 and the top feedback resistor at userZ2. Example: RfbTop =
        /// 10 kΩ and 20 kHz give C3 ≈ 796 pF.
        /// </summary>
        public double CalcUserC3(double RfbTopActual, double userZ2)
        {
            var w1 = 2 * pi * userZ2;

            var C3 = 1 / (RfbTopActual * w1);
            return C3;
        }
        /// <summary>
        /// Makes R3·C3 equal 1/(2π·userP1), matching the wz2 corner computed in the Actual methods.
        /// Example: C3 = 796 pF and 200 kHz give R3 ≈ 1 kΩ.
        /// </summary>
        public double CalcUserR3(double C3, double userP1)
        {
            var w2 = 2 * pi * userP1;
            var tmp = C3 * w2;
            var R3 = 1 / tmp;
            return R3;

        }
        /// <summary>
        /// Sets C2 from R2 alone. The Actual methods use wp2 = (C1+C2)/(R2·C1·C2), which approaches
        /// 1/(R2·C2) only when C2 is much smaller than C1.
        /// </summary>
        public double CalcUserC2(double R2, double userP2)
        {
            var w3 = 2 * pi * userP2;
            var tmp = R2 * w3;
            var C2 = 1 / tmp;
            return C2;

        }
        /// <summary>
        /// Computes every corner of the network from the fitted parts and returns fz1 =
        /// 1/(2π·R2·C1). Using the earlier example's 15.9 kΩ and 1 nF, this gives back 10 kHz.
        /// </summary>
        public double CalcfZ1Actual(string ControlType, string PartTopology, double NPh, double RfbTopActual, double RfbBotActual,
            double R2Actual, double R3Actual, double C1Actual, double C2Actual, double C3Actual)
        {
            // This corner uses C1 and C2 in parallel against the top feedback resistor.
            var wp0 = 1 / (RfbTopActual * (C1Actual + C2Actual));

            var fp0 = wp0 / (2 * pi);
            var wz1 = 1 / (R2Actual * C1Actual);

            var fz1 = wz1 / (2 * pi);

            // This pole comes from C3 in series with the sum of RfbTop and R3.
            var wp1 = 1 / (C3Actual * (RfbTopActual + R3Actual));
            var fp1 = wp1 / (2 * pi);

            var wz2 = 1 / (R3Actual * C3Actual);

            var fz2 = wz2 / (2 * pi);
            // Equal to 1/(R2·Cseries), where Cseries = C1·C2/(C1+C2).
            var wp2 = (C1Actual + C2Actual) / (R2Actual * (C1Actual * C2Actual));

            var fp2 = wp2 / (2 * pi);

            return fz1;
        }
        /// <summary>
        /// Returns fp1 = 1/(2π·C3·(RfbTop+R3)) despite the name. Example: C3 = 796 pF, RfbTop = 10
        /// kΩ and R3 = 1 kΩ give about 18.2 kHz.
        /// </summary>
        public double CalcfZ2Actual(string ControlType, string PartTopology, double NPh, double RfbTopActual, double RfbBotActual,
            double R2Actual, double R3Actual, double C1Actual, double C2Actual, double C3Actual)
        {
            var wp0 = 1 / (RfbTopActual * (C1Actual + C2Actual));

            var fp0 = wp0 / (2 * pi);
            var wz1 = 1 / (R2Actual * C1Actual);

            var fz1 = wz1 / (2 * pi);

            var wp1 = 1 / (C3Actual * (RfbTopActual + R3Actual));
            var fp1 = wp1 / (2 * pi);

            var wz2 = 1 / (R3Actual * C3Actual);

            var fz2 = wz2 / (2 * pi);
            var wp2 = (C1Actual + C2Actual) / (R2Actual * (C1Actual * C2Actual));

            var fp2 = wp2 / (2 * pi);

            return fp1;
        }
        /// <summary>
        /// Returns fz2 = 1/(2π·R3·C3) despite the name. Example: 1 kΩ and 796 pF give about 200
        /// kHz, matching the userP1 used in CalcUserR3.
        /// </summary>
        public double CalcfP1Actual(string ControlType, string PartTopology, double NPh, double RfbTopActual, double RfbBotActual,
           double R2Actual, double R3Actual, double C1Actual, double C2Actual, double C3Actual)
        {
            var wp0 = 1 / (RfbTopActual * (C1Actual + C2Actual));
            var fp0 = wp0 / (2 * pi);
            var wz1 = 1 / (R2Actual * C1Actual);
            var fz1 = wz1 / (2 * pi);
            var wp1 = 1 / (C3Actual * (RfbTopActual + R3Actual));
            var fp1 = wp1 / (2 * pi);
            var wz2 = 1 / (R3Actual * C3Actual);
            var fz2 = wz2 / (2 * pi);
            var wp2 = (C1Actual + C2Actual) / (R2Actual * (C1Actual * C2Actual));
            var fp2 = wp2 / (2 * pi);
            return fz2;
        }

        /// <summary>
        /// Returns fp2 from R2 and the series combination of C1 and C2. Example: R2 = 15.9 kΩ, C1 =
        /// 1 nF and C2 = 50 pF give a series value of 47.6 pF and about 210 kHz.
        /// </summary>
        public double CalcfP2Actual(string ControlType, string PartTopology, double NPh, double RfbTopActual, double RfbBotActual,
           double R2Actual, double R3Actual, double C1Actual, double C2Actual, double C3Actual)
        {
            var wp0 = 1 / (RfbTopActual * (C1Actual + C2Actual));
            var fp0 = wp0 / (2 * pi);
            var wz1 = 1 / (R2Actual * C1Actual);
            var fz1 = wz1 / (2 * pi);
            var wp1 = 1 / (C3Actual * (RfbTopActual + R3Actual));
            var fp1 = wp1 / (2 * pi);
            var wz2 = 1 / (R3Actual * C3Actual);
            var fz2 = wz2 / (2 * pi);
            var wp2 = (C1Actual + C2Actual) / (R2Actual * (C1Actual * C2Actual));
            var fp2 = wp2 / (2 * pi);
            return fp2;
        }
        /// <summary>
        /// Only FreqSetType "2" yields a non-zero voltage, inverting the linear map f =
        /// Vfreq·FreqSetConstant + FreqSetOffset used by CalcSwitchingFrequencyProgrammed. Example:
        /// offset 100000, constant 200000 and f = 500000 give 2. Every other code returns 0.
        /// </summary>
        public double CalcSuggestVfreq(double SwitchingFreqDesired)
        {
            double retVal;
            switch (this.FreqSetType)
            {
                case "0": //"Frequency_based_on_RFREQ";
                    retVal = 0;
                    break;
                case "1": //"Rfreq_based_on_Frequency";
                    retVal = 0;
                    break;
                case "2": //"Rfreq_based_on_VFREQ";
                    retVal = (SwitchingFreqDesired - this.FreqSetOffset) / this.FreqSetConstant;
                    break;
                case "3": //"Frequency_based_on_VIN_VON";
                    retVal = 0;
                    break;
                case "9":
                    retVal = 0;
                    break;
                case "10":
                    retVal = 0;
                    break;
                case "11":
                    retVal = 0;
                    break;
                default:
                    retVal = 0;
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Every branch assigns Rfreq before it is read, so the result depends on the frequency-set
        /// fields, the voltages and Rfreq2. Each branch inverts the branch with the same code in
        /// CalcSwitchingFrequencyProgrammed.
        /// </summary>
        public double CalcSuggestRfreq(double SwitchingFreqDesired, double Vin, double Vout, double Vvon, double Vb,
            double Rfreq2, double Rfreq)
        {
            double Vio = 0;
            double tmpVal = 0;
            switch (this.FreqSetType)
            {
                case "0": //"Frequency_based_on_RFREQ";
                    // Inverts f = FreqSetConstant/(R − FreqSetOffset), solving for R.
                    tmpVal = FreqSetConstant / SwitchingFreqDesired + this.FreqSetOffset;
                    // With an internal resistor in parallel, this solves for the external part so
                    // the combination equals tmpVal. Example: a 100 kΩ target with a 400 kΩ
                    // internal resistor gives 1/(1e-5 − 2.5e-6) ≈ 133 kΩ.
                    if (this.HasInterFreqSet)
                        Rfreq = 1 / ((1 / tmpVal) - (1 / this.IntFreqSetR));
                    else
                        Rfreq = tmpVal;
                    break;
                case "1": //"Rfreq_based_on_Frequency";
                    // Inverts the linear map f = R·FreqSetConstant + FreqSetOffset.
                    tmpVal = (SwitchingFreqDesired - this.FreqSetOffset) / this.FreqSetConstant;
                    if (this.HasInterFreqSet)
                        Rfreq = 1 / ((1 / tmpVal) - (1 / this.IntFreqSetR));
                    else
                        Rfreq = tmpVal;
                    break;
                case "2"://"Rfreq_based_on_VFREQ";
                    // A tmpVal of 0 makes 1/tmpVal equal +∞ in double arithmetic, and 1/(∞ − x) is
                    // 0, so Rfreq ends up 0 either way. The default branch behaves the same.
                    tmpVal = 0;
                    if (this.HasInterFreqSet)
                        Rfreq = 1 / ((1 / tmpVal) - (1 / this.IntFreqSetR));
                    else
                        Rfreq = tmpVal;
                    break;
                case "3": //"Frequency_based_on_VIN_VON";
                    Vio = Vin / VionConstant;
                    // When the part fixes its own Vvon pin source, the matching voltage replaces
                    // the caller's Vvon. An unrecognised IntVvon string leaves the argument as it
                    // was.
                    if (this.HasInterVvonFixed)
                    {
                        if (this.IntVvon == "Vout") Vvon = Vout;
                        else if (this.IntVvon == "Vin") Vvon = Vin;
                        else if (this.IntVvon == "INTVCC") Vvon = this.IntVcc;
                    }

                    // The Vvon clamps are applied here, after any internal override.
                    if (Vvon < this.VvonClampLow) Vvon = this.VvonClampLow;
                    if (Vvon > this.VvonClampHigh) Vvon = this.VvonClampHigh;

                    // Solves the case "3" forward formula f = (Vio/R − (Vb −
                    // Vio)/Rfreq2)·Vout/(Vin·Vvon·K) for R.
                    tmpVal = Vio / (SwitchingFreqDesired * Vin * Vvon * FreqSetConstant / Vout + (Vb - Vio) / Rfreq2);
                    if (this.HasInterFreqSet)
                        Rfreq = 1 / ((1 / tmpVal) - (1 / this.IntFreqSetR));
                    else
                        Rfreq = tmpVal;
                    break;
                case "4"://"Frequency_based_on_Vout_Vvon"
                    // This override list also accepts "0.7V", which case "3" does not.
                    if (this.HasInterVvonFixed)
                    {
                        if (this.IntVvon == "Vout") Vvon = Vout;
                        else if (this.IntVvon == "Vin") Vvon = Vin;
                        else if (this.IntVvon == "INTVCC") Vvon = this.IntVcc;
                        else if (this.IntVvon == "0.7V") Vvon = 0.7;
                    }

                    // Inverts f = Vout/(Vvon·R·FreqSetConstant).
                    tmpVal = Vout / (Vvon * SwitchingFreqDesired * FreqSetConstant);
                    if (this.HasInterFreqSet)
                        Rfreq = 1 / ((1 / tmpVal) - (1 / this.IntFreqSetR));
                    else
                        Rfreq = tmpVal;
                    break;
                // Computes Rfreq only above IntFs. CalcSuggestRfreq2 computes Rfreq2 only below
                // IntFs, so in any call one resistor gets the formula and the other gets 10000000;
                // at exactly IntFs, both get 10000000. The formula inverts the case "8" forward
                // expression, with Rfreq2 passed in.
                case "8"://"Rfreq2_based_on_Frequency";
                    if (SwitchingFreqDesired > IntFs)
                    {
                        tmpVal = FreqSetConstant / (SwitchingFreqDesired + (FreqSetConstant * (IntVcc - VionConstant) / (Rfreq2 * VionConstant)));
                        if (this.HasInterFreqSet)
                            Rfreq = 1 / ((1 / tmpVal) - (1 / this.IntFreqSetR));
                        else
                            Rfreq = tmpVal;
                    }
                    else
                        Rfreq = 10000000;
                    break;
                // Solves the case "9" forward formula for Rfreq, taking the other resistor to be
                // VoltageToResistorFactor. Expanding tt1·TotalI gives (IntVcc/1e7 + IntIfset)/V −
                // 1/1e7, so 1/R = (IntVcc/1e7 + IntIfset)/V − 1/1e7 − 1/IntFreqSetR.
                case "9": //"Rfreq2_linear_based_on_Frequency_and_FREQ_slope";
                    double VoltageToResistorFactor = 10000000;
                    double myV = (SwitchingFreqDesired - this.FreqSetOffset) / this.FreqSetConstant;
                    double tt1 = 1 / myV;
                    double Vifset = this.IntVcc - myV;
                    double Iifset = Vifset / VoltageToResistorFactor;
                    double TotalI = Iifset + this.IntIfset;
                    double tt2 = 1 / this.IntFreqSetR;
                    double tt3 = tt1 * TotalI - tt2;
                    double tt4 = 1 / tt3;
                    Rfreq = tt4;

                    // Negative results and results above 10000000 are both replaced by 10000000.
                    if (Rfreq < 0) Rfreq = 10000000;
                    if (Rfreq > 10000000) Rfreq = 10000000;

                    break;
                case "10":
                    // FreqSetOffset serves as the exponent here: R = K·f^offset, which inverts f =
                    // (K/R)^(−1/offset) in the forward method.
                    Rfreq = this.FreqSetConstant * Math.Pow(SwitchingFreqDesired, this.FreqSetOffset);
                    if (Rfreq < 0) Rfreq = 10000000;
                    if (Rfreq > 10000000) Rfreq = 10000000;
                    break;

                case "11":
                    // Works with frequency in thousands, R = K·(f/1000)^exp·1000, and inverts the
                    // case "11" forward formula.
                    Rfreq = this.FreqSetConstant * Math.Pow(SwitchingFreqDesired / 1000, this.FreqSetExponent) * 1000;
                    if (Rfreq < 0) Rfreq = 10000000;
                    if (Rfreq > 10000000) Rfreq = 10000000;
                    break;
                case "12":
                    // Inverts f = K·R^exp + offset. If (f − offset)/K is negative and the exponent
                    // is fractional, Math.Pow returns NaN. NaN fails both comparisons below and
                    // reaches FindResistorValue as NaN.
                    Rfreq = Math.Pow((SwitchingFreqDesired - this.FreqSetOffset) / this.FreqSetConstant, 1 / this.FreqSetExponent)                        
;                    if (Rfreq < 0) Rfreq = 10000000;
                    if (Rfreq > 10000000) Rfreq = 10000000;
                    break;

                default:
                    tmpVal = 0;
                    if (this.HasInterFreqSet)
                        Rfreq = 1 / ((1 / tmpVal) - (1 / this.IntFreqSetR));
                    else
                        Rfreq = tmpVal;
                    break;
            }

            // Every branch's result, including the 10000000 caps and zeros, passes through
            // FindResistorValue before return.
            Rfreq = FindResistorValue(Rfreq);

            return Rfreq;
        }

        /// <summary>
        /// Only FreqSetType "8" and "9" produce a second resistor. Every other code passes 0 to
        /// FindResistorValue.
        /// </summary>
        public double CalcSuggestRfreq2(double SwitchingFreqDesired, double Vin, double Vout, double Vvon, double Vb,
            double Rfreq2, double Rfreq)
        {
            double Rfreq_2;

            switch (this.FreqSetType)
            {
                case "8":
                    if (SwitchingFreqDesired < IntFs)
                    {
                        // Folds the internal resistor in parallel with the external Rfreq first.
                        // Example: 100 kΩ in parallel with 400 kΩ is 80 kΩ.
                        if (this.HasInterFreqSet)
                            Rfreq = Rfreq * IntFreqSetR / (Rfreq + IntFreqSetR);
                        else
                            Rfreq = Rfreq;

                        // Solves the case "8" forward formula for Rfreq2: K(IntVcc −
                        // VionConstant)/(Rfreq2·VionConstant) = K/R − f.
                        Rfreq_2 = FreqSetConstant * (IntVcc - VionConstant) / ((FreqSetConstant / Rfreq - SwitchingFreqDesired) * VionConstant);
                    }
                    else
                        Rfreq_2 = 10000000;
                    break;
                case "9":
                    // This mirrors case "9" of CalcSuggestRfreq with the roles swapped: Rfreq is
                    // taken to be 10000000 here, and Rfreq2 is solved for.
                    double VoltageToResistorFactor = 10000000;
                    var ext2 = VoltageToResistorFactor;
                    double tt = (SwitchingFreqDesired - this.FreqSetOffset) / this.FreqSetConstant;
                    var Vifset = this.IntVcc - tt;

                    var R0 = 1 / this.IntFreqSetR;
                    var R1 = 1 / ext2;

                    var R = R0 + R1;
                    var pj = tt * R;
                    var pk = pj - this.IntIfset;
                    // From V·(1/IntFreqSetR + 1/1e7) − IntIfset = (IntVcc − V)/Rfreq2, which is
                    // the forward node equation rearranged.
                    var nh = Vifset / pk;
                    Rfreq_2 = nh;

                    if (Rfreq_2 < 0) Rfreq_2 = 10000000;
                    if (Rfreq_2 > 10000000) Rfreq_2 = 10000000;

                    break;
                default:
                    Rfreq_2 = 0;
                    break;
            }

            Rfreq_2 = FindResistorValue(Rfreq_2);

            return Rfreq_2;
        }


        /// <summary>
        /// Computes the switching frequency from the programmed resistors or voltage, using the
        /// formula selected by FreqSetType. For codes "0" to "4", "8" and the default, the internal
        /// resistor is first combined in parallel with Rfreq; for "9", it enters the conductance
        /// sum instead.
        /// </summary>
        public double CalcSwitchingFrequencyProgrammed(double Vfreq,
            double Rfreq, double Vin, double Vout,
            double Vvon, double Vb, double Rfreq2,
             double SwitchingFreqDesired)
        {
            double Vio = 0;

            double retVal, tmpRfreq;
            switch (this.FreqSetType)
            {
                case "0": //"Frequency_based_on_RFREQ";
                    if (this.HasInterFreqSet)
                        Rfreq = Rfreq * IntFreqSetR / (Rfreq + IntFreqSetR);
                    // Example with offset 0: Rfreq = 100 kΩ and FreqSetConstant = 5e10 give 500
                    // kHz.
                    retVal = FreqSetConstant / (Rfreq - this.FreqSetOffset);
                    break;
                case "1"://"Rfreq_based_on_Frequency";
                    if (this.HasInterFreqSet)
                        Rfreq = Rfreq * IntFreqSetR / (Rfreq + IntFreqSetR);
                    retVal = Rfreq * this.FreqSetConstant + this.FreqSetOffset;
                    break;
                case "2"://"Rfreq_based_on_VFREQ";
                    if (this.HasInterFreqSet)
                        Rfreq = Rfreq * IntFreqSetR / (Rfreq + IntFreqSetR);
                    retVal = Vfreq * this.FreqSetConstant + this.FreqSetOffset;
                    break;
                case "3": //"Frequency_based_on_VIN_VON";
                    if (this.HasInterFreqSet)
                        Rfreq = Rfreq * IntFreqSetR / (Rfreq + IntFreqSetR);
                    Vio = Vin / VionConstant;
                    if (this.HasInterVvonFixed)
                    {
                        if (this.IntVvon == "Vout") Vvon = Vout;
                        else if (this.IntVvon == "Vin") Vvon = Vin;
                        else if (this.IntVvon == "INTVCC") Vvon = this.IntVcc;
                    }
                    // Vio is Vin scaled down by VionConstant. The current through Rfreq, minus the
                    // current Vb pushes through Rfreq2, sets the frequency.
                    retVal = (Vio / Rfreq - (Vb - Vio) / Rfreq2) * Vout / (Vin * Vvon * FreqSetConstant);
                    break;
                case "4"://"Frequency_based_on_Vout_Vvon":
                    if (this.HasInterFreqSet)
                        Rfreq = Rfreq * IntFreqSetR / (Rfreq + IntFreqSetR);
                    Vio = VionConstant;
                    Vb = Vin;
                    if (this.HasInterVvonFixed)
                    {
                        if (this.IntVvon == "Vout") Vvon = Vout;
                        else if (this.IntVvon == "Vin") Vvon = Vin;
                        else if (this.IntVvon == "INTVCC") Vvon = this.IntVcc;
                        else if (this.IntVvon == "0.7V") Vvon = 0.7;
                    }
                    retVal = Vout / (Vvon * Rfreq * this.FreqSetConstant);
                    break;
                case "8"://"Rfreq2_based_on_Frequency";
                    if (this.HasInterFreqSet)
                        tmpRfreq = Rfreq * IntFreqSetR / (Rfreq + IntFreqSetR);
                    else
                        tmpRfreq = Rfreq;
                    // Subtracting the Rfreq2 term lowers the frequency as Rfreq2 gets smaller. In
                    // CalcSuggestRfreq, the 10000000 value makes that term small.
                    retVal = FreqSetConstant / tmpRfreq - (FreqSetConstant * (IntVcc - VionConstant) / (Rfreq2 * VionConstant));
                    break;
                case "9":
                    // The node voltage is the current injected (IntVcc through Rfreq2, plus
                    // IntIfset) divided by the total conductance of the internal resistor, Rfreq
                    // and Rfreq2. It then maps linearly to frequency via FreqSetConstant and
                    // FreqSetOffset.
                    double rt1 = IntVcc / Rfreq2 + IntIfset;
                    double rt2 = 1 / IntFreqSetR;
                    double rt3 = 1 / Rfreq;
                    double rt4 = 1 / Rfreq2;
                    double nr = rt2 + rt3 + rt4;
                    double tr = rt1 / nr;
                    double dw = tr * FreqSetConstant;
                    double aw = dw + FreqSetOffset;
                    retVal = aw;
                    double SwitchFreq1 = ((IntVcc / Rfreq2) + IntIfset) / (1 / IntFreqSetR + 1 / Rfreq + 1 / Rfreq2) * FreqSetConstant + FreqSetOffset;
                    break;
                case "10":
                    double Rfreq_ = (FreqSetConstant / (Rfreq));
                    double ex = -1 / (FreqSetOffset);
                    // Raises K/R to −1/FreqSetOffset, undoing R = K·f^offset. An offset of 0 gives
                    // an exponent of −∞.
                    double SwitchFreq1_ = Math.Pow(Rfreq_, ex);
                    retVal = SwitchFreq1_;
                    break;
                case "11":                    
                    double a = Rfreq / 1000 / FreqSetConstant;
                    double an = 1 / FreqSetExponent;
                    // Works in thousands: R/1000/K raised to 1/exp, then scaled back up by 1000.
                    double SwitchFreq1_1k_1 = Math.Pow(a, an) * 1000;
                    retVal = SwitchFreq1_1k_1;
                    break;

                case "12":
                    double SwitchFreq1_1k = FreqSetConstant * Math.Pow(Rfreq, FreqSetExponent) + FreqSetOffset;
                    retVal = SwitchFreq1_1k;
                    break;

                default:
                    if (this.HasInterFreqSet)
                        Rfreq = Rfreq * IntFreqSetR / (Rfreq + IntFreqSetR);
                    retVal = FreqSetConstant / (Rfreq - this.FreqSetOffset);
                    break;
            }

            // Rounds to the nearest 1000, so 487600 becomes 488000. Math.Round rounds exact halves
            // to even, so 2500 becomes 2000.
            retVal = Math.Round(retVal / 1000, 0) * 1000;

            return retVal;
        }

        /// <summary>
        /// Conduction loss of the freewheeling diode for one phase: Vf·(Io/NPh)·(1 − Vo/Vin).
        /// Example: 20 A over 2 phases at 0.5 V, with 12 V in and 3 V out, gives 10·0.5·0.75 = 3.75
        /// W. It returns 0 when the configuration type is 0.
        /// </summary>
        public double CalcPLossmaxOnNonSynchronousDiode(double Io, double NPh, double Vforward,
            double Vin, double Vo, double SynchronousOrNonSynchronousConfigurationType)
        {
            double Iomax = Io / NPh;
            double retVal = Vforward * Iomax * (1 - Vo / Vin);

            if (SynchronousOrNonSynchronousConfigurationType == 0)
                retVal = 0;

            return retVal;
        }

        #region function
        #region vref
        /// <summary>
        /// Non-zero only for VoutProgType 2. LOW_RANGE uses list entries 0 and 1, HIGH_RANGE uses
        /// entries 2 and 3, and any other selection leaves the ratio at 0. Example: Rt = 10000 and
        /// Ds = 10000 with Vo = 1.8 give 0.9. Too few list entries cause an
        /// ArgumentOutOfRangeException.
        /// </summary>
        public double CalcVrefForProgrammingVout(double Vo, string DividerSelection, int VoutProgType)
        {
            double retVal = 0;
            if (VoutProgType == 2)
            {
                double Vb = 0;
                double Rt = 0;
                double Ds = 0;

                List<double> DividerSelectionAsList = GetDividerSelectionsAsList();
                if (DividerSelection == "LOW_RANGE")
                {
                    Rt = DividerSelectionAsList[0];
                    Ds = DividerSelectionAsList[1];
                    Vb = Ds / (Rt + Ds);
                }
                else if (DividerSelection == "HIGH_RANGE")
                {
                    Rt = DividerSelectionAsList[2];
                    Ds = DividerSelectionAsList[3];
                    Vb = Ds / (Rt + Ds);
                }
                else
                { }


                retVal = Vb * Vo;
            }
            return retVal;
        }
        /// <summary>
        /// Semicolons become commas before splitting, and empty entries are dropped, so "10,20;;30"
        /// gives [10, 20, 30]. Parsing uses en-US, so the decimal point is '.' whatever the user's
        /// culture is. Any entry that does not parse throws FormatException.
        /// </summary>
        public List<double> GetDividerSelectionsAsList()
        {
            string cultureInfo = "en-US";
            string[] delimiter = { ",", ";" };
            List<double> mylist = new List<double>();
            string retStr = DividerSelectionsString.Replace(';', ',');
            string[] values = retStr.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < values.Length; i++)
            {
                double temp = Double.Parse(values[i].ToString(), System.Globalization.CultureInfo.GetCultureInfo(cultureInfo));
                mylist.Add(temp);
            }
            return mylist;
        }
        #endregion vref
        #region UV
        public double CalcRHYST_Sug()
        {
            double retVal = Meg;
            return retVal;
        }
        /// <summary>
        /// The 0.3 V margin ties INTVCC to the desired shutdown level: below Vsd_desired + 0.3, the
        /// local INTVCC is lowered to Vsd_desired − 0.3. Example: Vsu 10, Vsd 8, INTVCC 5 and a
        /// floating RUN pin keep INTVCC at 5, which gives a Vsuprst of 5. The result is
        /// (2/5)·RHYST, so 400 kΩ for RHYST = 1 MΩ.
        /// </summary>
        public double CalcRTUV_Sug(double VstartUp_Desired, double Vsd_desired, double INTVCC, string Vrun, double RHYST)
        {
            double Vsuprst = 0;
            double Vum = 0.3;
            string culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            var isPrunNum = CheckIfNumAndReturnManyConsiderCulture(Vrun, culture);
            // Item2 of the returned tuple becomes the numeric RUN voltage. A FLOAT spelling
            // overrides it with INTVCC below.
            double Vprun = isPrunNum.Item2;

            if (Vsd_desired >= INTVCC + Vum)
            { }
            else
            {
                INTVCC = Vsd_desired - Vum;
            }

            // Only the three listed spellings count as floating; other casings do not.
            if (Vrun == "FLOAT" || Vrun == "Float" || Vrun == "float") Vprun = INTVCC;

            if (Vprun >= INTVCC - Vum)
                Vsuprst = INTVCC;
            else
                Vsuprst = Vprun + Vum;


            double retVal = (VstartUp_Desired - Vsd_desired) / Vsuprst * RHYST;
            retVal = FindResistorValue(retVal);
            return retVal;
        }
        public double CalcRBUV_Sug(double VstartUp_Desired, double Vsd_desired, double INTVCC, string Vrun,
            double RTUVSuggest, double RHYST)
        {
            double Vsuprst = 0;
            double Vum = 0.3;
            double Vref = 0.5;
            string culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            var isPrunNum = CheckIfNumAndReturnManyConsiderCulture(Vrun, culture);
            double Vprun = isPrunNum.Item2;

            if (Vsd_desired >= INTVCC + Vum)
            { }
            else
            {
                INTVCC = Vsd_desired - Vum;
            }

            if (Vrun == "FLOAT" || Vrun == "Float" || Vrun == "float") Vprun = INTVCC;

            if (Vprun >= INTVCC - Vum)
                Vsuprst = INTVCC;
            else
                Vsuprst = Vprun + Vum;

            // The current through RTUV at start-up, minus the current leaving through RHYST at
            // Vref, must flow in RBUV. Continuing the example, 9.5/400k − 0.5/1M = 23.25 µA gives
            // 0.5/23.25 µA ≈ 21.5 kΩ.
            double retVal = Vref / ((VstartUp_Desired - Vref) / RTUVSuggest - Vref / RHYST);
            retVal = FindResistorValue(retVal);
            return retVal;
        }
        public double CalcVSU(double VstartUp_Desired, double Vsd_desired, double INTVCC, string Vrun,
            double RTUV, double RBUV, double RHYST)
        {
            double Vsuprst = 0;
            double Vum = 0.3;
            double Vref = 0.5;
            string culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            var isPrunNum = CheckIfNumAndReturnManyConsiderCulture(Vrun, culture);
            double Vprun = isPrunNum.Item2;

            if (Vsd_desired >= INTVCC + Vum)
            { }
            else
            {
                INTVCC = Vsd_desired - Vum;
            }

            if (Vrun == "FLOAT" || Vrun == "Float" || Vrun == "float") Vprun = INTVCC;

            if (Vprun >= INTVCC - Vum)
                Vsuprst = INTVCC;
            else
                Vsuprst = Vprun + Vum;

            // The start-up voltage is Vref scaled by RTUV over RBUV in parallel with RHYST. The
            // example parts (400 kΩ, 21.5 kΩ, 1 MΩ) give 0.5·(400k/21.05k + 1) ≈ 10 V, reproducing
            // the desired start-up level.
            double retVal = Vref * (RTUV / (RBUV * RHYST / (RBUV + RHYST)) + 1);
            return retVal;
        }
        public double CalcVSD(double Vsu, double Vsd_desired, double INTVCC, string Vrun,
            double RTUV, double RBUV, double RHYST)
        {
            double Vsuprst = 0;
            double Vum = 0.3;
            double Vhys = 0.5;
            string culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            var isPrunNum = CheckIfNumAndReturnManyConsiderCulture(Vrun, culture);
            double Vprun = isPrunNum.Item2;

            if (Vsd_desired >= INTVCC + Vum)
            { }
            else
            {
                INTVCC = Vsd_desired - Vum;
            }

            if (Vrun == "FLOAT" || Vrun == "Float" || Vrun == "float") Vprun = INTVCC;

            if (Vprun >= INTVCC - Vum)
                Vsuprst = INTVCC;
            else
                Vsuprst = Vprun + Vum;

            // The shutdown voltage drops below Vsu by the hysteresis current Vsuprst/RHYST times
            // RTUV. Example: 10 − (5/1M)·400k = 8 V.
            double retVal = Vsu - (Vsuprst / RHYST) * RTUV;

            // The second pass reapplies the INTVCC limit with the shutdown voltage just computed
            // rather than Vsd_desired, starting from INTVCC as the first pass may have lowered it.
            if (retVal >= INTVCC + Vum)
            { }
            else
            {
                INTVCC = retVal - Vum;
            }

            if (Vrun == "FLOAT" || Vrun == "Float" || Vrun == "float") Vprun = INTVCC;

            if (Vprun >= INTVCC - Vum)
                Vsuprst = INTVCC;
            else
                Vsuprst = Vprun + Vum;

            retVal = Vsu - (Vsuprst / RHYST) * RTUV;

            return retVal;
        }

        #endregion UV

        #region OV
        /// <summary>
        /// VOV_Latch cancels out, so the result is 1/(2·IOVThreshold) for any non-zero input. An
        /// input of 0 gives 0/0, which is NaN.
        /// </summary>
        public double CalcRBOV_Sug(double VOV_Latch)
        {
            double IOVThreshold = 2.0000001899898097e-05;
            double tmp = VOV_Latch / IOVThreshold;
            double retVal = tmp / (Convert.ToDouble(2) * VOV_Latch);
            retVal = FindResistorValue(retVal);
            return retVal;
        }
        public double CalcRMOV_Sug(double VOV_Latch, double VOV_NonLatch)
        {
            double IOVThreshold = 2.0000001899898097e-05;
            double tmp = VOV_Latch / IOVThreshold;
            // Simplifies to (VOV_Latch/VOV_NonLatch − 1)/(2·IOVThreshold). The result is negative
            // when the non-latch level is above the latch level.
            double retVal = tmp / Convert.ToDouble(2) * (1 / VOV_NonLatch - 1 / VOV_Latch);
            retVal = FindResistorValue(retVal);
            return retVal;
        }
        public double CalcRTOV_Sug(double VOV_Latch, double VOV_NonLatch)
        {
            double IOVThreshold = 2.0000001899898097e-05;
            double tmp = VOV_Latch / IOVThreshold;
            double tmp1 = tmp / (Convert.ToDouble(2) * VOV_Latch);
            double tmp2 = tmp / Convert.ToDouble(2) * (1 / VOV_NonLatch - 1 / VOV_Latch);
            // Subtracts the unrounded RMOV and RBOV values from the total VOV_Latch/IOVThreshold,
            // so the three resistors sum to that total before rounding.
            double retVal = tmp - tmp2 - tmp1;
            retVal = FindResistorValue(retVal);
            return retVal;
        }
        public double CalcVOV_Latch(double RTOV, double RMOV, double RBOV)
        {
            // Gives (total/RBOV)/2. With the unrounded suggestions, total/RBOV = 2·VOV_Latch, so
            // this returns the latch voltage the resistors were sized for.
            double retVal = ((RTOV + RMOV) / RBOV + 1) / Convert.ToDouble(2);
            return retVal;
        }

        #endregion OV
        #endregion function
    }
}
