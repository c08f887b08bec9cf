/*
 * Lets the user pick a diode from either of two grids, a library grid and a user-part grid, and
 * hands the pick back to the caller in selectedDiode. Each OK handler copies the selected row's
 * text columns as they are and parses its numeric columns with the current culture, then ends the
 * dialog with a true result. GetSearchEntries copies every search box into a pair of fields: a
 * flag saying whether the box is empty and, for numeric boxes, the parsed value.
 * GetApplicationParameters works out a required reverse-voltage rating and an average diode
 * current from the caller's rail data, choosing the formula by topology. Two more handlers add a
 * validated part to the custom database or delete one by part name after the user confirms.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static GalroNia.CommonFunctionsStaticClass;

namespace GalroNia
{
    // Interaction logic for DiodeLibraryWindow.xaml
    public partial class DiodeLibraryWindow : Window
    {
        private const double pi = 3.14159265f;

        // kilo
        private const int k = 1000;
        // Mega
        private const int Meg = 1000000;
        // milli
        private const double m = 0.001f;
        // micro
        private const double u = 0.000001f;
        // nano
        private const double na = 0.000000001f;
        // pico
        private const double p = 0.000000000001f;


        /// <summary>
        /// Rail data passed in by the caller; GetApplicationParameters reads topology, mode, input
        /// and output voltages, output current and phase count from it.
        /// </summary>
        private OutputRailData outputRailData;

        private string ReleaseVersion;

        //Get search entries
        private bool tbVendorEmpty;
        private bool tbPartNameEmpty;
        private bool tbVFEmpty;
        private bool tbVRRMEmpty;
        private bool tbIDEmpty;
        private bool tbPackageEmpty;
        private bool tbTypeEmpty;
        private bool tbLengthEmpty;
        private bool tbWidthEmpty;
        private bool tbHeightEmpty;
        private bool tbType2Empty;
        private bool tbCjAtHalfVRRMEmpty;
        private bool tbIReverseAt25CEmpty;
        private bool tbIReverseAt125CEmpty;
        private bool tbTrrAt25CEmpty;
        private bool tbAECQ200QualifiedEmpty;

        /// <summary>
        /// Parsed numeric search values, each written by GetSearchEntries together with its
        /// emptiness flag. The tooltips present VF, the dimensions, capacitance, reverse currents
        /// and recovery time as upper limits, and VRRM and ID as lower limits.
        /// </summary>
        private double VF;
        private double VRRM;
        private double ID;
        private double Length;
        private double Width;
        private double Height;
        private double CjAtHalfVRRM;
        private double IReverseAt25C;
        private double IReverseAt125C;
        private double TrrAt25C;

        /// <summary>
        /// Required reverse-voltage rating and average diode current for the present rail; only
        /// GetApplicationParameters assigns them, so both stay 0 until it runs.
        /// </summary>
        private double VRRMRating_Sch;
        private double IDAvg_Sch;

        //Language
        private string cultureToTranslate = CultureInfo.CurrentCulture.Name;
        private string cultureOfHeadquarters = "en-US";
        /// <summary>
        /// Result handed back to the caller. The OK handlers fill it in place before they set
        /// DialogResult to true, so the caller should read it only after a true result.
        /// </summary>
        public Diodepara selectedDiode = new Diodepara();
        public Diodepara selectedDiodeToDelete = new Diodepara();

        //Style to track original Textblock style
        private Style originalStyle = new Style(typeof(TextBlock));
        private bool showAECQOnly = false;

        /// <summary>
        /// The release type comes from application settings. The window is built and the library
        /// shown only when LibraryType is exactly "Diodes".
        /// </summary>
        public DiodeLibraryWindow(string LibraryType, OutputRailData outputData)
        {
            //Release type
            ReleaseVersion = GalroNia.Properties.Settings.Default.ReleaseType;

            outputRailData = outputData;

            // Ordinal, case-sensitive string equality, so "diodes" or "Diode" would skip
            // InitializeComponent and RefreshLibraryDisplay.
            if (LibraryType == "Diodes")
            {

                //Initialize window
                InitializeComponent();

                //Initialize and refresh library
                RefreshLibraryDisplay();

            }

            // Runs after InitializeComponent so that the search text boxes it writes to already
            // exist.
            UpdateToolTips();

        }

        /// <summary>
        /// Records each search box as an emptiness flag from IsEmptyEntry. Numeric boxes are also
        /// parsed with ReturnDoubleFromString. Text-only criteria (vendor, part name, package,
        /// type, type2, AEC-Q200) get only the flag, because their text is still on the controls.
        /// </summary>
        public void GetSearchEntries()
        {
            //Vendor
            tbVendorEmpty = IsEmptyEntry(tbVendorSearch.Text);

            //PartName
            tbPartNameEmpty = IsEmptyEntry(tbPartNameSearch.Text);

            //VF
            tbVFEmpty = IsEmptyEntry(tbVFSearch.Text);
            // The value is parsed even when the box is empty, so the flag above is the only record
            // that no VF limit was entered.
            VF = ReturnDoubleFromString(tbVFSearch.Text);

            //VRRM
            tbVRRMEmpty = IsEmptyEntry(tbVRRMSearch.Text);
            VRRM = ReturnDoubleFromString(tbVRRMSearch.Text);

            //ID
            tbIDEmpty = IsEmptyEntry(tbIDSearch.Text);
            ID = ReturnDoubleFromString(tbIDSearch.Text);

            //Package
            tbPackageEmpty = IsEmptyEntry(tbPackageSearch.Text);

            //Type
            tbTypeEmpty = IsEmptyEntry(tbTypeSearch.Text);

            //Length
            tbLengthEmpty = IsEmptyEntry(tbLengthSearch.Text);
            Length = ReturnDoubleFromString(tbLengthSearch.Text);

            //Width
            tbWidthEmpty = IsEmptyEntry(tbWidthSearch.Text);
            Width = ReturnDoubleFromString(tbWidthSearch.Text);

            //Height
            tbHeightEmpty = IsEmptyEntry(tbHeightSearch.Text);
            Height = ReturnDoubleFromString(tbHeightSearch.Text);

            //Type2
            tbType2Empty = IsEmptyEntry(tbType2Search.Text);

            //CjAtHalfVRRM
            tbCjAtHalfVRRMEmpty = IsEmptyEntry(tbCjAtHalfVRRMSearch.Text);
            CjAtHalfVRRM = ReturnDoubleFromString(tbCjAtHalfVRRMSearch.Text);

            //IReverseAt25C
            tbIReverseAt25CEmpty = IsEmptyEntry(tbIReverseAt25CSearch.Text);
            IReverseAt25C = ReturnDoubleFromString(tbIReverseAt25CSearch.Text);

            //IReverseAt125C
            tbIReverseAt125CEmpty = IsEmptyEntry(tbIReverseAt125CSearch.Text);
            IReverseAt125C = ReturnDoubleFromString(tbIReverseAt125CSearch.Text);

            //TrrAt25C
            tbTrrAt25CEmpty = IsEmptyEntry(tbTrrAt25CSearch.Text);
            TrrAt25C = ReturnDoubleFromString(tbTrrAt25CSearch.Text);

            //AECQ200Qualified
            tbAECQ200QualifiedEmpty = IsEmptyEntry(tbAECQ200QualifiedSearch.Text);
        }

        /// <summary>
        /// Sizes the diode for the rail. Buck: rating = MaxVin, current = OutputCur / NPh. Boost:
        /// rating = OutputVol, and the per-phase current is divided by NomVin / OutputVol.
        /// BuckBoost: rating = the larger of OutputVol and MaxVin, with the current formula chosen
        /// by Mode.
        /// </summary>
        public void GetApplicationParameters()
        {
            // Buck and Boost are matched by the text that ToString gives for the enum member,
            // while BuckBoost is matched by enum value; both tests pick the member of the same
            // name. Any other topology leaves both results unchanged.
            if (outputRailData.icPara.Topology.ToString() == "Buck")
            {
                VRRMRating_Sch = outputRailData.MaxVin;
                // The current is shared evenly across phases; 6 A of output on 3 phases gives 2 A
                // per diode.
                IDAvg_Sch = outputRailData.OutputCur/outputRailData.NPh;
            }

            else if (outputRailData.icPara.Topology.ToString() == "Boost")
            {
                VRRMRating_Sch = outputRailData.OutputVol;
                // Dividing by the input-to-output ratio scales the per-phase current up by
                // OutputVol / NomVin; 4 A on 2 phases with NomVin 12 and OutputVol 24 gives 2 /
                // 0.5 = 4 A.
                IDAvg_Sch = (outputRailData.OutputCur / outputRailData.NPh) / (outputRailData.NomVin / outputRailData.OutputVol);
            }

            else if (outputRailData.icPara.Topology == IcPara.EnumTopology.BuckBoost)
            {
                // The switch may see either the full output or the full input, so the larger of
                // OutputVol and MaxVin is taken; 15 V out and 20 V maximum in gives 20 V.
                VRRMRating_Sch = Math.Max(outputRailData.OutputVol, outputRailData.MaxVin);

                // Mode is compared as exact text. If it is neither "Buck" nor "Boost", the rating
                // is still set but IDAvg_Sch keeps its earlier value.
                if (outputRailData.Mode == "Buck")
                    IDAvg_Sch = outputRailData.OutputCur / outputRailData.NPh;
                else if (outputRailData.Mode == "Boost")
                    IDAvg_Sch = (outputRailData.OutputCur / outputRailData.NPh) / (outputRailData.NomVin / outputRailData.OutputVol);

            }

        }


        /// <summary>
        /// Tells the user how each search box is applied: as a text match, as a maximum, or as a
        /// minimum.
        /// </summary>
        private void UpdateToolTips()
        {

            tbVendorSearch.ToolTip = "Search Vendor Name";
            tbPartNameSearch.ToolTip = "Search Part Number";
            tbVFSearch.ToolTip = "Search As Upper Limit";
            tbVRRMSearch.ToolTip = "Search As Lower Limit";
            tbIDSearch.ToolTip = "Search As Lower Limit";
            tbPackageSearch.ToolTip = "Search Package Type";
            tbTypeSearch.ToolTip = "Search Diode Type";
            tbLengthSearch.ToolTip = "Search As Upper Limit";
            tbWidthSearch.ToolTip = "Search As Upper Limit";
            tbHeightSearch.ToolTip = "Search As Upper Limit";
            tbType2Search.ToolTip = "Search Single or Dual Packaged";
            tbCjAtHalfVRRMSearch.ToolTip = "Search As Upper Limit";
            tbIReverseAt25CSearch.ToolTip = "Search As Upper Limit";
            tbIReverseAt125CSearch.ToolTip = "Search As Upper Limit";
            tbTrrAt25CSearch.ToolTip = "Search As Upper Limit";
            tbAECQ200QualifiedSearch.ToolTip = "Search AECQ200 Qualified Parts";

        }

        /// <summary>
        /// Copies the selected library row, cast to Diode, into selectedDiode and closes the dialog
        /// with a true result.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // With no row selected the click does nothing, and the window stays open.
            if (DiodeLibraryDataGrid.SelectedItem == null)
                return;

            // The current culture name is passed to each parse, so decimal separators in the row
            // are read as the user's locale writes them.
            string cultureToTranslate = CultureInfo.CurrentCulture.Name;

            //Load into the selected diode
            selectedDiode.Vendor = ((Diode)DiodeLibraryDataGrid.SelectedItem).Vendor;
            selectedDiode.PartName = ((Diode)DiodeLibraryDataGrid.SelectedItem).PartName;
            selectedDiode.Package = ((Diode)DiodeLibraryDataGrid.SelectedItem).Package;
            selectedDiode.Type = ((Diode)DiodeLibraryDataGrid.SelectedItem).Type;
            // Each numeric column follows the same rule: a null value becomes 0, otherwise the
            // parsed number (Item2 of the returned tuple) is stored. Callers cannot tell a missing
            // value from a real 0.
            if (((Diode)DiodeLibraryDataGrid.SelectedItem).VF == null)
                selectedDiode.VF = 0;
            else
                selectedDiode.VF = CheckIfNumAndReturnManyConsiderCulture(((Diode)DiodeLibraryDataGrid.SelectedItem).VF, cultureToTranslate).Item2;
            if (((Diode)DiodeLibraryDataGrid.SelectedItem).VRRM == null)
                selectedDiode.VRRM = 0;
            else
                selectedDiode.VRRM = CheckIfNumAndReturnManyConsiderCulture(((Diode)DiodeLibraryDataGrid.SelectedItem).VRRM, cultureToTranslate).Item2;
            if (((Diode)DiodeLibraryDataGrid.SelectedItem).ID == null)
                selectedDiode.ID = 0;
            else
                selectedDiode.ID = CheckIfNumAndReturnManyConsiderCulture(((Diode)DiodeLibraryDataGrid.SelectedItem).ID, cultureToTranslate).Item2;

            if (((Diode)DiodeLibraryDataGrid.SelectedItem).Length == null)
                selectedDiode.Length = 0;
            else
                selectedDiode.Length = CheckIfNumAndReturnManyConsiderCulture(((Diode)DiodeLibraryDataGrid.SelectedItem).Length, cultureToTranslate).Item2;
            if (((Diode)DiodeLibraryDataGrid.SelectedItem).Width == null)
                selectedDiode.Width = 0;
            else
                selectedDiode.Width = CheckIfNumAndReturnManyConsiderCulture(((Diode)DiodeLibraryDataGrid.SelectedItem).Width, cultureToTranslate).Item2;
            if (((Diode)DiodeLibraryDataGrid.SelectedItem).Height == null)
                selectedDiode.Height = 0;
            else
                selectedDiode.Height = CheckIfNumAndReturnManyConsiderCulture(((Diode)DiodeLibraryDataGrid.SelectedItem).Height, cultureToTranslate).Item2;
            selectedDiode.Type2 = ((Diode)DiodeLibraryDataGrid.SelectedItem).Type2;
            if (((Diode)DiodeLibraryDataGrid.SelectedItem).CjAtHalfVRRM == null)
                selectedDiode.CjAtHalfVRRM = 0;
            else
                selectedDiode.CjAtHalfVRRM = CheckIfNumAndReturnManyConsiderCulture(((Diode)DiodeLibraryDataGrid.SelectedItem).CjAtHalfVRRM, cultureToTranslate).Item2;
            if (((Diode)DiodeLibraryDataGrid.SelectedItem).IReverseAt25C == null)
                selectedDiode.IReverseAt25C = 0;
            else
                selectedDiode.IReverseAt25C = CheckIfNumAndReturnManyConsiderCulture(((Diode)DiodeLibraryDataGrid.SelectedItem).IReverseAt25C, cultureToTranslate).Item2;
            if (((Diode)DiodeLibraryDataGrid.SelectedItem).IReverseAt125C == null)
                selectedDiode.IReverseAt125C = 0;
            else
                selectedDiode.IReverseAt125C = CheckIfNumAndReturnManyConsiderCulture(((Diode)DiodeLibraryDataGrid.SelectedItem).IReverseAt125C, cultureToTranslate).Item2;
            if (((Diode)DiodeLibraryDataGrid.SelectedItem).TrrAt25C == null)
                selectedDiode.TrrAt25C = 0;
            else
                selectedDiode.TrrAt25C = CheckIfNumAndReturnManyConsiderCulture(((Diode)DiodeLibraryDataGrid.SelectedItem).TrrAt25C, cultureToTranslate).Item2;

            // Convert.ToBoolean gives false for a null value and throws FormatException for text
            // other than "True" or "False" in any letter case.
            selectedDiode.AECQ200Qualified = Convert.ToBoolean(((Diode)DiodeLibraryDataGrid.SelectedItem).AECQ200Qualified);


            // Setting DialogResult makes ShowDialog return true and closes the window. It is only
            // allowed while the window is shown with ShowDialog.
            this.DialogResult = true;

            this.Close();

        }

        /// <summary>
        /// Same copy and close sequence as okButton_Click, but it reads from the user-part grid and
        /// casts the row to CustDiode.
        /// </summary>
        private void okUserPartsButton_Click(object sender, RoutedEventArgs e)
        {

            // With no user part selected the click does nothing, and the window stays open.
            if (UserDiodeLibraryDataGrid.SelectedItem == null)
                return;

            string cultureToTranslate = CultureInfo.CurrentCulture.Name;

            //Load into the selected diode
            selectedDiode.Vendor = ((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).Vendor;
            selectedDiode.PartName = ((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).PartName;
            selectedDiode.Package = ((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).Package;
            selectedDiode.Type = ((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).Type;
            // Same null-to-zero rule as the library grid, so a blank user field reaches the caller
            // as 0.
            if (((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).VF == null)
                selectedDiode.VF = 0;
            else
                selectedDiode.VF = CheckIfNumAndReturnManyConsiderCulture(((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).VF, cultureToTranslate).Item2;
            if (((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).VRRM == null)
                selectedDiode.VRRM = 0;
            else
                selectedDiode.VRRM = CheckIfNumAndReturnManyConsiderCulture(((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).VRRM, cultureToTranslate).Item2;
            if (((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).ID == null)
                selectedDiode.ID = 0;
            else
                selectedDiode.ID = CheckIfNumAndReturnManyConsiderCulture(((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).ID, cultureToTranslate).Item2;

            if (((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).Length == null)
                selectedDiode.Length = 0;
            else
                selectedDiode.Length = CheckIfNumAndReturnManyConsiderCulture(((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).Length, cultureToTranslate).Item2;
            if (((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).Width == null)
                selectedDiode.Width = 0;
            else
                selectedDiode.Width = CheckIfNumAndReturnManyConsiderCulture(((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).Width, cultureToTranslate).Item2;
            if (((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).Height == null)
                selectedDiode.Height = 0;
            else
                selectedDiode.Height = CheckIfNumAndReturnManyConsiderCulture(((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).Height, cultureToTranslate).Item2;
            selectedDiode.Type2 = ((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).Type2;
            if (((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).CjAtHalfVRRM == null)
                selectedDiode.CjAtHalfVRRM = 0;
            else
                selectedDiode.CjAtHalfVRRM = CheckIfNumAndReturnManyConsiderCulture(((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).CjAtHalfVRRM, cultureToTranslate).Item2;
            if (((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).IReverseAt25C == null)
                selectedDiode.IReverseAt25C = 0;
            else
                selectedDiode.IReverseAt25C = CheckIfNumAndReturnManyConsiderCulture(((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).IReverseAt25C, cultureToTranslate).Item2;
            if (((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).IReverseAt125C == null)
                selectedDiode.IReverseAt125C = 0;
            else
                selectedDiode.IReverseAt125C = CheckIfNumAndReturnManyConsiderCulture(((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).IReverseAt125C, cultureToTranslate).Item2;
            if (((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).TrrAt25C == null)
                selectedDiode.TrrAt25C = 0;
            else
                selectedDiode.TrrAt25C = CheckIfNumAndReturnManyConsiderCulture(((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).TrrAt25C, cultureToTranslate).Item2;


            selectedDiode.AECQ200Qualified = Convert.ToBoolean(((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).AECQ200Qualified);


            this.DialogResult = true;

            this.Close();

        }

        /// <summary>
        /// Double-clicking a row has the same effect as pressing OK, including doing nothing when
        /// no row is selected.
        /// </summary>
        private void DiodeLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            okButton_Click(sender, e);

        }

        /// <summary>
        /// Double-clicking a user-part row routes through the user-part OK handler, so it fills
        /// selectedDiode from CustDiode data.
        /// </summary>
        private void UserDiodeLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            okUserPartsButton_Click(sender, e);
        }

        /// <summary>
        /// Asks for confirmation, then removes the selected user part. The delete is keyed only by
        /// its part name.
        /// </summary>
        private void deleteUserPartButton_Click(object sender, RoutedEventArgs e)
        {
            //Get the selected part name
            if (UserDiodeLibraryDataGrid.SelectedItem == null)
                return;

            // The part name is captured before the dialog box opens, so the row named here is the
            // one that is deleted.
            string partName = ((CustDiode)UserDiodeLibraryDataGrid.SelectedItem).PartName;

            MessageBoxResult result = MessageBox.Show("Are you sure you would like to delete this Part?", "Confirm User Part Deletion", MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Any answer other than Yes, including closing the dialog box, leaves the database
            // untouched.
            if (result == MessageBoxResult.Yes)
                DeletePartRowFromLTCustDataBaseByPartName(partName);


        }

        /// <summary>
        /// Validates the add-part boxes one at a time in a fixed order (five text fields, then ten
        /// numbers, then the AEC-Q200 flag). It returns at the first invalid entry, so later boxes
        /// are not checked. When every check passes, it writes the part to the custom database and
        /// clears the search entries.
        /// </summary>
        private void AddPartToLibraryButton_Click(object sender, RoutedEventArgs e)
        {
            // Create Bool 
            bool isStringEntriesValid = true;
            bool isNumberEntriesValid = true;

            //Vendor
            Tuple<bool, string> validatedVendorString = CheckStringEntry(AddVendorTextBox.Text, "Vendor");
            // Item1 of each validation tuple reports success and Item2 holds the cleaned value. A
            // failure leaves the method with nothing saved.
            if (!validatedVendorString.Item1)
                return;
            string Vendor_Debug = validatedVendorString.Item2;
            isStringEntriesValid = isStringEntriesValid && validatedVendorString.Item1;


            //PartName
            Tuple<bool, string> validePartNameString = CheckStringEntry(AddPartNameTextBox.Text, "PartName");
            if (!validePartNameString.Item1)
                return;
            string PartName_Debug = validePartNameString.Item2;
            isStringEntriesValid = isStringEntriesValid && validePartNameString.Item1;

            //Package
            Tuple<bool, string> validPackageString = CheckStringEntry(AddPackageTextBox.Text, "Package");
            if (!validPackageString.Item1)
                return;
            string Package_Debug = validPackageString.Item2;
            isStringEntriesValid = isStringEntriesValid && validPackageString.Item1;

            //Type
            Tuple<bool, string> validTypeString = CheckStringEntry(AddTypeTextBox.Text, "Type");
            if (!validTypeString.Item1)
                return;
            string Type_Debug = validTypeString.Item2;
            isStringEntriesValid = isStringEntriesValid && validTypeString.Item1;

            //Type2
            Tuple<bool, string> validType2String = CheckStringEntry(AddType2TextBox.Text, "Type2");
            if (!validType2String.Item1)
                return;
            string Type2_Debug = validType2String.Item2;
            isStringEntriesValid = isStringEntriesValid && validType2String.Item1;

            // Fetched only after the text checks pass; the numeric checks below use it to read
            // decimal separators in the user's locale.
            string cultureToTranslate = CultureInfo.CurrentCulture.Name;


            //VF
            Tuple<bool, double> validVFDouble = CheckIfNumAndReturnMany(AddVFTextBox.Text, "VF", cultureToTranslate);
            // A failed numeric parse stops the add at this field, so every value passed on is a
            // parsed double.
            if (!validVFDouble.Item1)
                return;
            double VF_Debug = validVFDouble.Item2;
            isNumberEntriesValid = isNumberEntriesValid && validVFDouble.Item1;

            //VRRM
            Tuple<bool, double> validVRRMDouble = CheckIfNumAndReturnMany(AddVRRMTextBox.Text, "VRRM", cultureToTranslate);
            if (!validVRRMDouble.Item1)
                return;
            double VRRM_Debug = validVRRMDouble.Item2;
            isNumberEntriesValid = isNumberEntriesValid && validVRRMDouble.Item1;

            //ID
            Tuple<bool, double> validIDDouble = CheckIfNumAndReturnMany(AddIDTextBox.Text, "ID", cultureToTranslate);
            if (!validIDDouble.Item1)
                return;
            double ID_Debug = validIDDouble.Item2;
            isNumberEntriesValid = isNumberEntriesValid && validIDDouble.Item1;

            //Length
            Tuple<bool, double> validLengthDouble = CheckIfNumAndReturnMany(AddLengthTextBox.Text, "Length", cultureToTranslate);
            if (!validLengthDouble.Item1)
                return;
            double Length_Debug = validLengthDouble.Item2;
            isNumberEntriesValid = isNumberEntriesValid && validLengthDouble.Item1;

            //Width
            Tuple<bool, double> validWidthDouble = CheckIfNumAndReturnMany(AddWidthTextBox.Text, "Width", cultureToTranslate);
            if (!validWidthDouble.Item1)
                return;
            double Width_Debug = validWidthDouble.Item2;
            isNumberEntriesValid = isNumberEntriesValid && validWidthDouble.Item1;

            //Height
            Tuple<bool, double> validHeightDouble = CheckIfNumAndReturnMany(AddHeightTextBox.Text, "Height", cultureToTranslate);
            if (!validHeightDouble.Item1)
                return;
            double Height_Debug = validHeightDouble.Item2;
            isNumberEntriesValid = isNumberEntriesValid && validHeightDouble.Item1;

            //CjAtHalfVRRM
            Tuple<bool, double> validCjAtHalfVRRMDouble = CheckIfNumAndReturnMany(AddCjAtHalfVRRMTextBox.Text, "CjAtHalfVRRM", cultureToTranslate);
            if (!validCjAtHalfVRRMDouble.Item1)
                return;
            double CjAtHalfVRRM_Debug = validCjAtHalfVRRMDouble.Item2;
            isNumberEntriesValid = isNumberEntriesValid && validCjAtHalfVRRMDouble.Item1;

            //IReverseAt25C
            Tuple<bool, double> validIReverseAt25CDouble = CheckIfNumAndReturnMany(AddIReverseAt25CTextBox.Text, "IReverseAt25C", cultureToTranslate);
            if (!validIReverseAt25CDouble.Item1)
                return;
            double IReverseAt25C_Debug = validIReverseAt25CDouble.Item2;
            isNumberEntriesValid = isNumberEntriesValid && validIReverseAt25CDouble.Item1;

            //IReverseAt125C
            Tuple<bool, double> validIReverseAt125CDouble = CheckIfNumAndReturnMany(AddIReverseAt125CTextBox.Text, "IReverseAt125C", cultureToTranslate);
            if (!validIReverseAt125CDouble.Item1)
                return;
            double IReverseAt125C_Debug = validIReverseAt125CDouble.Item2;
            isNumberEntriesValid = isNumberEntriesValid && validIReverseAt125CDouble.Item1;

            //TrrAt25C
            Tuple<bool, double> validTrrAt25CDouble = CheckIfNumAndReturnMany(AddTrrAt25CTextBox.Text, "TrrAt25CVar", cultureToTranslate);
            if (!validTrrAt25CDouble.Item1)
                return;
            double TrrAt25C_Debug = validTrrAt25CDouble.Item2;
            isNumberEntriesValid = isNumberEntriesValid && validTrrAt25CDouble.Item1;


            //AECQ200Qualified
            Tuple<bool, bool?> validAECQ200QualifiedBool = CheckStringEntryForBool(AddAECQ200QualifiedTextBox.Text, "AECQ200Qualified");
            if (!validAECQ200QualifiedBool.Item1)
                return;

            bool? AECQ200Qualified_Debug = validAECQ200QualifiedBool.Item2;
            isStringEntriesValid = isStringEntriesValid && validAECQ200QualifiedBool.Item1;




            //If input is valid then Add to UserDB, otherwise throw error pop-up
            if (isNumberEntriesValid && isStringEntriesValid)
                UpdatePartToLTCustDataBase(Vendor_Debug, PartName_Debug, VF_Debug, VRRM_Debug, ID_Debug, Package_Debug, Type_Debug, Length_Debug, Width_Debug, Height_Debug, Type2_Debug, CjAtHalfVRRM_Debug, IReverseAt25C_Debug, IReverseAt125C_Debug, TrrAt25C_Debug, AECQ200Qualified_Debug);
            else
                MessageBox.Show("New Part Not Added", "Invalid Entry", MessageBoxButton.OK, MessageBoxImage.Error);

            // Called after the save attempt, so the search boxes are cleared on either branch of
            // the check above.
            ClearSearchEntriesButton_Click(sender, e);

        }
    }
}
