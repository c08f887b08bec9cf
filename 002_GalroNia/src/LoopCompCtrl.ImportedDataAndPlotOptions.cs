/*
 * Puts imported frequency-response data onto chart series and clears it again, freezes snapshots
 * of the current curves, and shows or hides the target and IthToVout compensator overlays. It also
 * switches the five compensation text boxes between showing target values and editing the rail's
 * own values, and exports the loop gain arrays to a text file. Each plotImported method fills a
 * series and its matching ..._Imported field with the same list, and each clear method empties
 * only the series. The freeze handlers move the ..._Copy collections into the Freeze series and
 * fields or reset them to emptySeries. The checkbox handlers for actual-to-target call the binding
 * methods first and UpdateValuesAndPlots after them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Controls.DataVisualization.Charting;
using System.IO;
using System.Windows.Threading;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.Optimization;
using MathNet.Numerics.Optimization.LineSearch;
using MathNet.Numerics.LinearAlgebra.Factorization;

namespace GalroNia
{
    public partial class LoopCompCtrl : Control
    {
        /// <summary>
        /// Pairs each frequency in AxisXImported with the gain and phase at the same index, so the
        /// three arrays must be parallel. The loop runs AxisXImported.Count() times, so a shorter
        /// gain or phase array throws IndexOutOfRangeException, and an empty frequency array gives
        /// empty series.
        /// </summary>
        private void plotImportedLoopGainData(double[] AxisXImported, double[] GainYImported, double[] PhaseYImported)
        {
            List<KeyValuePair<double, double>> Mag = new List<KeyValuePair<double, double>>();
            List<KeyValuePair<double, double>> Pha = new List<KeyValuePair<double, double>>();

            int j = AxisXImported.Count();

            for (int i = 0; i < j; i++)
            {
                // Each point is a KeyValuePair of (frequency, value); for example frequency 1000
                // with gain -3.2 becomes the point (1000, -3.2).
                Mag.Add(new KeyValuePair<double, double>(AxisXImported[i], GainYImported[i]));
                Pha.Add(new KeyValuePair<double, double>(AxisXImported[i], PhaseYImported[i]));
            }

            // New lists assigned as ItemsSource replace any earlier imported points rather than
            // adding to them.
            LG_Series_GainImported.ItemsSource = Mag;
            LG_Series_PhaseImported.ItemsSource = Pha;

            // The field and the chart series hold the same List instance, so both refer to one set
            // of points.
            lg_GainImported = Mag;
            lg_PhaseImported = Pha;

        }

        /// <summary>
        /// Uses the same index-by-index pairing as plotImportedLoopGainData, but fills the feedback
        /// (FB) series and the fb_ fields.
        /// </summary>
        private void plotImportedFeedbackData(double[] AxisXImported, double[] GainYImported, double[] PhaseYImported)
        {
            List<KeyValuePair<double, double>> Mag = new List<KeyValuePair<double, double>>();
            List<KeyValuePair<double, double>> Pha = new List<KeyValuePair<double, double>>();

            int j = AxisXImported.Count();

            for (int i = 0; i < j; i++)
            {
                Mag.Add(new KeyValuePair<double, double>(AxisXImported[i], GainYImported[i]));
                Pha.Add(new KeyValuePair<double, double>(AxisXImported[i], PhaseYImported[i]));
            }

            FB_Series_GainImported.ItemsSource = Mag;
            FB_Series_PhaseImported.ItemsSource = Pha;

            fb_GainImported = Mag;
            fb_PhaseImported = Pha;
        }

        /// <summary>
        /// Here the first value array is a magnitude rather than a gain; the pairing, length rule
        /// and shared lists are otherwise the same as for loop gain.
        /// </summary>
        private void plotImportedOutputImpedanceData(double[] AxisXImported, double[] MagYImported, double[] PhaseYImported)
        {
            List<KeyValuePair<double, double>> Mag = new List<KeyValuePair<double, double>>();
            List<KeyValuePair<double, double>> Pha = new List<KeyValuePair<double, double>>();

            int j = AxisXImported.Count();

            for (int i = 0; i < j; i++)
            {
                Mag.Add(new KeyValuePair<double, double>(AxisXImported[i], MagYImported[i]));
                Pha.Add(new KeyValuePair<double, double>(AxisXImported[i], PhaseYImported[i]));
            }

            ZOUT_Series_GainImported.ItemsSource = Mag;
            ZOUT_Series_PhaseImported.ItemsSource = Pha;

            zout_GainImported = Mag;
            zout_PhaseImported = Pha;
        }

        /// <summary>
        /// Uses the same parallel-array pairing, feeding the IthToVout series and the ithToVout_
        /// fields.
        /// </summary>
        private void plotImportedIthToVoutData(double[] AxisXImported, double[] GainYImported, double[] PhaseYImported)
        {
            List<KeyValuePair<double, double>> Mag = new List<KeyValuePair<double, double>>();
            List<KeyValuePair<double, double>> Pha = new List<KeyValuePair<double, double>>();

            int j = AxisXImported.Count();

            for (int i = 0; i < j; i++)
            {
                Mag.Add(new KeyValuePair<double, double>(AxisXImported[i], GainYImported[i]));
                Pha.Add(new KeyValuePair<double, double>(AxisXImported[i], PhaseYImported[i]));
            }

            IthToVout_Series_GainImported.ItemsSource = Mag;
            IthToVout_Series_PhaseImported.ItemsSource = Pha;

            ithToVout_GainImported = Mag;
            ithToVout_PhaseImported = Pha;
        }

        /// <summary>
        /// Uses the same parallel-array pairing, feeding the Compensator series and the
        /// compensator_ fields.
        /// </summary>
        private void plotImportedCompensatorData(double[] AxisXImported, double[] GainYImported, double[] PhaseYImported)
        {
            List<KeyValuePair<double, double>> Mag = new List<KeyValuePair<double, double>>();
            List<KeyValuePair<double, double>> Pha = new List<KeyValuePair<double, double>>();

            int j = AxisXImported.Count();

            for (int i = 0; i < j; i++)
            {
                Mag.Add(new KeyValuePair<double, double>(AxisXImported[i], GainYImported[i]));
                Pha.Add(new KeyValuePair<double, double>(AxisXImported[i], PhaseYImported[i]));
            }

            Compensator_Series_GainImported.ItemsSource = Mag;
            Compensator_Series_PhaseImported.ItemsSource = Pha;

            compensator_GainImported = Mag;
            compensator_PhaseImported = Pha;
        }

        /// <summary>
        /// Each clear method passes only the two chart series to ClearSeries; it does not assign to
        /// the ..._Imported fields set by the plot methods.
        /// </summary>
        private void clearImportedLoopGainData()
        {
            ClearSeries(this.LG_Series_GainImported);
            ClearSeries(this.LG_Series_PhaseImported);
        }

        private void clearImportedFeedbackData()
        {
            ClearSeries(this.FB_Series_GainImported);
            ClearSeries(this.FB_Series_PhaseImported);
        }

        private void clearImportedOutputImpedanceData()
        {
            ClearSeries(this.ZOUT_Series_GainImported);
            ClearSeries(this.ZOUT_Series_PhaseImported);
        }

        private void clearImportedIthToVoutData()
        {
            ClearSeries(this.IthToVout_Series_GainImported);
            ClearSeries(this.IthToVout_Series_PhaseImported);
        }

        private void clearImportedCompensatorData()
        {
            ClearSeries(this.Compensator_Series_GainImported);
            ClearSeries(this.Compensator_Series_PhaseImported);
        }

        /// <summary>
        /// Unchecking Freeze clears every frozen overlay and sets each zout, lt2, lg, fb, ithToVout
        /// and compensator freeze field to emptySeries. Code that later reads those fields then
        /// finds no frozen data.
        /// </summary>
        private void checkboxFreeze_Unchecked(object sender, RoutedEventArgs e)
        {
            ClearSeries(this.ZOUT_Series_GainFreeze);
            ClearSeries(this.ZOUT_Series_PhaseFreeze);
            zout_GainFreeze = emptySeries;
            zout_PhaseFreeze = emptySeries;

            ClearSeries(this.LoadTransientMethod2_Series_VFreeze);
            ClearSeries(this.LoadTransientMethod2_Series_IFreeze);
            lt2_VFreeze = emptySeries;
            lt2_IFreeze = emptySeries;

            // Both the LG and the LG2 frozen chart series are cleared in this block.
            ClearSeries(this.LG_Series_GainFreeze);
            ClearSeries(this.LG_Series_PhaseFreeze);
            ClearSeries(this.LG2_Series_GainFreeze);
            ClearSeries(this.LG2_Series_PhaseFreeze);
            lg_GainFreeze = emptySeries;
            lg_PhaseFreeze = emptySeries;

            ClearSeries(this.FB_Series_GainFreeze);
            ClearSeries(this.FB_Series_PhaseFreeze);
            fb_GainFreeze = emptySeries;
            fb_PhaseFreeze = emptySeries;

            ClearSeries(this.IthToVout_Series_GainFreeze);
            ClearSeries(this.IthToVout_Series_PhaseFreeze);
            ithToVout_GainFreeze = emptySeries;
            ithToVout_PhaseFreeze = emptySeries;

            ClearSeries(this.Compensator_Series_GainFreeze);
            ClearSeries(this.Compensator_Series_PhaseFreeze);
            compensator_GainFreeze = emptySeries;
            compensator_PhaseFreeze = emptySeries;


        }

        /// <summary>
        /// Checking Freeze takes a snapshot: each Freeze series and its freeze field get the same
        /// ..._Copy reference, so both refer to one collection.
        /// </summary>
        private void checkboxFreeze_Checked(object sender, RoutedEventArgs e)
        {
            ZOUT_Series_GainFreeze.ItemsSource = zout_GainCopy;
            ZOUT_Series_PhaseFreeze.ItemsSource = zout_PhaseCopy;
            zout_GainFreeze = zout_GainCopy;
            zout_PhaseFreeze = zout_PhaseCopy;

            // With the output LC filter enabled, the load-transient method 2 overlay is cleared
            // and its fields reset to emptySeries instead of frozen. No frozen transient curve is
            // then shown.
            if (outputRailData.OutputLCFilterEnabled == true)
            {
                ClearSeries(this.LoadTransientMethod2_Series_VFreeze);
                ClearSeries(this.LoadTransientMethod2_Series_IFreeze);
                lt2_VFreeze = emptySeries;
                lt2_IFreeze = emptySeries;
            }
            else
            {
                LoadTransientMethod2_Series_VFreeze.ItemsSource = lt2_VCopy;
                LoadTransientMethod2_Series_IFreeze.ItemsSource = lt2_ICopy;
                lt2_VFreeze = lt2_VCopy;
                lt2_IFreeze = lt2_ICopy;
            }

            LG_Series_GainFreeze.ItemsSource = lg_GainCopy;
            LG_Series_PhaseFreeze.ItemsSource = lg_PhaseCopy;
            lg_GainFreeze = lg_GainCopy;
            lg_PhaseFreeze = lg_PhaseCopy;

            LG2_Series_GainFreeze.ItemsSource = lg2_GainCopy;
            LG2_Series_PhaseFreeze.ItemsSource = lg2_PhaseCopy;
            lg2_GainFreeze = lg2_GainCopy;
            lg2_PhaseFreeze = lg2_PhaseCopy;

            FB_Series_GainFreeze.ItemsSource = fb_GainCopy;
            FB_Series_PhaseFreeze.ItemsSource = fb_PhaseCopy;
            fb_GainFreeze = fb_GainCopy;
            fb_PhaseFreeze = fb_PhaseCopy;

            IthToVout_Series_GainFreeze.ItemsSource = ithToVout_GainCopy;
            IthToVout_Series_PhaseFreeze.ItemsSource = ithToVout_PhaseCopy;
            ithToVout_GainFreeze = ithToVout_GainCopy;
            ithToVout_PhaseFreeze = ithToVout_PhaseCopy;

            Compensator_Series_GainFreeze.ItemsSource = compensator_GainCopy;
            Compensator_Series_PhaseFreeze.ItemsSource = compensator_PhaseCopy;
            compensator_GainFreeze = compensator_GainCopy;
            compensator_PhaseFreeze = compensator_PhaseCopy;
        }

        /// <summary>
        /// The poles/zeroes label is visible when either of the two checkboxes is checked. The same
        /// test runs in all four handlers, so the label follows both boxes whichever one changed.
        /// </summary>
        private void checkboxPlotTargetCompensator_Checked(object sender, RoutedEventArgs e)
        {
            if (checkboxPlotTargetCompensator.IsChecked != true && checkboxPlotIthToVout.IsChecked != true)
                lblPolesZeroes.Visibility = System.Windows.Visibility.Hidden;
            else
                lblPolesZeroes.Visibility = System.Windows.Visibility.Visible;

            // Only the Checked handlers call UpdateCompensatorPlot; the Unchecked handlers just
            // hide series without recomputing.
            UpdateCompensatorPlot();
            Compensator_Series_GainTarget.Visibility = System.Windows.Visibility.Visible;
            Compensator_Series_PhaseTarget.Visibility = System.Windows.Visibility.Visible;
            Compensator_Series_TargetGainPoles.Visibility = System.Windows.Visibility.Visible;
            Compensator_Series_TargetGainZeroes.Visibility = System.Windows.Visibility.Visible;

            Compensator_Series_GainPoles.Visibility = System.Windows.Visibility.Visible;
            Compensator_Series_GainZeroes.Visibility = System.Windows.Visibility.Visible;
            LG2_Series_GainTarget.Visibility = System.Windows.Visibility.Visible;
            LG2_Series_PhaseTarget.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Hides the same eight series that the Checked handler shows, covering the target curves,
        /// their pole and zero markers, the compensator pole and zero markers, and the LG2 target
        /// curves.
        /// </summary>
        private void checkboxPlotTargetCompensator_Unchecked(object sender, RoutedEventArgs e)
        {
            if (checkboxPlotTargetCompensator.IsChecked != true && checkboxPlotIthToVout.IsChecked != true)
                lblPolesZeroes.Visibility = System.Windows.Visibility.Hidden;
            else
                lblPolesZeroes.Visibility = System.Windows.Visibility.Visible;

            Compensator_Series_GainTarget.Visibility = System.Windows.Visibility.Hidden;
            Compensator_Series_PhaseTarget.Visibility = System.Windows.Visibility.Hidden;
            Compensator_Series_TargetGainPoles.Visibility = System.Windows.Visibility.Hidden;
            Compensator_Series_TargetGainZeroes.Visibility = System.Windows.Visibility.Hidden;

            Compensator_Series_GainPoles.Visibility = System.Windows.Visibility.Hidden;
            Compensator_Series_GainZeroes.Visibility = System.Windows.Visibility.Hidden;
            LG2_Series_GainTarget.Visibility = System.Windows.Visibility.Hidden;
            LG2_Series_PhaseTarget.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Shows the IthToVout gain and phase curves and their pole and zero markers after
        /// refreshing the compensator plot.
        /// </summary>
        private void checkboxPlotIthToVout_Checked(object sender, RoutedEventArgs e)
        {
            if (checkboxPlotTargetCompensator.IsChecked != true && checkboxPlotIthToVout.IsChecked != true)
                lblPolesZeroes.Visibility = System.Windows.Visibility.Hidden;
            else
                lblPolesZeroes.Visibility = System.Windows.Visibility.Visible;

            UpdateCompensatorPlot();
            Compensator_Series_GainIthToVout.Visibility = System.Windows.Visibility.Visible;
            Compensator_Series_PhaseIthToVout.Visibility = System.Windows.Visibility.Visible;
            Compensator_Series_IthToVoutGainPoles.Visibility = System.Windows.Visibility.Visible;
            Compensator_Series_IthToVoutGainZeroes.Visibility = System.Windows.Visibility.Visible;

            Compensator_Series_IthToVoutGainPoles.Visibility = System.Windows.Visibility.Visible;
            Compensator_Series_IthToVoutGainZeroes.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Hides the four IthToVout series shown by the Checked handler; the label test runs first,
        /// with this box already unchecked.
        /// </summary>
        private void checkboxPlotIthToVout_Unchecked(object sender, RoutedEventArgs e)
        {

            if (checkboxPlotTargetCompensator.IsChecked != true && checkboxPlotIthToVout.IsChecked != true)
                lblPolesZeroes.Visibility = System.Windows.Visibility.Hidden;
            else
                lblPolesZeroes.Visibility = System.Windows.Visibility.Visible;

            Compensator_Series_GainIthToVout.Visibility = System.Windows.Visibility.Hidden;
            Compensator_Series_PhaseIthToVout.Visibility = System.Windows.Visibility.Hidden;
            Compensator_Series_IthToVoutGainPoles.Visibility = System.Windows.Visibility.Hidden;
            Compensator_Series_IthToVoutGainZeroes.Visibility = System.Windows.Visibility.Hidden;

            Compensator_Series_IthToVoutGainPoles.Visibility = System.Windows.Visibility.Hidden;
            Compensator_Series_IthToVoutGainZeroes.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Checking makes the five compensation boxes display the target values from circuitPara;
        /// UpdateValuesAndPlots then recalculates using the current values.
        /// </summary>
        public void checkboxSetActualToTarget_Checked(object sender, RoutedEventArgs e)
        {
            LockActualCompValuesToTargetCompValues(); 
            UpdateValuesAndPlots();   
        }

        /// <summary>
        /// Unchecking copies the user values back into the rail data and restores the editable
        /// bindings before recalculating.
        /// </summary>
        public void checkboxSetActualToTarget_Unchecked(object sender,  RoutedEventArgs e)
        {
            GiveCompensationValuesBackToOutputRailData();
            UpdateValuesAndPlots();
        }

        private void LockActualCompValuesToTargetCompValues()
        {
            BindActualCompValuesToTargetCompValues();
        }

        private void UnlockActualCompValuesFromTargetCompValues()
        {
            UnBindActualCompValuesFromTargetCompValues();
        }

        /// <summary>
        /// Order matters here: the boxes are first rebound two-way to outputRailData, then
        /// designWindow refreshes the rail data and circuit parameters. Only after that are UserC1,
        /// UserR2, UserC3, UserR3 and UserC2 copied into C1, R2, C3, R3 and C2. The rebinding comes
        /// first, so the assignments land on the properties the text boxes are now bound to.
        /// </summary>
        private void GiveCompensationValuesBackToOutputRailData()
        {
            UnBindActualCompValuesFromTargetCompValues();
            designWindow.UpdateAllOutputRailDataAndCircuitPara();

            outputRailData.C1 = outputRailData.circuitPara.UserC1;
            outputRailData.R2 = outputRailData.circuitPara.UserR2;
            outputRailData.C3 = outputRailData.circuitPara.UserC3;
            outputRailData.R3 = outputRailData.circuitPara.UserR3;
            outputRailData.C2 = outputRailData.circuitPara.UserC2;           
        }

        /// <summary>
        /// For each of the five boxes, the existing Text binding is cleared and replaced with a
        /// OneWay binding to the matching User property of outputRailData.circuitPara. In OneWay
        /// mode typing in a box no longer writes back to any source, and the UpdateSourceTrigger
        /// setting has no effect. Capacitor boxes (C1, C3, C2) use pValuetoStringConverter;
        /// resistor boxes (R2, R3) use kValuetoStringConverter.
        /// </summary>
        public void BindActualCompValuesToTargetCompValues()
        {
            Binding BindC1 = new Binding("UserC1");
            // ClearBinding runs before SetBinding so that the old binding is detached before the
            // new one is attached.
            BindingOperations.ClearBinding(tbUserC1, TextBox.TextProperty);
            BindC1.Source = outputRailData.circuitPara;
            BindC1.Converter = new pValuetoStringConverter();
            BindC1.Mode = BindingMode.OneWay;
            BindC1.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbUserC1.SetBinding(TextBox.TextProperty, BindC1);

            Binding BindR2 = new Binding("UserR2");
            BindingOperations.ClearBinding(tbUserR2, TextBox.TextProperty);
            BindR2.Source = outputRailData.circuitPara;          
            BindR2.Converter = new kValuetoStringConverter();
            BindR2.Mode = BindingMode.OneWay;
            BindR2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbUserR2.SetBinding(TextBox.TextProperty, BindR2);

            Binding BindC3 = new Binding("UserC3");
            BindingOperations.ClearBinding(tbUserC3, TextBox.TextProperty);
            BindC3.Source = outputRailData.circuitPara;
            BindC3.Converter = new pValuetoStringConverter();
            BindC3.Mode = BindingMode.OneWay;
            BindC3.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbUserC3.SetBinding(TextBox.TextProperty, BindC3);

            Binding BindR3 = new Binding("UserR3");
            BindingOperations.ClearBinding(tbUserR3, TextBox.TextProperty);
            BindR3.Source = outputRailData.circuitPara;
            BindR3.Converter = new kValuetoStringConverter();
            BindR3.Mode = BindingMode.OneWay;
            BindR3.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbUserR3.SetBinding(TextBox.TextProperty, BindR3);

            Binding BindC2 = new Binding("UserC2");
            BindingOperations.ClearBinding(tbUserC2, TextBox.TextProperty);
            BindC2.Source = outputRailData.circuitPara;
            BindC2.Converter = new pValuetoStringConverter();
            BindC2.Mode = BindingMode.OneWay;
            BindC2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbUserC2.SetBinding(TextBox.TextProperty, BindC2);
        }

        /// <summary>
        /// Restores TwoWay bindings from the same five boxes to C1, R2, C3, R3 and C2 on
        /// outputRailData itself, with the same converters per box. With
        /// UpdateSourceTrigger.PropertyChanged, each edit in a box is written to the source as the
        /// text changes, not only when focus is lost.
        /// </summary>
        public void UnBindActualCompValuesFromTargetCompValues()
        {
            Binding BindC1 = new Binding("C1");
            BindingOperations.ClearBinding(tbUserC1, TextBox.TextProperty);
            BindC1.Source = outputRailData;
            BindC1.Converter = new pValuetoStringConverter();
            BindC1.Mode = BindingMode.TwoWay;
            BindC1.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbUserC1.SetBinding(TextBox.TextProperty, BindC1);

            Binding BindR2 = new Binding("R2");
            BindingOperations.ClearBinding(tbUserR2, TextBox.TextProperty);
            BindR2.Source = outputRailData;
            BindR2.Converter = new kValuetoStringConverter();
            BindR2.Mode = BindingMode.TwoWay;
            BindR2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbUserR2.SetBinding(TextBox.TextProperty, BindR2);

            Binding BindC3 = new Binding("C3");
            BindingOperations.ClearBinding(tbUserC3, TextBox.TextProperty);
            BindC3.Source = outputRailData;
            BindC3.Converter = new pValuetoStringConverter();
            BindC3.Mode = BindingMode.TwoWay;
            BindC3.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbUserC3.SetBinding(TextBox.TextProperty, BindC3);

            Binding BindR3 = new Binding("R3");
            BindingOperations.ClearBinding(tbUserR3, TextBox.TextProperty);
            BindR3.Source = outputRailData;
            BindR3.Converter = new kValuetoStringConverter();
            BindR3.Mode = BindingMode.TwoWay;
            BindR3.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbUserR3.SetBinding(TextBox.TextProperty, BindR3);

            Binding BindC2 = new Binding("C2");
            BindingOperations.ClearBinding(tbUserC2, TextBox.TextProperty);
            BindC2.Source = outputRailData;
            BindC2.Converter = new pValuetoStringConverter();
            BindC2.Mode = BindingMode.TwoWay;
            BindC2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbUserC2.SetBinding(TextBox.TextProperty, BindC2);
        }

        /// <summary>
        /// Exports the AxisX, GainY and PhaseY arrays as tab-separated text, then offers to load
        /// the data in Excel through backgroundWorker1.
        /// </summary>
        private void butExportLoopGainData_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog SaveDataToFile = new Microsoft.Win32.SaveFileDialog();

            SaveDataToFile.FileName = "LG_Export_FileName";
            // The initial folder is the User\Exported subfolder of the application's base
            // directory.
            SaveDataToFile.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"User\Exported\";
            SaveDataToFile.DefaultExt = ".text";
            SaveDataToFile.Filter = "Text documents (.txt)|*.txt";
            SaveDataToFile.Title = "Export Loop Gain Data";

            // ShowDialog returns a nullable bool; only an explicit true continues, so Cancel or
            // closing the dialog exports nothing.
            Nullable<bool> result = SaveDataToFile.ShowDialog();

            if (result == true)
            {
                string filename = SaveDataToFile.FileName;

                int u = 0;
                int v = 0;
                int w = 0;

                // Fills GainYStringArray, PhaseYStringArray and AxisXStringArray with
                // current-culture ToString text of each value. Each target array must be at least
                // as long as its source, or the u, v or w index runs past its end. The file below
                // is written from the double arrays, not from these strings.
                foreach (double a in GainY)
                {
                    double s = a;

                    GainYStringArray[u++] = s.ToString();
                }

                foreach (double b in PhaseY)
                {
                    double s = b;

                    PhaseYStringArray[v++] = s.ToString();
                }

                foreach (double c in AxisX)
                {
                    double s = c;

                    AxisXStringArray[w++] = s.ToString();
                }

                // StreamWriter with only a path creates the file or overwrites an existing one at
                // the chosen location.
                using (StreamWriter outputFile = new StreamWriter(SaveDataToFile.FileName))
                {
                    string currentCulture;
                    // The current culture name is written as a fourth header field. ToString("E")
                    // below also follows the current culture, so the decimal separator in the rows
                    // depends on it.
                    currentCulture = System.Globalization.CultureInfo.CurrentCulture.Name;

                    outputFile.WriteLine(string.Format("{0}\t{1}\t{2}\t{3}", "Frequency", "Mag [B/A]", "Phase [B-A]", currentCulture));

                    // The row count comes from AxisX.Length, so GainY and PhaseY must be at least
                    // that long.
                    for (int i = 0; i < AxisX.Length; i++)
                    {
                        string[] a = new string[AxisX.Length];
                        // Positive values get an explicit "+" prefix; zero and negatives do not.
                        // For example, 1000 in en-US gives "+1.000000E+003" and -45 gives
                        // "-4.500000E+001", since "E" defaults to six decimals and a three-digit
                        // exponent.
                        if (AxisX[i] > 0)
                            a[i] = "+" + AxisX[i].ToString("E");
                        else
                            a[i] = AxisX[i].ToString("E");

                        string[] b = new string[AxisX.Length];
                        if (GainY[i] > 0)
                            b[i] = "+" + GainY[i].ToString("E");
                        else
                            b[i] = GainY[i].ToString("E");

                        string[] c = new string[AxisX.Length];
                        if (PhaseY[i] > 0)
                            c[i] = "+" + PhaseY[i].ToString("E");
                        else
                            c[i] = PhaseY[i].ToString("E");
                        // Each row has three tab-separated columns, matching the first three
                        // header fields.
                        outputFile.WriteLine(string.Format("{0}\t{1}\t{2}", a[i], b[i], c[i]));

                    }

                    outputFile.Close();
                    outputFile.Dispose();
                }

                // The Excel prompt uses a Windows Forms MessageBox from this WPF code; it appears
                // only after the file has been written and closed.
                System.Windows.Forms.DialogResult dialogresult = System.Windows.Forms.MessageBox.Show("Would you like to load this data in MS Excel?", "Exporting Loop Gain Data", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                if (dialogresult == System.Windows.Forms.DialogResult.Yes)
                {
                    // This second prompt lets the user cancel the Excel load; the exported file
                    // stays on disk either way.
                    System.Windows.Forms.DialogResult dialogresult2 = System.Windows.Forms.MessageBox.Show("Excel will open after loading is complete, this may take a moment. Continue?", "Load data to MS Excel", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information);

                    if (dialogresult2 == System.Windows.Forms.DialogResult.OK)
                    {
                        // The worker is only started when it is not still busy from an earlier
                        // export.
                        if (!backgroundWorker1.IsBusy)
                            backgroundWorker1.RunWorkerAsync();
                    }
                }
            }
        }
    }
}
