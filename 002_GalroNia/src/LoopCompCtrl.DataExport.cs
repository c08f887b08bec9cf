/*
 * Writes the loop analysis plots of LoopCompCtrl to disk and to Excel, and starts or cancels the
 * load transient simulation. Four export handlers each do the same things for their own numbered
 * data set (2 to 5). Each one copies its frequency, gain and phase arrays into string arrays,
 * writes a tab-separated text file, and can then start a BackgroundWorker. That worker's DoWork
 * hands the string arrays to LoadDataInExcel, its ProgressChanged moves a progress bar, and its
 * RunWorkerCompleted reports the result. The simulation handler packs the output rail data into
 * one positional list and runs m_backgroundWorker2 with it, or cancels that worker if it is
 * already running.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Globalization; // get current locale so that export to excel has right " " and " )
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;

using System.Numerics;

using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Threading;
using MathNet.Numerics;



namespace GalroNia           // Power supply name space group
{
    public partial class LoopCompCtrl : System.Windows.Controls.Control
    {

        /// <summary>
        /// Exports data set 2 (feedback). Nothing happens unless the user accepts the save dialog.
        /// The file is written before the Excel question is asked, so answering No still leaves a
        /// complete text file.
        /// </summary>
        private void butExportFeedbackData_Click(object sender, RoutedEventArgs e)
        {

            // ********** Open save file Dialogue Box to setup what name the file should be saved as ***********
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = "Vout_Feedback_Export_FileName"; // Default file name
            // The dialog starts in User\Exported below the application's base directory, so every
            // export shares one default folder.
            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"User\Exported\";
            dlg.DefaultExt = ".text"; // Default file extension
            dlg.Filter = "Text documents (.txt)|*.txt"; // Filter files by extension
            dlg.Title = "Export Output Feedback Data";

            // Show open file dialog box 
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results 
            if (result == true)
            {
                // copy chart data to a an array so that we can print it using the console out
                int i = 0, j = 0, k = 0;
                // Fills the string arrays that backgroundWorker1B_DoWork later writes to Excel, so
                // this copy must finish before the worker starts. The default ToString uses the
                // current culture, so 1234.5 becomes "1234,5" under a culture that uses a decimal
                // comma. Each string array must be at least as long as its source array, or the
                // indexer throws.
                foreach (double data1 in GainY2)
                {
                    GainYStringArray2[i++] = data1.ToString();
                }
                foreach (double data1 in PhaseY2)
                {
                    PhaseYStringArray2[j++] = data1.ToString();
                }
                foreach (double data1 in AxisX2)
                {
                    AxisXStringArray2[k++] = data1.ToString();
                }

                // The StreamWriter(path) constructor creates the file or overwrites an existing
                // one, so exporting again to the same name replaces the earlier contents.
                using (StreamWriter writetext = new StreamWriter(dlg.FileName))
                {
                    // The culture name, for example "en-US", goes into a fourth header column. The
                    // "E" format used below takes its decimal separator from this culture, so a
                    // reader of the file can tell how to parse the numbers.
                    String userCultureInfo = System.Globalization.CultureInfo.CurrentCulture.Name;

                    writetext.WriteLine(
                    String.Format("{0}\t{1}\t{2}\t{3}",
                    "Frequency",
                    "Mag [B/A]",
                    "Phase [B-A]",
                     userCultureInfo));


                    // AxisX2 sets the row count, so GainY2 and PhaseY2 must have at least as many
                    // elements, because they are read at the same index s.
                    for (int s = 0; s < AxisX2.Length; s++)
                    {

                        String[] axisx = new String[100];
                        // "E" gives six decimals and a three-digit exponent, and the sign is
                        // written only for negative numbers, so "+" is added to positive values.
                        // Then 1000.0 becomes "+1.000000E+003" and -45.0 stays "-4.500000E+001".
                        // Zero fails the "> 0" test and gets no sign.
                        if (AxisX2[s] > 0) axisx[s] = "+" + AxisX2[s].ToString("E"); else axisx[s] = AxisX2[s].ToString("E");
                        
                        String[] gaindata = new String[100];
                        if (GainY2[s] > 0)  gaindata[s] = "+" + GainY2[s].ToString("E");  else gaindata[s] = GainY2[s].ToString("E");
                        
                        String[] phasedata= new String[100];
                        if (PhaseY2[s] > 0) phasedata[s] = "+" + PhaseY2[s].ToString("E"); else phasedata[s] = PhaseY2[s].ToString("E");

                        // Each data row has three tab-separated fields, one fewer than the header,
                        // which also carries the culture name.
                        writetext.WriteLine(string.Format("{0}\t{1}\t{2}", axisx[s], gaindata[s], phasedata[s]));
                    }
                    writetext.Close();
                    writetext.Dispose();
                }


                // The Excel load reads the string arrays filled above, not the file just written,
                // so its cells hold default ToString text rather than the "E" format.
                DialogResult prompt = System.Windows.Forms.MessageBox.Show("Would you like to load this data in MS Excel?",
                                      "Exporting Output Impedance Data",
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question);

                if (prompt == System.Windows.Forms.DialogResult.Yes)
                {
                    DialogResult window = System.Windows.Forms.MessageBox.Show("Excel will open after loading is complete, this may take a moment. Continue?",
                                          "Load data to MS Excel",
                                           MessageBoxButtons.OKCancel,
                                           MessageBoxIcon.Information);
                    // Choosing Cancel here, or No in the previous prompt, ends the handler. The
                    // text file remains as written.
                    if (window == System.Windows.Forms.DialogResult.OK)
                    {
                        // The worker is only started when backgroundWorker1B is not still busy from an
                        // earlier load.
                        if (!backgroundWorker1B.IsBusy)
                            backgroundWorker1B.RunWorkerAsync();  //run my Excel output background worker

                    }

                }

            }






        }

        /// <summary>
        /// Same sequence as the feedback export, but for data set 3 (output impedance). It uses
        /// GainY3, PhaseY3, AxisX3 and their string arrays, and the Excel step runs on
        /// backgroundWorker1C.
        /// </summary>
        private void butExportOutputImpedanceData_Click(object sender, RoutedEventArgs e)
        {

            // ********** Open save file Dialogue Box to setup the file name to be saved as ***********
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = "Zo_Export_FileName"; // Default file name
            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"User\Exported\";
            dlg.DefaultExt = ".text"; // Default file extension
            dlg.Filter = "Text documents (.txt)|*.txt"; // Filter files by extension
            dlg.Title = "Export Output Impedance Data";

            // Show open file dialog box 
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results 
            if (result == true)
            {
                // copy chart data to a an array so that we can print it using the console out
                int i = 0, j = 0, k = 0;
                // These string copies feed backgroundWorker1C_DoWork. They are refreshed on every
                // accepted export, so Excel always gets the data as of the last save.
                foreach (double data1 in GainY3)
                {
                    GainYStringArray3[i++] = data1.ToString();
                }
                foreach (double data1 in PhaseY3)
                {
                    PhaseYStringArray3[j++] = data1.ToString();
                }
                foreach (double data1 in AxisX3)
                {
                    AxisXStringArray3[k++] = data1.ToString();
                }

                using (StreamWriter writetext = new StreamWriter(dlg.FileName))
                {
                    String userCultureInfo = System.Globalization.CultureInfo.CurrentCulture.Name;

                    writetext.WriteLine(
                    String.Format("{0}\t{1}\t{2}\t{3}",
                    "Frequency",
                    "Mag [B/A]",
                    "Phase [B-A]",
                     userCultureInfo));


                    // AxisX3 decides how many rows are written, and GainY3 and PhaseY3 are indexed
                    // in step with it.
                    for (int s = 0; s < AxisX3.Length; s++)
                    {

                        String[] axisx = new String[100];
                        // Positive values get an explicit "+", so every field starts with a sign
                        // character except exact zeros.
                        if (AxisX3[s] > 0) axisx[s] = "+" + AxisX3[s].ToString("E"); else axisx[s] = AxisX3[s].ToString("E");
                        
                        String[] gaindata = new String[100];
                        if (GainY3[s] > 0) gaindata[s] = "+" + GainY3[s].ToString("E"); else gaindata[s] = GainY3[s].ToString("E");
                        
                        String[] phasedata = new String[100];
                        if (PhaseY3[s] > 0) phasedata[s] = "+" + PhaseY3[s].ToString("E"); else phasedata[s] = PhaseY3[s].ToString("E");

                        writetext.WriteLine(string.Format("{0}\t{1}\t{2}", axisx[s], gaindata[s], phasedata[s]));
                    }
                    writetext.Close();
                    writetext.Dispose();
                }


                // The Excel prompt comes after the using block has closed the file, so the file on
                // disk is complete before any loading starts.
                DialogResult prompt = System.Windows.Forms.MessageBox.Show("Would you like to load this data in MS Excel?",
                                      "Exporting Output Impedance Data",
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question);

                if (prompt == System.Windows.Forms.DialogResult.Yes)
                {
                    DialogResult window = System.Windows.Forms.MessageBox.Show("Excel will open after loading is complete, this may take a moment. Continue?",
                                          "Load data to MS Excel",
                                           MessageBoxButtons.OKCancel,
                                           MessageBoxIcon.Information);
                    if (window == System.Windows.Forms.DialogResult.OK)
                    {
                        // This is skipped if backgroundWorker1C is already running.
                        if (!backgroundWorker1C.IsBusy)
                            backgroundWorker1C.RunWorkerAsync();  //run my Excel output background worker

                    }

                }

            }




        }

        /// <summary>
        /// Exports data set 4 (control to Vout) the same way. It uses the GainY4, PhaseY4 and
        /// AxisX4 arrays and backgroundWorker1D for the optional Excel load.
        /// </summary>
        private void butExportIthToVoutData_Click(object sender, RoutedEventArgs e)
        {
            // ********** Open save file Dialogue Box to setup the file name to be saved as ***********
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = "IthToVout_Export_FileName"; // Default file name
            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"User\Exported\";
            dlg.DefaultExt = ".text"; // Default file extension
            dlg.Filter = "Text documents (.txt)|*.txt"; // Filter files by extension
            dlg.Title = "Export Control To Vout Data";

            // Show open file dialog box 
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results 
            if (result == true)
            {
                // copy chart data to a an array so that we can print it using the console out
                int i = 0, j = 0, k = 0;
                // These string arrays are what backgroundWorker1D_DoWork sends to Excel. They are
                // filled with culture-formatted default ToString text.
                foreach (double data1 in GainY4)
                {
                    GainYStringArray4[i++] = data1.ToString();
                }
                foreach (double data1 in PhaseY4)
                {
                    PhaseYStringArray4[j++] = data1.ToString();
                }
                foreach (double data1 in AxisX4)
                {
                    AxisXStringArray4[k++] = data1.ToString();
                }

                using (StreamWriter writetext = new StreamWriter(dlg.FileName))
                {
                    String userCultureInfo = System.Globalization.CultureInfo.CurrentCulture.Name;

                    writetext.WriteLine(
                    String.Format("{0}\t{1}\t{2}\t{3}",
                    "Frequency",
                    "Mag [B/A]",
                    "Phase [B-A]",
                     userCultureInfo));


                    // One line is written per AxisX4 element, and the matching GainY4 and PhaseY4
                    // entries share its index.
                    for (int s = 0; s < AxisX4.Length; s++)
                    {

                        String[] axisx = new String[100];
                        // A "+" is added only when the value is strictly positive. For example,
                        // 0.5 is written as "+5.000000E-001".
                        if (AxisX4[s] > 0) axisx[s] = "+" + AxisX4[s].ToString("E"); else axisx[s] = AxisX4[s].ToString("E");
                        
                        String[] gaindata = new String[100];
                        if (GainY4[s] > 0) gaindata[s] = "+" + GainY4[s].ToString("E"); else gaindata[s] = GainY4[s].ToString("E");
                        
                        String[] phasedata = new String[100];
                        if (PhaseY4[s] > 0) phasedata[s] = "+" + PhaseY4[s].ToString("E"); else phasedata[s] = PhaseY4[s].ToString("E");

                        writetext.WriteLine(string.Format("{0}\t{1}\t{2}", axisx[s], gaindata[s], phasedata[s]));
                    }
                    writetext.Close();
                    writetext.Dispose();
                }


                // The Excel load is offered only after a successful save. Cancelling the save
                // dialog skips this prompt completely.
                DialogResult prompt = System.Windows.Forms.MessageBox.Show("Would you like to load this data in MS Excel?",
                                      "Exporting Output Impedance Data",
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question);

                if (prompt == System.Windows.Forms.DialogResult.Yes)
                {
                    DialogResult window = System.Windows.Forms.MessageBox.Show("Excel will open after loading is complete, this may take a moment. Continue?",
                                          "Load data to MS Excel",
                                           MessageBoxButtons.OKCancel,
                                           MessageBoxIcon.Information);
                    if (window == System.Windows.Forms.DialogResult.OK)
                    {
                        // This is skipped if backgroundWorker1D is already running.
                        if (!backgroundWorker1D.IsBusy)
                            backgroundWorker1D.RunWorkerAsync();  //run my Excel output background worker

                    }

                }

            }

            



        }


        /// <summary>
        /// Exports data set 5 (compensator) the same way. It uses GainY5, PhaseY5 and AxisX5, and
        /// backgroundWorker1E does the Excel load.
        /// </summary>
        private void butExportCompensatorData_Click(object sender, RoutedEventArgs e)
        {
            // ********** Open save file Dialogue Box to setup the file name to be saved as ***********
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = "Compensator_Export_FileName"; // Default file name
            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"User\Exported\";
            dlg.DefaultExt = ".text"; // Default file extension
            dlg.Filter = "Text documents (.txt)|*.txt"; // Filter files by extension
            dlg.Title = "Export Compensator Data";
           
            // Show open file dialog box 
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results 
            if (result == true)
            {
                // copy chart data to a an array so that we can print it using the console out
                int i = 0, j = 0, k = 0;
                // These string arrays are handed to LoadDataInExcel by backgroundWorker1E_DoWork.
                // Their length, not AxisX5's, decides how many Excel rows are filled.
                foreach (double data1 in GainY5)
                {
                    GainYStringArray5[i++] = data1.ToString();
                }
                foreach (double data1 in PhaseY5)
                {
                    PhaseYStringArray5[j++] = data1.ToString();
                }
                foreach (double data1 in AxisX5)
                {
                    AxisXStringArray5[k++] = data1.ToString();
                }

                using (StreamWriter writetext = new StreamWriter(dlg.FileName))
                {
                    String userCultureInfo = System.Globalization.CultureInfo.CurrentCulture.Name;

                    writetext.WriteLine(
                    String.Format("{0}\t{1}\t{2}\t{3}",
                    "Frequency",
                    "Mag [B/A]",
                    "Phase [B-A]",
                     userCultureInfo));


                    // AxisX5 sets the number of rows in the text file. The gain and phase arrays
                    // are indexed at the same position s.
                    for (int s = 0; s < AxisX5.Length; s++)
                    {

                        String[] axisx = new String[100];
                        // Negative values already carry "-" from the "E" format, so only values
                        // above zero get a "+" added.
                        if (AxisX5[s] > 0) axisx[s] = "+" + AxisX5[s].ToString("E"); else axisx[s] = AxisX5[s].ToString("E");
                        
                        String[] gaindata = new String[100];
                        if (GainY5[s] > 0) gaindata[s] = "+" + GainY5[s].ToString("E"); else gaindata[s] = GainY5[s].ToString("E");
                        
                        String[] phasedata = new String[100];
                        if (PhaseY5[s] > 0) phasedata[s] = "+" + PhaseY5[s].ToString("E"); else phasedata[s] = PhaseY5[s].ToString("E");

                        writetext.WriteLine(string.Format("{0}\t{1}\t{2}", axisx[s], gaindata[s], phasedata[s]));
                    }
                    writetext.Close();
                    writetext.Dispose();
                }


                // The two-step confirmation, Yes and then OK, means the slow Excel load starts
                // only after two explicit answers.
                DialogResult prompt = System.Windows.Forms.MessageBox.Show("Would you like to load this data in MS Excel?",
                                      "Exporting Output Impedance Data",
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question);

                if (prompt == System.Windows.Forms.DialogResult.Yes)
                {
                    DialogResult window = System.Windows.Forms.MessageBox.Show("Excel will open after loading is complete, this may take a moment. Continue?",
                                          "Load data to MS Excel",
                                           MessageBoxButtons.OKCancel,
                                           MessageBoxIcon.Information);
                    if (window == System.Windows.Forms.DialogResult.OK)
                    {
                        // This is skipped if backgroundWorker1E is already running.
                        if (!backgroundWorker1E.IsBusy)
                            backgroundWorker1E.RunWorkerAsync();  //run my Excel output background worker

                    }

                }

            }
        } // end private void butExportCompensatorData_Click

 

 

     






        /// <summary>
        /// The five loop-data exports load their columns (frequency, magnitude, phase, kept as
        /// text in the user's culture) into a new Excel workbook on these workers, row by row,
        /// and show Excel when done. Without Excel the error reaches RunWorkerCompleted.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Worker 1 uses the unsuffixed string arrays. The sender is the worker itself, so
            // LoadDataInExcel's progress reports go to backgroundWorker1_ProgressChanged.
            LoadDataInExcel((System.ComponentModel.BackgroundWorker)sender, AxisXStringArray, GainYStringArray, PhaseYStringArray);
        }

        /// <summary>
        /// Sends the data set 2 (feedback) strings. The arrays are read on the worker thread, so
        /// exporting set 2 again while this runs can change them mid-load.
        /// </summary>
        private void backgroundWorker1B_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            LoadDataInExcel((System.ComponentModel.BackgroundWorker)sender, AxisXStringArray2, GainYStringArray2, PhaseYStringArray2);
        }

        /// <summary>
        /// Sends the data set 3 (output impedance) strings filled by
        /// butExportOutputImpedanceData_Click.
        /// </summary>
        private void backgroundWorker1C_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            LoadDataInExcel((System.ComponentModel.BackgroundWorker)sender, AxisXStringArray3, GainYStringArray3, PhaseYStringArray3);
        }

        /// <summary>
        /// Sends the data set 4 (control to Vout) strings filled by butExportIthToVoutData_Click.
        /// </summary>
        private void backgroundWorker1D_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            LoadDataInExcel((System.ComponentModel.BackgroundWorker)sender, AxisXStringArray4, GainYStringArray4, PhaseYStringArray4);
        }

        /// <summary>
        /// Sends the data set 5 (compensator) strings filled by butExportCompensatorData_Click.
        /// </summary>
        private void backgroundWorker1E_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            LoadDataInExcel((System.ComponentModel.BackgroundWorker)sender, AxisXStringArray5, GainYStringArray5, PhaseYStringArray5);
        }

        /// <summary>
        /// Static helper shared by the five workers, so its only state is its arguments. axisX sets
        /// the row count, and gainY and phaseY are read at the same index, so they must be at least
        /// as long.
        /// </summary>
        private static void LoadDataInExcel(System.ComponentModel.BackgroundWorker worker, string[] axisX, string[] gainY, string[] phaseY)
        {
            // Each call starts its own Excel instance and new workbook. Nothing is saved, so the
            // user ends up with an unsaved workbook.
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook workbook = excelApp.Workbooks.Add(Type.Missing);
            // Excel's Cells is indexed from 1, with row first and column second.
            Microsoft.Office.Interop.Excel.Range cells = ((Microsoft.Office.Interop.Excel.Worksheet)workbook.ActiveSheet).Cells;
            cells[1, 1] = "Frequency";
            cells[1, 2] = "Mag [B/A]";
            cells[1, 3] = "Phase [B-A]";
            // Data rows start at row 2, below the header row. Index s goes to row s + 2, so s = 0
            // lands on row 2.
            for (int s = 0; s < axisX.Length; s++)
            {
                cells[s + 2, 1] = axisX[s];
                cells[s + 2, 2] = gainY[s];
                cells[s + 2, 3] = phaseY[s];
                // Integer arithmetic, with (s + 1) so the last row gives exactly 100. For 200
                // rows: s = 0 gives 100/200 = 0, s = 1 gives 1, and s = 199 gives 100. An empty
                // axisX never enters the loop, so this never divides by zero.
                worker.ReportProgress((s + 1) * 100 / axisX.Length);
            }
            // Excel is shown only after every row has been written, so the user never watches the
            // sheet fill in.
            excelApp.Visible = true;
        }

        /// <summary>
        /// BackgroundWorker raises ProgressChanged on the thread that called RunWorkerAsync, here
        /// the UI thread, so the progress bar can be set directly.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.progBar1.Value = e.ProgressPercentage;
        }



        /// <summary>
        /// Shows the data set 2 load progress, 0 to 100, on its own bar, so loads of different sets
        /// do not share a bar.
        /// </summary>
        private void backgroundWorker1B_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.progBar1B.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Shows the data set 3 load progress on progBar1C.
        /// </summary>
        private void backgroundWorker1C_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.progBar1C.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Shows the data set 4 load progress on progBar1D.
        /// </summary>
        private void backgroundWorker1D_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.progBar1D.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Shows the data set 5 load progress on progBar1E.
        /// </summary>
        private void backgroundWorker1E_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.progBar1E.Value = e.ProgressPercentage;
        }




        /// <summary>
        /// An exception thrown in DoWork, such as a COM failure when Excel cannot be started, is
        /// caught by BackgroundWorker and shows up here in e.Error. The same completion logic is
        /// repeated for each worker.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender,
    System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where an exception was thrown.
            if (e.Error != null)
            {
                // Exception.ToString includes the type, message and stack trace, so the box shows
                // the full details.
                System.Windows.Forms.MessageBox.Show("Error. Details: " + e.Error.ToString());
            }
            else
            {
                // Runs after Excel has been made visible, so both appear at about the same time.
                System.Windows.Forms.MessageBox.Show("Loading Complete");
            }

        }

        /// <summary>
        /// Completion handler for the data set 2 load. It shows the error or the done message
        /// exactly as worker 1 does.
        /// </summary>
        private void backgroundWorker1B_RunWorkerCompleted(object sender,
    System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where an exception was thrown.
            if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show("Error. Details: " + e.Error.ToString());
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Loading Complete");
            }

        }

        /// <summary>
        /// Completion handler for the data set 3 load. It has the same error or success handling.
        /// </summary>
        private void backgroundWorker1C_RunWorkerCompleted(object sender,
    System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where an exception was thrown.
            if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show("Error. Details: " + e.Error.ToString());
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Loading Complete");
            }

        }

        /// <summary>
        /// Completion handler for the data set 4 load. It has the same error or success handling.
        /// </summary>
        private void backgroundWorker1D_RunWorkerCompleted(object sender,
    System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where an exception was thrown.
            if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show("Error. Details: " + e.Error.ToString());
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Loading Complete");
            }

        }

        /// <summary>
        /// Completion handler for the data set 5 load. It has the same error or success handling.
        /// </summary>
        private void backgroundWorker1E_RunWorkerCompleted(object sender,
    System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where an exception was thrown.
            if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show("Error. Details: " + e.Error.ToString());
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Loading Complete");
            }

        }

        /// <summary>
        /// One button both starts and cancels. While m_backgroundWorker2 is busy, a click only asks
        /// it to stop, and a new run needs at least one bulk or ceramic output capacitor.
        /// </summary>
        private void butStartSimu_Click(object sender, RoutedEventArgs e)
        {
            // CancelAsync only sets CancellationPending, so the simulation stops only when its
            // DoWork checks that flag.
            if (this.m_backgroundWorker2.IsBusy)
                this.m_backgroundWorker2.CancelAsync();
            else if ((outputRailData.Numb < 1) && (outputRailData.Numc < 1))
                System.Windows.Forms.MessageBox.Show("Please Add Bulk or Ceramic Output Capacitors to the Design",
                    "Simulation Cancelled",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                    );
            else
            {
                // The old series, titles and strip lines are removed before a new run starts, so
                // the earlier transient's results do not stay on the chart.
                this.loadTransientChart.Series.Clear();
                this.loadTransientChart.Titles.Clear();
                // ChartAreas[1] is the second chart area, so loadTransientChart needs at least two
                // areas, or this indexer throws.
                this.loadTransientChart.ChartAreas[1].AxisY.StripLines.Clear();

                // By default the ceramic slots carry the external ceramic capacitor values
                // unchanged.
                Double myCoc = outputRailData.Coc;
                Double myESRc = outputRailData.ESRc;
                Double myESLc = outputRailData.ESLc;
                Double myNumc = outputRailData.Numc;

                Tuple<Double, Double, Double, Double> myTup = new Tuple<Double, Double, Double, Double>(myCoc, myESRc, myESLc, myNumc);
                // The internal output capacitor is merged only when the IC reports one and all
                // four of its values (C, ESR, ESL, count) are nonzero. A single zero leaves the
                // external values as they are.
                if ((outputRailData.icPara.HasInterOutputCap == true) && (outputRailData.intComponents.IntOutputC != 0 && outputRailData.intComponents.IntOutputESR != 0 && outputRailData.intComponents.IntOutputESL != 0 && outputRailData.intComponents.IntOutputCNum != 0))
                {
                    // The returned tuple follows the argument order: capacitance, ESR, ESL, count.
                    // Items 1 to 4 then replace the four ceramic values.
                    myTup = CombineIntAndExtCoutAndReturnEquivParams(outputRailData.intComponents.IntOutputC,
                            outputRailData.intComponents.IntOutputESR,
                            outputRailData.intComponents.IntOutputESL,
                            outputRailData.intComponents.IntOutputCNum,
                            outputRailData.Coc,
                            outputRailData.ESRc,
                            outputRailData.ESLc,
                            outputRailData.Numc);

                    myCoc = myTup.Item1;
                    myESRc = myTup.Item2;
                    myESLc = myTup.Item3;
                    myNumc = myTup.Item4;
                }

                // The entries have no names, so their position in the list is the only thing that
                // tells them apart. Adding, removing or reordering an entry shifts every later
                // one.
                List<Object> aList = new List<Object>();

                aList.Add(outputRailData.NomVin);
                aList.Add(outputRailData.OutputVol);
                aList.Add(outputRailData.OutputCur);
                aList.Add(outputRailData.Lo);
                aList.Add(outputRailData.SwitchingFreq);
                aList.Add(outputRailData.Rsense);
                aList.Add(outputRailData.DCR);

                aList.Add(outputRailData.SenseC);
                aList.Add(outputRailData.SenseRs);
                aList.Add(outputRailData.SenseRp);
                aList.Add(outputRailData.Cthp);
                // Each compensation part is followed by its internal counterpart from
                // intComponents: Cthp then IntCthp, Cth then IntCth, Rth then IntRth.
                aList.Add(outputRailData.intComponents.IntCthp);
                aList.Add(outputRailData.Cth);
                aList.Add(outputRailData.intComponents.IntCth);
                aList.Add(outputRailData.Rth);
                aList.Add(outputRailData.intComponents.IntRth);

                aList.Add(outputRailData.Cob);
                aList.Add(outputRailData.ESRb);
                aList.Add(outputRailData.ESLb);
                aList.Add(outputRailData.Numb);
                // These four slots carry the combined internal and external values whenever the
                // merge above ran, and the plain external ceramic values otherwise.
                aList.Add(myCoc);
                aList.Add(myESRc);
                aList.Add(myESLc);
                aList.Add(myNumc);

                aList.Add(outputRailData.icPara.SlopCompAbsVal);
                aList.Add(outputRailData.icPara.Vith);
                aList.Add(outputRailData.icPara.Gm);
                aList.Add(outputRailData.icPara.Vref);

                aList.Add(outputRailData.LoadStepLow);
                aList.Add(outputRailData.LoadStepHigh);
                aList.Add(outputRailData.LoadStepSlewRate);
                aList.Add(100);

                aList.Add(outputRailData.CurrentSensingConfigurationType);
                aList.Add(outputRailData.CompConfigurationType);

                aList.Add(outputRailData.icPara.CanDisableInterComp);
                aList.Add(outputRailData.icPara.HasInterComp);
                aList.Add(outputRailData.Ccomp);
                aList.Add(outputRailData.Ilim);

                aList.Add(outputRailData.icPara.IlimOfSlopeCompSlope);
                aList.Add(outputRailData.RfbTopActual);
                aList.Add(outputRailData.RfbBotActual);
                aList.Add(outputRailData.CfbTopActual);
                aList.Add(outputRailData.CfbBotActual);

                aList.Add(outputRailData.icPara.Roth);
                // The IoutProgType value is cast to double, so that slot holds a boxed double
                // instead of the enum itself.
                aList.Add((double)outputRailData.icPara.IoutProgType);
                aList.Add(this.outputRailData.IlimRangeSelectedMaxValue);

                // take off the start in the end of this button when selected
                System.Windows.Controls.Button butStart = this.Template.FindName("ButStartSimu", this) as System.Windows.Controls.Button;

                // While the run is active the button reads "Cancel" in bold red. A second click
                // then takes the IsBusy branch and asks the worker to cancel.
                butStart.Content = "Cancel";
                butStart.Foreground = Brushes.Red;
                butStart.FontWeight = FontWeights.Bold;

                // The list arrives in m_backgroundWorker2's DoWork as e.Argument, typed as object.
                this.m_backgroundWorker2.RunWorkerAsync(aList);

            }
        }
    }
}
