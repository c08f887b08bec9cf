/*
 * Builds frequency-domain small-signal models of a multiphase switching regulator's control loop,
 * and time-domain approximations of its output voltage after a load step. Each block is evaluated
 * at one frequency by putting s(freq) = j·2π·freq into a rational expression. Composite methods
 * chain the blocks: Gvi and Gid feed Gvd; Fm, Gid, He and Ki feed Ti; Fm, Gvd, Ti, Kr and Fc feed
 * Gcv; Kdiv, As and Gcv feed Tv. OutputImpedance combines the same blocks in closed-loop form, and
 * the load-transient methods evaluate it at a computed natural frequency to fix a damping factor.
 * Methods ending in Boost form a parallel chain with their own conduction-mode test, and no state
 * is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

// VC 1.0.0 Model

//-------------------------------------------------------------------------------
// Module Name: TransferFunction
// Date Created: 13-JANUARY-2015
// Date Modified: 13-JANUARY-2015
// ------------------------------------------------------------------------------
// Description: This is the Transfer Function module for the Control Loop Calculator
// ------------------------------------------------------------------------------

// Bode Plot Steps
// 1. Calculate the LCC gain in s-Domain.
// 2. Calculate the time-sampling (zero-order hold) function
// 3. Calculate the Fm - gain depends on the current sense scheme.
// 4. Calculate the LCC Transfer Function.
// 5. Calculate the Bode Gain
// -----------------------------------------------------------------------------

namespace GalroNia
{
    /// <summary>
    /// Holds only constants and instance methods; every result is computed from the arguments of
    /// the call. Modes are picked by matching the strings ControlType, PartTopology and Mode, and
    /// the numeric codes CurrentSensingConfigurationType, IoutProgType and VoutProgType.
    /// </summary>
    class TransferFunc
    {
        /// <summary>
        /// Used in every 2·pi·f conversion from hertz to radians per second, including s(), He, Fc,
        /// the op-amp and compensator high-frequency poles, and the ESR zero of the load-transient
        /// approximation.
        /// </summary>
        const double pi = 3.14159265f;    // Pi constant
        /// <summary>
        /// Engineering unit multipliers. u and m supply the fallback capacitance and ESR that
        /// LoadTransientApproxByOutputImpedance uses when capacitor values are zero.
        /// </summary>
        const int k = 1000;
        const int Meg = 1000000;
        const double m = 0.001f;
        const double u = 0.000001f;
        const double na = 0.000000001f;
        const double p = 0.000000000001f;

        /// <summary>
        /// Laplace variable on the imaginary axis, 0 + j·2π·freq. Every transfer function here is
        /// evaluated by substituting it. For freq = 1000 it is 0 + j6283.19, and for freq = 0 it is
        /// zero.
        /// </summary>
        Complex s(double freq)  // imaginary number
        {
            return new Complex(0.0, 2 * pi * freq);
        }
        /// <summary>
        /// Unit step shifted to t0. It returns 1 when t ≥ t0 and 0 otherwise, so at t equal to t0
        /// the step is already on. The transient methods multiply each exponential term by it to
        /// switch terms on at the start of the load ramp and off at its end.
        /// </summary>
        double Heaviside(double t, double t0)
        {
            double result;
            double y = t - t0;
            if (y < 0) result = 0; else result = 1;
            return result;
        }
        // Admittance
        public Complex Yc(double freq, double Co, double ESR, double ESL, double Num)      // bulk capacitor in Ohm
        {
            // Admittance of Num identical capacitors in parallel, each modelled as a series
            // ESR-ESL-C branch. One branch has 1/(ESR + ESL·s + 1/(C·s)) = C·s/(ESL·C·s² + ESR·C·s
            // + 1), and Num of them multiply that. At low frequency this tends to Num·C·s. Num = 0
            // gives zero admittance.
            Complex result = (Num * Co) * s(freq) / ((ESL * Co) * s(freq) * s(freq) + (ESR * Co) * s(freq) + 1);
            return result;
        }

        //Impedance
        public Complex Zo(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc)      // bulk capacitor Ohm
        {
            // Admittance of the bulk bank (Numb of Cob, ESRb, ESLb), using the same series-branch
            // formula as Yc.
            Complex result1 = (Numb * Cob) * s(freq) / ((ESLb * Cob) * s(freq) * s(freq) + (ESRb * Cob) * s(freq) + 1);
            // Admittance of the second bank, built from the equivalent ceramic values.
            Complex result2 = (EquivNumc * EquivCoc) * s(freq) / ((EquivESLc * EquivCoc) * s(freq) * s(freq) + (EquivESRc * EquivCoc) * s(freq) + 1);
            // The two banks are in parallel, so their admittances add, and inverting the sum gives
            // the combined output impedance.
            Complex result = 1 / (result1 + result2);
            return result;
        }

        /////////////////////////////////////
        // Output impedance with feedback filter on load line
        public Complex Zocf(double freq, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf)      // bulk capacitor Ohm
        {
            // Same series-branch admittance, applied to the capacitors after the output LC filter.
            // Zocf_R then loads the result with the resistive load.
            Complex result1f = (Numbf * Cobf) * s(freq) / ((ESLbf * Cobf) * s(freq) * s(freq) + (ESRbf * Cobf) * s(freq) + 1);
            Complex result2f = (Numcf * Cocf) * s(freq) / ((ESLcf * Cocf) * s(freq) * s(freq) + (ESRcf * Cocf) * s(freq) + 1);
            Complex result = 1 / (result1f + result2f);
            return result;
        }

        /// <summary>
        /// Impedance of the post-filter capacitors in parallel with the load resistance RL = Vo/Io.
        /// For example, Zocfx = 10 mΩ and RL = 1 Ω give about 9.9 mΩ.
        /// </summary>
        public Complex Zocf_R(double freq, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Vo, double Io)      // bulk capacitor Ohm
        {
            Complex Zocfx = Zocf(freq, Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf);
            double RL = Vo / Io;
            // With Io zero, RL is not finite, so the capacitor impedance is returned unloaded
            // instead of being paralleled with it.
            Complex result = (Io == 0) ? Zocfx : (Zocfx * RL) / (Zocfx + RL);
            return result;
        }
        /////////////////////////////////////


        //Admittance
        public double Yo(double Vo, double Io)        //output resistance as load, Yo = Io/Vo;
        {
            // Load conductance Io/Vo. Io = 0 gives 0, which removes the load term from Gvi's
            // parallel combination.
            return Io / Vo;
        }
        // Gain

        /////////////////////////////////////////////////////////
        public Complex Gvi(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc, double Vo, double Io, double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {
            // Impedance that turns total inductor current into output voltage. With the LC filter
            // on, it is the main capacitor bank in parallel with the series branch Ls·s + DCRs +
            // Zocf_R. With the filter off, it is the capacitors in parallel with the load
            // resistance.
            Complex result;
            if (OutputLCFilterEnabled)
            {
                Complex Zoz = Zo(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc);
                Complex Zocfz = Zocf_R(freq, Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Vo, Io);

                // Product over sum, so Gviz is the parallel combination of the main bank impedance
                // and the filter branch.
                Complex Gviz = (Zoz * (s(freq) * Ls + DCRs + Zocfz)) / (Zoz + (s(freq) * Ls + DCRs + Zocfz));
                // Local sensing leaves Gviz as the voltage at the main bank. If neither sensing
                // flag is set, the same value is kept.
                if (OutputLCFilterSensingIsLocal)
                {

                }
                else if (OutputLCFilterSensingIsRemote)
                {
                    // Remote sensing scales the bank voltage by the divider Zocfz/(Ls·s + DCRs +
                    // Zocfz), giving the voltage after the filter inductor.
                    Gviz = (Gviz * Zocfz) / (s(freq) * Ls + DCRs + Zocfz);
                }
                result = Gviz;
            }
            else
            {
                Complex Zoz = Zo(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc);
                double Yoz = Yo(Vo, Io);
                // Equals Zo/(Zo/RL + 1), which is Zo in parallel with RL. With Yoz = 0 it reduces
                // to Zo.
                result = Zoz / (Zoz * Yoz + 1);
            }
            return result;
        }

        /// <summary>
        /// Inductor current per unit duty. In the continuous form this is Vin over the phase
        /// impedance plus Gvi, and the NPh phases act as one inductor Lo/NPh with resistance
        /// DCR/NPh. For example, Lo = 1 µH and NPh = 2 give 0.5 µH. Gvi is recomputed here from the
        /// same arguments.
        /// </summary>
        public Complex Gid(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                            double Vin, double Vo, double Io, double Lo, double DCR, double NPh, bool IsSynchronous, double TonMin, double RdsOnControl, double Vdiode, double Fs,
                            double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {
            Complex Gid_result;

            Complex Gviz = Gvi(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, Vo, Io, Cobf,
                                        ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);
           if (OutputLCFilterEnabled)
            {
                // With the output LC filter enabled, only the continuous-conduction expression is
                // used, whatever IsSynchronous is.
                Complex Gidz1 = (Vin) / ((((Lo) / NPh) * s(freq)) + ((DCR / (NPh))) + Gviz);
                Gid_result = Gidz1;
            }
            else
            {
                Gid_result = (Vin) / ((((Lo) / NPh) * s(freq)) + ((DCR / (NPh))) + Gviz);
                // A non-synchronous stage can enter discontinuous conduction, so its continuous
                // result is replaced when Io falls inside the band tested below.
                if (!IsSynchronous)
                {
                    // Half the peak-to-peak ripple (Vin − Vo)·D·Ts/Lo, where Ts = 1/Fs and D = (Vo
                    // + Vdiode)/(Vin + Vdiode) is the diode-adjusted duty. Below this load current
                    // the inductor current reaches zero within a period.
                    double taov = (Vin - Vo) * (Vo + Vdiode) * (1 / Fs) / (2 * Lo * (Vin + Vdiode));
                    // Lower bound of the band, computed from TonMin and the same voltages and
                    // period. The discontinuous model is used only when Io is strictly between
                    // minov and taov.
                    double minov = (Vdiode + Vin) * (Vin - Vo)* Math.Pow(TonMin, 2) / ((Vo + Vdiode) * 2 *(1 / Fs) * Lo);
                    // A NaN on-resistance is replaced by zero so that the Toff·RdsOnControl term
                    // in the discontinuous denominator stays finite.
                    if ((RdsOnControl == 0) || (double.IsNaN(RdsOnControl)))
                        RdsOnControl = 0;
                    if ((Io < taov) && (Io > minov))
                    {
                        // Off-time term for the discontinuous model. It is computed from 2·Lo over
                        // load resistance times period, where 1/Yo(Vo, Io) is Vo/Io, divided by
                        // ((2/(Vo/Vin) − 1)² − 1). The double square root is converted to a
                        // Complex for the expression below.
                        Complex Toff = Math.Sqrt(4 * (2 * Lo) / (((1 / Yo(Vo, Io)) * (1 / Fs)))/ (Math.Pow(2 / (Vo / Vin) - 1, 2) - 1));
                        // Discontinuous current-to-duty gain. The numerator is 2·Vo·(1 − Vo/Vin),
                        // and the denominator holds an effective resistance 2·Lo·M²/(Toff²·Ts),
                        // the inductor impedance, DCR, Toff·RdsOnControl and Gvi, all scaled by
                        // Toff.
                        Complex Gid_result_dicon = (2 * Vo * (1 - Vo / Vin)) / (Toff * ((2 * Lo)/(Toff * Toff * (1 / Fs)) * Math.Pow(Vo / Vin, 2) + Lo * s(freq) + DCR + Toff * RdsOnControl + Gviz));
                        Gid_result = Gid_result_dicon;
                    }
                }
            }
            return Gid_result;
        }

        /// <summary>
        /// Control-to-output voltage per unit duty: the output impedance Gvi times the
        /// current-per-duty Gid. Both are evaluated at the same freq with the same filter flags.
        /// </summary>
        public Complex Gvd(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                double Vin, double Vo, double Io, double Lo, double DCR, double NPh, bool IsSynchronous, double TonMin, double RdsOnControl, double Vdiode, double Fs,
                double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {

            Complex Gviz = Gvi(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, Vo, Io, Cobf,
                                        ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);
            Complex Gidz = Gid(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                            Vin, Vo, Io, Lo, DCR, NPh, IsSynchronous, TonMin, RdsOnControl, Vdiode, Fs,
                            Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);

            // Voltage equals impedance times current, so the product gives output voltage per unit
            // duty.
            Complex Gvd_result = Gviz * Gidz;

            return Gvd_result;
        }

        /// <summary>
        /// Transfer function of the current-sense network from inductor current to sensed signal,
        /// normalised so that Ti and OutputImpedance multiply it by DCR or Rsense. Code 0 is the
        /// DCR RC network, 1 is resistor sensing, and 2 adds a DC amplifier path. Any other code
        /// returns the plain DCR network value.
        /// </summary>
        public Complex Ki(double freq, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp,
            double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
            /////////////////////////////////////////////////////////////////////////
            double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, bool HasNoKcGainForStdDCRSensing,
            bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double Rsense, double SenseRpDC)
        {
            // Ultra-low sensing requires both capability flags. Either flag alone keeps the
            // standard expressions.
            bool ultraLowDCRSensing = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            if ((CurrentSensingConfigurationType == 2) && (!ultraLowDCRSensing))
            {
                // For code 2 without ultra-low sensing, SenseRp is set to 1e7 so the AC divider
                // Rp/(Rs + Rp) is nearly 1. With SenseRs = 1 kΩ it is 0.9999. Because SenseRp is a
                // value parameter, the change stays local to this call.
                SenseRp = 10000000;
                if (HasNoKcGainForStdDCRSensing)
                {
                    // The DC path copies the AC network's resistor and capacitor, so its time
                    // constant SenseRsDC·SenseCDC equals SenseRs·SenseC.
                    SenseRsDC = SenseRs;
                    SenseCDC = SenseC;
                }
            }


            // Standard DCR sensing is the divider Rp/(Rs + Rp) times the inductor zero (1 +
            // s·Lo/DCR) over the RC pole (1 + s·(Rp‖Rs)·C). When (Rp‖Rs)·C equals Lo/DCR, the zero
            // and pole cancel and the gain is flat at the divider ratio.
            Complex result1 = new Complex((SenseRp / (SenseRs + SenseRp)), 0);
            Complex result2 = 1 + (Lo / DCR) * s(freq);
            Complex result3 = 1 + ((SenseRp * SenseRs) / (SenseRp + SenseRs) * SenseC) * s(freq);
            Complex result = (result1 * result2) / result3;

            // result4 adds the DC amplifier path to the standard network: (Kc − 1)·(1 +
            // s·Lo/DCR)/((1 + s·SenseRsDC·SenseCDC)(1 + s·Rx·Cx)). At s = 0 this gives Kc − 1 plus
            // the divider, so Kc = 5 with a unity divider yields 5.
            Complex result0 = 1;
            Complex result5 = 1 + ((Lo / DCR) * s(freq));
            Complex result6 = 1 + ((SenseRsDC * SenseCDC) * s(freq));
            Complex result7 = 1;
            Complex result8 = 1 + (UltraLowDCRSensingInternalRx * UltraLowDCRSensingInternalCx) * s(freq);
            Complex result9 = CurrentSenseDCPathGainKc - 1;
            Complex result4 = result0 * (result5 / result6) * (result7 / result8) * result9 + (result);
            // Cross-coupled DCR network for the case with the extra capacitor. Gcp is SenseRp in
            // parallel with SenseC, and Gcs is SenseRs in parallel with SenseCdcr2.
            Complex Gcp = SenseRp / (1 + s(freq) * (SenseRp * SenseC));
            Complex Gcs = SenseRs / (1 + s(freq) * (SenseRs * SenseCdcr2));
            Complex Gph = (DCR + s(freq) * Lo);
            // The divider Gcp/(SenseRs + Gcp + Gcs) times the normalised inductor impedance (DCR +
            // s·Lo)/DCR.
            Complex GphCross = Gcp / ((SenseRs + Gcp + Gcs)) * Gph / DCR;
            Complex Kie = result;
            if (CurrentSensingConfigurationType == 0)
            {
                // For code 0 the extra-capacitor flag chooses between the cross-coupled network
                // and the plain RC network.
                if (dcrSensingNetworkHasCdcr2) Kie = GphCross; else Kie = result;
            }
            else if (CurrentSensingConfigurationType == 1)
            {
                if (ultraLowDCRSensing)
                {
                    // Ultra-low resistor sensing adds two paths. One is the amplifier path (Kc −
                    // 1)/(1 + s·Rx·Cx). The other is an RC network across DCR plus Rsense, scaled
                    // by (DCR + Rsense)/Rsense and given the time constant Lo/(DCR + Rsense). At
                    // DC the sum is Kc − 1 + Rp/(Rs + Rp)·(DCR + Rsense)/Rsense.
                    Complex Kie1 = CurrentSenseDCPathGainKc - 1;
                    Complex Kie2 = 1 + (UltraLowDCRSensingInternalRx * UltraLowDCRSensingInternalCx)  * s(freq);
                    Complex Kie1g = Kie1 / Kie2;
                    Complex Kie1r = SenseRp * ((DCR + Rsense) / Rsense);
                    Complex Kie1rs = (SenseRs + SenseRp);
                    Complex Kie1gr = Kie1r / Kie1rs;
                    Complex Kie1df = 1 + (Lo / (DCR + Rsense)) * s(freq);
                    Complex Kie1c = 1 + (SenseRs * SenseRp / (SenseRs + SenseRp) * SenseC) * s(freq);
                    Complex Kie1dc = Kie1df / Kie1c;
                    Complex Kie1g_Kie1gr_Kie1dc_sum = Kie1g + Kie1gr * Kie1dc;

                    Kie = Kie1g_Kie1gr_Kie1dc_sum;
                }
                else
                {
                    // A plain sense resistor has a flat response, so the gain is 1. Ti and
                    // OutputImpedance apply Rsense themselves.
                    Complex Kie1 = new Complex(1, 0);
                    Kie = Kie1;
                }
            }
            else if (CurrentSensingConfigurationType == 2)
            {
                if (ultraLowDCRSensing)
                {
                    // DC path: DCR filter, DC divider and sensing amplifier gain
                    Complex resultDC2 = 1 + (Lo / DCR) * s(freq);
                    // The DC path network uses SenseRsDC in parallel with SenseRpDC and SenseCDC,
                    // with the same inductor zero as the AC path.
                    Complex resultDC3 = 1 + (SenseRsDC * SenseRpDC / (SenseRsDC + SenseRpDC)) * (SenseCDC * s(freq));
                    Complex resultDC = resultDC2 / resultDC3;
                    Complex resultDCDiv = SenseRpDC / (SenseRpDC + SenseRsDC);
                    // Amplifier gain Kc − 1 with its internal Rx·Cx pole. It multiplies the DC
                    // path only.
                    Complex resultAmp = (CurrentSenseDCPathGainKc - 1) / (1 + (UltraLowDCRSensingInternalRx * UltraLowDCRSensingInternalCx) * s(freq));

                    // AC path: standard DCR sensing
                    Complex resultAC1 = SenseRp / (SenseRp + SenseRs);
                    // The AC path repeats the standard DCR-sensing expression with SenseRs,
                    // SenseRp and SenseC.
                    Complex resultAC2 = 1 + (Lo / DCR) * s(freq);
                    Complex resultAC3 = 1 + (SenseRp * SenseRs / (SenseRp + SenseRs)) * (SenseC * s(freq));
                    Complex resultAC = resultAC2 / resultAC3;

                    // The result is the DC path (filter times divider times amplifier) plus the AC
                    // path. It overwrites the result4 computed above.
                    result4 = resultDC * resultDCDiv * resultAmp + resultAC1 * resultAC;
                    Kie = result4;
                }
                else
                {
                    // Without ultra-low sensing, code 2 uses result4 built from the values set at
                    // the top of the method, with SenseRp forced high.
                    Kie = result4;
                }
            }
            return Kie;
        }

        /// <summary>
        /// Modulator gain, which converts the error signal into duty. For current modes it is 1
        /// over the sum of the compensation ramp and the sensed inductor slope, both per switching
        /// period. The ramp comes from a 101-entry table indexed by duty in percent, rescaled by
        /// the programmed current limit.
        /// </summary>
        public double Fm(double freq, double Vin, double Vo, double Fs, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop,
            double Rsense, double Lo, double CurrentSensingConfigurationType, double Ilim, double IlimOfSlopeCompSlope,
            string ControlType, string PartTopology, double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue,
            double Amod, string Mode, bool CanDoUltraLowDCRSensing ,bool CanDoUltraLowRsenseSensing)
        {
            //    % Gain will be decided by PartTopology, ControlType and CurrentSensing Scheme
            double Vd = Vo / Vin;
            // Boost duty including conduction losses: (Vo − Vin + Io·(Vo/Vin)·RdsControl)/(Vo +
            // (RdsControl − RdsSync)·Io·(Vo/Vin)). With both resistances zero it reduces to (Vo −
            // Vin)/Vo; Vin = 5 and Vo = 12 give 7/12 ≈ 0.583.
            double VdAdj = ((Vo - Vin + OutputCur * (Vo / Vin) * RdsControl) / (Vo + (RdsControl - RdsSync) * OutputCur * (Vo / Vin)));
            // Buck uses Vo/Vin and boost uses the loss-adjusted duty. Buck-Boost follows Mode. An
            // unknown topology or Mode keeps the Vo/Vin set above.
            switch (PartTopology)
            {
                case "Buck":
                    Vd = Vo / Vin;
                    break;
                case "Boost":
                    Vd = VdAdj;
                    break;
                case "Buck-Boost":
                    if (Mode == "Buck") Vd = Vo / Vin;
                    else if (Mode == "Boost") Vd = VdAdj;
                    break;
            }
            // Duty is truncated to a whole percent and used as the table index, so 0.583 becomes
            // 58. Duty must lie in [0, 1.01); otherwise the later table read is out of range and
            // throws.
            int Vdx = (int)(Vd * 100);
            double[] sloapcompx = new double[101];
            // SlopCompSlop must hold exactly 101 entries. Fewer makes Array.Copy throw, and more
            // makes the scaling loops index past the 101-slot copy.
            Array.Copy(SlopCompSlop, sloapcompx, 101);
            if (IoutProgType == 2)
            { for (int i = 0; i < SlopCompSlop.Count(); ++i)
                {
                    // Each ramp entry is scaled by IlimRangeSelectedMaxValue/IlimOfSlopeCompSlope.
                    // For example, 20 over 10 doubles every entry.
                    sloapcompx[i] = SlopCompSlop[i] * (IlimRangeSelectedMaxValue / IlimOfSlopeCompSlope);
                } }
            else
            { for (int i = 0; i < SlopCompSlop.Count(); ++i)
                {
                    // Otherwise the scale is Ilim/IlimOfSlopeCompSlope. Both loops overwrite every
                    // entry that Array.Copy placed.
                    sloapcompx[i] = SlopCompSlop[i] * (Ilim / IlimOfSlopeCompSlope);
                } }
            // Compensation ramp at the operating duty, in the same units as the slope terms below.
            double slpcompu = sloapcompx[Vdx];
            // Rising sensed slope per period for resistor sensing, (Vin − Vo)·Rsense/(Lo·Fs).
            double firsterm = (Vin - Vo) / ((Lo / Rsense) * Fs);
            // The same rising slope as seen across the RC network, (Vin − Vo)/(SenseRs·SenseC·Fs).
            // It is the default for code 0, code 2 and unknown codes.
            double secondterm = (Vin - Vo) / (SenseRs * SenseC * Fs);
            double thirdterm = secondterm;
            if (CurrentSensingConfigurationType == 0)
            {
                thirdterm = secondterm;
            }
            else if (CurrentSensingConfigurationType == 1 )
            {
                bool ultraLowDCRSensing = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
                if (ultraLowDCRSensing)
                {
                    // Ultra-low sensing measures the slope on the RC network even with a sense
                    // resistor, so the RC form replaces the resistor form.
                    firsterm = (Vin - Vo) / (SenseRs * SenseC * Fs);
                    thirdterm = firsterm;
                }
                else
                {
                    thirdterm = firsterm;
                }
            }
            // Falling slopes use Vo in place of Vin − Vo. Only valley mode uses them; code 1 takes
            // the resistor form, and the other codes take the RC form.
            double frstermx = (Vo) / ((Lo / Rsense) * Fs);
            double scdtermx = (Vo) / (SenseRs * SenseC * Fs);
            double trdtermx = scdtermx;
            if (CurrentSensingConfigurationType == 0)
            {
                trdtermx = scdtermx;
            }
            else if (CurrentSensingConfigurationType == 1)
            {
                trdtermx = frstermx;
            }


            // Peak-mode gain 1/(Se + Sn). For example, ramp 0.2 and slope 0.3 give Fm = 2. The
            // same form is the default for unknown control types.
            double Fm_result = 1 / (slpcompu + thirdterm);

            switch (ControlType)
            {
                case "PeakCurrentMode":
                    Fm_result = 1 / (slpcompu + thirdterm);
                    break;
                case "VoltageMode":
                    // Voltage mode ignores the current slopes and uses the modulator amplitude
                    // factor Amod divided by Vin.
                    Fm_result = Amod / Vin;
                    break;
                case "AverageCurrentMode":
                    // Average mode uses only the compensation ramp.
                    Fm_result = 1 / slpcompu;
                    break;
                case "ValleyCurrentMode":
                    // Valley mode uses duty over the falling slope, except Buck-Boost, which falls
                    // back to the peak-style sum with the falling slope.
                    Fm_result = Vd / trdtermx;
                    if (PartTopology == "Buck-Boost")
                    {
                        Fm_result = 1 / (slpcompu + trdtermx);
                    }
                    break;
                default:
                    Fm_result = 1 / (slpcompu + thirdterm);
                    break;
            }

            return Fm_result;

        }

        public Complex He(double freq, double Fs)
        {
            // Sampling function
            Complex Ts = new Complex(Math.Cos(2 * pi * freq / Fs), Math.Sin(2 * pi * freq / Fs));
            // Sampling gain s/(Fs·(e^{s/Fs} − 1)); the complex exponential is built from cos and
            // sin of 2π·freq/Fs. It tends to 1 at low frequency, and at freq = Fs/2 it equals
            // −jπ/2, magnitude about 1.57. At freq = 0 and at every multiple of Fs the denominator
            // is zero.
            Complex result = s(freq) / (Fs * (Ts - 1));
            return result;
        }


        // Feedback Network
        public Complex K1(double freq, double CurrentSensingConfigurationType, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3)
        {
            // Non-inverting gain of the current-sense amplifier for code 3: (Z1 + Z2)/Z1 = 1 +
            // Z2/Z1. Every other code returns 1.
            Complex K1_result = 1;
            if (CurrentSensingConfigurationType != 3)
            {
                K1_result = 1;
            }
            else
            {
                Complex K1_result0 =  CurrentSensingAmpRcs1;
                if ((CurrentSensingAmpRcs3 != 0) && (CurrentSensingAmpCcs3 != 0))
                {
                    // When both Rcs3 and Ccs3 are nonzero, Z1 becomes Rcs1 in parallel with the
                    // series branch Rcs3 + 1/(s·Ccs3). Otherwise Z1 stays Rcs1.
                    K1_result0 = 1 / (1 / (CurrentSensingAmpRcs3 + (1 / (s(freq) * CurrentSensingAmpCcs3))) + (1 / CurrentSensingAmpRcs1));
                }
                // The feedback impedance Z2 is the series branch Rcs2 + 1/(s·Ccs1) in parallel
                // with Ccs2.
                Complex Z2 = 1 / ((1 / (CurrentSensingAmpRcs2 + (1 / (s(freq) * CurrentSensingAmpCcs1)))) + s(freq) * CurrentSensingAmpCcs2);
                K1_result = (K1_result0 + Z2) / K1_result0;
            }
            return K1_result;
        }

        public Complex K2(double freq, double CurrentSensingConfigurationType, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3)
        {
            // Inverting gain of the same amplifier network as K1, Z2/Z1, for code 3. Ti uses this
            // form, while Gcv uses K1 in average mode. Every other code returns 1.
            Complex K2_result = 1;
            if (CurrentSensingConfigurationType != 3)
            {
                K2_result = 1;
            }
            else
            {
                Complex Z1 = CurrentSensingAmpRcs1;
                if ((CurrentSensingAmpRcs3 != 0) && (CurrentSensingAmpCcs3 != 0))
                {
                    Z1 = 1 / (1 / (CurrentSensingAmpRcs3 + (1 / (s(freq) * CurrentSensingAmpCcs3))) + (1 / CurrentSensingAmpRcs1));
                }
                Complex Z2 = 1 / ((1 / (CurrentSensingAmpRcs2 + 1 / (s(freq) * CurrentSensingAmpCcs1))) + s(freq) * CurrentSensingAmpCcs2);
                K2_result = Z2 / Z1;
            }
            return K2_result;
        }

        public Complex GceaFilter(double freq, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter)
        {
            // First-order RC low-pass written as Zc/(R + Zc) = 1/(1 + s·R·C). If either part is
            // zero the filter is bypassed with gain 1. For example, R = 1 kΩ and C = 1 nF put the
            // corner near 159 kHz.
            Complex GceaFilter_result = 1;
            if ((CurrentSensingAmpRceaFilter == 0) || (CurrentSensingAmpCceaFilter == 0))
            {
                GceaFilter_result = 1;
            }
            else
            {
                GceaFilter_result = (1 / (s(freq) * CurrentSensingAmpCceaFilter)) / (CurrentSensingAmpRceaFilter + 1 / (s(freq) * CurrentSensingAmpCceaFilter));
            }
            return GceaFilter_result;
        }

        //// Transfer Function
        public Complex Ti(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                            double Vin, double Vo, double Io, double Fs, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop,
                            double Rsense, double CurrentSensingConfigurationType, double Ilim, double IlimOfSlopeCompSlope, double NPh,
                            string ControlType, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
                            double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, bool IsSynchronous, double TonMin, double RdsOnControl, double Vdiode, string PartTopology, 
                            double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod, 
                            string Mode, bool HasNoKcGainForStdDCRSensing, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2,
                            double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter,
                            double CurrentSensingAmpCceaFilter, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC,
                            double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {

            // Current-loop gain: modulator times current-per-duty times sampling gain times sensed
            // resistance per phase. Fm returns a real value, which is wrapped in a Complex with
            // zero imaginary part.
            Complex FmLocal = new Complex(Fm(freq, Vin, Vo, Fs, SenseC, SenseRs, SenseRp, SlopCompSlop, 
                Rsense, Lo, CurrentSensingConfigurationType, Ilim, IlimOfSlopeCompSlope, 
                ControlType, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, Amod, Mode, 
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing), 0);
            Complex Gidx = Gid(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                            Vin, Vo, Io, Lo, DCR, NPh, IsSynchronous, TonMin, RdsOnControl, Vdiode, Fs, 
                            Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);
            Complex Hex = He(freq, Fs);
            Complex Kix = Ki(freq, Lo, DCR, SenseC, SenseRs, SenseRp, 
                CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, SenseCdcr2, dcrSensingNetworkHasCdcr2,
                HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, Rsense, SenseRpDC);

            // Code 0, code 2 and unknown codes use the DCR scaled by the Ki network. Code 1 uses
            // Rsense with Ki = 1, or with the ultra-low network. Both products are divided by NPh.
            Complex Ti_result = FmLocal * Gidx * Hex * (Kix * DCR / NPh);
            Complex Ti_result_Rs = FmLocal * Gidx * Hex * (Kix * Rsense / NPh);

            if (CurrentSensingConfigurationType == 0)
            {
                Ti_result = FmLocal * Gidx * Hex * (Kix * DCR / NPh);
            }
            else if (CurrentSensingConfigurationType == 1)
            {
                Ti_result = Ti_result_Rs;
            }

            // Current Sensing Amp Filter Enabled
            if (CurrentSensingConfigurationType == 3)
            {          
                // For code 3, the sensed gain is Rsense·Gm·Rx, times the inverting amplifier
                // network K2 and the optional RC filter. This replaces the Ki-based product.
                Complex TiU1 = Rsense * CurrentSensingAmpGm * CurrentSensingAmpRx;
                Complex TiU2 = K2(freq, CurrentSensingConfigurationType, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3);
                Complex TiU3 = GceaFilter(freq, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter);

                Ti_result = FmLocal * Gidx * Hex * (TiU2 * TiU1) * TiU3;
            }

            return Ti_result;

        }

        /// <summary>
        /// Sampling or feedforward gain Kr, which enters Gcv's denominator as −Kr·Fm·Gvd. It does
        /// not depend on frequency. For example, Rsense = 5 mΩ, Fs = 500 kHz and Lo = 1 µH give
        /// Krotc = 0.005/(2·5e5·1e-6) = 0.005.
        /// </summary>
        public double Kr(double Fs, double SenseRs, double SenseC, double Rsense, double Lo, double CurrentSensingConfigurationType, string ControlType, double Vo, double Vin, 
            string PartTopology, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing)
        {
            bool ultraLowDCRSensing = (CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing);
            double VdLocal = Vo / Vin;
            double Krotc = Rsense / (2 * Fs * Lo);
            // The RC-network form 1/(2·Fs·SenseRs·SenseC). It is the default for code 0, code 2
            // and unknown codes.
            double Krotr = 1 / (2 * Fs * SenseRs * SenseC);
            double Krot = Krotr;
            if (CurrentSensingConfigurationType == 0)
            {
                Krot = Krotr;
            }
            else if (CurrentSensingConfigurationType == 1)
            {
                if (ultraLowDCRSensing)
                {
                    // Ultra-low sensing with code 1 measures through the RC network, so the
                    // resistor form is replaced by the RC form.
                    Krotc = 1 / (2 * Fs * SenseRs * SenseC);
                    Krot = Krotc;
                }
                else
                {
                    Krot = Krotc;
                }
            }
            else if (CurrentSensingConfigurationType == 2)
            {
                if (ultraLowDCRSensing)
                {
                    Krotr = 1 / (2 * Fs * SenseRs * SenseC);
                    Krot = Krotr;
                }
            }

            // Valley-mode variants scale the same forms by (2 − Vo/Vin). Code 1 takes the resistor
            // form, and the other codes take the RC form.
            double KrCur = (2 - VdLocal) * (Rsense / (2 * Fs * Lo));
            double KrV = (2 - VdLocal) * (1 / (2 * Fs * SenseRs * SenseC));
            double KrValley = KrV;
            if (CurrentSensingConfigurationType == 0)
            {
                KrValley = KrV;
            }
            else if (CurrentSensingConfigurationType == 1)
            {
                KrValley = KrCur;
            }

            double Kr_result = Krot;

            // Valley mode uses the (2 − D) form except in Buck-Boost. Peak, voltage, average and
            // unknown types all use Krot.
            switch (ControlType)
            {
                case "PeakCurrentMode":
                    Kr_result = Krot;
                    break;
                case "ValleyCurrentMode":
                    Kr_result = KrValley;
                    if (PartTopology == "Buck-Boost")
                    {
                        Kr_result = Krot;
                    }
                    break;
                case "VoltageMode":
                    Kr_result = Krot;
                    break;
                default:
                    Kr_result = Krot;
                    break;
            }
            return Kr_result;

        }

        /// <summary>
        /// Extra phase term for valley mode, e^{j·2π·f·Td} with Td = (1 − D)·Ts/2. For example, D =
        /// 0.25 at Fs = 1 MHz gives Td = 0.375 µs. All other modes, and Buck-Boost valley, return
        /// 1.
        /// </summary>
        public Complex Fc(double freq, double Fs, double Vin, double Vo, string ControlType, string PartTopology)
        {
            double Vd = Vo / Vin;
            double Ts = 1 / Fs;
            double Td = ((1 - Vd) * Ts) / 2;
            Complex Fcx = new Complex(Math.Cos(2 * pi * freq * Td), Math.Sin(2 * pi * freq * Td));
            Complex Fc1 = new Complex(1, 0);
            Complex Fc2 = Fcx;
            Complex Fc3 = new Complex(1, 0);
            Complex Fc_result = Fc1;
            switch (ControlType)
            {
                case "PeakCurrentMode":
                    Fc_result = Fc1;
                    break;
                case "ValleyCurrentMode":
                    Fc_result = Fc2;
                    if (PartTopology == "Buck-Boost")
                    {
                        Fc_result = Fc1;
                    }
                    break;
                case "VoltageMode":
                    Fc_result = Fc1;
                    break;
                case "AverageCurrentMode":
                    Fc_result = Fc3;
                    break;
                default:
                    Fc_result = Fc1;
                    break;
            }
            return Fc_result;
        }

        /// <summary>
        /// Control-to-output gain of the closed current loop, Fm·Gvd·Ath·Fc/(1 + Ti − Kr·Fm·Gvd).
        /// Average mode replaces it with Fm·Gvd·K1/(1 + Ti), and voltage mode with the open path
        /// Fm·Gvd.
        /// </summary>
        public Complex Gcv(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
            double Vin, double Vo, double Io, double Fs, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop,
            double Rsense, double CurrentSensingConfigurationType, double Ilim, double Vith, double IlimOfSlopeCompSlope,
            double NPh, string ControlType, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
            double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, bool IsSynchronous, double TonMin, double RdsOnControl, double Vdiode, string PartTopology, 
            double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod, 
            string Mode, bool HasNoKcGainForStdDCRSensing, bool HasAthFixed, double FixedAth, double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2,
            double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter, 
            bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC, 
            double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {
            // Ath converts the control voltage to current limit: Ilim/Vith, or
            // IlimRangeSelectedMaxValue/Vith when IoutProgType is 2. For example, 30/1.5 = 20.
            double AthLocal = Ilim / Vith;
            if (IoutProgType == 2) { AthLocal = IlimRangeSelectedMaxValue / Vith; }

            // A fixed Ath overrides both ratios, but the DC-path gain below is still applied.
            if (HasAthFixed)
                AthLocal = FixedAth;

            if (CurrentSensingConfigurationType == 2)
            {
                // Code 2 always multiplies by Kc, so 20 becomes 40 with Kc = 2.
                AthLocal = AthLocal * CurrentSenseDCPathGainKc;
            }
            else
            {
                // Other codes multiply by Kc only when it differs from 1 and the part does not
                // declare that standard DCR sensing has no Kc gain.
                if ((CurrentSenseDCPathGainKc != 1) && (!HasNoKcGainForStdDCRSensing))
                {
                    AthLocal = AthLocal * CurrentSenseDCPathGainKc;
                }
            }

            double Fmx = Fm(freq, Vin, Vo, Fs, SenseC, SenseRs, SenseRp, SlopCompSlop,
                Rsense, Lo, CurrentSensingConfigurationType, Ilim, IlimOfSlopeCompSlope,
                ControlType, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue,Amod, Mode, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing);

            Complex Fmxc = new Complex(Fmx, 0);
            Complex Gvdr = Gvd(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                            Vin, Vo, Io, Lo, DCR, NPh, IsSynchronous, TonMin, RdsOnControl, Vdiode, Fs,
                            Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);
            Complex Tix = Ti(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                            Vin, Vo, Io, Fs, Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop,
                            Rsense, CurrentSensingConfigurationType, Ilim, IlimOfSlopeCompSlope, NPh, ControlType,
                            CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx,
                            IsSynchronous, TonMin, RdsOnControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, 
                            SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2,
                            CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter,
                            CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC ,Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);


            double Krx = Kr(Fs, SenseRs, SenseC, Rsense, Lo, CurrentSensingConfigurationType, ControlType, Vo, Vin, PartTopology, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing);
            Complex Krxc = new Complex(Krx, 0);
            Complex Fcx = Fc(freq, Fs, Vin, Vo, ControlType, PartTopology);

            // Ti carries the current-loop gain, and the Kr term subtracts the sampling feedback,
            // both in the denominator. Ath turns the error-amplifier output into an
            // inductor-current command.
            Complex Gcv_result = Fmxc * Gvdr * AthLocal * Fcx / (1 + Tix - Krxc * Fmxc * Gvdr);

            if (ControlType == "AverageCurrentMode")
            {
                Complex K1x = K1(freq, CurrentSensingConfigurationType, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3);
                Gcv_result = Fmxc * Gvdr * K1x / (1 + Tix);
            }
            else if (ControlType == "VoltageMode")
            {
                Gcv_result = Fmxc * Gvdr;
            }

            return Gcv_result;

        }

        /// <summary>
        /// Feedback divider from the output to the error amplifier. Internal capacitances are added
        /// to the external ones first, which changes only this call's copies.
        /// </summary>
        public Complex Kdiv(double freq, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual,
            int VoutProgType, double RemoteSenseAmpR, double IntCfbTop, double IntCfbBot)
        {
            
            if (IntCfbTop != 0)                         //internal C2T and C2B are added to the external C2T and C2B
                CfbTopActual = CfbTopActual + IntCfbTop;

            if (IntCfbBot != 0)
                CfbBotActual = CfbBotActual + IntCfbBot;

            Complex Kdiv_result = 0;
            if (VoutProgType != 3)
            {
                // Resistor divider Rb/(Rt + Rb) with a zero at 1/(Rt·Ct) and a pole at
                // 1/((Rt‖Rb)·(Ct + Cb)). For example, Rt = Rb = 10 kΩ with Ct = 0 gives 0.5 and a
                // pole at 1/(5 kΩ·Cb).
                Kdiv_result = (RfbBotActual / (RfbTopActual + RfbBotActual)) * (((RfbTopActual * CfbTopActual) * s(freq) + 1) / ((RfbTopActual * RfbBotActual * (CfbTopActual + CfbBotActual)) * s(freq) / (RfbTopActual + RfbBotActual) + 1));
            }
            else if (VoutProgType == 3)        // output voltage programmed by differential remote sense with kdiv
            {
                // Impedance of the top resistor in parallel with its capacitor.
                Complex C2TM2 = RfbTopActual / ((RfbTopActual * CfbTopActual) * s(freq) + 1);
                Complex C2TM11 = ((RemoteSenseAmpR * CfbBotActual) * s(freq) + 1) / (2 * RemoteSenseAmpR);
                Complex C2TM1cc = (2 / RfbBotActual);
                // The first product is multiplied by zero, so C2TM1c reduces to
                // RemoteSenseAmpR·s²·CfbBot².
                Complex C2TM1c = (0 * RemoteSenseAmpR) * (1 + s(freq) * CfbBotActual * (3) * RemoteSenseAmpR) + RemoteSenseAmpR * (s(freq) * s(freq)) * (Math.Pow(CfbBotActual, 2));
                Complex C2TM1d = 1 + s(freq) * CfbBotActual * (2) * RemoteSenseAmpR;
                Complex C2TM1 = C2TM11 + C2TM1cc + C2TM1c / C2TM1d;
                // C2TM1 acts as the admittance of the remote-sense amplifier input network, so
                // 1/(Ztop·Y + 1) forms the divider ratio.
                Complex C2TM3 = 1 / (C2TM2 * (C2TM1) + 1);
                Kdiv_result = C2TM3;
            }
            return Kdiv_result;
        }

        /// <summary>
        /// Error-amplifier gain. For current modes, the transconductance Gmphase drives the
        /// impedance Robottom ‖ 1/(s·Cthp) ‖ (Rthx + 1/(s·Cthx)), so the DC gain is
        /// Gmphase·Robottom. For example, Gm = 1 mS, NPh = 2 and Roth = 1 MΩ give 2 mS·500 kΩ =
        /// 1000. Voltage mode instead uses an op-amp type-III network.
        /// </summary>
        public Complex As(double freq, double Cthp, double IntCthp, double Cth, double IntCth,
                            double Rth, double IntRth, double Roth, double Gm, double CompConfigurationType,
                             bool CanDisableInterComp, bool HasInterComp, double Ccomp, double NPh, bool CanDisableOtherGmForPara,
            double NIc, string ControlType, double RfbTop, double R3, double C3, double R2, double C1, double C2, bool IncludeNonIdealEASpecs,
            double NonIdealEAAvol, double NonIdealEAGBW, double NonIdealEASlope, bool RthAreParalleledForPolyPhase, bool IsMasterSlave, double NPhSlave, bool ExcludeFBDividerGain, double R1_,
            bool HasInterCthpOnly, double CompensatorHFPole, bool CanDisableOtherRothForPara)
        {
            // Improved revisions on RoTH

            double Robottom = Roth / NPh;
            // One amplifier per phase, so transconductances add and output resistances combine in
            // parallel.
            double Gmphase = Gm * NPh;
            if(CanDisableOtherRothForPara)
            {
                Robottom = Roth / NIc;
            }
            // When the other amplifiers can be disabled, NIc of them count instead of NPh. This
            // branch takes precedence over the master-slave case, which counts NPh − NPhSlave for
            // both Gm and Roth.
            if (CanDisableOtherGmForPara)
            {
                Gmphase = Gm * NIc;
            }
            else if(IsMasterSlave)
            {
                double NPhx = NPh - NPhSlave;
                Gmphase = Gm * NPhx;
                Robottom = Roth / NPhx;
            }

            double Rthx = Rth;
            double Cthx = Cth;
            double Cthpx = Cthp;

            // Improved revisions on RTH, CTH and CTHP with inter-loop current sharing
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                {
                    if (CompConfigurationType == 0)
                    {
                        Rthx = Rth;
                        Cthx = Cth;
                        Cthpx = Cthp;
                    }
                    else if (CompConfigurationType == 1)
                    {
                        // The internal network is counted once per phase: resistors in parallel
                        // divide by NPh and capacitors in parallel multiply by NPh. A
                        // CompConfigurationType other than 0 or 1 keeps the external parts.
                        Rthx = IntRth / NPh;
                        Cthx = IntCth * NPh;
                        Cthpx = IntCthp * NPh;
                    }
                }
                else
                {
                    Rthx = IntRth / NPh;
                    Cthx = IntCth * NPh;
                    // When internal compensation cannot be disabled, Ccomp adds to the parallel
                    // internal Cthp.
                    Cthpx = IntCthp * NPh + Ccomp;
                }
            }
            else
            {
                // Improved revisions on Feedback Network RTH, CTH and CTHP without inter-loop current sharing
                if (HasInterCthpOnly)
                {
                    Rthx = Rth;
                    Cthx = Cth;
                    // Internal Cthp only: the phases' internal Cthp values add to the external
                    // Cthp, and Rth and Cth stay external.
                    Cthpx = IntCthp * NPh + Cthp;
                }
                else
                {
                    Rthx = Rth;
                    Cthx = Cth;
                    Cthpx = Cthp;
                }

            }
            // Improved revisions on RThx when RTH are paralleled in poly-phase, where Rthx = Rth / NPhase
            if (RthAreParalleledForPolyPhase)
            {
                // Paralleled Rth resistors override the Rthx chosen above, dividing by all phases
                // or by the master phases only.
                Rthx = Rth / NPh;
                if (IsMasterSlave)
                {
                    double NPhx = NPh - NPhSlave;
                    Rthx = Rth / NPhx;
                }
            }
            switch (ControlType)
            {
                case "PeakCurrentMode":
                    // The series Rth-Cth branch has admittance s·Cth/(1 + s·Rth·Cth). Adding 1/Ro
                    // and s·Cthp gives the total admittance that Gm drives.
                    return Gmphase / ((1 / Robottom) + Cthpx * s(freq) + Cthx * s(freq) / ((Rthx * Cthx) * s(freq) + 1));
                case "ValleyCurrentMode":
                    return Gmphase / ((1 / Robottom) + Cthpx * s(freq) + Cthx * s(freq) / ((Rthx * Cthx) * s(freq) + 1));
                case "AverageCurrentMode":
                    if (CompensatorHFPole != 0)
                    {
                        Complex AsPeak = Gmphase / ((1 / Robottom) + Cthpx * s(freq) + Cthx * s(freq) / ((Rthx * Cthx) * s(freq) + 1));
                        // The optional high-frequency pole is given in hertz and converted to
                        // rad/s.
                        Complex AsHFPole = 1 / (1 + s(freq) / (2 * pi * CompensatorHFPole));
                        return AsPeak * AsHFPole;
                    }
                    else
                    {
                        return Gmphase / ((1 / Robottom) + Cthpx * s(freq) + Cthx * s(freq) / ((Rthx * Cthx) * s(freq) + 1));
                    }
                case "VoltageMode":
                    double RfbTopx;
                    // The input resistor of the voltage-mode compensator is RfbTop when the
                    // divider gain is excluded, and R1_ otherwise.
                    if (ExcludeFBDividerGain)
                    {
                        RfbTopx = RfbTop;
                    }
                    else
                    {
                        RfbTopx = R1_;
                    }
                    // Type-III corner terms in rad/s: f1 is the integrator gain, f3 and f5 are the
                    // zeros, and f2 and f4 are the poles. They are used as 1 + s/f below.
                    double f1 = 1 / (RfbTopx * (C1 + C2));
                    double f2 = 1 / (R3 * C3);
                    double f3 = 1 / (R2 * C1);
                    double f4 = (C1 + C2) / (R2 * (C1 * C2));
                    double f5 = 1 / (C3 * (RfbTopx + R3));
                    if (IncludeNonIdealEASpecs)
                    {
                        double Avol = NonIdealEAAvol;
                        double GBW = NonIdealEAGBW;
                        double Slope = NonIdealEASlope;
                        // The open-loop gain in dB divided by the roll-off slope gives decades, so
                        // the dominant pole is GBW/10^decade. For example, Avol = 80 with Slope =
                        // 20 gives 4 decades and a linear gain of 10^4.
                        double decade = Avol / Slope;
                        double fp = GBW / Math.Pow(10, decade);
                        double Avolv = Math.Pow(10, Avol / 20);
                        double iop = 2 * pi * fp;
                        Complex aol = Avolv / (1 + s(freq) / iop);
                        Complex rcs = R2 + 1 / (s(freq) * C1);
                        Complex ccs = 1 / (s(freq) * C2);
                        Complex rc1 = rcs * ccs / (rcs + ccs);
                        Complex rsc = RfbTopx;
                        Complex rsce = R3 + 1 / (s(freq) * C3);
                        Complex rsc1 = rsc * rsce / (rsc + rsce);
                        // Ideal inverting gain Zf/Zi. Here Zf is (R2 + 1/(s·C1)) in parallel with
                        // C2, and Zi is the input resistor in parallel with (R3 + 1/(s·C3)).
                        Complex m1 = rc1 / rsc1;
                        // Finite-gain correction 1/(1 + (1 + Zf/Zi)/A). It approaches 1 as A grows
                        // large.
                        Complex m2 = 1 / (1 + (1 + rc1 / rsc1) / aol);
                        Complex Tvx = m1 * m2;
                        return Tvx;
                    }
                    else
                    {
                        // Ideal type-III response, with the integrator f1/s times two zero terms
                        // over two pole terms.
                        return f1 / s(freq) * ((1 + s(freq) / f3) * (1 + s(freq) / f5)) / ((1 + s(freq) / f2) * (1 + s(freq) / f4));
                    }
                default:
                    return Gmphase / ((1 / Robottom) + Cthpx * s(freq) + Cthx * s(freq) / ((Rthx * Cthx) * s(freq) + 1));
            }
        }

        /// <summary>
        /// Voltage loop gain: divider times error amplifier times control-to-output, and for most
        /// modes an op-amp pole at OpAmpHFPole hertz. In those branches OpAmpHFPole is a divisor
        /// inside the pole term.
        /// </summary>
        public Complex Tv(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,     // Loop Transfer Function, Tv = Kdiv*Av*Gcv
            double Vin, double Vo, double Io, double Fs, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop,
            double Ilim, double Vith, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual,
            double Cthp, double IntCthp, double Cth, double IntCth, double Rth, double IntRth, double Roth, double Gm, double Rsense, double CurrentSensingConfigurationType,
                            double CompConfigurationType, bool CanDisableInterComp, bool HasInterComp, double Ccomp, double IlimOfSlopeCompSlope, double NPh, double OpAmpHFPole,
                            string ControlType, bool CanDisableOtherGmForPara, double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
                            double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
                            bool IsSynchronous, double TonMin, double RdsOnControl, double Vdiode, string PartTopology, 
                            double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR,
                            double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod, double RfbTop, double R3, double C3, double R2, double C1, double C2,
                            bool IncludeNonIdealEASpecs, double NonIdealEAAvol, double NonIdealEAGBW, double NonIdealEASlope, string Mode, bool HasNoKcGainForStdDCRSensing, bool HasAthFixed, double FixedAth,
                            bool RthAreParalleledForPolyPhase, bool IsMasterSlave, double NPhSlave,
                            double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, bool ExcludeFBDividerGain, double R1, bool HasInterCthpOnly,
                            double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter,
                            double CompensatorHFPole, double IntCfbTop, double IntCfbBot
            , bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC , bool CanDisableOtherRothForPara,
            double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {
            Complex Kdivx = Kdiv(freq, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual, VoutProgType, RemoteSenseAmpR, IntCfbTop, IntCfbBot);
            Complex Asx = As(freq, Cthp, IntCthp, Cth, IntCth, Rth, IntRth, Roth, Gm, CompConfigurationType,
                            CanDisableInterComp, HasInterComp, Ccomp, NPh, CanDisableOtherGmForPara, NIc, ControlType, RfbTop, R3, C3, R2, C1, C2, IncludeNonIdealEASpecs,
                            NonIdealEAAvol, NonIdealEAGBW, NonIdealEASlope, RthAreParalleledForPolyPhase, IsMasterSlave,
                            NPhSlave, ExcludeFBDividerGain, R1, HasInterCthpOnly, CompensatorHFPole, CanDisableOtherRothForPara);
            Complex Gcvx = Gcv(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                Vin, Vo, Io, Fs, Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop,
                Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType,
                CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx,
                IsSynchronous, TonMin, RdsOnControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, 
                SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth, CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, 
                CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC,
                Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);

            switch (ControlType)
            {
                case "PeakCurrentMode":
                    // Peak and valley modes can leave out Kdiv. Average mode and unknown types
                    // always include it.
                    if (ExcludeFBDividerGain)
                    {
                        Complex Tv_resultPeak = Asx * Gcvx * (1 / (1 + s(freq) / (2 * pi * OpAmpHFPole)));
                        return Tv_resultPeak;
                    }
                    else
                    {
                        Complex Tv_resultPeak = Kdivx * Asx * Gcvx * (1 / (1 + s(freq) / (2 * pi * OpAmpHFPole)));
                        return Tv_resultPeak;
                    }
                case "ValleyCurrentMode":
                    if (ExcludeFBDividerGain)
                    {
                        Complex Tv_resultVally = Asx * Gcvx * (1 / (1 + s(freq) / (2 * pi * OpAmpHFPole)));
                        return Tv_resultVally;
                    }
                    else
                    {
                        Complex Tv_resultVally = Kdivx * Asx * Gcvx * (1 / (1 + s(freq) / (2 * pi * OpAmpHFPole)));
                        return Tv_resultVally;
                    }
                case "VoltageMode":
                    // Voltage mode has no op-amp pole term, because As already models the
                    // finite-gain amplifier in that case.
                    if (ExcludeFBDividerGain)
                    {
                        Complex Tv_resultVoltage = Asx * Gcvx;
                        return Tv_resultVoltage;
                    }
                    else
                    {
                        Complex Tv_resultVoltage = Asx * Kdivx * Gcvx;
                        return Tv_resultVoltage;
                    }
                case "AverageCurrentMode":
                    Complex Tv_resultAverage = Asx * Kdivx * Gcvx * (1 / (1 + s(freq) / (2 * pi * OpAmpHFPole)));
                    return Tv_resultAverage;
                default:
                    Complex Tv_result = Asx * Kdivx * Gcvx * (1 / (1 + s(freq) / (2 * pi * OpAmpHFPole)));
                    return Tv_result;
            }

        }

        /// <summary>
        /// Closed-loop output impedance. Voltage mode divides the open-loop impedance by 1 + Tv.
        /// Current modes solve the loop directly, with the current loop seen as extra series
        /// resistance and the voltage loop acting through Gvi.
        /// </summary>
        public Complex OutputImpedance(double freq, double Vin, double Io, double NPh, double Vo, double Fs, double Lo, double DCR, double SenseRp, double SenseRs, double SenseC,
                                        double[] SlopCompSlop, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                                       double Roth, double Gm, double Cthp, double IntCthp, double Cth, double IntCth, double Rth, double IntRth, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double Rsense,
                                       double CurrentSensingConfigurationType, double CompConfigurationType, bool CanDisableInterComp, bool HasInterComp, double Ccomp, double Ilim, double Vith,
                                       double IlimOfSlopeCompSlope, string ControlType, bool CanDisableOtherGmForPara, double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, string PartTopology, double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR,
                                       double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod, double RfbTop, double R3, double C3, double R2, double C1, double C2,
                                       double OpAmpHFPole, bool IsSynchronous, double TonMin, double Vdiode,
                                       bool IncludeNonIdealEASpecs, double NonIdealEAAvol, double NonIdealEAGBW, double NonIdealEASlope, string Mode, bool HasNoKcGainForStdDCRSensing, bool HasAthFixed, double FixedAth,
                                       bool RthAreParalleledForPolyPhase, bool IsMasterSlave, double NPhSlave,
                                       double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, bool ExcludeFBDividerGain, double R1, bool HasInterCthpOnly,
                                       double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter,
                                       double CompensatorHFPole, double IntCfbTop, double IntCfbBot, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC, bool CanDisableOtherRothForPara,
                                       double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {
            // Calculating Zout
            Complex Gvi_result = Gvi(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc, Vo, Io, Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);
            if (ControlType == "VoltageMode")
            {
                // Open-loop impedance: the paralleled phase inductance and DCR in parallel with
                // the output-side impedance Gvi.
                Complex Exc1a = ((Lo / NPh) * s(freq) + (DCR / NPh));
                Complex Exc1ax = Exc1a * (Gvi_result);
                Complex Exc1ay = ((Lo / NPh) * s(freq) + (DCR / NPh)) + (Gvi_result);
                Complex Exc1ax_div_Exc1ay = Exc1ax / Exc1ay;

                Complex TvX = Tv(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                Vin, Vo, Io, Fs, Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop,
                Ilim, Vith, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual,
                Cthp, IntCthp, Cth, IntCth, Rth, IntRth, Roth, Gm, Rsense, CurrentSensingConfigurationType,
                                CompConfigurationType, CanDisableInterComp, HasInterComp, Ccomp, IlimOfSlopeCompSlope, NPh, OpAmpHFPole, ControlType, CanDisableOtherGmForPara, NIc, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC,
                                UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx,
                                IsSynchronous, TonMin, RdsControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, VoutProgType, RemoteSenseAmpR,
                                SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, RfbTop, R3, C3, R2, C1, C2, IncludeNonIdealEASpecs,
                                NonIdealEAAvol, NonIdealEAGBW, NonIdealEASlope, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth,
                                RthAreParalleledForPolyPhase, IsMasterSlave, NPhSlave, CurrentSensingAmpRx,
                                CurrentSensingAmpGm,
                                CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, ExcludeFBDividerGain, R1, HasInterCthpOnly,
                                CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter, CompensatorHFPole, IntCfbTop, IntCfbBot,
                                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC, CanDisableOtherRothForPara,
                                Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);

                Complex Tvsum = 1 + TvX;
                // The open-loop impedance is reduced by the return difference 1 + Tv.
                Complex Zout_result = Exc1ax_div_Exc1ay / Tvsum;
                return Zout_result;
            }
            else
            {
                // Ath is built exactly as in Gcv: the current-limit ratio, then the fixed
                // override, then Kc by sensing code.
                double AthLocal = Ilim / Vith;
                if (IoutProgType == 2) { AthLocal = IlimRangeSelectedMaxValue / Vith; }

                if (HasAthFixed)
                    AthLocal = FixedAth;

                if (CurrentSensingConfigurationType == 2)
                {
                    AthLocal = AthLocal * CurrentSenseDCPathGainKc;
                }
                else
                {
                    if ((CurrentSenseDCPathGainKc != 1) && (!HasNoKcGainForStdDCRSensing))
                    {
                        AthLocal = AthLocal * CurrentSenseDCPathGainKc;
                    }
                }

                double Fmx = Fm(freq, Vin, Vo, Fs, SenseC, SenseRs, SenseRp, SlopCompSlop,
                    Rsense, Lo, CurrentSensingConfigurationType, Ilim, IlimOfSlopeCompSlope,
                    ControlType, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue,Amod, Mode, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing);
                Complex Fmxc = new Complex(Fmx, 0);

                double Krx = Kr(Fs, SenseRs, SenseC, Rsense, Lo, CurrentSensingConfigurationType, ControlType, Vo, Vin, PartTopology, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing);
                Complex Krxc = new Complex(Krx, 0);

                // Average mode uses unity in place of the Kr sampling gain.
                if (ControlType == "AverageCurrentMode")
                    Krxc = new Complex(1, 0);

                Complex Hex = He(freq, Fs);

                Complex Kdivx = Kdiv(freq, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual, VoutProgType, RemoteSenseAmpR, IntCfbTop, IntCfbBot);
                Complex Asx = As(freq, Cthp, IntCthp, Cth, IntCth, Rth, IntRth, Roth, Gm, CompConfigurationType,
                                CanDisableInterComp, HasInterComp, Ccomp, NPh, CanDisableOtherGmForPara, NIc, ControlType, RfbTop, R3, C3, R2, C1, C2, IncludeNonIdealEASpecs,
                                NonIdealEAAvol, NonIdealEAGBW, NonIdealEASlope, RthAreParalleledForPolyPhase, IsMasterSlave,
                                NPhSlave, ExcludeFBDividerGain, R1, HasInterCthpOnly, CompensatorHFPole, CanDisableOtherRothForPara);
                Complex Fcx = Fc(freq, Fs, Vin, Vo, ControlType, PartTopology);
                Complex Kix = Ki(freq, Lo, DCR, SenseC, SenseRs, SenseRp,
                CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, SenseCdcr2, dcrSensingNetworkHasCdcr2,
                HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, Rsense, SenseRpDC);

                Complex DCRx = 0;

                // The effective sense resistance: Ki times DCR for codes 0 and 2, and Rsense for
                // codes 1 and 3. Any other code leaves it zero.
                if (CurrentSensingConfigurationType == 0)
                    DCRx = Kix * DCR;
                else if (CurrentSensingConfigurationType == 1)
                    DCRx = Rsense;
                else if (CurrentSensingConfigurationType == 2)
                    DCRx = Kix * DCR;
                else if (CurrentSensingConfigurationType == 3)
                    DCRx = Rsense;

                // The current loop adds Fm·Vin·DCRx·He/NPh to the phase impedance Zl. The result
                // is Zl·Gvi/(Zl + Gvi·(1 + Fm·Vin·(Ath·Kdiv·As·Fc − Kr))). With the voltage-loop
                // term zero it reduces to Zl in parallel with Gvi.
                Complex Zout_result = ((Lo / NPh) * s(freq) + Fmxc * Vin * DCRx / NPh * Hex + (DCR / NPh)) * Gvi_result / (((Lo / NPh) * s(freq) + Fmxc * Vin * DCRx / NPh * Hex + (DCR / NPh)) + (Gvi_result * (1 + Fmxc * Vin * (AthLocal * Kdivx * Asx * Fcx - Krxc))));

                return Zout_result;
            }
        }

        /////////////////////////////////////////////
        // Boost output impedance

        public Complex ZoBoost(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc)      // bulk capacitor in Ohm
        {
            // Same two-bank parallel capacitor impedance as Zo, used by the boost chain.
            Complex ZoB1 = (Cob * Numb) * s(freq) / ((ESLb * Cob) * s(freq) * s(freq) + (ESRb * Cob) * s(freq) + 1);
            Complex ZoB2 = (EquivCoc * EquivNumc) * s(freq) / ((EquivESLc * EquivCoc) * s(freq) * s(freq) + (EquivESRc * EquivCoc) * s(freq) + 1);
            Complex ZoBoost_result = 1 / (ZoB1 + ZoB2);
            return ZoBoost_result;
        }

        //Admittance
        public double YoBoost(double Vo, double Io)        //output resistance as load, Yo = Io/Vo;
        {
            // Load conductance Io/Vo for the boost chain.
            return Io / Vo;
        }

        /// <summary>
        /// Output-side impedance of the boost stage: the capacitors in parallel with the load
        /// resistance.
        /// </summary>
        public Complex GviBoost(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc, double Vo, double Io)
        {
            Complex Zol = ZoBoost(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc);
            double Yol = YoBoost(Vo, Io);
            return Zol / (Zol * Yol + 1);
        }

        // I to D - boost
        public Complex GidBoost(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                double Vin, double Vo, double Io, double Lo, double DCR, double NPh, bool IsSynchronous, double TonMin, double RdsOnControl, double Vdiode, double Fs,
                double RdsSync)
        {
            // Boost current-per-duty gain. The continuous or discontinuous model is chosen by
            // comparing the conduction parameter Bn = 2·La·Fs/R with the duty-based value X·(1 −
            // X)².
            Complex Gid_result = 0;

            double La = Lo / NPh;
            // Io of zero sets An to 10000000, because 1/YoBoost would divide by zero.
            Complex An = (Io == 0) ? 10000000 : (1 / YoBoost(Vo, Io));
            Complex Bn = 2 * La * Fs / An;
            Complex Bon = Vo / Vin;
            // Off-time term from Bn and the conversion ratio M = Vo/Vin. Complex.Sqrt keeps the
            // value defined when the radicand is negative.
            Complex Toff = Complex.Sqrt(Bn * (Complex.Pow(2 * Bon - 1, 2) - 1)) / 2;
            // Duty including the diode drop and the per-phase control-switch drop. Without losses
            // it is (Vo − Vin + Vdiode)/(Vo + Vdiode).
            Complex X = (Vo - Vin + Vdiode) / (Vo - RdsOnControl * Io / NPh * Vo / Vin + Vdiode);
            Complex Dx = X * Complex.Pow(1 - X, 2);
            // Discontinuous when |Bn| < |X(1 − X)²|. For example, X = 0.5 gives 0.125, so Bn = 0.1
            // is discontinuous when the stage is not synchronous. A synchronous stage always stays
            // continuous.
            bool isIndirectConduction = (Complex.Abs(Bn) < Complex.Abs(Dx));
            bool isDiscontinuous = !IsSynchronous && isIndirectConduction;

            if (!isDiscontinuous)
            {
                double Dx1c = (Vo - Vin + Io * Vo / Vin * RdsOnControl) / (Vo + (RdsOnControl - RdsSync) * Io * Vo / Vin);
                double r = DCR / NPh;
                Complex zx = s(freq) * La + r;
                Complex Gvd_result = GvdBoost(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                    Vin, Vo, Io, Lo, DCR, NPh, IsSynchronous, TonMin, RdsOnControl, Vdiode, Fs,
                    RdsSync);
                // Continuous case: inductor current per duty is (Vo − (1 − D)·Gvd)/(s·La + r),
                // because the switch node sees Vo scaled by the off fraction.
                Complex Gid_result_dicon = (Vo - (1 - Dx1c) * Gvd_result) / zx;
                Gid_result = Gid_result_dicon;
            }
            else
            {
                // Discontinuous coefficients: Toffx = 2·La·Fs/Toff², and c3, Gvid_dc and Gvid_zc
                // are built from M = Bon. They combine with GvdBoost's result over the phase
                // impedance plus Gvid_dc.
                Complex Toffx = (2 * La * Fs) / Complex.Pow(Toff, 2);
                double r = DCR / NPh;
                Complex zx = s(freq) * La + r;
                Complex c1 = 2 * Bon * Vin;
                Complex c2 = Toff * (Bon - 1) * Toffx;
                Complex c3 = c1 / c2;
                Complex c4 = Complex.Pow(Bon - 1, 2);
                Complex c5 = Complex.Pow(Bon, 2);
                Complex Gvid_dc = c4 * Toffx / c5;
                Complex Gvid_zc = 1 / (Complex.Pow(Bon - 1, 2) * Toffx);
                Complex Gvd_result = GvdBoost(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                    Vin, Vo, Io, Lo, DCR, NPh, IsSynchronous, TonMin, RdsOnControl, Vdiode, Fs,
                    RdsSync);
                Complex Gidz_num = c3 * Gvid_dc + Gvid_zc * Gvid_dc * Gvd_result;
                Complex Gidz_den = zx + Gvid_dc;
                Complex Gidz = Gidz_num / Gidz_den;

                Gid_result = Gidz;
            }
            return Gid_result;
        }

        // V to D - boost
        public Complex GvdBoost(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                double Vin, double Vo, double Io, double Lo, double DCR, double NPh, bool IsSynchronous, double TonMin, double RdsOnControl, double Vdiode, double Fs,
                double RdsSync)
        {
            // Boost control-to-output gain, using the same conduction-mode test as GidBoost. The
            // continuous form has a numerator −Ds + (1 − D)·Vo/zx that changes sign with
            // frequency.
            Complex GvdX_result = 0;

            double La = Lo / NPh;
            Complex An;
            if (Io == 0)
                An = 10000000;
            else
                An = (1 / YoBoost(Vo, Io));
            Complex Bn = 2 * La * Fs / An;
            Complex Bon = Vo / Vin;
            Complex Toff = Complex.Sqrt(Bn * (Complex.Pow(2 * Bon - 1, 2) - 1)) / 2;

            Complex X = (Vo - Vin + Vdiode) / (Vo - RdsOnControl * Io / NPh * Vo / Vin + Vdiode);
            Complex Dx = X * Complex.Pow(1 - X, 2);
            bool isIndirectConduction = (Complex.Abs(Bn) < Complex.Abs(Dx));
            bool isDiscontinuous = !IsSynchronous && isIndirectConduction;
            if (!isDiscontinuous)
            {
                double Dx1c = (Vo - Vin + Io * Vo / Vin * RdsOnControl) / (Vo + (RdsOnControl - RdsSync) * Io * Vo / Vin);
                // Average inductor current Io/(1 − D). For example, Io = 2 A at D = 0.5 gives 4 A.
                double Ds = Io / (1 - Dx1c);
                double r = DCR / NPh;
                Complex zx1 = s(freq) * La + r;
                Complex Gid = ZoBoost(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc);
                // The local named Gid holds the capacitor impedance; paralleled with the load An
                // it forms the output impedance.
                Complex Gidx1 = Gid * An / (Gid + An);


                Complex Gd_na = -Ds + (1 - Dx1c) * (Vo / zx1);
                Complex Gd_nb = Math.Pow(1 - Dx1c, 2);
                Complex Gd_nc = Gd_nb / zx1;
                Complex Gd_qa = 1 / Gidx1;

                // Gvd = (−Ds + (1 − D)·Vo/zx)/((1 − D)²/zx + 1/Zout). The reflected inductor
                // admittance (1 − D)²/zx and the output admittance share the denominator.
                Complex Gvd_result = Gd_na / (Gd_nc + Gd_qa);
                GvdX_result = Gvd_result;
            }
            else
            {
                // Discontinuous coefficients built from Toff, M and Vin. G1 and G2 scale the duty
                // and voltage terms, and Gvid_dc, Gvid_zc and the inductor impedance form the
                // parallel paths in the denominator.
                Complex Toffx = (2 * La * Fs) / Complex.Pow(Toff, 2);
                Complex Toffx1 = 2 * Vin / (Toff * (Bon - 1) * Toffx);
                Complex Toffx2 = 2 * Bon - 1;
                Complex Toffx3 = Complex.Pow(Bon - 1, 2);
                Complex G1 = Toffx2 / (Toffx3 * Toffx);
                double r = DCR / NPh;
                Complex zx1 = s(freq) * La + r;
                Complex G2 = 2 * Bon * Vin / (Toff * (Bon - 1) * Toffx);
                Complex Gvid_dc = Complex.Pow(Bon - 1, 2) * Toffx / Complex.Pow(Bon, 2);
                Complex Gid1 = ZoBoost(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc);
                Complex Gidz1 = Gid1 * An / (Gid1 + An);
                Complex Toffx3_mul_Toffx = Complex.Pow(Bon - 1, 2) * Toffx;
                Complex Gvid_zc = 1 / (Complex.Pow(Bon - 1, 2) * Toffx);

                Complex GG = G1 * zx1 * G2 * Gvid_dc / (zx1 + Gvid_dc);
                Complex Gvd_na = Toffx1 - GG;
                Complex Gvd_qa = 1 / Gidz1;
                Complex Gvd_qb = 1 / Toffx3_mul_Toffx;
                Complex Gvd_qc = Gvid_zc * G1 * Gvid_dc * zx1 / (Gvid_dc + zx1);
                Complex Gvd_result = Gvd_na / (Gvd_qa + Gvd_qb + Gvd_qc);

                GvdX_result = Gvd_result;
            }
            return GvdX_result;
        }

        // I/D transfer function of Current Sensing Amplifier
        public Complex KiBoost(double freq, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp,
            double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
            /////////////////////////////////////////////////////////////////////////
            double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
            bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double Rsense, double SenseRsDC2)
        {
            // Boost current-sense network. Code 0 is the DCR RC network, code 1 matches Ki, and
            // code 2 adds an amplifier path scaled by SenseRsDC2/(SenseRsDC2 + SenseRsDC). Any
            // other code returns zero; TiBoost's code 3 branch does not use this value.
            Complex Ki = new Complex(0, 0);
            bool ultraLowDCRSensing = (CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing);
            if (CurrentSensingConfigurationType == 0)
            {
                Complex Ki1 = new Complex(SenseRp / (SenseRs + SenseRp), 0);
                Complex Ki2 = 1 + (Lo / DCR) * s(freq);                               //2-pole function, DCR, Lo
                Complex Ki3 = 1 + ((SenseRp * SenseRs) / (SenseRp + SenseRs) * SenseC) * s(freq);
                Complex Ki12 = Ki1 * Ki2;
                Complex Ki1a = Ki12 / Ki3;
                Ki = Ki1a;
            }
            else if (CurrentSensingConfigurationType == 1)
            {
                if (ultraLowDCRSensing)
                {
                    Complex Kie1 = CurrentSenseDCPathGainKc - 1;
                    Complex Kie2 = 1 + UltraLowDCRSensingInternalRx * UltraLowDCRSensingInternalCx * s(freq);
                    Complex Kie1g = Kie1 / Kie2;
                    Complex Kie1r = SenseRp * ((DCR + Rsense) / Rsense);
                    Complex Kie1rs = (SenseRs + SenseRp);
                    Complex Kie1gr = Kie1r / Kie1rs;
                    Complex Kie1df = 1 + (Lo / (DCR + Rsense)) * s(freq);
                    Complex Kie1c = 1 + (SenseRs * SenseRp / (SenseRs + SenseRp) * SenseC) * s(freq);
                    Complex Kie1dc = Kie1df / Kie1c;
                    Complex Kie1g_Kie1gr_Kie1dc_sum = Kie1g + Kie1gr * Kie1dc;

                    return Kie1g_Kie1gr_Kie1dc_sum;
                }
                else
                {
                    Complex Kie1 = new Complex(1, 0);
                    return Kie1;
                }
            }
            else if (CurrentSensingConfigurationType == 2)
            {
                Complex Ki1 = new Complex(SenseRp / (SenseRs + SenseRp), 0);
                Complex Ki2 = 1 + (Lo / DCR) * s(freq);                               //2-pole function, DCR, Lo
                Complex Ki3 = 1 + ((SenseRp * SenseRs) / (SenseRp + SenseRs) * SenseC) * s(freq);
                Complex Ki12 = Ki1 * Ki2;
                Complex Ki1a = Ki12 / Ki3;

                // The DC-path divider uses SenseRsDC2 and SenseRsDC. It multiplies the amplifier
                // gain (Kc − 1) with its Rx·Cx pole before the result is added to the AC network.
                Complex Ki0d = (SenseRsDC2 / (SenseRsDC2 + SenseRsDC));
                Complex Kie1d = CurrentSenseDCPathGainKc - 1;
                Complex Kie2d = 1 + (UltraLowDCRSensingInternalRx * UltraLowDCRSensingInternalCx) * s(freq);

                Complex Kie0d = Ki0d * (Kie1d / Kie2d);
                Complex Kie0d_Ki1a_sum = Kie0d + Ki1a;

                Ki = Kie0d_Ki1a_sum;
            }

            return Ki;
        }

        /// <summary>
        /// Boost modulator gain. Duty comes from the loss-adjusted formula in continuous
        /// conduction, or from |Toff| in discontinuous conduction. The ramp is taken from the
        /// 101-entry table at that duty, and 1/(ramp + sensed slope) is returned. Voltage mode and
        /// unknown types return 0.
        /// </summary>
        public double FmBoost(double freq, double Vin, double Vo, double Fs, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop,
            double Rsense, double Lo, double CurrentSensingConfigurationType, double Ilim, double IlimOfSlopeCompSlope,
            string ControlType, string PartTopology, double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, double VoMaxPart, double VinMinPart, double DataTableSlopePinSetting, double SlopePinSetting,
           double Io, double NPh, bool IsSynchronous, double Vdiode, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing)
        {
            //    % Gain will be decided by ControlType and CurrentSensing Scheme
            bool ultraLowDCRSensing = (CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing);
            double La = Lo / NPh;
            // Load resistance Vo/Io, computed without the Io = 0 guard that GidBoost applies.
            Complex An = (1 / YoBoost(Vo, Io));
            Complex Bn = 2 * La * Fs / An;
            Complex Bon = Vo / Vin;
            Complex Toff = Complex.Sqrt(Bn * (Complex.Pow(2 * Bon - 1, 2) - 1)) / 2;
            Complex X = (Vo - Vin + Vdiode) / (Vo - RdsControl * Io / NPh * Vo / Vin + Vdiode);
            Complex Dx = X * Complex.Pow(1 - X, 2);
            bool isIndirectConduction = (Complex.Abs(Bn) < Complex.Abs(Dx));
            bool isDiscontinuous = !IsSynchronous && isIndirectConduction;

            double Vd = 0;
            if (!isDiscontinuous)
            {
                // If either switch resistance is zero or NaN, the lossless duty (Vo − Vin)/Vo is
                // used. For example, Vin = 5 and Vo = 12 give 0.583.
                if ((RdsControl == 0) || (RdsSync == 0) || double.IsNaN(RdsControl) || double.IsNaN(RdsSync))
                    Vd = (Vo - Vin) / Vo;
                else
                    Vd = (Vo - Vin + OutputCur * Vo / Vin * RdsControl) / (Vo + (RdsControl - RdsSync) * OutputCur * Vo / Vin);
            }
            else
            {
                Vd = Complex.Abs(Toff);
            }

            // Truncated duty percent used as the table index, which must fall within 0 to 100.
            int VdLocalN = (int)(Vd * 100);

            double[] sloapcompx = new double[101];
            Array.Copy(SlopCompSlop, sloapcompx, 101);
            if (IoutProgType == 2) // IoutProg currentlimit
            {
                for (int i = 0; i < SlopCompSlop.Count(); ++i)
                {
                    sloapcompx[i] = SlopCompSlop[i] * (IlimRangeSelectedMaxValue / IlimOfSlopeCompSlope);
                }
            }
            else if (IoutProgType == 3) // VoutProg SlopePinSetting 
            {
                for (int i = 0; i < SlopCompSlop.Count(); ++i)
                {
                    // IoutProgType 3 scales the table by SlopePinSetting/DataTableSlopePinSetting
                    // instead of a current-limit ratio.
                    sloapcompx[i] = SlopCompSlop[i] * (SlopePinSetting / DataTableSlopePinSetting);
                }
            }
            else   // Ilim
            {
                for (int i = 0; i < SlopCompSlop.Count(); ++i)
                {
                    sloapcompx[i] = SlopCompSlop[i] * (Ilim / IlimOfSlopeCompSlope);
                }
            }
            double slpcompu = sloapcompx[VdLocalN];

            // IoutProgType 1 replaces the index with the voltage step's share of the part's range,
            // rounded to a whole percent. For example, Vo − Vin = 7 over VoMaxPart − VinMinPart =
            // 14 gives index 50.
            if (IoutProgType == 1)
            {
                double CRln = Vo - Vin;
                double CRld = VoMaxPart - VinMinPart;
                double CRl = Math.Round(CRln / CRld * 100, 0);
                int VdXN = Convert.ToInt16(CRl);
                slpcompu = sloapcompx[VdXN];
            }

            double VId = 0;
            double Fm_result = 0;

            switch (ControlType)
            {
                case "PeakCurrentMode":
                    // In peak mode the rising slope uses Vin, the boost on-time voltage. It is
                    // taken across the parallel Rs‖Rp network for code 0, or as Rsense·Vin/(Lo·Fs)
                    // for code 1; other codes leave it zero.
                    if (CurrentSensingConfigurationType == 0)
                        VId = Vin / (SenseRs * SenseRp / (SenseRs + SenseRp) * SenseC * Fs);
                    else if (CurrentSensingConfigurationType == 1)
                        VId = Rsense * Vin / (Lo * Fs);
                    Fm_result = 1 / (slpcompu + VId);
                    break;
                case "ValleyCurrentMode":
                    if (CurrentSensingConfigurationType == 0)
                    {
                        // In valley mode the falling slope uses Vo − Vin, the boost off-time
                        // voltage, across the RC network or the sense resistor.
                        VId = (Vo - Vin) / (SenseRs * SenseC * Fs);
                    }
                    else if (CurrentSensingConfigurationType == 1)
                    {
                        if (ultraLowDCRSensing)
                            VId = (Vo - Vin) / (SenseRs * SenseC * Fs);
                        else
                            VId = Rsense * (Vo - Vin) / (Lo * Fs);
                    }
                    else if (CurrentSensingConfigurationType == 2)
                    {
                        VId = (Vo - Vin) / (SenseRs * SenseC * Fs);
                    }
                    Fm_result = 1 / (slpcompu + VId);
                    break;
                case "AverageCurrentMode":
                    Fm_result = 1 / slpcompu;
                    break;
            }
            return Fm_result;

        }

        public Complex HeBoost(double freq, double Fs)
        {
            // Same sampling gain as He. The denominator is zero at freq = 0 and at every multiple
            // of Fs.
            Complex Ts = new Complex(Math.Cos(2 * pi * freq / Fs), Math.Sin(2 * pi * freq / Fs));
            Complex HeBoost_result = s(freq) / (Fs * (Ts - 1));
            return HeBoost_result;
        }

        /// <summary>
        /// Boost current-loop gain: FmBoost, GidBoost, HeBoost and KiBoost, scaled by DCR or Rsense
        /// per phase, or built from the sense amplifier chain for code 3.
        /// </summary>
        public Complex TiBoost(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                            double Vin, double Vo, double Io, double Fs, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop,
                            double Rsense, double CurrentSensingConfigurationType, double Ilim, double IlimOfSlopeCompSlope, double NPh,
                            string ControlType, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
                            double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, bool IsSynchronous, double TonMin, double RdsOnControl, double Vdiode, string PartTopology,
                            double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, double VoMaxPart, double VinMinPart, double DataTableSlopePinSetting, double SlopePinSetting,
                            double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1,
                            double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter,
                            bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRsDC2)
        {

            Complex FmLocal = new Complex(FmBoost(freq, Vin, Vo, Fs, SenseC, SenseRs, SenseRp, SlopCompSlop,
                Rsense, Lo, CurrentSensingConfigurationType, Ilim, IlimOfSlopeCompSlope,
                ControlType, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, VoMaxPart, VinMinPart, DataTableSlopePinSetting, SlopePinSetting,
                Io, NPh, IsSynchronous, Vdiode, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing), 0);

            Complex Gid_result = GidBoost(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                            Vin, Vo, Io, Lo, DCR, NPh, IsSynchronous, TonMin, RdsOnControl, Vdiode, Fs, RdsSync);

            Complex He = HeBoost(freq, Fs);
            Complex Ki = KiBoost(freq, Lo, DCR, SenseC, SenseRs, SenseRp,
                CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, Rsense, SenseRsDC2);
            Complex Ti_result = FmLocal * Gid_result * He * (Ki * DCR / NPh);
            Complex Ti_result_Rs = FmLocal * Gid_result * He * (Ki * Rsense / NPh);

            if (CurrentSensingConfigurationType == 0)
                Ti_result = FmLocal * Gid_result * He * (Ki * DCR / NPh);
            else if (CurrentSensingConfigurationType == 1)
                Ti_result = Ti_result_Rs;
            else if (CurrentSensingConfigurationType == 2)
                Ti_result = FmLocal * Gid_result * He * (Ki * DCR / NPh);
            else if (CurrentSensingConfigurationType == 3)
            {
                // For code 3, TiU2 already includes the Rsense·Gm·Rx gain, so the final product
                // uses TiU2 alone, without a separate TiU1 factor.
                Complex TiU1 = Rsense * CurrentSensingAmpGm * CurrentSensingAmpRx;
                Complex TiU2 = TiU1 * K2(freq, CurrentSensingConfigurationType, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3);
                Complex TiU3 = GceaFilter(freq, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter);

                Ti_result = FmLocal * Gid_result * He * (TiU2) * TiU3;
            }

            return Ti_result;

        }

        /// <summary>
        /// Boost sampling gain. Duty is found as in FmBoost, and the ramp forms are scaled by (1 −
        /// D)². Valley mode switches to (2 − D) forms or, with ultra-low sensing, to the averaged
        /// form.
        /// </summary>
        public double KrBoost(double Fs, double SenseRs, double SenseC, double Rsense, double Lo, double CurrentSensingConfigurationType, string ControlType, double Vo, double Vin, double Io, double RdsControl, double RdsSync, double SenseRp, double NPh, bool IsSynchronous, double Vdiode, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing)
        {
            bool ultraLowDCRSensing = (CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing);
            double La = Lo / NPh;
            Complex An = (1 / YoBoost(Vo, Io));
            Complex Bn = 2 * La * Fs / An;
            Complex Bon = Vo / Vin;
            Complex Toff = Complex.Sqrt(Bn * (Complex.Pow(2 * Bon - 1, 2) - 1)) / 2;
            Complex X = (Vo - Vin + Vdiode) / (Vo - RdsControl * Io / NPh * Vo / Vin + Vdiode);
            Complex Dx = X * Complex.Pow(1 - X, 2);
            bool isIndirectConduction = (Complex.Abs(Bn) < Complex.Abs(Dx));
            bool isDiscontinuous = !IsSynchronous && isIndirectConduction;
            double Dx1 = 0;
            if (!isDiscontinuous)
                Dx1 = (Vo - Vin + Io * Vo / Vin * RdsControl) / (Vo + (RdsControl - RdsSync) * Io * Vo / Vin);
            else
                Dx1 = Complex.Abs(Toff);

            // (1 − D)². For example, D = 0.5 gives 0.25, which scales both peak-mode forms.
            double D = Math.Pow(1 - Dx1, 2);

            double Krotr = D / (2 * Fs * ((SenseRs * SenseRp / (SenseRs + SenseRp)) * SenseC));
            double Krotc = D * Rsense / (2 * Fs * Lo);

            // Averaged form (1 − D)·(1 − (1 − D)/2) over 2·Fs·Rs·C. For example, D = 0.5 gives a
            // numerator of 0.375. KrCur uses the same expression.
            double KrV = ((1 - Dx1) * (1 - (1 - Dx1) / 2)) / (2 * Fs * SenseRs * SenseC);              //Kr avg
            double KrCur = ((1 - Dx1) * (1 - (1 - Dx1) / 2)) / (2 * Fs * SenseRs * SenseC);

            double Krot = Krotr;
            if (CurrentSensingConfigurationType == 0)
                Krot = Krotr;
            else if (CurrentSensingConfigurationType == 1)
                Krot = Krotc;

            double KroL = (2 - Dx1) * (Rsense / (2 * Fs * Lo));
            double KroLR = (2 - Dx1) * (1 / (2 * Fs * SenseRs * SenseC));
            double KroLRT = KroLR;
            if (CurrentSensingConfigurationType == 0)
                KroLRT = KroLR;
            else if (CurrentSensingConfigurationType == 1)
                KroLRT = KroL;

            double Krxx = Krot;
            if (ControlType == "PeakCurrentMode")
            { Krxx = Krot; }
            else if (ControlType == "ValleyCurrentMode")
            {
                Krxx = KroLRT;
                if (CurrentSensingConfigurationType == 1)
                {
                    if (ultraLowDCRSensing)
                        Krxx = KrCur;
                }
                else if (CurrentSensingConfigurationType == 2)
                {
                    if (ultraLowDCRSensing)
                        Krxx = KrV;
                }
            }
            else { Krxx = Krot; }



            return Krxx;

        }

        /// <summary>
        /// Every branch returns 1 + 0j, so the boost chain has no extra valley-mode phase term.
        /// </summary>
        public Complex FcBoost(double freq, double Fs, double Vin, double Vo, string ControlType)
        {
            Complex Fc1 = new Complex(1, 0);
            Complex Fc2 = new Complex(1, 0);
            Complex Fc3 = new Complex(1, 0);

            Complex Fc_result = Fc1;
            switch (ControlType)
            {
                case "PeakCurrentMode":
                    Fc_result = Fc1;
                    break;
                case "ValleyCurrentMode":
                    Fc_result = Fc2;
                    break;
                case "AverageCurrentMode":
                    Fc_result = Fc3;
                    break;
            }
            return Fc_result;
        }

        /// <summary>
        /// Boost control-to-output gain of the closed current loop. The form matches Gcv, but with
        /// boost blocks and FcBoost, which is 1. There is no separate voltage-mode branch.
        /// </summary>
        public Complex GcvBoost(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                                double Vin, double Vo, double Io, double Fs, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp,
                                double[] SlopCompSlop, double Rsense, double CurrentSensingConfigurationType, double Ilim, double Vith, double IlimOfSlopeCompSlope, double NPh,
                                string ControlType, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
                                double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx, bool IsSynchronous, double TonMin, double RdsOnControl, double Vdiode, string PartTopology, 
                                double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, double VoMaxPart, double VinMinPart, double DataTableSlopePinSetting, double SlopePinSetting,
                                double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1,
                                double CurrentSensingAmpCcs2, double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter,
                                bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRsDC2)
        {
            bool ultraLowDCRSensing = (CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing);
            double AthLocal = Ilim / Vith;
            if (IoutProgType == 2) { AthLocal = IlimRangeSelectedMaxValue / Vith; }
            // For code 1 with ultra-low sensing, and for code 2, Ath is recomputed as
            // Ilim·Kc/Vith. This replaces any IoutProgType 2 value set just above.
            if (CurrentSensingConfigurationType == 1)
            {
                if (ultraLowDCRSensing)
                    AthLocal = Ilim * CurrentSenseDCPathGainKc / Vith;
            }
            else if (CurrentSensingConfigurationType == 2)
                AthLocal = Ilim * CurrentSenseDCPathGainKc / Vith;

            double Fmx = FmBoost(freq, Vin, Vo, Fs, SenseC, SenseRs, SenseRp, SlopCompSlop,
                Rsense, Lo, CurrentSensingConfigurationType, Ilim, IlimOfSlopeCompSlope,
                ControlType, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, VoMaxPart, VinMinPart, DataTableSlopePinSetting, SlopePinSetting,
                Io, NPh, IsSynchronous, Vdiode, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing);

            Complex Fm = new Complex(Fmx, 0);

            Complex Gvdx = GvdBoost(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                            Vin, Vo, Io, Lo, DCR, NPh, IsSynchronous, TonMin, RdsOnControl, Vdiode, Fs, RdsSync);

            Complex Tix = TiBoost(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                            Vin, Vo, Io, Fs, Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop,
                            Rsense, CurrentSensingConfigurationType, Ilim, IlimOfSlopeCompSlope, NPh, ControlType,
                            CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx,
                            IsSynchronous, TonMin, RdsOnControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, VoMaxPart, VinMinPart, DataTableSlopePinSetting, SlopePinSetting,
                            CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2,
                            CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter,
                            CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRsDC2);

            double Krx = KrBoost(Fs, SenseRs, SenseC, Rsense, Lo, CurrentSensingConfigurationType, ControlType, Vo, Vin, Io, RdsControl, RdsSync, SenseRp, NPh, IsSynchronous, Vdiode, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing);

            Complex Krxc = new Complex(Krx, 0);
            Complex Fcx = FcBoost(freq, Fs, Vin, Vo, ControlType);

            // Same closed current-loop form as Gcv: Fm·Gvd·Ath·Fc/(1 + Ti − Kr·Fm·Gvd).
            Complex Gcv_result = Fm * Gvdx * AthLocal * Fcx / (1 + Tix - Krxc * Fm * Gvdx);

            if (ControlType == "AverageCurrentMode")
            {
                Complex K1x = K1(freq, CurrentSensingConfigurationType, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3);
                Gcv_result = Fm * Gvdx * K1x / (1 + Tix);
            }

            return Gcv_result;

        }

        /// <summary>
        /// Same divider model as Kdiv, without internal capacitances added.
        /// </summary>
        public Complex KdivBoost(double freq, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual,
            int VoutProgType, double RemoteSenseAmpR)
        {
            Complex KdivBoost_result = 0;
            if (VoutProgType != 3)
            {
                KdivBoost_result = (RfbBotActual / (RfbTopActual + RfbBotActual)) * (((RfbTopActual * CfbTopActual) * s(freq) + 1) / ((RfbTopActual * RfbBotActual * (CfbTopActual + CfbBotActual)) * s(freq) / (RfbTopActual + RfbBotActual) + 1));
            }
            else if (VoutProgType == 3)        // output voltage programmed by differential remote sense with kdiv
            {
                Complex C2TM2 = RfbTopActual / ((RfbTopActual * CfbTopActual) * s(freq) + 1);
                Complex C2TM11 = ((RemoteSenseAmpR * CfbBotActual) * s(freq) + 1) / (2 * RemoteSenseAmpR);
                Complex C2TM1cc = (2 / RfbBotActual);
                Complex C2TM1c = (0 * RemoteSenseAmpR) * (1 + s(freq) * CfbBotActual * (3) * RemoteSenseAmpR) + RemoteSenseAmpR * (s(freq) * s(freq)) * (Math.Pow(CfbBotActual, 2));
                Complex C2TM1d = 1 + s(freq) * CfbBotActual * (2) * RemoteSenseAmpR;
                Complex C2TM1 = C2TM11 + C2TM1cc + C2TM1c / C2TM1d;
                Complex C2TM3 = 1 / (C2TM2 * (C2TM1) + 1);
                KdivBoost_result = C2TM3;
            }
            return KdivBoost_result;
        }

        /// <summary>
        /// Boost error-amplifier gain, with the same impedance form as As. Here the Gm override
        /// also resets Robottom to Roth, and internal Cthp alone is not modelled.
        /// </summary>
        public Complex AsBoost(double freq, double Cthp, double IntCthp, double Cth, double IntCth,
                            double Rth, double IntRth, double Roth, double Gm, double CompConfigurationType,
                            bool CanDisableInterComp, bool HasInterComp, double Ccomp, double NPh, bool CanDisableOtherGmForPara,
                            double NIc, bool IsMasterSlave, double NPhSlave, bool RthAreParalleledForPolyPhase,
                            string ControlType, double CompensatorHFPole, bool CanDisableOtherRothForPara)
        {

            double Robottom = Roth / NPh;
            double Gmphase = Gm * NPh;
            // Improved revisions on RoTH
            if (CanDisableOtherRothForPara)
            {
                Robottom = Roth / NIc;
            }
            if (CanDisableOtherGmForPara)
            {
                Gmphase = Gm * NIc;
                // With other amplifiers disabled, Roth is taken unscaled, overriding the NIc
                // division above.
                Robottom = Roth;
            }
            else if (IsMasterSlave)
            {
                double NPhx = NPh - NPhSlave;
                Gmphase = Gm * NPhx;
                Robottom = Roth / NPhx;
            }

            double Rthx = Rth;
            double Cthx = Cth;
            double Cthpx = Cthp;

            // Improved revisions on RTH, CTH and CTHP with inter-loop current sharing
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                { 
                    if (CompConfigurationType == 0)
                    {
                        Rthx = Rth;
                        Cthx = Cth;
                        Cthpx = Cthp;
                    }
                    else if (CompConfigurationType == 1)
                    {
                        Rthx = IntRth / NPh;
                        Cthx = IntCth * NPh;
                        Cthpx = IntCthp * NPh;
                    }
                }
                else
                {
                    Rthx = IntRth / NPh;
                    Cthx = IntCth * NPh;
                    Cthpx = IntCthp * NPh + Ccomp;
                }
            }
            else
            {
                Rthx = Rth;
                Cthx = Cth;
                Cthpx = Cthp;
            }

            // Improved revisions on RThx when RTH are paralleled in poly-phase, where Rthx = Rth / NPhase
            if (RthAreParalleledForPolyPhase)
            {
                Rthx = Rth / NPh;
                if (IsMasterSlave)
                {
                    double NPhx = NPh - NPhSlave;
                    Rthx = Rth / NPhx;
                }
            }

            // Gm driving Robottom ‖ Cthp ‖ (Rth + 1/(s·Cth)). Every control type except average
            // mode returns this value.
            Complex AsBoost_result = Gmphase / ((1 / Robottom) + Cthpx * s(freq) + Cthx * s(freq) / ((Rthx * Cthx) * s(freq) + 1));

            switch (ControlType)
            {
                case "AverageCurrentMode":
                    if (CompensatorHFPole != 0)
                    {
                        Complex AsPeak = Gmphase / ((1 / Robottom) + Cthpx * s(freq) + Cthx * s(freq) / ((Rthx * Cthx) * s(freq) + 1));
                        Complex AsHFPole = 1 / (1 + s(freq) / (2 * pi * CompensatorHFPole));
                        return AsPeak * AsHFPole;
                    }
                    else
                    {
                        return Gmphase / ((1 / Robottom) + Cthpx * s(freq) + Cthx * s(freq) / ((Rthx * Cthx) * s(freq) + 1));
                    }
            }
            return AsBoost_result;
        }

        /// <summary>
        /// Boost voltage loop gain. Divider, amplifier, control-to-output and the op-amp pole are
        /// all included for every control type.
        /// </summary>
        public Complex TvBoost(double freq, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                            double Vin, double Vo, double Io, double Fs, double Lo, double DCR, double SenseC, double SenseRs, double SenseRp, double[] SlopCompSlop,
                            double Ilim, double Vith, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual,
                            double Cthp, double IntCthp, double Cth, double IntCth, double Rth, double IntRth, double Roth, double Gm, double Rsense, double CurrentSensingConfigurationType,
                            double CompConfigurationType, bool CanDisableInterComp, bool HasInterComp, double Ccomp, double IlimOfSlopeCompSlope, double NPh, double OpAmpHFPole,
                            string ControlType, bool CanDisableOtherGmForPara,
                            double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
                            double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
                            bool IsSynchronous, double TonMin, double RdsOnControl, double Vdiode, string PartTopology,
                            double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR, double VoMaxPart, double VinMinPart, double DataTableSlopePinSetting, double SlopePinSetting,
                            bool IsMasterSlave, double NPhSlave, bool RthAreParalleledForPolyPhase,
                            double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2,
                            double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter,
                            double CompensatorHFPole, bool CanDisableOtherRothForPara, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRsDC2)
        {
            Complex KdivBoostx = KdivBoost(freq, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual, VoutProgType, RemoteSenseAmpR);
            Complex AsBoostx = AsBoost(freq, Cthp, IntCthp, Cth, IntCth, Rth, IntRth, Roth, Gm, CompConfigurationType,
                            CanDisableInterComp, HasInterComp, Ccomp, NPh, CanDisableOtherGmForPara, NIc, IsMasterSlave, NPhSlave, RthAreParalleledForPolyPhase, ControlType, CompensatorHFPole, CanDisableOtherRothForPara);


            Complex GcvBoostx = GcvBoost(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                Vin, Vo, Io, Fs, Lo, DCR, SenseC, SenseRs, SenseRp, SlopCompSlop,
                Rsense, CurrentSensingConfigurationType, Ilim, Vith, IlimOfSlopeCompSlope, NPh, ControlType,
                CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx,
                IsSynchronous, TonMin, RdsOnControl, Vdiode, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, VoMaxPart, VinMinPart, DataTableSlopePinSetting, SlopePinSetting,
                CurrentSensingAmpRx, CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, CurrentSensingAmpRcs3, CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter,
            CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRsDC2);

            Complex Tv_resultBoost = AsBoostx * KdivBoostx * GcvBoostx * (1 / (1 + s(freq) / (2 * pi * OpAmpHFPole)));

            return Tv_resultBoost;

        }

        /// <summary>
        /// Boost closed-loop output impedance. The open-loop impedance of the phase inductance in
        /// parallel with the output is corrected by the current loop through Tix and the voltage
        /// loop through Kloop.
        /// </summary>
        public Complex OutputImpedanceBoost(double freq, double Vin, double Io, double NPh, double Vo, double Fs, double Lo, double DCR, double SenseRp, double SenseRs, double SenseC,
                                double[] SlopCompSlop, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                                double Roth, double Gm, double Cthp, double IntCthp, double Cth, double IntCth, double Rth, double IntRth, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double Rsense,
                                double CurrentSensingConfigurationType, double CompConfigurationType, bool CanDisableInterComp, bool HasInterComp, double Ccomp, double Ilim, double Vith,
                                double IlimOfSlopeCompSlope, string ControlType, bool CanDisableOtherGmForPara, double NIc, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC, double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
                                string PartTopology, double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR,
                                bool IsSynchronous, double TonMin, double RdsOnControl, double Vdiode, double VoMaxPart, double VinMinPart, double DataTableSlopePinSetting, double SlopePinSetting,
                                bool IsMasterSlave, double NPhSlave, bool RthAreParalleledForPolyPhase, double CompensatorHFPole, bool CanDisableOtherRothForPara,
                                bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRsDC2)
        {
            // Calculating Zout
            double La = Lo / NPh;
            // Io of zero sets An to 10000000, because 1/YoBoost would divide by zero.
            Complex An = (Io == 0) ? 10000000 : (1 / YoBoost(Vo, Io));
            Complex Bn = 2 * La * Fs / An;
            Complex Bon = Vo / Vin;
            Complex Toff = Complex.Sqrt(Bn * (Complex.Pow(2 * Bon - 1, 2) - 1)) / 2;
            Complex X = (Vo - Vin + Vdiode) / (Vo - RdsControl * Io / NPh * Vo / Vin + Vdiode);
            Complex Dx = X * Complex.Pow(1 - X, 2);
            bool isIndirectConduction = (Complex.Abs(Bn) < Complex.Abs(Dx));
            bool isDiscontinuous = !IsSynchronous && isIndirectConduction;

            // Duty for the sampling-gain terms: loss-adjusted in continuous conduction, |Toff|
            // otherwise.
            double Dx1 = 0;
            if (!isDiscontinuous)
                Dx1 = (Vo - Vin + Io * Vo / Vin * RdsControl) / (Vo + (RdsControl - RdsSync) * Io * Vo / Vin);
            else
                Dx1 = Complex.Abs(Toff);

            Complex Vout_result = new Complex(0, 0);

            double r = DCR / NPh;
            Complex za = s(freq) * La + r;
            Complex Gc = ZoBoost(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc);
            // Output-side impedance: capacitors in parallel with the load.
            Complex Gvix = Gc * An / (Gc + An);
            // Open-loop impedance: phase inductance and resistance in parallel with the
            // output-side impedance.
            Complex Zpar = za * Gvix / (za + Gvix);
            Complex Gidx = GidBoost(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                        Vin, Vo, Io, Lo, DCR, NPh, IsSynchronous, TonMin, RdsOnControl, Vdiode, Fs, RdsSync);

            Complex Fmx = new Complex(FmBoost(freq, Vin, Vo, Fs, SenseC, SenseRs, SenseRp, SlopCompSlop,
                Rsense, Lo, CurrentSensingConfigurationType, Ilim, IlimOfSlopeCompSlope,
                ControlType, PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, VoMaxPart, VinMinPart, DataTableSlopePinSetting, SlopePinSetting,
                Io, NPh, IsSynchronous, Vdiode, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing), 0);

            Complex Hex = HeBoost(freq, Fs);
            Complex Gvdx = GvdBoost(freq, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                        Vin, Vo, Io, Lo, DCR, NPh, IsSynchronous, TonMin, RdsOnControl, Vdiode, Fs, RdsSync);

            Complex Krx = new Complex(KrBoost(Fs, SenseRs, SenseC, Rsense, Lo, CurrentSensingConfigurationType, ControlType, Vo, Vin, Io, RdsControl,
                        RdsSync, SenseRp, NPh, IsSynchronous, Vdiode, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing), 0);

            Complex Kdivx = KdivBoost(freq, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual, VoutProgType, RemoteSenseAmpR);
            Complex Asx = AsBoost(freq, Cthp, IntCthp, Cth, IntCth, Rth, IntRth, Roth, Gm, CompConfigurationType,
                        CanDisableInterComp, HasInterComp, Ccomp, NPh, CanDisableOtherGmForPara, NIc, IsMasterSlave, NPhSlave, RthAreParalleledForPolyPhase, ControlType, CompensatorHFPole, CanDisableOtherRothForPara);

            // Ath here multiplies Kc in for every sensing code. With IoutProgType 2 the range
            // value replaces it without Kc.
            double AthLocal = Ilim / Vith * CurrentSenseDCPathGainKc;
            if (IoutProgType == 2) AthLocal = IlimRangeSelectedMaxValue / Vith;

            Complex Kix = KiBoost(freq, Lo, DCR, SenseC, SenseRs, SenseRp,
                CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, Rsense, SenseRsDC2);

            // The effective sense resistance: divider-scaled DCR for code 0, Rsense for codes 1
            // and 3, and Ki times DCR for code 2. Any other code leaves it zero.
            Complex Rix = 0;
            if (CurrentSensingConfigurationType == 0)
                Rix = DCR * SenseRp / (SenseRs + SenseRp);
            else if (CurrentSensingConfigurationType == 1)
                Rix = Rsense;
            else if (CurrentSensingConfigurationType == 2)
                Rix = Kix * DCR;
            else if (CurrentSensingConfigurationType == 3)
                Rix = Rsense;

            // Voltage-per-current term through the inductor. In continuous conduction it is −1/(1
            // − D)·Gvix/(za + Gvix). Otherwise it is derived from Gvd/Gid and the capacitor share
            // of the output impedance.
            Complex Gvid;
            if (!isDiscontinuous)
                Gvid = (-1 / (1 - Dx1)) * Gvix / (za + Gvix);
            else
                Gvid = Gvdx / Gidx * (1 / Gvix) * (Gc / (Gc + An));

            // One plus the current-loop gain, which multiplies the open-loop impedance in the
            // numerator.
            Complex Tix = 1 + Gidx * Fmx * (Rix / NPh) * Hex;
            Complex Znum = Zpar * Tix - Gvdx * Gvid * Fmx * (Rix / NPh) * Hex;

            // In continuous conduction Gvd multiplies both the Kr and voltage-loop terms. In
            // discontinuous conduction only the voltage-loop term includes Gvd.
            Complex Kloop;
            if (!isDiscontinuous)
                Kloop = (Krx * Fmx - Kdivx * AthLocal * Asx * Fmx) * Gvdx;
            else
                Kloop = Krx * Fmx - Kdivx * AthLocal * Asx * Fmx * Gvdx;

            // Impedance equals the corrected numerator over the loop determinant Tix − Kloop.
            Vout_result = Znum / (Tix - Kloop);

            return Vout_result;
        }

        // Load transient approximation
        public Tuple<double, double, double, double> LoadTransientApproxByOutputImpedance(double t, double Vin, double Io, double NPh, double Vo, double Fs, double Lo, double DCR, double SenseRp, double SenseRs, double SenseC,
                                double[] SlopCompSlop, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                                double Roth, double Gm, double Cthp, double IntCthp, double Cth, double IntCth, double Rth, double IntRth, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double Rsense,
                                double CurrentSensingConfigurationType, double CompConfigurationType, bool CanDisableInterComp, bool HasInterComp, double Ccomp, double Ilim, double Vith,
                                double IlimOfSlopeCompSlope, string ControlType, bool CanDisableOtherGmForPara, double NIc, 
                                double Vref, double IstepHigh, double Didt, double IstepLow, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
                                double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
                                string PartTopology, double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR,
                                double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod, double RfbTop, double R3, double C3, double R2, double C1, double C2,
                                double OpAmpHFPole, bool IsSynchronous, double TonMin, double Vdiode,
                                bool IncludeNonIdealEASpecs, double NonIdealEAAvol, double NonIdealEAGBW, double NonIdealEASlope, string Mode, bool HasNoKcGainForStdDCRSensing, bool HasAthFixed, double FixedAth,
                                bool RthAreParalleledForPolyPhase, bool IsMasterSlave, double NPhSlave,
                                double LoopBW, double[] GainY3_forLoadTrans, int DOT, double[] AxisX3_forLoadTrans,
                                double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, bool ExcludeFBDividerGain, double R1, bool HasInterCthpOnly,
                                double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter,
                                double CompensatorHFPole, double IntCfbTop, double IntCfbBot
            , bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC, bool CanDisableOtherRothForPara,
            double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {
            // Approximates the output-voltage deviation at time t for a load ramp from IstepLow to
            // IstepHigh at rate Didt. A dominant natural frequency is picked from the compensator
            // and capacitors, the closed-loop impedance at that frequency sets the damping, and a
            // partial-fraction step response is summed. It returns the deviation together with the
            // intermediate terms wy, esra1 and aroc.
            double CoerL = Math.Pow(10, -12);
            double CoerC = Math.Pow(10, -9);
            double CoerCp = u;
            double CoerESR = m;
            double CoerESL = 0.1 * CoerC;

            // With no ceramic count, the bank is replaced by one capacitor of CoerCp, CoerESR and
            // CoerESL. Each remaining zero value is then filled individually, so later divisions
            // by count and ESR stay finite.
            if (EquivNumc == 0)
            {   // in case user dont know what to set
                EquivCoc = CoerCp;
                EquivESRc = CoerESR;
                EquivESLc = CoerESL;
                EquivNumc = 1;
            }
            if (EquivCoc == 0)
                EquivCoc = CoerCp;
            if (EquivESRc == 0)
                EquivESRc = CoerESR;
            if (EquivESLc == 0)
                EquivESLc = CoerESL;
            // The same fallback applies to the bulk bank.
            if (Numb == 0)      // in case user dont know what to set
            {
                Cob = CoerCp;
                ESRb = CoerESR;
                ESLb = CoerESL;
                Numb = 1;
            }
            if (Cob == 0)
                Cob = CoerCp;
            if (ESRb == 0)
                ESRb = CoerESR;
            if (ESLb == 0)
                ESLb = CoerESL;

            double ydif= IstepHigh - IstepLow;
            // Ath is built as in Gcv: the current-limit ratio, the IoutProgType 2 range, the fixed
            // override, then Kc by sensing code.
            double fixedAth = Ilim/ Vith;
            if (IoutProgType == 2) { fixedAth = IlimRangeSelectedMaxValue / Vith; }

            if (HasAthFixed)
                fixedAth = FixedAth;

            if (CurrentSensingConfigurationType == 2)
            {
                fixedAth = fixedAth * CurrentSenseDCPathGainKc;
            }
            else 
            {
                if ((CurrentSenseDCPathGainKc != 1) && (!HasNoKcGainForStdDCRSensing))
                {
                    fixedAth = fixedAth * CurrentSenseDCPathGainKc;
                }
            }

            // Total error-amplifier transconductance: all phases, NIc when others are disabled, or
            // only master phases.
            double ncp = Gm * NPh;
            if (CanDisableOtherGmForPara) { ncp = Gm * NIc; }
            else if (IsMasterSlave)
            {
                double NPhx = NPh - NPhSlave;
                ncp = Gm * NPhx;
            }

            // cthx holds the compensation resistance, and cth1x and cth2x the series and parallel
            // capacitances. They are selected exactly as Rthx, Cthx and Cthpx are in As.
            double cthx = Rth;
            double cth1x = Cth;
            double cth2x = Cthp;

            //Improved revisions on RTH, CTH and CTHP with inter-loop current sharing
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                {
                    if (CompConfigurationType == 0)
                    {
                        cthx = Rth;
                        cth1x = Cth;
                        cth2x = Cthp;
                    }
                    else if (CompConfigurationType == 1)
                    {
                        cthx = IntRth / NPh;
                        cth1x = IntCth * NPh;
                        cth2x = IntCthp * NPh;
                    }
                }
                else
                {
                    cthx = IntRth / NPh;
                    cth1x = IntCth * NPh;
                    cth2x = IntCthp * NPh + Ccomp;
                }
            }
            else
            {
                cthx = Rth;
                cth1x = Cth;
                cth2x = Cthp;
            }

            // Improved revisions on RThx when RTH are paralleled in poly-phase, where Rthx = Rth / NPhase
            if (RthAreParalleledForPolyPhase)
            {
                cthx = Rth / NPh;
                if (IsMasterSlave)
                {
                    double NPhx = NPh - NPhSlave;
                    cthx = Rth / NPhx;
                }
            }

            // Zero compensation capacitors are set to 0.1·CoerL so that later divisions by cth1x
            // and their sums stay finite.
            if (cth2x == 0)
                cth2x = 0.1 * CoerL;
            if (cth1x == 0)
                cth1x = 0.1 * CoerL;

            double dcr = 0;
            double freqDC = 0;
            // Evaluating Ki at freq = 0 makes s zero, so only the DC gain of the sensing network
            // remains, and its real part is taken.
            Complex Kix = Ki(freqDC, Lo, DCR, SenseC, SenseRs, SenseRp, CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC,
                UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, SenseCdcr2, dcrSensingNetworkHasCdcr2, HasNoKcGainForStdDCRSensing,
                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, Rsense, SenseRpDC);
            double KixReal = Kix.Real;

            // Effective DC sense resistance: divider-scaled DCR for code 0, Rsense for code 1, and
            // DC Ki times DCR for code 2. Any other code leaves it zero.
            if (CurrentSensingConfigurationType == 0)
            {
                dcr = DCR * SenseRp / (SenseRs + SenseRp); // DCRx
            }
            else if (CurrentSensingConfigurationType == 1)
            {
                dcr = Rsense;
            }
            else if (CurrentSensingConfigurationType == 2)
            {
                dcr = KixReal * DCR; // DCRx
            }

            bool ioutnzloutnco = false;
            double loopbw = LoopBW;
            // Bulk ESR zero in hertz, 1/(2π·ESRb·Cob), using a single capacitor's ESR and
            // capacitance.
            double fesr = 1 / (2 * pi * ESRb * Cob);

            Complex youlzl0 = Yc(loopbw, EquivCoc, EquivESRc, EquivESLc, EquivNumc);
            double youlzl0x = Complex.Abs(youlzl0);
            double ioutnzl0 = 1 / youlzl0x;
            Complex youlco0 = Yc(loopbw, Cob, ESRb, ESLb, Numb);
            double youlco0x = Complex.Abs(youlco0);
            double ioutnco0 = 1 / youlco0x;

            // The ceramic-dominated case applies when the loop bandwidth lies above the bulk ESR
            // zero and the ceramic bank's impedance at that bandwidth exceeds the bulk bank's.
            if ((loopbw > fesr) && (ioutnzl0 > ioutnco0))
                ioutnzloutnco = true;
            else
                ioutnzloutnco = false;

            double wx;
            if (ioutnzloutnco)
            {
                // In the ceramic-dominated case only Cthp enters wx. Otherwise Cth + Cthp is used,
                // which matches wy. Both are scaled by Vo/(Vref·Ath·Gm_total)·dcr/NPh.
                double dwx = cth2x * (Vo / (Vref * fixedAth * ncp)) * dcr / NPh;
                wx = dwx;
            }
            else
            {
                double dyn2 = (cth1x + cth2x) * (Vo / (Vref * fixedAth * ncp)) * dcr / NPh;
                wx = dyn2;
            }

            double wy = (cth1x + cth2x) * (Vo / (Vref * fixedAth * ncp)) * dcr / NPh;

            double ex1;
            if (ioutnzloutnco)
            {
                // Effective capacitance: in the ceramic case, the ceramic total scaled by
                // (ESRb/Numb + ESRc/Nc)/(ESRb/Numb); otherwise the sum of both banks.
                double ex2 = EquivNumc * EquivCoc * (ESRb / Numb + EquivESRc / EquivNumc) / (ESRb / Numb);
                ex1 = ex2;
            }
            else
            {
                double ec0 = Numb * Cob + EquivNumc * EquivCoc;
                ex1 = ec0;
            }

            // Natural frequency in rad/s from 1/sqrt(wx·ex1). It is converted to hertz so the
            // closed-loop impedance can be sampled there.
            double wz = 1 / Math.Pow(wx * ex1, 0.5);

            double wt = wz / (2 * pi);

            Complex LBoLo = OutputImpedance(wt, Vin, Io, NPh, Vo, Fs, Lo, DCR, SenseRp, SenseRs, SenseC,
                                                SlopCompSlop, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                                                Roth, Gm, Cthp, IntCthp, Cth, IntCth, Rth, IntRth, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual, Rsense,
                                                CurrentSensingConfigurationType, CompConfigurationType, CanDisableInterComp, HasInterComp, Ccomp, Ilim, Vith,
                                                IlimOfSlopeCompSlope, ControlType, CanDisableOtherGmForPara, NIc, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx,
                                                PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, VoutProgType, RemoteSenseAmpR,
                                                SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, RfbTop, R3, C3, R2, C1, C2,
                                                OpAmpHFPole, IsSynchronous, TonMin, Vdiode,
                                                IncludeNonIdealEASpecs, NonIdealEAAvol, NonIdealEAGBW, NonIdealEASlope, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth,
                                                RthAreParalleledForPolyPhase, IsMasterSlave, NPhSlave, CurrentSensingAmpRx,
                                                CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, ExcludeFBDividerGain, R1, HasInterCthpOnly, CurrentSensingAmpRcs3,
                                                CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter, CompensatorHFPole,
                                                IntCfbTop, IntCfbBot, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC, CanDisableOtherRothForPara,
                                                Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);

            double LBoLox = Complex.Abs(LBoLo);

            double aroc;
            if (ioutnzloutnco)
            {
                // aroc in the ceramic case is (Cth + Cthp)/(Rth·Cth²)·wy. Otherwise it is solved
                // from wy, the ESR term and the measured impedance magnitude LBoLox.
                double tzl0 = (cth1x + cth2x) / (cthx * Math.Pow(cth1x, 2)) * wy;
                aroc = tzl0;
            }
            else
            {
                double dytr = wy / (wy * Math.Pow(1 + Math.Pow((wz * ESRb / Numb * ex1), 2), 0.5) / LBoLox - ESRb / Numb * ex1);
                aroc = dytr;
            }

            double esra1;
            if (ioutnzloutnco)
            {
                double esra2x = cth2x / cth1x * wy;
                esra1 = esra2x;
            }
            else
            {
                // Outside the ceramic case, esra1 is aroc²·ex1/5.
                esra1 = Math.Pow(aroc, 2) * ex1 / 5;
            }

            double dysl;
            if (ioutnzloutnco)
            {
                // dysl divides the impedance magnitude at wz by wy times a ratio of ESR-dependent
                // magnitude terms, and acts as the damping input for the pole pair below.
                double sturRms = LBoLox / (wy * Math.Pow((1 + Math.Pow(wz, 2) * (Math.Pow(esra1, 2) / Math.Pow(aroc, 2))) / (1 + Math.Pow(wz, 2) * (Math.Pow(wy + esra1, 2) / Math.Pow(aroc, 2))), 0.5));
                dysl = sturRms;
            }
            else
            {
                double dyslEsr = LBoLox / (wy * Math.Pow((1 + Math.Pow(ESRb * Cob * wz, 2)) / (1 + Math.Pow((ESRb / Numb + EquivESRc / EquivNumc) * (EquivNumc * EquivCoc * Numb * Cob / (EquivNumc * EquivCoc + Numb * Cob)) * wz, 2)), 0.5));
                dysl = dyslEsr;
            }

            double fcic;
            if (ioutnzloutnco)
            {
                // Zero location: the compensator's high-frequency corner 1/(Rth·(Cth‖Cthp)) in the
                // ceramic case, or the bulk ESR corner 1/(ESRb·Cob).
                double frr0 = 1 / (cthx * (cth2x * cth1x / (cth1x + cth2x)));
                fcic = frr0;
            }
            else
            {
                double tzh0 = 1 / (ESRb * Cob);
                fcic = tzh0; 
            }

            double rzfcic;
            if (ioutnzloutnco)
            {
                // Third pole: 1/(Rth·(Cth + Cthp)), or the combined ESR times the series
                // combination of both banks.
                rzfcic = 1 / (cthx * (cth1x + cth2x)); 
            }
            else
            {
                rzfcic = 1 / ((ESRb / Numb + EquivESRc / EquivNumc) * ((EquivNumc * EquivCoc*Numb*Cob)/(EquivNumc*EquivCoc+Numb*Cob))); 
            }

            // Because wx·ex1 equals 1/wz², ezoh3 equals wz²/(2·dysl). Complex.Sqrt gives an
            // imaginary ezoh2 when wz²/(4·dysl²) < 1, making TZH1 and TZH2 a conjugate pair;
            // otherwise they are two real decay rates.
            Complex ezoh2 = wz * Complex.Sqrt(Math.Pow(wz, 2) / (4 * Math.Pow(dysl, 2)) - 1);
            double ezoh3 = 1 / (2 * dysl * wx * ex1);

            Complex TZH1 = ezoh3 + ezoh2;
            Complex TZH2 = ezoh3 - ezoh2;

            Complex ezol1 = TZH1;

            // Partial fraction residues of the step response
            Complex Res1 = (-ezol1 + fcic) / (-ezol1 * (-ezol1 + TZH2) * (-ezol1 + rzfcic));
            // Residues of (s + fcic)/(s·(s + TZH1)(s + TZH2)(s + rzfcic)) at each pole. The
            // inverse transform is the sum of Res·e^(−pole·t) plus Res4, the s = 0 residue.
            Complex Res2 = (-TZH2 + fcic) / (-TZH2 * (-TZH2 + ezol1) * (-TZH2 + rzfcic));
            Complex Res3 = (-rzfcic + fcic) / (-rzfcic * (-rzfcic + ezol1) * (-rzfcic + TZH2));
            Complex Res4 = fcic / (ezol1 * TZH2 * rzfcic);

            // Ramp duration from step size over slew rate. For example, a step of 10 at Didt 100
            // lasts 0.1.
            double ystep = ydif / Didt;
            double Kstep = Math.Pow(10, 3) * Didt / ex1;

            Complex vStepOn = Res1 * Complex.Exp(-1 * ezol1 * t) * Heaviside(t, 0)
                + Res2 * Complex.Exp(-1 * TZH2 * t) * Heaviside(t, 0)
                + Res3 * Complex.Exp(-1 * rzfcic * t) * Heaviside(t, 0)
                + Res4 * Heaviside(t, 0);
            // Superposition: the same response delayed by ystep is subtracted, so the excitation
            // ends when the ramp reaches IstepHigh.
            Complex vStepOff = Res1 * Complex.Exp(-1 * ezol1 * (t - ystep)) * Heaviside(t, ystep)
                + Res2 * Complex.Exp(-1 * TZH2 * (t - ystep)) * Heaviside(t, ystep)
                + Res3 * Complex.Exp(-1 * rzfcic * (t - ystep)) * Heaviside(t, ystep)
                + Res4 * Heaviside(t, ystep);

            Complex vStep;
            if (ioutnzloutnco)
            {
                // ezol1 is TZH1, so the leading factor is 1. The non-ceramic case also scales by
                // rzfcic/fcic.
                vStep = ezol1 / TZH1 * Kstep * vStepOn - ezol1 / TZH1 * Kstep * vStepOff;
            }
            else
            {
                vStep = ezol1 / TZH1 * Kstep * (1 / fcic / (1 / rzfcic)) * vStepOn - ezol1 / TZH1 * Kstep * (1 / fcic / (1 / rzfcic)) * vStepOff;
            }

            double dyy0 = vStep.Real;
            // A NaN from an invalid square root or division returns 0 instead of propagating.
            if (double.IsNaN(dyy0))
                dyy0 = 0;

            return new Tuple<double, double, double, double>(dyy0, wy, esra1, aroc);
        }

        /// <summary>
        /// Voltage-mode load-transient approximation. The type-III time constants give a dominant
        /// frequency, the loop sets an LC-like pole pair, and the closed-loop impedance at that
        /// frequency fixes the quality factor. It returns the real part of the summed step
        /// response.
        /// </summary>
        public double LoadTransientApproxByOutputImpedanceVoltageMode(double t, double Vin, double Io, double NPh, double Vo, double Fs, double Lo, double DCR, double SenseRp, double SenseRs, double SenseC,
                                double[] SlopCompSlop, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                                double Roth, double Gm, double Cthp, double IntCthp, double Cth, double IntCth, double Rth, double IntRth, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double Rsense,
                                double CurrentSensingConfigurationType, double CompConfigurationType, bool CanDisableInterComp, bool HasInterComp, double Ccomp, double Ilim, double Vith,
                                double IlimOfSlopeCompSlope, string ControlType, bool CanDisableOtherGmForPara, double NIc,
                                double Vref, double IstepHigh, double Didt, double IstepLow, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
                                double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
                                string PartTopology, double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR,
                                double SenseCdcr2, bool dcrSensingNetworkHasCdcr2, double Amod, double RfbTop, double R3, double C3, double R2, double C1, double C2,
                                double OpAmpHFPole, bool IsSynchronous, double TonMin, double Vdiode,
                                bool IncludeNonIdealEASpecs, double NonIdealEAAvol, double NonIdealEAGBW, double NonIdealEASlope, string Mode, bool HasNoKcGainForStdDCRSensing, bool HasAthFixed, double FixedAth,
                                bool RthAreParalleledForPolyPhase, bool IsMasterSlave, double NPhSlave,
                                double CurrentSensingAmpRx, double CurrentSensingAmpGm, double CurrentSensingAmpRcs1, double CurrentSensingAmpRcs2, double CurrentSensingAmpCcs1, double CurrentSensingAmpCcs2, bool ExcludeFBDividerGain, double R1_, bool HasInterCthpOnly,
                                double CurrentSensingAmpRcs3, double CurrentSensingAmpCcs3, double CurrentSensingAmpRceaFilter, double CurrentSensingAmpCceaFilter,
                                double CompensatorHFPole, double IntCfbTop, double IntCfbBot
            , bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRpDC, bool CanDisableOtherRothForPara,
            double Cobf, double ESRbf, double ESLbf, double Numbf, double Cocf, double ESRcf, double ESLcf, double Numcf, double Ls, double DCRs, bool OutputLCFilterEnabled, bool OutputLCFilterSensingIsLocal, bool OutputLCFilterSensingIsRemote)
        {
            double RfbTopActual_x;
            if (ExcludeFBDividerGain == false)
            {
                RfbTopActual_x = R1_;
            }
            else
            {
                RfbTopActual_x = RfbTopActual;
            }

            // Time constants of the two type-III zeros. The input resistor is R1_ unless the
            // divider gain is excluded.
            double f1 = R2 * C1;
            double f2 = (RfbTopActual_x + R3) * C3;

            double f1xxx = Math.Max(f1, f2);
            double f2xxx = Math.Min(f1, f2);

            double ffMax = Math.Pow(f1xxx, 2);
            double ffMin = 2 * Math.Pow(f2xxx, 2);

            double ffSum = ffMax + ffMin;
            // Combines the larger time constant squared with twice the smaller squared. The
            // reciprocal of the root serves as a single equivalent corner FSine, in rad/s.
            double ff = Math.Pow(ffSum, 0.5);

            double FSine = 1 / ff;


            // Despite its name, LsT is the paralleled phase resistance DCR/NPh, used as a damping
            // term against Lo/NPh.
            double LsT = DCR / NPh;
            double CsT = Numb * Cob + EquivNumc * EquivCoc;

            // Voltage-mode modulator gain, the same Amod/Vin that Fm returns.
            double Zd = Amod / Vin;

            double GainQFac = Lo / NPh * RfbTopActual_x * ((C1 + C2) * FSine) / (Vin * Zd);
            double wGainQT = CsT * GainQFac;
            double fGainQT = Math.Pow(wGainQT, 0.5);
            // Pole-pair frequency in rad/s from 1/sqrt(CsT·GainQFac), converted to hertz for the
            // impedance lookup.
            double fpzqT = 1 / fGainQT;
            double fpzT = fpzqT / (2 * pi);


            Complex freqZ_ZoAll = OutputImpedance(fpzT, Vin, Io, NPh, Vo, Fs, Lo, DCR, SenseRp, SenseRs, SenseC,
                                                SlopCompSlop, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                                                Roth, Gm, Cthp, IntCthp, Cth, IntCth, Rth, IntRth, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual, Rsense,
                                                CurrentSensingConfigurationType, CompConfigurationType, CanDisableInterComp, HasInterComp, Ccomp, Ilim, Vith,
                                                IlimOfSlopeCompSlope, ControlType, CanDisableOtherGmForPara, NIc, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx,
                                                PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, VoutProgType, RemoteSenseAmpR,
                                                SenseCdcr2, dcrSensingNetworkHasCdcr2, Amod, RfbTop, R3, C3, R2, C1, C2,
                                                OpAmpHFPole, IsSynchronous, TonMin, Vdiode,
                                                IncludeNonIdealEASpecs, NonIdealEAAvol, NonIdealEAGBW, NonIdealEASlope, Mode, HasNoKcGainForStdDCRSensing, HasAthFixed, FixedAth,
                                                RthAreParalleledForPolyPhase, IsMasterSlave, NPhSlave, CurrentSensingAmpRx,
                                                CurrentSensingAmpGm, CurrentSensingAmpRcs1, CurrentSensingAmpRcs2, CurrentSensingAmpCcs1, CurrentSensingAmpCcs2, ExcludeFBDividerGain, RfbTopActual_x, HasInterCthpOnly, CurrentSensingAmpRcs3,
                                                CurrentSensingAmpCcs3, CurrentSensingAmpRceaFilter, CurrentSensingAmpCceaFilter, CompensatorHFPole,
                                                IntCfbTop, IntCfbBot, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRpDC, CanDisableOtherRothForPara,
                                                Cobf, ESRbf, ESLbf, Numbf, Cocf, ESRcf, ESLcf, Numcf, Ls, DCRs, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote);

            double ZoMag = Complex.Abs(freqZ_ZoAll);

            // Quality factor of the closed-loop output impedance peak
            double GainNum = Complex.Abs(new Complex(FSine, fpzqT));
            double GainDen1 = GainQFac * fpzqT;
            double GainDen2 = Complex.Abs(new Complex(1 - EquivESLc * Cob * Math.Pow(fpzqT, 2), ESRb * Cob * fpzqT));
            double GainDen3 = Complex.Abs(1 + new Complex(0, LsT) / (Lo / NPh * fpzqT));
            // Quality factor: the measured impedance magnitude at the pole frequency divided by
            // the model's unscaled magnitude there. The model magnitude is the FSine zero over the
            // gain, capacitor and inductor-resistance factors.
            double Qt = ZoMag * GainNum * (1 / (GainDen1 * GainDen2 * GainDen3));

            // Real part of the poles, wn²/(2Q). The poles alpha ± sqrt(alpha² − wn²) form a
            // complex pair when alpha < wn.
            double alpha = Math.Pow(fpzqT, 2) / (2 * Qt);
            Complex rootT = Complex.Pow(Math.Pow(alpha, 2) - Math.Pow(fpzqT, 2), 0.5);
            Complex p1 = alpha + rootT;
            Complex p2 = alpha - rootT;

            // Kdc is the constant residue, KFs the residue at FSine, and Kp1 and Kp2 the residues
            // at the two poles. Each carries the ESL-ESR capacitor zero and the
            // inductor-resistance factor.
            double Kdc = LsT / (Math.Pow(fpzqT, 2) * FSine * Lo / NPh);
            double KFs = (EquivESLc * Cob * Math.Pow(FSine, 2) - ESRb * Cob * FSine + 1) * (1 - LsT / (Lo / NPh * FSine))
                / (Math.Pow(FSine, 2) - Math.Pow(fpzqT, 2) / Qt * FSine + Math.Pow(fpzqT, 2));
            Complex Kp1 = (EquivESLc * Cob * Complex.Pow(p1, 2) - ESRb * Cob * p1 + 1) / ((p2 - p1) * (FSine - p1)) * (1 - LsT / (Lo / NPh * p1));
            Complex Kp2 = (EquivESLc * Cob * Complex.Pow(p2, 2) - ESRb * Cob * p2 + 1) / ((p1 - p2) * (FSine - p2)) * (1 - LsT / (Lo / NPh * p2));

            double tstep = (IstepHigh - IstepLow) / Didt;

            // Each term (1 − e^(p·tstep)·H(t, tstep))·e^(−p·t) is the ramp-on response minus its
            // copy delayed by tstep. Kdc applies only during the ramp. The result is scaled by
            // Didt/CsT.
            Complex vStep = (Didt / CsT) * (Kdc * (1 - Heaviside(t, tstep))
                + KFs * Complex.Exp(-1 * FSine * t) * (1 - Complex.Exp(1 * FSine * tstep) * Heaviside(t, tstep))
                + Kp1 * Complex.Exp(-1 * p1 * t) * (1 - Complex.Exp(1 * p1 * tstep) * Heaviside(t, tstep))
                + Kp2 * Complex.Exp(-1 * p2 * t) * (1 - Complex.Exp(1 * p2 * tstep) * Heaviside(t, tstep)));

            double dyy0 = vStep.Real;

            return dyy0;
        }

        /// <summary>
        /// Boost load-transient approximation with a single pole pair. Its frequency comes from the
        /// compensator capacitance and total output capacitance, and its damping from
        /// OutputImpedanceBoost sampled there.
        /// </summary>
        public double LoadTransientApproxByOutputImpedanceBoost(double t, double Vin, double Io, double NPh, double Vo, double Fs, double Lo, double DCR, double SenseRp, double SenseRs, double SenseC,
                                double[] SlopCompSlop, double Cob, double ESRb, double ESLb, double Numb, double EquivCoc, double EquivESRc, double EquivESLc, double EquivNumc,
                                double Roth, double Gm, double Cthp, double IntCthp, double Cth, double IntCth, double Rth, double IntRth, double RfbTopActual, double RfbBotActual, double CfbTopActual, double CfbBotActual, double Rsense,
                                double CurrentSensingConfigurationType, double CompConfigurationType, bool CanDisableInterComp, bool HasInterComp, double Ccomp, double Ilim, double Vith,
                                double IlimOfSlopeCompSlope, string ControlType, bool CanDisableOtherGmForPara, double NIc,
                                double Vref, double IstepHigh, double Didt, double IstepLow, double CurrentSenseDCPathGainKc, double SenseRsDC, double SenseCDC,
                                double UltraLowDCRSensingInternalRx, double UltraLowDCRSensingInternalCx,
                                string PartTopology, double OutputCur, double RdsControl, double RdsSync, double IoutProgType, double IlimRangeSelectedMaxValue, int VoutProgType, double RemoteSenseAmpR,
                                bool IsSynchronous, double TonMin, double RdsOnControl, double Vdiode, double VoMaxPart, double VinMinPart, double DataTableSlopePinSetting, double SlopePinSetting,
                                bool IsMasterSlave, double NPhSlave, bool RthAreParalleledForPolyPhase, double CompensatorHFPole, bool CanDisableOtherRothForPara,
                                bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRsDC2)
        {
            double ydif = IstepHigh - IstepLow;
            // Ath includes Kc for every sensing code unless IoutProgType 2 replaces it with the
            // range value over Vith.
            double fixedAth = Ilim / Vith * CurrentSenseDCPathGainKc;
            if (IoutProgType == 2) { fixedAth = IlimRangeSelectedMaxValue / Vith; }

            double CsT = Cob * Numb + EquivCoc * EquivNumc;

            double ncp = Gm * NPh;
            if (CanDisableOtherGmForPara) { ncp = Gm * NIc; }
            else if (IsMasterSlave)
            {
                double NPhx = NPh - NPhSlave;
                ncp = Gm * NPhx;
            }

            double cthx = Rth;
            double cth1x = Cth;
            double cth2x = Cthp;

            //Improved revisions on RTH, CTH and CTHP with inter-loop current sharing
            if (HasInterComp)
            {
                if (CanDisableInterComp)
                {
                    if (CompConfigurationType == 0)
                    {
                        cthx = Rth;
                        cth1x = Cth;
                        cth2x = Cthp;
                    }
                    else if (CompConfigurationType == 1)
                    {
                        cthx = IntRth / NPh;
                        cth1x = IntCth * NPh;
                        cth2x = IntCthp * NPh;
                    }
                }
                else
                {
                    cthx = IntRth / NPh;
                    cth1x = IntCth * NPh;
                    cth2x = IntCthp * NPh + Ccomp;
                }
            }
            else
            {
                cthx = Rth;
                cth1x = Cth;
                cth2x = Cthp;
            }

            // Improved revisions on RThx when RTH are paralleled in poly-phase, where Rthx = Rth / NPhase
            if (RthAreParalleledForPolyPhase)
            {
                cthx = Rth / NPh;
                if (IsMasterSlave)
                {
                    double NPhx = NPh - NPhSlave;
                    cthx = Rth / NPhx;
                }
            }

            double dcr = 0;
            double freqDC = 0;
            // KiBoost at freq = 0 gives the DC sensing gain. Code 3 or any other code leaves dcr
            // zero.
            Complex Kix = KiBoost(freqDC, Lo, DCR, SenseC, SenseRs, SenseRp, CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC,
                UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, Rsense, SenseRsDC2);
            double KixReal = Kix.Real;
            if (CurrentSensingConfigurationType == 0)
                dcr = DCR * SenseRp / (SenseRs + SenseRp);
            else if (CurrentSensingConfigurationType == 1)
                dcr = Rsense;
            else if (CurrentSensingConfigurationType == 2)
                dcr = KixReal * DCR;

            double dyn2 = (cth1x + cth2x) * (Vo / (Vref * fixedAth * ncp)) * dcr / NPh;
            // Natural frequency 1/sqrt(dyn2·CsT) in rad/s. It is converted to hertz for
            // OutputImpedanceBoost.
            double wz = 1 / Math.Pow(dyn2 * CsT, 0.5);
            double wt = wz / (2 * pi);

            Complex ZoB = OutputImpedanceBoost(wt, Vin, Io, NPh, Vo, Fs, Lo, DCR, SenseRp, SenseRs, SenseC,
                                SlopCompSlop, Cob, ESRb, ESLb, Numb, EquivCoc, EquivESRc, EquivESLc, EquivNumc,
                                Roth, Gm, Cthp, IntCthp, Cth, IntCth, Rth, IntRth, RfbTopActual, RfbBotActual, CfbTopActual, CfbBotActual, Rsense,
                                CurrentSensingConfigurationType, CompConfigurationType, CanDisableInterComp, HasInterComp, Ccomp, Ilim, Vith,
                                IlimOfSlopeCompSlope, ControlType, CanDisableOtherGmForPara, NIc, CurrentSenseDCPathGainKc, SenseRsDC, SenseCDC, UltraLowDCRSensingInternalRx, UltraLowDCRSensingInternalCx,
                                PartTopology, OutputCur, RdsControl, RdsSync, IoutProgType, IlimRangeSelectedMaxValue, VoutProgType, RemoteSenseAmpR,
                                IsSynchronous, TonMin, RdsOnControl, Vdiode, VoMaxPart, VinMinPart, DataTableSlopePinSetting, SlopePinSetting,
                                IsMasterSlave, NPhSlave, RthAreParalleledForPolyPhase, CompensatorHFPole, CanDisableOtherRothForPara,
                                CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRsDC2);
            double ZoBx = Complex.Abs(ZoB);

            // Quality factor: the closed-loop impedance magnitude at wz over dyn2 times the bulk
            // capacitor's ESR-ESL magnitude term at wz.
            double Qb = ZoBx / (dyn2 * Math.Pow(Math.Pow(ESRb * Cob * wz, 2) + Math.Pow(1 - ESLb * Cob * Math.Pow(wz, 2), 2), 0.5));
            double ystep = ydif / Didt;

            Complex rootB = wz * Complex.Sqrt(Math.Pow(wz, 2) / (4 * Math.Pow(Qb, 2)) - 1);
            // Equals wz²/(2·Qb), because dyn2·CsT is 1/wz². The poles alphaB ± rootB turn complex
            // when wz/(2·Qb) < 1.
            double alphaB = 1 / (2 * Qb * dyn2 * CsT);
            Complex p1 = alphaB + rootB;
            Complex p2 = alphaB - rootB;

            // Residues at p1 and p2 with the ESR and ESL zero of the bulk capacitor. 1/wz² is the
            // constant term present only during the ramp.
            Complex K1b = ((ESRb * Cob - 1 / (2 * Qb)) + rootB / Math.Pow(wz, 2) - ESLb * Cob * p1) / (-2 * rootB);
            Complex K2b = ((ESRb * Cob - 1 / (2 * Qb)) - rootB / Math.Pow(wz, 2) - ESLb * Cob * p2) / (2 * rootB);

            // The window H(t, 0) − H(t, ystep) keeps the constant term during the ramp, and each
            // exponential subtracts its copy delayed by ystep.
            Complex vStep = (Math.Pow(10, 3) * Didt / CsT) * (1 / Math.Pow(wz, 2) * (Heaviside(t, 0) - Heaviside(t, ystep))
                + K1b * Complex.Exp(-1 * p1 * t) * (Heaviside(t, 0) - Heaviside(t, ystep) * Complex.Exp(p1 * ystep))
                + K2b * Complex.Exp(-1 * p2 * t) * (Heaviside(t, 0) - Heaviside(t, ystep) * Complex.Exp(p2 * ystep)));

            double dyy0 = vStep.Real;
            return dyy0;
        }


        // Corners Frequency Finder
        // Give a gain array, find a value that is closest to the target value;
        public int FindFzCorner(double[] GainDataCollection, int DataPoints, double targetValue, double[] FreqDataCollection, double feq, double Fs)
        {
            // Returns the index into the full frequency and gain arrays whose gain lies closest to
            // targetValue, considering only points with feq ≤ frequency ≤ Fs. An empty window
            // returns 0. GainDataCollection must be at least as long as FreqDataCollection.
            List<double> freqY = new List<double>(FreqDataCollection);
            List<double> rawX = new List<double>(GainDataCollection);

            List<double> freqxY = new List<double>();
            List<double> rawxX = new List<double>();
            for (int i = 0; i < freqY.Count(); i++)
            {
                if ((freqY[i] >= feq) && (freqY[i] <= Fs))
                {
                    freqxY.Add(freqY[i]);
                    rawxX.Add(rawX[i]);
                }
            }


            // OrderBy is stable, so among equally close gains the earliest point in the window
            // comes first.
            var raw = rawxX.OrderBy(t => Math.Abs((double)t - targetValue));

            int fzcornerfinal = 0;
            if (raw.Count() == 0)
                fzcornerfinal = 0;
            else
            {
                double rawy = raw.ElementAt(0);
                // The chosen gain value is looked up in the full, unfiltered list, so the index
                // refers to the original arrays. IndexOf returns the first position holding that
                // value when the same gain occurs more than once.
                int rawyi = rawX.IndexOf(rawy);
                double freqx = freqY[rawyi];
                fzcornerfinal = rawyi;
            }
            return fzcornerfinal;
        }

    }
}
