using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Documents;
using DataVisualization = System.Windows.Controls.DataVisualization;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.Windows.Automation.Peers;


namespace GalroNia
{
    public partial class LoopCompCtrl : Control
    {
        /// <summary>
        /// WPF bindings, styles and XAML call SetValue on the registered property directly and skip
        /// this wrapper, so logic added to the setter would not run for bound changes; the same
        /// holds for every wrapper below.
        /// </summary>
        public bool GainAtHalfFswSpecHasError
        {
            get { return (bool)GetValue(GainAtHalfFswSpecHasErrorProperty); }
            set { SetValue(GainAtHalfFswSpecHasErrorProperty, value); }
        }

        public bool PMSpecHasError
        {
            get { return (bool)GetValue(PMSpecHasErrorProperty); }
            set { SetValue(PMSpecHasErrorProperty, value); }
        }

        /// <summary>
        /// The G and P ranges come in Min, Max and Interval triplets per chart suffix
        /// (_Compensator, _FB, _ITH, _LG, _LG2, _ZOUT); a maintainer adding a chart should add a
        /// matching triplet and register its properties.
        /// </summary>
        public double GMin_Compensator
        {
            get { return (double)GetValue(GMin_CompensatorProperty); }
            set { SetValue(GMin_CompensatorProperty, value); }
        }

        public double GMax_Compensator
        {
            get { return (double)GetValue(GMax_CompensatorProperty); }
            set { SetValue(GMax_CompensatorProperty, value); }
        }

        public double GInterval_Compensator
        {
            get { return (double)GetValue(GInterval_CompensatorProperty); }
            set { SetValue(GInterval_CompensatorProperty, value); }
        }

        public double PMin_Compensator
        {
            get { return (double)GetValue(PMin_CompensatorProperty); }
            set { SetValue(PMin_CompensatorProperty, value); }
        }

        public double PMax_Compensator
        {
            get { return (double)GetValue(PMax_CompensatorProperty); }
            set { SetValue(PMax_CompensatorProperty, value); }
        }

        public double PInterval_Compensator
        {
            get { return (double)GetValue(PInterval_CompensatorProperty); }
            set { SetValue(PInterval_CompensatorProperty, value); }
        }

        public double GMin_FB
        {
            get { return (double)GetValue(GMin_FBProperty); }
            set { SetValue(GMin_FBProperty, value); }
        }

        public double GMax_FB
        {
            get { return (double)GetValue(GMax_FBProperty); }
            set { SetValue(GMax_FBProperty, value); }
        }

        public double GInterval_FB
        {
            get { return (double)GetValue(GInterval_FBProperty); }
            set { SetValue(GInterval_FBProperty, value); }
        }

        public double PMin_FB
        {
            get { return (double)GetValue(PMin_FBProperty); }
            set { SetValue(PMin_FBProperty, value); }
        }

        public double PMax_FB
        {
            get { return (double)GetValue(PMax_FBProperty); }
            set { SetValue(PMax_FBProperty, value); }
        }

        public double PInterval_FB
        {
            get { return (double)GetValue(PInterval_FBProperty); }
            set { SetValue(PInterval_FBProperty, value); }
        }

        public double GMin_ITH
        {
            get { return (double)GetValue(GMin_ITHProperty); }
            set { SetValue(GMin_ITHProperty, value); }
        }

        public double GMax_ITH
        {
            get { return (double)GetValue(GMax_ITHProperty); }
            set { SetValue(GMax_ITHProperty, value); }
        }

        public double GInterval_ITH
        {
            get { return (double)GetValue(GInterval_ITHProperty); }
            set { SetValue(GInterval_ITHProperty, value); }
        }

        public double PMin_ITH
        {
            get { return (double)GetValue(PMin_ITHProperty); }
            set { SetValue(PMin_ITHProperty, value); }
        }

        public double PMax_ITH
        {
            get { return (double)GetValue(PMax_ITHProperty); }
            set { SetValue(PMax_ITHProperty, value); }
        }

        public double PInterval_ITH
        {
            get { return (double)GetValue(PInterval_ITHProperty); }
            set { SetValue(PInterval_ITHProperty, value); }
        }

        public double GMin_LG
        {
            get { return (double)GetValue(GMin_LGProperty); }
            set { SetValue(GMin_LGProperty, value); }
        }

