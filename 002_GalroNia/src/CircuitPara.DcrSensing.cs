/*
 * Sizes and checks the parts around a multi-phase converter's sensing and feedback paths. It
 * covers DCR current-sense networks (Rs, Rp, the DC-path resistors and an optional Cdcr2),
 * feedback divider resistors and feed-forward capacitors, and the sense voltages, current limit,
 * input current, duty cycle and FET RMS currents that follow from them. The suggest methods
 * compare the DCR voltage at the current-limit inductor current with the threshold Ilim to decide
 * whether a divider is needed, then size the parts and pass them through FindResistorValue or
 * FindCapacitorValue. The check methods run the other way, turning chosen parts back into sense
 * voltages and an actual output current limit. Most sensing methods branch on the shared
 * ControlType string and the dcrSensingNetworkHasCdcr2 and HasRLIM members.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MathNet.Numerics.LinearAlgebra.Double;
using System.Printing;

namespace GalroNia
{
    public partial class CircuitPara : Control
    {
        /// <summary>
        /// Suggests the sense-filter series resistor Rs. It picks the inductor current at the
        /// desired limit for the control mode and checks whether DCR times that current reaches
        /// Ilim. If it does not, Rs matches the RC time constant to Lo/DCR. If it does, Rs is sized
        /// against the smaller equivalent resistance Ilim/IL that a divider will give.
        /// </summary>
        public double CalcSenseRsSuggest(double Lo, double DCR, double SenseC, double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double SenseRsDC, double OutputCur, double MarginIoLimit, double NPh, double Vin, double Vo, double Fs, double Ilim,
                                         bool HasNoKcGainForStdDCRSensing, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SuggestRsDC, double Rsense)
        {
            // Returned, after FindResistorValue, whenever no case assigns a value. Examples are
            // PeakCurrentMode configuration 1 outside the combined ultra-low setup, configuration
            // 1 in ValleyCurrentMode or VoltageMode, and any other ControlType string.
            const double MAX_RS = 1.0e7;
            double SuggestRsense = MAX_RS;
            double valIL;
            bool cmpIL;

            bool isUltraLowDCR_RsenseSensingConfig = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            // valIL is always the peak current, whatever the mode, and after rounding to 2
            // decimals it is used only as the divisor of ratioi below. The comparison at cmpIL
            // uses the unrounded mode-specific current instead.
            valIL = CalcInductorPeakAtDesiredCurrentLimit(OutputCur, MarginIoLimit, NPh, Vin, Vo, Lo, Fs);
            valIL = Math.Round(valIL, 2); //rounded to make sure it sits at borders

            // In the combined ultra-low DCR and Rsense configuration, Ilim is left as passed in.
            if (isUltraLowDCR_RsenseSensingConfig)
            {
                if (CanDoUltraLowRsenseSensing)
                {
                    //no change
                }
                else
                {
                    Ilim = Ilim * CurrentSenseDCPathGainKc;
                }
            }
            else if (CanDoUltraLowDCRSensing && CurrentSensingConfigurationType == 0 && !HasNoKcGainForStdDCRSensing)
            {
                //increase ilim to use Rs/Rp divider or Rc network, to get higher Rs/Rp gain.
                Ilim = Ilim * CurrentSenseDCPathGainKc;
            }

            // Stays 0 for VoltageMode or any other ControlType. DCR * 0 < Ilim then holds for
            // positive Ilim, so cmpIL starts false there.
            double valInductorCompareIL = 0.0;
            if (ControlType == "ValleyCurrentMode")
            {
                double valInductorValleyCurr = CalcInductorValleyAtDesiredCurrentLimit(OutputCur, MarginIoLimit, NPh, Vin, Vo, Lo, Fs);
                valInductorCompareIL = valInductorValleyCurr;
            }
            else if (ControlType == "PeakCurrentMode")
            {
                double valInductorPeakCurr = CalcInductorPeakAtDesiredCurrentLimit(OutputCur, MarginIoLimit, NPh, Vin, Vo, Lo, Fs);
                valInductorCompareIL = valInductorPeakCurr;
            }

            // cmpIL is true when the DCR voltage at the limit current reaches or exceeds Ilim, so
            // Ilim acts as a voltage threshold here. Example: DCR 2 mΩ at 30 A gives 60 mV, which
            // is at least an Ilim of 50 mV, so cmpIL is true.
            cmpIL = DCR * valInductorCompareIL < Ilim ? false : true;
            switch (ControlType)
            {
                case "PeakCurrentMode":
                    if (isUltraLowDCR_RsenseSensingConfig)
                    {
                        if (CurrentSensingConfigurationType == 1)
                        {
                            // Sizes Rs against the Rsense path scaled by (Kc - 1); Kc of exactly 1
                            // divides by zero and gives infinity.
                            SuggestRsense = Lo / (Rsense * SenseC) / (CurrentSenseDCPathGainKc - 1);
                        }
                        else if (CurrentSensingConfigurationType == 2)
                        {
                            // Scales the DC-path suggestion down by Kc when the DCR drop stays
                            // under Ilim, and by (Kc - 1) when it does not.
                            if (!cmpIL)
                                SuggestRsense = SuggestRsDC / CurrentSenseDCPathGainKc;
                            else
                                SuggestRsense = SuggestRsDC / (CurrentSenseDCPathGainKc - 1);
                        }
                    }
                    else
                    {
                        if (CurrentSensingConfigurationType == 0)
                        {
                            // Without a divider, Rs * SenseC = Lo / DCR. Example: Lo 1 µH, DCR 2
                            // mΩ and SenseC 100 nF give 1e-6 / (2e-3 * 1e-7) = 5000 Ω.
                            if (!cmpIL)
                                SuggestRsense = Lo / (DCR * SenseC);
                            else if (cmpIL)
                            {
                                // ratioi is the equivalent sense resistance, in volts per amp,
                                // that puts the limit current exactly at Ilim. Since DCR cancels,
                                // the next line equals Lo / (SenseC * ratioi). Example: Ilim 50 mV
                                // and valIL 30 A give ratioi ≈ 1.667 mΩ and Rs ≈ 6000 Ω.
                                double ratioi = Ilim / valIL;
                                SuggestRsense = Lo / (DCR * SenseC * ratioi / DCR);
                            }
                        }
                        else if (CurrentSensingConfigurationType == 2)
                            SuggestRsense = 1 / CurrentSenseDCPathGainKc * Lo / (DCR * SenseC);
                    }
                    break;
                // Same formulas as the non-ultra-low PeakCurrentMode branch; ValleyCurrentMode has
                // no separate ultra-low case.
                case "ValleyCurrentMode":
                    if (CurrentSensingConfigurationType == 0)
                    {
                        if (!cmpIL)
                            SuggestRsense = Lo / (DCR * SenseC);
                        else if (cmpIL)
                        {
                            double ratioi = Ilim / valIL;
                            SuggestRsense = Lo / (DCR * SenseC * ratioi / DCR);
                        }
                    }
                    else if (CurrentSensingConfigurationType == 2)
                        SuggestRsense = 1 / CurrentSenseDCPathGainKc * Lo / (DCR * SenseC);
                    break;
                case "VoltageMode":
                    if (CurrentSensingConfigurationType == 0)
                    {
                        // With RLIM fitted, cmpIL is recomputed from the DC per-phase current at
                        // the desired output limit, with no ripple term, against VsenseMaxLimit
                        // instead of Ilim.
                        if (HasRLIM)
                        {
                            double OutputCurLimit = CalcOutputCurrentLimitDesired(OutputCur, MarginIoLimit);
                            // Example: a 40 A output limit over 2 phases gives IL = 20 A. With DCR
                            // 2 mΩ that is 40 mV, compared with VsenseMaxLimit.
                            double IL = OutputCurLimit / NPh;
                            cmpIL = false;
                            if (DCR * IL < VsenseMaxLimit) // eqn: (DCR*IL)<VsenseMaxLimit, --> IL value less than Vsensemax
                            {
                                cmpIL = false;
                            }
                            else
                            {
                                cmpIL = true;
                            }
                            if (!cmpIL)
                                SuggestRsense = Lo / (DCR * SenseC);
                            else if (cmpIL)
                            {
                                // When the DCR drop exceeds VsenseMaxLimit, the target equivalent
                                // resistance becomes VsenseMaxLimit / IL, and Rs = Lo / (SenseC *
                                // ratioi) as in the other modes.
                                double ratioi = VsenseMaxLimit / IL;
                                SuggestRsense = Lo / (DCR * SenseC * ratioi / DCR);
                            }
                        }
                        else
                        {
                            // Uses cmpIL from the shared comparison, which for VoltageMode is
                            // false for positive Ilim. This path therefore gives Lo / (DCR *
                            // SenseC).
                            if (!cmpIL)
                                SuggestRsense = Lo / (DCR * SenseC);
                            else if (cmpIL)
                            {
                                double ratioi = Ilim / valIL;
                                SuggestRsense = Lo / (DCR * SenseC * ratioi / DCR);
                            }
                        }
                    }
                    else if (CurrentSensingConfigurationType == 2)
                        SuggestRsense = 1 / CurrentSenseDCPathGainKc * Lo / (DCR * SenseC);
                    break;
            }

            // The returned value is FindResistorValue's result, not the raw formula value.
            SuggestRsense = FindResistorValue(SuggestRsense);
            return SuggestRsense;
        }

        /// <summary>
        /// Suggests the divider resistor Rp that, with Rs, scales the DCR drop so the limit current
        /// lands on the threshold. A value of MAX_RP leaves the divider ratio close to 1 when no
        /// scaling is needed. The Ilim scaling and cmpIL test follow CalcSenseRsSuggest, so both
        /// methods agree on which case applies.
        /// </summary>
        public double CalcSenseRpSuggest(double Vin, double Vout, double Fs, double SenseRs, double SenseC, double IoutLimit, double Nph, double DCR, double Ilim, double CurrentSensingConfigurationType,
                                         double CurrentSenseDCPathGainKc, double OutputCur, double MarginIoLimit, double Lo, bool HasNoKcGainForStdDCRSensing, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double Rsense)
        {
            // Stays 0 when ControlType matches none of the three cases; that 0 is then passed to
            // FindResistorValue.
            double SuggestRp = 0.0;
            const double MAX_RP = 1.0e7;
            bool isUltraLowDCR_RsenseSensingConfig = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            // Same Kc scaling of Ilim as CalcSenseRsSuggest applies for standard configuration 0.
            // The combined ultra-low setup is excluded in one condition here.
            if (!isUltraLowDCR_RsenseSensingConfig && CanDoUltraLowDCRSensing && CurrentSensingConfigurationType == 0 && !HasNoKcGainForStdDCRSensing) Ilim = Ilim * CurrentSenseDCPathGainKc;
            double valInductorCompareIL = 0.0;
            bool cmpIL = false;
            double iRatio = 0.0;
            // The first switch fixes cmpIL and iRatio, and the second switch picks the formula.
            // For VoltageMode cmpIL is set only with RLIM fitted in configuration 0, so most
            // VoltageMode branches return MAX_RP.
            switch (ControlType)
            {
                case "ValleyCurrentMode":
                    {
                        double valInductorValleyCurr = CalcInductorValleyAtDesiredCurrentLimit(OutputCur, MarginIoLimit, Nph, Vin, Vout, Lo, Fs);
                        valInductorCompareIL = valInductorValleyCurr;
                    }
                    cmpIL = DCR * valInductorCompareIL < Ilim ? false : true;
                    // For positive currents, cmpIL being true means DCR >= iRatio. The divider
                    // denominators DCR - iRatio below are then never negative, and they reach zero
                    // when the two are equal.
                    iRatio = Ilim / valInductorCompareIL;
                    break;
                case "PeakCurrentMode":
                    {
                        double valInductorPeakCurr = CalcInductorPeakAtDesiredCurrentLimit(OutputCur, MarginIoLimit, Nph, Vin, Vout, Lo, Fs);
                        valInductorCompareIL = valInductorPeakCurr;
                    }
                    cmpIL = DCR * valInductorCompareIL < Ilim ? false : true;
                    iRatio = Ilim / valInductorCompareIL;
                    break;
                case "VoltageMode":
                    {
                        double OutputCurLimit = CalcOutputCurrentLimitDesired(OutputCur, MarginIoLimit);
                        double IL = OutputCurLimit / Nph;
                        // Stays false without RLIM or outside configuration 0, whatever the
                        // current, so those VoltageMode branches fall back to MAX_RP.
                        cmpIL = HasRLIM && CurrentSensingConfigurationType == 0 && !(DCR * IL < VsenseMaxLimit);
                        iRatio = VsenseMaxLimit / IL;
                    }
                    break;
            }

            switch (ControlType)
            {
                case "PeakCurrentMode":
                    if (CurrentSensingConfigurationType == 0)
                    {
                        if (!cmpIL) SuggestRp = MAX_RP;
                        else
                        {
                            // sgRp1 is the Rs from CalcSenseRsSuggest. Rp then solves DCR * Rp /
                            // (Rs + Rp) = iRatio. Example: Rs 6000 Ω, DCR 2 mΩ and iRatio 1.667 mΩ
                            // give Rp ≈ 10 / 0.333e-3 ≈ 30 kΩ.
                            double sgRp1 = Lo / (SenseC * iRatio);
                            SuggestRp = sgRp1 * iRatio / (DCR - iRatio);
                            // With Cdcr2 the divider uses 2 * Rs, matching the 2 * SenseRs divider
                            // in the sense-voltage methods, so Rp doubles.
                            if (dcrSensingNetworkHasCdcr2)
                                SuggestRp = 2 * sgRp1 * iRatio / (DCR - iRatio);
                        }
                    }
                    else if (CurrentSensingConfigurationType == 1)
                    {
                        SuggestRp = MAX_RP;
                        // Here Rp scales DCR down to Rsense: DCR * Rp / (SenseRs + Rp) = Rsense.
                        // This needs DCR > Rsense for a positive value.
                        if (isUltraLowDCR_RsenseSensingConfig)
                            SuggestRp = SenseRs * Rsense / (DCR - Rsense);
                    }
                    else if (CurrentSensingConfigurationType == 2)
                    {
                        if (!cmpIL) SuggestRp = MAX_RP;
                        else SuggestRp = SenseRs * iRatio / (DCR - iRatio);
                    }
                    break;
                case "ValleyCurrentMode":
                    if (CurrentSensingConfigurationType == 0)
                    {
                        if (cmpIL)
                        {
                            double sgRp1 = Lo / (SenseC * iRatio);
                            SuggestRp = sgRp1 * iRatio / (DCR - iRatio);
                            if (dcrSensingNetworkHasCdcr2)
                                SuggestRp = 2 * sgRp1 / (DCR / iRatio - 1);
                        }
                        else SuggestRp = MAX_RP;
                    }
                    else if (CurrentSensingConfigurationType == 1)
                    {
                        SuggestRp = MAX_RP;
                        if (isUltraLowDCR_RsenseSensingConfig)
                            SuggestRp = SenseRs * Rsense / (DCR - Rsense);
                    }
                    else if (CurrentSensingConfigurationType == 2)
                    {
                        if (!cmpIL) SuggestRp = MAX_RP;
                        else SuggestRp = SenseRs * iRatio / (DCR - iRatio);
                    }
                    break;
                case "VoltageMode":
                    if (CurrentSensingConfigurationType == 0)
                    {
                        if (HasRLIM)
                        {
                            if (!cmpIL) SuggestRp = MAX_RP;
                            else
                            {
                                // DCR cancels, so sgRp1 = Lo / (SenseC * iRatio). The next line,
                                // sgRp1 / (DCR / iRatio - 1), equals sgRp1 * iRatio / (DCR -
                                // iRatio).
                                double sgRp1 = Lo / (DCR * SenseC * iRatio / DCR);
                                SuggestRp = sgRp1 / (DCR / iRatio - 1);
                                if (dcrSensingNetworkHasCdcr2)
                                    SuggestRp = 2 * sgRp1 / (DCR / iRatio - 1);
                            }
                        }
                        else
                        {
                            if (!cmpIL) SuggestRp = MAX_RP;
                            else
                            {
                                // iRatio is recomputed from Ilim because the first switch set it
                                // from VsenseMaxLimit. Since cmpIL is false for VoltageMode without RLIM, this
                                // branch is reached only if the first switch changes.
                                iRatio = Ilim / valInductorCompareIL;
                                double sgRp1 = Lo / (DCR * SenseC * iRatio / DCR);
                                SuggestRp = sgRp1 / (DCR / iRatio - 1);
                                if (dcrSensingNetworkHasCdcr2)
                                    SuggestRp = 2 * sgRp1 / (DCR / iRatio - 1);
                            }
                        }
                    }
                    else if (CurrentSensingConfigurationType == 2)
                    {
                        if (!cmpIL) SuggestRp = MAX_RP;
                        else SuggestRp = SenseRs * iRatio / (DCR - iRatio);
                    }
                    break;
            }
            // Every branch, MAX_RP included, goes through FindResistorValue.
            SuggestRp = FindResistorValue(SuggestRp);

            return SuggestRp;
        }

        /// <summary>
        /// Returns a fixed value near 1e-6, written as a float literal and widened to double, only
        /// when the network has Cdcr2. Otherwise it returns 0.
        /// </summary>
        public double CalcSenseCdcr2Suggest()
        {
            double valSenseCdcr2 = 0.0;
            if (dcrSensingNetworkHasCdcr2 == true)
            {
                valSenseCdcr2 = 1.00000009e-06f;
            }
            return valSenseCdcr2;
        }

        /// <summary>
        /// Suggests the DC-path series resistor. In the combined ultra-low setup with the DCR drop
        /// at or above Ilim, it matches RsDC * SenseCDC to Lo divided by the already-suggested
        /// equivalent resistance SuggestRsense. Otherwise it matches Lo / DCR.
        /// </summary>
        public double CalcSenseRsDCSuggest(double Lo, double DCR, double SenseC, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SuggestRsense, double SenseCDC, double IoutMaxTotal, double MarginIoLimit, double NPh, double Vin, double Vo, double Fs, double Ilim)
        {
            double SuggestRsense1;
            bool isUltraLowDCR_RsenseSensingConfig = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            if (isUltraLowDCR_RsenseSensingConfig)
            {
                double valInductorPeak = CalcInductorPeakAtDesiredCurrentLimit(IoutMaxTotal, MarginIoLimit, NPh, Vin, Vo, Lo, Fs);
                // Uses IoutMaxTotal at the peak current, with Ilim as passed in and no Kc scaling.
                bool cmpIL = DCR * valInductorPeak < Ilim ? false : true;
                if (!cmpIL)
                {
                    SuggestRsense1 = Lo / (DCR * SenseC);
                }
                else
                {
                    SuggestRsense1 = Lo / (SuggestRsense * SenseCDC);
                    SuggestRsense1 = FindResistorValue(SuggestRsense1);
                }
            }
            else
            {
                SuggestRsense1 = Lo / (DCR * SenseC);
                SuggestRsense1 = FindResistorValue(SuggestRsense1);
            }
            return SuggestRsense1;
        }

        /// <summary>
        /// Suggests the second DC-path resistor so that DCR * RsDC2 / (SenseRsDC + RsDC2) equals
        /// SuggestRsense, the same divided DCR that CalcVsensePkDCRSense rebuilds as DCR_2.
        /// </summary>
        public double CalcSenseRsDC2Suggest(double DCR, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SuggestRsense, double SenseRsDC, double IoutMaxTotal, double MarginIoLimit, double NPh, double Vin, double Vo, double Fs, double Ilim, double Lo)
        {
            const double MAX_RSENSERSDC2 = 1.0e7;
            double sRsDC2;
            bool isUltraLowDCR_RsenseSensingConfig = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            if (isUltraLowDCR_RsenseSensingConfig)
            {
                double valInductorPeak = CalcInductorPeakAtDesiredCurrentLimit(IoutMaxTotal, MarginIoLimit, NPh, Vin, Vo, Lo, Fs);
                bool cmpIL = DCR * valInductorPeak < Ilim ? false : true;
                if (!cmpIL)
                {
                    sRsDC2 = MAX_RSENSERSDC2;
                }
                else
                {
                    // Example: DCR 2 mΩ, SuggestRsense 1 mΩ and SenseRsDC 10 kΩ give 10 kΩ, which
                    // halves DCR. SuggestRsense must stay below DCR for a positive result.
                    sRsDC2 = SenseRsDC * SuggestRsense / (DCR - SuggestRsense);
                    sRsDC2 = FindResistorValue(sRsDC2);
                }
            }
            else
            {
                sRsDC2 = MAX_RSENSERSDC2;
            }
            return sRsDC2;
        }

        /// <summary>
        /// Peak-to-peak ripple on the sense capacitor: (Vin - Vout) charges it through SenseRs for
        /// the on-time D / Fs. Example: 12 V to 1.2 V at 500 kHz gives D 0.1 and an on-time of 200
        /// ns. With Rs 5 kΩ and C 100 nF this is 10.8 * 2e-7 / 5e-4 = 4.32 mV.
        /// </summary>
        public double CalcVsenseRipplePkPkDCR(double Vin, double Vout, double Fs, double SenseRs, double SenseC, double SenseRp)
        {
            double sW = 1.0 / Fs;
            double dtDuty = CalcDuty(Vin, Vout);
            double dRipple = ((Vin - Vout) * sW * dtDuty) / (SenseRs * SenseC);

            if (dcrSensingNetworkHasCdcr2)
            {
                dRipple = ((Vin - Vout) * sW * dtDuty) / (SenseRs * SenseC);
            }
            return dRipple;
        }

        /// <summary>
        /// Peak sense voltage: the average per-phase current times the equivalent sense resistance,
        /// plus half the ripple. Configuration and Cdcr2 choose how the equivalent resistance is
        /// formed.
        /// </summary>
        public double CalcVsensePkDCRSense(double Vin, double Vout, double Iout, double NPh, double DCR, double Fs, double SenseRs, double SenseC, double SenseRp,
                                           double CurrentSensingConfigurationType, double Lo, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing,
                                           double SenseRsDC, double SenseRsDC2, double CurrentSenseDCPathGainKc)
        {
            double dripple = CalcVsenseRipplePkPkDCR(Vin, Vout, Fs, SenseRs, SenseC, SenseRp);
            double Vsense = 0.0;
            bool isUltraLowDCR_RsenseSensingConfig = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            if (isUltraLowDCR_RsenseSensingConfig)
            {
                // Ultra-low configuration 1, and any ultra-low configuration other than 2, returns
                // 0.0.
                if (CurrentSensingConfigurationType == 1)
                {
                }
                else if (CurrentSensingConfigurationType == 2)
                {
                    // DCR_2 is the DCR divided by the DC-path resistors, then scaled by (Kc - 1).
                    double DCR_2 = DCR * SenseRsDC2 / (SenseRsDC + SenseRsDC2);
                    Vsense = Iout / NPh * DCR_2 * (CurrentSenseDCPathGainKc - 1) + 0.5 * dripple;
                }
            }
            else
            {
                if (CurrentSensingConfigurationType == 0)
                {
                    // Example: 10 A per phase, DCR 2 mΩ, Rs 6 kΩ and Rp 30 kΩ give 20 mV * 30/36 ≈
                    // 16.67 mV. Adding half of 4.32 mV ripple gives about 18.8 mV.
                    Vsense = ((Iout / NPh) * DCR * (SenseRp / (SenseRs + SenseRp))) + 0.5 * dripple;
                    if (dcrSensingNetworkHasCdcr2)
                    {
                        Vsense = ((Iout / NPh) * DCR * (SenseRp / (2 * SenseRs + SenseRp))) + 0.5 * dripple;
                    }
                }
                else if (CurrentSensingConfigurationType == 2)
                    Vsense = (Iout / NPh) * Lo / (SenseRs * SenseC) + 0.5 * dripple;
                else
                {
                    // Any other configuration, such as 1 outside the ultra-low setup, uses the
                    // configuration 0 formula.
                    Vsense = ((Iout / NPh) * DCR * (SenseRp / (SenseRs + SenseRp))) + 0.5 * dripple;
                    if (dcrSensingNetworkHasCdcr2)
                    {
                        Vsense = ((Iout / NPh) * DCR * (SenseRp / (2 * SenseRs + SenseRp))) + 0.5 * dripple;
                    }
                }
            }

            return Vsense;
        }

        /// <summary>
        /// Valley sense voltage: the same DC term as the peak version minus half the ripple. With
        /// the example values in CalcVsensePkDCRSense this gives about 16.67 - 2.16 = 14.5 mV.
        /// </summary>
        public double CalcVsenseVlyDCRSense(double Vin, double Vout, double Iout, double NPh, double DCR, double Fs, double SenseRs, double SenseC, double SenseRp)
        {
            double dripple = CalcVsenseRipplePkPkDCR(Vin, Vout, Fs, SenseRs, SenseC, SenseRp);
            double Vsense = ((Iout / NPh) * DCR * (SenseRp / (SenseRs + SenseRp))) - 0.5 * dripple;
            if (dcrSensingNetworkHasCdcr2)
            {
                Vsense = ((Iout / NPh) * DCR * (SenseRp / (2 * SenseRs + SenseRp))) - 0.5 * dripple;
            }
            return Vsense;
        }

        /// <summary>
        /// Works backward from the threshold Ilim to the total output current at which the limit
        /// trips. It takes the per-phase DC sense voltage at the limit, multiplies it by Nph and
        /// divides by the equivalent sense resistance. Peak modes subtract half the ripple because
        /// the peak trips first; valley mode adds it.
        /// </summary>
        public double CalcOutputCurrentLimitActualDCR(double Vin, double Vout, double Fs, double SenseRs, double SenseRp, double SenseC, double Nph,
                                                      double DCR, double Ilim, double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double SenseRsDC, double Lo,
                                                      bool HasNoKcGainForStdDCRSensing, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRsDC2)
        {
            double dripple = CalcVsenseRipplePkPkDCR(Vin, Vout, Fs, SenseRs, SenseC, SenseRp);
            double Vsense, DCR_Equiv;
            bool isUltraLowDCR_RsenseSensingConfig = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            switch (ControlType)
            {
                case "PeakCurrentMode":
                    // These defaults stand unless a later branch replaces them, for example in
                    // ultra-low configuration 1, where the break below keeps them.
                    Vsense = Nph * (Ilim - 0.5 * dripple);
                    DCR_Equiv = DCR * (SenseRp / (SenseRs + SenseRp));
                    if (isUltraLowDCR_RsenseSensingConfig)
                    {
                        if (CurrentSensingConfigurationType == 1)
                            break;
                        else if (CurrentSensingConfigurationType == 2)
                        {
                            double DCR_2 = DCR * SenseRsDC2 / (SenseRsDC + SenseRsDC2);
                            Vsense = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * dripple);
                            DCR_Equiv = DCR_2 * (CurrentSenseDCPathGainKc - 1);
                        }
                    }
                    else
                    {
                        // These ifs are not chained with else, so a later match overwrites an
                        // earlier one. With Cdcr2, the Kc-scaled threshold and the 2 * SenseRs
                        // divider win, even if HasNoKcGainForStdDCRSensing is set.
                        if (CurrentSensingConfigurationType == 2)
                        {
                            Vsense = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * dripple);
                            DCR_Equiv = DCR * CurrentSenseDCPathGainKc * (SenseRp / (SenseRs + SenseRp));
                        }
                        if (CurrentSensingConfigurationType == 0)
                        {
                            if (!HasNoKcGainForStdDCRSensing)
                            {
                                Vsense = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * dripple);
                                DCR_Equiv = DCR * (SenseRp / (SenseRs + SenseRp));
                            }
                        }
                        if (dcrSensingNetworkHasCdcr2)
                        {
                            Vsense = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * dripple);
                            DCR_Equiv = DCR * (SenseRp / (2 * SenseRs + SenseRp));
                        }
                    }

                    break;
                case "ValleyCurrentMode":
                    // In valley mode the limit is met at the current minimum, so the DC level at
                    // the limit is Ilim plus half the ripple.
                    Vsense = Nph * (Ilim + 0.5 * dripple);
                    DCR_Equiv = DCR * (SenseRp / (SenseRs + SenseRp));
                    break;
                case "VoltageMode":
                    Vsense = Nph * (Ilim - 0.5 * dripple);
                    DCR_Equiv = DCR * (SenseRp / (SenseRs + SenseRp));
                    if (HasRLIM)
                    {
                        if (CurrentSensingConfigurationType == 2)
                        {
                            // With RLIM fitted the threshold has no ripple term. As in the peak
                            // branch, the Cdcr2 block runs last and overrides the configuration
                            // blocks.
                            Vsense = Nph * (Ilim * CurrentSenseDCPathGainKc);
                            // Configuration 2 uses Lo / (SenseRs * SenseC) as the equivalent
                            // resistance.
                            DCR_Equiv = Lo / (SenseRs * SenseC);
                        }
                        if (CurrentSensingConfigurationType == 0)
                        {
                            Vsense = Nph * (Ilim * CurrentSenseDCPathGainKc);
                            DCR_Equiv = DCR * (SenseRp / (SenseRs + SenseRp));
                        }
                        if (dcrSensingNetworkHasCdcr2)
                        {
                            Vsense = Nph * (Ilim * CurrentSenseDCPathGainKc);
                            DCR_Equiv = DCR * (SenseRp / (2 * SenseRs + SenseRp));
                        }
                    }
                    else
                    {
                        if (CurrentSensingConfigurationType == 2)
                        {
                            Vsense = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * dripple);
                            DCR_Equiv = (DCR * CurrentSenseDCPathGainKc);
                        }
                        if (CurrentSensingConfigurationType == 0)
                        {
                            Vsense = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * dripple);
                            DCR_Equiv = DCR * (SenseRp / (SenseRs + SenseRp));
                        }
                        if (dcrSensingNetworkHasCdcr2)
                        {
                            Vsense = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * dripple);
                            DCR_Equiv = DCR * (SenseRp / (2 * SenseRs + SenseRp));
                        }
                    }
                    break;
                default:
                    // Any other ControlType uses the peak-mode default formula.
                    Vsense = Nph * (Ilim - 0.5 * dripple);
                    DCR_Equiv = DCR * (SenseRp / (SenseRs + SenseRp));
                    break;
            }
            // Example for peak mode: Ilim 50 mV, 4.32 mV ripple, 2 phases and an equivalent of
            // 1.667 mΩ give 2 * 47.84 mV / 1.667 mΩ ≈ 57.4 A.
            double OutputCurr = Vsense / DCR_Equiv;

            return OutputCurr;
        }

        public double CalcInductorPeakAtActualDCRSensingCurrentLimit(double Vin, double Vout, double Fs, double SenseRs, double SenseRp, double SenseC, double Nph, double DCR,
                                                                     double Ilim, double Lo, double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double SenseRsDC,
                                                                     bool HasNoKcGainForStdDCRSensing, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRsDC2)
        {
            double IoutLimit = CalcOutputCurrentLimitActualDCR(Vin, Vout, Fs, SenseRs, SenseRp, SenseC, Nph, DCR, Ilim, CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, SenseRsDC, Lo, HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRsDC2);
            double CurRipple = CalcCurRipple(Vin, Vout, Lo, Fs);
            // Peak inductor current at the actual limit: the per-phase share of the limit current
            // plus half of CalcCurRipple's result.
            double ILpk = IoutLimit / Nph + CurRipple / 2;

            return ILpk;
        }

        /// <summary>
        /// Maximum power loss on the sense resistor, (Vin - Vo)² / SenseRs.
        /// </summary>
        public double CalcPLossMaxOnRs(double Vin, double Vo, double SenseRs)
        {
            // Example: Vin 12 V, Vo 1.2 V and SenseRs 5 kΩ give 10.8² / 5000 ≈ 23 mW.
            double V = Vin - Vo;
            return V * V / SenseRs;
        }

        public double CalcVRinSense(double Vin, double Vo, double Lo, double Fs, double Io, double NPh, double RinSense)
        {
            // The voltage drop is the DC input current from CalcIinDC times RinSense.
            double Iin_inst = CalcIinDC(Vin, Vo, Io, Lo, Fs, NPh);
            double vRinSense = Iin_inst * RinSense;
            return vRinSense;
        }

        public double CalcPRinSense(double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double RinSense)
        {
            double Iin_inst = CalcIinDC(Vin, Vo, Io, Lo, Fs, NPh);
            // Power is the square of the DC input current from CalcIinDC times RinSense.
            double pRinSense = Math.Pow(Iin_inst, 2) * RinSense;
            return pRinSense;
        }

        /// <summary>
        /// DC input current as input power divided by Vin. The input power comes from
        /// LossFunc.CalcInputPower, fed with rail, IC and MOSFET data read from outputRailData.
        /// </summary>
        public double CalcIinDC(double Vin, double Vo, double Io, double Lo, double Fs, double NPh)
        {
            double extVccVoltage = outputRailData.lossEstimateCtrl.ExtvccVoltage;
            double extVccMaxVoltage = outputRailData.icPara.Intvcc;
            double vDrVoltage = outputRailData.icPara.Vdr;
            double valLossEstVincc_V5 = extVccMaxVoltage;
            double valLossEstVdrv_V5 = vDrVoltage;
            double valLossEstVinavg = extVccMaxVoltage;
            bool hasExternalVinLdo = outputRailData.icPara.HasExtvccLDO;
            bool isVDrAdjustable = outputRailData.icPara.IsVdrAdjustable;
            // Fixed 0.3 V headroom between the ExtVcc voltage and Intvcc, used for the switchover
            // test and for the supply level without an external LDO.
            double ExtVccMaxLdoMinVoltageDelta = 0.3; //in Volts             

            // Example: with Intvcc at 5 V, an ExtVcc of 4.7 V or more takes this branch. Without
            // an external LDO the supply estimate becomes ExtVcc - 0.3 V, and the Vin-side value
            // passed as valLossEstVinavg becomes 0.
            if (extVccVoltage >= extVccMaxVoltage - ExtVccMaxLdoMinVoltageDelta)
            {
                if (hasExternalVinLdo) valLossEstVincc_V5 = extVccMaxVoltage;
                else valLossEstVincc_V5 = extVccVoltage - ExtVccMaxLdoMinVoltageDelta;

                // A fixed driver voltage follows the chosen supply level; an adjustable one keeps
                // Vdr.
                if (!isVDrAdjustable) valLossEstVdrv_V5 = valLossEstVincc_V5;
                valLossEstVinavg = 0;
            }

            LossFunc lossFuncObj = new LossFunc();
            MOSFETpara MOS = new MOSFETpara();
            MOSFETpara MOS1 = new MOSFETpara();
            MOS = outputRailData.lossEstimateCtrl.controlMOSparaStage1;
            MOS1 = outputRailData.lossEstimateCtrl.syncMOSparaStage1;
            MOSFETpara MOS2 = new MOSFETpara();
            MOS2 = outputRailData.lossEstimateCtrl.syncMOSparaStage2;
            string PartTopol = outputRailData.PartTopology;

            // Input power is rounded to 3 decimals before the division by Vin.
            double PWR_IN = Math.Round(lossFuncObj.CalcInputPower(MOS, MOS1, Vin, Vo, Io, Lo, Fs, valLossEstVdrv_V5, valLossEstVinavg, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown,
                                                                    outputRailData.lossEstimateCtrl.InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                                                                    outputRailData.icPara.SensingElement, 0.0, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset,
                                                                    outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, MOS1, outputRailData.Vbias, CinTotalLoss,
                                                                    Iq, outputRailData.NIc, outputRailData.icPara.DriverLossBeta, outputRailData.icPara.DriverLossOffset, hasExternalVinLdo, extVccVoltage, extVccMaxVoltage, MOS2, PartTopol, outputRailData.RoutSense, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage1, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage2,
                                                                    outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc), 3);

            double slLoss_Iin_DC = PWR_IN / Vin;

            return slLoss_Iin_DC;
        }

        public double CalcVRoutSense(double Io, double NPh, double RoutSense)
        {
            // Per-phase output current times RoutSense.
            double Iout_inst = Io / NPh;
            double vRoutSense = Iout_inst * RoutSense;
            return vRoutSense;

        }

        public double CalcPRoutSense(double Io, double NPh, double RoutSense)
        {
            double Iout_inst = Io / NPh;
            // Per-phase current squared times RoutSense.
            double pRoutSense = Math.Pow(Iout_inst, 2) * RoutSense;
            return pRoutSense;

        }

        /// <summary>
        /// Ideal duty cycle Vo / Vin; a Vin of 0 yields infinity or NaN under double division
        /// rather than an exception.
        /// </summary>
        public double CalcDuty(double Vin, double Vo)
        {
            return Vo / Vin;
        }

        /// <summary>
        /// The same ratio as CalcDuty expressed in percent, so 1.2 V from 12 V shows 10.
        /// </summary>
        public double CalcDutyCycleDisplay(double Vin, double Vo)
        {
            return ((Vo / Vin) * 100);
        }

        /// <summary>
        /// Lower mode-switch threshold. Type 1 uses the constant directly; type 2 scales it by fsw
        /// first. Example: Vout 12 V and an effective value of 0.1 give 12 / 0.9 ≈ 13.33 V. Other
        /// types return 0.
        /// </summary>
        public double CalcVBB_Low(double BuckBoostThresholdConstant, int BuckBoostThresholdType, double Vout, double fsw)
        {
            double val;
            double VbbLo = 0.0;
            if (BuckBoostThresholdType == 1) // when RT table should pick up for NoOfPhases
            {
                val = BuckBoostThresholdConstant;
                VbbLo = Vout / (1f - val);
            }
            else if (BuckBoostThresholdType == 2) //This is for open loop PS and DEM
            {
                val = fsw * BuckBoostThresholdConstant;
                VbbLo = Vout / (1 - val);
            }
            else
            {
                VbbLo = 0.0;
            }

            return VbbLo;
        }

        /// <summary>
        /// Upper mode-switch threshold, mirroring CalcVBB_Low with a multiply: Vout 12 V and 0.1
        /// give 12 * 0.9 = 10.8 V. Other types return 0.
        /// </summary>
        public double CalcVBB_High(double BuckBoostThresholdConstant, int BuckBoostThresholdType, double Vout, double fsw)
        {
            double val;
            double VbbHi = 0.0;
            if (BuckBoostThresholdType == 1) // when RT table should pick up for NoOfPhases
            {
                val = BuckBoostThresholdConstant;
                VbbHi = Vout * (1 - val);
            }
            else if (BuckBoostThresholdType == 2) //This is for open loop PS and DEM
            {
                val = fsw * BuckBoostThresholdConstant;
                VbbHi = Vout * (1 - val);
            }
            else
            {
                VbbHi = 0.0;
            }

            return VbbHi;
        }

        public double CalcTonAtVinMax(double Vin, double Vo, double Fs)
        {
            double dtDuty = CalcDuty(Vin, Vo);
            // On-time is D / Fs; 12 V to 1.2 V at 500 kHz gives 200 ns.
            return dtDuty / Fs;
        }

        public double CalcToffAtVinMin(double Vin, double Vo, double Fs)
        {
            double dtDuty = CalcDuty(Vin, Vo);
            // Off-time is (1 - D) / Fs; the same example gives 1.8 µs.
            return (1 - dtDuty) / Fs;
        }

        /// <summary>
        /// Output voltage from the divider. Type 1 returns Vref. Type 3 adds the remote-sense
        /// amplifier term and doubles the Rtop/Rbot term. Any other type uses Vref * (1 +
        /// Rtop/Rbot); for example 0.6 V with 10 kΩ and 10 kΩ gives 1.2 V.
        /// </summary>
        public double CalcOutputVoltageActual(double Rtop, double Vref, double Rbot, int VoutProgType, double RemoteSenseAmpR)
        {
            double Vout;
            if (VoutProgType == 1) //ISET pin case, Vfb is i.e., Vout = Vref(1.0V fixed)
                Vout = Vref;
            else if (VoutProgType == 3) //Remote sense case
            {
                Vout = Vref * (1 + (Rtop / RemoteSenseAmpR) + 2 * (Rtop / Rbot));
            }
            else Vout = Vref * (1 + (Rtop / Rbot));

            return Vout;
        }

        /// <summary>
        /// Only type 5 derives a Vref from the divider; every other type returns 0.
        /// </summary>
        public double CalcVrefForDesiredOutputVoltage(double Rtop, double OutputVoltageDesired, double Rbot, int VoutProgType)
        {
            double Vref = 0.0;
            if (VoutProgType == 5) //Plain Voltage feedback, Vref is used
            {
                Vref = OutputVoltageDesired / (1 + (Rtop / Rbot));
            }
            return Vref;
        }

        public double CalcVrefForRsetChange(double Rbot, double IsetForVoutProg)
        {
            // Example: 100 kΩ times 10 µA gives 1 V.
            return Rbot * IsetForVoutProg;
        }

        /// <summary>
        /// Suggests the bottom feedback resistor per programming type. Degenerate inputs fall back
        /// to 10.0f * MnSq, which is 1e7 Ω. All types except 2 go through FindResistorValue after
        /// rounding to 3 decimals.
        /// </summary>
        public double CalcRfbBotSuggest(double Vo, double Vref, double RfbTop, int VoutProgType, double IsetForVoutSet, double RemoteSenseAmpR, double RfbBot)
        {
            double Rfb2;
            double Mn = 1000.0; //(MilliFactor)
            double MnSq = Mn * Mn;
            if (VoutProgType == 1) //ISET pin case, Vfb is taken from Rfb2 resistor value.
                                   //In this case, Vout is not based on ratio of resistors, but on ISET value
            {
                Rfb2 = Vref / IsetForVoutSet;
            }
            else if (VoutProgType == 2) //Rset change
            {
                Rfb2 = RfbBot;
            }
            else if (VoutProgType == 3) //Remote sense, Vfb = Remote Sense outamp takes care to reach 1.0V, hence denominator term for Rfb2
            //difference will not be 1.0, it will be 0.75, as Remote sense amp Vref is set to 0.25
            {
                // Solves the type 3 equation in CalcOutputVoltageActual for Rbot. A non-positive
                // denominator would give a negative or infinite value, so the 1e7 fallback is used
                // instead.
                if (Vo / Vref - 1 - RfbTop / RemoteSenseAmpR <= 0) Rfb2 = 10.0f * MnSq;
                else Rfb2 = 2 * RfbTop / (Vo / Vref - 1 - RfbTop / RemoteSenseAmpR);
            }
            else
            {
                // Example for the plain divider: Vo 1.2 V, Vref 0.6 V and Rtop 10 kΩ give 0.6 *
                // 10k / 0.6 = 10 kΩ.
                if (RfbTop == 0) Rfb2 = 10.0f * MnSq;
                else Rfb2 = Vref * RfbTop / (Vo - Vref);
            }

            Rfb2 = Math.Round(Rfb2, 3);
            if (VoutProgType != 2) //if Rset change then RfbTopActual is exact units, it is not standard R value, coz it's changed for given part number
                Rfb2 = FindResistorValue(Rfb2);

            return Rfb2;
        }


        /// <summary>
        /// Suggests the top feedback resistor as the inverse of CalcOutputVoltageActual for the
        /// chosen type, then passes it through FindResistorValue.
        /// </summary>
        public double CalcRfbTopSuggest(double Vo, double Vref, double RfbBot, int VoutProgType, double RemoteSenseAmpR)
        {
            double Rfb1;
            if (VoutProgType == 1) // ISET case, Rfb1, is shown as zero i.e, Short ckt(user should short this),
                                             //because Rfb2 value is provided for ISET pin, which takes care of Vfb = 1.0
                Rfb1 = 0.0;
            else if (VoutProgType == 3) //Rmote sense
            {
                // Solves Vo = Vref * (1 + Rtop/RemoteSenseAmpR + 2 * Rtop/RfbBot) for Rtop. The
                // result is capped at RemoteSenseAmpR.
                Rfb1 = (Vo / Vref - 1) / ((1 / RemoteSenseAmpR) + (2 / RfbBot));
                if (Rfb1 > RemoteSenseAmpR)
                    Rfb1 = RemoteSenseAmpR;
            }
            else
            {
                // Example: Vo 1.2 V, Vref 0.6 V and RfbBot 10 kΩ give 10 kΩ.
                Rfb1 = (Vo - Vref) * RfbBot / Vref;
                if (Vo == Vref) Rfb1 = 0.0;
            }

            Rfb1 = FindResistorValue(Rfb1);
            return Rfb1;
        }

        public double CalcRfbInternalEquiv(double Rfb, double NPh)
        {
            double rfbOvr = 0.0;
            // Equals the parallel value of NPh equal resistors of Rfb each.
            rfbOvr = Rfb / NPh;
            return rfbOvr;
        }

        /// <summary>
        /// Feed-forward capacitor from tan(45° + boost/2) / (2π * Rtop * Fc). The constants are
        /// degree-to-radian and 45° in radians, and the one on the next line is 2π, all at float
        /// precision. Example: 30° boost, 10 kΩ and 50 kHz give 1.732 / 3.14e9 ≈ 551 pF before
        /// FindCapacitorValue.
        /// </summary>
        public double CalcCfbTopSuggest(double PhaseBoostDesired, double RfbTopActual, double FcDesired)
        {
            double sb = PhaseBoostDesired * 0.5;
            double rsb = sb * 0.0174532924f + 0.785398185f;
            double tb = Math.Tan(rsb);
            double fc = 6.2831854820251465 * RfbTopActual * FcDesired;
            double valCfbTop = tb / fc;
            valCfbTop = FindCapacitorValue(valCfbTop);
            return valCfbTop;
        }

        public double CalcCfbBotSuggest(double Vref, double OutputVol, double PhaseBoostDesired, double RfbTopActual, double FcDesired, double CfbTopActual)
        {
            double OutVol = OutputVol;
            double VrefRatio = Vref / OutVol;
            double sb = PhaseBoostDesired * 0.5;
            double rsb = sb * 0.0174532924f + 0.785398185f;
            double tb = Math.Tan(rsb);

            // Uses the member pi. The bottom capacitor is the reciprocal of this product minus
            // CfbTopActual, so it is negative when CfbTopActual is larger. That value goes to
            // FindCapacitorValue as it stands.
            double valCondLHS = VrefRatio * 2 * pi * tb * FcDesired * RfbTopActual;
            double valCfbBotNotFiltered = 1 / valCondLHS - CfbTopActual;
            double valCfbBot = FindCapacitorValue(valCfbBotNotFiltered);
            return valCfbBot;
        }

        public double CalcControlMOSRMS(double Vin, double Vo, double Io, double Lo, double Fs, double NPh)
        {
            double Duty = CalcDuty(Vin, Vo);
            double IripPPinstTotal = CalcCurRipple(Vin, Vo, Lo, Fs);
            double Io_inst = Io / NPh;
            double rippleSq = Math.Pow(IripPPinstTotal, 2);
            double rippleSqbyTwelve = rippleSq * 1.0 / 12.0;
            // Control FET RMS: sqrt(D) times the RMS of a per-phase current with triangular
            // ripple, sqrt(I² + ΔI²/12). Example: 10 A per phase, 3 A ripple and D 0.1 give
            // sqrt(0.1) * sqrt(100.75) ≈ 3.17 A.
            double cntMosRMS = Math.Sqrt(Duty) * Math.Sqrt(Math.Pow(Io_inst, 2) + rippleSqbyTwelve);
            return cntMosRMS;
        }

        public double CalcSyncMOSRMS(double Vin, double Vo, double Io, double Lo, double Fs, double NPh)
        {
            double Duty = CalcDuty(Vin, Vo);
            double IripPPinstTotal = CalcCurRipple(Vin, Vo, Lo, Fs);
            double Io_inst = Io / NPh;
            double rippleSq = Math.Pow(IripPPinstTotal, 2);
            double rippleSqbyTwelve = rippleSq * 1.0 / 12.0;
            // Sync FET RMS uses sqrt(1 - D); the same example gives sqrt(0.9) * 10.04 ≈ 9.52 A.
            double sncMosRMS = Math.Sqrt(1 - Duty) * Math.Sqrt(Math.Pow(Io_inst, 2) + rippleSqbyTwelve);
            return sncMosRMS;
        }

        public double CalcMaxPhaseBoost(double Vref, double OutputVol)
        {
            double OutVol = OutputVol;
            double VrefRatio = Vref / OutVol;
            // sqrt(1 / VrefRatio) is sqrt(Vo / Vref). For example, 2.4 V over 0.6 V gives 2, and
            // atan(2) ≈ 1.107 rad, doubled to about 2.214 rad before half of the member pi is
            // subtracted.
            double val1 = Math.Pow((1 / VrefRatio), 0.5);
            double val2 = Math.Atan(val1);
            double val3 = 2.0 * val2;
            double val4 = val3 - (pi * 0.5);
            double valPhaseMaxBoostCalc = val4 * 57.29577791868205; // radian to degree
            return valPhaseMaxBoostCalc;
        }
    }
}
