/*
 * Computes suggested compensation parts and characteristic frequencies for a switching converter,
 * starting from the plant's complex response Gcv evaluated at the desired crossover frequency.
 * From that response the suggestion methods take a gain K and a phase angle. They pick a pole w7
 * from either the bulk output capacitor's ESR or the switching frequency, and set w2 at ten times
 * crossover. They place a zero w3s at a phase midpoint, capped at the output LC double-pole
 * frequency. Each public method repeats this work on its own inputs, uses only the shared pi
 * constant and helper methods, and returns either a part value snapped by FindResistorValue or
 * FindCapacitorValue, or a frequency in hertz.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Numerics;

namespace GalroNia
{
    public partial class CircuitPara : Control
    {
        /// <summary>
        /// Returns a rounded resistor value. It rebuilds the same chain as the other suggestion
        /// methods (Gcv at Fc, w7, w3s clamp), so a change to that chain has to be made in all of
        /// them to keep the suggested values consistent.
        /// </summary>
        public double CalcSuggestR3(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double Roth, double NPh, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double NomVin, double VinForCalc,
            double OutputVol, double IoForCalc, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
            double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double gm, double Rsense, double CurrentSensingConfigurationType,
            double CompConfigurationType, Boolean HasInterComp, Boolean CanDisableInterComp, double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, Boolean CanDisableOtherGmForPara,
            double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
            Boolean IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology, double OutputCur, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue,
            int VoutProgType, double RemoteSenseAmpR, double SenseCdcr2, Boolean dcrSensingNetworkHasCdcr2, double Amod, double C1Actual, double C3Actual, double R2Actual, string Mode, Boolean HasNoKcGainForStdDCRSensing,
            Boolean HasAthFixed, double FixedAth, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter,
            double CurrentSensingAmpCceaFilter, Boolean CanDoUltraLowDCRSensing, Boolean CanDoUltraLowRsenseSensing, double SenseRpDC, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs,
            Boolean OutputLCFilterEnabled, Boolean OutputLCFilterSensingIsLocal, Boolean OutputLCFilterSensingIsRemote)
        {
            double PMrad = PhaseMarginDesired * pi / (float)180;       //desired PM in radians

            double Fc = FcDesired;
            double Fs = SwitchingFreq;

            double VinActual, VoutActual, IoutActual;
            // A fresh TransferFunc is built on every call, so no plant state is carried between
            // suggestion calls or between the methods of this class.
            TransferFunc tf = new TransferFunc();

            VinActual = VinForCalc;
            VoutActual = OutputVol;
            IoutActual = IoForCalc;

            // Gcv is evaluated at only one frequency, the desired crossover Fc, so everything
            // below depends on the plant at that single point.
            Complex z = tf.Gcv(Fc, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, VinActual, VoutActual, IoutActual, Fs, Lo, DCR,
                SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc,
                SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous,
                TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth,
                CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter,
                CurrentSensingAmpCceaFilter, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC,
                Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);

            double AV = z.Magnitude;
            double PhaseRad = Phase(z);

            double PhaseDeg = PhaseRad * pi / 180.0f;

            double PhaseOffsetRad = -PhaseDeg - pi + PMrad;
            // Example: a plant magnitude AV of 20 at Fc gives K = 0.05. A magnitude of zero makes
            // K positive infinity, which then flows into every later product.
            double K = 1.0f / AV;

            double w7;
            // The bulk ESR pole is used only when the bulk bank's total capacitance is more than
            // twice that of the ceramic bank. Example: Numb=2, Cob=100 µF gives 200 µF,
            // EquivNumc=4, EquivCoc=10 µF gives 2×40 µF = 80 µF, so the first branch is taken.
            if (((Numb * Cob) > (2.0f * EquivNumc * EquivCoc)))
            {
                // Uses the capacitance of a single bulk part, Cob, not Numb*Cob. Example: ESRb=10
                // mΩ, Cob=100 µF gives 1/(1e-6) = 1e6 rad/s.
                w7 = 1.0f / (ESRb * Cob);
            }
            else
            {
                // Fallback pole in rad/s equal to half the switching frequency. Example: Fs=500
                // kHz gives about 1.571e6 rad/s.
                w7 = pi * Fs;
            }

            // wc and wb are computed the same way, so they are always equal. w2 is placed one
            // decade above them.
            double wc = 2.0f * pi * Fc;
            double w2 = 10.0f * wc;
            double wb = 2.0f * pi * Fc;
            double wb_by_w7 = wb / w7;
            double wb_by_w7_Atan = Math.Atan(wb_by_w7);
            // Because w2 is always 10·wb, this ratio is always 0.1 and its arctangent is about
            // 0.0997 rad, whatever Fc is.
            double wb_by_w2 = wb / w2;
            double wb_by_w2_Atan = Math.Atan(wb_by_w2);
            // Averages a quarter turn, the phase offset and the two arctangent terms. The tangent
            // of this angle then sets how far below wb the zero w3 lands.
            double Mid_Point = (pi / 2.0f + PhaseOffsetRad + wb_by_w7_Atan + wb_by_w2_Atan) / 2.0f;
            double Mid_Point_Tan = Math.Tan(Mid_Point);
            // A tangent near zero pushes w3 toward infinity, and the cap below then replaces it. A
            // negative tangent makes w3 negative, which is below the cap and is kept.
            double w3 = wb / Mid_Point_Tan;
            // Total output capacitance is bulk count × bulk value plus ceramic count × ceramic
            // value. It is multiplied by the per-phase-shared inductance Lo/NPh to get L·C for the
            // double pole.
            double w8 = Numb * Cob + EquivNumc * EquivCoc;
            double w8s = (Lo / NPh) * w8;
            double w8s_sqrt = Math.Pow(w8s, 0.5);
            // Example: Lo=1 µH, NPh=2, 240 µF total gives w8s = 0.5e-6 × 240e-6 = 1.2e-10 s², a
            // square root of about 1.095e-5 s, and a limit of about 91,290 rad/s.
            double w8s_rec = 1.0f / w8s_sqrt;
            double w3s = 0.0f;

            // Keeps the zero at or below the LC double-pole frequency. With the example limit of
            // about 91,290 rad/s, a w3 of 200,000 rad/s becomes 91,290 rad/s.
            if (w3 > w8s_rec)
            {
                w3s = w8s_rec;
            }
            else
            {
                w3s = w3;
            }

            double wea = w3s;
            double R3_temp1 = K * w3s / (wc / wea);
            double R3_temp2 = K * w3s / (w7 / wea);

            double R3;
            if ((w7 > wc))
            {
                R3 = R3_temp1;
            }
            else
            {
                R3 = R3_temp2;
            }
            double w3_actual = w3s;

            // Example: C3Actual=1 nF and w7=1e6 rad/s give 1/(1e-9 × 1e6) = 1000. This result is
            // what the method returns after rounding.
            double C3_suggest = 1.0f / (C3Actual * w7);
            double C2_final;
            // The suggestion survives in two cases: there is no intermediate compensation, or it
            // exists, can be disabled, and CompConfigurationType is exactly 0. Every other
            // combination yields 0.
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                {
                    if (CompConfigurationType == 0.0f)
                    {
                        C2_final = C3_suggest;
                    }
                    else
                    {
                        C2_final = 0.00f;
                    }
                }
                else
                {
                    C2_final = 0.0f;
                }
            }
            else
            {
                C2_final = C3_suggest;
            }
            // Rounds to a standard resistor value. A zero result is passed through this call as
            // well.
            C2_final = FindResistorValue(C2_final);
            return C2_final;
        }

        /// <summary>
        /// Suggests C2 from the R2Actual already chosen and the w2 pole one decade above crossover,
        /// then snaps it with FindCapacitorValue. The Gcv, w7 and w3s steps before it do not feed
        /// the returned value.
        /// </summary>
        public double CalcSuggestC2(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double Roth, double NPh, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double NomVin, double VinForCalc,
            double OutputVol, double IoForCalc, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
             double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double gm, double Rsense, double CurrentSensingConfigurationType,
            double CompConfigurationType, Boolean HasInterComp, Boolean CanDisableInterComp, double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, Boolean CanDisableOtherGmForPara,
            double NIc, double CurrentSenseDCPathGainKc,  double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
            Boolean IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology, double OutputCur, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue,
            int VoutProgType, double RemoteSenseAmpR, double SenseCdcr2, Boolean dcrSensingNetworkHasCdcr2, double Amod, double C1Actual, double C3Actual, double R2Actual, string Mode, Boolean HasNoKcGainForStdDCRSensing,
            Boolean HasAthFixed, double FixedAth, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter,
            double CurrentSensingAmpCceaFilter, Boolean CanDoUltraLowDCRSensing, Boolean CanDoUltraLowRsenseSensing, double SenseRpDC, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs,
            Boolean OutputLCFilterEnabled, Boolean OutputLCFilterSensingIsLocal, Boolean OutputLCFilterSensingIsRemote)
        {
            double PMrad = PhaseMarginDesired * pi / (float)180;       //desired PM in radians
            double Fs = SwitchingFreq;
            double Fc = FcDesired;

            double VinActual, VoutActual, IoutActual;
            TransferFunc tf = new TransferFunc();
            VinActual = VinForCalc;
            VoutActual = OutputVol;
            IoutActual = IoForCalc;

            Complex z = tf.Gcv(Fc, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, VinActual, VoutActual, IoutActual, Fs, Lo, DCR,
                SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc,
                SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous,   TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue,
                SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth, CurrentSensingAmpRx,CurrentSensingAmpGm,CurrentSensingAmpRcs1,
                 CurrentSensingAmpRcs2,CurrentSensingAmpCcs1,CurrentSensingAmpCcs2,CurrentSensingAmpRcs3,CurrentSensingAmpCcs3,CurrentSensingAmpRceaFilter,CurrentSensingAmpCceaFilter,
                 CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC, Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);

            double AV = z.Magnitude;
            double PhaseRad = Phase(z);
            // Only this scaled value, not PhaseRad itself, enters PhaseOffsetRad and so the
            // midpoint angle.
            double PhaseDeg = PhaseRad * pi / 180.0f;
            double PhaseOffsetRad = -PhaseDeg - pi + PMrad;
            double K = 1.0f / AV;

            double w7;

            // Zero counts or zero capacitances on the bulk side make this false, so w7 falls back
            // to pi·Fs.
            if (((Numb * Cob) > (2.0f * EquivNumc * EquivCoc)))
            {
                // An ESRb of zero in this branch gives an infinite w7. Then wb_by_w7 and its
                // arctangent become 0.
                w7 = 1.0f / (ESRb * Cob);
            }
            else
            {
                w7 = pi * Fs;
            }

            double wc = 2.0f * pi * Fc;
            double w2 = 10.0f * wc;
            double wb = 2.0f * pi * Fc;
            double wb_by_w7 = wb / w7;
            double wb_by_w7_Atan = Math.Atan(wb_by_w7);
            double wb_by_w2 = wb / w2;
            double wb_by_w2_Atan = Math.Atan(wb_by_w2);
            double Mid_Point = (pi / 2.0f + PhaseOffsetRad + wb_by_w7_Atan + wb_by_w2_Atan) / 2.0f;
            double Mid_Point_Tan = Math.Tan(Mid_Point);
            double w3 = wb / Mid_Point_Tan;
            double w8 = Numb * Cob + EquivNumc * EquivCoc;
            // NPh of zero with positive Lo makes this infinite, the limit w8s_rec becomes 0, and
            // the cap then clamps any positive w3 to 0.
            double w8s = (Lo / NPh) * w8;
            double w8s_sqrt = Math.Pow(w8s, 0.5);
            double w8s_rec = 1.0f / w8s_sqrt;
            double w3s = 0.0f;

            if ((w3 > w8s_rec))
            {
                w3s = w8s_rec;
            }
            else
            {
                w3s = w3;
            }

            double wea = w3s;
            double R3_temp1 = K * w3s / (wc / wea);
            double R3_temp2 = K * w3s / (w7 / wea);
            double R3;

            if ((w7 > wc))
            {
                R3 = R3_temp1;
            }
            else
            {
                R3 = R3_temp2;
            }

            double w3_actual = w3s;

            // Example: R2Actual=10 kΩ and Fc=50 kHz give w2 = 10 × 2π × 50e3 ≈ 3.142e6 rad/s, so
            // C2 = 1/(1e4 × 3.142e6) ≈ 31.8 pF. A zero R2Actual makes this infinite.
            double C2_suggest = 1.0f / (R2Actual * w2); 
            double C2_final;

            // Same gating as the other suggestion: HasInterComp false gives the suggestion,
            // HasInterComp true gives it only when CanDisableInterComp is true and
            // CompConfigurationType equals 0, and otherwise gives 0.
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                {
                    if (CompConfigurationType == 0.0f)
                    {
                        C2_final = C2_suggest;
                    }
                    else
                    {
                        C2_final = 0.00f;
                    }
                }
                else
                {
                    C2_final = 0.0f;
                }
            }
            else
            {
                C2_final = C2_suggest;
            }

            // The zeroed case is also sent through FindCapacitorValue, so the returned value is
            // whatever that helper gives for 0.
            C2_final=FindCapacitorValue(C2_final);

            return C2_final;
        }

        /// <summary>
        /// Returns in hertz the output LC double-pole frequency 1/(2π·sqrt(Lo/NPh × (Numb·Cob +
        /// EquivNumc·EquivCoc))). This is the same limit the suggestion methods use to cap the
        /// zero, divided by 2π.
        /// </summary>
        public double CalcLCDoublePole(double NPh, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,double Lo,double DCR)
        {
            double w8 = Numb * Cob + EquivNumc * EquivCoc;
            double w8s = (Lo / NPh) * w8;
            double w8s_sqrt = Math.Pow(w8s, 0.5f);
            double w8s_inv = 1.0f / w8s_sqrt;
            // Example: the 91,290 rad/s limit from Lo=1 µH, NPh=2 and 240 µF gives about 14.5 kHz.
            double Fo = w8s_inv / (2.0f * pi);
            return Fo;
        }

        /// <summary>
        /// Returns in hertz the zero formed by one bulk capacitor and its ESR. Unlike w7 in the
        /// suggestion methods, this value does not fall back to Fs when the ceramic bank dominates.
        /// </summary>
        public double CalcCoutBulkESRZero(double NPh, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc, double Lo, double DCR)
        {
            double w7 = 1.0f / (Cob * ESRb);       //cout bulk
            // Example: ESRb=10 mΩ and Cob=100 µF give 1e6 rad/s, about 159 kHz. A zero ESRb or Cob
            // makes the result infinite.
            double Fesr = w7 / (2.0f * pi);
            return Fesr;
        }

        /// <summary>
        /// Returns in hertz the compensation zero w3s, after the LC double-pole cap has been
        /// applied. The K and R3 steps do not affect the returned value.
        /// </summary>
        public double CalcZ1Suggest(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double Roth, double NPh, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double NomVin, double VinForCalc,
            double OutputVol, double IoForCalc, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
            double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double gm, double Rsense, double CurrentSensingConfigurationType,
            double CompConfigurationType, Boolean HasInterComp, Boolean CanDisableInterComp, double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, Boolean CanDisableOtherGmForPara,
            double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
            Boolean IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology, double OutputCur, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue,
            int VoutProgType, double RemoteSenseAmpR, double SenseCdcr2, Boolean dcrSensingNetworkHasCdcr2, double Amod, double C1Actual, double C3Actual, double R2Actual, string Mode, Boolean HasNoKcGainForStdDCRSensing,
            Boolean HasAthFixed, double FixedAth, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter,
            double CurrentSensingAmpCceaFilter, Boolean CanDoUltraLowDCRSensing, Boolean CanDoUltraLowRsenseSensing, double SenseRpDC, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs,
            Boolean OutputLCFilterEnabled, Boolean OutputLCFilterSensingIsLocal, Boolean OutputLCFilterSensingIsRemote)
        {
            double PMrad = PhaseMarginDesired * pi / (float)180;       //desired PM in radians
            double Fs = SwitchingFreq;
            double Fc = FcDesired;

            double VinActual, VoutActual, IoutActual;
            TransferFunc tf = new TransferFunc();
            VinActual = VinForCalc;
            VoutActual = OutputVol;
            IoutActual = IoForCalc;

            Complex z = tf.Gcv(Fc, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, VinActual, VoutActual, IoutActual, Fs, Lo, DCR,
                SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc,
                SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous,  TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue,
                SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth, CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1,
                 CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter,
                 CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC, Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);

            double AV = z.Magnitude;
            double PhaseRad = Phase(z);
            double PhaseDeg = PhaseRad * pi / 180.0f;
            double PhaseOffsetRad = -PhaseDeg - pi + PMrad;
            double K = 1.0f / AV;

            double w7;

            if (((Numb * Cob) > (2.0f * EquivNumc * EquivCoc)))
            {
                w7 = 1.0f / (ESRb * Cob);            //cout bulk esr
            }
            else
            {
                // When this branch is taken, w7 only changes the arctangent term of Mid_Point and
                // so the zero returned here.
                w7 = pi * Fs;
            }

            double wc = 2.0f * pi * Fc;
            double w2 = 10.0f * wc;
            double wb = 2.0f * pi * Fc;
            double wb_by_w7 = wb / w7;
            double wb_by_w7_Atan = Math.Atan(wb_by_w7);
            double wb_by_w2 = wb / w2;
            double wb_by_w2_Atan = Math.Atan(wb_by_w2);
            double Mid_Point = (pi / 2.0f + PhaseOffsetRad + wb_by_w7_Atan + wb_by_w2_Atan) / 2.0f;
            double Mid_Point_Tan = Math.Tan(Mid_Point);
            // The zero depends on Fc, on the plant phase at Fc, on the desired margin and on w7.
            // The plant magnitude plays no part in it.
            double w3 = wb / Mid_Point_Tan;
            double w8 = Numb * Cob + EquivNumc * EquivCoc;
            double w8s = (Lo / NPh) * w8;
            double w8s_sqrt = Math.Pow(w8s, 0.5);
            double w8s_rec = 1.0f / w8s_sqrt;
            double w3s = 0.0f;

            if ((w3 > w8s_rec))
            {
                w3s = w8s_rec;
            }
            else
            {
                w3s = w3;
            }

            double wea = w3s;
            double R3_temp1 = K * w3s / (wc / wea);
            double R3_temp2 = K * w3s / (w7 / wea);
            double R3;

            if ((w7 > wc))
            {
                R3 = R3_temp1;
            }
            else
            {
                R3 = R3_temp2;
            }
        
            // Example: a capped w3s of 91,290 rad/s gives about 14.5 kHz, which is the same value
            // CalcLCDoublePole returns for those inputs.
            double wz1 = w3s / (2.0f * pi);             // zero 1
            return wz1;

        }
        /// <summary>
        /// Returns in hertz the zero held in wea. That zero is the same w3s that CalcZ1Suggest
        /// returns, so both methods give equal results for equal inputs.
        /// </summary>
        public double CalcZ2Suggest(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double Roth, double NPh, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double NomVin, double VinForCalc,
         double OutputVol, double IoForCalc, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
         double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double gm, double Rsense, double CurrentSensingConfigurationType,
         double CompConfigurationType, Boolean HasInterComp, Boolean CanDisableInterComp, double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, Boolean CanDisableOtherGmForPara,
         double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
         Boolean IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology, double OutputCur, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue,
         int VoutProgType, double RemoteSenseAmpR, double SenseCdcr2, Boolean dcrSensingNetworkHasCdcr2, double Amod, double C1Actual, double C3Actual, double R2Actual, string Mode, Boolean HasNoKcGainForStdDCRSensing,
         Boolean HasAthFixed, double FixedAth, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter,
         double CurrentSensingAmpCceaFilter, Boolean CanDoUltraLowDCRSensing, Boolean CanDoUltraLowRsenseSensing, double SenseRpDC, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs,
         Boolean OutputLCFilterEnabled, Boolean OutputLCFilterSensingIsLocal, Boolean OutputLCFilterSensingIsRemote)
        {
            double PMrad = PhaseMarginDesired * pi / (float)180;       //desired PM in radians
            double Fs = SwitchingFreq;
            double Fc = FcDesired;

            double VinActual, VoutActual, IoutActual;
            TransferFunc tf = new TransferFunc();
            VinActual = VinForCalc;
            VoutActual = OutputVol;
            IoutActual = IoForCalc;

            Complex z = tf.Gcv(Fc, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, VinActual, VoutActual, IoutActual, Fs, Lo, DCR,
                SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc,
                SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous,  TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue,
                SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth, CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1,
                 CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter,
                 CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC, Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);

            double AV = z.Magnitude;
            double PhaseRad = Phase(z);
            double PhaseDeg = PhaseRad * pi / 180.0f;
            double PhaseOffsetRad = -PhaseDeg - pi + PMrad;
            double K = 1.0f / AV;

            double w7;

            if (((Numb * Cob) > (2.0f * EquivNumc * EquivCoc)))
            {
                w7 = 1.0f / (ESRb * Cob);             //cout bulk esr
            }
            else
            {
                w7 = pi * Fs;
            }

            double wc = 2.0f * pi * Fc;
            double w2 = 10.0f * wc;
            double wb = 2.0f * pi * Fc;
            double wb_by_w7 = wb / w7;
            double wb_by_w7_Atan = Math.Atan(wb_by_w7);
            double wb_by_w2 = wb / w2;
            double wb_by_w2_Atan = Math.Atan(wb_by_w2);
            double Mid_Point = (pi / 2.0f + PhaseOffsetRad + wb_by_w7_Atan + wb_by_w2_Atan) / 2.0f;
            double Mid_Point_Tan = Math.Tan(Mid_Point);
            double w3 = wb / Mid_Point_Tan;
            double w8 = Numb * Cob + EquivNumc * EquivCoc;
            double w8s = (Lo / NPh) * w8;
            double w8s_sqrt = Math.Pow(w8s, 0.5);
            double w8s_rec = 1.0f / w8s_sqrt;
            double w3s = 0.0f;

            if ((w3 > w8s_rec))
            {
                w3s = w8s_rec;
            }
            else
            {
                w3s = w3;
            }

            double wea = w3s;
            double R3_temp1 = K * w3s / (wc / wea);
            double R3_temp2 = K * w3s / (w7 / wea);
            double R3;

            if ((w7 > wc))
            {
                R3 = R3_temp1;
            }
            else
            {
                R3 = R3_temp2;
            }

            // wea was set directly from w3s, so this is w3s/(2π) with no further scaling.
            double wz2 = wea / (2.0f * pi);
            return wz2;
        }
        /// <summary>
        /// Returns in hertz the pole w7. It is the bulk ESR zero when the bulk bank's capacitance
        /// exceeds twice the ceramic bank's, and half the switching frequency otherwise.
        /// </summary>
        public double CalcP1Suggest(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double Roth, double NPh, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double NomVin, double VinForCalc,
            double OutputVol, double IoForCalc, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
            double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double gm, double Rsense, double CurrentSensingConfigurationType,
            double CompConfigurationType, Boolean HasInterComp, Boolean CanDisableInterComp, double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, Boolean CanDisableOtherGmForPara,
            double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
            Boolean IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology, double OutputCur, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue,
            int VoutProgType, double RemoteSenseAmpR, double SenseCdcr2, Boolean dcrSensingNetworkHasCdcr2, double Amod, double C1Actual, double C3Actual, double R2Actual, string Mode, Boolean HasNoKcGainForStdDCRSensing,
            Boolean HasAthFixed, double FixedAth, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter,
            double CurrentSensingAmpCceaFilter, Boolean CanDoUltraLowDCRSensing, Boolean CanDoUltraLowRsenseSensing, double SenseRpDC, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs,
            Boolean OutputLCFilterEnabled, Boolean OutputLCFilterSensingIsLocal, Boolean OutputLCFilterSensingIsRemote)
        {
            double PMrad = PhaseMarginDesired * pi / (float)180;       //desired PM in radians
            double Fs = SwitchingFreq;
            double Fc = FcDesired;

            double VinActual, VoutActual, IoutActual;
            TransferFunc tf = new TransferFunc();
            VinActual = VinForCalc;
            VoutActual = OutputVol;
            IoutActual = IoForCalc;

            Complex z = tf.Gcv(Fc, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, VinActual, VoutActual, IoutActual, Fs, Lo, DCR,
                SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc,
                SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous,  TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue,
                SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth, CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1,
                 CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter,
                 CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC, Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);

            double AV = z.Magnitude;
            double PhaseRad = Phase(z);
            double PhaseDeg = PhaseRad * pi / 180.0f;
            double PhaseOffsetRad = -PhaseDeg - pi + PMrad;
            double K = 1.0f / AV;

            double w7;

            if (((Numb * Cob) > (2.0f * EquivNumc * EquivCoc)))
            {
                w7 = 1.0f / (ESRb * Cob);            //cout bulk esr
            }
            else
            {
                w7 = pi * Fs;
            }

            double wc = 2.0f * pi * Fc;
            double w2 = 10.0f * wc;
            double wb = 2.0f * pi * Fc;
            double wb_by_w7 = wb / w7;
            double wb_by_w7_Atan = Math.Atan(wb_by_w7);
            double wb_by_w2 = wb / w2;
            double wb_by_w2_Atan = Math.Atan(wb_by_w2);
            double Mid_Point = (pi / 2.0f + PhaseOffsetRad + wb_by_w7_Atan + wb_by_w2_Atan) / 2.0f;
            double Mid_Point_Tan = Math.Tan(Mid_Point);
            double w3 = wb / Mid_Point_Tan;
            double w8 = Numb * Cob + EquivNumc * EquivCoc;
            double w8s = (Lo / NPh) * w8;
            double w8s_sqrt = Math.Pow(w8s, 0.5);
            double w8s_rec = 1.0f / w8s_sqrt;
            double w3s = 0.0f;

            if ((w3 > w8s_rec))
            {
                w3s = w8s_rec;
            }
            else
            {
                w3s = w3;
            }

            double wea = w3s;
            double R3_temp1 = K * w3s / (wc / wea);
            double R3_temp2 = K * w3s / (w7 / wea);
            double R3;

            if ((w7 > wc))
            {
                R3 = R3_temp1;
            }
            else
            {
                R3 = R3_temp2;
            }

            // Example: with the fallback w7 = pi·Fs and Fs=500 kHz, this is Fs/2 = 250 kHz. With
            // the ESR branch, 10 mΩ and 100 µF give about 159 kHz, matching CalcCoutBulkESRZero.
            double wp1 = w7 / (2.0f * pi);
           return wp1;
        }


    }
}
