/*
 * Rounds resistor and capacitor values to the nearest entry of a one-decade table scaled by a
 * power of ten, interpolates a capacitor's bias-derated capacitance from three characteristic
 * points, and computes output ripple and input RMS current. The many *BasedOnMode methods share
 * one pattern: CheckOperatingModeForCalculation compares Vin with Vo, and the method forwards its
 * arguments to either the plain-named function or the one ending in Boost. Each mode-based method
 * also returns 0 when neither branch runs. Some branches also read class members, such as
 * ControlType, pi and the CanDoUltraLow flags, that are not parameters of the calling method.
 */
using System.Windows.Controls;
using System.Linq;
using System.Windows;
using System.Numerics;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Controls.Primitives;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra;

namespace GalroNia
{
    public partial class CircuitPara:Control
    {
        /// <summary>
        /// Normalises resistance into the range 10 to under 100 by repeated division or
        /// multiplication by 10, tracking the power of ten in exponent. It then picks the nearest
        /// table entry and multiplies back by exponent. Example: 4700 becomes 47 with exponent 100,
        /// the nearest entry is 47.5, and the result is 4750. A zero input returns 0. A negative or
        /// infinite input returns 10000000, since exponent is still 1 on those paths.
        /// </summary>
        public double FindResistorValue(double resistance) //rounds to nearest standard value
        {
            double value;
            double exponent = 1;
            // One decade in ascending order, from 10 up to and including 100; the early-exit
            // search below depends on this order.
            double[] resistorValuesArray = new double[] {10, 10.2, 10.5, 10.7, 11, 11.3, 11.5, 11.8, 12.1, 12.4, 12.7, 13, 13.3,
            13.7, 14, 14.3, 14.7, 15, 15.4, 15.8, 16.2, 16.5, 16.9, 17.4, 17.8, 18.2, 18.7, 19.1, 19.6, 20, 20.5, 21, 21.5, 22.1,
            22.6, 23.2, 23.7, 24.3, 24.9, 25.5, 26.1, 26.7, 27.4, 28, 28.7, 29.4, 30.1, 30.9, 31.6, 32.4, 33.2, 34, 34.8, 35.7,
            36.5, 37.4, 38.3, 39.2, 40.2, 41.2, 42.2, 43.2, 44.2, 45.3, 46.4, 47.5, 48.7, 49.9, 51.1, 52.3, 53.6, 54.9, 56.2, 57.6,
            59, 60.4, 61.9, 63.4, 64.9, 66.5, 68.1, 69.8, 71.5, 73.2, 75, 76.8, 78.7, 80.6, 82.5, 84.5, 86.6, 88.7, 90.9, 93.1, 95.3,
            97.6, 100};


            // Zero is returned directly; the scaling loops would never terminate on it, because
            // multiplying 0 by 10 never reaches 10.
            if (resistance == 0)
            {
                value = 0;
            }
            else if (resistance < 0)
            {
                // Flag value for negative input; exponent stays 1 here, so the method returns
                // exactly 10000000.
                value = 10000000; //return some large value to be flagged            
            }
            else
            {
                // Infinity is excluded before scaling, because dividing infinity by 10 never drops
                // below 100 and the loop would never end.
                if (!double.IsPositiveInfinity(resistance) && !double.IsNegativeInfinity(resistance))
                {

                    if (resistance >= 100)
                    {
                        // Example: 33000 is divided three times to 33, and exponent becomes 1000.
                        while (resistance >= 100) //scale into bucket of 10
                        {
                            resistance /= 10;
                            exponent *= 10;
                        }
                    }
                    if (resistance < 10)
                    {
                        // Example: 0.47 is multiplied twice to 47, and exponent becomes 0.01;
                        // after both loops resistance lies in the range 10 to under 100.
                        while (resistance < 10)
                        {
                            resistance *= 10;
                            exponent /= 10;
                        }
                    }


                    //find closest standard value in array
                    double closestStandardValue = resistance;
                    // Walks adjacent pairs and stops at the first entry that is strictly closer
                    // than its successor. Because the table is sorted, distances fall and then
                    // rise, so that entry is the nearest. Example for 47: 46.4 (0.6 away) is not
                    // closer than 47.5 (0.5 away), so the search moves on. Then 47.5 beats 48.7
                    // and the loop breaks.
                    for (int i = 0; i < resistorValuesArray.Count() - 1; i++)
                    {
                        // The comparison is strict, so a value exactly midway between two entries
                        // keeps moving and rounds to the larger one.
                        if (Math.Abs(resistance - resistorValuesArray[i]) < Math.Abs(resistance - resistorValuesArray[i + 1]))
                        {
                            closestStandardValue = resistorValuesArray[i];
                            break;
                        }
                        // If no break occurs, this leaves the last entry, 100. For example, 99 is
                        // 1.4 from 97.6 but only 1 from 100, so it rounds to 100 times exponent,
                        // the bottom of the next decade.
                        closestStandardValue = resistorValuesArray[i + 1];

                    }

                    value = closestStandardValue;
                }
                else
                {
                    value = 10000000; //return some large value to be flagged
                }
            }
            // Restores the original magnitude; for zero the product is 0, and on the flag paths it
            // is 10000000.
            return value * exponent;
        }
        /// <summary>
        /// Returns the element of numbers nearest to x. On equal distance it prefers an element
        /// above x, and then the larger element. An empty array yields 0, the default of double.
        /// Example: with {2, 4} and x = 3, both are 1 away, and 4 wins because it is above x.
        /// </summary>
        private double FindClosest(double[] numbers, double x)
        {
            return numbers
            .Select(n => new { Number = n, AbsDelta = Math.Abs(n - x) })
            .OrderBy(s => s.AbsDelta)
            .ThenBy(s => ((s.Number > x)
            ? 0
            : 1))
            .ThenByDescending(s => s.Number)
            .Select(s => s.Number)
            .FirstOrDefault();
        }

