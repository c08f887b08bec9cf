/*
 * Drives a dialog for entering dual-control settings: two panels that the advanced button swaps,
 * two radio groups that highlight the chosen option, file-path fields filled from open-file
 * dialogs, and a width and height whose product is shown as an area. The width and height handlers
 * parse each edit, recompute the area and record the values with their unit in the public holder
 * fields. The unit button converts from those holders rather than from the shown text, and sets
 * autoSolutionFlag to -1 so the edit it causes is not recorded as user input. OK copies the chosen
 * unit back to the main window.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Microsoft.Expression;
namespace PellaRen
{
    public partial class DualControlPropertyWindow : Window
    {
        /// <summary>
        /// Set to true only by OK_Click, just before the window closes from the main panel.
        /// </summary>
        public bool OK_btn_click = false;
        MainWindow mainWindow;
        /// <summary>
        /// Last recorded width and height, in the unit held by solutionLengthMetric; both start at
        /// -1 and are updated by the Solution text handlers when an edit is not marked as a unit
        /// conversion.
        /// </summary>
        public double solution_x_Holder = -1;
        public double solution_y_Holder = -1;
        public string solutionLengthMetric = "In";
        /// <summary>
        /// 1 means the next Solution_x or Solution_y edit is recorded into the holders; -1 means
        /// the edit was made by DimensionUnit_Click, so the handler skips recording and sets the
        /// flag back to 1.
        /// </summary>
        private int autoSolutionFlag = 1;
        //Indicating whether the user manually input solution_x and solution_y
        public DualControlPropertyWindow()
        {
            this.InitializeComponent();
            
            this.ICPartNumber_input.MaxLines = 1;
            this.ICPartNumber_input.MaxLength = 20;

            this.Solution_x.MaxLines = 1;
            this.Solution_y.MaxLines = 1;

            this.LTSpicePath.MaxLines = 1;
            this.LTPCADPath.MaxLines = 1;

            // Four characters matches the longest string RoundDoubleFourDigits returns when the
            // unit button converts the width and height.
            this.Solution_x.MaxLength = 4;
            this.Solution_y.MaxLength = 4;
            this.SolutionArea.MaxLength = 4; ;
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, new ExecutedRoutedEventHandler(this.CloseHotkey)));

            // Uses the app's main window. Everything below assumes the
            // app's main window is a MainWindow; otherwise this cast gives null and the next line
            // throws.
            mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            // The dialog takes the main window's canvas colour and its current length unit.
            LayoutRoot.Background = mainWindow.CanvasColorButton.Background;
            AdvSettingRoot.Background = mainWindow.CanvasColorButton.Background;
            Size1Metric.Content = mainWindow.lengthMetric;
            Size2Metric.Content = mainWindow.lengthMetric;
            SizeSquaredMetric.Content = mainWindow.lengthMetric + "²";

            // The unit button shows the unit it will switch to, the opposite of the one in use:
            // with "In" on the main window the size labels read "In" and the button reads "mm".
            if (mainWindow.lengthMetric == "In")
            {
                DimensionUnit.Content = "mm";
            }
            else {
                DimensionUnit.Content = "In";
            }
            // Focus starts on OK, so pressing Enter at once can confirm the dialog.
            this.OK_button.Focus();
        }

        /// <summary>
        /// The Close command carries "OK" or "Cancel" as its parameter and is routed to the
        /// matching button handler; any other parameter does nothing.
        /// </summary>
        private void CloseHotkey(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter.ToString() == "OK") { OK_Click(sender, e); }
            else if (e.Parameter.ToString() == "Cancel") { Cancel_Click(sender, e); };
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // OK_button is visible only while the main panel is shown; when the advanced panel is
            // open, OK returns to the main panel and leaves the window open.
            if (OK_button.IsVisible == true)
            {
                OK_btn_click = true;
                Window.Close();
                // Stores the unit now shown on the size labels, which the unit button may have
                // changed, back on the main window.
                mainWindow.lengthMetric = Size1Metric.Content.ToString();
            }
            else AdvS_OK_Click(sender, e);               
        }

        /// <summary>
        /// Toggles between the main panel and the advanced panel, so exactly one of them is visible
        /// after each click.
        /// </summary>
        private void AdvButtonClick(object sender, RoutedEventArgs e)
        {
            if (LayoutRoot.IsVisible == true)
            {
                LayoutRoot.Visibility = System.Windows.Visibility.Collapsed;
                AdvSettingRoot.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                LayoutRoot.Visibility = System.Windows.Visibility.Visible;
                AdvSettingRoot.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void AdvS_OK_Click(object sender, RoutedEventArgs e)
        {
            AdvSettingRoot.Visibility = System.Windows.Visibility.Collapsed;
            LayoutRoot.Visibility = System.Windows.Visibility.Visible;
        }

        private void LTSpicePathBrowse_Click(object sender, RoutedEventArgs e)
        {
           // Uses the Windows Forms file dialog limited to .asc files; the path box changes only
           // when the user confirms a file, so cancelling keeps the previous path.
           System.Windows.Forms.OpenFileDialog ltspiceFileDialog = new System.Windows.Forms.OpenFileDialog();
           ltspiceFileDialog.Filter = "LTSpice Files (*.asc)|*.asc";
           if (ltspiceFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
           {
               LTSpicePath.Text = ltspiceFileDialog.FileName;
           }
        }

        private void LTSpicePathReset_Click(object sender, RoutedEventArgs e)
        {
            LTSpicePath.Text = "";
        }

        private void LTPCADPathBrowse_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the .asc browse, limited to .ltpc files.
            System.Windows.Forms.OpenFileDialog ltpcadFileDialog = new System.Windows.Forms.OpenFileDialog();
            ltpcadFileDialog.Filter = "GalroNia Files (*.ltpc)|*.ltpc";
            if (ltpcadFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LTPCADPath.Text = ltpcadFileDialog.FileName;
            }
        }

        private void LTPCADPathReset_Click(object sender, RoutedEventArgs e)
        {
            LTPCADPath.Text = "";
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Window.Close();

        }

        /// <summary>
        /// The null checks let this handler run while the XAML may still be loading and some named
        /// elements are not yet set. Both options are reset to plain first, then only the checked
        /// one is highlighted; if neither is checked, both stay plain.
        /// </summary>
        private void Check_RB1(object sender, EventArgs e)
        {
            if (EffPkDualControl1 != null && EffNomDualControl1 != null && PkEffDualControl1_Button != null &&
                    NomEffDualControl1_Button != null && PkEffDualControl1_Label != null && NomEffDualControl1_Label != null)
            {
                EffPkDualControl1.Background = Brushes.White;
                PkEffDualControl1_Label.FontWeight = FontWeights.Normal;
                EffNomDualControl1.Background = Brushes.White;
                NomEffDualControl1_Label.FontWeight = FontWeights.Normal;

                if (PkEffDualControl1_Button.IsChecked == true)
                {
                    EffPkDualControl1.Background = Brushes.PaleTurquoise;
                    PkEffDualControl1_Label.FontWeight = FontWeights.Bold;
                }
                else if (NomEffDualControl1_Button.IsChecked == true)
                {
                    EffNomDualControl1.Background = Brushes.PaleTurquoise;
                    NomEffDualControl1_Label.FontWeight = FontWeights.Bold;
                }
            }
        }

        /// <summary>
        /// Same highlighting logic as Check_RB1, applied to the second option pair.
        /// </summary>
        private void Check_RB2(object sender, EventArgs e)
        {
            if (EffPkDualControl2 != null && EffNomDualControl2 != null && PkEffDualControl2_Button != null &&
                    NomEffDualControl2_Button != null && PkEffDualControl2_Label != null && NomEffDualControl2_Label != null)
            {
                EffPkDualControl2.Background = Brushes.White;
                PkEffDualControl2_Label.FontWeight = FontWeights.Normal;
                EffNomDualControl2.Background = Brushes.White;
                NomEffDualControl2_Label.FontWeight = FontWeights.Normal;

                if (PkEffDualControl2_Button.IsChecked == true)
                {
                    EffPkDualControl2.Background = Brushes.PaleTurquoise;
                    PkEffDualControl2_Label.FontWeight = FontWeights.Bold;
                }
                else if (NomEffDualControl2_Button.IsChecked == true)
                {
                    EffNomDualControl2.Background = Brushes.PaleTurquoise;
                    NomEffDualControl2_Label.FontWeight = FontWeights.Bold;
                }
            }
        }
        private void DimensionUnit_Click(object sender, RoutedEventArgs e)
        {
            string roundStr = "";
            // Converts from the stored holders rather than from the displayed text, so switching
            // units back and forth does not keep cutting digits. Example: holder 1.5 in "In",
            // switching to mm gives 1.5 * 25.4 = 38.1, shown as "38.1".
            if (DimensionUnit.Content == "mm")
            {
                Size1Metric.Content = "mm";
                Size2Metric.Content = "mm";
                SizeSquaredMetric.Content = "mm²";
                DimensionUnit.Content = "In";
                if (solutionLengthMetric == "In")
                {
                    roundStr = RoundDoubleFourDigits(solution_x_Holder * 25.4);
                    // The flag is set again before each Text assignment because the Solution_x
                    // handler resets it to 1 after skipping one recorded edit.
                    autoSolutionFlag = -1;
                    this.Solution_x.Text = roundStr;
                    roundStr = RoundDoubleFourDigits(solution_y_Holder * 25.4);
                    autoSolutionFlag = -1;
                    this.Solution_y.Text = roundStr;
                }
                else {
                    autoSolutionFlag = -1;
                    this.Solution_x.Text = solution_x_Holder.ToString();
                    autoSolutionFlag = -1;
                    this.Solution_y.Text = solution_y_Holder.ToString();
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
                    // Example: holder 100 in "mm" gives 100 / 25.4 = 3.937…, cut to "3.93".
                    roundStr = RoundDoubleFourDigits(solution_x_Holder / 25.4);
                    autoSolutionFlag = -1;
                    this.Solution_x.Text = roundStr;
                    roundStr = RoundDoubleFourDigits(solution_y_Holder / 25.4);
                    autoSolutionFlag = -1;
                    this.Solution_y.Text = roundStr;
                }
                else {
                    autoSolutionFlag = -1;
                    this.Solution_x.Text = solution_x_Holder.ToString();
                    autoSolutionFlag = -1;
                    this.Solution_y.Text = solution_y_Holder.ToString();
                }
            }

        }
        /// <summary>
        /// Cuts the default string form to its first four characters, then drops trailing zeros and
        /// a trailing point, but only when a point is present. Example: 10.04 becomes "10.0", then
        /// "10.", then "10"; 254 stays "254" because it has no point; -1 * 25.4 becomes "-25.",
        /// then "-25".
        /// </summary>
        private string RoundDoubleFourDigits(double doubleInput) 
        {
            string doubleStr = doubleInput.ToString();
            if (doubleStr.Length > 4) doubleStr = doubleStr.Substring(0, 4);
            while ((doubleStr.EndsWith("0") || doubleStr.EndsWith(".")) && doubleStr.Contains(".")) 
            { 
                doubleStr = doubleStr.Substring(0, doubleStr.Length - 1);
            }
            return doubleStr;

        }
        private void Solution_x_TextChanged(object sender, TextChangedEventArgs e)
        {
            // An emptied box becomes "0"; setting Text raises this handler again with the new
            // value.
            if (this.Solution_x.Text == "") { this.Solution_x.Text = "0"; }
            if (this.Solution_y.Text == "") { this.Solution_y.Text = "0"; }

            if (this.Solution_x.Text.Length >= 2 && this.Solution_x.Text.Substring(0, 1) == "0" && this.Solution_x.Text.Substring(1, 1) != ".")
                this.Solution_x.Text = this.Solution_x.Text.Replace("0", "");

            double inputx = 0;
            // Programmatic text changes move the caret, so it is put back at the end after each
            // rewrite.
            this.Solution_x.SelectionStart = this.Solution_x.Text.Length;
            // A trailing comma is turned into a point and parsing is skipped until the next
            // character arrives, so decimals typed with a comma become "." and a half-typed number
            // is not parsed.
            if (this.Solution_x.Text.Substring(this.Solution_x.Text.Length - 1) == ",")
            {
                this.Solution_x.Text = this.Solution_x.Text.Replace(",", ".");
                this.Solution_x.SelectionStart = this.Solution_x.Text.Length;
            }
            else if (this.Solution_x.Text.Substring(this.Solution_x.Text.Length - 1) != ",")
            {
                try
                {
                    if (this.Solution_x.Text.Contains(","))
                    {
                        // The text is parsed with the invariant culture, so a point is the decimal
                        // separator.
                        inputx = (Convert.ToDouble(this.Solution_x.Text.Replace(",", ".").Trim(), CultureInfo.InvariantCulture));
                    }
                    else inputx = (Convert.ToDouble(this.Solution_x.Text, CultureInfo.InvariantCulture));
                }
                catch 
                {
                    // On a parse failure the box is set to "1", which runs this handler again on
                    // that value; the return stops the rest of this pass.
                    System.Windows.MessageBox.Show("Illegal characters are used for Solution_x. Temporarily reset it to 1");
                    this.Solution_x.Text = "1";
                    return;
                }
         
                // Setting SolutionArea fires its handler, which greys both boxes; they are turned
                // white again just below only when the product is not zero. Example: width "2" and
                // height "3" give area "6" and white boxes, while a zero width leaves them grey.
                SolutionArea.Text = (inputx * Convert.ToDouble(this.Solution_y.Text)).ToString();
                if (Convert.ToDouble(SolutionArea.Text) != 0)
                {
                    this.Solution_x.Background = Brushes.White;
                    this.Solution_y.Background = Brushes.White;
                }

                // Records the user's values together with the unit shown on the width label; after
                // a conversion edit it only re-arms the flag.
                if (autoSolutionFlag != -1)
                {
                    solution_x_Holder = inputx;
                    solution_y_Holder = Convert.ToDouble(this.Solution_y.Text);
                    solutionLengthMetric = Size1Metric.Content.ToString();
                }
                else autoSolutionFlag = 1;
            }
        }

        /// <summary>
        /// Mirrors the Solution_x handler for the height. Here a trailing comma is replaced and the
        /// next check runs as a separate if, so parsing goes on in the same pass once the comma has
        /// become a point.
        /// </summary>
        private void Solution_y_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.Solution_x.Text == "") { this.Solution_x.Text = "0"; }
            if (this.Solution_y.Text == "") { this.Solution_y.Text = "0"; }

            if (this.Solution_y.Text.Length >= 2 && this.Solution_y.Text.Substring(0, 1) == "0" && this.Solution_y.Text.Substring(1, 1) != ".")
                this.Solution_y.Text = this.Solution_y.Text.Replace("0", "");

            double inputy = 0;
            this.Solution_y.SelectionStart = this.Solution_y.Text.Length;
            if (this.Solution_y.Text.Substring(this.Solution_y.Text.Length - 1) == ",")
            {
                this.Solution_y.Text = this.Solution_y.Text.Replace(",", ".").Trim();
                this.Solution_y.SelectionStart = this.Solution_y.Text.Length;
            }

            if (this.Solution_y.Text.Substring(this.Solution_y.Text.Length - 1) != ",")
            {
              
                try
                {
                    if (this.Solution_y.Text.Contains(","))
                    {
                        inputy = (Convert.ToDouble(this.Solution_y.Text.Replace(",", ".").Trim()));
                    }
                    else inputy = (Convert.ToDouble(this.Solution_y.Text.Trim()));
                }
                catch 
                {
                    System.Windows.MessageBox.Show("Illegal characters are used for Solution_y. Temporarily reset it to 1");
                    this.Solution_y.Text = "1";
                    return;
                }

                SolutionArea.Text = (Convert.ToDouble(this.Solution_x.Text) * inputy).ToString();
                if (Convert.ToDouble(SolutionArea.Text) != 0) 
                { 
                    this.Solution_x.Background = Brushes.White;
                    this.Solution_y.Background = Brushes.White;
                }

                // Records both values with the unit from the height label, the same unit the width
                // label shows.
                if (autoSolutionFlag != -1)
                {
                    solution_y_Holder = inputy;
                    solution_x_Holder = Convert.ToDouble(this.Solution_x.Text);
                    solutionLengthMetric = Size2Metric.Content.ToString();
                }
                else autoSolutionFlag = 1;

               
            }
        }

        /// <summary>
        /// Any change to the area, whether typed or computed from the two sides, greys both side
        /// boxes; only the width or height handler turns them white again when the product is not
        /// zero.
        /// </summary>
        private void SolutionArea_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.Solution_x.Background = Brushes.DarkGray;
            this.Solution_y.Background = Brushes.DarkGray;
   
            // Empty, leading-zero and trailing-comma handling follows the same steps as the side
            // boxes.
            if (this.SolutionArea.Text == "") 
                this.SolutionArea.Text = "0";
            
            if (this.SolutionArea.Text.Length >= 2 && this.SolutionArea.Text.Substring(0, 1) == "0" && this.SolutionArea.Text.Substring(1, 1) != ".")            
                this.SolutionArea.Text = this.SolutionArea.Text.Replace("0", "");            
            
            double inputArea = 0;
            this.SolutionArea.SelectionStart = this.SolutionArea.Text.Length;
            if (this.SolutionArea.Text.Substring(this.SolutionArea.Text.Length - 1) == ",")
            {
                this.SolutionArea.Text = this.SolutionArea.Text.Replace(",", ".").Trim();
                this.SolutionArea.SelectionStart = this.SolutionArea.Text.Length;
            }
            else if (this.SolutionArea.Text.Substring(this.SolutionArea.Text.Length - 1) != ",")
            {
                // The parsed area is only checked here; an unparsable entry is reset to "1", which
                // raises this handler again.
                try
                {
                    if (this.SolutionArea.Text.Contains(","))
                    {
                        inputArea = (Convert.ToDouble(this.SolutionArea.Text.Replace(",", ".").Trim()));
                    }
                    else inputArea = (Convert.ToDouble(this.SolutionArea.Text.Trim()));
                }
                catch 
                {
                    System.Windows.MessageBox.Show("Illegal characters are used for SolutionArea. Temporarily reset it to 1");
                    this.SolutionArea.Text = "1";
                }
            }
        }

    }
}
