/*
 * Estimates the power lost in a multiphase switching converter, part by part, and turns the sum
 * into total loss, IC-only loss, efficiency and input power. Each component method returns one
 * phase's loss, built from currents and duty values that it asks the shared circuitPara object
 * for, plus device data read from MOSFETpara objects; a null device or a zero FET count falls back
 * to neutral defaults. The aggregate methods call the component methods, multiply most results by
 * NPh, and add board-level terms such as sense-resistor and capacitor losses. Conduction-loss
 * methods take switching and body-diode losses as inputs to their junction-temperature estimate,
 * so the aggregates compute those first. Methods with the Boost suffix form a parallel set that
 * uses Vo instead of Vin in switching terms and the Boost helpers of CircuitPara for currents.
 */
using System;
using System.Collections.Generic;

namespace GalroNia
{
    /// <summary>
    /// The only instance field is circuitPara. Every input arrives as a parameter, and no method
    /// writes to a field, so one instance can serve repeated calculations with different operating
    /// points.
    /// </summary>
    class LossFunc
    {
        /// <summary>
        /// Differs from Math.PI after the seventh decimal place. It is read only by CalcCoreLoss,
        /// so core-loss results depend on this value and not on Math.PI.
        /// </summary>
        const double pi = 3.1415927410125732;
        const int k = 1000;
        const int Meg = 1000000;
        const double m = 0.0010000000474974513;
        const double u = 1.0000000949949049e-06;
        const double na = 1.0000001424923606e-09;
        const double p = 1.0000001899898186e-12;

        /// <summary>
        /// Shared helper for the current, ripple and duty calculations used by nearly every method
        /// here. CalcCoutLoss and CalcCoutLossBoost build their own CircuitPara instead of using
        /// this one.
        /// </summary>
        private CircuitPara circuitPara = new CircuitPara();

        public LossFunc()
        {
        }

        /// <summary>
        /// Returns one phase's winding loss as the squared per-phase current from
        /// CalcEachPhaseInductorRMS times DCR. With derating on, the expression is the closed-form
        /// solution of P = I²·DCR·(1 + (Tw − 25)·TempCoeff) with Tw = Ta + P·InductorThetaWA:
        /// moving the P term to the left gives P·(1 − I²·DCR·θ·TempCoeff) = I²·DCR·(1 + (Ta −
        /// 25)·TempCoeff). This lets the result include self-heating without any iteration. Callers
        /// multiply the result by NPh.
        /// </summary>
        public double CalcDCRLoss(double Vin, double Vo, double Io, double Lo, double Fs, double DCR, double NPh,
            double InductorThetaWA, double Ta, bool DcrDeratingEnabled)
        {
            double TempCoeff = 0.0042899999999999995;

            double IrmsEachPh = circuitPara.CalcEachPhaseInductorRMS(Vin, Vo, Io, Lo, Fs, NPh);

            double DCRLoss;
            if (DcrDeratingEnabled)
            {
                double temp1 = Math.Pow(IrmsEachPh, 2) * DCR;

                // Example: I²·DCR = 1 W, Ta = 25, InductorThetaWA = 50, TempCoeff = 0.00429 gives
                // a numerator of 1 and a denominator of 1 − 0.2145 = 0.7855, so the loss is about
                // 1.273 W. If I²·DCR·θ·TempCoeff reaches 1, the denominator becomes zero and the
                // result is infinite; above 1, the result turns negative.
                DCRLoss = ((temp1) * (1 + (Ta - 25) * TempCoeff)) / (1 - temp1 * InductorThetaWA * TempCoeff);
            }
            else
            {
                DCRLoss = Math.Pow(IrmsEachPh, 2) * DCR;
            }

            return DCRLoss;
        }

        /// <summary>
        /// Gives the winding temperature as Ta plus the temperature rise DCRLoss·θ. The caller
        /// chooses which loss to pass; passing the derated result of CalcDCRLoss makes Tw
        /// consistent with that loss. With derating off, the winding is taken to sit at ambient.
        /// </summary>
        public double CalcInductorTw(double DCRLoss, double InductorThetaWA, double Ta, bool DcrDeratingEnabled)
        {
            double Tw;

            if (DcrDeratingEnabled)
            {
                double deltaTw = DCRLoss * InductorThetaWA;

                Tw = Ta + deltaTw;
            }
            else
            {
                Tw = Ta;
            }

            return Tw;
        }

        /// <summary>
        /// Returns the effective DCR at the self-heated temperature by dividing the derated loss
        /// from the CalcDCRLoss formula by I². This reduces to DCR·(1 + (Ta − 25)·TempCoeff) / (1 −
        /// I²·DCR·θ·TempCoeff). With derating off, the nominal DCR is returned without computing
        /// any current.
        /// </summary>
        public double CalcInductorDCRAtTw(double Vin, double Vo, double Io, double Lo, double Fs, double DCR, double NPh,
            double InductorThetaWA, double Ta, bool DcrDeratingEnabled)
        {
            double DCRatTw;

            if (DcrDeratingEnabled)
            {
                double TempCoeff = 0.0042899999999999995;

                double IrmsEachPh = circuitPara.CalcEachPhaseInductorRMS(Vin, Vo, Io, Lo, Fs, NPh);

                double temp1 = Math.Pow(IrmsEachPh, 2) * DCR;

                double temp2 = ((temp1) * (1 + (Ta - 25) * TempCoeff)) / (1 - temp1 * InductorThetaWA * TempCoeff);

                // A per-phase current of zero gives 0/0 here, so the result is NaN rather than the
                // nominal DCR.
                DCRatTw = temp2 / Math.Pow(IrmsEachPh, 2);
            }
            else
            {
                DCRatTw = DCR;
            }

            return DCRatTw;
        }


        /// <summary>
        /// Core loss per phase: k1Core · Fsw · Fa^alphaCore · ripple^betaCore, where Fsw is Fs
        /// scaled down by 10^6 and Fa folds the duty into an effective frequency. Vin and Vo reach
        /// the result only through ripple and duty, both from circuitPara. NPh is not used, so any
        /// per-phase scaling is left to the caller.
        /// </summary>
        public double CalcCoreLoss(double Vin, double Vo, double Lo, double Fs, double NPh, double k1Core,
            double alphaCore, double betaCore)
        {
            double coreLoss = 0;
            double deltaIind, Fsw, D, Fa, Bm, power;

            // Because && binds tighter than ||, this reads as (k1Core == 0 && alphaCore == 0) ||
            // betaCore == 0. A zero betaCore alone forces zero loss; a zero k1Core with a non-zero
            // alphaCore reaches the formula and still yields zero through the final product.
            if(k1Core == 0 && alphaCore == 0 || betaCore == 0)
            {
                coreLoss = 0;
            }
            else
            {
                deltaIind = circuitPara.CalcCurRipple(Vin, Vo, Lo, Fs);
                Fsw = Fs / 1000000.0;
                D = circuitPara.CalcDuty(Vin, Vo);
                // Example: Fs = 500000 gives Fsw = 0.5, and D = 0.25 gives 2π·0.25·0.75 ≈ 1.178,
                // so Fa ≈ 0.424. A duty of exactly 0 or 1 makes the divisor zero and Fa infinite.
                Fa = Fsw / (2.0*pi*D*(1-D));
                Bm = Math.Pow(Fa, alphaCore);
                power = Math.Pow(deltaIind, betaCore);

                coreLoss = k1Core * Fsw * Bm * power;
            }

            return coreLoss;
        }

        /// <summary>
        /// Starts from the per-phase inductor current squared times Rsense, then zeroes it
        /// according to how current is sensed. Only the current is taken from circuitPara; the
        /// sensing arguments choose which branch applies. The Buck-Boost scaling runs after the
        /// branch chain, so it also applies to a loss that is already zero.
        /// </summary>
        public double CalcRsenseLoss(double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double Rsense, double IntCurrentSenseR, double CurrentSensingConfigurationType, string SensingElement, string partTopology)
        {
            double IRSense = circuitPara.CalcEachPhaseInductorRMS(Vin, Vo, Io, Lo, Fs, NPh);
            double RsenseLoss = Math.Pow(IRSense, 2) * Rsense;
            
            // Configuration types 0 and 2 zero the loss outright. The branches after this are
            // tested in order, and only the first match runs. With Rsense equal to zero the loss
            // already computes to zero, so the empty branch keeps it and skips the checks below.
            if (CurrentSensingConfigurationType == 0 || CurrentSensingConfigurationType == 2)
            {
                RsenseLoss = 0;
            }
            else if (Rsense == 0)
            {
            }
            else if (IntCurrentSenseR != 0)
            {
                // With an internal sense resistance set, the loss is kept only when the sensing
                // element is the literal string "RSENSE"; the comparison is case-sensitive and
                // exact.
                if (SensingElement != "RSENSE") RsenseLoss = 0;
            }
            else if (SensingElement == "MOSFET")
            {
                RsenseLoss = 0;
            }

            // In Buck-Boost mode the loss is scaled by 1 − D from CalcDuty. Example: D = 0.4 keeps
            // 60% of the loss.
            if (partTopology == "Buck-Boost")
            {
                double D = circuitPara.CalcDuty(Vin, Vo);
                RsenseLoss *= 1 - D;
            }

            return RsenseLoss;
        }

        /// <summary>
        /// Returns one phase's control-FET conduction loss: the RMS current from CalcControlMOSRMS
        /// squared, times Rdson divided by the number of parallel FETs. The switching and
        /// body-diode losses passed in are not added to the result; they only raise the junction
        /// temperature used for Rdson when derating is on. Callers pass those losses already
        /// divided by NPh.
        /// </summary>
        public double CalcControlCondLoss(MOSFETpara controlMOS, double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double TotalControlTurnOnLoss, double TotalControlTurnOffLoss, double Ta, double ControlFetThetaJA, double TotalBodyDiodeLossControl, bool RdsOnDeratingEnabled)
        {
            double ICONTROL = circuitPara.CalcControlMOSRMS(Vin, Vo, Io, Lo, Fs, NPh);
            
            double NTOP, RDSONTOP;
            // A null device or a FET count of zero sets Rdson to 0 and the count to 1. The result
            // is then zero, and the division by NTOP stays defined.
            if (controlMOS == null || controlMOS.NumOfControlFets == 0)
            {
                NTOP = 1;
                RDSONTOP = 0;
            }
            else
            {
                NTOP = controlMOS.NumOfControlFets;
                RDSONTOP = controlMOS.Rdson;
            }

            double PCONTROL;
            if (RdsOnDeratingEnabled)
            {
                // Derating runs two fixed passes instead of iterating to convergence. Pass one
                // scales Rdson from ambient in kelvin by (T/300)^1.9 and estimates the junction
                // temperature from total loss times ControlFetThetaJA. Pass two rescales Rdson at
                // that temperature. Example: Ta = 25 gives 298.15 K and a factor of about 0.988,
                // so 10 mΩ at 10 A gives 0.988 W. With 0.5 W of other losses and θ = 40, Tj2 ≈
                // 357.7 K, the factor becomes about 1.397, and the loss becomes about 1.397 W.
                double TaK = Ta + 273.15;
                double RdsOnAtTa = RDSONTOP;
                double NonCondLoss = TotalControlTurnOnLoss + TotalControlTurnOffLoss + TotalBodyDiodeLossControl;

                double RdsOnj = RdsOnAtTa * Math.Pow(TaK / 300, 1.9);
                double CondLoss = Math.Pow(ICONTROL, 2) * (RdsOnj / NTOP);
                double Tj1 = CondLoss + NonCondLoss;
                // Tj2 is a kelvin value because TaK is in kelvin, which matches the 300 reference
                // in the next power law. ControlFetThetaJA is therefore applied as a rise per
                // watt.
                double Tj2 = TaK + Tj1 * ControlFetThetaJA;

                double RdsOnj2 = RdsOnAtTa * Math.Pow(Tj2 / 300, 1.9);
                double CondLoss2 = Math.Pow(ICONTROL, 2) * (RdsOnj2 / NTOP);
                double Tj3 = CondLoss2 + NonCondLoss;
                double Tj4 = TaK + Tj3 * ControlFetThetaJA;

                // Only the second-pass conduction loss is returned. The other losses fed in
                // through NonCondLoss shape the temperature but are not part of this value.
                PCONTROL = CondLoss2;
            }
            else
            {   
                PCONTROL = Math.Pow(ICONTROL, 2) * (RDSONTOP / NTOP);
            }

            return PCONTROL;
        }

