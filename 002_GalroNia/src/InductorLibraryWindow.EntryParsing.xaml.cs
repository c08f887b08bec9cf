/*
 * Supports the inductor library window's lookup and search. It sorts the user library grid by a
 * clicked column, snaps an inductance to the nearest preferred value, parses numbers typed into
 * entry boxes, and decides whether the search boxes hold real input. It also opens a supplier
 * finder page for the current design. The parsing helpers return a success flag with the value so
 * callers can tell a bad entry from a typed zero, and only CheckIfNumAndReturnMany warns the user
 * itself. The query helpers return unexecuted queries over a PrideDor instance that the caller
 * opens and disposes; the finder link reads the part's topology through one, then builds its
 * parameters from the shared outputRailData.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for InductorLibraryWindow.xaml
    /// </summary>
    public partial class InductorLibraryWindow : Window
    {
        #region Column Sorting
        // Enables column sorting of inductor library and capacitor library
        private void InductorLibraryDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            DataGridColumn column = e.Column;
            DataGridTextColumn col = column as DataGridTextColumn;
            // SortMemberPath names the bound property to sort on; the "as" cast yields null for
            // any column that is not a DataGridTextColumn.
            string sortby = col.SortMemberPath;
            ListSortDirection direction;
            // A column that is not sorted yet (null) or is sorted descending becomes ascending;
            // only an ascending column flips to descending, so repeated clicks alternate.
            direction = e.Column.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            // The default view is shared by every control bound to the same ItemsSource, so
            // sorting it reorders UserInductorLibraryDataGrid's collection whichever grid raised
            // the event.
            ICollectionView view = CollectionViewSource.GetDefaultView(UserInductorLibraryDataGrid.ItemsSource);
            // Clearing first keeps a single sort key; without it each click would append another
            // sort behind the earlier ones.
            view.SortDescriptions.Clear();
            view.SortDescriptions.Add(new SortDescription(sortby, direction));
            view.Refresh();
        }
        #endregion
        #region Find inductor value

        /// <summary>
        /// Returns the input rounded to the nearest E24 preferred value within its decade; zero,
        /// negative and infinite inputs return 0.
        /// </summary>
        public double FindInductorValue(double inductance)
        {
            // takes in inductance, calculates inductor value
            double InductorValue = 1.0f;
            // adjustedInductance is scaled into [1, 10) while powerOfTen records the factor, so
            // their product stays equal to the input.
            double adjustedInductance = inductance;
            double powerOfTen = 1.0f;
            // The E24 series with 10.0 appended, so a mantissa just under 10 can round up to the
            // next decade, e.g. 9.8 picks 10.0 and the result is 10 × powerOfTen.
            double[] possibleInductorNominalValues = new double[25] { 1.0, 1.1, 1.2, 1.3, 1.5, 1.6, 1.8, 2.0, 2.2, 2.4, 2.7, 3.0, 3.3, 3.6, 3.9, 4.3, 4.7, 5.1, 5.6, 6.2, 6.8, 7.5, 8.2, 9.1, 10.0 };
            bool isInfPositive = double.IsPositiveInfinity(inductance);
            bool isInfNegative = double.IsNegativeInfinity(inductance);

            // Zero must be caught before the loops below, because multiplying 0 by 10 never
            // reaches 1 and the second loop would never end.
            if (inductance == 0)
            {
                InductorValue = 0;
            }
            else if (inductance < 0)
            {
                InductorValue = 0;
            }
            else if (!(double.IsPositiveInfinity(inductance)) && !(double.IsNegativeInfinity(inductance)))
            {

                // The two loops together normalise the value; 150 is divided down to 0.15 with
                // powerOfTen 1000, then multiplied back to 1.5 with powerOfTen 100.
                if (adjustedInductance >= 1)
                {
                    while (adjustedInductance >= 1)
                    {
                        adjustedInductance /= 10;
                        powerOfTen *= 10;
                    }
                }
                // For 0.0047 this loop runs three times, leaving 4.7 with powerOfTen 0.001.
                if (adjustedInductance < 1) // adjustable inductance falls between 0 and 1
                {
                    while (adjustedInductance < 1)
                    {
                        adjustedInductance *= 10;
                        powerOfTen /= 10;
                    }
                }

                double closestInductorValue = adjustedInductance;

                // Scans the ascending table and stops at the first entry that is closer than its
                // successor; because the mantissa lies in [1, 10), that entry is the nearest. For
                // 4.4, 4.3 is 0.1 away and 4.7 is 0.3 away, so 4.3 is chosen. On an exact tie the
                // strict comparison moves on to the larger value.
                for (int i = 0; i < possibleInductorNominalValues.Count() - 1; i++)
                {
                    if (Math.Abs(adjustedInductance - possibleInductorNominalValues[i]) < Math.Abs(adjustedInductance - possibleInductorNominalValues[i + 1]))
                    {
                        closestInductorValue = (possibleInductorNominalValues[i]);
                        break;
                    }
                    else closestInductorValue = possibleInductorNominalValues[i + 1];
                }
                InductorValue = closestInductorValue;
            }
            else InductorValue = 0;


            // Scaling back restores the decade, e.g. 4.7 × 0.001 gives about 0.0047; in the zero,
            // negative and infinite cases powerOfTen is still 1, so 0 is returned.
            return InductorValue * powerOfTen;
        }
        #endregion
        #region Get Warning
        /// <summary>
        /// The query is only built here; it runs when the caller enumerates it, so prideDor must
        /// still be undisposed at that point.
        /// </summary>
        private IQueryable<Warning> GetWarning(PrideDor prideDor, string PartName)
        {
            var pn =
                from p in prideDor.Warnings
                where p.PartName == PartName
                select p;
            return pn;
        }
        #endregion
        #region Helper Functions for Searching
        /// <summary>
        /// Tries progressively looser readings of Expression and returns whether one succeeded,
        /// with its value; a failed attempt leaves the value at 0. cultureInfo must be a known
        /// culture name, or GetCultureInfo throws.
        /// </summary>
        public Tuple<bool,double> CheckIfNumAndReturnManyConsiderCulture(object Expression, string cultureInfo)
        {
            // Convert.ToString turns a null object into an empty string, so null input takes the
            // blank-entry path below and yields 0.
            var isNumber = double.TryParse(Convert.ToString(Expression), NumberStyles.Any, CultureInfo.GetCultureInfo(cultureInfo), out double parsedValue);
            // Blank input counts as a valid 0 rather than a failure.
            if (!isNumber)
            { if (Convert.ToString(Expression) == "") { parsedValue = 0; isNumber = true; } }
            // Any text containing OPEN, in any case, is accepted as 10 × 1,000,000 = 10,000,000.
            if (!isNumber)
                { if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0) { double unitMultiplierConvert = 1000000; parsedValue = 10 * unitMultiplierConvert; isNumber = true; } }
            // For cultures other than en-US, commas and apostrophes all become periods and the
            // text is parsed with invariant rules; e.g. 2'5 under de-DE fails the first parse,
            // becomes 2.5 and yields 2.5. A result of exactly 0 is rejected here, so isNumber
            // stays false.
            if (!isNumber){ if (cultureInfo != "en-US")
                { string apostrophe = "'"; string comma = ","; string period = "."; string normalizedText = Convert.ToString(Expression).Replace(comma, period).Replace(apostrophe, period); var isParsed = double.TryParse(normalizedText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double finalValue); if (isParsed && finalValue != 0) { parsedValue = finalValue; isNumber = true; } } }
            return new Tuple<bool,double>(isNumber, parsedValue);
        }
        /// <summary>
        /// Reads commas as decimal points under en-US rules, so 1,5 and 1.5 both give 1.5, while
        /// 1,000 becomes 1.000 and gives 1. Parsing goes through decimal, so values outside
        /// decimal's range fail. On failure it warns the user, naming variableName, and returns
        /// false with 0. Expression must not be null because Replace is called on it.
        /// </summary>
        public Tuple<bool, double> CheckIfNumAndReturnMany(string Expression, string variableName, string cultureInfo)
        {
            string defaultCulture = "en-US";
            var anotherExpression = Expression.Replace(",", ".");
            var isNumber = decimal.TryParse(anotherExpression, NumberStyles.Any, CultureInfo.GetCultureInfo(defaultCulture), out var parsedValue);
            var parsedValueDouble = Convert.ToDouble(parsedValue);
            
            if (!isNumber) MessageBox.Show("Invalid Number for " + variableName + " Entry", "Invalid Entry Found", MessageBoxButton.OK, MessageBoxImage.Warning);
            return new Tuple<bool, double>(isNumber, parsedValueDouble);
        }
        /// <summary>
        /// Same parsing as CheckIfNumAndReturnMany but silent: unparsable text returns 0, which a
        /// caller cannot tell apart from a typed 0.
        /// </summary>
        public double ReturnDoubleFromString(string Expression)
        {
            string defaultCulture = "en-US";
            var anotherExpression = Expression.Replace(",", ".");
            var isNumber = decimal.TryParse(anotherExpression, NumberStyles.Any, CultureInfo.GetCultureInfo(defaultCulture), out var parsedValue);
            // TryParse sets parsedValue to 0 on failure, so converting before the check does not
            // throw.
            var parsedValueDouble = Convert.ToDouble(parsedValue);
            if (!isNumber) parsedValueDouble = 0;

            return parsedValueDouble;
        }
        /// <summary>
        /// Case-insensitive substring test using invariant culture rules; an empty textToSearchFor
        /// matches at index 0 and returns true, and null arguments throw.
        /// </summary>
        public bool ContainsString(string textToBeSearched, string textToSearchFor)
        {
            bool contains = false;
            int matchIndex = textToBeSearched.IndexOf(textToSearchFor, StringComparison.InvariantCultureIgnoreCase);
            if (matchIndex != -1) contains = true;
            return contains;
        }
        public bool IsEmptyEntry(string entry)
        {
            bool empty = false;
            // The word Search anywhere in the text, in any case, marks the box as still showing
            // its prompt, so such text counts as empty just like an empty string.
            string initializedSearchBar = "Search";
            string emptyString = "";
            if (ContainsString(entry, initializedSearchBar) || entry == emptyString) empty = true;

            return empty;
        }
        /// <summary>
        /// Applies the IsEmptyEntry rule inline to each of the seventeen search boxes; adding a box
        /// means adding it here and in SearchBoxNull.
        /// </summary>
        public bool AllSearchEntriesAreEmpty()
        {
            // this function checks to see if all entries are empty, if so, it returns true; else, false.
            bool allSearchEntriesEmpty = false;
            string initializedSearchBar = "Search";
            string emptyString = "";

            // Checked first because reading Text on a null box would throw; any missing box makes
            // the method report all entries empty.
            if (SearchBoxNull()) allSearchEntriesEmpty = true;

            else if ((ContainsString(tbVendorSearch.Text, initializedSearchBar) || tbVendorSearch.Text == emptyString) &&
                (ContainsString(tbPartNameSearch.Text, initializedSearchBar) || tbPartNameSearch.Text == emptyString) &&
                (ContainsString(tbInductanceSearch.Text, initializedSearchBar) || tbInductanceSearch.Text == emptyString) &&
                (ContainsString(tbLToleranceAbsSearch.Text, initializedSearchBar) || tbLToleranceAbsSearch.Text == emptyString) &&
                (ContainsString(tbDCRSearch.Text, initializedSearchBar) || tbDCRSearch.Text == emptyString) &&
                (ContainsString(tbDCRToleranceAbsSearch.Text, initializedSearchBar) || tbDCRToleranceAbsSearch.Text == emptyString) &&
                (ContainsString(tbIsatCurrentSearch.Text, initializedSearchBar) || tbIsatCurrentSearch.Text == emptyString) &&
                (ContainsString(tbIsatLDecPercentSearch.Text, initializedSearchBar) || tbIsatLDecPercentSearch.Text == emptyString) &&
                (ContainsString(tbTempRiseCurrentSearch.Text, initializedSearchBar) || tbTempRiseCurrentSearch.Text == emptyString) &&
                (ContainsString(tbTempRiseTempSearch.Text, initializedSearchBar) || tbTempRiseTempSearch.Text == emptyString) &&
                (ContainsString(tbCoreTypeSearch.Text, initializedSearchBar) || tbCoreTypeSearch.Text == emptyString) &&
                (ContainsString(tbLengthSearch.Text, initializedSearchBar) || tbLengthSearch.Text == emptyString) &&
                (ContainsString(tbWidthSearch.Text, initializedSearchBar) || tbWidthSearch.Text == emptyString) &&
                (ContainsString(tbHeightSearch.Text, initializedSearchBar) || tbHeightSearch.Text == emptyString) &&
                (ContainsString(tbMaxOperatingVoltageSearch.Text, initializedSearchBar) || tbMaxOperatingVoltageSearch.Text == emptyString) &&
                (ContainsString(tbMaxOperatingTemperatureSearch.Text, initializedSearchBar) || tbMaxOperatingTemperatureSearch.Text == emptyString) &&
                (ContainsString(tbAECQ200QualifiedSearch.Text, initializedSearchBar) || tbAECQ200QualifiedSearch.Text == emptyString))
                allSearchEntriesEmpty = true;


            return allSearchEntriesEmpty;
        }
        /// <summary>
        /// True if any one of the seventeen search box fields is null, checked in the same set as
        /// AllSearchEntriesAreEmpty.
        /// </summary>
        public bool SearchBoxNull()
        {
            Boolean SearchBoxNull = false;
            if (tbVendorSearch == null || 
                tbPartNameSearch == null || 
                tbInductanceSearch == null ||
                tbLToleranceAbsSearch == null ||
                tbDCRSearch == null ||
                tbDCRToleranceAbsSearch == null ||
                tbIsatCurrentSearch == null ||
                tbIsatLDecPercentSearch == null ||
                tbTempRiseCurrentSearch == null ||
                tbTempRiseTempSearch == null ||
                tbCoreTypeSearch == null ||
                tbLengthSearch == null ||
                tbWidthSearch == null ||
                tbHeightSearch == null ||
                tbMaxOperatingVoltageSearch == null ||
                tbMaxOperatingTemperatureSearch == null ||
                tbAECQ200QualifiedSearch == null) SearchBoxNull = true;
            return SearchBoxNull;
        }
        #endregion
        #region Part List query
        /// <summary>
        /// Same deferred pattern as GetWarning, over PartLists; the caller must enumerate it before
        /// disposing prideDor.
        /// </summary>
        private IQueryable<PartList> GetPartList(PrideDor prideDor, string PartName)
        {
            var pn =
                from p in prideDor.PartLists
                where p.PartName == PartName
                select p;
            return pn;
        }
        #endregion
        #region Coilcraft Link
        private void butCoilcraft_Click(object sender, RoutedEventArgs e)
        {
            PrideDor prideDor = new PrideDor();
            // First runs the query and throws InvalidOperationException when no row matches
            // outputRailData.PartName; Topology is read into a local so the instance can be
            // disposed before the switch.
            var partFromTable = GetPartList(prideDor, outputRailData.PartName).First();
            string topology = partFromTable.Topology;
            prideDor.Dispose();

            // Matching is exact and case-sensitive; a topology other than these three opens
            // nothing.
            switch (topology)
            {
                case "Buck":
                    // Per-phase current, e.g. OutputCur 20 with NPh 2 sends 10. Every number is
                    // formatted with cultureInfoOfHeadQuarters, which decides the decimal
                    // separator that appears in the URL.
                    string ACurrent = (outputRailData.OutputCur / outputRailData.NPh).ToString(cultureInfoOfHeadQuarters);
                    // Hertz to kilohertz, rounded to 3 places, e.g. 500000 becomes 500, matching
                    // frequency_unit=khz.
                    string Frequency = Math.Round((outputRailData.SwitchingFreq / 1000), 3).ToString(cultureInfoOfHeadQuarters);
                    // The URL sends this value with L_unit=uH.
                    string L = Math.Round((outputRailData.Lo / u), 3).ToString(cultureInfoOfHeadQuarters);
                    string IL_DC = (outputRailData.OutputCur / outputRailData.NPh).ToString(cultureInfoOfHeadQuarters);
                    string IL_Ripple_PP = Math.Round(outputRailData.circuitPara.CurRipple,2).ToString(cultureInfoOfHeadQuarters);
                    // Ripple as a fraction of per-phase current, not multiplied by 100: ripple 3
                    // with 10 A per phase sends 0.3 as IL_ripple_pp.
                    string IL_Ripple_PP_Percentage = Math.Round(outputRailData.circuitPara.CurRipple / (outputRailData.OutputCur / outputRailData.NPh), 2).ToString(cultureInfoOfHeadQuarters);

                    string uriString = "http://www.coilcraft.com/apps/finder/finder.cfm?mode=post&acurrent=" + ACurrent + "&acurrent_unit=amps&I_type=rms&frequency=" + Frequency
                        + "&frequency_unit=khz&L=" + L + "&L_unit=uH&IL_DC=" + IL_DC + "&IL_ripple_pp=" + IL_Ripple_PP_Percentage;

                    try
                    {
                        // Passing a URL to Process.Start asks the shell to open it; a
                        // Win32Exception from that call is shown in a message box instead of
                        // propagating, while other exceptions still propagate.
                        System.Diagnostics.Process.Start(uriString);
                    }
                    catch (System.ComponentModel.Win32Exception noBrowser)
                    {
                        MessageBox.Show(noBrowser.Message);
                    }
                    break;
                case "Boost":
                    // For Boost, the per-phase current from CalcPhaseCurBoost, rounded to 2
                    // places, is sent as both acurrent and IL_DC; the same call with the same
                    // arguments is repeated for each parameter.
                    string CoilCraftPeakInductorCurrent = Math.Round(outputRailData.circuitPara.CalcPhaseCurBoost(outputRailData.OutputCur, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol,
                        outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                        outputRailData.Vforward, outputRailData.Lo, outputRailData.SwitchingFreq), 2).ToString(cultureInfoOfHeadQuarters);
                    string CoilCraftFrequency = Math.Round((outputRailData.SwitchingFreq / 1000), 3).ToString(cultureInfoOfHeadQuarters);
                    string CoilCraftL = Math.Round((outputRailData.Lo / u), 3).ToString(cultureInfoOfHeadQuarters);
                    string CoilCraftACurrent = Math.Round(outputRailData.circuitPara.CalcPhaseCurBoost(outputRailData.OutputCur, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol,
                        outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                        outputRailData.Vforward, outputRailData.Lo, outputRailData.SwitchingFreq), 2).ToString(cultureInfoOfHeadQuarters);
                    string coilCraftILRipple = Math.Round(outputRailData.circuitPara.CurRipple, 2).ToString(cultureInfoOfHeadQuarters);
                    // The ripple ratio divides by the unrounded CalcPhaseCurBoost result and is
                    // itself sent unrounded.
                    string coilCraftILRipplePercentage = (outputRailData.circuitPara.CurRipple / outputRailData.circuitPara.CalcPhaseCurBoost(outputRailData.OutputCur,
                        outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, outputRailData.lossEstimateCtrl.RdsControlStage1, 
                        outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.Lo,
                        outputRailData.SwitchingFreq)).ToString(cultureInfoOfHeadQuarters);
                    string uriStringBoost = "http://www.coilcraft.com/apps/finder/finder.cfm?mode=post&acurrent=" + CoilCraftPeakInductorCurrent + "&acurrent_unit=amps&I_type=rms&frequency=" + CoilCraftFrequency
                        + "&frequency_unit=khz&L=" + CoilCraftL + "&L_unit=uH&IL_DC=" + CoilCraftACurrent + "&IL_ripple_pp=" + coilCraftILRipplePercentage;
                    try
                    {
                        System.Diagnostics.Process.Start(uriStringBoost);
                    }
                    catch (System.ComponentModel.Win32Exception noBrowser)
                    {
                        MessageBox.Show(noBrowser.Message);
                    }
                    break;
                // Buck-Boost reuses the locals declared in the Buck and Boost sections, which C#
                // allows because all switch sections share one scope; each is assigned again here
                // before use.
                case "Buck-Boost":
                    // Mode picks the Buck or Boost formulas; any other Mode opens nothing.
                    if (outputRailData.Mode == "Buck")
                    {
                        ACurrent = (outputRailData.OutputCur / outputRailData.NPh).ToString(cultureInfoOfHeadQuarters);
                        Frequency = Math.Round(outputRailData.SwitchingFreq / 1000, 3).ToString(cultureInfoOfHeadQuarters);
                        L = Math.Round(outputRailData.Lo / u, 3).ToString(cultureInfoOfHeadQuarters);
                        IL_DC = (outputRailData.OutputCur / outputRailData.NPh).ToString(cultureInfoOfHeadQuarters);
                        IL_Ripple_PP = Math.Round(outputRailData.circuitPara.CurRipple, 2).ToString(cultureInfoOfHeadQuarters);
                        IL_Ripple_PP_Percentage = Math.Round(outputRailData.circuitPara.CurRipple / (outputRailData.OutputCur / outputRailData.NPh), 2).ToString(cultureInfoOfHeadQuarters);

                        uriString = "http://www.coilcraft.com/apps/finder/finder.cfm?mode=post&acurrent=" + ACurrent + "&acurrent_unit=amps&I_type=rms&frequency=" + Frequency
                            + "&frequency_unit=khz&L=" + L + "&L_unit=uH&IL_DC=" + IL_DC + "&IL_ripple_pp=" + IL_Ripple_PP_Percentage;
                        try
                        {
                            System.Diagnostics.Process.Start(uriString);
                        }
                        catch (System.ComponentModel.Win32Exception noBrowser)
                        {
                            MessageBox.Show(noBrowser.Message);
                        }
                    }
                    else if (outputRailData.Mode == "Boost")
                    {
                        CoilCraftPeakInductorCurrent = Math.Round(outputRailData.circuitPara.CalcPhaseCurBoost(outputRailData.OutputCur, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol,
                            outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.Lo, outputRailData.SwitchingFreq), 2).ToString(cultureInfoOfHeadQuarters);
                        CoilCraftFrequency = Math.Round(outputRailData.SwitchingFreq / 1000, 3).ToString(cultureInfoOfHeadQuarters);
                        CoilCraftL = Math.Round(outputRailData.Lo / u, 3).ToString(cultureInfoOfHeadQuarters);
                        CoilCraftACurrent = Math.Round(outputRailData.circuitPara.CalcPhaseCurBoost(outputRailData.OutputCur, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol,
                            outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.Lo,
                            outputRailData.SwitchingFreq), 2).ToString(cultureInfoOfHeadQuarters);
                        coilCraftILRipple = Math.Round(outputRailData.circuitPara.CurRipple, 2).ToString(cultureInfoOfHeadQuarters);
                        coilCraftILRipplePercentage = (outputRailData.circuitPara.CurRipple / outputRailData.circuitPara.CalcPhaseCurBoost(outputRailData.OutputCur, outputRailData.NPh,
                            outputRailData.VinD, outputRailData.OutputVol, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                            outputRailData.Vforward, outputRailData.Lo, outputRailData.SwitchingFreq)).ToString(cultureInfoOfHeadQuarters);

                        uriStringBoost = "http://www.coilcraft.com/apps/finder/finder.cfm?mode=post&acurrent=" + CoilCraftPeakInductorCurrent + "&acurrent_unit=amps&I_type=rms&frequency=" + CoilCraftFrequency
                            + "&frequency_unit=khz&L=" + CoilCraftL + "&L_unit=uH&IL_DC=" + CoilCraftACurrent + "&IL_ripple_pp=" + coilCraftILRipplePercentage;
                        try
                        {
                            System.Diagnostics.Process.Start(uriStringBoost);
                        }
                        catch (System.ComponentModel.Win32Exception noBrowser)
                        {
                            MessageBox.Show(noBrowser.Message);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
