using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MathNet.Numerics;

namespace GalroNia
{
    class DesignCurvesFunc
    {
        const double pi = 3.1415927410125732;
        const int k = 1000;
        const int Meg = 1000000;
        const double m = 0.0010000000474974513;
        const double u = 1.0000000949949049e-06;
        const double na = 1.0000001424923606e-09;
        const double p = 1.0000001899898186e-12;

        private string ControlType;
        private bool CanDoUltraLowDCRSensing;

        private string GetOperatingModeAppend(OutputRailData outData)
        {
            string Topology = outData.PartTopology;
            double NomVin = outData.NomVin;
            double OutputVol = outData.OutputVol;
            string OperatingModeAppend = "";

            if (Topology == "Buck-Boost")
            {
                // A buck-boost part looks up its parameters under a separate _Buck or _Boost name,
                // chosen by whether the output is below the nominal input.
                if (OutputVol < NomVin)
                { OperatingModeAppend = "_Buck"; }
                else
                { OperatingModeAppend = "_Boost"; }
            }

            return OperatingModeAppend;
        }

        private void GetPartInfo(string partName, OutputRailData outData)
        {
            PrideDor prideDor = new PrideDor();
            string OperatingModeAppend = GetOperatingModeAppend(outData);
            string PartName = partName + OperatingModeAppend;
            // First() throws when no row matches, including a buck-boost part without the required
            // suffix.
            var icparameters = GetIcParameters(prideDor, PartName).First();

            ControlType = icparameters.ControlType;
            CanDoUltraLowDCRSensing = Convert.ToBoolean(icparameters.CanDoUltraLowDCRSensing);

            prideDor.Dispose();
        }

        public DesignCurvesFunc() { }

        public DesignCurvesFunc(string partName, OutputRailData outData)
        {
            GetPartInfo(partName, outData);
        }

        public double CalcPeakCur(double Vin, double Vo, double Io, double Lo, double Fs, double NPh)
        {
            double Duty = Vo / Vin;
            double CalcPeakCur;
            double Irms;     //defined but not used
            double Irip;

            Irms = Vo * (1 - Duty) / (Lo * Fs);
            Irip = Vo * (1 - Duty) / (Lo * Fs);
            CalcPeakCur = Io / NPh + Irip / 2;

            return CalcPeakCur;
        }

        public double CalcValleyCur(double Vin, double Vo, double Io, double Lo, double Fs, double NPh)
        {
            double Duty = Vo / Vin;
            double CalcValleyCur;
            double Irms;    // defined but not used
            double Irip;

            Irms = Vo * (1 - Duty) / (Lo * Fs);
            Irip = Vo * (1 - Duty) / (Lo * Fs);
            CalcValleyCur = Io / NPh - Irip / 2;

            return CalcValleyCur;
        }

        public double CalcCurRipplePercent(double Vin, double Vo, double Io, double Lo, double Fs, double NPh)
        {
            double Duty = Vo / Vin;
            double CalcCurRipplePercent;
            double Irms;     // defined but not used
            double Irip;

            Irms = Vo * (1 - Duty) / (Lo * Fs);
            Irip = Vo * (1 - Duty) / (Lo * Fs);
            double Iavg = Io / NPh;
            CalcCurRipplePercent = Irip / Iavg * 100;

            return CalcCurRipplePercent;
        }

        public double CalcOutputCurrentLimitActualDCR(double Vin, double Vout, double Fs, double SenseRs, double SenseRp, double SenseC, double Nph, double DCR, double Ilim, string partName, double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double SenseRsDC, double Lo, string ControlType, bool CanDoUltraLowDCRSensing)
        {
            double Tsw = 1 / Fs;
            double Duty = Vout / Vin;
            // This ripple is the sensing RC voltage, (Vin - Vout)·D·Tsw / (Rs·C), in volts rather
            // than in inductor amps. It is combined with Ilim as a voltage threshold below.
            double Irip = (Vin - Vout) * Tsw * Duty / (SenseRs * SenseC);
            double Vlim;
            double Rsensed;

            switch (ControlType)
            {
                case "PeakCurrentMode":
                    Vlim = Nph * (Ilim - 0.5 * Irip);
                    // The Rs/Rp divider scales the DCR drop seen by the sense pins, so dividing by
                    // this gives the current that produces Vlim.
                    Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    if (CurrentSensingConfigurationType == (int)SenseConfigurationType.DCR_Ultra_Low_DCR_Sensing_path)
                    {
                        Vlim = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * Irip);
                        // In ultra-low DCR sensing, L/(Rs·C) takes the place of the DCR as the
                        // effective sense resistance.
                        Rsensed = Lo / (SenseRs * SenseC);
                    }

                    if (CurrentSensingConfigurationType == (int)SenseConfigurationType.Rsense)
                    {
                        Vlim = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * Irip);
                        Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    }
                    break;
                case "ValleyCurrentMode":
                    Vlim = Nph * (Ilim + 0.5 * Irip);
                    Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    break;
                case "VoltageMode":
                    Vlim = Nph * (Ilim - 0.5 * Irip);
                    Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    if (CurrentSensingConfigurationType == (int)SenseConfigurationType.DCR_Ultra_Low_DCR_Sensing_path)
                    {
                        Vlim = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * Irip);
                        Rsensed = Lo / (SenseRs * SenseC);
                    }