        /// <summary>
        /// Model 0 builds the turn-on loss from gate-charge timing at the valley current plus an
        /// output-capacitance term. Model 1 uses fitted coefficients kv1 and ki1 at the average
        /// per-phase current. Any other LossModelType returns 0. The Ibias arguments, kv2, ki2, Lo
        /// (outside the current calls) and RdriverPullDown do not enter this method's formulas.
        /// </summary>
        public double CalcControlTurnOnLoss(MOSFETpara controlMOS, double Vin, double Vo, double Io, double Lo, double Fs, double Vdr, double RdriverPullUp, double RdriverPullDown, double NPh, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double kv1, double kv2, double ki1, double ki2, MOSFETpara syncMOS)
        {
            double TotalControlTurnOnLoss = 0;

            if (LossModelType == 0)
            {
                double Iout_EachPh = Io / NPh;
                double valleyCur = circuitPara.CalcValleyCur(Vin, Vo, Iout_EachPh, Lo, Fs);

                // A negative valley current skips the whole model-0 calculation, including the
                // capacitance term, and returns 0. A valley of exactly zero still adds the
                // capacitance term.
                if (valleyCur >= 0)
                {
                    double NTOP, QGDTOP, VMILLERTOP, QGSTOP, VTHTOP, RGTOP, COSSTOP;

                    if (controlMOS == null || controlMOS.NumOfControlFets == 0)
                    {
                        NTOP = 1;
                        QGDTOP = 0;
                        VMILLERTOP = 1;
                        QGSTOP = 0;
                        VTHTOP = 1;
                        RGTOP = 0;
                        COSSTOP = 0;
                    }
                    else
                    {
                        NTOP = controlMOS.NumOfControlFets;
                        QGDTOP = controlMOS.Qgd;
                        VMILLERTOP = controlMOS.Vmiller;
                        QGSTOP = controlMOS.Qgs;
                        VTHTOP = controlMOS.Vth;
                        RGTOP = controlMOS.Rg;
                        COSSTOP = controlMOS.Coss;

                        // Zero Vmiller or Vth values from the device data are replaced by 1 before
                        // use, because b divides by VMILLERTOP. The null-device defaults use the
                        // same values.
                        if (VMILLERTOP == 0) VMILLERTOP = 1;
                        if (VTHTOP == 0) VTHTOP = 1;
                    }

                    // a is Vin · valley / 2 · Fs. The terms b/c and d/e each take the form charge
                    // × resistance / voltage, one for the gate-source charge above threshold and
                    // one for the gate-drain charge. Each resistance is the gate resistance shared
                    // across NTOP parallel FETs plus the pull-up driver resistance.
                    double a = Vin * valleyCur / 2 * Fs;
                    double b = NTOP * QGSTOP * (VMILLERTOP - VTHTOP) / VMILLERTOP * (RGTOP / NTOP + RdriverPullUp);
                    double c = Vdr - (VTHTOP + VMILLERTOP) / 2;
                    double d = NTOP * QGDTOP * (RGTOP / NTOP + RdriverPullUp);
                    double e = Vdr - VMILLERTOP;
                    TotalControlTurnOnLoss = a * (b / c + d / e);

                    // Only NaN is replaced with zero, which happens for example when a numerator
                    // and a divisor such as e are both zero. A zero divisor with a non-zero
                    // numerator leaves the result infinite.
                    if (Double.IsNaN(TotalControlTurnOnLoss)) TotalControlTurnOnLoss = 0;

                    double NBOT, COSSBOT;
                    if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                    {
                        NBOT = 1;
                        COSSBOT = 0;
                    }
                    else
                    {
                        NBOT = syncMOS.NumOfSyncFets;
                        COSSBOT = syncMOS.Coss;
                    }

                    double gamma = 1.6;
                    // Adds 0.5 · NBOT · (sync Coss + control Coss) · Vin² · Fs · 1.6. Example:
                    // NBOT = 1, Coss values of 500 pF each, Vin = 12 and Fs = 500 kHz give
                    // 0.5·1e-9·144·5e5·1.6 ≈ 0.058 W. The sync FET is read even when the control
                    // FET is missing.
                    double TurnOnLossBottomFET = 0.5 * NBOT * (COSSBOT + COSSTOP) * Math.Pow(Vin, 2) * Fs * gamma;

                    TotalControlTurnOnLoss = TotalControlTurnOnLoss + TurnOnLossBottomFET;
                }
                else
                {
                    TotalControlTurnOnLoss = 0;
                }
            }
            else if (LossModelType == 1)
            {
                double RdsonControl;
                if (controlMOS == null || controlMOS.NumOfControlFets == 0)
                    RdsonControl = 0;
                else
                    RdsonControl = controlMOS.Rdson;

                double VdodeSync;
                if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                    VdodeSync = 0;
                else
                    VdodeSync = syncMOS.Vdiode;

                double a = Vin + VdodeSync + RdsonControl * (Io / NPh);
                double b = Vin + VdodeSync - RdsonControl * (Io / NPh);
                double c = a * kv1 * b * (Io / NPh) * Fs / 2;

                // This uses the per-phase current, like the c term above. The result is
                // multiplied by NPh by the callers.
                double d = (Io / NPh) * ki1 * (Io / NPh) * (Vin + VdodeSync) * Fs / 2;

                TotalControlTurnOnLoss = c + d;
            }

            return TotalControlTurnOnLoss;
        }

        /// <summary>
        /// Model 0 uses the peak current from CalcPeakCur and both gate-charge segments driven
        /// through the pull-down resistance. Unlike turn-on, it has no valley-current check, no
        /// capacitance term and no NaN guard. Model 1 mirrors the turn-on model, using kv2 and ki2.
        /// </summary>
        public double CalcControlTurnOffLoss(MOSFETpara controlMOS, double Vin, double Vo, double Io, double Lo, double Fs, double Vdr, double RdriverPullUp, double RdriverPullDown, double NPh, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double kv1, double kv2, double ki1, double ki2, MOSFETpara syncMOS)
        {
            double TotalControlTurnOffLoss = 0;

            if (LossModelType == 0)
            {
                double Iout_EachPh = Io / NPh;
                double peakCur = circuitPara.CalcPeakCur(Vin, Vo, Iout_EachPh, Lo, Fs);

                double NTOP, QGDTOP, VMILLERTOP, QGSTOP, VTHTOP, RGTOP;

                if (controlMOS == null || controlMOS.NumOfControlFets == 0)
                {
                    NTOP = 1;
                    QGDTOP = 0;
                    VMILLERTOP = 1;
                    QGSTOP = 0;
                    VTHTOP = 1;
                    RGTOP = 0;
                }
                else
                {
                    NTOP = controlMOS.NumOfControlFets;
                    QGDTOP = controlMOS.Qgd;
                    VMILLERTOP = controlMOS.Vmiller;
                    QGSTOP = controlMOS.Qgs;
                    VTHTOP = controlMOS.Vth;
                    RGTOP = controlMOS.Rg;
                    if (VMILLERTOP == 0) VMILLERTOP = 1;
                    if (VTHTOP == 0) VTHTOP = 1;
                }

                // a divides by VMILLERTOP, which is why a zero Miller voltage was replaced by 1.
                // In b, the Qgs segment is scaled by (Vmiller − Vth)/Vmiller and the full Qgd is
                // added to it before the resistance factor is applied.
                double a = Vin * peakCur / 2 * Fs / VMILLERTOP;
                double b = NTOP * (QGSTOP * (VMILLERTOP - VTHTOP) / VMILLERTOP + QGDTOP) * (RGTOP / NTOP + RdriverPullDown);

                TotalControlTurnOffLoss = a * b;
            }
            else if (LossModelType == 1)
            {
                double RdsonControl;
                if (controlMOS == null || controlMOS.NumOfControlFets == 0)
                    RdsonControl = 0;
                else
                    RdsonControl = controlMOS.Rdson;

                double VdodeSync;
                if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                    VdodeSync = 0;
                else
                    VdodeSync = syncMOS.Vdiode;

                double a = Vin + VdodeSync + RdsonControl * (Io / NPh);
                double b = Vin + VdodeSync - RdsonControl * (Io / NPh);
                double c = a * kv2 * b * (Io / NPh) * Fs / 2;

                double d = (Io / NPh) * ki2 * (Io / NPh) * (Vin + VdodeSync) * Fs / 2;

                TotalControlTurnOffLoss = c + d;
            }

            return TotalControlTurnOffLoss;
        }

        /// <summary>
        /// Model 0 gives gate drive power as FET count · Qg · Vdr · Fs. Example: 2 FETs at 10 nC,
        /// Vdr = 5 and Fs = 500 kHz give 0.05 W. Model 1 ignores the device and uses the bias and
        /// driver parameters. Other model types return 0.
        /// </summary>
        public double CalcControlDrivingLoss(MOSFETpara controlMOS, double Vdr, double Fs, int LossModelType, double Vin, double Vo, double Io, double Vbias, double DriverLossBeta, double DriverLossOffset)
        {
            double TotalControlDrivingLoss = 0;

            if (LossModelType == 0)
            {
                double NTOP, QGTOP;

                if (controlMOS == null || controlMOS.NumOfControlFets == 0)
                {
                    NTOP = 1;
                    QGTOP = 0;
                }
                else
                {
                    NTOP = controlMOS.NumOfControlFets;
                    QGTOP = controlMOS.Qg;
                }

                TotalControlDrivingLoss = NTOP * QGTOP * Vdr * Fs;
            }
            else if (LossModelType == 1)
            {
                // Both fit parameters must be non-zero to get a value. A zero DriverLossBeta would
                // otherwise divide by zero, and a zero offset also yields 0 here.
                if (DriverLossBeta != 0 && DriverLossOffset != 0)
                {
                    double D = circuitPara.CalcDuty(Vin, Vo);

                    // Io here is the full output current, not divided by NPh, and the caller still
                    // multiplies the result by NPh. D comes from CalcDuty.
                    TotalControlDrivingLoss = (Vbias + DriverLossOffset) * Io / DriverLossBeta * D;
                }
                else
                    TotalControlDrivingLoss = 0;
            }

            return TotalControlDrivingLoss;
        }

        /// <summary>
        /// Model 0 charges the control FET's gate from an internal supply: FET count · Qg · (Vin −
        /// VccForLDOCalc) · Fs. Model 1 ignores the device and scales a bias current, linear in
        /// Vin, by Fs relative to IbiasVsVin_FsBias. Other model types return 0.
        /// </summary>
        public double CalcLDOLossFromControlFet(MOSFETpara controlMOS, double Vin, double Fs, double VccForLDOCalc, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double Vbias, bool HasExtvccLDO, double UserEnteredExtvcc, double Intvcc)
        {
            double PLDO = 0;

            if (LossModelType == 0)
            {
                double NTOP, QGTOP;

                if (controlMOS == null || controlMOS.NumOfControlFets == 0)
                {
                    NTOP = 1;
                    QGTOP = 0;
                }
                else
                {
                    NTOP = controlMOS.NumOfControlFets;
                    QGTOP = controlMOS.Qg;
                }

                double IntvccLoss = NTOP * QGTOP * (Vin - VccForLDOCalc) * Fs;
                double ExtvccLoss = 0;

                // VccForLDOCalc equal to zero selects the external-supply path. That path gives a
                // loss only when HasExtvccLDO is true, using UserEnteredExtvcc − Intvcc as the
                // voltage drop; otherwise the loss is 0. The IntvccLoss computed above is
                // discarded in this case.
                if (VccForLDOCalc == 0)
                {
                    if (HasExtvccLDO) ExtvccLoss = NTOP * QGTOP * (UserEnteredExtvcc - Intvcc) * Fs;
                    PLDO = ExtvccLoss;
                }
                else
                {
                    PLDO = IntvccLoss;
                }
            }
            else if (LossModelType == 1)
            {
                // Example: slope 0.1 mA/V, offset 1 mA and Vin = 12 give a Cibias of 2.2 mA. At Fs
                // equal to FsBias, this times Vbias = 5 gives 11 mW. A zero IbiasVsVin_FsBias
                // makes the result infinite or NaN.
                double Cibias = IbiasVsVin_Slope * Vin + IbiasVsVin_Offset;
                double Fsnorm = Cibias * Fs / IbiasVsVin_FsBias;

                PLDO =  Fsnorm * Vbias;
            }

            return PLDO;
        }

        /// <summary>
        /// Sync-FET conduction loss per phase, from the RMS current of CalcSyncMOSRMS and the
        /// parallel Rdson. It uses the same two-pass temperature estimate as CalcControlCondLoss.
        /// Configuration type 1 returns 0 before any current is computed.
        /// </summary>
        public double CalcSyncCondLoss(MOSFETpara syncMOS, double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double SynchronousOrNonSynchronousConfigurationType, double Ta, double SyncFetThetaJA, double TotalBodyDiodeLossSync, bool RdsOnDeratingEnabled)
        {
            if (SynchronousOrNonSynchronousConfigurationType == 1)
            {
                return 0;
            }
            else
            {
                double ISYNC = circuitPara.CalcSyncMOSRMS(Vin, Vo, Io, Lo, Fs, NPh);

                double N, RDSONBOT;
                if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                {
                    N = 1;
                    RDSONBOT = 0;
                }
                else
                {
                    N = syncMOS.NumOfSyncFets;
                    RDSONBOT = syncMOS.Rdson;
                }

                double PSYNC;

                if (RdsOnDeratingEnabled)
                {
                    double TaK = Ta + 273.15;
                    double RdsOnAtTa = RDSONBOT;
                    // Only the body-diode loss feeds the temperature estimate here. The sync FET
                    // has no switching or driving loss term in this method.
                    double NonCondLoss = TotalBodyDiodeLossSync;

                    double RdsOnj = RdsOnAtTa * Math.Pow(TaK / 300, 1.9);
                    double CondLoss = Math.Pow(ISYNC, 2) * (RdsOnj / N);
                    double Tj1 = CondLoss + NonCondLoss;
                    double Tj2 = TaK + Tj1 * SyncFetThetaJA;

                    double RdsOnj2 = RdsOnAtTa * Math.Pow(Tj2 / 300, 1.9);
                    double CondLoss2 = Math.Pow(ISYNC, 2) * (RdsOnj2 / N);
                    double Tj3 = CondLoss2 + NonCondLoss;
                    double Tj4 = TaK + Tj3 * SyncFetThetaJA;

                    PSYNC = CondLoss2;
                }
                else
                {
                    PSYNC = Math.Pow(ISYNC, 2) * (RDSONBOT / N);
                }

                return PSYNC;
            }
        }

