/*
 * Edits settings in a dialog with two panels: a main page with part number, voltage and size
 * fields, and an advanced page holding two file paths, swapped by the advanced button and by the
 * OK handler. The solution width and height are kept in holder fields along with the unit they
 * were typed in. The unit toggle converts from those stored values, not from the shortened text on
 * screen. Typing in the width or height box recomputes the area box, whose own handler greys both
 * boxes until a non-zero product turns them white again. OK sets a public flag and passes the
 * chosen unit back to the main window.
 */
#pragma warning disable 1591

namespace PellaRen {
    public partial class LDOPropertyWindow : System.Windows.Window
    {
		/// <summary>
		/// Set to true only by OK on the main page, so it stays false when the window is closed
		/// through Cancel or the Cancel hotkey.
		/// </summary>
		public bool OK_btn_click = false;
        private MainWindow mainWindow;
        /// <summary>
        /// Last width and height entered by the user, in the unit held by solutionLengthMetric; -1
        /// until a box handler first stores a value.
        /// </summary>
        public double solution_x_Holder = -1;
        public double solution_y_Holder = -1;
        /// <summary>
        /// Unit the holders are expressed in, copied from the size label at the moment the user
        /// typed.
        /// </summary>
        public string solutionLengthMetric = "In";
        /// <summary>
        /// 1 means a box edit came from the user and updates the holders; -1 marks the next edit as
        /// written by the unit toggle, and the box handler consumes it by resetting it to 1 instead
        /// of storing.
        /// </summary>
        private int autoSolutionFlag = 1;


        public LDOPropertyWindow()
        {
            InitializeComponent();
            {
                // Single-line limits keep each field to one line of entry.
                ICPartNumber_input.MaxLines = 1;

                Vinmin_input.MaxLines = 1;
                Vinmax_input.MaxLines = 1;
                Vomin_input.MaxLines = 1;
                Vomax_input.MaxLines = 1;
                Solution_x.MaxLines = 1;
                Solution_y.MaxLines = 1;
                SolutionArea.MaxLines = 1;

                //advsetting
                LTSpicePath.MaxLines = 1;
                LTPCADPath.MaxLines = 1;
            }
            // input文字数制限
            {
                // Length caps bound what can be typed; width, height and area allow four
                // characters, matching the four-character display produced by
                // RoundDoubleFourDigits.
                Text_input.MaxLength = 20;

                Vinmin_input.MaxLength = 6;
                Vinmax_input.MaxLength = 6;
                Vout.MaxLength = 6;
                Vomin_input.MaxLength = 6;
                Vomax_input.MaxLength = 6;
                Solution_x.MaxLength = 4;
                Solution_y.MaxLength = 4;
                SolutionArea.MaxLength = 4;
            }
            // Routes the Close command to CloseHotkey, which calls OK_Click or Cancel_Click
            // depending on the command parameter "OK" or "Cancel".
            CommandBindings.Add(new System.Windows.Input.CommandBinding(System.Windows.Input.ApplicationCommands.Close, CloseHotkey));
            // Takes the running main window, whose canvas colour and length unit are read below;
            // if the cast yields null, the following lines throw.
            mainWindow = System.Windows.Application.Current.MainWindow as PellaRen.MainWindow;//Closebuttonを迂回するためにmainwindowを取得

            // Both panels take the main window's canvas colour, so the dialog matches it whichever
            // panel is showing.
            LayoutRoot.Background = mainWindow.CanvasColorButton.Background;
            AdvSettingRoot.Background = mainWindow.CanvasColorButton.Background;

            //Set Dimension Unit;
            Size1Metric.Content = mainWindow.lengthMetric;
            Size2Metric.Content = mainWindow.lengthMetric;
            SizeSquaredMetric.Content = mainWindow.lengthMetric + "²";
            // The toggle button shows the unit it will switch to, which is the opposite of the
            // current one.
            if (mainWindow.lengthMetric == "In")
            {
                DimensionUnit.Content = "mm";
            }
            else
            {
                DimensionUnit.Content = "In";
            }
            OK_button.Focus();
        }
        /// <summary>
        /// Also reached from the OK hotkey; the visibility of OK_button tells which panel is
        /// active.
        /// </summary>
        private void OK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if(OK_button.IsVisible)
            {
                OK_btn_click = true;
                Window.Close();
                // Passes the unit shown by the size labels back to the main window, so a toggle
                // made here changes the unit used there.
                mainWindow.lengthMetric = Size1Metric.Content.ToString();
            }
            else
                AdvS_OK_Click(sender, e);
        }

