/*
 * Simulates a peak-current-mode buck converter's load-step response step by step on a
 * BackgroundWorker, then plots the result on a Windows Forms chart. It also provides helpers that
 * empty or rebind the series of the frequency-domain plots. DoWork reads its parameters by
 * position from a List<object>. It runs the circuit until the inductor current repeats from period
 * to period, drops that warm-up history, and simulates a load step up and back down. It returns
 * five lists in a fixed order, and RunWorkerCompleted unpacks them by that same order.
 * ProgressChanged and RunWorkerCompleted run on the UI side and share progBar2 with it, while the
 * simulation reads outputRailData, VoutScale and TimeUnit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using MathNet.Numerics.LinearAlgebra.Complex;
using System.ComponentModel;
using System.Drawing;
using WF = System.Windows.Forms;
using WC = System.Windows.Controls;
using WPFMB = System.Windows.MessageBox;

namespace GalroNia
{
    public partial class LoopCompCtrl : Control
    {
        #region Load Transient BackgroundWorker 2

        /// <summary>
        /// Integrates the power stage, output capacitor banks, feedback network and Ith
        /// compensation node with forward Euler at a fixed step dt. Each list gains one entry per
        /// step, so index step in every list refers to the same instant.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int wait = 0;
            int status = 0;
            bool change = false;
            // timeUnit is used in three ways: as the lower bound on capacitances used as divisors,
            // as the yardstick in the capacitor-bank swap test, and as the divisor that scales the
            // time axis.
            double timeUnit = TimeUnit;

            #region Assign parameters from the background thread argument to their corresponding named variables

            // Every value is read from a fixed index and unboxed with a cast, so the caller must
            // put a boxed value of exactly the cast type at each position. For example, an int
            // boxed at index 4 makes the double cast throw InvalidCastException.
            List<object> genericList = e.Argument as List<object>;
            // 180 steps per switching period; totalSteps of 32400 is 180 periods measured after
            // the warm-up has settled.
            int stepsPerPeriod = 180;
            double vIthBias = 0.2;
            double FS = (double)genericList[4];
            double period = 1.0 / FS;
            int totalSteps = 32400;

            // -------------- Begin: Collections For Graphing ------------------ //
            List<double> loadCurrent = new List<double>();
            List<double> inductorCurrent = new List<double>();
            List<double> cthCurrent = new List<double>();
            List<double> vIth = new List<double>();
            List<int> switchState = new List<int>();
            List<double> slopeRamp = new List<double>();
            List<double> timeStamps = new List<double>();
            List<double> vIthOut = new List<double>();
            List<double> vOutWithEsl = new List<double>();
            List<double> loadCurrentOut = new List<double>();
            List<double> vInductor = new List<double>();
            List<double> vSense = new List<double>();
            // -------------- End: Collections For Graphing ------------------ //

            double senseMode = (double)genericList[32];
            double Iload0 = (double)genericList[28];
            double DCR = (double)genericList[6];
            double Rsense = (double)genericList[5];
            double Csense = (double)genericList[7];
            double Rfilt1 = (double)genericList[8];
            double Rfilt2 = (double)genericList[9];
            double Vin = (double)genericList[0];
            double L = (double)genericList[3];
            double targetVo = (double)genericList[1];
            double vSensePeak;
            double vSenseValley;

            // A senseMode of 1.0 selects a sense resistor; any other value selects inductor DCR
            // sensing through the Rfilt1/Csense/Rfilt2 filter. The valley value computed here
            // seeds vSense[0].
            if (senseMode == 1.0)
            {
                vSensePeak = VoutScale;
                vSenseValley = outputRailData.circuitPara.CalcVsenseVlyRsense(Vin, targetVo, L, FS, Iload0, 1.0, Rsense);
            }
            else
            {
                vSensePeak = outputRailData.circuitPara.CalcVsensePkDCRSense(Vin, targetVo, Iload0, 1.0, DCR, FS, Rfilt1, Csense, Rfilt2, senseMode, L,
                    outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing,
                    outputRailData.SenseRsDC, outputRailData.SenseRsDC2, outputRailData.icPara.CurrentSenseDCPathGainKc);
                vSenseValley = outputRailData.circuitPara.CalcVsenseVlyDCRSense(Vin, targetVo, Iload0, 1.0, DCR, FS, Rfilt1, Csense, Rfilt2);
            }

            List<double> vSwitch = new List<double>();
            List<double> vSwitchOut = new List<double>();
            List<double> timeScaled = new List<double>();

            double rFbBottom = (double)genericList[40];
            double rFbTop = (double)genericList[39];
            double vRef = (double)genericList[27];
            double cFbBottom = (double)genericList[42];
            double cFf = (double)genericList[41];
            double compSetSelect = (double)genericList[33];
            bool useCompSetSelect = (bool)genericList[34];
            bool altCompEnabled = (bool)genericList[35];
            double CthpExtra = (double)genericList[36];
            double Rth2 = (double)genericList[15];
            double Cth2 = (double)genericList[13];
            double Cthp2 = (double)genericList[11];
            double Rth = (double)genericList[14];
            double Cth = (double)genericList[12];
            double Cthp = (double)genericList[10];

            // Picks the second compensation set only when the alternate set is enabled. With
            // selection in use, it is picked only when compSetSelect is exactly 1.0; without
            // selection it is always picked and its parallel capacitor also gets CthpExtra added.
            if (altCompEnabled)
            {
                if (useCompSetSelect)
                {
                    if (compSetSelect == 1.0)
                    {
                        Rth = Rth2;
                        Cth = Cth2;
                        Cthp = Cthp2;
                    }
                }
                else
                {
                    Rth = Rth2;
                    Cth = Cth2;
                    Cthp = Cthp2 + CthpExtra;
                }
            }

            double ithRange = (double)genericList[37];
            double ithDivider = (double)genericList[25];
            double ithGainMode = (double)genericList[44];
            double ithRangeAlt = (double)genericList[45];
            // Converts the Ith voltage into an equivalent sense-voltage threshold. Gain mode 2.0
            // uses the alternate range, and any other mode value uses ithRange.
            double ithToSenseGain = ithRange / ithDivider;
            if (ithGainMode == 2.0)
            {
                ithToSenseGain = ithRangeAlt / ithDivider;
            }

            double slopeCompNorm = (double)genericList[38];
            double[] slopeCompTable = (double[])genericList[24];
            double[] slopeComp = new double[101];

            // The table is indexed by duty cycle in percent (0 to 100). Each entry is rescaled by
            // ithRange/slopeCompNorm; for example, a range of 2 with a norm of 1 doubles every
            // entry.
            Array.Copy(slopeCompTable, slopeComp, 101);
            for (var _row = 0; _row < Enumerable.Count(slopeCompTable); ++_row)
            {
                slopeComp[_row] = slopeCompTable[_row] * (ithRange / slopeCompNorm);
            }

            double eaGm = (double)genericList[26];
            double rIth = (double)genericList[43];
            // A count of zero or below is raised to 0.01 so the per-bank ESR division stays
            // finite. The swap test below treats exactly 0.01 as an empty bank.
            double nCap1 = Math.Max((double)genericList[19], 0.01);
            double nCap2 = Math.Max((double)genericList[23], 0.01);
            // Paralleling n identical capacitors divides the ESR by n and multiplies the
            // capacitance by n.
            double esr1 = (double)genericList[17] / nCap1;
            double esr2 = (double)genericList[21] / nCap2;
            double cap1 = (double)genericList[16] * nCap1;
            double cap2 = (double)genericList[20] * nCap2;

            // Bank 2 is the one whose ESR drop sets vOut directly, while bank 1 only draws current
            // through esr1. This moves the larger capacitance into the bank 2 role when bank 1 is
            // populated, is either fast (ESR·C below 0.4·timeUnit) or alone, and is the larger
            // one.
            if (nCap1 != 0.01 && (esr1 * cap1 < 0.4 * timeUnit || nCap2 == 0.01) && cap1 > cap2)
            {
                double esrSwap = esr2;
                double capSwap = cap2;
                esr2 = esr1;
                esr1 = esrSwap;
                cap2 = cap1;
                cap1 = capSwap;
            }

            // When the two ESR·C time constants lie within 0.8 to 1.25 of each other, the banks
            // are folded into bank 2 with averaged ESR and summed capacitance. esr1 is then set to
            // 1000 Ω, so bank 1's current becomes tiny.
            double tauRatio = esr1 * cap1 / (esr2 * cap2);
            if (tauRatio > 0.8 && tauRatio < 1.25)
            {
                esr2 = (esr1 + esr2) / 2.0;
                cap2 = cap1 + cap2;
                esr1 = 1000.0;
            }

            double esl1 = (double)genericList[18];
            double esl2 = (double)genericList[22];
            // The smaller per-bank ESL is used for the inductive spike added to the plotted output
            // voltage.
            double esl = Math.Min(esl2 / nCap2, esl1 / nCap1);
            double totalCap = cap1 + cap2;
            double IloadStep = (double)genericList[29];
            double slewRate = (double)genericList[30];

            #endregion

            double dt = period / stepsPerPeriod;
            // Half of the peak-to-peak inductor ripple, (1 − Vo/Vin)·T·Vo/(2L). For Vin = 12 V, Vo
            // = 1.2 V, T = 2 µs and L = 1 µH this is 0.9·2e-6·1.2/2/1e-6 = 1.08 A.
            double rippleHalf = (1.0 - targetVo / Vin) * period * targetVo / 2.0 / L;
            bool settled = false;
            // After settling, the load steps up 5 periods in and is released 100 periods in; at
            // 500 kHz these are 10 µs and 200 µs.
            double stepStart = period * 5.0;
            double stepRelease = period * 100.0;
            // Convert.ToInt16 rounds to the nearest integer and throws OverflowException above
            // 32767, so 4000·period/totalCap must stay in that range. For example, 500 kHz gives a
            // period of 2 µs; with 100 µF this is 4000·2e-6/1e-4 = 80 periods, or 80·180 = 14400
            // steps. Until the run settles it is given this window on top of totalSteps, so a
            // window longer than totalSteps (small capacitance) can still be passed.
            int settleWindow = Convert.ToInt16(4000.0 * period / totalCap) * stepsPerPeriod;

            // Index 0 of each list holds the initial state; the loop appends from index 1 onward.
            vSense.Add(vSenseValley);
            vInductor.Add(Iload0 * DCR);
            double fbCurrent = 0.0;
            double fbCapVoltage = vRef;
            // The starting inductor current of −rippleHalf is split between the banks in
            // proportion to the other bank's ESR·C. Bank 2 takes the remainder, so their sum
            // equals inductorCurrent[0].
            double iCap1 = -rippleHalf * esr2 * cap2 / (esr1 * cap1 + esr2 * cap2);
            double vCap1 = targetVo;
            inductorCurrent.Add(-rippleHalf);
            double iCap2 = inductorCurrent[0] - iCap1;
            double vCap2 = targetVo;
            double vOut = vCap2 + esr2 * iCap2;
            loadCurrent.Add(Iload0);
            // Convert.ToInt16 rounds the duty cycle in percent to the nearest integer. For
            // example, 1.2 V from 12 V gives index 10, so Ith starts at that slope-compensation
            // level above the valley sense voltage.
            vIth.Add(slopeComp[(int)Convert.ToInt16(targetVo / Vin * 100.0)] + vSense[0]);
            double ithThreshold = vIth[0] * ithToSenseGain;
            cthCurrent.Add(0.0);
            double vCth = vIth[0];
            double ithNodeCurrent = 0.0;
            double simTime = 0.0;
            timeStamps.Add(0.0);
            vOutWithEsl.Add(vCap2);
            slopeRamp.Add(-slopeComp[(int)Convert.ToInt16(targetVo / Vin * 100.0)]);
            switchState.Add(1);
            vSwitch.Add(Vin);
            loadCurrentOut.Add(loadCurrent[0]);
            vIthOut.Add(vIth[0]);
            vSwitchOut.Add(vSwitch[0]);
            timeScaled.Add(0.0);

            // The bound is re-evaluated on every pass. Before settling, it allows totalSteps plus
            // settleWindow; once settled becomes true, it drops to totalSteps + 1 counted from the
            // reset step. If the run never settles, the loop ends and the warm-up history is
            // returned as it is.
            for (int step = 1; step < totalSteps + 1 + (settled ? 0 : settleWindow); step++)
            {
                simTime = dt + simTime;
                bool periodStart;

                // Both branches append this step's ramp entry before any other list grows. This
                // keeps slopeRamp one entry ahead of the other lists within the iteration, so
                // slopeRamp[step] is valid further down.
                if (step % stepsPerPeriod == 0)
                {
                    periodStart = true;
                    // The ramp index is the position within the period in percent, which is 0 at
                    // the period boundary.
                    slopeRamp.Add(-slopeComp[Convert.ToInt16((double)(step % stepsPerPeriod) / stepsPerPeriod * 100.0)]);

                    // The check runs only on period boundaries, once a full settleWindow of
                    // history exists. Because settleWindow is a whole number of periods, both
                    // samples compared sit at the same point of the switching cycle. If
                    // settleWindow is 0, both indices are equal and the run settles at the first
                    // boundary.
                    if (step > settleWindow && !settled)
                    {
                        double rippleDrift = inductorCurrent[step - settleWindow - 1] - inductorCurrent[step - 1];  // change of the inductor current over the settling window
                        // Settling means the ripple-cycle drift is under 1/32 of rippleHalf; with
                        // rippleHalf = 1.08 A that is about 33.75 mA.
                        if (Math.Abs(rippleDrift) < rippleHalf / 32.0)
                        {
                            settled = true;
                            // Each list is cut back to its value from index step − 1, which
                            // becomes the new index 0. The measured run therefore starts from the
                            // settled state, with the time axis restarted at zero.
                            timeStamps.Clear();
                            timeStamps.Add(0.0);
                            timeScaled.Clear();
                            timeScaled.Add(0.0);

                            double lastVOutWithEsl = vOutWithEsl[step - 1];
                            vOutWithEsl.Clear();
                            vOutWithEsl.Add(lastVOutWithEsl);
                            double lastSlopeRamp = slopeRamp[step - 1];
                            slopeRamp.Clear();
                            slopeRamp.Add(lastSlopeRamp);
                            // Two copies are kept because this iteration's ramp entry was already
                            // appended before the check. Both copies hold the value from index
                            // step − 1, and index 1 serves as the ramp for the rest of this pass.
                            slopeRamp.Add(lastSlopeRamp);
                            int lastSwitchState = switchState[step - 1];
                            switchState.Clear();
                            switchState.Add(lastSwitchState);
                            double lastVSwitch = vSwitch[step - 1];
                            vSwitch.Clear();
                            vSwitch.Add(lastVSwitch);
                            double lastLoadCurrentOut = loadCurrentOut[step - 1];
                            loadCurrentOut.Clear();
                            loadCurrentOut.Add(lastLoadCurrentOut);
                            double lastVIthOut = vIthOut[step - 1];
                            vIthOut.Clear();
                            vIthOut.Add(lastVIthOut);
                            double lastVSwitchOut = vSwitchOut[step - 1];
                            vSwitchOut.Clear();
                            vSwitchOut.Add(lastVSwitchOut);
                            double lastInductorCurrent = inductorCurrent[step - 1];
                            inductorCurrent.Clear();
                            inductorCurrent.Add(lastInductorCurrent);
                            double lastLoadCurrent = loadCurrent[step - 1];
                            loadCurrent.Clear();
                            loadCurrent.Add(lastLoadCurrent);
                            double lastVIth = vIth[step - 1];
                            vIth.Clear();
                            vIth.Add(lastVIth);
                            double lastCthCurrent = cthCurrent[step - 1];
                            cthCurrent.Clear();
                            cthCurrent.Add(lastCthCurrent);
                            double lastVSense = vSense[step - 1];
                            vSense.Clear();
                            vSense.Add(lastVSense);
                            double lastVInductor = vInductor[step - 1];
                            vInductor.Clear();
                            vInductor.Add(lastVInductor);

                            // The rest of this pass then writes index 1 from the kept index 0. The
                            // for-increment moves to 2 next, and the bound now excludes
                            // settleWindow.
                            step = 1;
                            simTime = 0.0;
                        }
                    }
                }
                else
                {
                    periodStart = false;
                    // The ramp index is the position within the period, in percent.
                    slopeRamp.Add(-slopeComp[Convert.ToInt16((double)(step % stepsPerPeriod) / stepsPerPeriod * 100.0)]);
                }

                // Uses vOut from the previous step. The 10000 cap bounds only large positive
                // values.
                double iCap1New = Math.Min((vOut - vCap1) / esr1, 10000.0);

                if (settled)
                {
                    // Load profile: it holds at Iload0, ramps up at slewRate capped at IloadStep,
                    // and after release ramps down floored at Iload0. With Iload0 = 1 A, IloadStep
                    // = 5 A and slewRate = 1e6 A/s, it reaches 5 A 4 µs after stepStart.
                    if (simTime < stepStart)
                    {
                        loadCurrent.Add(Iload0);
                    }
                    else if (simTime < stepRelease)
                    {
                        loadCurrent.Add(Math.Min(IloadStep, Iload0 + slewRate * (simTime - stepStart)));
                    }
                    else
                    {
                        loadCurrent.Add(Math.Max(Iload0, IloadStep - slewRate * (simTime - stepRelease)));
                    }
                }
                else
                {
                    // During warm-up the load stays at its initial value so the converter can
                    // settle at Iload0.
                    loadCurrent.Add(loadCurrent[step - 1]);
                }

                // Forward Euler: each capacitor voltage advances with the current from the
                // previous step before that current is replaced. Reordering these lines would
                // integrate with the new current instead. The Math.Max keeps the divisor no
                // smaller than timeUnit.
                vCap1 = vCap1 + iCap1 / Math.Max(cap1, timeUnit) * dt;
                iCap1 = iCap1New;
                vCap2 = vCap2 + iCap2 / Math.Max(cap2, timeUnit) * dt;
                vOut = vCap2 + esr2 * iCap2;

                double fbVoltage;
                // Three feedback topologies are used. With a bottom capacitor, the node voltage is
                // integrated, including charge coupled through cFf in proportion to bank 2's
                // current. With only cFf, the voltage across cFf is integrated. With neither, a
                // plain resistive divider is used.
                if (cFbBottom != 0.0)
                {
                    fbCurrent = ((vOut - fbCapVoltage) / rFbTop - fbCapVoltage / rFbBottom + cFf / cap2 * iCap2) / (cFf + cFbBottom) * cFbBottom;
                    fbCapVoltage = fbCapVoltage + fbCurrent / cFbBottom * dt;
                    fbVoltage = fbCapVoltage;
                }
                else if (cFf != 0.0)
                {
                    fbVoltage = vOut - fbCapVoltage;
                    fbCurrent = fbVoltage / rFbBottom - fbCapVoltage / rFbTop;
                    fbCapVoltage = fbCapVoltage + fbCurrent / cFf * dt;
                }
                else
                {
                    fbVoltage = rFbBottom / (rFbBottom + rFbTop) * vOut;
                }

                // vCth uses the branch current from the previous step. The Ith node integrates the
                // previous step's net node current, limited to at most 0.1 (no lower limit), into
                // Cthp.
                vCth = vCth + cthCurrent[step - 1] / Cth * dt;
                vIth.Add(vIth[step - 1] + Math.Min(ithNodeCurrent, 0.1) / Cthp * dt);
                ithThreshold = vIth[step] * ithToSenseGain;

                // Resistor sensing follows the previous inductor current directly. DCR sensing
                // integrates Csense, fed through Rfilt1 from the inductor voltage and discharged
                // through Rfilt2 to ground.
                if (senseMode == 1.0)
                    vSense.Add(inductorCurrent[step - 1] * Rsense);
                else
                    vSense.Add(vSense[step - 1] + 1.0 / Csense * ((vInductor[step - 1] - vSense[step - 1]) / Rfilt1 - vSense[step - 1] / Rfilt2) * dt);

                // slopeRamp entries are negative, so the ramp lowers the trip threshold as the
                // period advances. The switch trips once the sense voltage exceeds the lowered
                // threshold.
                bool tripped = ithThreshold + slopeRamp[step] < vSense[step];

                // The period start always turns the switch on, even if the trip condition holds.
                // Otherwise a trip turns it off and the state is held, so it stays off until the
                // next boundary.
                if (periodStart)
                {
                    switchState.Add(1);
                    vSwitch.Add(Vin);
                }
                else if (tripped)
                {
                    switchState.Add(0);
                    vSwitch.Add(0.0);
                }
                else
                {
                    switchState.Add(switchState[step - 1]);
                    vSwitch.Add(vSwitch[step - 1]);
                }

                // The inductor sees Vin − vOut while the switch is on and −vOut while it is off.
                inductorCurrent.Add(inductorCurrent[step - 1] + (switchState[step] * Vin - vOut) / L * dt);
                // Inductor terminal voltage (DCR drop plus L·dI/dt). It drives the DCR sense
                // filter on the next step.
                vInductor.Add(inductorCurrent[step] * DCR + L * (inductorCurrent[step] - inductorCurrent[step - 1]) / dt);
                // Current balance at the output node: inductor current minus load minus bank 1's
                // current goes into bank 2.
                double iCap2New = inductorCurrent[step] - loadCurrent[step] - iCap1New;
                cthCurrent.Add((vIth[step] - vCth) / Rth);
                // Net Ith node current: error-amplifier output, plus a pull toward vIthBias
                // through rIth, minus the current into the Rth/Cth branch. It is applied on the
                // next step.
                ithNodeCurrent = eaGm * (vRef - fbVoltage) + (vIthBias - vIth[step - 1]) / rIth - cthCurrent[step];
                timeStamps.Add(simTime);
                // Adds the ESL spike esl·ΔI/Δt from the change in bank 2's current to the plotted
                // output voltage.
                vOutWithEsl.Add(vOut + esl * (iCap2New - iCap2) / dt);
                loadCurrentOut.Add(loadCurrent[step]);
                vIthOut.Add(vIth[step]);
                vSwitchOut.Add(vSwitch[step]);
                timeScaled.Add(timeStamps[step] / timeUnit);
                iCap2 = iCap2New;

                // A progress report fires once every 501 steps. status counts from 0 to 100 and
                // wraps to 0, so the bar cycles rather than showing the fraction done.
                if (wait < 500)
                    wait++;
                else
                {
                    wait = 0;
                    if (status < 100)
                        status++;
                    else
                        status = 0;
                    change = true;
                }

                if (change)
                {
                    worker.ReportProgress(status);
                    change = false;
                }

                // Cancellation is checked on every step and exits without a result.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }

            #region Sampled Load Transient Plotting
            // The order of these five lists is the contract with RunWorkerCompleted: scaled time,
            // load current, switch voltage, inductor current, output voltage with ESL.
            int firstElement = 0;
            int count = timeScaled.Count - firstElement;
            List<List<double>> wV = new List<List<double>>();
            wV.Add(timeScaled.GetRange(firstElement, count));
            wV.Add(loadCurrentOut.GetRange(firstElement, count));
            wV.Add(vSwitchOut.GetRange(firstElement, count));
            wV.Add(inductorCurrent.GetRange(firstElement, count));
            wV.Add(vOutWithEsl.GetRange(firstElement, count));
            #endregion

            if (worker.CancellationPending == true)
            {
                e.Cancel = true;
            }
            else
            {
                e.Result = wV;
            }
        }

        /// <summary>
        /// BackgroundWorker raises this event on the thread that started it, so the progress bar
        /// can be set directly.
        /// </summary>
        private void backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progBar2.Value = e.ProgressPercentage;
        }


        /// <summary>
        /// Restores the start button, then shows an error or cancellation message or draws the
        /// result. Each successful run adds three more series, one title and two strip lines to
        /// loadTransientChart.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where an exception was thrown. 
            progBar2.Value = 0;
            Button button = this.Template.FindName("ButStartSimu", this) as Button;

            button.Content = "Simulate Load Step";
            button.Foreground = System.Windows.Media.Brushes.Black;
            button.FontWeight = System.Windows.FontWeights.Normal;

            if (e.Error != null)
            {
                WF.MessageBox.Show("Error. Details: " + e.Error.ToString());
            }
            else if (e.Cancelled == true)
            {
                WF.MessageBox.Show("Simulation Cancelled.");
            }

            else
            {
                progBar2.ForeColor = Color.Lime;
                progBar2.Value = 10;

                // Unpacks by position in the order DoWork built the result list.
                List<List<double>> valuesFromGenericList = e.Result as List<List<double>>;
                progBar2.Value = 20;

                List<double> data_x_axis = valuesFromGenericList[0]; progBar2.Value = 30;
                List<double> Iout_graphy = valuesFromGenericList[1]; progBar2.Value = 40;
                List<double> Vsw_graphy = valuesFromGenericList[2]; progBar2.Value = 50;
                List<double> IL_graphy = valuesFromGenericList[3]; progBar2.Value = 60;
                List<double> Vo_graphy = valuesFromGenericList[4]; progBar2.Value = 70;

                WF.DataVisualization.Charting.Series ioutSeries = loadTransientChart.Series.Add("Iout");
                ioutSeries.ChartArea = "CurrentChartArea";
                ioutSeries.Legend = "LoadTransientLegend";
                ioutSeries.ChartType = WF.DataVisualization.Charting.SeriesChartType.FastLine;
                ioutSeries.BackSecondaryColor = System.Drawing.Color.Transparent;
                ioutSeries.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                ioutSeries.IsValueShownAsLabel = false;
                ioutSeries.Palette = WF.DataVisualization.Charting.ChartColorPalette.None;
                ioutSeries.Color = System.Drawing.Color.Red;
                ioutSeries.BorderWidth = 4;

                WF.DataVisualization.Charting.Series ilSeries = loadTransientChart.Series.Add("IL");
                ilSeries.ChartArea = "CurrentChartArea";
                ilSeries.Legend = "LoadTransientLegend";
                ilSeries.ChartType = WF.DataVisualization.Charting.SeriesChartType.FastLine;
                ilSeries.BackSecondaryColor = System.Drawing.Color.Transparent;
                ilSeries.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                ilSeries.IsValueShownAsLabel = false;
                ilSeries.Palette = WF.DataVisualization.Charting.ChartColorPalette.None;
                ilSeries.Color = System.Drawing.Color.Brown;

                WF.DataVisualization.Charting.Series voSeries = loadTransientChart.Series.Add("Vo");
                voSeries.ChartArea = "VoltageChartArea";
                voSeries.Legend = "LoadTransientLegend";
                voSeries.ChartType = WF.DataVisualization.Charting.SeriesChartType.FastLine;
                voSeries.BackSecondaryColor = System.Drawing.Color.Transparent;
                voSeries.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                voSeries.IsValueShownAsLabel = false;
                voSeries.Palette = WF.DataVisualization.Charting.ChartColorPalette.None;
                voSeries.Color = System.Drawing.Color.Purple;

                // Binds by index 0 to 2, which match the three series just added only when the
                // chart held no series before this call.
                loadTransientChart.Series[0].Points.DataBindXY(data_x_axis, new System.Collections.IEnumerable[] { Iout_graphy });
                progBar2.Value = 80;
                loadTransientChart.Series[1].Points.DataBindXY(data_x_axis, new System.Collections.IEnumerable[] { IL_graphy });
                progBar2.Value = 90;
                loadTransientChart.Series[2].Points.DataBindXY(data_x_axis, new System.Collections.IEnumerable[] { Vo_graphy });
                progBar2.Value = 100;
                progBar2.ForeColor = Color.Green;

                progBar2.Value = 0;

                // The x axis spans the scaled time range, rounded to whole units.
                loadTransientChart.ChartAreas[0].AxisX.Minimum = (Math.Round(data_x_axis.Min(), 0));
                loadTransientChart.ChartAreas[0].AxisX.Maximum = (Math.Round(data_x_axis.Max(), 0));
                loadTransientChart.ChartAreas[1].AxisX.Minimum = (Math.Round(data_x_axis.Min(), 0));

                // The voltage axis is padded by 1% of the nominal output and rounded to
                // hundredths, with ten grid divisions. For Vo from 1.17 to 1.23 with 1.2 V
                // nominal, this gives limits 1.16 and 1.24 and an interval of 0.01.
                double VsenseMIN = Math.Round(Vo_graphy.Min() - outputRailData.OutputVol / 100, 2);
                double VsenseMAX = Math.Round(Vo_graphy.Max() + outputRailData.OutputVol / 100, 2);
                double VsenseMinMaxDiff = Math.Round((VsenseMAX - VsenseMIN) / 10, 2);

                loadTransientChart.ChartAreas[1].AxisY.Minimum = VsenseMIN;
                loadTransientChart.ChartAreas[1].AxisY.Maximum = VsenseMAX;
                loadTransientChart.ChartAreas[1].AxisY.MajorGrid.Interval = VsenseMinMaxDiff;
                loadTransientChart.ChartAreas[1].AxisY.LabelStyle.Interval = VsenseMinMaxDiff;
                loadTransientChart.ChartAreas[1].AxisY.MajorTickMark.Interval = VsenseMinMaxDiff;

                WF.DataVisualization.Charting.Title chartTitle = new WF.DataVisualization.Charting.Title("Rail #" + Convert.ToString(outputRailData.RailNumber) + " (" + Convert.ToString(outputRailData.OutputVol) + "V) Load Transient");
                chartTitle.Alignment = System.Drawing.ContentAlignment.TopCenter;
                chartTitle.BackColor = System.Drawing.Color.Transparent;
                chartTitle.ForeColor = System.Drawing.Color.Black;
                chartTitle.Docking = WF.DataVisualization.Charting.Docking.Top;
                chartTitle.Font = new Font("Trebuchet MS", 13f, System.Drawing.FontStyle.Bold);
                chartTitle.Visible = true;
                loadTransientChart.Titles.Add(chartTitle);

                // With Interval 0 and StripWidth 0, the strip line is drawn once as a dashed line
                // at IntervalOffset, here the output maximum; the matching line below marks the
                // minimum.
                WF.DataVisualization.Charting.StripLine Iout_stripline = new WF.DataVisualization.Charting.StripLine();
                Iout_stripline.Interval = 0;
                Iout_stripline.BorderColor = System.Drawing.Color.OliveDrab;
                Iout_stripline.StripWidth = 0;
                Iout_stripline.BorderWidth = 3;
                Iout_stripline.IntervalOffset = Vo_graphy.Max();
                Iout_stripline.BorderDashStyle = WF.DataVisualization.Charting.ChartDashStyle.Dash;
                // Overshoot and undershoot relative to OutputVol, divided by VoutScale and rounded
                // to whole numbers. The percentages are rounded to one decimal; for example, a
                // peak of 1.23 V on 1.2 V gives +2.5%.
                double V1 = System.Math.Round((Vo_graphy.Max() - outputRailData.OutputVol) / VoutScale, 0);
                double V2 = System.Math.Round((outputRailData.OutputVol - Vo_graphy.Min()) / VoutScale, 0);
                double Vtot = System.Math.Round((V1 + V2), 0);
                double P1 = System.Math.Round(((Vo_graphy.Max() - outputRailData.OutputVol) / outputRailData.OutputVol * 100), 1);
                double P2 = System.Math.Round(((outputRailData.OutputVol - Vo_graphy.Min()) / outputRailData.OutputVol * 100), 1);
                Iout_stripline.Text = "ΔVo(pk-pk)=" + Vtot.ToString() + "mV (+" + V1.ToString() + "mV,-" + V2.ToString() + "mV) [+" + P1.ToString() + "%,-" + P2.ToString() + "%]";
                Iout_stripline.Font = new System.Drawing.Font("Trebuchet MS", 9, System.Drawing.FontStyle.Bold);

                Iout_stripline.ForeColor = System.Drawing.Color.DarkGreen;
                Iout_stripline.TextAlignment = System.Drawing.StringAlignment.Near;
                Iout_stripline.TextOrientation = WF.DataVisualization.Charting.TextOrientation.Horizontal;

                WF.DataVisualization.Charting.StripLine VoutNominal_stripline = new WF.DataVisualization.Charting.StripLine();
                VoutNominal_stripline.Interval = 0;
                VoutNominal_stripline.BorderColor = System.Drawing.Color.OliveDrab;
                VoutNominal_stripline.StripWidth = 0;
                VoutNominal_stripline.BorderWidth = 3;
                VoutNominal_stripline.IntervalOffset = Vo_graphy.Min();
                VoutNominal_stripline.BorderDashStyle = WF.DataVisualization.Charting.ChartDashStyle.Dash;

                loadTransientChart.ChartAreas[1].AxisY.StripLines.Add(Iout_stripline);
                loadTransientChart.ChartAreas[1].AxisY.StripLines.Add(VoutNominal_stripline);
            }
        }
        #endregion

        /// <summary>
        /// Each Clear method empties the points of its series, skipping any series whose Points
        /// collection is null.
        /// </summary>
        private void ClearAllZOUTSeries()
        {
            if (ZOUT_Series_Gain.Points != null) ZOUT_Series_Gain.Points.Clear();
            if (ZOUT_Series_Phase.Points != null) ZOUT_Series_Phase.Points.Clear();
        }

        private void ClearAllLoadTransientMethod2Series()
        {
            if (LoadTransientMethod2_Series_V.Points != null) LoadTransientMethod2_Series_V.Points.Clear();
            if (LoadTransientMethod2_Series_I.Points != null) LoadTransientMethod2_Series_I.Points.Clear();
        }

        private void ClearAllLGSeries()
        {
            if (LG_Series_Gain.Points != null) LG_Series_Gain.Points.Clear();
            if (LG_Series_Phase.Points != null) LG_Series_Phase.Points.Clear();
            if (LG2_Series_Gain.Points != null) LG2_Series_Gain.Points.Clear();
            if (LG2_Series_Phase.Points != null) LG2_Series_Phase.Points.Clear();
            if (LG2_Series_GainTarget.Points != null) LG2_Series_GainTarget.Points.Clear();
            if (LG2_Series_PhaseTarget.Points != null) LG2_Series_PhaseTarget.Points.Clear();
        }

        private void ClearAllCompensatorSeries()
        {
            if (Compensator_Series_Gain.Points != null) Compensator_Series_Gain.Points.Clear();
            if (Compensator_Series_Phase.Points != null) Compensator_Series_Phase.Points.Clear();
            if (Compensator_Series_GainTarget.Points != null) Compensator_Series_GainTarget.Points.Clear();
            if (Compensator_Series_PhaseTarget.Points != null) Compensator_Series_PhaseTarget.Points.Clear();
            if (Compensator_Series_TargetGainPoles.Points != null) Compensator_Series_TargetGainPoles.Points.Clear();
            if (Compensator_Series_TargetGainZeroes.Points != null) Compensator_Series_TargetGainZeroes.Points.Clear();
            if (Compensator_Series_GainPoles.Points != null) Compensator_Series_GainPoles.Points.Clear();
            if (Compensator_Series_GainZeroes.Points != null) Compensator_Series_GainZeroes.Points.Clear();
            if (Compensator_Series_GainIthToVout.Points != null) Compensator_Series_GainIthToVout.Points.Clear();
            if (Compensator_Series_PhaseIthToVout.Points != null) Compensator_Series_PhaseIthToVout.Points.Clear();
            if (Compensator_Series_IthToVoutGainPoles.Points != null) Compensator_Series_IthToVoutGainPoles.Points.Clear();
            if (Compensator_Series_IthToVoutGainZeroes.Points != null) Compensator_Series_IthToVoutGainZeroes.Points.Clear();
        }

        private void ClearAllFBSeries()
        {
            if (FB_Series_Gain.Points != null) FB_Series_Gain.Points.Clear();
            if (FB_Series_Phase.Points != null) FB_Series_Phase.Points.Clear();
        }

        private void ClearAllITHSeries()
        {
            if (IthToVout_Series_Gain.Points != null) IthToVout_Series_Gain.Points.Clear();
            if (IthToVout_Series_Phase.Points != null) IthToVout_Series_Phase.Points.Clear();
        }

        /// <summary>
        /// Each Load method rebinds its chart series to the matching data collections.
        /// </summary>
        private void LoadAllZOUTSeries()
        {
            ZOUT_Series_Gain.ItemsSource = zout_Gain;
            ZOUT_Series_Phase.ItemsSource = zout_Phase;
        }

        private void LoadAllLoadTransientMethod2Series()
        {
            LoadTransientMethod2_Series_V.ItemsSource = lt2_V;
            LoadTransientMethod2_Series_I.ItemsSource = lt2_I;
        }

        private void LoadAllLGSeries()
        {
            LG_Series_Gain.ItemsSource = lg_Gain;
            LG_Series_Phase.ItemsSource = lg_Phase;
            // The second loop-gain chart shares the same gain and phase collections as the first.
            LG2_Series_Gain.ItemsSource = lg_Gain;
            LG2_Series_Phase.ItemsSource = lg_Phase;

            // When the box is unchecked, the target series keep whatever ItemsSource they already
            // had.
            if (checkboxPlotTargetCompensator.IsChecked == true)
            {
                LG2_Series_GainTarget.ItemsSource = targetLG_Gain;
                LG2_Series_PhaseTarget.ItemsSource = targetLG_Phase;
            }
        }
    }
}