        /// <summary>
        /// Conduction loss for the second-stage sync FET used in Buck-Boost mode. The current is
        /// the per-phase inductor RMS rather than a sync-FET RMS, and no other loss heats the
        /// junction. There is no check on the configuration type, so the loss is computed whether
        /// the design is synchronous or not.
        /// </summary>
        public double CalcSyncCondLoss2(MOSFETpara syncMOSStage2, double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double SynchronousOrNonSynchronousConfigurationType, double Ta, double SyncFetThetaJA, bool RdsOnDeratingEnabled)
        {
            double N, RDSONBOT;
            double ISYNC = circuitPara.CalcEachPhaseInductorRMS(Vin, Vo, Io, Lo, Fs, NPh);

            if (syncMOSStage2 == null || syncMOSStage2.NumOfSyncFets == 0)
            {
                N = 1;
                RDSONBOT = 0;
            }
            else
            {
                N = syncMOSStage2.NumOfSyncFets;
                RDSONBOT = syncMOSStage2.Rdson;
            }

            double PSYNC;

            if (RdsOnDeratingEnabled)
            {
                double TaK = Ta + 273.15;
                double RdsOnAtTa = RDSONBOT;
                double NonCondLoss = 0;

                double RdsOnj = RdsOnAtTa * Math.Pow(TaK / 300, 1.9);
                double CondLoss = Math.Pow(ISYNC, 2) * (RdsOnj / N);
                double Tj1 = CondLoss + NonCondLoss;
                double Tj2 = TaK + Tj1 * SyncFetThetaJA;

                double RdsOnj2 = RdsOnAtTa * Math.Pow(Tj2 / 300, 1.9);
                double CondLoss2 = Math.Pow(ISYNC, 2) * (RdsOnj2 / N);
                double Tj3 = CondLoss2 + NonCondLoss;
                double Tj4 = TaK + Tj3 * SyncFetThetaJA;

                PSYNC = CondLoss2;
            }
            else
            {
                PSYNC = Math.Pow(ISYNC, 2) * (RDSONBOT / N);
            }

            return PSYNC;
        }

        /// <summary>
        /// Model 0 returns the sync FET's gate drive power, FET count · Qg · Vdr · Fs, unless
        /// configuration type 1 applies. Model 1 always gives 0, and other model types also return
        /// 0.
        /// </summary>
        public double CalcSyncDrivingLoss(MOSFETpara syncMOS, double Vdr, double Fs, double SynchronousOrNonSynchronousConfigurationType, int LossModelType)
        {
            double TotalLossSynFetDriving = 0;

            if (LossModelType == 0)
            {
                if (SynchronousOrNonSynchronousConfigurationType == 1)
                {
                    TotalLossSynFetDriving = 0;
                }
                else
                {
                    double NBOT, QGBOT;

                    if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                    {
                        NBOT = 1;
                        QGBOT = 0;
                    }
                    else
                    {
                        NBOT = syncMOS.NumOfSyncFets;
                        QGBOT = syncMOS.Qg;
                    }

                    TotalLossSynFetDriving = NBOT * QGBOT * Vdr * Fs;
                }
            }
            else if (LossModelType == 1)
            {
                TotalLossSynFetDriving = 0;
            }

            return TotalLossSynFetDriving;
        }

        /// <summary>
        /// Body-diode loss of the control FET, which is non-zero only when the valley current is
        /// negative. Configuration type 1 returns 0 before the model type is checked, and model 1
        /// gives 0.
        /// </summary>
        public double CalcBodyDiodeLossControl(MOSFETpara controlMOS, double Vin, double Vo, double Io, double Lo, double Fs, double deadTimeOn, double deadTimeOff, double NPh, double SynchronousOrNonSynchronousConfigurationType, int LossModelType)
        {
            double TotalBodyDiodeLossControl = 0;

            if (SynchronousOrNonSynchronousConfigurationType == 1)
            {
                return 0;
            }
            else
            {
                if (LossModelType == 0)
                {
                    double Iout_EachPh = Io / NPh;
                    double peakCur = circuitPara.CalcPeakCur(Vin, Vo, Iout_EachPh, Lo, Fs);
                    double valleyCur = circuitPara.CalcValleyCur(Vin, Vo, Iout_EachPh, Lo, Fs);

                    double absValleyCur = Math.Abs(valleyCur);

                    double NTOP, VdiodeTOP;

                    if (controlMOS == null || controlMOS.NumOfControlFets == 0)
                    {
                        NTOP = 1;
                        VdiodeTOP = 0;
                    }
                    else
                    {
                        NTOP = controlMOS.NumOfControlFets;
                        VdiodeTOP = controlMOS.Vdiode;
                    }

                    if (valleyCur > 0)
                    {
                        TotalBodyDiodeLossControl = 0;
                    }
                    else
                    {
                        // Dividing by NTOP and then multiplying by NTOP cancels, so the result is
                        // Vdiode · |valley| · deadTimeOn · Fs. Example: 0.7 V, −2 A, 20 ns and 500
                        // kHz give 0.014 W.
                        TotalBodyDiodeLossControl = VdiodeTOP * absValleyCur / NTOP * deadTimeOn * Fs * NTOP;
                    }
                }
                else if (LossModelType == 1)
                {
                    TotalBodyDiodeLossControl = 0;
                }
            }

            return TotalBodyDiodeLossControl;
        }

        /// <summary>
        /// Sync-FET body-diode loss over the dead times. Configuration type 1 returns 0. Model 0
        /// works from the peak and valley currents, and model 1 from the whole output current.
        /// Other model types return 0.
        /// </summary>
        public double CalcBodyDiodeLoss(MOSFETpara syncMOS, double Vin, double Vo, double Io, double Lo, double Fs, double deadTimeOn, double deadTimeOff, double NPh, double SynchronousOrNonSynchronousConfigurationType, int LossModelType)
        {
            double TotalBodyDiodeLossSync = 0;

            if (SynchronousOrNonSynchronousConfigurationType == 1)
            {
                return 0;
            }
            else
            {
                if (LossModelType == 0)
                {
                    double Iout_EachPh = Io / NPh;
                    double peakCur = circuitPara.CalcPeakCur(Vin, Vo, Iout_EachPh, Lo, Fs);
                    double valleyCur = circuitPara.CalcValleyCur(Vin, Vo, Iout_EachPh, Lo, Fs);

                    double N, VdiodeBOT;

                    if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                    {
                        N = 1;
                        VdiodeBOT = 0;
                    }
                    else
                    {
                        N = syncMOS.NumOfSyncFets;
                        VdiodeBOT = syncMOS.Vdiode;
                    }

                    // With a non-negative valley, both dead times conduct: the peak current during
                    // deadTimeOn and the valley current during deadTimeOff. The N division and
                    // multiplication cancel. Example: 0.7 V, peak 12 A, valley 8 A, 20 ns each and
                    // 500 kHz give 0.084 + 0.056 = 0.14 W. A negative valley keeps only the peak
                    // term.
                    if (valleyCur >= 0)
                    {
                        TotalBodyDiodeLossSync = (Math.Abs(VdiodeBOT * peakCur / N * deadTimeOn * Fs)
                            + Math.Abs(VdiodeBOT * valleyCur / N * deadTimeOff * Fs)) * N;
                    }
                    else
                    {
                        TotalBodyDiodeLossSync = Math.Abs(VdiodeBOT * peakCur / N * deadTimeOn * Fs) * N;
                    }
                }
                else if (LossModelType == 1)
                {
                    double VdiodeSync;
                    if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                        VdiodeSync = 0;
                    else
                        VdiodeSync = syncMOS.Vdiode;

                    // Model 1 uses the total Io, not the per-phase value, times the summed dead
                    // times, and the caller still multiplies by NPh.
                    TotalBodyDiodeLossSync = VdiodeSync * Io * (deadTimeOn + deadTimeOff) * Fs;
                }
            }

            return TotalBodyDiodeLossSync;
        }

        /// <summary>
        /// The sync FET's share of the gate-supply loss, with the same internal or external supply
        /// selection as CalcLDOLossFromControlFet. Configuration type 1 and model 1 both give 0.
        /// The Ibias and Vo arguments do not enter this method's formulas.
        /// </summary>
        public double CalcLDOLossFromSyncFet(MOSFETpara syncMOS, double Vin, double Fs, double VccForLDOCalc, double SynchronousOrNonSynchronousConfigurationType, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double Vo, bool HasExtvccLDO, double UserEnteredExtvcc, double Intvcc)
        {
            double LDOLossFromSyncFet = 0;

            if (LossModelType == 0)
            {
                if (SynchronousOrNonSynchronousConfigurationType == 1)
                {
                    LDOLossFromSyncFet = 0;
                }
                else
                {
                    double NBOT, QGBOT;

                    if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                    {
                        NBOT = 1;
                        QGBOT = 0;
                    }
                    else
                    {
                        NBOT = syncMOS.NumOfSyncFets;
                        QGBOT = syncMOS.Qg;
                    }

                    double IntvccLoss = NBOT * QGBOT * (Vin - VccForLDOCalc) * Fs;
                    double ExtvccLoss = 0;
                    if (VccForLDOCalc == 0)
                    {
                        if (HasExtvccLDO) ExtvccLoss = NBOT * QGBOT * (UserEnteredExtvcc - Intvcc) * Fs;
                        LDOLossFromSyncFet = ExtvccLoss;
                    }
                    else
                    {
                        LDOLossFromSyncFet = IntvccLoss;
                    }
                }
            }
            else if(LossModelType == 1)
            {
                LDOLossFromSyncFet = 0;
            }

            return LDOLossFromSyncFet;
        }

        /// <summary>
        /// Freewheeling diode loss per phase: Vforward · (Io/NPh) · (1 − Vo/Vin). Example: 0.5 V,
        /// 10 A per phase, 12 V to 3 V give 0.5·10·0.75 = 3.75 W.
        /// </summary>
        public double CalcNonSynchronousBuckDiodeLoss(double Io, double NPh, double Vforward, double Vin, double Vo, double SynchronousOrNonSynchronousConfigurationType)
        {
            double Iout_EachPh = Io / NPh;

            double NonSyncDiodeLoss = Vforward * (Iout_EachPh) * (1 - Vo / Vin);

            // Only configuration type 0 zeroes the diode loss. Any other value keeps it, and the
            // aggregates use it only when the type is 1.
            if (SynchronousOrNonSynchronousConfigurationType == 0) NonSyncDiodeLoss = 0;

            return NonSyncDiodeLoss;
        }

        /// <summary>
        /// Quiescent-current loss Vin · Iq · NIc under model 1, and 0 otherwise. NPh does not
        /// enter, and the aggregates add this value once without scaling it by phase count.
        /// </summary>
        public double CalcIqLoss(double Vin, double Iq, double NIc, double NPh, int LossModelType)
        {
            double lossIq = 0;

            if (LossModelType == 0)
                lossIq = 0;
            else if (LossModelType == 1)
            {
                lossIq = Vin * Iq * NIc;
            }

            return lossIq;
        }