        /// <summary>
        /// Same normalise, search and rescale scheme as FindResistorValue, but on a table from 1 to
        /// 9.1, so values are brought into the range 1 to under 10. Unlike the resistor version,
        /// zero, negative and infinite inputs all return 0. Example: 2.2e-6 is multiplied six times
        /// to 2.2 with exponent 1e-6, matches 2.2 exactly, and returns 2.2e-6.
        /// </summary>
        public double FindCapacitorValue(double capacitance) //rounds to nearest standard value
        {
            double value = 1;
            // The working copy is scaled, while the sign and infinity checks below still test the
            // untouched parameter.
            double Capacitance = capacitance;
            double exponent = 1;
            // Ascending, which the first-closer-than-next search below relies on; there is no
            // entry for 10.
            double[] capacitorValuesArray = new double[] { 1, 1.1, 1.2, 1.3, 1.5, 1.6, 1.8, 2, 2.2, 2.4, 2.7, 3, 3.3, 3.6, 3.9, 4.3, 4.7, 5.1, 5.6, 6.2, 6.8, 7.5, 8.2, 9.1 };

            if (capacitance == 0)
            {
                value = 0;
            }
            else if (capacitance < 0)
            {
                // Negative capacitance maps to 0, not to a large flag value as resistance does.
                value = 0;
            }
            else
            {
                if (!double.IsPositiveInfinity(capacitance) && !double.IsNegativeInfinity(capacitance))
                {

                    // Divides until below 1, so a value of 1 or more ends between 0.1 and under 1.
                    // The next loop then multiplies it back once into the range 1 to under 10.
                    if (Capacitance >= 1)
                    {
                        while (Capacitance >= 1) //scale into bucket of 10
                        {
                            Capacitance /= 10;
                            exponent *= 10;
                        }
                    }
                    if (Capacitance < 1)
                    {
                        // Example: 0.47 reaches 0.47 after the first loop with exponent 10, then
                        // becomes 4.7 with exponent 1 here.
                        while (Capacitance < 1)
                        {
                            Capacitance *= 10;
                            exponent /= 10;
                        }
                    }


                    //find closest standard value in array
                    double closestStandardValue = Capacitance;
                    // Same adjacent-pair early exit as the resistor search; exact ties round to
                    // the larger entry because the comparison is strict.
                    for (int i = 0; i < capacitorValuesArray.Count() - 1; i++)
                    {
                        if (Math.Abs(Capacitance - capacitorValuesArray[i]) < Math.Abs(Capacitance - capacitorValuesArray[i + 1]))
                        {
                            closestStandardValue = capacitorValuesArray[i];
                            break;
                        }
                        closestStandardValue = capacitorValuesArray[i + 1];

                    }

                    value = closestStandardValue;
                }
                else
                {
                    // Infinite capacitance also returns 0, since value times exponent (still 1) is
                    // 0.
                    value = 0;
                }
            }
            return value * exponent;
        }

       

