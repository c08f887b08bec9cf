/*
 * Window for editing the minimum, maximum and interval of three chart axes: x, y and y2. The
 * current values are shown in nine text boxes. On submit, each text is parsed by
 * CheckIfNumAndReturnManyConsiderCulture, which also accepts empty text, text containing "open",
 * and comma or apostrophe decimals outside en-US. The ranges are then checked, and the results are
 * stored in dependency properties. The caller reads those properties once the window has closed
 * and uses buttonOkPressed to tell an accepted submit from a cancel.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using System.Globalization;


namespace GalroNia
{
    /// <summary>
    /// Interaction logic for EditAxesPreferences.xaml
    /// </summary>
    public partial class EditAxesPreferences : Window
    {
        /// <summary>
        /// Values are written into the boxes with the current culture's formatting, which is the
        /// same culture the parser tries first. The properties are also set, so a cancel hands the
        /// inputs back unchanged.
        /// </summary>
        public EditAxesPreferences(double XMin, double XMax, double XInterval,
            double YMin, double YMax, double YInterval, double Y2Min, double Y2Max, double Y2Interval)
        {
            InitializeComponent();
            xAxisMinTextBox.Text = XMin.ToString();
            xAxisMaxTextBox.Text = XMax.ToString();
            xAxisIntervalTextBox.Text = XInterval.ToString();
            yAxisMinTextBox.Text = YMin.ToString();
            yAxisMaxTextBox.Text = YMax.ToString();
            yAxisIntervalTextBox.Text = YInterval.ToString();
            y2AxisMinTextBox.Text = Y2Min.ToString();
            y2AxisMaxTextBox.Text = Y2Max.ToString();
            y2AxisIntervalTextBox.Text = Y2Interval.ToString();
            xAxisMin = XMin; xAxisMax = XMax; xAxisInterval = XInterval;
            yAxisMin = YMin; yAxisMax = YMax; yAxisInterval = YInterval;
            y2AxisMin = Y2Min; y2AxisMax = Y2Max; y2AxisInterval = Y2Interval;
        }


        /// <summary>
        /// All nine results start at 0, and the text boxes keep whatever text the XAML gives them.
        /// </summary>
        public EditAxesPreferences()
        {
            InitializeComponent();
            xAxisMin = 0; xAxisMax = 0; xAxisInterval = 0;
            yAxisMin = 0; yAxisMax = 0; yAxisInterval = 0;
            y2AxisMin = 0; y2AxisMax = 0; y2AxisInterval = 0;

        }


        /// <summary>
        /// Each of the nine double properties is registered without metadata, so it reads 0.0 until
        /// a constructor or a successful submit sets it.
        /// </summary>
        public static readonly DependencyProperty xAxisMinProperty =
        DependencyProperty.Register("xAxisMin", typeof(double), typeof(EditAxesPreferences));
        public double xAxisMin
        {
            get { return (double)GetValue(xAxisMinProperty); }
            set { SetValue(xAxisMinProperty, value); }
        }

        public static readonly DependencyProperty xAxisMaxProperty =
DependencyProperty.Register("xAxisMax", typeof(double), typeof(EditAxesPreferences));
        public double xAxisMax
        {
            get { return (double)GetValue(xAxisMaxProperty); }
            set { SetValue(xAxisMaxProperty, value); }
        }
        public static readonly DependencyProperty xAxisIntervalProperty =
DependencyProperty.Register("xAxisInterval", typeof(double), typeof(EditAxesPreferences));
        public double xAxisInterval
        {
            get { return (double)GetValue(xAxisIntervalProperty); }
            set { SetValue(xAxisIntervalProperty, value); }
        }

        public static readonly DependencyProperty yAxisMinProperty =
DependencyProperty.Register("yAxisMin", typeof(double), typeof(EditAxesPreferences));
        public double yAxisMin
        {
            get { return (double)GetValue(yAxisMinProperty); }
            set { SetValue(yAxisMinProperty, value); }
        }
        public static readonly DependencyProperty yAxisMaxProperty =
DependencyProperty.Register("yAxisMax", typeof(double), typeof(EditAxesPreferences));
        public double yAxisMax
        {
            get { return (double)GetValue(yAxisMaxProperty); }
            set { SetValue(yAxisMaxProperty, value); }
        }
        public static readonly DependencyProperty yAxisIntervalProperty =
DependencyProperty.Register("yAxisInterval", typeof(double), typeof(EditAxesPreferences));
        public double yAxisInterval
        {
            get { return (double)GetValue(yAxisIntervalProperty); }
            set { SetValue(yAxisIntervalProperty, value); }
        }

        public static readonly DependencyProperty y2AxisMinProperty =
DependencyProperty.Register("y2AxisMin", typeof(double), typeof(EditAxesPreferences));
        public double y2AxisMin
        {
            get { return (double)GetValue(y2AxisMinProperty); }
            set { SetValue(y2AxisMinProperty, value); }
        }
        public static readonly DependencyProperty y2AxisMaxProperty =
DependencyProperty.Register("y2AxisMax", typeof(double), typeof(EditAxesPreferences));
        public double y2AxisMax
        {
            get { return (double)GetValue(y2AxisMaxProperty); }
            set { SetValue(y2AxisMaxProperty, value); }
        }
        public static readonly DependencyProperty y2AxisIntervalProperty =
DependencyProperty.Register("y2AxisInterval", typeof(double), typeof(EditAxesPreferences));
        public double y2AxisInterval
        {
            get { return (double)GetValue(y2AxisIntervalProperty); }
            set { SetValue(y2AxisIntervalProperty, value); }
        }

        /// <summary>
        /// Stays false unless a submit passes every check; while it is false, the nine values are
        /// still the constructor's.
        /// </summary>
        public static readonly DependencyProperty buttonOkPressedProperty =
DependencyProperty.Register("buttonOkPressed", typeof(bool), typeof(EditAxesPreferences), new PropertyMetadata(false));
        public bool buttonOkPressed
        {
            get { return (bool)GetValue(buttonOkPressedProperty); }
            set { SetValue(buttonOkPressedProperty, value); }


        }

        private void Submitbutton_Click(object sender, RoutedEventArgs e)
        {

            // Each flag starts from the previous one, so trueY2 ends true only if all nine texts
            // parse, and the first failure skips the remaining parse calls.
            bool trueX, trueY, trueY2;
            string cultureInfo;
            cultureInfo = CultureInfo.CurrentCulture.Name;

            // test if numeric & string to numeric cast for non-US cultures
            // empty entries translate to 0, entries containing "open" to 1e+007


            trueX = CheckIfNumAndReturnManyConsiderCulture(xAxisMinTextBox.Text, cultureInfo).Item1;
            trueX = trueX && CheckIfNumAndReturnManyConsiderCulture(xAxisMaxTextBox.Text, cultureInfo).Item1;
            trueX = trueX && CheckIfNumAndReturnManyConsiderCulture(xAxisIntervalTextBox.Text, cultureInfo).Item1;
            trueY = trueX && CheckIfNumAndReturnManyConsiderCulture(yAxisMinTextBox.Text, cultureInfo).Item1;
            trueY = trueY && CheckIfNumAndReturnManyConsiderCulture(yAxisMaxTextBox.Text, cultureInfo).Item1;
            trueY = trueY && CheckIfNumAndReturnManyConsiderCulture(yAxisIntervalTextBox.Text, cultureInfo).Item1;
            trueY2 = trueY && CheckIfNumAndReturnManyConsiderCulture(y2AxisMinTextBox.Text, cultureInfo).Item1;
            trueY2 = trueY2 && CheckIfNumAndReturnManyConsiderCulture(y2AxisMaxTextBox.Text, cultureInfo).Item1;
            trueY2 = trueY2 && CheckIfNumAndReturnManyConsiderCulture(y2AxisIntervalTextBox.Text, cultureInfo).Item1;

            if (trueX == true && trueY == true && trueY2 == true)
            {
                // The texts are parsed a second time to get the values; the same text and culture
                // give the same result as in the check above.
                double xMinTest = CheckIfNumAndReturnManyConsiderCulture(xAxisMinTextBox.Text, cultureInfo).Item2;
                double xMaxTest = CheckIfNumAndReturnManyConsiderCulture(xAxisMaxTextBox.Text, cultureInfo).Item2;
                double xIntervalTest = CheckIfNumAndReturnManyConsiderCulture(xAxisIntervalTextBox.Text, cultureInfo).Item2;
                double yMinTest = CheckIfNumAndReturnManyConsiderCulture(yAxisMinTextBox.Text, cultureInfo).Item2;
                double yMaxTest = CheckIfNumAndReturnManyConsiderCulture(yAxisMaxTextBox.Text, cultureInfo).Item2;
                double yIntervalTest = CheckIfNumAndReturnManyConsiderCulture(yAxisIntervalTextBox.Text, cultureInfo).Item2;
                double y2MinTest = CheckIfNumAndReturnManyConsiderCulture(y2AxisMinTextBox.Text, cultureInfo).Item2;
                double y2MaxTest = CheckIfNumAndReturnManyConsiderCulture(y2AxisMaxTextBox.Text, cultureInfo).Item2;
                double y2IntervalTest = CheckIfNumAndReturnManyConsiderCulture(y2AxisIntervalTextBox.Text, cultureInfo).Item2;



                // Rules in order: min below max for x, y and y2, then each interval no larger than
                // its range. Only the first broken rule is reported, and the window stays open.
                // Empty min and max both read as 0, so they fail here.
                if (xMinTest >= xMaxTest)
                {
                    MessageBox.Show("Min. Load Entered is the same or larger than Max. Load Entered. Please Correct Load Range Entries.", "Entries Order Error", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (yMinTest >= yMaxTest)
                {
                    MessageBox.Show("Min. Eff. Entered is the same or larger than Max. Eff. Entered. Please Correct Eff. Range Entries.", "Entries Order Error", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (y2MinTest >= y2MaxTest)
                {
                    MessageBox.Show("Min. PLoss Entered is the same or larger than Max. PLoss Entered. Please Correct PLoss Range Entries.", "Entries Order Error", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (xIntervalTest > (xMaxTest - xMinTest))
                {
                    MessageBox.Show("Min. Load Interval Entered is the larger than (Max. - Min.) PLoss Enteries. Please Correct Load Interval Entries.", "Entries Order Error", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (yIntervalTest > (yMaxTest - yMinTest))
                {
                    MessageBox.Show("Min. Eff. Interval Entered is the larger than (Max. - Min.) Eff. Enteries. Please Correct Eff. Interval Entries.", "Entries Order Error", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (y2IntervalTest > (y2MaxTest - y2MinTest))
                {
                    MessageBox.Show("Min. PLoss Interval Entered is the larger than (Max. - Min.) PLoss Enteries. Please Correct PLoss Interval Entries.", "Entries Order Error", MessageBoxButton.OK, MessageBoxImage.Information);
                }

                else
                {
                    // Reached only when every rule holds; the flag and all nine properties are set
                    // from the texts before the window closes.
                    buttonOkPressed = true;
                    xAxisMin = CheckIfNumAndReturnManyConsiderCulture(xAxisMinTextBox.Text, cultureInfo).Item2;
                    xAxisMax = CheckIfNumAndReturnManyConsiderCulture(xAxisMaxTextBox.Text, cultureInfo).Item2;
                    xAxisInterval = CheckIfNumAndReturnManyConsiderCulture(xAxisIntervalTextBox.Text, cultureInfo).Item2;
                    yAxisMin = CheckIfNumAndReturnManyConsiderCulture(yAxisMinTextBox.Text, cultureInfo).Item2;
                    yAxisMax = CheckIfNumAndReturnManyConsiderCulture(yAxisMaxTextBox.Text, cultureInfo).Item2;
                    yAxisInterval = CheckIfNumAndReturnManyConsiderCulture(yAxisIntervalTextBox.Text, cultureInfo).Item2;
                    y2AxisMin = CheckIfNumAndReturnManyConsiderCulture(y2AxisMinTextBox.Text, cultureInfo).Item2;
                    y2AxisMax = CheckIfNumAndReturnManyConsiderCulture(y2AxisMaxTextBox.Text, cultureInfo).Item2;
                    y2AxisInterval = CheckIfNumAndReturnManyConsiderCulture(y2AxisIntervalTextBox.Text, cultureInfo).Item2;
                    this.Close();


                }

            }
            else
            {
                // Any unparsable entry leaves the flag and all properties as they were and keeps
                // the window open.
                MessageBox.Show("Non-Numeric Entries Found. Please Check Entries And Try Again", "Non-Numeric Entries", MessageBoxButton.OK, MessageBoxImage.Information);
            }

        }

        private void Cancelbutton_Click(object sender, RoutedEventArgs e)
        {
            // Closes without touching any property, so buttonOkPressed stays false and the values
            // keep their constructor settings.
            this.Close();
        }

        /// <summary>
        /// Returns a pair of (parsed, value). A false result always carries 0, because TryParse
        /// sets its output to 0 on failure and only the branches that also set the flag to true
        /// change it. Expression is converted to a string first, and Convert.ToString gives an
        /// empty string for null, so null reads as 0.
        /// </summary>
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(Object Expression, string cultureInfo)
        // Function returns bool saying if translated to double (calculated) & double value

        // first test is always performed
        // Error Codes calcResult:
        // 0.0 if general can´t calculate or simple string values

        // e+007  if string contains "open"
        {
            bool calculable;
            double calcResult;

            // First attempt: the given culture with every NumberStyles flag except thousands
            // separators, so a group separator such as the comma under en-US makes this attempt
            // fail.
            calculable = double.TryParse(Convert.ToString(Expression),
                        System.Globalization.NumberStyles.Any & ~System.Globalization.NumberStyles.AllowThousands,
                        CultureInfo.GetCultureInfo(cultureInfo), out calcResult);
            // Fallbacks run only after the first parse fails, in this order: empty text, text
            // containing "open" in any letter case, then separator rewriting for cultures other
            // than en-US.
            if (calculable == false)
            {
                // lets do some charcter replace and filtering to manage culture cases

                if (Convert.ToString(Expression) == "")
                {
                    calcResult = 0;
                    calculable = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Any text containing "open", such as "Open" or "OPEN 2", yields 10 × 1e6 =
                    // 1e7.
                    double mFactor = 1e+006;
                    calcResult = 10 * mFactor;
                    calculable = true;
                }
                else if (cultureInfo != "en-US")
                {


                    string delimeterEndX = "\'";
                    string delimeterX = ",";
                    string delimeterY = ".";


                    // Commas and apostrophes become dots, and the text is then parsed with the
                    // invariant culture, where a dot is the decimal point. Example under en-GB:
                    // "12,5" fails the first parse, becomes "12.5" and yields 12.5; under en-US
                    // the same text stays unparsed.
                    string NewString = Convert.ToString(Expression).Replace(delimeterX, delimeterY).Replace(delimeterEndX, delimeterY);
                    //get output      
                    double outVal;
                    // A failed parse becomes 0.0, so the test below rejects it.
                    if (!Double.TryParse(NewString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out outVal))
                        outVal = 0.0;

                    // A result of exactly 0 counts as a failure, so "0,0" under a non-US culture
                    // is reported as non-numeric.
                    if (outVal != 0.0)
                    { calcResult = outVal; calculable = true; }
                }
            }


            return new Tuple<bool, double>(calculable, calcResult);

        }




    }
}
