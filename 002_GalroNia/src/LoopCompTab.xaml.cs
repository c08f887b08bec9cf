/*
 * Handles the buttons of a loop-compensation control that import and clear measured
 * frequency-response data, and refreshes the rail's plots. Each import handler lets the user pick
 * a text file. It splits the file into tab- and line-separated tokens and drops the header words
 * and an optional culture name taken from the first line. It then groups the remaining tokens
 * three at a time into frequency, magnitude and phase arrays for a plot method. Format, argument
 * and overflow errors show a message box instead of plotting. UpdateValuesAndPlots uses the shared
 * outputRailData and designWindow fields to recompute mode, plots and circuit parameters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Windows.Media.Media3D;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Security.AccessControl;



namespace GalroNia
{
    /// <summary>
    /// Interaction logic for LoopCompTab.xaml
    /// </summary>
    public partial class LoopCompCtrl : System.Windows.Controls.Control
    {
        //objects
        OutputRailData outputRailData;
        
        //others
        DesignWindow designWindow;



        /// <summary>
        /// Imports a three-column response (frequency, magnitude, phase) from a user-chosen file
        /// and passes it to plotImportedOutputImpedanceData; nothing is plotted if the dialog is
        /// cancelled or a caught parsing error occurs.
        /// </summary>
        private void butImportOutputImpedanceData_Click(object sender, RoutedEventArgs e)
        {
            
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".text";

            // AppDomain's BaseDirectory ends with a directory separator, so plain concatenation
            // yields the User\Exported folder beneath the application directory.
            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "User\\Exported\\";
            dlg.Filter = "Text documents (.txt)|*.txt|Ridley data files (.dat)|*.dat";
            dlg.Title = "Import Loop Gain Data";
            // ShowDialog returns a nullable bool; only an explicit true continues, so Cancel or
            // closing the dialog does nothing.
            bool? dataSelected = dlg.ShowDialog();

            if (dataSelected == true)
            {
                
                // The file is read twice: here in full for the data tokens, and below for its
                // first line alone, which may carry a culture name ahead of the column header.
                StreamReader sr1 = new StreamReader(dlg.FileName, System.Text.Encoding.Default);              
                string whole_file1 = sr1.ReadToEnd();
                sr1.Close(); sr1.Dispose();

                StreamReader sr2 = new StreamReader(dlg.FileName, System.Text.Encoding.Default);              
                // ReadLine returns null for an empty file; the empty-string fallback gives an
                // empty parts array and so the TryParse path.
                string firstLine = sr2.ReadLine() ?? "";
                sr2.Close(); sr2.Dispose();
                try
                {
                // Splitting by tab, line breaks and the full header text leaves only the extra
                // tokens: a first line "de-DE\tFrequency\tMag [B/A]\tPhase [B-A]" gives parts =
                // {"de-DE"}, while a line holding just the header gives no parts.
                var parts = firstLine.Split(new string[] { "\t", "\r", "\n", "Frequency\tMag [B/A]\tPhase [B-A]" }, StringSplitOptions.RemoveEmptyEntries);

                bool needToTry = false;
                string whichLocalisation;


                if (parts.Count() > 0)
                    whichLocalisation = parts[0];
                else
                {
                    whichLocalisation = System.Globalization.CultureInfo.CurrentCulture.Name;
                    needToTry = true;  //because if you want to use TryParse, you need to set the NumberStyles & Culture 
                }

                // Splitting the whole file also removes the header words and every occurrence of
                // the culture name, leaving numbers in row order: frequency, magnitude, phase,
                // frequency, and so on. When there is no tag, the current culture's name is
                // removed instead.
                string[] fileData = whole_file1.Split(new string[] { "\t", "\r", "\n", "Frequency", "Mag [B/A]", "Phase [B-A]", whichLocalisation }, StringSplitOptions.RemoveEmptyEntries);


                // Integer division drops an incomplete last row: 10 tokens give 3 points, and the
                // tenth token is ignored.
                int numOfPoints = (int)(fileData.Length / 3 );
                string[] strFreq = new string[numOfPoints];
                string[] strMag = new string[numOfPoints];
                string[] strPhaseA = new string[numOfPoints];                

                for (int i = 0; i < numOfPoints; i++)
                {
                    // i + i * 2 equals 3i, so point i takes tokens 3i, 3i+1 and 3i+2; for i = 2
                    // those are tokens 6, 7 and 8.
                    strFreq[i] = fileData[i + i * 2];
                    strMag[i] = fileData[i + i * 2 + 1];
                    strPhaseA[i] = fileData[i + i * 2 + 2];                    
                }


                double[] Mag = new double[strMag.Length];
                double[] PhaseLGreject = new double[strPhaseA.Length];
                double[] Freq = new double[strFreq.Length];
                int magIndex = 0;
                int phaseIndex = 0;
                int freqIndex = 0;

                foreach (string magcurrent in strMag)
                {                    
                    // In the TryParse branch a token that fails leaves 0 in Mag without an
                    // exception, and the index still advances because it is incremented inside the
                    // out argument. In the Convert branch a bad token throws FormatException, and
                    // control jumps to the catch.
                    if (needToTry)
                        Double.TryParse(magcurrent, NumberStyles.Any, CultureInfo.InvariantCulture, out Mag[magIndex++]);
                    else
                        Mag[magIndex++] = Convert.ToDouble(magcurrent, CultureInfo.GetCultureInfo(whichLocalisation));
                }

                // Phase is parsed the same way with its own index, so element k of every array
                // belongs to the same point.
                foreach (string phasecurrent in strPhaseA)
                {                    
                    if (needToTry)
                        Double.TryParse(phasecurrent, NumberStyles.Any, CultureInfo.InvariantCulture, out PhaseLGreject[phaseIndex++]);
                    else
                        PhaseLGreject[phaseIndex++] = Convert.ToDouble(phasecurrent, CultureInfo.GetCultureInfo(whichLocalisation));
                }

                // Frequency follows the same rule, so all three arrays end with numOfPoints
                // values.
                foreach (string freqcurrent in strFreq)
                {  
                    if (needToTry)
                        Double.TryParse(freqcurrent, NumberStyles.Any, CultureInfo.InvariantCulture, out Freq[freqIndex++]);
                    else
                        Freq[freqIndex++] = Convert.ToDouble(freqcurrent, CultureInfo.GetCultureInfo(whichLocalisation));
                }


                 // The plot call comes only after all three arrays are parsed, so a caught failure
                 // never plots partial data.
                 plotImportedOutputImpedanceData(Freq, Mag, PhaseLGreject);
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is OverflowException)
                {
                    // Only format, argument (including an unknown culture name) and overflow
                    // exceptions are handled; the message appends the exception text.
                    MessageBox.Show("The selected file could not be read as output impedance data.\n" + ex.Message, "Import Output Impedance Data");
                }


            }
        }



        /// <summary>
        /// Parses the file exactly as the output impedance import does and sends the arrays to
        /// plotImportedIthToVoutData.
        /// </summary>
        private void butImportIthToVoutData_Click(object sender, RoutedEventArgs e)
        {
            
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".text";

            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "User\\Exported\\";
            dlg.Filter = "Text documents (.txt)|*.txt|Ridley data files (.dat)|*.dat";
            dlg.Title = "Import Control to Vout Data";
            bool? dataSelected = dlg.ShowDialog();

            // As above, only an explicit true from the dialog continues.
            if (dataSelected == true)
            {             
                StreamReader sr1 = new StreamReader(dlg.FileName, System.Text.Encoding.Default);              
                string whole_file1 = sr1.ReadToEnd();
                sr1.Close(); sr1.Dispose();

                StreamReader sr2 = new StreamReader(dlg.FileName, System.Text.Encoding.Default);              
                // An empty file yields no first line, which selects TryParse with the invariant
                // culture.
                string firstLine = sr2.ReadLine() ?? "";
                sr2.Close(); sr2.Dispose();
                try
                {
                // Tokens left after removing the header from the first line select the culture, as
                // in the output impedance import.
                var parts = firstLine.Split(new string[] { "\t", "\r", "\n", "Frequency\tMag [B/A]\tPhase [B-A]" }, StringSplitOptions.RemoveEmptyEntries);

                bool needToTry = false;
                string whichLocalisation;


                if (parts.Count() > 0)
                    whichLocalisation = parts[0];
                else
                {
                    whichLocalisation = System.Globalization.CultureInfo.CurrentCulture.Name;
                    needToTry = true;  //because if you want to use TryParse, you need to set the NumberStyles & Culture 
                }

                // Header words and the culture name are stripped so that only numeric tokens
                // remain.
                string[] fileData = whole_file1.Split(new string[] { "\t", "\r", "\n", "Frequency", "Mag [B/A]", "Phase [B-A]", whichLocalisation }, StringSplitOptions.RemoveEmptyEntries);
 

                // Here too, one or two trailing tokens that do not complete a row are ignored.
                int numOfPoints = (int)(fileData.Length / 3 );
                string[] strFreq = new string[numOfPoints];
                string[] strMag = new string[numOfPoints];
                string[] strPhaseA = new string[numOfPoints];                

                for (int i = 0; i < numOfPoints; i++)
                {
                    strFreq[i] = fileData[i + i * 2];
                    strMag[i] = fileData[i + i * 2 + 1];
                    strPhaseA[i] = fileData[i + i * 2 + 2];                    
                }

                double[] Mag = new double[strMag.Length];
                double[] PhaseLGreject = new double[strPhaseA.Length];
                double[] Freq = new double[strFreq.Length];
                int magIndex = 0;
                int phaseIndex = 0;
                int freqIndex = 0;

                foreach (string magcurrent in strMag)
                {                    
                    // A failed TryParse stores 0; the Convert path throws and ends the import in
                    // the catch.
                    if (needToTry)
                        Double.TryParse(magcurrent, NumberStyles.Any, CultureInfo.InvariantCulture, out Mag[magIndex++]);
                    else
                        Mag[magIndex++] = Convert.ToDouble(magcurrent, CultureInfo.GetCultureInfo(whichLocalisation));
                }

                foreach (string phasecurrent in strPhaseA)
                {                    
                    if (needToTry)
                        Double.TryParse(phasecurrent, NumberStyles.Any, CultureInfo.InvariantCulture, out PhaseLGreject[phaseIndex++]);
                    else
                        PhaseLGreject[phaseIndex++] = Convert.ToDouble(phasecurrent, CultureInfo.GetCultureInfo(whichLocalisation));
                }

                foreach (string freqcurrent in strFreq)
                {  
                    if (needToTry)
                        Double.TryParse(freqcurrent, NumberStyles.Any, CultureInfo.InvariantCulture, out Freq[freqIndex++]);
                    else
                        Freq[freqIndex++] = Convert.ToDouble(freqcurrent, CultureInfo.GetCultureInfo(whichLocalisation));
                }


                 // The arrays reach the plot only if every Convert call succeeded.
                 plotImportedIthToVoutData(Freq, Mag, PhaseLGreject);
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is OverflowException)
                {
                    // Reports the same three exception kinds with this import's own caption.
                    MessageBox.Show("The selected file could not be read as control to Vout data.\n" + ex.Message, "Import Control to Vout Data");
                }


            }
        }

        /// <summary>
        /// Same parsing again; the arrays are passed to plotImportedCompensatorData.
        /// </summary>
        private void butImportCompensatorData_Click(object sender, RoutedEventArgs e)
        {
            
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".text";

            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "User\\Exported\\";
            dlg.Filter = "Text documents (.txt)|*.txt|Ridley data files (.dat)|*.dat";
            dlg.Title = "Import Control to Vout Data";
            bool? dataSelected = dlg.ShowDialog();

            if (dataSelected == true)
            {
                
                // The full text is read for data tokens and the first line is read separately for
                // the culture tag.
                StreamReader sr1 = new StreamReader(dlg.FileName, System.Text.Encoding.Default);              
                string whole_file1 = sr1.ReadToEnd();
                sr1.Close(); sr1.Dispose();

                StreamReader sr2 = new StreamReader(dlg.FileName, System.Text.Encoding.Default);              
                string firstLine = sr2.ReadLine() ?? "";
                sr2.Close(); sr2.Dispose();
                try
                {
                // A first line holding only the header gives no parts and thus the TryParse path.
                var parts = firstLine.Split(new string[] { "\t", "\r", "\n", "Frequency\tMag [B/A]\tPhase [B-A]" }, StringSplitOptions.RemoveEmptyEntries);

                bool needToTry = false;
                string whichLocalisation;


                if (parts.Count() > 0)
                    whichLocalisation = parts[0];
                else
                {
                    whichLocalisation = System.Globalization.CultureInfo.CurrentCulture.Name;
                    needToTry = true;  //because if you want to use TryParse, you need to set the NumberStyles & Culture 
                }

                // Token order after the split is frequency, magnitude, phase for each row.
                string[] fileData = whole_file1.Split(new string[] { "\t", "\r", "\n", "Frequency", "Mag [B/A]", "Phase [B-A]", whichLocalisation }, StringSplitOptions.RemoveEmptyEntries);


                // Integer division: 7 tokens give 2 points, and the seventh token is dropped.
                int numOfPoints = (int)(fileData.Length / 3 );
                string[] strFreq = new string[numOfPoints];
                string[] strMag = new string[numOfPoints];
                string[] strPhaseA = new string[numOfPoints];


                for (int i = 0; i < numOfPoints; i++)
                {
                    // Point i reads tokens 3i, 3i+1 and 3i+2, as in the other imports.
                    strFreq[i] = fileData[i + i * 2];
                    strMag[i] = fileData[i + i * 2 + 1];
                    strPhaseA[i] = fileData[i + i * 2 + 2];                    
                }


                double[] Mag = new double[strMag.Length];
                double[] PhaseLGreject = new double[strPhaseA.Length];
                double[] Freq = new double[strFreq.Length];
                int magIndex = 0;
                int phaseIndex = 0;
                int freqIndex = 0;

                foreach (string magcurrent in strMag)
                {                    
                    // A failed TryParse leaves 0, and the index still advances.
                    if (needToTry)
                        Double.TryParse(magcurrent, NumberStyles.Any, CultureInfo.InvariantCulture, out Mag[magIndex++]);
                    else
                        Mag[magIndex++] = Convert.ToDouble(magcurrent, CultureInfo.GetCultureInfo(whichLocalisation));
                }

                foreach (string phasecurrent in strPhaseA)
                {                    
                    if (needToTry)
                        Double.TryParse(phasecurrent, NumberStyles.Any, CultureInfo.InvariantCulture, out PhaseLGreject[phaseIndex++]);
                    else
                        PhaseLGreject[phaseIndex++] = Convert.ToDouble(phasecurrent, CultureInfo.GetCultureInfo(whichLocalisation));
                }

                foreach (string freqcurrent in strFreq)
                {  
                    if (needToTry)
                        Double.TryParse(freqcurrent, NumberStyles.Any, CultureInfo.InvariantCulture, out Freq[freqIndex++]);
                    else
                        Freq[freqIndex++] = Convert.ToDouble(freqcurrent, CultureInfo.GetCultureInfo(whichLocalisation));
                }


                 // Plotting runs only after all three arrays are complete.
                 plotImportedCompensatorData(Freq, Mag, PhaseLGreject);
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is OverflowException)
                {
                    // Format, argument and overflow errors show this message instead of plotting.
                    MessageBox.Show("The selected file could not be read as compensator data.\n" + ex.Message, "Import Compensator Data");
                }
            }
        }




        /// <summary>
        /// Each clear button only delegates to its matching clear method; no dialog or file is
        /// involved.
        /// </summary>
        private void butClearImportLoopGainData_Click(object sender, RoutedEventArgs e)
        {

            clearImportedLoopGainData();
        }

        /// <summary>
        /// Delegates to clearImportedFeedbackData.
        /// </summary>
        private void butClearImportFeedbackData_Click(object sender, RoutedEventArgs e)
        {

            clearImportedFeedbackData();
        }

        /// <summary>
        /// Delegates to clearImportedOutputImpedanceData.
        /// </summary>
        private void butClearImportOutputImpedanceData_Click(object sender, RoutedEventArgs e)
        {

            clearImportedOutputImpedanceData();
        }

        /// <summary>
        /// Delegates to clearImportedIthToVoutData.
        /// </summary>
        private void butClearImportIthToVoutData_Click(object sender, RoutedEventArgs e)
        {

            clearImportedIthToVoutData();
        }

        /// <summary>
        /// Delegates to clearImportedCompensatorData.
        /// </summary>
        private void butClearImportCompensatorData_Click(object sender, RoutedEventArgs e)
        {

            clearImportedCompensatorData();
        }

        /// <summary>
        /// Recomputes the current rail: the operating mode is checked against outputRailData's
        /// topology before features and controls are refreshed, then the Bode, feedback, output
        /// impedance, load transient, control-to-Vout and compensator plots are redrawn.
        /// </summary>
        private void UpdateValuesAndPlots()
        {
            CheckOperatingModeForBuckBoost(outputRailData.PartTopology);
            UpdateFeaturesBasedOnMode();
            InitializeMoreControls();
            UpdateBodePlot(false);            
            UpdateFeedbackPlot();
            UpdateOutputImpedancePlot();
            UpdateLoadTransientMethod2Plot(false);
            UpdateIthToVoutPlot();
            UpdateCompensatorPlot();
            
            // The circuit parameters take the whole rail list from designWindow, not just this
            // rail, and the design window's all-rail UpdateAllRailsIinRMS runs last, after those
            // parameters are updated.
            outputRailData.circuitPara.UpdateCircuitPara(outputRailData.PartTopology, designWindow.outputRailDataList);
            designWindow.UpdateAllRailsIinRMS();
        }

                          
    }
}
