/*
 * Crosshair readouts for the loop-compensation charts: as the mouse moves over a chart, each
 * handler turns the pointer's horizontal position in the plot area into a time or frequency, snaps
 * it to the nearest stored sample, and reads the two plotted series at that sample's index. The
 * values are clamped to the axis ranges and shown in three shared text boxes, whose captions are
 * rewritten for the chart in use. They are also drawn as horizontal and vertical two-point line
 * series that form a crosshair. The handlers read the *Copy data collections and axis bounds and
 * change only readout controls and crosshair series; leaving the output impedance chart resets the
 * readouts to zero and points its crosshair series at clearSeries.
 */
#region References

#region sup

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Input;

#endregion

#endregion

namespace GalroNia
{
    public partial class LoopCompCtrl : Control
    {
        #region event handler

        /// <summary>
        /// Resets all three shared readouts to "0", whatever captions they currently carry, and
        /// detaches the ZOUT gain and phase crosshairs by pointing their four series at the shared
        /// clearSeries collection; the other charts' crosshairs are not changed here.
        /// </summary>
        private void OutputImpedance_Chart_MouseLeave(object sender, MouseEventArgs e)
        {
            tbFrequency.Text = Convert.ToString(0);
            tbGain.Text = Convert.ToString(0);
            tbPhase.Text = Convert.ToString(0);

            ZOUT_Series_GainCrossX.ItemsSource = clearSeries;
            ZOUT_Series_GainCrossY.ItemsSource = clearSeries;

            ZOUT_Series_PhaseCrossX.ItemsSource = clearSeries;
            ZOUT_Series_PhaseCrossY.ItemsSource = clearSeries;
        }