        /// <summary>
        /// Piecewise-linear derating over Vbias as a percentage of Vrating. It is flat at C_NoBias
        /// up to 15%, then linear to C_HalfBias at 50%, then linear to C_FullBias at 100%. Example:
        /// C_NoBias 10, C_HalfBias 6, C_FullBias 3, Vrating 10 and Vbias 3.25 give 32.5%. The
        /// result is 10 + (6 - 10) / 3.5 × (3.25 - 1.5) = 8.
        /// </summary>
        public double FindDeratedCapacitance(double C_Now, double C_NoBias, double C_HalfBias, double C_FullBias, double Vrating, double Vbias, string CapPosition, double currentDeratedValue)
        {
            double DeratedCharacteristicsValue;
            double percentBias = 15;
            double halfBiasPercentage = 50;
            double fullBiasPercentage = 100;
            // Any zero characteristic point disables derating and returns C_Now unchanged.
            // Checking for zero Vrating also keeps the divisions by Vrating below from running on
            // zero.
            if (C_NoBias == 0 || C_HalfBias == 0 || C_FullBias == 0 || Vrating == 0)
            {
                DeratedCharacteristicsValue = C_Now;
            }
            else
            {
                // Example: Vbias 6 on a 10 V rating gives 60.
                double percentRating = (Vbias) / Vrating * 100; //Vbias/Vrating converted to percentage

                // The bands meet at 15% and 50%, and each boundary belongs to the lower band. The
                // slopes are chosen so that each segment reaches exactly C_HalfBias at 50% and
                // C_FullBias at 100%, with no step at the joins.
                if (percentRating >= 0 && percentRating <= percentBias)
                {
                    DeratedCharacteristicsValue = C_NoBias;

                }
                else if (percentRating > percentBias && percentRating <= halfBiasPercentage)
                {
                    //y = mx + C_NoBias
                    DeratedCharacteristicsValue = C_NoBias + (C_HalfBias - C_NoBias) / ((Vrating * (halfBiasPercentage - percentBias)) / 100) * (Vbias - ((percentBias / 100) * Vrating));

                }
                else if (percentRating > halfBiasPercentage && percentRating <= fullBiasPercentage)
                {
                    // Slope is (C_FullBias - C_HalfBias) over half the rating, measured from 0.5 ×
                    // Vrating. Example: C_HalfBias 6, C_FullBias 3, Vrating 10 and Vbias 7.5 give
                    // 6 - 3 / 5 × 2.5 = 4.5.
                    DeratedCharacteristicsValue = C_HalfBias + (C_FullBias - C_HalfBias) / ((Vrating * (fullBiasPercentage - halfBiasPercentage)) / 100) * (Vbias - ((halfBiasPercentage / 100) * Vrating));

                }
                else if (percentRating < 0)
                {
                    // A negative bias ratio, from negative Vbias or negative Vrating, falls back
                    // to C_Now.
                    DeratedCharacteristicsValue = C_Now;

                }
                else
                {
                    // Above 100% of the rating, or when the ratio is NaN so that every comparison
                    // fails, the current value C_Now is kept.
                    DeratedCharacteristicsValue = C_Now;
                }
            }

            return DeratedCharacteristicsValue;


        }

        /// <summary>
        /// Off-time at minimum input. The buck branch uses only Vin, Vo and Fs; the boost branch
        /// also receives the load, switch resistances, configuration, diode drop, phase count and
        /// inductance.
        /// </summary>
        public double CalcToffAtVinMinBasedOnMode(double Vin, double Vo, double Fs, double Io, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, double NPh, double Lo)
        {
            double Toff = 0;
            // The mode string is compared exactly, so only "Buck" or "Boost" selects a branch.
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
                Toff = CalcToffAtVinMin(Vin, Vo, Fs);
            else if (mode == "Boost")
                Toff = CalcToffAtVinMinBoost(Vin, Vo, Fs, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo);

            // Stays 0 when the mode is null, which happens if Vin or Vo is NaN.
            return Toff;
        }

        /// <summary>
        /// Mirror of the off-time dispatcher for on-time at maximum input, with the same buck/boost
        /// split of arguments.
        /// </summary>
        public double CalcTonAtVinMaxBasedOnMode(double Vin, double Vo, double Fs, double Io, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, double NPh, double Lo)
        {
            double Ton = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
                Ton = CalcTonAtVinMax(Vin, Vo, Fs);
            else if (mode == "Boost")
                Ton = CalcTonAtVinMaxBoost(Vin, Vo, Fs, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo);

            return Ton;
        }
        
        /// <summary>
        /// IoPhase is forwarded as the per-phase current to both branches; only the boost branch
        /// gets the switch and diode parameters.
        /// </summary>
        public double CalcPeakCurBasedOnMode(double Vin, double Vo, double IoPhase, double Lo, double Fs, double RdsControl, double RdsSync, double NPh, double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            double peakCurrent = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
                peakCurrent = CalcPeakCur(Vin, Vo, IoPhase, Lo, Fs);
            else if (mode == "Boost")
                peakCurrent = CalcPeakCurBoost(Vin, Vo, IoPhase, Lo, Fs, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);

            return peakCurrent;
        }

        /// <summary>
        /// Both branches' duty results are scaled by 100 on return, so a branch value of 0.42 is
        /// reported as 42.
        /// </summary>
        public double CalcDutyCycleDisplayBasedOnMode(double Vin, double Vo, double Io, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, double NPh, double Lo, double Fs)
        {
            double Duty = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
                Duty = CalcDutyCycleDisplay(Vin, Vo);
            else if (mode == "Boost")
                Duty = CalcDutyCycleDisplayBoost(Vin, Vo,Io,RdsControl,RdsSync,SynchronousOrNonSynchronousConfigurationType,Vforward,NPh,Lo,Fs)                ;

            // The multiplication applies in every mode, including the null-mode case where Duty is
            // still 0.
            return Duty*100;
        }
        /// <summary>
        /// Vin equal to Vo counts as Buck. If either value is NaN, both comparisons are false and
        /// null is returned, which makes every dispatcher here return its initial 0.
        /// </summary>
        public string CheckOperatingModeForCalculation(double Vin, double Vo)
        {
            string mode=null;
            if (Vin >= Vo)
                mode="Buck";
              
            else if (Vin < Vo)
                mode="Boost";
                
            return mode;
        }

