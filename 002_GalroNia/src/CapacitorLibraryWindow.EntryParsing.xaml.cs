/*
 * Supplies the capacitor library window's helper logic: a one-column toggle sort for the grids,
 * rounding of a capacitance to the nearest standard preferred value, and several number-parsing
 * helpers that differ in culture handling and in whether they warn the user. The search-box checks
 * treat a box as unused when it is blank or still shows its "Search" prompt.
 * AllSearchEntriesAreEmpty reports true while any of the sixteen search boxes has not been created
 * yet. The remaining handlers open vendor pages in the browser, keep the two data grids and the
 * add-part scroll viewer at the same horizontal offset, and refresh the library display when the
 * AEC-Q filter box changes.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Numerics;
using System.Windows.Controls.DataVisualization.Charting;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for CapacitorLibraryWindow.xaml
    /// </summary>
    public partial class CapacitorLibraryWindow : Window
    {
        /// <summary>
        /// Replaces the grid's built-in sort with a single-column sort on the grid's default
        /// collection view, so clicking a new column drops the previous column's sort.
        /// </summary>
        private void CapacitorLibraryDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // The cast result is only used to read SortMemberPath, which names the property the
            // view sorts on.
            var column = e.Column as DataGridTextColumn;

            // Prevent the built-in sort from sorting
            e.Handled = true;

            var binding = (column.SortMemberPath as string);
            // Toggles the direction: a column with no direction yet, or one sorted descending,
            // becomes ascending, and an ascending column becomes descending, so the first click on
            // a column always sorts ascending.
            var direction = (e.Column.SortDirection != ListSortDirection.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending;
            // Writing the direction back to the column keeps the header's sort arrow in step with
            // the view, because handling the event stops the grid from setting it.
            e.Column.SortDirection = direction;

            // The sort is applied to the view of the grid that raised the event, using the
            // clicked column's SortMemberPath.
            var view = CollectionViewSource.GetDefaultView(((DataGrid)sender).ItemsSource);

            // Clearing first keeps only one active sort description, the clicked column's.
            view.SortDescriptions.Clear();
            view.SortDescriptions.Add(new SortDescription(binding, direction));
            view.Refresh();

        }

        /// <summary>
        /// Rounds a positive capacitance to the nearest value in a decade-scaled preferred series.
        /// The input is first scaled into the range 1 to below 10, then matched against the table,
        /// then scaled back. Zero, negative and infinite inputs return 0.
        /// </summary>
        public double FindCapacitorValue(double capacitance)
        {
            double result = 1;
            double newCapacitance = capacitance;
            double multFactor = 1;

            // The first 24 entries are the E24 preferred-value series; the trailing 10 lets a
            // normalized value near the top of a decade round up to the next decade.
            double[] capacitorValues = { 1, 1.1, 1.2, 1.3, 1.5, 1.6, 1.8, 2, 2.2, 2.4, 2.7, 3, 3.3, 3.6, 3.9, 4.3, 4.7, 5.1, 5.6, 6.2, 6.8, 7.5, 8.2, 9.1, 10 };
            if (capacitance == 0)
            {
                result = 0;
            }
            else if (capacitance < 0)
            {
                result = 0;
            }
            else if ((Double.IsPositiveInfinity(capacitance) == true) || (Double.IsNegativeInfinity(capacitance) == true))
            {
                result = 0;
            }
            else
            {
                // Divides by ten until the value drops below 1, counting the scale in multFactor;
                // for 4700 this gives 0.47 with multFactor 10000.
                if (newCapacitance >= 1)
                {
                    while (newCapacitance >= 1)
                    {
                        newCapacitance = newCapacitance / 10;
                        multFactor = multFactor * 10;
                    }
                }
                // Then multiplies back until the value is at least 1; 0.47 becomes 4.7 and
                // multFactor 1000. Values already below 1 only pass through this loop, so
                // 0.00000234 becomes 2.34 with multFactor 1e-6.
                if (newCapacitance < 1)
                {
                    while (newCapacitance < 1)
                    {
                        newCapacitance = newCapacitance * 10;
                        multFactor = multFactor / 10;
                    }
                }

                double resultComparisonValue = newCapacitance;

                // Walks the ascending table and stops at the first entry that is strictly closer
                // than its successor, which for a value between 1 and 10 is the nearest entry; a
                // tie moves on to the larger value. For 2.34, 2.2 is 0.14 away and 2.4 only 0.06,
                // so the walk continues and stops at 2.4, giving about 2.4e-6.
                for (int j = 0; j < capacitorValues.Count() - 1; j++)
                {
                    if (Math.Abs(newCapacitance - capacitorValues[j]) < Math.Abs(newCapacitance - capacitorValues[j + 1]))
                    {
                        resultComparisonValue = capacitorValues[j];
                        break;
                    }
                    else
                    {
                        resultComparisonValue = capacitorValues[j + 1];
                    }
                }

                result = resultComparisonValue;
            }
            // Because the scale is reapplied with floating-point arithmetic, a result such as 4.7
            // times 1000 may differ from 4700 in its last digits.
            return result * multFactor;
        }

        /// <summary>
        /// Parses a value with the named culture and falls back through special cases, never
        /// showing a message. The name must be a culture known to CultureInfo.GetCultureInfo or
        /// that call throws. Returns whether a value was accepted and the value, which is 0 when
        /// nothing was accepted.
        /// </summary>
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(object Expression, string cultureInfo)
        {
            bool b;
            double parsedValue;
            b = double.TryParse(Convert.ToString(Expression), NumberStyles.Any, CultureInfo.GetCultureInfo(cultureInfo), out parsedValue);
            if (!b)
            {
                // A null or blank entry converts to an empty string here and is accepted as 0.
                if (Convert.ToString(Expression) == "") //check if empty
                {
                    parsedValue = 0;
                    b = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0) //check if it contains OPEN
                {
                    double million = 1000000;
                    parsedValue = 10 * million; //10 meg ohms of something
                    b = true;
                }
                else if (cultureInfo != "en-US")
                {
                    string comma = ",";
                    string period = ".";
                    string apostrophe = "'";
                    string myNewString = Convert.ToString(Expression).Replace(comma, period).Replace(apostrophe, period);

                    double myTemp;
                    double.TryParse(myNewString, NumberStyles.Float | NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out myTemp);
                    // A fallback result of zero is not accepted, so an entry that only parses to 0
                    // this way still reports failure.
                    if (myTemp != 0)
                    {
                        parsedValue = myTemp;
                        b = true;
                    }
                }
            }
            Tuple<bool, double> result;
            result = new Tuple<bool, double>(b, parsedValue);
            return result;
        }

        /// <summary>
        /// Reads the text as an en-US decimal after turning every comma into a period, so "4,7"
        /// yields 4.7 regardless of the culture argument, which this overload does not use.
        /// </summary>
        public Tuple<bool, double> CheckIfNumAndReturnMany(string Expression, string variableName, string cultureInfo)
        {
            string usCulture = "en-US";
            string NewExpression = Expression.Replace(",", ".");

            decimal number;
            bool b;
            double parsedValue;
            // Parsing as decimal means values outside decimal's range fail even though they would
            // fit a double.
            b = decimal.TryParse(NewExpression, NumberStyles.Any, CultureInfo.GetCultureInfo(usCulture), out number);

            // A failed decimal parse leaves number at 0, so the returned value is 0 whenever the
            // flag is false.
            parsedValue = Convert.ToDouble(number);

            if (b == false)
            {
                // A failure is reported to the user with a warning box naming the field, and the
                // caller still receives the false flag.
                MessageBox.Show("Invalid Number for " + variableName + " Entry", "Invalid Entry Found", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            Tuple<bool, double> result;
            result = new Tuple<bool, double>(b, parsedValue);

            return result;
        }

        /// <summary>
        /// Tries the named culture first and en-US second; when both succeed the culture-specific
        /// result is returned even if the two readings differ.
        /// </summary>
        public Tuple<bool,double> CheckIfNumAndReturnMany(object Expression, string variableName, string cultureInfo)
        {
            
            bool trueOrFalse;
            double parsedValue = 0;
            bool fc;
            bool sc;
            double x;
            double y;
            fc = double.TryParse(Convert.ToString(Expression), NumberStyles.Any, CultureInfo.GetCultureInfo(cultureInfo), out x);
            string usCulture = "en-US";
            // checks against english default just incase cultureinfo fails
            sc = double.TryParse(Convert.ToString(Expression), NumberStyles.Any, CultureInfo.GetCultureInfo(usCulture), out y);

            // The entry is valid if either culture accepted it; otherwise parsedValue stays 0 and
            // the user is warned.
            trueOrFalse = (fc || sc);
            if (trueOrFalse)
            {
                if (fc){parsedValue = x;}
                else if (sc) { parsedValue = y;}
            }
            if (!trueOrFalse)
            {
                MessageBox.Show("Invalid Number for " + variableName + " Entry", "Invalid Entry Found", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            Tuple<bool, double> result;
            result = new Tuple<bool, double>(trueOrFalse, parsedValue); 

            return result;
        }

        /// <summary>
        /// Same comma-to-period and en-US decimal parse as the string overload above, but silent:
        /// any failure simply returns 0, so callers cannot tell a bad entry from a real zero.
        /// </summary>
        public double ReturnDoubleFromString(string Expression)
        {
            string usCulture = "en-US";
            string NewExpression = Expression.Replace(",", ".");

            decimal number;
            bool b;
            double parsedValue;
            b = decimal.TryParse(NewExpression, NumberStyles.Any, CultureInfo.GetCultureInfo(usCulture), out number);

            parsedValue = Convert.ToDouble(number);
            if (b == false) { parsedValue = 0; }
            return parsedValue;

        }

        /// <summary>
        /// Case-insensitive substring test under the current culture; an empty search text always
        /// matches because IndexOf returns 0 for it.
        /// </summary>
        public bool ContainsString(string textToBeSearched, string textToSearchFor)
        {
            bool returnVal = false;
            int result = textToBeSearched.IndexOf(textToSearchFor, StringComparison.CurrentCultureIgnoreCase); //note we are ignoring case
            if (result != -1) { returnVal = true; }
            return returnVal;
        }

        /// <summary>
        /// An entry counts as empty when it is blank or contains the prompt word anywhere, in any
        /// case, so a value such as "research" is also treated as empty.
        /// </summary>
        public bool IsEmptyEntry(string entry)
        {
            bool isEmpty = false;
            string searchString = "Search"; //note we are default "Search" for each text box
            string emptyString = ""; //and empty string if previously deleted
            if (ContainsString(entry, searchString) || entry == emptyString) { isEmpty = true; }
            return isEmpty;
        }

        /// <summary>
        /// Returns true when the search boxes are not all created yet, or when every one of the
        /// sixteen boxes is blank or still holds the prompt; the first box with real text makes the
        /// nested checks stop and return false.
        /// </summary>
        public bool AllSearchEntriesAreEmpty()
        {
            bool answer = false;
            string searchString = "Search"; //note we are default "Search" for each text box
            string emptyString = ""; //and empty string if previously deleted
            if (SearchBoxNull()) { answer = true; }
            else if (ContainsString(tbVendorSearch.Text, searchString) || tbVendorSearch.Text == emptyString)
            {
                if (ContainsString(tbPartNameSearch.Text, searchString) || tbPartNameSearch.Text == emptyString)
                {
                    if (ContainsString(tbCapacitanceSearch.Text, searchString) || tbCapacitanceSearch.Text == emptyString)
                    {
                        if (ContainsString(tbCapacitanceAtHalfRatedVoltageSearch.Text, searchString) || tbCapacitanceAtHalfRatedVoltageSearch.Text == emptyString)
                        {
                            if (ContainsString(tbCapacitanceAtFullRatedVoltageSearch.Text, searchString) || tbCapacitanceAtFullRatedVoltageSearch.Text == emptyString)
                            {
                                if (ContainsString(tbESRSearch.Text, searchString) || tbESRSearch.Text == emptyString)
                                {
                                    if (ContainsString(tbESLSearch.Text, searchString) || tbESLSearch.Text == emptyString)
                                    {
                                        if (ContainsString(tbRippleCurrentRatingSearch.Text, searchString) || tbRippleCurrentRatingSearch.Text == emptyString)
                                        {
                                            if (ContainsString(tbVoltageRatingSearch.Text, searchString) || tbVoltageRatingSearch.Text == emptyString)
                                            {
                                                if (ContainsString(tbTypeSearch.Text, searchString) || tbTypeSearch.Text == emptyString)
                                                {
                                                    if (ContainsString(tbCaseSizeSearch.Text, searchString) || tbCaseSizeSearch.Text == emptyString)
                                                    {
                                                        if (ContainsString(tbLengthSearch.Text, searchString) || tbLengthSearch.Text == emptyString)
                                                        {
                                                            if (ContainsString(tbWidthSearch.Text, searchString) || tbWidthSearch.Text == emptyString)
                                                            {
                                                                if (ContainsString(tbHeightSearch.Text, searchString) || tbHeightSearch.Text == emptyString)
                                                                {
                                                                    if (ContainsString(tbDiameterSearch.Text, searchString) || tbDiameterSearch.Text == emptyString)
                                                                    {
                                                                        if (ContainsString(tbAECQQualifiedSearch.Text, searchString) || tbAECQQualifiedSearch.Text == emptyString)
                                                                        {
                                                                            answer = true;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return answer;
        }

        /// <summary>
        /// Reports whether any of the sixteen search boxes is still null, which guards the text
        /// reads in AllSearchEntriesAreEmpty while the controls are not yet available.
        /// </summary>
        public bool SearchBoxNull()
        {
            bool retVal = false;
            if (tbVendorSearch == null ||
                tbPartNameSearch == null ||
                tbCapacitanceSearch == null ||
                tbCapacitanceAtHalfRatedVoltageSearch == null ||
                tbCapacitanceAtFullRatedVoltageSearch == null ||
                tbESRSearch == null ||
                tbESLSearch == null ||
                tbRippleCurrentRatingSearch == null ||
                tbVoltageRatingSearch == null ||
                tbTypeSearch == null ||
                tbCaseSizeSearch == null ||
                tbLengthSearch == null ||
                tbWidthSearch == null ||
                tbHeightSearch == null ||
                tbDiameterSearch == null ||
                tbAECQQualifiedSearch == null)
            { retVal = true; }
            return retVal;
        }


        /// <summary>
        /// Opens the vendor's catalogue page with the system's default handler; a Win32Exception,
        /// for example when no browser is registered, is shown to the user instead of propagating.
        /// </summary>
        private void butAVX_Click(object sender, RoutedEventArgs e)
        {
            string myURL = "http://www.avx.com/prodinfo_catlist.asp?parentid=1";
            try
            {
                System.Diagnostics.Process.Start(myURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                System.Windows.MessageBox.Show(noBrowser.Message);
            }
        }

        /// <summary>
        /// Each vendor button below follows the same pattern with its own fixed page address.
        /// </summary>
        private void butPanasonic_Click(object sender, RoutedEventArgs e)
        {
            string myURL = "http://www.panasonic.com/industrial/electronic-components/capacitive-products/";            
            try
            {
                System.Diagnostics.Process.Start(myURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                System.Windows.MessageBox.Show(noBrowser.Message);
            }
        }

        private void butKemet_Click(object sender, RoutedEventArgs e)
        {
            string myURL = "http://capacitoredge.kemet.com/capedge2/lookup.do";
            try
            {
                System.Diagnostics.Process.Start(myURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                System.Windows.MessageBox.Show(noBrowser.Message);
            }
        }

        private void butTDK_Click(object sender, RoutedEventArgs e)
        {
            string myURL = "http://www.tdk.com/capacitors.php";
            try
            {
                System.Diagnostics.Process.Start(myURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                System.Windows.MessageBox.Show(noBrowser.Message);
            }
        }

        private void butMuRata_Click(object sender, RoutedEventArgs e)
        {
            string myURL = "http://www.murata.com/products/capacitor/";
            try
            {
                System.Diagnostics.Process.Start(myURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                System.Windows.MessageBox.Show(noBrowser.Message);
            }
        }

        private void butNipponChemiCon_Click(object sender, RoutedEventArgs e)
        {
            string myURL = "http://www.chemi-con.co.jp/e/";   
            try
            {
                System.Diagnostics.Process.Start(myURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                System.Windows.MessageBox.Show(noBrowser.Message);
            }
        }

        private void butTaiyoYuden_Click(object sender, RoutedEventArgs e)
        {
            string myURL = "http://www.t-yuden.com/ut/product/category/capacitor/";
            try
            {
                System.Diagnostics.Process.Start(myURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                System.Windows.MessageBox.Show(noBrowser.Message);
            }
        }

        private void butSuncon_Click(object sender, RoutedEventArgs e)
        {
            string myURL = "http://www.sunelec.co.jp/eng/product/product_02.html";
            try
            {
                System.Diagnostics.Process.Start(myURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                System.Windows.MessageBox.Show(noBrowser.Message);
            }
        }
        /// <summary>
        /// When the library grid scrolls sideways, the user grid's inner ScrollViewer and the
        /// add-part scroll viewer are moved to the same horizontal offset.
        /// </summary>
        private void CapacitorLibraryDataGrid_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // The grid exposes no scroll viewer directly, so the first ScrollViewer in its visual
            // tree is looked up each time.
            ScrollViewer sc = FindDescendant(UserCapacitorLibraryDataGrid, typeof(ScrollViewer)) as ScrollViewer;

            // synchronize data grids
            sc.ScrollToHorizontalOffset(e.HorizontalOffset);
            AddNewPartScrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
        }

        /// <summary>
        /// Mirror of the handler above: the user grid drives the library grid and the add-part
        /// scroll viewer.
        /// </summary>
        private void UserCapacitorLibraryDataGrid_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer sc = FindDescendant(CapacitorLibraryDataGrid, typeof(ScrollViewer)) as ScrollViewer;
            // synchronize data grids
            sc.ScrollToHorizontalOffset(e.HorizontalOffset);
            AddNewPartScrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
        }

        /// <summary>
        /// The add-part scroll viewer drives both grids, except when its offset is 0.
        /// </summary>
        private void AddNewPartScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.HorizontalOffset != 0) //datagrids show and hide scrollbar during first render
            {
                ScrollViewer scLibrary = FindDescendant(CapacitorLibraryDataGrid, typeof(ScrollViewer)) as ScrollViewer;
                ScrollViewer scUserLibrary = FindDescendant(UserCapacitorLibraryDataGrid, typeof(ScrollViewer)) as ScrollViewer;  
                // synchronize data grids
                scLibrary.ScrollToHorizontalOffset(e.HorizontalOffset);
                scUserLibrary.ScrollToHorizontalOffset(e.HorizontalOffset);
            }
        }


        //Returns the first descendant element of the given dependency object
        //that is of the specified type
        private DependencyObject FindDescendant(DependencyObject startingFrom, Type typeDescendant)
        {
            DependencyObject result = null;

            //iterate over all children
            var childrenCount = VisualTreeHelper.GetChildrenCount(startingFrom);
            for (int idx = 0; idx < childrenCount; idx++)
            {
                DependencyObject curChild = VisualTreeHelper.GetChild(startingFrom, idx);

                //is it the type that we are looking for?
                if (typeDescendant == curChild.GetType())
                {
                    result = curChild;
                    break;
                }

                //enter recursion if necessary
                result = FindDescendant(curChild, typeDescendant);
                if (result != null)
                {
                    break;
                }
            }

            return result;
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void AECQOnlyCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Both check-box handlers copy the box state into showAECQOnly before refreshing, so
            // the refresh always sees the current state; an indeterminate box converts to false.
            showAECQOnly = Convert.ToBoolean(AECQOnlyCheckBox.IsChecked);
            RefreshLibraryDisplay();
        }

        private void AECQOnlyCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Same update as the Checked handler, so unchecking clears the filter flag before the
            // display is rebuilt.
            showAECQOnly = Convert.ToBoolean(AECQOnlyCheckBox.IsChecked);
            RefreshLibraryDisplay();
        }
    }
}