        public double GMax_LG
        {
            get { return (double)GetValue(GMax_LGProperty); }
            set { SetValue(GMax_LGProperty, value); }
        }

        public double GInterval_LG
        {
            get { return (double)GetValue(GInterval_LGProperty); }
            set { SetValue(GInterval_LGProperty, value); }
        }

        public double PMin_LG
        {
            get { return (double)GetValue(PMin_LGProperty); }
            set { SetValue(PMin_LGProperty, value); }
        }

        public double PMax_LG
        {
            get { return (double)GetValue(PMax_LGProperty); }
            set { SetValue(PMax_LGProperty, value); }
        }

        public double PInterval_LG
        {
            get { return (double)GetValue(PInterval_LGProperty); }
            set { SetValue(PInterval_LGProperty, value); }
        }

        /// <summary>
        /// Stored alongside the range triplets; nothing in this file reads or writes it apart from
        /// the wrapper.
        /// </summary>
        public double LoopBW
        {
            get { return (double)GetValue(LoopBWProperty); }
            set { SetValue(LoopBWProperty, value); }
        }

        public double GMin_LG2
        {
            get { return (double)GetValue(GMin_LG2Property); }
            set { SetValue(GMin_LG2Property, value); }
        }

        public double GMax_LG2
        {
            get { return (double)GetValue(GMax_LG2Property); }
            set { SetValue(GMax_LG2Property, value); }
        }

        public double GInterval_LG2
        {
            get { return (double)GetValue(GInterval_LG2Property); }
            set { SetValue(GInterval_LG2Property, value); }
        }

        public double PMin_LG2
        {
            get { return (double)GetValue(PMin_LG2Property); }
            set { SetValue(PMin_LG2Property, value); }
        }

        public double PMax_LG2
        {
            get { return (double)GetValue(PMax_LG2Property); }
            set { SetValue(PMax_LG2Property, value); }
        }

        public double PInterval_LG2
        {
            get { return (double)GetValue(PInterval_LG2Property); }
            set { SetValue(PInterval_LG2Property, value); }
        }

        public double VMin_LT2
        {
            get { return (double)GetValue(VMin_LT2Property); }
            set { SetValue(VMin_LT2Property, value); }
        }

        public double VMax_LT2
        {
            get { return (double)GetValue(VMax_LT2Property); }
            set { SetValue(VMax_LT2Property, value); }
        }

        public double VInterval_LT2
        {
            get { return (double)GetValue(VInterval_LT2Property); }
            set { SetValue(VInterval_LT2Property, value); }
        }

        public double IMin_LT2
        {
            get { return (double)GetValue(IMin_LT2Property); }
            set { SetValue(IMin_LT2Property, value); }
        }

        public double IMax_LT2
        {
            get { return (double)GetValue(IMax_LT2Property); }
            set { SetValue(IMax_LT2Property, value); }
        }

        public double IInterval_LT2
        {
            get { return (double)GetValue(IInterval_LT2Property); }
            set { SetValue(IInterval_LT2Property, value); }
        }

        public double TMin_LT2
        {
            get { return (double)GetValue(TMin_LT2Property); }
            set { SetValue(TMin_LT2Property, value); }
        }

        public double TMax_LT2
        {
            get { return (double)GetValue(TMax_LT2Property); }
            set { SetValue(TMax_LT2Property, value); }
        }

        public double TInterval_LT2
        {
            get { return (double)GetValue(TInterval_LT2Property); }
            set { SetValue(TInterval_LT2Property, value); }
        }

        public double TMinorInterval_LT2
        {
            get { return (double)GetValue(TMinorInterval_LT2Property); }
            set { SetValue(TMinorInterval_LT2Property, value); }
        }

        public double GMin_ZOUT
        {
            get { return (double)GetValue(GMin_ZOUTProperty); }
            set { SetValue(GMin_ZOUTProperty, value); }
        }

        public double GMax_ZOUT
        {
            get { return (double)GetValue(GMax_ZOUTProperty); }
            set { SetValue(GMax_ZOUTProperty, value); }
        }

        public double GInterval_ZOUT
        {
            get { return (double)GetValue(GInterval_ZOUTProperty); }
            set { SetValue(GInterval_ZOUTProperty, value); }
        }

        public double PMin_ZOUT
        {
            get { return (double)GetValue(PMin_ZOUTProperty); }
            set { SetValue(PMin_ZOUTProperty, value); }
        }