        /// <summary>
        /// Sums every loss for the rail, in watts. Each per-phase component is scaled by NPh.
        /// InductorCoreLoss and lossIq are added once. Input sense loss is then estimated from the
        /// resulting input current, and output sense, Cin and Cout losses are added. The inductor
        /// term includes the DCR loss at its derated value when DcrDeratingEnabled is set, despite
        /// the local name.
        /// </summary>
        public double CalcTotalLoss(MOSFETpara controlMOSStage1, MOSFETpara syncMOSStage1, double Vin, double Vo, double Io, double Lo, double Fs, double Vdr, double VccForLDOCalc, double DCR, double deadTimeOn, double deadTimeOff, double NPh, double RdriverPullUp, double RdriverPullDown, double InductorCoreLoss, double Rsense, double IntCurrentSenseR, double CurrentSensingConfigurationType, double Vforward, double SynchronousOrNonSynchronousConfigurationType, string SensingElement, double RinSense, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double kv1, double kv2, double ki1, double ki2, MOSFETpara syncMOSparaStage1, double Vbias, double TotalCinLoss, double Iq, double NIc, double DriverLossBeta, double DriverLossOffset, bool HasExtvccLDO, double UserEnteredExtvcc, double Intvcc, MOSFETpara syncMOSStage2, string partTopology, double RoutSense,
            double InductorThetaWA, double Ta, double ControlFetThermalImpedanceStage1, double SyncFetThermalImpedanceStage1, double SyncFetThermalImpedanceStage2, bool RdsOnDeratingEnabled, bool DcrDeratingEnabled, double Cob, double ESRb, double Numb, double Coc, double ESRc, double Numc)
        {
            // All inputs are per-phase, so each call returns a per-phase value and the
            // multiplication by NPh turns it into a rail total. The order matters: turn-on,
            // turn-off and body-diode losses are computed before the conduction losses that take
            // them as inputs.
            double InductorDCRAtTa = CalcDCRLoss(Vin, Vo, Io, Lo, Fs, DCR, NPh, InductorThetaWA, Ta, DcrDeratingEnabled) * NPh;
            double RsenseLoss = CalcRsenseLoss(Vin, Vo, Io, Lo, Fs, NPh, Rsense, IntCurrentSenseR, CurrentSensingConfigurationType, SensingElement, partTopology) * NPh;
            double ControlTurnOnLoss = CalcControlTurnOnLoss(controlMOSStage1, Vin, Vo, Io, Lo, Fs, Vdr, RdriverPullUp, RdriverPullDown, NPh, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, kv1, kv2, ki1, ki2, syncMOSparaStage1) * NPh;
            double ControlTurnOffLoss = CalcControlTurnOffLoss(controlMOSStage1, Vin, Vo, Io, Lo, Fs, Vdr, RdriverPullUp, RdriverPullDown, NPh, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, kv1, kv2, ki1, ki2, syncMOSparaStage1) * NPh;
            double lossBodyDiodeControl = CalcBodyDiodeLossControl(controlMOSStage1, Vin, Vo, Io, Lo, Fs, deadTimeOn, deadTimeOff, NPh, SynchronousOrNonSynchronousConfigurationType, LossModelType) * NPh;
            // Switching and body-diode losses are divided by NPh so that the temperature estimate
            // uses per-phase heat, like the per-phase conduction loss.
            double ControlCondLoss = CalcControlCondLoss(controlMOSStage1, Vin, Vo, Io, Lo, Fs, NPh, ControlTurnOnLoss / NPh, ControlTurnOffLoss / NPh, Ta, ControlFetThermalImpedanceStage1, lossBodyDiodeControl / NPh, RdsOnDeratingEnabled) * NPh;
            double ControlFetDrivingLoss = CalcControlDrivingLoss(controlMOSStage1, Vdr, Fs, LossModelType, Vin, Vo, Io, Vbias, DriverLossBeta, DriverLossOffset) * NPh;
            double LDOLossFromControl = CalcLDOLossFromControlFet(controlMOSStage1, Vin, Fs, VccForLDOCalc, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, Vbias, HasExtvccLDO, UserEnteredExtvcc, Intvcc) * NPh;
            double SyncBodyDiodeLoss = CalcBodyDiodeLoss(syncMOSStage1, Vin, Vo, Io, Lo, Fs, deadTimeOn, deadTimeOff, NPh, SynchronousOrNonSynchronousConfigurationType, LossModelType) * NPh;
            double SyncCondLoss = CalcSyncCondLoss(syncMOSStage1, Vin, Vo, Io, Lo, Fs, NPh, SynchronousOrNonSynchronousConfigurationType, Ta, SyncFetThermalImpedanceStage1, SyncBodyDiodeLoss / NPh, RdsOnDeratingEnabled) * NPh;
            double SyncCondLossBoost;
            if (partTopology == "Buck-Boost")
                SyncCondLossBoost = CalcSyncCondLoss2(syncMOSStage2, Vin, Vo, Io, Lo, Fs, NPh, SynchronousOrNonSynchronousConfigurationType, Ta, SyncFetThermalImpedanceStage2, RdsOnDeratingEnabled) * NPh;
            else
                SyncCondLossBoost = 0;
            double SyncFetDrivingLoss = CalcSyncDrivingLoss(syncMOSStage1, Vdr, Fs, SynchronousOrNonSynchronousConfigurationType, LossModelType) * NPh;
            double LDOLossFromSync = CalcLDOLossFromSyncFet(syncMOSStage1, Vin, Fs, VccForLDOCalc, SynchronousOrNonSynchronousConfigurationType, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, Vo, HasExtvccLDO, UserEnteredExtvcc, Intvcc) * NPh;
            double lossIq = CalcIqLoss(Vin, Iq, NIc, NPh, LossModelType);
            double NonSyncDiodeLoss = CalcNonSynchronousBuckDiodeLoss(Io, NPh, Vforward, Vin, Vo, SynchronousOrNonSynchronousConfigurationType) * NPh;


            // The core loss argument is used as given, not multiplied by NPh, so callers must pass
            // a value that already covers all phases.
            double inductorCoreLoss = InductorCoreLoss;
            double Lossinductor = InductorDCRAtTa + inductorCoreLoss;
            double RSENSELoss = RsenseLoss;
            double ControlMOSFETLosses = ControlCondLoss + ControlFetDrivingLoss + ControlTurnOnLoss + ControlTurnOffLoss + LDOLossFromControl + lossBodyDiodeControl;
            double SyncMOSFETLosses;
            // Configuration type 1 replaces all sync-FET terms with the freewheeling diode loss.
            // The sync values computed above are then unused in this total.
            if (SynchronousOrNonSynchronousConfigurationType == 1)
            {
                SyncMOSFETLosses = NonSyncDiodeLoss;
            }
            else
            {
                SyncMOSFETLosses = SyncCondLoss + SyncFetDrivingLoss + SyncBodyDiodeLoss + LDOLossFromSync;
            }

            double coutLoss = CalcCoutLoss(Vin, Cob, ESRb, Numb, Coc, ESRc, Numc, NPh, Fs, Vo, Lo);

            double totalLosses;

            if (partTopology == "Buck-Boost")
            {
                totalLosses = Lossinductor + RSENSELoss + ControlMOSFETLosses + SyncMOSFETLosses + SyncCondLossBoost + lossIq;
            }
            else
            {
                totalLosses = Lossinductor + RSENSELoss + ControlMOSFETLosses + SyncMOSFETLosses + lossIq;
            }

            double Pout = CalcOutputPower(Vo, Io);
            // The input current is estimated from output power plus the losses summed so far, so
            // the input-sense loss does not include itself or the sense, Cin and Cout terms added
            // after. Example: Pout = 20 W, losses = 2 W and Vin = 12 give Iin ≈ 1.833 A, and with
            // RinSense = 0.01 Ω this adds about 0.034 W.
            double Iin = (Pout + totalLosses) / Vin;
            double PsenseIn_Loss = Math.Pow(Iin, 2) * RinSense;

            totalLosses = totalLosses + PsenseIn_Loss;

            double PsenseOut_Loss = Math.Pow(Io, 2) * RoutSense;

            totalLosses = totalLosses + PsenseOut_Loss;

            // TotalCinLoss is added as supplied. coutLoss comes from CalcCoutLoss and is already
            // rounded to two decimals.
            totalLosses = totalLosses + TotalCinLoss + coutLoss;

            return totalLosses;
        }



        /// <summary>
        /// Repeats the loss breakdown of CalcTotalLoss without the sense, Cin and Cout terms, then
        /// keeps only the part that partType places inside the IC. Any other partType, including
        /// null, returns 0.
        /// </summary>
        public double CalcIcLossForRail(MOSFETpara controlMOSStage1, MOSFETpara syncMOSStage1, double Vin, double Vo, double Io, double Lo, double Fs, double Vdr, double VccForLDOCalc, double DCR, double deadTimeOn, double deadTimeOff, double NPh, double RdriverPullUp, double RdriverPullDown, double InductorCoreLoss, double Rsense, double IntCurrentSenseR, double CurrentSensingConfigurationType, double Vforward, double SynchronousOrNonSynchronousConfigurationType, string SensingElement, double RinSense, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double kv1, double kv2, double ki1, double ki2, MOSFETpara syncMOSparaStage1, double Vbias, double TotalCinLoss, double Iq, double NIc, double DriverLossBeta, double DriverLossOffset, bool HasExtvccLDO, double UserEnteredExtvcc, double Intvcc, MOSFETpara syncMOSStage2, string partTopology, double RoutSense, string partType,
            double InductorThetaWA, double Ta, double ControlFetThermalImpedanceStage1, double SyncFetThermalImpedanceStage1, double SyncFetThermalImpedanceStage2, bool RdsOnDeratingEnabled, bool DcrDeratingEnabled)
        {
            double InductorDCRAtTa = CalcDCRLoss(Vin, Vo, Io, Lo, Fs, DCR, NPh, InductorThetaWA, Ta, DcrDeratingEnabled) * NPh;
            double RsenseLoss = CalcRsenseLoss(Vin, Vo, Io, Lo, Fs, NPh, Rsense, IntCurrentSenseR, CurrentSensingConfigurationType, SensingElement, partTopology) * NPh;
            double ControlFetDrivingLoss = CalcControlDrivingLoss(controlMOSStage1, Vdr, Fs, LossModelType, Vin, Vo, Io, Vbias, DriverLossBeta, DriverLossOffset) * NPh;
            double ControlTurnOnLoss = CalcControlTurnOnLoss(controlMOSStage1, Vin, Vo, Io, Lo, Fs, Vdr, RdriverPullUp, RdriverPullDown, NPh, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, kv1, kv2, ki1, ki2, syncMOSparaStage1) * NPh;
            double ControlTurnOffLoss = CalcControlTurnOffLoss(controlMOSStage1, Vin, Vo, Io, Lo, Fs, Vdr, RdriverPullUp, RdriverPullDown, NPh, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, kv1, kv2, ki1, ki2, syncMOSparaStage1) * NPh;

            double lossBodyDiodeControl = CalcBodyDiodeLossControl(controlMOSStage1, Vin, Vo, Io, Lo, Fs, deadTimeOn, deadTimeOff, NPh, SynchronousOrNonSynchronousConfigurationType, LossModelType) * NPh;
            double ControlCondLoss = CalcControlCondLoss(controlMOSStage1, Vin, Vo, Io, Lo, Fs, NPh, ControlTurnOnLoss / NPh, ControlTurnOffLoss / NPh, Ta, ControlFetThermalImpedanceStage1, lossBodyDiodeControl / NPh, RdsOnDeratingEnabled) * NPh;

            double LDOLossFromControl = CalcLDOLossFromControlFet(controlMOSStage1, Vin, Fs, VccForLDOCalc, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, Vbias, HasExtvccLDO, UserEnteredExtvcc, Intvcc) * NPh;

            double SyncBodyDiodeLoss = CalcBodyDiodeLoss(syncMOSStage1, Vin, Vo, Io, Lo, Fs, deadTimeOn, deadTimeOff, NPh, SynchronousOrNonSynchronousConfigurationType, LossModelType) * NPh;
            double SyncCondLoss = CalcSyncCondLoss(syncMOSStage1, Vin, Vo, Io, Lo, Fs, NPh, SynchronousOrNonSynchronousConfigurationType, Ta, SyncFetThermalImpedanceStage1, SyncBodyDiodeLoss / NPh, RdsOnDeratingEnabled) * NPh;
            double SyncCondLossBoost;
            if (partTopology == "Buck-Boost")
                SyncCondLossBoost = CalcSyncCondLoss2(syncMOSStage2, Vin, Vo, Io, Lo, Fs, NPh, SynchronousOrNonSynchronousConfigurationType, Ta, SyncFetThermalImpedanceStage2, RdsOnDeratingEnabled) * NPh;
            else
                SyncCondLossBoost = 0;
            double SyncFetDrivingLoss = CalcSyncDrivingLoss(syncMOSStage1, Vdr, Fs, SynchronousOrNonSynchronousConfigurationType, LossModelType) * NPh;
            double LDOLossFromSync = CalcLDOLossFromSyncFet(syncMOSStage1, Vin, Fs, VccForLDOCalc, SynchronousOrNonSynchronousConfigurationType, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, Vo, HasExtvccLDO, UserEnteredExtvcc, Intvcc) * NPh;
            
            double lossIq = CalcIqLoss(Vin, Iq, NIc, NPh, LossModelType);
            double NonSyncDiodeLoss = CalcNonSynchronousBuckDiodeLoss(Io, NPh, Vforward, Vin, Vo, SynchronousOrNonSynchronousConfigurationType) * NPh;

            double inductorCoreLoss = InductorCoreLoss;
            double Lossinductor = InductorDCRAtTa + inductorCoreLoss;
            double RSENSELoss = RsenseLoss;
            double ControlMOSFETLosses = ControlCondLoss + ControlFetDrivingLoss + ControlTurnOnLoss + ControlTurnOffLoss + LDOLossFromControl + lossBodyDiodeControl;
            double SyncMOSFETLosses;
            if (SynchronousOrNonSynchronousConfigurationType == 1)
            {
                SyncMOSFETLosses = NonSyncDiodeLoss;
            }
            else
            {
                SyncMOSFETLosses = SyncCondLoss + SyncFetDrivingLoss + SyncBodyDiodeLoss + LDOLossFromSync;
            }
            double totalLosses;

            if (partTopology == "Buck-Boost")
            {
                totalLosses = Lossinductor + RSENSELoss + ControlMOSFETLosses + SyncMOSFETLosses + SyncCondLossBoost + lossIq;
            }
            else
            {
                totalLosses = Lossinductor + RSENSELoss + ControlMOSFETLosses + SyncMOSFETLosses + lossIq;
            }

            
            double totalIcLoss = 0;

            // The string cases are exact and case-sensitive. For a uModule outside Buck-Boost mode
            // the whole sum, inductor included, counts as IC loss. Monolithic and Buck-Boost
            // uModule parts drop the inductor and sense resistor.
            switch (partType)
            {
                case "uModule":
                    if (partTopology == "Buck-Boost")
                        totalIcLoss = totalLosses - RSENSELoss - Lossinductor;
                    else
                        totalIcLoss = totalLosses;
                    break;
                case "Monolithic":
                    totalIcLoss = totalLosses - Lossinductor - RSENSELoss;
                    break;
                case "Controller":
                    // A controller keeps only its own losses. The FET sums are removed entirely,
                    // then the two LDO terms, which were inside those sums, are added back because
                    // the gate-supply loss is dissipated in the controller.
                    totalIcLoss = totalLosses - Lossinductor - RSENSELoss - ControlMOSFETLosses - SyncMOSFETLosses - SyncCondLossBoost
                        + LDOLossFromControl + LDOLossFromSync;
                    break;
            }
            
            return totalIcLoss;
        }

        /// <summary>
        /// Output capacitor loss: the rail ripple current from DesignCurvesFunc is split into bulk
        /// and ceramic branches by CircuitPara. The branch losses are summed and the total rounded.
        /// Cob, ESRb and Numb go with the bulk branch; Coc, ESRc and Numc go with the ceramic
        /// branch.
        /// </summary>
        public double CalcCoutLoss(double VinToCalc, double Cob, double ESRb, double Numb, double Coc, double ESRc, double Numc, double NPh, double SwitchingFreq, double Vo, double Lo)
        {
            DesignCurvesFunc designCurves = new DesignCurvesFunc();

            double CoutLoss = 0;
            CircuitPara calculate = new CircuitPara();
            double railRMS = designCurves.CalcIoutRMS(VinToCalc, Vo, Lo, SwitchingFreq, NPh);
            double CoutbRMS = calculate.CalcIoutRMSBulk(railRMS, Cob, ESRb, Numb, Coc, ESRc, Numc, NPh, SwitchingFreq);
            double CoutcRMS = calculate.CalcIoutRMSCeramic(railRMS, Cob, ESRb, Numb, Coc, ESRc, Numc, NPh, SwitchingFreq);
            double railPwrCoutbLoss = calculate.CalcCoutbLoss(CoutbRMS, ESRb, Numb, ESRc, Numc);
            double railPwrCoutcLoss = calculate.CalcCoutcLoss(CoutcRMS, ESRb, Numb, ESRc, Numc);
            // Rounding to two decimals with Math.Round's default midpoint-to-even rule means a
            // loss below 0.005 W becomes 0.
            double CoutTotalLoss = Math.Round(calculate.CalcCoutTotalLoss(railPwrCoutbLoss, railPwrCoutcLoss), 2);

            CoutLoss = CoutTotalLoss;
            return CoutLoss;
        }