        /// <summary>
        /// Load-transient crosshair: the time axis runs from MINTIME to MAXTIME, and the pointer is
        /// measured against the voltage series, whose width also maps pixels to time; voltage and
        /// current are both read at the one index found in the voltage time list.
        /// </summary>
        private void LoadTransientMethod2_Chart_MouseMove(object sender, MouseEventArgs e)
        {
            var pt = e.GetPosition(LoadTransientMethod2_Series_V);
            // Keys of the voltage copy give the sample times; the current copy contributes only
            // its values, so it is expected to hold the same samples in the same order as the
            // voltage copy, or yI[index] reads a different instant.
            var xTime = lt2_VCopy.Select(kvp => kvp.Key).ToList();
            var yV = lt2_VCopy.Select(kvp => kvp.Value).ToList();
            var yI = lt2_ICopy.Select(kvp => kvp.Value).ToList();

            var dataXMin = MINTIME;
            var dataXMax = MAXTIME;


            var yVMin = (Double)LoadTransientMethod2_Axis_V.Minimum;
            var yVMax = (Double)LoadTransientMethod2_Axis_V.Maximum;

            var yIMin = (Double)LoadTransientMethod2_Axis_I.Minimum;
            var yIMax = (Double)LoadTransientMethod2_Axis_I.Maximum;

            var gridWidth = LoadTransientMethod2_Series_V.ActualWidth;
            var gridHeightV = LoadTransientMethod2_Series_V.ActualHeight;
            var gridHeightI = LoadTransientMethod2_Series_I.ActualHeight;

            // Pixel X becomes a continuous time, then FindClosest replaces it with a time taken
            // from xTime, so the readout reports a stored sample rather than an interpolated
            // point.
            var cursorTime = GetCursorTime(pt, LoadTransientMethod2_Series_V.ActualWidth, dataXMin, dataXMax);
            cursorTime = FindClosest(xTime, cursorTime);
            // Position of the snapped time; if a time repeats, the first occurrence wins, and this
            // index selects both the voltage and the current sample.
            var index = xTime.IndexOf(xTime.Where(x => x == cursorTime).FirstOrDefault());

            var yValueOutV = yV[index];
            var yValueOutI = yI[index];

            // Clamping happens after the sample is chosen, so it changes only what is displayed
            // and where the crosshair is drawn, never which sample was read; e.g. 120 mV with
            // yVMax at 100 is shown and drawn as 100, keeping the lines inside the plot.
            if (cursorTime < dataXMin)
                cursorTime = dataXMin;
            else if (cursorTime > dataXMax)
                cursorTime = dataXMax;
            if (yValueOutV < yVMin)
                yValueOutV = yVMin;
            else if (yValueOutV > yVMax)
                yValueOutV = yVMax;
            if (yValueOutI < yIMin)
                yValueOutI = yIMin;
            else if (yValueOutI > yIMax)
                yValueOutI = yIMax;

            // The three text boxes are shared by every chart, so each handler rewrites their
            // captions on every move; here the middle box carries current and the last carries the
            // voltage deviation.
            lblFreq.Content = "Time";
            lblFreqUnits.Content = "µs";
            lblGain.Content = "Io";
            lblGainUnits.Content = "A";
            lblPhase.Content = "ΔVo";
            lblPhaseUnits.Content = "mV";


            // Time is rounded to whole microseconds, current to 0.01 A and voltage to 0.1 mV; e.g.
            // 12.456 A shows as 12.46 and 37.26 mV as 37.3.
            tbFrequency.Text = Convert.ToString(Math.Round(cursorTime, 0));
            tbGain.Text = Convert.ToString(Math.Round(yValueOutI, 2));
            tbPhase.Text = Convert.ToString(Math.Round(yValueOutV, 1));

            // The horizontal line spans the full time range at the voltage value, and the vertical
            // line below spans the voltage axis at the cursor time, so they cross at the selected
            // sample. A fresh two-point list is assigned on each move because a plain List raises
            // no change notifications for the series to pick up.
            var voltCrossX = new List<KeyValuePair<Double, Double>>();
            voltCrossX.Add(new KeyValuePair<Double, Double>(dataXMin, yValueOutV));
            voltCrossX.Add(new KeyValuePair<Double, Double>(dataXMax, yValueOutV));
            LoadTransientMethod2_Series_VCrossX.ItemsSource = voltCrossX;

            var voltCrossY = new List<KeyValuePair<Double, Double>>();
            voltCrossY.Add(new KeyValuePair<Double, Double>(cursorTime, yVMin));
            voltCrossY.Add(new KeyValuePair<Double, Double>(cursorTime, yVMax));
            LoadTransientMethod2_Series_VCrossY.ItemsSource = voltCrossY;


            // Same crosshair on the current plot, using the current axis bounds for the vertical
            // segment and the shared cursor time, so both plots mark the same instant.
            var currCrossX = new List<KeyValuePair<Double, Double>>();
            currCrossX.Add(new KeyValuePair<Double, Double>(dataXMin, yValueOutI));
            currCrossX.Add(new KeyValuePair<Double, Double>(dataXMax, yValueOutI));
            LoadTransientMethod2_Series_ICrossX.ItemsSource = currCrossX;

            var currCrossY = new List<KeyValuePair<Double, Double>>();
            currCrossY.Add(new KeyValuePair<Double, Double>(cursorTime, yIMin));
            currCrossY.Add(new KeyValuePair<Double, Double>(cursorTime, yIMax));
            LoadTransientMethod2_Series_ICrossY.ItemsSource = currCrossY;

        }