        /// <summary>
        /// The buck branch receives the sensing-configuration flags and RC filter values; the boost
        /// branch receives switch resistances, configuration and diode drop instead.
        /// </summary>
        public double CalcVsensePkRsenseBasedOnMode(double Vin, double Vo, double Lo, double Fs, double Io, double NPh, double Rsense, double RdsControl, double RdsSync,  double SynchronousOrNonSynchronousConfigurationType, double Vforward, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double CurrentSensingConfigurationType, double SenseRs, double SenseC, double CurrentSenseDCPathGainKc)
        {
            double VsensePk = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                VsensePk = CalcVsensePkRsense(Vin, Vo, Lo, Fs, Io, NPh, Rsense, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, CurrentSensingConfigurationType, SenseRs,SenseC,CurrentSenseDCPathGainKc);
            }
                
            else if (mode == "Boost")
            {
                // None of the CanDoUltraLow flags, SenseRs, SenseC or the Kc gain reach the boost
                // calculation.
                VsensePk= CalcVsensePkRsenseBoost(Vin, Vo,Lo, Fs,Io, NPh, Rsense, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward);
            }

            return VsensePk;
        }

        /// <summary>
        /// The buck branch takes the current-limit and programming-type inputs and the
        /// inter-inductor flag; the boost branch takes the switch and diode parameters.
        /// </summary>
        public double CalcCurRipplePercentBasedOnMode(double Vin, double Vo, double IoPhase, double Lo, double Fs, double RdsControl, double RdsSync, double NPh, double SynchronousOrNonSynchronousConfigurationType, double Vforward, double icAbsMaxIoutMax, string VsenseMaxProgType, bool HasInterInductor)
        {
            double CurRipple=0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                CurRipple = CalcCurRipplePercent(Vin, Vo, IoPhase, Lo, Fs, icAbsMaxIoutMax, VsenseMaxProgType, HasInterInductor);
            }
            else if (mode == "Boost")
            {
                CurRipple = CalcCurRipplePercentBoost(Vin, Vo, IoPhase, Lo, Fs, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward);
            }