                    if (CurrentSensingConfigurationType == (int)SenseConfigurationType.Rsense)
                    {
                        Vlim = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * Irip);
                        Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    }
                    break;
                default:
                    Vlim = Nph * (Ilim - 0.5 * Irip);
                    Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    break;
            }

            // Vlim already contains the factor Nph, so this is the total current across all
            // phases.
            double OutputCurrentLimitActual = Vlim / Rsensed;

            return OutputCurrentLimitActual;
        }

        public double CalcOutputCurrentLimitActualRsense(double Ilim, double Rsense, double NPh, double Vin, double Vo, double Lo, double Fs, string partName, string ControlTypeForMode, double CurrentSensingConfigurationType, double VsenseMaxLimit, double RPROG, double InductorCurrentLimit)
        {
            double Duty = Vo / Vin;
            double Irip = Vo * (1 - Duty) / (Lo * Fs);
            // This converts the sense-voltage threshold into a per-phase inductor current limit.
            // Example: 50 mV over 5 mΩ is 10 A.
            double _ILIM = Ilim / Rsense;
            double IoutMaxLimit;
            double IoutMaxLimitEX;

            string ControlType = ControlTypeForMode;
            double _ILIM_UP;

            switch (ControlType)
            {
                case "PeakCurrentMode":
                    _ILIM_UP = _ILIM - Irip / 2;
                    break;
                case "ValleyCurrentMode":
                    _ILIM_UP = _ILIM + Irip / 2;
                    break;
                case "VoltageMode":
                    _ILIM_UP = _ILIM - Irip / 2;
                    break;
                default:
                    _ILIM_UP = _ILIM - Irip / 2;
                    break;
            }

            IoutMaxLimit = NPh * (_ILIM_UP);

            if (CurrentSensingConfigurationType == (int)SenseConfigurationType.Constant_Current_Programmable_ToFB)
            {
                // The programmed constant-current limit takes precedence over the ripple-based
                // one, and it is capped at the inductor rating.
                IoutMaxLimit = VsenseMaxLimit / RPROG;
                IoutMaxLimitEX = IoutMaxLimit;
                if(IoutMaxLimitEX > InductorCurrentLimit)
                {
                    IoutMaxLimit = InductorCurrentLimit;
                }
            }

            return IoutMaxLimit;
        }

        public double CalcIinRMS(double Vin, double Vo, double IoMax, double Lo, double Fs, double NPh)
        {
            double D = Vo / Vin;
            // ParAct is the number of phases whose on-times fully overlap at this duty. Dp and Dn
            // are the distances from D to the neighbouring multiples of 1/NPh. Example: NPh = 4
            // and D = 0.3 give ParAct = 1, Dp = 0.05 and Dn = 0.2.
            double ParAct = Math.Floor(NPh * D);
            double Dp = D - (ParAct / NPh);
            double Dn = ((ParAct + 1) / NPh) - D;
            double DelI1 = Vo * (1 - D) / (Lo * Fs);
            // Because ripple is zeroed here, term2 drops out and the result depends only on
            // Dp·Dn·IoMax². This is 0 whenever NPh·D is a whole number.
            DelI1 = 0;
            double term1 = Dp * Dn * (Math.Pow(IoMax, 2));
            // This divides by D², so Vo = 0 gives NaN even though DelI1 is 0 (0 · Infinity).
            double term2 = (Math.Pow(DelI1, 2)) * NPh / (12 * Math.Pow(D, 2));
            double term3 = ((Math.Pow(((ParAct + 1)), 2)) * (Math.Pow(Dp, 3))) + ((Math.Pow((ParAct), 2)) * (Math.Pow(Dn, 3)));

            double CalcIinRMS = Math.Sqrt(term1 + (term2 * term3));

            return CalcIinRMS;
        }

        public double CalcIinRMS2(double Vin, List<OutputRailData> outputRailDataList)
        {
            int n = 2000 + 1; //number of points to create the graph
            double[] Ic = new double[n];
            for (int i = 0; i < n; i++)
            {
                Ic[i] = 0; //current in phase c
            }
            // Every output is simulated on the first output's period. A list with different
            // switching frequencies is still folded onto this single time axis; an empty list
            // gives 0.
            if (outputRailDataList.Count() == 0)
                return 0;
            double Sw_freq = outputRailDataList[0].SwitchingFreq; //take the frequency of the 1st output
            double Time = 1 / Sw_freq; //the time for one switching cycle

            //create arrays to do calculations for capacitor and total input currents
            double[] t = new double[n];
            double[] tn = new double[n];

            //these arrays are final and will be filled up in the 2 loops below.
            for (int i = 0; i < n; i++)
            {
                t[i] = i;
                tn[i] = Time * t[i] / (n - 1);
            }

            double k = outputRailDataList.Count(); //count the number of outputs and store in k

            if (outputRailDataList.Count() != 0) //if there is a value in the outputRailDataList
            {
                for (int x = 0; x < outputRailDataList.Count(); x++) //for each output
                {
                    int p = x + 1;
                    double Vo = outputRailDataList[x].OutputVol; //grab the voltage
                    double Io = outputRailDataList[x].OutputCur; //grab the current
                    double L = outputRailDataList[x].Lo; //grab the inductance

                    // This is the average input current drawn by this output, from the power
                    // balance Vin·Iin = Vo·Io. During the on time the capacitor supplies whatever
                    // the inductor draws above this value.
                    double ti = Vo * Io / Vin;
                    double td = (Vo / Vin) * Time; //equation for duty cycle based on switching frequency
                    // This is the peak-to-peak ripple, (Vin - Vo)·D / (Fs·L). Example: Vin = 12,
                    // Vo = 3.3, Fs = 500 kHz and L = 1 µH give D = 0.275 and a ripple of about
                    // 4.79 A.
                    double n1 = ((Vin - Vo) / (Sw_freq * L)) * (Vo / Vin); //first equation for the instantaneous input current - change in current of the inductor, used in equations below
                    // The waveform starts at the valley of the ripple, so with the n2 ramp over td
                    // it peaks at I1 + n1 = I2.
                    double I1 = Io - n1 / 2;
                    double I2 = Io + n1 / 2; //equations for half of the inductor of the inductor ripple current for both upper and lower triangle current shape
                    double n2 = (Vin - Vo) / L; //slope during upper triangle
                    double n3 = -Vo / L; //slope during lower triangle
                    double[] Iout = new double[n]; //create array for instantaneous currents
                    // p runs from 1 to k, so this test always passes and the zero-filled else
                    // branches never execute.
                    if (p <= k)
                    {
                        Iout[0] = I1;
                    }
                    else
                    {
                        Iout[0] = 0;
                    }

                    for (int i = 1; i < n; i++) //for loop for the inductor current calculations
                    {
                        if (p <= k)
                        {
                            if (tn[i] < td) //if the duty cycle is larger than what we have calculated...
                            {
                                Iout[i] = Iout[i - 1] + (n2 * (tn[i] - tn[i - 1])); //part of equation (8.9) using upper triangle n2
                            }
                            else //otherwise...
                            {
                                Iout[i] = Iout[i - 1] + (n3 * (tn[i] - tn[i - 1])); //part of equation (8.10) using lower triangle n3
                            }
                        }
                        else
                        {
                            Iout[i] = 0;
                        }
                    }
                    double[] Ou = new double[n]; //create array for capacitor current

                    for (int i = 0; i < n; i++) //for loop for capacitor current calculations
                    {
                        if (p <= k)
                        {
                            if (tn[i] < td)
                            {
                                Ou[i] = ti - Iout[i]; //during the on time, average input current minus inductor current
                            }
                            else
                            {
                                Ou[i] = ti; //else equal to the average input current
                            }
                        }
                        else
                        {
                            // This also zeroes the shared time axis, and the later phase lookups
                            // and rotations search that axis. The branch only runs when p > k,
                            // which the loop bound never reaches.
                            tn[i] = 0;
                            Ou[i] = 0;
                        }
                    }

                    if (p > 1) //if this is not the first output stage
                    {
                        // 360 / k is floating-point division because k is a double. Example: three
                        // outputs give shifts of 0, 120 and 240 degrees for p = 1, 2 and 3.
                        double IO = 360 / k * (p - 1); //equation for input phase shift between stages
                        double phase = Time * (IO / 360); //equation for phase shift based on the switching period
                        // FindClosest returns a value taken from tn itself, so Array.IndexOf below
                        // finds an exact match and never returns -1, as long as tn holds no
                        // duplicates.
                        double closest = FindClosest(tn, phase); //Find value of t[i] closest to the given phase shift


                        // TimeShift is the number of samples from the matched phase time to the
                        // end of the period, so the rotated trace starts that far along. Example:
                        // n = 2001 and phase matches index 1000, giving 2001 - 1000 - 1 = 1000.
                        // When the phase matches index 0, TimeShift is 2000.
                        int TimeShift = n - Array.IndexOf(tn, closest) - 1; //return index of phase value found above then whatever is left over from n

                        double[] ck = new double[n]; //new array for count in for loop below
                        double[] tim = new double[n]; //new array for time shifts
                        double[] ot = new double[n]; //new array for inductor current
                        double[] it = new double[n]; //new array for capacitor current

                        // The rotation starts one sample before TimeShift. If TimeShift were 0,
                        // reading tn[TimeShift - 1] on the next line would throw, so TimeShift
                        // must be at least 1.
                        ck[0] = t[TimeShift] - 1; //first element of count array is the index of the closest time value - 1
                        tim[0] = tn[TimeShift - 1]; //first element of time shift array is calculated time at index one less than closest time index
                        ot[0] = Iout[TimeShift - 1]; //first element of inductor current array is inductor current at one value before the index of closest time value
                        it[0] = Ou[TimeShift]; //first element of capacitor current array is the capacitor current at the index of the closes time value

                        for (int i = 1; i < n; i++)//loop to go through each time and assign each value to the 4 arrays
                        {
                            // The index wraps modulo n - 1 and not n, because sample n - 1 sits at
                            // the same point in time as sample 0 one period later. This keeps t1
                            // within 0..n - 2, so Iout[t1 + 1] stays inside the array.
                            ck[i] = (ck[i - 1] + 1) % (n - 1);
                            // Convert.ToInt16 limits the index to 32767. Raising n past that makes
                            // this conversion throw an OverflowException.
                            int t1 = Convert.ToInt16(ck[i]);
                            tim[i] = tim[i - 1] + Time / (n - 1);
                            ot[i] = Iout[t1 + 1];
                            it[i] = Ou[t1];
                        }
                        Ou = it; //set capacitor current equal to it[]
                    }
                    for (int i = 0; i < n; i++)
                    {
                        Ic[i] = Ic[i] + Ou[i]; //the final array with the total capacitor current
                    }
                }
            }

            double[] I2r = new double[n];
            double In2 = 0;

            for (int i = 0; i < n; i++)
            {
                I2r[i + 0] = Math.Pow((Ic[i + 0]), 2);
                In2 = In2 + I2r[i + 0];
            }
            double Ir = 0;

            // The sum runs over all n samples but is divided by n - 1 intervals, because both
            // endpoints of the period are included. This gives the mean square over one period,
            // and its root is the RMS capacitor current.
            Ir = Math.Sqrt(In2 / (n - 1));

            return Ir;
        }

        private double FindClosest(double[] numbers, double x)
        {
            // Candidates are ordered by distance to x. Ties go first to the smaller magnitude,
            // then to the larger value, so the same input always gives the same sample. An empty
            // array gives 0.
            var diff = from number in numbers
                       let difference = Math.Abs(number - x)
                       orderby difference, Math.Abs(number), number descending
                       select new { number, difference };

            return diff.Select(d => (double)d.number).FirstOrDefault();
        }

        public double CalcIoutRMS(double Vin, double Vo, double Lo, double Fs, double NPh)
        {
            double d = Vo / Vin;
            double ts = 1 / Fs;
            double n = NPh;
            // With the divisor loops below, n1 is the product of |k/n - d| over the divisors of n,
            // and prod1 ends at the largest divisor below n. For NPh = 1, prod1 stays 1.
            double Vripple = n * Vo * ts / Lo;
            double prod1 = 1;
            double n1 = 1;

            //for cycle
            for (double k = 1; k <= n; k++)
            {
                // The divisor test uses double modulo, which is exact only while n and k are whole
                // numbers. A fractional NPh skips divisors.
                bool ans = IsDivisble(n, k);

                if (ans == true)
                {
                    double x = Math.Abs((k / n) - d);
                    n1 = n1 * x;
                    if ((k != n))
                    {
                        prod1 = k;
                    }
                }
            }

            double prod2 = 1;
            //second for cycle
            for (double k = 1; k <= prod1; k++)
            {
                bool ans = IsDivisble(n, k);

                if (ans == true)
                {
                    // Each factor is |k/n - d| + 1/n, so it is never below 1/n, and prod2 cannot
                    // be zero for n > 0.
                    double y = Math.Abs((k / n) - d) + (1 / n);
                    prod2 = prod2 * y;
                }
            }

            double mult1 = Vripple * n1 / prod2;
            double CalcIoutRMS = mult1 / Math.Sqrt(3);

            return CalcIoutRMS;
        }

        public bool IsDivisble(double x, double n)
        {
            return (x % n) == 0;
        }

        public double CalcILAvgBoost(double Vin, double Io, double Vo, double NPh, double RdsTop, double RdsBot)
        {
            // This is the boost duty corrected for the conduction drops across the RdsTop and
            // RdsBot switches. With both at 0 it reduces to (Vo - Vin)/Vo. Example: Vin = 5 and Vo
            // = 12 give about 0.583.
            double Duty = (Vo - Vin + Io * Vo / Vin * RdsTop) / (Vo + (RdsTop - RdsBot) * Io * Vo / Vin);
            // Each phase carries Io/NPh of output current only during 1 - D, so its average
            // inductor current is larger by 1/(1 - D). Example: Io = 2, NPh = 2 and D = 0.583 give
            // about 2.4 A.
            double CalcILAvgBoost = Io / NPh / (1 - Duty);

            return CalcILAvgBoost;
        }

        public double CalcPeakCurBoost(double Vin, double Vo, double Io, double Lo, double Fs, double RdsTop, double RdsBot, double NPh)
        {
            double Duty = (Vo - Vin + Io * Vo / Vin * RdsTop) / (Vo + (RdsTop - RdsBot) * Io * Vo / Vin);
            double CalcPeakCur;
            double Irip;
            double ILAvg = Io / NPh / (1 - Duty);

            // The ramp during the on time is driven by Vin minus the drop across the bottom switch
            // at average current, held for D/Fs.
            Irip = (Vin - RdsBot * ILAvg) * Duty / (Lo * Fs);
            CalcPeakCur = ILAvg + Irip / 2;

            return CalcPeakCur;
        }

        public double CalcValleyCurBoost(double Vin, double Vo, double Io, double Lo, double Fs, double RdsTop, double RdsBot, double NPh)
        {
            double Duty = (Vo - Vin + Io * Vo / Vin * RdsTop) / (Vo + (RdsTop - RdsBot) * Io * Vo / Vin);
            double CalcValleyCur;
            double Irip;
            double ILAvg = Io / NPh / (1 - Duty);

            Irip = (Vin - RdsBot * ILAvg) * Duty / (Lo * Fs);
            CalcValleyCur = ILAvg - Irip / 2;

            return CalcValleyCur;
        }

        public double CalcCurRipplePercentBoost(double Vin, double Vo, double Io, double Lo, double Fs, double RdsTop, double RdsBot, double NPh)
        {
            double Duty = (Vo - Vin + Io * Vo / Vin * RdsTop) / (Vo + (RdsTop - RdsBot) * Io * Vo / Vin);
            double CalcCurRipplePercent;
            double ILAvg = Io / NPh / (1 - Duty);
            double Irip;

            Irip = (Vin - RdsBot * ILAvg) * Duty / (Lo * Fs);
            double Iavg = Io / NPh / (1 - Duty);
            CalcCurRipplePercent = Irip * 100 / Iavg;

            return CalcCurRipplePercent;
        }

        public double CalcOutputCurrentLimitActualDCRBoost(double Vin, double Vout, double Fs, double SenseRs, double SenseRp, double SenseC, double Nph, double DCR, double Ilim, string partName, double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double SenseRsDC, double Lo, double Io, double RdsTop, double RdsBot, string ControlTypeForMode)
        {
            double Tsw = 1 / Fs;
            double Duty = (Vout - Vin + Io * Vout / Vin * RdsTop) / (Vout + (RdsTop - RdsBot) * Io * Vout / Vin);
            double ILAvg = Io / Nph / (1 - Duty);
            double Irip = (Vin - RdsBot * ILAvg) * Tsw * Duty / (SenseRs * SenseC);
            double Vlim;
            double Rsensed;
            string ControlType = ControlTypeForMode;

            switch (ControlType)
            {
                case "PeakCurrentMode":
                    Vlim = Nph * (Ilim - 0.5 * Irip);
                    Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    if (CurrentSensingConfigurationType == (int)SenseConfigurationType.DCR_Ultra_Low_DCR_Sensing_path)
                    {
                        Vlim = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * Irip);
                        Rsensed = Lo / (SenseRs * SenseC);
                    }

                    if (CurrentSensingConfigurationType == (int)SenseConfigurationType.Rsense)
                    {
                        Vlim = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * Irip);
                        Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    }
                    break;
                case "ValleyCurrentMode":
                    Vlim = Nph * (Ilim + 0.5 * Irip);
                    Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    break;
                default:
                    Vlim = Nph * (Ilim - 0.5 * Irip);
                    Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    break;
            }

            double IL_Limit = Vlim / Rsensed;
            // A boost delivers inductor current to the output only during 1 - D, so the inductor
            // limit is scaled down to the output current it allows.
            double IoutMaxLimit = IL_Limit * (1 - Duty);

            return IoutMaxLimit;
        }

        public double CalcILAvgAtOutputCurrentLimitActualDCRBoost(double Vin, double Vout, double Fs, double SenseRs, double SenseRp, double SenseC, double Nph, double DCR, double Ilim, string partName, double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double SenseRsDC, double Lo, double Io, double RdsTop, double RdsBot, string ControlTypeForMode)
        {
            double Tsw = 1 / Fs;
            double Duty = (Vout - Vin + Io * Vout / Vin * RdsTop) / (Vout + (RdsTop - RdsBot) * Io * Vout / Vin);
            double ILAvg = Io / Nph / (1 - Duty);
            double Irip = (Vin - RdsBot * ILAvg) * Tsw * Duty / (SenseRs * SenseC);
            double Vlim;
            double Rsensed;
            string ControlType = ControlTypeForMode;

            switch (ControlType)
            {
                case "PeakCurrentMode":
                    Vlim = Nph * (Ilim - 0.5 * Irip);
                    Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    if (CurrentSensingConfigurationType == (int)SenseConfigurationType.DCR_Ultra_Low_DCR_Sensing_path)
                    {
                        Vlim = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * Irip);
                        Rsensed = Lo / (SenseRs * SenseC);
                    }

                    if (CurrentSensingConfigurationType == (int)SenseConfigurationType.Rsense)
                    {
                        Vlim = Nph * (Ilim * CurrentSenseDCPathGainKc - 0.5 * Irip);
                        Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    }
                    break;
                case "ValleyCurrentMode":
                    Vlim = Nph * (Ilim + 0.5 * Irip);
                    Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));
                    break;
                default:
                    Vlim = Nph * (Ilim - 0.5 * Irip);
                    Rsensed = DCR * (SenseRp / (SenseRs + SenseRp));

                    break;
            }

            double IL_Limit = Vlim / Rsensed;
            // This is the per-phase inductor average at the limit. Vlim was multiplied by Nph
            // above, so dividing by Nph here cancels that factor.
            double ILAvgAtOutputCurrentLimitActual = IL_Limit / Nph;

            return ILAvgAtOutputCurrentLimitActual;
        }

        public double CalcOutputCurrentLimitActualRsenseBoost(double Vin, double Ilim, double Rsense, double NPh, double Vo, double Lo, double Fs, string partName, double Io, double RdsTop, double RdsBot, string ControlTypeForMode, double CurrentSensingConfigurationType, double VsenseMaxLimit, double RPROG, double InductorCurrentLimit)
        {
            double Duty = (Vo - Vin + Io * Vo / Vin * RdsTop) / (Vo + (RdsTop - RdsBot) * Io * Vo / Vin);
            // Unlike the other boost ripple formulas, this one omits the RdsBot·ILAvg drop, so it
            // gives a slightly larger ripple.
            double Irip = Vin * Duty / (Lo * Fs);
            double _ILIM = Ilim / Rsense;
            double _ILIM_UP;

            string ControlType = ControlTypeForMode;

            switch (ControlType)
            {
                case "PeakCurrentMode":
                    _ILIM_UP = _ILIM - Irip / 2;
                    break;
                case "ValleyCurrentMode":
                    _ILIM_UP = _ILIM + Irip / 2;
                    break;
                default:
                    _ILIM_UP = _ILIM - Irip / 2;
                    break;
            }

            double IL_Limit = _ILIM_UP * (1 - Duty);
            double IoutMaxLimit = NPh * IL_Limit;

            if (CurrentSensingConfigurationType == (int)SenseConfigurationType.Constant_Current_Programmable_ToFB)
            {
                IoutMaxLimit = VsenseMaxLimit / RPROG;
                // EX converts the programmed output limit back to an inductor average. When EX
                // exceeds the inductor rating, the output limit is reduced to what that rating
                // allows through 1 - D.
                double EX = IoutMaxLimit / (1 - Duty);
                if (EX > InductorCurrentLimit)
                {
                    IoutMaxLimit = InductorCurrentLimit * (1 - Duty);
                }
            }

            return IoutMaxLimit;
        }

        public double CalcILvgAtOutputCurrentLimitActualRsenseBoost(double Vin, double Ilim, double Rsense, double NPh, double Vo, double Lo, double Fs, string partName, double Io, double RdsTop, double RdsBot, string ControlTypeForMode, double CurrentSensingConfigurationType, double VsenseMaxLimit, double RPROG, double InductorCurrentLimit)
        {
            double Duty = (Vo - Vin + Io * Vo / Vin * RdsTop) / (Vo + (RdsTop - RdsBot) * Io * Vo / Vin);
            double ILAvg = Io / NPh / (1 - Duty);
            double Irip = (Vin - RdsBot * ILAvg) * Duty / (Lo * Fs);
            double _ILIM;
            double _IRIPPLE_PK_PK = Irip;
            double _ILIM_UP;
            double IoutMaxLimit;
            double CalcILvgAtOutputCurrentLimitActualRsenseBoost;

            string ControlType = ControlTypeForMode;

            switch (ControlType)
            {
                case "PeakCurrentMode":
                    _ILIM = Ilim / Rsense;
                    break;
                case "ValleyCurrentMode":
                    // For valley mode the full peak-to-peak ripple is added here, and then half of
                    // it is removed below. The net effect is valley limit + half ripple, which is
                    // the average current at the valley limit.
                    _ILIM = Ilim / Rsense + _IRIPPLE_PK_PK;
                    break;
                default:
                    _ILIM = Ilim / Rsense;
                    break;
            }

            _ILIM_UP = _ILIM - _IRIPPLE_PK_PK / 2;
            IoutMaxLimit = NPh * _ILIM_UP * (1 - Duty);

            if (CurrentSensingConfigurationType == (int)SenseConfigurationType.Constant_Current_Programmable_ToFB)
            {
                IoutMaxLimit = VsenseMaxLimit / RPROG;
                double EX = IoutMaxLimit / (1 - Duty);
                if (EX > InductorCurrentLimit)
                {
                    IoutMaxLimit = InductorCurrentLimit * (1 - Duty);
                }
            }

            // The limit is turned back into a per-phase inductor average using the duty recomputed
            // at the limited output current, not at Io.
            CalcILvgAtOutputCurrentLimitActualRsenseBoost = CalcILAvgBoost(Vin, IoutMaxLimit, Vo, NPh, RdsTop, RdsBot);
            return CalcILvgAtOutputCurrentLimitActualRsenseBoost;
        }

        public double CalcIinRMSBoost(double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double RdsTop, double RdsBot)
        {
            double Duty = (Vo - Vin + Io * Vo / Vin * RdsTop) / (Vo + (RdsTop - RdsBot) * Io * Vo / Vin);
            double ILAvg = Io / NPh / (1 - Duty);
            double Irip = (Vin - RdsBot * ILAvg) * Duty / (Lo * Fs);

            // Example: NPh = 2 gives a divisor of 3, so the input RMS is Irip·2/3/√12.
            double IRMS_partDenomenator = (2 * NPh - 1);
            double IRMS_part1 = Irip * NPh / IRMS_partDenomenator;
            double IRMS_part2 = Math.Pow(IRMS_part1, 2);
            double IRMS_part3 = IRMS_part2 / 12;
            double CalcIinRMSBoost = Math.Sqrt(IRMS_part3);
            return CalcIinRMSBoost;
        }

        public double CalcIoutRMSBoost(double Vin, double Vo, double Lo, double Fs, double NPh, double Io, double RdsTop, double RdsBot)
        {
            double Duty = (Vo - Vin + Io * Vo / Vin * RdsTop) / (Vo + (RdsTop - RdsBot) * Io * Vo / Vin);
            double CalcIoutRMSBoost = 0;

            // The duty split selects between two closed forms for the output ripple RMS. Both
            // divide by NPh·(1 - D), so a duty of 1 gives Infinity or NaN.
            if (Duty >= .5 || NPh == 1)
            {
                double Part1 = NPh * (1 - Duty);
                double Part2 = 1 - Part1;
                double Part3 = 1 / Part1;
                double Part4 = Math.Pow((Part3 - 1), 2);
                double Part5 = Part4 * Part1;
                double Part6 = Math.Pow(Vo, 2);
                double Part7 = Math.Pow(Duty, 2);
                double Part8 = Math.Pow((1 - Duty), 3);
                double Part9 = NPh * Part6 * Part7 * Part8;
                double Part10 = Math.Pow(Lo, 2);
                double Part11 = Math.Pow(Fs, 2);
                double Part12 = Math.Pow(Io, 2);
                double Part13 = Part10 * Part11 * 12 * Part12;
                double Part14 = Part9 / Part13;
                double Part15 = Part2 + Part5 + Part14;
                double Part16 = Math.Sqrt(Part15);
                CalcIoutRMSBoost = Part16 * Io;
            }
            else
            {
                double Part1 = NPh * (1 - Duty);
                double Part2 = 1 / Part1;
                double Part3 = Math.Pow((1 - Part2), 2);
                double Part4 = NPh * Duty;
                double Part5 = Part3 * Part4;
                double Part6 = 2 / Part1 - 1;
                double Part7 = Math.Pow(Part6, 2);
                double Part8 = 1 - Part4;
                double Part9 = Part7 * Part8;
                double Part10 = Math.Pow(Vo, 2);
                double Part11 = Math.Pow(Duty, 2);
                double Part12 = Math.Pow(Duty, 3);
                double Part13 = Math.Pow(Lo, 2);
                double Part14 = Math.Pow(Fs, 2);
                double Part15 = Math.Pow(Io, 2);
                double Part16 = NPh * Part10 * Part11 * Part12;
                double Part17 = Part13 * Part14 * 12 * Part15;
                double Part18 = Part16 / Part17;
                double Part19 = 1 / NPh - Duty;
                double Part20 = Math.Pow(Part19, 3);
                double Part21 = NPh * Part10 * Part11 * Part20;
                double Part22 = Part13 * Part14 * 3 * Part15;
                double Part23 = Part21 / Part22;
                double Part24 = Part5 + Part9 + Part18 + Part23;
                double Part25 = Math.Sqrt(Part24);
                CalcIoutRMSBoost = Part25 * Io;
            }
            return CalcIoutRMSBoost;
        }

        public double CalcIoutRMSBoost2(double Vin, List<OutputRailData> outputRailDataList, double iout)
        {
            int n = 2000 + 1; //number of points to create the graph
            double[] Ic = new double[n];
            for (int i = 0; i < n; i++)
            {
                Ic[i] = 0; //current in phase c
            }
            double Sw_freq = outputRailDataList[0].SwitchingFreq; //take the frequency of the 1st output
            double Time = 1 / Sw_freq; //the time for one switching cycle

            //create arrays to do calculations for capacitor and total output currents
            double[] t = new double[n];
            double[] tn = new double[n];

            //these arrays are final and will be filled up in the loops below.
            for (int i = 0; i < n; i++)
            {
                t[i] = i;
                tn[i] = Time * t[i] / (n - 1);
            }

            double k = outputRailDataList.Count(); //count the number of outputs and store in k

            for (int x = 0; x < outputRailDataList.Count(); x++) //for each output
            {
                int p = x + 1;
                double number_of_phase = outputRailDataList[x].NPh;
                double phaseIndex = 1;

                for (int ph = 0; ph < number_of_phase; ph++) //for each phase of the output
                {
                    double Vo = outputRailDataList[x].OutputVol; //grab the voltage
                    double Io = iout;
                    if (number_of_phase > 1)
                        Io = Io / number_of_phase; //grab the current
                    double L = outputRailDataList[x].Lo; //grab the inductance

                    // This is the ideal boost duty without switch drops. The later loop then
                    // advances phaseIndex only to phase-shift phases within the first output.
                    double d = 1 - (Vin / Vo);
                    double il_avg = Io / (1 - d);
                    double td = d * Time;
                    // The ripple is computed from the on-time ramp Vin/L held for D·T, and the
                    // waveform starts at the valley, I1.
                    double ndi = ((Vin / L) * d) * Time;
                    double I1 = il_avg - (ndi / 2);
                    double I2 = I1 + ndi;
                    double n2 = (Vin / L);
                    double n3 = (Vin - Vo) / L;

                    double[] Iout = new double[n];
                    if (p <= k)
                    {
                        Iout[0] = I1;
                    }
                    else
                    {
                        Iout[0] = 0;
                    }

                    for (int i = 1; i < n; i++) //for loop for the inductor current calculations
                    {
                        if (p <= k)
                        {
                            if (tn[i] < td)
                            {
                                Iout[i] = Iout[i - 1] + (n2 * (tn[i] - tn[i - 1]));
                            }
                            else
                            {
                                Iout[i] = Iout[i - 1] + (n3 * (tn[i] - tn[i - 1]));
                            }
                        }
                        else
                        {
                            Iout[i] = 0;
                        }
                    }
                    double[] Ou = new double[n]; //create array for diode current

                    for (int i = 0; i < n; i++) //for loop for diode current calculations
                    {
                        if (p <= k)
                        {
                            if (tn[i] < td)
                            {
                                Ou[i] = 0; //during the on time no current flows to the output
                            }
                            else
                            {
                                Ou[i] = Iout[i]; //else equal to the inductor current
                            }
                        }
                        else
                        {
                            tn[i] = 0;
                            Ou[i] = 0;
                        }
                    }

                    double[] Icap = new double[n]; //create array for capacitor current

                    for (int i = 0; i < n; i++) //for loop for capacitor current calculations
                    {
                        if (p <= k)
                        {
                            // The per-phase output current Io is subtracted, so the capacitor
                            // current averages close to zero over the period.
                            Icap[i] = Ou[i] - Io; //diode current minus the phase output current
                        }
                        else
                        {
                            tn[i] = 0;
                            Icap[i] = 0;
                        }
                    }

                    if (p > 1 || (p == 1 && phaseIndex > 1)) //if this is not the first output stage or not the first phase of the first output
                    {
                        double IO = 360 / k * (p - 1); //equation for phase shift between stages
                        if (p == 1 && phaseIndex > 1)
                        {
                            IO = 360 / number_of_phase * (phaseIndex - 1); //phase shift between phases of the same output
                        }
                        double phase = Time * (IO / 360); //equation for phase shift based on the switching period
                        double closest = FindClosest(tn, phase); //Find value of t[i] closest to the given phase shift
                        int TimeShift = n - Array.IndexOf(tn, closest) - 1; //return index of phase value found above then whatever is left over from n
                        double[] ck = new double[n]; //new array for count in for loop below
                        double[] tim = new double[n]; //new array for time shifts
                        double[] ot = new double[n]; //new array for inductor current
                        double[] it = new double[n]; //new array for capacitor current

                        ck[0] = t[TimeShift] - 1; //first element of count array is the index of the closest time value - 1
                        tim[0] = tn[TimeShift - 1]; //first element of time shift array is calculated time at index one less than closest time index
                        ot[0] = Iout[TimeShift - 1]; //first element of inductor current array is inductor current at one value before the index of closest time value
                        it[0] = Icap[TimeShift]; //first element of capacitor current array is the capacitor current at the index of the closes time value

                        for (int i = 1; i < n; i++)//loop to go through each time and assign each value to the 4 arrays
                        {
                            ck[i] = (ck[i - 1] + 1) % (n - 1);
                            int t1 = Convert.ToInt16(ck[i]);
                            tim[i] = tim[i - 1] + Time / (n - 1);
                            ot[i] = Iout[t1 + 1];
                            it[i] = Icap[t1];
                        }
                        Icap = it; //set capacitor current equal to it[]
                    }
                    for (int i = 0; i < n; i++)
                    {
                        Ic[i] = Ic[i] + Icap[i]; //the final array with the total capacitor current
                    }
                    phaseIndex++;
                }
            }

            double[] I2r = new double[n];
            double In2 = 0;

            for (int i = 0; i < n; i++)
            {
                I2r[i + 0] = Math.Pow((Ic[i + 0]), 2);
                In2 = In2 + I2r[i + 0];
            }
            double Ir = 0;

            Ir = Math.Sqrt(In2 / (n - 1));

            return Ir;
        }

        IQueryable<IcParameter> GetIcParameters(PrideDor prideDor, string PartName)
        {
            IQueryable<IcParameter> query = from Part in prideDor.IcParameters
                                            where Part.PartName == PartName
                                            select Part;

            return query;
        }
    }
}