        /// <summary>
        /// Percentage efficiency from output power over output power plus the full total loss from
        /// CalcTotalLoss. The long parameter list is passed through unchanged.
        /// </summary>
        public double CalcEfficiency(MOSFETpara controlMOSStage1, MOSFETpara syncMOSStage1, double Vin, double Vo, double Io, double Lo, double Fs, double Vdr, double VccForLDOCalc, double DCR, double deadTimeOn, double deadTimeOff, double NPh, double RdriverPullUp, double RdriverPullDown, double InductorCoreLoss, double Rsense, double IntCurrentSenseR, double CurrentSensingConfigurationType, double Vforward, double SynchronousOrNonSynchronousConfigurationType, string SensingElement, double RinSense, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double kv1, double kv2, double ki1, double ki2, MOSFETpara syncMOSparaStage1, double Vbias, double TotalCinLoss, double Iq, double NIc, double DriverLossBeta, double DriverLossOffset, bool HasExtvccLDO, double UserEnteredExtvcc, double Intvcc, MOSFETpara syncMOSStage2, string partTopology, double RoutSense,
            double InductorThetaWA, double Ta, double ControlFetThermalImpedanceStage1, double SyncFetThermalImpedanceStage1, double SyncFetThermalImpedanceStage2, bool RdsOnDeratingEnabled, bool DcrDeratingEnabled, double Cob, double ESRb, double Numb, double Coc, double ESRc, double Numc)
        {
            double TotalLoss = CalcTotalLoss(controlMOSStage1, syncMOSStage1, Vin, Vo, Io, Lo, Fs, Vdr, VccForLDOCalc, DCR, deadTimeOn, deadTimeOff, NPh, RdriverPullUp, RdriverPullDown, InductorCoreLoss, Rsense, IntCurrentSenseR, CurrentSensingConfigurationType, Vforward, SynchronousOrNonSynchronousConfigurationType, SensingElement, RinSense, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, kv1, kv2, ki1, ki2, syncMOSparaStage1, Vbias, TotalCinLoss, Iq, NIc, DriverLossBeta, DriverLossOffset, HasExtvccLDO, UserEnteredExtvcc, Intvcc, syncMOSStage2, partTopology, RoutSense, 
                InductorThetaWA, Ta, ControlFetThermalImpedanceStage1, SyncFetThermalImpedanceStage1, SyncFetThermalImpedanceStage2, RdsOnDeratingEnabled, DcrDeratingEnabled, Cob, ESRb, Numb, Coc, ESRc, Numc);
            // Example: Vo = 1, Io = 20 and TotalLoss = 2 give 20/22·100 ≈ 90.9. With zero output
            // power and non-zero loss the result is 0; if both are zero it is NaN.
            double efficiency = Vo * Io / (Vo * Io + TotalLoss) * 100;

            return efficiency;
        }

        public double CalcOutputPower(double Vo, double Io)
        {
            double poutTotal = Vo * Io;

            return poutTotal;
        }

        /// <summary>
        /// Input power is output power plus every loss in CalcTotalLoss, the same sum
        /// CalcEfficiency divides by.
        /// </summary>
        public double CalcInputPower(MOSFETpara controlMOSStage1, MOSFETpara syncMOSStage1, double Vin, double Vo, double Io, double Lo, double Fs, double Vdr, double VccForLDOCalc, double DCR, double deadTimeOn, double deadTimeOff, double NPh, double RdriverPullUp, double RdriverPullDown, double InductorCoreLoss, double Rsense, double IntCurrentSenseR, double CurrentSensingConfigurationType, double Vforward, double SynchronousOrNonSynchronousConfigurationType, string SensingElement, double RinSense, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double kv1, double kv2, double ki1, double ki2, MOSFETpara syncMOSparaStage1, double Vbias, double TotalCinLoss, double Iq, double NIc, double DriverLossBeta, double DriverLossOffset, bool HasExtvccLDO, double UserEnteredExtvcc, double Intvcc, MOSFETpara syncMOSStage2, string partTopology, double RoutSense, 
            double InductorThetaWA, double Ta, double ControlFetThermalImpedanceStage1, double SyncFetThermalImpedanceStage1, double SyncFetThermalImpedanceStage2, bool RdsOnDeratingEnabled, bool DcrDeratingEnabled, double Cob, double ESRb, double Numb, double Coc, double ESRc, double Numc)
        {
            double TotalLoss = CalcTotalLoss(controlMOSStage1, syncMOSStage1, Vin, Vo, Io, Lo, Fs, Vdr, VccForLDOCalc, DCR, deadTimeOn, deadTimeOff, NPh, RdriverPullUp, RdriverPullDown, InductorCoreLoss, Rsense, IntCurrentSenseR, CurrentSensingConfigurationType, Vforward, SynchronousOrNonSynchronousConfigurationType, SensingElement, RinSense, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, kv1, kv2, ki1, ki2, syncMOSparaStage1, Vbias, TotalCinLoss, Iq, NIc, DriverLossBeta, DriverLossOffset, HasExtvccLDO, UserEnteredExtvcc, Intvcc, syncMOSStage2, partTopology, RoutSense, 
                InductorThetaWA, Ta, ControlFetThermalImpedanceStage1, SyncFetThermalImpedanceStage1, SyncFetThermalImpedanceStage2, RdsOnDeratingEnabled, DcrDeratingEnabled, Cob, ESRb, Numb, Coc, ESRc, Numc);

            double Pout = CalcOutputPower(Vo, Io);
            double Pin = Pout + TotalLoss;

            return Pin;
        }

        //Boost
        public double CalcDCRLossBoost(double Vin, double Vo, double Io, double Lo, double Fs, double DCR, double NPh, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType,
            double Vforward, double InductorThetaWA, double Ta, bool DcrDeratingEnabled)
        {
            // Same self-heating closed form as CalcDCRLoss, but the per-phase current comes from
            // CalcInductorRMSBoost, which also takes the FET resistances, configuration type and
            // diode drop.
            double DCRLossBoost;

            double IrmsEachPh = circuitPara.CalcInductorRMSBoost(Vin, Vo, Io, Lo, Fs, NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);

            if (DcrDeratingEnabled)
            {
                double TempCoeff = 0.0042899999999999995;

                double temp1 = Math.Pow(IrmsEachPh, 2) * DCR;

                DCRLossBoost = ((temp1) * (1 + (Ta - 25) * TempCoeff)) / (1 - temp1 * InductorThetaWA * TempCoeff);
            }
            else
            {
                DCRLossBoost = Math.Pow(IrmsEachPh, 2) * DCR;
            }

            return DCRLossBoost;
        }

        /// <summary>
        /// Same arithmetic as CalcInductorTw: Ta plus DCRLoss times InductorThetaWA when derating
        /// is on, otherwise Ta.
        /// </summary>
        public double CalcInductorTwBoost(double DCRLoss, double InductorThetaWA, double Ta, bool DcrDeratingEnabled)
        {
            double Tw;

            if (DcrDeratingEnabled)
            {
                double deltaTw = DCRLoss * InductorThetaWA;

                Tw = Ta + deltaTw;
            }
            else
            {
                Tw = Ta;
            }

            return Tw;
        }

        public double CalcInductorDCRAtTwBoost(double Vin, double Vo, double Io, double Lo, double Fs, double DCR, double NPh, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType,
            double Vforward, double InductorThetaWA, double Ta, bool DcrDeratingEnabled)
        {
            double DCRatTw;

            // Unlike CalcInductorDCRAtTw, the current is computed even when derating is off; its
            // value is only used on the derating path. A zero current there again gives NaN.
            double IrmsEachPh = circuitPara.CalcInductorRMSBoost(Vin, Vo, Io, Lo, Fs, NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);

            if (DcrDeratingEnabled)
            {
                double TempCoeff = 0.0042899999999999995;

                double temp1 = Math.Pow(IrmsEachPh, 2) * DCR;

                double temp2 = ((temp1) * (1 + (Ta - 25) * TempCoeff)) / (1 - temp1 * InductorThetaWA * TempCoeff);

                DCRatTw = temp2 / Math.Pow(IrmsEachPh, 2);
            }
            else
            {
                DCRatTw = DCR;
            }

            return DCRatTw;
        }

        /// <summary>
        /// Boost counterpart of CalcRsenseLoss, using the current from CalcInductorRMSBoost. Only
        /// configuration type 0 zeroes the loss here; type 2 is not checked.
        /// </summary>
        public double CalcRsenseLossBoost(double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double Rsense, double IntCurrentSenseR, double CurrentSensingConfigurationType, string SensingElement, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType,
            double Vforward, string partTopology)
        {
            double IRSense = circuitPara.CalcInductorRMSBoost(Vin, Vo, Io, Lo, Fs, NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);

            double RsenseLoss = Math.Pow(IRSense, 2) * Rsense;

            if (CurrentSensingConfigurationType == 0)
            {
                RsenseLoss = 0;
            }
            else if (Rsense == 0)
            {

            }
            else if (IntCurrentSenseR != 0)
            {
                if (SensingElement != "RSENSE") RsenseLoss = 0;
            }
            else if (SensingElement == "MOSFET")
            {
                RsenseLoss = 0;
            }

            // In Buck-Boost mode the loss is scaled by D from CalcDutyBoost, whereas
            // CalcRsenseLoss scales by 1 − D. Example: D = 0.4 keeps 40%.
            if (partTopology == "Buck-Boost")
            {
                double D = circuitPara.CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType,
                    Vforward, NPh, Lo, Fs);
                RsenseLoss *= D;
            }

            return RsenseLoss;
        }

        /// <summary>
        /// Conduction loss of the switch that the boost aggregates pass as controlMOS, with current
        /// from CalcSyncMOSRMSBoost. The two-pass temperature estimate is heated by turn-on and
        /// turn-off loss only; no body-diode term is taken.
        /// </summary>
        public double CalcControlFetCondLossBoost(MOSFETpara controlMOS, double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType,
            double Vforward, MOSFETpara syncMOS, double TotalControlTurnOnLoss, double TotalControlTurnOffLoss, double Ta, double ControlFetThetaJA, bool RdsOnDeratingEnabled)
        {
            double IrmsRDSONtop = circuitPara.CalcSyncMOSRMSBoost(Vin, Vo, Io, Lo, Fs, NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);

            double NTOP, RDSONTOP;

            if (controlMOS == null || controlMOS.NumOfControlFets == 0)
            {
                NTOP = 1;
                RDSONTOP = 0;
            }
            else
            {
                NTOP = controlMOS.NumOfControlFets;
                RDSONTOP = controlMOS.Rdson;
            }

            double pControlFetCondLoss;

            if (RdsOnDeratingEnabled)
            {
                double TaK = Ta + 273.15;
                double RdsOnAtTaControl = RDSONTOP;
                double NonCondLossControlFet = TotalControlTurnOnLoss + TotalControlTurnOffLoss;

                double RdsOnControlFetj = RdsOnAtTaControl * Math.Pow(TaK / 300, 1.9);
                double CondLossControlFet = Math.Pow(IrmsRDSONtop, 2) * (RdsOnControlFetj / NTOP);
                double Tj1ControlFet = CondLossControlFet + NonCondLossControlFet;
                double Tj2ControlFet = TaK + Tj1ControlFet * ControlFetThetaJA;

                double RdsOnControlFetj2 = RdsOnAtTaControl * Math.Pow(Tj2ControlFet / 300, 1.9);
                double CondLossControlFet2 = Math.Pow(IrmsRDSONtop, 2) * (RdsOnControlFetj2 / NTOP);
                double Tj3ControlFet = CondLossControlFet2 + NonCondLossControlFet;
                double Tj4ControlFet = TaK + Tj3ControlFet * ControlFetThetaJA;

                pControlFetCondLoss = CondLossControlFet2;
            }
            else
            {
                pControlFetCondLoss = Math.Pow(IrmsRDSONtop, 2) * (RDSONTOP / NTOP);
            }

            return pControlFetCondLoss;
        }

        /// <summary>
        /// Conduction loss of the Buck-Boost first-stage control FET. It uses the inductor current
        /// from CalcInductorRMSBoost, and no other loss heats the junction. The aggregates call it
        /// only in Buck-Boost mode.
        /// </summary>
        public double CalcControlFetCondLoss2Boost(MOSFETpara controlMOSStage1, double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType,
            double Vforward, MOSFETpara syncMOS, double Ta, double ControlFetThetaJA, bool RdsOnDeratingEnabled)
        {
            double NTOP, RDSONTOP;
            double IrmsRDSONtop = circuitPara.CalcInductorRMSBoost(Vin, Vo, Io, Lo, Fs, NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);

            if (controlMOSStage1 == null || controlMOSStage1.NumOfControlFets == 0)
            {
                NTOP = 1;
                RDSONTOP = 0;
            }
            else
            {
                NTOP = controlMOSStage1.NumOfControlFets;
                RDSONTOP = controlMOSStage1.Rdson;
            }

            double pControlFetCondLoss;

            if (RdsOnDeratingEnabled)
            {
                double TaK = Ta + 273.15;
                double RdsOnAtTaControl = RDSONTOP;
                double NonCondLossControlFet = 0;

                double RdsOnControlFetj = RdsOnAtTaControl * Math.Pow(TaK / 300, 1.9);
                double CondLossControlFet = Math.Pow(IrmsRDSONtop, 2) * (RdsOnControlFetj / NTOP);
                double Tj1ControlFet = CondLossControlFet + NonCondLossControlFet;
                double Tj2ControlFet = TaK + Tj1ControlFet * ControlFetThetaJA;

                double RdsOnControlFetj2 = RdsOnAtTaControl * Math.Pow(Tj2ControlFet / 300, 1.9);
                double CondLossControlFet2 = Math.Pow(IrmsRDSONtop, 2) * (RdsOnControlFetj2 / NTOP);
                double Tj3ControlFet = CondLossControlFet2 + NonCondLossControlFet;
                double Tj4ControlFet = TaK + Tj3ControlFet * ControlFetThetaJA;

                pControlFetCondLoss = CondLossControlFet2;
            }
            else
            {
                pControlFetCondLoss = Math.Pow(IrmsRDSONtop, 2) * (RDSONTOP / NTOP);
            }

            return pControlFetCondLoss;
        }