            return  CurRipple;
        }

        /// <summary>
        /// Suggested inductance. For a "Buck-Boost" topology, VinD replaces Vin both for choosing
        /// the mode and inside the chosen calculation.
        /// </summary>
        public double CalcLoSuggestBasedOnMode(double Vin, double Vo, double IoPhase, double Lo, double Fs, double InductorRipplePercentDesired, double NPh, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, string partType, double icAbsMaxIoutMax, string VsenseMaxProgType, string partTopology, double VinD)
        {
            double LoSuggest = 0;
            double Vin_Local ;
            // Exact, case-sensitive string comparison; any other topology text uses Vin.
            if (partTopology == "Buck-Boost")
                Vin_Local = VinD;
            else
                 Vin_Local = Vin;
            // The mode is decided on Vin_Local, so a Buck-Boost part can take the boost branch
            // even when Vin alone would not.
            string mode = CheckOperatingModeForCalculation(Vin_Local, Vo);
            if (mode == "Buck")
            {
                LoSuggest = CalcLoSuggest(Vin_Local, Vo, IoPhase, Fs, InductorRipplePercentDesired, NPh, partType, icAbsMaxIoutMax, VsenseMaxProgType);
            }
            else if (mode == "Boost")
            {
                LoSuggest = CalcLoSuggestBoost(Vin_Local, Vo, IoPhase, Fs, InductorRipplePercentDesired, NPh, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo);
            }

            return LoSuggest;
        }

        /// <summary>
        /// Inductor peak at the actual sense-resistor current limit, dispatched by mode;
        /// partTopology is passed only to the boost branch.
        /// </summary>
        public double CalcInductorPeakAtActualRsenseCurrentLimitBasedOnMode(double Ilim, double Rsense, double Vin, double Vo, double Lo, double Fs, double Io, double RdsControl, double RdsSync, double NPh, double SynchronousOrNonSynchronousConfigurationType, double Vforward, string partTopology, double RPROG, double VsenseMaxLimit, double CurrentSensingConfigurationType, double InductorCurrentLimit, double SenseRs, double SenseC, double CurrentSenseDCPathGainKc)
        {
            double InductorPk=0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                InductorPk=CalcInductorPeakAtActualRsenseCurrentLimit(Ilim, Rsense, Vin, Vo, Lo, Fs, RPROG, VsenseMaxLimit, NPh, CurrentSensingConfigurationType, InductorCurrentLimit, Io, SenseRs,SenseC,CurrentSenseDCPathGainKc);                
            }
            else if (mode == "Boost")
            {
               // Here the last three arguments are ordered Kc, SenseRs and SenseC, whereas the
               // buck call passes SenseRs, SenseC and then Kc.
               InductorPk= CalcInductorPeakAtActualRsenseCurrentLimitBoost(Ilim,Rsense,Vin,Vo,Lo,Fs,Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward, partTopology, RPROG, VsenseMaxLimit, CurrentSensingConfigurationType, InductorCurrentLimit, CurrentSenseDCPathGainKc, SenseRs, SenseC);
            }

            return InductorPk;
        }

        /// <summary>
        /// Output current limit for sense-resistor sensing. Ilim, Rsense and NPh lead the argument
        /// list in both branches.
        /// </summary>
        public double CalcOutputCurrentLimitActualRsenseBasedOnMode(double Ilim, double Rsense, double NPh, double Vin, double Vo, double Lo, double Fs, double Io, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, string partTopology, double RPROG, double VsenseMaxLimit, double CurrentSensingConfigurationType, double InductorCurrentLimit, double SenseRs, double SenseC, double CurrentSenseDCPathGainKc)
        {
            double IoLimit = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                // CanDoUltraLowDCRSensing and CanDoUltraLowRsenseSensing are not parameters of
                // this method, so the class members with those names are passed.
                IoLimit = CalcOutputCurrentLimitActualRsense(Ilim, Rsense, NPh, Vin, Vo, Lo, Fs, RPROG, VsenseMaxLimit, CurrentSensingConfigurationType, InductorCurrentLimit, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, Io, SenseRs,SenseC,CurrentSenseDCPathGainKc);                
            }
            else if (mode == "Boost")
            {
                IoLimit= CalcOutputCurrentLimitActualRsenseBoost(Ilim, Rsense, NPh, Vin, Vo,Lo, Fs,Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, partTopology, RPROG, VsenseMaxLimit, CurrentSensingConfigurationType, InductorCurrentLimit, CurrentSenseDCPathGainKc, SenseRs, SenseC);
            }

            return IoLimit;
        }

        /// <summary>
        /// Maximum power loss in the sense resistor; both branches receive partTopology, and only
        /// the boost branch gets switch and diode parameters.
        /// </summary>
        public double CalcPLossMaxOnRsenseBasedOnMode(double Vin, double Vo, double Io, double Lo, double Fs, double NPh, double Rsense, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, string partTopology)
        {
            double PLossMaxOnRsense = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
               PLossMaxOnRsense= CalcPLossMaxOnRsense(Vin, Vo, Io, Lo, Fs, NPh, Rsense, partTopology);
            }
            else if (mode == "Boost")
            {
                PLossMaxOnRsense= CalcPLossMaxOnRsenseBoost(Vin, Vo, Io, Lo, Fs, NPh, Rsense, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, partTopology);
            }

            return PLossMaxOnRsense;
        }

        /// <summary>
        /// Peak-to-peak sense-voltage ripple. The buck branch gets the sensing flags and
        /// configuration; the boost branch gets load, switch and diode parameters plus SenseRs and
        /// SenseC.
        /// </summary>
        public double CalcVsenseRipplePkPkRsenseBasedOnMode(double Vin, double Vo, double Lo, double Fs, double Rsense, double Io, double RdsControl, double RdsSync, double NPh, double SynchronousOrNonSynchronousConfigurationType, double Vforward, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double CurrentSensingConfigurationType, double SenseRs, double SenseC)
        {
            double VsenseRipplePkPkRsense = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                VsenseRipplePkPkRsense = CalcVsenseRipplePkPkRsense(Vin, Vo, Lo, Fs, Rsense, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, CurrentSensingConfigurationType, SenseRs,SenseC);
            }
            else if (mode == "Boost")
            {
                VsenseRipplePkPkRsense = CalcVsenseRipplePkPkRsenseBoost(Vin, Vo, Lo, Fs, Rsense, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward, SenseRs, SenseC);
            }

            return VsenseRipplePkPkRsense;
        }

        /// <summary>
        /// Suggested sense-resistor value. Both branches also receive the class member ControlType,
        /// which is not among this method's parameters.
        /// </summary>
        public double CalcSuggestRsenseBasedOnMode(double IoutMaxTotal, double MarginIoLimit, double NPh, double Vin, double Vo, double Lo, double Fs, double Ilim, double Io, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, double CurrentSenseDCPathGainKc, string partTopology, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing)
        {
            double SuggestRsense=0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                // The buck branch takes Kc, topology and the ultra-low sensing flags, but not Io
                // or the switch resistances.
                SuggestRsense=CalcSuggestRsense(IoutMaxTotal, MarginIoLimit , NPh, Vin, Vo, Lo, Fs, Ilim, CurrentSenseDCPathGainKc, partTopology, SynchronousOrNonSynchronousConfigurationType,ControlType, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing);
            }
            else if (mode == "Boost")
            {
                SuggestRsense=CalcSuggestRsenseBoost(IoutMaxTotal, MarginIoLimit, NPh, Vin, Vo, Lo, Fs, Ilim, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, ControlType);
            }

            return SuggestRsense;
        }

        /// <summary>
        /// Suggested series sense resistance. The buck branch passes the class-level CanDoUltraLow
        /// flags together with SuggestRsDC; the boost branch passes SuggestRsense instead.
        /// </summary>
        public double CalcSenseRsSuggestBasedOnMode(double Lo, double DCR, double SenseC, double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double SenseRsDC, double IoTot, double MarginIoLimit, double NPh, double Vin, double Vo, double Fs, double Ilim, double Io, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, bool HasNoKcGainForStdDCRSensing, double SuggestRsDC, double Rsense, double SuggestRsense)
        {
            double SenseRsSug = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                SenseRsSug = CalcSenseRsSuggest(Lo, DCR, SenseC, CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, SenseRsDC, IoTot, MarginIoLimit, NPh, Vin, Vo, Fs, Ilim, HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SuggestRsDC, Rsense);                
            }
            else if (mode == "Boost")
            {
                SenseRsSug=CalcSenseRsSuggestBoost(Lo, DCR, SenseC, CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, SenseRsDC, IoTot, MarginIoLimit, NPh, Vin, Vo, Fs, Ilim, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, SuggestRsense, Rsense);
            }

            return SenseRsSug;
        }
        
        /// <summary>
        /// Maximum loss in the series sense resistor, using only Vin, Vo and SenseRs in either
        /// mode.
        /// </summary>
        public double CalcPLossMaxOnRsBasedOnMode(double Vin, double Vo, double SenseRs)
        {
            double PLossMax = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
                PLossMax = CalcPLossMaxOnRs(Vin, Vo, SenseRs);
            else if (mode == "Boost")
                PLossMax = CalcPLossMaxOnRsBoost(Vin, Vo, SenseRs);

            return PLossMax;
        }

        /// <summary>
        /// Sense-voltage ripple for inductor-DCR sensing. The buck branch needs only Vin, Vo, Fs
        /// and the sense network; the boost branch also receives load, switch, phase, diode and
        /// inductance values.
        /// </summary>
        public double CalcVsenseRipplePkPkDCRBasedOnMode(double Vin, double Vo, double Fs, double SenseRs, double SenseC, double SenseRp, double Io, double RdsControl, double RdsSync, double NPh, double SynchronousOrNonSynchronousConfigurationType, double Vforward, double Lo)
        {
            double VsenseRippleDCR = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                VsenseRippleDCR = CalcVsenseRipplePkPkDCR(Vin, Vo,Fs,SenseRs,SenseC, SenseRp);
            }
            else if (mode == "Boost")
            {
                VsenseRippleDCR = CalcVsenseRipplePkPkDCRBoost(Vin, Vo, Fs, SenseRs, SenseC, SenseRp, Io, RdsControl, RdsSync, NPh, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo);
            }

            return VsenseRippleDCR;
        }

        /// <summary>
        /// Suggested parallel sense resistance. Its boost call passes Rsense before
        /// HasNoKcGainForStdDCRSensing, the reverse of the buck call's final two arguments.
        /// </summary>
        public double CalcSenseRpSuggestBasedOnMode(double Vin, double Vo, double Fs, double SenseRs, double SenseC, double outputCurrentLimitDesired, double NPh, double DCR, double Ilim, double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double IoTot, double MarginIoLimit, double Lo, double Io, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, bool HasNoKcGainForStdDCRSensing, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double Rsense)
        {
            double SenseRpSug = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                SenseRpSug = CalcSenseRpSuggest(Vin, Vo, Fs, SenseRs, SenseC, outputCurrentLimitDesired, NPh, DCR, Ilim, CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, IoTot, MarginIoLimit, Lo, HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, Rsense);
            }
            else if (mode == "Boost")
            {
                SenseRpSug= CalcSenseRpSuggestBoost(Vin, Vo, Fs, SenseRs, SenseC, outputCurrentLimitDesired, NPh, DCR, Ilim, CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, IoTot, MarginIoLimit, Lo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Rsense, HasNoKcGainForStdDCRSensing);
            }

            return SenseRpSug;
        }
        /// <summary>
        /// Output current limit with DCR sensing. Both branches receive the two DC sense
        /// resistances, SenseRsDC and SenseRsDC2.
        /// </summary>
        public double CalcOutputCurrentLimitActualDCRBasedOnMode(double Vin, double Vo, double Fs, double SenseRs, double SenseRp, double SenseC, double NPh, double DCR, double Ilim, double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double SenseRsDC, double Lo, double Io, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, bool HasNoKcGainForStdDCRSensing, bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, double SenseRsDC2)
        {
            double IoLimitActualDCR=0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                IoLimitActualDCR=CalcOutputCurrentLimitActualDCR(Vin, Vo, Fs, SenseRs, SenseRp, SenseC, NPh, DCR, Ilim, CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, SenseRsDC,Lo, HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, SenseRsDC2);                
            }
            else if (mode == "Boost")
            {
                IoLimitActualDCR=CalcOutputCurrentLimitActualDCRBoost(Vin, Vo, Fs, SenseRs, SenseRp, SenseC, NPh, DCR, Ilim, CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, SenseRsDC, Lo, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, SenseRsDC2);
            }

            return IoLimitActualDCR;
        }

        /// <summary>
        /// Inductor peak current at the DCR-sensing current limit; despite the local's name, the
        /// value returned is this peak.
        /// </summary>
        public double CalcInductorPeakAtActualDCRSensingCurrentLimitBasedOnMode(double Vin, double Vo, double Fs, double SenseRs, double SenseRp, double SenseC, double NPh, double DCR, double Ilim, double Lo, double CurrentSensingConfigurationType, double CurrentSenseDCPathGainKc, double SenseRsDC, double Io, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, bool HasNoKcGainForStdDCRSensing, double SenseRsDC2)
        {
            double IoLimitActualDCR = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                IoLimitActualDCR = CalcInductorPeakAtActualDCRSensingCurrentLimit(Vin,Vo,Fs,SenseRs,SenseRp, SenseC,NPh,DCR,Ilim,Lo,CurrentSensingConfigurationType,CurrentSenseDCPathGainKc,SenseRsDC,HasNoKcGainForStdDCRSensing,CanDoUltraLowDCRSensing,CanDoUltraLowRsenseSensing, SenseRsDC2);                
            }

            else if (mode == "Boost")
            {
                IoLimitActualDCR= CalcInductorPeakAtActualDCRSensingCurrentLimitBoost(Vin, Vo, Fs, SenseRs, SenseRp, SenseC, NPh, DCR, Ilim, Lo, CurrentSensingConfigurationType, CurrentSenseDCPathGainKc, SenseRsDC, Io, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType,Vforward, SenseRsDC2);            
            }

            return IoLimitActualDCR;
        }

        /// <summary>
        /// Output ripple voltage; the boost branch adds switch resistances, load, configuration and
        /// diode drop to the capacitor-bank parameters.
        /// </summary>
        public double CalcVoutRipplePkPkBasedOnMode(double Vin, double Vo, double Lo, double Fs, double NPh, double EquivNumc, double EquivCoc, double EquivESLc, double EquivESRc, double Numb, double Cob, double ESLb, double ESRb, double RdsControl, double RdsSync, double Io, double SynchronousOrNonSynchronousConfigurationType, double Vforward)
        {
            double VoutRipplePkPk = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                VoutRipplePkPk = CalcVoutRipplePkPk(Vin, Vo, Lo, Fs, NPh, EquivNumc, EquivCoc, EquivESLc, EquivESRc, Numb, Cob, ESLb, ESRb);                
            }
                
            else if (mode == "Boost")
            {
                VoutRipplePkPk= CalcVoutRipplePkPkBoost(Vin, Vo, Lo, Fs, NPh, EquivNumc, EquivCoc, EquivESLc, EquivESRc, Numb, Cob, ESLb, ESRb, RdsControl, RdsSync, Io, SynchronousOrNonSynchronousConfigurationType, Vforward);
            }

            return VoutRipplePkPk;
        }

        /// <summary>
        /// Mode here depends on Vin, which is given last, while the ripple itself is expressed
        /// relative to Vo.
        /// </summary>
        public double CalcVoutRipplePercentBasedOnMode(double VoutRipple, double Vo, double Vin)
        {
            double VoutRipplePercent=0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                VoutRipplePercent = CalcVoutRipplePercent(VoutRipple, Vo);
            }
            else if (mode == "Boost")
            {
                VoutRipplePercent= CalcVoutRipplePercentBoost(VoutRipple, Vo);
            }

            return VoutRipplePercent;
        }

       

        /// <summary>
        /// Per-phase current. The buck branch uses only Io and NPh; the boost branch also depends
        /// on voltages, switch and diode losses, inductance and frequency.
        /// </summary>
        public double CalcCalcPhaseCurBasedOnMode(double Io, double NPh, double Vin, double Vo, double RdsControl, double RdsSync, double SynchronousOrNonSynchronousConfigurationType, double Vforward, double Lo, double Fs)
        {
            double PhaseCur = 0;
            string mode = CheckOperatingModeForCalculation(Vin, Vo);
            if (mode == "Buck")
            {
                PhaseCur =CalcPhaseCur(Io, NPh);
            }
            else if (mode == "Boost")
            {
                PhaseCur= CalcPhaseCurBoost(Io, NPh, Vin, Vo, RdsControl, RdsSync, SynchronousOrNonSynchronousConfigurationType, Vforward, Lo, Fs);
            }

            return PhaseCur;
        }
        
        #region Calculation Functions
        /// <summary>
        /// Multiplies a phase-cancelled ripple current by the magnitude of the combined
        /// output-capacitor impedance at NPh times Fs. The two banks are summed as parallel
        /// admittances, and the sum is inverted before taking the magnitude.
        /// </summary>
        public double CalcVoutRipplePkPk(double Vin, double Vo, double Lo, double Fs, double NPh, double EquivNumc, double EquivCoc, double EquivESLc, double EquivESRc, double Numb,  double Cob, double ESLb, double ESRb) {
            double Duty = CalcDuty(Vin,Vo);
            // NPh × Vo / (Fs × Lo) is the base ripple, which the ratio of phase products below
            // then scales.
            double DeltaI = NPh * (Vo / Fs) / Lo;
            double PhaseFactor;
            double PhaseNumerator = 1;
            int phase = 1;
            // Product over phase = 1 to NPh of |phase/NPh - Duty|. NPh is a double, so phase/NPh
            // is not integer division. Example: NPh 2 and Duty 0.25 give 0.25 × 0.75 = 0.1875. The
            // product is zero when Duty equals a multiple of 1/NPh.
            for (; phase < NPh + 1; phase++)
            {
                PhaseFactor = Math.Abs(phase / NPh - Duty);
                PhaseNumerator *= PhaseFactor;
            }
            double Ceq = (PhaseNumerator);
            double PhaseDenom;
            double PhaseFactor2 = 1;
            // With one phase the loop is skipped and the divisor stays 1, so the ripple becomes Vo
            // / (Fs × Lo) × (1 - Duty).
            if (NPh > 1)
            {
                phase = 1;
                for (; phase < NPh; phase++)
                {
                    // Example: NPh 2 and Duty 0.25 give 0.5 + 0.25 = 0.75, so the cancellation
                    // ratio is 0.1875 / 0.75 = 0.25.
                    PhaseDenom = 1/NPh + Math.Abs(phase / NPh - Duty);
                    PhaseFactor2 *= PhaseDenom;
                }
            }

                double Ceqd = (PhaseFactor2);
            double CurIpkPk = DeltaI * (Ceq / Ceqd);

            // Pure imaginary s = j·2π·NPh·Fs, because the combined ripple of NPh interleaved
            // phases repeats at NPh times the switching frequency.
            var s = new Complex(0,NPh*Fs*2*pi);
            var s2 = s*s;
            // A single part modelled as C in series with ESR and ESL has admittance sC / (s²·ESL·C
            // + s·ESR·C + 1); multiplying by EquivNumc treats that many identical parts in
            // parallel.
            var NumeratorC = (EquivNumc*EquivCoc)*s;
            var DenominatorC1 = (EquivESLc*EquivCoc)*s2;
            var DenominatorC2 =(EquivESRc*EquivCoc)*s + 1;
            var EquivalentCout = NumeratorC / (DenominatorC1 + DenominatorC2);

            var NumeratorBulk = (Numb*Cob)*s;
            var DenominatorBulk1 = (ESLb*Cob)*s2;
            var DenominatorBulk2 = (ESRb*Cob)*s + 1;
            // Same admittance form for the bank described by Numb, Cob, ESLb and ESRb.
            var EquivalentBulk = NumeratorBulk / (DenominatorBulk1 + DenominatorBulk2);

            // Adding the two admittances places the banks in parallel; the reciprocal is their
            // combined impedance.
            var EquivalentCap = (Complex)1 / (EquivalentCout+EquivalentBulk);
 
            double EquivalentCap1 = Complex.Abs(EquivalentCap);
               
            // Impedance magnitude in ohms times peak-to-peak current gives the peak-to-peak output
            // ripple voltage.
            double VoutRipplePkPk = EquivalentCap1 * CurIpkPk;
            return VoutRipplePkPk;
        }
        /// <summary>
        /// Halves the peak-to-peak percentage, so 0.05 V of ripple on a 5 V output gives 1%
        /// peak-to-peak and returns 0.5. A Vo of zero yields infinity or NaN rather than an
        /// exception.
        /// </summary>
        public double CalcVoutRipplePercent(double VoRipple, double Vo)
        {
            double VoutRipplePercent = (VoRipple / Vo * 100) / 2;
            return VoutRipplePercent;
        }

        /// <summary>
        /// Input RMS current for NPh interleaved phases. It splits the duty into Npn fully
        /// overlapping phase slots plus a partial slot, then combines load and ripple terms under a
        /// square root.
        /// </summary>
        public double CalcIinRMS(double Vin, double Vo, double IoMax, double Lo, double Fs, double NPh)
        {
            double D = CalcDuty(Vin, Vo);
            // Number of whole 1/NPh slots covered by the duty. Example: NPh 4 and D 0.6 give
            // floor(2.4) = 2.
            double Npn = Math.Floor(NPh * D);
            // The two distances from D to the slot edges on either side. Example: NPh 4, D 0.6 and
            // Npn 2 give 0.6 - 0.5 = 0.1 and 0.75 - 0.6 = 0.15.
            double DeltaD_left = D - Npn / NPh;
            double DeltaD_right = (Npn + 1) / NPh - D;
            double DeltaIPh_PP = CalcCurRipple(Vin, Vo, Lo, Fs);
            DeltaIPh_PP = 0;
            // Example: NPh 2, D 0.3 and IoMax 20 give Npn 0, left 0.3 and right 0.2, so TermA =
            // 0.3 × 0.2 × 400 = 24.
            double TermA = DeltaD_left * DeltaD_right * Math.Pow(IoMax, 2);
            double TermB = Math.Pow(DeltaIPh_PP, 2) * NPh / (12 * Math.Pow(D, 2));
            double TermC = Math.Pow(Npn + 1, 2) * Math.Pow(DeltaD_left, 3) + Math.Pow(Npn, 2) * Math.Pow(DeltaD_right, 3);

            // The ripple part TermB × TermC is added to the load term TermA before the square root
            // is taken.
            double IinRms = Math.Sqrt(TermA + TermB * TermC);

            return IinRms;
        }
        #endregion

    }


}
