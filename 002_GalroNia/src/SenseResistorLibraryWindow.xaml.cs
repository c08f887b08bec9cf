/*
 * Lets the user pick a sense resistor from two grids and returns the pick in selectedSenseResistor
 * with DialogResult set to true. One grid is filled from the built-in parts context (PrideDor) and
 * the other from the user library (LTCustDataBaseEntities). RefreshLibraryDisplay fills both
 * grids: with the all-parts radio checked it shows every part with a non-negative resistance,
 * otherwise only parts within ±20% of the schematic's suggested resistance whose power rating
 * covers its maximum power loss, sorted by resistance and then footprint area. Search text changes
 * call SearchForParts, which reads the boxes into shared fields through GetSearchEntries and
 * narrows the same lists further, while the AECQ200 check box sets showAECQOnly, which every query
 * honours. User parts are inserted into and deleted from a SQL Server Compact file beside the
 * executable, after which both grids are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Linq.Expressions;
using System.Data.SqlServerCe;
using static GalroNia.CommonFunctionsStaticClass;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for SenseResistorLibraryWindow.xaml
    /// </summary>
    public partial class SenseResistorLibraryWindow : Window
    {
        #region Declarations
        private const double pi = 3.1415927410125732;
        private const int k = 1000; // kilo
        private const int Meg = 1000000; // mega
        /// <summary>
        /// Multiplier applied to resistance typed in the search and add boxes; its trailing digits
        /// are why those products are rounded to 5 decimal places before use.
        /// </summary>
        private const double m = 0.0010000000474974513; // milli;
        private const double u = 1.0000000949949049E-06; // micro;
        private const double na = 1.0000001424923606E-09; // nano;
        private const double p = 1.0000001899898186E-12; // pico;
        /// <summary>
        /// Supplies SuggestRsense and PLossMaxOnRsense through circuitPara; it is read only in
        /// GetApplicationParameters.
        /// </summary>
        private OutputRailData outputRailData;

        private string cultureToTranslate = System.Globalization.CultureInfo.CurrentCulture.Name;
        private string cultureOfHeadquarters = "en-US";
        private string ReleaseVersion;

        /// <summary>
        /// Holds the dialog's result: the OK handlers copy the chosen row into this object field by
        /// field before setting DialogResult to true.
        /// </summary>
        public SenseResistorpara selectedSenseResistor = new SenseResistorpara();
        public SenseResistorpara selectedSenseResistorToDelete = new SenseResistorpara();

        /// <summary>
        /// Half-width of the suggested resistance window as a fraction: 0.2 keeps parts from 0.8 to
        /// 1.2 times the suggested value, ends included.
        /// </summary>
        private double RsenseChoiceTolerance = 0.2; // 20%

        /// <summary>
        /// Set by GetSearchEntries: true when a box is blank or contains placeholder text, which
        /// makes that box's criterion pass for every part in the Find queries.
        /// </summary>
        private bool tbVendorEmpty;
        private bool tbPartNameEmpty;
        private bool tbResistanceEmpty;
        private bool tbToleranceEmpty;
        private bool tbPowerRatingEmpty;
        private bool tbTypeEmpty;
        private bool tbPackageEmpty;
        private bool tbLengthEmpty;
        private bool tbWidthEmpty;
        private bool tbHeightEmpty;
        private bool tbAECQ200QualifiedEmpty;

        /// <summary>
        /// Numbers parsed from the search boxes by GetSearchEntries; an unreadable entry gives 0
        /// here while its empty flag stays false.
        /// </summary>
        private double Resistance;
        private double Tolerance;
        private double PowerRating;
        private double Length;
        private double Width;
        private double Height;

        // Suggested sense resistance and maximum power loss of the schematic
        private double RsenseSugg_Sch;
        /// <summary>
        /// Both values are refreshed by GetApplicationParameters from outputRailData.circuitPara
        /// before each suggested query is built.
        /// </summary>
        private double RsensePLossSugg_Sch;

        Style originalStyle = new Style(typeof(System.Windows.Controls.TextBlock));
        /// <summary>
        /// When true, every query keeps only parts whose AECQ200Qualified flag is true; the check
        /// box handlers set it and then rebuild the grids.
        /// </summary>
        private bool showAECQOnly = false;

        #endregion

        #region auto load methods
        /// <summary>
        /// outputData is kept for GetApplicationParameters. The XAML content is loaded and both
        /// grids are filled only when LibraryType is SenseResistors.
        /// </summary>
        public SenseResistorLibraryWindow(string LibraryType, OutputRailData outputData)
        {
            ReleaseVersion = Properties.Settings.Default.ReleaseType;

            outputRailData = outputData;
           
            if (LibraryType == "SenseResistors")
            {
                InitializeComponent();
                RefreshLibraryDisplay();
            }

            UpdateToolTips();
        }

        /// <summary>
        /// Reads all the search entries
        /// </summary>
        public void GetSearchEntries()
        {
            // Must run before any Find query is enumerated, since those queries read the flags and
            // numbers written here.
            tbVendorEmpty = IsEmptyEntry(tbVendorSearch.Text);
            tbPartNameEmpty = IsEmptyEntry(tbPartNameSearch.Text);
            tbResistanceEmpty = IsEmptyEntry(tbResistanceSearch.Text);
            // The typed resistance is multiplied by m and rounded to 5 places, matching how
            // AddPartToLibraryButton_Click stores new parts, so the exact equality test in the
            // Find queries can match: typing 10 gives 10 × m ≈ 0.0100000005, rounded to 0.01.
            Resistance = Math.Round(ReturnDoubleFromString(tbResistanceSearch.Text) * m, 5);
            tbToleranceEmpty = IsEmptyEntry(tbToleranceSearch.Text);
            // An entry that is not a number leaves its flag false but its value 0, so for example
            // the text abc in the tolerance box keeps only parts whose tolerance is at most 0.
            Tolerance = ReturnDoubleFromString(tbToleranceSearch.Text);
            tbPowerRatingEmpty = IsEmptyEntry(tbPowerRatingSearch.Text);
            PowerRating = ReturnDoubleFromString(tbPowerRatingSearch.Text);
            tbPackageEmpty = IsEmptyEntry(tbPackageSearch.Text);
            tbTypeEmpty = IsEmptyEntry(tbTypeSearch.Text);
            tbLengthEmpty = IsEmptyEntry(tbLengthSearch.Text);
            Length = ReturnDoubleFromString(tbLengthSearch.Text);
            tbWidthEmpty = IsEmptyEntry(tbWidthSearch.Text);
            Width = ReturnDoubleFromString(tbWidthSearch.Text);
            tbHeightEmpty = IsEmptyEntry(tbHeightSearch.Text);
            Height = ReturnDoubleFromString(tbHeightSearch.Text);
            tbAECQ200QualifiedEmpty = IsEmptyEntry(tbAECQ200QualifiedSearch.Text);
        }

        /// <summary>
        /// Copies the schematic's suggested resistance and maximum power loss into the fields that
        /// the suggested-parts queries compare against.
        /// </summary>
        public void GetApplicationParameters()
        {
            // Rounded to 5 places like the stored and searched resistances; both suggested queries
            // call this method first, so the values are always read fresh.
            RsenseSugg_Sch = Math.Round(outputRailData.circuitPara.SuggestRsense, 5);
            RsensePLossSugg_Sch = outputRailData.circuitPara.PLossMaxOnRsense;
        }

        /// <summary>
        /// Sets tooltips for the search text boxes.
        /// </summary>
        void UpdateToolTips()
        {
            tbVendorSearch.ToolTip = "Search Vendor Name";
            tbPartNameSearch.ToolTip = "Search Part Number";
            tbResistanceSearch.ToolTip = "Search As Upper Limit";
            tbToleranceSearch.ToolTip = "Search As Lower Limit";
            tbPowerRatingSearch.ToolTip = "Search As Lower Limit";
            tbTypeSearch.ToolTip = "Search Resistor Type";
            tbPackageSearch.ToolTip = "Search Package Type";
            tbLengthSearch.ToolTip = "Search As Upper Limit";
            tbWidthSearch.ToolTip = "Search As Upper Limit";
            tbHeightSearch.ToolTip = "Search As Upper Limit";
            tbAECQ200QualifiedSearch.ToolTip = "Search AECQ200 Qualified Parts";
        }
        #endregion

        #region Button methods
        /// <summary>
        /// Builds the dialog result from the library grid's selected row; with nothing selected it
        /// returns and the window stays open.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            if (SenseResistorLibraryDataGrid.SelectedItem == null)
                return;
            else
            {
                string neutralCulture;
                neutralCulture = "en-US";
                string localCulture;
                localCulture = System.Globalization.CultureInfo.CurrentCulture.Name;
                // The part selected in the library must not be handed out directly, so all of its data
                // is copied explicitly into the selected sense resistor.

                selectedSenseResistor.Vendor = ((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Vendor;
                selectedSenseResistor.PartName = ((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).PartName;
                // Each nullable numeric column becomes 0 when empty; otherwise its value is turned
                // into text and parsed back with the current culture, and only the number (Item2)
                // is kept, so text that fails every parse rule also yields 0.
                if (((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Resistance == null)
                    selectedSenseResistor.Resistance = 0;
                else
                    selectedSenseResistor.Resistance = CheckIfNumAndReturnManyConsiderCulture(((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Resistance, localCulture).Item2;
                if (((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Tolerance == null)
                    selectedSenseResistor.Tolerance = 0;
                else
                    selectedSenseResistor.Tolerance = CheckIfNumAndReturnManyConsiderCulture(((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Tolerance, localCulture).Item2;
                if (((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).PowerRating == null)
                    selectedSenseResistor.PowerRating = 0;
                else
                    selectedSenseResistor.PowerRating = CheckIfNumAndReturnManyConsiderCulture(((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).PowerRating, localCulture).Item2;
                selectedSenseResistor.Type = ((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Type;
                selectedSenseResistor.Package = ((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Package;
                if (((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Length == null)
                    selectedSenseResistor.Length = 0;
                else
                    selectedSenseResistor.Length = CheckIfNumAndReturnManyConsiderCulture(((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Length, localCulture).Item2;
                if (((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Width == null)
                    selectedSenseResistor.Width = 0;
                else
                    selectedSenseResistor.Width = CheckIfNumAndReturnManyConsiderCulture(((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Width, localCulture).Item2;
                if (((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Height == null)
                    selectedSenseResistor.Height = 0;
                else
                    selectedSenseResistor.Height = CheckIfNumAndReturnManyConsiderCulture(((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).Height, localCulture).Item2;
                // Convert.ToBoolean turns a null qualification flag into false.
                selectedSenseResistor.AECQ200Qualified = Convert.ToBoolean(((SenseResistor)SenseResistorLibraryDataGrid.SelectedItem).AECQ200Qualified);

                // DialogResult true makes ShowDialog return true, telling the opener that
                // selectedSenseResistor holds a pick; Close follows.
                this.DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// Same copy as okButton_Click but from the user-library grid, whose rows are cast to
        /// CustSenseResistor.
        /// </summary>
        private void okUserPartsButton_Click(object sender, RoutedEventArgs e)
        {
            if (UserSenseResistorLibraryDataGrid.SelectedItem == null)
                return;
            else
            {
                string localCulture;
                localCulture = System.Globalization.CultureInfo.CurrentCulture.Name;
                // The part selected in the library must not be handed out directly, so all of its data
                // is copied explicitly into the selected sense resistor.

                selectedSenseResistor.Vendor = ((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Vendor;
                selectedSenseResistor.PartName = ((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).PartName;
                if (((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Resistance == null)
                    selectedSenseResistor.Resistance = 0;
                else
                    selectedSenseResistor.Resistance = CheckIfNumAndReturnManyConsiderCulture(((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Resistance, localCulture).Item2;
                if (((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Tolerance == null)
                    selectedSenseResistor.Tolerance = 0;
                else
                    selectedSenseResistor.Tolerance = CheckIfNumAndReturnManyConsiderCulture(((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Tolerance, localCulture).Item2;
                if (((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).PowerRating == null)
                    selectedSenseResistor.PowerRating = 0;
                else
                    selectedSenseResistor.PowerRating = CheckIfNumAndReturnManyConsiderCulture(((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).PowerRating, localCulture).Item2;
                selectedSenseResistor.Type = ((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Type;
                selectedSenseResistor.Package = ((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Package;
                if (((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Length == null)
                    selectedSenseResistor.Length = 0;
                else
                    selectedSenseResistor.Length = CheckIfNumAndReturnManyConsiderCulture(((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Length, localCulture).Item2;
                if (((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Width == null)
                    selectedSenseResistor.Width = 0;
                else
                    selectedSenseResistor.Width = CheckIfNumAndReturnManyConsiderCulture(((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Width, localCulture).Item2;
                if (((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Height == null)
                    selectedSenseResistor.Height = 0;
                else
                    selectedSenseResistor.Height = CheckIfNumAndReturnManyConsiderCulture(((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).Height, localCulture).Item2;
                selectedSenseResistor.AECQ200Qualified = Convert.ToBoolean(((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).AECQ200Qualified);

                this.DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// A double-click on a library row behaves exactly like the OK button, including doing
        /// nothing when no row is selected.
        /// </summary>
        private void SenseResistorLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            okButton_Click(sender, e);
        }

        /// <summary>
        /// A double-click on a user row behaves like the user OK button.
        /// </summary>
        private void UserSenseResistorLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            okUserPartsButton_Click(sender, e);
        }

        /// <summary>
        /// Asks for confirmation and then removes the selected user part; only the part name is
        /// passed on, so the delete matches rows by name alone.
        /// </summary>
        private void deleteUserPartButton_Click(object sender, RoutedEventArgs e)
        {
            if (UserSenseResistorLibraryDataGrid.SelectedItem == null)
                return;

            else
            {
                // The name is taken from the selection before the confirmation box is shown.
                String partNameToDelete = ((CustSenseResistor)UserSenseResistorLibraryDataGrid.SelectedItem).PartName;

                MessageBoxResult result1 = MessageBox.Show("Are you sure you would like to delete this Part?", "Confirm User Part Deletion", MessageBoxButton.YesNo, MessageBoxImage.Question);
                // Any answer other than Yes, including closing the box, leaves the library
                // untouched.
                if (result1 == MessageBoxResult.Yes)
                    DeletePartRowFromLTCustDataBaseByPartName(partNameToDelete);
            }
        }
        /// <summary>
        /// Validates the add-part boxes in a fixed order and inserts the new user part. The first
        /// check that fails returns at once, so later boxes are not checked and the entries stay
        /// for correction; CheckIfNumAndReturnMany shows its own warning for a bad number.
        /// </summary>
        private void AddPartToLibraryButton_Click(object sender, RoutedEventArgs e)
        {
            bool arePartParametersValid = true;
            bool areNumericParametersValid = true;

            string localCulture;
            localCulture = System.Globalization.CultureInfo.CurrentCulture.Name;
            // Text fields go through CheckStringEntry, and its Item2 is the value that gets
            // stored.
            Tuple<bool, string> VendorTuple = CheckStringEntry(AddVendorTextBox.Text, "Vendor");
            if (!VendorTuple.Item1) return; string vendorString = VendorTuple.Item2; arePartParametersValid = arePartParametersValid && VendorTuple.Item1;
            Tuple<bool, string> PartNameTuple = CheckStringEntry(AddPartNameTextBox.Text, "PartName");
            if (!PartNameTuple.Item1) return; string partNameString = PartNameTuple.Item2; arePartParametersValid = arePartParametersValid && PartNameTuple.Item1;
            Tuple<bool, string> TypeTuple = CheckStringEntry(AddTypeTextBox.Text, "Type");
            if (!TypeTuple.Item1) return; string typeString = TypeTuple.Item2; arePartParametersValid = arePartParametersValid && TypeTuple.Item1;
            Tuple<bool, string> PackageTuple = CheckStringEntry(AddPackageTextBox.Text, "Package");
            if (!PackageTuple.Item1) return; string packageString = PackageTuple.Item2; arePartParametersValid = arePartParametersValid && PackageTuple.Item1;

            // Resistance gets the same m scaling and 5-place rounding as the resistance search
            // box, so a part added as 10 is stored as 0.01 and later found by searching 10.
            Tuple<bool, double> ResistanceTuple = CheckIfNumAndReturnMany(AddResistanceTextBox.Text, "Resistance", localCulture);
            if (!ResistanceTuple.Item1) return; double resistanceNum = Math.Round(ResistanceTuple.Item2 * m, 5); areNumericParametersValid = areNumericParametersValid && ResistanceTuple.Item1;
            Tuple<bool, double> ToleranceTuple = CheckIfNumAndReturnMany(AddToleranceTextBox.Text, "Tolerance", localCulture);
            if (!ToleranceTuple.Item1) return; double toleranceNum = ToleranceTuple.Item2; areNumericParametersValid = areNumericParametersValid && ToleranceTuple.Item1;
            Tuple<bool, double> PowerRatingTuple = CheckIfNumAndReturnMany(AddPowerRatingTextBox.Text, "PowerRating", localCulture);
            if (!PowerRatingTuple.Item1) return; double powerRatingNum = PowerRatingTuple.Item2; areNumericParametersValid = areNumericParametersValid && PowerRatingTuple.Item1;
            Tuple<bool, double> LengthTuple = CheckIfNumAndReturnMany(AddLengthTextBox.Text, "Length", localCulture);
            if (!LengthTuple.Item1) return; double lengthNum = LengthTuple.Item2; areNumericParametersValid = areNumericParametersValid && LengthTuple.Item1;
            Tuple<bool, double> WidthTuple = CheckIfNumAndReturnMany(AddWidthTextBox.Text, "Width", localCulture);
            if (!WidthTuple.Item1) return; double widthNum = WidthTuple.Item2; areNumericParametersValid = areNumericParametersValid && WidthTuple.Item1;
            Tuple<bool, double> HeightTuple = CheckIfNumAndReturnMany(AddHeightTextBox.Text, "Height", localCulture);
            if (!HeightTuple.Item1) return; double heightNum = HeightTuple.Item2; areNumericParametersValid = areNumericParametersValid && HeightTuple.Item1;
            // The qualification entry is parsed to a nullable bool, and that nullable value goes
            // straight into the insert.
            Tuple<bool, Nullable<bool>> AECQ200QualifiedTuple = CheckStringEntryForBool(AddAECQ200QualifiedTextBox.Text, "AECQ200Qualified");
            if (!AECQ200QualifiedTuple.Item1) return; Nullable<bool> aECQ200QualifiedBool = AECQ200QualifiedTuple.Item2; arePartParametersValid = arePartParametersValid && AECQ200QualifiedTuple.Item1;

            if (areNumericParametersValid && arePartParametersValid)
            {

                UpdatePartToLTCustDataBase(vendorString, partNameString, resistanceNum, toleranceNum, powerRatingNum, typeString, packageString, lengthNum, widthNum, heightNum, aECQ200QualifiedBool);

            }
            else
                MessageBox.Show("New Part Not Added", "Invalid Entry", MessageBoxButton.OK, MessageBoxImage.Error);

            // Clears the search boxes and rebuilds both grids after the insert attempt, whether it
            // succeeded or not.
            ClearSearchEntriesButton_Click(sender, e);
        }
        #endregion

        #region Database Methods

        /// <summary>
        /// Inserts one row into the CustSenseResistors table of the user database file. The
        /// connection is opened here and closed in the finally block; on success both grids are
        /// rebuilt before the success message, on failure an error is shown and the grids stay as
        /// they were.
        /// </summary>
        private void UpdatePartToLTCustDataBase(String vendor, string partName, double resistance, double tolerance, double powerRating, string type, string package, double length, double width, double height, Nullable<bool> aECQ200Qualified)
        {
            bool partValid = true;
            // The database file is looked up in a UserLibraries folder next to the running
            // assembly, not in the working directory.
            string pathToLTCustDataBaseFile = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).DirectoryName + @"\UserLibraries\LTCustDataBase.sdf";
            SqlCeConnection con = new SqlCeConnection("datasource=" + pathToLTCustDataBaseFile);
            // A failure to open the connection, such as a missing file, is reported and ends the
            // method before any insert or refresh.
            try
            {
                if (con.State == System.Data.ConnectionState.Closed)
                {
                    con.Open();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Exception - New Part Not Added", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SqlCeCommand insertCommand;
            // Every value goes in through a named parameter, so quotes or other characters in
            // vendor or part names are stored as typed rather than read as SQL.
            String insertQuery = @"insert into CustSenseResistors (Vendor, PartName, Resistance, Tolerance, PowerRating, Type, Package, Length, Width, Height, AECQ200Qualified)" +
                                                            @"values (@vendor, @partName, @resistance, @tolerance, @powerRating, @type, @package, @length, @width, @height, @aECQ200Qualified)";
            try
            {
                insertCommand = new SqlCeCommand(insertQuery, con);
                insertCommand.Parameters.AddWithValue("@vendor", vendor);
                insertCommand.Parameters.AddWithValue("@partName", partName);
                insertCommand.Parameters.AddWithValue("@resistance", resistance);
                insertCommand.Parameters.AddWithValue("@tolerance", tolerance);
                insertCommand.Parameters.AddWithValue("@powerRating", powerRating);
                insertCommand.Parameters.AddWithValue("@type", type);
                insertCommand.Parameters.AddWithValue("@package", package);
                insertCommand.Parameters.AddWithValue("@length", length);
                insertCommand.Parameters.AddWithValue("@width", width);
                insertCommand.Parameters.AddWithValue("@height", height);
                insertCommand.Parameters.AddWithValue("@aECQ200Qualified", aECQ200Qualified);
                // ExecuteNonQuery writes the row; its exceptions are split by type in the handlers
                // below.
                insertCommand.ExecuteNonQuery();
            }
            catch (SqlCeException sqlce)
            {
                // Any SqlCeException lands here and is shown under the duplicate-part-name title;
                // other exceptions fall to the next handler.
                MessageBox.Show(sqlce.Message, "Error Exception - Duplicate Part Name", MessageBoxButton.OK, MessageBoxImage.Error);
                partValid = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Exception - New Part Not Added", MessageBoxButton.OK, MessageBoxImage.Error);
                partValid = false;
            }
            finally
            {
                // Closing in finally releases the file even when the insert throws.
                con.Close();
            }
            if (partValid == true)
            {
                RefreshLibraryDisplay();
                MessageBox.Show("New Part Added", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            else
                MessageBox.Show("New Part Not Added", "Invalid Entry", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Deletes every row of CustSenseResistors whose PartName equals the given name, so user
        /// parts sharing a name are removed together. Open, command and close follow the same
        /// pattern as the insert.
        /// </summary>
        private void DeletePartRowFromLTCustDataBaseByPartName(string partName)
        {
            bool error = false;
            string pathToLTCustDataBaseFile = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).DirectoryName + @"\UserLibraries\LTCustDataBase.sdf";
            SqlCeConnection con = new SqlCeConnection("datasource=" + pathToLTCustDataBaseFile);
            String deleteQuery = "DELETE FROM CustSenseResistors WHERE PartName=@partName";
            SqlCeCommand deleteCommand;

            try
            {
                if (con.State == System.Data.ConnectionState.Closed)
                {
                    con.Open();
                }
                deleteCommand = new SqlCeCommand(deleteQuery, con);
                deleteCommand.Parameters.AddWithValue("@partName", partName);
                deleteCommand.ExecuteNonQuery();
            }
            catch (SqlCeException sqlce)
            {
                MessageBox.Show(sqlce.Message, "SQL Error Exception - Selected User Part Not Deleted", MessageBoxButton.OK, MessageBoxImage.Error);
                error = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Exception - Selected User Part Not Deleted", MessageBoxButton.OK, MessageBoxImage.Error);
                error = true;
            }
            finally
            {
                // The connection is closed even after a failed delete.
                con.Close();
            }
            // The grids are rebuilt only after a successful delete; on failure the error has
            // already been shown and the grids stay as they were.
            if (error == false)
            {
                RefreshLibraryDisplay();
                MessageBox.Show("Selected User Part Deleted", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }

        }

        /// <summary>
        /// Pressing Delete in the user grid runs the same confirmation and delete path as the
        /// delete button; other keys are ignored.
        /// </summary>
        private void UserPartsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (Key.Delete == e.Key)
            {
                deleteUserPartButton_Click(sender, e);
            }
        }

        #endregion
		
        #region Search methods once Search TextBox binding
        // These methods search through the sense resistor library based on the search input of the user
        /// <summary>
        ///Clears the Search Boxes
        /// </summary>
        private void SearchClearButton_Click(object sender, RoutedEventArgs e)
        {
            // Clears every TextBox that is a direct visual child of the clicked button's parent
            // panel; boxes nested deeper in the tree are not reached.
            FrameworkElement gridPanel = (FrameworkElement)((Button)sender).Parent;

            DependencyObject childElement = null;
            if (gridPanel != null)
            {
                int count = VisualTreeHelper.GetChildrenCount(gridPanel);
                for (int i = 0; i < count; i++)
                {
                    childElement = VisualTreeHelper.GetChildrenCount(gridPanel) == 0 ? null : VisualTreeHelper.GetChild(gridPanel, i);
                    // The exact-type test skips controls derived from TextBox.
                    if (childElement.GetType() == typeof(System.Windows.Controls.TextBox))
                    {
                        System.Windows.Controls.TextBox tb = childElement as System.Windows.Controls.TextBox;
                        tb.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// To Call SearchForParts method if value of any search text box changes
        /// </summary>
        private void tbSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Each text change routed here reruns the whole search, creating both data contexts
            // and reloading their tables.
            SearchForParts();
        }
        #endregion
        #region Searching methods for data grid
        // These methods search the datagrids based on the search patterns given in the text boxes and bind the results to the datagrids
        /// <summary>
        /// Refreshes the library display depending on the radio button selected
        /// </summary>
        private void SuggestedPartsRadio_Click(object sender, RoutedEventArgs e)
        {
            // Switching between suggested and all parts rebuilds both grids from scratch; the
            // search boxes are not applied here.
            RefreshLibraryDisplay();
        }

        private void AllPartsRadio_Click(object sender, RoutedEventArgs e)
        {
            RefreshLibraryDisplay();
        }

        /// <summary>
        /// Empties every search box and rebuilds both grids for the current radio choice; the
        /// add-part handler also calls it after an insert.
        /// </summary>
        private void ClearSearchEntriesButton_Click(object sender, RoutedEventArgs e)
        {
            string empty = "";
            tbVendorSearch.Text = empty;
            tbPartNameSearch.Text = empty;
            tbResistanceSearch.Text = empty;
            tbToleranceSearch.Text = empty;
            tbPowerRatingSearch.Text = empty;
            tbTypeSearch.Text = empty;
            tbPackageSearch.Text = empty;
            tbLengthSearch.Text = empty;
            tbWidthSearch.Text = empty;
            tbHeightSearch.Text = empty;
            tbAECQ200QualifiedSearch.Text = empty;

            RefreshLibraryDisplay();
        }

        /// <summary>
        /// Fills both grids without search filtering. All-parts mode binds every part passing the
        /// base filter in stored order; suggested mode binds the resistance and power window,
        /// sorted by GetFinalList or GetCustFinalList. Each data context is created here and
        /// disposed at the end.
        /// </summary>
        private void RefreshLibraryDisplay()
        {
            // An unchecked or indeterminate radio button both lead to the suggested branch.
            if (Convert.ToBoolean(AllPartsRadio.IsChecked))
            {
                CollectionViewSource senseResistorsViewSource;
                // show all the parts when radiobutton all is checked
                #region LTDataBase
                senseResistorsViewSource = (CollectionViewSource)FindResource("SenseResistorsViewSource");
                PrideDor lTDataBasePrideDor;
                lTDataBasePrideDor = new PrideDor();
                List<object> tempList;
                // Materialized with ToList here, so the grid holds in-memory parts that remain
                // usable after the data context is disposed below.
                tempList = new List<object>(AllLTDataBaseSenseResistors(lTDataBasePrideDor).ToList());
                // treat data bound to findResourced fields as objects

                senseResistorsViewSource.Source = tempList;
                #endregion
                #region LTCustDataBase
                CollectionViewSource userSenseResistorsViewSource;
                userSenseResistorsViewSource = (CollectionViewSource)FindResource("UserSenseResistorsViewSource");
                LTCustDataBaseEntities lTCustDataBaseLTCustDataBaseEntities = new LTCustDataBaseEntities();
                List<object> tempList1;
                tempList1 = new List<object>(AllLTCustDataBaseSenseResistors(lTCustDataBaseLTCustDataBaseEntities).ToList());
                // treat data bound to findResourced fields as objects

                userSenseResistorsViewSource.Source = tempList1;
                #endregion
                // By this point both lists are already materialized, so disposing the contexts
                // does not empty the grids.
                lTDataBasePrideDor.Dispose();
                lTCustDataBaseLTCustDataBaseEntities.Dispose();
            }
            else
            {
                CollectionViewSource senseResistorsViewSource;
                // show the suggested parts when radiobutton suggested is checked
                #region LTDataBase
                senseResistorsViewSource = (CollectionViewSource)FindResource("SenseResistorsViewSource");
                PrideDor lTDataBasePrideDor;
                lTDataBasePrideDor = new PrideDor();

                // Suggested library parts are ordered by resistance, then by footprint area.
                List<SenseResistor> tempList = GetFinalList(AllSuggestedLTDataBaseSenseResistors(lTDataBasePrideDor).ToList());
                // treat data bound to findResourced fields as objects
                senseResistorsViewSource.Source = tempList; //To Bind Search Results
                #endregion
                #region LTCustDataBase
                CollectionViewSource userSenseResistorsViewSource;
                userSenseResistorsViewSource = (CollectionViewSource)FindResource("UserSenseResistorsViewSource");
                LTCustDataBaseEntities lTCustDataBaseLTCustDataBaseEntities = new LTCustDataBaseEntities();
                // User parts get the same suggested window and ordering through GetCustFinalList.
                List<CustSenseResistor> tempList1 = GetCustFinalList(AllSuggestedLTCustDataBaseSenseResistors(lTCustDataBaseLTCustDataBaseEntities).ToList());
                // treat data bound to findResourced fields as objects
                userSenseResistorsViewSource.Source = tempList1; //To Bind Search Results
                #endregion
                lTDataBasePrideDor.Dispose();
                lTCustDataBaseLTCustDataBaseEntities.Dispose();
            }
        }

        /// <summary>
        /// Applies the search-box filters on top of the mode chosen by the radio buttons, or falls
        /// back to RefreshLibraryDisplay when every box counts as empty.
        /// </summary>
        public void SearchForParts() //This function Searches for the Part based on Search parameters
        {
            if (AllSearchEntriesAreEmpty()) // If no search parameter is given function refreshes display to all parts
            {
                RefreshLibraryDisplay();
            }
            else
            {
                try
                {
                    // In all-parts mode the search results are bound in stored order; only the
                    // suggested branch sorts them.
                    if (Convert.ToBoolean(AllPartsRadio.IsChecked))
                    {
                        CollectionViewSource senseResistorsViewSource;
                        senseResistorsViewSource = (CollectionViewSource)FindResource("SenseResistorsViewSource");
                        PrideDor lTDataBasePrideDor;
                        lTDataBasePrideDor = new PrideDor();
                        // FindPart reads the search boxes, and ToList runs the deferred query
                        // before the context is disposed.
                        senseResistorsViewSource.Source = FindPart(lTDataBasePrideDor).ToList(); //To Bind Search Results

                        CollectionViewSource userSenseResistorsViewSource;
                        userSenseResistorsViewSource = (CollectionViewSource)FindResource("UserSenseResistorsViewSource");
                        LTCustDataBaseEntities lTCustDataBaseLTCustDataBaseEntities = new LTCustDataBaseEntities();
                        userSenseResistorsViewSource.Source = FindUserPart(lTCustDataBaseLTCustDataBaseEntities).ToList(); //To Bind Search Results
                        lTDataBasePrideDor.Dispose();
                        lTCustDataBaseLTCustDataBaseEntities.Dispose();
                    }
                    else
                    {
                        CollectionViewSource senseResistorsViewSource;
                        senseResistorsViewSource = (CollectionViewSource)FindResource("SenseResistorsViewSource");
                        PrideDor LTDataBasePrideDor;
                        LTDataBasePrideDor = new PrideDor();
                        List<SenseResistor> tempList = FindSuggestedPart(LTDataBasePrideDor).ToList();
                        // Suggested search results go through GetFinalList so they keep the
                        // resistance-then-footprint order.
                        List<SenseResistor> tempList1 = GetFinalList(FindSuggestedPart(LTDataBasePrideDor).ToList());
                        // treat data bound to findResourced fields as objects
                        senseResistorsViewSource.Source = tempList1; //To Bind Search Results
                        #region LTCustDataBase

                        CollectionViewSource userSenseResistorsViewSource;
                        userSenseResistorsViewSource = (CollectionViewSource)FindResource("UserSenseResistorsViewSource");
                        LTCustDataBaseEntities lTCustDataBaseLTCustDataBaseEntities = new LTCustDataBaseEntities();
                        List<CustSenseResistor> tempList2 = GetCustFinalList(FindSuggestedUserPart(lTCustDataBaseLTCustDataBaseEntities).ToList());
                        // treat data bound to findResourced fields as objects
                        userSenseResistorsViewSource.Source = tempList2; //To Bind Search Results
                        #endregion
                        LTDataBasePrideDor.Dispose();
                        lTCustDataBaseLTCustDataBaseEntities.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // ex.ToString shows the stack trace as well as the message, and the exception
                    // does not propagate further.
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        #region FinalList Methods
        /// <summary>
        /// This method orders the parts by resistance and then by footprint area.
        /// </summary>
        /// <param name="incomingList"></param>
        /// <returns></returns>
        private List<SenseResistor> GetFinalList(List<SenseResistor> incomingList)
        {
            // Sorts by resistance ascending, then by FootprintArea; under nullable comparison a
            // null value sorts before any number.
            List<SenseResistor> qualifiedList = GetQualifiedList(incomingList);
            List<SenseResistor> finalList = new List<SenseResistor>(); // Copy it to a final list
            // Example: resistances 0.01 with area 20, 0.01 with area 8 and 0.008 come out as
            // 0.008, then 0.01 with area 8, then 0.01 with area 20.
            finalList = qualifiedList.OrderBy(n => n.Resistance).ThenBy(n => n.FootprintArea).ToList();
            return finalList;
        }

        /// <summary>
        /// This method copies the parts of the incoming list into a new list.
        /// </summary>
        /// <param name="incomingList"></param>
        /// <returns></returns>
        private List<SenseResistor> GetQualifiedList(List<SenseResistor> incomingList)
        {
            // Returns a new list holding the same part objects in the same order; nothing is
            // filtered out, and the parts themselves are not copied.
            List<SenseResistor> finalList = new List<SenseResistor>();
            for (int i = 0; i < incomingList.Count(); i++)
            {
                SenseResistor tempSenseResistor = incomingList[i];


                finalList.Add(tempSenseResistor);
            }
            return finalList;
        }

        #endregion
        /// <summary>
        /// Returns library parts with a resistance of zero or more, limited to AECQ200-qualified
        /// ones when showAECQOnly is set. The whole table is loaded with ToList first, so this
        /// filter and every query built on the result run in memory, where Convert.ToString and
        /// IndexOf with a StringComparison are available.
        /// </summary>
        public IQueryable<SenseResistor> AllLTDataBaseSenseResistors(PrideDor prideDor)
        {
            List<SenseResistor> SenseResistorList = prideDor.SenseResistors.ToList();
            IQueryable<SenseResistor> queryableSenseResistorList = SenseResistorList.AsQueryable();

            // Create an expression tree that represents the expression
            // 'SenseResistors.where(Part => (Part.Resistance >= 0 && showAECQOnly && Part.AECQ200Qualified == true) || (Part.Resistance >= 0 && showAECQOnly== false))'.

            var tempQuerySenseResistors = from Part in queryableSenseResistorList
                                   where (Part.Resistance >= (double?)0d && ((showAECQOnly == true && Part.AECQ200Qualified == (bool?)true) || (Part.Resistance >= (double?)0d && showAECQOnly == false)))
                                   select Part;

            // Trace: with showAECQOnly false the clause reduces to Resistance >= 0; with it true,
            // to Resistance >= 0 and AECQ200Qualified == true. A null Resistance fails the lifted
            // comparison and never appears, a null flag counts as not qualified, and showAECQOnly
            // is read when the caller enumerates.
            return tempQuerySenseResistors;
        }        
        
        /// <summary>
        /// User-library counterpart of AllLTDataBaseSenseResistors, with the same in-memory load
        /// and the same filter applied to CustSenseResistors.
        /// </summary>
        public IQueryable<CustSenseResistor> AllLTCustDataBaseSenseResistors(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            // Loads the whole user table into memory, as is done for the library parts.
            List<CustSenseResistor> CustSenseResistorList = lTCustDataBaseEntities.CustSenseResistors.ToList();
            IQueryable<CustSenseResistor> queryableCustSenseResistorList = CustSenseResistorList.AsQueryable();

            // Create an expression tree that represents the expression
            // 'CustSenseResistors.where(Part => (Part.Resistance >= 0 && showAECQOnly && Part.AECQ200Qualified == true) || (Part.Resistance >= 0 && showAECQOnly== false))'.

            var tempQueryCustSenseResistors = from Part in queryableCustSenseResistorList
                                              where (Part.Resistance >= (double?)0d && ((showAECQOnly == true && Part.AECQ200Qualified == (bool?)true) || (Part.Resistance >= (double?)0d && showAECQOnly == false)))
                                              select Part;

            return tempQueryCustSenseResistors;
        }
        /// <summary>
        /// Narrows the library to suggested parts: GetExtraRatings supplies the base-filtered parts
        /// with FootprintArea filled in, and the query keeps those inside the resistance window
        /// whose power rating is at least the schematic's maximum power loss.
        /// </summary>
        public IQueryable<SenseResistor> AllSuggestedLTDataBaseSenseResistors(PrideDor prideDor)
        {
            // Called first so the window below uses the current schematic values.
            GetApplicationParameters();
            // Creates a query of Sense Resistors with extra rating appended
            var SenseResistorList = GetExtraRatings(prideDor);
            // AsQueryable over an in-memory list keeps the filtering in memory.
            IQueryable<SenseResistor> queryableSenseResistorList = SenseResistorList.AsQueryable();

            // Create an expression tree that represents the expression
            // 'SenseResistors.where(Part => Part.Resistance >= (RsenseSugg * (1 - RsenseChoiceTolerance) && Part.Resistance <= (RsenseSugg * (1 + RsenseChoiceTolerance))' &&  Part.PowerRating >= RsensePLossSugg.

            // Var tempQuerySenseResistors is an IQueryable object that is not a handle to an already applied query but a means to define a query.
            // It is not in its final form until .toList() is called over it.
            var tempQuerySenseResistors = from Part in queryableSenseResistorList
                                          where Part.Resistance >= (double?)((RsenseSugg_Sch * (1 - RsenseChoiceTolerance)))
                                          && Part.Resistance <= (double?)((RsenseSugg_Sch * (1 + RsenseChoiceTolerance)))
                                          && Part.PowerRating >= (double?)(RsensePLossSugg_Sch)
                                          && ((showAECQOnly == true && Part.AECQ200Qualified == (bool?)true) || (Part.Resistance >= (double?)0d && showAECQOnly == false))
                                          select Part;

            // Worked range: with RsenseSugg_Sch 0.01 and RsenseChoiceTolerance 0.2, parts from
            // about 0.008 to 0.012 are kept; with RsensePLossSugg_Sch 0.25, a rating of 0.5 passes
            // while 0.125 or a null rating does not.
            return tempQuerySenseResistors;
        }

        /// <summary>
        /// User-library counterpart of AllSuggestedLTDataBaseSenseResistors, with the same
        /// resistance window and power test.
        /// </summary>
        public IQueryable<CustSenseResistor> AllSuggestedLTCustDataBaseSenseResistors(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            GetApplicationParameters();
            // Creates a query of Sense Resistors with extra rating appended
            var CustSenseResistorList = GetUserExtraRatings(lTCustDataBaseEntities);
            // The window is applied to the base-filtered user parts returned by
            // AllLTCustDataBaseSenseResistors.
            var defaultCustSenseResistorList = AllLTCustDataBaseSenseResistors(lTCustDataBaseEntities); 

            // Create an expression tree that represents the expression
            // 'SenseResistors.where(Part => Part.Resistance >= (RsenseSugg * (1 - RsenseChoiceTolerance) && Part.Resistance <= (RsenseSugg * (1 + RsenseChoiceTolerance))' &&  Part.PowerRating >= RsensePLossSugg.

            // Var tempQueryCustSenseResistors is an IQueryable object that is not a handle to an already applied query but a means to define a query.
            // It is not in its final form until .toList() is called over it.
            var tempQueryCustSenseResistors = from Part in defaultCustSenseResistorList
                                              where Part.Resistance >= (double?)((RsenseSugg_Sch * (1 - RsenseChoiceTolerance)))
                                              && Part.Resistance <= (double?)((RsenseSugg_Sch * (1 + RsenseChoiceTolerance)))
                                              && Part.PowerRating >= (double?)(RsensePLossSugg_Sch)
                                              && ((showAECQOnly == true && Part.AECQ200Qualified == (bool?)true) || (Part.Resistance >= (double?)0d && showAECQOnly == false))
                                              select Part;

            return tempQueryCustSenseResistors;
        }

        /// <summary>
        /// Loads the base-filtered library parts and writes FootprintArea on each one as Length
        /// times Width, so later sorting can break resistance ties by area. The part objects
        /// themselves are changed, not copies.
        /// </summary>
        public IQueryable<SenseResistor> GetExtraRatings(PrideDor prideDor)
        {
            List<SenseResistor> tempList = AllLTDataBaseSenseResistors(prideDor).ToList();
            for (int i = 0; i < tempList.Count(); i++)
            {
                SenseResistor tempSenseResistor = tempList[i];
                // Example: length 6.4 and width 3.2 give 20.48; if either dimension is null the
                // lifted multiplication gives null.
                tempSenseResistor.FootprintArea = (tempList[i].Length * tempList[i].Width);
            }
            IQueryable<SenseResistor> tempQueryableList = tempList.AsQueryable();
            return tempQueryableList;
        }
        /// <summary>
        /// User-library counterpart of GetExtraRatings, writing FootprintArea onto each
        /// base-filtered user part.
        /// </summary>
        public IQueryable<CustSenseResistor> GetUserExtraRatings(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            List<CustSenseResistor> tempList = AllLTCustDataBaseSenseResistors(lTCustDataBaseEntities).ToList();
            for (int i = 0; i < tempList.Count(); i++)
            {
                CustSenseResistor tempSenseResistor = tempList[i];
                tempSenseResistor.FootprintArea = (tempList[i].Length * tempList[i].Width);
            }
            IQueryable<CustSenseResistor> tempQueryableList = tempList.AsQueryable();
            return tempQueryableList;
        }



        /// <summary>
        /// Applies the search boxes to all library parts. GetSearchEntries runs first because the
        /// query reads the flags and numbers it sets; the text boxes themselves are read again when
        /// the query is enumerated.
        /// </summary>
        public IQueryable<SenseResistor> FindPart(PrideDor prideDor)
        {
            GetSearchEntries();

            // gets all the parts and then searches through it
            var tempCollectionSenseResistors = AllLTDataBaseSenseResistors(prideDor);

            // Each box narrows only when its flag is false. Vendor, part name, type and package
            // match as case-insensitive substrings, and a null column becomes an empty string that
            // no non-empty search matches. Resistance must equal the search value exactly;
            // tolerance must be at most, power rating at least, and length, width and height at
            // most the typed values. A null numeric column fails its test. The qualification box
            // matches True or False, so t finds qualified parts while e finds both.
            var tempQuerySenseResistors = from Part in tempCollectionSenseResistors
                                          where (Convert.ToString(Part.Vendor).IndexOf(tbVendorSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbVendorEmpty)
                                          && (Convert.ToString(Part.PartName).IndexOf(tbPartNameSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPartNameEmpty)
                                                      && (Part.Resistance == (double?)Resistance || tbResistanceEmpty)
                                                      && (Part.Tolerance <= (double?)Tolerance || tbToleranceEmpty)
                                                      && (Part.PowerRating >= (double?)PowerRating || tbPowerRatingEmpty)
                                          && (Convert.ToString(Part.Type).IndexOf(tbTypeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbTypeEmpty)
                                          && (Convert.ToString(Part.Package).IndexOf(tbPackageSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPackageEmpty)
                                          && (Part.Length <= (double?)Length || tbLengthEmpty)
                                                      && (Part.Width <= (double?)Width || tbWidthEmpty)
                                                      && (Part.Height <= (double?)Height || tbHeightEmpty)
                                          && (Convert.ToString(Part.AECQ200Qualified).IndexOf(tbAECQ200QualifiedSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbAECQ200QualifiedEmpty)
                                          && ((showAECQOnly == true && Part.AECQ200Qualified == (bool?)true) || (Part.Resistance >= (double?)0d && showAECQOnly == false))

                                          select Part;

            // Returned deferred: the filters run, and the text boxes are read, when the caller
            // calls ToList.
            return tempQuerySenseResistors;
        }

        /// <summary>
        /// Same search filters as FindPart, applied to the suggested window from
        /// AllSuggestedLTDataBaseSenseResistors instead of all parts; the result is left unsorted
        /// for GetFinalList.
        /// </summary>
        public IQueryable<SenseResistor> FindSuggestedPart(PrideDor prideDor)
        {
            GetSearchEntries();


            // gets all the parts and then searches through it
            var tempCollectionSenseResistors = AllSuggestedLTDataBaseSenseResistors(prideDor);

            // Clause for clause the same filter as in FindPart, FindUserPart and
            // FindSuggestedUserPart.
            var tempQuerySenseResistors = from Part in tempCollectionSenseResistors
                                          where (Convert.ToString(Part.Vendor).IndexOf(tbVendorSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbVendorEmpty)
                                          && (Convert.ToString(Part.PartName).IndexOf(tbPartNameSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPartNameEmpty)
                                                      && (Part.Resistance == (double?)Resistance || tbResistanceEmpty)
                                                      && (Part.Tolerance <= (double?)Tolerance || tbToleranceEmpty)
                                                      && (Part.PowerRating >= (double?)PowerRating || tbPowerRatingEmpty)
                                          && (Convert.ToString(Part.Type).IndexOf(tbTypeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbTypeEmpty)
                                          && (Convert.ToString(Part.Package).IndexOf(tbPackageSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPackageEmpty)
                                          && (Part.Length <= (double?)Length || tbLengthEmpty)
                                                      && (Part.Width <= (double?)Width || tbWidthEmpty)
                                                      && (Part.Height <= (double?)Height || tbHeightEmpty)
                                          && (Convert.ToString(Part.AECQ200Qualified).IndexOf(tbAECQ200QualifiedSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbAECQ200QualifiedEmpty)
                                          && ((showAECQOnly == true && Part.AECQ200Qualified == (bool?)true) || (Part.Resistance >= (double?)0d && showAECQOnly == false))

                                          select Part;

            return tempQuerySenseResistors;
        }
        /// <summary>
        /// This method orders the user parts by resistance and then by footprint area.
        /// </summary>
        /// <param name="incomingList"></param>
        /// <returns></returns>
        private List<CustSenseResistor> GetCustFinalList(List<CustSenseResistor> incomingList)
        {
            // User-library twin of GetFinalList: the same reference copy, then ordering by
            // resistance and then by FootprintArea.
            List<CustSenseResistor> qualifiedList = GetCustQualifiedList(incomingList);
            List<CustSenseResistor> finalList = new List<CustSenseResistor>(); // Copy it to a final list
            finalList = qualifiedList.OrderBy(n => n.Resistance).ThenBy(n => n.FootprintArea).ToList();
            return finalList;
        }

        /// <summary>
        /// This method copies the user parts of the incoming list into a new list.
        /// </summary>
        /// <param name="incomingList"></param>
        /// <returns></returns>
        private List<CustSenseResistor> GetCustQualifiedList(List<CustSenseResistor> incomingList)
        {
            // Copies references only; no user part is dropped.
            List<CustSenseResistor> finalList = new List<CustSenseResistor>();
            for (int i = 0; i < incomingList.Count(); i++)
            {
                CustSenseResistor tempSenseResistor = incomingList[i];


                finalList.Add(tempSenseResistor);
            }
            return finalList;
        }

        /// <summary>
        /// Applies the search boxes to all user parts, with the same clauses as FindPart over the
        /// base-filtered user table.
        /// </summary>
        public IQueryable<CustSenseResistor> FindUserPart(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            GetSearchEntries();
            // gets all the parts and then searches through it
            var tempCollectionCustSenseResistors = AllLTCustDataBaseSenseResistors(lTCustDataBaseEntities);

            var tempQueryCustSenseResistors = from Part in tempCollectionCustSenseResistors
                                              where (Convert.ToString(Part.Vendor).IndexOf(tbVendorSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbVendorEmpty)
                                              && (Convert.ToString(Part.PartName).IndexOf(tbPartNameSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPartNameEmpty)
                                                          && (Part.Resistance == (double?)Resistance || tbResistanceEmpty)
                                                          && (Part.Tolerance <= (double?)Tolerance || tbToleranceEmpty)
                                                          && (Part.PowerRating >= (double?)PowerRating || tbPowerRatingEmpty)
                                              && (Convert.ToString(Part.Type).IndexOf(tbTypeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbTypeEmpty)
                                              && (Convert.ToString(Part.Package).IndexOf(tbPackageSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPackageEmpty)
                                              && (Part.Length <= (double?)Length || tbLengthEmpty)
                                                          && (Part.Width <= (double?)Width || tbWidthEmpty)
                                                          && (Part.Height <= (double?)Height || tbHeightEmpty)
                                              && (Convert.ToString(Part.AECQ200Qualified).IndexOf(tbAECQ200QualifiedSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbAECQ200QualifiedEmpty)
                                              && ((showAECQOnly == true && Part.AECQ200Qualified == (bool?)true) || (Part.Resistance >= (double?)0d && showAECQOnly == false))

                                              select Part;

            return tempQueryCustSenseResistors;
        }

        /// <summary>
        /// Applies the search boxes to the suggested user parts; GetSearchEntries runs here, and
        /// GetApplicationParameters runs through AllSuggestedLTCustDataBaseSenseResistors, both
        /// before the query is built.
        /// </summary>
        public IQueryable<CustSenseResistor> FindSuggestedUserPart(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            GetSearchEntries();


            // gets all the parts and then searches through it
            var tempCollectionCustSenseResistors = AllSuggestedLTCustDataBaseSenseResistors(lTCustDataBaseEntities);

            // Deferred like the other Find queries; GetCustFinalList sorts the result after it has
            // been enumerated.
            var tempQueryCustSenseResistors = from Part in tempCollectionCustSenseResistors
                                              where (Convert.ToString(Part.Vendor).IndexOf(tbVendorSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbVendorEmpty)
                                              && (Convert.ToString(Part.PartName).IndexOf(tbPartNameSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPartNameEmpty)
                                                          && (Part.Resistance == (double?)Resistance || tbResistanceEmpty)
                                                          && (Part.Tolerance <= (double?)Tolerance || tbToleranceEmpty)
                                                          && (Part.PowerRating >= (double?)PowerRating || tbPowerRatingEmpty)
                                              && (Convert.ToString(Part.Type).IndexOf(tbTypeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbTypeEmpty)
                                              && (Convert.ToString(Part.Package).IndexOf(tbPackageSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPackageEmpty)
                                              && (Part.Length <= (double?)Length || tbLengthEmpty)
                                                          && (Part.Width <= (double?)Width || tbWidthEmpty)
                                                          && (Part.Height <= (double?)Height || tbHeightEmpty)
                                              && (Convert.ToString(Part.AECQ200Qualified).IndexOf(tbAECQ200QualifiedSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbAECQ200QualifiedEmpty)
                                              && ((showAECQOnly == true && Part.AECQ200Qualified == (bool?)true) || (Part.Resistance >= (double?)0d && showAECQOnly == false))

                                              select Part;

            return tempQueryCustSenseResistors;
        }


        #endregion
        #region Sorting methods
        /// <summary>
        /// To sort the datagrid content corresponding to the columns. This works only on columns where these is a property tied to the value of datagrid.
        /// </summary>
        private void SenseResistorLibraryDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Sorts the default view of the user grid's items source by the clicked column's
            // SortMemberPath, flipping that column's current direction.
            DataGridColumn column = e.Column;
            DataGridTextColumn dataGridTextColumn = column as DataGridTextColumn;
            String tempStr = dataGridTextColumn.SortMemberPath;
            // A column that is currently ascending turns descending; one that is descending or not
            // yet sorted turns ascending.
            ListSortDirection notSortDirection = e.Column.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            ICollectionView view = CollectionViewSource.GetDefaultView(UserSenseResistorLibraryDataGrid.ItemsSource);
            // Earlier sort descriptions are cleared so only this column orders the rows.
            view.SortDescriptions.Clear();
            view.SortDescriptions.Add(new SortDescription(tempStr, notSortDirection));
            view.Refresh();
        }
        #endregion

        #region Utility Methods
        /// <summary>
        /// This method checks if the incoming entry is a number , and if so, then returns that number in the culture info given.
        /// </summary>
        /// <param name="Expression"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(object Expression, string cultureInfo)
        {
            // Parses an object's text form in the given culture and falls back in three steps when
            // that fails. Empty text counts as a valid 0, text containing OPEN in any case counts
            // as a valid 10,000,000, and outside en-US commas and apostrophes become dots for a
            // second parse with the invariant culture. Item1 tells whether any rule produced the
            // number in Item2.
            bool calculationIsValid;
            double returnNumber;
            // NumberStyles.Any accepts signs, exponents, currency symbols, parentheses and the
            // given culture's group separators.
            calculationIsValid = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out returnNumber);

            if (!calculationIsValid)
            {
                // Convert.ToString turns null into an empty string, so a null input also ends here
                // as a valid 0.
                if (Convert.ToString(Expression) == "")
                {
                    returnNumber = 0;
                    calculationIsValid = true;
                }
                else if (!(Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) < 0)) // For parts that return open, take a really high resistance for open.
                {
                    // 10 × 1e6 gives 1e7 for any text containing OPEN, such as OPEN or open
                    // circuit.
                    double textMultiplierToActualUnits = 1e6;
                    returnNumber = 10 * textMultiplierToActualUnits;
                    calculationIsValid = true;
                }
                else
                {
                    // The comma and apostrophe rewrite applies to every culture except en-US; in
                    // en-US a failed parse stays invalid with 0.
                    if (cultureInfo != "en-US")
                    {
                        // strings are falling across the wrong boundary from en-US to fr-FR
                        // check if string causing exception is a number with a , inserted,
                        // if so change back to . as this is supported in the invariant language
                        var noComma = @",";
                        var hasComma = noComma;
                        var replaceComma = @".";

                        var noApostrophe = @"'";
                        var hasApostrophe = noApostrophe;
                        var replaceApostrophe = @".";
                        // Both commas and apostrophes become dots, so 2,5 and 2'5 both read as 2.5
                        // in the invariant culture.
                        var replacedHasComma = Convert.ToString(Expression).Replace(hasComma, replaceComma).Replace(hasApostrophe, replaceApostrophe);
                        // Text it still cannot read gives 0, so the result stays invalid.
                        double doubletemp;
                        Double.TryParse(replacedHasComma, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out doubletemp);
                        if (doubletemp != 0)
                        {
                            returnNumber = doubletemp;
                            calculationIsValid = true;
                        }
                    }
                }
            }
            return new Tuple<bool, double>(calculationIsValid, returnNumber);
        }
        /// <summary>
        /// This method returns a double from a string input given, after applying conditions due to culture differences
        /// </summary>
        /// <param name="Expression"></param>
        /// <returns></returns>
        public double ReturnDoubleFromString(string Expression)
        {
            // Parses search text leniently: commas become dots, then the text is read as a decimal
            // with en-US rules and converted to double, and anything unreadable gives 0 rather
            // than an error. Example: 1,5 becomes 1.5, while 1,000.5 becomes 1.000.5 and gives 0,
            // as does text beyond the decimal range such as 1e30.
            string neutralCulture = "en-US";
            // standardize the decimal separator of the input number
            var expressionString = Expression.Replace(",", ".");

            decimal Output;
            bool calculationIsValid;
            calculationIsValid = decimal.TryParse(expressionString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(neutralCulture), out Output);

            // On failure TryParse has already left Output at 0; the next line sets the 0
            // explicitly.
            double resultantDouble = Convert.ToDouble(Output);
            if (!calculationIsValid) resultantDouble = 0;

            return resultantDouble;

        }

        /// <summary>
        /// This method checks if this string is contained in the text block
        /// </summary>
        /// <param name="textToBeSearched"></param>
        /// <param name="textToSearchFor"></param>
        /// <returns></returns>
        public bool ContainsString(string textToBeSearched, string textToSearchFor)
        {
            // Case-insensitive substring test under invariant-culture rules; an empty search text
            // is found at index 0 and so always counts as contained.
            bool ContainsString = false;
            int index = textToBeSearched.IndexOf(textToSearchFor, StringComparison.InvariantCultureIgnoreCase);
            if (index != -1) ContainsString = true;
            return ContainsString;
        }

        /// <summary>
        /// Check if a particular entry is Empty or not
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public bool IsEmptyEntry(string entry)
        {
            // A box counts as empty when its text is empty or contains Search in any case, so
            // placeholder text such as Search Vendor Name is ignored, and so is any real entry
            // containing that word.
            bool empty = false;
            var tipSearchText = "Search";
            var tempStringVariable = "";
            if (ContainsString(entry, tipSearchText) || entry == tempStringVariable) empty = true;
            return empty;
        }
        /// <summary>
        /// This method checks if an incoming expression is a number and returns the double parsed from the string, warning the user if it is not.
        /// </summary>
        /// <param name="Expression"></param>
        /// <param name="variableName"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public Tuple<bool, double> CheckIfNumAndReturnMany(string Expression, string variableName, string cultureInfo)
        {
            // Same parse as ReturnDoubleFromString, comma to dot and then decimal with en-US
            // rules, whatever culture is passed in; on failure it warns, naming the field, and
            // returns false with 0, which makes the add handler stop.
            string neutralCulture = "en-US";
            // standardize the decimal separator of the input number
            var expressionString = Expression.Replace(",", ".");

            decimal Output;
            bool calculationIsValid;
            calculationIsValid = decimal.TryParse(expressionString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(neutralCulture), out Output);

            double resultantDouble = Convert.ToDouble(Output);
            if (!calculationIsValid) MessageBox.Show("Invalid Number for " + variableName + " Entry", "Invalid Entry Found", MessageBoxButton.OK, MessageBoxImage.Warning);
            return new Tuple<bool, double>(calculationIsValid, resultantDouble);
        }
        /// <summary>
        /// Checks if all the search entries are empty.
        /// </summary>
        /// <returns></returns>
        public bool AllSearchEntriesAreEmpty()
        {
            // True when any search box does not exist yet, or when every box is empty by the same
            // rule as IsEmptyEntry; one filled box is enough to make it false.
            bool allSearchEntriesEmpty = false;
            var tempStringVariable = "";
            var tipSearchText = "Search";
            // The null check comes first so the nested tests below never read the Text of a
            // missing box.
            if (SearchBoxNull()) allSearchEntriesEmpty = true;
            else

             if (ContainsString(tbVendorSearch.Text, tipSearchText) || tbVendorSearch.Text == tempStringVariable)
                if (ContainsString(tbPartNameSearch.Text, tipSearchText) || tbPartNameSearch.Text == tempStringVariable)
                    if (ContainsString(tbResistanceSearch.Text, tipSearchText) || tbResistanceSearch.Text == tempStringVariable)
                        if (ContainsString(tbToleranceSearch.Text, tipSearchText) || tbToleranceSearch.Text == tempStringVariable)
                            if (ContainsString(tbPowerRatingSearch.Text, tipSearchText) || tbPowerRatingSearch.Text == tempStringVariable)
                                if (ContainsString(tbTypeSearch.Text, tipSearchText) || tbTypeSearch.Text == tempStringVariable)
                                    if (ContainsString(tbPackageSearch.Text, tipSearchText) || tbPackageSearch.Text == tempStringVariable)
                                        if (ContainsString(tbLengthSearch.Text, tipSearchText) || tbLengthSearch.Text == tempStringVariable)
                                            if (ContainsString(tbWidthSearch.Text, tipSearchText) || tbWidthSearch.Text == tempStringVariable)
                                                if (ContainsString(tbHeightSearch.Text, tipSearchText) || tbHeightSearch.Text == tempStringVariable)
                                                    if (ContainsString(tbAECQ200QualifiedSearch.Text, tipSearchText) || tbAECQ200QualifiedSearch.Text == tempStringVariable)

                                                    {
                                                        allSearchEntriesEmpty = true;
                                                    }
            return allSearchEntriesEmpty;
        }

        public bool SearchBoxNull()
        {
            // True as soon as any one search box field is null, not only when all of them are.
            bool allSearchEntriesNull = false;
            if (tbVendorSearch == null || tbPartNameSearch == null || tbResistanceSearch == null || tbToleranceSearch == null || tbPowerRatingSearch == null ||
                tbTypeSearch == null || tbPackageSearch == null || tbLengthSearch == null || tbWidthSearch == null || tbHeightSearch == null || tbAECQ200QualifiedSearch == null) allSearchEntriesNull = true;
            return allSearchEntriesNull;
        }
        #endregion

        #region Scroller methods
        // Scrolling the lower datagrid as the upper grid is scrolled. This is done by acquiring the Scrollviewer within the datagrid
        // in which the scrollbars are included

        private void SenseResistorLibraryDataGrid_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Keeps the user grid and the add-part row at the library grid's horizontal position,
            // using the ScrollViewer found inside the user grid's template.
            ScrollViewer scrollViewer = FindDescendant(UserSenseResistorLibraryDataGrid, typeof(ScrollViewer)) as ScrollViewer;
            scrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);

            // The add-part scroll viewer is given the same offset as well.
            AddNewPartScrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
        }

        /// <summary>
        /// Mirror of the handler above: the library grid and the add-part row follow the user grid.
        /// </summary>
        private void UserSenseResistorLibraryDataGrid_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = FindDescendant(SenseResistorLibraryDataGrid, typeof(ScrollViewer)) as ScrollViewer;
            scrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);

            AddNewPartScrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
        }

        private void AddNewPartScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only a non-zero offset of the add-part row is copied to both grids, so returning
            // that row to 0 leaves the grids where they are.
            if (e.HorizontalOffset != 0)
            {
                ScrollViewer scrollViewer = FindDescendant(SenseResistorLibraryDataGrid, typeof(ScrollViewer)) as ScrollViewer;
                scrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);

                ScrollViewer scrollViewer1 = FindDescendant(UserSenseResistorLibraryDataGrid, typeof(ScrollViewer)) as ScrollViewer;
                scrollViewer1.ScrollToHorizontalOffset(e.HorizontalOffset);
            }
        }

        /// <summary>
        /// This method acts as a "wildcard" for finding a particular descendant of "this" element.  
        /// We'll use it for hunting down an element that we know has been created by the templating system. 
        /// That will allow us to perform various tasks that we can't easily do in XAML.  
        /// For example, we'll use it to find the ScrollViewer inside a DataGrid.
        /// </summary>
        private DependencyObject FindDescendant(DependencyObject startingFrom, Type typeDescendant)
        {
            // Depth-first search of the visual tree: each child is tested before its own children
            // are searched, and the first match in that order wins; the result is null when
            // nothing matches.
            DependencyObject element = null;

            int count = VisualTreeHelper.GetChildrenCount(startingFrom);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(startingFrom, i);
                // Exact type match, so a subclass of the requested type is not returned.
                if (typeDescendant == child.GetType())
                {
                    element = child;
                    break;
                }
                // The search descends into a child only after the child itself did not match.
                element = FindDescendant(child, typeDescendant);
                if (element != null)
                {
                    break;
                }
            }

            return element;
        }
        #endregion

        #region Mouse actions and visual Tree Search
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void AECQOnlyCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // A null IsChecked counts as false; the rebuild goes through RefreshLibraryDisplay, so
            // the grids show the unsearched list for the current mode even when the search boxes
            // hold text.
            showAECQOnly = Convert.ToBoolean(AECQOnlyCheckBox.IsChecked);
            RefreshLibraryDisplay();
        }

        private void AECQOnlyCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Same as the Checked handler, so both events leave showAECQOnly equal to the check
            // box state.
            showAECQOnly = Convert.ToBoolean(AECQOnlyCheckBox.IsChecked);
            RefreshLibraryDisplay();
        }
        #endregion
    }
}
