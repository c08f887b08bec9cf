using System;
using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Globalization;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics;
using System.Windows.Forms;

using GalroNia.Properties;
using GalroNia.GalroNiaDataContext;
using GalroNia.OutputRailModule;


namespace GalroNia
{
    /// <summary>
    /// Interaction logic for CapacitorLibraryWindow.xaml
    /// </summary>
    public partial class CapacitorLibraryWindow : Window
    {
        private OutputRailData outputRailData;
        private string ReleaseVersion;
        private string cultureToTranslate = CultureInfo.CurrentCulture.Name;
        private string cultureOfHeadquarters = "en-US";
        /// <summary>
        /// Scale factors for milli and micro. The design values are divided by these to show them
        /// in mΩ and µF.
        /// </summary>
        double m = 0.001;
        double u = 0.000001;

        public Capacitorpara selectedCapacitor = new Capacitorpara();
        public Capacitorpara selectedCapacitorToDelete = new Capacitorpara();

        //Capacitance Tolerance used in Seach
        double Ctol = 0.1;


        private bool tbVendorEmpty;
        private bool tbPartNameEmpty;
        private bool tbCapacitanceEmpty;
        private bool tbCapacitanceAtHalfRatedVoltageEmpty;
        private bool tbCapacitanceAtFullRatedVoltageEmpty;
        private bool tbESREmpty;
        private bool tbESLEmpty;
        private bool tbRippleCurrentRatingEmpty;
        private bool tbVoltageRatingEmpty;
        private bool tbTypeSearchEmpty;
        private bool tbCaseSizeSearchEmpty;
        private bool tbLengthEmpty;
        private bool tbWidthEmpty;
        private bool tbHeightEmpty;
        private bool tbDiameterEmpty;
        private bool tbFootprintAreaEmpty;
        private bool tbAECQQualifiedEmpty;

        private double Capacitance;
        private double CapacitanceAtHalfRatedVoltage;
        private double CapacitanceAtFullRatedVoltage;
        private double ESR;
        private double ESL;
        private double RippleCurrentRating;
        private double VoltageRating;
        private double Length;
        private double Width;
        private double Height;
        private double Diameter;
        private double Area;
        private double AECQQualified;
        private string CapType;
        private string CapLocation;
        private double Capacitance_Sch;
        private double ESR_Sch;
        private double VRating_Sch;
        private string Type_Sch;
        private double VcapMax;
        private double VcapMin;

        private System.Windows.Style originalStyle = new System.Windows.Style(typeof(TextBlock));

        private bool showAECQOnly = false;

        #region Public and Private Methods

        public CapacitorLibraryWindow(string LibraryType, OutputRailData outputData, string CapacitorType, string CapacitorLocation)
        {

            ReleaseVersion = Settings.Default.ReleaseType;
            CapType = CapacitorType;
            CapLocation = CapacitorLocation;
            outputRailData = outputData;

            // Any other library type skips InitializeComponent, which leaves the named controls
            // unset, and UpdateToolTips below uses those controls.
            if ((LibraryType == "Capacitors") || (LibraryType == "OutputLCFilterCapacitors"))
            {
                InitializeComponent();

                RefreshLibraryDisplay();
                // The LC filter variant hides the suggested-parts option and does not remove it,
                // so the layout keeps its space.
                if (LibraryType == "OutputLCFilterCapacitors")
                    SuggestedPartsRadio.Visibility = System.Windows.Visibility.Hidden;
            }
            UpdateToolTips();

		}