        /// <summary>
        /// Loop-gain crosshair for the LG2 chart: frequency runs from 100 Hz to Meg and is mapped
        /// from the gain series' width by GetCursorFreq; gain and phase are read at one index of
        /// the gain frequency list.
        /// </summary>
        private void LG2_Chart_MouseMove(object sender, MouseEventArgs e)
        {
            var pt = e.GetPosition(LG2_Series_Gain);
            var xFreq = lg2_GainCopy.Select(kvp => kvp.Key).ToList();
            var yGain = lg2_GainCopy.Select(kvp => kvp.Value).ToList();
            // Phase values are taken by position only, so lg2_PhaseCopy must hold the same
            // frequencies in the same order as lg2_GainCopy.
            var yPhase = lg2_PhaseCopy.Select(kvp => kvp.Value).ToList();

            const Double dataXMin = 1E2;
            const Double dataXMax = Meg;


            var yGainMin = (Double)LG2_Axis_Gain.Minimum;
            var yGainMax = (Double)LG2_Axis_Gain.Maximum;

            var yPhaseMin = (Double)LG2_Axis_Phase.Minimum;
            var yPhaseMax = (Double)LG2_Axis_Phase.Maximum;

            var gridWidth = LG2_Series_Gain.ActualWidth;
            var gridHeightGain = LG2_Series_Gain.ActualHeight;
            var gridHeightPhase = LG2_Series_Phase.ActualHeight;

            var cursorFreq = GetCursorFreq(pt, LG2_Series_Gain.ActualWidth, dataXMin, dataXMax);
            cursorFreq = FindClosest(xFreq, cursorFreq);
            // The first index holding the snapped frequency wins if a frequency repeats; it
            // selects both the gain and the phase value.
            var index = xFreq.IndexOf(xFreq.Where(x => x == cursorFreq).FirstOrDefault());

            var yValueOut0 = yGain[index];
            var yValueOut1 = yPhase[index];

            // As in the time chart, these clamps act after the sample lookup and only limit the
            // readout and crosshair to the visible axis ranges.
            if (cursorFreq < dataXMin)
                cursorFreq = dataXMin;
            else if (cursorFreq > dataXMax)
                cursorFreq = dataXMax;
            if (yValueOut0 < yGainMin)
                yValueOut0 = yGainMin;
            else if (yValueOut0 > yGainMax)
                yValueOut0 = yGainMax;
            if (yValueOut1 < yPhaseMin)
                yValueOut1 = yPhaseMin;
            else if (yValueOut1 > yPhaseMax)
                yValueOut1 = yPhaseMax;

            lblFreq.Content = "Freq";
            lblFreqUnits.Content = "kHz";
            lblGain.Content = "Gain";
            lblGainUnits.Content = "dB";
            // This chart's phase readout is captioned Phase+180 while the FB chart uses plain
            // Phase; the value is shown as stored, with no offset applied here.
            lblPhase.Content = "Phase+180";
            lblPhaseUnits.Content = "deg";


            // Frequency is divided by 1E3 to match the kHz caption, e.g. a snapped 12345.6 Hz
            // sample shows as 12.35.
            tbFrequency.Text = Convert.ToString(Math.Round(cursorFreq / 1E3, 2));
            tbGain.Text = Convert.ToString(Math.Round(yValueOut0, 2));
            tbPhase.Text = Convert.ToString(Math.Round(yValueOut1, 2));

            // Horizontal gain line across 100 Hz to Meg, vertical line at the cursor frequency
            // from yGainMin to yGainMax; e.g. a 20 dB point at 10 kHz gives (1E2, 20), (Meg, 20)
            // and (1E4, yGainMin), (1E4, yGainMax).
            var gainCrossX = new List<KeyValuePair<Double, Double>>();
            gainCrossX.Add(new KeyValuePair<Double, Double>(dataXMin, yValueOut0));
            gainCrossX.Add(new KeyValuePair<Double, Double>(dataXMax, yValueOut0));
            LG2_Series_GainCrossX.ItemsSource = gainCrossX;

            var gainCrossY = new List<KeyValuePair<Double, Double>>();
            gainCrossY.Add(new KeyValuePair<Double, Double>(cursorFreq, yGainMin));
            gainCrossY.Add(new KeyValuePair<Double, Double>(cursorFreq, yGainMax));
            LG2_Series_GainCrossY.ItemsSource = gainCrossY;


            // The phase crosshair uses the same cursor frequency, so the vertical lines on the
            // gain and phase plots line up.
            var phaseCrossX = new List<KeyValuePair<Double, Double>>();
            phaseCrossX.Add(new KeyValuePair<Double, Double>(dataXMin, yValueOut1));
            phaseCrossX.Add(new KeyValuePair<Double, Double>(dataXMax, yValueOut1));
            LG2_Series_PhaseCrossX.ItemsSource = phaseCrossX;

            var phaseCrossY = new List<KeyValuePair<Double, Double>>();
            phaseCrossY.Add(new KeyValuePair<Double, Double>(cursorFreq, yPhaseMin));
            phaseCrossY.Add(new KeyValuePair<Double, Double>(cursorFreq, yPhaseMax));
            LG2_Series_PhaseCrossY.ItemsSource = phaseCrossY;

        }