        public double PMax_ZOUT
        {
            get { return (double)GetValue(PMax_ZOUTProperty); }
            set { SetValue(PMax_ZOUTProperty, value); }
        }

        public double PInterval_ZOUT
        {
            get { return (double)GetValue(PInterval_ZOUTProperty); }
            set { SetValue(PInterval_ZOUTProperty, value); }
        }

        /// <summary>
        /// Plain wrappers like the range values; this file does not derive them from other
        /// properties.
        /// </summary>
        public double Leq1
        {
            get { return (double)GetValue(Leq1Property); }
            set { SetValue(Leq1Property, value); }
        }

        public double Leq2
        {
            get { return (double)GetValue(Leq2Property); }
            set { SetValue(Leq2Property, value); }
        }

        public double Req
        {
            get { return (double)GetValue(ReqProperty); }
            set { SetValue(ReqProperty, value); }
        }

        /// <summary>
        /// Find the number in numbers closest to x
        /// </summary>
        private double FindClosest(List<double> numbers, double x)
        {
            // Sorts by distance to x, breaks ties with the smaller magnitude, then with the larger
            // value. Example: numbers {1, 4, 6} with x = 5 gives distances 4, 1, 1; 4 and 6 tie,
            // and |4| < |6|, so 4 wins. With {-2, 2} and x = 0, distance and magnitude both tie,
            // so the descending order picks 2.
            var numbersByDistance = numbers.Select(number => new
            {
                number = number,
                difference = Math.Abs(number - x)
            }).OrderBy(d => d.difference).ThenBy(d => Math.Abs(d.number)).ThenByDescending(d => d.number).Select(d => d.number);

            // An empty list returns default(double), 0.0, which cannot be told apart from a real 0
            // in the list.
            return numbersByDistance.FirstOrDefault<double>();
        }

        /// <summary>
        /// Find the closest number in numbers greater than x
        /// </summary>
        private double FindClosestGreaterThanX(List<double> numbers, double x)
        {
            // The test is strictly greater, so a value equal to x is skipped. Example: {1, 3, 7}
            // with x = 3 leaves {7}, and 7 is returned.
            IEnumerable<double> greaterNumbers = from i in numbers where i > x orderby i select i;

            // When no value exceeds x, FirstOrDefault returns 0.0.
            double closest = greaterNumbers.FirstOrDefault<double>();

            Double GreaterThanX = Convert.ToDouble(closest);

            return GreaterThanX;
        }

        /// <summary>
        /// Maps a pixel X on a logarithmic frequency axis back to a frequency; min and max must
        /// both be positive and chartWidth positive for the logarithm and division to give a finite
        /// result.
        /// </summary>
        private double GetCursorFreq(Point coordinate, double chartWidth, double chartAxisMin, double chartAxisMax)
        {
            double min = chartAxisMin;
            double max = chartAxisMax;

            double x = coordinate.X;
            double width = chartWidth;

            // Clamping keeps positions left or right of the plot area pinned to the axis ends, so
            // the result always stays within [min, max].
            if (x < 0)
                x = 0;

            if (x > chartWidth)
                x = chartWidth;

            double logDiff = Math.Log10(max / min);
            // Interpolates in decades: min = 10, max = 1e6, width = 500 and x = 250 give logDiff =
            // 5 and an exponent of 2.5, so freq = 10 * 316.2, about 3162.
            double freq = min * Math.Pow(10, x * logDiff / width);

            return freq;
        }

        /// <summary>
        /// Linear counterpart of GetCursorFreq for time axes, with the same clamping to the plot
        /// width.
        /// </summary>
        private double GetCursorTime(Point coordinate, double chartWidth, double chartAxisMin, double chartAxisMax)
        {
            double min = chartAxisMin;
            double max = chartAxisMax;

            double x = coordinate.X;
            double width = chartWidth;

            if (x < 0)
                x = 0;

            if (x > chartWidth)
                x = chartWidth;

            // Example: min = 0, max = 2, width = 400 and x = 100 give 0 + 0.25 * 2 = 0.5.
            double time = min + ((x / width) * (max - min));

            return time;
        }

        private double FindStripLineXValue(double BandWidthHz)
        {
            // The strip line is placed in decade units on a log axis, so 1000 Hz maps to 3; zero
            // gives negative infinity and a negative bandwidth gives NaN.
            return Math.Log10(BandWidthHz);
        }

