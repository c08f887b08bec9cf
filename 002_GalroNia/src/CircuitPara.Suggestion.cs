/*
 * Suggests resistor and capacitor values for a compensation network so that the loop built from
 * the TransferFunc plant model crosses over at FcDesired with PhaseMarginDesired. Each CalcSuggest
 * method creates a TransferFunc and evaluates Gcv at the crossover frequency. The Cth and Rth
 * methods also evaluate the feedback divider Kdiv there. Each method then turns the remaining
 * phase and gain requirement into a single part value. CalcSuggestRth needs a Cth, CalcSuggestCthp
 * needs an Rth and CalcSuggestR2 needs C1Actual, so those values must be chosen before these
 * methods are called. The Cth, Rth, Cthp, C1, R2 and C3 methods return zero for internal
 * compensation that cannot be disabled or whose CompConfigurationType is not 0, while
 * CalcSuggestCcomp is nonzero only when internal compensation cannot be disabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Numerics;

namespace GalroNia
{  
    public partial class CircuitPara : Control
    {
        /// <summary>
        /// Sizes Cth in two steps. It finds the zero frequency OmegaZ that supplies the missing
        /// phase at Fc, then the integrator frequency OmegaI that makes the loop gain one at Fc for
        /// the effective Rth2 and gm2. Most parameters are only forwarded to Hn.Kdiv and Hn.Gcv.
        /// </summary>
        public double CalcSuggestCth(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double Roth, double NPh, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double NomVin, double VinForCalc, double OutputVol, double IoForCalc, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double gm, double Rsense, double CurrentSensingConfigurationType, double CompConfigurationType, bool HasInterComp, bool CanDisableInterComp, double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, bool CanDisableOtherGmForPara, double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, bool IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology, double OutputCur, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR, double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod, string Mode, bool HasNoKcGainForStdDCRSensing, bool HasAthFixed, double FixedAth, bool IsMasterSlave, double NPhSlave, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter, double IntCfbTop, double IntCfbBot, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC, bool CanDisableOtherRothForPara, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {
            // PhaseMarginDesired arrives in degrees; 60 becomes about 1.047 rad, so it can be
            // added to the radian phases below. The locals after it are plain aliases.
            double PhaseMargin = PhaseMarginDesired * (pi / 180);
            double Fc = FcDesired;
            double fs = SwitchingFreq;
            double Vin = VinForCalc;
            double Vo = OutputVol;
            double Io = IoForCalc;

            double Cth;
            System.Numerics.Complex H0_complex;

            TransferFunc Hn = new TransferFunc();

            // The divider is evaluated at the crossover frequency itself, because only its gain
            // and phase at Fc enter the design.
            H0_complex = Hn.Kdiv(Fc, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual,VoutProgType, RemoteSenseAmpR, IntCfbTop, IntCfbBot);

            double H0_mag = System.Numerics.Complex.Abs(H0_complex);
            double H0_phase = Phase(H0_complex);
            // Phase yields degrees, as the conversion shows. The magnitude feeds the gain balance
            // and the radian phase feeds phase_622.
            double H0_phase_rad = H0_phase * (pi / 180);

            System.Numerics.Complex GcvElement_nochipfilter;
            // Plant gain and phase at Fc; all sensing, capacitor and output filter parameters
            // reach the calculation only through this call.
            GcvElement_nochipfilter = Hn.Gcv(Fc, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, Vin, Vo, Io, fs, Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous, TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth, CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC, Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);

            double Gcv_mag_nochipfilter = System.Numerics.Complex.Abs(GcvElement_nochipfilter);
            // fcross is pi·fs, which is half the switching frequency in rad/s (2π·fs/2); for fs =
            // 500 kHz it is about 1.571e6 rad/s. The formulas below treat it as a fixed pole.
            double fcross = pi * SwitchingFreq;
            double Gcv_phase_nochipfilter = Phase(GcvElement_nochipfilter);
            double Gcv_phase_rad_nochipfilter = Gcv_phase_nochipfilter * (pi / 180);

            // Phase the compensator must add at Fc so that plant, divider and compensator together
            // stay PhaseMargin above −π. Example: plant −100°, divider 0° and PM 60° give 1.745 −
            // 3.142 + 1.047 ≈ −0.349 rad.
            double phase_622 = -Gcv_phase_rad_nochipfilter - pi + PhaseMargin - H0_phase_rad;
            // With an integrator (−π/2), a zero at OmegaZ and a pole at fcross, the zero's lead
            // must equal π/2 + phase_622 + atan(ωc/fcross), so ωz = ωc / tan(that angle). An angle
            // of π/4 gives ωz = ωc. An angle of 0 gives an infinite OmegaZ, and a negative angle
            // gives a negative one.
            double OmegaZ = (2 * pi * FcDesired) / Math.Tan((pi / 2) + phase_622 + Math.Atan((2 * pi * FcDesired) / fcross));

            // Roth is divided and gm multiplied by the phase count; NPh = 2 halves Roth and
            // doubles gm.
            double Rth2 = Roth / NPh;
            double gm2 = gm * NPh;
            // When this flag is set, NIc replaces NPh for the resistance only.
            if (CanDisableOtherRothForPara) 
            {
                Rth2 = Roth / NIc;
            }
            // Order matters here. The NIc gm override excludes the master-slave branch, and that
            // branch rewrites both gm2 and Rth2, discarding any NIc-based Rth2 from above.
            // Example: NPh = 4 and NPhSlave = 1 leave three master phases, so gm2 = 3·gm and Rth2
            // = Roth/3.
            if (CanDisableOtherGmForPara)
                gm2 = gm * NIc;
            else if (IsMasterSlave)
            {
                double NPh_master = NPh - NPhSlave;
                gm2 = gm * NPh_master;
                Rth2 = Roth / NPh_master;
            }

            // Despite the name, this is the compensator impedance needed at Fc, the magnitude that
            // makes |Gcv|·|H0|·gm2·Z equal one. Example: |Gcv|·|H0| = 0.5 and gm2 = 2 mS give 1000
            // Ω.
            double GcvMagNoFilter = 1 / (Gcv_mag_nochipfilter * H0_mag * gm2);
            // Solves |Z(Fc)| = GcvMagNoFilter for OmegaI, with Rth2 as the resistance in the
            // model: ωI = ωc / sqrt(Rth2²/Z² · (1+(ωc/ωz)²)/(1+(ωc/fcross)²) − 1). If the bracket
            // is negative, Math.Pow returns NaN, and so does Cth.
            double OmegaI = (2 * pi * Fc) / Math.Pow(Math.Pow(Rth2, 2) / Math.Pow(GcvMagNoFilter, 2) * ((1 + Math.Pow((2 * pi * Fc / OmegaZ), 2)) / (1 + Math.Pow(2 * pi * Fc / fcross, 2))) - 1, 1.0 / 2.0);


            // The factor fcross/(OmegaZ + fcross) is near 1 when OmegaZ is far below fcross,
            // giving Cth ≈ 1/(Rth2·OmegaI).
            Cth = (1 / (Rth2 * OmegaI)) * (fcross / (OmegaZ + fcross));
            // The value is kept without internal compensation, or when internal compensation can
            // be disabled and CompConfigurationType is 0. Every other internal-compensation case
            // yields 0. The self-assignments keep the computed value.
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                {
                    if (CompConfigurationType == 0)
                        Cth = Cth;
                    else
                        Cth = 0;
                }
                else
                    Cth = 0;
            }
            else
                Cth = Cth;

            // The gated value, including 0, goes through FindCapacitorValue before it is returned.
            Cth = FindCapacitorValue(Cth);

            return Cth; 
        }

        /// <summary>
        /// Needs Cth as input, so it runs after a Cth is chosen. With the same inputs as
        /// CalcSuggestCth it recomputes the same OmegaZ. It takes no Roth, gm or phase-count
        /// overrides, because only the phase condition sets the resistor.
        /// </summary>
        public double CalcSuggestRth(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double VinForCalc, double OutputVol, double IoForCalc, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double Cth, double Rsense, double CurrentSensingConfigurationType, double CompConfigurationType, bool HasInterComp, bool CanDisableInterComp, double Ilim, double Vith, double IlimOfSlopeCompSlope, double NPh, string ControlType, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, bool IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology, double OutputCur, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR, double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod, string Mode, bool HasNoKcGainForStdDCRSensing, bool HasAthFixed, double FixedAth, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter, double IntCfbTop, double IntCfbBot, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {
            double PhaseMargin = PhaseMarginDesired * (pi / 180);
            double Fc = FcDesired;
            double fs = SwitchingFreq;
            double Vin = VinForCalc;
            double Vo = OutputVol;
            double Io = IoForCalc;

            double Rth;
            System.Numerics.Complex H0_complex;

            TransferFunc Hn = new TransferFunc();

            // Only the divider's phase enters this calculation, through phase_622.
            H0_complex = Hn.Kdiv(Fc, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual, VoutProgType, RemoteSenseAmpR, IntCfbTop, IntCfbBot);

            double H0_mag = System.Numerics.Complex.Abs(H0_complex);
            double H0_phase = Phase(H0_complex);
            double H0_phase_rad = H0_phase * (pi / 180);

            double fcross = pi * SwitchingFreq;

            System.Numerics.Complex GcvElement_nochipfilter;
            GcvElement_nochipfilter = Hn.Gcv(Fc, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, Vin, Vo, Io, fs, Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous, TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth, CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC, Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);

            double Gcv_phase_nochipfilter = Phase(GcvElement_nochipfilter);
            double Gcv_phase_rad_nochipfilter = Gcv_phase_nochipfilter * (pi / 180);

            // Same phase requirement and zero placement as CalcSuggestCth, so both methods agree
            // on OmegaZ for equal inputs.
            double phase_622 = -Gcv_phase_rad_nochipfilter - pi + PhaseMargin - H0_phase_rad;
            double OmegaZ = (2 * pi * FcDesired) / Math.Tan((pi / 2) + phase_622 + Math.Atan((2 * pi * FcDesired) / fcross));

            // Places the zero of the Rth–Cth pair at OmegaZ: Rth = 1/(Cth·ωz). Example: Cth = 10
            // nF and ωz = 1e5 rad/s give 1 kΩ. A Cth of 0 gives infinity or NaN in double
            // arithmetic rather than an exception.
            Rth = (1 / (Cth * OmegaZ));

            // Same gating as CalcSuggestCth, so for equal flags Rth and Cth are either both kept
            // or both zeroed.
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                {
                    if (CompConfigurationType == 0)
                        Rth = Rth;
                    else
                        Rth = 0;
                }
                else
                    Rth = 0;
            }
            else
                Rth = Rth;

            // The gated value, including 0, goes through FindResistorValue.
            Rth = FindResistorValue(Rth);
            return Rth;
        }

        /// <summary>
        /// Places a pole at fcross = π·fs with the given Rth: Cthp = 1/(Rth·π·fs). Example: Rth =
        /// 10 kΩ and fs = 500 kHz give about 63.7 pF. An Rth of 0 yields infinity, and the gating
        /// below still decides whether it is kept.
        /// </summary>
        public double CalcSuggestCthp(double Rth, double SwitchingFreq, double CompConfigurationType, bool HasInterComp, bool CanDisableInterComp)
        {
            double Cthp;

            double fcross = pi * SwitchingFreq;
            Cthp = (1 / (Rth * fcross));

            // Same gating as CalcSuggestCth and CalcSuggestRth.
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                {
                    if (CompConfigurationType == 0)
                        Cthp = Cthp;
                    else
                        Cthp = 0;
                }
                else
                    Cthp = 0;
            }
            else
                Cthp = Cthp;

            // The gated value, including 0, goes through FindCapacitorValue.
            Cthp = FindCapacitorValue(Cthp);
            Cthp = FindCapacitorValue(Cthp);

            return Cthp;
        }

        /// <summary>
        /// Computes the external capacitor needed beside an internal one. The target is the pole
        /// capacitor for the internal IntRth at π·fs, and the suggestion is that target minus
        /// IntCthp. Unlike the other methods, it does not consult CompConfigurationType.
        /// </summary>
        public double CalcSuggestCcomp(double IntRth, double IntCthp, double SwitchingFreq, double CompConfigurationType, bool HasInterComp, bool CanDisableInterComp)
        {
            double Cthp, Ccomp;

            double fcross = pi * SwitchingFreq;
            Cthp = (1 / (IntRth * fcross));

            // The result is nonzero only when internal compensation exists and cannot be disabled.
            // Example: a 63.7 pF target with IntCthp = 50 pF gives 13.7 pF. An IntCthp above the
            // target gives a negative difference.
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                    Ccomp = 0;
                else
                    Ccomp = Cthp - IntCthp;
            }
            else
                Ccomp = 0;

            Ccomp = FindCapacitorValue(Ccomp);

            return Ccomp;
        }

        /// <summary>
        /// Suggests C1 by a second method that leaves out the divider. It derives a frequency o
        /// from the phase requirement, capped at the output LC resonance, and a gain term r from
        /// the plant magnitude, then returns 1/(RfbTopActual·r).
        /// </summary>
        public double CalcSuggestC1(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double Roth, double NPh, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double NomVin, double VinForCalc, double OutputVol, double IoForCalc, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double gm, double Rsense, double CurrentSensingConfigurationType, double CompConfigurationType, bool HasInterComp, bool CanDisableInterComp, double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, bool CanDisableOtherGmForPara, double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, bool IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology, double OutputCur, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR, double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod, double C1Actual, double C3Actual, double R2Actual, string Mode, bool HasNoKcGainForStdDCRSensing, bool HasAthFixed, double FixedAth, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {
            double PhaseMargin = PhaseMarginDesired * (pi / 180);
            double Fc = FcDesired;
            double fs = SwitchingFreq;
            double Vin = VinForCalc;
            double Vo = OutputVol;
            double Io = IoForCalc;

            TransferFunc Hn = new TransferFunc();
            System.Numerics.Complex GcvElement_nochipfilter;
            GcvElement_nochipfilter = Hn.Gcv(Fc, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, Vin, Vo, Io, fs, Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous, TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth, CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC, Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);
            double Gcv_mag_nochipfilter = System.Numerics.Complex.Abs(GcvElement_nochipfilter);
            double Gcv_phase_nochipfilter = Phase(GcvElement_nochipfilter);
            double Gcv_phase_rad_nochipfilter = Gcv_phase_nochipfilter * (pi / 180);
            // Required compensator phase, as in the Cth method but without the divider phase: PM −
            // π − plant phase.
            double phase_522 = -Gcv_phase_rad_nochipfilter - pi + PhaseMargin;
            // Gain the compensator must supply at Fc for unity loop gain, with the divider
            // magnitude left out.
            double magnitude_522 = 1.0 / (Gcv_mag_nochipfilter);
            // When Numb·Cob exceeds twice EquivNumc·EquivCoc, fz is 1/(ESRb·Cob), which uses a
            // single Cob and not Numb·Cob; otherwise it is π·fs. Example: Numb = 2, Cob = 330 µF
            // and 100 µF on the other side give 660 µF > 200 µF, so ESRb = 10 mΩ gives fz ≈
            // 303,000 rad/s.
            double fz = (Numb * Cob > 2 * EquivNumc * EquivCoc) ? 1.0 / (ESRb * Cob) : (pi * SwitchingFreq);
            // Gsense is always ten times the crossover angular frequency, so d = atan(ωc/Gsense) =
            // atan(0.1) ≈ 0.0997 rad, about 5.7°, for any input.
            double Gsense = 2 * pi * Fc * 10;
            double OmegaC = 2 * pi * FcDesired;
            double a = OmegaC / fz;
            double b = Math.Atan(a);
            double c = OmegaC / Gsense;
            double d = Math.Atan(c);
            // g is the required phase plus π/2, plus the lag of fz and Gsense treated as poles to
            // be made up. l = ωc/tan(g/2) is the frequency where one (1+s/l) term gives g/2, so a
            // pair of such terms at l supplies all of g.
            double g = ((pi / 2) + phase_522 + b + d);
            double h = (g) / 2;
            double i = Math.Tan(h);
            double l = OmegaC / i;
            // n is the resonance of Lo/NPh with the total capacitance k: 1/sqrt(Lo/NPh·k).
            // Example: Lo = 1 µH, NPh = 2 and k = 200 µF give m = 1e-10 and n = 1e5 rad/s.
            double k = (Numb * Cob) + EquivNumc * EquivCoc;
            double m = Lo / (NPh) * k;
            double n = 1.0 / (Math.Pow(m, 0.5));

            // o, later used as Ga and Gb, is the lower of the phase-derived l and the resonance n,
            // so it never exceeds n.
            double o = (l > n) ? n : l;//Ga
            double p = (magnitude_522 * o / (OmegaC / o));
            double q = (magnitude_522 * o / (fz / o));
            // r equals magnitude_522·o² divided by whichever of ωc and fz is smaller; when fz
            // equals ωc both branches agree. Example: magnitude 10, o = 1e5 rad/s and ωc = 6.28e5
            // rad/s below fz give r ≈ 1.59e5.
            double r = (fz > OmegaC) ? p : q;

            double Ga = o;
            double oz = fz;
            double Gb = o;
            double OmegaS = Gsense;
            double C3new = r;
            double RfbTop = RfbTopActual;

            // The returned C1 is 1/(RfbTop·r). A zero r or RfbTopActual gives infinity before
            // gating.
            double R1 = (1 / (RfbTop * (C3new))); //R1

            double C1new;

            // Kept without internal compensation, or with a disableable one in configuration 0;
            // otherwise 0.
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                {
                    if (CompConfigurationType == 0 /*Internal Res and Cap*/)
                        C1new = R1;
                    else
                        C1new = 0;
                }
                else
                    C1new = 0;
            }
            else
                C1new = R1;

            C1new = FindCapacitorValue(C1new);

            return C1new;
        }

        /// <summary>
        /// Suggests R2 from the same o as CalcSuggestC1 and CalcSuggestC3, paired with C1Actual: R2
        /// = 1/(C1Actual·o), putting the C1–R2 time constant at 1/o. It depends on C1Actual, so C1
        /// must be chosen before this runs.
        /// </summary>
        public double CalcSuggestR2(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double Roth, double NPh, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double NomVin, double VinForCalc, double OutputVol, double IoForCalc, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double gm, double Rsense, double CurrentSensingConfigurationType, double CompConfigurationType, bool HasInterComp, bool CanDisableInterComp, double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, bool CanDisableOtherGmForPara, double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, bool IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology, double OutputCur, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR, double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod, double C1Actual, double C3Actual, double R2Actual, string Mode, bool HasNoKcGainForStdDCRSensing, bool HasAthFixed, double FixedAth, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {
            double PhaseMargin = PhaseMarginDesired * (pi / 180);
            double Fc = FcDesired;
            double fs = SwitchingFreq;
            double Vin = VinForCalc;
            double Vo = OutputVol;
            double Io = IoForCalc;

            //C3,C1
            TransferFunc Hn = new TransferFunc();
            System.Numerics.Complex GcvElement_nochipfilter;
            // Same plant evaluation and derivation of o as CalcSuggestC1.
            GcvElement_nochipfilter = Hn.Gcv(Fc, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, Vin, Vo, Io, fs, Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous, TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth, CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC, Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);
            double Gcv_mag_nochipfilter = System.Numerics.Complex.Abs(GcvElement_nochipfilter);
            double Gcv_phase_nochipfilter = Phase(GcvElement_nochipfilter);
            double Gcv_phase_rad_nochipfilter = Gcv_phase_nochipfilter * (pi / 180);
            double phase_522 = -Gcv_phase_rad_nochipfilter - pi + PhaseMargin;
            double magnitude_522 = 1.0 / (Gcv_mag_nochipfilter);
            double fz = (Numb * Cob > 2 * EquivNumc * EquivCoc) ? 1.0 / (ESRb * Cob) : (pi * SwitchingFreq);
            double Gsense = 2 * pi * Fc * 10;
            double OmegaC = 2 * pi * FcDesired;
            double a = OmegaC / fz;
            double b = Math.Atan(a);
            double c = OmegaC / Gsense;
            double d = Math.Atan(c);
            double g = ((pi / 2) + phase_522 + b + d);
            double h = (g) / 2;
            double i = Math.Tan(h);
            double l = OmegaC / i;
            double k = (Numb * Cob) + EquivNumc * EquivCoc;
            double m = Lo / (NPh) * k;
            double n = 1.0 / (Math.Pow(m, 0.5));

            double o = (l > n) ? n : l;//Ga
            double p = (magnitude_522 * o / (OmegaC / o));
            double q = (magnitude_522 * o / (fz / o));
            double r = (fz > OmegaC) ? p : q;

            double Ga = o;
            double oz = fz;
            double Gb = o;
            double OmegaS = Gsense;
            double C3new = r;
            double RfbTop = RfbTopActual;

            // Example: C1Actual = 10 nF and o = 1e5 rad/s give 1 kΩ. A C1Actual of 0 gives
            // infinity before gating.
            double R1 = (1 / (C1Actual * Ga)); //R2
            double C1new;

            // Same gating as CalcSuggestC1.
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                {
                    if (CompConfigurationType == 0 /*Internal Res and Cap*/)
                        C1new = R1;
                    else
                        C1new = 0;
                }
                else
                    C1new = 0;
            }
            else
                C1new = R1;

            // This value is a resistance, so it goes through FindResistorValue, not
            // FindCapacitorValue.
            C1new = FindResistorValue(C1new);

            return C1new;
        }

        /// <summary>
        /// Suggests C3 so that it and RfbTopActual have time constant 1/o: C3 = 1/(RfbTopActual·o).
        /// The steps that derive o match CalcSuggestC1 and CalcSuggestR2 line for line, so a change
        /// to one copy must be made in all three to keep C1, R2 and C3 consistent.
        /// </summary>
        public double CalcSuggestC3(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double Roth, double NPh, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double NomVin, double VinForCalc, double OutputVol, double IoForCalc, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double gm, double Rsense, double CurrentSensingConfigurationType, double CompConfigurationType, bool HasInterComp, bool CanDisableInterComp, double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, bool CanDisableOtherGmForPara, double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, bool IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology, double OutputCur, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR, double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod, double C1Actual, double C3Actual, double R2Actual, string Mode, bool HasNoKcGainForStdDCRSensing, bool HasAthFixed, double FixedAth, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {
            double PhaseMargin = PhaseMarginDesired * (pi / 180);
            double Fc = FcDesired;
            double fs = SwitchingFreq;
            double Vin = VinForCalc;
            double Vo = OutputVol;
            double Io = IoForCalc;

            //C3,C1
            TransferFunc Hn = new TransferFunc();
            System.Numerics.Complex GcvElement_nochipfilter;
            GcvElement_nochipfilter = Hn.Gcv(Fc, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, Vin, Vo, Io, fs, Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous, TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth, CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC, Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);
            double Gcv_mag_nochipfilter = System.Numerics.Complex.Abs(GcvElement_nochipfilter);
            double Gcv_phase_nochipfilter = Phase(GcvElement_nochipfilter);
            double Gcv_phase_rad_nochipfilter = Gcv_phase_nochipfilter * (pi / 180);
            double phase_522 = -Gcv_phase_rad_nochipfilter - pi + PhaseMargin;
            double magnitude_522 = 1.0 / (Gcv_mag_nochipfilter);
            double fz = (Numb * Cob > 2 * EquivNumc * EquivCoc) ? 1.0 / (ESRb * Cob) : (pi * SwitchingFreq);
            double Gsense = 2 * pi * Fc * 10;
            double OmegaC = 2 * pi * FcDesired;
            double a = OmegaC / fz;
            double b = Math.Atan(a);
            double c = OmegaC / Gsense;
            double d = Math.Atan(c);
            double g = ((pi / 2) + phase_522 + b + d);
            double h = (g) / 2;
            double i = Math.Tan(h);
            double l = OmegaC / i;
            double k = (Numb * Cob) + EquivNumc * EquivCoc;
            double m = Lo / (NPh) * k;
            double n = 1.0 / (Math.Pow(m, 0.5));

            double o = (l > n) ? n : l;//Ga
            double p = (magnitude_522 * o / (OmegaC / o));
            double q = (magnitude_522 * o / (fz / o));
            double r = (fz > OmegaC) ? p : q;

            double Ga = o;
            double oz = fz;
            double Gb = o;
            double OmegaS = Gsense;
            double C3new = r;
            double RfbTop = RfbTopActual;

            // Example: RfbTopActual = 100 kΩ and o = 1e5 rad/s give 100 pF.
            double R1 = (1 / (RfbTop * (Gb))); //R1

            double C1new;

            // Same gating as CalcSuggestC1 and CalcSuggestR2.
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                {
                    if (CompConfigurationType == 0 /*Internal Res and Cap*/)
                        C1new = R1;
                    else
                        C1new = 0;
                }
                else
                    C1new = 0;
            }
            else
                C1new = R1;

            // The gated value, including 0, goes through FindCapacitorValue.
            C1new = FindCapacitorValue(C1new);

            return C1new;
        }

    }
}
