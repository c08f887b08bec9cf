/*
 * Drives a WPF dialog for setting up a second-stage output LC filter on one output rail and
 * previewing its effect on the remote output voltage and ripple. The filter has a bulk capacitor
 * bank, a ceramic capacitor bank and a series inductor. The constructor copies the filter fields
 * from an OutputRailData into dependency properties, defaults the sense mode, snapshots a subset
 * of the values, computes the preview and styles the three library-pick buttons. Each check-box or
 * text edit runs UpdateSubmitButtonStatus. It compares the properties with the snapshot, validates
 * them, enables Submitbutton only when both checks pass, and recomputes the preview through
 * outputRailData.circuitPara. Picking a part from a library window writes scaled values into the
 * properties, and Savebutton_Click retakes the snapshot and raises buttonSavePressed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Globalization;
using System.ComponentModel.Design;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for OutputLCFilter.xaml
    /// </summary>
    public partial class OutputLCFilter : Window
    {

        /// <summary>
        /// Public flag, false by default and set to true only by Savebutton_Click. A window closed
        /// through Cancelbutton or the title bar without a save leaves it false, so whoever holds
        /// the window can tell whether a save happened.
        /// </summary>
        public static readonly DependencyProperty buttonSavePressedProperty = DependencyProperty.Register("buttonSavePressed", typeof(bool), typeof(OutputLCFilter), new PropertyMetadata(false));

        /// <summary>
        /// Bulk filter bank: capacitance, ESR, ESL and count. When set from the library the
        /// capacitance is already multiplied by u and the ESL by m times u. These four feed the
        /// ripple calculation and SettingsValid directly.
        /// </summary>
        public static readonly DependencyProperty CobfProperty = DependencyProperty.Register("Cobf", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ESRbfProperty = DependencyProperty.Register("ESRbf", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ESLbfProperty = DependencyProperty.Register("ESLbf", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty NumbfProperty = DependencyProperty.Register("Numbf", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Descriptive data for the bulk part. The strings default to null, and the doubles with
        /// empty metadata default to 0. Only manufacturer and part number take part in the change
        /// comparison.
        /// </summary>
        public static readonly DependencyProperty BulkFilterCapacitorManufacturerProperty = DependencyProperty.Register("BulkFilterCapacitorManufacturer", typeof(string), typeof(OutputLCFilter));
        public static readonly DependencyProperty BulkFilterCapacitorPartNumberProperty = DependencyProperty.Register("BulkFilterCapacitorPartNumber", typeof(string), typeof(OutputLCFilter));
        public static readonly DependencyProperty BulkFilterCapacitorLengthProperty = DependencyProperty.Register("BulkFilterCapacitorLength", typeof(double), typeof(OutputLCFilter), new PropertyMetadata());
        public static readonly DependencyProperty BulkFilterCapacitorWidthProperty = DependencyProperty.Register("BulkFilterCapacitorWidth", typeof(double), typeof(OutputLCFilter), new PropertyMetadata());
        public static readonly DependencyProperty BulkFilterCapacitorHeightProperty = DependencyProperty.Register("BulkFilterCapacitorHeight", typeof(double), typeof(OutputLCFilter), new PropertyMetadata());
        public static readonly DependencyProperty BulkFilterCapacitorPackageProperty = DependencyProperty.Register("BulkFilterCapacitorPackage", typeof(string), typeof(OutputLCFilter));
        public static readonly DependencyProperty BulkFilterCapacitorUserNoteProperty = DependencyProperty.Register("BulkFilterCapacitorUserNote", typeof(string), typeof(OutputLCFilter));

        /// <summary>
        /// Capacitance-versus-voltage figures for the bulk part. The pick handler fills the first
        /// three and the voltage rating, but CobfDerated only ever arrives from outputRailData.
        /// </summary>
        public static readonly DependencyProperty CobfAtHalfRatedProperty = DependencyProperty.Register("CobfAtHalfRated", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CobfAtFullRatedProperty = DependencyProperty.Register("CobfAtFullRated", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CobfAtNoVoltageProperty = DependencyProperty.Register("CobfAtNoVoltage", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CobfDeratedProperty = DependencyProperty.Register("CobfDerated", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CobfVoltageRatingProperty = DependencyProperty.Register("CobfVoltageRating", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));


        /// <summary>
        /// Ceramic filter bank, mirroring the bulk set. SettingsValid treats the filter as
        /// populated when either Numcf or Numbf is non-zero and either Cocf or Cobf is non-zero.
        /// </summary>
        public static readonly DependencyProperty CocfProperty = DependencyProperty.Register("Cocf", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ESRcfProperty = DependencyProperty.Register("ESRcf", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ESLcfProperty = DependencyProperty.Register("ESLcf", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty NumcfProperty = DependencyProperty.Register("Numcf", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));


        /// <summary>
        /// Ceramic part description. As with the bulk part, dimensions, package and note are
        /// carried along but never compared against the snapshot.
        /// </summary>
        public static readonly DependencyProperty CeramicFilterCapacitorManufacturerProperty = DependencyProperty.Register("CeramicFilterCapacitorManufacturer", typeof(string), typeof(OutputLCFilter));
        public static readonly DependencyProperty CeramicFilterCapacitorPartNumberProperty = DependencyProperty.Register("CeramicFilterCapacitorPartNumber", typeof(string), typeof(OutputLCFilter));
        public static readonly DependencyProperty CeramicFilterCapacitorLengthProperty = DependencyProperty.Register("CeramicFilterCapacitorLength", typeof(double), typeof(OutputLCFilter), new PropertyMetadata());
        public static readonly DependencyProperty CeramicFilterCapacitorWidthProperty = DependencyProperty.Register("CeramicFilterCapacitorWidth", typeof(double), typeof(OutputLCFilter), new PropertyMetadata());
        public static readonly DependencyProperty CeramicFilterCapacitorHeightProperty = DependencyProperty.Register("CeramicFilterCapacitorHeight", typeof(double), typeof(OutputLCFilter), new PropertyMetadata());
        public static readonly DependencyProperty CeramicFilterCapacitorPackageProperty = DependencyProperty.Register("CeramicFilterCapacitorPackage", typeof(string), typeof(OutputLCFilter));
        public static readonly DependencyProperty CeramicFilterCapacitorUserNoteProperty = DependencyProperty.Register("CeramicFilterCapacitorUserNote", typeof(string), typeof(OutputLCFilter));

        /// <summary>
        /// CocfDerated, like CobfDerated, is not written by the library pick handler.
        /// </summary>
        public static readonly DependencyProperty CocfAtHalfRatedProperty = DependencyProperty.Register("CocfAtHalfRated", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CocfAtFullRatedProperty = DependencyProperty.Register("CocfAtFullRated", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CocfAtNoVoltageProperty = DependencyProperty.Register("CocfAtNoVoltage", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CocfDeratedProperty = DependencyProperty.Register("CocfDerated", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CocfVoltageRatingProperty = DependencyProperty.Register("CocfVoltageRating", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Series filter inductance and its DC resistance. DCRs also sets the local-sense starting
        /// voltage in InitializeSettings and is passed to both preview calculations.
        /// </summary>
        public static readonly DependencyProperty LsProperty = DependencyProperty.Register("Ls", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty DCRsProperty = DependencyProperty.Register("DCRs", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Inductor description; it has no package field, and the user note is only loaded from the
        /// rail, never set by the pick handler.
        /// </summary>
        public static readonly DependencyProperty FilterInductorManufacturerProperty = DependencyProperty.Register("FilterInductorManufacturer", typeof(string), typeof(OutputLCFilter));
        public static readonly DependencyProperty FilterInductorPartNumberProperty = DependencyProperty.Register("FilterInductorPartNumber", typeof(string), typeof(OutputLCFilter));
        public static readonly DependencyProperty FilterInductorLengthProperty = DependencyProperty.Register("FilterInductorLength", typeof(double), typeof(OutputLCFilter), new PropertyMetadata());
        public static readonly DependencyProperty FilterInductorWidthProperty = DependencyProperty.Register("FilterInductorWidth", typeof(double), typeof(OutputLCFilter), new PropertyMetadata());
        public static readonly DependencyProperty FilterInductorHeightProperty = DependencyProperty.Register("FilterInductorHeight", typeof(double), typeof(OutputLCFilter), new PropertyMetadata());
        public static readonly DependencyProperty FilterInductorUserNoteProperty = DependencyProperty.Register("FilterInductorUserNote", typeof(string), typeof(OutputLCFilter));

        /// <summary>
        /// Enable flag and the two sense modes. The check-box handlers keep the modes exclusive by
        /// clearing one when the other is checked. Unchecking either box leaves both false, which
        /// SettingsValid rejects while the filter is enabled.
        /// </summary>
        public static readonly DependencyProperty OutputLCFilterEnabledProperty = DependencyProperty.Register("OutputLCFilterEnabled", typeof(bool), typeof(OutputLCFilter), new PropertyMetadata(false));
        public static readonly DependencyProperty OutputLCFilterSensingIsLocalProperty = DependencyProperty.Register("OutputLCFilterSensingIsLocal", typeof(bool), typeof(OutputLCFilter), new PropertyMetadata(false));
        public static readonly DependencyProperty OutputLCFilterSensingIsRemoteProperty = DependencyProperty.Register("OutputLCFilterSensingIsRemote", typeof(bool), typeof(OutputLCFilter), new PropertyMetadata(false));

        /// <summary>
        /// Preview results, rewritten every time UpdateCalculatedVout runs; the rest of the class
        /// only writes them.
        /// </summary>
        public static readonly DependencyProperty OutputVoltageRemoteActualProperty = DependencyProperty.Register("OutputVoltageRemoteActual", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty VoutRemoteRipplePkPkProperty = DependencyProperty.Register("VoutRemoteRipplePkPk", typeof(double), typeof(OutputLCFilter), new PropertyMetadata(Convert.ToDouble("0")));


        /// <summary>
        /// Scale factors held as int and float. The library handlers below use m and u, casting
        /// them to double before multiplying.
        /// </summary>
        const int k = 1000;
        const int Meg = 1000000;
        const float m = .001f;
        const float u = 1.0000001e-6f;
        const float na = 1.0000002e-9f;
        const float p = 1.0000002e-12f;

        /// <summary>
        /// Snapshot taken by SaveState and compared by SettingsChanged. It covers the enable and
        /// sense flags, each part's C/ESR/ESL/count or L/DCR, and each manufacturer and part
        /// number. Dimensions, package, notes and voltage-derating values are not snapshotted, so
        /// editing only those never enables Submit.
        /// </summary>
        bool OutputLCFilterEnabled_SavedSetting;
        bool OutputLCFilterSensingIsLocal_SavedSetting;
        bool OutputLCFilterSensingIsRemote_SavedSetting;

        double Cobf_SavedSetting;
        double ESRbf_SavedSetting;
        double ESLbf_SavedSetting;
        double Numbf_SavedSetting;
        string BulkFilterCapacitorManufacturer_SavedSetting;
        string BulkFilterCapacitorPartNumber_SavedSetting;

        double Cocf_SavedSetting;
        double ESRcf_SavedSetting;
        double ESLcf_SavedSetting;
        double Numcf_SavedSetting;
        string CeramicFilterCapacitorManufacturer_SavedSetting;
        string CeramicFilterCapacitorPartNumber_SavedSetting;
        double Ls_SavedSetting;
        double DCRs_SavedSetting;
        string FilterInductorManufacturer_SavedSetting;
        string FilterInductorPartNumber_SavedSetting;

        /// <summary>
        /// Builds only the XAML tree. outputRailData stays null and nothing is loaded, so the
        /// calculation paths depend on the constructor that takes a rail.
        /// </summary>
        public OutputLCFilter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rail being edited. Its circuitPara, icPara and intComponents supply the calculations; it
        /// is set once by the constructor and never replaced.
        /// </summary>
        OutputRailData outputRailData;

        /// <summary>
        /// Cached results of the last UpdateSubmitButtonStatus evaluation.
        /// </summary>
        bool settingsChanged = false;
        bool settingsValid = false;

        /// <summary>
        /// Stays false until the constructor finishes, so change handlers raised while loading skip
        /// the comparison and validation.
        /// </summary>
        bool initialized = false;


        /// <summary>
        /// Order matters. The copy must come first, because InitializeSettings reads the loaded
        /// sense flags and DCRs. The snapshot is taken after defaulting, and the flag is raised
        /// last.
        /// </summary>
        public OutputLCFilter(OutputRailData outRailData)
        {
            InitializeComponent();
            outputRailData = outRailData;

            GetSettingsFromOutputRailData();
            // May force local sense. Doing this before SaveState keeps that default from counting
            // as a user edit.
            InitializeSettings();
            // From here on, SettingsChanged measures edits against these values.
            SaveState();
            UpdateCalculatedVout();
            InitializeButtons();

            // Handlers that ran during the steps above only recomputed the preview; from now on
            // they also drive Submitbutton.
            initialized = true;
        }

        /// <summary>
        /// Gives the sense mode a default and seeds the Vout text box from the loaded rail values.
        /// </summary>
        void InitializeSettings()
        {
            // A rail with neither sense mode set starts as local sense. The saved copy is updated
            // too, and SaveState then records the same value.
            if (!OutputLCFilterSensingIsLocal && !OutputLCFilterSensingIsRemote)
            {
                OutputLCFilterSensingIsLocal = true;
                OutputLCFilterSensingIsLocal_SavedSetting = OutputLCFilterSensingIsLocal;
            }


            // Remote sense shows OutputVol as is; local sense subtracts the drop across DCRs. For
            // example, OutputVol 1.0, OutputCur 20 and DCRs 0.002 give 1.0 - 20 * 0.002 = 0.96.
            // The text uses the current culture's format, and this class sets it nowhere else.
            if (OutputLCFilterSensingIsRemote)
                VoutBVoltageTextBox.Text = outputRailData.OutputVol.ToString();
            else if (OutputLCFilterSensingIsLocal)
                VoutBVoltageTextBox.Text = (outputRailData.OutputVol - outputRailData.OutputCur * DCRs).ToString();                
        }


        /// <summary>
        /// Turns each library-pick button into a dashed blue outline. A Rectangle sized to the
        /// button becomes the VisualBrush used as its border. Transparent background and foreground
        /// hide the fill and content until the mouse handlers turn the foreground blue.
        /// </summary>
        void InitializeButtons()
        {
            # region first button
            ///////////////////////////// first button /////////////////////////////////////

            //create border only overlay for usercomponentbutton
            Rectangle DashRect;
            // The rectangle is never added to the visual tree and exists only as the brush's
            // visual. Dash lengths scale with stroke thickness, so a dash array of 3 at thickness
            // 2 gives 6-unit dashes and gaps.
            DashRect = new Rectangle();
            DashRect.StrokeThickness = 2;
            DashRect.Stroke = Brushes.Blue;
            DashRect.StrokeDashArray = new DoubleCollection { 3 };
            DashRect.Width = butSelectFilterL.Width;
            DashRect.Height = butSelectFilterL.Height;
            var DashRectBrush = new VisualBrush();
            DashRectBrush.Visual = DashRect;

            butSelectFilterL.BorderBrush = DashRectBrush;
            butSelectFilterL.Background = Brushes.Transparent;
            butSelectFilterL.Foreground = Brushes.Transparent;
            #endregion
            #region second button
            ///////////////////////////// second button /////////////////////////////////////

            //create border only overlay for usercomponentbutton
            Rectangle DashRect2;
            // Same construction for the ceramic button, using its own rectangle and brush.
            DashRect2 = new Rectangle();
            DashRect2.StrokeThickness = 2;
            DashRect2.Stroke = Brushes.Blue;
            DashRect2.StrokeDashArray = new DoubleCollection { 3 };
            DashRect2.Width = butSelectFilterCeramic.Width;
            DashRect2.Height = butSelectFilterCeramic.Height;
            var DashRectBrush2 = new VisualBrush();
            DashRectBrush2.Visual = DashRect2;

            butSelectFilterCeramic.BorderBrush = DashRectBrush2;
            butSelectFilterCeramic.Background = Brushes.Transparent;
            butSelectFilterCeramic.Foreground = Brushes.Transparent;
            #endregion
            #region third button
            ///////////////////////////// third button /////////////////////////////////////

            //create border only overlay for usercomponentbutton
            Rectangle DashRect3;
            // Same construction for the bulk button.
            DashRect3 = new Rectangle();
            DashRect3.StrokeThickness = 2;
            DashRect3.Stroke = Brushes.Blue;
            DashRect3.StrokeDashArray = new DoubleCollection { 3 };
            DashRect3.Width = butSelectFilterBulk.Width;
            DashRect3.Height = butSelectFilterBulk.Height;
            var DashRectBrush3 = new VisualBrush();
            DashRectBrush3.Visual = DashRect3;

            butSelectFilterBulk.BorderBrush = DashRectBrush3;
            butSelectFilterBulk.Background = Brushes.Transparent;
            butSelectFilterBulk.Foreground = Brushes.Transparent;
            #endregion
        }


        /// <summary>
        /// Copies every filter field from outputRailData into the dependency properties, including
        /// the dimension, package, note and derating values that the snapshot ignores. It is
        /// public, so calling it again overwrites unsaved edits with the rail's values without
        /// retaking the snapshot.
        /// </summary>
        public void GetSettingsFromOutputRailData()
        {
            OutputLCFilterEnabled = outputRailData.OutputLCFilterEnabled;
            OutputLCFilterSensingIsLocal = outputRailData.OutputLCFilterSensingIsLocal;
            OutputLCFilterSensingIsRemote = outputRailData.OutputLCFilterSensingIsRemote;

            Cobf = outputRailData.Cobf;
            ESRbf = outputRailData.ESRbf;
            ESLbf = outputRailData.ESLbf;
            Numbf = outputRailData.Numbf;
            BulkFilterCapacitorManufacturer = outputRailData.BulkFilterCapacitorManufacturer;
            BulkFilterCapacitorPartNumber = outputRailData.BulkFilterCapacitorPartNumber;
            BulkFilterCapacitorLength = outputRailData.BulkFilterCapacitorLength;
            BulkFilterCapacitorWidth = outputRailData.BulkFilterCapacitorWidth;
            BulkFilterCapacitorHeight = outputRailData.BulkFilterCapacitorHeight;
            BulkFilterCapacitorPackage = outputRailData.BulkFilterCapacitorPackage;
            BulkFilterCapacitorUserNote = outputRailData.BulkFilterCapacitorUserNote;
            CobfAtHalfRated = outputRailData.CobfAtHalfRated;
            CobfAtFullRated = outputRailData.CobfAtFullRated;
            CobfAtNoVoltage = outputRailData.CobfAtNoVoltage;
            CobfDerated = outputRailData.CobfDerated;
            CobfVoltageRating = outputRailData.CobfVoltageRating;

            Cocf = outputRailData.Cocf;
            ESRcf = outputRailData.ESRcf;
            ESLcf = outputRailData.ESLcf;
            Numcf = outputRailData.Numcf;
            CeramicFilterCapacitorManufacturer = outputRailData.CeramicFilterCapacitorManufacturer;
            CeramicFilterCapacitorPartNumber = outputRailData.CeramicFilterCapacitorPartNumber;
            CeramicFilterCapacitorLength = outputRailData.CeramicFilterCapacitorLength;
            CeramicFilterCapacitorWidth = outputRailData.CeramicFilterCapacitorWidth;
            CeramicFilterCapacitorHeight = outputRailData.CeramicFilterCapacitorHeight;
            CeramicFilterCapacitorPackage = outputRailData.CeramicFilterCapacitorPackage;
            CeramicFilterCapacitorUserNote = outputRailData.CeramicFilterCapacitorUserNote;
            CocfAtHalfRated = outputRailData.CocfAtHalfRated;
            CocfAtFullRated = outputRailData.CocfAtFullRated;
            CocfAtNoVoltage = outputRailData.CocfAtNoVoltage;
            CocfDerated = outputRailData.CocfDerated;
            CocfVoltageRating = outputRailData.CocfVoltageRating;


            Ls = outputRailData.Ls;
            DCRs = outputRailData.DCRs;

            FilterInductorManufacturer = outputRailData.FilterInductorManufacturer;
            FilterInductorPartNumber = outputRailData.FilterInductorPartNumber;
            FilterInductorLength = outputRailData.FilterInductorLength;
            FilterInductorWidth = outputRailData.FilterInductorWidth;
            FilterInductorHeight = outputRailData.FilterInductorHeight;
            FilterInductorUserNote = outputRailData.FilterInductorUserNote;
        }

        /// <summary>
        /// Makes the current values the baseline for SettingsChanged. Only the compared subset is
        /// recorded; see the saved-setting fields.
        /// </summary>
        void SaveState()
        {
            OutputLCFilterEnabled_SavedSetting = OutputLCFilterEnabled;
            OutputLCFilterSensingIsLocal_SavedSetting = OutputLCFilterSensingIsLocal;
            OutputLCFilterSensingIsRemote_SavedSetting = OutputLCFilterSensingIsRemote;


            Cobf_SavedSetting = Cobf;
            ESRbf_SavedSetting = ESRbf;
            ESLbf_SavedSetting = ESLbf;
            Numbf_SavedSetting = Numbf;
            BulkFilterCapacitorManufacturer_SavedSetting = BulkFilterCapacitorManufacturer;
            BulkFilterCapacitorPartNumber_SavedSetting = BulkFilterCapacitorPartNumber;

            Cocf_SavedSetting = Cocf;
            ESRcf_SavedSetting = ESRcf;
            ESLcf_SavedSetting = ESLcf;
            Numcf_SavedSetting = Numcf;
            CeramicFilterCapacitorManufacturer_SavedSetting = CeramicFilterCapacitorManufacturer;
            CeramicFilterCapacitorPartNumber_SavedSetting = CeramicFilterCapacitorPartNumber;

            Ls_SavedSetting = Ls;
            DCRs_SavedSetting = DCRs;
            FilterInductorManufacturer_SavedSetting = FilterInductorManufacturer;
            FilterInductorPartNumber_SavedSetting = FilterInductorPartNumber;

        }

        /// <summary>
        /// Reads no check-box state itself, because UpdateSubmitButtonStatus works from the
        /// dependency properties.
        /// </summary>
        private void checkIsEnableOutputLCFilter_CheckChanged(object sender, RoutedEventArgs e)
        {
            UpdateSubmitButtonStatus();
        }
        private void checkIsLocalSense_CheckChanged(object sender, RoutedEventArgs e)
        {
            // Checking local clears remote, which in turn raises the remote box's change handler;
            // unchecking local leaves remote as it was.
            if (checkIsLocalSense.IsChecked == true)
                checkIsRemoteSense.IsChecked = false;

            UpdateSubmitButtonStatus();
        }
        private void checkIsRemoteSense_CheckChanged(object sender, RoutedEventArgs e)
        {
            // Mirror of the local-sense handler: checking remote clears local.
            if (checkIsRemoteSense.IsChecked == true)
                checkIsLocalSense.IsChecked = false;

            UpdateSubmitButtonStatus();
        }

        /// <summary>
        /// Shared handler for the filter text boxes. Every change reruns the comparison, the
        /// validation and the preview calculation.
        /// </summary>
        private void FilterTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateSubmitButtonStatus();           
        }

        /// <summary>
        /// Submit is enabled only when the values differ from the snapshot and pass SettingsValid.
        /// For example, typing a value back to its saved number disables Submit again. The preview
        /// is recomputed even before initialized is set.
        /// </summary>
        void UpdateSubmitButtonStatus()
        {
            if (initialized)
            {
                settingsChanged = SettingsChanged();  //ReTrigger circuit using new user entered component parameters if any changed
                // SettingsValid can clear OutputLCFilterEnabled. The comparison above has already
                // run, so it sees that change only on the next evaluation; the button still ends
                // up disabled this time because validation failed.
                settingsValid = SettingsValid();

                if (settingsChanged && settingsValid) //Ready to Submit
                {
                    Submitbutton.IsEnabled = true;
                }
                else Submitbutton.IsEnabled = false;
            }

            // Runs on every call, so the preview follows edits even while Submit stays disabled.
            // When a change was found, SettingsChanged has already recomputed once.
            UpdateCalculatedVout();
        }

        /// <summary>
        /// Returns true when any snapshotted field differs from its saved copy. Doubles compare
        /// exactly, so any difference at all counts. Strings compare by value, so null equals null
        /// but null differs from an empty string.
        /// </summary>
        bool SettingsChanged()
        {
            bool settingsChanged = false;

            if ((OutputLCFilterEnabled != OutputLCFilterEnabled_SavedSetting) ||
                (OutputLCFilterSensingIsLocal_SavedSetting != OutputLCFilterSensingIsLocal) ||
                (OutputLCFilterSensingIsRemote_SavedSetting != OutputLCFilterSensingIsRemote) ||
                (Cobf_SavedSetting != Cobf) ||
                (ESRbf_SavedSetting != ESRbf) ||
                (ESLbf_SavedSetting != ESLbf) ||
                (Numbf_SavedSetting != Numbf) ||
                (BulkFilterCapacitorManufacturer_SavedSetting != BulkFilterCapacitorManufacturer) ||
                (BulkFilterCapacitorPartNumber_SavedSetting != BulkFilterCapacitorPartNumber) ||
                (Cocf_SavedSetting != Cocf) ||
                (ESRcf_SavedSetting != ESRcf) ||
                (ESLcf_SavedSetting != ESLcf) ||
                (Numcf_SavedSetting != Numcf) ||
                (CeramicFilterCapacitorManufacturer_SavedSetting != CeramicFilterCapacitorManufacturer) ||
                (CeramicFilterCapacitorPartNumber_SavedSetting != CeramicFilterCapacitorPartNumber) ||
                (Ls_SavedSetting != Ls) ||
                (DCRs_SavedSetting != DCRs) ||
                (FilterInductorManufacturer_SavedSetting != FilterInductorManufacturer) ||
                (FilterInductorPartNumber_SavedSetting != FilterInductorPartNumber))
                settingsChanged = true;

            // Refreshes the preview as a side effect of the comparison, so calling this method
            // alone also updates OutputVoltageRemoteActual and VoutRemoteRipplePkPk.
            if (settingsChanged)
                UpdateCalculatedVout();

            return settingsChanged;
        }

        /// <summary>
        /// Computes both preview results. The stage ahead of the filter uses the rail's output
        /// capacitor bank, merged with the IC's internal output capacitors when those are fully
        /// specified.
        /// </summary>
        void UpdateCalculatedVout()
        {
            // Remote-point voltage from the enable and sense flags, the rail's nominal voltage and
            // current, and DCRs; the formula itself lives in circuitPara.
            OutputVoltageRemoteActual = outputRailData.circuitPara.CalcOutputVoltageRemoteActual(OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote, outputRailData.OutputVol, outputRailData.OutputCur, DCRs);

            // Starts from the rail's external output bank; these four stay in use unless the merge
            // below replaces them.
            double Cout0 = outputRailData.Coc;
            double ESRout0 = outputRailData.ESRc;
            double ESLout0 = outputRailData.ESLc;
            double Numout0 = outputRailData.Numc;

            var CoutPara = new Tuple<double, double, double, double>(Cout0, ESRout0, ESLout0, Numout0);

            // The merge needs the IC to report internal output capacitance and all four internal
            // values to be non-zero. For example, an internal ESL of 0 means the external bank is
            // used alone.
            if (outputRailData.icPara.HasInterOutputCap & (outputRailData.intComponents.IntOutputC != 0 && outputRailData.intComponents.IntOutputESR != 0 && outputRailData.intComponents.IntOutputESL != 0 && outputRailData.intComponents.IntOutputCNum != 0))
            {
                // Need to combine internal Cout (listed in lib_IC)  with External Output Filter Caps for output ripple calculation, provided variables are > 0
                CoutPara = outputRailData.circuitPara.CombineIntAndExtCoutAndReturnEquivParams(outputRailData.intComponents.IntOutputC, outputRailData.intComponents.IntOutputESR, outputRailData.intComponents.IntOutputESL, outputRailData.intComponents.IntOutputCNum, outputRailData.Coc, outputRailData.ESRc, outputRailData.ESLc, outputRailData.Numc);

                // Unpacks the equivalent bank in the tuple order capacitance, ESR, ESL, count,
                // matching how it was passed in.
                Cout0 = CoutPara.Item1;
                ESRout0 = CoutPara.Item2;
                ESLout0 = CoutPara.Item3;
                Numout0 = CoutPara.Item4;

            }

            // Ripple at the remote point from the rail's voltages, main inductor, switching
            // frequency and phase count, the output bank, the rail's bulk bank and every filter
            // property. The output banks are passed ESL before ESR, but the filter caps ESR before
            // ESL, so any new argument must match the callee's order exactly.
            VoutRemoteRipplePkPk = outputRailData.circuitPara.CalcVoutRemoteRipplePkPk(outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, Numout0, Cout0, ESLout0, ESRout0, outputRailData.Numb, outputRailData.Cob, outputRailData.ESLb, outputRailData.ESRb, OutputLCFilterEnabled, OutputLCFilterSensingIsLocal, OutputLCFilterSensingIsRemote, Cocf, ESRcf, ESLcf, Numcf, Cobf, ESRbf, ESLbf, Numbf, Ls, DCRs);

        }

        /// <summary>
        /// A disabled filter is always valid. An enabled one needs non-zero counts and capacitances
        /// among the two filter banks, plus a sense mode. Failing shows one message box, switches
        /// the filter off and recomputes.
        /// </summary>
        bool SettingsValid()
        {
            bool settingsValid = false;

            bool tempSettingsValid1 = true;
            bool tempSettingsValid2 = true;
            // Local to this call, so it limits popups to one per validation; every later failing
            // evaluation shows another.
            bool buzzWarningMessageAlreadyPlayed = false;

            if (OutputLCFilterEnabled)
            {
                // The count test and the capacitance test are independent. Numcf 2 with Cocf 0,
                // and Numbf 0 with Cobf 10e-6, passes, because neither pair is all zero.
                if (((Numcf == 0) && (Numbf == 0)) || ((Cocf == 0) && (Cobf == 0)))
                {
                    tempSettingsValid1 = false;
                    if (!buzzWarningMessageAlreadyPlayed) // So as to avoid Multiple popups
                    {
                        MessageBox.Show("Please Enter At Least One Filter Cap to Enable L/C Filter", "Incomplete Filter Capacitance Entries", MessageBoxButton.OK);
                        buzzWarningMessageAlreadyPlayed = true;
                    }
                }
                // Reachable because unchecking a sense box never checks the other. The message is
                // skipped when the capacitance message already appeared in this call.
                if (!OutputLCFilterSensingIsRemote && !OutputLCFilterSensingIsLocal)
                {
                    tempSettingsValid2 = false;
                    if (!buzzWarningMessageAlreadyPlayed) // So as to avoid Multiple popups
                    {
                        MessageBox.Show("Please select Vout Sense / Feedback Option (Local or Remote) to Enable L/C Filter", "Feedback Option Not Selected", MessageBoxButton.OK);
                        buzzWarningMessageAlreadyPlayed = true;
                    }
                }

                if (tempSettingsValid1 && tempSettingsValid2)
                    settingsValid = true;
                else
                {
                    settingsValid = false;
                    // If the saved state had the filter enabled, the next comparison sees this as
                    // a change. That disabled state is valid, so Submit can then be enabled to
                    // save the filter off.
                    OutputLCFilterEnabled = false;
                    UpdateCalculatedVout(); // So, that only allow disable is now possible 
                }
            }
            else settingsValid = true; // i.e., don't care, when not enabled

            return settingsValid;
        }


        /// <summary>
        /// Rebases the comparison on the current values, so later edits are measured from here.
        /// This method writes nothing to outputRailData, and buttonSavePressed stays true for the
        /// rest of the window's life.
        /// </summary>
        private void Savebutton_Click(object sender, RoutedEventArgs e)
        {
            SaveState();
            // Stays disabled until an edit moves a compared value away from the new snapshot.
            Submitbutton.IsEnabled = false;
            buttonSavePressed = true;
        }

        /// <summary>
        /// Closes without touching the snapshot or outputRailData; buttonSavePressed keeps whatever
        /// an earlier save set.
        /// </summary>
        private void Cancelbutton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Modal inductor pick; a cancelled or closed dialog leaves every property untouched. On
        /// OK, inductance is scaled by u and DCR by m, so 4.7 and 2.5 become about 4.7e-6 and
        /// 0.0025.
        /// </summary>
        private void butSelectFilterL_Click(object sender, RoutedEventArgs e)
        {
            InductorLibraryWindow InductorSelWindow = new InductorLibraryWindow("OutputLCFilterInductors", outputRailData);
            InductorSelWindow.ShowDialog();

            if (InductorSelWindow.DialogResult == true)
            {
                // The new Inductorpara is replaced at once by the window's selectedInductor, so
                // only that object's values are read.
                Inductorpara SelectedInductor = new Inductorpara();
                SelectedInductor = InductorSelWindow.selectedInductor;

                Ls = SelectedInductor.Inductance * (double)u;
                DCRs = SelectedInductor.DCR * (double)m;
                FilterInductorPartNumber = SelectedInductor.PartName;
                FilterInductorManufacturer = SelectedInductor.Vendor;
                // Dimensions are copied unscaled and, not being snapshotted, do not by themselves
                // enable Submit.
                FilterInductorLength = SelectedInductor.Length;
                FilterInductorWidth = SelectedInductor.Width;
                FilterInductorHeight = SelectedInductor.Height;
            }
        }

        /// <summary>
        /// Same modal pattern for the ceramic bank, with the library filtered by the CERAMIC and
        /// Output arguments. Numcf and CocfDerated are not set here and keep their previous values.
        /// </summary>
        private void butSelectFilterCeramic_Click(object sender, RoutedEventArgs e)
        {
            CapacitorLibraryWindow CapacitorSelWindow = new CapacitorLibraryWindow("OutputLCFilterCapacitors", outputRailData, "CERAMIC", "Output");
            CapacitorSelWindow.ShowDialog();

            if (CapacitorSelWindow.DialogResult == true)
            {
                Capacitorpara SelectedCapacitor = new Capacitorpara();
                SelectedCapacitor = CapacitorSelWindow.selectedCapacitor;

                // Capacitance times u, ESR times m, and ESL times m times u (about 1e-9). For
                // example, 22, 5 and 0.4 become about 22e-6, 0.005 and 0.4e-9.
                Cocf = SelectedCapacitor.Capacitance * (double)u;
                ESRcf = SelectedCapacitor.ESR * (double)m;
                ESLcf = SelectedCapacitor.ESL * ((double)m * u);
                CeramicFilterCapacitorManufacturer = SelectedCapacitor.Vendor;
                CeramicFilterCapacitorPartNumber = SelectedCapacitor.PartName;
                CeramicFilterCapacitorLength = SelectedCapacitor.Length;
                CeramicFilterCapacitorWidth = SelectedCapacitor.Width;
                CeramicFilterCapacitorHeight = SelectedCapacitor.Height;
                CeramicFilterCapacitorPackage = SelectedCapacitor.CaseSize;

                // These capacitances and the voltage rating are copied without scaling, unlike
                // Cocf.
                CocfAtHalfRated = SelectedCapacitor.CapacitanceAtHalfRatedVoltage;
                CocfAtFullRated = SelectedCapacitor.CapacitanceAtFullRatedVoltage;
                CocfAtNoVoltage = SelectedCapacitor.CapacitanceAtNoVoltage;
                CocfVoltageRating = SelectedCapacitor.VoltageRating;
            }
        }
        

        /// <summary>
        /// Bulk counterpart of the ceramic pick, with the library filtered by BULK; Numbf and
        /// CobfDerated keep their previous values.
        /// </summary>
        private void butSelectFilterBulk_Click(object sender, RoutedEventArgs e)
        {
            CapacitorLibraryWindow CapacitorSelWindow = new CapacitorLibraryWindow("OutputLCFilterCapacitors", outputRailData, "BULK", "Output");
            CapacitorSelWindow.ShowDialog();

            if (CapacitorSelWindow.DialogResult == true)
            {
                Capacitorpara SelectedCapacitor = new Capacitorpara();
                SelectedCapacitor = CapacitorSelWindow.selectedCapacitor;

                // Same scaling as the ceramic bank, so Cobf, ESRbf and ESLbf share the units of
                // the rail values they are combined with in the ripple calculation.
                Cobf = SelectedCapacitor.Capacitance * (double)u;
                ESRbf = SelectedCapacitor.ESR * (double)m;
                ESLbf = SelectedCapacitor.ESL * ((double)m * u);
                BulkFilterCapacitorManufacturer = SelectedCapacitor.Vendor;
                BulkFilterCapacitorPartNumber = SelectedCapacitor.PartName;
                BulkFilterCapacitorLength = SelectedCapacitor.Length;
                BulkFilterCapacitorWidth = SelectedCapacitor.Width;
                BulkFilterCapacitorHeight = SelectedCapacitor.Height;
                BulkFilterCapacitorPackage = SelectedCapacitor.CaseSize;

                // Copied unscaled, as for the ceramic part.
                CobfAtHalfRated = SelectedCapacitor.CapacitanceAtHalfRatedVoltage;
                CobfAtFullRated = SelectedCapacitor.CapacitanceAtFullRatedVoltage;
                CobfAtNoVoltage = SelectedCapacitor.CapacitanceAtNoVoltage;
                CobfVoltageRating = SelectedCapacitor.VoltageRating;
            }
        }

        /// <summary>
        /// Shows the button content in blue while the pointer is over it; MouseLeave restores the
        /// transparent foreground set in InitializeButtons.
        /// </summary>
        private void butSelectFilterL_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            butSelectFilterL.Foreground = Brushes.Blue;
        }

        private void butSelectFilterL_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            butSelectFilterL.Foreground = Brushes.Transparent;
        }

        /// <summary>
        /// Same hover reveal for the ceramic button.
        /// </summary>
        private void butSelectFilterCeramic_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            butSelectFilterCeramic.Foreground = Brushes.Blue;
        }

        private void butSelectFilterCeramic_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            butSelectFilterCeramic.Foreground = Brushes.Transparent;
        }

        /// <summary>
        /// Same hover reveal for the bulk button.
        /// </summary>
        private void butSelectFilterBulk_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            butSelectFilterBulk.Foreground = Brushes.Blue;
        }

        private void butSelectFilterBulk_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            butSelectFilterBulk.Foreground = Brushes.Transparent;
        }


        /// <summary>
        /// Parses user text into a (success, value) pair under a named culture, with fallbacks
        /// tried in order: empty text, any text containing OPEN, then separator rewriting for
        /// non-US cultures. A culture name the system does not know makes GetCultureInfo throw
        /// rather than return false.
        /// </summary>
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(Object Expression, string cultureInfo)
        {
            // The first attempt uses NumberStyles.Any, which accepts the culture's group and
            // decimal separators, currency symbol, exponent and surrounding whitespace.
            var result = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out double num);

            if (!result)
            {
                // Empty input, including a null Expression, which Convert.ToString turns into an
                // empty string, is accepted as 0.
                if (Convert.ToString(Expression) == "")
                {
                    num = 0;
                    result = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Any text containing OPEN in any letter case, such as open or OPEN CKT, is
                    // accepted as 10 * MILLION = 1e7.
                    const double MILLION = 1000000;
                    num = 10 * MILLION;
                    result = true;
                }
                else if (cultureInfo != "en-US")
                {
                    // Rewrites commas and apostrophes as dots and parses as invariant. Under
                    // de-DE, 1'5 fails the first parse, becomes 1.5 and yields 1.5. 1'234,5
                    // becomes 1.234.5, which fails, so the result stays false.
                    string g1 = @"'";
                    string comma = @",";
                    string dot = @".";
                    string expConvert = Convert.ToString(Expression);
                    expConvert = expConvert.Replace(comma, dot).Replace(g1, dot);

                    double.TryParse(expConvert, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double convNum);
                    // A converted value of exactly 0 is treated as failure. For example, 0'0
                    // becomes 0.0, parses as 0 and leaves the pair (false, 0).
                    if (convNum != 0)
                    {
                        num = convNum;
                        result = true;
                    }
                }
            }

            // When every step fails, the value is the 0 left by the failed TryParse.
            return new Tuple<bool, double>(result, num);
        }

        private string ConvertAPossibleEuropeanNumberToEnglishFormat(string valueString)
        {
            double dblVal = Convert.ToDouble(valueString);

            bool needsSigned = false;

            // A negative value is rebuilt from its absolute value, so the sign is handled only by
            // the prefix added at the end.
            if (dblVal < 0)
            {
                valueString = Convert.ToString(Math.Abs(dblVal));
                needsSigned = true;
            }

            // The Math.Abs text above was produced in the current culture, so parsing it back with
            // the same culture reads it consistently.
            Double.TryParse(valueString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out double result);
            string returnVal;

            if (!needsSigned)
                returnVal = result.ToString(CultureInfo.GetCultureInfo("en-US"));
            else
                returnVal = "-" + result.ToString(CultureInfo.GetCultureInfo("en-US"));

            return returnVal;
        }

        /// <summary>
        /// Plain CLR wrapper. WPF bindings and styles set the registered property directly,
        /// bypassing these accessors, so logic placed in a setter here or below would not run for
        /// them.
        /// </summary>
        public bool buttonSavePressed
        {
            get { return (bool)GetValue(buttonSavePressedProperty); }
            set { SetValue(buttonSavePressedProperty, value); }
        }

        /// <summary>
        /// Bulk capacitance, scaled by u when picked from the library; compared exactly in
        /// SettingsChanged and tested against 0 in SettingsValid.
        /// </summary>
        public double Cobf
        {
            get { return (double)GetValue(CobfProperty); }
            set { SetValue(CobfProperty, value); }
        }

        public double ESRbf
        {
            get { return (double)GetValue(ESRbfProperty); }
            set { SetValue(ESRbfProperty, value); }
        }

        public double ESLbf
        {
            get { return (double)GetValue(ESLbfProperty); }
            set { SetValue(ESLbfProperty, value); }
        }

        /// <summary>
        /// Bulk count held as a double and tested against 0 exactly.
        /// </summary>
        public double Numbf
        {
            get { return (double)GetValue(NumbfProperty); }
            set { SetValue(NumbfProperty, value); }
        }

        public string BulkFilterCapacitorManufacturer
        {
            get { return (string)GetValue(BulkFilterCapacitorManufacturerProperty); }
            set { SetValue(BulkFilterCapacitorManufacturerProperty, value); }
        }

        public string BulkFilterCapacitorPartNumber
        {
            get { return (string)GetValue(BulkFilterCapacitorPartNumberProperty); }
            set { SetValue(BulkFilterCapacitorPartNumberProperty, value); }
        }

        public double BulkFilterCapacitorLength
        {
            get { return (double)GetValue(BulkFilterCapacitorLengthProperty); }
            set { SetValue(BulkFilterCapacitorLengthProperty, value); }
        }

        public double BulkFilterCapacitorWidth
        {
            get { return (double)GetValue(BulkFilterCapacitorWidthProperty); }
            set { SetValue(BulkFilterCapacitorWidthProperty, value); }
        }

        public double BulkFilterCapacitorHeight
        {
            get { return (double)GetValue(BulkFilterCapacitorHeightProperty); }
            set { SetValue(BulkFilterCapacitorHeightProperty, value); }
        }

        public string BulkFilterCapacitorPackage
        {
            get { return (string)GetValue(BulkFilterCapacitorPackageProperty); }
            set { SetValue(BulkFilterCapacitorPackageProperty, value); }
        }

        public string BulkFilterCapacitorUserNote
        {
            get { return (string)GetValue(BulkFilterCapacitorUserNoteProperty); }
            set { SetValue(BulkFilterCapacitorUserNoteProperty, value); }
        }

        public double CobfAtHalfRated
        {
            get { return (double)GetValue(CobfAtHalfRatedProperty); }
            set { SetValue(CobfAtHalfRatedProperty, value); }
        }

        public double CobfAtFullRated
        {
            get { return (double)GetValue(CobfAtFullRatedProperty); }
            set { SetValue(CobfAtFullRatedProperty, value); }
        }

        public double CobfAtNoVoltage
        {
            get { return (double)GetValue(CobfAtNoVoltageProperty); }
            set { SetValue(CobfAtNoVoltageProperty, value); }
        }

        public double CobfDerated
        {
            get { return (double)GetValue(CobfDeratedProperty); }
            set { SetValue(CobfDeratedProperty, value); }
        }

        public double CobfVoltageRating
        {
            get { return (double)GetValue(CobfVoltageRatingProperty); }
            set { SetValue(CobfVoltageRatingProperty, value); }
        }

        /// <summary>
        /// Ceramic capacitance, scaled like Cobf and checked the same way.
        /// </summary>
        public double Cocf
        {
            get { return (double)GetValue(CocfProperty); }
            set { SetValue(CocfProperty, value); }
        }

        public double ESRcf
        {
            get { return (double)GetValue(ESRcfProperty); }
            set { SetValue(ESRcfProperty, value); }
        }

        public double ESLcf
        {
            get { return (double)GetValue(ESLcfProperty); }
            set { SetValue(ESLcfProperty, value); }
        }

        /// <summary>
        /// Ceramic count held as a double and tested against 0 exactly.
        /// </summary>
        public double Numcf
        {
            get { return (double)GetValue(NumcfProperty); }
            set { SetValue(NumcfProperty, value); }
        }

        public string CeramicFilterCapacitorManufacturer
        {
            get { return (string)GetValue(CeramicFilterCapacitorManufacturerProperty); }
            set { SetValue(CeramicFilterCapacitorManufacturerProperty, value); }
        }

        public string CeramicFilterCapacitorPartNumber
        {
            get { return (string)GetValue(CeramicFilterCapacitorPartNumberProperty); }
            set { SetValue(CeramicFilterCapacitorPartNumberProperty, value); }
        }

        public double CeramicFilterCapacitorLength
        {
            get { return (double)GetValue(CeramicFilterCapacitorLengthProperty); }
            set { SetValue(CeramicFilterCapacitorLengthProperty, value); }
        }

        public double CeramicFilterCapacitorWidth
        {
            get { return (double)GetValue(CeramicFilterCapacitorWidthProperty); }
            set { SetValue(CeramicFilterCapacitorWidthProperty, value); }
        }

        public double CeramicFilterCapacitorHeight
        {
            get { return (double)GetValue(CeramicFilterCapacitorHeightProperty); }
            set { SetValue(CeramicFilterCapacitorHeightProperty, value); }
        }

        public string CeramicFilterCapacitorPackage
        {
            get { return (string)GetValue(CeramicFilterCapacitorPackageProperty); }
            set { SetValue(CeramicFilterCapacitorPackageProperty, value); }
        }

        public string CeramicFilterCapacitorUserNote
        {
            get { return (string)GetValue(CeramicFilterCapacitorUserNoteProperty); }
            set { SetValue(CeramicFilterCapacitorUserNoteProperty, value); }
        }

        public double CocfAtHalfRated
        {
            get { return (double)GetValue(CocfAtHalfRatedProperty); }
            set { SetValue(CocfAtHalfRatedProperty, value); }
        }

        public double CocfAtFullRated
        {
            get { return (double)GetValue(CocfAtFullRatedProperty); }
            set { SetValue(CocfAtFullRatedProperty, value); }
        }

        public double CocfAtNoVoltage
        {
            get { return (double)GetValue(CocfAtNoVoltageProperty); }
            set { SetValue(CocfAtNoVoltageProperty, value); }
        }

        public double CocfDerated
        {
            get { return (double)GetValue(CocfDeratedProperty); }
            set { SetValue(CocfDeratedProperty, value); }
        }

        public double CocfVoltageRating
        {
            get { return (double)GetValue(CocfVoltageRatingProperty); }
            set { SetValue(CocfVoltageRatingProperty, value); }
        }

        /// <summary>
        /// Filter inductance, scaled by u when picked; used only by the ripple calculation and the
        /// change comparison.
        /// </summary>
        public double Ls
        {
            get { return (double)GetValue(LsProperty); }
            set { SetValue(LsProperty, value); }
        }

        /// <summary>
        /// Filter DC resistance, scaled by m when picked. It sets the starting Vout text and feeds
        /// both preview calculations.
        /// </summary>
        public double DCRs
        {
            get { return (double)GetValue(DCRsProperty); }
            set { SetValue(DCRsProperty, value); }
        }

        public string FilterInductorManufacturer
        {
            get { return (string)GetValue(FilterInductorManufacturerProperty); }
            set { SetValue(FilterInductorManufacturerProperty, value); }
        }

        public string FilterInductorPartNumber
        {
            get { return (string)GetValue(FilterInductorPartNumberProperty); }
            set { SetValue(FilterInductorPartNumberProperty, value); }
        }

        public double FilterInductorLength
        {
            get { return (double)GetValue(FilterInductorLengthProperty); }
            set { SetValue(FilterInductorLengthProperty, value); }
        }

        public double FilterInductorWidth
        {
            get { return (double)GetValue(FilterInductorWidthProperty); }
            set { SetValue(FilterInductorWidthProperty, value); }
        }

        public double FilterInductorHeight
        {
            get { return (double)GetValue(FilterInductorHeightProperty); }
            set { SetValue(FilterInductorHeightProperty, value); }
        }

        public string FilterInductorUserNote
        {
            get { return (string)GetValue(FilterInductorUserNoteProperty); }
            set { SetValue(FilterInductorUserNoteProperty, value); }
        }

        /// <summary>
        /// Changed by the user and also cleared by SettingsValid when an enabled filter is
        /// incomplete.
        /// </summary>
        public bool OutputLCFilterEnabled
        {
            get { return (bool)GetValue(OutputLCFilterEnabledProperty); }
            set { SetValue(OutputLCFilterEnabledProperty, value); }
        }

        /// <summary>
        /// With its remote counterpart, decides which Vout text InitializeSettings shows and which
        /// sense path the calculations take.
        /// </summary>
        public bool OutputLCFilterSensingIsLocal
        {
            get { return (bool)GetValue(OutputLCFilterSensingIsLocalProperty); }
            set { SetValue(OutputLCFilterSensingIsLocalProperty, value); }
        }

        public bool OutputLCFilterSensingIsRemote
        {
            get { return (bool)GetValue(OutputLCFilterSensingIsRemoteProperty); }
            set { SetValue(OutputLCFilterSensingIsRemoteProperty, value); }
        }

        /// <summary>
        /// Written by UpdateCalculatedVout from the current flags and DCRs.
        /// </summary>
        public double OutputVoltageRemoteActual
        {
            get { return (double)GetValue(OutputVoltageRemoteActualProperty); }
            set { SetValue(OutputVoltageRemoteActualProperty, value); }
        }

        /// <summary>
        /// Written by UpdateCalculatedVout after the optional internal-capacitor merge.
        /// </summary>
        public double VoutRemoteRipplePkPk
        {
            get { return (double)GetValue(VoutRemoteRipplePkPkProperty); }
            set { SetValue(VoutRemoteRipplePkPkProperty, value); }
        }

    }
}
