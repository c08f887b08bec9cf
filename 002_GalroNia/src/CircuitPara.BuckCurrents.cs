/*
 * Works out the currents of a multiphase buck stage: the input capacitor RMS ripple current built
 * from sampled per-rail waveforms, how that current splits between a bulk bank and a ceramic bank
 * and the ESR losses that follow, the inductor ripple, peak, valley and RMS currents, and
 * suggested or actual Rsense, RPROG and RLIM values for the current limit. Most methods are
 * arithmetic on their arguments. CalcCurRipple is the shared building block that many of the peak,
 * valley, RMS, sense-voltage and current-limit methods call. Several methods also read class
 * members such as partType, ControlType, VsenseMaxProgType, the ultra-low sensing flags and
 * constant, so those must be set first. CalcVRNGActual also writes VRNGBoundClampPairsString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Microsoft.SqlServer.Server;

namespace GalroNia
{
    public partial class CircuitPara : System.Windows.Controls.Control
    {
        #region Compute Iin(RMS)

        /// <summary>
        /// Builds the summed input capacitor current of all rails over one switching period, sample
        /// by sample, and returns its RMS value. Each rail gets an ideal buck waveform at VinToCalc
        /// and is delayed by its share of the period. The rails are added before squaring, so the
        /// result reflects how their pulses interleave rather than adding each rail's own RMS. An
        /// empty list returns 0 before any array is built.
        /// </summary>
        public double CalcIinRMS2(List<OutputRailData> outputRailDataList, double VinToCalc)
        {
            #region reference https://www.clear.rice.edu/elec201/Book/sampling/discrete.html 离散信号
            #region 前一半 > 0， 后一半 < 0
            // 1001 samples give 1000 equal intervals across one period. Sample 1000 lands at t =
            // period, the same point as sample 0 of the next period, and the phase shift below
            // wraps indices modulo 1000 because of this.
            int numSamples = 1001;
            double[] capCurTotal = new double[numSamples];

            if (outputRailDataList.Count() == 0)
                return 0;
            // Every rail is placed on the one time axis t, which is built from the first rail's
            // switching frequency.
            double switchingFreq = outputRailDataList[0].SwitchingFreq;
            double period = 1 / switchingFreq;
            double[] sampleIndex = new double[numSamples];
            double[] t = new double[numSamples];
            // from t = 0, increment with step size, up to t = (numSamples - 1) * incrementVal
            for (int i = 0; i < numSamples; i++)
            {
                capCurTotal[i] = 0;
                sampleIndex[i] = i;
                // t[i] = period·i/1000. For example, at 500 kHz the period is 2 µs, the step is 2
                // ns and t[500] = 1 µs.
                t[i] = period * sampleIndex[i] / (numSamples - 1);
            }

            if (outputRailDataList.Count() != 0)
            {
                double numberOfRails = outputRailDataList.Count();
                for (int h = 0; h < outputRailDataList.Count(); h++)
                {
                    // Rails are numbered 1..N here. Rail 1 stays unshifted, and rail k is delayed
                    // by (k−1)/N of a period further down.
                    double phaseShift = h + 1;

                    // Every rail uses the same VinToCalc, so only Vo, Io and Lo differ between
                    // rails.
                    double vin = VinToCalc;
                    double Vo = outputRailDataList[h].OutputVol;
                    double Io = outputRailDataList[h].OutputCur;
                    double Lo = outputRailDataList[h].Lo;
                    // Average input current of this rail from the lossless power balance Vo·Io =
                    // Vin·Iin. Example: Vo = 1.2 V, Io = 10 A and Vin = 12 V give 1 A.
                    double IinAvg = Vo * Io / vin;

                    // Switch on-time, Vo/Vin of the period: 0.2 µs for 12 V to 1.2 V at 500 kHz.
                    // Samples with t below this value count as on and the rest as off.
                    double critical = 1 / switchingFreq * Vo / vin;
                    // Peak-to-peak ripple equals the rise slope times the on-time. Continuing the
                    // example with Lo = 1 µH: 10.8 / (5e5·1e-6) · 0.1 = 2.16 A, so the valley is
                    // 8.92 A and the peak is 11.08 A.
                    double deltaI = (vin - Vo) / (switchingFreq * Lo) * (Vo / vin); // deltaI
                    // The low end of the ripple, Io - deltaI/2. The waveform starts at the bottom
                    // of the ramp at t = 0.
                    double valleyCur = Io - deltaI / 2;
                    double peakCur = Io + deltaI / 2;
                    // The current rises by Vin − Vo across Lo while on and falls by Vo across Lo
                    // while off. Over the on-time the rise equals deltaI, and over the off-time
                    // the fall equals deltaI too, so the ramp ends the period back at the valley.
                    double riseSlope = (vin - Vo) / Lo;
                    double fallSlope = (0 - Vo) / Lo;
                    double[] inductorCur = new double[numSamples];

                    if (phaseShift > numberOfRails)
                        inductorCur[0] = 0;
                    else
                        inductorCur[0] = valleyCur;

                    // Integrates the slopes step by step from the valley, so each sample depends
                    // on the previous one. The change from rise to fall happens at the first
                    // sample whose t reaches critical, so the peak is only as exact as the
                    // 1/1000-period grid.
                    for (int j = 1; j < numSamples; j++)
                    {
                        if (phaseShift > numberOfRails)
                            inductorCur[j] = 0;
                        else
                        {
                            if (t[j] < critical)
                                inductorCur[j] = inductorCur[j - 1] + riseSlope * (t[j] - t[j - 1]);
                            else
                                inductorCur[j] = inductorCur[j - 1] + fallSlope * (t[j] - t[j - 1]);
                        }
                    }
                    double[] capCur = new double[numSamples];
                    for (int j = 0; j < numSamples; j++)
                    {
                        if (phaseShift > numberOfRails)
                        {
                            t[j] = 0;
                            capCur[j] = 0;
                        }
                        else
                        {
                            // While the switch is on, the stage draws the inductor current, so the
                            // capacitor supplies IinAvg − inductorCur, about −9 A in the example.
                            // While off, only IinAvg flows into it. The areas cancel over a
                            // period: (1 − 10)·0.1 + 1·0.9 = 0.
                            if (t[j] < critical)
                                capCur[j] = IinAvg - inductorCur[j];
                            else
                                capCur[j] = IinAvg;
                        }
                    }

                    if (phaseShift > 1)
                    {
                        // Phase offset in degrees, then as a time: rail 2 of 4 gets 90°, a quarter
                        // period, which is 0.5 µs at 500 kHz. numberOfRails is a double, so 360 /
                        // numberOfRails is not integer division.
                        double shiftInTime = 360 / numberOfRails * (phaseShift - 1);
                        double timeShift = period * (shiftInTime / 360); //shift in value

                        double closestTime = FindClosest(t, timeShift);
                        // Array.IndexOf finds where the value returned by FindClosest sits in t.
                        // Mirroring that index from the end turns a delay into a start index: a
                        // 250-sample delay gives closestIndex = 1000 − 250 = 750.
                        int closestIndex = t.Length - 1 - Array.IndexOf(t, closestTime);

                        double[] shiftedSampleIndex = new double[numSamples];
                        double[] t_shift = new double[numSamples];
                        double[] inductorCur_shift = new double[numSamples];
                        double[] capCur_shift = new double[numSamples];

                        // The shifted copy starts near sample 750 of the original and walks
                        // forward, wrapping from 999 back to 0 because sample 1000 repeats sample
                        // 0.
                        shiftedSampleIndex[0] = sampleIndex[closestIndex] - 1;
                        t_shift[0] = t[closestIndex - 1];
                        inductorCur_shift[0] = inductorCur[closestIndex - 1];
                        capCur_shift[0] = capCur[closestIndex];

                        for (int j = 1; j < numSamples; j++)
                        {
                            // For j ≥ 1, capCur_shift[j] = capCur[(closestIndex − 1 + j) mod
                            // 1000]. With closestIndex = 750, the on-time samples 0–99 reappear at
                            // j = 251–350, so this rail's pulse starts a quarter period after rail
                            // 1's.
                            shiftedSampleIndex[j] = (shiftedSampleIndex[j - 1] + 1) % (numSamples - 1);
                            // Convert.ToInt16 is enough because the modulo keeps the index within
                            // 0..999.
                            int shiftedIndex = System.Convert.ToInt16(shiftedSampleIndex[j]);
                            t_shift[j] = t_shift[j - 1] + period / (numSamples - 1);
                            inductorCur_shift[j] = inductorCur[shiftedIndex + 1];
                            capCur_shift[j] = capCur[shiftedIndex];
                        }

                        // The delayed waveform replaces this rail's own waveform before it is
                        // added to the running total.
                        capCur = capCur_shift;
                    }

                    for (int j = 0; j < numSamples; j++)
                    {
                        // Rails add sample by sample, so overlapping pulses reinforce each other
                        // and interleaved pulses fill each other's gaps.
                        capCurTotal[j] = capCurTotal[j] + capCur[j];
                    }


                }
            }

            #region Calc Loop Math
            double[] IinSquared = new double[numSamples];
            double Sum = 0;
            for (int j = 0; j < numSamples; j++)
            {
                IinSquared[j] = System.Math.Pow(capCurTotal[j], 2);
                Sum = Sum + IinSquared[j];
            }

            double IinRMS = 0;
            // Sums the squares of all 1001 samples and divides by the 1000 intervals. In the
            // one-rail example, about 100 on-time samples near 81 A² and 901 off-time samples at 1
            // A² give roughly √(9040/1000) ≈ 3 A.
            IinRMS = Math.Sqrt(Sum / (numSamples - 1));
            #endregion Calc Loop Math
            #endregion 前一半 > 0， 后一半 < 0
            #endregion reference https://www.clear.rice.edu/elec201/Book/sampling/discrete.html 离散信号

            return IinRMS;
        }
        /// <summary>
        /// Same computation as CalcIinRMS2, except that each rail is evaluated at its own VinD
        /// rather than one shared input voltage. Rails with different VinD therefore get different
        /// duty cycles and ripple on the common time axis.
        /// </summary>
        public double CalcIinRMS2AtVinD(List<OutputRailData> outputRailDataList)
        {
            #region reference https://www.clear.rice.edu/elec201/Book/sampling/discrete.html 离散信号
            #region 前一半 > 0， 后一半 < 0
            int numSamples = 1001;
            double[] capCurTotal = new double[numSamples];

            if (outputRailDataList.Count() == 0)
                return 0;
            double switchingFreq = outputRailDataList[0].SwitchingFreq;
            double period = 1 / switchingFreq;
            double[] sampleIndex = new double[numSamples];
            double[] t = new double[numSamples];
            // from t = 0, increment with step size, up to t = (numSamples - 1) * incrementVal
            for (int i = 0; i < numSamples; i++)
            {
                capCurTotal[i] = 0;
                sampleIndex[i] = i;
                t[i] = period * sampleIndex[i] / (numSamples - 1);
            }

            if (outputRailDataList.Count() != 0)
            {
                double numberOfRails = outputRailDataList.Count();
                for (int h = 0; h < outputRailDataList.Count(); h++)
                {
                    double phaseShift = h + 1;

                    // This is the one input that differs from CalcIinRMS2: the rail's own VinD
                    // sets IinAvg, the on-time and the ripple.
                    double vin = outputRailDataList[h].VinD;
                    double Vo = outputRailDataList[h].OutputVol;
                    double Io = outputRailDataList[h].OutputCur;
                    double Lo = outputRailDataList[h].Lo;
                    double IinAvg = Vo * Io / vin;

                    double critical = 1 / switchingFreq * Vo / vin;
                    double deltaI = (vin - Vo) / (switchingFreq * Lo) * (Vo / vin); // deltaI
                    double valleyCur = Io - deltaI / 2;
                    double peakCur = Io + deltaI / 2;
                    double riseSlope = (vin - Vo) / Lo;
                    double fallSlope = (0 - Vo) / Lo;
                    double[] inductorCur = new double[numSamples];

                    if (phaseShift > numberOfRails)
                        inductorCur[0] = 0;
                    else
                        inductorCur[0] = valleyCur;

                    for (int j = 1; j < numSamples; j++)
                    {
                        if (phaseShift > numberOfRails)
                            inductorCur[j] = 0;
                        else
                        {
                            if (t[j] < critical)
                                inductorCur[j] = inductorCur[j - 1] + riseSlope * (t[j] - t[j - 1]);
                            else
                                inductorCur[j] = inductorCur[j - 1] + fallSlope * (t[j] - t[j - 1]);
                        }
                    }
                    double[] capCur = new double[numSamples];
                    for (int j = 0; j < numSamples; j++)
                    {
                        if (phaseShift > numberOfRails)
                        {
                            t[j] = 0;
                            capCur[j] = 0;
                        }
                        else
                        {
                            if (t[j] < critical)
                                capCur[j] = IinAvg - inductorCur[j];
                            else
                                capCur[j] = IinAvg;
                        }
                    }

                    if (phaseShift > 1)
                    {
                        double shiftInTime = 360 / numberOfRails * (phaseShift - 1);
                        double timeShift = period * (shiftInTime / 360); //shift in value

                        double closestTime = FindClosest(t, timeShift);
                        // Same mirrored-index shift as in CalcIinRMS2: a delay of k/N of the
                        // period starts the copy at index 1000·(1 − k/N), e.g. 750 for k/N = 1/4.
                        int closestIndex = t.Length - 1 - Array.IndexOf(t, closestTime);

                        double[] shiftedSampleIndex = new double[numSamples];
                        double[] t_shift = new double[numSamples];
                        double[] inductorCur_shift = new double[numSamples];
                        double[] capCur_shift = new double[numSamples];

                        shiftedSampleIndex[0] = sampleIndex[closestIndex] - 1;
                        t_shift[0] = t[closestIndex - 1];
                        inductorCur_shift[0] = inductorCur[closestIndex - 1];
                        capCur_shift[0] = capCur[closestIndex];

                        for (int j = 1; j < numSamples; j++)
                        {
                            shiftedSampleIndex[j] = (shiftedSampleIndex[j - 1] + 1) % (numSamples - 1);
                            int shiftedIndex = System.Convert.ToInt16(shiftedSampleIndex[j]);
                            t_shift[j] = t_shift[j - 1] + period / (numSamples - 1);
                            inductorCur_shift[j] = inductorCur[shiftedIndex + 1];
                            capCur_shift[j] = capCur[shiftedIndex];
                        }

                        capCur = capCur_shift;
                    }

                    for (int j = 0; j < numSamples; j++)
                    {
                        capCurTotal[j] = capCurTotal[j] + capCur[j];
                    }


                }
            }

            #region Calc Loop Math
            double[] IinSquared = new double[numSamples];
            double Sum = 0;
            for (int j = 0; j < numSamples; j++)
            {
                IinSquared[j] = System.Math.Pow(capCurTotal[j], 2);
                Sum = Sum + IinSquared[j];
            }

            double IinRMS = 0;
            // Divides by the 1000 intervals exactly as CalcIinRMS2 does, so both methods give
            // comparable values for the same rails.
            IinRMS = Math.Sqrt(Sum / (numSamples - 1));
            #endregion Calc Loop Math
            #endregion 前一半 > 0， 后一半 < 0
            #endregion reference https://www.clear.rice.edu/elec201/Book/sampling/discrete.html 离散信号

            return IinRMS;
        }

        #endregion Compute Iin(RMS)

        //<!--IinRMSBulk: -->
        //<Formula T = "=IIF(Cin_B!$I$8=0,0,((ESRCin_B!$I$8+1/(2*PI()*'Front-Page(Report)'!$J$25*Cin_B!$I$8))/Cin_B!$I$8)
        ///ABS(((ESRCin_B!$I$8+1/(2*PI()*'Front-Page(Report)'!$J$25*Cin_B!$I$8))/Cin_B!$I$8)+((ESRCin_C!$I$17+1/(2*PI()*'Front-Page(Report)'!$J$25*Cin_C!$I$17))/Cin_C!$I$17))*'Input Calcs'!$Q$80)">
        //  <Input>@Cin_B!$I$8</Input>
        //  <Input>@ESRCin_B!$I$8</Input>
        //  <Input>@Cin_C!$I$17</Input>
        //  <Input>@'Front-Page(Report)'!$J$25</Input>
        //  <Input>@Cin_B!$I$8</Input>
        //  <Input>@'Input Calcs'!$Q$80</Input>
        //  <Input>@Cin_C!$I$17</Input>
        //  <Input>@ESRCin_C!$I$17</Input>
        //  <Input>@ESRCin_B!$I$8</Input>
        //  <Input>@'Input Calcs'!$Q$80</Input>
        //  <Input>@ESRCin_B!$I$8</Input>
        //  <Input>@Cin_B!$I$8</Input>
        //</Formula>
        public double CalcIinRMSBulk(double IinRMSTotal, double Cinb, double ESR_Cinb, double Num_Cinb, double Cinc, double ESR_Cinc, double Num_Cinc, double fsw, double Nph)
        {
            // Splits the total RMS current between the bulk bank (b) and the ceramic bank (c) as a
            // current divider. Each bank's impedance is its ESR plus the capacitive reactance at
            // the ripple frequency, divided by its part count. The bulk bank gets Z2/(Z1 + Z2), so
            // the lower-impedance bank carries more. With Num_Cinb = 0 it returns 0.
            double IinRMSCinb;
            // The capacitors see ripple at Nph times the per-phase frequency; for example, 4
            // phases at 500 kHz give 2 MHz.
            double fsw_Nph = Nph * fsw;

            double CinbCap = Cinb;
            double CincCap = Cinc;

            double CinbESR = ESR_Cinb;
            double CincESR = ESR_Cinc;

            double CinbNumber = Num_Cinb;
            double CincNumber = Num_Cinc;
            bool isCinbNaNInfinity = false;
            bool isCincNaNInfinity = false;

            if (CinbNumber == 0) IinRMSCinb = 0;
            else
            {
                // ESR and reactance are added as plain magnitudes. Example: 20 mΩ with 100 µF at 2
                // MHz adds 1/(2π·2e6·1e-4) ≈ 0.8 mΩ, so Z1 ≈ 20.8 mΩ for one part and 10.4 mΩ for
                // two.
                double Z1 = Math.Abs((CinbESR + 1 / (2 * (float)Math.PI * fsw_Nph * CinbCap)) / CinbNumber); //(1+jwesrc1)/(wc1)
                // A ceramic count of 0 divides by zero, and a zero capacitance makes the reactance
                // infinite. Either one gives a non-finite Z2, which the checks below handle.
                double Z2 = Math.Abs((CincESR + 1 / (2 * (float)Math.PI * fsw_Nph * CincCap)) / CincNumber);
                // A non-finite bulk impedance gives the bulk bank no current, and a non-finite
                // ceramic impedance gives it all of the current. Otherwise, e.g. 10 A with Z1 =
                // 0.05 and Z2 = 0.02 gives 10·0.02/0.07 ≈ 2.86 A, and CalcIinRMSCeramic returns
                // the other 7.14 A.
                if (double.IsNaN(Z1) || double.IsInfinity(Z1))
                {
                    IinRMSCinb = 0;
                    isCinbNaNInfinity = true;
                }
                else if (double.IsNaN(Z2) || double.IsInfinity(Z2))
                {
                    IinRMSCinb = IinRMSTotal;
                    isCincNaNInfinity = true;
                }
                else
                    IinRMSCinb = IinRMSTotal * (Z2 / (Z1 + Z2));

                if (isCinbNaNInfinity && isCincNaNInfinity)
                    IinRMSCinb = 0;
            }
            return IinRMSCinb;
        }
        
        //<!--CinbLoss: -->
        //<Formula T = "=IF((Cin_B!$I$8=0,0,(ESRCin_B!$I$8/Cin_B!$I$8)*IinRMSCin_B^2))">
        //  <Input>@Cin_B!$I$8</Input>
        //  <Input>@ESRCin_B!$I$8</Input>
        //  <Input>@Cin_B!$I$8</Input>
        //  <Input>@IinRMSCin_B</Input>
        //</Formula>
        public double CalcCinbLoss(double IinRMSCinb, double ESRCin_B, double nCin_B, double ESRCin_C, double nCin_C)
        {
            // n equal parts in parallel act as ESR/n carrying the bank's whole RMS current.
            // Example: 30 mΩ, 3 parts and 2 A give 0.01·4 = 0.04 W. A part count of 0 returns 0
            // instead of dividing by zero.
            double CinbLoss; 
            if (nCin_B == 0) CinbLoss = 0;
            else CinbLoss = ESRCin_B / nCin_B * Math.Pow(IinRMSCinb, 2);
            return CinbLoss;
        }

        //<!--%a<=1-IinbTotalRatio, 'Input Calcs'!W130-->
        //<!--%IinRMSCinc: -->
        //< Formula T="=IIF((Cin_C!$I$17=0,0,((ESRCin_C!$I$17+1/(2*PI()*'Front-Page(Report)'!$J$25*Cin_C!$I$17))
        ///Cin_C!$I$17)
        ///ABS(((ESRCin_B!$I$8+1/(2*PI()*'Front-Page(Report)'!$J$25*Cin_B!$I$8))/Cin_B!$I$8)+((ESRCin_C!$I$17+1/(2*PI()*'Front-Page(Report)'!$J$25*Cin_C!$I$17))/Cin_C!$I$17))*'Input Calcs'!$Q$80)">
        //  <Input>@Cin_C!$I$17</Input>
        //  <Input>@ESRCin_C!$I$17</Input>
        //  <Input>@Cin_B!$I$8</Input>
        //  <Input>@ESRCin_B!$I$8</Input>
        //  <Input>@'Front-Page(Report)'!$J$25</Input>
        //  <Input>@'Input Calcs'!$Q$80</Input>
        //  <Input>@Cin_B!$I$8</Input>
        //  <Input>@'Front-Page(Report)'!$J$25</Input>
        //  <Input>@Cin_C!$I$17</Input>
        //  <Input>@'Input Calcs'!$Q$80</Input>
        //</Formula>
        public double CalcIinRMSCeramic(double IinRMSTotal, double Cinb, double ESR_Cinb, double Num_Cinb, double Cinc, double ESR_Cinc, double Num_Cinc, double fsw, double Nph)
        {
            // Mirror of CalcIinRMSBulk for the ceramic bank, using the same impedances. The
            // ceramic share is Z1/(Z1 + Z2), so with finite impedances the two results add up to
            // IinRMSTotal. It returns 0 when there are no ceramic parts.
            double IinRMSCinc;
            double fsw_Nph = Nph * fsw;

            double CinbCap = Cinb;
            double CincCap = Cinc;

            double CinbESR = ESR_Cinb;
            double CincESR = ESR_Cinc;

            double CinbNumber = Num_Cinb;
            double CincNumber = Num_Cinc;
            bool isCinbNaNInfinity = false;
            bool isCincNaNInfinity = false;

            if (CincNumber == 0) IinRMSCinc = 0;
            else
            {
                double Z1 = Math.Abs((CinbESR + 1 / (2 * (float)Math.PI * fsw_Nph * CinbCap)) / CinbNumber); //(1+jwesrc1)/(wc1)
                double Z2 = Math.Abs((CincESR + 1 / (2 * (float)Math.PI * fsw_Nph * CincCap)) / CincNumber);
                // The edge cases swap roles here: a non-finite bulk impedance sends all current to
                // the ceramic bank, and a non-finite ceramic impedance leaves it none.
                if (double.IsNaN(Z1) || double.IsInfinity(Z1))
                {
                    IinRMSCinc = IinRMSTotal;
                    isCinbNaNInfinity = true;
                }
                else if (double.IsNaN(Z2) || double.IsInfinity(Z2))
                {
                    IinRMSCinc = 0;
                    isCincNaNInfinity = true;
                }
                else
                    IinRMSCinc = IinRMSTotal * (Z1 / (Z1 + Z2));

                if (isCinbNaNInfinity && isCincNaNInfinity)
                    IinRMSCinc = 0;
            }
            return IinRMSCinc;
        }
        
        //<!--CincLoss: -->
        //<Formula T = "=IF((Cin_C!$I$17=0,0,(ESRCin_C!$I$17/Cin_C!$I$17)*IinRMSCin_C^2)">
        //  <Input>@Cin_C!$I$17</Input>
        //  <Input>@ESRCin_C!$I$17</Input>
        //  <Input>@Cin_C!$I$17</Input>
        //  <Input>@IinRMSCin_C</Input>
        //</Formula>
        public double CalcCincLoss(double IinRMSCinc, double ESRCin_B, double nCin_B, double ESRCin_C, double nCin_C)
        {
            double CincLoss;
            // Ceramic counterpart of CalcCinbLoss: ESRCin_C / nCin_C times the square of the
            // ceramic current, or 0 when nCin_C is 0.
            if (nCin_C == 0) CincLoss = 0;
            else CincLoss = ESRCin_C / nCin_C * Math.Pow(IinRMSCinc, 2);
            return CincLoss;
        }

        //<!--'Eff(As received)'!H18-->
        //<!--CinTotalLoss: -->
        //<Formula T = "=(IinRMSCin_B^2*($I$8/$I$10)+IinRMSCin_C^2*($I$17/$I$19))">
        //  <Input>@IinRMSCin_B</Input>
        //  <Input>@Cin_B!$I$8</Input>
        //  <Input>@Cin_B!$I$10</Input>
        //  <Input>@IinRMSCin_C</Input>
        //  <Input>@Cin_C!$I$17</Input>
        //  <Input>@Cin_C!$I$19</Input>
        //  <Input>@Cin_C!$I$17</Input>
        //  <Input>@Cin_C!$I$19</Input>
        //  <Input>@Cin_B!$I$8</Input>
        //  <Input>@Cin_B!$I$10</Input>
        //</Formula>
        public double CalcCinTotalLoss(double CinbLoss, double CincLoss)
        {
            // Plain sum of the two bank losses, each of which comes from CalcCinbLoss or
            // CalcCincLoss.
            double CinTotalLoss = CinbLoss + CincLoss;
            return CinTotalLoss;
        }

        // The output capacitor set splits and weighs the output ripple current exactly as the
        // input set above splits the input ripple current, at NPh × fsw.
        public double CalcIoutRMSBulk(double IoutRMSTotal, double Cob, double ESR_Cob, double Num_Cob, double Coc, double ESR_Coc, double Num_Coc, double Nph, double fsw)
        {
            // Takes Nph before fsw and passes them on in the order the callee expects.
            return CalcIinRMSBulk(IoutRMSTotal, Cob, ESR_Cob, Num_Cob, Coc, ESR_Coc, Num_Coc, fsw, Nph);
        }

        public double CalcIoutRMSCeramic(double IoutRMSTotal, double Cob, double ESR_Cob, double Num_Cob, double Coc, double ESR_Coc, double Num_Coc, double Nph, double fsw)
        {
            return CalcIinRMSCeramic(IoutRMSTotal, Cob, ESR_Cob, Num_Cob, Coc, ESR_Coc, Num_Coc, fsw, Nph);
        }

        public double CalcCoutbLoss(double IoutRMSCoutb, double ESRCout_B, double nCout_B, double ESRCout_C, double nCout_C)
        {
            return CalcCinbLoss(IoutRMSCoutb, ESRCout_B, nCout_B, ESRCout_C, nCout_C);
        }

        public double CalcCoutcLoss(double IoutRMSCoutc, double ESRCout_B, double nCout_B, double ESRCout_C, double nCout_C)
        {
            return CalcCincLoss(IoutRMSCoutc, ESRCout_B, nCout_B, ESRCout_C, nCout_C);
        }

        public double CalcCoutTotalLoss(double CoutbLoss, double CoutcLoss)
        {
            return CalcCinTotalLoss(CoutbLoss, CoutcLoss);
        }

        #region Compute IoutPhase, Ibase, IbaseTotal, IinbTotal)
        //IoutPhase = Io / Nphase
        public double CalcPhaseCur(double Io, double NPh)
        {
            // Even split of the output current over the phases: 20 A over 2 phases is 10 A each.
            // NPh = 0 gives infinity, because double division does not throw.
            double IoutPhase;
            IoutPhase = Io / NPh;
            return IoutPhase;
        }
        public double CalcTotalPhaseCur(double Io, double NPh)
        {
            // Returns the same per-phase value Io / NPh as CalcPhaseCur.
            double IoutPhase;
            IoutPhase = Io / NPh;

            double IoutPhaseTimens = IoutPhase * NPh;
            return IoutPhase;
        }
        //Ibase_Phase = Io / NPhase
        public double CalcIoutPhaseCur(double Io, double NPh)
        {
            double IoutPhases;
            IoutPhases = Io / NPh;
            return IoutPhases;
        }
        #endregion Compute IoutPhase, Ibase, IbaseTotal, IinbTotal)


        #region Compute Lo

        public double CalcLoSuggest(double Vin, double Vo, double IoPhase, double Fs, double RipplePrecentDesired, double NPh, string partType, double IcAbsMaxIoMax, string VsenseMaxProgType)
        {
            // Inductance that gives the desired peak-to-peak ripple as a percentage of a reference
            // current: L = Vo·(1 − Vo/Vin) / (Fs·ripple·I). Example: 12 V to 1.2 V at 500 kHz with
            // 30 % of 10 A gives 1.08 / 1.5e6 = 0.72 µH.
            double LoSuggest = Vo / (Fs * (RipplePrecentDesired / 100) * IoPhase) * (1 - Vo / Vin);
            switch (partType)
            {
                // Monolithic parts with an internal ILIM or VRNG setting size the ripple against
                // IcAbsMaxIoMax. Every other case keeps the IoPhase result.
                case "Monolithic":
                    if (VsenseMaxProgType == "InternalIlim" || VsenseMaxProgType == "InternalVRNG")
                        LoSuggest = Vo / (Fs * (RipplePrecentDesired / 100) * IcAbsMaxIoMax) * (1 - Vo / Vin);
                    break;
                default:
                    //IoPhase instead of IcAbsMaxIoMax
                    LoSuggest = Vo / (Fs * (RipplePrecentDesired / 100) * IoPhase) * (1 - Vo / Vin);
                    break;
            }
            return LoSuggest;
        }

        #endregion Compute Lo

        #region Compute Ripple Value, ripple %
        public double CalcCurRipple(double Vin, double Vo, double Lo, double Fs)
        {
            double Duty = CalcDuty(Vin, Vo);
            // Peak-to-peak ripple from the off-time slope: Vo across Lo for (1 − Duty)/Fs, with
            // Duty taken from CalcDuty.
            double CurRipple = Vo * (1 - Duty) / (Lo * Fs);
            return CurRipple;
        }

        public double CalcCurRipplePercent(double Vin, double Vo, double IoPhase, double Lo, double Fs, double IcAbsMaxIoMax, string VsenseMaxProgType, bool hasInternalInductor)
        {
            double CurRipple = CalcCurRipple(Vin, Vo, Lo, Fs);
            // Ripple as a percentage of the reference current, e.g. 3 A over 10 A is 30 %. The
            // switch reads the class member partType, not a parameter. Monolithic parts with an
            // internal limit, and uModule parts with an internal inductor, divide by IcAbsMaxIoMax
            // instead.
            double CurRipplePercent = CurRipple * 100 / IoPhase;
            switch (partType)
            {
                case "Monolithic":
                    if (VsenseMaxProgType == "InternalIlim" || VsenseMaxProgType == "InternalVRNG")
                        CurRipplePercent = CurRipple * 100 / IcAbsMaxIoMax;
                    break;
                case "uModule":
                    if (hasInternalInductor)
                        CurRipplePercent = CurRipple * 100 / IcAbsMaxIoMax;
                    break;
                default:
                    //IoPhase instead of IcAbsMaxIoMax
                    CurRipplePercent = CurRipple * 100 / IoPhase;
                    break;
            }
            return CurRipplePercent;
        }
        #endregion Compute Ripple Value, ripple %

        #region Peak Cur, Valley Cur, RMS Cur
        public double CalcPeakCur(double Vin, double Vo, double IoPhase, double Lo, double Fs)
        {
            double CurRipple = CalcCurRipple(Vin, Vo, Lo, Fs);
            // Average per-phase current plus half the ripple: 10 A with 3 A of ripple peaks at
            // 11.5 A, and CalcValleyCur gives 8.5 A for the same inputs.
            double PeakCur = IoPhase + CurRipple / 2;
            return PeakCur;
        }
        public double CalcValleyCur(double Vin, double Vo, double IoPhase, double Lo, double Fs)
        {
            double CurRipple = CalcCurRipple(Vin, Vo, Lo, Fs);
            double ValleyCur = IoPhase - CurRipple / 2;
            return ValleyCur;
        }
        public double CalcInductorRMS(double Vin, double Vo, double Io, double Lo, double Fs)
        {
            double CurRipple = CalcCurRipple(Vin, Vo, Lo, Fs);

            // RMS of a triangle ripple on a DC level, √(I² + ΔI²/12): for 10 A with 3 A of ripple,
            // √(100 + 0.75) ≈ 10.04 A. Io is used as given, whereas CalcEachPhaseInductorRMS
            // divides it by NPh first.
            double InductorRMS = Math.Sqrt(Math.Pow(Io, 2) + Math.Pow(CurRipple, 2) / 12);
            return InductorRMS;
        }
        //= SQRT(((Io * unit_conversion_from_unit_to_Base!$I$78) / Nphase) ^ 2 + ((Delta_IL_Lo_Fs - 0) ^ 2) / 12)
        public double CalcEachPhaseInductorRMS(double Vin, double Vo, double Io, double Lo, double Fs, double NPh)
        {
            double CurRipple = CalcCurRipple(Vin, Vo, Lo, Fs);

            // Per-phase DC current, then the same √(I² + ΔI²/12): 20 A over 2 phases with 3 A of
            // ripple gives about 10.04 A.
            double IoDivideNPh = Io / NPh;

            double IoDivideNPh_Pow = Math.Pow(IoDivideNPh, 2);

            double CurRipple_Pow = Math.Pow(CurRipple, 2);

            double CurRipple_Pow_Div12 = CurRipple_Pow * 1d / 12d;

            double InductorRMS = Math.Sqrt(IoDivideNPh_Pow + CurRipple_Pow_Div12);
            return InductorRMS;
        }
        #endregion Peak Cur, Valley Cur, RMS Cur

        #region high side temperature rise
        public double CalcInductorThetaWA(double Iheat, double Theat, double DCR)
        {
            // Temperature rise over dissipated power, where the power is Iheat²·DCR scaled by (1 +
            // 0.00429·Theat). Example: Theat = 40, 10 A and 2 mΩ give 0.2 W × 1.1716 ≈ 0.234 W, so
            // the result is about 171 per watt.
            double returnVal = Theat / (Math.Pow(Iheat, 2) * DCR * (1 + Theat * 0.00429));
            return returnVal;
        }
        #endregion high side temperature rise

        #region Compute RPROG, RLIM
        //Rprog = 1.3e7 / (IcMax * (1 + (0.0024 * (95 - 25))))	(Ic)	(temp co of Iprog)	Tj	Tcase


        public double CalcILIMInternal(double ILIM)
        {
            return ILIM;
        }




        public double CalcVsenseMaxProgByVRNG(double VRNG)
        {
            // Scales the clamped VRNG from CalcVRNGActual by the class member constant; that call
            // may also reset VRNGBoundClampPairsString.
            double VRNGActualValue = CalcVRNGActual(VRNG);
            double Vsensemax = constant * VRNGActualValue;

            return Vsensemax;
        }

        public double CalcVRNGActual(double VRNG)
        {
            string[] separators = new string[] { ";" };
            string defaultStr = "0; 0; 0; 0";
            // Unless the member VsenseMaxProgType selects a VRNG mode, this overwrites the member
            // VRNGBoundClampPairsString with four zero entries, and later readers of that member
            // see the overwritten string.
            if (VsenseMaxProgType != "VRNG" && VsenseMaxProgType != "InternalVRNG")
                VRNGBoundClampPairsString = defaultStr;

            // The string needs at least four ';'-separated numbers, in the order lower bound,
            // value below it, upper bound, value above it. Fewer entries make the list indexing
            // below throw ArgumentOutOfRangeException. Empty entries are dropped before counting.
            string[] clampPairTexts = VRNGBoundClampPairsString.Split(separators, StringSplitOptions.RemoveEmptyEntries);

            List<Double> clampPairValues = new List<Double>();
            string cultureCode = "en-US";
            for (int i = 0; i < clampPairTexts.Length; i++)
            {
                // Each entry goes through CheckIfNumAndReturnManyConsiderCulture with the en-US
                // culture code, and its Item2 is taken as the number.
                double clampPairValue = CheckIfNumAndReturnManyConsiderCulture(clampPairTexts[i], cultureCode).Item2;
                clampPairValues.Add(clampPairValue);
            }

            //original EngCalc formula
            double Vrngmin = clampPairValues[0];
            double minClampVol = clampPairValues[1];
            double Vrngmax = clampPairValues[2];
            double maxClampVol = clampPairValues[3];

            double VRNGActual;
            // Clamp example: if the entries read 0.5, 0.5, 2, 2, a VRNG of 0.3 becomes 0.5, 2.4
            // becomes 2 and 1.0 is kept. A value equal to a bound is kept as it is.
            if (VRNG < Vrngmin)
                VRNGActual = minClampVol;
            else if (VRNG > Vrngmax)
                VRNGActual = maxClampVol;
            else
                VRNGActual = VRNG;

            return VRNGActual;
        }
        #region VRNG Support Feature
        public double CalcOutputCurrentLimitDesired(double IoutMaxTotal, double MarginIoLimit)
        {
            // Limit target as a percentage of the maximum total output current: 20 A at 130 %
            // gives 26 A.
            double Output_current_Limit_desired = IoutMaxTotal * (MarginIoLimit / 100);
            return Output_current_Limit_desired;
        }

        public double CalcInductorPeakAtDesiredCurrentLimit(double IoutMaxTotal, double MarginIoLimit, double NPh, double Vin, double Vo, double Lo, double Fs)
        {
            double OutputCurrentLimitDesired = CalcOutputCurrentLimitDesired(IoutMaxTotal, MarginIoLimit);
            double CurRipple = CalcCurRipple(Vin, Vo, Lo, Fs);
            // Per-phase share of the desired limit plus half the ripple: 26 A over 2 phases with 3
            // A of ripple peaks at 14.5 A, and the valley method below gives 11.5 A.
            double IL_peak_Ilim_desired = OutputCurrentLimitDesired / NPh + CurRipple / 2;
            return IL_peak_Ilim_desired;
        }

        public double CalcInductorValleyAtDesiredCurrentLimit(double IoutMaxTotal, double MarginIoLimit, double NPh, double Vin, double Vo, double Lo, double Fs)
        {
            double OutputCurrentLimitDesired = CalcOutputCurrentLimitDesired(IoutMaxTotal, MarginIoLimit);
            double CurRipple = CalcCurRipple(Vin, Vo, Lo, Fs);
            double IL_valley_Ilim_desired = OutputCurrentLimitDesired / NPh - CurRipple / 2;
            return IL_valley_Ilim_desired;
        }

        
        public double CalcSuggestRPROG(double CurrentSensingConfigurationType, double NPh, double IoMax, double MarginIoLimit, double VsenseMaxLimit)
        {
            //这是用了current program using RPROG的时候的suggest value
            double Ref_current_per_phase = CalcOutputCurrentLimitDesired(IoMax, MarginIoLimit) / NPh;

            double RPROG_suggest;

            // Only sensing configuration 3 yields a suggestion: the maximum sense voltage over the
            // per-phase current at the desired limit, e.g. 0.05 / 13 ≈ 0.00385. Every other
            // configuration returns 0.
            if (CurrentSensingConfigurationType == 3)
            {
                RPROG_suggest = VsenseMaxLimit / Ref_current_per_phase;
            }
            else
            {
                RPROG_suggest = 0;
            }

            return RPROG_suggest;
        }

        public double CalcSuggestRLIM(double CurrentSensingConfigurationType, double Vin, double Vo, double Lo, double Fs, double NPh, double Rsense, double RLIM, double RLIMCurrent, double RLIMSetOffset, double RLIMSetConstant, double DCR, double SenseRs, double SenseC, double SenseRp, double IoMax, double MarginIoLimit, bool HasRLIM, double VsenseMaxLimit)
        {
            // The suggestion is always sized from the inductor peak at the desired limit: the
            // per-phase share of IoMax·margin plus half the ripple, via CalcPeakCur.
            double Current_per_phase = CalcOutputCurrentLimitDesired(IoMax, MarginIoLimit) / NPh;

            double IL_peak_Ilim_desired = CalcPeakCur(Vin, Vo, Current_per_phase, Lo, Fs);

            double Ref_DCR = 0;

            double InductorPeakAtDesiredCurrentLimit;
            double InductorValleyAtDesiredCurrentLimit;
            // Configurations 0 and 2 sense across the DCR. IL takes the valley or the peak at the
            // desired limit according to the member ControlType, and stays 0 for other modes. If
            // DCR·IL reaches VsenseMaxLimit, the Rs–Rp divider scales the DCR by Rp/(Rs + Rp).
            // Configuration 1 uses Rsense, and any other configuration leaves Ref_DCR at 0.
            if (CurrentSensingConfigurationType == 0 || CurrentSensingConfigurationType == 2)
            {
                double IL = 0;
                if (ControlType == "ValleyCurrentMode")
                {
                    InductorValleyAtDesiredCurrentLimit = CalcInductorValleyAtDesiredCurrentLimit(IoMax, MarginIoLimit, NPh, Vin, Vo, Lo, Fs);
                    IL = InductorValleyAtDesiredCurrentLimit;
                }
                else if (ControlType == "PeakCurrentMode")
                {
                    InductorPeakAtDesiredCurrentLimit = CalcInductorPeakAtDesiredCurrentLimit(IoMax, MarginIoLimit, NPh, Vin, Vo, Lo, Fs);
                    IL = InductorPeakAtDesiredCurrentLimit;
                }
                if (CheckIfNeedSensingDivider(IL, VsenseMaxLimit, DCR))
                {
                    Ref_DCR = DCR * SenseRp / (SenseRs + SenseRp);
                }
                else
                {
                    Ref_DCR = DCR;
                }
            }
            else if (CurrentSensingConfigurationType == 1)
            {
                Ref_DCR = Rsense;
            }
            // Chooses RLIM so that RLIMCurrent·RLIM − RLIMSetOffset equals RLIMSetConstant times
            // the peak sense voltage. Example: constant 10, 14 A, 2 mΩ, offset 0.1 and current
            // 1e-5 give (0.28 + 0.1) / 1e-5 = 38000 before FindResistorValue.
            double RLIM_suggest = (RLIMSetConstant * IL_peak_Ilim_desired * Ref_DCR + RLIMSetOffset) / RLIMCurrent;
            RLIM_suggest = FindResistorValue(RLIM_suggest);
            return RLIM_suggest;
        }
        public double CalcILIMForRLIM(double RLIM, double RLIMCurrent, double RLIMSetOffset, double RLIMSetConstant)
        {
            // Inverse of the RLIM formula in CalcSuggestRLIM: 38000 with current 1e-5, offset 0.1
            // and constant 10 gives (0.38 − 0.1)/10 = 0.028, the 14 A · 2 mΩ sense voltage it was
            // sized from.
            double ILIM = (RLIMCurrent * RLIM - RLIMSetOffset) / RLIMSetConstant;
            return ILIM;
        }
        public double CalcSuggestRsense(double IoutMaxTotal, double MarginIoLimit, double NPh, double Vin, double Vo, double Lo, double Fs, double Ilim, double CurrentSenseDCPathGainKc, string partTopology, double SynchronousOrNonSynchronousConfigurationType, string controlType, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing)
        {
            double SuggestedRsense;

            #region calc iinductor

            // Both inductor extremes at the desired limit are computed up front, and the switch
            // below picks the one the control mode limits on.
            double IL_peak_Ilim_desired = CalcInductorPeakAtDesiredCurrentLimit(IoutMaxTotal, MarginIoLimit, NPh, Vin, Vo, Lo, Fs);
            double IL_valley_Ilim_desired = CalcInductorValleyAtDesiredCurrentLimit(IoutMaxTotal, MarginIoLimit, NPh, Vin, Vo, Lo, Fs);

            bool canDoUltra = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;

            #endregion calc iinductor
            #region calculate suggest rsense

            // Rsense = Ilim·Kc / IL. Peak mode uses the peak, and with both ultra-low capabilities
            // it also divides by (Kc − 1). Example: Ilim 0.05, Kc 1 and a 14.5 A peak give about
            // 0.00345. Valley mode divides by the smaller valley current, which gives a larger
            // resistor.
            switch (controlType)
            {
                case "PeakCurrentMode":
                    if (canDoUltra)
                        SuggestedRsense = Ilim * CurrentSenseDCPathGainKc / (CurrentSenseDCPathGainKc - 1) / IL_peak_Ilim_desired;
                    else
                        SuggestedRsense = Ilim * CurrentSenseDCPathGainKc / IL_peak_Ilim_desired;
                    break;
                case "ValleyCurrentMode":
                        SuggestedRsense = Ilim * CurrentSenseDCPathGainKc / IL_valley_Ilim_desired;
                    break;
                case "VoltageMode":
                        SuggestedRsense = Ilim * CurrentSenseDCPathGainKc / IL_peak_Ilim_desired;
                    break;
                default:
                    SuggestedRsense = Ilim * CurrentSenseDCPathGainKc / IL_peak_Ilim_desired;
                    break;
            }
            #endregion calculate suggest rsense

            return SuggestedRsense;
        }

        public double CalcInductorPeakAtActualRsenseCurrentLimit(double Ilim, double Rsense, double Vin, double Vo, double Lo, double Fs, double RPROG, double VsenseMaxLimit, double NPh, double CurrentSensingConfigurationType, double InductorCurrentLimit, double Io, double SenseRs, double SenseC, double CurrentSenseDCPathGainKc)
        {
            // Inductor peak when Ilim is reached on the actual Rsense, chosen by the member
            // ControlType. Peak and voltage modes limit on the peak itself, while valley mode
            // limits on the valley, so the peak sits a full ripple higher. Example: 0.05 / 0.003 ≈
            // 16.67 A in peak mode and 19.67 A in valley mode with 3 A of ripple.
            double CurRipple = CalcCurRipple(Vin, Vo, Lo, Fs);

            double IL_peak;

            switch (ControlType)
            {
                case "PeakCurrentMode":
                    IL_peak = Ilim / Rsense;
                    break;
                case "ValleyCurrentMode":
                    IL_peak = Ilim / Rsense + CurRipple;
                    break;
                case "VoltageMode":
                    IL_peak = Ilim / Rsense;
                    break;
                case "AverageCurrentMode":
                    // Without both member ultra-low flags and outside configuration 3, this falls
                    // back to Ilim/Rsense. Otherwise it takes the total limit from
                    // CalcOutputCurrentLimitActualRsense, which does not call back into this
                    // method in those cases, so the two cannot recurse endlessly.
                    if (!(CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing) && CurrentSensingConfigurationType != 3)
                    {
                        IL_peak = Ilim / Rsense;
                        break;
                    }
                    double IL_peak_TotalCurrentLimit = CalcOutputCurrentLimitActualRsense(Ilim, Rsense, NPh, Vin, Vo, Lo, Fs, RPROG, VsenseMaxLimit, CurrentSensingConfigurationType, InductorCurrentLimit, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, Io, SenseRs, SenseC, CurrentSenseDCPathGainKc);
                    double IL_per_Phase = IL_peak_TotalCurrentLimit / NPh;
                    IL_peak = IL_per_Phase + CurRipple / 2;

                    break;
                default:
                    IL_peak = Ilim / Rsense;
                    break;
            }
            return IL_peak;
        }

        public double CalcInductorValleyAtActualRsenseCurrentLimit(double Ilim, double Rsense, double Vin, double Vo, double Lo, double Fs)
        {
            double CurRipple = CalcCurRipple(Vin, Vo, Lo, Fs);

            double IL_valley;

            // Mirror of the peak method: peak and voltage modes subtract a full ripple from
            // Ilim/Rsense, and valley mode uses Ilim/Rsense directly. AverageCurrentMode has no
            // case of its own here and falls to the default.
            switch (ControlType)
            {
                case "PeakCurrentMode":
                    IL_valley = Ilim / Rsense - CurRipple;
                    break;
                case "ValleyCurrentMode":
                    IL_valley = Ilim / Rsense;
                    break;
                case "VoltageMode":
                    IL_valley = Ilim / Rsense - CurRipple;

                    break;
                default:
                    IL_valley = Ilim / Rsense - CurRipple;

                    break;
            }
            return IL_valley;
        }

        //根据Actual RSense计算Output Current Limit
        //Output_current_Limit_act / NPhase = IL_Suggest_peak - CurRipple / 2
        public double CalcOutputCurrentLimitActualRsense(double Ilim, double Rsense, double NPh, double Vin, double Vo, double Lo, double Fs, double RPROG, double VsenseMaxLimit, double CurrentSensingConfigurationType, double InductorCurrentLimit, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double Io, double SenseRs, double SenseC, double CurrentSenseDCPathGainKc)
        {
            // With both ultra-low flags, only configuration 1 is computed and other configurations
            // return 0. Without them, configuration 3 is derived from RPROG and every other
            // configuration from the inductor peak on Rsense.
            bool canDoUltra = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            double Output_current_Limit_act = 0;
            if (canDoUltra)
            {
                if (CurrentSensingConfigurationType == 1)
                {
                    //VsensePkTS as Suggested
                    double VsensePkTS = CalcVsensePkRsense(Vin, Vo, Lo, Fs, Io, NPh, Rsense, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, CurrentSensingConfigurationType, SenseRs, SenseC, CurrentSenseDCPathGainKc);

                    // Total limit: NPh · (Ilim·Kc − ΔVsense/2) / (Rsense·(Kc − 1)). This is the
                    // sense voltage at the average point divided by the effective sense gain,
                    // times the phase count.
                    double IL_TotalmaxOCTS = Ilim * CurrentSenseDCPathGainKc;

                    //VsenseVlyTS as Suggested
                    double Delta_VsenseTS = CalcVsenseRipplePkPkRsense(Vin, Vo, Lo, Fs, Rsense, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, CurrentSensingConfigurationType, SenseRs, SenseC);

                    //没有考虑内侧电感DCR
                    Output_current_Limit_act = NPh * (IL_TotalmaxOCTS - 0.5 * Delta_VsenseTS) / (Rsense * (CurrentSenseDCPathGainKc - 1));
                }
            }
            else
            {
                // RPROG path: VsenseMaxLimit / RPROG per phase, capped at InductorCurrentLimit.
                // Example: 0.05 / 0.004 = 12.5 A per phase gives 25 A for 2 phases, or 20 A if
                // InductorCurrentLimit is 10 A.
                if (CurrentSensingConfigurationType == 3)
                {
                    //A1:B11 具体计算表
                    //A15:B19 输出结果表
                    Output_current_Limit_act = VsenseMaxLimit / RPROG * NPh;
                    double IL = Output_current_Limit_act / NPh;
                    //原文：If the output current exceeds the current limit, the RPROG pulldown current is moved to the appropriate phase, reducing the OC limit for that phase.

                    if (IL > InductorCurrentLimit) Output_current_Limit_act = InductorCurrentLimit * NPh;
                }
                else
                {
                    double IL_peak = CalcInductorPeakAtActualRsenseCurrentLimit(Ilim, Rsense, Vin, Vo, Lo, Fs, RPROG, VsenseMaxLimit, NPh, CurrentSensingConfigurationType, InductorCurrentLimit, Io, SenseRs, SenseC, CurrentSenseDCPathGainKc);
                    double CurRipple = CalcCurRipple(Vin, Vo, Lo, Fs);
                    // Goes back from peak to average: a 16.67 A peak with 3 A of ripple gives
                    // 15.17 A per phase, or 30.33 A for 2 phases.
                    Output_current_Limit_act = NPh * (IL_peak - CurRipple / 2);
                }
            }

            return Output_current_Limit_act;
        }

        public double CalcVsensePkRsense(double Vin, double Vo, double Lo, double Fs, double Io, double NPh, double Rsense, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double CurrentSensingConfigurationType, double SenseRs, double SenseC, double CurrentSenseDCPathGainKc)
        {
            //A12: B18
            bool canDoUltra = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            double VsensePkTS = 0;
            double IL_Suggest_peakTS;
            if (canDoUltra)
            {
                IL_Suggest_peakTS = CalcPhaseCur(Io, NPh);
                double Delta_VsenseTS = CalcVsenseRipplePkPkRsense(Vin, Vo, Lo, Fs, Rsense, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, CurrentSensingConfigurationType, SenseRs, SenseC);
                // Ultra-low path: the per-phase DC current times Rsense·(Kc − 1), plus half the
                // filtered ripple from CalcVsenseRipplePkPkRsense.
                VsensePkTS = IL_Suggest_peakTS * Rsense * (CurrentSenseDCPathGainKc - 1) + Delta_VsenseTS / 2;
            }
            else
            {
                IL_Suggest_peakTS = CalcPhaseCur(Io, NPh);
                double Delta_iL = CalcCurRipple(Vin, Vo, Lo, Fs);
                double temp = (IL_Suggest_peakTS + Delta_iL / 2);
                // Sense voltage at the inductor peak: 20 A over 2 phases with 3 A of ripple peaks
                // at 11.5 A, and 11.5 A times 3 mΩ is 34.5 mV.
                VsensePkTS = temp * Rsense;
            }
            return VsensePkTS;
        }

        public double CalcVsenseVlyRsense(double Vin, double Vo, double Lo, double Fs, double Io, double NPh, double Rsense)
        {
            double IL_Suggest_peak = CalcPhaseCur(Io, NPh);
            double Delta_iL = CalcCurRipple(Vin, Vo, Lo, Fs);
            double temp = (IL_Suggest_peak - Delta_iL / 2);
            // Sense voltage at the valley: the same numbers give 8.5 A · 3 mΩ = 25.5 mV. There is
            // no ultra-low variant here.
            double VsenseVlyTS = temp * Rsense;
            return VsenseVlyTS;
        }
        public double CalcVsenseRipplePkPkRsense(double Vin, double Vo, double Lo, double Fs, double Rsense, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double CurrentSensingConfigurationType, double SenseRs, double SenseC)
        {
            bool canDoUltra = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            double Delta_VsenseTS = 0;
            if (canDoUltra)
            {
                double Duty = CalcDuty(Vin, Vo);
                if (CurrentSensingConfigurationType == 1)
                {
                    // Ripple across the sense RC filter, (Vin − Vo)·Duty / (Fs·Rs·C), with Duty
                    // from CalcDuty.
                    Delta_VsenseTS = (Vin - Vo) * Duty / (Fs * SenseRs * SenseC);
                }
                else if (CurrentSensingConfigurationType == 2)
                {
                }
            }
            else
            {
                double Delta_iL = CalcCurRipple(Vin, Vo, Lo, Fs);
                // Inductor ripple through Rsense: 3 A · 3 mΩ = 9 mV.
                Delta_VsenseTS = Delta_iL * Rsense;
            }
            return Delta_VsenseTS;
        }


        public double CalcPLossMaxOnRsense(double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double Rsense, string partTopology)
        {
            // The full per-phase RMS inductor current, DC plus ripple.
            double phaseInductorRMS = CalcEachPhaseInductorRMS(Vin, Vo, Io, Lo, Fs, NPh);
            // I²R loss using the RMS from CalcEachPhaseInductorRMS: 10.04 A on 3 mΩ gives about
            // 0.30 W. For Buck-Boost it is scaled by (1 − Duty), with Duty from CalcDuty.
            double PlossMaxOnRsense = Math.Pow(phaseInductorRMS, 2) * Rsense;
            if (partTopology == "Buck-Boost")
            {
                double Duty = CalcDuty(Vin, Vo);
                PlossMaxOnRsense = PlossMaxOnRsense * (1 - Duty);
            }
            return PlossMaxOnRsense;
        }

        public bool CheckIfNeedSensingDivider(double inductorPeakAtDesiredCurrentLimit, double ilim, double dcr)
        {
            // Example: 2 mΩ at 14 A gives 28 mV, which is below a 50 mV limit, so no divider is
            // needed. A NaN product fails the < test and also reports true.
            bool needToAddSenseDivider = false;
            //IL_peak_Ilim_desired * DCR >= Ilim
            if (dcr * inductorPeakAtDesiredCurrentLimit < ilim)
                needToAddSenseDivider = false;
            else
                needToAddSenseDivider = true;

            return needToAddSenseDivider;
        }

        #endregion VRNG Support Feature


        #endregion Compute RPROG RLIM
    }
}