        /// <summary>
        /// Same steps as the LG2 handler, applied to the LG chart's series, axes and the
        /// lg_GainCopy and lg_PhaseCopy data; because the logic is repeated per chart, a change to
        /// the crosshair behaviour has to be made in each handler.
        /// </summary>
        private void LG_Chart_MouseMove(object sender, MouseEventArgs e)
        {
            var pt = e.GetPosition(LG_Series_Gain);
            var xFreq = lg_GainCopy.Select(kvp => kvp.Key).ToList();
            var yGain = lg_GainCopy.Select(kvp => kvp.Value).ToList();
            var yPhase = lg_PhaseCopy.Select(kvp => kvp.Value).ToList();

            const Double dataXMin = 1E2;
            const Double dataXMax = Meg;


            var yGainMin = (Double)LG_Axis_Gain.Minimum;
            var yGainMax = (Double)LG_Axis_Gain.Maximum;

            var yPhaseMin = (Double)LG_Axis_Phase.Minimum;
            var yPhaseMax = (Double)LG_Axis_Phase.Maximum;

            var gridWidth = LG_Series_Gain.ActualWidth;
            var gridHeightGain = LG_Series_Gain.ActualHeight;
            var gridHeightPhase = LG_Series_Phase.ActualHeight;

            var cursorFreq = GetCursorFreq(pt, LG_Series_Gain.ActualWidth, dataXMin, dataXMax);
            cursorFreq = FindClosest(xFreq, cursorFreq);
            // The first index holding the snapped frequency selects both the gain and the phase
            // value below.
            var index = xFreq.IndexOf(xFreq.Where(x => x == cursorFreq).FirstOrDefault());

            var yValueOut0 = yGain[index];
            var yValueOut1 = yPhase[index];

            if (cursorFreq < dataXMin)
                cursorFreq = dataXMin;
            else if (cursorFreq > dataXMax)
                cursorFreq = dataXMax;
            if (yValueOut0 < yGainMin)
                yValueOut0 = yGainMin;
            else if (yValueOut0 > yGainMax)
                yValueOut0 = yGainMax;
            if (yValueOut1 < yPhaseMin)
                yValueOut1 = yPhaseMin;
            else if (yValueOut1 > yPhaseMax)
                yValueOut1 = yPhaseMax;

            lblFreq.Content = "Freq";
            lblFreqUnits.Content = "kHz";
            lblGain.Content = "Gain";
            lblGainUnits.Content = "dB";
            lblPhase.Content = "Phase+180";
            lblPhaseUnits.Content = "deg";


            // Same kHz conversion and two-decimal rounding as the LG2 readout.
            tbFrequency.Text = Convert.ToString(Math.Round(cursorFreq / 1E3, 2));
            tbGain.Text = Convert.ToString(Math.Round(yValueOut0, 2));
            tbPhase.Text = Convert.ToString(Math.Round(yValueOut1, 2));

            var gainCrossX = new List<KeyValuePair<Double, Double>>();
            gainCrossX.Add(new KeyValuePair<Double, Double>(dataXMin, yValueOut0));
            gainCrossX.Add(new KeyValuePair<Double, Double>(dataXMax, yValueOut0));
            LG_Series_GainCrossX.ItemsSource = gainCrossX;

            var gainCrossY = new List<KeyValuePair<Double, Double>>();
            gainCrossY.Add(new KeyValuePair<Double, Double>(cursorFreq, yGainMin));
            gainCrossY.Add(new KeyValuePair<Double, Double>(cursorFreq, yGainMax));
            LG_Series_GainCrossY.ItemsSource = gainCrossY;


            var phaseCrossX = new List<KeyValuePair<Double, Double>>();
            phaseCrossX.Add(new KeyValuePair<Double, Double>(dataXMin, yValueOut1));
            phaseCrossX.Add(new KeyValuePair<Double, Double>(dataXMax, yValueOut1));
            LG_Series_PhaseCrossX.ItemsSource = phaseCrossX;

            var phaseCrossY = new List<KeyValuePair<Double, Double>>();
            phaseCrossY.Add(new KeyValuePair<Double, Double>(cursorFreq, yPhaseMin));
            phaseCrossY.Add(new KeyValuePair<Double, Double>(cursorFreq, yPhaseMax));
            LG_Series_PhaseCrossY.ItemsSource = phaseCrossY;

        }

