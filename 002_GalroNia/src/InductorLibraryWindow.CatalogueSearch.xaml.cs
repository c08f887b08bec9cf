/*
 * Code-behind for the inductor library window. SearchLibrary reloads every part from the two
 * database files, runs each part through the search boxes and the radio buttons, and copies the
 * matches into InductorData. It then binds the main grid to the full or the suggested view. The
 * sorting and scroll handlers keep a single sort column and copy the main grid's headers onto the
 * user grid. Window_Loaded sets the default size and position, binds the user grid and runs the
 * first search. The mouse handlers open a details window and colour rows whose part name starts
 * with an entry in the AEC-Q list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for InductorLibraryWindow.xaml
    /// </summary>
    public partial class InductorLibraryWindow : Window
    {
        /// <summary>
        /// Both paths are copied from main in Window_Loaded, so they are unset until the window has
        /// loaded.
        /// </summary>
        public string strMyDocumentsPath;
        public string strMyInputOutputPath;

        /// <summary>
        /// Set by the constructor. The search, load, close and AEC-Q code all read main's data
        /// tables, paths, windows and flags.
        /// </summary>
        public MainWindow main;
        /// <summary>
        /// Working list that SearchLibrary rebuilds from the database files on every call. Only the
        /// parts that pass the filters are copied on into InductorData.
        /// </summary>
        public List<Inductor> inductorLibrary = new List<Inductor>();

        public string strWebLibFileName = "inductor-weblib.txt";

        #region Inductor Data Base Search Code

        /// <summary>
        /// Parts are checked against each criterion in turn, and a criterion is tested only while
        /// every earlier one has matched. An empty box skips its criterion. A numeric box whose
        /// text fails double.TryParse is also skipped and leaves the current result as it was.
        /// </summary>
        public void SearchLibrary()
        {
            try
            {
                string strVendorSearch;

                bool blDoAll;
                bool blDoSuggested;
                bool blMatch = false;

                // Both flags are read once here, so changing the radio buttons during the search
                // has no effect until the next call.
                if (SuggestedPartsRadio.IsChecked == true)
                    blDoSuggested = true;
                else
                    blDoSuggested = false;

                if (AllPartsRadio.IsChecked == true)
                    blDoAll = true;
                else
                    blDoAll = false;

                double dblInductanceSearch;
                double dblLToleranceAbsSearch;
                double dblDCRSearch;
                double dblDCRToleranceAbsSearch;
                double dblIsatCurrentSearch;
                double dblIsatLDecPercentSearch;
                double dblTempRiseCurrentSearch;
                double dblTempRiseTempSearch;
                double dblLengthSearch;
                double dblWidthSearch;
                double dblHeightSearch;
                double dblMaxOpVoltSearch;
                double dblMaxOpTempSearch;

                int intInductorNums;

                // CreateInductorLibraryFromDataBaseFile appends with AddRange, so without this
                // clear each search would add another copy of every part.
                inductorLibrary.Clear();

                //create a new Inductor LIbrary table
                InductorData.ResetDatabase();

                // The release type from main becomes part of both file names. The standard parts
                // in the .mdb file are loaded before the custom parts in the .sdf file, and a file
                // that does not exist adds nothing.
                CreateInductorLibraryFromDataBaseFile("InductorParts" + main.GetReleaseType() + ".mdb");

                CreateInductorLibraryFromDataBaseFile("InductorPartsCustom" + main.GetReleaseType() + ".sdf");

                // The count is taken after both files are loaded, so the loop covers standard and
                // custom parts alike.
                intInductorNums = inductorLibrary.Count;

                TextBox tbSearch = new TextBox();
                strVendorSearch = tbVendorSearch.Text;
                // Nothing is removed from inductorLibrary. A part that passes every test is
                // inserted into InductorData, so InductorData receives the matches in reverse list
                // order.
                for (int i = intInductorNums - 1; i >= 0; i--)                      //flag entries for deletion if no match
                {
                    string strVendor = inductorLibrary[i].Vendor;

                    blMatch = true;

                    if (String.IsNullOrEmpty(tbVendorSearch.Text) == false)
                    {
                        // Both branches do the same case-sensitive prefix test. A vendor "Abcd"
                        // matches "A" and "Ab" but not "ab", and a vendor shorter than the search
                        // text never matches.
                        if (tbVendorSearch.Text.Length == 1)
                        {
                            if ((strVendor.Length >= 1) && (strVendor.Substring(0, 1) == tbVendorSearch.Text)
                                == true)
                                blMatch = true;
                            else
                                blMatch = false;
                        }
                        else
                        {
                            if ((strVendor.Length >= tbVendorSearch.Text.Length) &&
                                (strVendor.Substring(0, tbVendorSearch.Text.Length) == tbVendorSearch.Text)
                                == true)
                                blMatch = true;
                            else
                                blMatch = false;
                        }

                        // The radio-button rules are nested inside the vendor test, so they apply
                        // only when the vendor box has text. With an empty vendor box every part
                        // passes this stage.
                        if (blMatch)
                        {
                            // With All checked, non-shielded parts fail. If Suggested is also
                            // checked, the part must be suggested as well. With only Suggested
                            // checked, just the suggested test applies.
                            if (blDoAll == true)
                            {
                                if (inductorLibrary[i].Shielded == false)
                                    blMatch = false;                            //not shielded
                                else
                                {
                                    if (blDoSuggested == false)
                                        blMatch = true;
                                    else
                                    {
                                        if (inductorLibrary[i].Suggested == false)
                                            blMatch = false;
                                        else
                                            blMatch = true;
                                    }
                                }
                            }
                            else if (blDoSuggested)
                            {
                                if (inductorLibrary[i].Suggested == false)
                                    blMatch = false;
                                else
                                    blMatch = true;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbInductanceSearch.Text) == false)
                        {
                            if (double.TryParse(tbInductanceSearch.Text, out dblInductanceSearch))
                            {
                                // Both sides are rounded to whole units with Math.Round's default
                                // to-even rounding. A part of 4.7 and a search of 5.2 both round
                                // to 5 and match, while 4.4 rounds to 4 and fails.
                                if (Math.Round(inductorLibrary[i].Inductance, 0) == Math.Round(dblInductanceSearch, 0))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if(blMatch)
                    {
                        if (String.IsNullOrEmpty(tbLToleranceAbsSearch.Text) == false)
                        {
                            if(double.TryParse(tbLToleranceAbsSearch.Text, out dblLToleranceAbsSearch))
                            {
                                // Tolerance is compared at two decimals: 0.104 and 0.10 both round
                                // to 0.1 and match.
                                if (Math.Round(inductorLibrary[i].LToleranceAbs, 2) == Math.Round(dblLToleranceAbsSearch, 2))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbDCRSearch.Text) == false)
                        {
                            if (double.TryParse(tbDCRSearch.Text, out dblDCRSearch))
                            {
                                // DCR is compared at whole units, like inductance, so a fractional
                                // search value matches every part that rounds to the same integer.
                                if (Math.Round(inductorLibrary[i].DCR, 0) == Math.Round(dblDCRSearch, 0))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if(blMatch)
                    {
                        if (String.IsNullOrEmpty(tbDCRToleranceAbsSearch.Text) == false)
                        {
                            if(double.TryParse(tbDCRToleranceAbsSearch.Text, out dblDCRToleranceAbsSearch))
                            {
                                if (Math.Round(inductorLibrary[i].DCRToleranceAbs, 2) == Math.Round(dblDCRToleranceAbsSearch, 2))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbIsatCurrentSearch.Text) == false)
                        {
                            if (double.TryParse(tbIsatCurrentSearch.Text, out dblIsatCurrentSearch))
                            {
                                // The two saturation fields use different precisions: current is
                                // compared at two decimals and the inductance-drop percent at
                                // whole units.
                                if (Math.Round(inductorLibrary[i].IsatCurrent, 2) == Math.Round(dblIsatCurrentSearch, 2))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbIsatLDecPercentSearch.Text) == false)
                        {
                            if (double.TryParse(tbIsatLDecPercentSearch.Text, out dblIsatLDecPercentSearch))
                            {
                                if (Math.Round(inductorLibrary[i].IsatLDecPercent, 0) == Math.Round(dblIsatLDecPercentSearch, 0))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbTempRiseCurrentSearch.Text) == false)
                        {
                            if (double.TryParse(tbTempRiseCurrentSearch.Text, out dblTempRiseCurrentSearch))
                            {
                                if (Math.Round(inductorLibrary[i].TempRiseCurrent, 2) == Math.Round(dblTempRiseCurrentSearch, 2))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbTempRiseTempSearch.Text) == false)
                        {
                            if (double.TryParse(tbTempRiseTempSearch.Text, out dblTempRiseTempSearch))
                            {
                                // Temperature rise is compared at one decimal: 40.04 and 40.0
                                // match, while 40.06 rounds to 40.1 and fails.
                                if (Math.Round(inductorLibrary[i].TempRiseTemp, 1) == Math.Round(dblTempRiseTempSearch, 1))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbCoreTypeSearch.Text) == false)
                        {

                            // Core type uses the same case-sensitive prefix test as vendor. The
                            // search text must be no longer than the part's core type string.
                            if (tbCoreTypeSearch.Text.Length == 1)
                            {
                                if (inductorLibrary[i].CoreType.Length >= 1 &&
                                    inductorLibrary[i].CoreType.Substring(0, 1) == tbCoreTypeSearch.Text)
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                            else
                            {
                                if (inductorLibrary[i].CoreType.Length >= tbCoreTypeSearch.Text.Length &&
                                    inductorLibrary[i].CoreType.Substring(0, tbCoreTypeSearch.Text.Length) == tbCoreTypeSearch.Text)
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbLengthSearch.Text) == false)
                        {
                            if (double.TryParse(tbLengthSearch.Text, out dblLengthSearch))
                            {
                                // All three dimensions are compared at one decimal, so searching
                                // 3.2 matches stored lengths from 3.15 up to just under 3.25, with
                                // to-even rounding at the exact midpoint.
                                if (Math.Round(inductorLibrary[i].Length, 1) == Math.Round(dblLengthSearch, 1))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbWidthSearch.Text) == false)
                        {
                            if (double.TryParse(tbWidthSearch.Text, out dblWidthSearch))
                            {
                                if (Math.Round(inductorLibrary[i].Width, 1) == Math.Round(dblWidthSearch, 1))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbHeightSearch.Text) == false)
                        {
                            if (double.TryParse(tbHeightSearch.Text, out dblHeightSearch))
                            {
                                if (Math.Round(inductorLibrary[i].Height, 1) == Math.Round(dblHeightSearch, 1))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbMaxOperatingVoltageSearch.Text) == false)
                        {
                            if (double.TryParse(tbMaxOperatingVoltageSearch.Text, out dblMaxOpVoltSearch))
                            {
                                // Voltage is compared at two decimals and temperature, below, at
                                // one.
                                if (Math.Round(inductorLibrary[i].MaxOperatingVoltage, 2) == Math.Round(dblMaxOpVoltSearch, 2))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbMaxOperatingTemperatureSearch.Text) == false)
                        {
                            if (double.TryParse(tbMaxOperatingTemperatureSearch.Text, out dblMaxOpTempSearch))
                            {
                                if (Math.Round(inductorLibrary[i].MaxOperatingTemperature, 1) == Math.Round(dblMaxOpTempSearch, 1))
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbAECQ200QualifiedSearch.Text) == false)
                        {

                            // The AEC-Q200 field is matched as a text prefix, not as a flag, so
                            // the search text has to match the start of the stored string exactly.
                            if (tbAECQ200QualifiedSearch.Text.Length == 1)
                            {
                                if (inductorLibrary[i].AECQ200Qualified.Length >= 1 &&
                                    inductorLibrary[i].AECQ200Qualified.Substring(0, 1) == tbAECQ200QualifiedSearch.Text)
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                            else
                            {
                                if (inductorLibrary[i].AECQ200Qualified.Length >= tbAECQ200QualifiedSearch.Text.Length &&
                                    inductorLibrary[i].AECQ200Qualified.Substring(0, tbAECQ200QualifiedSearch.Text.Length) == tbAECQ200QualifiedSearch.Text)
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        if (String.IsNullOrEmpty(tbPartNameSearch.Text) == false)
                        {
                            // Part name is the last prefix test. A part reaching the insert step
                            // has passed every non-empty criterion.
                            if (tbPartNameSearch.Text.Length == 1)
                            {
                                if (inductorLibrary[i].PartName.Length >= 1 &&
                                    inductorLibrary[i].PartName.Substring(0, 1) == tbPartNameSearch.Text)
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                            else
                            {
                                if (inductorLibrary[i].PartName.Length >= tbPartNameSearch.Text.Length &&
                                    inductorLibrary[i].PartName.Substring(0, tbPartNameSearch.Text.Length) == tbPartNameSearch.Text)
                                    blMatch = true;
                                else
                                    blMatch = false;
                            }
                        }
                    }

                    if (blMatch)
                    {
                        InductorData.InsertIntoData(inductorLibrary[i]);
                    }
                }

            // Inductor Library has been created
                if (blDoAll)
                    InductorLibraryDataGrid.ItemsSource = InductorData.GetMainLibrary().DefaultView;
                else
                    InductorLibraryDataGrid.ItemsSource = InductorData.GetSuggestedLibrary().DefaultView;

                // Under All the user grid shows every item. Otherwise UserPartsFilter hides the
                // items whose UserFlag is set.
                if (blDoAll)
                    UserInductorLibraryDataGrid.Items.Filter = null;
                else
                    UserInductorLibraryDataGrid.Items.Filter = UserPartsFilter;

                // A column gets a new header only if a box named "tbSearch" plus its header text
                // exists and the column already has a header style. That box's text, even when
                // empty, replaces the header content.
                int i1 = 0;
                foreach (DataGridColumn column in InductorLibraryDataGrid.Columns)
                {
                    TextBox tb = FindName("tbSearch" + column.Header.ToString()) as TextBox;
                    if (tb != null && column.HeaderStyle != null)
                    {
                        // The new style is based on the column's current style instead of editing
                        // it, and its own Content setter overrides the inherited one. Other
                        // columns sharing that style keep their headers.
                        var headerStyle = new Style(typeof(DataGridColumnHeader), column.HeaderStyle);

                        (from s in headerStyle.Setters where (s as Setter) != null && ((Setter)s).Property.Name == "Content" select s).ToList().ForEach(s => headerStyle.Setters.Remove(s));

                        headerStyle.Setters.Add(new Setter(DataGridColumnHeader.ContentProperty, tb.Text));

                        column.HeaderStyle = headerStyle;
                    }
                    i1++;
                }

                //turn the data into strings
                tbSearch = tbVendorSearch;
                // Only the Vendor column is converted: Double cells in main's library table become
                // text and DBNull cells become empty strings.
                FloatDataColToStringCol(ref tbSearch, "Vendor");
            }
            catch (System.ArgumentException ex)
            {
                // Only ArgumentException is caught and shown. Any other exception leaves this
                // method with the grid unchanged.
                System.Windows.MessageBox.Show(ex.Message, "Inductor Selection Form - InductorSearch");
            }
        }

        /// <summary>
        /// Returning true keeps an item in view, so only items whose UserFlag is false stay
        /// visible.
        /// </summary>
        public bool UserPartsFilter(Object item)
        {
            CustInductor custInductor = item as CustInductor;

            return !custInductor.UserFlag;
        }

        /// <summary>
        /// The OLE DB provider is chosen from the lowercased extension, so ".MDB" and ".sdf" are
        /// treated the same as ".mdb" and ".sdf". A missing file returns quietly and leaves
        /// inductorLibrary as it was.
        /// </summary>
        public void CreateInductorLibraryFromDataBaseFile(string fileName)
        {
            try
            {
                string connstring = null;
                string filename;
              
                filename = fileName;

                // A name without a directory is resolved against the process's current directory,
                // both here and when the provider opens it.
                if (!File.Exists(filename))
                {
                    return;
                }

                if (Path.GetExtension(filename.ToLower()) == ".sdf")
                    connstring = string.Format("Provider=Microsoft.SQLSERVER.CE.OLEDB.4.0;Data Source={0};", filename);

                if (Path.GetExtension(filename.ToLower()) == ".mdb")
                    connstring = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};", filename);

                // The using block disposes the DataAccess object once the parts are read, even if
                // reading throws.
                using (DataAccess da = new DataAccess("System.Data.OleDb", connstring))
                {
                    // This adds the parts read from this file to the list.
                    inductorLibrary.AddRange(da.GetInductorPartsLibrary());
                }
            }
            catch (System.ArgumentException ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Inductor Selection Form - CreateInductorLibraryFromDataBaseFile");
            }
        }
        #endregion

        #region Inductor Data Grid Sorting Code

        //////////////////////////////// inductor library data grid click sorting code to avoid container flickering associated with header collapsing

        private void InductorLibraryDataGrid_Sorting(object sender, DataGridSortingEventArgs e)// sorting for rows uses a ListCollectionView
        {
            // Takes the default collection view over whatever the grid is bound to now, so the
            // sort applies to the same view the grid shows.
            ListCollectionView dataView = (ListCollectionView)CollectionViewSource.GetDefaultView(InductorLibraryDataGrid.ItemsSource);

            // Clicks cycle a column through unsorted, then ascending, then descending, then back
            // to ascending. A column never returns to unsorted by clicking. Every branch clears
            // the existing descriptions, so only one sort key is active at a time.
            if (e.Column.SortDirection == null)
            {
                e.Column.SortDirection = ListSortDirection.Ascending;

                // Any sort description already in the view is cleared, so this one is the only
                // sort.
                dataView.SortDescriptions.Clear();
                dataView.SortDescriptions.Add(new SortDescription(e.Column.SortMemberPath, ListSortDirection.Ascending));
            }
            else
            {
                if (e.Column.SortDirection == ListSortDirection.Ascending)
                {
                    e.Column.SortDirection = ListSortDirection.Descending;
                    dataView.SortDescriptions.Clear();
                    dataView.SortDescriptions.Add(new SortDescription(e.Column.SortMemberPath, ListSortDirection.Descending));
                }
                else
                {
                    e.Column.SortDirection = ListSortDirection.Ascending;
                    dataView.SortDescriptions.Clear();
                    dataView.SortDescriptions.Add(new SortDescription(e.Column.SortMemberPath, ListSortDirection.Ascending));
                }
            }

            // The descending header uses style 1 and the ascending header uses style 2.
            if (e.Column.SortDirection == ListSortDirection.Descending)
                e.Column.HeaderStyle = (Style)FindResource("DataGridColumnHeaderStyle1");
            else if (e.Column.SortDirection != ListSortDirection.Ascending)
                e.Column.HeaderStyle = (Style)FindResource("DataGridColumnHeaderStyle3");
            else
                e.Column.HeaderStyle = (Style)FindResource("DataGridColumnHeaderStyle2");

            // Every other column has its direction cleared and gets style 3, as long as it is not
            // Hidden and is not last by display position. Columns collapsed in Window_Loaded are
            // still reset, because only Hidden is excluded.
            foreach (DataGridColumn column in InductorLibraryDataGrid.Columns)
            {
                if ((column.Visibility != Visibility.Hidden) && (column.DisplayIndex < InductorLibraryDataGrid.Columns.Count - 1)
                    && (column.Header != e.Column.Header))
                {
                    column.SortDirection = null;
                    if (column.SortDirection == null)
                        column.HeaderStyle = (Style)FindResource("DataGridColumnHeaderStyle3");
                }
            }

            // Marking the event handled stops the DataGrid's built-in sort, so only the
            // description set above is applied. The user grid's selector and headers are then
            // refreshed and its selection is cleared.
            e.Handled = true;
            UserInductorLibraryDataGridRowTemplateSelector_Show();
            UserInductorLibraryDataGrid.SelectedIndex = -1;

        }

        #endregion

        #region Inductor Data Grid Selection Code

        /// <summary>
        /// Scrolling recreates rows, so the selector and headers are set again after each scroll
        /// change.
        /// </summary>
        private void InductorLibraryDataGrid_ScrollChanged(Object sender, ScrollChangedEventArgs e)
        {
            UserInductorLibraryDataGridRowTemplateSelector_Show();         //needed for after end of scroll for those transitional disappearing resets
        }

        public void UserInductorLibraryDataGridRowTemplateSelector_Show()
        {
            int intNumRows;

            // Reads the same default view as the sorting handler. If taking its Count throws
            // ArgumentException, a message is shown and the headers are left as they were.
            ListCollectionView dataView = (ListCollectionView)CollectionViewSource.GetDefaultView(InductorLibraryDataGrid.ItemsSource);

            try
            {
                intNumRows = dataView.Count;
            }
            catch (System.ArgumentException ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "GalroNia CalcWindow - Inductor Library Go Button Create Library");
                return;
            }

            // Each pass compares the main grid's current cell item with one row and overwrites
            // RowTemplateSelector. Only the comparison with the last row in the view decides the
            // final selector.
            for (int i = 0; i < intNumRows; i++)
            {
                object selObj = InductorLibraryDataGrid.CurrentCell.Item;
                DataRowView drv = dataView.GetItemAt(i) as DataRowView;

                if (!IsMatchingUserCase(selObj, drv))
                    UserInductorLibraryDataGrid.RowTemplateSelector = PartsSelectorSilver(this);
                else
                    UserInductorLibraryDataGrid.RowTemplateSelector = PartsSelectorGainsboro(this);
            }

            // Copies the main grid's headers onto the user grid in a different order, for example
            // user column 3 takes main column 10. Both grids need at least 35 columns or this
            // throws.
            UserInductorLibraryDataGrid.Columns[0].Header = InductorLibraryDataGrid.Columns[3].Header;
            UserInductorLibraryDataGrid.Columns[1].Header = InductorLibraryDataGrid.Columns[4].Header;

            UserInductorLibraryDataGrid.Columns[2].Header = InductorLibraryDataGrid.Columns[5].Header;
            UserInductorLibraryDataGrid.Columns[3].Header = InductorLibraryDataGrid.Columns[10].Header;

            UserInductorLibraryDataGrid.Columns[4].Header = InductorLibraryDataGrid.Columns[14].Header;
            UserInductorLibraryDataGrid.Columns[5].Header = InductorLibraryDataGrid.Columns[15].Header;

            UserInductorLibraryDataGrid.Columns[6].Header = InductorLibraryDataGrid.Columns[16].Header;
            UserInductorLibraryDataGrid.Columns[7].Header = InductorLibraryDataGrid.Columns[17].Header;

            UserInductorLibraryDataGrid.Columns[8].Header = InductorLibraryDataGrid.Columns[6].Header;
            UserInductorLibraryDataGrid.Columns[9].Header = InductorLibraryDataGrid.Columns[7].Header;

            UserInductorLibraryDataGrid.Columns[10].Header = InductorLibraryDataGrid.Columns[8].Header;
            UserInductorLibraryDataGrid.Columns[11].Header = InductorLibraryDataGrid.Columns[9].Header;

            UserInductorLibraryDataGrid.Columns[12].Header = InductorLibraryDataGrid.Columns[18].Header;
            UserInductorLibraryDataGrid.Columns[13].Header = InductorLibraryDataGrid.Columns[19].Header;
            UserInductorLibraryDataGrid.Columns[14].Header = InductorLibraryDataGrid.Columns[20].Header;

            UserInductorLibraryDataGrid.Columns[15].Header = InductorLibraryDataGrid.Columns[29].Header;
            UserInductorLibraryDataGrid.Columns[16].Header = InductorLibraryDataGrid.Columns[30].Header;

            UserInductorLibraryDataGrid.Columns[17].Header = InductorLibraryDataGrid.Columns[27].Header;
            UserInductorLibraryDataGrid.Columns[18].Header = InductorLibraryDataGrid.Columns[28].Header;

            UserInductorLibraryDataGrid.Columns[19].Header = InductorLibraryDataGrid.Columns[11].Header;
            UserInductorLibraryDataGrid.Columns[20].Header = InductorLibraryDataGrid.Columns[21].Header;
            UserInductorLibraryDataGrid.Columns[21].Header = InductorLibraryDataGrid.Columns[22].Header;

            UserInductorLibraryDataGrid.Columns[22].Header = InductorLibraryDataGrid.Columns[31].Header;
            UserInductorLibraryDataGrid.Columns[23].Header = InductorLibraryDataGrid.Columns[32].Header;

            UserInductorLibraryDataGrid.Columns[24].Header = InductorLibraryDataGrid.Columns[33].Header;
            UserInductorLibraryDataGrid.Columns[25].Header = InductorLibraryDataGrid.Columns[34].Header;

            UserInductorLibraryDataGrid.Columns[26].Header = InductorLibraryDataGrid.Columns[13].Header;
            UserInductorLibraryDataGrid.Columns[27].Header = InductorLibraryDataGrid.Columns[12].Header;

            UserInductorLibraryDataGrid.Columns[28].Header = InductorLibraryDataGrid.Columns[23].Header;

            UserInductorLibraryDataGrid.Columns[29].Header = InductorLibraryDataGrid.Columns[24].Header;
            UserInductorLibraryDataGrid.Columns[30].Header = InductorLibraryDataGrid.Columns[25].Header;

            // The last four user columns get a single space as header text.
            UserInductorLibraryDataGrid.Columns[31].Header = " ";
            UserInductorLibraryDataGrid.Columns[32].Header = " ";
            UserInductorLibraryDataGrid.Columns[33].Header = " ";
            UserInductorLibraryDataGrid.Columns[34].Header = " ";

        }

        #endregion

        #region Window Startup Code
        /// <summary>
        /// main is stored before InitializeComponent. Window_Loaded and the search code read paths,
        /// the release type and data tables from it.
        /// </summary>
        public InductorLibraryWindow(MainWindow parent)
        {
            main = parent;
            InitializeComponent();
        }

        #region Form_Load

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            int intMousePointerX;
            int intMousePointerY;

            int intWindowXLocation;
            int intWindowYLocation;

            // These paths come from main, and ResetSettingsToDefaultValues runs next to set size,
            // centred position and the All radio before the first search reads them.
            strMyDocumentsPath = main.GetMyDocumentsPath();
            strMyInputOutputPath = main.GetMyInputOutputPath();

            ResetSettingsToDefaultValues();

            // Set total search to TRUE to begin with
            SuggestedPartsRadio.IsChecked = false;
            // The AEC-Q checkbox is unchecked on every load, whatever it was when the window last
            // closed.
            AECQOnlyCheckBox.IsChecked = false;

            string[] strAECQInductorParts = main.GetInductorsAECQCSV();

            try
            {
                // This binds the user grid of the window held by main.myInductorSelWindow, not a
                // grid of this window. A FormatException from the binding is ignored so the window
                // still loads.
                main.myInductorSelWindow.UserInductorLibraryDataGrid.ItemsSource = InductorData.GetUserLibrary().DefaultView;
            }
            catch (FormatException)
            {
                ;
            }

            CollectionView productsView = (CollectionView)CollectionViewSource.GetDefaultView(main.myInductorSelWindow.UserInductorLibraryDataGrid.ItemsSource);

            SearchLibrary();                                                //populate the library with a search

            // A saved position replaces the centred one only if both coordinates are zero or more.
            // A negative value in either keeps the position from ResetWindowPositionToDefaults.
            intWindowXLocation = GetWindowXLocation();
            intWindowYLocation = GetWindowYLocation();

            if (intWindowXLocation < 0 || intWindowYLocation < 0)
            {
                ;
            }
            else
            {
                // set up for mouse position
                intMousePointerX = (int)(System.Windows.Forms.Cursor.Position.X - SystemParameters.MinimizedWindowWidth);
                intMousePointerY = (int)(System.Windows.Forms.Cursor.Position.Y - SystemParameters.MinimizedGridWidth);

                this.Left = intWindowXLocation;
                this.Top = intWindowYLocation;
            }

            // Columns are hidden by index, so the XAML column order must match these positions and
            // the header mapping in UserInductorLibraryDataGridRowTemplateSelector_Show.
            InductorLibraryDataGrid.Columns[2].Visibility = Visibility.Collapsed;
            InductorLibraryDataGrid.Columns[6].Visibility = Visibility.Collapsed;
            InductorLibraryDataGrid.Columns[7].Visibility = Visibility.Collapsed;
            InductorLibraryDataGrid.Columns[10].Visibility = Visibility.Collapsed;
            InductorLibraryDataGrid.Columns[16].Visibility = Visibility.Collapsed;
            InductorLibraryDataGrid.Columns[17].Visibility = Visibility.Collapsed;
            InductorLibraryDataGrid.Columns[18].Visibility = Visibility.Collapsed;
            InductorLibraryDataGrid.Columns[19].Visibility = Visibility.Collapsed;
            InductorLibraryDataGrid.Columns[31].Visibility = Visibility.Collapsed;
            InductorLibraryDataGrid.Columns[32].Visibility = Visibility.Collapsed;
            InductorLibraryDataGrid.Columns[33].Visibility = Visibility.Collapsed;
            InductorLibraryDataGrid.Columns[34].Visibility = Visibility.Collapsed;
        }

        #endregion

        #region Form_Close

        /// <summary>
        /// Closes any detail window main marks as open and clears main's flag for it, so main does
        /// not later treat a closed window as still open.
        /// </summary>
        private void Window_Closing(object sender, EventArgs e)
        {
            if (main.blDriverInductorDetailsWindowOpen)
            {
                main.myInductorDetailsWindow.Close();
                main.blDriverInductorDetailsWindowOpen = false;
            }

            if (main.blFilterInductorDetailsWindowOpen)
            {
                main.myFilterInductorDetailsWindow.Close();
                main.blFilterInductorDetailsWindowOpen = false;
            }
        }

        #endregion

        #region Reset Window Size and Position

        /// <summary>
        /// The width text is read from its 19th character on and the height text from its 20th,
        /// each then converted to a double. Size must be set before position, because centring uses
        /// Width and Height.
        /// </summary>
        public void ResetSettingsToDefaultValues()
        {
            this.Width = Convert.ToDouble(DefaultFormWindowWidth.Substring(18));
            this.Height = Convert.ToDouble(DefaultFormWindowHeight.Substring(19));

            ResetWindowSizeToDefaults();
            ResetWindowPositionToDefaults(); 
            ResetDecoderRingToDefaults();
        }

        public void ResetWindowSizeToDefaults()
        {
            this.Width = Convert.ToDouble(DefaultFormWindowWidth.Substring(18));
            this.Height = Convert.ToDouble(DefaultFormWindowHeight.Substring(19));
        }

        public void ResetWindowPositionToDefaults()
        {
            // Centres on the primary screen. A 1920-wide screen and an 800-wide window give Left =
            // (1920 - 800) / 2 = 560.
            this.Left = (System.Windows.SystemParameters.PrimaryScreenWidth - Width) / 2.0;
            this.Top = (System.Windows.SystemParameters.PrimaryScreenHeight - Height) / 2.0;
        }

        public void ResetDecoderRingToDefaults()
        {
            // All is the default mode, so the first search keeps only shielded parts when a vendor
            // is entered and binds the main library view.
            AllPartsRadio.IsChecked = true;
            SuggestedPartsRadio.IsChecked = false;
        }

        #endregion

        #endregion

        #region Inductor Library Search Methods

        /// <summary>
        /// The button's Tag holds a search box name. Substring(8) drops an eight-character prefix,
        /// which for the "tbSearch" plus header names used in SearchLibrary leaves the column
        /// header.
        /// </summary>
        private void SearchClearButton_Click(object sender, RoutedEventArgs e)
        {
            TextBox tb = FindName(((Button)sender).Tag.ToString()) as TextBox;
            if (tb == null) return;
            // Clearing the text raises tbSearch_TextChanged, which restores the column's plain
            // header.
            tb.Text = null;
            DataGridColumnHeader header = FindName(((Button)sender).Tag.ToString().Substring(8) + "Column") as DataGridColumnHeader;
            if( header != null)
                ((Style)this.Resources["DataGridColumnHeaderStyle3"]).Setters.Add(new Setter(DataGridColumnHeader.ContentProperty, ((Button)sender).Tag.ToString().Substring(8)));
        }

        private void tbSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = ((TextBox)sender);
            // A non-empty box gives its column a header based on style 4 that shows the typed
            // text. An empty box goes back to style 3 with the column's own name.
            if (tb.Text.Length > 0)
            {
                var headerStyle = new Style(typeof(DataGridColumnHeader), (Style)this.Resources["DataGridColumnHeaderStyle4"]);
                (from s in headerStyle.Setters where (s as Setter) != null && ((Setter)s).Property.Name == "Content" select s).ToList().ForEach(s => headerStyle.Setters.Remove(s));
                headerStyle.Setters.Add(new Setter(DataGridColumnHeader.ContentProperty, tb.Text));
                // The column is found by matching its header to the Tag without its first eight
                // characters. Single throws if no column or more than one column matches.
                InductorLibraryDataGrid.Columns.Where(c => c.Header.ToString() == tb.Tag.ToString().Substring(8)).Single().HeaderStyle = headerStyle;
                AddNewPartGroupBox.BorderBrush = null;
            }
            else
            {
                var headerStyle = new Style(typeof(DataGridColumnHeader), (Style)this.Resources["DataGridColumnHeaderStyle3"]);
                (from s in headerStyle.Setters where (s as Setter) != null && ((Setter)s).Property.Name == "Content" select s).ToList().ForEach(s => headerStyle.Setters.Remove(s));
                headerStyle.Setters.Add(new Setter(DataGridColumnHeader.ContentProperty, tb.Tag.ToString().Substring(8)));
                InductorLibraryDataGrid.Columns.Where(c => c.Header.ToString() == tb.Tag.ToString().Substring(8)).Single().HeaderStyle = headerStyle;
            }
        }

        #endregion

        #region Inductor Library Search Mouse Handlers
        /// <summary>
        /// Opens a modal details window bound to the main grid's selected item, with detail type 2.
        /// ShowDialog blocks until that window closes.
        /// </summary>
        private void InductorLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            //First we need to find the underlying DataGridRow that we're displaying.
            //This will allow me to find the column values of the row later.
            DataGridRow row = sender as DataGridRow;
            object test;

            //Now I access the values shown on this row
            DataRowView rowView = row.Item as DataRowView;
            DataGrid grid = ((DataGridRow)sender).DataContext as DataGrid;

            // open inductor detail form to show data
           test = this.InductorLibraryDataGrid.SelectedItem;

            InductorDetailsWindow myInductorDetailsWindow;
            myInductorDetailsWindow = new InductorDetailsWindow(main);
            myInductorDetailsWindow.intDetailDefinitionType = 2;

            myInductorDetailsWindow.DataContext = InductorLibraryDataGrid.SelectedItem;
            myInductorDetailsWindow.ShowDialog();   //apply and close; is hidden
        }

        #endregion

        #region Show Detail Form Methods

        /// <summary>
        /// Passes the selected index to main, so it is -1 when no row is selected.
        /// </summary>
        public void ShowInductorDetailForm()
        {
            main.intDetailDefinitionType = 2;
            main.ShowInductorDetailForm(InductorLibraryDataGrid.SelectedIndex);
        }

        #endregion

        #region Inductor Library DataGrid Helpers

        /// <summary>
        /// Only the cells in strColumn of main's library table are changed. A cell holding a double
        /// becomes its current-culture text, so 4.7 becomes "4.7" under en-US. DBNull becomes an
        /// empty string, and cells of any other type are left alone.
        /// </summary>
        private void FloatDataColToStringCol(ref TextBox tbSearch, string strColumn)
        {
            for (int j = 0; j < main.inductorLibraryDataTable.Rows.Count; j++)
            {

                if (main.inductorLibraryDataTable.Rows[j].ItemArray[main.inductorLibraryDataTable.Columns[strColumn].Ordinal].GetType().Name == "Double")
                {
                    double DecodedLayerValue;
                    DecodedLayerValue = (double)main.inductorLibraryDataTable.Rows[j][main.inductorLibraryDataTable.Columns.IndexOf(strColumn)];
                    string DecodedLayerString;
                    DecodedLayerString = DecodedLayerValue.ToString();
                    getNewTypedRow(strColumn, DecodedLayerString, j, typeof(string));
                }
                else if (main.inductorLibraryDataTable.Rows[j].ItemArray[main.inductorLibraryDataTable.Columns[strColumn].Ordinal].GetType().Name == "DBNull")
                {
                    getNewTypedRow(strColumn, string.Empty , j, typeof(string));
                }
            }
        }

        /// <summary>
        /// The value is written only when the cell's current runtime type differs from set. Cells
        /// that already hold that type are not touched.
        /// </summary>
        public void getNewTypedRow(string strColumnName, object ComparedValue, int intSetRowInt, Type set)
        {
            Type type = main.inductorLibraryDataTable.Rows[intSetRowInt][main.inductorLibraryDataTable.Columns.IndexOf(strColumnName)].GetType();
            if (type != set)
            {
                object old;
                old = main.inductorLibraryDataTable.Rows[intSetRowInt][main.inductorLibraryDataTable.Columns.IndexOf(strColumnName)];
                main.inductorLibraryDataTable.Rows[intSetRowInt][main.inductorLibraryDataTable.Columns.IndexOf(strColumnName)] = ComparedValue;
            }
        }

        #endregion

        #region AEC-Q Highlighting

        private void InductorLibraryDataGridRow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataGridRow row = sender as DataGridRow;
            // The selected index of the grid is used directly as a row index into main's table, so
            // this assumes the grid's row order matches the table's.
            String strInductorAECQ200Qualified = main.inductorLibraryDataTable.Rows[InductorLibraryDataGrid.SelectedIndex]["AECQ200_Qualified"].ToString();
            String strInductorPartName = main.inductorLibraryDataTable.Rows[InductorLibraryDataGrid.SelectedIndex]["Part_Name"].ToString();
            int k = 0;

            // Prefix test: k counts the leading characters that match. With an entry "ABC" and a
            // part "ABC-100", k reaches 3, the row turns Thistle and the search stops. An empty
            // entry, or a part name shorter than the entry, never matches.
            for (int i = 0; i < main.strAECQInductorParts.Length; i++)
            {
                k = 0;
                while (k < main.strAECQInductorParts[i].Length && k < strInductorPartName.Length && main.strAECQInductorParts[i][k] == strInductorPartName[k])
                {
                    k++;
                    if (k == main.strAECQInductorParts[i].Length)
                    {
                        row.Background = new SolidColorBrush(Colors.Thistle);
                        return;
                    }
                    else
                        continue;
                }
            }

            // Reached only when no entry in the list is a prefix of the part name.
            row.Background = new SolidColorBrush(Colors.Gainsboro);
        }

        /// <summary>
        /// The button-up handler always sets Silver, replacing the Thistle or Gainsboro set on
        /// press, so that colour shows only while the button is held.
        /// </summary>
        private void InductorLibraryDataGridRow_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DataGridRow row = sender as DataGridRow;
            row.Background = new SolidColorBrush(Colors.Silver);
        }

        #endregion
    }
}
