/*
 * Binds the loop-compensation charts' line series to their gain and phase data lists and routes
 * the export, print and save buttons to shared helpers, each with a fixed label or mode string.
 * The LC-filter button opens a modal dialog; on Save, it copies every filter value back into
 * outputRailData, then recomputes the plots and shows or hides the output-impedance and
 * load-transient views. The axis helpers take the Key (x) values of up to five KeyValuePair
 * series. They return a minimum, a maximum and a per-block step as a tuple. The log helper snaps
 * to decades from 0.01 to 10000, while the linear helpers round outward to a unit from
 * GetNumberToRoundTo and stretch the range to include zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Input;
using System.Windows.Media.Animation;


namespace GalroNia
{
    /// <summary>
    /// Interaction logic for LoopCompCtrl.xaml
    /// </summary>
    public partial class LoopCompCtrl : Control
    {

        //--------------------------
        #region "Loop 'UI' Helpers"

        private void LoadAllCompensatorSeries()
        {
            // The main compensator gain and phase series are bound on every call. The target
            // overlay and the Ith-to-Vout overlay are bound only when their checkboxes are ticked,
            // and an unticked overlay keeps whatever ItemsSource it already had, since nothing
            // here clears it.
            Compensator_Series_Gain.ItemsSource = compensator_Gain;
            Compensator_Series_Phase.ItemsSource = compensator_Phase;

            // IsChecked is a nullable bool, so comparing it with true treats the indeterminate
            // (null) state the same as unchecked.
            if (checkboxPlotTargetCompensator.IsChecked == true)
            {
                Compensator_Series_GainTarget.ItemsSource = targetCompensator_Gain;
                Compensator_Series_PhaseTarget.ItemsSource = targetCompensator_Phase;

                Compensator_Series_TargetGainPoles.ItemsSource = targetCompensator_GainPoles;
                Compensator_Series_TargetGainZeroes.ItemsSource = targetCompensator_GainZeroes;

                // The compensator's own pole and zero markers are tied to the target checkbox
                // rather than bound with the main gain and phase above, so they appear only when
                // the target overlay is plotted.
                Compensator_Series_GainPoles.ItemsSource = compensator_GainPoles;
                Compensator_Series_GainZeroes.ItemsSource = compensator_GainZeroes;
            }

            // This is independent of the target block above, so both overlays, either one or
            // neither may be bound in the same call.
            if (checkboxPlotIthToVout.IsChecked == true)
            {
                Compensator_Series_GainIthToVout.ItemsSource = ithToVoutReference_Gain;
                Compensator_Series_PhaseIthToVout.ItemsSource = ithToVoutReference_Phase;

                Compensator_Series_IthToVoutGainPoles.ItemsSource = ithToVoutReference_GainPoles;
                Compensator_Series_IthToVoutGainZeroes.ItemsSource = ithToVoutReference_GainZeroes;
            }
        }

        private void LoadAllFBSeries()
        {
            FB_Series_Gain.ItemsSource = fb_Gain;
            FB_Series_Phase.ItemsSource = fb_Phase;
        }

        private void LoadAllITHSeries()
        {
            IthToVout_Series_Gain.ItemsSource = ithToVout_Gain;
            IthToVout_Series_Phase.ItemsSource = ithToVout_Phase;
        }

        private void butExportToLTSpiceBode_Click(object sender, RoutedEventArgs e)
        {
            // RailNumber is converted to a short and reduced by one to give a zero-based rail
            // index, so rail 1 becomes index 0. Convert.ToInt16 throws if the value cannot be
            // parsed or lies outside the short range.
            int railNumber = Convert.ToInt16(outputRailData.RailNumber) - 1;
            // The three export handlers differ only in the mode string passed here ("Bode", "Zout"
            // or "Tran"), which tells designWindow which kind of loop export to produce for this
            // rail.
            designWindow.butExportToLTSpiceLoop_Click(sender, e, "Bode", railNumber);
        }

        private void butExportToLTSpiceOutputImpedance_Click(object sender, RoutedEventArgs e)
        {
            int railNumber = Convert.ToInt16(outputRailData.RailNumber) - 1;
            designWindow.butExportToLTSpiceLoop_Click(sender, e, "Zout", railNumber);
        }

        private void butExportToLTSpiceLoadTransient_Click(object sender, RoutedEventArgs e)
        {
            int railNumber = Convert.ToInt16(outputRailData.RailNumber) - 1;
            designWindow.butExportToLTSpiceLoop_Click(sender, e, "Tran", railNumber);
        }
        
        private void butPrintLoopChart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string reference = "Bode Plot";
            // Each print handler pairs one chart grid with a fixed label, and PrintChartGrid
            // receives both, so a new chart needs only a new grid and label pair.
            PrintChartGrid(bodePlotChartDataGrid, reference);
        }

        private void butPrintFeedbackChart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string reference = "Feedback Plot";
            PrintChartGrid(feedbackChartDataGrid, reference);
        }

        private void butPrintIthToVoutChart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string reference = "IthToVout Plot";
            PrintChartGrid(ithToVoutChartDataGrid, reference);
        }

        private void butPrintCompensatorChart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string reference = "Compensator Plot";
            PrintChartGrid(compensatorChartDataGrid, reference);
        }
        
        private void butPrintOutputImpedanceChart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string reference = "Output Impedance Plot";
            PrintChartGrid(outputImpedanceChartDataGrid, reference);
        }

        private void butPrintLoadTransientMethod2Chart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string reference = "Load Transient Plot";
            // The load transient plot is printed from loadTransientMethod2SpecGrid, not from a
            // grid named like the others.
            PrintChartGrid(loadTransientMethod2SpecGrid, reference);
        }

        private void butOutputLCFilter_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A fresh dialog is built from the current outputRailData on every click and kept in
            // the outputLCFilter field; ShowDialog is modal, so the lines below run only after the
            // dialog closes.
            outputLCFilter = new OutputLCFilter(outputRailData);
            outputLCFilter.ShowDialog();

            // If 'Save' is button pressed, Update outputRailData from child window
            if (outputLCFilter.buttonSavePressed == true)
            {
                // The order matters: the values are copied first so that UpdateValuesAndPlots
                // computes with the new filter, and UpdateChartVisibilities runs last because it
                // reads OutputLCFilterEnabled, which the copy has just set.
                ReadLCFilterValuesFromOutputLCFilter(outputLCFilter);
                UpdateValuesAndPlots();

                UpdateChartVisibilities(outputRailData);
            }
        }

        /// <summary>
        /// When the LC filter is enabled, the output impedance tab and the load transient group are
        /// hidden; otherwise both are shown. Visibility.Hidden keeps their layout space, unlike
        /// Collapsed. The test reads the outputRailData field.
        /// </summary>
        public void UpdateChartVisibilities(OutputRailData outRailData)
        {
            if (outputRailData.OutputLCFilterEnabled == true) //using a LC filter
            {
                OutputImpedanceCurveTab.Visibility = Visibility.Hidden;
                LoadTransientCurveGroupBox.Visibility = Visibility.Hidden;
            }
            else
            {
                OutputImpedanceCurveTab.Visibility = Visibility.Visible;
                LoadTransientCurveGroupBox.Visibility = Visibility.Visible;
            }
        }

        public void ReadLCFilterValuesFromOutputLCFilter(OutputLCFilter outputLCfilt)
        {
            // Copies the dialog's values into outputRailData field by field, in four groups: the
            // bulk filter capacitor, the ceramic filter capacitor, the filter inductor and the
            // enable and sensing flags. A property added to the dialog must also be copied here,
            // or it will not survive a Save.
            outputRailData.Cobf = outputLCfilt.Cobf;
            outputRailData.ESRbf = outputLCfilt.ESRbf;
            outputRailData.ESLbf = outputLCfilt.ESLbf;
            outputRailData.Numbf = outputLCfilt.Numbf;
            outputRailData.BulkFilterCapacitorManufacturer = outputLCfilt.BulkFilterCapacitorManufacturer;
            outputRailData.BulkFilterCapacitorPartNumber = outputLCfilt.BulkFilterCapacitorPartNumber;
            outputRailData.BulkFilterCapacitorLength = outputLCfilt.BulkFilterCapacitorLength;
            outputRailData.BulkFilterCapacitorWidth = outputLCfilt.BulkFilterCapacitorWidth;
            outputRailData.BulkFilterCapacitorHeight = outputLCfilt.BulkFilterCapacitorHeight;
            outputRailData.BulkFilterCapacitorPackage = outputLCfilt.BulkFilterCapacitorPackage;
            outputRailData.BulkFilterCapacitorUserNote = outputLCfilt.BulkFilterCapacitorUserNote;
            outputRailData.CobfAtHalfRated = outputLCfilt.CobfAtHalfRated;
            outputRailData.CobfAtFullRated = outputLCfilt.CobfAtFullRated;
            outputRailData.CobfAtNoVoltage = outputLCfilt.CobfAtNoVoltage;
            outputRailData.CobfDerated = outputLCfilt.CobfDerated;
            outputRailData.CobfVoltageRating = outputLCfilt.CobfVoltageRating;

            // The ceramic capacitor group mirrors the bulk group above: value, ESR, ESL, count,
            // part details, capacitance at no, half and full rated voltage, derated value and
            // voltage rating.
            outputRailData.Cocf = outputLCfilt.Cocf;
            outputRailData.ESRcf = outputLCfilt.ESRcf;
            outputRailData.ESLcf = outputLCfilt.ESLcf;
            outputRailData.Numcf = outputLCfilt.Numcf;
            outputRailData.CeramicFilterCapacitorManufacturer = outputLCfilt.CeramicFilterCapacitorManufacturer;
            outputRailData.CeramicFilterCapacitorPartNumber = outputLCfilt.CeramicFilterCapacitorPartNumber;
            outputRailData.CeramicFilterCapacitorLength = outputLCfilt.CeramicFilterCapacitorLength;
            outputRailData.CeramicFilterCapacitorWidth = outputLCfilt.CeramicFilterCapacitorWidth;
            outputRailData.CeramicFilterCapacitorHeight = outputLCfilt.CeramicFilterCapacitorHeight;
            outputRailData.CeramicFilterCapacitorPackage = outputLCfilt.CeramicFilterCapacitorPackage;
            outputRailData.CeramicFilterCapacitorUserNote = outputLCfilt.CeramicFilterCapacitorUserNote;
            outputRailData.CocfAtHalfRated = outputLCfilt.CocfAtHalfRated;
            outputRailData.CocfAtFullRated = outputLCfilt.CocfAtFullRated;
            outputRailData.CocfAtNoVoltage = outputLCfilt.CocfAtNoVoltage;
            outputRailData.CocfDerated = outputLCfilt.CocfDerated;
            outputRailData.CocfVoltageRating = outputLCfilt.CocfVoltageRating;
            
            // The inductor group carries inductance and DCR plus part details; unlike the
            // capacitor groups, it has no package field.
            outputRailData.Ls = outputLCfilt.Ls;
            outputRailData.DCRs = outputLCfilt.DCRs;
            outputRailData.FilterInductorManufacturer = outputLCfilt.FilterInductorManufacturer;
            outputRailData.FilterInductorPartNumber = outputLCfilt.FilterInductorPartNumber;
            outputRailData.FilterInductorLength = outputLCfilt.FilterInductorLength;
            outputRailData.FilterInductorWidth = outputLCfilt.FilterInductorWidth;
            outputRailData.FilterInductorHeight = outputLCfilt.FilterInductorHeight;
            outputRailData.FilterInductorUserNote = outputLCfilt.FilterInductorUserNote;
            
            // These flags are copied last; UpdateChartVisibilities later branches on
            // OutputLCFilterEnabled.
            outputRailData.OutputLCFilterEnabled = outputLCfilt.OutputLCFilterEnabled;
            outputRailData.OutputLCFilterSensingIsLocal = outputLCfilt.OutputLCFilterSensingIsLocal;
            outputRailData.OutputLCFilterSensingIsRemote = outputLCfilt.OutputLCFilterSensingIsRemote;

        }

        private void butSaveLoopChartImage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string reference = "Bode Plot";
            // As with printing, each save handler passes its chart grid and a fixed label to
            // SaveChart2Image, and the labels match the print handlers one for one.
            SaveChart2Image(bodePlotChartDataGrid, reference);
        }

        private void butSaveFeedbackChartImage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string reference = "Feedback Plot";
            SaveChart2Image(feedbackChartDataGrid, reference);
        }

        private void butSaveIthToVoutChartImage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string reference = "IthToVout Plot";
            SaveChart2Image(ithToVoutChartDataGrid, reference);
        }

        private void butSaveCompensatorChartImage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string reference = "Compensator Plot";
            SaveChart2Image(compensatorChartDataGrid, reference);
        }
        
        private void butSaveOutputImpedanceChartImage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string reference = "Output Impedance Plot";
            SaveChart2Image(outputImpedanceChartDataGrid, reference);
        }

        private void butSaveLoadTransientMethod2ChartImage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string reference = "Load Transient Plot";
            SaveChart2Image(loadTransientMethod2SpecGrid, reference);
        }

        private void butEquivalentCircuitOutputImpedance_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The dialog is constructed from Leq1, Leq2 and Req together with the rail data and
            // shown modally; the OK result is read after it closes.
            equivalentCircuitOutputImpedance = new EquivalentCircuitOutputImpedance(Leq1, Leq2, Req, outputRailData);
            equivalentCircuitOutputImpedance.ShowDialog();

            if (equivalentCircuitOutputImpedance.buttonOkPressed == true)
            {
            }
        }

        #endregion



        //--------------------------
        #region "Helpers"

        private void ClearSeries(LineSeries series)
        {
            // The series is detached and then given a new empty list, so it ends bound to an empty
            // collection that draws nothing, rather than being left with a null source.
            series.ItemsSource = null;

            var kvlist = new System.Collections.Generic.List<KeyValuePair<double, double>>();
            series.ItemsSource = kvlist;
        }

        /// <summary>
        /// Computes a log-scale axis range from the x values of five series. Empty series are
        /// skipped, but at least one series must contain points, because with all five empty the
        /// mins list stays empty and mins[0] throws ArgumentOutOfRangeException.
        /// </summary>
        private Tuple<double, double, double> GetLogAxisMinMaxInterval(List<KeyValuePair<double, double>> s1, List<KeyValuePair<double, double>> s2, List<KeyValuePair<double, double>> s3, List<KeyValuePair<double, double>> s4, List<KeyValuePair<double, double>> s5, int Blocks)
        {
            var mins = new List<double>();
            var maxs = new List<double>();

            double s1min = 0;
            double s1max = 0;
            double s2min = 0;
            double s2max = 0;
            double s3min = 0;
            double s3max = 0;
            double s4min = 0;
            double s4max = 0;
            double s5min = 0;
            double s5max = 0;

            if (s1.Count() != 0)
            {
                s1min = s1.Min(a1 => a1.Key);
                mins.Add(s1min);

                s1max = s1.Max(a1 => a1.Key);
                maxs.Add(s1max);
            }
            if (s2.Count() != 0)
            {
                s2min = s2.Min(a1 => a1.Key);
                mins.Add(s2min);

                s2max = s2.Max(a1 => a1.Key);
                maxs.Add(s2max);
            }
            if (s3.Count() != 0)
            {
                s3min = s3.Min(a1 => a1.Key);
                mins.Add(s3min);

                s3max = s3.Max(a1 => a1.Key);
                maxs.Add(s3max);
            }
            if (s4.Count() != 0)
            {
                s4min = s4.Min(a1 => a1.Key);
                mins.Add(s4min);

                s4max = s4.Max(a1 => a1.Key);
                maxs.Add(s4max);
            }
            if (s5.Count() != 0)
            {
                s5min = s5.Min(a1 => a1.Key);
                mins.Add(s5min);

                s5max = s5.Max(a1 => a1.Key);
                maxs.Add(s5max);
            }

            // Ascending sorts put the smallest minimum first; reversing maxs puts the largest
            // maximum first, so index 0 of each list gives the overall x span.
            mins.Sort();
            maxs.Sort();
            maxs.Reverse();

            double realMin = mins[0];
            double realMax = maxs[0];
            // A span of exactly 0 to 0 is widened to 0 to 1 so the range is not empty.
            if (realMin == 0 && realMax == 0)
                realMax = 1;

            List<double> validLogVals = new List<double>();

            //generate valid values
            double currentVal = 0.01;
            // The allowed log bounds are the decades 0.01, 0.1, 1, 10, 100, 1000 and 10000, built
            // by multiplying by ten while the next value stays at or below endValue.
            double endValue = 10000;
            double powerValue = currentVal;
            validLogVals.Add(powerValue);
            while ( (powerValue*10) <= endValue)
            {
                powerValue = powerValue * 10;
                validLogVals.Add(powerValue);
            }
            
            //closest valids
            double closestGreaterMin = FindClosestGreaterThanX(validLogVals, realMin);
            // Both ends are snapped with the same FindClosestGreaterThanX lookup against the
            // decade list, so the returned bounds are always members of validLogVals.
            double closestLesserMax = FindClosestGreaterThanX(validLogVals, realMax);

            // The step is linear, even on a log axis: bounds of 1 and 1000 with Blocks = 3 give
            // 333. Blocks = 0 gives an infinite or NaN step from double division.
            double Axis_MinorIncrement = (closestLesserMax - closestGreaterMin) / Blocks;
            return new Tuple<double, double, double>(closestGreaterMin, closestLesserMax, Axis_MinorIncrement);
        }

        /// <summary>
        /// Computes a linear axis range over the x values of five series. An empty series counts as
        /// 0 for both min and max, so it can pull the range toward zero.
        /// </summary>
        private Tuple<double, double, double> GetAxisMinMaxInterval(List<KeyValuePair<double, double>> s1, List<KeyValuePair<double, double>> s2, List<KeyValuePair<double, double>> s3, List<KeyValuePair<double, double>> s4, List<KeyValuePair<double, double>> s5, int Blocks)
        {
            //--------------------------
            //'SERIES-1'
            double min_s1;
            double max_s1;
            if (s1.Count() == 0 || s1 == null)
            {
                min_s1 = 0;
                max_s1 = 0;
            }
            else
            {
                min_s1 = s1.Min(a1 => a1.Key);
                max_s1 = s1.Max(a1 => a1.Key);
            }

            //'SERIES-2'
            double min_s2;
            double max_s2;
            if (s2.Count() == 0)
            {
                min_s2 = 0;
                max_s2 = 0;
            }
            else
            {
                min_s2 = s2.Min(a1 => a1.Key);
                max_s2 = s2.Max(a1 => a1.Key);
            }
            //'SERIES-3'
            double min_s3;
            double max_s3;
            if (s3.Count() == 0)
            {
                min_s3 = 0;
                max_s3 = 0;
            }
            else
            {
                min_s3 = s3.Min(a1 => a1.Key);
                max_s3 = s3.Max(a1 => a1.Key);
            }

            //'SERIES-4'
            double min_s4;
            double max_s4;
            if (s4.Count() == 0)
            {
                min_s4 = 0;
                max_s4 = 0;
            }
            else
            {
                min_s4 = s4.Min(a1 => a1.Key);
                max_s4 = s4.Max(a1 => a1.Key);
            }

            //'SERIES-5'
            double min_s5;
            double max_s5;
            if (s5.Count() == 0)
            {
                min_s5 = 0;
                max_s5 = 0;
            }
            else
            {
                min_s5 = s5.Min(a1 => a1.Key);
                max_s5 = s5.Max(a1 => a1.Key);
            }
            //--------------------------

            double min = Math.Min(min_s1, min_s2);
            min = Math.Min(min, min_s3);
            min = Math.Min(min, min_s4);
            min = Math.Min(min, min_s5);

            double max = Math.Max(max_s1, max_s2);
            max = Math.Max(max, max_s3);
            max = Math.Max(max, max_s4);
            max = Math.Max(max, max_s5);

            // The rounding unit depends on the magnitudes of both ends: for example, min -23.4 and
            // max 7.3 give a unit of 10.
            double numberToRoundTo = GetNumberToRoundTo(min, max);

            double vmin = min;
            bool isLessThanZero;
            isLessThanZero = (vmin < 0);
            // The magnitude is rounded up to a whole number and then up to a multiple of the unit,
            // and the sign is restored, so a negative minimum moves away from zero. Continuing the
            // example: -23.4 becomes 23.4, then 24, then RoundTo(24, 10) = 30, giving -30.
            vmin = Math.Abs(vmin); vmin = Math.Ceiling(vmin); vmin = RoundTo(vmin, numberToRoundTo);
            if (isLessThanZero) vmin = -1 * vmin;

            // Clamping to at most 0 makes the axis always start at or below zero, so a data
            // minimum of 40 still yields vmin = 0. The lower bound is floored at -1000.
            vmin = Math.Min(vmin, 0);
            vmin = Math.Round(vmin, 0);
            if (vmin < -1000) vmin = -1000;

            double vmax = max;
            isLessThanZero = (vmax < 0);
            // The same outward rounding applies to the maximum: 7.3 becomes 8, then RoundTo(8, 10)
            // = 10. A negative maximum such as -3.2 becomes -4 and is then raised to 0 by the next
            // clamp.
            vmax = Math.Abs(vmax); vmax = Math.Ceiling(vmax); vmax = RoundTo(vmax, numberToRoundTo);
            if (isLessThanZero) vmax = -1 * vmax;

            vmax = Math.Max(vmax, 0);
            vmax = Math.Round(vmax, 0);
            // The upper bound is capped at 1000, mirroring the -1000 floor, so the axis never
            // spans more than -1000 to 1000.
            if (vmax > 1000) vmax = 1000;
            

            // When every series is empty or all values are zero, the axis becomes 0 to 1 instead
            // of a zero-width range.
            if (vmin == 0 && vmax == 0)
                vmax = 1;

            // With the example bounds of -30 and 10 and Blocks = 4, each block is 10 wide.
            double Axis_MinorIncrement = (vmax - vmin) / Blocks;

            return new Tuple<double, double, double>(vmin, vmax, Axis_MinorIncrement);
        }

        /// <summary>
        /// Applies the same outward rounding to the x values of a single series, without the ±1000
        /// clamps. It also returns a fourth value: the block step divided by
        /// Time_Axis_MinorBlocksInMajor.
        /// </summary>
        private Tuple<double, double, double, double> GetXAxisMinMaxInterval(List<KeyValuePair<double, double>> s1, int Blocks)
        {
            //--------------------------
            //'SERIES-1'
            double min_s1;
            double max_s1;
            if (s1.Count() == 0 || s1 == null)
            {
                min_s1 = 0;
                max_s1 = 0;
            }
            else
            {
                min_s1 = s1.Min(a1 => a1.Key);
                max_s1 = s1.Max(a1 => a1.Key);
            }
            //--------------------------

            double min = min_s1;
            double max = max_s1;

            double numberToRoundTo = GetNumberToRoundTo(min, max);


            double vmin = min;
            bool isLessThanZero;
            isLessThanZero = (vmin < 0);
            vmin = Math.Abs(vmin); vmin = Math.Ceiling(vmin); vmin = RoundTo(vmin, numberToRoundTo);
            if (isLessThanZero) vmin = -1 * vmin;

            vmin = Math.Min(vmin, 0);
            vmin = Math.Round(vmin, 0);

            double vmax = max;
            isLessThanZero = (vmax < 0);
            vmax = Math.Abs(vmax); vmax = Math.Ceiling(vmax); vmax = RoundTo(vmax, numberToRoundTo);
            if (isLessThanZero) vmax = -1 * vmax;

            vmax = Math.Max(vmax, 0);
            vmax = Math.Round(vmax, 0);


            if (vmin == 0 && vmax == 0)
                vmax = 1;


            double Axis_MinorIncrement = (vmax - vmin) / Blocks;
            // For a 0 to 50 range with Blocks = 5, the step is 10; if Time_Axis_MinorBlocksInMajor
            // were 5, the fourth value would be 2.
            double Axis_MinorIncrementDiv_MinorBlocksInMajor = Axis_MinorIncrement / Time_Axis_MinorBlocksInMajor;

            return new Tuple<double, double, double, double>(vmin, vmax, Axis_MinorIncrement, Axis_MinorIncrementDiv_MinorBlocksInMajor);
        }

        /// <summary>
        /// Each end's magnitude maps to a rounding unit: 1 up to and including 5, 2 above 5 up to
        /// and including 10, and 10 above 10. The larger of the two units is returned, so min 3 and
        /// max 7.5 give 2. A NaN input fails every comparison and maps to 1.
        /// </summary>
        public static double GetNumberToRoundTo(double min, double max)
        {
            double valueMin = Math.Abs(min);
            double valueMax = Math.Abs(max);

            double roundedToMin;
            if (valueMin > 5 && valueMin <= 10)
                roundedToMin = 2;
            else if (valueMin > 10)
                roundedToMin = 10;
            else
                roundedToMin = 1;

            double roundedToMax;
            if (valueMax > 5 && valueMax <= 10)
                roundedToMax = 2;
            else if (valueMax > 10)
                roundedToMax = 10;
            else
                roundedToMax = 1;

            double roundedTo = Math.Max(roundedToMin, roundedToMax);
            return roundedTo;
        }

        public static double RoundTo(double x, double numberToRoundTo)
        {
            // Rounds a non-negative x up to the next multiple of numberToRoundTo, leaving exact
            // multiples unchanged: RoundTo(24, 10) = 20 + 10 = 30, while RoundTo(20, 10) = 20. For
            // negative x the truncating cast and negative remainder round toward zero instead (-24
            // gives -20), which is why the callers pass absolute values.
            return ((int)(x / numberToRoundTo)) * numberToRoundTo + ((x % numberToRoundTo) > 0 ? numberToRoundTo : 0);
        }

        #endregion
        //--------------------------

    }
}
