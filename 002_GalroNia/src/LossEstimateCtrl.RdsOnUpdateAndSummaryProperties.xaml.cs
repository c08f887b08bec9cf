/*
 * Recomputes MOSFET on-resistance for the control and sync FETs of two stages when the gate drive
 * voltage changes, and also prints or saves loss and efficiency charts, exports efficiency data as
 * tab-separated text, recomputes IC junction temperature when thermal inputs change, and parses
 * culture-dependent numbers. UpdateAllRailsMosfetsRdsOnValues reads the datasheet Rds/Vgs
 * dependency properties declared at the end of the file and writes each result both to a MOSFET
 * parameter object and to the matching Rds property, so the two stay equal. The slope properties
 * act as a cache that the first fallback call fills and later calls reuse. Loss totals are kept
 * partly in plain fields and partly in dependency properties.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.DataVisualization.Charting;
using System.Printing;
using MathNet.Numerics.Interpolation;
using System.Windows.Input;
using System.Windows.Data;
using Microsoft.Win32;
using System.IO;
using System.CodeDom.Compiler;
using GalroNia;
using System.Data.SqlServerCe;
using System.Windows.Media.Imaging;

namespace GalroNia
{
    public partial class LossEstimateCtrl : Control
    {
        #region "Methods"

        /// <summary>
        /// Runs the same two-path routine for each of the four FETs in turn: control stage 1, sync
        /// stage 1, control stage 2, sync stage 2. With a complete set of datasheet points it calls
        /// GetRdsOnAtVgs with the shared drive inputs. Otherwise it moves the last stored Rds along
        /// a straight line in drive voltage. oldVdr is used only in that straight-line path. Each
        /// FET writes only its own properties, so the four blocks are independent and their order
        /// does not matter.
        /// </summary>
        public void UpdateAllRailsMosfetsRdsOnValues(double oldVdr, double newVdr)
        {
            // The EXTVCC voltage, INTVCC and the two IC flags are read once and passed unchanged
            // to all four GetRdsOnAtVgs calls.
            double extvccVoltage = outputRailData.lossEstimateCtrl.ExtvccVoltage;
            double icIntvcc = outputRailData.icPara.Intvcc;
            // The new drive voltage is the only drive value the datasheet path sees.
            double vdrive = newVdr;
            bool hasExtvccLDO = outputRailData.icPara.HasExtvccLDO;
            bool isVdrAdjustable = outputRailData.icPara.IsVdrAdjustable;
            // The 0.3 is passed unchanged, as the LDO voltage drop, to every GetRdsOnAtVgs call
            // below.
            double ldoVoltageDrop = 0.3; // CONSTANT OF 30%

            //-------------------------------------------------------------------------------------            
            //---------------------Calculate RdsOn of Control Mosfet at Stage1---------------------
            //-------------------------------------------------------------------------------------
            double rdsOn1 = RdsOn1ControlStage1;  // For datasheet.
            double vgs1 = Vgs1ControlStage1;
            double rdsOn2 = RdsOn2ControlStage1;  // For datasheet or gate chart.            
            double vgs2 = Vgs2ControlStage1;

            // All four values must be non-zero. A single missing point, for example vgs2 = 0,
            // sends this FET to the slope fallback below instead of GetRdsOnAtVgs.
            if (rdsOn1 != 0 && vgs1 != 0 && rdsOn2 != 0 && vgs2 != 0)
            {
                double rdsOnCalc = GetRdsOnAtVgs(extvccVoltage, icIntvcc, vdrive,
                    hasExtvccLDO, isVdrAdjustable, ldoVoltageDrop,
                    rdsOn1, vgs1, rdsOn2, vgs2);
                // Rounded to five decimals before storing, so 0.0123456 becomes 0.01235. The
                // fallback path stores its values unrounded.
                double rdsOnRounded = Math.Round(rdsOnCalc, 5);
                // The parameter object and the Rds property both receive the same rounded value.
                controlMOSparaStage1.Rdson = rdsOnRounded;
                RdsControlStage1 = rdsOnRounded;
            }
            else
            {
                // Starts from the Rds stored by the previous update and shifts it by the change in
                // drive voltage.
                double storedRds = RdsControlStage1;
                double newDriveVoltage = newVdr;
                double oldDriveVoltage = oldVdr;
                double rdsSlope;
                // A zero slope means "not yet computed". The slope is the line through the stored
                // Rds at oldVdr and RdsOn2 at a fixed 10 V. For example, 0.012 at 4.5 V and 0.008
                // at 10 V give (0.012 − 0.008) / (4.5 − 10) ≈ −0.000727 per volt. Once non-zero,
                // the slope is reused on every later call, even after the stored Rds has changed.
                // A computed slope of exactly zero is recomputed on the next call.
                if (RdsControlStage1Slope == 0)
                {
                    double referenceRds = RdsOn2ControlStage1;
                    // The reference gate voltage is the constant 10, not the Vgs2ControlStage1
                    // value.
                    double referenceVgs = 10;
                    double oldVdr_ = oldVdr;
                    double rdsAtOldVdr = RdsControlStage1;
                    rdsSlope = (rdsAtOldVdr - referenceRds) / (oldVdr_ - referenceVgs);
                    RdsControlStage1Slope = rdsSlope;
                }
                // Gives the relation b/w datasheet "4.2V" Rds data and calculated "4.5V" Rds Data
                rdsSlope = RdsControlStage1Slope;

                // When the drive voltage is unchanged, the stored value is written back as is,
                // keeping the parameter object in step with the property.
                if (newDriveVoltage == oldDriveVoltage)  // Basically first cycle
                {
                    controlMOSparaStage1.Rdson = storedRds;
                    RdsControlStage1 = storedRds;
                }
                else // Subsequent cycles
                {
                    // With slope −0.000727, old 4.5 V and new 5.0 V: 0.012 − (−0.000727 × −0.5) ≈
                    // 0.011636. A higher drive voltage therefore lowers Rds when the slope is
                    // negative.
                    double shiftedRds = storedRds - rdsSlope * (oldDriveVoltage - newDriveVoltage);
                    // A NaN result appears, for example, when the slope came from 0/0, that is
                    // oldVdr of 10 with a stored Rds equal to the reference. In that case the
                    // stored value is kept.
                    if (double.IsNaN(shiftedRds))
                    {
                        controlMOSparaStage1.Rdson = storedRds;
                        RdsControlStage1 = storedRds;
                    }
                    else
                    {
                        controlMOSparaStage1.Rdson = shiftedRds;
                        RdsControlStage1 = shiftedRds;
                    }
                }
            }

            //-------------------------------------------------------------------------------------            
            //---------------------Calculate RdsOn of Sync Mosfet at Stage1---------------------
            //-------------------------------------------------------------------------------------
            rdsOn1 = Rds1SyncStage1;  // For datasheet.
            vgs1 = Vgs1SyncStage1;
            rdsOn2 = Rds2SyncStage1;  // For datasheet or gate chart.            
            vgs2 = Vgs2SyncStage1;
            // Sync stage 1 follows the same rule as the control FET. All four of
            // Rds1/Vgs1/Rds2/Vgs2 must be non-zero to use GetRdsOnAtVgs.
            if (rdsOn1 != 0 && vgs1 != 0 && rdsOn2 != 0 && vgs2 != 0)
            {
                double rdsOnCalc = GetRdsOnAtVgs(extvccVoltage, icIntvcc, vdrive,
                    hasExtvccLDO, isVdrAdjustable, ldoVoltageDrop,
                    rdsOn1, vgs1, rdsOn2, vgs2);
                double rdsOnRounded = Math.Round(rdsOnCalc, 5);
                syncMOSparaStage1.Rdson = rdsOnRounded;
                RdsSyncStage1 = rdsOnRounded;
            }
            else
            {
                // The fallback starts from RdsSyncStage1, the value written by the previous update
                // of this FET.
                double storedRds = RdsSyncStage1;
                double newDriveVoltage = newVdr;
                double oldDriveVoltage = oldVdr;
                double rdsSlope;
                // The slope cache is filled only while it is zero, using Rds2SyncStage1 as the
                // reference Rds at a fixed 10 V gate voltage.
                if (RdsSyncStage1Slope == 0)                 // Gives the relation b/w datasheet "4.2V" Rds data and calculated "4.5V" Rds Data
                {
                    double referenceVgs = 10;
                    double referenceRds = Rds2SyncStage1;
                    double oldVdr_ = oldVdr;
                    double rdsAtOldVdr = RdsSyncStage1;
                    rdsSlope = (rdsAtOldVdr - referenceRds) / (oldVdr_ - referenceVgs);
                    RdsSyncStage1Slope = rdsSlope;
                }
                rdsSlope = RdsSyncStage1Slope;
                // An unchanged drive voltage re-stores the same value in both the parameter object
                // and the property.
                if (newDriveVoltage == oldDriveVoltage)  // Basically first cycle
                {
                    syncMOSparaStage1.Rdson = storedRds;
                    RdsSyncStage1 = storedRds;
                }
                else // Subsequent cycles
                {
                    // The stored Rds moves by slope times the voltage change. The result is
                    // written without rounding.
                    double shiftedRds = storedRds - rdsSlope * (oldDriveVoltage - newDriveVoltage);
                    if (double.IsNaN(shiftedRds))
                    {
                        syncMOSparaStage1.Rdson = storedRds;
                        RdsSyncStage1 = storedRds;
                    }
                    else
                    {
                        syncMOSparaStage1.Rdson = shiftedRds;
                        RdsSyncStage1 = shiftedRds;
                    }
                }
            }

            //-------------------------------------------------------------------------------------            
            //---------------------Calculate RdsOn of Control Mosfet at Stage2---------------------
            //-------------------------------------------------------------------------------------
            rdsOn1 = RdsOn1ControlStage2;  // For datasheet.
            vgs1 = Vgs1ControlStage2;
            rdsOn2 = RdsOn2ControlStage2;  // For datasheet or gate chart.            
            vgs2 = Vgs2ControlStage2;

            // Control stage 2 uses its own datasheet points but the same drive inputs read at the
            // top of the method.
            if (rdsOn1 != 0 && vgs1 != 0 && rdsOn2 != 0 && vgs2 != 0)
            {
                double rdsOnCalc = GetRdsOnAtVgs(extvccVoltage, icIntvcc, vdrive,
                    hasExtvccLDO, isVdrAdjustable, ldoVoltageDrop,
                    rdsOn1, vgs1, rdsOn2, vgs2);
                double rdsOnRounded = Math.Round(rdsOnCalc, 5);
                controlMOSparaStage2.Rdson = rdsOnRounded;
                RdsControlStage2 = rdsOnRounded;
            }
            else
            {
                double storedRds = RdsControlStage2;
                double newDriveVoltage = newVdr;
                double oldDriveVoltage = oldVdr;
                double rdsSlope;
                // The stage-2 control slope is cached separately from stage 1, with
                // RdsOn2ControlStage2 as the 10 V reference.
                if (RdsControlStage2Slope == 0)
                {
                    double referenceRds = RdsOn2ControlStage2;
                    double referenceVgs = 10;
                    double oldVdr_ = oldVdr;
                    double rdsAtOldVdr = RdsControlStage2;
                    rdsSlope = (rdsAtOldVdr - referenceRds) / (oldVdr_ - referenceVgs);
                    RdsControlStage2Slope = rdsSlope;
                }

                // Gives the relation b/w datasheet "4.2V" Rds data and calculated "4.5V" Rds Data
                rdsSlope = RdsControlStage2Slope;

                if (newDriveVoltage == oldDriveVoltage)  // Basically first cycle
                {
                    controlMOSparaStage2.Rdson = storedRds;
                    RdsControlStage2 = storedRds;
                }
                else // Subsequent cycles
                {
                    // Same shift rule as the other FETs, applied to RdsControlStage2.
                    double shiftedRds = storedRds - rdsSlope * (oldDriveVoltage - newDriveVoltage);
                    if (double.IsNaN(shiftedRds))
                    {
                        controlMOSparaStage2.Rdson = storedRds;
                        RdsControlStage2 = storedRds;
                    }
                    else
                    {
                        controlMOSparaStage2.Rdson = shiftedRds;
                        RdsControlStage2 = shiftedRds;
                    }
                }
            }

            //-------------------------------------------------------------------------------------            
            //---------------------Calculate RdsOn of Sync Mosfet at Stage2---------------------
            //-------------------------------------------------------------------------------------
            rdsOn1 = Rds1SyncStage2;  // For datasheet.
            vgs1 = Vgs1SyncStage2;
            rdsOn2 = Rds2SyncStage2;  // For datasheet or gate chart.            
            vgs2 = Vgs2SyncStage2;
            // Sync stage 2 is the last of the four blocks. A zero in any of its datasheet points
            // selects the fallback.
            if (rdsOn1 != 0 && vgs1 != 0 && rdsOn2 != 0 && vgs2 != 0)
            {
                double rdsOnCalc = GetRdsOnAtVgs(extvccVoltage, icIntvcc, vdrive,
                    hasExtvccLDO, isVdrAdjustable, ldoVoltageDrop,
                    rdsOn1, vgs1, rdsOn2, vgs2);
                double rdsOnRounded = Math.Round(rdsOnCalc, 5);
                syncMOSparaStage2.Rdson = rdsOnRounded;
                RdsSyncStage2 = rdsOnRounded;
            }
            else
            {
                double storedRds = RdsSyncStage2;
                double newDriveVoltage = newVdr;
                double oldDriveVoltage = oldVdr;
                double rdsSlope;
                // The slope is computed once from Rds2SyncStage2 at 10 V and cached in
                // RdsSyncStage2Slope.
                if (RdsSyncStage2Slope == 0)                 // Gives the relation b/w datasheet "4.2V" Rds data and calculated "4.5V" Rds Data
                {
                    double referenceVgs = 10;
                    double referenceRds = Rds2SyncStage2;
                    double oldVdr_ = oldVdr;
                    double rdsAtOldVdr = RdsSyncStage2;
                    rdsSlope = (rdsAtOldVdr - referenceRds) / (oldVdr_ - referenceVgs);
                    RdsSyncStage2Slope = rdsSlope;
                }
                rdsSlope = RdsSyncStage2Slope;
                if (newDriveVoltage == oldDriveVoltage)  // Basically first cycle
                {
                    syncMOSparaStage2.Rdson = storedRds;
                    RdsSyncStage2 = storedRds;
                }
                else // Subsequent cycles
                {
                    // A NaN result keeps the stored stage-2 sync Rds. Any other result replaces it
                    // in both places.
                    double shiftedRds = storedRds - rdsSlope * (oldDriveVoltage - newDriveVoltage);
                    if (double.IsNaN(shiftedRds))
                    {
                        syncMOSparaStage2.Rdson = storedRds;
                        RdsSyncStage2 = storedRds;
                    }
                    else
                    {
                        syncMOSparaStage2.Rdson = shiftedRds;
                        RdsSyncStage2 = shiftedRds;
                    }
                }
            }

        }

        /// <summary>
        /// Prints the loss breakdown chart as-is, without changing its background.
        /// </summary>
        private void butPrintLossBreakdownChart_Click(object sender, RoutedEventArgs e)
        {
            string chartType = "Loss Breakdown";
            PrintChart2Grid(LossBreakDownChart2, chartType);
        }
        private void butPrintEfficiencyChart_Click(object sender, RoutedEventArgs e)
        {
            string chartType = "Efficiency";
            // The background is white only while the chart is rendered for printing and is set
            // back to transparent afterwards. Without this, the transparent areas would be
            // transparent in the bitmap.
            EfficiencyChart2.Background = Brushes.White;
            PrintChart2Grid(EfficiencyChart2, chartType);
            EfficiencyChart2.Background = Brushes.Transparent;
        }
        /// <summary>
        /// Takes a 96 DPI snapshot of the chart at its current on-screen size before the dialog
        /// opens. It prints the snapshot only if the user confirms. The job name is built from the
        /// part name, the rail number and the chart type.
        /// </summary>
        private void PrintChart2Grid(Chart chart, string Type)
        {
            var rtb = new RenderTargetBitmap((int)chart.ActualWidth, (int)chart.ActualHeight, 96d, 96d, PixelFormats.Pbgra32);
            rtb.Render(chart);
            PrintDialog pDialog = new PrintDialog();
            if (pDialog.ShowDialog() == true)
            {
                // Landscape orientation is applied to the dialog's print ticket after the user
                // confirms.
                pDialog.PrintTicket.PageOrientation = PageOrientation.Landscape;
                var img = new System.Windows.Controls.Image();
                img.Source = rtb;
                // The Image is not part of any window, so it gets no layout on its own. Measure
                // and Arrange give it a size within the printable area before PrintVisual.
                img.Measure(new Size(pDialog.PrintableAreaWidth, pDialog.PrintableAreaHeight));
                img.Arrange(new Rect(new System.Windows.Point(0, 0), img.DesiredSize));
                pDialog.PrintVisual(img, outputRailData.PartName + " Vout" + Convert.ToString(outputRailData.RailNumber) + " " + Type + " Chart");
            }
        }
        /// <summary>
        /// Lays out and prints the passed grid itself, because the assignment replaces the new
        /// Grid. The grid is arranged at offset (50, 50) for printing and then arranged again at
        /// (0, 40).
        /// </summary>
        private void PrintChartGrid(Grid grid, string Type)
        {
            PrintDialog pDialog = new PrintDialog();
            if (pDialog.ShowDialog() == true)
            {
                Grid printGrid = new Grid();
                printGrid = grid;
                printGrid.Measure(new Size(pDialog.PrintableAreaWidth, pDialog.PrintableAreaHeight));
                printGrid.Arrange(new Rect(new System.Windows.Point(50, 50), printGrid.DesiredSize));
                pDialog.PrintVisual(printGrid, outputRailData.PartName + " Vout" + Convert.ToString(outputRailData.RailNumber) + " " + Type + " Chart");
                printGrid.Arrange(new Rect(new System.Windows.Point(0, 40), printGrid.DesiredSize));
            }
        }

        /// <summary>
        /// Saves the loss breakdown chart as a PNG with its current background.
        /// </summary>
        private void butSaveLossBreakdownChartImage_Click(object sender, RoutedEventArgs e)
        {
            string chartType = "Loss Breakdown";
            SaveChart2Image(LossBreakDownChart2, chartType);
        }
        /// <summary>
        /// Same temporary white background as for printing, so the saved PNG is not transparent
        /// behind the plot.
        /// </summary>
        private void butSaveEfficiencyChartImage_Click(object sender, RoutedEventArgs e)
        {
            string chartType = "Efficiency";
            EfficiencyChart2.Background = Brushes.White;
            SaveChart2Image(EfficiencyChart2, chartType);
            EfficiencyChart2.Background = Brushes.Transparent;
        }

        /// <summary>
        /// Asks for a PNG file name, defaulting to the same name pattern as the print job. It
        /// renders the chart only after the user confirms and writes one PNG frame.
        /// </summary>
        private void SaveChart2Image(Chart chart, string Type)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = outputRailData.PartName + " Vout" + Convert.ToString(outputRailData.RailNumber) + " " + Type + " Chart";
            sfd.DefaultExt = ".png"; // Default file extension
            sfd.Filter = "PNG (.png)|*.png"; // Filter files by extension
            sfd.Title = "Save Chart Image";

            // Show save file dialog box
            Nullable<bool> dialogResult = sfd.ShowDialog();

            // Process save file dialog box results
            if (dialogResult == true)
            {
                // Save document
                string fileName = sfd.FileName;
                // The snapshot uses the chart's current ActualWidth and ActualHeight in pixels at
                // 96 DPI.
                var rtb = new RenderTargetBitmap((int)chart.ActualWidth, (int)chart.ActualHeight, 96d, 96d, PixelFormats.Pbgra32);
                rtb.Render(chart);
                // FileMode.Create replaces any existing file with the same name.
                using (Stream fileStream = new FileStream(fileName, System.IO.FileMode.Create))
                {
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(rtb));
                    encoder.Save(fileStream);
                }
            }
        }
        /// <summary>
        /// Writes a header row, then one tab-separated line per load point with load current,
        /// efficiency and power loss in "E" format. Positive values get a leading "+", so 1.5
        /// becomes "+1.500000E+000" in the current culture. Zero and negative values are written
        /// without it.
        /// </summary>
        private void butExportEfficiencyData_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "Eff_Export_FileName";
            // The dialog opens in a User\Exported folder under the application's base directory.
            sfd.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"User\Exported\";
            sfd.DefaultExt = ".text"; // Default file extension
            sfd.Filter = "Text documents (.txt)|*.txt"; // Filter files by extension
            sfd.Title = "Export Efficiency Data";
            // Show save file dialog box
            Nullable<bool> dialogResult = sfd.ShowDialog();
            // Process save file dialog box results
            if (dialogResult == true)
            {
                // Save document
                int loadEffCount = LoadCurrentForCursors.Count<double>();
                // The load, efficiency and loss collections are copied to arrays. They are indexed
                // together row by row, so each must be at least as long as the load array.
                double[] variableIlo = LoadCurrentForCursors.ToArray<double>();
                double[] variableEff = EfficiencyForCursors.ToArray<double>();
                double[] variablePl = PowerLossForCursors.ToArray<double>();
                string[] variableIloDisplay = new string[loadEffCount];
                string[] variableEffDisplay = new string[loadEffCount];
                string[] variablePlDisplay = new string[loadEffCount];
                string fileName = sfd.FileName;
                int loadIndex = 0;
                int effIndex = 0;
                int lossIndex = 0;
                foreach (double Ilo in variableIlo)
                {
                    variableIloDisplay[loadIndex++] = Ilo.ToString();
                }
                foreach (double Eff in variableEff)
                {
                    variableEffDisplay[effIndex++] = Eff.ToString();
                }
                foreach (double Pl in variablePl)
                {
                    variablePlDisplay[lossIndex++] = Pl.ToString();
                }

                using (StreamWriter W = new StreamWriter(sfd.FileName))
                {
                    string cultureName = System.Globalization.CultureInfo.CurrentCulture.Name;
                    // The current culture name is written as a fourth header field. ToString("E")
                    // uses that culture's decimal separator, so the header records how the numbers
                    // are formatted.
                    W.WriteLine(string.Format("{0}\t{1}\t{2}\t{3}", "Load(A)", "Efficiency (%)", "PLoss (W)", cultureName));
                    // One output row per load value. Index i picks the matching efficiency and
                    // loss entries.
                    for (int i = 0; i < variableIlo.Length; i++)
                    {
                        // Each row builds fresh arrays sized to the load count, and only element i
                        // of each is filled and written.
                        string[] signedLoadText = new string[loadEffCount];
                        if (variableIlo[i] > 0)
                            signedLoadText[i] = "+" + variableIlo[i].ToString("E");
                        else
                            signedLoadText[i] = variableIlo[i].ToString("E");
                        string[] signedEffText = new string[loadEffCount];
                        if (variableEff[i] > 0)
                            signedEffText[i] = "+" + variableEff[i].ToString("E");
                        else
                            signedEffText[i] = variableEff[i].ToString("E");
                        string[] signedLossText = new string[loadEffCount];
                        if (variablePl[i] > 0)
                            signedLossText[i] = "+" + variablePl[i].ToString("E");
                        else
                            signedLossText[i] = variablePl[i].ToString("E");
                        W.WriteLine(string.Format("{0}\t{1}\t{2}", signedLoadText[i], signedEffText[i], signedLossText[i]));
                    }
                    W.Close();
                    W.Dispose();
                }
            }
        }
        #endregion "Methods"

        #region "Properties"

        /// <summary>
        /// The loss totals below are plain field-backed properties. The setter only stores the
        /// value and raises no change notification, unlike the dependency properties later in the
        /// file.
        /// </summary>
        double _totalRsenseLoss;
        public double TotalRsenseLoss
        {
            get { return _totalRsenseLoss; }
            set { _totalRsenseLoss = value; }
        }

        double _totalDCRLoss;
        public double TotalDCRLoss
        {
            get { return _totalDCRLoss; }
            set { _totalDCRLoss = value; }
        }

        /// <summary>
        /// Control FET conduction loss total. The "2" variant below is a separate field with the
        /// same plain get/set.
        /// </summary>
        double _totalControlCondLoss;
        public double TotalControlCondLoss
        {
            get { return _totalControlCondLoss; }
            set { _totalControlCondLoss = value; }
        }
        double _totalControlCondLoss2;
        public double TotalControlCondLoss2
        {
            get { return _totalControlCondLoss2; }
            set { _totalControlCondLoss2 = value; }
        }

        /// <summary>
        /// Sync FET conduction loss totals, kept in plain fields like the control ones.
        /// </summary>
        double _totalSyncCondLoss;
        public double TotalSyncCondLoss
        {
            get { return _totalSyncCondLoss; }
            set { _totalSyncCondLoss = value; }
        }

        double _totalSyncCondLoss2;
        public double TotalSyncCondLoss2
        {
            get { return _totalSyncCondLoss2; }
            set { _totalSyncCondLoss2 = value; }
        }

        double _totalControlDrivingLoss;
        public double TotalControlDrivingLoss
        {
            get { return _totalControlDrivingLoss; }
            set { _totalControlDrivingLoss = value; }
        }

        double _totalSyncDrivingLoss;
        public double TotalSyncDrivingLoss
        {
            get { return _totalSyncDrivingLoss; }
            set { _totalSyncDrivingLoss = value; }
        }

        /// <summary>
        /// Body diode loss has a general total and a separate control-side total, each in its own
        /// field.
        /// </summary>
        double _totalBodyDiodeLoss;
        public double TotalBodyDiodeLoss
        {
            get { return _totalBodyDiodeLoss; }
            set { _totalBodyDiodeLoss = value; }
        }

        double _totalBodyDiodeLossControl;
        public double TotalBodyDiodeLossControl
        {
            get { return _totalBodyDiodeLossControl; }
            set { _totalBodyDiodeLossControl = value; }
        }

        /// <summary>
        /// Control FET switching losses are kept as separate turn-on and turn-off totals.
        /// </summary>
        double _totalControlTurnOnLoss;
        public double TotalControlTurnOnLoss
        {
            get { return _totalControlTurnOnLoss; }
            set { _totalControlTurnOnLoss = value; }
        }

        double _totalControlTurnOffLoss;
        public double TotalControlTurnOffLoss
        {
            get { return _totalControlTurnOffLoss; }
            set { _totalControlTurnOffLoss = value; }
        }

        double _totalIqLoss;
        public double TotalIqLoss
        {
            get { return _totalIqLoss; }
            set { _totalIqLoss = value; }
        }

        double _totalSyncTurnOnLoss;
        public double TotalSyncTurnOnLoss
        {
            get { return _totalSyncTurnOnLoss; }
            set { _totalSyncTurnOnLoss = value; }
        }

        double _totalSyncTurnOffLoss;
        public double TotalSyncTurnOffLoss
        {
            get { return _totalSyncTurnOffLoss; }
            set { _totalSyncTurnOffLoss = value; }
        }

        /// <summary>
        /// LDO loss totals are split by which FET drive they come from.
        /// </summary>
        double _totalLDOLossFromControlFet;
        public double TotalLDOLossFromControlFet
        {
            get { return _totalLDOLossFromControlFet; }
            set { _totalLDOLossFromControlFet = value; }
        }

        double _totalLDOLossFromSyncFet;
        public double TotalLDOLossFromSyncFet
        {
            get { return _totalLDOLossFromSyncFet; }
            set { _totalLDOLossFromSyncFet = value; }
        }

        /// <summary>
        /// Overall loss and efficiency are stored values here. Nothing in this class part computes
        /// them from the totals above.
        /// </summary>
        double _totalLoss;
        public double TotalLoss
        {
            get { return _totalLoss; }
            set { _totalLoss = value; }
        }

        double _efficiency;
        public double Efficiency
        {
            get { return _efficiency; }
            set { _efficiency = value; }
        }

        #endregion //"Properties"

        /// <summary>
        /// Pressing Enter pushes the Vin text box's current text into its binding source at once.
        /// This requires tbVinToCalc to have a Text binding, because GetBindingExpression returns
        /// null otherwise.
        /// </summary>
        private void VinToCalcTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                BindingExpression b = tbVinToCalc.GetBindingExpression(TextBox.TextProperty);
                b.UpdateSource();
            }
        }

        #region Thermals Calcs

        /// <summary>
        /// On any change to a thermal text box, it picks the IC loss routine for the topology, or
        /// for the current mode in buck-boost. It then sets temperature rise to IcThetaJA ×
        /// TotalIcLoss and junction temperature to that rise plus IcTa. For example, 40 × 0.5 gives
        /// a rise of 20, and with IcTa of 25 the junction temperature is 45.
        /// </summary>
        private void ThermalsTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            string cultureName = System.Globalization.CultureInfo.CurrentCulture.Name;
            // The parsed text box values are held in locals. The formulas below read the IcThetaJA
            // and IcTa properties instead.
            double enteredThetaJa = CheckIfNumAndReturnManyConsiderCulture(tbIcThetaJa.Text, cultureName).Item2;
            double enteredTa = CheckIfNumAndReturnManyConsiderCulture(tbIcTa.Text, cultureName).Item2;
            // The switch tests the partTopology field, not outputRailData.PartTopology directly.
            CheckOperatingModeForBuckBoost(outputRailData.PartTopology);
            switch (partTopology)
            {
                case "Buck":
                    {
                        // The design-window loss call for VinToCalc comes first, and TotalIcLoss
                        // is read only after it.
                        designWindow.GetTotalIcLossBuck(outputRailData.VinToCalc);
                        IcTempRise = IcThetaJA * TotalIcLoss;
                        IcTj = IcThetaJA * TotalIcLoss + IcTa;
                        break;
                    }
                case "Boost":
                    {
                        designWindow.GetTotalIcLossBoost(outputRailData.VinToCalc);
                        IcTempRise = IcThetaJA * TotalIcLoss;
                        IcTj = IcThetaJA * TotalIcLoss + IcTa;
                        break;
                    }
                case "Buck-Boost":
                    {
                        // In buck-boost, only "Buck" and "Boost" modes recompute. Any other mode
                        // string leaves IcTempRise and IcTj unchanged.
                        if (outputRailData.Mode == "Buck")
                        {
                            designWindow.GetTotalIcLossBuck(outputRailData.VinToCalc);
                            IcTempRise = IcThetaJA * TotalIcLoss;
                            IcTj = IcThetaJA * TotalIcLoss + IcTa;
                        }
                        else if (outputRailData.Mode == "Boost")
                        {
                            designWindow.GetTotalIcLossBoost(outputRailData.VinToCalc);
                            IcTempRise = IcThetaJA * TotalIcLoss;
                            IcTj = IcThetaJA * TotalIcLoss + IcTa;
                        }
                        break;
                    }
                // An unrecognised topology leaves the thermal results untouched.
                default:
                    {
                        break;
                    }
            }
        }
        /// <summary>
        /// Returns (isNumber, value). It first parses with NumberStyles.Any in the named culture,
        /// then tries fallbacks: empty text gives (true, 0), text containing "OPEN" in any case
        /// gives (true, 10,000,000), and for non-"en-US" cultures commas and apostrophes become
        /// dots before an invariant-culture parse. Anything else returns (false, 0).
        /// </summary>
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(object Expression, string cultureInfo)
        {
            bool isNumber;
            double parsedValue;
            // Convert.ToString turns a null Expression into an empty string, so null takes the
            // empty-text branch and yields (true, 0). An unknown culture name makes GetCultureInfo
            // throw.
            isNumber = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out parsedValue);
            if (isNumber == false)
            {
                if (Convert.ToString(Expression) == "")
                {
                    parsedValue = 0;
                    isNumber = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // 10 × 1,000,000 = 10,000,000, used as the value for an "OPEN" entry.
                    int oneMillion = 1000000;
                    parsedValue = 10 * oneMillion;
                    isNumber = true;
                }
                else if (cultureInfo != "en-US")
                {
                    string ApostropheESeparator = "'";
                    string CommaSeparator = ",";
                    string DotSeparator = ".";
                    // Text such as 2'5 or 2,5 that the culture rejected becomes 2.5 before the
                    // invariant parse.
                    string dotSeparatedText = Convert.ToString(Expression).Replace(CommaSeparator, DotSeparator).Replace(ApostropheESeparator, DotSeparator);
                    // When the text is still not a number after the separators are replaced, the
                    // parsed value is zero.
                    double dotSeparatedNumber;
                    Double.TryParse(dotSeparatedText, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out dotSeparatedNumber);
                    // A fallback result of exactly 0 counts as failure, so the method returns
                    // (false, 0) in that case.
                    if (dotSeparatedNumber != 0)
                    {
                        parsedValue = dotSeparatedNumber;
                        isNumber = true;
                    }
                }
            }
            // Item1 reports success and Item2 the value. The thermal handler above uses only
            // Item2.
            return Tuple.Create(isNumber, parsedValue);
        }
        #endregion


        /// <summary>
        /// The properties from here on wrap dependency properties registered in another part of
        /// this class. Each getter casts the stored value, so the registered type must match
        /// (double, string or MOSFETpara). WPF bindings call GetValue/SetValue directly, so code
        /// added to these setters would not run on binding updates.
        /// </summary>
        public double TotalNonSynchronousDiodeLoss
        {
            get { return (double)GetValue(TotalNonSynchronousDiodeLossProperty); }
            set { SetValue(TotalNonSynchronousDiodeLossProperty, value); }
        }

        /// <summary>
        /// Control and sync FET loss totals each have an overall value plus separate stage-1 and
        /// stage-2 display values.
        /// </summary>
        public double TotalControlFetLoss
        {
            get { return (double)GetValue(TotalControlFetLossProperty); }
            set { SetValue(TotalControlFetLossProperty, value); }
        }

        public double TotalControlFetLossStage1Display
        {
            get { return (double)GetValue(TotalControlFetLossStage1DisplayProperty); }
            set { SetValue(TotalControlFetLossStage1DisplayProperty, value); }
        }

        public double TotalControlFetLossStage2Display
        {
            get { return (double)GetValue(TotalControlFetLossStage2DisplayProperty); }
            set { SetValue(TotalControlFetLossStage2DisplayProperty, value); }
        }

        public double TotalSyncFetLoss
        {
            get { return (double)GetValue(TotalSyncFetLossProperty); }
            set { SetValue(TotalSyncFetLossProperty, value); }
        }

        public double TotalSyncFetLossStage1Display
        {
            get { return (double)GetValue(TotalSyncFetLossStage1DisplayProperty); }
            set { SetValue(TotalSyncFetLossStage1DisplayProperty, value); }
        }

        public double TotalSyncFetLossStage2Display
        {
            get { return (double)GetValue(TotalSyncFetLossStage2DisplayProperty); }
            set { SetValue(TotalSyncFetLossStage2DisplayProperty, value); }
        }

        /// <summary>
        /// Inductor losses are kept as DCR, core and total. The last two properties hold a Tw value
        /// and the DCR at that Tw.
        /// </summary>
        public double InductorDCRLoss
        {
            get { return (double)GetValue(InductorDCRLossProperty); }
            set { SetValue(InductorDCRLossProperty, value); }
        }

        public double InductorCoreLoss
        {
            get { return (double)GetValue(InductorCoreLossProperty); }
            set { SetValue(InductorCoreLossProperty, value); }
        }

        public double InductorTotalLoss
        {
            get { return (double)GetValue(InductorTotalLossProperty); }
            set { SetValue(InductorTotalLossProperty, value); }
        }
        public double InductorTw
        {
            get { return (double)GetValue(InductorTwProperty); }
            set { SetValue(InductorTwProperty, value); }
        }
        public double InductorDCRAtTw
        {
            get { return (double)GetValue(InductorDCRAtTwProperty); }
            set { SetValue(InductorDCRAtTwProperty, value); }
        }

        /// <summary>
        /// Rail-level input power, output power, loss and efficiency, each a separate property.
        /// </summary>
        public double RailPLoss
        {
            get { return (double)GetValue(RailPLossProperty); }
            set { SetValue(RailPLossProperty, value); }
        }
        public double RailPin
        {
            get { return (double)GetValue(RailPinProperty); }
            set { SetValue(RailPinProperty, value); }
        }
        public double RailPout
        {
            get { return (double)GetValue(RailPoutProperty); }
            set { SetValue(RailPoutProperty, value); }
        }

        public double RailEfficiency
        {
            get { return (double)GetValue(RailEfficiencyProperty); }
            set { SetValue(RailEfficiencyProperty, value); }
        }
        /// <summary>
        /// ExtvccVoltage is the value UpdateAllRailsMosfetsRdsOnValues reads through
        /// outputRailData.lossEstimateCtrl and passes to GetRdsOnAtVgs.
        /// </summary>
        public double ExtvccVoltage
        {
            get { return (double)GetValue(ExtvccVoltageProperty); }
            set { SetValue(ExtvccVoltageProperty, value); }
        }
        /// <summary>
        /// Input and output capacitor losses are each split into three properties: the base one and
        /// the b and c variants.
        /// </summary>
        public double TotalCinLoss
        {
            get { return (double)GetValue(TotalCinLossProperty); }
            set { SetValue(TotalCinLossProperty, value); }
        }
        public double TotalCinbLoss
        {
            get { return (double)GetValue(TotalCinbLossProperty); }
            set { SetValue(TotalCinbLossProperty, value); }
        }
        public double TotalCincLoss
        {
            get { return (double)GetValue(TotalCincLossProperty); }
            set { SetValue(TotalCincLossProperty, value); }
        }
        public double TotalCoutLoss
        {
            get { return (double)GetValue(TotalCoutLossProperty); }
            set { SetValue(TotalCoutLossProperty, value); }
        }
        public double TotalCoutbLoss
        {
            get { return (double)GetValue(TotalCoutbLossProperty); }
            set { SetValue(TotalCoutbLossProperty, value); }
        }
        public double TotalCoutcLoss
        {
            get { return (double)GetValue(TotalCoutcLossProperty); }
            set { SetValue(TotalCoutcLossProperty, value); }
        }
        public double ControlFetThermalImpedanceStage1
        {
            get { return (double)GetValue(ControlFetThermalImpedanceStage1Property); }
            set { SetValue(ControlFetThermalImpedanceStage1Property, value); }
        }
        public double ControlFetTempRiseStage1
        {
            get { return (double)GetValue(ControlFetTempRiseStage1Property); }
            set { SetValue(ControlFetTempRiseStage1Property, value); }
        }

        public string ControlMosfetVendorStage1
        {
            get { return (string)GetValue(ControlMosfetVendorStage1Property); }
            set { SetValue(ControlMosfetVendorStage1Property, value); }
        }
        public string ControlMosfetUserNoteStage1
        {
            get { return (string)GetValue(ControlMosfetUserNoteStage1Property); }
            set { SetValue(ControlMosfetUserNoteStage1Property, value); }
        }
        public double VdssControlStage1
        {
            get { return (double)GetValue(VdssControlStage1Property); }
            set { SetValue(VdssControlStage1Property, value); }
        }
        public double VdiodeControlStage1
        {
            get { return (double)GetValue(VdiodeControlStage1Property); }
            set { SetValue(VdiodeControlStage1Property, value); }
        }
        public string ControlMosfetPartNameStage1
        {
            get { return (string)GetValue(ControlMosfetPartNameStage1Property); }
            set { SetValue(ControlMosfetPartNameStage1Property, value); }
        }
        public double NumOfControlMosfetsStage1
        {
            get { return (double)GetValue(NumOfControlMosfetsStage1Property); }
            set { SetValue(NumOfControlMosfetsStage1Property, value); }
        }
        /// <summary>
        /// The last Rds computed for the stage-1 control FET. UpdateAllRailsMosfetsRdsOnValues
        /// reads it as the starting point of the fallback and writes every new result back here.
        /// </summary>
        public double RdsControlStage1
        {
            get { return (double)GetValue(RdsControlStage1Property); }
            set { SetValue(RdsControlStage1Property, value); }
        }
        /// <summary>
        /// The first datasheet Rds/Vgs pair. A zero here or in Vgs1 makes the update use the slope
        /// fallback.
        /// </summary>
        public double RdsOn1ControlStage1
        {
            get { return (double)GetValue(RdsOn1ControlStage1Property); }
            set { SetValue(RdsOn1ControlStage1Property, value); }
        }
        public double Vgs1ControlStage1
        {
            get { return (double)GetValue(Vgs1ControlStage1Property); }
            set { SetValue(Vgs1ControlStage1Property, value); }
        }
        public double Vgs2ControlStage1
        {
            get { return (double)GetValue(Vgs2ControlStage1Property); }
            set { SetValue(Vgs2ControlStage1Property, value); }
        }
        /// <summary>
        /// Slope cache for the fallback. Zero means it has not been computed yet, and any non-zero
        /// value is reused unchanged by later updates.
        /// </summary>
        public double RdsControlStage1Slope
        {
            get { return (double)GetValue(RdsControlStage1SlopeProperty); }
            set { SetValue(RdsControlStage1SlopeProperty, value); }
        }
        public double QgControlStage1
        {
            get { return (double)GetValue(QgControlStage1Property); }
            set { SetValue(QgControlStage1Property, value); }
        }
        public double QgsControlStage1
        {
            get { return (double)GetValue(QgsControlStage1Property); }
            set { SetValue(QgsControlStage1Property, value); }
        }
        public double QgdControlStage1
        {
            get { return (double)GetValue(QgdControlStage1Property); }
            set { SetValue(QgdControlStage1Property, value); }
        }
        public double CossControlStage1
        {
            get { return (double)GetValue(CossControlStage1Property); }
            set { SetValue(CossControlStage1Property, value); }
        }
        /// <summary>
        /// The second datasheet Rds. It also serves as the Rds at the fixed 10 V reference when the
        /// fallback slope is first computed.
        /// </summary>
        public double RdsOn2ControlStage1
        {
            get { return (double)GetValue(RdsOn2ControlStage1Property); }
            set { SetValue(RdsOn2ControlStage1Property, value); }
        }
        public double Qg2ControlStage1
        {
            get { return (double)GetValue(Qg2ControlStage1Property); }
            set { SetValue(Qg2ControlStage1Property, value); }
        }
        public double VmillerControlStage1
        {
            get { return (double)GetValue(VmillerControlStage1Property); }
            set { SetValue(VmillerControlStage1Property, value); }
        }
        public double VthControlStage1
        {
            get { return (double)GetValue(VthControlStage1Property); }
            set { SetValue(VthControlStage1Property, value); }
        }
        public double RgateControlStage1
        {
            get { return (double)GetValue(RgateControlStage1Property); }
            set { SetValue(RgateControlStage1Property, value); }
        }
        public string ControlMosfetPackageStage1
        {
            get { return (string)GetValue(ControlMosfetPackageStage1Property); }
            set { SetValue(ControlMosfetPackageStage1Property, value); }
        }
        /// <summary>
        /// The Rds update writes Rdson on the controlMOSparaStage1 field, not through this
        /// property.
        /// </summary>
        public MOSFETpara ControlMOSparaStage1
        {
            get { return (MOSFETpara)GetValue(ControlMOSparaStage1Property); }
            set { SetValue(ControlMOSparaStage1Property, value); }
        }
        public double LengthControlStage1
        {
            get { return (double)GetValue(LengthControlStage1Property); }
            set { SetValue(LengthControlStage1Property, value); }
        }
        public double WidthControlStage1
        {
            get { return (double)GetValue(WidthControlStage1Property); }
            set { SetValue(WidthControlStage1Property, value); }
        }
        public double HeightControlStage1
        {
            get { return (double)GetValue(HeightControlStage1Property); }
            set { SetValue(HeightControlStage1Property, value); }
        }

        /// <summary>
        /// Stage-1 sync FET thermal impedance and temperature rise, parallel to the control FET
        /// properties above.
        /// </summary>
        public double SyncFetThermalImpedanceStage1
        {
            get { return (double)GetValue(SyncFetThermalImpedanceStage1Property); }
            set { SetValue(SyncFetThermalImpedanceStage1Property, value); }
        }
        public double SyncFetTempRiseStage1
        {
            get { return (double)GetValue(SyncFetTempRiseStage1Property); }
            set { SetValue(SyncFetTempRiseStage1Property, value); }
        }

        /// <summary>
        /// The stage-1 sync FET vendor name. The getter casts to string, matching the control FET's
        /// vendor property.
        /// </summary>
        public string SyncMosfetVendorStage1
        {
            get { return (string)GetValue(SyncMosfetVendorStage1Property); }
            set { SetValue(SyncMosfetVendorStage1Property, value); }
        }
    } //-----------------------------------------------------
}
