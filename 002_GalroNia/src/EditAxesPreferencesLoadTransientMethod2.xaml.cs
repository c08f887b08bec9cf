using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.IO;

using System.Data.Objects;


namespace GalroNia
{
    /// <summary>
    /// Interaction logic for EditAxesPreferencesLoadTransientMethod2.xaml
    /// </summary>
    public partial class EditAxesPreferencesLoadTransientMethod2 : Window
    {


        /// <summary>
        /// Fills the boxes and properties from the current ranges. ToString uses the current
        /// culture, so a German user sees "0,5", which the check at submit parses back in the same
        /// culture.
        /// </summary>
        public EditAxesPreferencesLoadTransientMethod2(double XMin, double XMax, double YMin, double YMax, double Y2Min, double Y2Max)
		{
 			this.InitializeComponent();
			
            
            this.xAxisMinTextBox.Text = XMin.ToString();
            this.xAxisMaxTextBox.Text = XMax.ToString();

            this.yAxisMinTextBox.Text = YMin.ToString();
            this.yAxisMaxTextBox.Text = YMax.ToString();

            this.y2AxisMinTextBox.Text = Y2Min.ToString();
            this.y2AxisMaxTextBox.Text = Y2Max.ToString();




            xAxisMin = XMin;
            xAxisMax = XMax;

            yAxisMin = YMin;
            yAxisMax = YMax;

            y2AxisMin = Y2Min;
            y2AxisMax = Y2Max;




		}

        /// <summary>
        /// Without arguments every range starts at 0, so Submit fails the min-below-max rule until
        /// the boxes are filled in.
        /// </summary>
        public EditAxesPreferencesLoadTransientMethod2()
        {
            this.InitializeComponent();

            xAxisMin = 0;
            xAxisMax = 0;

            yAxisMin = 0;
            yAxisMax = 0;

            y2AxisMin = 0;
            y2AxisMax = 0;




        }





#region DependencyProperties

        /// <summary>
        /// This DP stores the X minimum range value.
        /// </summary>
        public static readonly DependencyProperty xAxisMinProperty =
            DependencyProperty.Register("xAxisMin",
            typeof(double), typeof(EditAxesPreferencesLoadTransientMethod2));

        /// <summary>
        /// This DP stores the X maximum range value.
        /// </summary>
        public static readonly DependencyProperty xAxisMaxProperty =
            DependencyProperty.Register("xAxisMax",
            typeof(double), typeof(EditAxesPreferencesLoadTransientMethod2));

        /// <summary>
        /// This DP stores the X axis major tick interval value.
        /// </summary>
        public static readonly DependencyProperty xAxisIntervalProperty =
            DependencyProperty.Register("xAxisInterval",
            typeof(double), typeof(EditAxesPreferencesLoadTransientMethod2));

        /// <summary>
        /// This DP stores the Y minimum range value.
        /// </summary>
        public static readonly DependencyProperty yAxisMinProperty =
            DependencyProperty.Register("yAxisMin",
            typeof(double), typeof(EditAxesPreferencesLoadTransientMethod2));

        /// <summary>
        /// This DP stores the Y maximum range value.
        /// </summary>
        public static readonly DependencyProperty yAxisMaxProperty =
            DependencyProperty.Register("yAxisMax",
            typeof(double), typeof(EditAxesPreferencesLoadTransientMethod2));

        /// <summary>
        /// This DP stores the Y axis major tick interval value.
        /// </summary>
        public static readonly DependencyProperty yAxisIntervalProperty =
            DependencyProperty.Register("yAxisInterval",
            typeof(double), typeof(EditAxesPreferencesLoadTransientMethod2));

        /// <summary>
        /// This DP stores the Y2 minimum range value.
        /// </summary>
        public static readonly DependencyProperty y2AxisMinProperty =
            DependencyProperty.Register("y2AxisMin",
            typeof(double), typeof(EditAxesPreferencesLoadTransientMethod2));

        /// <summary>
        /// This DP stores the Y2 maximum range value.
        /// </summary>
        public static readonly DependencyProperty y2AxisMaxProperty =
            DependencyProperty.Register("y2AxisMax",
            typeof(double), typeof(EditAxesPreferencesLoadTransientMethod2));