        /// <summary>
        /// Reads every search box into an emptiness flag and a parsed number. The flags tell the
        /// filter which limits to skip, so a box left blank is ignored instead of being searched as
        /// zero.
        /// </summary>
        public void GetSearchEntries()
        {
            tbVendorEmpty = IsEmptyEntry(tbVendorSearch.Text);
            tbPartNameEmpty = IsEmptyEntry(tbPartNameSearch.Text);
            tbCapacitanceEmpty = IsEmptyEntry(tbCapacitanceSearch.Text);
            Capacitance = ReturnDoubleFromString(tbCapacitanceSearch.Text);
            tbCapacitanceAtHalfRatedVoltageEmpty = IsEmptyEntry(tbCapacitanceAtHalfRatedVoltageSearch.Text);
            CapacitanceAtHalfRatedVoltage = ReturnDoubleFromString(tbCapacitanceAtHalfRatedVoltageSearch.Text);
            tbCapacitanceAtFullRatedVoltageEmpty = IsEmptyEntry(tbCapacitanceAtFullRatedVoltageSearch.Text);
            CapacitanceAtFullRatedVoltage = ReturnDoubleFromString(tbCapacitanceAtFullRatedVoltageSearch.Text);
            tbESREmpty = IsEmptyEntry(tbESRSearch.Text);
            ESR = ReturnDoubleFromString(tbESRSearch.Text);
            tbESLEmpty = IsEmptyEntry(tbESLSearch.Text);
            ESL = ReturnDoubleFromString(tbESLSearch.Text);
            tbRippleCurrentRatingEmpty = IsEmptyEntry(tbRippleCurrentRatingSearch.Text);
            RippleCurrentRating = ReturnDoubleFromString(tbRippleCurrentRatingSearch.Text);
            tbVoltageRatingEmpty = IsEmptyEntry(tbVoltageRatingSearch.Text);
            VoltageRating = ReturnDoubleFromString(tbVoltageRatingSearch.Text);
            // This recomputes the window from the typed voltage even when the box is empty, which
            // replaces any window suggested from the design.
            GetVoltageRatingRange(VoltageRating);
            // Type and case size are matched as text, so only their emptiness is captured here.
            tbTypeSearchEmpty = IsEmptyEntry(tbTypeSearch.Text);
            tbCaseSizeSearchEmpty = IsEmptyEntry(tbCaseSizeSearch.Text);
            tbLengthEmpty = IsEmptyEntry(tbLengthSearch.Text);
            Length = ReturnDoubleFromString(tbLengthSearch.Text);
            tbWidthEmpty = IsEmptyEntry(tbWidthSearch.Text);
            Width = ReturnDoubleFromString(tbWidthSearch.Text);
            tbHeightEmpty = IsEmptyEntry(tbHeightSearch.Text);
            Height = ReturnDoubleFromString(tbHeightSearch.Text);
            tbDiameterEmpty = IsEmptyEntry(tbDiameterSearch.Text);
            Diameter = ReturnDoubleFromString(tbDiameterSearch.Text);
            tbAECQQualifiedEmpty = IsEmptyEntry(tbAECQQualifiedSearch.Text);
            AECQQualified = ReturnDoubleFromString(tbAECQQualifiedSearch.Text);
        }

        /// <summary>
        /// Fills the suggested search values from the current design. Capacitance is converted from
        /// farads to microfarads and rounded to 0.1, and ESR is converted from ohms to milliohms.
        /// For example, 4.7e-6 F becomes 4.7 and 0.005 ohm becomes 5.0.
        /// </summary>
        public void GetApplicationParameters()
        {
            // Any location other than "Input" is treated as an output capacitor. The comparison is
            // exact and case-sensitive.
            if (CapLocation == "Input")
            {
                // Only the exact string "CERAMIC" selects the ceramic fields; every other type
                // reads the bulk values.
                if (CapType == "CERAMIC")
                {
                    Capacitance_Sch = Math.Round(FindCapacitorValue(outputRailData.CinCeramicAtNoVoltage) / u, 1);
                    ESR_Sch = outputRailData.CinCeramicESR / m;
                }
                else
                {
                    Capacitance_Sch = Math.Round(FindCapacitorValue(outputRailData.CinAtNoVoltage) / u, 1);
                    ESR_Sch = outputRailData.CinESR / m;
                }
                // Input capacitors take the worst-case input voltage as the rating floor, while
                // output capacitors take the output voltage.
                VRating_Sch = outputRailData.MaxVin;
            }
            else
            {
                if (CapType == "CERAMIC")
                {
                    Capacitance_Sch = Math.Round(FindCapacitorValue(outputRailData.CocAtNoVoltage) / u, 1);
                    ESR_Sch = outputRailData.ESRc / m;
                }
                else
                {
                    Capacitance_Sch = Math.Round(FindCapacitorValue(outputRailData.CobAtNoVoltage) / u, 1);
                    ESR_Sch = outputRailData.ESRb / m;
                }
                VRating_Sch = outputRailData.OutputVol;
            }

            // This overwrites VcapMin and VcapMax, so whichever of this method or GetSearchEntries
            // runs last decides the voltage window.
            GetVoltageRatingRange(VRating_Sch);
        }