        public int FindZero(double[] DataCollection, int DataPoints)
        {
            List<double> values = new List<double>(DataCollection);

            double zero = 0;

            // Sorts a copy by distance from zero, takes the nearest value and then looks up its
            // first position. An empty array makes ElementAt(0) throw.
            int indexOfItem = values.IndexOf(values.OrderBy(value => Math.Abs(value - zero)).ElementAt(0));

            return indexOfItem;
        }

        public int FindFreq(double[] DataCollection, int DataPoints, double freqToFind)
        {
            List<double> values = new List<double>(DataCollection);

            double targetFreq = freqToFind;

            // Each value is cast to long before comparing, so fractions are truncated toward zero.
            // Example: values {99.7, 100.4} with target 100 give distances 1 and 0, so index 1 is
            // returned. The first index holding the winning value is returned, and an empty array
            // throws at ElementAt(0).
            int indexOfItem = values.IndexOf(values.OrderBy(value => Math.Abs((long)value - targetFreq)).ElementAt(0));

            return indexOfItem;
        }


        private double Gain(Complex cpx)
        {
            // Magnitude in decibels: |c| = 10 gives 20 dB, |c| = 1 gives 0 dB, and a zero
            // magnitude gives negative infinity.
            return 20.0 * Math.Log10(Complex.Abs(cpx));
        }

        private double PhaseDeg(Complex cpx)
        {
            Complex tmp = cpx;
            // Atan2 puts the angle in the range -180 to 180 degrees, using the signs of both parts
            // to pick the quadrant.
            return Math.Atan2(tmp.Imaginary, tmp.Real) * 180.0 / Math.PI;
        }

        private double PhaseMarginDeg(Complex cpx)
        {
            // Negating rotates the phase by 180 degrees, so the result is the distance from -180.
            // Example: a response at -120 degrees becomes one at +60 degrees, which is returned as
            // the margin.
            Complex tmp = cpx * -1;
            return Math.Atan2(tmp.Imaginary, tmp.Real) * 180.0 / Math.PI;
        }


        /// <summary>
        /// Returns (capacitance, ESR, ESL, count) per part for a bank that stands in for both sets
        /// of capacitors together.
        /// </summary>
        public Tuple<double, double, double, double> CombineIntAndExtCoutAndReturnEquivParams(double IntCoc, double IntESRc, double IntESLc, double IntNumc, double Coc, double ESRc, double ESLc, double Numc)
        {
            // Parallel identical parts: capacitance adds, ESR and ESL divide by the count.
            // Example: two parts of C = 10, ESR = 10m become C = 20, ESR = 5m.
            double newCoc = IntCoc * IntNumc;
            double newESRc = IntESRc / IntNumc;
            double newESLc = IntESLc / IntNumc;
            double newNumc = 1;

            // Without external parts, the internal per-part values and count pass through
            // unchanged, discarding the totals just computed.
            if (Numc == 0)
            {
                newCoc = IntCoc;
                newESRc = IntESRc;
                newESLc = IntESLc;
                newNumc = IntNumc;
            }
            else
            {

                double mCoc = Coc * Numc;
                double mESRc = ESRc / Numc;
                double mESLc = ESLc / Numc;
                double mNumc = 1;

                // Capacitances of the two banks add, while their ESRs and ESLs combine as parallel
                // impedances (product over sum).
                double combCoc = newCoc + mCoc;
                double combESRc = (newESRc * mESRc) / (newESRc + mESRc);
                double combESLc = (newESLc * mESLc) / (newESLc + mESLc);
                double combNumc = 1;

                // Splits the combined totals back into Numc identical parts. Example: internal
                // totals C = 20, ESR = 5m and external totals C = 20, ESR = 5m combine to C = 40,
                // ESR = 2.5m; with Numc = 2 each part is C = 20, ESR = 5m.
                newCoc = combCoc / Numc;
                newESRc = combESRc * Numc;
                newESLc = combESLc * Numc;

                newNumc = Numc;
            }
            return Tuple.Create(newCoc, newESRc, newESLc, newNumc);
        }