        /// <summary>
        /// Boost switching turn-on loss. Model 0 uses the valley current from CalcValleyCurBoost
        /// with the switched voltage Vo in place of Vin. Unlike the buck version it adds no
        /// capacitance term and has no NaN guard. The first MOSFETpara argument supplies the diode
        /// voltage in model 1, while controlMOS supplies gate data.
        /// </summary>
        public double CalcControlTurnOnLossBoost(MOSFETpara syncMOS, double Vin, double Vo, double Io, double Lo, double Fs, double Vdr, double RdriverPullUp, double RdriverPullDown, double NPh, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType,
            double Vforward, MOSFETpara controlMOS, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double kv1, double kv2, double ki1, double ki2)
        {
            double TotalControlTurnOnLoss = 0;

            double Iout_EachPh = Io / NPh;
            // The full Io is passed, together with NPh, so any per-phase split happens inside
            // CalcValleyCurBoost.
            double valleyCur = circuitPara.CalcValleyCurBoost(Vin, Vo, Io, Lo, Fs, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);

            if (LossModelType == 0)
            {
                if (valleyCur >= 0)
                {
                    double NTOP, QGDTOP, VMILLERTOP, QGSTOP, VTHTOP, RGTOP;

                    if (controlMOS == null || controlMOS.NumOfControlFets == 0)
                    {
                        NTOP = 1;
                        QGDTOP = 0;
                        VMILLERTOP = 1;
                        QGSTOP = 0;
                        VTHTOP = 1;
                        RGTOP = 0;
                    }
                    else
                    {
                        NTOP = controlMOS.NumOfControlFets;
                        QGDTOP = controlMOS.Qgd;
                        VMILLERTOP = controlMOS.Vmiller;
                        QGSTOP = controlMOS.Qgs;
                        VTHTOP = controlMOS.Vth;
                        RGTOP = controlMOS.Rg;

                        if (VMILLERTOP == 0) VMILLERTOP = 1;
                        if (VTHTOP == 0) VTHTOP = 1;
                    }

                    double a = Vo * valleyCur / 2 * Fs;
                    double b = NTOP * QGSTOP * (VMILLERTOP - VTHTOP) / VMILLERTOP * (RGTOP / NTOP + RdriverPullUp);
                    double c = Vdr - (VTHTOP + VMILLERTOP) / 2;
                    double d = NTOP * QGDTOP * (RGTOP / NTOP + RdriverPullUp);
                    double e = Vdr - VMILLERTOP;
                    TotalControlTurnOnLoss = a * (b / c + d / e);
                }
                else
                {
                    TotalControlTurnOnLoss = 0;
                }
            }
            else if (LossModelType == 1)
            {
                double RdsonControl, VdodeSync;

                double iLAvg = circuitPara.CalcILAvgBoost(Vin, Vo, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);

                if (controlMOS == null || controlMOS.NumOfControlFets == 0)
                    RdsonControl = 0;
                else
                    RdsonControl = controlMOS.Rdson;

                if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                    VdodeSync = 0;
                else
                    VdodeSync = syncMOS.Vdiode;



                // Model 1 follows the buck fit but uses the average inductor current from
                // CalcILAvgBoost and Vo as the switched voltage. a·b equals (Vo + Vdiode)² −
                // (Rdson·iLAvg)².
                double a = Vo + VdodeSync + RdsonControl * (iLAvg);
                double b = Vo + VdodeSync - RdsonControl * (iLAvg);
                double c = a * b * (iLAvg) * kv1 * Fs / 2;

                double d = (iLAvg) * ki1 * (iLAvg) * (Vo + VdodeSync) * Fs / 2;

                TotalControlTurnOnLoss = c + d;
            }

            return TotalControlTurnOnLoss;
        }

        /// <summary>
        /// Boost turn-off loss. Model 0 uses the peak current from CalcPeakCurBoost and Vo, with
        /// the pull-down resistance. Model 1 mirrors the turn-on fit using kv2 and ki2. The gate
        /// data defaults are filled in before the model type is checked, so both branches share
        /// them.
        /// </summary>
        public double CalcControlTurnOffLossBoost(MOSFETpara syncMOS, double Vin, double Vo, double Io, double Lo, double Fs, double Vdr, double RdriverPullUp, double RdriverPullDown, double NPh, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType,
            double Vforward, MOSFETpara controlMOS, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double kv1, double kv2, double ki1, double ki2)
        {
            double Iout_EachPh = Io / NPh;
            double peakCur = circuitPara.CalcPeakCurBoost(Vin, Vo, Io, Lo, Fs, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);

            double NTOP, QGDTOP, VMILLERTOP, QGSTOP, VTHTOP, RGTOP;
            double RdsonControl = 0;

            if (controlMOS == null || controlMOS.NumOfControlFets == 0)
            {
                NTOP = 1;
                QGDTOP = 0;
                VMILLERTOP = 1;
                QGSTOP = 0;
                VTHTOP = 1;
                RGTOP = 0;
            }
            else
            {
                NTOP = controlMOS.NumOfControlFets;
                QGDTOP = controlMOS.Qgd;
                VMILLERTOP = controlMOS.Vmiller;
                QGSTOP = controlMOS.Qgs;
                VTHTOP = controlMOS.Vth;
                RGTOP = controlMOS.Rg;
                if (VMILLERTOP == 0) VMILLERTOP = 1;
                if (VTHTOP == 0) VTHTOP = 1;
            }

            double TotalControlTurnOffLoss = 0;

            if (LossModelType == 0)
            {
                double a = Vo * peakCur / 2 * Fs / VMILLERTOP;
                double b = NTOP * (QGSTOP * (VMILLERTOP - VTHTOP) / VMILLERTOP + QGDTOP) * (RGTOP / NTOP + RdriverPullDown);

                TotalControlTurnOffLoss = a * b;
            }
            else if (LossModelType == 1)
            {
                double VdodeSync;
                double iLAvg = circuitPara.CalcILAvgBoost(Vin, Vo, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);

                if (controlMOS == null || controlMOS.NumOfControlFets == 0)
                    RdsonControl = 0;
                else
                    RdsonControl = controlMOS.Rdson;

                if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                    VdodeSync = 0;
                else
                    VdodeSync = syncMOS.Vdiode;

                double a = Vo + VdodeSync + RdsonControl * (iLAvg);
                double b = Vo + VdodeSync - RdsonControl * (iLAvg);
                double c = a * kv2 * b * (iLAvg) * Fs / 2;

                double d = (iLAvg) * ki2 * (iLAvg) * (Vo + VdodeSync) * Fs / 2;

                TotalControlTurnOffLoss = c + d;
            }

            return TotalControlTurnOffLoss;
        }

        /// <summary>
        /// Gate drive power FET count · Qg · Vdr · Fs for model 0. Model 1 gives 0, unlike the buck
        /// version, which has a bias-based formula.
        /// </summary>
        public double CalcControlDrivingLossBoost(MOSFETpara controlMOS, double Vdr, double Fs, double Vin, int LossModelType)
        {
            double NTOP, QGTOP;

            if (controlMOS == null || controlMOS.NumOfControlFets == 0)
            {
                NTOP = 1;
                QGTOP = 0;
            }
            else
            {
                NTOP = controlMOS.NumOfControlFets;
                QGTOP = controlMOS.Qg;
            }

            double TotalLossControlDriving = 0;

            if (LossModelType == 0)
                TotalLossControlDriving = NTOP * QGTOP * Vdr * Fs;
            else if (LossModelType == 1)
                TotalLossControlDriving = 0;

            return TotalLossControlDriving;
        }

        /// <summary>
        /// Model 0 matches the gate-supply loss of CalcLDOLossFromControlFet, including the
        /// external-supply path when VccForLDOCalc is 0. Model 1 gives 0 rather than a bias-current
        /// estimate.
        /// </summary>
        public double CalcLDOLossFromControlFetBoost(MOSFETpara controlMOS, double Vin, double Fs, double VccForLDOCalc, bool HasExtvccLDO, double UserEnteredExtvcc, double Intvcc, int LossModelType)
        {
            double PLDO = 0;

            double NTOP, QGTOP;

            if (controlMOS == null || controlMOS.NumOfControlFets == 0)
            {
                NTOP = 1;
                QGTOP = 0;
            }
            else
            {
                NTOP = controlMOS.NumOfControlFets;
                QGTOP = controlMOS.Qg;
            }

            if (LossModelType == 0)
            {
                double IntvccLoss = NTOP * QGTOP * (Vin - VccForLDOCalc) * Fs;
                double ExtvccLoss = 0;

                if (VccForLDOCalc == 0)
                {
                    if (HasExtvccLDO) ExtvccLoss = NTOP * QGTOP * (UserEnteredExtvcc - Intvcc) * Fs;
                    PLDO = ExtvccLoss;
                }
                else
                {
                    PLDO = IntvccLoss;
                }
            }
            else if (LossModelType == 1)
            {
                PLDO = 0;
            }

            return PLDO;
        }

        /// <summary>
        /// Freewheeling diode loss per phase as Vforward times Io/NPh, with no duty factor.
        /// Configuration type 0 zeroes it. Example: 0.5 V and 4 A per phase give 2 W.
        /// </summary>
        public double CalcNonSynchronousBoostDiodeLossBoost(double Io, double NPh, double Vforward, double Vin, double Vo, double SynchronousOrNonSynchronousConfigurationType, double RdsControl, double RdsSync, double Lo, double Fs)
        {
            double D = circuitPara.CalcDutyBoost(Vin, Vo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType,
                    Vforward, NPh, Lo, Fs);

            double Iout_EachPh = Io / NPh;

            double NonSyncDiodeLossBoost = Vforward * Iout_EachPh;

            if (SynchronousOrNonSynchronousConfigurationType == 0)
                NonSyncDiodeLossBoost = 0;

            return NonSyncDiodeLossBoost;
        }

        /// <summary>
        /// Conduction loss of the switch passed as syncMOS, with current from
        /// CalcControlMOSRMSBoost. Configuration type 1 returns 0 before the current is computed.
        /// </summary>
        public double CalcSyncCondLossBoost(MOSFETpara syncMOS, double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double SynchronousOrNonSynchronousConfigurationType, double RdsControl, double RdsSync,
            double Vforward, MOSFETpara controlMOS, double Ta, double SyncBodyDiodeLoss, double SyncFetThetaJA, bool RdsOnDeratingEnabled)
        {
            if (SynchronousOrNonSynchronousConfigurationType == 1)
            {
                return 0;
            }

            double N, RDSONBOT;
            double ISync = circuitPara.CalcControlMOSRMSBoost(Vin, Vo, Io, Lo, Fs, NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);

            if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
            {
                N = 1;
                RDSONBOT = 0;
            }
            else
            {
                N = syncMOS.NumOfSyncFets;
                RDSONBOT = syncMOS.Rdson;
            }

            double pSyncCondLoss;

            if (RdsOnDeratingEnabled)
            {
                double TaK = Ta + 273.15;
                double RdsOnAtTaSync = RDSONBOT;
                // The body-diode loss passed in, already divided by NPh in the aggregates, is the
                // only other loss that heats this junction.
                double NonCondLossSyncFet = SyncBodyDiodeLoss;

                double RdsOnSyncj = RdsOnAtTaSync * Math.Pow(TaK / 300, 1.9);
                double CondLossSync = Math.Pow(ISync, 2) * (RdsOnSyncj / N);
                double Tj1Sync = CondLossSync + NonCondLossSyncFet;
                double Tj2Sync = TaK + Tj1Sync * SyncFetThetaJA;

                double RdsOnSyncj2 = RdsOnAtTaSync * Math.Pow(Tj2Sync / 300, 1.9);
                double CondLossSync2 = Math.Pow(ISync, 2) * (RdsOnSyncj2 / N);
                double Tj3Sync = CondLossSync2 + NonCondLossSyncFet;
                double Tj4Sync = TaK + Tj3Sync * SyncFetThetaJA;

                pSyncCondLoss = CondLossSync2;
            }
            else
            {
                pSyncCondLoss = Math.Pow(ISync, 2) * (RDSONBOT / N);
            }

            return pSyncCondLoss;
        }

        /// <summary>
        /// Gate drive power for the sync FET, with no loss-model switch: model 1 still gets FET
        /// count · Qg · Vdr · Fs. Only configuration type 1 gives 0.
        /// </summary>
        public double CalcSyncDrivingLossBoost(MOSFETpara syncMOS, double Vdr, double Fs, double SynchronousOrNonSynchronousConfigurationType)
        {
            double TotalLossSynFetDriving;

            if (SynchronousOrNonSynchronousConfigurationType == 1)
            {
                TotalLossSynFetDriving = 0;
            }
            else
            {
                double NBOT, QGBOT;

                if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                {
                    NBOT = 1;
                    QGBOT = 0;
                }
                else
                {
                    NBOT = syncMOS.NumOfSyncFets;
                    QGBOT = syncMOS.Qg;
                }

                TotalLossSynFetDriving = NBOT * QGBOT * Vdr * Fs;
            }

            return TotalLossSynFetDriving;
        }