        /// <summary>
        /// This DP stores the Y2 axis major tick interval value.
        /// </summary>
        public static readonly DependencyProperty y2AxisIntervalProperty =
            DependencyProperty.Register("y2AxisInterval",
            typeof(double), typeof(EditAxesPreferencesLoadTransientMethod2));


        /// <summary>
        /// The caller reads these after the dialog closes; they change only when Submit passes all
        /// checks, so Cancel leaves the initial values.
        /// </summary>
        public double xAxisMin
        { get { return (double)GetValue(xAxisMinProperty); } set { this.SetValue(xAxisMinProperty, value); } }

        public double xAxisMax
        { get { return (double)GetValue(xAxisMaxProperty); } set { this.SetValue(xAxisMaxProperty, value); } }

        /// <summary>
        /// The interval properties are never set here and stay at the default 0.
        /// </summary>
        public double xAxisInterval
        { get { return (double)GetValue(xAxisIntervalProperty); } set { this.SetValue(xAxisIntervalProperty, value); } }

        public double yAxisMin
        { get { return (double)GetValue(yAxisMinProperty); } set { this.SetValue(yAxisMinProperty, value); } }

        public double yAxisMax
        { get { return (double)GetValue(yAxisMaxProperty); } set { this.SetValue(yAxisMaxProperty, value); } }

        public double yAxisInterval
        { get { return (double)GetValue(yAxisIntervalProperty); } set { this.SetValue(yAxisIntervalProperty, value); } }

        public double y2AxisMin
        { get { return (double)GetValue(y2AxisMinProperty); } set { this.SetValue(y2AxisMinProperty, value); } }

        public double y2AxisMax
        { get { return (double)GetValue(y2AxisMaxProperty); } set { this.SetValue(y2AxisMaxProperty, value); } }

        public double y2AxisInterval
        { get { return (double)GetValue(y2AxisIntervalProperty); } set { this.SetValue(y2AxisIntervalProperty, value); } }


#endregion


        #region events code behind