        private string ConvertAPossibleEuropeanNumberToEnglishFormat(string valueString)
        {
            double d = Convert.ToDouble(valueString);
            var sign = "+";
            if (d < 0)
            {
                // A negative value is replaced by its absolute value rendered back in the current
                // culture, so the sign is carried only by the sign variable.
                valueString = Convert.ToString(Math.Abs(d));
                sign = "-";
            }

            double myValue;
            double.TryParse(valueString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out myValue);
            // Output always has an explicit sign and an en-US decimal point. Example under a
            // comma-decimal culture: "-1,5" becomes "-1.5" and "2,25" becomes "+2.25"; zero is
            // written "+0".
            var outputString = sign + myValue.ToString(CultureInfo.GetCultureInfo("en-US"));
            return outputString;
        }


        /// <summary>
        /// Finds the greatest value in an array of doubles.
        /// </summary>
        /// <param name="array">The array to be searched.</param>
        /// <returns>Array value greatest value.</returns>
        private double FindArrayMax(double[] array)
        {
            // Reading array[0] first means an empty array throws IndexOutOfRangeException instead
            // of returning a value.
            double max = array[0];
            for (int i = 1; i < array.Length; i++)
            {
                if (array[i] > max)
                    max = array[i];
            }
            return max;
        }

        /// <summary>
        /// Finds the smallest value in an array of doubles.
        /// </summary>
        /// <param name="array">The array to be searched.</param>
        /// <returns>Array value smallest value.</returns>
        private double FindArrayMin(double[] array)
        {
            // Same single pass as FindArrayMax with the comparison reversed, and the same
            // exception on an empty array.
            double min = array[0];
            for (int i = 1; i < array.Length; i++)
            {
                if (array[i] < min)
                    min = array[i];
            }
            return min;
        }

        /// <summary>
        /// Finds the second smallest value in an array of doubles.
        /// </summary>
        /// <param name="array">The array to be searched.</param>
        /// <returns>Array value smallest value.</returns>
        private double FindArraySecondMin(double[] array)
        {
            double min = FindArrayMin(array);
            double max = FindArrayMax(array);
            // Starts from the maximum so that any value strictly between min and max can replace
            // it.
            double min1 = max;
            for (int i = 0; i < array.Length; i++)
            {
                // Copies of the minimum are skipped by the strict test. Example: {3, 1, 1, 5} has
                // min 1 and max 5, and only 3 passes, so 3 is returned. If all elements are equal,
                // the maximum (which equals the minimum) is returned.
                if (array[i] < min1 && array[i] > min)
                    min1 = array[i];
            }
            return min1;
        }

        /// <summary>
        /// Returns the index of value in array[].
        /// </summary>
        /// <param name="array">The array to be searched.</param>
        /// <param name="value">Value to find in array.</param>
        /// <returns>Array index of value.</returns>
        private static int IndexOfDouble(double[] array, double value)
        {
            double minDifference = Double.PositiveInfinity;
            int minDifferenceIndex = -1;
            for (int i = 0; i < array.Length; i++)
            {
                double difference = Math.Abs(array[i] - value);
                // The strict comparison keeps the first index when two values are equally close.
                // Example: {1.0, 2.0, 3.0} with value 2.4 returns index 1, and an empty array
                // returns -1.
                if (difference < minDifference)
                {
                    minDifference = difference;
                    minDifferenceIndex = i;
                }
            }

            return minDifferenceIndex;
        }

        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(object Expression, string cultureInfo)
        {
            bool result;
            double value;

            // First attempt: NumberStyles.Any under the named culture, which accepts signs,
            // thousands separators, exponents and currency symbols. An unknown culture name makes
            // GetCultureInfo throw before any parsing.
            result = Double.TryParse(Convert.ToString(Expression), NumberStyles.Any, CultureInfo.GetCultureInfo(cultureInfo), out value);

            if (result == false)
            {
                // Empty text, and a null Expression (Convert.ToString gives an empty string for
                // it), counts as a valid 0.
                if (Convert.ToString(Expression) == "")
                {
                    value = 0;
                    result = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    double m = LoopCompCtrl.Meg;
                    value = m * 10;
                    result = true;
                }

                else if (cultureInfo != "en-US")
                {
                    string s = "'";
                    string commaReplacementChar = ",";
                    string periodReplacementChar = ".";

                    // For cultures other than en-US, commas and apostrophes both become periods
                    // and the text is parsed invariantly, so "1'5" reaches the parse as "1.5".
                    string s2 = Convert.ToString(Expression).Replace(commaReplacementChar, periodReplacementChar).Replace(s, periodReplacementChar);// double number comes in 1.25E-03 format and we need to replace , with . (dot)
                    double value3;
                    // A fallback parse that yields zero is rejected, leaving result false with
                    // value 0.
                    if (Double.TryParse(s2, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value3) && value3 != 0)
                    {
                        value = value3;
                        result = true;
                    }
                };
            };

            return Tuple.Create(result, value);
        }

