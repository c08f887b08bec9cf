/*
 * Works out suggested parts and derived values for a boost converter design. The CalcSuggest*Boost
 * methods size a compensation network (Rth, Cthp, Ccomp) from a target crossover frequency and
 * phase margin, and frequency-set resistors or a voltage from a desired switching frequency.
 * CalcSwitchingFrequencyProgrammedBoost maps resistor or voltage values back to a frequency. The
 * frequency methods all branch on the FreqSetType code and share the class members
 * FreqSetConstant, FreqSetOffset, IntFreqSetR and HasInterFreqSet, so those members must be loaded
 * before any of them is called. Smaller helpers cover gain and phase math, culture-aware number
 * parsing, merging two output-capacitor banks, part-name queries and dependency property wrappers.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.DataVisualization.Charting;
using System.Numerics;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Globalization;
using Math = System.Math;
using Label = System.Windows.Controls.Label;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;

using System.ComponentModel;
using System.Data;
using System.Data.Objects;
using System.Windows.Media.Animation;


namespace GalroNia
{
    public partial class CircuitPara : Control
    {
        #region New and Changed Functions
        /// <summary>
        /// Suggests the resistor of a compensation network: a resistor in series with a capacitor,
        /// the pair shunted by a second capacitor. It finds the magnitude and phase that network
        /// must supply so the loop gain is 0 dB with the desired phase margin. It places a pole at
        /// the smaller of the right-half-plane zero and Fs/2, solves for the zero frequency and
        /// total capacitance, and derives the resistor from those. CalcSuggestCthpBoost repeats the
        /// same steps and stops at the shunt capacitor, so a change here must be mirrored there.
        /// </summary>
        public double CalcSuggestRthBoost(double SwitchingFreq, double FcDesired, double PhaseMarginDesired, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double VinForCalc, double OutputVol, double IoForCalc, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double Cth, double Rsense, double CurrentSensingConfigurationType, double CompConfigurationType, bool HasInterComp, bool CanDisableInterComp, double Ilim, double Vith, double IlimOfSlopeCompSlope, double NPh, string ControlType, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, bool IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology, double OutputCur, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR, bool CanDisableOtherGmForPara, double gm, double NIc, double VoMaxPart, double VinMinPart, double DataTableSlopePinSetting, double SlopePinSetting, bool IsMasterSlave, double NPhSlave, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter, double SenseRsDC2)
        {
            double Fc_desired = FcDesired;
            double Fs = SwitchingFreq;
            double Vin = VinForCalc;
            double Vo = OutputVol;
            double Io = IoForCalc;
            // Boost duty cycle including switch drops. With RdsControl = RdsSync = 0 it reduces to
            // (Vo−Vin)/Vo; for example Vin=5, Vo=10 gives D=0.5.
            double Duty = (Vo - Vin + Io * Vo / Vin * RdsControl) / (Vo + (RdsControl - RdsSync) * Io * Vo / Vin);

            TransferFunc TransferFuncCalcs = new TransferFunc();

            // The feedback divider response evaluated at the desired crossover frequency; its
            // phase (degrees) and gain (dB) are subtracted from the loop targets below.
            Complex Calculations = TransferFuncCalcs.KdivBoost(Fc_desired, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual, VoutProgType, RemoteSenseAmpR);

            double tmpKdRatioRes = Complex.Abs(Calculations);

            double tmpKdRatioPhaseRes = Phase(Calculations);

            double CombinedPhase1 = tmpKdRatioPhaseRes;

            double tmpKdRatioGainRes = Gain(Calculations);

            // Control-to-output response at the crossover frequency. RdsControl is passed in two
            // argument positions, and the two CanDoUltraLow* flags come from the class instance
            // rather than from the parameter list.
            System.Numerics.Complex GainPhase = TransferFuncCalcs.GcvBoost(Fc_desired, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, Vin, Vo, Io, Fs, Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous, TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, VoMaxPart, VinMinPart, DataTableSlopePinSetting, SlopePinSetting, CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRsDC2);
            double tmpCvGainRes = Gain(GainPhase);

            double tmpCvPhaseRes = Phase(GainPhase);

            // Effective amplifier transconductance: gm times the phase count by default, gm·NIc
            // when the other amplifiers can be disabled, or gm times only the master phases in
            // master/slave mode. For example, gm=1m, NPh=4, NPhSlave=3 gives 1m.
            double GmValue = gm * NPh;
            if (CanDisableOtherGmForPara)
            {
                GmValue = gm * NIc;
            }
            else if (IsMasterSlave)
            {
                double NPhMaster = NPh - NPhSlave;
                GmValue = gm * NPhMaster;
            }
            // Phase the compensation network must contribute at crossover. The loop phase must sit
            // PhaseMarginDesired above −180°, so the control-to-output and divider phases are
            // removed from that target.
            double combinedPhases1 = (-180) + PhaseMarginDesired - tmpCvPhaseRes - (CombinedPhase1);

            // Required network gain in dB, making divider × gm × network × control-to-output equal
            // 0 dB. Gain accepts GmValue through the implicit double-to-Complex conversion.
            double combinedGain = -(tmpCvGainRes) - tmpKdRatioGainRes - Gain(GmValue);

            double middleStep1 = Math.Pow((1 - Duty), 2);

            // (1−D)²·(Vo/Io)/(Lo/NPh), in rad/s, the boost right-half-plane zero with the
            // inductors taken in parallel. Example: D=0.5, Vo/Io=10 Ω, Lo=10 µH, NPh=1 gives
            // 250,000 rad/s, which is about 39.8 kHz after the division below.
            double middleStep2 = middleStep1 * (Vo / Io) / (Lo / NPh);

            double Rfp = middleStep2 / (2 * (float)Math.PI);

            // The network's high-frequency pole goes at this zero but never above half the
            // switching frequency. With Fs=500 kHz the 39.8 kHz zero above is kept.
            double fzRth = Math.Min(Rfp, Fs / 2);

            // All of the network's magnitude and phase terms below are evaluated at Fs/40 (12.5
            // kHz for Fs=500 kHz), not at FcDesired.
            double middleStep3 = Fs / 40;

            Complex middleStep4 = 1 + s(middleStep3) / (2 * (float)Math.PI * fzRth);

            // Phase lag of the pole at fzRth, taken as a positive number of degrees:
            // atan(f/fzRth).
            double middleStep5 = -Phase(middleStep4);

            double combinedPhases2 = combinedPhases1 + 90 - middleStep5;

            // Network phase is −90° + atan(f/fz) − atan(f/fp), so the zero must supply this many
            // degrees. Its tangent is only usable when the required lead lies strictly between 0°
            // and 90°. At 90° it grows without bound, and at or below 0° it produces a
            // non-positive zero frequency.
            double middleStep6 = Math.Tan(combinedPhases2 * pi / 180);
            // Zero frequency whose phase lead at f equals the required lead, from atan(f/fz) =
            // lead.
            double middleStep7 = middleStep3 / middleStep6;

            // Magnitude of the zero term |1 + j·f/fz| at the evaluation frequency.
            double middleStep8 = 1 + Math.Pow(middleStep3 / middleStep7, 2);
            double middleStep9 = Math.Sqrt(middleStep8);

            double middleStep10 = combinedGain / 20;

            // Converts the required dB figure to the impedance magnitude the network must show at
            // f.
            double middleStep11 = Math.Pow(10, middleStep10);

            double middleStep12 = 2 * (float)Math.PI * middleStep3;

            double middleStep13 = 1 + Math.Pow(middleStep3 / fzRth, 2);

            double middleStep14 = Math.Sqrt(middleStep13);

            double middleStep15 = middleStep11 * middleStep12 * middleStep14;

            // Total capacitance C, from |Z| = |1+jf/fz| / (ωC·|1+jf/fp|).
            double middleStep16 = middleStep9 / middleStep15;

            // Shunt share of the total: C·fz/fp places the pole at fzRth for a given zero.
            // CalcSuggestCthpBoost returns this same quantity.
            double middleStep17 = middleStep16 * middleStep7 / fzRth;

            double middleStep18 = middleStep16 - middleStep17;

            double middleStep19 = middleStep18 * 2 * pi * middleStep7;

            // The series capacitor is the total minus the shunt share, and the resistor sets the
            // zero with it: R = 1/(2π·fz·(C − Cshunt)).
            double middleStep20 = 1 / middleStep19;

            // The computed resistance is passed through FindResistorValue, and that result is what
            // is returned.
            middleStep20 = FindResistorValue(middleStep20);
            return middleStep20;

        }
        #endregion
        /// <summary>
        /// Same derivation as CalcSuggestRthBoost with its parameters in another order. Instead of
        /// the resistor it returns the shunt capacitance that puts the network pole at
        /// min(right-half-plane zero, Fs/2).
        /// </summary>
        public double CalcSuggestCthpBoost(double SwitchingFreq, double FcDesired, double VinForCalc, double OutputVol, double IoForCalc, double RdsControl, double RdsSync, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, int VoutProgType, double RemoteSenseAmpR, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc, double gm, double NPh, bool CanDisableOtherGmForPara, double NIc, double PhaseMarginDesired, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop, double Rsense, double CurrentSensingConfigurationType, double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, bool IsSynchronous, double TonMin, double Vdiode, string PartTopology, double OutputCur, double IoutProgType, double IlimRangeSelectedMaxValue, double VoMaxPart, double VinMinPart, double DataTableSlopePinSetting, double SlopePinSetting, bool IsMasterSlave, double NPhSlave, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter, double SenseRsDC2)
        {
            double Fc_desired = FcDesired;
            double Fs = SwitchingFreq;
            double Vin = VinForCalc;
            double Vo = OutputVol;
            double Io = IoForCalc;
            double Duty = (Vo - Vin + Io * Vo / Vin * RdsControl) / (Vo + (RdsControl - RdsSync) * Io * Vo / Vin);

            TransferFunc TransferFuncCalcs = new TransferFunc();

            Complex Calculations = TransferFuncCalcs.KdivBoost(Fc_desired, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual, VoutProgType, RemoteSenseAmpR);

            double tmpKdRatioRes = Complex.Abs(Calculations);

            double tmpKdRatioPhaseRes = Phase(Calculations);

            double CombinedPhase1 = tmpKdRatioPhaseRes;

            double tmpKdRatioGainRes = Gain(Calculations);

            System.Numerics.Complex GainPhase = TransferFuncCalcs.GcvBoost(Fc_desired, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, Vin, Vo, Io, Fs, Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous, TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, VoMaxPart, VinMinPart, DataTableSlopePinSetting, SlopePinSetting, CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRsDC2);
            double tmpCvGainRes = Gain(GainPhase);

            double tmpCvPhaseRes = Phase(GainPhase);

            double GmValue = gm * NPh;
            if (CanDisableOtherGmForPara)
            {
                GmValue = gm * NIc;
            }
            else if (IsMasterSlave)
            {
                double NPhMaster = NPh - NPhSlave;
                GmValue = gm * NPhMaster;
            }
            double combinedPhases1 = (-180) + PhaseMarginDesired - tmpCvPhaseRes - (CombinedPhase1);

            double combinedGain = -(tmpCvGainRes) - tmpKdRatioGainRes - Gain(GmValue);

            double middleStep1 = Math.Pow((1 - Duty), 2);

            double middleStep2 = middleStep1 * (Vo / Io) / (Lo / NPh);

            double Rfp = middleStep2 / (2 * (float)Math.PI);

            double fzRth = Math.Min(Rfp, Fs / 2);

            double middleStep3 = Fs / 40;

            Complex middleStep4 = 1 + s(middleStep3) / (2 * (float)Math.PI * fzRth);

            double middleStep5 = -Phase(middleStep4);

            double combinedPhases2 = combinedPhases1 + 90 - middleStep5;

            double middleStep6 = Math.Tan(combinedPhases2 * pi / 180);
            double middleStep7 = middleStep3 / middleStep6;

            double middleStep8 = 1 + Math.Pow(middleStep3 / middleStep7, 2);
            double middleStep9 = Math.Sqrt(middleStep8);

            double middleStep10 = combinedGain / 20;

            double middleStep11 = Math.Pow(10, middleStep10);
            double middleStep12 = 2 * (float)Math.PI * middleStep3;

            double middleStep13 = 1 + Math.Pow(middleStep3 / fzRth, 2);

            double middleStep14 = Math.Sqrt(middleStep13);

            double middleStep15 = middleStep11 * middleStep12 * middleStep14;

            double middleStep16 = middleStep9 / middleStep15;

            // Shunt capacitance = total capacitance × fz / fzRth. With fz equal to a quarter of
            // fzRth, this is a quarter of the total.
            double middleStep17 = middleStep16 * middleStep7 / fzRth;

            // Passed through FindCapacitorValue before being returned, in the same way
            // CalcSuggestRthBoost handles its resistor.
            middleStep17 = FindCapacitorValue(middleStep17);
            return middleStep17;



        }
        /// <summary>
        /// Suggests an extra external capacitor so that, together with an internal Rth, it forms a
        /// pole at half the switching frequency. Any internal Cthp already present is credited
        /// against it.
        /// </summary>
        public double CalcSuggestCcompBoost(double IntRth, double IntCthp, double SwitchingFreq, double CompConfigurationType, bool HasInterComp, bool CanDisableInterComp)
        {

            double middleStep1, middleStep2;
            double SFreq = pi * SwitchingFreq;
            // Capacitance placing the pole at Fs/2: 1/(2π·R·C) = Fs/2 gives C = 1/(π·R·Fs). For
            // IntRth=10 kΩ and Fs=1 MHz this is about 31.8 pF.
            middleStep1 = 1 / (IntRth * SFreq);

            // The part counts only when internal compensation exists and cannot be disabled. With
            // 10 pF of internal Cthp the example above leaves about 21.8 pF; every other case
            // suggests 0.
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                {
                    middleStep2 = 0;
                }
                else
                    middleStep2 = middleStep1 - IntCthp;
            }
            else
                middleStep2 = 0;




            // Passed through FindCapacitorValue before being returned.
            middleStep2 = FindCapacitorValue(middleStep2);
            return middleStep2;
        }

        public double CalcSuggestVfreqBoost(double SwitchingFreqDesired)
        {
            double middleStep21;
            string currentSwitchingFreqSetEquation = FreqSetType;
            // Only equation type "2" programs frequency by voltage, so only it gives a nonzero
            // result: Vfreq = (Fs − offset)/constant. All other codes, including unknown ones,
            // return 0.
            switch (currentSwitchingFreqSetEquation)
            {
                case "0": middleStep21 = 0; //Fs = FreqSetConstant / (Rfreq - FreqSetOffset)
                    break;
                case "1": middleStep21 = 0; //Fs = Rfreq * FreqSetConstant + FreqSetOffset
                    break;
                case "2": middleStep21 = (SwitchingFreqDesired - FreqSetOffset) / FreqSetConstant; //Fs = Vfreq * FreqSetConstant + FreqSetOffset
                    break;
                case "3": middleStep21 = 0;
                    break;
                default: middleStep21 = 0;
                    break;
            }
            return middleStep21;

        }
        /// <summary>
        /// Inverts the FreqSetType equation to suggest the frequency-set resistor for a desired
        /// frequency. Where the part has an internal set resistor (HasInterFreqSet), that resistor
        /// is treated as being in parallel, so only the external remainder is returned. Types "8",
        /// "10" and "11" fall back to 1e7 outside their valid range.
        /// </summary>
        public double CalcSuggestRfreqBoost(double SwitchingFreqDesired, double Vin, double Vout, double Vvon, double Vb, double Rfreq2, double Rfreq)
        {
            double middleStep19 = 0;
            double middleStep20 = 0;

            switch (FreqSetType)
            {
                case "0": //code "0": Fs = FreqSetConstant / (Rfreq - FreqSetOffset)
                    // Inverse of Fs = constant/(R − offset), giving R = constant/Fs + offset.
                    middleStep20 = (FreqSetConstant / SwitchingFreqDesired + FreqSetOffset);
                    if (HasInterFreqSet)
                    {
                        // Removes the internal resistor from the parallel pair: Rext = 1/(1/Rtotal
                        // − 1/IntFreqSetR). If Rtotal is not below IntFreqSetR, the result is
                        // infinite or negative.
                        middleStep20 = 1 / (1 / middleStep20 - 1 / IntFreqSetR);
                    }
                    else
                        middleStep20 = middleStep20;
                    break;
                case "1": //code "1": Fs = Rfreq * FreqSetConstant + FreqSetOffset
                    middleStep20 = (SwitchingFreqDesired - FreqSetOffset) / FreqSetConstant;
                    if (HasInterFreqSet)
                    {
                        middleStep20 = 1 / (1 / middleStep20 - 1 / IntFreqSetR);
                    }
                    else
                        middleStep20 = middleStep20;
                    break;
                case "2": //code "2": Fs = Vfreq * FreqSetConstant + FreqSetOffset
                    // For a voltage-programmed part the resistor is 0. In double arithmetic, 1/0
                    // is +Infinity and 1/Infinity is 0, so the parallel correction leaves it at 0.
                    middleStep20 = 0;
                    if (HasInterFreqSet)
                    {
                        middleStep20 = 1 / (1 / middleStep20 - 1 / IntFreqSetR);
                    }
                    else
                        middleStep20 = middleStep20;
                    break;
                case "3":
                    // Vin scaled down by VionConstant. When the part fixes its VON pin internally,
                    // Vvon is replaced by Vout, Vin or IntVcc according to IntVvon.
                    middleStep19 = Vin / VionConstant;
                    if (HasInterVvonFixed)
                    {
                        if (IntVvon == "Vout") Vvon = Vout;
                        if (IntVvon == "Vin") Vvon = Vin;
                        if (IntVvon == "INTVCC") Vvon = IntVcc;
                    }
                    // Vvon is held inside [VvonClampLow, VvonClampHigh] before use.
                    // CalcSwitchingFrequencyProgrammedBoost applies no such clamp.
                    if (Vvon < VvonClampLow) Vvon = VvonClampLow;
                    if (Vvon > VvonClampHigh) Vvon = VvonClampHigh;
                    // Solves Fs = (Vx/R − (Vb − Vx)/Rfreq2)·Vout/(Vin·Vvon·constant) for R, the
                    // same relation CalcSwitchingFrequencyProgrammedBoost uses for type "3".
                    middleStep20 = middleStep19 / (SwitchingFreqDesired * Vin * Vvon * FreqSetConstant / Vout + (Vb - middleStep19) / Rfreq2);
                    if (HasInterFreqSet)
                        middleStep20 = 1 / (1 / middleStep20 - 1 / IntFreqSetR);
                    else
                        middleStep20 = middleStep20;
                    break;
                case "4":
                    // Type "4" first sets Vb to Vin. Besides Vout, Vin and INTVCC it also accepts
                    // a fixed "0.7V" VON source.
                    middleStep19 = VionConstant;
                    Vb = Vin;
                    if (HasInterVvonFixed)
                    {
                        if ((IntVvon) == "Vout")
                        {
                            Vvon = Vout;
                        }
                        else
                        {
                            if (IntVvon == "Vin")
                            {
                                Vvon = Vin;
                            }
                            else if (IntVvon == "INTVCC")
                            {
                                Vvon = IntVcc;
                            }

                            else if (IntVvon == "0.7V")
                            {
                                Vvon = 0.7;
                            }
                        }
                    }
                    // R = Vout/(Vvon·Fs·constant). For example, Vout=12, Vvon=12, Fs=1e6 and
                    // constant=1e-10 give 10 kΩ.
                    middleStep20 = Vout / (Vvon * SwitchingFreqDesired * FreqSetConstant);
                    if (HasInterFreqSet)
                    {
                        middleStep20 = 1 / (1 / middleStep20 - 1 / IntFreqSetR);
                    }
                    else
                        middleStep20 = middleStep20;
                    break;
                case "8":
                    // Type "8" splits the range at the internal frequency IntFs. Above it the
                    // resistor is solved with Rfreq2 feeding a current from IntVcc; otherwise this
                    // resistor is set to 1e7 and CalcSuggestRfreq2Boost sizes Rfreq2 instead.
                    if (SwitchingFreqDesired > IntFs)
                    {
                        middleStep20 = FreqSetConstant / (SwitchingFreqDesired + FreqSetConstant * (IntVcc - VionConstant) / (Rfreq2 * VionConstant));
                        if (HasInterFreqSet)
                        {
                            middleStep20 = 1 / (1 / middleStep20 - 1 / IntFreqSetR);
                        }

                    }
                    else
                        middleStep20 = 10e6;
                    break;
                case "10":
                    // Power-law part: R = constant·Fs^k, where k is read from FreqSetOffset. No
                    // internal-resistor correction is applied for this type or for "11".
                    middleStep19 = FreqSetConstant * Math.Pow(SwitchingFreqDesired, (FreqSetOffset));

                    // Results below 0 or above 1e7 are replaced by 1e7. A NaN fails the first test
                    // and also ends up as 1e7.
                    if (middleStep19 >= 0)
                    {
                        if (middleStep19 <= 10000000)
                        {
                            middleStep19 = middleStep19;
                        }
                        else middleStep19 = 10e6;
                    }
                    else
                        middleStep19 = 10e6;
                    middleStep20 = middleStep19;
                    break;
                case "11":
                    // Same power law, but applied in kHz with exponent FreqSetExponent and scaled
                    // back by 1000. The clamp is the same as for type "10".
                    middleStep19 = FreqSetConstant * Math.Pow(SwitchingFreqDesired / 1000, (FreqSetExponent)) * 1000;

                    if (middleStep19 >= 0)
                    {
                        if (middleStep19 <= 10000000)
                        {
                            middleStep19 = middleStep19;
                        }
                        else middleStep19 = 10e6;
                    }
                    else
                        middleStep19 = 10e6;
                    middleStep20 = middleStep19;
                    break;
                default:
                    // Unknown codes give 0, and the parallel correction keeps it at 0 for the same
                    // infinity reason as type "2".
                    middleStep20 = 0;
                    if (HasInterFreqSet)
                    {
                        middleStep20 = 1 / (1 / middleStep20 - 1 / IntFreqSetR);
                    }
                    else
                        middleStep20 = middleStep20;
                    break;
            }

            // The chosen value is passed through FindResistorValue before being returned.
            middleStep20 = FindResistorValue(middleStep20);

            return middleStep20;
        }
        /// <summary>
        /// Suggests the second frequency resistor, used only by equation type "8". For other codes
        /// it is 0 before the final FindResistorValue step.
        /// </summary>
        public double CalcSuggestRfreq2Boost(double SwitchingFreqDesired, double Vin, double Vout, double Vvon, double Vb, double Rfreq2, double Rfreq)
        {
            double middleStep19;
            string currentSwitchingFreqSetEquation = FreqSetType;
            switch (currentSwitchingFreqSetEquation)
            {
                case "8":
                    // Complement of the Rfreq rule for type "8": Rfreq2 is sized only below IntFs.
                    // When the desired frequency equals IntFs, both methods return the 1e7 open
                    // value.
                    if (SwitchingFreqDesired < IntFs)
                    {
                        double middleStep20 = 0;
                        if (HasInterFreqSet)
                        {
                            // The given Rfreq is combined in parallel with the internal set
                            // resistor so the formula sees the total resistance.
                            middleStep20 = Rfreq * IntFreqSetR / (Rfreq + IntFreqSetR);
                        }
                        else
                            middleStep20 = Rfreq;
                        // Solves R = constant/(Fs + constant·(IntVcc − Vion)/(Rfreq2·Vion)) for
                        // Rfreq2. If constant/R is not above Fs, the result is infinite or
                        // negative.
                        middleStep19 = FreqSetConstant * (IntVcc - VionConstant) / ((FreqSetConstant / middleStep20 - SwitchingFreqDesired) * VionConstant);

                    }
                    else
                        middleStep19 = 10e6;
                    break;
                default: middleStep19 = 0;
                    break;
            }
            middleStep19 = FindResistorValue(middleStep19);
            return middleStep19;
        }
        /// <summary>
        /// Forward calculation: resistors or a voltage in, programmed switching frequency out,
        /// rounded to the nearest 1 kHz. Unknown FreqSetType codes use the type "0" equation.
        /// </summary>
        public double CalcSwitchingFrequencyProgrammedBoost(double Vfreq, double Rfreq, double Vin, double Vout, double Vvon, double Vb, double Rfreq2)
        {
            double middleStep19 = 0;
            // The internal set resistor is paralleled with Rfreq first, so every case works on the
            // total. For example, 100 kΩ with 100 kΩ internal gives 50 kΩ.
            if (HasInterFreqSet) Rfreq = Rfreq * IntFreqSetR / (Rfreq + IntFreqSetR);
            double SwitchingFrequencyProgrammed;
            switch (FreqSetType)
            {
                case "0":
                    // For example, constant=1e10, R=20 kΩ and offset=0 give 500 kHz. When R equals
                    // the offset this becomes infinite.
                    SwitchingFrequencyProgrammed = (FreqSetConstant / (Rfreq - FreqSetOffset));
                    break;
                case "1":
                    SwitchingFrequencyProgrammed = (Rfreq * FreqSetConstant + FreqSetOffset);
                    break;
                case "2":
                    SwitchingFrequencyProgrammed = (Vfreq * FreqSetConstant + FreqSetOffset);
                    break;
                case "3":
                    // Unlike CalcSuggestRfreqBoost, Vvon is not clamped here.
                    middleStep19 = Vin / VionConstant;
                    if (HasInterVvonFixed)
                    {
                        if (IntVvon == "Vout") Vvon = Vout;
                        if (IntVvon == "Vin") Vvon = Vin;
                        if (IntVvon == "INTVCC") Vvon = IntVcc;
                    }
                    // Net current Vx/R minus (Vb − Vx)/Rfreq2, scaled by Vout/(Vin·Vvon·constant).
                    SwitchingFrequencyProgrammed = (middleStep19 / Rfreq - (Vb - middleStep19) / Rfreq2) * Vout / (Vin * Vvon * FreqSetConstant);
                    break;
                case "4":
                    middleStep19 = VionConstant;
                    if (HasInterVvonFixed)
                    {
                        if (IntVvon == "Vout") Vvon = Vout;
                        if (IntVvon == "Vin") Vvon = Vin;
                        if (IntVvon == "INTVCC") Vvon = IntVcc;
                    }
                    SwitchingFrequencyProgrammed = ((Vb - middleStep19) / Rfreq - middleStep19 / Rfreq2) * Vout / (Vin * Vvon * FreqSetConstant);
                    break;
                case "10":
                    // Types "10" and "11" invert the power law R = constant·Fs^k, giving Fs =
                    // (constant/R)^(-1/k); type "11" does this in kHz.
                    double middleStep21 = FreqSetConstant / Rfreq;

                    double middleStep22 = -1 / (FreqSetOffset);

                    SwitchingFrequencyProgrammed = Math.Pow(middleStep21, middleStep22);

                    break;
                case "11":
                    double middleStep23 = FreqSetConstant * 1000 / Rfreq;

                    double middleStep24 = -1 / FreqSetExponent;

                    SwitchingFrequencyProgrammed = Math.Pow(middleStep23, middleStep24) * 1000;

                    break;
                default:
                    SwitchingFrequencyProgrammed = FreqSetConstant / (Rfreq - FreqSetOffset);
                    break;
            }
            // Rounds to the nearest kHz, with midpoints going to the even kHz: 523,456 → 523,000,
            // and 522,500 → 522,000.
            SwitchingFrequencyProgrammed = Math.Round((SwitchingFrequencyProgrammed / 1000), 0) * 1000;
            return SwitchingFrequencyProgrammed;
        }

        /// <summary>
        /// Diode conduction loss per phase: (Io/NPh)·Vf. With Io=2A, NPh=1 and Vf=0.5V
        /// this is 1W. It is 0 when the configuration type is 0.
        /// </summary>
        public double CalcPLossmaxOnNonSynchronousDiodeBoost(double Io, double NPh, double Vforward, double Vin, double Vo, double SynchronousOrNonSynchronousConfigurationType, double RdsControl, double RdsSync, double Lo, double Fs)
        {
            double Duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            // With NPh = 0 this is Infinity, or NaN when Io is also 0, unless the configuration
            // type then forces it to 0.
            double PforwardDiode = (Io / NPh) * Vforward;
            if (SynchronousOrNonSynchronousConfigurationType == 0) PforwardDiode = 0;

            return PforwardDiode;
        }
        #region Find Preferred Values
        /// <summary>
        /// Returns a deferred LINQ query over PartLists. The database runs it only when it is
        /// enumerated, and an unknown name yields an empty sequence.
        /// </summary>
        private IQueryable<PartList> GetPartList(PrideDor prideDor, string PartName)
        {
            var returnObj = prideDor.PartLists.Where(Part => Part.PartName == PartName);
            return returnObj;
        }

        private double Gain(Complex cpx)
        {
            // Magnitude in dB: |cpx|=10 gives 20 dB, and |cpx|=0 gives −Infinity.
            return 20 * Math.Log10(Complex.Abs(cpx));
        }
        #endregion Find Preferred Values

        private Complex s(double freq)
        {
            // Laplace variable at a frequency: s = j·2π·f, with no real part.
            return new Complex(0, 2 * (float)Math.PI * freq);
        }

        /// <summary>
        /// Parses a value with the given culture name and returns (IsNum, value).
        /// CultureInfo.GetCultureInfo throws for an unknown culture name. When parsing fails, three
        /// fallbacks are tried in order: empty text becomes 0, text containing "OPEN" becomes a
        /// large resistance, and for cultures other than en-US separators are rewritten.
        /// </summary>
        public Tuple<bool,double> CheckIfNumAndReturnManyConsiderCulture(object Expression, string cultureInfo)
        {
            bool IsNum;
            double ExpressionValue;
            // NumberStyles.Any accepts signs, currency symbols, exponents and the culture's own
            // separators. A failed TryParse leaves ExpressionValue at 0.
            IsNum = Double.TryParse(Convert.ToString(Expression), NumberStyles.Any, CultureInfo.GetCultureInfo(cultureInfo), out ExpressionValue);

            if (!IsNum)
            {
                // Convert.ToString returns an empty string for null, so both null and "" are
                // reported as the number 0.
                if (Convert.ToString(Expression) == "")
                {
                    ExpressionValue = 0.0;
                    IsNum = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Any text containing "open" in any letter case is read as 10·Meg.
                    double ValueEquivalentOfOpen = Meg;
                    ExpressionValue = 10.0 * ValueEquivalentOfOpen;
                    IsNum = true;
                }

                else if (cultureInfo!="en-US")//Decimal dot and thousand separator are different from English format
                {
                    // Both ',' and '\'' become '.', and the result is parsed with the invariant
                    // culture. "2,5" gives 2.5, but "1'234,5" becomes "1.234.5", which does not
                    // parse.
                    string ThousandSeparator = "'";
                    string DecimalSeparator = ",";
                    string EvenNumberSeparator = ".";
                    string NumberWithCorrectFormat = Convert.ToString(Expression).Replace(DecimalSeparator, EvenNumberSeparator).Replace(ThousandSeparator, EvenNumberSeparator);
                    double AfterCorrectFormat;
                    double.TryParse(NumberWithCorrectFormat, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out AfterCorrectFormat);

                    // A rewritten value of exactly 0 counts as a failure, so "0,0" is still
                    // reported as not a number.
                    if (AfterCorrectFormat != 0)
                    {
                        ExpressionValue = AfterCorrectFormat;
                        IsNum = true;
                    }

                }
            }
            return new Tuple<bool,double>(IsNum,ExpressionValue);
        }
        private double Phase(Complex cpx)
        {
            // Phase in degrees from Atan2, in the range (−180, 180]; 1 + j gives 45.
            return Math.Atan2(cpx.Imaginary, cpx.Real) * 180 / Math.PI;
        }
        /// <summary>
        /// Merges internal and external output-capacitor banks into Numc identical equivalent
        /// units. Capacitances add, and ESR and ESL combine as parallel impedances. Example: 2×10
        /// µF/10 mΩ internal and 2×22 µF/10 mΩ external give 64 µF and 2.5 mΩ in total, returned as
        /// 32 µF, 5 mΩ, 2 units. A Numc or IntNumc of 0 divides by zero.
        /// </summary>
        public Tuple<double,double,double,double> CombineIntAndExtCoutAndReturnEquivParams(double IntCoc, double IntESRc, double IntESLc, double IntNumc, double Coc, double ESRc, double ESLc, double Numc)
        {
            double IntCocMinCoc; double IntESRcParMinESRc; double IntESLcParMinESLc; double IntNumcPlusNumc;
            IntCocMinCoc = IntCoc * IntNumc;
            IntESRcParMinESRc = IntESRc / IntNumc;
            IntESLcParMinESLc = IntESLc / IntNumc;
            IntNumcPlusNumc = Coc * Numc;
            double ESRcParMinESRc; double ESLcParMinESLc; double Numc1;
            ESRcParMinESRc = ESRc / Numc;
            ESLcParMinESLc = ESLc / Numc;
            Numc1 = 1;
            double IntCocMinCocPlusCoc; double IntESRcParMinESRcParESRc; double IntESLcParMinESLcParESLc; double intNumcPlusNumc1;
            IntCocMinCocPlusCoc = IntCocMinCoc + IntNumcPlusNumc;
            // Each bank's ESR is first reduced by its unit count, then the two banks' ESRs are
            // combined in parallel; ESL is treated the same way on the next line.
            IntESRcParMinESRcParESRc = (IntESRcParMinESRc * ESRcParMinESRc) / (IntESRcParMinESRc + ESRcParMinESRc);
            IntESLcParMinESLcParESLc = (IntESLcParMinESLc * ESLcParMinESLc) / (IntESLcParMinESLc + ESLcParMinESLc);
            intNumcPlusNumc1 = 1;
            double EquivalentCocValue; double EquivalentESRcValue; double EquivalentESLcValue; double EquivalentNumcValue;
            // The totals are spread back over Numc units: capacitance is divided by Numc, while
            // ESR and ESL are multiplied by it, so Numc of these units in parallel reproduce the
            // totals.
            EquivalentCocValue = IntCocMinCocPlusCoc / Numc;
            EquivalentESRcValue = IntESRcParMinESRcParESRc * Numc;
            EquivalentESLcValue = IntESLcParMinESLcParESLc * Numc;
            EquivalentNumcValue = Numc;
           return new Tuple<double,double,double,double>(EquivalentCocValue,EquivalentESRcValue,EquivalentESLcValue,EquivalentNumcValue);
        }
        #region IcParam
        /// <summary>
        /// Deferred query of IcParameters rows whose PartName matches exactly.
        /// </summary>
        private IQueryable<IcParameter> GetIcParameters(PrideDor prideDor, string PartName)
        {
            var returnObj = prideDor.IcParameters.Where(Part => Part.PartName == PartName);
            return returnObj;
        }
        #region GetIntComp
        /// <summary>
        /// Gets Int Component dataset and returns it as a result
        /// </summary>
        /// <param name="prideDor">Entities class attribute</param>
        /// <param name="partName">Part name to look from </param>
        /// <returns></returns>
        public IQueryable<InternalComponent> GetIntComp (PrideDor prideDor, string partName)
        {
            var returnObj = prideDor.InternalComponents.Where(Part => Part.PartName == partName);
            return returnObj;
        }
        #endregion
        #endregion
        /// <summary>
        /// Deferred query of Warnings rows for the part, using the same exact-match filter as the
        /// other lookups.
        /// </summary>
        private IQueryable<Warning> GetWarningsParameters(PrideDor prideDor, string PartName)
        {
            var returnObj = prideDor.Warnings.Where(Part => Part.PartName == PartName);
            return returnObj;
        }

        #region Property definitions from CircuitPara.cs
        /// <summary>
        /// These properties wrap WPF dependency properties through GetValue/SetValue, so bindings
        /// and change notification go through the registered *Property fields. The (double)
        /// unboxing cast throws if a stored value is not a double.
        /// </summary>
        public double VoutRipplePkPk
        {
            get { return (double)GetValue(VoutRipplePkPkProperty); }
            set { SetValue(VoutRipplePkPkProperty, value); }
        }

        public double VoutRipplePkPkAtVinD
        {
            get { return (double)GetValue(VoutRipplePkPkAtVinDProperty); }
            set { SetValue(VoutRipplePkPkAtVinDProperty, value); }
        }

        public double VoutRipplePercent
        {
            get { return (double)GetValue(VoutRipplePercentProperty); }
            set { SetValue(VoutRipplePercentProperty, value); }
        }

        public double VoutRipplePercentAtVinD
        {
            get { return (double)GetValue(VoutRipplePercentAtVinDProperty); }
            set { SetValue(VoutRipplePercentAtVinDProperty, value); }
        }

        public double IoutRMS
        {
            get { return (double)GetValue(IoutRMSProperty); }
            set { SetValue(IoutRMSProperty, value); }
        }

        public double IoutRMSCeramic
        {
            get { return (double)GetValue(IoutRMSCeramicProperty); }
            set { SetValue(IoutRMSCeramicProperty, value); }
        }

        public double IoutRMSBulk
        {
            get { return (double)GetValue(IoutRMSBulkProperty); }
            set { SetValue(IoutRMSBulkProperty, value); }
        }

        public double CoutbLoss
        {
            get { return (double)GetValue(CoutbLossProperty); }
            set { SetValue(CoutbLossProperty, value); }
        }

        public double CoutcLoss
        {
            get { return (double)GetValue(CoutcLossProperty); }
            set { SetValue(CoutcLossProperty, value); }
        }

        public double CoutTotalLoss
        {
            get { return (double)GetValue(CoutTotalLossProperty); }
            set { SetValue(CoutTotalLossProperty, value); }
        }

        public double IoutRMSAtVinD
        {
            get { return (double)GetValue(IoutRMSAtVinDProperty); }
            set { SetValue(IoutRMSAtVinDProperty, value); }
        }

        public double IoutRMSCeramicAtVinD
        {
            get { return (double)GetValue(IoutRMSCeramicAtVinDProperty); }
            set { SetValue(IoutRMSCeramicAtVinDProperty, value); }
        }

        public double IoutRMSBulkAtVinD
        {
            get { return (double)GetValue(IoutRMSBulkAtVinDProperty); }
            set { SetValue(IoutRMSBulkAtVinDProperty, value); }
        }

        public double CoutbLossAtVinD
        {
            get { return (double)GetValue(CoutbLossAtVinDProperty); }
            set { SetValue(CoutbLossAtVinDProperty, value); }
        }

        public double CoutcLossAtVinD
        {
            get { return (double)GetValue(CoutcLossAtVinDProperty); }
            set { SetValue(CoutcLossAtVinDProperty, value); }
        }

        public double CoutTotalLossAtVinD
        {
            get { return (double)GetValue(CoutTotalLossAtVinDProperty); }
            set { SetValue(CoutTotalLossAtVinDProperty, value); }
        }

        /// <summary>
        /// Same GetValue/SetValue pattern; the value lives in the dependency property system, not
        /// in a backing field.
        /// </summary>
        public double ILIMInternal
        {
            get { return (double)GetValue(ILIMInternalProperty); }
            set { SetValue(ILIMInternalProperty, value); }
        }

        public double VsenseMaxProgByVRNG
        {
            get { return (double)GetValue(VsenseMaxProgByVRNGProperty); }
            set { SetValue(VsenseMaxProgByVRNGProperty, value); }
        }

        public double VRNGActual
        {
            get { return (double)GetValue(VRNGActualProperty); }
            set { SetValue(VRNGActualProperty, value); }
        }

        /// <summary>
        /// Same wrapper pattern as the properties above.
        /// </summary>
        public double InductorPeakAtDesiredCurrentLimit
        {
            get { return (double)GetValue(InductorPeakAtDesiredCurrentLimitProperty); }
            set { SetValue(InductorPeakAtDesiredCurrentLimitProperty, value); }
        }

        public double InductorValleyAtDesiredCurrentLimit
        {
            get { return (double)GetValue(InductorValleyAtDesiredCurrentLimitProperty); }
            set { SetValue(InductorValleyAtDesiredCurrentLimitProperty, value); }
        }

        #endregion  Property definitions from CircuitPara.cs
    }
}
