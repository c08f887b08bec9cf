/*
 * Dialog window for entering a part's text, voltage, efficiency and solution-size values, plus an
 * advanced panel with paths to .asc and .ltpc files. Its look and starting length unit come from
 * the application's MainWindow, and on OK the chosen unit is written back there. The size handlers
 * keep SolutionArea equal to Solution_x times Solution_y. They also record the last typed sizes,
 * with their unit, in the holder fields. DimensionUnit_Click converts the sizes from those holders
 * and sets autoSolutionFlag to -1 so that its own text changes are not recorded as typed values.
 * LayoutRoot and AdvSettingRoot are toggled so that only one of them is visible at a time.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace PellaRen
{
    public partial class SingleControlPropertyWindow : System.Windows.Window
    {
        /// <summary>
        /// Set to true only on the OK path while OK_button is visible, so it stays false after
        /// Cancel or the Close command with "Cancel", and reading it once the window has closed
        /// tells the two outcomes apart.
        /// </summary>
        public bool OK_btn_click = false;
        /// <summary>
        /// Taken from Application.Current.MainWindow in the constructor and used for the background
        /// brush and for reading and writing lengthMetric.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Last sizes the user typed, in the unit held by solutionLengthMetric; they stay -1 until
        /// the first recorded edit and are the source for every unit conversion, so repeated
        /// toggling does not compound truncation.
        /// </summary>
        public double solution_x_Holder = -1;
        public double solution_y_Holder = -1;
        public string solutionLengthMetric = "";
        /// <summary>
        /// -1 means the next Solution_x or Solution_y text change is programmatic and must not
        /// overwrite the holders; the size handlers then put it back to 1.
        /// </summary>
        public int autoSolutionFlag = 1;
        /// <summary>
        /// Makes each text box single-line and caps its length (20 characters for names, 6 for
        /// voltages, 4 for efficiencies and sizes), then binds the Close command, copies colors and
        /// sets up the unit labels.
        /// </summary>
        public SingleControlPropertyWindow()
        {
            InitializeComponent();
            Text_input.MaxLines = 1;
            ICPartNumber_input.MaxLines = 1;
            Vinmin_input.MaxLines = 1;
            Vinmax_input.MaxLines = 1;
            Vomin_input.MaxLines = 1;
            Vomax_input.MaxLines = 1;

            Vin_DC_min_input.MaxLines = 1;
            Vin_DC_max_input.MaxLines = 1;
            Vin_AC_pk_input.MaxLines = 1;
            Vin_AC_valley_input.MaxLines = 1;
            Vo_DC_min_input.MaxLines = 1;
            Vo_DC_max_input.MaxLines = 1;
            Vo_AC_pk_input.MaxLines = 1;
            Vo_AC_valley_input.MaxLines = 1;
            EffPk.MaxLines = 1;
            EffNom.MaxLines = 1;
            EffNom1.MaxLines = 1;
            EffNom2.MaxLines = 1;
            EffNom3.MaxLines = 1;
            EffNom4.MaxLines = 1;
            Solution_x.MaxLines = 1;
            Solution_y.MaxLines = 1;
            SolutionArea.MaxLines = 1;
            LTSpicePath.MaxLines = 1;
            LTPCADPath.MaxLines = 1;
            Text_input.MaxLength = 20;
            ICPartNumber_input.MaxLength = 20;
            Vinmin_input.MaxLength = 6;
            Vinmax_input.MaxLength = 6;
            Vo.MaxLength = 6;
            Vomin_input.MaxLength = 6;
            Vomax_input.MaxLength = 6;
            Vin_DC_min_input.MaxLength = 6;
            Vin_DC_max_input.MaxLength = 6;
            Vin_AC_pk_input.MaxLength = 6;
            Vin_AC_valley_input.MaxLength = 6;
            Vo_DC_min_input.MaxLength = 6;
            Vo_DC_max_input.MaxLength = 6;
            Vo_AC_pk_input.MaxLength = 6;
            Vo_AC_valley_input.MaxLength = 6;
            EffPk.MaxLength = 4;
            EffNom.MaxLength = 4;
            EffNom1.MaxLength = 4;
            EffNom2.MaxLength = 4;
            EffNom3.MaxLength = 4;
            EffNom4.MaxLength = 4;
            Solution_x.MaxLength = 4;
            Solution_y.MaxLength = 4;
            SolutionArea.MaxLength = 4;

            // The Close command's parameter chooses the action in CloseHotkey: "OK" or "Cancel".
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, this.CloseHotkey));
                        
            //Set colors
            mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            // Both panels take the same brush as the main window's CanvasColorButton, so the
            // dialog follows the canvas color.
            LayoutRoot.Background = mainWindow.CanvasColorButton.Background;
            AdvSettingRoot.Background = mainWindow.CanvasColorButton.Background;
            solutionLengthMetric = mainWindow.lengthMetric;

            Size1Metric.Content = mainWindow.lengthMetric;
            Size2Metric.Content = mainWindow.lengthMetric;
            SizeSquaredMetric.Content = mainWindow.lengthMetric + "²";

            // DimensionUnit shows the unit that a click switches to, so it is always the opposite
            // of the size labels: with "In" labels it reads "mm".
            if (mainWindow.lengthMetric == "In")
                DimensionUnit.Content = "mm";
            else
                DimensionUnit.Content = "In";

            OK_button.Focus();
        }

        private void CloseHotkey(object sender, ExecutedRoutedEventArgs e)
        {
            // Any parameter other than "OK" or "Cancel" does nothing.
            if (e.Parameter.ToString() == "OK")
            {
                OK_Click(sender, e);
            }
            else if (e.Parameter.ToString() == "Cancel")
            {
                Cancel_Click(sender, e);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {            
            Window.Close();
        }
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // When OK_button is not visible, OK is forwarded to AdvS_OK_Click, which only switches
            // back from AdvSettingRoot to LayoutRoot instead of closing.
            if (OK_button.IsVisible)
            {
                OK_btn_click = true;
                Window.Close();
                // Copies the unit currently shown on Size1Metric back to the main window, so a
                // unit toggled here becomes the main window's lengthMetric.
                mainWindow.lengthMetric = Size1Metric.Content.ToString();
            }

            else
                AdvS_OK_Click(sender, e);
        }

        /// <summary>
        /// Shows exactly one of LayoutRoot and AdvSettingRoot, flipping whichever is visible.
        /// </summary>
        private void AdvButtonClick(object sender, RoutedEventArgs e)
        {
            if (LayoutRoot.IsVisible == true)
            {
                LayoutRoot.Visibility = Visibility.Hidden;
                AdvSettingRoot.Visibility = Visibility.Visible;
            }
            else
            {
                LayoutRoot.Visibility = Visibility.Visible;
                AdvSettingRoot.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Both advanced buttons only return to the main layout; path text typed or browsed stays
        /// in LTSpicePath and LTPCADPath either way.
        /// </summary>
        private void AdvS_OK_Click(object sender, RoutedEventArgs e)
        {
            AdvSettingRoot.Visibility = Visibility.Hidden;
            LayoutRoot.Visibility = Visibility.Visible;
        }
        private void AdvS_Cancel_Click(object sender, RoutedEventArgs e)
        {
            AdvSettingRoot.Visibility = Visibility.Hidden;
            LayoutRoot.Visibility = Visibility.Visible;
        }
        private void LTSpicePathBrowse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog a = new OpenFileDialog();
            a.Filter = "LTSpice Files (*.asc)|*.asc";

            // The path box changes only when the dialog returns OK; cancelling leaves the previous
            // path.
            if (a.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LTSpicePath.Text = a.FileName;
            }
        }
        private void LTSpicePathReset_Click(object sender, RoutedEventArgs e)
        {
            LTSpicePath.Text = "";
        }

        private void LTPCADPathBrowse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog a = new OpenFileDialog();
            a.Filter = "GalroNia Files (*.ltpc)|*.ltpc";

            if (a.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LTPCADPath.Text = a.FileName;
            }
        }
        private void LTPCADPathReset_Click(object sender, RoutedEventArgs e)
        {
            LTPCADPath.Text = "";
        }
        /// <summary>
        /// Switches the size labels to the unit shown on DimensionUnit and rewrites both sizes from
        /// the holders. If the holders are in the other unit they are converted, otherwise their
        /// raw values are restored.
        /// </summary>
        private void DimensionUnit_Click(object sender, RoutedEventArgs e)
        {
            string solutionInput;
            // "mm" on the button means the labels currently show "In" and are about to become
            // "mm".
            if (DimensionUnit.Content == "mm")
            {
                Size1Metric.Content = "mm";
                Size2Metric.Content = "mm";
                SizeSquaredMetric.Content = "mm²";
                DimensionUnit.Content = "In";
                if (solutionLengthMetric == "In")
                {
                    // Inches to millimetres, truncated by RoundDoubleFourDigits: a holder of 2.25
                    // gives 57.15, shown as "57.1".
                    solutionInput = RoundDoubleFourDigits(solution_x_Holder * Double.Parse("25.4", CultureInfo.InvariantCulture));
                    // Cleared before every Text assignment because each assignment fires a size
                    // handler, which consumes the flag and resets it to 1.
                    autoSolutionFlag = -1;
                    Solution_x.Text = solutionInput;
                    solutionInput = RoundDoubleFourDigits(solution_y_Holder * Double.Parse("25.4", CultureInfo.InvariantCulture));
                    autoSolutionFlag = -1;
                    Solution_y.Text = solutionInput;
                }
                else
                {
                    // The holders are already in the target unit, so their values are shown as
                    // they are.
                    autoSolutionFlag = -1;
                    Solution_x.Text = solution_x_Holder.ToString();
                    autoSolutionFlag = -1;
                    Solution_y.Text = solution_y_Holder.ToString();
                }
                  
            }

            else
            {
                Size1Metric.Content = "In";
                Size2Metric.Content = "In";
                SizeSquaredMetric.Content = "In²";
                DimensionUnit.Content = "mm";
                if (solutionLengthMetric == "mm")
                {
                    // Millimetres to inches: a holder of 50 gives 1.9685…, shown as "1.96".
                    solutionInput = RoundDoubleFourDigits(solution_x_Holder / Double.Parse("25.4", CultureInfo.InvariantCulture));
                    autoSolutionFlag = -1;
                    Solution_x.Text = solutionInput;
                    solutionInput = RoundDoubleFourDigits(solution_y_Holder / Double.Parse("25.4", CultureInfo.InvariantCulture));
                    autoSolutionFlag = -1;
                    Solution_y.Text = solutionInput;
                }
                else
                {
                    autoSolutionFlag = -1;
                    Solution_x.Text = solution_x_Holder.ToString();
                    autoSolutionFlag = -1;
                    Solution_y.Text = solution_y_Holder.ToString();
                } 
            }
            
        }

        /// <summary>
        /// Truncates rather than rounds. It keeps the first four characters of the default string,
        /// counting the separator, then strips trailing zeros and a trailing dot, but only if a dot
        /// is present.
        /// </summary>
        private string RoundDoubleFourDigits(double doubleInput)
        {
            string doubleString = doubleInput.ToString();
            if (doubleString.Length > 4)
                doubleString = doubleString.Substring(0, 4);
            // For example, 120.5 gives "120." and then "120", and 1.50 gives "1.5". 100 has no
            // dot, so its zeros are kept.
            while ((doubleString.EndsWith("0") || doubleString.EndsWith(".")) && doubleString.Contains("."))
                doubleString = doubleString.Substring(0, doubleString.Length - 1);
                      
            return doubleString;
        }

        private void ClosePopup(object sender, RoutedEventArgs e)
        {
            AdvSetPopup.IsOpen = false;
        }

        private void IsolatedCheck(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Can run while the XAML is still loading, before every named element exists, hence the
        /// null checks. It clears both highlights, then highlights the efficiency box whose radio
        /// button is checked; with neither checked, both stay plain.
        /// </summary>
        private void Check_RB(object sender, EventArgs e)
        {
            
            if (EffPk != null && EffNom != null && PkEff_Button != null && NomEff_Button != null && PkEff_Label != null && NomEff_Label != null)
            {
                EffPk.Background = System.Windows.Media.Brushes.White;
                PkEff_Label.FontWeight = FontWeights.Normal;
                EffNom.Background = System.Windows.Media.Brushes.White;
                NomEff_Label.FontWeight = FontWeights.Normal;
                if (PkEff_Button.IsChecked == true)
                {
                    EffPk.Background = System.Windows.Media.Brushes.PaleTurquoise;
                    PkEff_Label.FontWeight = FontWeights.Bold;
                }
                else if (NomEff_Button.IsChecked == true)
                {
                    EffNom.Background = System.Windows.Media.Brushes.PaleTurquoise;
                    NomEff_Label.FontWeight = FontWeights.Bold;
                }
            }
        }

        /// <summary>
        /// Typing an area directly greys out Solution_x and Solution_y. They turn white again only
        /// when a size handler computes a nonzero area.
        /// </summary>
        private void SolutionAreaTextChange(object sender, TextChangedEventArgs e)
        {
            Solution_x.Background = System.Windows.Media.Brushes.DarkGray;
            Solution_y.Background = System.Windows.Media.Brushes.DarkGray;
            // Assigning Text here re-enters this handler with the new value before the rest of
            // this call runs.
            if (SolutionArea.Text == "")
                SolutionArea.Text = "0";
            // Replace removes every '0' character, not only the leading one: "05" becomes "5".
            if (SolutionArea.Text.Length >= 2 && SolutionArea.Text.Substring(0, 1) == "0" && SolutionArea.Text.Substring(1, 1) != ".")
                SolutionArea.Text = SolutionArea.Text.Replace("0", ""); //Delete 0 if user inputs from textbox
            double solutionAreaValue = 0;
            // Programmatic Text assignments move the caret, so it is put back at the end for
            // continued typing.
            SolutionArea.SelectionStart = SolutionArea.Text.Length;
            // A trailing comma is turned into a dot so that "1," becomes "1.". The assignment
            // re-runs the handler, which then parses the new text.
            if (SolutionArea.Text.Substring(SolutionArea.Text.Length - 1) == ",")
            {
                SolutionArea.Text = SolutionArea.Text.Replace(",", ".").Trim(); //Error checking to remove trailing comma input
                SolutionArea.SelectionStart = SolutionArea.Text.Length;
            }
            else if (SolutionArea.Text.Substring(SolutionArea.Text.Length - 1) != ",")
            {
                // The parsed value is only used as a check here. On failure a message is shown and
                // the text is reset to "1".
                try
                {
                    if (SolutionArea.Text.Contains(","))
                    {
                        solutionAreaValue = Convert.ToDouble(SolutionArea.Text.Replace(",", ".").Trim());
                    }

                    else
                        solutionAreaValue = Convert.ToDouble(SolutionArea.Text.Trim());

                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("Illegal characters are used for SolutionArea. Temporarily reset it to 1");
                    SolutionArea.Text = "1";
                }
            }           
            
        }
        
        /// <summary>
        /// Runs for each Solution_x change. It normalises the text, parses it with the invariant
        /// culture, and writes x times y into SolutionArea, which in turn fires
        /// SolutionAreaTextChange.
        /// </summary>
        private void SizeXTextChange(object sender, TextChangedEventArgs e)
        {
            // Both sizes are filled with "0" when empty, so the parses below never see an empty
            // string.
            if (Solution_x.Text == "")
            {
                Solution_x.Text = "0";
            }
            if (Solution_y.Text == "")
            {
                Solution_y.Text = "0";
            }
            if (Solution_x.Text.Length >= 2 && Solution_x.Text.Substring(0, 1) == "0" && Solution_x.Text.Substring(1, 1) != ".")
                Solution_x.Text = Solution_x.Text.Replace("0", ""); //Delete 0 if user inputs from textbox
            double xValue = 0;
            Solution_x.SelectionStart = Solution_x.Text.Length;
            // After the comma is replaced the text no longer ends in a comma, so the block below
            // also runs in this same call.
            if (Solution_x.Text.Substring(Solution_x.Text.Length - 1) == ",")
            {
                Solution_x.Text = Solution_x.Text.Replace(",", "."); //Error checking to remove trailing comma
                Solution_x.SelectionStart = Solution_x.Text.Length;
            }
            if (Solution_x.Text.Substring(Solution_x.Text.Length - 1) != ",")
            {
                // If parsing fails, xValue stays 0 in this call even though the text is reset to
                // "1".
                try
                {
                    if (Solution_x.Text.Contains(","))
                        xValue = Convert.ToDouble(Solution_x.Text.Replace(",", ".").Trim(), CultureInfo.InvariantCulture);
                    else
                        xValue = Convert.ToDouble(Solution_x.Text, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("Illegal characters are used for Solution_x. Temporarily reset it to 1");
                    Solution_x.Text = "1";
                }
                // For example, x "2" and y "3.5" give "7". Commas in y are read as decimal dots.
                SolutionArea.Text = (xValue * Convert.ToDouble(Solution_y.Text.Replace(",", "."), CultureInfo.InvariantCulture)).ToString();
                if (Convert.ToDouble(SolutionArea.Text) != 0)
                {
                    Solution_x.Background = System.Windows.Media.Brushes.White;
                    Solution_y.Background = System.Windows.Media.Brushes.White;
                }
                // Only user edits update the holders. They take both current sizes and the unit on
                // Size1Metric as the new reference for conversions.
                if (autoSolutionFlag != -1)
                {
                    solution_x_Holder = xValue;
                    solution_y_Holder = Convert.ToDouble(Solution_y.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                    solutionLengthMetric = Size1Metric.Content.ToString();
                }
                else
                    autoSolutionFlag = 1;
            }

            
        }
        /// <summary>
        /// Mirror of SizeXTextChange for Solution_y. It records the holders with the unit shown on
        /// Size2Metric.
        /// </summary>
        private void SizeYTextChange(object sender, TextChangedEventArgs e)
        {
            if (Solution_x.Text == "")
            {
                Solution_x.Text = "0";
            }
            if (Solution_y.Text == "")
            {
                Solution_y.Text = "0";
            }
            if (Solution_y.Text.Length >= 2 && Solution_y.Text.Substring(0, 1) == "0" && Solution_y.Text.Substring(1, 1) != ".")
                Solution_y.Text = Solution_y.Text.Replace("0", ""); //Delete 0 if user inputs from textbox
            double yValue = 0;
            Solution_y.SelectionStart = Solution_y.Text.Length;
            if (Solution_y.Text.Substring(Solution_y.Text.Length - 1) == ",")
            {
                Solution_y.Text = Solution_y.Text.Replace(",", ".").Trim(); //Error checking to remove trailing comma input
                Solution_y.SelectionStart = Solution_y.Text.Length;
            }
            if (Solution_y.Text.Substring(Solution_y.Text.Length - 1) != ",")
            {
                try
                {
                    if (Solution_y.Text.Contains(","))
                    {
                        yValue = Convert.ToDouble(Solution_y.Text.Replace(",", ".").Trim(), CultureInfo.InvariantCulture);
                    }

                    else
                        yValue = Convert.ToDouble(Solution_y.Text.Trim(), CultureInfo.InvariantCulture);

                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("Illegal characters are used for Solution_y. Temporarily reset it to 1");
                    Solution_y.Text = "1";
                }
                // Area is x times y. With Solution_x at "0" after an empty edit, the area becomes
                // 0 and both boxes keep any grey set by a direct area edit.
                SolutionArea.Text = (Convert.ToDouble(Solution_x.Text.Replace(",", "."), CultureInfo.InvariantCulture) * yValue).ToString();
                if (Convert.ToDouble(SolutionArea.Text) != 0)
                {
                    Solution_x.Background = System.Windows.Media.Brushes.White;
                    Solution_y.Background = System.Windows.Media.Brushes.White;
                }
                if (autoSolutionFlag != -1)
                {
                    solution_y_Holder = yValue;
                    solution_x_Holder = Convert.ToDouble(Solution_x.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                    solutionLengthMetric = Size2Metric.Content.ToString();
                }
                else
                    autoSolutionFlag = 1;
            }
            
        }
    }
}
