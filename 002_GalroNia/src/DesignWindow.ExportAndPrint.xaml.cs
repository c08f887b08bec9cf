/*
 * Exports one rail's design as a circuit-simulator schematic, renders the design canvas to PNG
 * files or to a printer, opens helper windows and web pages, and refreshes or checks the design
 * before printing. The export finds a template in the executable's Program Resources\ESC\Loop
 * folder by part name and topology suffix. It rewrites the template's symbol line, appends one
 * text line of .params groups built from the rail's data, and copies the model, library and plot
 * files next to the saved schematic. The three canvas capture methods share one sequence: store
 * and clear the canvas LayoutTransform, measure and arrange at the unscaled size, render to a
 * bitmap, then restore the transform. Several handlers read the first entry of outputRailDataList
 * together with the part-level fields partTopology, partType and converterSpec.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.IO;
using System.Text;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Media.Effects;
using System.Windows.Markup;
using System.Media;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for DesignWindow.xaml
    /// </summary>
    public partial class DesignWindow
    {
        /// <summary>
        /// This function checks to see if a control loop exists for a given topology, simulationtype
        /// </summary>
        /// <param name="simulationType">character string identifying the topology of the circuit</param>
        /// <returns></returns>
        public bool checkIfExportToLTSpiceLoopExists(string simulationType)
        {
            bool returnvar;
            // The file name takes the form "<PartName>_<simulationType>.esc", built the same way
            // as in butExportToLTSpiceLoop_Click. For example, part "X" with type "Buck" gives
            // "X_Buck.esc".
            string toolSuffix = "_" + simulationType;
            string toolName = converterSpec.PartName;
            string desiredFileNameBase = toolName + toolSuffix + ".esc";
            FileInfo uWPFExeFileInfo = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
            string ltcAppExeDir = uWPFExeFileInfo.DirectoryName;
            // The folder is resolved from the running executable's directory, not from the current
            // working directory.
            string loopDir = ltcAppExeDir + "\\Program Resources\\ESC\\Loop";
            DirectoryInfo dirForloop = new DirectoryInfo(loopDir);
            // The exact file name is passed as the search pattern, so the result is true when at
            // least one entry matches and false when the array is empty.
            FileInfo[] loopSubDirescFilesInLoopArray = dirForloop.GetFiles(desiredFileNameBase);
            if (loopSubDirescFilesInLoopArray.Count() == 0)
            {
                returnvar = false;
            }
            else
                returnvar = true;
            return returnvar;
        }

        /// <summary>
        /// Event handler for the button Export to LTSpice Loop Click button event. This event will export an escenet
        /// to LTSpice as a buck, boost, or buckboost as specified in file idenifier suffix
        /// The circuit shape or topology of escenet will be dependent on the identifier suffix
        /// _Buck, _Boost, _BuckBoost
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void butExportToLTSpiceLoop_Click(object sender, RoutedEventArgs e, string simulationType, int railNum)
        {
            // some local unit conversion constants k,u,m,p (Unit)
            const double k = 1e3;
            // Each scaled parameter is divided by one of these constants and written with the
            // matching SPICE suffix letter. For example, a switching frequency of 500000 Hz
            // becomes 500000 / k = 500 and is written as "fsw=500k ".
            const double u = 1e-6;
            const double m = 1e-3;
            const double n = 1e-9;
            const double p = 1e-12;

            #region load variables
            double currentSensingConfigurationType = outputRailDataList[railNum].CurrentSensingConfigurationType;
            double nph = outputRailDataList[railNum].NPh;

            // Boolean, 1: true, 0: false 
            int dCRsenseEnable = 0;
            // The flags are kept as 0/1 integers because they are written out as numeric .params
            // values rather than as booleans.
            int iLIMIT_USES_HI_RANGE = 0;
            int usesLowDividerRange = 0;

            // A sensing configuration of exactly 1 leaves DCRsenseEnable at 0; any other value,
            // including 0, sets it to 1.
            if (currentSensingConfigurationType != 1)
                dCRsenseEnable = 1;


            // A null selection leaves the flag at 0. Only the exact text "HIGH_RANGE" sets it to
            // 1.
            if (outputRailDataList[railNum].IlimSelection != null)
                if (outputRailDataList[railNum].IlimSelection.ToString() == "HIGH_RANGE")
                    iLIMIT_USES_HI_RANGE = 1;

            // As above: only the exact text "LOW_RANGE" sets the divider flag to 1, and null or
            // any other text leaves it at 0.
            if (outputRailDataList[railNum].DividerSelection != null)
                if (outputRailDataList[railNum].DividerSelection.ToString() == "LOW_RANGE")
                    usesLowDividerRange = 1;
            #endregion
            #region load esc loop and copy to new location and append parameters
            string toolSuffix = "_" + simulationType;
            string toolName = converterSpec.PartName;
            string desiredFileNameBase = toolName + toolSuffix + ".esc";
            FileInfo uWPFExeFileInfo = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
            string ltcAppExeDir = uWPFExeFileInfo.DirectoryName;
            string loopDir = ltcAppExeDir + "\\Program Resources\\ESC\\Loop";
            DirectoryInfo dirForloop = new DirectoryInfo(loopDir);
            FileInfo[] loopSubDirescFilesInLoopArray = dirForloop.GetFiles(desiredFileNameBase);
            int escFileLocationIndex = 0;
            bool foundIt = false;
            // The loop keeps the index of the last entry whose Name equals the desired name
            // exactly. If no entry matches, the index stays 0 and foundIt stays false.
            for (int i = 0; i < loopSubDirescFilesInLoopArray.Count(); i++)
            {
                if (loopSubDirescFilesInLoopArray[i].Name == desiredFileNameBase)
                {
                    escFileLocationIndex = i;
                    foundIt = true;
                }
            }
            // Either condition ends the handler with an information message before any dialog is
            // shown or any file is written.
            if ((loopSubDirescFilesInLoopArray.Count() == 0) || (!foundIt))
            {
                MessageBox.Show("Simulation file currently not available for this configuration.", "Coming Soon", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            string escSourceFile = loopSubDirescFilesInLoopArray[escFileLocationIndex].FullName;
            // The companion paths are derived by text replacement on the template's full path. For
            // example, ...\Loop\X_Buck.esc gives ...\Loop\Model\X_Model.esy,
            // ...\Loop\Model\X_Model.esc and ...\Loop\Model\X_Library.lib.
            string libFilePart = escSourceFile.Replace(toolName + toolSuffix + ".esc", "Model\\" + toolName + "_Model.esy");
            string ascFilePart = escSourceFile.Replace(toolName + toolSuffix + ".esc", "Model\\" + toolName + "_Model.esc");
            string libSourceFile = escSourceFile.Replace(toolName + toolSuffix + ".esc", "Model\\" + toolName + "_Library.lib");
            // Only the topology suffix is replaced for the plot files, and they stay in the Loop
            // folder. For example, ...\Loop\X_Buck.esc gives ...\Loop\X_Bode.plt, so every
            // topology of a part uses the same three plot files.
            string bodeSourceFile = escSourceFile.Replace(toolSuffix + ".esc", "_Bode.plt");
            string tranSourceFile = escSourceFile.Replace(toolSuffix + ".esc", "_Tran.plt");
            string zoutSourceFile = escSourceFile.Replace(toolSuffix + ".esc", "_Zout.plt");


            // The dialog starts in User\Exported under the application's base directory and offers
            // only .asc files.
            SaveFileDialog saveEscFileDialog = new SaveFileDialog
            {
                FileName = "",
                InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "User\\Exported\\",
                DefaultExt = ".asc",
                Filter = "Schematics (.asc)|*.asc",
                Title = "Save As"
            };

            bool? saveEscFileDialogResponse = saveEscFileDialog.ShowDialog();

            // If the dialog is cancelled or closed, nothing below runs and no file is read or
            // written.
            if (saveEscFileDialogResponse == true)
            {
                #region append parameters onto symbol line of escenet
                // This first reader is used only for the first two lines of the template. The
                // first line supplies the coordinates, and the second is the text replaced at 255.
                StreamReader sr = new StreamReader(escSourceFile);
                string firstLine = sr.ReadLine();

                // The first line is split on single spaces, and its second and third words become
                // the x and y anchor of the parameter text. For example, "A 100 200" anchors the
                // text at x 100, y 250 (200 + gridOffset). The y word must parse as an Int16, or
                // Convert throws.
                string[] tempWords = firstLine.Split(' ');
                string xSymbolLineDimension = tempWords[1];
                string ySymbolLineDimension = tempWords[2];
                int gridOffset = 50;

                string parameterStartAnchor = xSymbolLineDimension;                                 // x start of text
                string parameterEndAnchor = (Convert.ToInt16(ySymbolLineDimension) + gridOffset).ToString();    // y start of text

                List<string> parameterList = new List<string>();
                // The format is a space, then a backslash and the letter n as two characters, not
                // a real newline. Each group ends with it, so the whole parameter block stays on
                // one line of the file while the groups remain separated inside that text.
                string parameterFormat = " \\n";

                string paramHeader = ".params ";
                // The header reads "TEXT x y LEFT 0". At 243 a space and the "!" symbol are added
                // after it, followed by all the parameter groups.
                string textHdr = "TEXT" + " " + parameterStartAnchor + " " + parameterEndAnchor + " " + "LEFT" + " " + 0;
                string textHdrSymbol = "!";
                string fullParameterText = null;

                // Eleven groups follow, marked parameter 1 to 11. Each group is opened by ".params
                // " and closed by parameterFormat, and every name=value entry ends in a space, so
                // the first group ends like "... fsw=500k  \n".
                parameterList.Add(paramHeader);
                parameterList.Add("Vin=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].NomVin.ToString()) + " ");                /* parameter 1 */
                // Each value is scaled into the unit of its suffix letter before conversion, so
                // capacitances in farads are written in microfarads with "u" and ESRs in ohms are
                // written in milliohms with "m".
                parameterList.Add("Cinb=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].Cin / u).ToString()) + "u ");
                parameterList.Add("CinbESR=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].CinESR / m).ToString()) + "m ");
                parameterList.Add("nCinb=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].NCin.ToString()) + " ");
                parameterList.Add("Cinc=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].CinCeramic / u).ToString()) + "u ");
                parameterList.Add("CincESR=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].CinCeramicESR / m).ToString()) + "m ");
                parameterList.Add("nCinc=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].NCinCeramic.ToString()) + " ");
                parameterList.Add("fsw=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].SwitchingFreq / k).ToString()) + "k ");
                parameterList.Add(parameterFormat);

                parameterList.Add(paramHeader);
                // The compensation values are written in kilo-ohms ("k") and picofarads ("p").
                parameterList.Add("Rth=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].Rth / k).ToString()) + "k ");            /* parameter 2 */
                parameterList.Add("Cth=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].Cth / p).ToString()) + "p ");
                parameterList.Add("Cthp=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].Cthp / p).ToString()) + "p ");
                parameterList.Add(parameterFormat);

                parameterList.Add(paramHeader);
                parameterList.Add("SenseRs=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].SenseRs / k).ToString()) + "k ");            /* parameter 3 */
                parameterList.Add("SenseC=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].SenseC / u).ToString()) + "u ");
                parameterList.Add("SenseRp=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].SenseRp / k).ToString()) + "k ");
                parameterList.Add(parameterFormat);

                parameterList.Add(paramHeader);
                parameterList.Add("Rsense=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].Rsense / m).ToString()) + "m ");              /* parameter 4 */
                // RsenseFilterR is written unscaled, in ohms with no suffix, unlike the other
                // resistances in this block, which use k or m.
                parameterList.Add("RsenseFilterR=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].RsenseFilterR.ToString()) + " ");
                parameterList.Add("RsenseFilterC=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].RsenseFilterC / n).ToString()) + "n ");
                parameterList.Add(parameterFormat);

                parameterList.Add(paramHeader);
                parameterList.Add("Lo=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].Lo / u).ToString()) + "u ");                /* parameter 5 */
                parameterList.Add("DCR=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].DCR / m).ToString()) + "m ");
                parameterList.Add(parameterFormat);

                parameterList.Add(paramHeader);
                parameterList.Add("Cob=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].Cob / u).ToString()) + "u ");        /* parameter 6 */
                parameterList.Add("ESRb=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].ESRb / m).ToString()) + "m ");        
                parameterList.Add("ESLb=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].ESLb / n).ToString()) + "n ");        
                // The output capacitor counts come from Numb and Numc but are written under the
                // names nCob and nCoc.
                parameterList.Add("nCob=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].Numb.ToString()) + " ");
                parameterList.Add(parameterFormat);

                parameterList.Add(paramHeader);
                parameterList.Add("Coc=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].Coc / u).ToString()) + "u ");        /* parameter 7 */
                parameterList.Add("ESRc=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].ESRc / m).ToString()) + "m ");          
                parameterList.Add("ESLc=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].ESLc / n).ToString()) + "n ");
                parameterList.Add("nCoc=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].Numc.ToString()) + " ");
                parameterList.Add(parameterFormat);

                parameterList.Add(paramHeader);
                // The two 0/1 flags in this group and in parameter 11 come from the checks made in
                // the load region above.
                parameterList.Add("DCRsenseEnable=" + ConvertAPossibleEuropeanNumberToEnglishFormat(dCRsenseEnable.ToString()) + " ");                 /* parameter 8 */
                parameterList.Add("nPH=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].NPh.ToString()) + " ");                 
                parameterList.Add("Vout=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].OutputVol.ToString()) + " ");       
                parameterList.Add(parameterFormat);                

                parameterList.Add(paramHeader);
                parameterList.Add("LoadStepHigh=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].LoadStepHigh.ToString()) + " ");   /* parameter 9 */
                parameterList.Add("LoadStepLow=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].LoadStepLow.ToString()) + " ");    
                parameterList.Add("Iout=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].IoToCalc.ToString()) + " ");   
                // The slew rate is divided by 1e6 with no suffix letter added. For example, 10e6
                // is written as "LoadStepdIdT=10 ".
                parameterList.Add("LoadStepdIdT=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailDataList[railNum].LoadStepSlewRate / 1e6).ToString()) + " ");
                parameterList.Add(parameterFormat);

                parameterList.Add(paramHeader);
                // MOSFET counts and on-resistances are taken from the first stage of the rail's
                // loss estimate control and written unscaled.
                parameterList.Add("nQC=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].lossEstimateCtrl.NumOfControlMosfetsStage1.ToString()) + " ");                           /* parameter 10 */
                parameterList.Add("rdsQC=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1.ToString()) + " ");
                parameterList.Add("nQS=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].lossEstimateCtrl.NumOfSyncMosfetsStage1.ToString()) + " ");
                parameterList.Add("rdsQS=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1.ToString()) + " ");
                parameterList.Add(parameterFormat);

                parameterList.Add(paramHeader);
                parameterList.Add("ILIMIT_USES_HI_RANGE=" + ConvertAPossibleEuropeanNumberToEnglishFormat(iLIMIT_USES_HI_RANGE.ToString()) + " ");                      /* parameter 11 */
                parameterList.Add("USE_CHx_VOUT_LOW_RANGE=" + ConvertAPossibleEuropeanNumberToEnglishFormat(usesLowDividerRange.ToString()) + " ");
                parameterList.Add(parameterFormat);

                string[] parameterListArray = parameterList.ToArray();
                int numberOfParameters = parameterListArray.Count();
                // fullParameterText starts as null. Concatenating null with a string yields that
                // string, so the first append needs no special case.
                for (int i = 0; i < numberOfParameters; i++)
                {
                    fullParameterText += parameterListArray[i];
                }

                string ascFilePath = saveEscFileDialog.FileName;
                string parameterTextCRLF = "\r\n";
                string parameterText = textHdr + " " + textHdrSymbol + fullParameterText;

                // The second line is read from the still-open first reader, so it is the line
                // right after the coordinate line.
                string secondLine = sr.ReadLine();
                sr.Close();
                sr.Dispose();

                // The whole template is read again, with Encoding.Default and byte-order-mark
                // detection, and the result is written back with Encoding.Default at 259.
                StreamReader sr2 = new StreamReader(escSourceFile, Encoding.Default, true);
                string ascText = sr2.ReadToEnd();
                sr2.Close();
                sr2.Dispose();

                // The second line is prefixed with "SYMBOL <PartName>_Model ". For example, "0 0
                // R0" becomes "SYMBOL X_Model 0 0 R0". Replace changes every occurrence of that
                // text in the file, not only the second line.
                string symbolLineX = "SYMBOL" + " " + toolName + "_Model" + " " + secondLine;
                string ascTextSymbolLineUpdated = ascText.Replace(secondLine, symbolLineX);
                // The parameter text is appended after a CRLF, so it becomes the last line of the
                // schematic.
                string ascTextUpdated = ascTextSymbolLineUpdated + parameterTextCRLF + parameterText;
                #endregion
                #region write out new escenet file with parameters appended
                // Any existing file at the chosen path is overwritten.
                File.WriteAllText(ascFilePath, ascTextUpdated, Encoding.Default);
                #endregion
                #region copy lib and esc from their source directory to the user define destination directory
                // The target folder is everything before the last backslash of the chosen path, so
                // the companion files land next to the saved schematic.
                string targetDir = ascFilePath.Remove(ascFilePath.LastIndexOf("\\"));
                // The companion file names depend only on PartName, not on the name the user
                // chose. The .esy model is stored as .asy and the model .esc is stored as .asc.
                // The copies below overwrite existing files.
                string libFileTargetPath = targetDir + "\\" + converterSpec.PartName + "_Model" + ".asy";
                string escFileTargetPath = targetDir + "\\" + converterSpec.PartName + "_Model" + ".asc";
                string libSourceTargetPath = targetDir + "\\" + converterSpec.PartName + "_" + "Library.lib";
                string bodeSourceTargetPath = targetDir + "\\" + converterSpec.PartName + "_Bode.plt";
                string tranSourceTargetPath = targetDir + "\\" + converterSpec.PartName + "_Tran.plt";
                string zoutSourceTargetPath = targetDir + "\\" + converterSpec.PartName + "_Zout.plt";

                // The copies run in order inside one try block. If one fails, the remaining copies
                // are skipped and the stack trace is shown, but the schematic written at 259 stays
                // in place.
                try
                {
                    System.IO.File.Copy(libFilePart, libFileTargetPath, true);
                    System.IO.File.Copy(ascFilePart, escFileTargetPath, true);
                    System.IO.File.Copy(libSourceFile, libSourceTargetPath, true);
                    System.IO.File.Copy(bodeSourceFile, bodeSourceTargetPath, true);
                    System.IO.File.Copy(tranSourceFile, tranSourceTargetPath, true);
                    System.IO.File.Copy(zoutSourceFile, zoutSourceTargetPath, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.StackTrace, ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                #endregion

                // Starting a process with the file path opens the schematic in whatever program is
                // associated with its extension.
                try
                {
                    Process.Start(ascFilePath);
                }
                catch (Exception excep)
                {
                    string exceptionMessage = excep.Message.ToString();
                    string desiredErrorResult = "An error occurred in sending the command to the application";
                    // An exception carrying exactly this message is ignored without notice. Any
                    // other failure is shown with the full exception text.
                    if (exceptionMessage == desiredErrorResult)
                    {
                    }
                    else
                        MessageBox.Show(excep.ToString(), exceptionMessage);
                }
            }
            #endregion
        }

        /// <summary>
        /// This function accepts an input string in European or US format and will convert it to US format
        /// </summary>
        /// <param name="valueString"></param>
        /// <returns></returns>
        private string ConvertAPossibleEuropeanNumberToEnglishFormat(string valueString)
        {
            // parse a domestically formatted negative and positive floating point into a double
            double doubleValue;
            double inputDoubleValue = System.Convert.ToDouble(valueString);
            bool isNegativeInput = false;
            // A negative input is handled by formatting its absolute value and adding the minus
            // sign back at 326. For example, "-2,5" under a comma-decimal culture becomes 2.5 and
            // is returned as "-2.5".
            if (inputDoubleValue < 0)
            {
                valueString = System.Convert.ToString(Math.Abs(inputDoubleValue));
                isNegativeInput = true;
            }
            // The text is parsed again with the current culture, accepting exponents and group
            // separators. If parsing failed, doubleValue would be left at 0.
            double.TryParse(valueString, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.CurrentInfo, out doubleValue);

            // convert a double back into its domestic string representation
            string result;
            // en-US formatting uses a dot as the decimal separator and no grouping. For example,
            // "1234,5" under a German culture is returned as "1234.5", and text already in US
            // format is returned unchanged.
            if (!isNegativeInput)
                result = doubleValue.ToString(CultureInfo.GetCultureInfo("en-US"));
            else
                result = "-" + doubleValue.ToString(CultureInfo.GetCultureInfo("en-US"));

            return result;
        }

        /// <summary>
        /// Event handler for the Print button event. This function will render the schematic and send it
        /// to the printer chosen in the print dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butPrint_Click(object sender, RoutedEventArgs e)
        {
            // The Uri names a PNG on the Desktop after the part. It is handed to the print method,
            // which returns without printing if it is null.
            string startupFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            string imageFileName = startupFilePath + "\\" + converterSpec.PartName + "_schematic.png";
            Uri imagePath = new Uri(imageFileName);
            PrintDialogPrintCanvasAsPDF(imagePath, designCanvas);
            return;
        }

        private void butSaveLayoutAs_Click(object sender, RoutedEventArgs e)
        {
            // The Desktop Uri is handed to the export method. The file actually written is the one
            // picked in that method's save dialog.
            string startupFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            string imageFileName = startupFilePath + "\\" + "LayoutPNG" + ".png";
            Uri imagePath = new Uri(imageFileName);
            SaveFileDialogSaveCanvasAsPNG(imagePath, designCanvas);
            return;
        }

        /// <summary>
        /// This function will save the schematic diagram as a PNG file
        /// </summary>
        /// <param name="path"> path to the target output file</param>
        /// <param name="designCanvas"> region to be captured <see cref="DesignCanvas"/> </param>
        public void SaveFileDialogSaveCanvasAsPNG(Uri path, Canvas designCanvas)
        {
            // A null path returns before the canvas is touched, so its transform is never changed.
            if (path == null)
                return;

            // Save current canvas transform for exporting
            Transform transform = designCanvas.LayoutTransform;

            // reset current transform (incase it is scaled or rotated in the designer)
            designCanvas.LayoutTransform = null;

            // Measuring and arranging at the canvas's own size, with no transform, makes the
            // bitmap match the unscaled design rather than the zoomed view.
            Size size = new Size(designCanvas.ActualWidth, designCanvas.ActualHeight);
            // Measure and arrange schematic to be printed in the designer
            designCanvas.Measure(size);
            designCanvas.Arrange(new Rect(size));


            // Pixel dimensions are scaled from WPF's 96 units per inch to 300 DPI. For example, a
            // 960 x 480 canvas gives a 3000 x 1500 bitmap, and Convert.ToInt32 rounds any
            // fraction.
            int desiredFigureHeight = Convert.ToInt32(size.Height / 96 * 300);
            int desiredFigureWidth = Convert.ToInt32(size.Width / 96 * 300);

            // Giving the bitmap 300 DPI, matching the scaled size, makes the canvas fill the whole
            // bitmap instead of covering only its top-left 96-DPI portion.
            var rtb = new RenderTargetBitmap(desiredFigureWidth, desiredFigureHeight, 300d, 300d, PixelFormats.Pbgra32);
            rtb.Render(designCanvas);

            SaveFileDialog sFD = new SaveFileDialog
            {
                FileName = converterSpec.PartName + "_schematic",
                DefaultExt = ".text",
                Filter = "PNG (.png)|*.png",
                Title = "Export Schematic"
            };

            // The bitmap is rendered before the dialog opens and is simply discarded on cancel. In
            // either case the stored transform is restored afterwards, so the designer returns to
            // its zoom.
            bool? result = sFD.ShowDialog();
            if (result == true)
            {
                string schFileLoc = sFD.FileName;
                // FileMode.Create overwrites any existing file with the chosen name.
                using (FileStream outStream = new FileStream(sFD.FileName, FileMode.Create))
                {
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(rtb));
                    encoder.Save(outStream);
                }
            }

            // transform for displaying schematic on designer
            designCanvas.LayoutTransform = transform;

            return;
        }

        /// <summary>
        /// Prints the canvas as a 96-DPI bitmap sized 5% larger than the canvas, fitted to the
        /// printer's printable area. The page orientation is chosen from the canvas shape, and the
        /// designer's transform is restored afterwards.
        /// </summary>
        public void PrintDialogPrintCanvasAsPDF(Uri path, Canvas designCanvas)
        {
            if (path == null)
                return;

            // Save current canvas transform
            Transform transform = designCanvas.LayoutTransform;

            // reset current transform (in case it is scaled on the designer)
            designCanvas.LayoutTransform = null;

            // Both the layout size and the bitmap grow by 5%. For example, a 1000 x 800 canvas is
            // arranged and rendered at 1050 x 840.
            double addSpace= 1.05;

            Size size = new Size(designCanvas.ActualWidth * addSpace, designCanvas.ActualHeight * addSpace);
            // Measure and arrange schematic to be printed on the designer
            designCanvas.Measure(size);
            designCanvas.Arrange(new Rect(size));

            // At 96 DPI one pixel equals one layout unit. The (int) cast truncates any fraction,
            // so 1050.7 becomes 1050.
            var rtb = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96d, 96d, PixelFormats.Pbgra32);
            rtb.Render(designCanvas);

            PrintDialog printDlg = new PrintDialog();

            // GetValueOrDefault treats a null dialog result as false, so nothing is printed and
            // the code goes straight to restoring the transform.
            if (printDlg.ShowDialog().GetValueOrDefault())
            {
                //// create a wrapper StackPanel that we can print
                StackPanel wrapperStackPanel = new StackPanel();
                //// added padding so our print doesn't come out on the edge
                wrapperStackPanel.Margin = new Thickness(15);

                Image image = new Image();
                image.Source = rtb;
                // Uniform stretch keeps the aspect ratio while the image is fitted to the
                // printable area by the measure pass below.
                image.Stretch = Stretch.Uniform;

                // add our Image to our wrapper StackPanel
                wrapperStackPanel.Children.Add(image);

                // call Measure and Arrange on our StackPanel so that it
                // formats itself properly
                // we'll use the capabilities of our printer to make sure things don't
                // go out of printable area
                wrapperStackPanel.Measure(new Size(printDlg.PrintableAreaWidth, printDlg.PrintableAreaHeight));
                // The panel is arranged at the size it asked for during the measure pass, which is
                // bounded by the printable width and height.
                wrapperStackPanel.Arrange(new Rect(new Point(0, 0), wrapperStackPanel.DesiredSize));

                // Landscape is chosen only when the canvas is wider than it is tall. A square or
                // tall canvas prints in portrait.
                if (designCanvas.ActualWidth > designCanvas.ActualHeight)
                    //// will print the page in landscape
                    printDlg.PrintTicket.PageOrientation = System.Printing.PageOrientation.Landscape;
                else
                    //// will print the page in portrait
                    printDlg.PrintTicket.PageOrientation = System.Printing.PageOrientation.Portrait;
                //// call our print dialog with the wrapper StackPanel
                printDlg.PrintVisual(wrapperStackPanel, converterSpec.PartName + "_schematic");
            }

            // transform canvas back for display on the designer
            designCanvas.LayoutTransform = transform;
        }

        /// <summary>
        /// Follows the same capture steps as SaveFileDialogSaveCanvasAsPNG but writes straight to
        /// path.LocalPath with no dialog. An existing file there is overwritten.
        /// </summary>
        public void NoSaveFileDialogSaveCanvasAsPNG(Uri path, Canvas designCanvas)
        {
            if (path == null)
                return;

            // Save current canvas transform for exporting
            Transform transform = designCanvas.LayoutTransform;

            // reset current transform (incase it is scaled or rotated in the designer)
            designCanvas.LayoutTransform = null;

            Size size = new Size(designCanvas.ActualWidth, designCanvas.ActualHeight);
            // Measure and arrange schematic to be printed in the designer
            designCanvas.Measure(size);
            designCanvas.Arrange(new Rect(size));


            // The bitmap uses the same 300-DPI scaling, so a 960 x 480 canvas gives 3000 x 1500
            // pixels.
            int imgHeight = Convert.ToInt32((size.Height / 96) * 300);
            int imgWidth = Convert.ToInt32((size.Width / 96) * 300);

            var rtb = new RenderTargetBitmap(imgWidth, imgHeight, 300d, 300d, PixelFormats.Pbgra32);
            rtb.Render(designCanvas);

            using (FileStream outStream = new FileStream(path.LocalPath, FileMode.Create))
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(rtb));
                encoder.Save(outStream);
            }


            // transform canvas back for display on the designer

            designCanvas.LayoutTransform = transform;
        }

        private void butLayout_Click(object sender, RoutedEventArgs e)
        {
            // The viewer needs at least one loaded rail and uses the part name of the first rail.
            if (outputRailDataList.Count() != 0)
            {
                string partNumber = outputRailDataList[0].PartName;
                LayoutViewerWindow layoutViewWin = new LayoutViewerWindow(partNumber);
                // The viewer opens exactly over this window at the same size.
                layoutViewWin.Top = this.Top;
                layoutViewWin.Left = this.Left;
                layoutViewWin.Width = this.Width;
                layoutViewWin.Height = this.Height;
                // The viewer is shown only when it reports that a layout file exists. Otherwise
                // the handler ends with nothing shown.
                if (!layoutViewWin.LayoutFileNotAvailable)
                    layoutViewWin.ShowDialog();
            }
            else
            {
                MessageBox.Show("A design tool project file has not been loaded, please load a project file",
                    "Error",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void butTypicalWaveforms_Click(object sender, RoutedEventArgs e)
        {
            if (outputRailDataList.Count() != 0)
            {
                string topology = outputRailDataList[0].Mode;
                // The viewer is chosen from the first rail's Mode together with the part's
                // synchronous-switch flag.
                bool isSynchronousMode = supportsSynchronousSyncFet;
                ImageViewerWindow typicalWaveformsWin = new ImageViewerWindow(topology, isSynchronousMode);
                typicalWaveformsWin.Top = this.Top;
                typicalWaveformsWin.Left = this.Left;
                typicalWaveformsWin.Width = this.Width;
                typicalWaveformsWin.Height = this.Height;
                if (!typicalWaveformsWin.ImageFileNotAvailable)
                    typicalWaveformsWin.ShowDialog();
            }
            else
            {
                MessageBox.Show("A design tool project file has not been loaded, please load a project file",
                    "Error",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void butDesignSteps_Click(object sender, RoutedEventArgs e)
        {
            // The three step lists differ as follows: the controller list adds inductor selection,
            // current-limit design and MOSFET selection; the monolithic list adds only inductor
            // selection; the uModule list has neither.
            string designStepsMessageUModule= " ( 1 )  Check Cin RMS Current\r\n\r\n ( 2 )  Select Cout, Check Vout Ripple" +
                "\r\n\r\n ( 3 )  Check η % [Tab #2]\r\n\r\n ( 4 )  Loop Compensation & Load Transient [Tab #3]";

            string designStepsMessageMonolithic = " ( 1 )  Select Inductor L\r\n\r\n ( 2 )  Check Cin RMS Current\r\n\r\n ( 3 )  " +
                "Select Cout, Check Vout Ripple\r\n\r\n ( 4 )  Check η % [Tab #2]\r\n\r\n ( 5 )  Loop Compensation & Load Transient [Tab #3]";

            string designStepsMessageController = " ( 1 )  Select Inductor L\r\n\r\n ( 2 )  Design Current Limit\r\n\r\n ( 3 )  Check Cin RMS Current" +
                "\r\n\r\n ( 4 )  Select Cout, Check Vout Ripple\r\n\r\n ( 5 )  Select Mosfets & Check η % [Tab #2]" +
                "\r\n\r\n ( 6 )  Loop Compensation & Load Transient [Tab #3]";

            // For "Buck" the list is chosen by partType. "Boost" shows nothing. "Buck-Boost" shows
            // a list only when the first rail's Mode is "Buck". A partType that matches none of
            // the three cases also shows nothing.
            switch (partTopology)
            {
                case "Buck":
                    switch (partType)
                    {
                        case "uModule":
                            MessageBox.Show(designStepsMessageUModule, "Recommended Design Steps", MessageBoxButton.OK);
                            break;
                        case "Monolithic":
                            MessageBox.Show(designStepsMessageMonolithic, "Recommended Design Steps", MessageBoxButton.OK);
                            break;
                        case "Controller":
                            MessageBox.Show(designStepsMessageController, "Recommended Design Steps", MessageBoxButton.OK);
                            break;
                    }
                    break;
                case "Boost":
                    break;
                case "Buck-Boost":
                    if (outputRailDataList[0].Mode == "Buck")
                    {
                        switch (partType)
                        {
                            case "uModule":
                                MessageBox.Show(designStepsMessageUModule, "Recommended Design Steps", MessageBoxButton.OK);
                                break;
                            case "Monolithic":
                                MessageBox.Show(designStepsMessageMonolithic, "Recommended Design Steps", MessageBoxButton.OK);
                                break;
                            case "Controller":
                                MessageBox.Show(designStepsMessageController, "Recommended Design Steps", MessageBoxButton.OK);
                                break;
                        }
                    }
                    else if (outputRailDataList[0].Mode == "Boost")
                    {
                    }
                    break;
            }
        }

        private void butOpenToolBox_Click(object sender, RoutedEventArgs e)
        {
            // The tool search window opens at this window's top-left corner with half of its
            // current size and blocks until closed.
            var toolWindow = new ToolSearchWindow
            {
                Left = this.Left,
                Top = this.Top,
                Width = this.ActualWidth / 2,
                Height =  this.ActualHeight / 2
            };

            toolWindow.ShowDialog();
        }

        /// <summary>
        /// Exports the power stage of the first rail as a simulator schematic of the part's
        /// topology (file suffix _Buck, _Boost or _BuckBoost).
        /// </summary>
        private void butExportSpice_Click(object sender, RoutedEventArgs e)
        {
            // Removing the hyphen turns "Buck-Boost" into "BuckBoost", so the template searched
            // for is "<PartName>_BuckBoost.esc". Rail index 0 is always exported.
            butExportToLTSpiceLoop_Click(sender, e, partTopology.Replace("-", ""), 0);
        }

        private void OBDERENWebButton_Click(object sender, RoutedEventArgs e)
        {
            // A fixed web address is opened through OpenWebPage.
            OpenWebPage("http://parametric.vendor.example/switching_regulator");
        }

        private void butFindDemoBoards_Click(object sender, RoutedEventArgs e)
        {
            // The part name goes into the address as it is, as in the layout viewer.
            OpenWebPage("http://www.vendor.example/solutions/" + PartName + "?type=demo");
        }

        /// <summary>
        /// Starting a process with an address hands it to the system's default handler. Only
        /// Win32Exception is caught and shown as its message; other exceptions propagate to the
        /// caller.
        /// </summary>
        private void OpenWebPage(string targetURL)
        {
            try
            {
                Process.Start(targetURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                MessageBox.Show(noBrowser.Message);
            }
        }

        /// <summary>
        /// Edits the derating switches of the loss calculations. The first rail's settings are
        /// shown; the choice applies to every rail, which is then recalculated.
        /// </summary>
        private void butDerateComponents_Click(object sender, RoutedEventArgs e)
        {
            // The dialog opens showing the first rail's three derating switches.
            EditDeratingSettings deratingWindow = new EditDeratingSettings(outputRailDataList[0].CapacitorDeratingEnabled,
                outputRailDataList[0].RdsOnDeratingEnabled, outputRailDataList[0].DcrDeratingEnabled);
            deratingWindow.Owner = this;
            deratingWindow.ShowDialog();
            // The dialog result is not checked: after the dialog closes, its three values are
            // applied to every rail.
            foreach (OutputRailData outputRailData in outputRailDataList)
            {
                // The change must be measured before the assignment on the next line. After the
                // assignment the comparison would always be false, and DerateCapacitances would
                // never run.
                bool capacitorDeratingChanged = outputRailData.CapacitorDeratingEnabled != deratingWindow.dcDeratingEnabled;
                outputRailData.CapacitorDeratingEnabled = deratingWindow.dcDeratingEnabled;
                outputRailData.RdsOnDeratingEnabled = deratingWindow.rdsOnDeratingEnabled;
                outputRailData.DcrDeratingEnabled = deratingWindow.dcrDeratingEnabled;
                // The capacitances switch between their derated and nominal values with the setting.
                if (capacitorDeratingChanged) outputRailData.DerateCapacitances(outputRailData.CapacitorDeratingEnabled);
            }
            // All rails are recalculated once, after every rail has its new settings.
            UpdateAllOutputRailDataAndCircuitPara();
        }

        private void UpdateBeforePrinting()
        {
            // The rail data is recalculated first, with null sender and arguments, so the
            // schematic, loss, loop, efficiency, BOM, performance and summary displays that follow
            // all read the new values. ZoomFit runs after the schematic warnings and errors have
            // been updated.
            UpdateOutputRailDataListOutputRailDataAndCircuitPara(null, null);
            UpdateSchematicTextboxCtrlWarnings();
            UpdateSchematicTabsDataDisplayErrors();
            ZoomFit();
            UpdateLossEstimateTabsDataDisplayErrors();
            UpdateOutputRailDataListLoopPlots(false);
            UpdateLoopCompTabControlVisibility();
            UpdateLoopCompTabsDataDisplayErrors();
            UpdateForEfficiencyEstimates(true); // check if design was approved for the summary tab
            UpdateBOMData();
            UpdatePerformanceSpecsData();
            ZoomFitSummaryTab();
        }

        private bool checkPrintingApproved()
        {
            // The total starts true, so an empty rail list counts as approved.
            bool isOverallDesignApprovedTotal = true;
            bool isOverallDesignApproved = true;
            for (int i = 0; i < outputRailDataList.Count(); i++)
            {
                // Every rail is evaluated, with no early exit. The total ends true only if all
                // rails return true; for example, results true, false, true give false.
                isOverallDesignApproved = outputRailDataList[i].lossEstimateCtrl.UpdateForEfficiencyEstimates(false);

                if (!isOverallDesignApproved)
                    isOverallDesignApprovedTotal = false; // keep toggling flag until false, default to false if any tab has failing simulation
            }

            return isOverallDesignApprovedTotal;
        }
    }
}