        private void PrintChartGrid(System.Windows.Controls.Grid grid, string Type)
        {
            //Create a PrintDialog and display the dialog.
            PrintDialog printDialog = new PrintDialog();
            // Nothing is printed when the dialog is cancelled or closed.
            if (printDialog.ShowDialog() == true)
            {
                Grid printThisChart = new Grid();
                printThisChart = grid;

                //Print the chart.
                printDialog.PrintVisual(printThisChart, outputRailData.PartName + " Vout" + Convert.ToString(outputRailData.RailNumber) + " " + Type + " Chart");


            }
        }

        /// <summary>
        /// Saves a Windows Forms chart, as opposed to the WPF Grid handled by SaveChart2Image,
        /// through the chart's own SaveImage.
        /// </summary>
        private void SaveChartImage(System.Windows.Forms.DataVisualization.Charting.Chart chart, string Type)
        {
            var SaveFileDialog = new Microsoft.Win32.SaveFileDialog();
            // The suggested file name uses the same "<PartName> Vout<RailNumber> <Type> Chart"
            // pattern as the print job.
            SaveFileDialog.FileName = outputRailData.PartName + " Vout" + Convert.ToString(outputRailData.RailNumber) + " " + Type + " Chart";// Default file name
            SaveFileDialog.DefaultExt = ".png"; // Default file extension
            SaveFileDialog.Filter = "PNG (.png)|*.png"; // Filter files by extension
            SaveFileDialog.Title = "Save Chart Image";

            // Show save file dialog box
            Nullable<bool> result = SaveFileDialog.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // Save document
                String filename = SaveFileDialog.FileName;
                // Writes only when the user confirmed the dialog, and always as PNG regardless of
                // the extension typed.
                chart.SaveImage(filename, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        /// <summary>
        /// WPF counterpart of SaveChartImage: renders the grid into a bitmap and encodes it as PNG.
        /// </summary>
        private void SaveChart2Image(Grid grid, string Type)
        {
            var SaveFileDialog = new Microsoft.Win32.SaveFileDialog();
            SaveFileDialog.FileName = outputRailData.PartName + " Vout" + Convert.ToString(outputRailData.RailNumber) + " " + Type + " Chart";// Default file name
            SaveFileDialog.DefaultExt = ".png"; // Default file extension
            SaveFileDialog.Filter = "PNG (.png)|*.png"; // Filter files by extension
            SaveFileDialog.Title = "Save Chart Image";

            // Show save file dialog box
            Nullable<bool> result = SaveFileDialog.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // Save document
                string filename = SaveFileDialog.FileName;


                // Size is the grid's laid-out size truncated to whole pixels at 96 DPI, so one
                // pixel equals one device-independent unit; the grid needs a nonzero laid-out size
                // for the bitmap to be created.
                var bmp = new RenderTargetBitmap((int)grid.ActualWidth, (int)grid.ActualHeight, 96, 96, PixelFormats.Pbgra32);
                Rect bounds = VisualTreeHelper.GetDescendantBounds(grid);

                // Painting the grid through a VisualBrush at the origin of a separate
                // DrawingVisual captures it without its offset inside the parent, which rendering
                // the grid directly would include.
                var visual = new DrawingVisual();
                using (var context = visual.RenderOpen())
                {

                    var visualBrush = new VisualBrush(grid as Visual);
                    context.DrawRectangle(visualBrush, null, new Rect(new Point(), bounds.Size));
                }
                bmp.Render(visual);

                var pngEncoder = new PngBitmapEncoder();
                pngEncoder.Frames.Add(BitmapFrame.Create(bmp));

                // FileMode.Create overwrites an existing file, and the using block closes the
                // stream even if encoding fails.
                using (var stream = new System.IO.FileStream(filename, System.IO.FileMode.Create))
                    pngEncoder.Save(stream);
            }
        }

    }
}