        /// <summary>
        /// OK on the advanced page only switches back to the main panel; the path fields keep
        /// whatever was entered.
        /// </summary>
        private void AdvS_OK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            AdvSettingRoot.Visibility = System.Windows.Visibility.Collapsed;
            LayoutRoot.Visibility = System.Windows.Visibility.Visible;
        }
        #region AdvSettingEvents
        private void LTSpicePathBrowse_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Windows Forms file dialog; the path box changes only when the user confirms a file.
            System.Windows.Forms.OpenFileDialog selectWindow = new System.Windows.Forms.OpenFileDialog();
            selectWindow.Filter = "LTSpice Files (*.asc)|*.asc";
            if (selectWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LTSpicePath.Text = selectWindow.FileName;
            }
        }
        private void LTSpicePathReset_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            LTSpicePath.Text = "";
        }
        private void LTPCADPathBrowse_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog selectWindow = new System.Windows.Forms.OpenFileDialog();
            selectWindow.Filter = "GalroNia Files (*.ltpc)|*.ltpc";
            if (selectWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LTPCADPath.Text = selectWindow.FileName;
            }
        }
        private void LTPCADPathReset_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            LTPCADPath.Text = "";
        }
        #endregion
        /// <summary>
        /// Closes without setting OK_btn_click or writing the unit back.
        /// </summary>
        private void Cancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Window.Close();
        }

        /// <summary>
        /// Relabels all three size units and converts the width and height for display, always
        /// starting from the holders. Example: typing 4 in stores holder 4 with unit "In";
        /// switching to mm shows 4 × 25.4 = 101.6 as "101"; switching back takes the In-&gt;In
        /// branch and shows "4" again, so nothing drifts.
        /// </summary>
        private void DimensionUnit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string displayTemp;
            // A button reading "mm" means the current unit is inches and the switch goes to mm.
            if (string.Compare(DimensionUnit.Content.ToString(), "mm") == 0)
            {
                Size1Metric.Content = "mm";
                Size2Metric.Content = "mm";
                SizeSquaredMetric.Content = "mm²";
                DimensionUnit.Content = "In";
                if (solutionLengthMetric == "In")//in->mm
                {
                    // 25.4 mm per inch, parsed with the invariant culture so the factor is the
                    // same under any locale.
                    displayTemp = RoundDoubleFourDigits(solution_x_Holder * double.Parse("25.4", System.Globalization.CultureInfo.InvariantCulture));
                    // Set just before each assignment, because the assignment fires
                    // Solution_x_TextChanged, which would otherwise overwrite the holders with the
                    // converted, shortened value.
                    autoSolutionFlag = -1;
                    Solution_x.Text = displayTemp;
                    displayTemp = RoundDoubleFourDigits(solution_y_Holder * double.Parse("25.4", System.Globalization.CultureInfo.InvariantCulture));
                    autoSolutionFlag = -1;
                    Solution_y.Text = displayTemp;
                }
                else//mm->mm
                {
                    // The holders are already in the target unit, so they are shown unconverted.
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
                if (solutionLengthMetric == "mm")//mm->In
                {
                    // Dividing by 25.4 turns mm into inches, e.g. 100 mm gives 3.937… and is shown
                    // as "3.93".
                    displayTemp = RoundDoubleFourDigits(solution_x_Holder / double.Parse("25.4", System.Globalization.CultureInfo.InvariantCulture));
                    autoSolutionFlag = -1;
                    Solution_x.Text = displayTemp;
                    displayTemp = RoundDoubleFourDigits(solution_y_Holder / double.Parse("25.4", System.Globalization.CultureInfo.InvariantCulture));
                    autoSolutionFlag = -1;
                    Solution_y.Text = displayTemp;
                }
                else//In->In
                {
                    autoSolutionFlag = -1;
                    Solution_x.Text = solution_x_Holder.ToString();
                    autoSolutionFlag = -1;
                    Solution_y.Text = solution_y_Holder.ToString();
                }
            }          
        }
        /// <summary>
        /// Cuts the text form to its first four characters, then removes trailing zeros and a
        /// trailing dot as long as a dot is present. Example: 101.6 → "101." → "101"; 3.937… →
        /// "3.93"; 254 has no dot and stays "254".
        /// </summary>
        private string RoundDoubleFourDigits(double doubleInput)
        {
            string stringInput = doubleInput.ToString();
            if (stringInput.Length > 4)
                stringInput = stringInput.Substring(0, 4);
            while ((stringInput.EndsWith("0") || stringInput.EndsWith(".")) && stringInput.Contains("."))
                stringInput = stringInput.Substring(0, stringInput.Length - 1);
            return stringInput;
        }

        /// <summary>
        /// Normalises the width text, recomputes the area from width × height and, for user edits,
        /// stores both values with the current unit. Each Text assignment here fires this handler
        /// again before the rest of the method runs.
        /// </summary>
        private void Solution_x_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Empty boxes become "0" so the Substring calls and the area product below always have
            // a character and a number to work with.
            if (Solution_x.Text == "")//x is empty
            {
                Solution_x.Text = "0";
            }
            if (Solution_y.Text == "")//y is empty
            {
                Solution_y.Text = "0";
            }
            // Drops a leading zero when it does not begin a decimal, e.g. "05" becomes "5", while
            // "0.5" is kept.
            if (Solution_x.Text.Length >= 2 && Solution_x.Text.Substring(0, 1) == "0" && Solution_x.Text.Substring(1, 1) != ".")
                Solution_x.Text = Solution_x.Text.Replace("0", "");
            double num_x = 0;
            Solution_x.SelectionStart = Solution_x.Text.Length;//カーソルを末尾におく。
            // A trailing comma is turned into a dot, so the check that follows sees no trailing
            // comma and the text is parsed.
            if (Solution_x.Text.Substring(Solution_x.Text.Length - 1) == ",")//日本語キーボードの . を修正
            {
                Solution_x.Text = Solution_x.Text.Replace(",", ".");
                Solution_x.SelectionStart = Solution_x.Text.Length;//カーソルを末尾におく。
            }

            //Autoset substitute
            if (Solution_x.Text.Substring(Solution_x.Text.Length - 1) != ",")//x doesn't end with ","
            {
                try
                {
                    if (Solution_x.Text.Contains(","))
                    {
                        num_x = System.Convert.ToDouble(Solution_x.Text.Replace(",", ".").Trim());
                    }
                    else
                        num_x = System.Convert.ToDouble(Solution_x.Text);
                }
                catch
                {
                    // num_x is set to 1 in this case, so the area and the holders are computed from
                    // the same value the box shows.
                    System.Windows.MessageBox.Show("Illegal characters are used for Solution_x. Temporarily reset it to 1");
                    Solution_x.Text = "1";
                    num_x = 1;
                }

                // Writing the area fires SolutionArea_TextChanged, which greys both boxes; the
                // check that follows whitens them again when the product is non-zero.
                SolutionArea.Text = (num_x * System.Convert.ToDouble(Solution_y.Text)).ToString();
                if (System.Convert.ToDouble(SolutionArea.Text) != 0)
                {
                    Solution_x.Background = System.Windows.Media.Brushes.White;
                    Solution_y.Background = System.Windows.Media.Brushes.White;
                }
                // User edits update both holders and record the unit from Size1Metric; an edit
                // made by the unit toggle only clears the flag.
                if (autoSolutionFlag != -1)
                {
                    solution_x_Holder = num_x;
                    solution_y_Holder = System.Convert.ToDouble(Solution_y.Text);
                    solutionLengthMetric = Size1Metric.Content.ToString();
                }
                else
                    autoSolutionFlag = 1;
            }
        }

        /// <summary>
        /// Mirrors the width handler for the height box, trimming before parsing and recording the
        /// unit from Size2Metric.
        /// </summary>
        private void Solution_y_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (Solution_x.Text == "")//x is empty
            {
                Solution_x.Text = "0";
            }
            if (Solution_y.Text == "")//y is empty
            {
                Solution_y.Text = "0";
            }
            if (Solution_y.Text.Length >= 2 && Solution_y.Text.Substring(0, 1) == "0" && Solution_y.Text.Substring(1, 1) != ".")
                Solution_y.Text = Solution_y.Text.Replace("0", "");
            double num_y = 0;
            Solution_y.SelectionStart = Solution_y.Text.Length;//カーソルを末尾におく。
            if (Solution_y.Text.Substring(Solution_y.Text.Length - 1) == ",")//日本語キーボードの . を修正
            {
                Solution_y.Text = Solution_y.Text.Replace(",", ".").Trim();
                Solution_y.SelectionStart = Solution_y.Text.Length;//カーソルを末尾におく。
            }
            //Autoset substitute
            if (Solution_y.Text.Substring(Solution_y.Text.Length - 1) != ",")//y doesn't end with ","
            {
                try
                {
                    if (Solution_y.Text.Contains(","))
                    {
                        num_y = System.Convert.ToDouble(Solution_y.Text.Replace(",",".").Trim());
                    }
                    else
                        num_y = System.Convert.ToDouble(Solution_y.Text.Trim());
                }
                catch
                {
                    System.Windows.MessageBox.Show("Illegal characters are used for Solution_y. Temporarily reset it to 1");
                    Solution_y.Text = "1";
                    num_y = 1;
                }
                SolutionArea.Text = (System.Convert.ToDouble(Solution_x.Text) * num_y).ToString();
                if (System.Convert.ToDouble(SolutionArea.Text) != 0)
                {
                    Solution_x.Background = System.Windows.Media.Brushes.White;
                    Solution_y.Background = System.Windows.Media.Brushes.White;
                }
                if (autoSolutionFlag != -1)
                {
                    solution_y_Holder = num_y;
                    solution_x_Holder = System.Convert.ToDouble(Solution_x.Text);
                    solutionLengthMetric = Size2Metric.Content.ToString();
                }
                else
                    autoSolutionFlag = 1;
            }
        }

        /// <summary>
        /// Typing an area directly greys the width and height boxes to show they no longer define
        /// the size; a later width or height edit with a non-zero product restores them.
        /// </summary>
        private void SolutionArea_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            //gray out Solution_x/y box.
            Solution_x.Background = System.Windows.Media.Brushes.DarkGray;
            Solution_y.Background = System.Windows.Media.Brushes.DarkGray;

            // Applies the same empty, leading-zero and trailing-comma normalisation as the width
            // and height boxes.
            if (SolutionArea.Text == "")
                SolutionArea.Text = "0";
            if (SolutionArea.Text.Length >= 2 && SolutionArea.Text.Substring(0, 1) == "0" && SolutionArea.Text.Substring(1, 1) != ".")
                SolutionArea.Text = SolutionArea.Text.Replace("0", "");
            double num = 0;
            SolutionArea.SelectionStart = SolutionArea.Text.Length;//カーソルを末尾におく。            
            if (SolutionArea.Text.Substring(SolutionArea.Text.Length - 1) == ",")//日本語キーボードの . を修正
            {
                SolutionArea.Text = SolutionArea.Text.Replace(",", ".").Trim();
                SolutionArea.SelectionStart = SolutionArea.Text.Length;//カーソルを末尾におく。
            }
            else if (SolutionArea.Text.Substring(SolutionArea.Text.Length - 1) != ",")
            {
                // Only checks that the area parses; text that fails is replaced by "1" after a
                // message box.
                try
                {
                    if (SolutionArea.Text.Contains(","))
                    {
                        num = System.Convert.ToDouble(SolutionArea.Text.Replace(",",".").Trim());
                    }
                    else
                        num = System.Convert.ToDouble(SolutionArea.Text.Trim());
                }
                catch
                {
                    System.Windows.MessageBox.Show("Illegal characters are used for SolutionArea. Temporarily reset it to 1");
                    SolutionArea.Text = "1";
                }                
            }
        }
    }
}

#pragma warning restore 1591
