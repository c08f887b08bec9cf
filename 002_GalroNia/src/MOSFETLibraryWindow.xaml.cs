using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using static GalroNia.CommonFunctionsStaticClass;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for MOSFETLibraryWindow.xaml: picks the control or synchronous switch of
    /// stage 1 or 2 from the vendor (PrideDor.MOSFETs) and user (CustMOSFETs) libraries. The caller
    /// reads selectedMOSFET after the dialog returns true.
    /// </summary>
    public partial class MOSFETLibraryWindow : Window
    {
        private OutputRailData outputRailData;
        private string MOSFETType;
        private int Stage;
        private bool showAECQOnly = false;

        public MOSFETpara selectedMOSFET = new MOSFETpara();

        // Smallest drain-source rating a suggested part needs on this rail.
        private double VdssRating_Sch;

        private bool tbVendorEmpty, tbPartNameEmpty, tbPackageEmpty, tbTypeEmpty, tbVdssEmpty, tbRdsonEmpty, tbQgEmpty,
            tbLengthEmpty, tbWidthEmpty, tbHeightEmpty, tbAECQ200QualifiedEmpty;
        private double Vdss, Rdson, Qg, Length, Width, Height;

        /// <summary>
        /// MOSFETType is "CONTROL" or "SYNC"; stage is 1 or 2 (2 is the boost side of a buck-boost).
        /// Only the "MOSFETs" library type builds the window content and loads the grids.
        /// </summary>
        public MOSFETLibraryWindow(string LibraryType, OutputRailData outputData, string MOSFETType, int stage)
        {
            outputRailData = outputData;
            this.MOSFETType = MOSFETType;
            Stage = stage;

            if (LibraryType == "MOSFETs")
            {
                InitializeComponent();
                Title = "MOSFET Library - " + (MOSFETType == "SYNC" ? "Synchronous" : "Control") + " Switch, Stage " + stage;
                RefreshLibraryDisplay();
            }
        }

        /// <summary>
        /// The switch blocks the input voltage, or the output voltage on the boost side (a Boost
        /// rail, or stage 2 of a buck-boost).
        /// </summary>
        public void GetApplicationParameters()
        {
            string topology = outputRailData.icPara.Topology.ToString();
            if (topology == "Boost" || Stage == 2)
                VdssRating_Sch = outputRailData.OutputVol;
            else
                VdssRating_Sch = outputRailData.MaxVin;
        }

        public void GetSearchEntries()
        {
            tbVendorEmpty = IsEmptyEntry(tbVendorSearch.Text);
            tbPartNameEmpty = IsEmptyEntry(tbPartNameSearch.Text);
            tbPackageEmpty = IsEmptyEntry(tbPackageSearch.Text);
            tbTypeEmpty = IsEmptyEntry(tbTypeSearch.Text);
            tbVdssEmpty = IsEmptyEntry(tbVdssSearch.Text);
            Vdss = ReturnDoubleFromString(tbVdssSearch.Text);
            tbRdsonEmpty = IsEmptyEntry(tbRdsonSearch.Text);
            Rdson = ReturnDoubleFromString(tbRdsonSearch.Text);
            tbQgEmpty = IsEmptyEntry(tbQgSearch.Text);
            Qg = ReturnDoubleFromString(tbQgSearch.Text);
            tbLengthEmpty = IsEmptyEntry(tbLengthSearch.Text);
            Length = ReturnDoubleFromString(tbLengthSearch.Text);
            tbWidthEmpty = IsEmptyEntry(tbWidthSearch.Text);
            Width = ReturnDoubleFromString(tbWidthSearch.Text);
            tbHeightEmpty = IsEmptyEntry(tbHeightSearch.Text);
            Height = ReturnDoubleFromString(tbHeightSearch.Text);
            tbAECQ200QualifiedEmpty = IsEmptyEntry(tbAECQ200QualifiedSearch.Text);
        }

        public bool AllSearchEntriesAreEmpty()
        {
            // An event raised while InitializeComponent is still loading elements can get here
            // before the search box exists; treat that as no search.
            if (tbVendorSearch == null)
                return true;
            GetSearchEntries();
            return tbVendorEmpty && tbPartNameEmpty && tbPackageEmpty && tbTypeEmpty && tbVdssEmpty && tbRdsonEmpty && tbQgEmpty
                && tbLengthEmpty && tbWidthEmpty && tbHeightEmpty && tbAECQ200QualifiedEmpty;
        }

        #region Part lists
        /// <summary>
        /// Every part passing the AECQ filter, with its footprint area filled in.
        /// </summary>
        private List<IMOSFETPart> AllParts(IEnumerable<IMOSFETPart> parts)
        {
            // With the filter on, a part whose AECQ200Qualified is null or false is dropped; with
            // it off, every part passes.
            List<IMOSFETPart> list = parts.Where(part => (showAECQOnly == true && part.AECQ200Qualified == true) || showAECQOnly == false).ToList();
            foreach (IMOSFETPart part in list)
                part.FootprintArea = part.Length * part.Width;
            return list;
        }

        /// <summary>
        /// Parts rated for the voltage the switch blocks, ordered for the switch's job: a
        /// synchronous switch by on-resistance, then gate charge; a control switch by gate charge,
        /// then on-resistance.
        /// </summary>
        private List<IMOSFETPart> SuggestedParts(IEnumerable<IMOSFETPart> parts)
        {
            GetApplicationParameters();
            // A part with no Vdss fails the lifted comparison, so it is never suggested. With
            // MaxVin 12, a 20 V part is kept and a 10 V part is dropped.
            IEnumerable<IMOSFETPart> rated = AllParts(parts).Where(part => part.Vdss >= VdssRating_Sch);
            if (MOSFETType == "SYNC")
                return rated.OrderBy(part => part.Rdson).ThenBy(part => part.Qg).ToList();
            return rated.OrderBy(part => part.Qg).ThenBy(part => part.Rdson).ToList();
        }

        /// <summary>
        /// Text boxes match case-insensitive substrings; Vdss is a lower limit, the other numbers
        /// upper limits.
        /// </summary>
        private List<IMOSFETPart> FindParts(List<IMOSFETPart> parts)
        {
            GetSearchEntries();
            // A missing number fails its comparison, so any filled numeric box hides parts that
            // lack that value.
            return parts.Where(Part => (Convert.ToString(Part.Vendor).IndexOf(tbVendorSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbVendorEmpty)
                && (Convert.ToString(Part.PartName).IndexOf(tbPartNameSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPartNameEmpty)
                && (Convert.ToString(Part.Package).IndexOf(tbPackageSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPackageEmpty)
                && (Convert.ToString(Part.Type).IndexOf(tbTypeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbTypeEmpty)
                && (Part.Vdss >= Vdss || tbVdssEmpty)
                && (Part.Rdson <= Rdson || tbRdsonEmpty)
                && (Part.Qg <= Qg || tbQgEmpty)
                && (Part.Length <= Length || tbLengthEmpty)
                && (Part.Width <= Width || tbWidthEmpty)
                && (Part.Height <= Height || tbHeightEmpty)
                && (Convert.ToString(Part.AECQ200Qualified).IndexOf(tbAECQ200QualifiedSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbAECQ200QualifiedEmpty)).ToList();
        }

        /// <summary>
        /// Reloads both grids from fresh contexts for the chosen mode, narrowed by any filled search
        /// box.
        /// </summary>
        private void RefreshLibraryDisplay()
        {
            // An indeterminate (null) IsChecked converts to false and is treated as Suggested
            // mode.
            bool allParts = Convert.ToBoolean(AllPartsRadio.IsChecked);
            // This is read before the contexts open, and FindParts reads the boxes again. The two
            // stay consistent because nothing edits the boxes in between.
            bool searching = !AllSearchEntriesAreEmpty();
            try
            {
                PrideDor prideDor = new PrideDor();
                // The list is materialized before the context is disposed; the grid later reads
                // only scalar properties of these detached objects.
                List<IMOSFETPart> parts = prideDor.MOSFETs.ToList<IMOSFETPart>();
                parts = allParts ? AllParts(parts) : SuggestedParts(parts);
                ((CollectionViewSource)FindResource("MOSFETsViewSource")).Source = searching ? FindParts(parts) : parts;
                prideDor.Dispose();

                LTCustDataBaseEntities lTCustDataBaseEntities = new LTCustDataBaseEntities();
                List<IMOSFETPart> userParts = lTCustDataBaseEntities.CustMOSFETs.ToList<IMOSFETPart>();
                userParts = allParts ? AllParts(userParts) : SuggestedParts(userParts);
                ((CollectionViewSource)FindResource("UserMOSFETsViewSource")).Source = searching ? FindParts(userParts) : userParts;
                lTCustDataBaseEntities.Dispose();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }
        #endregion

        #region Selection
        /// <summary>
        /// Copies a library row into selectedMOSFET and closes the dialog with DialogResult true.
        /// A missing value becomes 0; the number of parallel devices stays at its default of 1.
        /// </summary>
        private void SelectPart(IMOSFETPart part)
        {
            string culture = CultureInfo.CurrentCulture.Name;
            // Any null field becomes 0 rather than null, because the MOSFETpara fields are plain
            // doubles.
            Func<double?, double> value = number => number == null ? 0 : CheckIfNumAndReturnManyConsiderCulture(number, culture).Item2;

            selectedMOSFET.Vendor = part.Vendor;
            selectedMOSFET.PartName = part.PartName;
            selectedMOSFET.Package = part.Package;
            selectedMOSFET.Type = part.Type;
            selectedMOSFET.UserNote = part.UserNote;
            selectedMOSFET.Vdss = value(part.Vdss);
            selectedMOSFET.Rdson = value(part.Rdson);
            selectedMOSFET.Rdson1 = value(part.Rdson1);
            selectedMOSFET.Rdson2 = value(part.Rdson2);
            selectedMOSFET.Vgs1 = value(part.Vgs1);
            selectedMOSFET.Vgs2 = value(part.Vgs2);
            selectedMOSFET.Qg = value(part.Qg);
            selectedMOSFET.Qg2 = value(part.Qg2);
            selectedMOSFET.Qgs = value(part.Qgs);
            selectedMOSFET.Qgd = value(part.Qgd);
            selectedMOSFET.Coss = value(part.Coss);
            selectedMOSFET.Vmiller = value(part.Vmiller);
            selectedMOSFET.Vth = value(part.Vth);
            selectedMOSFET.Rg = value(part.Rg);
            selectedMOSFET.Vdiode = value(part.Vdiode);
            selectedMOSFET.Length = value(part.Length);
            selectedMOSFET.Width = value(part.Width);
            selectedMOSFET.Height = value(part.Height);
            selectedMOSFET.ThetaJX = value(part.ThetaJX);
            // A null AECQ200Qualified becomes false.
            selectedMOSFET.AECQ200Qualified = Convert.ToBoolean(part.AECQ200Qualified);

            // Setting DialogResult on a modal dialog already ends ShowDialog with true.
            this.DialogResult = true;
            this.Close();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            if (MOSFETLibraryDataGrid.SelectedItem != null)
                SelectPart((IMOSFETPart)MOSFETLibraryDataGrid.SelectedItem);
        }

        private void okUserPartsButton_Click(object sender, RoutedEventArgs e)
        {
            if (UserMOSFETLibraryDataGrid.SelectedItem != null)
                SelectPart((IMOSFETPart)UserMOSFETLibraryDataGrid.SelectedItem);
        }

        private void MOSFETLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            okButton_Click(sender, e);
        }

        private void UserMOSFETLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            okUserPartsButton_Click(sender, e);
        }
        #endregion

        #region User parts
        // Text columns of CustMOSFETs and the add-part boxes holding them, then the number columns.
        private string[] AddStringColumns { get { return new[] { "Vendor", "PartName", "Package", "Type" }; } }
        private TextBox[] AddStringBoxes { get { return new[] { AddVendorTextBox, AddPartNameTextBox, AddPackageTextBox, AddTypeTextBox }; } }
        private string[] AddNumberColumns
        {
            get { return new[] { "Vdss", "Rdson", "Rdson1", "Rdson2", "Vgs1", "Vgs2", "Qg", "Qg2", "Qgs", "Qgd", "Coss", "Vmiller", "Vth", "Rg", "Vdiode", "Length", "Width", "Height", "ThetaJX" }; }
        }
        private TextBox[] AddNumberBoxes
        {
            get
            {
                return new[] { AddVdssTextBox, AddRdsonTextBox, AddRdson1TextBox, AddRdson2TextBox, AddVgs1TextBox, AddVgs2TextBox, AddQgTextBox,
                    AddQg2TextBox, AddQgsTextBox, AddQgdTextBox, AddCossTextBox, AddVmillerTextBox, AddVthTextBox, AddRgTextBox, AddVdiodeTextBox,
                    AddLengthTextBox, AddWidthTextBox, AddHeightTextBox, AddThetaJXTextBox };
            }
        }

        /// <summary>
        /// Checks every add-part box in turn and stops at the first one rejected; only a fully
        /// valid entry is written to the user library.
        /// </summary>
        private void AddPartToLibraryButton_Click(object sender, RoutedEventArgs e)
        {
            List<object> values = new List<object>();
            // Zip pairs columns and boxes by position and stops at the shorter array, so both
            // arrays must keep the same length and order.
            foreach (var entry in AddStringColumns.Zip(AddStringBoxes, (column, box) => new { column, box }))
            {
                Tuple<bool, string> checkedEntry = CheckStringEntry(entry.box.Text, entry.column);
                if (!checkedEntry.Item1) return;
                values.Add(checkedEntry.Item2);
            }
            string culture = CultureInfo.CurrentCulture.Name;
            foreach (var entry in AddNumberColumns.Zip(AddNumberBoxes, (column, box) => new { column, box }))
            {
                Tuple<bool, double> checkedEntry = CheckIfNumAndReturnMany(entry.box.Text, entry.column, culture);
                if (!checkedEntry.Item1) return;
                values.Add(checkedEntry.Item2);
            }
            Tuple<bool, bool?> aecq = CheckStringEntryForBool(AddAECQ200QualifiedTextBox.Text, "AECQ200Qualified");
            if (!aecq.Item1) return;
            // A null parameter value is not sent as SQL NULL, so an empty qualification is stored
            // as DBNull.Value.
            values.Add(aecq.Item2.HasValue ? (object)aecq.Item2.Value : DBNull.Value);

            // The column order must follow the order values was filled in: text columns, then
            // numbers, then AECQ200Qualified.
            List<string> columns = AddStringColumns.Concat(AddNumberColumns).Concat(new[] { "AECQ200Qualified" }).ToList();
            // Only the fixed column names go into the SQL text; every entry reaches the database
            // as an @column parameter.
            string sqlCommandString = "insert into CustMOSFETs (" + string.Join(", ", columns) + ") values ("
                + string.Join(", ", columns.Select(column => "@" + column)) + ")";
            if (RunOnLTCustDataBase(sqlCommandString, columns, values, "New Part Not Added"))
                MessageBox.Show("New Part Added", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            // This runs on failure too, clearing the search boxes and reloading the grids.
            ClearSearchEntriesButton_Click(sender, e);
        }

        private void deleteUserPartButton_Click(object sender, RoutedEventArgs e)
        {
            if (UserMOSFETLibraryDataGrid.SelectedItem == null)
                return;
            // PartName is the key of CustMOSFETs, so the delete removes only the selected row.
            string partName = ((IMOSFETPart)UserMOSFETLibraryDataGrid.SelectedItem).PartName;
            MessageBoxResult result = MessageBox.Show("Are you sure you would like to delete this Part?", "Confirm User Part Deletion", MessageBoxButton.YesNo, MessageBoxImage.Warning);
            if (result == MessageBoxResult.Yes
                && RunOnLTCustDataBase("DELETE FROM CustMOSFETs WHERE PartName=@PartName", new List<string> { "PartName" }, new List<object> { partName }, "Selected User Part Not Deleted"))
                MessageBox.Show("Selected User Part Deleted", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Runs one command with its values as parameters on UserLibraries\LTCustDataBase.sdf next
        /// to the program, then reloads the grids. Returns false (after showing why) on failure.
        /// </summary>
        private bool RunOnLTCustDataBase(string sqlCommandString, List<string> columns, List<object> values, string failureTitle)
        {
            // The path is built from the assembly's folder, so it does not depend on the working
            // directory.
            string dataBasePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName + @"\UserLibraries\LTCustDataBase.sdf";
            SqlCeConnection connection = new SqlCeConnection("datasource=" + dataBasePath);
            bool success = true;
            try
            {
                connection.Open();
                SqlCeCommand command = new SqlCeCommand(sqlCommandString, connection);
                for (int i = 0; i < columns.Count; i++)
                    command.Parameters.AddWithValue("@" + columns[i], values[i]);
                command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error Exception - " + failureTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                success = false;
            }
            finally
            {
                // The connection is closed whether the command succeeds or throws.
                connection.Close();
            }
            // The grids are reloaded only after a successful change; a failure leaves the
            // displayed lists as they were.
            if (success)
                RefreshLibraryDisplay();
            return success;
        }

        private void UserPartsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
                deleteUserPartButton_Click(sender, e);
        }
        #endregion

        #region Search and filter
        private void tbSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            RefreshLibraryDisplay();
        }

        /// <summary>
        /// Clears the text boxes beside the clicked button in its header panel.
        /// </summary>
        private void SearchClearButton_Click(object sender, RoutedEventArgs e)
        {
            // A button outside a Panel yields null and clears nothing.
            Panel parent = ((Button)sender).Parent as Panel;
            if (parent != null)
                foreach (TextBox textBox in parent.Children.OfType<TextBox>())
                    textBox.Text = "";
        }

        private void ClearSearchEntriesButton_Click(object sender, RoutedEventArgs e)
        {
            foreach (TextBox textBox in new[] { tbVendorSearch, tbPartNameSearch, tbPackageSearch, tbTypeSearch, tbVdssSearch, tbRdsonSearch,
                tbQgSearch, tbLengthSearch, tbWidthSearch, tbHeightSearch, tbAECQ200QualifiedSearch })
                textBox.Text = "";
            RefreshLibraryDisplay();
        }

        private void SuggestedPartsRadio_Click(object sender, RoutedEventArgs e)
        {
            RefreshLibraryDisplay();
        }

        private void AllPartsRadio_Click(object sender, RoutedEventArgs e)
        {
            RefreshLibraryDisplay();
        }

        private void AECQOnlyCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is read rather than set to true here, so both handlers agree with the
            // box's actual state.
            showAECQOnly = Convert.ToBoolean(AECQOnlyCheckBox.IsChecked);
            RefreshLibraryDisplay();
        }

        private void AECQOnlyCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            showAECQOnly = Convert.ToBoolean(AECQOnlyCheckBox.IsChecked);
            RefreshLibraryDisplay();
        }
        #endregion
    }
}
