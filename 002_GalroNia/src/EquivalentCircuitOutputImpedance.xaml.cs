/*
 * Shows a window with the equivalent-circuit values Leq1, Leq2 and Req, and can export an LTspice
 * schematic that adds the output rail's parameters to the ZoSim.esc template. The constructor
 * scales the incoming values for display and keeps the OutputRailData, which ExportToLTSpiceZo
 * later reads for capacitor, ESR, ESL and loop values. Every number written to the schematic
 * passes through ConvertAPossibleEuropeanNumberToEnglishFormat, so it uses a dot decimal whatever
 * the current culture. The OK button sets buttonOkPressed before closing, and Cancel does not.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Globalization;
using Microsoft.Win32;
using System.Diagnostics;

namespace GalroNia

{
    /// <summary>
    /// Interaction logic for EquivalentCircuitOutputImpedance.xaml
    /// </summary>
    public partial class EquivalentCircuitOutputImpedance : Window
    {
        /// <summary>
        /// Supplies every value written by ExportToLTSpiceZo; it is set only by the four-argument
        /// constructor.
        /// </summary>
        private OutputRailData outputRailData;

        public EquivalentCircuitOutputImpedance(Double Leq1, Double Leq2, Double Req, OutputRailData outRailData)
        {

            InitializeComponent();
            outputRailData = outRailData;

            double convertToMetric = 1.0/1000;
            double cubedconvertToMetric = Math.Pow(convertToMetric,3);

            // Dividing by 1e-9 scales the value up by a billion, so Leq1 = 2.5e-9 is shown as 2.5.
            double Leq1u = (double)Leq1 / (double) cubedconvertToMetric;
            double Leq2u = (double)Leq2 / (double)cubedconvertToMetric;
            // Dividing by 0.001 scales Req by a thousand, so 0.01234 becomes 12.34 after rounding
            // to two decimals.
            double Requ = (double)Math.Round(((double)Req / (double)convertToMetric), 2);

            // ToString() here follows the current culture, so a German system shows 2,5 rather
            // than 2.5.
            Leq1TextBox.Text = Math.Round(Leq1u, 2).ToString();
            Leq2TextBox.Text = Math.Round(Leq2u, 2).ToString();
            ReqTextBox.Text = Requ.ToString();
            
            SettingsForReleaseType();

        }


        public void SettingsForReleaseType()
        {
            String releaseType = Properties.Settings.Default.ReleaseType; // Reading a setting

        }

        /// <summary>
        /// This constructor sets no OutputRailData, so it only builds the window from XAML.
        /// </summary>
        public EquivalentCircuitOutputImpedance()
        {
            InitializeComponent();
        }

        public bool buttonOkPressed
        {
            get { return (bool)GetValue(buttonOkPressedProperty); }
            set { SetValue(buttonOkPressedProperty, value); }
        }

        /// <summary>
        /// Defaults to false, so the property stays false unless the OK handler runs.
        /// </summary>
        public static readonly DependencyProperty buttonOkPressedProperty =
    DependencyProperty.Register("buttonOkPressed", typeof(bool),
    typeof(EquivalentCircuitOutputImpedance), new PropertyMetadata(false));




        private void Submitbutton_Click(object sender, RoutedEventArgs e)
        {

            String userCulture = CultureInfo.CurrentCulture.Name;
            // Set before Close so the flag already holds true when the window has closed.
            buttonOkPressed = true;
            Close();

        }

        /// <summary>
        /// Closes without touching buttonOkPressed, which therefore stays false.
        /// </summary>
        private void Cancelbutton_Click(object sender, RoutedEventArgs e)
        {

            Close();
        }
        private void butExportToLTSpiceZo_Click(object sender, RoutedEventArgs e)
        {


            ExportToLTSpiceZo();

        }
        /// <summary>
        /// Runs only when the template is found and the user confirms a save location. It then
        /// writes the template text plus one extra line to the chosen file and opens that file.
        /// </summary>
        public void ExportToLTSpiceZo()
        {
            // Creates a schematic from the ZoSim.esc template with the output rail parameters appended.
            // The user is prompted to save the schematic, which is then opened.

            double convertToMicro = Math.Pow(10, -6);
            double convertToMilli = Math.Pow(10, -3);
            double convertToNano = Math.Pow(10, -9);
            string simFileName = "ZoSim.esc";
            string filename;


            FileInfo execPathInfo = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
            string execPathSub = execPathInfo.DirectoryName;
            // The template is looked up relative to the executable's folder, not the working
            // directory.
            string DirSelfRstDrv = execPathSub + "\\Program Resources\\ESC\\Zo";
            var info = new DirectoryInfo(DirSelfRstDrv);
            var fileInfos = info.GetFiles(simFileName);
            int fileIndex = 0;
            bool fileExists = false;

            // GetFiles already filters on the exact name, so the loop only records the index of
            // the match and that one exists.
            for (int i = 0; i < fileInfos.Count(); i++)
            {

                if (fileInfos[i].Name == simFileName)
                {

                    fileIndex = i;
                    fileExists = true;
                }

            }

            if ((fileInfos.Count() == 0) || (fileExists == false))
            {
                MessageBox.Show("Simulation file currently not available.", "Coming Soon", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {


                filename = fileInfos[fileIndex].FullName;


                SaveFileDialog saveFileDialog = new SaveFileDialog();

                // Set filter for file extension and default file extension 
                saveFileDialog.FileName = "";

                // BaseDirectory normally ends with a separator, so the relative folder is appended
                // directly.
                saveFileDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"User\Exported\";

                saveFileDialog.DefaultExt = ".asc";
                saveFileDialog.Filter = "Schematics (.asc)|*.asc";
                saveFileDialog.Title = "Save As";
                // Display SaveFileDialog by calling ShowDialog method 
                Nullable<bool> result = saveFileDialog.ShowDialog();

                // ShowDialog returns a nullable bool; anything other than true, such as a cancel,
                // writes nothing.
                if (result == true)
                {

                    // Read the first line of the template
                    StreamReader readFirstLine = new StreamReader(filename);
                    string text = readFirstLine.ReadLine();

                    // Obtain the default position
                    char[] delimiters = new char[] { ' ' };
                    // The second and third space-separated tokens of the template's first line are
                    // taken as an x and y position. For example, "X 10 200" gives "10" and "200".
                    string[] parts2 = text.Split(delimiters);
                    string z1 = parts2[1];
                    string z2 = parts2[2];

                    int newPosInc = 50;
                    // Figure the new position
                    string z1New = z1;
                    // Convert.ToInt16 needs an integer within the Int16 range, and only y is
                    // shifted. With the example above, the new text is placed at 10, 250.
                    string z2New = (Convert.ToInt16(z2) + newPosInc).ToString();


                    List<string> Allvalues = new List<string>();
                    string theString;
                    string str;
                    string finalStr;


                    // This is a literal backslash followed by n, not a line break. It separates
                    // the .params groups inside the single TEXT line written below.
                    string newline = " \\n";
                    string parm = ".params ";

                    // Builds the text header; the "!" added later marks the text that follows as a
                    // SPICE directive.
                    theString = "TEXT " + z1New + " " + z2New + " " + "LEFT" + " " + "0";
                    str = "!";
                    finalStr = null;

                    // Add the .params commands

                    Allvalues.Add(parm);
                    // Each value is rendered in the current culture and then rewritten with a dot
                    // decimal, so the directive parses the same on any locale.
                    Allvalues.Add("Vout=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailData.OutputVol.ToString()) + " ");
                    Allvalues.Add(newline);




                    
                    Allvalues.Add(parm);
                    // Values are divided by the unit factor and given the matching suffix:
                    // microfarads as u, milliohms as m and nanohenries as n.
                    Allvalues.Add("Cob=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailData.Cob / convertToMicro).ToString()) + "u ");
                    Allvalues.Add("ESRb=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailData.ESRb / convertToMilli).ToString()) + "m ");
                    Allvalues.Add("ESLb=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailData.ESLb / convertToNano).ToString()) + "n ");
                    Allvalues.Add("nCob=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailData.Numb.ToString()) + " ");
                    Allvalues.Add(newline);

                    Allvalues.Add(parm);
                    Allvalues.Add("Coc=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailData.Coc / convertToMicro).ToString()) + "u ");
                    Allvalues.Add("ESRc=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailData.ESRc / convertToMilli).ToString()) + "m ");
                    Allvalues.Add("ESLc=" + ConvertAPossibleEuropeanNumberToEnglishFormat((outputRailData.ESLc / convertToNano).ToString()) + "n ");
                    Allvalues.Add("nCoc=" + ConvertAPossibleEuropeanNumberToEnglishFormat(outputRailData.Numc.ToString()) + " ");
                    Allvalues.Add(newline);

                    Allvalues.Add(parm);
                    // Rounding to three decimals removes floating-point noise from the division.
                    // For example, Leq1 = 1.5e-9 gives "Leq1=1.5n ".
                    Allvalues.Add("Leq1=" + ConvertAPossibleEuropeanNumberToEnglishFormat(Math.Round(outputRailData.loopCompCtrl.Leq1/convertToNano,3).ToString()) + "n ");
                    Allvalues.Add("Leq2=" + ConvertAPossibleEuropeanNumberToEnglishFormat(Math.Round(outputRailData.loopCompCtrl.Leq2 / convertToNano,3).ToString())+ "n ");
                    Allvalues.Add("Req=" + ConvertAPossibleEuropeanNumberToEnglishFormat(Math.Round(outputRailData.loopCompCtrl.Req/ convertToMilli,3).ToString()) + "m ");
                    Allvalues.Add(newline);


                    
                    string[] paramsArray = Allvalues.ToArray();

                    int itemCount = paramsArray.Count();
                    for (int i = 0; i < (itemCount); i++)
                    {


                        // Concatenates all fragments in insertion order; finalStr starts as null,
                        // which string concatenation treats as empty.
                        finalStr = finalStr + paramsArray[i];

                    }


                    string end = "\r\n";
                    string newlineCommand = theString + " " + str + finalStr;

                    // The whole template is read again with BOM detection, and the default
                    // encoding is used when there is no BOM.
                    System.IO.StreamReader file = new System.IO.StreamReader(filename, System.Text.Encoding.Default, true);
                    string fileText = file.ReadToEnd();
                    file.Close();
                    file.Dispose();

                    // The template is kept unchanged and the directive line is appended after a
                    // CRLF.
                    string out3 = fileText + end + newlineCommand;
                    File.WriteAllText(saveFileDialog.FileName, out3, System.Text.Encoding.Default);

                    try
                    {
                        // Starts the saved file by its path, so it opens in whatever program is
                        // associated with .asc files.
                        System.Diagnostics.Process.Start(saveFileDialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        String errorCode = ex.Message.ToString();
                        // This particular shell error message is ignored; any other exception is
                        // shown with its full text.
                        if (errorCode == "An error occurred in sending the command to the application")
                        { }
                        else
                        {
                            System.Windows.MessageBox.Show(ex.ToString(), errorCode);
                        }
                    }


                }



            }
        }

        /// <summary>
        /// Returns a pair (parsed, value) instead of throwing. Several non-numeric inputs are
        /// mapped to fixed values and still reported as parsed.
        /// </summary>
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(object Expression, string cultureInfo)
        {
            /// Given a string convert it into a double.  If not then convert it to a double as zero.
            /// Additionally send back a boolean of whether the string is indeed a number or not.

            bool check;
            double value;
            // NumberStyles.Any under the named culture accepts that culture's separators, currency
            // symbols and exponents. On failure, value is set to 0.
            check = (Double.TryParse(Convert.ToString(Expression),
                     NumberStyles.Any,
                     CultureInfo.GetCultureInfo(cultureInfo), out value));

            if (!check) // if fails to  return a double
            {


                // Convert.ToString turns a null object into an empty string, so null also yields
                // (true, 0).
                if (Convert.ToString(Expression) == "") // if  the string is empty
                {
                    value = 0;
                    check = true;

                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0) // if the string contains OPEN
                {
                    // Any text containing OPEN in any letter case counts as 10e6, which is 1e7.
                    double convertMeg = Math.Pow(10, 6);
                    value = 10 * convertMeg;
                    check = true;

                }
                else if (cultureInfo != "en-US")
                {
                    // Outside en-US, commas and apostrophes become dots and the text is parsed
                    // with the invariant culture. Under de-DE, "1'5" first fails and then becomes
                    // "1.5", giving 1.5.
                    string striptketto = "'";
                    string striptkettoComma = ",";
                    string striptkettoDot = ".";
                    // replace commas and apostrophes with dots
                    System.String newStr = Convert.ToString(Expression).Replace(striptkettoComma, striptkettoDot).Replace(striptketto, striptkettoDot);

                    // Input that still fails after the replacement, such as "1.234,5" becoming
                    // "1.234.5", leaves check false.
                    double tempValue;
                    if (!double.TryParse(newStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempValue))
                        tempValue = 0;
                    // A retry result of 0 is not accepted. For example, "0,0" returns (false, 0)
                    // even though it reads as zero.
                    if (!(tempValue == 0))
                    {

                       
                        value = tempValue;

                        check = true;
                    }

                }



            }


            // In every case not handled above, the result is (false, 0).
            return new Tuple<bool, double>(check, value);
        }


        /// <summary>
        /// Takes a string produced in the current culture and returns the same number formatted
        /// with en-US rules. For example, under de-DE "1,5" becomes "1.5" and "-2,5" becomes
        /// "-2.5".
        /// </summary>
        private String ConvertAPossibleEuropeanNumberToEnglishFormat(String valueString)
        {
            double dblValue = Convert.ToDouble(valueString);
            bool isNegative = false;
            if (dblValue < 0)
            {
                // A negative value is replaced by its absolute value, and the sign is put back as
                // a literal "-" when formatting.
                valueString = Convert.ToString(Math.Abs(dblValue));
                isNegative = true;
            }


            Double.TryParse(valueString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out dblValue);

            // The en-US general format uses a dot decimal and no group separators.
            string finalConvertedString;
            if (!isNegative)
                finalConvertedString = dblValue.ToString(CultureInfo.GetCultureInfo("en-US"));
            else
                finalConvertedString = "-" + dblValue.ToString(CultureInfo.GetCultureInfo("en-US"));

            return finalConvertedString;
        }
    }
}
