/*
 * A WPF window that shows the results of a loss-curve fit as four read-only grids: operating
 * conditions, one fit at a single input voltage, three rows fitted over the input range and nine
 * rows fitted over the output range. The data-taking constructor copies its arguments into row
 * objects, collects them in lists and hands each list to a CollectionViewSource declared in the
 * window's resources. A separate parse helper turns a text value into a number for a named
 * culture.
 */
using System;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace GalroNia
{
    public partial class LossCurveFittingSummary : Window
    {
        /// <summary>
        /// Only loads the XAML layout and assigns no grid sources, so the grids show whatever the
        /// resources hold by default.
        /// </summary>
        public LossCurveFittingSummary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes 58 positional doubles: 5 operating values, 5 values for the single-voltage fit, 3
        /// groups of 4 for the input-range rows and 9 groups of 4 for the output-range rows.
        /// Swapped arguments still compile, so callers must match this order exactly.
        /// </summary>
        public LossCurveFittingSummary(double vinMin, double vinNom, double vinMax, double vout, double fsw, double vinFit, double a2, double a1, double a0, double fitness,
                                       double b2a2, double b1a2, double b0a2, double fitness_a2, double b2a1, double b1a1, double b0a1, double fitness_a1,
                                       double b2a0, double b1a0, double b0a0, double fitness_a0, double c2_b2a2, double c1_b2a2, double c0_b2a2, double fitness_b2a2,
                                       double c2_b1a2, double c1_b1a2, double c0_b1a2, double fitness_b1a2, double c2_b0a2, double c1_b0a2, double c0_b0a2, double fitness_b0a2,
                                       double c2_b2a1, double c1_b2a1, double c0_b2a1, double fitness_b2a1, double c2_b1a1, double c1_b1a1, double c0_b1a1, double fitness_b1a1,
                                       double c2_b0a1, double c1_b0a1, double c0_b0a1, double fitness_b0a1, double c2_b2a0, double c1_b2a0, double c0_b2a0, double fitness_b2a0,
                                       double c2_b1a0, double c1_b1a0, double c0_b1a0, double fitness_b1a0, double c2_b0a0, double c1_b0a0, double c0_b0a0, double fitness_b0a0)
        {
            // Must run before the FindResource calls below, because it loads the resources those
            // calls look up; FindResource throws if a key is absent.
            InitializeComponent();

            // Set up: OperatingConditionsDataGrid
            CollectionViewSource operatingConditionsViewSource = ((CollectionViewSource)(FindResource("OperatingConditionsViewSource")));
            // Holds exactly one row, so the grid shows a single line of operating conditions.
            var OperatingConditionsListClassList = new List<OperatingConditionsListClass>();

            OperatingConditionsListClassList.Add(new OperatingConditionsListClass()
            {
                VinMin_Col = vinMin,
                VinNom_Col = vinNom,
                VinMax_Col = vinMax,
                Vout_Col = vout,
                Fsw_Col = fsw,
            });

            // Source is set only after the list is filled, because a plain List raises no change
            // notifications and rows added later would not appear.
            operatingConditionsViewSource.Source = OperatingConditionsListClassList;

            // Set up: CurveFitAtVinFitDataGrid
            CollectionViewSource curveFitAtVinFitViewSource = ((CollectionViewSource)(FindResource("CurveFitAtVinFitViewSource")));
            var CurveFitAtVinFitClassList = new List<CurveFitAtVinFitDataGridClass>();

            // Also a single row: the voltage the fit was made at, its three coefficients and its
            // fitness value.
            CurveFitAtVinFitClassList.Add(new CurveFitAtVinFitDataGridClass()
            {
                VinFit_Col = vinFit,
                a2_Col = a2,
                a1_Col = a1,
                a0_Col = a0,
                fitness_Col = fitness,
            });

            curveFitAtVinFitViewSource.Source = CurveFitAtVinFitClassList;

            // Set up: CurveFitOverVinRangeDataGrid
            CollectionViewSource curveFitOverVinRangeViewSource = ((CollectionViewSource)(FindResource("CurveFitOverVinRangeViewSource")));
            var CurveFitOverVinRangeDataGridList = new List<CurveFitOverVinDataGridClass>();

            // Rows go in the order a2, a1, a0, and each row carries the three b values and the
            // fitness passed for that label.
            CurveFitOverVinRangeDataGridList.Add(new CurveFitOverVinDataGridClass()
            {
                arow_Col = "a2",
                b2_Col = b2a2,
                b1_Col = b1a2,
                b0_Col = b0a2,
                bfitness_Col = fitness_a2,
            });

            CurveFitOverVinRangeDataGridList.Add(new CurveFitOverVinDataGridClass()
            {
                arow_Col = "a1",
                b2_Col = b2a1,
                b1_Col = b1a1,
                b0_Col = b0a1,
                bfitness_Col = fitness_a1,
            });

            CurveFitOverVinRangeDataGridList.Add(new CurveFitOverVinDataGridClass()
            {
                arow_Col = "a0",
                b2_Col = b2a0,
                b1_Col = b1a0,
                b0_Col = b0a0,
                bfitness_Col = fitness_a0,
            });

            curveFitOverVinRangeViewSource.Source = CurveFitOverVinRangeDataGridList;

            // Set up: CurveFitOverVoutRangeDataGrid
            CollectionViewSource curveFitOverVoutRangeViewSource = ((CollectionViewSource)(FindResource("CurveFitOverVoutRangeViewSource")));
            // Holds nine rows labelled b2a2 through b0a0, with the b index changing fastest inside
            // each a group, and each row carries the matching three c values and fitness.
            var CurveFitOverVoutRangeDataGridList = new List<CurveFitOverVoutDataGridClass>();


            //Row 1
            CurveFitOverVoutRangeDataGridList.Add(new CurveFitOverVoutDataGridClass()
            {
                crow_Col = "b2a2",
                c2_Col = c2_b2a2,
                c1_Col = c1_b2a2,
                c0_Col = c0_b2a2,
                cfitness_Col = fitness_b2a2,
            });

            //Row 2
            CurveFitOverVoutRangeDataGridList.Add(new CurveFitOverVoutDataGridClass()
            {
                crow_Col = "b1a2",
                c2_Col = c2_b1a2,
                c1_Col = c1_b1a2,
                c0_Col = c0_b1a2,
                cfitness_Col = fitness_b1a2,
            });

            //Row 3
            CurveFitOverVoutRangeDataGridList.Add(new CurveFitOverVoutDataGridClass()
            {
                crow_Col = "b0a2",
                c2_Col = c2_b0a2,
                c1_Col = c1_b0a2,
                c0_Col = c0_b0a2,
                cfitness_Col = fitness_b0a2,
            });

            //Row 4
            CurveFitOverVoutRangeDataGridList.Add(new CurveFitOverVoutDataGridClass()
            {
                crow_Col = "b2a1",
                c2_Col = c2_b2a1,
                c1_Col = c1_b2a1,
                c0_Col = c0_b2a1,
                cfitness_Col = fitness_b2a1,
            });

            //Row 5
            CurveFitOverVoutRangeDataGridList.Add(new CurveFitOverVoutDataGridClass()
            {
                crow_Col = "b1a1",
                c2_Col = c2_b1a1,
                c1_Col = c1_b1a1,
                c0_Col = c0_b1a1,
                cfitness_Col = fitness_b1a1,
            });

            //Row 6
            CurveFitOverVoutRangeDataGridList.Add(new CurveFitOverVoutDataGridClass()
            {
                crow_Col = "b0a1",
                c2_Col = c2_b0a1,
                c1_Col = c1_b0a1,
                c0_Col = c0_b0a1,
                cfitness_Col = fitness_b0a1,
            });

            //Row 7
            CurveFitOverVoutRangeDataGridList.Add(new CurveFitOverVoutDataGridClass()
            {
                crow_Col = "b2a0",
                c2_Col = c2_b2a0,
                c1_Col = c1_b2a0,
                c0_Col = c0_b2a0,
                cfitness_Col = fitness_b2a0,
            });

            //Row 8
            CurveFitOverVoutRangeDataGridList.Add(new CurveFitOverVoutDataGridClass()
            {
                crow_Col = "b1a0",
                c2_Col = c2_b1a0,
                c1_Col = c1_b1a0,
                c0_Col = c0_b1a0,
                cfitness_Col = fitness_b1a0,
            });

            //Row 9
            CurveFitOverVoutRangeDataGridList.Add(new CurveFitOverVoutDataGridClass()
            {
                crow_Col = "b0a0",
                c2_Col = c2_b0a0,
                c1_Col = c1_b0a0,
                c0_Col = c0_b0a0,
                cfitness_Col = fitness_b0a0,
            });

            // Assigned last, after all nine rows exist, for the same no-notification reason as the
            // other lists.
            curveFitOverVoutRangeViewSource.Source = CurveFitOverVoutRangeDataGridList;

        }

        /// <summary>
        /// Closes the window and does nothing else.
        /// </summary>
        private void Exitbutton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns a pair: whether the text counted as a number, and its value. A normal parse in
        /// the given culture comes first; only if that fails do the empty, "OPEN" and
        /// separator-rewrite fallbacks run. On total failure the pair is false with 0, since a
        /// failed TryParse leaves result at 0.
        /// </summary>
        public System.Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(object Expression, string cultureInfo)
        {
            bool num;
            double result;

            // NumberStyles.Any accepts currency symbols, thousands separators, exponents and
            // parentheses. GetCultureInfo throws for an unknown culture name instead of returning
            // false.
            num = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out result);

            if (num == false)
            {
                // Convert.ToString turns a null object into an empty string, so null input also
                // ends up here and yields true with 0.
                if (Convert.ToString(Expression) == "")
                {
                    result = 0;
                    num = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    double infinity = 1 * Math.Pow(10, 6);
                    result = 10 * infinity;
                    num = true;
                }
                else
                {
                    // The rewrite is skipped for en-US, so an en-US string that failed above stays
                    // rejected.
                    if (cultureInfo != "en-US")
                    {
                        string substringToReplace = "'";
                        string substringToReplaceWith = ",";
                        string replacementSubstringToUse = ".";
                        // Commas are replaced first and apostrophes second, both with periods. For
                        // example "1'5" becomes "1.5" and "2,7" becomes "2.7". A string with two
                        // separators, such as "1,234.5", becomes "1.234.5" and fails the parse
                        // below.
                        string temporaryExpression = Convert.ToString(Expression).Replace(substringToReplaceWith, replacementSubstringToUse).Replace(substringToReplace, replacementSubstringToUse);
                        double convertedStringToDouble;
                        // A parse that succeeds but yields 0 is still rejected. For example "0,0"
                        // returns false with 0 rather than true with 0.
                        if (Double.TryParse(temporaryExpression, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out convertedStringToDouble) && convertedStringToDouble != 0)
                        {
                            result = convertedStringToDouble;
                            num = true;
                        }
                    }
                }
            }

            // Create System.Tuple object
            System.Tuple<bool, double> _iterNum_and_arrayList = new System.Tuple<bool, double>(num, result);
            // Item1 is the success flag and Item2 is the parsed value, which is 0 whenever Item1
            // is false.
            return _iterNum_and_arrayList;
        }
    }
}