        /// <summary>
        /// Sets the voltage-rating search window: VcapMin is the given voltage itself and VcapMax
        /// is the next bracket ceiling. For example, 5.0 V gives a window of 5.0 to 16.0, and 12 V
        /// gives 12 to 35. The boundaries are half-open, so 6.0 falls into the 25.0 bracket and 4.0
        /// falls into the 6.3 bracket.
        /// </summary>
        public void GetVoltageRatingRange(double searchVoltage)
        {
            VcapMin = searchVoltage;
            if (searchVoltage <= 4.0)
                VcapMax = 6.3;
            else if ((searchVoltage > 4.0) && (searchVoltage < 6.0))
                VcapMax = 16.0;
            else if ((searchVoltage >= 6.0) && (searchVoltage < 10.0))
                VcapMax = 25.0;
            else if ((searchVoltage >= 10.0) && (searchVoltage < 20.0))
                VcapMax = 35.0;
            else if ((searchVoltage >= 20.0) && (searchVoltage < 40.0))
                VcapMax = 100.0;
            else
                VcapMax = 100000;
        }

        void UpdateToolTips()
        {
            tbVendorSearch.ToolTip = "Search Vendor Name";
            tbPartNameSearch.ToolTip = "Search Part Number";
            // The tooltip is built from Ctol, so the displayed percentage follows any change to
            // the tolerance. With 0.1 it reads +/- 10%.
            tbCapacitanceSearch.ToolTip = "Search Capacitance +/- " + Convert.ToString(Ctol * 100) + "%";
            tbCapacitanceAtHalfRatedVoltageSearch.ToolTip = "Search As Lower Limit";
            tbCapacitanceAtFullRatedVoltageSearch.ToolTip = "Search As Lower Limit";
            tbESRSearch.ToolTip = "Search As Upper Limit";
            tbESLSearch.ToolTip = "Search As Upper Limit";
            tbRippleCurrentRatingSearch.ToolTip = "Search As Lower Limit";
            tbVoltageRatingSearch.ToolTip = "Search Over Recommended Range";
            tbTypeSearch.ToolTip = "Search Type";
            tbCaseSizeSearch.ToolTip = "Search Case Size";
            tbLengthSearch.ToolTip = "Search As Upper Limit";
            tbWidthSearch.ToolTip = "Search As Upper Limit";
            tbHeightSearch.ToolTip = "Search As Upper Limit";
            tbDiameterSearch.ToolTip = "Search Upper Limit";
            tbAECQQualifiedSearch.ToolTip = "Search For AECQ Qualified Parts";
        }

        /// <summary>
        /// Copies the selected standard-library row into selectedCapacitor and closes the dialog
        /// with DialogResult true. The caller reads selectedCapacitor only after a true result.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // With no row selected the dialog stays open and selectedCapacitor is left unchanged.
            if (CapacitorLibraryDataGrid.SelectedItem == null)
            {
                return;
            }
            // Values are parsed using the current UI culture, so decimal separators are
            // interpreted per the user's locale.
            string cutCultureVendor = "en-US";
            string cutCultureToTranslate = CultureInfo.CurrentCulture.Name;