        /// <summary>
        /// Crosshair for the FB chart, following the same sequence as the loop-gain handlers but
        /// captioning the phase readout as plain Phase.
        /// </summary>
        private void FB_Chart_MouseMove(object sender, MouseEventArgs e)
        {
            //get cursor position on FB_Series_Gain
            var pt = e.GetPosition(FB_Series_Gain);

            //get list of x and y data
            var xFreq = fb_GainCopy.Select(kvp => kvp.Key).ToList();
            var yGain = fb_GainCopy.Select(kvp => kvp.Value).ToList();
            // fb_PhaseCopy is read by position alongside the gain frequencies, so its samples must
            // align with those of fb_GainCopy.
            var yPhase = fb_PhaseCopy.Select(kvp => kvp.Value).ToList();

            const Double dataXMin = 1E2;
            const Double dataXMax = Meg;

            //get min and max y axis values
            var yGainMin = (Double)FB_Axis_Gain.Minimum;
            var yGainMax = (Double)FB_Axis_Gain.Maximum;

            var yPhaseMin = (Double)FB_Axis_Phase.Minimum;
            var yPhaseMax = (Double)FB_Axis_Phase.Maximum;

            //get the actual size of the data within the axis
            var gridWidth = FB_Series_Gain.ActualWidth;
            var gridHeightGain = FB_Series_Gain.ActualHeight;
            var gridHeightPhase = FB_Series_Phase.ActualHeight;

            //get the cursor location closest to the data
            //make sure it is between within min max range
            var cursorFreq = GetCursorFreq(pt, FB_Series_Gain.ActualWidth, dataXMin, dataXMax);
            cursorFreq = FindClosest(xFreq, cursorFreq);
            // The first occurrence of the snapped frequency wins; the clamps below then act only
            // on what is shown, not on the chosen index.
            var index = xFreq.IndexOf(xFreq.Where(x => x==cursorFreq).FirstOrDefault()); 

            var yValueOut0 = yGain[index];
            var yValueOut1 = yPhase[index];

            if (cursorFreq < dataXMin)
                cursorFreq = dataXMin;
            else if (cursorFreq > dataXMax)
                cursorFreq = dataXMax;
            if (yValueOut0 < yGainMin)
                yValueOut0 = yGainMin;
            else if (yValueOut0 > yGainMax)
                yValueOut0 = yGainMax;
            if (yValueOut1 < yPhaseMin)
                yValueOut1 = yPhaseMin;
            else if (yValueOut1 > yPhaseMax)
                yValueOut1 = yPhaseMax;

            lblFreq.Content = "Freq";
            lblFreqUnits.Content = "kHz";
            lblGain.Content = "Gain";
            lblGainUnits.Content = "dB";
            lblPhase.Content = "Phase";
            lblPhaseUnits.Content = "deg";


            //fill the textboxes with the data
            tbFrequency.Text = Convert.ToString(Math.Round(cursorFreq / 1E3, 2));
            tbGain.Text = Convert.ToString(Math.Round(yValueOut0, 2));
            tbPhase.Text = Convert.ToString(Math.Round(yValueOut1, 2));

            //fill XX line and XY line with data
            //Gain
            var gainCrossX = new List<KeyValuePair<Double, Double>>();
            // The ends of the horizontal line sit at the fixed range ends 1E2 and Meg, not at the
            // axis bounds.
            gainCrossX.Add(new KeyValuePair<Double, Double>(dataXMin, yValueOut0));
            gainCrossX.Add(new KeyValuePair<Double, Double>(dataXMax, yValueOut0));
            FB_Series_GainCrossX.ItemsSource = gainCrossX;

            var gainCrossY = new List<KeyValuePair<Double, Double>>();
            gainCrossY.Add(new KeyValuePair<Double, Double>(cursorFreq, yGainMin));
            gainCrossY.Add(new KeyValuePair<Double, Double>(cursorFreq, yGainMax));
            FB_Series_GainCrossY.ItemsSource = gainCrossY;


            //Phase
            var phaseCrossX = new List<KeyValuePair<Double, Double>>();
            phaseCrossX.Add(new KeyValuePair<Double, Double>(dataXMin, yValueOut1));
            phaseCrossX.Add(new KeyValuePair<Double, Double>(dataXMax, yValueOut1));
            FB_Series_PhaseCrossX.ItemsSource = phaseCrossX;

            var phaseCrossY = new List<KeyValuePair<Double, Double>>();
            phaseCrossY.Add(new KeyValuePair<Double, Double>(cursorFreq, yPhaseMin));
            phaseCrossY.Add(new KeyValuePair<Double, Double>(cursorFreq, yPhaseMax));
            FB_Series_PhaseCrossY.ItemsSource = phaseCrossY;

        }


        #endregion
    }
}