        /// <summary>
        /// All six boxes must parse before any order check, and then each min has to be strictly
        /// below its max.
        /// </summary>
        private void Submitbutton_Click(object sender, RoutedEventArgs e)
        {
            // The empty-text rule in the check means a blank box passes here as 0.
            string cultureInformation = System.Globalization.CultureInfo.CurrentCulture.Name;
            if (
                 (!CheckIfNumAndReturnManyConsiderCulture(this.xAxisMinTextBox.Text, cultureInformation).Item1) || (!CheckIfNumAndReturnManyConsiderCulture(this.xAxisMaxTextBox.Text, cultureInformation).Item1) ||
                 (!CheckIfNumAndReturnManyConsiderCulture(this.yAxisMinTextBox.Text, cultureInformation).Item1) || (!CheckIfNumAndReturnManyConsiderCulture(this.yAxisMaxTextBox.Text, cultureInformation).Item1) ||
                 (!CheckIfNumAndReturnManyConsiderCulture(this.y2AxisMinTextBox.Text, cultureInformation).Item1) || (!CheckIfNumAndReturnManyConsiderCulture(this.y2AxisMaxTextBox.Text, cultureInformation).Item1)
                )
            {
                System.Windows.MessageBox.Show("Non-Numeric Entries Found. Please Check Entries And Try Again","Non-Numeric Entries",MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                double reaXMin = CheckIfNumAndReturnManyConsiderCulture(this.xAxisMinTextBox.Text, cultureInformation).Item2;
                double reaXMax = CheckIfNumAndReturnManyConsiderCulture(this.xAxisMaxTextBox.Text, cultureInformation).Item2;

                double reaYMin = CheckIfNumAndReturnManyConsiderCulture(this.yAxisMinTextBox.Text, cultureInformation).Item2;
                double reaYMax = CheckIfNumAndReturnManyConsiderCulture(this.yAxisMaxTextBox.Text, cultureInformation).Item2;

                double reaY2Min = CheckIfNumAndReturnManyConsiderCulture(this.y2AxisMinTextBox.Text, cultureInformation).Item2;
                double reaY2Max = CheckIfNumAndReturnManyConsiderCulture(this.y2AxisMaxTextBox.Text, cultureInformation).Item2;


                // Equal limits are rejected too, so a range of zero width never reaches the chart.
                if (reaXMin >= reaXMax)
                {
                    System.Windows.MessageBox.Show("Min. Time Entered is the same or larger than Max. Time Entered. Please Correct Time Range Entries.", "Entries Order Error", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if(reaYMin >= reaYMax)
                {
                    System.Windows.MessageBox.Show("Min. Iout Entered is the same or larger than Max. Iout Entered. Please Correct Iout Range Entries.", "Entries Order Error", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if(reaY2Min >= reaY2Max)
                {
                    System.Windows.MessageBox.Show("Min. Vout Entered is the same or larger than Max. Vout Entered. Please Correct Vout Range Entries.", "Entries Order Error", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    // Each box is parsed again instead of reusing the values above; the results
                    // are the same because the text has not changed.
                    xAxisMin = CheckIfNumAndReturnManyConsiderCulture(this.xAxisMinTextBox.Text, cultureInformation).Item2;
                    xAxisMax = CheckIfNumAndReturnManyConsiderCulture(this.xAxisMaxTextBox.Text, cultureInformation).Item2;

                    yAxisMin = CheckIfNumAndReturnManyConsiderCulture(this.yAxisMinTextBox.Text, cultureInformation).Item2;
                    yAxisMax = CheckIfNumAndReturnManyConsiderCulture(this.yAxisMaxTextBox.Text, cultureInformation).Item2;

                    y2AxisMin = CheckIfNumAndReturnManyConsiderCulture(this.y2AxisMinTextBox.Text, cultureInformation).Item2;
                    y2AxisMax = CheckIfNumAndReturnManyConsiderCulture(this.y2AxisMaxTextBox.Text, cultureInformation).Item2;

                    // Closing only after every check passes keeps the properties consistent with
                    // each other.
                    this.Close();    

                }



            }

        }

        private void Cancelbutton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

#endregion


        /// <summary>
        /// CheckIfNumAndReturnManyConsiderCulture - is a function that checks if Expression is a number and return a tuple.
        /// </summary>
        /// <param name="Expression">Expression is a string and this is the value to be checked.</param>
        /// <param name="cultureInfo">cultureInfo is the culture Information string and is the string to be checked</param>
        /// <returns>A tuple comprising two items. The first item is a boolean variable that determines if Expression is a number and the second item is a double
        /// that returns the double equivalent of Expression if Expression is indeed a number.</returns>
        ///
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(Object Expression, string cultureInfo)
        {

            #region CheckIfNumAndReturnManyConsiderCulture
            bool parseSuccess;
            double value;





            //--Check First if it can really be changed to Double nature as it is
            parseSuccess = double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out value);


            //--If all goes well, then that is the return value sent back in the return tuple pair
            if (parseSuccess == false)
            {

                //--given expression is a string-empty, return a 0 as value with a true in the parseSuccess
                if (Convert.ToString(Expression) == "")
                {
                    value = 0;
                    parseSuccess = true; ;
                }
                //--given expression contains 'open'. return a really big value
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    const double megaOhm = 1000000.0;
                    // 10 times 1,000,000 gives 10,000,000; an axis box containing "open" therefore
                    // yields that value.
                    value = 10 * megaOhm;
                    parseSuccess = true;


                }
                else if (cultureInfo != "en-US")
                {

                    string commaChar = ",";
                    string periodChar = ".";
                    string singleQuoteChar = "'";

                    // Every comma is turned into a point, so "1,234,5" becomes "1.234.5", which
                    // fails to parse and stays rejected.
                    string expressionInAPeriod = Convert.ToString(Expression).Replace(commaChar, periodChar).Replace(singleQuoteChar, periodChar);
                    double quadrupleTesting;
                    Double.TryParse(expressionInAPeriod, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out quadrupleTesting);
                    // A result of exactly 0 is treated as a failure, so "0,0" outside en-US is
                    // reported as non-numeric.
                    if (quadrupleTesting != 0)
                    {
                        value = quadrupleTesting;
                        parseSuccess = true;
                    }

                }


            }

            return Tuple.Create(parseSuccess, value);
            #endregion

        }
    }
}