        /// <summary>
        /// Same gate-supply split as CalcLDOLossFromSyncFet, but with no model-type check, so model
        /// 1 still yields a loss here. Configuration type 1 gives 0.
        /// </summary>
        public double CalcLDOLossFromSyncFetBoost(MOSFETpara syncMOS, double Vin, double Fs, double VccForLDOCalc, double SynchronousOrNonSynchronousConfigurationType, bool HasExtvccLDO, double UserEnteredExtvcc, double Intvcc)
        {
            double LDOLossFromSyncFet;

            if (SynchronousOrNonSynchronousConfigurationType == 1)
            {
                LDOLossFromSyncFet = 0;
            }
            else
            {
                double NBOT, QGBOT;

                if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                {
                    NBOT = 1;
                    QGBOT = 0;
                }
                else
                {
                    NBOT = syncMOS.NumOfSyncFets;
                    QGBOT = syncMOS.Qg;
                }

                double IntvccLoss = NBOT * QGBOT * (Vin - VccForLDOCalc) * Fs;
                double ExtvccLoss = 0;
                if (VccForLDOCalc == 0)
                {
                    if (HasExtvccLDO) ExtvccLoss = NBOT * QGBOT * (UserEnteredExtvcc - Intvcc) * Fs;
                    LDOLossFromSyncFet = ExtvccLoss;
                }
                else
                {
                    LDOLossFromSyncFet = IntvccLoss;
                }
            }

            return LDOLossFromSyncFet;
        }