            selectedCapacitor.Vendor = ((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Vendor;
            selectedCapacitor.PartName = ((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).PartName;
            selectedCapacitor.Type = ((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Type;
            selectedCapacitor.CaseSize = ((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).CaseSize;

            // A null database field becomes 0, so a downstream 0 can mean either "not specified"
            // or a true zero.
            if (((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Capacitance == null)
                selectedCapacitor.Capacitance = 0;
            else
                selectedCapacitor.Capacitance = CheckIfNumAndReturnManyConsiderCulture(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Capacitance, cutCultureToTranslate).Item2;
            if (((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).CapacitanceAtHalfRatedVoltage == null)
                selectedCapacitor.CapacitanceAtHalfRatedVoltage = 0;
            else
                selectedCapacitor.CapacitanceAtHalfRatedVoltage = CheckIfNumAndReturnManyConsiderCulture(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).CapacitanceAtHalfRatedVoltage, cutCultureToTranslate).Item2;
            if (((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).CapacitanceAtFullRatedVoltage == null)
                selectedCapacitor.CapacitanceAtFullRatedVoltage = 0;
            else
                selectedCapacitor.CapacitanceAtFullRatedVoltage = CheckIfNumAndReturnManyConsiderCulture(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).CapacitanceAtFullRatedVoltage, cutCultureToTranslate).Item2;
            if (((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).ESR == null)
                selectedCapacitor.ESR = 0;
            else
                selectedCapacitor.ESR = CheckIfNumAndReturnManyConsiderCulture(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).ESR, cutCultureToTranslate).Item2;
            if (((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).ESL == null)
                selectedCapacitor.ESL = 0;
            else
                selectedCapacitor.ESL = CheckIfNumAndReturnManyConsiderCulture(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).ESL, cutCultureToTranslate).Item2;
            if (((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).RippleCurrentRating == null)
                selectedCapacitor.RippleCurrentRating = 0;
            else
                selectedCapacitor.RippleCurrentRating = CheckIfNumAndReturnManyConsiderCulture(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).RippleCurrentRating, cutCultureToTranslate).Item2;

            if (((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).VoltageRating == null)
                selectedCapacitor.VoltageRating = 0;
            else
                selectedCapacitor.VoltageRating = CheckIfNumAndReturnManyConsiderCulture(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).VoltageRating, cutCultureToTranslate).Item2;

            if (((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Length == null)
                selectedCapacitor.Length = 0;
            else
                selectedCapacitor.Length = CheckIfNumAndReturnManyConsiderCulture(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Length, cutCultureToTranslate).Item2;
            if (((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Width == null)
                selectedCapacitor.Width = 0;
            else
                selectedCapacitor.Width = CheckIfNumAndReturnManyConsiderCulture(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Width, cutCultureToTranslate).Item2;
            if (((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Height == null)
                selectedCapacitor.Height = 0;
            else
                selectedCapacitor.Height = CheckIfNumAndReturnManyConsiderCulture(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Height, cutCultureToTranslate).Item2;
            if (((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Diameter == null)
                selectedCapacitor.Diameter = 0;
            else
                selectedCapacitor.Diameter = CheckIfNumAndReturnManyConsiderCulture(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Diameter, cutCultureToTranslate).Item2;
            // CapacitanceAtNoVoltage is filled from the same Capacitance field as above; no
            // separate column exists for it.
            if (((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Capacitance == null)
                selectedCapacitor.CapacitanceAtNoVoltage = 0;
            else
                selectedCapacitor.CapacitanceAtNoVoltage = CheckIfNumAndReturnManyConsiderCulture(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).Capacitance, cutCultureToTranslate).Item2;

          
            // A null value converts to false here, so parts with an unknown AEC-Q status are
            // reported as not qualified.
            selectedCapacitor.AECQQualified = Convert.ToBoolean(((Capacitor)this.CapacitorLibraryDataGrid.SelectedItem).AECQQualified);

            // Setting DialogResult on a window shown with ShowDialog also closes it; the Close
            // call that follows does no extra harm in that case.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Does the same mapping as okButton_Click but for the user's own parts grid, whose rows
        /// are CustCapacitor instead of Capacitor. Any field added to one handler needs to be added
        /// to the other as well.
        /// </summary>
        private void okUserPartsButton_Click(object sender, RoutedEventArgs e)
        {
            if (UserCapacitorLibraryDataGrid.SelectedItem == null)
            {
                return;
            }
            string cutCultureToTranslate = CultureInfo.CurrentCulture.Name;

            selectedCapacitor.Vendor = ((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Vendor;
            selectedCapacitor.PartName = ((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).PartName;
            selectedCapacitor.Type = ((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Type;
            selectedCapacitor.CaseSize = ((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).CaseSize;

            if (((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Capacitance == null)
                selectedCapacitor.Capacitance = 0;
            else
                selectedCapacitor.Capacitance = CheckIfNumAndReturnManyConsiderCulture(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Capacitance, cutCultureToTranslate).Item2;
            if (((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).CapacitanceAtHalfRatedVoltage == null)
                selectedCapacitor.CapacitanceAtHalfRatedVoltage = 0;
            else
                selectedCapacitor.CapacitanceAtHalfRatedVoltage = CheckIfNumAndReturnManyConsiderCulture(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).CapacitanceAtHalfRatedVoltage, cutCultureToTranslate).Item2;
            if (((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).CapacitanceAtFullRatedVoltage == null)
                selectedCapacitor.CapacitanceAtFullRatedVoltage = 0;
            else
                selectedCapacitor.CapacitanceAtFullRatedVoltage = CheckIfNumAndReturnManyConsiderCulture(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).CapacitanceAtFullRatedVoltage, cutCultureToTranslate).Item2;
            if (((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).ESR == null)
                selectedCapacitor.ESR = 0;
            else
                selectedCapacitor.ESR = CheckIfNumAndReturnManyConsiderCulture(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).ESR, cutCultureToTranslate).Item2;
            if (((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).ESL == null)
                selectedCapacitor.ESL = 0;
            else
                selectedCapacitor.ESL = CheckIfNumAndReturnManyConsiderCulture(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).ESL, cutCultureToTranslate).Item2;
            if (((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).RippleCurrentRating == null)
                selectedCapacitor.RippleCurrentRating = 0;
            else
                selectedCapacitor.RippleCurrentRating = CheckIfNumAndReturnManyConsiderCulture(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).RippleCurrentRating, cutCultureToTranslate).Item2;

            if (((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).VoltageRating == null)
                selectedCapacitor.VoltageRating = 0;
            else
                selectedCapacitor.VoltageRating = CheckIfNumAndReturnManyConsiderCulture(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).VoltageRating, cutCultureToTranslate).Item2;

            if (((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Length == null)
                selectedCapacitor.Length = 0;
            else
                selectedCapacitor.Length = CheckIfNumAndReturnManyConsiderCulture(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Length, cutCultureToTranslate).Item2;
            if (((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Width == null)
                selectedCapacitor.Width = 0;
            else
                selectedCapacitor.Width = CheckIfNumAndReturnManyConsiderCulture(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Width, cutCultureToTranslate).Item2;
            if (((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Height == null)
                selectedCapacitor.Height = 0;
            else
                selectedCapacitor.Height = CheckIfNumAndReturnManyConsiderCulture(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Height, cutCultureToTranslate).Item2;
            if (((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Diameter == null)
                selectedCapacitor.Diameter = 0;
            else
                selectedCapacitor.Diameter = CheckIfNumAndReturnManyConsiderCulture(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Diameter, cutCultureToTranslate).Item2;
            // As in the standard-library handler, the no-voltage capacitance comes from
            // Capacitance.
            if (((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Capacitance == null)
                selectedCapacitor.CapacitanceAtNoVoltage = 0;
            else
                selectedCapacitor.CapacitanceAtNoVoltage = CheckIfNumAndReturnManyConsiderCulture(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).Capacitance, cutCultureToTranslate).Item2;


            selectedCapacitor.AECQQualified = Convert.ToBoolean(((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).AECQQualified);

            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// A double-click follows exactly the same path as OK, including the silent return when
        /// nothing is selected.
        /// </summary>
        private void CapacitorLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {

            okButton_Click(sender, e);

        }

        private void UserCapacitorLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {

            okUserPartsButton_Click(sender, e);

        }

        /// <summary>
        /// Deletes the selected user part, matched by part name, but only after a Yes confirmation.
        /// No and closing the message box both leave the data untouched.
        /// </summary>
        private void deleteUserPartButton_Click(object sender, RoutedEventArgs e)
        {
            if (UserCapacitorLibraryDataGrid.SelectedItem == null)
            {
                return;
            }

            // The name is captured before the modal prompt so that the deletion targets the row
            // that was selected when the button was pressed.
            string selPartNumberToDelete = ((CustCapacitor)this.UserCapacitorLibraryDataGrid.SelectedItem).PartName;

            MessageBoxResult result = System.Windows.MessageBox.Show("Are you sure you would like to delete this Part?", "Confirm User Part Deletion", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning);

            if (result == MessageBoxResult.Yes)
                DeletePartRowFromSolteZoByPartName(selPartNumberToDelete);
        }

        #endregion

    }
}
