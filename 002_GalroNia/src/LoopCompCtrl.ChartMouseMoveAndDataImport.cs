/*
 * Drives the cursor readouts on three frequency-response charts, edits the load transient axes on
 * double-click, and imports three-column loop gain or feedback files for plotting. Each mouse-move
 * handler turns the pointer's x position into a frequency and snaps it to the nearest sample in
 * that chart's gain copy. It reads gain and phase at that sample's index, clamps them to the chart
 * axes, writes them into one shared set of labels and text boxes, and redraws four two-point
 * crosshair series. The import handlers read a tab-separated file, choose a number format from its
 * header line, split the values into frequency, magnitude and phase arrays, and pass them to a
 * plotting routine. The readout controls are shared by all three charts, so the chart that last
 * received a mouse move sets both their captions and their values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Input;
using System.Windows.Media;
using GalroNia.Properties;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Shapes;
using Brushes = System.Windows.Media.Brushes;
using Label = System.Windows.Controls.Label;
using Color = System.Windows.Media.Color;
using System.Globalization;

namespace GalroNia
{
    #region Loop & Comp Test Control
    public partial class LoopCompCtrl : Control
    {

        /// <summary>
        /// Handles pointer movement over the Ith-to-Vout chart. The gain series is both the
        /// reference for the mouse coordinates and the width used to map a pixel to a frequency, so
        /// the phase plot is expected to share its x layout.
        /// </summary>
        private void Ith2Vout_Chart_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            //Get the current position of the mouse
            System.Windows.Point mousePos = e.GetPosition(IthToVout_Series_Gain);

            // The three lists are read in parallel by index, so the gain and phase copies must
            // hold the same frequencies in the same order; the phase copy's keys are never
            // checked.
            List<double> freqVals = ithToVout_GainCopy.Select(u => u.Key).ToList();
            List<double> gainVals = ithToVout_GainCopy.Select(u => u.Value).ToList();
            List<double> phaseVals = ithToVout_PhaseCopy.Select(u => u.Value).ToList();
            //Convert Mouse position to frequency
            double TestDataMinFrequency = 100;
            // The x range passed to GetCursorFreq, and used for the ends of the horizontal
            // crosshair lines, runs from 100 Hz up to Meg.
            double TestDataMaxFrequency = Meg;
            // The axis limits are read fresh on every move, so clamping and the vertical crosshair
            // follow any change to the axes without extra wiring.
            double yAxisMin = (double)IthToVout_Axis_Gain.Minimum;
            double yAxisMax = (double)IthToVout_Axis_Gain.Maximum;

            double y2AxisMin = (double)IthToVout_Axis_Phase.Minimum;
            double y2AxisMax = (double)IthToVout_Axis_Phase.Maximum;


            double cursorWidth = IthToVout_Series_Gain.ActualWidth;
            double cursorHeightMag = IthToVout_Series_Gain.ActualHeight;
            double cursorHeightPhase = IthToVout_Series_Phase.ActualHeight;
            //Convert mouse position to frequency
            double cursorFreq = GetCursorFreq(mousePos, IthToVout_Series_Gain.ActualWidth, TestDataMinFrequency, TestDataMaxFrequency);
            // Snapping makes the readout land on a measured point rather than on an in-between
            // frequency; the returned value is then used as an exact key in the lookup below.
            cursorFreq = FindClosest(freqVals, cursorFreq); //Choose the closest frequency entry in the data.

            // Finds the first position holding the snapped frequency; because the match uses exact
            // equality, it depends on FindClosest returning an element taken from freqVals itself.
            int index = freqVals.IndexOf(freqVals.Where(v => v == cursorFreq).FirstOrDefault());


            // Gain and phase are read before any clamping, so the frequency clamp below only moves
            // the drawn cursor and the displayed frequency, never which sample is read.
            double cursorDetectedGain = gainVals[index];
            double cursorDetectedPhase = phaseVals[index];


            //Limit to Max or Min
            if (cursorFreq < TestDataMinFrequency)
                cursorFreq = TestDataMinFrequency;
            else if (cursorFreq > TestDataMaxFrequency)
                cursorFreq = TestDataMaxFrequency;
            //Limit to min and max of each Y axis
            if (cursorDetectedGain < yAxisMin)
                cursorDetectedGain = yAxisMin;
            else if (cursorDetectedGain > yAxisMax)
                cursorDetectedGain = yAxisMax;
            // Clamping keeps the crosshair inside the plot area. For example, a phase of -200 on
            // an axis from -180 to 180 is shown and drawn as -180, so the readout can differ from
            // the stored sample when the sample lies off the axis.
            if (cursorDetectedPhase < y2AxisMin)
                cursorDetectedPhase = y2AxisMin;
            else if (cursorDetectedPhase > y2AxisMax)
                cursorDetectedPhase = y2AxisMax;

            // The captions are rewritten on every move because the impedance chart uses the same
            // controls with different captions.
            lblFreq.Content = "Freq";
            lblFreqUnits.Content = "kHz";
            lblGain.Content = "Gain";
            lblGainUnits.Content = "dB";
            lblPhase.Content = "Phase";
            lblPhaseUnits.Content = "deg";
            // Frequency is shown in kHz to two decimals; for example, 4711 Hz becomes 4.711, which
            // rounds to 4.71.
            tbFrequency.Text = Convert.ToString(Math.Round(cursorFreq / 1000, 2));
            tbGain.Text = Convert.ToString(Math.Round(cursorDetectedGain, 2));
            tbPhase.Text = Convert.ToString(Math.Round(cursorDetectedPhase, 2));
            //Mag
            List<KeyValuePair<double, double>> tempMagCrossX = new List<KeyValuePair<double, double>>();
            // Horizontal gain line across the full frequency range at the detected gain height;
            // two points are enough for a line series.
            tempMagCrossX.Add(new KeyValuePair<double, double>(TestDataMinFrequency, cursorDetectedGain));
            tempMagCrossX.Add(new KeyValuePair<double, double>(TestDataMaxFrequency, cursorDetectedGain));

            // Assigning a new list, rather than editing the old one, makes the chart rebind the
            // series and redraw the crosshair.
            IthToVout_Series_GainCrossX.ItemsSource = tempMagCrossX;

            List<KeyValuePair<double, double>> tempMagCrossY = new List<KeyValuePair<double, double>>();
            // Vertical line at the cursor frequency, running from the bottom to the top of the
            // gain axis.
            tempMagCrossY.Add(new KeyValuePair<double, double>(cursorFreq, yAxisMin));
            tempMagCrossY.Add(new KeyValuePair<double, double>(cursorFreq, yAxisMax));

            IthToVout_Series_GainCrossY.ItemsSource = tempMagCrossY;

            //Phase
            List<KeyValuePair<double, double>> tempPhaseCrossX = new List<KeyValuePair<double, double>>();
            // The phase crosshair uses the phase axis limits, because the phase plot has its own y
            // scale.
            tempPhaseCrossX.Add(new KeyValuePair<double, double>(TestDataMinFrequency, cursorDetectedPhase));
            tempPhaseCrossX.Add(new KeyValuePair<double, double>(TestDataMaxFrequency, cursorDetectedPhase));

            IthToVout_Series_PhaseCrossX.ItemsSource = tempPhaseCrossX;

            List<KeyValuePair<double, double>> tempPhaseCrossY = new List<KeyValuePair<double, double>>();
            tempPhaseCrossY.Add(new KeyValuePair<double, double>(cursorFreq, y2AxisMin));
            tempPhaseCrossY.Add(new KeyValuePair<double, double>(cursorFreq, y2AxisMax));

            IthToVout_Series_PhaseCrossY.ItemsSource = tempPhaseCrossY;
        }

        /// <summary>
        /// Same cursor logic as the Ith-to-Vout handler, applied to the compensator chart's series,
        /// axes and data copies; each handler keeps its own copy of the code, so a change in one is
        /// not picked up by the others.
        /// </summary>
        private void Comp_Chart_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            //Get the current position of the mouse
            System.Windows.Point mousePos = e.GetPosition(Compensator_Series_Gain);

            // compensator_GainCopy supplies both the frequency keys and the gain values;
            // compensator_PhaseCopy must line up with it index for index.
            List<double> freqVals = compensator_GainCopy.Select(u => u.Key).ToList();
            List<double> gainVals = compensator_GainCopy.Select(u => u.Value).ToList();
            List<double> phaseVals = compensator_PhaseCopy.Select(u => u.Value).ToList();
            //Convert Mouse position to frequency
            double TestDataMinFrequency = 100;
            // Same 100 Hz to Meg span as the Ith-to-Vout chart, so a given pixel maps to the same
            // frequency on both charts when their widths match.
            double TestDataMaxFrequency = Meg;
            double yAxisMin = (double)Compensator_Axis_Gain.Minimum;
            double yAxisMax = (double)Compensator_Axis_Gain.Maximum;

            double y2AxisMin = (double)Compensator_Axis_Phase.Minimum;
            double y2AxisMax = (double)Compensator_Axis_Phase.Maximum;


            double cursorWidth = Compensator_Series_Gain.ActualWidth;
            double cursorHeightMag = Compensator_Series_Gain.ActualHeight;
            double cursorHeightPhase = Compensator_Series_Phase.ActualHeight;
            //Convert mouse position to frequency
            double cursorFreq = GetCursorFreq(mousePos, Compensator_Series_Gain.ActualWidth, TestDataMinFrequency, TestDataMaxFrequency);
            // The snapped value must come from freqVals for the exact-match lookup on the next
            // line to find it.
            cursorFreq = FindClosest(freqVals, cursorFreq); //Choose the closest frequency entry in the data.

            int index = freqVals.IndexOf(freqVals.Where(v => v == cursorFreq).FirstOrDefault());


            // The clamps below act on copies of these values, so the stored compensator data is
            // never altered by the cursor.
            double cursorDetectedGain = gainVals[index];
            double cursorDetectedPhase = phaseVals[index];


            //Limit to Max or Min
            if (cursorFreq < TestDataMinFrequency)
                cursorFreq = TestDataMinFrequency;
            else if (cursorFreq > TestDataMaxFrequency)
                cursorFreq = TestDataMaxFrequency;
            //Limit to min and max of each Y axis
            if (cursorDetectedGain < yAxisMin)
                cursorDetectedGain = yAxisMin;
            else if (cursorDetectedGain > yAxisMax)
                cursorDetectedGain = yAxisMax;
            // A phase outside the compensator phase axis is pinned to the nearest axis limit, so
            // the readout shows that limit.
            if (cursorDetectedPhase < y2AxisMin)
                cursorDetectedPhase = y2AxisMin;
            else if (cursorDetectedPhase > y2AxisMax)
                cursorDetectedPhase = y2AxisMax;

            // These captions overwrite whatever the impedance chart last put in the shared labels.
            lblFreq.Content = "Freq";
            lblFreqUnits.Content = "kHz";
            lblGain.Content = "Gain";
            lblGainUnits.Content = "dB";
            lblPhase.Content = "Phase";
            lblPhaseUnits.Content = "deg";
            // The text boxes show the clamped values, matching where the crosshair is drawn.
            tbFrequency.Text = Convert.ToString(Math.Round(cursorFreq / 1000, 2));
            tbGain.Text = Convert.ToString(Math.Round(cursorDetectedGain, 2));
            tbPhase.Text = Convert.ToString(Math.Round(cursorDetectedPhase, 2));
            //Mag
            List<KeyValuePair<double, double>> tempMagCrossX = new List<KeyValuePair<double, double>>();
            tempMagCrossX.Add(new KeyValuePair<double, double>(TestDataMinFrequency, cursorDetectedGain));
            tempMagCrossX.Add(new KeyValuePair<double, double>(TestDataMaxFrequency, cursorDetectedGain));

            // Each move replaces the crosshair data with fresh two-point lists.
            Compensator_Series_GainCrossX.ItemsSource = tempMagCrossX;

            List<KeyValuePair<double, double>> tempMagCrossY = new List<KeyValuePair<double, double>>();
            tempMagCrossY.Add(new KeyValuePair<double, double>(cursorFreq, yAxisMin));
            tempMagCrossY.Add(new KeyValuePair<double, double>(cursorFreq, yAxisMax));

            Compensator_Series_GainCrossY.ItemsSource = tempMagCrossY;

            //Phase
            List<KeyValuePair<double, double>> tempPhaseCrossX = new List<KeyValuePair<double, double>>();
            tempPhaseCrossX.Add(new KeyValuePair<double, double>(TestDataMinFrequency, cursorDetectedPhase));
            tempPhaseCrossX.Add(new KeyValuePair<double, double>(TestDataMaxFrequency, cursorDetectedPhase));

            Compensator_Series_PhaseCrossX.ItemsSource = tempPhaseCrossX;

            List<KeyValuePair<double, double>> tempPhaseCrossY = new List<KeyValuePair<double, double>>();
            tempPhaseCrossY.Add(new KeyValuePair<double, double>(cursorFreq, y2AxisMin));
            tempPhaseCrossY.Add(new KeyValuePair<double, double>(cursorFreq, y2AxisMax));

            Compensator_Series_PhaseCrossY.ItemsSource = tempPhaseCrossY;
        }

        /// <summary>
        /// Cursor handler for the output impedance chart. It differs from the other two only in its
        /// upper frequency limit and in labelling the magnitude readout as impedance in mΩ.
        /// </summary>
        private void OutputImpedance_Chart_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            
            //Get the current position of the mouse
            System.Windows.Point mousePos = e.GetPosition(ZOUT_Series_Gain);

            List<double> freqVals = zout_GainCopy.Select(u => u.Key).ToList();
            List<double> gainVals = zout_GainCopy.Select(u => u.Value).ToList();
            List<double> phaseVals = zout_PhaseCopy.Select(u => u.Value).ToList();
            //Convert Mouse position to frequency
            double TestDataMinFrequency = 100;
            // The x range here goes up to 1e7 Hz, so GetCursorFreq spreads the same pixel width
            // over a wider span than on the other two charts.
            double TestDataMaxFrequency = 1e7;
            double yAxisMin = (double)ZOUT_Axis_Gain.Minimum;
            double yAxisMax = (double)ZOUT_Axis_Gain.Maximum;

            double y2AxisMin = (double)ZOUT_Axis_Phase.Minimum;
            double y2AxisMax = (double)ZOUT_Axis_Phase.Maximum;


            double cursorWidth = ZOUT_Series_Gain.ActualWidth;
            double cursorHeightMag = ZOUT_Series_Gain.ActualHeight;
            double cursorHeightPhase = ZOUT_Series_Phase.ActualHeight;
            //Convert mouse position to frequency
            double cursorFreq = GetCursorFreq(mousePos, ZOUT_Series_Gain.ActualWidth, TestDataMinFrequency, TestDataMaxFrequency);
            // Snapping works on zout_GainCopy's keys; the phase copy is indexed by the same
            // position.
            cursorFreq = FindClosest(freqVals, cursorFreq); //Choose the closest frequency entry in the data.

            // The exact-equality search returns the first matching position, so a repeated
            // frequency in the data always resolves to its first occurrence.
            int index = freqVals.IndexOf(freqVals.Where(v => v == cursorFreq).FirstOrDefault());


            // Impedance and phase come from the same sample index before clamping.
            double cursorDetectedGain = gainVals[index];
            double cursorDetectedPhase = phaseVals[index];


            //Limit to Max or Min
            if (cursorFreq < TestDataMinFrequency)
                cursorFreq = TestDataMinFrequency;
            else if (cursorFreq > TestDataMaxFrequency)
                cursorFreq = TestDataMaxFrequency;
            //Limit to min and max of each Y axis
            if (cursorDetectedGain < yAxisMin)
                cursorDetectedGain = yAxisMin;
            else if (cursorDetectedGain > yAxisMax)
                cursorDetectedGain = yAxisMax;
            // The phase is clamped to the impedance chart's own phase axis.
            if (cursorDetectedPhase < y2AxisMin)
                cursorDetectedPhase = y2AxisMin;
            else if (cursorDetectedPhase > y2AxisMax)
                cursorDetectedPhase = y2AxisMax;

            lblFreq.Content = "Freq";
            lblFreqUnits.Content = "kHz";
            // Only the magnitude caption and unit change here; the frequency and phase captions
            // match the other charts.
            lblGain.Content = "Impedance";
            lblGainUnits.Content = "mΩ";
            lblPhase.Content = "Phase";
            lblPhaseUnits.Content = "deg";
            // The impedance value is rounded to two decimals like gain; no unit conversion is
            // applied to it.
            tbFrequency.Text = Convert.ToString(Math.Round(cursorFreq / 1000, 2));
            tbGain.Text = Convert.ToString(Math.Round(cursorDetectedGain, 2));
            tbPhase.Text = Convert.ToString(Math.Round(cursorDetectedPhase, 2));
            //Mag
            List<KeyValuePair<double, double>> tempMagCrossX = new List<KeyValuePair<double, double>>();
            tempMagCrossX.Add(new KeyValuePair<double, double>(TestDataMinFrequency, cursorDetectedGain));
            tempMagCrossX.Add(new KeyValuePair<double, double>(TestDataMaxFrequency, cursorDetectedGain));

            // The horizontal impedance line spans 100 Hz to 1e7 Hz to match this chart's wider
            // range.
            ZOUT_Series_GainCrossX.ItemsSource = tempMagCrossX;

            List<KeyValuePair<double, double>> tempMagCrossY = new List<KeyValuePair<double, double>>();
            tempMagCrossY.Add(new KeyValuePair<double, double>(cursorFreq, yAxisMin));
            tempMagCrossY.Add(new KeyValuePair<double, double>(cursorFreq, yAxisMax));

            ZOUT_Series_GainCrossY.ItemsSource = tempMagCrossY;

            //Phase
            List<KeyValuePair<double, double>> tempPhaseCrossX = new List<KeyValuePair<double, double>>();
            // The phase crosshair spans the same 100 Hz to 1e7 Hz range as the impedance line.
            tempPhaseCrossX.Add(new KeyValuePair<double, double>(TestDataMinFrequency, cursorDetectedPhase));
            tempPhaseCrossX.Add(new KeyValuePair<double, double>(TestDataMaxFrequency, cursorDetectedPhase));

            ZOUT_Series_PhaseCrossX.ItemsSource = tempPhaseCrossX;

            List<KeyValuePair<double, double>> tempPhaseCrossY = new List<KeyValuePair<double, double>>();
            tempPhaseCrossY.Add(new KeyValuePair<double, double>(cursorFreq, y2AxisMin));
            tempPhaseCrossY.Add(new KeyValuePair<double, double>(cursorFreq, y2AxisMax));

            // The phase vertical line uses cursorFreq after clamping, so it stays inside the x
            // range.
            ZOUT_Series_PhaseCrossY.ItemsSource = tempPhaseCrossY;
        }

        /// <summary>
        /// Holds the most recent axes dialog; a new instance is created on each qualifying
        /// double-click, and its results are copied out after it closes.
        /// </summary>
        EditAxesPreferencesLoadTransientMethod2 editAxesPreferencesLoadTransientMethod2;
        /// <summary>
        /// Opens the axes dialog for the second load transient plot, seeded with the current LT2
        /// limits, then stores the returned limits and the grid intervals derived from them.
        /// </summary>
        private void LoadTransientChartMethod2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //Only show the Axes dialog if the transient data is not zero
            if(TimeDataStepUpStepDownCopy.Count() != 0 && CurrentDataStepUpStepDownCopy.Count() != 0 && VoltageDataStepUpStepDownCopy.Count() != 0)
            {
                //Call Edit Axes Method 2 Dialog for the load transient plot, pass it the necessary axes parameters
                editAxesPreferencesLoadTransientMethod2 = new EditAxesPreferencesLoadTransientMethod2(TMin_LT2, TMax_LT2,
                    IMin_LT2, IMax_LT2, VMin_LT2, VMax_LT2);

                // ShowDialog blocks until the dialog closes. The values are copied back whatever
                // the dialog's result, so the stored limits become whatever the dialog holds at
                // close.
                editAxesPreferencesLoadTransientMethod2.ShowDialog();

                TMin_LT2 = editAxesPreferencesLoadTransientMethod2.xAxisMin;
                TMax_LT2 = editAxesPreferencesLoadTransientMethod2.xAxisMax;
                // For example, limits of 0 and 200e-6 s with 4 major blocks give an interval of
                // 50e-6 s; Math.Abs keeps the interval positive if the limits come back in reverse
                // order.
                TInterval_LT2 = Math.Abs(TMax_LT2 - TMin_LT2) / Time_Axis_MajorBlocks;
                // The minor interval divides the whole span, not one major block, by
                // Time_Axis_MinorBlocksInMajor.
                TMinorInterval_LT2 = Math.Abs(TMax_LT2 - TMin_LT2) / Time_Axis_MinorBlocksInMajor;

                // The dialog's first y axis maps to the current limits.
                IMin_LT2 = editAxesPreferencesLoadTransientMethod2.yAxisMin;
                IMax_LT2 = editAxesPreferencesLoadTransientMethod2.yAxisMax;

                // The dialog's second y axis maps to the voltage limits.
                VMin_LT2 = editAxesPreferencesLoadTransientMethod2.y2AxisMin;
                VMax_LT2 = editAxesPreferencesLoadTransientMethod2.y2AxisMax;
            }
            
    }
        #endregion
        #region Import Loop Gain Data and Vout Feedback Data
        /// <summary>
        /// Asks for a text or data file, parses it into frequency, magnitude and phase columns, and
        /// passes them to plotImportedLoopGainData. A cancelled dialog does nothing.
        /// </summary>
        private void butImportLoopGainData_Click(object sender, RoutedEventArgs e)
        {
            // The dialog opens in User\Exported under the application's base folder.
            Microsoft.Win32.OpenFileDialog Path = new Microsoft.Win32.OpenFileDialog();

            // Set filter for file extension and default file extension 
            Path.DefaultExt = ".text";

            Path.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "User\\Exported\\";

            Path.Filter = "Text documents (.txt)|*.txt" + "|" + "Melrovo data files (.dat)|*.dat";

            Path.Title = "Import Loop Gain Data";

            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = Path.ShowDialog();

            // Get the content as a string
            if (result == true)
            {
                //Open File
                
                StreamReader readerTest = new StreamReader(Path.FileName, System.Text.Encoding.Default);

                // The whole file is read here for tokenising; the file is then reopened only to
                // read its first line as the header.
                string inString = readerTest.ReadToEnd();

                readerTest.Close();
                readerTest.Dispose();
                //Check the data and then delineate the column headings so it is clearer what is being loaded
                StreamReader readerLoopGainData = new StreamReader(Path.FileName, System.Text.Encoding.Default);

                // The ?? "" turns an empty file into an empty header instead of null, and
                // splitting that empty header yields no headings.
                string inStringLoopGainData = readerLoopGainData.ReadLine() ?? "";

                readerLoopGainData.Close();
                readerLoopGainData.Dispose();

                //typical inStringLoopGainData = Frequency	 Mag [B/A]	 Phase [B-A]

                string[] columnHeadings = inStringLoopGainData.Split(new string[] { "\t", "\r", "\n", "Frequency" + "\t" + "Mag [B/A]" + "\t" + "Phase [B-A]" }, StringSplitOptions.RemoveEmptyEntries);

                try
                {
                // If the header line is exactly the English heading row, splitting on that whole
                // row plus tabs and line breaks leaves nothing, so the file is treated as English
                // and parsed with the invariant culture. Otherwise the first remaining field is
                // taken as a culture name, such as de-DE, for parsing the numbers.
                bool englishVersion = false;
                string culture_Version = "";
                if (columnHeadings.Count() > 0)
                    culture_Version = columnHeadings[0];
                else
                {
                    // In the English case the current culture's name is used only as an extra
                    // split separator below; the numbers are still parsed with the invariant
                    // culture.
                    culture_Version = CultureInfo.CurrentCulture.Name;
                    englishVersion = true;
                }

                //Split the inputString into tokens
                string[] temp_tokens = inString.Split(new string[] { "\t", "\r", "\n", "Frequency", "Mag [B/A]", "Phase [B-A]", culture_Version }, StringSplitOptions.RemoveEmptyEntries);

                // After the heading words and the culture name are removed, the tokens are read as
                // repeating frequency, magnitude, phase triples, which holds only when nothing but
                // numbers remains. Integer division drops an incomplete trailing triple; for
                // example, 7 tokens give 2 rows and the seventh token is ignored.
                int size = temp_tokens.Length / 3;
                string[] fixedResourceString_Frequency = new string[size];
                string[] fixedResourceString_Voltage = new string[size];
                string[] fixedResourceString_Phase = new string[size];
                for (int i = 0; i < size; i++)
                {
                    // Row i starts at token 3i; for i = 2 the row reads tokens 6, 7 and 8.
                    fixedResourceString_Frequency[i] = temp_tokens[(i + (i * 2))];       //i + i*2 gives us the position in 2 of temp)tokens 
                    fixedResourceString_Voltage[i] = temp_tokens[(i + (i * 2)) + 1];     //i + i*2 gives us position in 2 of temp tokens + 1 for the next column #
                    fixedResourceString_Phase[i] = temp_tokens[(i + (i * 2)) + 2];       //i + i*2 gives us position in 2 of temp tokens + 2 for the next column #
                }

                // All three arrays have the row count as their length, so they stay aligned by
                // index when plotted.
                double[] data_Mag = new double[fixedResourceString_Voltage.Length];
                double[] data_Phase = new double[fixedResourceString_Phase.Length];
                double[] data_Frequency = new double[fixedResourceString_Frequency.Length];

                // iii, j and k each step through one target array in step with their foreach loop.
                int iii = 0;
                //Convert all of the string elements into doubles
                int j = 0;
                int k = 0;
                foreach (string str in fixedResourceString_Voltage)
                {
                    // NumberStyles.Any accepts signs, exponents, thousands separators and currency
                    // symbols. A token that fails TryParse leaves 0 at that position instead of
                    // stopping the import.
                    if (englishVersion)
                    {
                        double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out data_Mag[j]);
                        j++;
                    }
                    else
                    {
                        // Parsing with the file's culture reads comma decimal separators correctly
                        // for cultures that use them. An unknown culture name or a malformed
                        // number throws, and the catch below handles it.
                        data_Mag[j] = Convert.ToDouble(str, CultureInfo.GetCultureInfo(culture_Version));
                        j++;
                    }
                }
                // Phase values follow the same culture rules as magnitude.
                foreach (string str in fixedResourceString_Phase)
                {
                    if (englishVersion)
                    {
                        double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out data_Phase[k]);
                        k++;
                    }
                    else
                    {
                        data_Phase[k] = Convert.ToDouble(str, CultureInfo.GetCultureInfo(culture_Version));
                        k++;
                    }
                }

                // Frequency is converted last; all three arrays are complete before anything is
                // plotted.
                foreach (string str in fixedResourceString_Frequency)
                {
                    if (englishVersion)
                    {
                        double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out data_Frequency[iii]);
                        iii++;
                    }
                    else
                    {
                        data_Frequency[iii] = Convert.ToDouble(str, CultureInfo.GetCultureInfo(culture_Version));
                        iii++;
                    }
                }

                //Plot above loaded values
                plotImportedLoopGainData(data_Frequency, data_Mag, data_Phase);
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is OverflowException)
                {
                    // Only parse, culture and overflow errors reach this message; errors from
                    // opening or reading the file happen before the try block.
                    MessageBox.Show("The selected file could not be read as loop gain data.\n" + ex.Message, "Import Loop Gain Data");
                }
            }

        }

        /// <summary>
        /// Parses the file exactly like the loop gain import, with the same expected heading row,
        /// but sends the arrays to plotImportedFeedbackData.
        /// </summary>
        private void butImportFeedbackData_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog Path = new Microsoft.Win32.OpenFileDialog();

            // Set filter for file extension and default file extension 
            Path.DefaultExt = ".text";

            // Starts in the same export folder as the loop gain import.
            Path.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "User\\Exported\\";

            Path.Filter = "Text documents (.txt)|*.txt" + "|" + "Melrovo data files (.dat)|*.dat";

            // The title is the only dialog setting that differs from the loop gain import.
            Path.Title = "Import Vout Feedback Data";

            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = Path.ShowDialog();

            // Get the content as a string
            if (result == true)
            {
                //Open File
                
                StreamReader readerTest = new StreamReader(Path.FileName, System.Text.Encoding.Default);

                // The full text is kept for tokenising, while the reopened reader below takes only
                // the header line.
                string inString = readerTest.ReadToEnd();

                readerTest.Close();
                readerTest.Dispose();
                //Check the data and then delineate the column headings so it is clearer what is being loaded
                StreamReader readerLoopGainData = new StreamReader(Path.FileName, System.Text.Encoding.Default);

                // An empty file gives an empty header, which is then treated as the English
                // format.
                string inStringLoopGainData = readerLoopGainData.ReadLine() ?? "";

                readerLoopGainData.Close();
                readerLoopGainData.Dispose();

                //typical inStringLoopGainData = Frequency	 Mag [B/A]	 Phase [B-A]

                string[] columnHeadings = inStringLoopGainData.Split(new string[] { "\t", "\r", "\n", "Frequency" + "\t" + "Mag [B/A]" + "\t" + "Phase [B-A]" }, StringSplitOptions.RemoveEmptyEntries);

                try
                {
                // An exact English heading row leaves no headings and selects invariant parsing;
                // any other first field is used as a culture name.
                bool englishVersion = false;
                string culture_Version = "";
                if (columnHeadings.Count() > 0)
                    culture_Version = columnHeadings[0];
                else
                {
                    culture_Version = CultureInfo.CurrentCulture.Name;
                    englishVersion = true;
                }

                //Split the inputString into tokens
                string[] temp_tokens = inString.Split(new string[] { "\t", "\r", "\n", "Frequency", "Mag [B/A]", "Phase [B-A]", culture_Version }, StringSplitOptions.RemoveEmptyEntries);

                // Values are grouped into rows of three, and any leftover one or two tokens are
                // ignored.
                int size = temp_tokens.Length / 3;
                string[] fixedResourceString_Frequency = new string[size];
                string[] fixedResourceString_Voltage = new string[size];
                string[] fixedResourceString_Phase = new string[size];
                for (int i = 0; i < size; i++)
                {
                    // Row i reads tokens 3i, 3i + 1 and 3i + 2 as frequency, magnitude and phase.
                    fixedResourceString_Frequency[i] = temp_tokens[(i + (i * 2))];       //i + i*2 gives us the position in 2 of temp)tokens 
                    fixedResourceString_Voltage[i] = temp_tokens[(i + (i * 2)) + 1];     //i + i*2 gives us position in 2 of temp tokens + 1 for the next column #
                    fixedResourceString_Phase[i] = temp_tokens[(i + (i * 2)) + 2];       //i + i*2 gives us position in 2 of temp tokens + 2 for the next column #
                }

                double[] data_Mag = new double[fixedResourceString_Voltage.Length];
                double[] data_Phase = new double[fixedResourceString_Phase.Length];
                double[] data_Frequency = new double[fixedResourceString_Frequency.Length];

                // Each counter indexes only its own array.
                int iii = 0;
                //Convert all of the string elements into doubles
                int j = 0;
                int k = 0;
                foreach (string str in fixedResourceString_Voltage)
                {
                    if (englishVersion)
                    {
                        // A magnitude token that fails to parse stays 0 instead of aborting the
                        // import.
                        double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out data_Mag[j]);
                        j++;
                    }
                    else
                    {
                        // A culture-specific parse failure throws and falls through to the message
                        // below.
                        data_Mag[j] = Convert.ToDouble(str, CultureInfo.GetCultureInfo(culture_Version));
                        j++;
                    }
                }
                foreach (string str in fixedResourceString_Phase)
                {
                    if (englishVersion)
                    {
                        double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out data_Phase[k]);
                        k++;
                    }
                    else
                    {
                        data_Phase[k] = Convert.ToDouble(str, CultureInfo.GetCultureInfo(culture_Version));
                        k++;
                    }
                }

                // Frequency is filled last, just before plotting.
                foreach (string str in fixedResourceString_Frequency)
                {
                    if (englishVersion)
                    {
                        double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out data_Frequency[iii]);
                        iii++;
                    }
                    else
                    {
                        data_Frequency[iii] = Convert.ToDouble(str, CultureInfo.GetCultureInfo(culture_Version));
                        iii++;
                    }
                }

                //Plot above loaded values
                plotImportedFeedbackData(data_Frequency, data_Mag, data_Phase);
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is OverflowException)
                {
                    // The message names the feedback import so the user can tell which import
                    // failed.
                    MessageBox.Show("The selected file could not be read as feedback data.\n" + ex.Message, "Import Vout Feedback Data");
                }
            }
        }
        #endregion

    }
}