        /// <summary>
        /// Body-diode loss in boost mode, from the peak and valley currents of the Boost helpers.
        /// The valley current is paired with deadTimeOn and the peak with deadTimeOff, the reverse
        /// of CalcBodyDiodeLoss. There is no Math.Abs, so a negative valley lowers the total.
        /// </summary>
        public double CalcSyncFetBodyDiodeLossBoost(MOSFETpara controlMOS, double Vin, double Vo, double Io, double Lo, double Fs, double deadTimeOn, double deadTimeOff, double NPh, double SynchronousOrNonSynchronousConfigurationType, double RdsControl, double RdsSync,
            double Vforward, MOSFETpara syncMOS)
        {
            double TotalBodyDiodeLossSync;

            if (SynchronousOrNonSynchronousConfigurationType == 1)
            {
                TotalBodyDiodeLossSync = 0;
            }
            else
            {
                double Iout_EachPh = Io / NPh;

                double peakCur = circuitPara.CalcPeakCurBoost(Vin, Vo, Io, Lo, Fs, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
                double valleyCur = circuitPara.CalcValleyCurBoost(Vin, Vo, Io, Lo, Fs, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);

                double NBOT, VdiodeSync;

                if (syncMOS == null || syncMOS.NumOfSyncFets == 0)
                {
                    NBOT = 1;
                    VdiodeSync = 0;
                }
                else
                {
                    // The divisor is the sync FET's NumOfSyncFets, which is non-zero here.
                    NBOT = syncMOS.NumOfSyncFets;
                    VdiodeSync = syncMOS.Vdiode;
                }

                // Unlike the buck version, the division by NBOT is not multiplied back, so
                // paralleling FETs divides the result. Example: 0.7 V, valley 3 A, peak 5 A, 20 ns
                // each, 500 kHz and NBOT = 1 give 0.021 + 0.035 = 0.056 W.
                TotalBodyDiodeLossSync = VdiodeSync * valleyCur / NBOT * deadTimeOn * Fs +
                    VdiodeSync * peakCur / NBOT * deadTimeOff * Fs;
            }

            return TotalBodyDiodeLossSync;
        }

        /// <summary>
        /// Same as CalcIqLoss: Vin · Iq · NIc under model 1 and 0 otherwise, with NPh not used.
        /// </summary>
        public double CalcIqLossBoost(double Vin, double Iq, double NIc, double NPh, int LossModelType)
        {
            double lossIq = 0;

            if (LossModelType == 0)
                lossIq = 0;
            else if (LossModelType == 1)
            {
                lossIq = Vin * Iq * NIc;
            }

            return lossIq;
        }

        /// <summary>
        /// Boost and Buck-Boost total loss in watts. It assembles the same kinds of per-phase terms
        /// as CalcTotalLoss, using the Boost methods, and adds sense, output-capacitor and
        /// quiescent losses. There is no input-capacitor term. Both switches receive
        /// ControlFetThermalImpedanceStage1 as their thermal impedance.
        /// </summary>
        public double CalcTotalLossBoost(MOSFETpara controlMOSStage1, MOSFETpara syncMOSStage1, double Vin, double Vo, double Io, double Lo, double Fs, double Vdr, double VccForLDOCalc, double DCR, double deadTimeOn, double deadTimeOff, double NPh, double RdriverPullUp, double RdriverPullDown, double InductorCoreLoss, double Rsense, double IntCurrentSenseR, double CurrentSensingConfigurationType, double Vforward, double SynchronousOrNonSynchronousConfigurationType, string SensingElement, double RinSense, double RdsControl, double RdsSync, bool HasExtvccLDO, double UserEnteredExtvcc, double Intvcc, MOSFETpara controlMOSStage2, string partTopology, MOSFETpara syncMOSStage2, List<OutputRailData> outputRailDataList, double Cob, double ESRb, double Numb, double Coc, double ESRc, double Numc, double RoutSense, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double kv1, double kv2, double ki1, double ki2, double Iq, double NIc,
            double InductorThetaWA, double Ta, double ControlFetThermalImpedanceStage1, double SyncFetThetaJA, bool RdsOnDeratingEnabled, bool DcrDeratingEnabled)
        {
            MOSFETpara controlMOS = new MOSFETpara();
            MOSFETpara syncMOS = new MOSFETpara();
            MOSFETpara controlMOSStage1Local = new MOSFETpara();
            MOSFETpara syncMOSStage1Local = new MOSFETpara();

            // In Buck-Boost mode the stage-2 devices become the primary control and sync FETs, and
            // the stage-1 control FET is kept for the extra conduction term. Otherwise the stage-1
            // devices are primary, and the stage-2 locals are only read inside Buck-Boost
            // branches.
            if (partTopology == "Buck-Boost")
            {
                controlMOS = controlMOSStage2;
                syncMOS = syncMOSStage2;
                controlMOSStage1Local = controlMOSStage1;
                syncMOSStage1Local = syncMOSStage1;
            }
            else
            {
                controlMOS = controlMOSStage1;
                syncMOS = syncMOSStage1;
                controlMOSStage1Local = controlMOSStage2;
                syncMOSStage1Local = syncMOSStage2;
            }

            // Each per-phase result is multiplied by NPh, as in CalcTotalLoss. The turn-on and
            // turn-off losses come first because the control conduction loss takes them, divided
            // back by NPh, as heating input.
            double InductorDCRAtTa = CalcDCRLossBoost(Vin, Vo, Io, Lo, Fs, DCR, NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType,
            Vforward, InductorThetaWA, Ta, DcrDeratingEnabled) * NPh;

            double RsenseLoss = CalcRsenseLossBoost(Vin, Vo, Io, Lo, Fs, NPh, Rsense, IntCurrentSenseR, CurrentSensingConfigurationType, SensingElement, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType,
            Vforward, partTopology) * NPh;

            double ControlTurnOnLoss = CalcControlTurnOnLossBoost(syncMOS, Vin, Vo, Io, Lo, Fs, Vdr, RdriverPullUp, RdriverPullDown,
            NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, controlMOS, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, kv1, kv2, ki1, ki2) * NPh;

            double ControlTurnOffLoss = CalcControlTurnOffLossBoost(syncMOS, Vin, Vo, Io, Lo, Fs, Vdr, RdriverPullUp, RdriverPullDown,
            NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, controlMOS, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, kv1, kv2, ki1, ki2) * NPh;

            double ControlCondLoss = CalcControlFetCondLossBoost(controlMOS, Vin, Vo, Io, Lo, Fs, NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType,
            Vforward, syncMOS, ControlTurnOnLoss / NPh, ControlTurnOffLoss / NPh, Ta, ControlFetThermalImpedanceStage1, RdsOnDeratingEnabled) * NPh;

            double ControlCondLossForStage1 = 0;

            // Only Buck-Boost mode adds the stage-1 control FET conduction loss; it remains 0
            // otherwise and also drops out of the total.
            if (partTopology == "Buck-Boost")
                ControlCondLossForStage1 = CalcControlFetCondLoss2Boost(controlMOSStage1Local, Vin, Vo, Io, Lo, Fs, NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType,
                    Vforward, syncMOS, Ta, ControlFetThermalImpedanceStage1, RdsOnDeratingEnabled) * NPh;

            double ControlFetDrivingLoss = CalcControlDrivingLossBoost(controlMOS, Vdr, Fs, Vin, LossModelType) * NPh;

            double LDOLossFromControl = CalcLDOLossFromControlFetBoost(controlMOS, Vin, Fs, VccForLDOCalc, HasExtvccLDO, UserEnteredExtvcc, Intvcc, LossModelType) * NPh;

            double SyncBodyDiodeLoss = CalcSyncFetBodyDiodeLossBoost(controlMOS, Vin, Vo, Io, Lo, Fs, deadTimeOn, deadTimeOff, NPh, SynchronousOrNonSynchronousConfigurationType, RdsControl, RdsSync, Vforward, syncMOS) * NPh;

            double SyncCondLoss = CalcSyncCondLossBoost(syncMOS, Vin, Vo, Io, Lo, Fs, NPh, SynchronousOrNonSynchronousConfigurationType, RdsControl, RdsSync,
            Vforward, controlMOS, Ta, SyncBodyDiodeLoss / NPh, SyncFetThetaJA, RdsOnDeratingEnabled) * NPh;

            double SyncFetDrivingLoss = CalcSyncDrivingLossBoost(syncMOS, Vdr, Fs, SynchronousOrNonSynchronousConfigurationType) * NPh;

            double LDOLossFromSync = CalcLDOLossFromSyncFetBoost(syncMOS, Vin, Fs, VccForLDOCalc, SynchronousOrNonSynchronousConfigurationType, HasExtvccLDO, UserEnteredExtvcc, Intvcc) * NPh;

            double NonSyncDiodeLoss = CalcNonSynchronousBoostDiodeLossBoost(Io, NPh, Vforward, Vin, Vo, SynchronousOrNonSynchronousConfigurationType, RdsControl, RdsSync, Lo, Fs) * NPh;

            double inductorCoreLoss = InductorCoreLoss;
            double Lossinductor = InductorDCRAtTa + inductorCoreLoss;
            double LossRsense = RsenseLoss;
            // Unlike the buck total, no control-FET body-diode term is included here.
            double ControlMOSFETLosses = ControlCondLoss + (ControlTurnOnLoss + ControlTurnOffLoss) + ControlFetDrivingLoss + LDOLossFromControl;
            double SyncMOSFETLosses;
            if (SynchronousOrNonSynchronousConfigurationType == 1)
            {
                SyncMOSFETLosses = NonSyncDiodeLoss;
            }
            else
            {
                SyncMOSFETLosses = SyncCondLoss + SyncFetDrivingLoss + SyncBodyDiodeLoss + LDOLossFromSync;
            }

            // Output capacitor loss comes from the rail list and Io through CalcCoutLossBoost, not
            // from inductor ripple as in CalcCoutLoss.
            double coutLoss = CalcCoutLossBoost(Vin, outputRailDataList, Cob, ESRb, Numb, Coc, ESRc, Numc, NPh, Fs, Io);

            double totalLosses;

            if (partTopology == "Buck-Boost")
            {
                totalLosses = Lossinductor + LossRsense + ControlMOSFETLosses + ControlCondLossForStage1 + SyncMOSFETLosses;
            }
            else
            {
                totalLosses = Lossinductor + LossRsense + ControlMOSFETLosses + SyncMOSFETLosses;
            }

            double Pout = CalcOutputPowerBoost(Vo, Io);
            // The input current uses the losses summed before the sense, capacitor and Iq terms,
            // so the input-sense loss excludes them. Example: Pout = 24 W, losses = 3 W and Vin =
            // 9 give Iin = 3 A, and with RinSense = 0.01 Ω this adds 0.09 W.
            double Iin = (Pout + totalLosses) / Vin;
            double PsenseIn_Loss = Math.Pow(Iin, 2) * RinSense;

            totalLosses = totalLosses + PsenseIn_Loss;

            double PsenseOut_Loss = Math.Pow(Io, 2) * RoutSense;

            totalLosses = totalLosses + PsenseOut_Loss;

            totalLosses = totalLosses + coutLoss;
            // Iq loss is added last, after the input-sense estimate, whereas CalcTotalLoss adds it
            // before that step.
            double lossIq = CalcIqLossBoost(Vin, Iq, NIc, NPh, LossModelType);
            totalLosses += lossIq;

            return totalLosses;
        }

        /// <summary>
        /// Boost counterpart of CalcIcLossForRail. It sums the same terms as CalcTotalLossBoost,
        /// without sense or capacitor losses but with Iq, then keeps the share that partType places
        /// inside the IC. An unmatched partType returns 0.
        /// </summary>
        public double CalcIcLossForRailBoost(MOSFETpara controlMOSStage1, MOSFETpara syncMOSStage1, double Vin, double Vo, double Io, double Lo, double Fs, double Vdr, double VccForLDOCalc, double DCR, double deadTimeOn, double deadTimeOff, double NPh, double RdriverPullUp, double RdriverPullDown, double InductorCoreLoss, double Rsense, double IntCurrentSenseR, double CurrentSensingConfigurationType, double Vforward, double SynchronousOrNonSynchronousConfigurationType, string SensingElement, double RinSense, double RdsControl, double RdsSync, bool HasExtvccLDO, double UserEnteredExtvcc, double Intvcc, MOSFETpara controlMOSStage2, string partTopology, MOSFETpara syncMOSStage2, List<OutputRailData> outputRailDataList, double Cob, double ESRb, double Numb, double Coc, double ESRc, double Numc, double RoutSense, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double kv1, double kv2, double ki1, double ki2, double Iq, double NIc, string partType,
            double InductorThetaWA, double Ta, double ControlFetThermalImpedanceStage1, double SyncFetThetaJA, bool RdsOnDeratingEnabled, bool DcrDeratingEnabled)
        {
            MOSFETpara controlMOS = new MOSFETpara();
            MOSFETpara syncMOS = new MOSFETpara();
            MOSFETpara controlMOSStage1Local = new MOSFETpara();
            MOSFETpara syncMOSStage1Local = new MOSFETpara();

            if (partTopology == "Buck-Boost")
            {
                controlMOS = controlMOSStage2;
                syncMOS = syncMOSStage2;
                controlMOSStage1Local = controlMOSStage1;
                syncMOSStage1Local = syncMOSStage1;
            }
            else
            {
                controlMOS = controlMOSStage1;
                syncMOS = syncMOSStage1;
                controlMOSStage1Local = controlMOSStage2;
                syncMOSStage1Local = syncMOSStage2;
            }


            double InductorDCRAtTa = CalcDCRLossBoost(Vin, Vo, Io, Lo, Fs, DCR, NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType,
                    Vforward, InductorThetaWA, Ta, DcrDeratingEnabled) * NPh;

            double RsenseLoss = CalcRsenseLossBoost(Vin, Vo, Io, Lo, Fs, NPh, Rsense, IntCurrentSenseR, CurrentSensingConfigurationType, SensingElement, 
                RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, partTopology) * NPh;

            double ControlTurnOnLoss = CalcControlTurnOnLossBoost(syncMOS, Vin, Vo, Io, Lo, Fs, Vdr, RdriverPullUp, RdriverPullDown,
                NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, controlMOS, LossModelType, 
                IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, kv1, kv2, ki1, ki2) * NPh;

            double ControlTurnOffLoss = CalcControlTurnOffLossBoost(syncMOS, Vin, Vo, Io, Lo, Fs, Vdr, RdriverPullUp, RdriverPullDown,
                NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, controlMOS, LossModelType, 
                IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, kv1, kv2, ki1, ki2) * NPh;

            double ControlCondLoss = CalcControlFetCondLossBoost(controlMOS, Vin, Vo, Io, Lo, Fs, NPh, RdsControl, 
                RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, syncMOS, ControlTurnOnLoss / NPh, 
                ControlTurnOffLoss / NPh, Ta, ControlFetThermalImpedanceStage1, RdsOnDeratingEnabled) * NPh;

            double ControlCondLossForStage1 = 0;

            if (partTopology == "Buck-Boost")
                ControlCondLossForStage1 = CalcControlFetCondLoss2Boost(controlMOSStage1Local, Vin, Vo, Io, Lo, Fs, NPh, RdsControl, 
                    RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, syncMOS, Ta, ControlFetThermalImpedanceStage1, 
                    RdsOnDeratingEnabled) * NPh;

            double ControlFetDrivingLoss = CalcControlDrivingLossBoost(controlMOS, Vdr, Fs, Vin, LossModelType) * NPh;

            double LDOLossFromControl = CalcLDOLossFromControlFetBoost(controlMOS, Vin, Fs, VccForLDOCalc, HasExtvccLDO, 
                UserEnteredExtvcc, Intvcc, LossModelType) * NPh;

            double SyncBodyDiodeLoss = CalcSyncFetBodyDiodeLossBoost(controlMOS, Vin, Vo, Io, Lo, Fs, deadTimeOn, deadTimeOff, 
                NPh, SynchronousOrNonSynchronousConfigurationType, RdsControl, RdsSync, Vforward, syncMOS) * NPh;

            double SyncCondLoss = CalcSyncCondLossBoost(syncMOS, Vin, 
                Vo, Io, Lo, Fs, NPh, SynchronousOrNonSynchronousConfigurationType, RdsControl, RdsSync, 
                Vforward, controlMOS, Ta, SyncBodyDiodeLoss / NPh, SyncFetThetaJA, RdsOnDeratingEnabled) * NPh;

            double SyncFetDrivingLoss = CalcSyncDrivingLossBoost(syncMOS, Vdr, Fs, SynchronousOrNonSynchronousConfigurationType) * NPh;
            double LDOLossFromSync = CalcLDOLossFromSyncFetBoost(syncMOS, Vin, Fs, VccForLDOCalc, SynchronousOrNonSynchronousConfigurationType, 
                HasExtvccLDO, UserEnteredExtvcc, Intvcc) * NPh;
            double NonSyncDiodeLoss = CalcNonSynchronousBoostDiodeLossBoost(Io, NPh, Vforward, Vin, Vo, 
                SynchronousOrNonSynchronousConfigurationType, RdsControl, RdsSync, Lo, Fs) * NPh;

            double inductorCoreLoss = InductorCoreLoss;
            double Lossinductor = InductorDCRAtTa + inductorCoreLoss;
            double LossRsense = RsenseLoss;
            double ControlMOSFETLosses = ControlCondLoss + (ControlTurnOnLoss + ControlTurnOffLoss) + ControlFetDrivingLoss + LDOLossFromControl;
            double SyncMOSFETLosses;
            if (SynchronousOrNonSynchronousConfigurationType == 1)
            {
                SyncMOSFETLosses = NonSyncDiodeLoss;
            }
            else
            {
                SyncMOSFETLosses = SyncCondLoss + SyncFetDrivingLoss + SyncBodyDiodeLoss + LDOLossFromSync;
            }

            double totalLosses;

            if (partTopology == "Buck-Boost")
            {
                totalLosses = Lossinductor + LossRsense + ControlMOSFETLosses + ControlCondLossForStage1 + SyncMOSFETLosses;
            }
            else
            {
                totalLosses = Lossinductor + LossRsense + ControlMOSFETLosses + SyncMOSFETLosses;
            }

            double lossIq = CalcIqLossBoost(Vin, Iq, NIc, NPh, LossModelType);
            totalLosses += lossIq;

            double totalIcLoss = 0;

            switch (partType)
            {
                case "uModule":
                    if(partTopology == "Buck-Boost")
                        totalIcLoss = totalLosses - LossRsense - Lossinductor;
                    else
                        totalIcLoss = totalLosses;
                    break;
                case "Monolithic":
                    totalIcLoss = totalLosses - Lossinductor - LossRsense;
                    break;
                case "Controller":
                    // A controller drops both FET sums and the Buck-Boost stage-1 conduction term,
                    // then adds back the two LDO losses, which belong to the controller even
                    // though they were counted inside the FET sums.
                    totalIcLoss = totalLosses - Lossinductor - LossRsense - ControlMOSFETLosses - SyncMOSFETLosses - ControlCondLossForStage1
                        + LDOLossFromControl + LDOLossFromSync;
                    break;
            }
            return totalIcLoss;
        }

        /// <summary>
        /// Same bulk and ceramic split and two-decimal rounding as CalcCoutLoss, but the rail
        /// ripple current comes from CalcIoutRMSBoost2 using the rail list and Iout.
        /// </summary>
        public double CalcCoutLossBoost(double VinToCalc, List<OutputRailData> outputRailDataList, double Cob, double ESRb, double Numb, double Coc, double ESRc, double Numc, double NPh, double SwitchingFreq, double Iout)
        {
            DesignCurvesFunc designCurves = new DesignCurvesFunc();

            double CoutLoss = 0;
            CircuitPara calculate = new CircuitPara();
            double railRMS = designCurves.CalcIoutRMSBoost2(VinToCalc, outputRailDataList, Iout);
            double CoutbRMS = calculate.CalcIoutRMSBulk(railRMS, Cob, ESRb, Numb, Coc, ESRc, Numc, NPh, SwitchingFreq);
            double CoutcRMS = calculate.CalcIoutRMSCeramic(railRMS, Cob, ESRb, Numb, Coc, ESRc, Numc, NPh, SwitchingFreq);
            double railPwrCoutbLoss = calculate.CalcCoutbLoss(CoutbRMS, ESRb, Numb, ESRc, Numc);
            double railPwrCoutcLoss = calculate.CalcCoutcLoss(CoutcRMS, ESRb, Numb, ESRc, Numc);
            double CoutTotalLoss = Math.Round(calculate.CalcCoutTotalLoss(railPwrCoutbLoss, railPwrCoutcLoss), 2);

            CoutLoss = CoutTotalLoss;
            return CoutLoss;
        }

        /// <summary>
        /// Boost efficiency percentage from output power over output power plus the total from
        /// CalcTotalLossBoost, with the long parameter list passed through unchanged.
        /// </summary>
        public double CalcEfficiencyBoost(MOSFETpara controlMOSStage1, MOSFETpara syncMOSStage1, double Vin, double Vo, double Io, double Lo, double Fs, double Vdr, double VccForLDOCalc, double DCR, double deadTimeOn, double deadTimeOff, double NPh, double RdriverPullUp, double RdriverPullDown, double InductorCoreLoss, double Rsense, double IntCurrentSenseR, double CurrentSensingConfigurationType, double Vforward, double SynchronousOrNonSynchronousConfigurationType, string SensingElement, double RinSense, double RdsControl, double RdsSync, bool HasExtvccLDO, double UserEnteredExtvcc, double Intvcc, MOSFETpara controlMOSStage2, string partTopology, MOSFETpara syncMOSStage2, List<OutputRailData> outputRailDataList, double Cob, double ESRb, double Numb, double Coc, double ESRc, double Numc, double RoutSense, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double kv1, double kv2, double ki1, double ki2, double Iq, double NIc, 
            double InductorThetaWA, double Ta, double ControlFetThermalImpedanceStage1, double SyncFetThetaJA, bool RdsOnDeratingEnabled, bool DcrDeratingEnabled)
        {
            double TotalLoss = CalcTotalLossBoost(controlMOSStage1, syncMOSStage1, Vin, Vo, Io, Lo, Fs, Vdr, VccForLDOCalc, DCR, deadTimeOn, deadTimeOff, NPh, RdriverPullUp, RdriverPullDown, InductorCoreLoss, Rsense, IntCurrentSenseR, CurrentSensingConfigurationType, Vforward, SynchronousOrNonSynchronousConfigurationType, SensingElement, RinSense, RdsControl, RdsSync, HasExtvccLDO, UserEnteredExtvcc, Intvcc, controlMOSStage2, partTopology, syncMOSStage2, outputRailDataList, Cob, ESRb, Numb, Coc, ESRc, Numc, RoutSense, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, kv1, kv2, ki1, ki2, Iq, NIc, 
                InductorThetaWA, Ta, ControlFetThermalImpedanceStage1, SyncFetThetaJA, RdsOnDeratingEnabled, DcrDeratingEnabled);
            // Example: Vo = 12, Io = 2 and TotalLoss = 3 give 24/27·100 ≈ 88.9. Zero output power
            // gives 0, or NaN when the loss is also zero.
            double efficiency = Vo * Io / (Vo * Io + TotalLoss) * 100;

            return efficiency;
        }

        /// <summary>
        /// Output power Vo · Io in watts, the same as CalcOutputPower. CalcTotalLossBoost uses it
        /// for the input-current estimate.
        /// </summary>
        public double CalcOutputPowerBoost(double Vo, double Io)
        {
            double poutTotal = Vo * Io;

            return poutTotal;
        }

        /// <summary>
        /// Input power as output power plus every loss in CalcTotalLossBoost, matching the
        /// denominator used in CalcEfficiencyBoost.
        /// </summary>
        public double CalcInputPowerBoost(MOSFETpara controlMOSStage1, MOSFETpara syncMOSStage1, double Vin, double Vo, double Io, double Lo, double Fs, double Vdr, double VccForLDOCalc, double DCR, double deadTimeOn, double deadTimeOff, double NPh, double RdriverPullUp, double RdriverPullDown, double InductorCoreLoss, double Rsense, double IntCurrentSenseR, double CurrentSensingConfigurationType, double Vforward, double SynchronousOrNonSynchronousConfigurationType, string SensingElement, double RinSense, double RdsControl, double RdsSync, bool HasExtvccLDO, double UserEnteredExtvcc, double Intvcc, MOSFETpara controlMOSStage2, string partTopology, MOSFETpara syncMOSStage2, List<OutputRailData> outputRailDataList, double Cob, double ESRb, double Numb, double Coc, double ESRc, double Numc, double RoutSense, int LossModelType, double IbiasVsVin_Slope, double IbiasVsVin_Offset, double IbiasVsVin_FsBias, double kv1, double kv2, double ki1, double ki2, double Iq, double NIc, 
            double InductorThetaWA, double Ta, double ControlFetThermalImpedanceStage1, double SyncFetThetaJA, bool RdsOnDeratingEnabled, bool DcrDeratingEnabled)
        {
            double TotalLoss = CalcTotalLossBoost(controlMOSStage1, syncMOSStage1, Vin, Vo, Io, Lo, Fs, Vdr, VccForLDOCalc, DCR, deadTimeOn, deadTimeOff, NPh, RdriverPullUp, RdriverPullDown, InductorCoreLoss, Rsense, IntCurrentSenseR, CurrentSensingConfigurationType, Vforward, SynchronousOrNonSynchronousConfigurationType, SensingElement, RinSense, RdsControl, RdsSync, HasExtvccLDO, UserEnteredExtvcc, Intvcc, controlMOSStage2, partTopology, syncMOSStage2, outputRailDataList, Cob, ESRb, Numb, Coc, ESRc, Numc, RoutSense, LossModelType, IbiasVsVin_Slope, IbiasVsVin_Offset, IbiasVsVin_FsBias, kv1, kv2, ki1, ki2, Iq, NIc, 
                InductorThetaWA, Ta, ControlFetThermalImpedanceStage1, SyncFetThetaJA, RdsOnDeratingEnabled, DcrDeratingEnabled);
            double Pout = CalcOutputPowerBoost(Vo, Io);
            double Pin = Pout + TotalLoss;

            return Pin;
        }
    }
}
