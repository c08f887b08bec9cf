/*
 * Computes boost-converter design values: duty cycle, per-phase inductor current and ripple,
 * switch and inductor RMS, current-limit and sense-voltage levels, and suggested sense-network,
 * feedback-divider and compensation parts. CalcDutyBoost is the root of most of them.
 * CalcPhaseCurBoost and CalcCurRippleBoost build on it, and the peak, valley, limit, sense and
 * loss methods are built on those. Several methods branch on class members (ControlType,
 * CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, dcrSensingNetworkHasCdcr2, HasRLIM,
 * VsenseMaxLimit, VsenseMaxVsDutyConstantsString) and only read them. Each call recomputes
 * everything from its arguments, so no call order is needed. Suggested parts are passed through
 * FindResistorValue or FindCapacitorValue before they are returned.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
namespace GalroNia
{
    public partial class CircuitPara : Control
    {
        /// <summary>
        /// Suggests the series resistor of the DCR sense RC network. It finds the design-limit
        /// inductor current for the current control mode and checks whether the full DCR voltage at
        /// that current reaches Ilim. It then applies the formula for
        /// CurrentSensingConfigurationType 0, 1 or 2 and passes the result through
        /// FindResistorValue. CalcSenseRpSuggestBoost repeats the same limit test, so the two
        /// suggestions pair up as a divider.
        /// </summary>
        public double CalcSenseRsSuggestBoost(double Lo, double DCR, double SenseC, double CurrentSensingConfigurationType,
            double CurrentSenseDCPathGainKc, double SenseRsDC, double OutputCur, double MarginIoLimit, double NPh,
            double Vin, double Vo, double Fs, double Ilim, double Io, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double SuggestRsense, double Rsense)
        {
            // Default kept when no branch assigns a value: ControlType is neither current mode, or
            // the configuration type is not 0, 1 or 2. The default is rounded like any other
            // result.
            double SenseRs = 10000000;
            // Stays 0 outside the two current modes. The test below then reads DCR × 0 < Ilim, so
            // any positive Ilim counts as not limited.
            double IDesignLimit = 0;
            double DesignLimit;
            if (ControlType == "ValleyCurrentMode")
            {
                // Valley control acts on the lowest inductor current, so the valley current at the
                // desired output limit is the design point. OutputCur is passed both as the
                // maximum output current and as the load used for the ripple.
                DesignLimit = CalcInductorValleyAtDesiredCurrentLimitBoost(OutputCur, MarginIoLimit, NPh, Vin, Vo, Lo, Fs, OutputCur,
                                                                    RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);
                IDesignLimit = DesignLimit;
            }
            else if (ControlType == "PeakCurrentMode")
            {
                // Peak control acts on the highest inductor current, so the peak current at the
                // desired output limit is the design point.
                DesignLimit = CalcInductorPeakAtDesiredCurrentLimitBoost(OutputCur, MarginIoLimit, NPh, Vin, Vo, Lo, Fs, OutputCur,
                                                                    RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);
                IDesignLimit = DesignLimit;
            }

            // True when the DCR voltage at the design current reaches or passes Ilim, so the
            // sensed voltage must be scaled down. Example: DCR = 1 mΩ and IDesignLimit = 40 A give
            // 40 mV. Against Ilim = 30 mV the flag is true.
            bool IlimValueLimit = !(DCR * IDesignLimit < Ilim);
            // The peak and valley cases below use the same formulas. The mode only changed the
            // design current computed above.
            switch (ControlType)
            {
                case "PeakCurrentMode":
                    {
                        // Type 0 without limiting matches the RC time constant to the inductor:
                        // Rs·C = Lo/DCR. Example: Lo = 1 µH, DCR = 1 mΩ and SenseC = 100 nF give
                        // 10 kΩ.
                        if (CurrentSensingConfigurationType == 0)
                        {
                            if (!IlimValueLimit)
                                SenseRs = Lo / (DCR * SenseC);
                            else
                            {
                                // The sense gain in volts per amp that puts exactly Ilim across
                                // the capacitor at the design current. Example: 30 mV / 40 A =
                                // 0.75 mΩ.
                                double DCRPathGm = Ilim / IDesignLimit;
                                // DCR cancels, leaving Lo / (SenseC × DCRPathGm). With 1 µH, 100
                                // nF and 0.75 mΩ this gives about 13.3 kΩ. CalcSenseRpSuggestBoost
                                // sizes the parallel resistor so that the divider ratio equals
                                // DCRPathGm / DCR.
                                SenseRs = Lo / (DCR * SenseC * DCRPathGm / DCR);
                            }
                        }
                        else if (CurrentSensingConfigurationType == 1)
                        {
                            // Type 1 keeps the large default unless both ultra-low sensing flags
                            // are set.
                            SenseRs = 10000000;
                            if (CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing)
                            {
                                double dcrResult = Lo / (Rsense * SenseC);
                                // The RC time-constant value, divided by Kc − 1. Example: Kc = 3
                                // halves it. Kc = 1 makes the double division give infinity.
                                SenseRs = dcrResult / (CurrentSenseDCPathGainKc - 1);
                            }
                        }
                        else if (CurrentSensingConfigurationType == 2)
                        {
                            // Without the ultra-low flags, type 2 scales the time-constant match
                            // by 1/Kc. Example: Kc = 2 turns 10 kΩ into 5 kΩ.
                            SenseRs = 1 / CurrentSenseDCPathGainKc * Lo / (DCR * SenseC);
                            if (CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing)
                            {
                                // Type 2 uses the SuggestRsense argument here, while type 1 above
                                // uses the Rsense argument.
                                double dcrResult = Lo / (SuggestRsense * SenseC);
                                SenseRs = dcrResult / (CurrentSenseDCPathGainKc - 1);
                            }
                        }
                        break;
                    }
                // Same branches as the peak case, fed by the valley design current.
                case "ValleyCurrentMode":
                    {
                        if (CurrentSensingConfigurationType == 0)
                        {
                            if (!IlimValueLimit)
                                SenseRs = Lo / (DCR * SenseC);
                            else
                            {
                                double DCRPathGm = Ilim / IDesignLimit;
                                SenseRs = Lo / (DCR * SenseC * DCRPathGm / DCR);
                            }
                        }
                        else if (CurrentSensingConfigurationType == 1)
                        {
                            SenseRs = 10000000;
                            if (CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing)
                            {
                                double dcrResult = Lo / (Rsense * SenseC);
                                SenseRs = dcrResult / (CurrentSenseDCPathGainKc - 1);
                            }
                        }
                        else if (CurrentSensingConfigurationType == 2)
                        {
                            SenseRs = 1 / CurrentSenseDCPathGainKc * Lo / (DCR * SenseC);
                            if (CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing)
                            {
                                double dcrResult = Lo / (SuggestRsense * SenseC);
                                SenseRs = dcrResult / (CurrentSenseDCPathGainKc - 1);
                            }
                        }
                        break;
                    }
            }
            // Every path, including the default, is passed through FindResistorValue before it is
            // returned.
            SenseRs = FindResistorValue(SenseRs);
            return SenseRs;
        }
        /// <summary>
        /// Maximum power loss on SenseRs, with the full Vo − Vin across it: (Vo − Vin)² / SenseRs.
        /// </summary>
        public double CalcPLossMaxOnRsBoost(double Vin, double Vo, double SenseRs)
        {
            // Example: Vo = 24 V, Vin = 12 V and SenseRs = 10 kΩ give 144 / 10 000 = 14.4 mW.
            double result = (Vo - Vin) * (Vo - Vin) / SenseRs;
            return result;
        }
        /// <summary>
        /// Peak-to-peak ripple on the sense capacitor. During the on time the inductor sees Vin
        /// less the sync-switch drop at the phase current, and the RC integrates that voltage over
        /// D·T. SenseRp is not part of the formula.
        /// </summary>
        public double CalcVsenseRipplePkPkDCRBoost(double Vin, double Vout, double Fs, double SenseRs, double SenseC, double SenseRp,
            double Io, double RdsControl, double RdsSync, double NPh, double SynchronousOrNonSynchronousConfigurationType,
            double Vforward, double Lo)
        {
            // T is one switching period. Fs = 0 gives an infinite period.
            double T = 1 / Fs;
            double Duty = CalcDutyBoost(Vin, Vout, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            double phaseCur = CalcPhaseCurBoost(Io, NPh, Vin, Vout, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
            // Example: Vin = 12 V, RdsSync = 0, D = 0.5, Fs = 500 kHz (T = 2 µs) and Rs·C = 10 kΩ
            // × 100 nF = 1 ms give 12 × 0.5 × 2e-6 / 1e-3 = 12 mV.
            double ret = (Vin - RdsSync * phaseCur) * T * Duty / (SenseRs * SenseC);
            return ret;
        }
        /// <summary>
        /// Suggests the resistor that, in parallel with the sense capacitor, divides the DCR
        /// voltage. A first switch finds the design current, the limit flag and the target gain
        /// DCRPathGm. A second switch applies the formula for the configuration type. The value
        /// SenseRs passed in is expected to come from CalcSenseRsSuggestBoost.
        /// </summary>
        public double CalcSenseRpSuggestBoost(double Vin, double Vout, double Fs, double SenseRs, double SenseC, double IoutLimit,
            double Nph, double DCR, double Ilim, double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc,
            double OutputCur, double MarginIoLimit, double Lo, double Io, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double Rsense, bool HasNoKcGainForStdDCRSensing)
        {
            double SenseRp = 0;
            // Both ultra-low sensing flags must be set for the Rsense-based type 1 formula to be
            // used.
            bool CanDcrAwareCSA = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            double DesignLimit = 0;
            bool IlimValueLimit = false;
            double DCRPathGm = 0;
            double SenseRpBase;
            // The first pass only fills DesignLimit, IlimValueLimit and DCRPathGm. For a
            // ControlType with no case they stay 0, false and 0.
            switch (ControlType)
            {
                case "ValleyCurrentMode":
                    {
                        DesignLimit = CalcInductorValleyAtDesiredCurrentLimitBoost(OutputCur, MarginIoLimit, Nph, Vin, Vout, Lo, Fs, OutputCur,
                                                                            RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);
                        IlimValueLimit = !(DCR * DesignLimit < Ilim);
                        // Target sense gain in volts per amp. Example: Ilim = 30 mV over a 40 A
                        // valley current gives 0.75 mΩ.
                        DCRPathGm = Ilim / DesignLimit;
                        break;
                    }
                case "PeakCurrentMode":
                    {
                        DesignLimit = CalcInductorPeakAtDesiredCurrentLimitBoost(OutputCur, MarginIoLimit, Nph, Vin, Vout, Lo, Fs, OutputCur,
                                                                            RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);
                        IlimValueLimit = !(DCR * DesignLimit < Ilim);
                        DCRPathGm = Ilim / DesignLimit;
                        break;
                    }
                case "VoltageMode":
                    {
                        // Voltage mode sets the gain from the per-phase share of the desired
                        // output limit and the member VsenseMaxLimit. The limit flag is set false
                        // in this mode.
                        double OutputCurEachPhaseAtSetLowerLimit = CalcOutputCurrentLimitDesiredBoost(OutputCur, MarginIoLimit) / Nph;
                        IlimValueLimit = false;
                        DCRPathGm = VsenseMaxLimit / OutputCurEachPhaseAtSetLowerLimit;
                        break;
                    }
            }
            // The second pass picks the formula. A mode or type with no branch leaves SenseRp at
            // 0.
            switch (ControlType)
            {
                case "PeakCurrentMode":
                    {
                        if (CurrentSensingConfigurationType == 0)
                        {
                            // Without limiting, the large value leaves the DCR voltage essentially
                            // undivided.
                            if (!IlimValueLimit)
                                SenseRp = 10000000;
                            else
                            {
                                SenseRpBase = Lo / (SenseC * DCRPathGm);
                                // Gives a divider ratio Rp/(Rs + Rp) of DCRPathGm / DCR when Rs
                                // equals SenseRpBase. Example: base 13.3 kΩ, DCR = 1 mΩ and gain
                                // 0.75 mΩ give Rp = 13.3 kΩ × 0.75/0.25 = 40 kΩ, and 40/53.3 =
                                // 0.75.
                                SenseRp = SenseRpBase * DCRPathGm / (DCR - DCRPathGm);
                                // With the second DCR capacitor in the network the parallel
                                // resistor is doubled, for example 80 kΩ instead of 40 kΩ.
                                if (dcrSensingNetworkHasCdcr2)
                                    SenseRp = 2.0 * SenseRpBase * DCRPathGm / (DCR - DCRPathGm);
                            }
                        }
                        else if (CurrentSensingConfigurationType == 1)
                        {
                            // For type 1 the divider ratio becomes Rsense / DCR, scaling the DCR
                            // signal to what an Rsense of that value would give. DCR equal to
                            // Rsense divides by zero.
                            SenseRp = 10000000;
                            if (CanDcrAwareCSA)
                                SenseRp = SenseRs * Rsense / (DCR - Rsense);

                        }
                        else if (CurrentSensingConfigurationType == 2)
                        {
                            // Type 2 uses the SenseRs argument directly, so the ratio is DCRPathGm
                            // / DCR without the time-constant base.
                            if (!IlimValueLimit)
                                SenseRp = 10000000;
                            else
                                SenseRp = SenseRs * DCRPathGm / (DCR - DCRPathGm);
                        }
                        break;
                    }
                case "ValleyCurrentMode":
                    {
                        if (CurrentSensingConfigurationType == 0)
                        {
                            if (!IlimValueLimit)
                                SenseRp = 10000000;
                            else
                            {
                                // The same algebra as the peak branch, without the doubling for
                                // the second capacitor.
                                SenseRp = Lo / (SenseC * DCRPathGm);
                                SenseRp = SenseRp * DCRPathGm / (DCR - DCRPathGm);
                            }
                        }
                        else if (CurrentSensingConfigurationType == 1)
                        {
                            SenseRp = 10000000;
                            if (CanDcrAwareCSA)
                                SenseRp = SenseRs * Rsense / (DCR - Rsense);

                        }
                        else if (CurrentSensingConfigurationType == 2)
                        {
                            if (!IlimValueLimit)
                                SenseRp = 10000000;
                            else
                                SenseRp = SenseRs * DCRPathGm / (DCR - DCRPathGm);
                        }
                        break;
                    }
                // The limit flag was set false for this mode, so the branches below return the
                // large value for types 0 and 2. Type 1 has no branch here.
                case "VoltageMode":
                    {
                        if (CurrentSensingConfigurationType == 0)
                        {
                            if (!HasRLIM)
                            {
                                if (!IlimValueLimit)
                                    SenseRp = 10000000;
                                else
                                {
                                    DCRPathGm = Ilim / DesignLimit;
                                    // The DCR terms cancel to Lo / (SenseC × DCRPathGm), and
                                    // dividing by DCR/DCRPathGm − 1 equals multiplying by
                                    // DCRPathGm/(DCR − DCRPathGm), as in the peak branch.
                                    SenseRpBase = Lo / (DCR * SenseC * DCRPathGm / DCR);
                                    SenseRp = SenseRpBase / (DCR / DCRPathGm - 1);
                                    if (dcrSensingNetworkHasCdcr2)
                                        SenseRp = 2.0 * SenseRpBase / (DCR / DCRPathGm - 1);
                                }
                            }
                            else
                            {
                                if (!IlimValueLimit)
                                    SenseRp = 10000000;
                                else
                                {
                                    // Same formula as the branch without RLIM, but it keeps the
                                    // gain from the first pass instead of recomputing it from Ilim
                                    // and DesignLimit.
                                    SenseRpBase = Lo / (DCR * SenseC * DCRPathGm / DCR);
                                    SenseRp = SenseRpBase / (DCR / DCRPathGm - 1);
                                    if (dcrSensingNetworkHasCdcr2)
                                        SenseRp = 2.0 * SenseRpBase / (DCR / DCRPathGm - 1);
                                }
                            }

                        }
                        else if (CurrentSensingConfigurationType == 2)
                        {
                            if (!IlimValueLimit)
                                SenseRp = 10000000;
                            else
                                SenseRp = SenseRs * DCRPathGm / (DCR - DCRPathGm);
                        }
                        break;
                    }
            }
            // Rounded through FindResistorValue. A 0 left by a missing branch is passed in as 0.
            SenseRp = FindResistorValue(SenseRp);
            return SenseRp;
        }
        /// <summary>
        /// Peak sense voltage at the operating load: the DC part of the sensed signal plus half the
        /// capacitor ripple from CalcVsenseRipplePkPkDCRBoost. Configuration types other than 0 and
        /// 2 return 0.
        /// </summary>
        public double CalcVsensePkDCRSenseBoost(double Vin, double Vout, double Io, double NPh, double DCR, double Fs, double SenseRs, double SenseC, double SenseRp, double CurrentSensingConfigurationType, double Lo, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward,
            double SenseRsDC, double SenseRsDC2, double CurrentSenseDCPathGainKc)
        {
            double ripple = CalcVsenseRipplePkPkDCRBoost(Vin, Vout, Fs, SenseRs, SenseC, SenseRp, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo);
            double peak = 0;
            double phaseCur = CalcPhaseCurBoost(Io, NPh, Vin, Vout, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
            bool CanDcrAwareCSA = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            // Type 0 scales the DCR voltage by the Rs/Rp divider. Example: 5 A × 1 mΩ × 0.75 =
            // 3.75 mV, plus 6 mV for half of a 12 mV ripple, gives 9.75 mV.
            if (CurrentSensingConfigurationType == 0)
                peak = phaseCur * DCR * (SenseRp / (SenseRs + SenseRp)) + 0.5 * ripple;
            else if (CurrentSensingConfigurationType == 2)
            {
                // With both ultra-low flags, the DC path divides the DCR voltage by
                // SenseRsDC2/(SenseRsDC + SenseRsDC2) and applies Kc − 1. Without them, the DC
                // term uses the gain Lo/(Rs·C).
                if (CanDcrAwareCSA)
                {
                    double DCRDiv = DCR * SenseRsDC2 / (SenseRsDC + SenseRsDC2);
                    peak = phaseCur * DCRDiv * (CurrentSenseDCPathGainKc - 1) + 0.5 * ripple;

                }
                else
                    peak = phaseCur * Lo / (SenseRs * SenseC) + 0.5 * ripple;
            }
            return peak;
        }

        /// <summary>
        /// Valley counterpart of CalcVsensePkDCRSenseBoost, with the same branches but half the
        /// ripple subtracted. Unhandled configuration types return 0.
        /// </summary>
        public double CalcVsenseVlyDCRSenseBoost(double Vin, double Vout, double Io, double NPh, double DCR, double Fs, double SenseRs, double SenseC, double SenseRp,
            double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, double Lo, double CurrentSensingConfigurationType,
            double SenseRsDC, double SenseRsDC2, double CurrentSenseDCPathGainKc)
        {
            double valley = 0;
            double ripple = CalcVsenseRipplePkPkDCRBoost(Vin, Vout, Fs, SenseRs, SenseC, SenseRp, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo);
            double phaseCur = CalcPhaseCurBoost(Io, NPh, Vin, Vout, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
            bool CanDcrAwareCSA = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            if (CurrentSensingConfigurationType == 0)
                valley = phaseCur * DCR * (SenseRp / (SenseRs + SenseRp)) - 0.5 * ripple;
            else if (CurrentSensingConfigurationType == 2)
            {
                if (CanDcrAwareCSA)
                {
                    double DCRDiv = DCR * SenseRsDC2 / (SenseRsDC + SenseRsDC2);
                    valley = phaseCur * DCRDiv * (CurrentSenseDCPathGainKc - 1) - 0.5 * ripple;

                }
                else
                    valley = phaseCur * Lo / (SenseRs * SenseC) - 0.5 * ripple;
            }
            return valley;
        }
        /// <summary>
        /// Output current at which the DCR-sensed limit trips. The limit level is adjusted by half
        /// the sense ripple according to the mode and multiplied by the phase count. Dividing by
        /// the sense gain gives the total inductor current, and CalcOutputCurEachPhaseBoost scales
        /// that by 1 − D.
        /// </summary>
        public double CalcOutputCurrentLimitActualDCRBoost(double Vin, double Vout, double Fs, double SenseRs, double SenseRp, double SenseC, double Nph, double DCR, double Ilim,
                                                        double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double SenseRsDC, double Lo, double Io, double RdsControl,
                                                        double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, double SenseRsDC2)
        {
            // The ripple is computed at the operating load Io, not at the limit.
            double VsenseRipple = CalcVsenseRipplePkPkDCRBoost(Vin, Vout, Fs, SenseRs, SenseC, SenseRp, Io, RdsControl, RdsSync, Nph, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo);
            double VsenseSet = 0;
            double VsenseSensingLimit = 0;
            switch (ControlType)
            {
                case "PeakCurrentMode":
                    {
                        // A peak limit trips when the waveform top reaches Ilim, so the average at
                        // trip lies half a ripple lower.
                        VsenseSet = Nph * (Ilim - 0.5 * VsenseRipple);
                        VsenseSensingLimit = DCR * (SenseRp / (SenseRs + SenseRp));
                        // For peak mode with type 2 or type 0, the lines below replace both values
                        // set above and scale Ilim by Kc.
                        if (CurrentSensingConfigurationType == 2)
                        {
                            VsenseSet = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * VsenseRipple);
                            VsenseSensingLimit = Lo / (SenseRs * SenseC);
                        }
                        if (CurrentSensingConfigurationType == 0)
                        {
                            VsenseSet = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * VsenseRipple);
                            VsenseSensingLimit = DCR * (SenseRp / (SenseRs + SenseRp));
                        }
                        break;
                    }
                case "ValleyCurrentMode":
                    {
                        // A valley limit trips at the waveform bottom, so the average lies half a
                        // ripple higher.
                        VsenseSet = Nph * (Ilim + 0.5 * VsenseRipple);
                        VsenseSensingLimit = DCR * (SenseRp / (SenseRs + SenseRp));
                        if (CurrentSensingConfigurationType == 2)
                        {
                            VsenseSet = Nph * (Ilim * CurrentSenseDCPathGainKc + 0.5 * VsenseRipple);
                            // The ultra-low DC path gain: DCR divided by the SenseRsDC/SenseRsDC2
                            // pair, times Kc − 1.
                            double DCRDiv = DCR * SenseRsDC2 / (SenseRsDC + SenseRsDC2);
                            VsenseSensingLimit = DCRDiv * (CurrentSenseDCPathGainKc - 1);
                        }
                        break;
                    }
                // Any other ControlType uses the peak-style adjustment without Kc.
                default:
                    {
                        VsenseSet = Nph * (Ilim - 0.5 * VsenseRipple);
                        VsenseSensingLimit = DCR * (SenseRp / (SenseRs + SenseRp));
                        break;
                    }
            }
            // Total inductor current at trip. Example: Nph = 2, Ilim = 30 mV, Kc = 1 and ripple 12
            // mV give 2 × 24 mV = 48 mV. At a gain of 0.75 mΩ that is 64 A, and at D = 0.5 it
            // becomes 32 A of output.
            double outputCurEachPhasedDCRLim = VsenseSet / VsenseSensingLimit;
            // The computed inductor limit goes in the InductorCurrentLimitTotal slot, while the
            // duty inside is computed at Io.
            double result = CalcOutputCurEachPhaseBoost(Io, Nph, Vin, Vout, RdsControl, RdsSync, outputCurEachPhasedDCRLim, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
            return result;
        }

        /// <summary>
        /// Time-constant match of the DC-path resistor to Lo / SuggestRsense. Example: 1 µH over
        /// 0.5 mΩ × 100 nF gives 20 kΩ before rounding.
        /// </summary>
        public double CalcSenseRsDCSuggestBoost(double Lo, double SuggestRsense, double SenseC)
        {
            double result = Lo / (SuggestRsense * SenseC);
            result = FindResistorValue(result);
            return result;
        }

        /// <summary>
        /// Suggests the second DC-path resistor. The ControlType and both ultra-low flags come from
        /// the parameters here, which hide the class members of the same names. Without both flags,
        /// or without limiting, the large value is returned unrounded.
        /// </summary>
        public double CalcSenseRsDC2SuggestBoost(double DCR, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing,
                                            double SuggestRsense, double SenseRsDC, double IoutMaxTotal, double MarginIoLimit, double NPh,
            double Vin, double Vo, double Fs, double Ilim, double Lo, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, string ControlType)
        {
            bool CanDcrAwareCSA = (CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing);
            double result;
            if (CanDcrAwareCSA)
            {
                double DesignLimit = 0;
                // Outside the two current modes DesignLimit stays 0, so a positive Ilim is never
                // reached and the large value is returned.
                if (ControlType == "ValleyCurrentMode")
                {
                    double DCRRetDes = CalcInductorValleyAtDesiredCurrentLimitBoost(IoutMaxTotal, MarginIoLimit, NPh, Vin, Vo, Lo, Fs, IoutMaxTotal,
                                                                            RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);
                    DesignLimit = DCRRetDes;
                }
                else if (ControlType == "PeakCurrentMode")
                {
                    double DCRRetDes = CalcInductorPeakAtDesiredCurrentLimitBoost(IoutMaxTotal, MarginIoLimit, NPh, Vin, Vo, Lo, Fs, IoutMaxTotal,
                                                                           RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);
                    DesignLimit = DCRRetDes;
                }
                bool IlimValueLimit = !(DCR * DesignLimit < Ilim);
                if (!IlimValueLimit)
                {
                    result = 10000000;
                }
                else
                {
                    // Divides the DCR voltage by SuggestRsense / DCR. Example: SenseRsDC = 20 kΩ,
                    // SuggestRsense = 0.5 mΩ and DCR = 1 mΩ give 20 kΩ × 0.5/0.5 = 20 kΩ.
                    result = SenseRsDC * SuggestRsense / (DCR - SuggestRsense);
                    result = FindResistorValue(result);
                }

            }
            else
            {
                result = 10000000;
            }
            return result;
        }
        /// <summary>
        /// Returns the member u when the DCR network has a second capacitor, and 0 otherwise.
        /// </summary>
        public double CalcSenseCdcr2SuggestBoost()
        {
            double result = 0;
            if (dcrSensingNetworkHasCdcr2)
                result = u;
            return result;
        }
        /// <summary>
        /// Per-phase peak inductor current at the DCR-sensed output limit: the limit from
        /// CalcOutputCurrentLimitActualDCRBoost turned back into a phase current, plus half the
        /// operating ripple.
        /// </summary>
        public double CalcInductorPeakAtActualDCRSensingCurrentLimitBoost(double Vin, double Vout, double Fs, double SenseRs, double SenseRp,
                                                            double SenseC, double NPh, double DCR, double Ilim, double Lo,
                                                            double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc,
                                                            double SenseRsDC, double Io, double RdsControl, double RdsSync,
                                                            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double SenseRsDC2)
        {
            double Iout = CalcOutputCurrentLimitActualDCRBoost(Vin, Vout, Fs, SenseRs, SenseRp, SenseC, NPh, DCR, Ilim, CurrentSensingConfigurationType,
                                                        CurrentSenseDCPathGainKc, SenseRsDC, Lo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, SenseRsDC2);
            // The limit current is used as the load here, so the duty inside CalcPhaseCurBoost is
            // also evaluated at that current.
            double Iset = CalcPhaseCurBoost(Iout, NPh, Vin, Vout, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
            // The ripple uses the operating load Io, not the limit current.
            double CurRipple = CalcCurRippleBoost(Vin, Vout, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            double result = Iset + CurRipple / 2.0;
            return result;
        }
        /// <summary>
        /// Load conductance Io/Vo. Example: 5 A at 24 V gives about 0.208 S. Vo = 0 gives infinity
        /// or NaN.
        /// </summary>
        public double YoBoost(double Vo, double Io)
        {
            double yo = Io / Vo;
            return yo;
        }
        /// <summary>
        /// Boost duty cycle including conduction drops, chosen by the synchronous-configuration
        /// code: 0 uses both switch resistances, 1 uses the control switch and the diode forward
        /// voltage, and any other value returns 0. NPh is used only by type 1. Lo and Fs are not
        /// used.
        /// </summary>
        public double CalcDutyBoost(double Vin, double Vo, double Io, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double NPh, double Lo, double Fs)
        {
            double Duty = 0;
            if (SynchronousOrNonSynchronousConfigurationType == 0)
            {
                // Example: Vin = 12 V, Vo = 24 V, Io = 5 A and RdsControl = RdsSync = 10 mΩ give
                // (12 + 0.1) / 24 ≈ 0.504. With zero resistance it reduces to the ideal (Vo −
                // Vin)/Vo = 0.5.
                double value = (Vo - Vin + Io * Vo / Vin * RdsControl) / (Vo + (RdsControl - RdsSync) * Io * Vo / Vin);
                Duty = value;
            }
            else if (SynchronousOrNonSynchronousConfigurationType == 1)
            {
                double ll = Io / NPh;
                // Example: Vforward = 0.5 V, one phase, 5 A and RdsControl = 10 mΩ give 12.5 / (24
                // − 0.1 + 0.5) ≈ 0.512. The diode drop raises the duty above the ideal 0.5.
                double value = (Vo - Vin + Vforward) / (Vo - RdsControl * ll * Vo / Vin + Vforward);
                Duty = value;
            }
            return Duty;
        }
        /// <summary>
        /// Duty as a percentage, for example 0.504 becomes 50.4.
        /// </summary>
        public double CalcDutyCycleDisplayBoost(double Vin, double Vo, double Io, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double NPh, double Lo, double Fs)
        {
            double result = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs) * 100;
            return result;
        }
        /// <summary>
        /// On time is D/Fs. Example: D = 0.5 at 500 kHz gives 1 µs. The Vin passed in decides which
        /// line condition this represents.
        /// </summary>
        public double CalcTonAtVinMaxBoost(double Vin, double Vo, double Fs, double Io, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double NPh, double Lo)
        {
            double duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            double ret = duty / Fs;
            return ret;
        }
        /// <summary>
        /// Off time is (1 − D)/Fs, for example 1 µs at D = 0.5 and 500 kHz.
        /// </summary>
        public double CalcToffAtVinMinBoost(double Vin, double Vo, double Fs, double Io, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double NPh, double Lo)
        {
            double duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            double ret = (1 - duty) / Fs;
            return ret;
        }
        /// <summary>
        /// Type 1 outputs Vref directly with no divider. Otherwise Vref(1 + Rtop/Rbot), for example
        /// 0.8 V × (1 + 290k/10k) = 24 V.
        /// </summary>
        public double CalcOutputVoltageActualBoost(double Rtop, double Vref, double Rbot, int VoutProgType)
        {
            double Vo;
            if (VoutProgType == 1)
                Vo = Vref;
            else
                Vo = Vref * (1 + Rtop / Rbot);
            return Vo;
        }
        /// <summary>
        /// Type 1 sizes the bottom resistor as Vref / IsetForVoutSet. Otherwise it solves the
        /// divider for Rbot: 0.8 × 290 kΩ / 23.2 = 10 kΩ. Vo equal to Vref divides by zero.
        /// </summary>
        public double CalcRfbBotSuggestBoost(double Vo, double Vref, double RfbTop, int VoutProgType, double IsetForVoutSet)
        {
            double ret;
            if (VoutProgType == 1)
            {
                ret = Vref / IsetForVoutSet;
            }
            else
                ret = Vref * RfbTop / (Vo - Vref);
            ret = FindResistorValue(ret);
            return ret;
        }
        /// <summary>
        /// Inverse of the divider for Rtop: 23.2 × 10 kΩ / 0.8 = 290 kΩ. Type 1 passes 0 to
        /// FindResistorValue.
        /// </summary>
        public double CalcRfbTopSuggestBoost(double Vo, double Vref, double RfbBot, int VoutProgType)
        {
            double ret;
            if (VoutProgType == 1)
                ret = 0;
            else
                ret = (Vo - Vref) * RfbBot / Vref;
            ret = FindResistorValue(ret);
            return ret;
        }
        /// <summary>
        /// Feedforward capacitor across the top resistor. The angle is half the desired phase
        /// boost, converted from degrees by pi/180, plus pi/4. Its tangent, divided by
        /// 2·pi·RfbTopActual·FcDesired, gives the capacitance, which is passed through
        /// FindCapacitorValue.
        /// </summary>
        public double CalcCfbTopSuggestBoost(double PhaseBoostDesired, double RfbTopActual, double FcDesired)
        {
            double phase1 = PhaseBoostDesired / 2.0 * (pi / 180.0) + pi / 4.0;
            double valueTan = Math.Tan(phase1);
            double divider = 2 * pi * RfbTopActual * FcDesired;
            double Cfbtop = (valueTan / divider);
            Cfbtop = FindCapacitorValue(Cfbtop);
            return Cfbtop;
        }
        /// <summary>
        /// Bottom feedback capacitor. It uses the same angle as CalcCfbTopSuggestBoost, scaled by
        /// Vref/OutputVol, and subtracts the chosen top capacitor. If the top capacitor already
        /// exceeds the reciprocal term, the value passed to rounding is negative.
        /// </summary>
        public double CalcCfbBotSuggestBoost(double Vref, double OutputVol, double PhaseBoostDesired, double RfbTopActual, double FcDesired, double CfbTopActual)
        {
            double signalModeVout = OutputVol;
            double vrefRatio = Vref / signalModeVout;
            double phase1 = PhaseBoostDesired / 2.0 * (pi / 180.0) + pi / 4.0;
            double valueTan = Math.Tan(phase1);
            double divider = vrefRatio * 2 * pi * valueTan * FcDesired * RfbTopActual;
            double Cfbbot = (1 / divider) - CfbTopActual;
            Cfbbot = FindCapacitorValue(Cfbbot);
            return Cfbbot;
        }
        /// <summary>
        /// Right-half-plane zero frequency in hertz, rounded to a whole number. Example: D = 0.5,
        /// Vo = 24 V, Io = 5 A (4.8 Ω load) and Lo/NPh = 5 µH give 0.25 × 4.8 / 5e-6 = 240 000, and
        /// divided by 2π about 38 197 Hz. Io = 0 gives an infinite load resistance.
        /// </summary>
        public double CalcRHPZeroFreq(double Vin, double Vo, double Io, double RdsControl, double RdsSync,
             double SynchronousOrNonSynchronousConfigurationType, double Vforward, double NPh, double Lo, double Fs)
        {
            double duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            double fzrhp = 0;
            double req = Vo / Io;
            double L = Lo / NPh;
            double fNum = Math.Pow(1 - duty, 2) * req / L;
            fzrhp = Math.Round(fNum / 2 / Math.PI, 0);
            return fzrhp;
        }
        /// <summary>
        /// Highest phase boost a feedforward capacitor can give with this divider ratio: twice
        /// atan(√(Vo/Vref)), less 90 degrees converted with pi/180, and returned in degrees.
        /// Example: Vo = 24 V and Vref = 0.8 V give d = √30 ≈ 5.48.
        /// </summary>
        public double CalcMaxPhaseBoostBoost(double Vref, double OutputVol)
        {
            double signalModeVout = OutputVol;
            double vrefRatio = Vref / signalModeVout;
            double d = Math.Pow((1 / vrefRatio), 0.5);
            double phase1 = Math.Atan(d);
            double phase2 = 2 * phase1;
            double boostRad = phase2 - 90 * (pi / 180);
            double maxPhaseBoost = boostRad * (180.0 / pi);
            return maxPhaseBoost;
        }
        /// <summary>
        /// RMS current in the control switch. The inductor RMS is taken from the phase current and
        /// ripple, then scaled by the conduction fraction. Example: 5 A and 1.2 A ripple give √(25
        /// + 0.12) ≈ 5.01 A, and with √0.5 about 3.54 A.
        /// </summary>
        public double CalcControlMOSRMSBoost(double Vin, double Vo, double Io, double Lo, double Fs, double NPh,
            double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            double Duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            double deltaIl = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            double phaseCur = CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
            double mosIdcsqr = Math.Pow(phaseCur, 2);
            double mosIdelsqr = Math.Pow(deltaIl, 2);
            double mosIdelsqrDiv12 = mosIdelsqr / 12;
            double mosIrsqr = mosIdcsqr + mosIdelsqrDiv12;
            double mosIr = Math.Sqrt(mosIrsqr);
            // The control-switch RMS here is scaled by √D, and the sync-switch RMS below by
            // √(1 − D).
            double coeffMos = Duty;
            double mosIrms = Math.Sqrt(coeffMos);
            double controlMosRms = mosIr * mosIrms;
            return controlMosRms;
        }
        /// <summary>
        /// Sync-switch counterpart of CalcControlMOSRMSBoost. At D = 0.5 both switches share the
        /// same RMS, for example 3.54 A.
        /// </summary>
        public double CalcSyncMOSRMSBoost(double Vin, double Vo, double Io, double Lo, double Fs, double NPh,
            double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            double Duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            double dil = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            double Ir_phase = CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
            double mosIdcsqr = Math.Pow(Ir_phase, 2);
            double mosIdelsqr = Math.Pow(dil, 2);
            double mosIdelsqrDiv12 = mosIdelsqr / 12;
            double mosIrsqr = mosIdcsqr + mosIdelsqrDiv12;
            double mosIr = Math.Sqrt(mosIrsqr);
            double mosIrms = Math.Sqrt(1 - Duty);
            double syncMosRms = mosIr * mosIrms;
            return syncMosRms;
        }

        /// <summary>
        /// Suggests the compensation capacitor from loop gain shaping. The plant (GcvBoost) and
        /// divider (KdivBoost) are evaluated at the crossover fc. From them come the compensator
        /// phase and gain needed there, and a pole and zero are placed. Only the difference Cth −
        /// Cth1 is rounded and returned. Most arguments are forwarded to the transfer-function
        /// calls unchanged.
        /// </summary>
        public double CalcSuggestCthBoost(double SwitchingFreq, double FcDesired, double PhaseMarginDesired,
                                        double Roth, double NPh, double RfbTopActual, double RfbBotActual, double CfbTopActual,
                                        double CfbBotActual, double NomVin, double VinForCalc, double OutputVol, double IoForCalc,
                                        double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc,
                                        double EquivESLc, double EquivNumc, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp,
                                        double[] SlopCompSlop, double gm, double Rsense, double CurrentSensingConfigurationType, double CompConfigurationType, bool HasInterComp,
                                        bool CanDisableInterComp, double Ilim, double Vith, double IlimOfSlopeCompSlope, string ControlType, bool CanDisableOtherGmForPara,
                                        double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
                                        bool IsSynchronous, double TonMin, double RdsControl, double Vdiode, string PartTopology, double OutputCur, double RdsSync,
                                        double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR, double VoMaxPart, double VinMinPart,
                                        double DataTableSlopePinSetting, double SlopePinSetting, bool IsMasterSlave, double NPhSlave,
                                        double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2,
                                        double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3,
                                        double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter, double SenseRsDC2)
        {
            double fc = FcDesired;
            double fsw = SwitchingFreq;
            double Vin = VinForCalc;
            double signalModeVout = OutputVol;
            double signalModeIout = IoForCalc;
            // Same expression as the synchronous branch of CalcDutyBoost, using the calculation
            // Vin and current, whatever the synchronous setting is.
            double duty = (signalModeVout - Vin + signalModeIout * signalModeVout / Vin * RdsControl) / (signalModeVout + (RdsControl - RdsSync) * signalModeIout * signalModeVout / Vin);
            TransferFunc transferFunc = new TransferFunc();
            // The divider's transfer value at fc, taking the output-programming type and the
            // remote-sense resistor into account.
            System.Numerics.Complex Kv = transferFunc.KdivBoost(fc, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual, VoutProgType, RemoteSenseAmpR);
            double phiKvRad = Phase(Kv);
            double phiKvDeg = phiKvRad;
            double gainKvdB = Gain(Kv);
            System.Numerics.Complex Gcv = transferFunc.GcvBoost(fc, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                                                        Vin, signalModeVout, signalModeIout, fsw, Lo, DCR, SenseC, SenseRs,
                                                        SenseRp, SlopCompSlop, Rsense, CurrentSensingConfigurationType, Ilim,
                                                        Vith, IlimOfSlopeCompSlope, NPh, ControlType, CurrentSenseDCPathGainKc,
                                                        SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, IsSynchronous,
                                                        TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType,
                                                        IlimRangeSelectedMaxValue, VoMaxPart, VinMinPart, DataTableSlopePinSetting, SlopePinSetting,
                                                        CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2,
                                                        CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3,
                                                        CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRsDC2);

            double GainGcvdB = Gain(Gcv);
            double phiRaw = Phase(Gcv);

            // The error-amp transconductance scales with the number of amplifiers in parallel. By
            // default that is NPh. It is NIc when other amplifiers can be disabled, or NPh −
            // NPhSlave in master-slave setups. Example: gm = 1 mS, NPh = 4 and 2 slave phases give
            // 2 mS.
            double gm1 = gm * NPh;
            if (CanDisableOtherGmForPara)
                gm1 = gm * NIc;
            else if (IsMasterSlave)
            {
                double nphase = NPh - NPhSlave;
                gm1 = gm * nphase;
            }
            // Phase the compensator must supply so that the compensator, plant and divider phases
            // sum to −180 + PhaseMarginDesired at fc.
            double phiCab = -180 + PhaseMarginDesired - phiRaw - phiKvDeg;
            // Gain in dB that makes the total loop gain 0 dB at fc after the plant, divider and
            // amplifier gains. It is converted to linear below by 10^(x/20).
            double gainCabAtFc = -GainGcvdB - gainKvdB - Gain(gm1);
            double oneMinusDutySq = (1 - duty) * (1 - duty);
            // Same expression as the numerator in CalcRHPZeroFreq: (1 − D)² times the load
            // resistance over the per-phase inductance.
            double poleOmega = oneMinusDutySq * (signalModeVout / signalModeIout) / (Lo / NPh);
            // The pole frequency is capped at half the switching frequency.
            double fp = Math.Min(poleOmega / (2 * pi), (fsw / 2));
            // The zero placement below is evaluated at fsw/40. Example: 500 kHz gives 12.5 kHz.
            double fmax = fsw / 40.0;
            System.Numerics.Complex poleTerm = 1 + s(fmax) / (2 * pi * fp);
            double phiPole = -Phase(poleTerm);
            double phiCabZero = phiCab + 90 - phiPole;
            double valueTan = Math.Tan((phiCabZero) * pi / 180);
            // The zero frequency is fmax divided by the tangent of the phase the zero must add
            // once 90 degrees and the pole's phase are accounted for.
            double fz = fmax / valueTan;

            double underRootpart1 = 1 + Math.Pow(fmax / fz, 2);
            double gainCabLinear = Math.Pow(10, gainCabAtFc / 20);
            double divider = gainCabLinear * (2 * pi * fmax) * Math.Sqrt(1 + Math.Pow(fmax / fp, 2));
            // Capacitance that gives the required linear gain at fmax, with the zero's magnitude
            // in the numerator and the pole's in the denominator.
            double Cth = (Math.Sqrt(underRootpart1)) / divider;
            double Cth1 = Cth * fz / fp;
            // Cth2 = Cth(1 − fz/fp). Example: fz = fp/4 returns 0.75·Cth before rounding. fz at or
            // above fp gives zero or a negative value.
            double Cth2 = Cth - Cth1;
            Cth2 = FindCapacitorValue(Cth2);
            return Cth2;

        }
    

        #region Boost forms of the phase current, ripple, limit and sense calculations
        // Each follows its buck twin in CircuitPara.BuckCurrents and CircuitPara.BasedOnMode. In a boost the output
        // current flows only during 1 - D, so the per-phase inductor current is Io / NPh / (1 - D),
        // and the on-time ripple is driven by Vin less the drop at that current, as in
        // CalcVsenseRipplePkPkDCRBoost.

        public double CalcPhaseCurBoost(double Io, double NPh, double Vin, double Vo, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double Lo, double Fs)
        {
            // Example: Io = 5 A, NPh = 2 and D = 0.5 give 5/2/0.5 = 5 A per inductor. D = 1
            // divides by zero.
            double Duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            double IoutPhase = Io / NPh / (1 - Duty);
            return IoutPhase;
        }

        /// <summary>
        /// The average inductor current equals the per-phase current from CalcPhaseCurBoost.
        /// </summary>
        public double CalcILAvgBoost(double Vin, double Vo, double Io, double RdsControl, double RdsSync, double NPh,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double Lo, double Fs)
        {
            return CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
        }

        /// <summary>
        /// As the buck twin, returns the per-phase current.
        /// </summary>
        public double CalcTotalPhaseCurBoost(double Io, double NPh, double Vin, double Vo, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double Lo, double Fs)
        {
            return CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
        }

        /// <summary>
        /// Delegates to the shared CalcIoutPhaseCur with no boost duty factor.
        /// </summary>
        public double CalcIoutPhaseCurBoost(double Io, double NPh)
        {
            return CalcIoutPhaseCur(Io, NPh);
        }

        /// <summary>
        /// Example: Vin = 12 V, D = 0.5, Fs = 500 kHz and 30 % of 5 A (1.5 A) give 6 / 750 000 = 8
        /// µH. The Lo argument only feeds the duty and phase-current calls, which do not use it for
        /// the synchronous types.
        /// </summary>
        public double CalcLoSuggestBoost(double Vin, double Vo, double Io, double Fs, double RipplePrecentDesired, double NPh,
            double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, double Lo)
        {
            double Duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            double phaseCur = CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
            // The inverse of CalcCurRippleBoost for a ripple of the given percent of the phase
            // current.
            double LoSuggest = (Vin - RdsSync * phaseCur) * Duty / (Fs * (RipplePrecentDesired / 100) * phaseCur);
            return LoSuggest;
        }

        public double CalcCurRippleBoost(double Vin, double Vo, double Lo, double Fs, double Io, double RdsControl, double RdsSync,
            double NPh, double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            double Duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            double phaseCur = CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
            // Ripple is the on-time volt-seconds over L. Example: 12 V × 0.5 / (10 µH × 500 kHz) =
            // 1.2 A.
            double CurRipple = (Vin - RdsSync * phaseCur) * Duty / (Lo * Fs);
            return CurRipple;
        }

        public double CalcCurRipplePercentBoost(double Vin, double Vo, double Io, double Lo, double Fs, double RdsControl, double RdsSync,
            double NPh, double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            double CurRipple = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            double phaseCur = CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
            // Example: 1.2 A of ripple over 5 A gives 24 %. Zero load makes the phase current 0
            // and divides by zero.
            double CurRipplePercent = CurRipple * 100 / phaseCur;
            return CurRipplePercent;
        }

        public double CalcPeakCurBoost(double Vin, double Vo, double Io, double Lo, double Fs, double RdsControl, double RdsSync,
            double NPh, double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            double CurRipple = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            // Example: 5 A + 0.6 A = 5.6 A.
            double PeakCur = CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs) + CurRipple / 2;
            return PeakCur;
        }

        public double CalcValleyCurBoost(double Vin, double Vo, double Io, double Lo, double Fs, double RdsControl, double RdsSync,
            double NPh, double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            double CurRipple = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            // Example: 5 A − 0.6 A = 4.4 A. A large enough ripple gives a negative value, which
            // this method returns as computed.
            double ValleyCur = CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs) - CurRipple / 2;
            return ValleyCur;
        }

        /// <summary>
        /// RMS of the per-phase inductor current: sqrt(I^2 + dI^2/12).
        /// </summary>
        public double CalcInductorRMSBoost(double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            double CurRipple = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            double phaseCur = CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
            // Example: 5 A and 1.2 A give √(25 + 0.12) ≈ 5.012 A.
            double InductorRMS = Math.Sqrt(Math.Pow(phaseCur, 2) + Math.Pow(CurRipple, 2) / 12);
            return InductorRMS;
        }

        /// <summary>
        /// Input RMS ripple current of NPh interleaved boost phases (the input current is the
        /// inductor current).
        /// </summary>
        public double CalcIinRMSBoost(double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            double CurRipple = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            // Example: a 1.2 A ripple in one phase gives 1.2/√12 ≈ 0.346 A. Two phases scale it by
            // 2/3, to about 0.231 A.
            double IinRMS = CurRipple * NPh / (2 * NPh - 1) / Math.Sqrt(12);
            return IinRMS;
        }

        /// <summary>
        /// This and the next four methods pass their arguments unchanged to the shared
        /// input-capacitor calculations.
        /// </summary>
        public double CalcIinRMSBulkBoost(double IinRMSTotal, double Cinb, double ESR_Cinb, double Num_Cinb, double Cinc, double ESR_Cinc, double Num_Cinc, double fsw, double Nph)
        {
            return CalcIinRMSBulk(IinRMSTotal, Cinb, ESR_Cinb, Num_Cinb, Cinc, ESR_Cinc, Num_Cinc, fsw, Nph);
        }

        public double CalcIinRMSCeramicBoost(double IinRMSTotal, double Cinb, double ESR_Cinb, double Num_Cinb, double Cinc, double ESR_Cinc, double Num_Cinc, double fsw, double Nph)
        {
            return CalcIinRMSCeramic(IinRMSTotal, Cinb, ESR_Cinb, Num_Cinb, Cinc, ESR_Cinc, Num_Cinc, fsw, Nph);
        }

        public double CalcCinbLossBoost(double IinRMSCinb, double ESRCin_B, double nCin_B, double ESRCin_C, double nCin_C)
        {
            return CalcCinbLoss(IinRMSCinb, ESRCin_B, nCin_B, ESRCin_C, nCin_C);
        }

        public double CalcCincLossBoost(double IinRMSCinc, double ESRCin_B, double nCin_B, double ESRCin_C, double nCin_C)
        {
            return CalcCincLoss(IinRMSCinc, ESRCin_B, nCin_B, ESRCin_C, nCin_C);
        }

        public double CalcCinTotalLossBoost(double CinbLoss, double CincLoss)
        {
            return CalcCinTotalLoss(CinbLoss, CincLoss);
        }

        /// <summary>
        /// The output capacitors see the sync switch current, which steps from zero to the peak
        /// inductor current; that step times the bank impedance at NPh × Fs gives the ripple.
        /// </summary>
        public double CalcVoutRipplePkPkBoost(double Vin, double Vo, double Lo, double Fs, double NPh, double EquivNumc, double EquivCoc, double EquivESLc, double EquivESRc,
            double Numb, double Cob, double ESLb, double ESRb, double RdsControl, double RdsSync, double Io, double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            // The peak, not the peak-to-peak, inductor current is the step size used here.
            double CurIpkPk = CalcPeakCurBoost(Vin, Vo, Io, Lo, Fs, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);

            // The bank impedance is the boost output impedance of the loop calculations.
            double EquivalentCap = System.Numerics.Complex.Abs(new TransferFunc().ZoBoost(NPh * Fs, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc));

            // Example: a 0.01 Ω bank impedance and 5.6 A give 56 mV.
            double VoutRipplePkPk = EquivalentCap * CurIpkPk;
            return VoutRipplePkPk;
        }

        /// <summary>
        /// Remaining wrappers delegate unchanged to the shared buck-side calculations.
        /// </summary>
        public double CalcVoutRipplePercentBoost(double VoRipple, double Vo)
        {
            return CalcVoutRipplePercent(VoRipple, Vo);
        }

        public double CalcILIMInternalBoost(double ILIM)
        {
            return CalcILIMInternal(ILIM);
        }

        public double CalcVRNGActualBoost(double VRNG)
        {
            return CalcVRNGActual(VRNG);
        }

        public double CalcVsenseMaxProgByVRNGBoost(double VRNG)
        {
            return CalcVsenseMaxProgByVRNG(VRNG);
        }

        /// <summary>
        /// Maximum sense voltage set through the slope pin. The part's Vsense-versus-duty constants
        /// (';'-separated, en-US) are the coefficients c0; c1; c2 ... of c0 + c1·D + c2·D² ...,
        /// read at the boost duty for the slope condition, and scaled by the slope set over that
        /// condition, as the slope compensation is scaled in the loop gain.
        /// </summary>
        public double CalcVsenseProgBySlopePinBoost(double SlopeCondition, double Slope, double Vin, double Vo, double Io, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double NPh, double Lo, double Fs)
        {
            // The duty comes from the same arguments as the rest of the boost calculations, not
            // from SlopeCondition.
            double Duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            // A null string gives no terms and a result of 0. Empty entries are dropped, so the
            // exponent of each coefficient follows its position among the kept entries.
            string[] constants = (VsenseMaxVsDutyConstantsString ?? "").Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            double VsenseAtSlopeCondition = 0;
            for (int i = 0; i < constants.Length; i++)
            {
                // Each term is Item2 of the en-US parse of one entry, times D to the power of its
                // index. Example: "0.1;-0.05" at D = 0.5 gives 0.1 − 0.025 = 0.075.
                VsenseAtSlopeCondition += CheckIfNumAndReturnManyConsiderCulture(constants[i], "en-US").Item2 * Math.Pow(Duty, i);
            }
            // Scaled linearly: Slope equal to twice SlopeCondition doubles the result.
            // SlopeCondition = 0 divides by zero.
            double Vsense = VsenseAtSlopeCondition * Slope / SlopeCondition;
            return Vsense;
        }

        public double CalcOutputCurrentLimitDesiredBoost(double IoutMaxTotal, double MarginIoLimit)
        {
            return CalcOutputCurrentLimitDesired(IoutMaxTotal, MarginIoLimit);
        }

        /// <summary>
        /// Per-phase inductor current at the desired output current limit plus half the ripple.
        /// </summary>
        public double CalcInductorPeakAtDesiredCurrentLimitBoost(double IoutMaxTotal, double MarginIoLimit, double NPh, double Vin, double Vo, double Lo, double Fs,
            double Io, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            // The phase current uses the desired limit, while the ripple below uses the Io
            // argument.
            double OutputCurrentLimitDesired = CalcOutputCurrentLimitDesiredBoost(IoutMaxTotal, MarginIoLimit);
            double CurRipple = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            double IL_peak_Ilim_desired = CalcPhaseCurBoost(OutputCurrentLimitDesired, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs) + CurRipple / 2;
            return IL_peak_Ilim_desired;
        }

        public double CalcInductorValleyAtDesiredCurrentLimitBoost(double IoutMaxTotal, double MarginIoLimit, double NPh, double Vin, double Vo, double Lo, double Fs,
            double Io, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            // Same as the peak form with half the ripple subtracted.
            double OutputCurrentLimitDesired = CalcOutputCurrentLimitDesiredBoost(IoutMaxTotal, MarginIoLimit);
            double CurRipple = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            double IL_valley_Ilim_desired = CalcPhaseCurBoost(OutputCurrentLimitDesired, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs) - CurRipple / 2;
            return IL_valley_Ilim_desired;
        }

        public double CalcSuggestRsenseBoost(double IoutMaxTotal, double MarginIoLimit, double NPh, double Vin, double Vo, double Lo, double Fs, double Ilim, double Io,
            double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, string controlType)
        {
            double IL_peak_Ilim_desired = CalcInductorPeakAtDesiredCurrentLimitBoost(IoutMaxTotal, MarginIoLimit, NPh, Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);
            double IL_valley_Ilim_desired = CalcInductorValleyAtDesiredCurrentLimitBoost(IoutMaxTotal, MarginIoLimit, NPh, Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);
            // Valley control compares the limit against the valley current, every other mode
            // against the peak.
            double SuggestedRsense = controlType == "ValleyCurrentMode" ? Ilim / IL_valley_Ilim_desired : Ilim / IL_peak_Ilim_desired;
            // Example: Ilim = 30 mV over a 40 A peak gives 0.75 mΩ.
            return SuggestedRsense;
        }

        /// <summary>
        /// Output current for a total inductor current limit: the inductor delivers to the output
        /// only during 1 - D.
        /// </summary>
        public double CalcOutputCurEachPhaseBoost(double Io, double NPh, double Vin, double Vo, double RdsControl, double RdsSync, double InductorCurrentLimitTotal,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double Lo, double Fs)
        {
            double Duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            // Example: a 64 A total inductor limit at D = 0.5 gives 32 A. The duty is computed at
            // Io, not at the limit.
            double OutputCur = InductorCurrentLimitTotal * (1 - Duty);
            return OutputCur;
        }

        /// <summary>
        /// Per-phase peak inductor current at the Rsense-sensed limit. Valley mode adds the full
        /// ripple to the valley trip point. Average mode with ultra-low sensing or type 3 converts
        /// the total output limit back to a phase peak. All other cases take Ilim/Rsense as the
        /// peak.
        /// </summary>
        public double CalcInductorPeakAtActualRsenseCurrentLimitBoost(double Ilim, double Rsense, double Vin, double Vo, double Lo, double Fs, double Io, double RdsControl, double RdsSync,
            double NPh, double SynchronousOrNonSynchronousConfigurationType, double Vforward, string partTopology, double RPROG, double VsenseMaxLimit, double CurrentSensingConfigurationType,
            double InductorCurrentLimit, double CurrentSenseDCPathGainKc, double SenseRs, double SenseC)
        {
            double CurRipple = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            double IL_peak;
            switch (ControlType)
            {
                case "ValleyCurrentMode":
                    // The trip point is the valley, so the peak lies one full peak-to-peak ripple
                    // above it.
                    IL_peak = Ilim / Rsense + CurRipple;
                    break;
                case "AverageCurrentMode":
                    // Both flags clear and type not 3 take the plain peak, and
                    // CalcOutputCurrentLimitActualRsenseBoost is not called.
                    if (!(CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing) && CurrentSensingConfigurationType != 3)
                    {
                        IL_peak = Ilim / Rsense;
                        break;
                    }
                    // That method calls back into this one only when both flags are clear and the
                    // type is not 3, the case already handled above, so the pair does not loop.
                    double IL_peak_TotalCurrentLimit = CalcOutputCurrentLimitActualRsenseBoost(Ilim, Rsense, NPh, Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType,
                        Vforward, partTopology, RPROG, VsenseMaxLimit, CurrentSensingConfigurationType, InductorCurrentLimit, CurrentSenseDCPathGainKc, SenseRs, SenseC);
                    // The total output limit as a per-phase inductor current, plus half the ripple.
                    IL_peak = CalcPhaseCurBoost(IL_peak_TotalCurrentLimit, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs) + CurRipple / 2;
                    break;
                default:
                    IL_peak = Ilim / Rsense;
                    break;
            }
            return IL_peak;
        }

        public double CalcInductorValleyAtActualRsenseCurrentLimitBoost(double Ilim, double Rsense, double Vin, double Vo, double Lo, double Fs, double Io, double RdsControl, double RdsSync,
            double NPh, double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            double CurRipple = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            // Valley mode trips at Ilim/Rsense. Other modes trip at the peak, so the valley lies
            // one ripple below.
            double IL_valley = ControlType == "ValleyCurrentMode" ? Ilim / Rsense : Ilim / Rsense - CurRipple;
            return IL_valley;
        }

        /// <summary>
        /// Output current at the Rsense-sensed limit. With both ultra-low flags only type 1 is
        /// handled and other types return 0. Without them, type 3 uses RPROG. Every other case
        /// derives the limit from the actual peak, less half the ripple, times NPh and 1 − D.
        /// </summary>
        public double CalcOutputCurrentLimitActualRsenseBoost(double Ilim, double Rsense, double NPh, double Vin, double Vo, double Lo, double Fs, double Io, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, string partTopology, double RPROG, double VsenseMaxLimit, double CurrentSensingConfigurationType,
            double InductorCurrentLimit, double CurrentSenseDCPathGainKc, double SenseRs, double SenseC)
        {
            bool canDoUltra = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            double Duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            double Output_current_Limit_act = 0;
            if (canDoUltra)
            {
                if (CurrentSensingConfigurationType == 1)
                {
                    double IL_TotalmaxOCTS = Ilim * CurrentSenseDCPathGainKc;
                    double Delta_VsenseTS = CalcVsenseRipplePkPkRsenseBoost(Vin, Vo, Lo, Fs, Rsense, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward, SenseRs, SenseC);
                    // The limit level Ilim·Kc, less half the filtered ripple, is converted to
                    // current through Rsense(Kc − 1) for each of NPh phases. Kc = 1 divides by
                    // zero.
                    double IL_Limit = NPh * (IL_TotalmaxOCTS - 0.5 * Delta_VsenseTS) / (Rsense * (CurrentSenseDCPathGainKc - 1));
                    Output_current_Limit_act = IL_Limit * (1 - Duty);
                }
            }
            else if (CurrentSensingConfigurationType == 3)
            {
                // RPROG programs the output current of each phase. When the inductor current this
                // asks for exceeds the inductor limit, the limit sets the output current instead.
                Output_current_Limit_act = VsenseMaxLimit / RPROG * NPh;
                // Example: VsenseMaxLimit/RPROG = 5, NPh = 2 and D = 0.5 give 10 A of output and
                // 10/2/0.5 = 10 A per inductor.
                double IL = Output_current_Limit_act / NPh / (1 - Duty);
                // Continuing the example, an inductor limit of 8 A caps the output at 8 × 2 × 0.5
                // = 8 A.
                if (IL > InductorCurrentLimit) Output_current_Limit_act = InductorCurrentLimit * NPh * (1 - Duty);
            }
            else
            {
                double IL_peak = CalcInductorPeakAtActualRsenseCurrentLimitBoost(Ilim, Rsense, Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward,
                    partTopology, RPROG, VsenseMaxLimit, CurrentSensingConfigurationType, InductorCurrentLimit, CurrentSenseDCPathGainKc, SenseRs, SenseC);
                double CurRipple = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
                // Example: a 5.6 A peak, a 1.2 A ripple, two phases and D = 0.5 give 2 × 5 × 0.5 =
                // 5 A.
                Output_current_Limit_act = NPh * (IL_peak - CurRipple / 2) * (1 - Duty);
            }
            return Output_current_Limit_act;
        }

        public double CalcVsensePkRsenseBoost(double Vin, double Vo, double Lo, double Fs, double Io, double NPh, double Rsense, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            // Example: a 5.6 A peak through 1 mΩ gives 5.6 mV.
            double VsensePkTS = CalcPeakCurBoost(Vin, Vo, Io, Lo, Fs, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward) * Rsense;
            return VsensePkTS;
        }

        public double CalcVsenseVlyRsenseBoost(double Vin, double Vo, double Lo, double Fs, double Io, double NPh, double Rsense, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing,
            double CurrentSenseDCPathGainKc, double SenseRs, double SenseC)
        {
            double VsenseVlyTS;
            // With both ultra-low flags the valley comes from the filtered Rsense path. Otherwise
            // it is the inductor valley current times Rsense.
            if (CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing)
            {
                // The DC term through Rsense·(Kc − 1) less half the filtered ripple, as the buck
                // peak sense voltage adds it.
                double phaseCur = CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
                double Delta_VsenseTS = CalcVsenseRipplePkPkRsenseBoost(Vin, Vo, Lo, Fs, Rsense, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward, SenseRs, SenseC);
                // Example: 5 A × 1 mΩ × (Kc − 1 = 2) = 10 mV, less half of a 12 mV ripple, gives 4
                // mV.
                VsenseVlyTS = phaseCur * Rsense * (CurrentSenseDCPathGainKc - 1) - Delta_VsenseTS / 2;
            }
            else
                VsenseVlyTS = CalcValleyCurBoost(Vin, Vo, Io, Lo, Fs, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward) * Rsense;
            return VsenseVlyTS;
        }

        public double CalcVsenseRipplePkPkRsenseBoost(double Vin, double Vo, double Lo, double Fs, double Rsense, double Io, double RdsControl, double RdsSync, double NPh,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, double SenseRs, double SenseC)
        {
            double Delta_VsenseTS;
            if (CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing)
            {
                // Ripple at the RC filter: the on-time inductor voltage over Rs·C.
                double Duty = CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
                double phaseCur = CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
                // Example: 12 V × 0.5 / (500 kHz × 10 kΩ × 100 nF) = 6 / 500 = 12 mV. Without the
                // flags the ripple current is simply times Rsense, for example 1.2 A × 1 mΩ = 1.2
                // mV.
                Delta_VsenseTS = (Vin - RdsSync * phaseCur) * Duty / (Fs * SenseRs * SenseC);
            }
            else
                Delta_VsenseTS = CalcCurRippleBoost(Vin, Vo, Lo, Fs, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward) * Rsense;
            return Delta_VsenseTS;
        }

        /// <summary>
        /// Loss in the sense resistor at the per-phase inductor RMS current; in Buck-Boost it
        /// conducts for the boost duty D only.
        /// </summary>
        public double CalcPLossMaxOnRsenseBoost(double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double Rsense, double RdsControl, double RdsSync,
            double SynchronousOrNonSynchronousConfigurationType, double Vforward, string partTopology)
        {
            double IRMS = CalcInductorRMSBoost(Vin, Vo, Io, Lo, Fs, NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);
            // Example: 5.012 A RMS through 1 mΩ gives about 25.1 mW.
            double PlossMaxOnRsense = Math.Pow(IRMS, 2) * Rsense;
            // Only the exact topology string "Buck-Boost" applies the duty factor. At D = 0.5 the
            // 25.1 mW becomes about 12.6 mW.
            if (partTopology == "Buck-Boost")
                PlossMaxOnRsense = PlossMaxOnRsense * CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, Fs);
            return PlossMaxOnRsense;
        }
        #endregion
    }
}
