/*
 * Runs the program's start window. On construction it checks install and sync state from
 * application settings and applies the look for the release type. It may then open a part search
 * or a saved design named by a startup argument. Saved .ltpc designs are XML: each reader method
 * reloads the file through LoadSerializedDataFromFile, maps child elements onto object properties
 * by reflection in DeserializeXmlToClass, and the results go to a DesignWindow. GetPartInfo must
 * run before the rail migration and the IC list reads, because it fills the part-capability fields
 * those steps test. The sync commands refresh an updater, verify a web login and record the sync
 * date, and that date drives the expiry and reminder prompts.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Data.Objects;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using System.IO;
using System.IO.Packaging;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Numerics;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Microsoft.Win32;

using System.Windows.Media.Imaging;
using System.Net;
using System.Text;
using System.Globalization;
using System.Collections.Specialized;


namespace GalroNia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Registered dependency property that backs ReleaseVersionChanged, with false as its
        /// default. Storing it in the WPF property system lets XAML bindings, triggers and styles
        /// observe changes to the value.
        /// </summary>
        public static readonly DependencyProperty ReleaseVersionChangedProperty = DependencyProperty.Register("ReleaseVersionChanged", typeof(bool), typeof(MainWindow), new PropertyMetadata(false));
        /// <summary>
        /// CLR wrapper for the dependency property. It must do nothing beyond GetValue and
        /// SetValue, because WPF bindings and XAML set the value through the property system
        /// directly and never call this wrapper.
        /// </summary>
        public bool ReleaseVersionChanged
        {
            get { return (bool)GetValue(ReleaseVersionChangedProperty); }
            set { SetValue(ReleaseVersionChangedProperty, value); }
        }


        /// <summary>
        /// The part capability flags and sizes below are filled by GetPartInfo from the part's
        /// database rows and keep those values until the next design is opened. isGeneric and the
        /// two Adjustable flags decide whether saved IcPara and IcAbsMax lists are read from a
        /// design file.
        /// </summary>
        private bool isGeneric;
        private bool isVrefAdjustable;
        private bool isVdrAdjustable;
        
        /// <summary>
        /// True when the part's PartList row marks it as synchronous.
        /// appendAnyConverterSpecDataToOutputRailData copies sync-FET data into the rails only when
        /// this is set.
        /// </summary>
        private bool supportsSynchronousSyncFet;
        private double VoutNum;
        /// <summary>
        /// Programming-type codes read from the part's IcParameter row; GetPartInfo narrows both to
        /// short before storing them here.
        /// </summary>
        private int IoutProgType;
        private int VoutProgType;

        /// <summary>
        /// Feature switches read from the IcParameter row. Each goes through Convert.ToBoolean, so
        /// a null column becomes false rather than throwing.
        /// </summary>
        private bool HasInputCurrentSensing;
        private bool HasOutputCurrentSensing;
        private bool HasInputUVLOFeatureShown;
        private bool HasInputOVLOFeatureShown;
        private bool HasOutputOVThresholdFeatureShown;
        /// <summary>
        /// When true, a single-output design whose first rail has more than one phase loads the
        /// part's PARA config file instead of the plain one; see LoadFileToDesignWindow.
        /// </summary>
        private bool ParaConfigForThisPart;
        private bool HasSelectableGm;

        private double partLength;
        private double partWidth;
        private double partHeight;
        private double PartPhasesNum;
        /// <summary>
        /// When true, the migration of data from old save files is skipped for every rail, so each
        /// rail keeps only the FET data its own XML held.
        /// </summary>
        private bool HasInterMOSFET;




        /// <summary>
        /// Returns the suffix that selects the IcParameter row for a part's operating mode. The
        /// suffix is empty for any topology except the exact string Buck-Boost. For Buck-Boost it
        /// compares the highest of the four output voltages with the nominal input voltage.
        /// </summary>
        private string GetOperatingModeAppend(ConverterSpec convSpec, string partTopology)
        {
            double Vin = convSpec.NomVin;
            double MaxVout = 0;
            string ModeAppend = "";
            if (partTopology == "Buck-Boost")
            {
                // Reads OutputVol1 to OutputVol4 by reflection. ConverterSpec must expose all four
                // as public readable properties, or GetProperty returns null and the chained call
                // throws. Each value is converted to double before the comparison.
                for (int i = 0; i < 4; i++)
                {
                    String iPlusOne = (i + 1).ToString();
                    double Vout = Convert.ToDouble(typeof(ConverterSpec).GetProperty("OutputVol" + iPlusOne).GetGetMethod().Invoke(convSpec, null));
                    
                    if (Vout > MaxVout) MaxVout = Vout;
                }

                // MaxVout starts at 0, so all-zero or negative outputs give 0 < Vin and select
                // _Buck for any positive input. An output exactly equal to Vin selects _Boost.
                // Example: Vin 12 with outputs 5, 3.3, 0, 0 gives a maximum of 5 and _Buck;
                // outputs 15, 5, 0, 0 give _Boost.
                if (MaxVout < Vin) ModeAppend = "_Buck";
                else ModeAppend = "_Boost";
            }

            return ModeAppend;
        }


        /// <summary>
        /// Loads the part's capability fields in two lookups. The first reads the PartList row by
        /// plain part name, which also supplies the topology. The second reads the IcParameter row
        /// by the part name plus the operating-mode suffix that the topology makes possible. Every
        /// field assigned here is read later by the load paths, the rail migration or
        /// LoadFileToDesignWindow.
        /// </summary>
        private void GetPartInfo(ConverterSpec convSpec)
        {
            string partName = convSpec.PartName;

            // Opens a data context for this call only. Both deferred queries below run against it
            // through First, which is why they must be evaluated before the Dispose at the end.
            PrideDor db1 = new PrideDor();

            Debug.WriteLine("*** PartName -- " + partName);
            Debug.WriteLine("*** OutputNum -- " + convSpec.OutputNum);
            // First throws InvalidOperationException when no PartList row matches partName, so the
            // part must exist in the database before a design that uses it can be loaded.
            PartList partList = (from Part in GetPartList(db1, partName)
                                     select Part).First();

            string Topology = partList.Topology;
            
            // IsGeneric is read through .Value, so a null in that column throws
            // InvalidOperationException. The columns that go through Convert below turn null into
            // false or 0 instead.
            isGeneric = partList.IsGeneric.Value;
            supportsSynchronousSyncFet = Convert.ToBoolean(partList.Synchronous);

            VoutNum = Convert.ToDouble(partList.VoutNum);
            
            ParaConfigForThisPart = Convert.ToBoolean(partList.ParaConfig);

            partLength = Convert.ToDouble(partList.Length);
            partWidth = Convert.ToDouble(partList.Width);
            partHeight = Convert.ToDouble(partList.Height);
            PartPhasesNum = Convert.ToDouble(partList.PhasesNum);

            // The suffix is needed because a Buck-Boost part keeps one IcParameter row per
            // operating mode. Example: for part P whose highest output is below NomVin, the search
            // name is P_Buck; any other topology searches for just P.
            string operatingMode = GetOperatingModeAppend(convSpec, Topology);
            string partSearchName = partName + operatingMode;

            Debug.WriteLine("Searching Part Info - " + partSearchName);
            // First again requires a matching row. A Buck-Boost part that lacks the suffixed row
            // throws here, even though its PartList row was found.
            IcParameter icParameterEntity = (from icp in GetIcPara(db1, partSearchName) select icp).First();
            

            //Get Feature Control Column Info
            IoutProgType = (short)icParameterEntity.IoutProgType.Value;

            // Both programming types come from nullable columns read through .Value, so a null
            // column throws here instead of defaulting.
            VoutProgType = (short)icParameterEntity.VoutProgType.Value;

            // Convert.ToBoolean returns false for a null column, so a feature the database leaves
            // blank is treated as absent.
            HasInputCurrentSensing = Convert.ToBoolean(icParameterEntity.HasInputCurrentSensing);

            HasOutputCurrentSensing = Convert.ToBoolean(icParameterEntity.HasOutputCurrentSensing);
            HasInterMOSFET = Convert.ToBoolean(icParameterEntity.HasInterMOSFET);
            HasInputUVLOFeatureShown = Convert.ToBoolean(icParameterEntity.HasInputUVLOFeatureShown);

            HasInputOVLOFeatureShown = Convert.ToBoolean(icParameterEntity.HasInputOVLOFeatureShown);

            HasOutputOVThresholdFeatureShown = Convert.ToBoolean(icParameterEntity.HasOutputOVThresholdFeatureShown);

            HasSelectableGm = Convert.ToBoolean(icParameterEntity.HasSelectableGm);


            // Together with isGeneric, these two flags decide in each load path whether saved
            // IcPara and IcAbsMax lists are read from the file.
            isVrefAdjustable = Convert.ToBoolean(icParameterEntity.IsVrefAdjustable);
            isVdrAdjustable = Convert.ToBoolean(icParameterEntity.IsVdrAdjustable);

            db1.Dispose();
        }

        /// <summary>
        /// Switches only the calling thread's formatting culture and UI culture to en-US. Later
        /// Parse and ToString calls on that thread then use a period as the decimal separator,
        /// while other threads keep their own culture.
        /// </summary>
        private void setCultureOfEntireProgramToEnglish()
        {
            string cultureName = "en-US";
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(cultureName);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName);
        }



        /// <summary>
        /// Startup order matters here. InitializeComponent comes first because
        /// settingsForReleaseType writes to VersionLabel and the button panels. The sync reminder
        /// can run trySyncRelease, which itself ends by applying the release-type settings. The
        /// startup argument is acted on only after these checks have finished.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            checkIfNewInstallAndUpdateIfNecessary();
            checkLastUpdateToGiveASyncReleaseReminder();
            manageReleaseTypeSettings();

            // The startup argument is read from the application's Properties bag under this key.
            // The value PrineVo means a PrineVo tool has handed over search parameters, and any
            // value that contains .ltpc is treated as the path of a saved design.
            if (Application.Current.Properties["ArbitraryArgName"] != null)
            {
                if (Application.Current.Properties["ArbitraryArgName"].ToString() == "PrineVo")
                {
                    //if PrineVo II was opened initially
                    string fileName1 = AppDomain.CurrentDomain.BaseDirectory + "\\Program Resources\\Toolbox\\PrineVo II\\Temp\\Search.ltpc";

                    //if PrineVo III was opened initially
                    string fileName2 = AppDomain.CurrentDomain.BaseDirectory + "\\PrineVo III\\Temp\\Search.ltpc";

                    // Both hand-off locations are checked. The first one wins when both files
                    // exist, and when neither exists the load is reported as failed.
                    bool fileExists1 = File.Exists(fileName1);
                    bool fileExists2 = File.Exists(fileName2);
                    string fileName;
                    if (fileExists1)
                    {
                        fileName = fileName1;
                    }
                    else if (fileExists2)
                    {
                        fileName = fileName2;
                    }
                    else
                    {
                        fileName = null;
                    }


                    if (fileName != null)
                    {
                        var ArbitraryArgName = "PrineVo";
                        ConverterSpec convSpec = new ConverterSpec();

                        // Reads the ConverterSpec element of the hand-off file. If the file cannot
                        // be parsed, an error box appears and a default ConverterSpec comes back,
                        // and the search below runs on those defaults.
                        convSpec = mtdGetBasicConverterSpecFromPrineVo(fileName, ArbitraryArgName);

                        // The part search window receives this window, so it can work with the
                        // start window while the spec drives its search.
                        PartSearchWindow psw = new PartSearchWindow(convSpec, this);

                        // A nonzero UserEnteredPartNumber means the user named a specific part, so
                        // that lookup runs instead of the general parameter search. Either search
                        // runs before ShowDialog, so the results are ready when the dialog opens.
                        if (convSpec.UserEnteredPartNumber != 0)
                        {
                            psw.FindUserEnteredPartNumberButton_Search();
                        }
                        else
                        {
                            psw.SearchButton_Search();
                        }

                        psw.ShowDialog();

                        // The hand-off file is deleted only after the modal dialog closes. A later
                        // PrineVo hand-off therefore starts from a newly written file rather than
                        // finding this one again.
                        File.Delete(fileName);
                    }
                    else
                    {
                        MessageBox.Show("Loading of Parameters from PrineVo to GalroNia has failed");
                    }
                }
                else if (Application.Current.Properties["ArbitraryArgName"].ToString().Contains(".ltpc"))
                {
                    var savedFileName = Application.Current.Properties["ArbitraryArgName"].ToString();
                    // A design path given at startup goes through the same load sequence as the
                    // Open button, minus the file dialog.
                    OpenLTPDesignFromClickFile(savedFileName);
                }
            }


        }


        void mainWindow_MouseMove(object sender, MouseEventArgs e)
        {
        }


        /// <summary>
        /// Decides how the window is being closed by scanning the current call stack for
        /// Window.Close. A close started in code, such as the base.Close call in
        /// UpdateGalroNiaAndFilesFromMainServer, finds that frame, and WPF closes the window
        /// normally. A close from the title bar or Alt+F4 has no such frame, so the whole process
        /// is killed at once, which ends every other open window and skips any later shutdown code.
        /// </summary>
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            StackTrace stackTrace = new StackTrace();           // get call stack
            StackFrame[] stackFrames = stackTrace.GetFrames();  // get method calls (frames)

            // FirstOrDefault returns null when no frame belongs to Window.Close, so the flag is
            // true only for a close made in code.
            var isClosedByCloseMethod = !(stackFrames.FirstOrDefault(x => x.GetMethod() == typeof(Window).GetMethod("Close")) == null);

            if (!isClosedByCloseMethod)//isClosedByUser
            {
                var currentProcess = Process.GetCurrentProcess();
                currentProcess.Kill();
            }
        }

        /// <summary>
        /// Builds a new object of the same runtime type as Class and fills it from the child
        /// elements of xml whose names match its public properties. The Class argument supplies
        /// only the type: its values are not copied, and the result is always a fresh instance.
        /// Callers that pass in the previous result inside a loop therefore still get one separate
        /// object per element. Properties without a matching element keep whatever the
        /// parameterless constructor gives them, and that constructor must exist for
        /// Activator.CreateInstance.
        /// </summary>
        private object DeserializeXmlToClass(XElement xml, object Class)
        {
            //if XML contains Element Name = Class name

            Type ClassType = Class.GetType();
            object convertedClass = Activator.CreateInstance(ClassType);
            // Only public instance properties are returned, so private state of the target type is
            // never read from the file.
            PropertyInfo[] properties = ClassType.GetProperties();

            for (int i = 0; i < properties.Count(); i++)
            {
                // Elements are looked up by exact, case-sensitive name. When an element name
                // appears more than once, the first occurrence is used.
                if (xml.Element(properties[i].Name) != null)
                {
                    var parsedValue = new object();

                    //change the type of the input data from xml.element.value to the same type as the class' value type
                    if (properties[i].PropertyType.IsEnum)
                    {
                        // Only these three ConverterSpec enum types are parsed, ignoring case, so
                        // text that differs from a member name only in letter case still matches.
                        // Any other enum type, or text that none of them accepts, leaves
                        // parsedValue as a bare object, and the reflective setter then rejects it
                        // with an exception.
                        ConverterSpec.enumTopology topology;
                        ConverterSpec.enumOutputNum outputNum;
                        ConverterSpec.enumType PartType;

                        if (properties[i].PropertyType == typeof(ConverterSpec.enumTopology) && Enum.TryParse<ConverterSpec.enumTopology>(xml.Element(properties[i].Name).Value, true, out topology)) parsedValue = topology;
                        else if (properties[i].PropertyType == typeof(ConverterSpec.enumOutputNum) && Enum.TryParse<ConverterSpec.enumOutputNum>(xml.Element(properties[i].Name).Value, true, out outputNum)) parsedValue = outputNum;
                        else if (properties[i].PropertyType == typeof(ConverterSpec.enumType) && Enum.TryParse<ConverterSpec.enumType>(xml.Element(properties[i].Name).Value, true, out PartType)) parsedValue = PartType;
                        else { Debug.WriteLine("Enum not recognized"); }
                    }
                    else
                    {
                        // Every other property type goes through Convert.ChangeType with the
                        // invariant culture. Numbers in the file must therefore use a period as
                        // the decimal separator whatever the user's locale: "3.3" becomes 3.3 on
                        // every machine. Text that does not fit the target type throws
                        // FormatException and stops the whole read.
                        parsedValue = Convert.ChangeType(xml.Element(properties[i].Name).Value, (properties[i].PropertyType), CultureInfo.InvariantCulture);
                    }


                    //use a reflection method to set the property to the xml value...
                    object[] parsedValueObject = { parsedValue };
                    // Sets the value through the public setter by reflection. For a matched
                    // property without a public setter, GetSetMethod returns null and the call
                    // fails, so every property written to the file needs a public setter.
                    convertedClass.GetType().GetProperty(properties[i].Name).GetSetMethod().Invoke(convertedClass, parsedValueObject);
                }
            }

            return convertedClass;
        }



        /// <summary>
        /// Reads the ConverterSpec element from a PrineVo hand-off file in the same way as
        /// mtdGetSavedConverterSpec. Each element produces a fresh object, so the last
        /// ConverterSpec element in the file is the one returned. A file that fails to load or
        /// holds no such element yields a default-constructed spec.
        /// </summary>
        private ConverterSpec mtdGetBasicConverterSpecFromPrineVo(string fileName, string ArbitraryArgName)
        {
            string lastSavedFilesCultureInfo = "None";

            ConverterSpec convSpec = new ConverterSpec();

            // Returns null after showing an error box when the file is missing or is not valid
            // XML; the null check below then leaves the default spec in place.
            XElement savedDirectoryStructure = LoadSerializedDataFromFile(fileName);

            if (savedDirectoryStructure != null)
            {
                IEnumerable<XElement> convSpecsQuery =
                    from el in savedDirectoryStructure.Elements("ConverterSpecs").Elements("ConverterSpec")
                    select el;

                foreach (XElement converterSpecXML in convSpecsQuery)
                {
                    convSpec = (ConverterSpec)DeserializeXmlToClass(converterSpecXML, convSpec);

                    // Passes the culture name stored in the file back into the spec through
                    // UpdateCultureInfoLastSaved, right after the properties have been set from
                    // the XML.
                    convSpec.UpdateCultureInfoLastSaved(convSpec.LastSavedFilesCultureInfo);
                }
            }
            return convSpec;
        }

        /// <summary>
        /// Runs the expiry check before the UI settings, so that any downgrade the check makes is
        /// what the label and background then show.
        /// </summary>
        public void manageReleaseTypeSettings()
        {
            manageUpgradedReleaseForExpiringUpgrade();
            settingsForReleaseType();
        }
        /// <summary>
        /// Treats InitializedInstallationDate as a marker value. While InstallationDate still
        /// equals it, this is the first run of the installed version. Saving today's date makes the
        /// two differ, so the welcome box appears only once per installation.
        /// </summary>
        public void checkIfNewInstallAndUpdateIfNecessary()
        {
            DateTime InitialInstallDate = Properties.Settings.Default.InitializedInstallationDate;
            DateTime InstallDate = Properties.Settings.Default.InstallationDate;

            DateTime today = DateTime.Today;

            if (InstallDate == InitialInstallDate)
            {
                //This is just a version that has been installed for the first time.
                Properties.Settings.Default.InstallationDate = today;
                // Save persists the new date to the user settings, so the check does not fire
                // again on the next start.
                Properties.Settings.Default.Save();

                MessageBox.Show("New Install Or First Use Of Version Detected\n\nSync Release Recommended", "Welcome To GalroNia", MessageBoxButton.OK, MessageBoxImage.Information);
            }

        }


        /// <summary>
        /// Checks expiry for the FAE and Factory release types only, counting from the last
        /// recorded sync. With a duration of 90 days and a warning period of 14, a sync on day D
        /// warns from D+77 and expires after D+90, because both comparisons need today to be
        /// strictly later. On D+80 the warning branch reports 10 days left, on D+90 it still warns
        /// with 0 days, and on D+91 the expired branch downgrades.
        /// </summary>
        public void manageUpgradedReleaseForExpiringUpgrade()
        {
            string CurrentReleaseType = Properties.Settings.Default.ReleaseType;

            DateTime LastRecordedSyncDate = Properties.Settings.Default.LastRecordedSyncDate;
            int UpgradedReleaseTypeAccessDuration = Properties.Settings.Default.UpgradedReleaseTypeAccessDuration;
            DateTime UpgradedTypeExpirationOfRegistrationDate = LastRecordedSyncDate.AddDays(UpgradedReleaseTypeAccessDuration);

            DateTime today = DateTime.Today;
            int UpgradedReleaseTypeAccessWarningDuration = Properties.Settings.Default.UpgradedReleaseTypeAccessWarningDuration;
            // The warning starts the warning period's length before the expiry day, counted from
            // the same last sync date.
            DateTime UpgradedReleaseTypeAccessWarningDate = LastRecordedSyncDate.AddDays((UpgradedReleaseTypeAccessDuration - UpgradedReleaseTypeAccessWarningDuration));

            // Customer, or any other release type, skips both checks, so there is nothing to
            // expire.
            if ((CurrentReleaseType == "FAE") || (CurrentReleaseType == "Factory"))
            {
                if (DateTime.Compare(today, UpgradedTypeExpirationOfRegistrationDate) > 0)
                {
                    MessageBoxResult Result = MessageBox.Show("Upgraded Release Version (Non-Public Version) Registration has Expired, Version has been downgraded. To Upgrade Again Please Visit Intranet Site for New Installation Or Enter Your Intranet Login In the Toolbox Page User Settings", "Registration Expired", MessageBoxButton.OK, MessageBoxImage.Information);

                    if (Result == MessageBoxResult.OK)
                    {
                        // Downgrading re-enters manageReleaseTypeSettings. With the type now
                        // Customer, that inner call skips the expiry checks, so the recursion
                        // stops after one level.
                        downGradeReleaseType();
                    }
                }
                else if (DateTime.Compare(today, UpgradedReleaseTypeAccessWarningDate) > 0)
                {
                    // Whole days between today and the expiry day. The expired branch above
                    // guarantees today is not past expiry here, so the count is 0 or more.
                    TimeSpan TimeUntilDowngrade = UpgradedTypeExpirationOfRegistrationDate.Subtract(today);

                    string timeUntilDowngradeMsg = "Please Sync. Release to Verify Right to Continue Using\nUpgraded Version (Non-Public Version) of GalroNia." + "\n\n" + "Entering of Intranet Login Info. Again is Required." + "\n\n" + "Time Left Until Version Downgrade : " + TimeUntilDowngrade.Days + " Days";
                    MessageBoxResult Result = MessageBox.Show("Sync. Release Now?", TimeUntilDowngrade.Days + " Days Until Version Downgrade", MessageBoxButton.YesNo, MessageBoxImage.Question);

                    if (Result == MessageBoxResult.Yes)
                    {
                        // A sync that verifies the login stores today as the last sync date, which
                        // moves both the warning day and the expiry day forward.
                        trySyncRelease();
                    }
                }
            }

        }

        /// <summary>
        /// Sets the saved release type to Customer and persists it. It then reapplies the
        /// release-type checks and look, so the window shows the lower type at once.
        /// </summary>
        public void downGradeReleaseType()
        {
            string CurrentReleaseType = Properties.Settings.Default.ReleaseType;
            string DowngradeTo = "Customer";
            Properties.Settings.Default.ReleaseType = DowngradeTo;
            Properties.Settings.Default.Save();

            manageReleaseTypeSettings();

        }



        /// <summary>
        /// Applies the look for the saved release type. Every branch sets the same background
        /// image, yellow label colour and panel state: the old panel hidden and disabled, the new
        /// panel shown and enabled. The branches differ only in the version label text. Factory and
        /// FAE add an internal-use note, while Customer and any unrecognised value show the plain
        /// version.
        /// </summary>
        public void settingsForReleaseType()
        {

            string CurrentReleaseType = Properties.Settings.Default.ReleaseType;

            switch (CurrentReleaseType)
            {
                case ("Factory"):
                    {
                        ImageBrush BackgroundImage = new ImageBrush();
                        // Pack URI into the GalroNia assembly, so the image must be built into
                        // that assembly as a resource under Images.
                        BackgroundImage.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GalroNia;component/Images/Wallpaper3.jpg", UriKind.Absolute));
                        this.Background = BackgroundImage;

                        VersionLabel.Foreground = System.Windows.Media.Brushes.Yellow;
                        // The label text is "V", then the GalroNiaVer setting, then the fixed
                        // ".4.9". If the setting prints as 3, the Factory label reads "V3.4.9 -
                        // For Factory Internal Use Only".
                        VersionLabel.Content = "V" + Properties.Settings.Default.GalroNiaVer + ".4.9 - For Factory Internal Use Only";
                        // The old button panel is both hidden and disabled, so its buttons take no
                        // clicks or keyboard focus while the new panel is in use.
                        this.OldButtonsStackPanel.Visibility = System.Windows.Visibility.Hidden;
                        this.OldButtonsStackPanel.IsEnabled = false;
                        this.ButtonsStackPanel.Visibility = System.Windows.Visibility.Visible;
                        this.ButtonsStackPanel.IsEnabled = true;
                        break;
                    }

                case ("FAE"):
                    {

                        ImageBrush BackgroundImage = new ImageBrush();
                        BackgroundImage.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GalroNia;component/Images/Wallpaper3.jpg", UriKind.Absolute));
                        this.Background = BackgroundImage;

                        VersionLabel.Foreground = System.Windows.Media.Brushes.Yellow;
                        VersionLabel.Content = "V" + Properties.Settings.Default.GalroNiaVer + ".4.9 - For FAE Internal Use Only";
                        this.OldButtonsStackPanel.Visibility = System.Windows.Visibility.Hidden;
                        this.OldButtonsStackPanel.IsEnabled = false;
                        this.ButtonsStackPanel.Visibility = System.Windows.Visibility.Visible;
                        this.ButtonsStackPanel.IsEnabled = true;
                        break;
                    }
                case ("Customer"):
                    {
                        ImageBrush BackgroundImage = new ImageBrush();
                        BackgroundImage.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GalroNia;component/Images/Wallpaper3.jpg", UriKind.Absolute));
                        this.Background = BackgroundImage;

                        VersionLabel.Foreground = System.Windows.Media.Brushes.Yellow;
                        VersionLabel.Content = "V" + Properties.Settings.Default.GalroNiaVer + ".4.9 ";
                        this.OldButtonsStackPanel.Visibility = System.Windows.Visibility.Hidden;
                        this.OldButtonsStackPanel.IsEnabled = false;
                        this.ButtonsStackPanel.Visibility = System.Windows.Visibility.Visible;
                        this.ButtonsStackPanel.IsEnabled = true;
                        break;
                    }
                // An empty or unknown release type ends up here and looks exactly like Customer.
                // However, manageUpgradedReleaseForExpiringUpgrade and trySyncRelease treat such a
                // value as neither an upgraded type nor Customer.
                default:
                    {
                        ImageBrush BackgroundImage = new ImageBrush();
                        BackgroundImage.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GalroNia;component/Images/Wallpaper3.jpg", UriKind.Absolute));
                        this.Background = BackgroundImage;

                        VersionLabel.Foreground = System.Windows.Media.Brushes.Yellow;
                        VersionLabel.Content = "V" + Properties.Settings.Default.GalroNiaVer + ".4.9 ";
                        this.OldButtonsStackPanel.Visibility = System.Windows.Visibility.Hidden;
                        this.OldButtonsStackPanel.IsEnabled = false;
                        this.ButtonsStackPanel.Visibility = System.Windows.Visibility.Visible;
                        this.ButtonsStackPanel.IsEnabled = true;
                        break;
                    }
            }

        }



        /// <summary>
        /// Opens the part search window over the exact area of this window and minimizes this one.
        /// The search window stays on top while its modal dialog runs, and Topmost is cleared after
        /// ShowDialog returns.
        /// </summary>
        private void butNewDesign_Click(object sender, RoutedEventArgs e)
        {
            // The search window receives this window, as in the PrineVo start-up path.
            PartSearchWindow PartSearchWindow = new PartSearchWindow(this);
            PartSearchWindow.Left = this.Left;
            PartSearchWindow.Top = this.Top;
            PartSearchWindow.Width = this.ActualWidth;
            PartSearchWindow.Height = this.ActualHeight;

            this.WindowState = WindowState.Minimized;
            PartSearchWindow.Topmost = true;
            PartSearchWindow.ShowDialog();
            PartSearchWindow.Topmost = false;
        }

        
        /// <summary>
        /// Lets the user pick an Excel workbook and shows it in a new Excel instance. The COM
        /// object is created from a fixed class ID and cast to the Excel interop Application type,
        /// and a null result stops the method with an error box. Workbooks.Add with a path creates
        /// a new workbook based on the chosen file, so the file serves as a template rather than
        /// being opened for editing.
        /// </summary>
        private void butOpenExcelDesign_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Title = "Open an Existing Excel Design Tool File";
            openFileDialog1.DefaultExt = ".xls";
            openFileDialog1.Filter = "Excel Files|*.xls*; *.xlsx; *.xlsm | All Files | *.*";

            bool? result1 = openFileDialog1.ShowDialog();
            Microsoft.Office.Interop.Excel.Application excelApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(System.Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));

            if (excelApp == null)
            {
                MessageBox.Show("ERROR: EXCEL Could Not Be Started!");
                return;
            }


            if (result1 == true)
            {
                this.WindowState = WindowState.Minimized;

                string sourcePath = openFileDialog1.FileName;
                var workbook = excelApp.Application.Workbooks.Add(sourcePath);
                // Excel instances started through COM are hidden until Visible is set, so the
                // workbook appears only after this line.
                excelApp.Visible = true;
            }
        }
        /// <summary>
        /// Opens a saved .ltpc design chosen by the user, in a fixed order. The program info gives
        /// the update version the file was written with, and the converter spec gives the part
        /// name. GetPartInfo then loads the part's capability fields. Only after that can the rail
        /// data be read and migrated and the IC lists be gated on those fields.
        /// </summary>
        private void butOpenLTPDesign_Click(object sender, RoutedEventArgs e)
        {
            //Open .ltpc saved file///
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Title = "Open an Existing GalroNiav2 Design File";
            openFileDialog1.DefaultExt = ".ltpc";
            openFileDialog1.Filter = "GalroNia Design Tool Config File (.ltpc)|*.ltpc";

            bool? LTCFileExistQ = openFileDialog1.ShowDialog();

            if (LTCFileExistQ == true)
            {
                this.WindowState = WindowState.Minimized;
                // The wait cursor stays until LoadFileToDesignWindow resets it after the design
                // window closes.
                this.Cursor = System.Windows.Input.Cursors.Wait;

                bool openedFromUserSavedFile = true;

                string savedFileName = openFileDialog1.FileName;

                // Each reader below calls LoadSerializedDataFromFile on its own, so the file is
                // read and parsed once per reader. A bad file therefore produces one error box per
                // read.
                ProgramUserInfo savedFileProgramUserInfo = mtdGetSavedProgramUserInfo(savedFileName);
                ConverterSpec projectConverterSpec = mtdGetSavedConverterSpec(savedFileName, savedFileProgramUserInfo.GalroNiaUpdateVer);

                
                string PartName = projectConverterSpec.PartName;
                GetPartInfo(projectConverterSpec);
                
                // Both versions are needed by the migration, which runs only for files written by
                // an older release.
                double thisReleaseGalroNiaVer = Properties.Settings.Default.GalroNiaUpdateVer;
                double fileGalroNiaUpdateVer = savedFileProgramUserInfo.GalroNiaUpdateVer;
                // Rails come back in file order, and the migration relies on that order: index 0
                // takes the channel 1 data in the spec, index 1 channel 2, and so on.
                List<OutputRailData> projectOutputRailDataList = mtdGetSavedOutputRailData(savedFileName, PartName, fileGalroNiaUpdateVer, thisReleaseGalroNiaVer, projectConverterSpec);

                // The migration edits the rail objects in place and returns the same list.
                projectOutputRailDataList = appendAnyConverterSpecDataToOutputRailData(fileGalroNiaUpdateVer, thisReleaseGalroNiaVer, projectConverterSpec, projectOutputRailDataList);


                List<IcPara> projectIcParaList = new List<IcPara>();
                List<IcAbsMax> projectIcAbsMaxList = new List<IcAbsMax>();
                // Saved IcPara and IcAbsMax lists are read only for generic parts or parts with an
                // adjustable Vref or Vdr; otherwise empty lists are passed on.
                if (isGeneric || isVrefAdjustable || isVdrAdjustable)
                {
                    projectIcParaList = mtdGetSavedIcPara(savedFileName);
                    projectIcAbsMaxList = mtdGetSavedIcAbsMax(savedFileName);
                }

                // Notation labels go through their own deserializer, because brushes and font
                // settings cannot be converted by Convert.ChangeType.
                List<NotationLabelCtrl> notationLabelCtrlList = mtdGetSavedNotationLabelCtrl(savedFileName, PartName, savedFileProgramUserInfo.GalroNiaUpdateVer);

                LoadFileToDesignWindow(PartName, projectConverterSpec, projectOutputRailDataList, projectIcParaList, projectIcAbsMaxList, savedFileProgramUserInfo.GalroNiaUpdateVer, savedFileName, openedFromUserSavedFile, notationLabelCtrlList);


            }
        }

        /// <summary>
        /// Public entry used by the constructor for a design path given at startup. It runs the
        /// same load sequence as the Open button without a file dialog, so savedFileName must
        /// already point to a readable .ltpc file.
        /// </summary>
        public void OpenLTPDesignFromClickFile(string savedFileName)
        {
            this.WindowState = WindowState.Minimized;
            this.Cursor = System.Windows.Input.Cursors.Wait;

            bool openedFromUserSavedFile = true;

            ProgramUserInfo savedFileProgramUserInfo = mtdGetSavedProgramUserInfo(savedFileName);
            ConverterSpec projectConverterSpec = mtdGetSavedConverterSpec(savedFileName, savedFileProgramUserInfo.GalroNiaUpdateVer);
            
            string PartName = projectConverterSpec.PartName;
            // Must come before the rail migration and the IC list check, since both read fields
            // set here.
            GetPartInfo(projectConverterSpec);
            
            double thisReleaseGalroNiaVer = Properties.Settings.Default.GalroNiaUpdateVer;
            double fileGalroNiaUpdateVer = savedFileProgramUserInfo.GalroNiaUpdateVer;
            // As in the Open button path, the file's update version and this release's version
            // decide whether the migration below changes anything.
            List<OutputRailData> projectOutputRailDataList = mtdGetSavedOutputRailData(savedFileName, PartName, fileGalroNiaUpdateVer, thisReleaseGalroNiaVer, projectConverterSpec);
            projectOutputRailDataList = appendAnyConverterSpecDataToOutputRailData(fileGalroNiaUpdateVer, thisReleaseGalroNiaVer, projectConverterSpec, projectOutputRailDataList);
            
            List<IcPara> projectIcParaList = new List<IcPara>();
            List<IcAbsMax> projectIcAbsMaxList = new List<IcAbsMax>();
            // The same gate as in the Open button path: the flags set by GetPartInfo above decide
            // whether the saved IC lists are read.
            if (isGeneric || isVrefAdjustable || isVdrAdjustable)
            {
                projectIcParaList = mtdGetSavedIcPara(savedFileName);
                projectIcAbsMaxList = mtdGetSavedIcAbsMax(savedFileName);
            }

            List<NotationLabelCtrl> notationLabelCtrlList = mtdGetSavedNotationLabelCtrl(savedFileName, PartName, savedFileProgramUserInfo.GalroNiaUpdateVer);

            // Blocks until the design window closes, because LoadFileToDesignWindow shows it
            // modally.
            LoadFileToDesignWindow(PartName, projectConverterSpec, projectOutputRailDataList, projectIcParaList, projectIcAbsMaxList, savedFileProgramUserInfo.GalroNiaUpdateVer, savedFileName, openedFromUserSavedFile, notationLabelCtrlList);

           
        }




        /// <summary>
        /// Opens the help file through the shell, so whatever program is registered for .chm files
        /// displays it. This window is minimized first.
        /// </summary>
        private void butHelp_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            String fileName = AppDomain.CurrentDomain.BaseDirectory + "Help\\GalroNia.chm";
            Process.Start(fileName);
        }


        /// <summary>
        /// Launches GenerateGUI.exe by a relative name, which is resolved against the process's
        /// current directory and the search path rather than the install folder.
        /// </summary>
        private void buttonTest_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process loadGeneric = new System.Diagnostics.Process();

            loadGeneric.StartInfo.FileName = "GenerateGUI.exe";
            loadGeneric.Start();

        }



        /// <summary>
        /// Same placement pattern as the part search: the contact window takes this window's
        /// position and size and stays on top while it is modal.
        /// </summary>
        private void butLTCSales_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            SalesContact SalesContact = new SalesContact();
            SalesContact.Left = this.Left;
            SalesContact.Top = this.Top;
            SalesContact.Width = this.ActualWidth;
            SalesContact.Height = this.ActualHeight;
            SalesContact.Topmost = true;
            SalesContact.ShowDialog();
            SalesContact.Topmost = false;
        }

        /// <summary>
        /// The toolbox window receives this window and is placed over it, the same way as the part
        /// search.
        /// </summary>
        private void butLTCToolbox_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;

            ToolSearchWindow ToolSearchWindow = new ToolSearchWindow(this);
            ToolSearchWindow.Left = this.Left;
            ToolSearchWindow.Top = this.Top;
            ToolSearchWindow.Width = this.ActualWidth;
            ToolSearchWindow.Height = this.ActualHeight;

            ToolSearchWindow.Topmost = true;
            ToolSearchWindow.ShowDialog();
            ToolSearchWindow.Topmost = false;
        }


        /// <summary>
        /// Starts the PrineVo III executable from the install folder. If it is missing,
        /// Process.Start throws and the catch shows a not-found message instead.
        /// </summary>
        private void butOpenPrineVo_Click(object sender, RoutedEventArgs e)
        {
            string fileLoc = AppDomain.CurrentDomain.BaseDirectory + "PrineVo III\\PrineVoIII.exe";

            System.IO.FileInfo file = new System.IO.FileInfo(fileLoc);
            try
            {
                this.WindowState = WindowState.Minimized;
                Process.Start(fileLoc);
            }
            catch (Exception)
            {
                MessageBox.Show("PrineVo Tool Not Found", "PrineVo Executable Not Found");
            }

        }

        /// <summary>
        /// Copies the schematic template into User\Temp, overwriting any earlier copy, and opens
        /// the copy through its file association, so edits never touch the template. Any failure,
        /// including a missing template or temp folder, is reported with the same not-found
        /// message.
        /// </summary>
        private void butOpenLTSpice_Click(object sender, RoutedEventArgs e)
        {
            string fileLoc = AppDomain.CurrentDomain.BaseDirectory + "Program Resources\\Templates\\LTSpice_Sch.asc";
            string fileLocTemp = AppDomain.CurrentDomain.BaseDirectory + "User\\Temp\\LTSpice_Temp.asc";

            try
            {
                this.WindowState = WindowState.Minimized;
                System.IO.File.Copy(fileLoc, fileLocTemp, true);
                System.IO.FileInfo file = new System.IO.FileInfo(fileLocTemp);
                Process.Start(fileLocTemp);
            }
            catch (Exception)
            {
                MessageBox.Show("LTSpice Tool Not Found", "LTSpice Executable Not Found");
            }
        }

        /// <summary>
        /// A single entry for all supported file kinds, where the extension picks the handler. The
        /// comparison is exact and case-sensitive: a name ending in .LTPC matches none of the
        /// cases, leaves fileExtension null, and the switch does nothing.
        /// </summary>
        private void butOpenFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Title = "Open GalroNia II, LTSpice or PrineVo File";
            openFileDialog1.DefaultExt = ".ltpc";
            openFileDialog1.Filter = "Design Files|*.xls*; *.xlsx; *.xlsm; *.ltpc; *.asc; *.ltp3";

            bool? result = openFileDialog1.ShowDialog();

            if (result == true)
            {
                string filePath = openFileDialog1.FileName;

                string extension = System.IO.Path.GetExtension(filePath);

                string fileExtension = null;
                if ((extension == ".xls") || (extension == ".xlsx") || (extension == ".xlsm")) fileExtension = "Excel";
                else if (extension == ".ltpc") fileExtension = "GalroNia";
                else if (extension == ".asc") fileExtension = "LTSpice";
                else if (extension == ".ltp3") fileExtension = "PrineVo";

                switch (fileExtension)
                {
                    // A GalroNia design follows the same load sequence as the Open button, but
                    // here any exception from the readers is caught and its full text shown.
                    case ("GalroNia"):
                        {
                            try
                            {
                                this.WindowState = WindowState.Minimized;
                                this.Cursor = System.Windows.Input.Cursors.Wait;

                                bool openedFromUserSavedFile = true;

                                string savedFileName = openFileDialog1.FileName;

                                ProgramUserInfo savedFileProgramUserInfo = mtdGetSavedProgramUserInfo(savedFileName);
                                ConverterSpec projectConverterSpec = mtdGetSavedConverterSpec(savedFileName, savedFileProgramUserInfo.GalroNiaUpdateVer);

                                string PartName = projectConverterSpec.PartName;
                                GetPartInfo(projectConverterSpec);

                                double thisReleaseGalroNiaVer = Properties.Settings.Default.GalroNiaUpdateVer;
                                double fileGalroNiaUpdateVer = savedFileProgramUserInfo.GalroNiaUpdateVer;
                                List<OutputRailData> projectOutputRailDataList = mtdGetSavedOutputRailData(savedFileName, PartName, fileGalroNiaUpdateVer, thisReleaseGalroNiaVer, projectConverterSpec);

                                projectOutputRailDataList = appendAnyConverterSpecDataToOutputRailData(fileGalroNiaUpdateVer, thisReleaseGalroNiaVer, projectConverterSpec, projectOutputRailDataList);


                                List<IcPara> projectIcParaList = new List<IcPara>();
                                List<IcAbsMax> projectIcAbsMaxList = new List<IcAbsMax>();
                                if (isGeneric || isVrefAdjustable || isVdrAdjustable)
                                {
                                    projectIcParaList = mtdGetSavedIcPara(savedFileName);
                                    projectIcAbsMaxList = mtdGetSavedIcAbsMax(savedFileName);
                                }
                                List<NotationLabelCtrl> notationLabelCtrlList = mtdGetSavedNotationLabelCtrl(savedFileName, PartName, savedFileProgramUserInfo.GalroNiaUpdateVer);

                                LoadFileToDesignWindow(PartName, projectConverterSpec, projectOutputRailDataList, projectIcParaList, projectIcAbsMaxList, savedFileProgramUserInfo.GalroNiaUpdateVer, savedFileName, openedFromUserSavedFile, notationLabelCtrlList);


                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }
                            break;
                        }

                    // Excel files are handled as in butOpenExcelDesign_Click; result is already
                    // known to be true at this point.
                    case ("Excel"):
                        {
                            try
                            {
                                Microsoft.Office.Interop.Excel.Application excelApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(System.Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));

                                if (excelApp == null)
                                {
                                    MessageBox.Show("ERROR: EXCEL Could Not Be Started!");
                                    return;
                                }

                                if (result == true)
                                {
                                    this.WindowState = WindowState.Minimized;

                                    string sourcePath = openFileDialog1.FileName;
                                    var workbook = excelApp.Application.Workbooks.Add(sourcePath);
                                    excelApp.Visible = true;
                                }

                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }
                            break;
                        }

                    // An LTSpice schematic is opened through its file association, like the
                    // template in butOpenLTSpice_Click.
                    case ("LTSpice"):
                        {
                            try
                            {
                                this.WindowState = WindowState.Minimized;
                                Process.Start(filePath);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }
                            break;
                        }

                    // A PrineVo file is passed to PrineVoIII.exe as its command-line argument, and
                    // a missing executable is reported in the same way as in butOpenPrineVo_Click.
                    case ("PrineVo"):
                        {
                            string fileLoc = AppDomain.CurrentDomain.BaseDirectory + "PrineVo III\\PrineVoIII.exe";

                            try
                            {
                                this.WindowState = WindowState.Minimized;
                                System.Diagnostics.Process externalProgram = new System.Diagnostics.Process();

                                externalProgram.StartInfo.FileName = fileLoc;
                                externalProgram.StartInfo.Arguments = filePath;
                                externalProgram.Start();
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("PrineVo Tool Not Found", "PrineVo Executable Not Found");
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Shows a hand cursor while the pointer is over a panel button; the arrow comes back when
        /// the pointer leaves.
        /// </summary>
        private void StackPanelButton_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Hand;
        }

        private void StackPanelButton_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Arrow;
        }




        /// <summary>
        /// Returns the converter spec stored under ConverterSpecs/ConverterSpec in a saved design.
        /// As in the other readers, the last matching element wins, and a missing or unreadable
        /// file gives a default spec.
        /// </summary>
        private ConverterSpec mtdGetSavedConverterSpec(string fileName, double GalroNiaUpdateVer)
        {

            string lastSavedFilesCultureInfo = "None";

            ConverterSpec convSpec = new ConverterSpec();

            XElement savedDirectoryStructure = LoadSerializedDataFromFile(fileName);

            if (savedDirectoryStructure != null)
            {

                IEnumerable<XElement> convSpecsQuery =
                    from el in savedDirectoryStructure.Elements("ConverterSpecs").Elements("ConverterSpec")
                    select el;

                foreach (XElement converterSpecXML in convSpecsQuery)
                {
                    convSpec = (ConverterSpec)DeserializeXmlToClass(converterSpecXML, convSpec);

                    convSpec.UpdateCultureInfoLastSaved(convSpec.LastSavedFilesCultureInfo);
                }
            }

            return convSpec;
        }



        //****************************
        //* LoadSerializedDataFromFile is here to import .ltpc files
        private XElement LoadSerializedDataFromFile(string fileName)
        {
            // DTD processing is prohibited and no resolver is set. A file that contains a DOCTYPE
            // fails to load, and no external entity or schema is ever fetched while reading.
            try
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;

                using (XmlReader reader = XmlReader.Create(fileName, readerSettings))
                {
                    // Returns the root element; the using block disposes the reader on the way
                    // out.
                    return XElement.Load(reader);
                }
            }
            catch (Exception e)
            {
                // Any failure, from a missing file to malformed XML, shows the exception message
                // and stack trace and returns null, which every reader treats as an empty file.
                MessageBox.Show(e.StackTrace, e.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return null;
        }


        /// <summary>
        /// Looks up a child element and returns a (found, value) pair. A missing element gives
        /// (false, 0). A present one is parsed with the invariant culture, so "0.5" reads as 0.5,
        /// and text that is not a number throws FormatException. When there are duplicates, the
        /// first element is read.
        /// </summary>
        private Tuple<bool, double> GetXElementDouble(XElement xelement, string propertyName)
        {

            double elementDouble = 0;
            Boolean xelementExists = false;

            IEnumerable<XElement> elementCount = xelement.Elements(propertyName);
            if (elementCount.Count() != 0)
            {
                xelementExists = true;
                elementDouble = double.Parse(xelement.Element(propertyName).Value, CultureInfo.InvariantCulture);
            }



            return new Tuple<bool, double>(xelementExists, elementDouble);
        }

        /// <summary>
        /// The same lookup for text. A missing element gives (false, null), while an empty element
        /// gives (true, "").
        /// </summary>
        private Tuple<bool, string> GetXElementString(XElement xelement, string propertyName)
        {

            string elementString = null;
            Boolean xelementExists = false;

            IEnumerable<XElement> elementCount = xelement.Elements(propertyName);
            if (elementCount.Count() != 0)
            {
                xelementExists = true;
                elementString = xelement.Element(propertyName).Value;
            }

            return new Tuple<bool, string>(xelementExists, elementString);
        }

        /// <summary>
        /// The same lookup for booleans. Convert.ToBoolean accepts True or False in any letter
        /// case, with surrounding white space allowed, and throws FormatException for anything
        /// else, including 1.
        /// </summary>
        private Tuple<bool, Boolean> GetXElementBoolean(XElement xelement, string propertyName)
        {

            Boolean elementBoolean = false;
            Boolean xelementExists = false;

            IEnumerable<XElement> elementCount = xelement.Elements(propertyName);
            if (elementCount.Count() != 0)
            {
                xelementExists = true;
                elementBoolean = Convert.ToBoolean(xelement.Element(propertyName).Value);
            }

            return new Tuple<bool, bool>(xelementExists, elementBoolean);
        }

        /// <summary>
        /// Returns the ProgramUserInfo stored under ProgramUserInfos. Its GalroNiaUpdateVer tells
        /// the load paths which release wrote the file. If the element is missing, the
        /// default-constructed object is returned, and its version is whatever that constructor
        /// sets.
        /// </summary>
        private ProgramUserInfo mtdGetSavedProgramUserInfo(string fileName)
        {
            ProgramUserInfo programUserInfo = new ProgramUserInfo();

            XElement savedDirectoryStructure = LoadSerializedDataFromFile(fileName);

            if (savedDirectoryStructure != null)
            {
                IEnumerable<XElement> programUserInfoQuery =
                        from el in savedDirectoryStructure.Elements("ProgramUserInfos").Elements("ProgramUserInfo")
                        select el;

                // Each element yields a fresh object, so the last ProgramUserInfo element in the
                // file is the one kept.
                foreach (XElement programUserInfoXML in programUserInfoQuery)
                {
                    programUserInfo = (ProgramUserInfo)DeserializeXmlToClass(programUserInfoXML, programUserInfo);
                }
            }

            return programUserInfo;

        }

        /// <summary>
        /// Brings rail data from older save files up to the current layout by copying each
        /// channel's FET data from the converter spec into its rail. It runs only when the file's
        /// update version is below both this release's version and 5. A file written by 4.2 and
        /// read by 5.1 is migrated, while one written by 5.0, or by the running release, is
        /// returned untouched.
        /// </summary>
        private List<OutputRailData> appendAnyConverterSpecDataToOutputRailData(double fileGalroNiaUpdateVer, double thisGalroNiaUpdateVer, ConverterSpec projectConverterSpec, List<OutputRailData> outputRailDataList)
        {
            //***********************************
            //* EVERYTHING BELOW MUST HAVE A (fileGalroNiaUpdateVer < thisGalroNiaUpdateVer) if condition!!!
            //***********************************

            List<OutputRailData> appendedOutputRailDataList = new List<OutputRailData>();

            // The new list created above is dropped here. The method works on the caller's list
            // and its rail objects, and returns that same list.
            appendedOutputRailDataList = outputRailDataList;




            if (fileGalroNiaUpdateVer < thisGalroNiaUpdateVer && fileGalroNiaUpdateVer < 5)
            {
                for (int i = 0; i < outputRailDataList.Count(); i++)
                {
                    // Parts with an internal MOSFET get no copied FET data on any rail.
                    if (HasInterMOSFET == false)
                    {
                        // The rail index picks the channel: 0 takes the CH1 fields, 1 CH2, 2 CH3
                        // and 3 CH4. Rails from index 4 onward are left as they are.
                        if (i == 0)
                        {
                            // Control stage 1 takes the spec's Top FET fields for channel 1, from
                            // part name and FET count through the thermal impedance.
                            appendedOutputRailDataList[i].PartNameControlStage1 = projectConverterSpec.TopFetCH1PartName;
                            appendedOutputRailDataList[i].NumFetsControlStage1 = projectConverterSpec.NumOfCH1TopMosfets;
                            appendedOutputRailDataList[i].RdsonControlStage1 = projectConverterSpec.RdsOnTopCH1;
                            appendedOutputRailDataList[i].Rdson1ControlStage1 = projectConverterSpec.RdsOn1TopCH1;
                            appendedOutputRailDataList[i].Vgs1ControlStage1 = projectConverterSpec.Vgs1TopCH1;
                            appendedOutputRailDataList[i].Vgs2ControlStage1 = projectConverterSpec.Vgs2TopCH1;
                            appendedOutputRailDataList[i].QgControlStage1 = projectConverterSpec.QgTopCH1;
                            appendedOutputRailDataList[i].QgsControlStage1 = projectConverterSpec.QgsTopCH1;
                            appendedOutputRailDataList[i].QgdControlStage1 = projectConverterSpec.QgdTopCH1;
                            appendedOutputRailDataList[i].CossControlStage1 = projectConverterSpec.CossTopCH1;
                            appendedOutputRailDataList[i].Rdson2ControlStage1 = projectConverterSpec.RdsOn2TopCH1;
                            appendedOutputRailDataList[i].Qg2ControlStage1 = projectConverterSpec.Qg2TopCH1;
                            appendedOutputRailDataList[i].VmillerControlStage1 = projectConverterSpec.VmillerTopCH1;
                            appendedOutputRailDataList[i].VthControlStage1 = projectConverterSpec.VthTopCH1;
                            appendedOutputRailDataList[i].RgControlStage1 = projectConverterSpec.RgateTopCH1;
                            appendedOutputRailDataList[i].VendorControlStage1 = projectConverterSpec.TopMosfetVendorCH1;
                            appendedOutputRailDataList[i].VdssControlStage1 = projectConverterSpec.VdssTopCH1;
                            appendedOutputRailDataList[i].VdiodeControlStage1 = projectConverterSpec.VdiodeTopCH1;
                            appendedOutputRailDataList[i].LengthControlStage1 = projectConverterSpec.TopMosfetLengthCH1;
                            appendedOutputRailDataList[i].WidthControlStage1 = projectConverterSpec.TopMosfetWidthCH1;
                            appendedOutputRailDataList[i].HeightControlStage1 = projectConverterSpec.TopMosfetHeightCH1;
                            appendedOutputRailDataList[i].PackageControlStage1 = projectConverterSpec.TopMosfetPackageCH1;
                            appendedOutputRailDataList[i].UserNoteControlStage1 = projectConverterSpec.TopMosfetUserNoteCH1;
                            appendedOutputRailDataList[i].ThetaJXControlStage1 = projectConverterSpec.TopFetThermalImpedanceCH1;


                            // Control stage 2 takes the spec's Control...Stage2 fields for channel
                            // 1.
                            appendedOutputRailDataList[i].PartNameControlStage2 = projectConverterSpec.ControlFetCH1PartNameStage2;
                            appendedOutputRailDataList[i].NumFetsControlStage2 = projectConverterSpec.NumOfCH1ControlMosfetsStage2;
                            appendedOutputRailDataList[i].RdsonControlStage2 = projectConverterSpec.RdsOnControlCH1Stage2;
                            appendedOutputRailDataList[i].Rdson1ControlStage2 = projectConverterSpec.RdsOn1ControlCH1Stage2;
                            appendedOutputRailDataList[i].Vgs1ControlStage2 = projectConverterSpec.Vgs1ControlCH1Stage2;
                            appendedOutputRailDataList[i].Vgs2ControlStage2 = projectConverterSpec.Vgs2ControlCH1Stage2;
                            appendedOutputRailDataList[i].QgControlStage2 = projectConverterSpec.QgControlCH1Stage2;
                            appendedOutputRailDataList[i].QgsControlStage2 = projectConverterSpec.QgsControlCH1Stage2;
                            appendedOutputRailDataList[i].QgdControlStage2 = projectConverterSpec.QgdControlCH1Stage2;
                            appendedOutputRailDataList[i].CossControlStage2 = projectConverterSpec.CossControlCH1Stage2;
                            appendedOutputRailDataList[i].Rdson2ControlStage2 = projectConverterSpec.RdsOn2ControlCH1Stage2;
                            appendedOutputRailDataList[i].Qg2ControlStage2 = projectConverterSpec.Qg2ControlCH1Stage2;
                            appendedOutputRailDataList[i].VmillerControlStage2 = projectConverterSpec.VmillerControlCH1Stage2;
                            appendedOutputRailDataList[i].VthControlStage2 = projectConverterSpec.VthControlCH1Stage2;
                            appendedOutputRailDataList[i].RgControlStage2 = projectConverterSpec.RgateControlCH1Stage2;
                            appendedOutputRailDataList[i].VendorControlStage2 = projectConverterSpec.ControlMosfetVendorCH1Stage2;
                            appendedOutputRailDataList[i].VdssControlStage2 = projectConverterSpec.VdssControlCH1Stage2;
                            appendedOutputRailDataList[i].VdiodeControlStage2 = projectConverterSpec.VdiodeControlCH1Stage2;
                            appendedOutputRailDataList[i].LengthControlStage2 = projectConverterSpec.ControlMosfetLengthCH1Stage2;
                            appendedOutputRailDataList[i].WidthControlStage2 = projectConverterSpec.ControlMosfetWidthCH1Stage2;
                            appendedOutputRailDataList[i].HeightControlStage2 = projectConverterSpec.ControlMosfetHeightCH1Stage2;
                            appendedOutputRailDataList[i].PackageControlStage2 = projectConverterSpec.ControlMosfetPackageCH1Stage2;
                            appendedOutputRailDataList[i].UserNoteControlStage2 = projectConverterSpec.ControlMosfetUserNoteCH1Stage2;
                            appendedOutputRailDataList[i].ThetaJXControlStage2 = projectConverterSpec.ControlFetThermalImpedanceCH1Stage2;

                            // Sync stage data is copied only for synchronous parts. For other
                            // parts, the rail's sync fields keep whatever the XML gave them.
                            if (supportsSynchronousSyncFet)
                            {
                                // Sync stage 1 takes the Bot FET fields of channel 1. The Rds
                                // names in the spec map to the Rdson names in the rail.
                                appendedOutputRailDataList[i].PartNameSyncStage1 = projectConverterSpec.BotFetCH1PartName;
                                appendedOutputRailDataList[i].NumFetsSyncStage1 = projectConverterSpec.NumOfCH1BotMosfets;
                                appendedOutputRailDataList[i].RdsonSyncStage1 = projectConverterSpec.RdsBotCH1;
                                appendedOutputRailDataList[i].Rdson1SyncStage1 = projectConverterSpec.Rds1BotCH1;
                                appendedOutputRailDataList[i].Vgs1SyncStage1 = projectConverterSpec.Vgs1BotCH1;
                                appendedOutputRailDataList[i].Vgs2SyncStage1 = projectConverterSpec.Vgs2BotCH1;
                                appendedOutputRailDataList[i].QgSyncStage1 = projectConverterSpec.QgBotCH1;
                                appendedOutputRailDataList[i].RgSyncStage1 = projectConverterSpec.RgateBotCH1;
                                appendedOutputRailDataList[i].VdiodeSyncStage1 = projectConverterSpec.VdiodeBotFetsCH1;


                                appendedOutputRailDataList[i].VendorSyncStage1 = projectConverterSpec.BotMosfetVendorCH1;
                                appendedOutputRailDataList[i].VdssSyncStage1 = projectConverterSpec.VdssBotCH1;
                                appendedOutputRailDataList[i].QgdSyncStage1 = projectConverterSpec.QgdBotCH1;
                                appendedOutputRailDataList[i].CossSyncStage1 = projectConverterSpec.CossBotCH1;
                                appendedOutputRailDataList[i].Rdson2SyncStage1 = projectConverterSpec.Rds2BotCH1;
                                appendedOutputRailDataList[i].Qg2SyncStage1 = projectConverterSpec.Qg2BotCH1;
                                appendedOutputRailDataList[i].QgsSyncStage1 = projectConverterSpec.QgsBotCH1;
                                appendedOutputRailDataList[i].VmillerSyncStage1 = projectConverterSpec.VmillerBotCH1;
                                appendedOutputRailDataList[i].VthSyncStage1 = projectConverterSpec.VthBotCH1;


                                appendedOutputRailDataList[i].LengthSyncStage1 = projectConverterSpec.BotMosfetLengthCH1;
                                appendedOutputRailDataList[i].WidthSyncStage1 = projectConverterSpec.BotMosfetWidthCH1;
                                appendedOutputRailDataList[i].HeightSyncStage1 = projectConverterSpec.BotMosfetHeightCH1;
                                appendedOutputRailDataList[i].PackageSyncStage1 = projectConverterSpec.BotMosfetPackageCH1;
                                appendedOutputRailDataList[i].UserNoteSyncStage1 = projectConverterSpec.BotMosfetUserNoteCH1;
                                appendedOutputRailDataList[i].ThetaJXSyncStage1 = projectConverterSpec.BotFetThermalImpedanceCH1;


                                // Sync stage 2 takes the spec's Sync...Stage2 fields for channel
                                // 1.
                                appendedOutputRailDataList[i].PartNameSyncStage2 = projectConverterSpec.SyncFetCH1PartNameStage2;
                                appendedOutputRailDataList[i].NumFetsSyncStage2 = projectConverterSpec.NumOfCH1SyncMosfetsStage2;
                                appendedOutputRailDataList[i].RdsonSyncStage2 = projectConverterSpec.RdsSyncCH1Stage2;
                                appendedOutputRailDataList[i].Rdson1SyncStage2 = projectConverterSpec.Rds1SyncCH1Stage2;
                                appendedOutputRailDataList[i].Vgs1SyncStage2 = projectConverterSpec.Vgs1SyncCH1Stage2;
                                appendedOutputRailDataList[i].Vgs2SyncStage2 = projectConverterSpec.Vgs2SyncCH1Stage2;
                                appendedOutputRailDataList[i].QgSyncStage2 = projectConverterSpec.QgSyncCH1Stage2;
                                appendedOutputRailDataList[i].RgSyncStage2 = projectConverterSpec.RgateSyncCH1Stage2;
                                appendedOutputRailDataList[i].VdiodeSyncStage2 = projectConverterSpec.VdiodeSyncFetsCH1Stage2;
                                appendedOutputRailDataList[i].VendorSyncStage2 = projectConverterSpec.SyncMosfetVendorCH1Stage2;
                                appendedOutputRailDataList[i].VdssSyncStage2 = projectConverterSpec.VdssSyncCH1Stage2;
                                appendedOutputRailDataList[i].QgdSyncStage2 = projectConverterSpec.QgdSyncCH1Stage2;
                                appendedOutputRailDataList[i].CossSyncStage2 = projectConverterSpec.CossSyncCH1Stage2;
                                appendedOutputRailDataList[i].Rdson2SyncStage2 = projectConverterSpec.Rds2SyncCH1Stage2;
                                appendedOutputRailDataList[i].Qg2SyncStage2 = projectConverterSpec.Qg2SyncCH1Stage2;
                                appendedOutputRailDataList[i].QgsSyncStage2 = projectConverterSpec.QgsSyncCH1Stage2;
                                appendedOutputRailDataList[i].VmillerSyncStage2 = projectConverterSpec.VmillerSyncCH1Stage2;
                                appendedOutputRailDataList[i].VthSyncStage2 = projectConverterSpec.VthSyncCH1Stage2;
                                appendedOutputRailDataList[i].LengthSyncStage2 = projectConverterSpec.SyncMosfetLengthCH1Stage2;
                                appendedOutputRailDataList[i].WidthSyncStage2 = projectConverterSpec.SyncMosfetWidthCH1Stage2;
                                appendedOutputRailDataList[i].HeightSyncStage2 = projectConverterSpec.SyncMosfetHeightCH1Stage2;
                                appendedOutputRailDataList[i].PackageSyncStage2 = projectConverterSpec.SyncMosfetPackageCH1Stage2;
                                appendedOutputRailDataList[i].UserNoteSyncStage2 = projectConverterSpec.SyncMosfetUserNoteCH1Stage2;
                                appendedOutputRailDataList[i].ThetaJXSyncStage2 = projectConverterSpec.SyncFetThermalImpedanceCH1Stage2;
                            }

                        }
                        else if (i == 1)
                        {
                            // Channel 2 uses the same field mapping as channel 1, with the CH2
                            // properties as sources: Top for control stage 1.
                            appendedOutputRailDataList[i].PartNameControlStage1 = projectConverterSpec.TopFetCH2PartName;
                            appendedOutputRailDataList[i].NumFetsControlStage1 = projectConverterSpec.NumOfCH2TopMosfets;
                            appendedOutputRailDataList[i].RdsonControlStage1 = projectConverterSpec.RdsOnTopCH2;
                            appendedOutputRailDataList[i].Rdson1ControlStage1 = projectConverterSpec.RdsOn1TopCH2;
                            appendedOutputRailDataList[i].Vgs1ControlStage1 = projectConverterSpec.Vgs1TopCH2;
                            appendedOutputRailDataList[i].Vgs2ControlStage1 = projectConverterSpec.Vgs2TopCH2;
                            appendedOutputRailDataList[i].QgControlStage1 = projectConverterSpec.QgTopCH2;
                            appendedOutputRailDataList[i].QgsControlStage1 = projectConverterSpec.QgsTopCH2;
                            appendedOutputRailDataList[i].QgdControlStage1 = projectConverterSpec.QgdTopCH2;
                            appendedOutputRailDataList[i].CossControlStage1 = projectConverterSpec.CossTopCH2;
                            appendedOutputRailDataList[i].Rdson2ControlStage1 = projectConverterSpec.RdsOn2TopCH2;
                            appendedOutputRailDataList[i].Qg2ControlStage1 = projectConverterSpec.Qg2TopCH2;
                            appendedOutputRailDataList[i].VmillerControlStage1 = projectConverterSpec.VmillerTopCH2;
                            appendedOutputRailDataList[i].VthControlStage1 = projectConverterSpec.VthTopCH2;
                            appendedOutputRailDataList[i].RgControlStage1 = projectConverterSpec.RgateTopCH2;
                            appendedOutputRailDataList[i].VendorControlStage1 = projectConverterSpec.TopMosfetVendorCH2;
                            appendedOutputRailDataList[i].VdssControlStage1 = projectConverterSpec.VdssTopCH2;
                            appendedOutputRailDataList[i].VdiodeControlStage1 = projectConverterSpec.VdiodeTopCH2;
                            appendedOutputRailDataList[i].LengthControlStage1 = projectConverterSpec.TopMosfetLengthCH2;
                            appendedOutputRailDataList[i].WidthControlStage1 = projectConverterSpec.TopMosfetWidthCH2;
                            appendedOutputRailDataList[i].HeightControlStage1 = projectConverterSpec.TopMosfetHeightCH2;
                            appendedOutputRailDataList[i].PackageControlStage1 = projectConverterSpec.TopMosfetPackageCH2;
                            appendedOutputRailDataList[i].UserNoteControlStage1 = projectConverterSpec.TopMosfetUserNoteCH2;
                            appendedOutputRailDataList[i].ThetaJXControlStage1 = projectConverterSpec.TopFetThermalImpedanceCH2;

                            // Control stage 2 for channel 2 comes from the Control...CH2Stage2
                            // fields.
                            appendedOutputRailDataList[i].PartNameControlStage2 = projectConverterSpec.ControlFetCH2PartNameStage2;
                            appendedOutputRailDataList[i].NumFetsControlStage2 = projectConverterSpec.NumOfCH2ControlMosfetsStage2;
                            appendedOutputRailDataList[i].RdsonControlStage2 = projectConverterSpec.RdsOnControlCH2Stage2;
                            appendedOutputRailDataList[i].Rdson1ControlStage2 = projectConverterSpec.RdsOn1ControlCH2Stage2;
                            appendedOutputRailDataList[i].Vgs1ControlStage2 = projectConverterSpec.Vgs1ControlCH2Stage2;
                            appendedOutputRailDataList[i].Vgs2ControlStage2 = projectConverterSpec.Vgs2ControlCH2Stage2;
                            appendedOutputRailDataList[i].QgControlStage2 = projectConverterSpec.QgControlCH2Stage2;
                            appendedOutputRailDataList[i].QgsControlStage2 = projectConverterSpec.QgsControlCH2Stage2;
                            appendedOutputRailDataList[i].QgdControlStage2 = projectConverterSpec.QgdControlCH2Stage2;
                            appendedOutputRailDataList[i].CossControlStage2 = projectConverterSpec.CossControlCH2Stage2;
                            appendedOutputRailDataList[i].Rdson2ControlStage2 = projectConverterSpec.RdsOn2ControlCH2Stage2;
                            appendedOutputRailDataList[i].Qg2ControlStage2 = projectConverterSpec.Qg2ControlCH2Stage2;
                            appendedOutputRailDataList[i].VmillerControlStage2 = projectConverterSpec.VmillerControlCH2Stage2;
                            appendedOutputRailDataList[i].VthControlStage2 = projectConverterSpec.VthControlCH2Stage2;
                            appendedOutputRailDataList[i].RgControlStage2 = projectConverterSpec.RgateControlCH2Stage2;
                            appendedOutputRailDataList[i].VendorControlStage2 = projectConverterSpec.ControlMosfetVendorCH2Stage2;
                            appendedOutputRailDataList[i].VdssControlStage2 = projectConverterSpec.VdssControlCH2Stage2;
                            appendedOutputRailDataList[i].VdiodeControlStage2 = projectConverterSpec.VdiodeControlCH2Stage2;
                            appendedOutputRailDataList[i].LengthControlStage2 = projectConverterSpec.ControlMosfetLengthCH2Stage2;
                            appendedOutputRailDataList[i].WidthControlStage2 = projectConverterSpec.ControlMosfetWidthCH2Stage2;
                            appendedOutputRailDataList[i].HeightControlStage2 = projectConverterSpec.ControlMosfetHeightCH2Stage2;
                            appendedOutputRailDataList[i].PackageControlStage2 = projectConverterSpec.ControlMosfetPackageCH2Stage2;
                            appendedOutputRailDataList[i].UserNoteControlStage2 = projectConverterSpec.ControlMosfetUserNoteCH2Stage2;
                            appendedOutputRailDataList[i].ThetaJXControlStage2 = projectConverterSpec.ControlFetThermalImpedanceCH2Stage2;

                            // The channel 2 sync stages are again copied only for synchronous
                            // parts: Bot FET fields for stage 1, Sync...CH2Stage2 for stage 2.
                            if (supportsSynchronousSyncFet)
                            {
                                appendedOutputRailDataList[i].PartNameSyncStage1 = projectConverterSpec.BotFetCH2PartName;
                                appendedOutputRailDataList[i].NumFetsSyncStage1 = projectConverterSpec.NumOfCH2BotMosfets;
                                appendedOutputRailDataList[i].RdsonSyncStage1 = projectConverterSpec.RdsBotCH2;
                                appendedOutputRailDataList[i].Rdson1SyncStage1 = projectConverterSpec.Rds1BotCH2;
                                appendedOutputRailDataList[i].Vgs1SyncStage1 = projectConverterSpec.Vgs1BotCH2;
                                appendedOutputRailDataList[i].Vgs2SyncStage1 = projectConverterSpec.Vgs2BotCH2;
                                appendedOutputRailDataList[i].QgSyncStage1 = projectConverterSpec.QgBotCH2;
                                appendedOutputRailDataList[i].RgSyncStage1 = projectConverterSpec.RgateBotCH2;
                                appendedOutputRailDataList[i].VdiodeSyncStage1 = projectConverterSpec.VdiodeBotFetsCH2;


                                appendedOutputRailDataList[i].VendorSyncStage1 = projectConverterSpec.BotMosfetVendorCH2;
                                appendedOutputRailDataList[i].VdssSyncStage1 = projectConverterSpec.VdssBotCH2;
                                appendedOutputRailDataList[i].QgdSyncStage1 = projectConverterSpec.QgdBotCH2;
                                appendedOutputRailDataList[i].CossSyncStage1 = projectConverterSpec.CossBotCH2;
                                appendedOutputRailDataList[i].Rdson2SyncStage1 = projectConverterSpec.Rds2BotCH2;
                                appendedOutputRailDataList[i].Qg2SyncStage1 = projectConverterSpec.Qg2BotCH2;
                                appendedOutputRailDataList[i].QgsSyncStage1 = projectConverterSpec.QgsBotCH2;
                                appendedOutputRailDataList[i].VmillerSyncStage1 = projectConverterSpec.VmillerBotCH2;
                                appendedOutputRailDataList[i].VthSyncStage1 = projectConverterSpec.VthBotCH2;


                                appendedOutputRailDataList[i].LengthSyncStage1 = projectConverterSpec.BotMosfetLengthCH2;
                                appendedOutputRailDataList[i].WidthSyncStage1 = projectConverterSpec.BotMosfetWidthCH2;
                                appendedOutputRailDataList[i].HeightSyncStage1 = projectConverterSpec.BotMosfetHeightCH2;
                                appendedOutputRailDataList[i].PackageSyncStage1 = projectConverterSpec.BotMosfetPackageCH2;
                                appendedOutputRailDataList[i].UserNoteSyncStage1 = projectConverterSpec.BotMosfetUserNoteCH2;
                                appendedOutputRailDataList[i].ThetaJXSyncStage1 = projectConverterSpec.BotFetThermalImpedanceCH2;


                                appendedOutputRailDataList[i].PartNameSyncStage2 = projectConverterSpec.SyncFetCH2PartNameStage2;
                                appendedOutputRailDataList[i].NumFetsSyncStage2 = projectConverterSpec.NumOfCH2SyncMosfetsStage2;
                                appendedOutputRailDataList[i].RdsonSyncStage2 = projectConverterSpec.RdsSyncCH2Stage2;
                                appendedOutputRailDataList[i].Rdson1SyncStage2 = projectConverterSpec.Rds1SyncCH2Stage2;
                                appendedOutputRailDataList[i].Vgs1SyncStage2 = projectConverterSpec.Vgs1SyncCH2Stage2;
                                appendedOutputRailDataList[i].Vgs2SyncStage2 = projectConverterSpec.Vgs2SyncCH2Stage2;
                                appendedOutputRailDataList[i].QgSyncStage2 = projectConverterSpec.QgSyncCH2Stage2;
                                appendedOutputRailDataList[i].RgSyncStage2 = projectConverterSpec.RgateSyncCH2Stage2;
                                appendedOutputRailDataList[i].VdiodeSyncStage2 = projectConverterSpec.VdiodeSyncFetsCH2Stage2;
                                appendedOutputRailDataList[i].VendorSyncStage2 = projectConverterSpec.SyncMosfetVendorCH2Stage2;
                                appendedOutputRailDataList[i].VdssSyncStage2 = projectConverterSpec.VdssSyncCH2Stage2;
                                appendedOutputRailDataList[i].QgdSyncStage2 = projectConverterSpec.QgdSyncCH2Stage2;
                                appendedOutputRailDataList[i].CossSyncStage2 = projectConverterSpec.CossSyncCH2Stage2;
                                appendedOutputRailDataList[i].Rdson2SyncStage2 = projectConverterSpec.Rds2SyncCH2Stage2;
                                appendedOutputRailDataList[i].Qg2SyncStage2 = projectConverterSpec.Qg2SyncCH2Stage2;
                                appendedOutputRailDataList[i].QgsSyncStage2 = projectConverterSpec.QgsSyncCH2Stage2;
                                appendedOutputRailDataList[i].VmillerSyncStage2 = projectConverterSpec.VmillerSyncCH2Stage2;
                                appendedOutputRailDataList[i].VthSyncStage2 = projectConverterSpec.VthSyncCH2Stage2;
                                appendedOutputRailDataList[i].LengthSyncStage2 = projectConverterSpec.SyncMosfetLengthCH2Stage2;
                                appendedOutputRailDataList[i].WidthSyncStage2 = projectConverterSpec.SyncMosfetWidthCH2Stage2;
                                appendedOutputRailDataList[i].HeightSyncStage2 = projectConverterSpec.SyncMosfetHeightCH2Stage2;
                                appendedOutputRailDataList[i].PackageSyncStage2 = projectConverterSpec.SyncMosfetPackageCH2Stage2;
                                appendedOutputRailDataList[i].UserNoteSyncStage2 = projectConverterSpec.SyncMosfetUserNoteCH2Stage2;
                                appendedOutputRailDataList[i].ThetaJXSyncStage2 = projectConverterSpec.SyncFetThermalImpedanceCH2Stage2;
                            }
                        }
                        else if (i == 2)
                        {
                            // Channel 3, with the CH3 properties as sources; control stage 1 again
                            // comes from the Top FET fields.
                            appendedOutputRailDataList[i].PartNameControlStage1 = projectConverterSpec.TopFetCH3PartName;
                            appendedOutputRailDataList[i].NumFetsControlStage1 = projectConverterSpec.NumOfCH3TopMosfets;
                            appendedOutputRailDataList[i].RdsonControlStage1 = projectConverterSpec.RdsOnTopCH3;
                            appendedOutputRailDataList[i].Rdson1ControlStage1 = projectConverterSpec.RdsOn1TopCH3;
                            appendedOutputRailDataList[i].Vgs1ControlStage1 = projectConverterSpec.Vgs1TopCH3;
                            appendedOutputRailDataList[i].Vgs2ControlStage1 = projectConverterSpec.Vgs2TopCH3;
                            appendedOutputRailDataList[i].QgControlStage1 = projectConverterSpec.QgTopCH3;
                            appendedOutputRailDataList[i].QgsControlStage1 = projectConverterSpec.QgsTopCH3;
                            appendedOutputRailDataList[i].QgdControlStage1 = projectConverterSpec.QgdTopCH3;
                            appendedOutputRailDataList[i].CossControlStage1 = projectConverterSpec.CossTopCH3;
                            appendedOutputRailDataList[i].Rdson2ControlStage1 = projectConverterSpec.RdsOn2TopCH3;
                            appendedOutputRailDataList[i].Qg2ControlStage1 = projectConverterSpec.Qg2TopCH3;
                            appendedOutputRailDataList[i].VmillerControlStage1 = projectConverterSpec.VmillerTopCH3;
                            appendedOutputRailDataList[i].VthControlStage1 = projectConverterSpec.VthTopCH3;
                            appendedOutputRailDataList[i].RgControlStage1 = projectConverterSpec.RgateTopCH3;
                            appendedOutputRailDataList[i].VendorControlStage1 = projectConverterSpec.TopMosfetVendorCH3;
                            appendedOutputRailDataList[i].VdssControlStage1 = projectConverterSpec.VdssTopCH3;
                            appendedOutputRailDataList[i].VdiodeControlStage1 = projectConverterSpec.VdiodeTopCH3;
                            appendedOutputRailDataList[i].LengthControlStage1 = projectConverterSpec.TopMosfetLengthCH3;
                            appendedOutputRailDataList[i].WidthControlStage1 = projectConverterSpec.TopMosfetWidthCH3;
                            appendedOutputRailDataList[i].HeightControlStage1 = projectConverterSpec.TopMosfetHeightCH3;
                            appendedOutputRailDataList[i].PackageControlStage1 = projectConverterSpec.TopMosfetPackageCH3;
                            appendedOutputRailDataList[i].UserNoteControlStage1 = projectConverterSpec.TopMosfetUserNoteCH3;
                            appendedOutputRailDataList[i].ThetaJXControlStage1 = projectConverterSpec.TopFetThermalImpedanceCH3;

                            // Control stage 2 for channel 3 comes from the Control...CH3Stage2
                            // fields.
                            appendedOutputRailDataList[i].PartNameControlStage2 = projectConverterSpec.ControlFetCH3PartNameStage2;
                            appendedOutputRailDataList[i].NumFetsControlStage2 = projectConverterSpec.NumOfCH3ControlMosfetsStage2;
                            appendedOutputRailDataList[i].RdsonControlStage2 = projectConverterSpec.RdsOnControlCH3Stage2;
                            appendedOutputRailDataList[i].Rdson1ControlStage2 = projectConverterSpec.RdsOn1ControlCH3Stage2;
                            appendedOutputRailDataList[i].Vgs1ControlStage2 = projectConverterSpec.Vgs1ControlCH3Stage2;
                            appendedOutputRailDataList[i].Vgs2ControlStage2 = projectConverterSpec.Vgs2ControlCH3Stage2;
                            appendedOutputRailDataList[i].QgControlStage2 = projectConverterSpec.QgControlCH3Stage2;
                            appendedOutputRailDataList[i].QgsControlStage2 = projectConverterSpec.QgsControlCH3Stage2;
                            appendedOutputRailDataList[i].QgdControlStage2 = projectConverterSpec.QgdControlCH3Stage2;
                            appendedOutputRailDataList[i].CossControlStage2 = projectConverterSpec.CossControlCH3Stage2;
                            appendedOutputRailDataList[i].Rdson2ControlStage2 = projectConverterSpec.RdsOn2ControlCH3Stage2;
                            appendedOutputRailDataList[i].Qg2ControlStage2 = projectConverterSpec.Qg2ControlCH3Stage2;
                            appendedOutputRailDataList[i].VmillerControlStage2 = projectConverterSpec.VmillerControlCH3Stage2;
                            appendedOutputRailDataList[i].VthControlStage2 = projectConverterSpec.VthControlCH3Stage2;
                            appendedOutputRailDataList[i].RgControlStage2 = projectConverterSpec.RgateControlCH3Stage2;
                            appendedOutputRailDataList[i].VendorControlStage2 = projectConverterSpec.ControlMosfetVendorCH3Stage2;
                            appendedOutputRailDataList[i].VdssControlStage2 = projectConverterSpec.VdssControlCH3Stage2;
                            appendedOutputRailDataList[i].VdiodeControlStage2 = projectConverterSpec.VdiodeControlCH3Stage2;
                            appendedOutputRailDataList[i].LengthControlStage2 = projectConverterSpec.ControlMosfetLengthCH3Stage2;
                            appendedOutputRailDataList[i].WidthControlStage2 = projectConverterSpec.ControlMosfetWidthCH3Stage2;
                            appendedOutputRailDataList[i].HeightControlStage2 = projectConverterSpec.ControlMosfetHeightCH3Stage2;
                            appendedOutputRailDataList[i].PackageControlStage2 = projectConverterSpec.ControlMosfetPackageCH3Stage2;
                            appendedOutputRailDataList[i].UserNoteControlStage2 = projectConverterSpec.ControlMosfetUserNoteCH3Stage2;
                            appendedOutputRailDataList[i].ThetaJXControlStage2 = projectConverterSpec.ControlFetThermalImpedanceCH3Stage2;

                            // The channel 3 sync stages are copied only for synchronous parts,
                            // from the Bot CH3 fields and the Sync...CH3Stage2 fields.
                            if (supportsSynchronousSyncFet)
                            {
                                appendedOutputRailDataList[i].PartNameSyncStage1 = projectConverterSpec.BotFetCH3PartName;
                                appendedOutputRailDataList[i].NumFetsSyncStage1 = projectConverterSpec.NumOfCH3BotMosfets;
                                appendedOutputRailDataList[i].RdsonSyncStage1 = projectConverterSpec.RdsBotCH3;
                                appendedOutputRailDataList[i].Rdson1SyncStage1 = projectConverterSpec.Rds1BotCH3;
                                appendedOutputRailDataList[i].Vgs1SyncStage1 = projectConverterSpec.Vgs1BotCH3;
                                appendedOutputRailDataList[i].Vgs2SyncStage1 = projectConverterSpec.Vgs2BotCH3;
                                appendedOutputRailDataList[i].QgSyncStage1 = projectConverterSpec.QgBotCH3;
                                appendedOutputRailDataList[i].RgSyncStage1 = projectConverterSpec.RgateBotCH3;
                                appendedOutputRailDataList[i].VdiodeSyncStage1 = projectConverterSpec.VdiodeBotFetsCH3;
                                appendedOutputRailDataList[i].VendorSyncStage1 = projectConverterSpec.BotMosfetVendorCH3;
                                appendedOutputRailDataList[i].VdssSyncStage1 = projectConverterSpec.VdssBotCH3;
                                appendedOutputRailDataList[i].QgdSyncStage1 = projectConverterSpec.QgdBotCH3;
                                appendedOutputRailDataList[i].CossSyncStage1 = projectConverterSpec.CossBotCH3;
                                appendedOutputRailDataList[i].Rdson2SyncStage1 = projectConverterSpec.Rds2BotCH3;
                                appendedOutputRailDataList[i].Qg2SyncStage1 = projectConverterSpec.Qg2BotCH3;
                                appendedOutputRailDataList[i].QgsSyncStage1 = projectConverterSpec.QgsBotCH3;
                                appendedOutputRailDataList[i].VmillerSyncStage1 = projectConverterSpec.VmillerBotCH3;
                                appendedOutputRailDataList[i].VthSyncStage1 = projectConverterSpec.VthBotCH3;
                                appendedOutputRailDataList[i].LengthSyncStage1 = projectConverterSpec.BotMosfetLengthCH3;
                                appendedOutputRailDataList[i].WidthSyncStage1 = projectConverterSpec.BotMosfetWidthCH3;
                                appendedOutputRailDataList[i].HeightSyncStage1 = projectConverterSpec.BotMosfetHeightCH3;
                                appendedOutputRailDataList[i].PackageSyncStage1 = projectConverterSpec.BotMosfetPackageCH3;
                                appendedOutputRailDataList[i].UserNoteSyncStage1 = projectConverterSpec.BotMosfetUserNoteCH3;
                                appendedOutputRailDataList[i].ThetaJXSyncStage1 = projectConverterSpec.BotFetThermalImpedanceCH3;


                                appendedOutputRailDataList[i].PartNameSyncStage2 = projectConverterSpec.SyncFetCH3PartNameStage2;
                                appendedOutputRailDataList[i].NumFetsSyncStage2 = projectConverterSpec.NumOfCH3SyncMosfetsStage2;
                                appendedOutputRailDataList[i].RdsonSyncStage2 = projectConverterSpec.RdsSyncCH3Stage2;
                                appendedOutputRailDataList[i].Rdson1SyncStage2 = projectConverterSpec.Rds1SyncCH3Stage2;
                                appendedOutputRailDataList[i].Vgs1SyncStage2 = projectConverterSpec.Vgs1SyncCH3Stage2;
                                appendedOutputRailDataList[i].Vgs2SyncStage2 = projectConverterSpec.Vgs2SyncCH3Stage2;
                                appendedOutputRailDataList[i].QgSyncStage2 = projectConverterSpec.QgSyncCH3Stage2;
                                appendedOutputRailDataList[i].RgSyncStage2 = projectConverterSpec.RgateSyncCH3Stage2;
                                appendedOutputRailDataList[i].VdiodeSyncStage2 = projectConverterSpec.VdiodeSyncFetsCH3Stage2;
                                appendedOutputRailDataList[i].VendorSyncStage2 = projectConverterSpec.SyncMosfetVendorCH3Stage2;
                                appendedOutputRailDataList[i].VdssSyncStage2 = projectConverterSpec.VdssSyncCH3Stage2;
                                appendedOutputRailDataList[i].QgdSyncStage2 = projectConverterSpec.QgdSyncCH3Stage2;
                                appendedOutputRailDataList[i].CossSyncStage2 = projectConverterSpec.CossSyncCH3Stage2;
                                appendedOutputRailDataList[i].Rdson2SyncStage2 = projectConverterSpec.Rds2SyncCH3Stage2;
                                appendedOutputRailDataList[i].Qg2SyncStage2 = projectConverterSpec.Qg2SyncCH3Stage2;
                                appendedOutputRailDataList[i].QgsSyncStage2 = projectConverterSpec.QgsSyncCH3Stage2;
                                appendedOutputRailDataList[i].VmillerSyncStage2 = projectConverterSpec.VmillerSyncCH3Stage2;
                                appendedOutputRailDataList[i].VthSyncStage2 = projectConverterSpec.VthSyncCH3Stage2;
                                appendedOutputRailDataList[i].LengthSyncStage2 = projectConverterSpec.SyncMosfetLengthCH3Stage2;
                                appendedOutputRailDataList[i].WidthSyncStage2 = projectConverterSpec.SyncMosfetWidthCH3Stage2;
                                appendedOutputRailDataList[i].HeightSyncStage2 = projectConverterSpec.SyncMosfetHeightCH3Stage2;
                                appendedOutputRailDataList[i].PackageSyncStage2 = projectConverterSpec.SyncMosfetPackageCH3Stage2;
                                appendedOutputRailDataList[i].UserNoteSyncStage2 = projectConverterSpec.SyncMosfetUserNoteCH3Stage2;
                                appendedOutputRailDataList[i].ThetaJXSyncStage2 = projectConverterSpec.SyncFetThermalImpedanceCH3Stage2;
                            }
                        }
                        else if (i == 3)
                        {
                            // Channel 4 is the last channel with migration data; its control stage
                            // 1 comes from the Top CH4 fields.
                            appendedOutputRailDataList[i].PartNameControlStage1 = projectConverterSpec.TopFetCH4PartName;
                            appendedOutputRailDataList[i].NumFetsControlStage1 = projectConverterSpec.NumOfCH4TopMosfets;
                            appendedOutputRailDataList[i].RdsonControlStage1 = projectConverterSpec.RdsOnTopCH4;
                            appendedOutputRailDataList[i].Rdson1ControlStage1 = projectConverterSpec.RdsOn1TopCH4;
                            appendedOutputRailDataList[i].Vgs1ControlStage1 = projectConverterSpec.Vgs1TopCH4;
                            appendedOutputRailDataList[i].Vgs2ControlStage1 = projectConverterSpec.Vgs2TopCH4;
                            appendedOutputRailDataList[i].QgControlStage1 = projectConverterSpec.QgTopCH4;
                            appendedOutputRailDataList[i].QgsControlStage1 = projectConverterSpec.QgsTopCH4;
                            appendedOutputRailDataList[i].QgdControlStage1 = projectConverterSpec.QgdTopCH4;
                            appendedOutputRailDataList[i].CossControlStage1 = projectConverterSpec.CossTopCH4;
                            appendedOutputRailDataList[i].Rdson2ControlStage1 = projectConverterSpec.RdsOn2TopCH4;
                            appendedOutputRailDataList[i].Qg2ControlStage1 = projectConverterSpec.Qg2TopCH4;
                            appendedOutputRailDataList[i].VmillerControlStage1 = projectConverterSpec.VmillerTopCH4;
                            appendedOutputRailDataList[i].VthControlStage1 = projectConverterSpec.VthTopCH4;
                            appendedOutputRailDataList[i].RgControlStage1 = projectConverterSpec.RgateTopCH4;
                            appendedOutputRailDataList[i].VendorControlStage1 = projectConverterSpec.TopMosfetVendorCH4;
                            appendedOutputRailDataList[i].VdssControlStage1 = projectConverterSpec.VdssTopCH4;
                            appendedOutputRailDataList[i].VdiodeControlStage1 = projectConverterSpec.VdiodeTopCH4;
                            appendedOutputRailDataList[i].LengthControlStage1 = projectConverterSpec.TopMosfetLengthCH4;
                            appendedOutputRailDataList[i].WidthControlStage1 = projectConverterSpec.TopMosfetWidthCH4;
                            appendedOutputRailDataList[i].HeightControlStage1 = projectConverterSpec.TopMosfetHeightCH4;
                            appendedOutputRailDataList[i].PackageControlStage1 = projectConverterSpec.TopMosfetPackageCH4;
                            appendedOutputRailDataList[i].UserNoteControlStage1 = projectConverterSpec.TopMosfetUserNoteCH4;
                            appendedOutputRailDataList[i].ThetaJXControlStage1 = projectConverterSpec.TopFetThermalImpedanceCH4;

                            // Control stage 2 for channel 4 comes from the Control...CH4Stage2
                            // fields.
                            appendedOutputRailDataList[i].PartNameControlStage2 = projectConverterSpec.ControlFetCH4PartNameStage2;
                            appendedOutputRailDataList[i].NumFetsControlStage2 = projectConverterSpec.NumOfCH4ControlMosfetsStage2;
                            appendedOutputRailDataList[i].RdsonControlStage2 = projectConverterSpec.RdsOnControlCH4Stage2;
                            appendedOutputRailDataList[i].Rdson1ControlStage2 = projectConverterSpec.RdsOn1ControlCH4Stage2;
                            appendedOutputRailDataList[i].Vgs1ControlStage2 = projectConverterSpec.Vgs1ControlCH4Stage2;
                            appendedOutputRailDataList[i].Vgs2ControlStage2 = projectConverterSpec.Vgs2ControlCH4Stage2;
                            appendedOutputRailDataList[i].QgControlStage2 = projectConverterSpec.QgControlCH4Stage2;
                            appendedOutputRailDataList[i].QgsControlStage2 = projectConverterSpec.QgsControlCH4Stage2;
                            appendedOutputRailDataList[i].QgdControlStage2 = projectConverterSpec.QgdControlCH4Stage2;
                            appendedOutputRailDataList[i].CossControlStage2 = projectConverterSpec.CossControlCH4Stage2;
                            appendedOutputRailDataList[i].Rdson2ControlStage2 = projectConverterSpec.RdsOn2ControlCH4Stage2;
                            appendedOutputRailDataList[i].Qg2ControlStage2 = projectConverterSpec.Qg2ControlCH4Stage2;
                            appendedOutputRailDataList[i].VmillerControlStage2 = projectConverterSpec.VmillerControlCH4Stage2;
                            appendedOutputRailDataList[i].VthControlStage2 = projectConverterSpec.VthControlCH4Stage2;
                            appendedOutputRailDataList[i].RgControlStage2 = projectConverterSpec.RgateControlCH4Stage2;
                            appendedOutputRailDataList[i].VendorControlStage2 = projectConverterSpec.ControlMosfetVendorCH4Stage2;
                            appendedOutputRailDataList[i].VdssControlStage2 = projectConverterSpec.VdssControlCH4Stage2;
                            appendedOutputRailDataList[i].VdiodeControlStage2 = projectConverterSpec.VdiodeControlCH4Stage2;
                            appendedOutputRailDataList[i].LengthControlStage2 = projectConverterSpec.ControlMosfetLengthCH4Stage2;
                            appendedOutputRailDataList[i].WidthControlStage2 = projectConverterSpec.ControlMosfetWidthCH4Stage2;
                            appendedOutputRailDataList[i].HeightControlStage2 = projectConverterSpec.ControlMosfetHeightCH4Stage2;
                            appendedOutputRailDataList[i].PackageControlStage2 = projectConverterSpec.ControlMosfetPackageCH4Stage2;
                            appendedOutputRailDataList[i].UserNoteControlStage2 = projectConverterSpec.ControlMosfetUserNoteCH4Stage2;
                            appendedOutputRailDataList[i].ThetaJXControlStage2 = projectConverterSpec.ControlFetThermalImpedanceCH4Stage2;

                            // The channel 4 sync stages are copied only for synchronous parts,
                            // from the Bot CH4 fields and the Sync...CH4Stage2 fields.
                            if (supportsSynchronousSyncFet)
                            {
                                appendedOutputRailDataList[i].PartNameSyncStage1 = projectConverterSpec.BotFetCH4PartName;
                                appendedOutputRailDataList[i].NumFetsSyncStage1 = projectConverterSpec.NumOfCH4BotMosfets;
                                appendedOutputRailDataList[i].RdsonSyncStage1 = projectConverterSpec.RdsBotCH4;
                                appendedOutputRailDataList[i].Rdson1SyncStage1 = projectConverterSpec.Rds1BotCH4;
                                appendedOutputRailDataList[i].Vgs1SyncStage1 = projectConverterSpec.Vgs1BotCH4;
                                appendedOutputRailDataList[i].Vgs2SyncStage1 = projectConverterSpec.Vgs2BotCH4;
                                appendedOutputRailDataList[i].QgSyncStage1 = projectConverterSpec.QgBotCH4;
                                appendedOutputRailDataList[i].RgSyncStage1 = projectConverterSpec.RgateBotCH4;
                                appendedOutputRailDataList[i].VdiodeSyncStage1 = projectConverterSpec.VdiodeBotFetsCH4;
                                appendedOutputRailDataList[i].VendorSyncStage1 = projectConverterSpec.BotMosfetVendorCH4;
                                appendedOutputRailDataList[i].VdssSyncStage1 = projectConverterSpec.VdssBotCH4;
                                appendedOutputRailDataList[i].QgdSyncStage1 = projectConverterSpec.QgdBotCH4;
                                appendedOutputRailDataList[i].CossSyncStage1 = projectConverterSpec.CossBotCH4;
                                appendedOutputRailDataList[i].Rdson2SyncStage1 = projectConverterSpec.Rds2BotCH4;
                                appendedOutputRailDataList[i].Qg2SyncStage1 = projectConverterSpec.Qg2BotCH4;
                                appendedOutputRailDataList[i].QgsSyncStage1 = projectConverterSpec.QgsBotCH4;
                                appendedOutputRailDataList[i].VmillerSyncStage1 = projectConverterSpec.VmillerBotCH4;
                                appendedOutputRailDataList[i].VthSyncStage1 = projectConverterSpec.VthBotCH4;
                                appendedOutputRailDataList[i].LengthSyncStage1 = projectConverterSpec.BotMosfetLengthCH4;
                                appendedOutputRailDataList[i].WidthSyncStage1 = projectConverterSpec.BotMosfetWidthCH4;
                                appendedOutputRailDataList[i].HeightSyncStage1 = projectConverterSpec.BotMosfetHeightCH4;
                                appendedOutputRailDataList[i].PackageSyncStage1 = projectConverterSpec.BotMosfetPackageCH4;
                                appendedOutputRailDataList[i].UserNoteSyncStage1 = projectConverterSpec.BotMosfetUserNoteCH4;
                                appendedOutputRailDataList[i].ThetaJXSyncStage1 = projectConverterSpec.BotFetThermalImpedanceCH4;


                                appendedOutputRailDataList[i].PartNameSyncStage2 = projectConverterSpec.SyncFetCH4PartNameStage2;
                                appendedOutputRailDataList[i].NumFetsSyncStage2 = projectConverterSpec.NumOfCH4SyncMosfetsStage2;
                                appendedOutputRailDataList[i].RdsonSyncStage2 = projectConverterSpec.RdsSyncCH4Stage2;
                                appendedOutputRailDataList[i].Rdson1SyncStage2 = projectConverterSpec.Rds1SyncCH4Stage2;
                                appendedOutputRailDataList[i].Vgs1SyncStage2 = projectConverterSpec.Vgs1SyncCH4Stage2;
                                appendedOutputRailDataList[i].Vgs2SyncStage2 = projectConverterSpec.Vgs2SyncCH4Stage2;
                                appendedOutputRailDataList[i].QgSyncStage2 = projectConverterSpec.QgSyncCH4Stage2;
                                appendedOutputRailDataList[i].RgSyncStage2 = projectConverterSpec.RgateSyncCH4Stage2;
                                appendedOutputRailDataList[i].VdiodeSyncStage2 = projectConverterSpec.VdiodeSyncFetsCH4Stage2;
                                appendedOutputRailDataList[i].VendorSyncStage2 = projectConverterSpec.SyncMosfetVendorCH4Stage2;
                                appendedOutputRailDataList[i].VdssSyncStage2 = projectConverterSpec.VdssSyncCH4Stage2;
                                appendedOutputRailDataList[i].QgdSyncStage2 = projectConverterSpec.QgdSyncCH4Stage2;
                                appendedOutputRailDataList[i].CossSyncStage2 = projectConverterSpec.CossSyncCH4Stage2;
                                appendedOutputRailDataList[i].Rdson2SyncStage2 = projectConverterSpec.Rds2SyncCH4Stage2;
                                appendedOutputRailDataList[i].Qg2SyncStage2 = projectConverterSpec.Qg2SyncCH4Stage2;
                                appendedOutputRailDataList[i].QgsSyncStage2 = projectConverterSpec.QgsSyncCH4Stage2;
                                appendedOutputRailDataList[i].VmillerSyncStage2 = projectConverterSpec.VmillerSyncCH4Stage2;
                                appendedOutputRailDataList[i].VthSyncStage2 = projectConverterSpec.VthSyncCH4Stage2;
                                appendedOutputRailDataList[i].LengthSyncStage2 = projectConverterSpec.SyncMosfetLengthCH4Stage2;
                                appendedOutputRailDataList[i].WidthSyncStage2 = projectConverterSpec.SyncMosfetWidthCH4Stage2;
                                appendedOutputRailDataList[i].HeightSyncStage2 = projectConverterSpec.SyncMosfetHeightCH4Stage2;
                                appendedOutputRailDataList[i].PackageSyncStage2 = projectConverterSpec.SyncMosfetPackageCH4Stage2;
                                appendedOutputRailDataList[i].UserNoteSyncStage2 = projectConverterSpec.SyncMosfetUserNoteCH4Stage2;
                                appendedOutputRailDataList[i].ThetaJXSyncStage2 = projectConverterSpec.SyncFetThermalImpedanceCH4Stage2;
                            }
                        }
                    }
                }
            }

            // The same list object that was passed in, now with its rails updated, or unchanged
            // when the version test failed.
            return appendedOutputRailDataList;
        }


        /// <summary>
        /// Reads every OutputRailData element under OutputRailDatas into a list, in document order.
        /// DeserializeXmlToClass returns a new object each time, so each entry is a separate
        /// instance even though the same variable serves as the type seed. A file with no rails
        /// yields an empty list, which LoadFileToDesignWindow cannot accept because it reads entry
        /// 0.
        /// </summary>
        private List<OutputRailData> mtdGetSavedOutputRailData(string fileName, string partName, double fileGalroNiaUpdateVer, double thisGalroNiaUpdateVer, ConverterSpec projectConverterSpec)
        {
            OutputRailData outputsRailData = new OutputRailData();
            List<OutputRailData> result = new List<OutputRailData>();

            XElement  savedDirectoryStructure = LoadSerializedDataFromFile(fileName);

            if (savedDirectoryStructure != null)
            {
                //Select all the "OutputRailData", the "children" produced from "OutputRailDatas"
                IEnumerable<XElement> outputRailDataQuery =
                    from el in savedDirectoryStructure.Elements("OutputRailDatas").Elements("OutputRailData")
                    select el;

                //For Each Element that is an OutputRailData, deserialize it.
                foreach (XElement outputRailDataXML in outputRailDataQuery)
                {

                    outputsRailData = (OutputRailData)DeserializeXmlToClass(outputRailDataXML, outputsRailData);
                    result.Add(outputsRailData);
                }


            }

            return result;

        }

        /// <summary>
        /// Reads each NotationLabelControl element with DeserializeNotationLabelCtrl instead of the
        /// reflective reader, because brushes, font families, styles and weights need their own
        /// conversions. Each element becomes a new control, kept in document order.
        /// </summary>
        private List<NotationLabelCtrl> mtdGetSavedNotationLabelCtrl(string fileName, string partName, double GalroNiaUpdateVer)
        {
            NotationLabelCtrl label = new NotationLabelCtrl();
            List<NotationLabelCtrl> result = new List<NotationLabelCtrl>();
            XElement savedDirectoryStructure = LoadSerializedDataFromFile(fileName);

            if (savedDirectoryStructure != null)
            {
                //Select all the "NotationLabelControl", the "children" produced from "NotationLabelControls"
                IEnumerable<XElement> notationLabelCtrlQuery =
                    from el in savedDirectoryStructure.Elements("NotationLabelControls").Elements("NotationLabelControl")
                    select el;


                //For Each Element that is a NotationLabelControl, deserialize it.
                foreach (XElement notationLabelCtrlXML in notationLabelCtrlQuery)
                {
                    label = DeserializeNotationLabelCtrl(notationLabelCtrlXML, partName, GalroNiaUpdateVer);
                    result.Add(label);
                }
            }

            return result;
        }


        /// <summary>
        /// Reads the IcPara elements under IcParas into a list, one fresh object per element. The
        /// load paths call it only when the part is generic or has an adjustable Vref or Vdr.
        /// </summary>
        private List<IcPara> mtdGetSavedIcPara(string fileName)
        {
            GalroNia.IcPara icPara = new GalroNia.IcPara();
            List<GalroNia.IcPara> result = new List<GalroNia.IcPara>();
            XElement savedDirectoryStructure = LoadSerializedDataFromFile(fileName);

            if (savedDirectoryStructure != null)
            {
                //Select all the "IcPara", the "children" produced from "IcParas"
                IEnumerable<XElement> icParaQuery =
                    from el in savedDirectoryStructure.Elements("IcParas").Elements("IcPara")
                    select el;


                //For Each Element that is an ICPara, deserialize it.
                foreach (XElement icParaXML in icParaQuery)
                {
                    icPara = (GalroNia.IcPara)DeserializeXmlToClass(icParaXML, icPara);
                    result.Add(icPara);
                }
            }

            return result;
        }


        /// <summary>
        /// Reads the IcAbsMax elements under IcAbsMaxs in the same way; an unreadable file gives an
        /// empty list after the error box.
        /// </summary>
        private List<IcAbsMax> mtdGetSavedIcAbsMax(string fileName)
        {
            IcAbsMax icAbsMax = new IcAbsMax();
            List<IcAbsMax> result = new List<IcAbsMax>();
            XElement savedDirectoryStructure = LoadSerializedDataFromFile(fileName);

            if (savedDirectoryStructure != null)
            {
                //Select all the "IcAbsMax", the "children" produced from "IcAbsMaxs"
                IEnumerable<XElement> icParaQuery =
                    from el in savedDirectoryStructure.Elements("IcAbsMaxs").Elements("IcAbsMax")
                    select el;

                //For Each Element that is an IcAbsMax, deserialize it.
                foreach (XElement icParaXML in icParaQuery)
                {
                    icAbsMax = (IcAbsMax)DeserializeXmlToClass(icParaXML, icAbsMax);
                    result.Add(icAbsMax);
                }
            }

            return result;
        }





        /// <summary>
        /// Fills a new NotationLabelCtrl from whichever child elements are present; missing ones
        /// keep the control's defaults. Every value is converted explicitly, so one malformed
        /// element throws and stops the label read.
        /// </summary>
        private NotationLabelCtrl DeserializeNotationLabelCtrl(XElement notationLabelCtrlXML, string partName, double GalroNiaUpdateVer)
        {
            NotationLabelCtrl notationLabelCtrl = new NotationLabelCtrl();

            IEnumerable<XElement> topCount = notationLabelCtrlXML.Elements("Top");
            // Top and Left are parsed as short with the invariant culture, so they must be whole
            // numbers from -32768 to 32767. "120" works, while "120.5" throws FormatException.
            if (topCount.Count() != 0) notationLabelCtrl.Top = short.Parse(notationLabelCtrlXML.Element("Top").Value, CultureInfo.InvariantCulture);

            IEnumerable<XElement> leftCount = notationLabelCtrlXML.Elements("Left");
            if (leftCount.Count() != 0) notationLabelCtrl.Left = short.Parse(notationLabelCtrlXML.Element("Left").Value, CultureInfo.InvariantCulture);


            IEnumerable<XElement> widthCount = notationLabelCtrlXML.Elements("Width");
            // Width, Height and FontSize are parsed as double with the invariant culture, so
            // "80.5" reads as 80.5 on every locale.
            if (widthCount.Count() != 0) notationLabelCtrl.Width = double.Parse(notationLabelCtrlXML.Element("Width").Value, CultureInfo.InvariantCulture);

            IEnumerable<XElement> heightCount = notationLabelCtrlXML.Elements("Height");
            if (heightCount.Count() != 0) notationLabelCtrl.Height = double.Parse(notationLabelCtrlXML.Element("Height").Value, CultureInfo.InvariantCulture);

            IEnumerable<XElement> textCount = notationLabelCtrlXML.Elements("Text");
            // Text is taken as stored, so an empty element gives an empty label.
            if (textCount.Count() != 0) notationLabelCtrl.Text = notationLabelCtrlXML.Element("Text").Value;

            IEnumerable<XElement> backgroundCount = notationLabelCtrlXML.Elements("Background");
            // Colours are stored as #AARRGGBB text and wrapped in a new SolidColorBrush; an empty
            // value gives slate gray, as getColorFromHexString shows.
            if (backgroundCount.Count() != 0) notationLabelCtrl.Background = (System.Windows.Media.Brush)new System.Windows.Media.SolidColorBrush(getColorFromHexString(notationLabelCtrlXML.Element("Background").Value));

            IEnumerable<XElement> fontfamilyCount = notationLabelCtrlXML.Elements("FontFamily");
            if (fontfamilyCount.Count() != 0) notationLabelCtrl.FontFamily = new System.Windows.Media.FontFamily(notationLabelCtrlXML.Element("FontFamily").Value);

            IEnumerable<XElement> fontsizeCount = notationLabelCtrlXML.Elements("FontSize");
            if (fontsizeCount.Count() != 0) notationLabelCtrl.FontSize = double.Parse(notationLabelCtrlXML.Element("FontSize").Value, CultureInfo.InvariantCulture);

            IEnumerable<XElement> foregroundCount = notationLabelCtrlXML.Elements("Foreground");
            if (foregroundCount.Count() != 0) notationLabelCtrl.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.SolidColorBrush(getColorFromHexString(notationLabelCtrlXML.Element("Foreground").Value));

            IEnumerable<XElement> fontstyleCount = notationLabelCtrlXML.Elements("FontStyle");
            // FontStyleConverter accepts the WPF style names Normal, Italic and Oblique; text it
            // does not recognise throws.
            if (fontstyleCount.Count() != 0) notationLabelCtrl.FontStyle = (System.Windows.FontStyle)new System.Windows.FontStyleConverter().ConvertFromString(notationLabelCtrlXML.Element("FontStyle").Value);

            IEnumerable<XElement> fontweightCount = notationLabelCtrlXML.Elements("FontWeight");
            // FontWeight names go through getFontWeightFromString, which falls back to Normal
            // instead of throwing.
            if (fontweightCount.Count() != 0) notationLabelCtrl.FontWeight = getFontWeightFromString(notationLabelCtrlXML.Element("FontWeight").Value);

            return notationLabelCtrl;
        }

        /// <summary>
        /// Builds and shows the design window for a loaded file. The config path is LTCLib
        /// v2\config under the install folder, plus the part name and .config. A part flagged for
        /// parallel config, with one output and more than one phase on its first rail, uses the
        /// PARA file instead. Example: part P with OutputNum 1 and NPh 2 loads PPARA.config, while
        /// NPh 1 loads P.config.
        /// </summary>
        private void LoadFileToDesignWindow(string PartName, ConverterSpec projectConverterSpec, List<OutputRailData> projectOutputRailDataList, List<IcPara> projectIcParaList, List<IcAbsMax> projectIcAbsMaxList, double GalroNiaUpdateVer, string savedFileName, bool openedFromUserSavedFile, List<NotationLabelCtrl> notationLabelCtrlList)
        {
            // OutputNum is converted to a number so it can be compared with 1 below.
            double outputNum = Convert.ToDouble(projectConverterSpec.OutputNum);

            // Reads the first rail, so the list must hold at least one entry, or this throws
            // ArgumentOutOfRangeException.
            double outputRailNumberOfPhases = (projectOutputRailDataList[0]).NPh;

            string ConfigFilesLocation = AppDomain.CurrentDomain.BaseDirectory + "LTCLib v2\\config\\" + PartName + ".config";

            if ((ParaConfigForThisPart == true) && (outputNum == 1) && (outputRailNumberOfPhases > 1))
            {
                ConfigFilesLocation = AppDomain.CurrentDomain.BaseDirectory + "LTCLib v2\\config\\" + PartName + "PARA.config";
            }

            // The design window receives every list read from the file, together with the saved
            // path and the flag saying the design came from a user file.
            DesignWindow DesignWindow = new DesignWindow(projectConverterSpec, ConfigFilesLocation, projectOutputRailDataList, openedFromUserSavedFile, savedFileName, projectIcAbsMaxList, projectIcParaList);

            DesignWindow.Top = this.Top;
            DesignWindow.Left = this.Left;
            DesignWindow.Width = this.Width;
            DesignWindow.Height = this.Height;
            string fileNameOnly = savedFileName;

            // The title gets only the file name, meaning the text after the last backslash. A path
            // ending in \Designs\buck.ltpc gives a title ending in " - buck.ltpc". A name with no
            // backslash gives LastIndexOf -1, so the start is 0 and the whole string is used.
            int CharLocation = savedFileName.LastIndexOf("\\") + 1;
            fileNameOnly = savedFileName.Substring(CharLocation);
            DesignWindow.Title = DesignWindow.Title + " - " + fileNameOnly;

            DesignWindow.tabControl.TabIndex = 0;

            // Labels are added to the design canvas before ShowDialog, so they are present when
            // the window first appears.
            LoadNewSaveFileFormatsNotationLabelCtrl(notationLabelCtrlList, DesignWindow, PartName, GalroNiaUpdateVer);

            DesignWindow.ShowDialog();
            // Runs only after the modal design window closes, ending the wait cursor set by the
            // open paths.
            this.Cursor = System.Windows.Input.Cursors.Arrow;


        }

        /// <summary>
        /// Recreates each saved notation label as a fresh control on the design canvas, copying
        /// position, size, text, colours and font settings from the deserialized one. The minimum
        /// size is set to 10 high and 20 wide, so a resized label cannot shrink below that.
        /// </summary>
        private void LoadNewSaveFileFormatsNotationLabelCtrl(List<NotationLabelCtrl> notationLabelCtrlList, DesignWindow newDesignWindow, string PartName, double GalroNiaUpdateVer)
        {
            int numOfNotationLabelCtrl = notationLabelCtrlList.Count();
            for (int i = 0; i < numOfNotationLabelCtrl; i++)
            {
                NotationLabelCtrl label = new NotationLabelCtrl();
                label.MinHeight = 10;
                label.MinWidth = 20;

                
                label.Left = notationLabelCtrlList[i].Left;
                label.Top = notationLabelCtrlList[i].Top;
                
                
                label.Width = notationLabelCtrlList[i].Width;
                label.Height = notationLabelCtrlList[i].Height;

                label.Text = notationLabelCtrlList[i].Text;
                label.Background = notationLabelCtrlList[i].Background;
                label.FontFamily = notationLabelCtrlList[i].FontFamily;
                label.FontSize = notationLabelCtrlList[i].FontSize;
                label.Foreground = notationLabelCtrlList[i].Foreground;
                label.FontStyle = notationLabelCtrlList[i].FontStyle;
                label.FontWeight = notationLabelCtrlList[i].FontWeight;

                // A Canvas positions its children by the attached Left and Top properties. The
                // label's own values must therefore be copied into them, or every label would sit
                // at the canvas origin.
                Canvas.SetLeft(label, label.Left);
                Canvas.SetTop(label, label.Top);

                // Added in list order, so later labels are drawn above earlier ones where they
                // overlap.
                newDesignWindow.designCanvas.Children.Add(label);
            }
        }

        /// <summary>
        /// The manual sync button takes the same path as the reminder and warning prompts.
        /// </summary>
        private void butSyncRelease_Click(object sender, RoutedEventArgs e)
        {
            trySyncRelease();
        }


        //Manual Sync Release Procedures
        public void trySyncRelease()
        {
            //Check connectity first
            bool ConnectionExistQ = this.CheckConnectionToGalroNiaServer();

            // When the server does not answer with status 200, nothing is downloaded and only the
            // warning below is shown.
            if (ConnectionExistQ)
            {
                //if connection exists, just update the updater + trackdata::sync +1

                //check to see release type to download "correct" release files.
                string CurrentReleaseType = Properties.Settings.Default.ReleaseType;

                // The updater executable is refreshed before any login check, for every release
                // type.
                SyncReleaseBraveNo();

                if ((CurrentReleaseType == "FAE") || (CurrentReleaseType == "Factory"))
                {


                    // The stored login is read from application settings.
                    string username = Properties.Settings.Default.UpgradedReleaseUserName;
                    string userPassword = Properties.Settings.Default.UpgradedReleasePassword;

                    // Settings that still hold these literal placeholder values mean no login has
                    // been entered yet. The login window is then shown modally, and the settings
                    // are read again after it closes, so any values it saved there are used.
                    if ((username == "username") && (userPassword == "password"))
                    {
                        //Open a window to enter the login
                        UpdateLoginForUpgradedReleaseTypeWindow UpdateLoginForUpgradedReleaseTypeWindow = new UpdateLoginForUpgradedReleaseTypeWindow();

                        UpdateLoginForUpgradedReleaseTypeWindow.ShowDialog();
                        username = Properties.Settings.Default.UpgradedReleaseUserName;
                        userPassword = Properties.Settings.Default.UpgradedReleasePassword;
                    }



                    // Returns the tuple (verified, FAE, factory); only the first item decides the
                    // branch below.
                    var result = CheckConnectionToWayfarerFindIdentity(username, userPassword);

                    var verifyLogin = result.Item1;
                    var faeAccessStatus = result.Item2;
                    var factoryAccessStatus = result.Item3;

                    // A verified login runs the upgrade sync and stamps today as the sync date,
                    // which restarts the expiry countdown.
                    if (verifyLogin == true)
                    {
                        //Check upgraded or not
                        SyncReleaseUpgrades SyncReleaseUpgrades = new SyncReleaseUpgrades(this);



                        //Automatically put sync-date..
                        updateLastRecordedSyncDate();

                    }
                    else if (verifyLogin == false)
                    {
                        //All Logins Incorrect, Ask user to relogin if this is the case.
                        MessageBoxResult result1 = MessageBox.Show("You Currently Do Not Have the Required Access To Update " + CurrentReleaseType + " User Group Files / Programs. Please Make Sure You Have an Internet Connection, an Intranet Account and Login Info. is Correct", "Not Accessible", MessageBoxButton.OK, MessageBoxImage.Error);
                        // After a failed login the user can only acknowledge the message. The
                        // updater is then launched, which closes this window and every other
                        // running instance.
                        if (result1 == MessageBoxResult.OK)
                        {
                            UpdateGalroNiaAndFilesFromMainServer();
                        }
                    }
                }
                else if (CurrentReleaseType == "Customer")
                {

                    //Check upgraded or not
                    SyncReleaseUpgrades SyncReleaseUpgrades = new SyncReleaseUpgrades(this);



                    //Automatically put sync-date..
                    updateLastRecordedSyncDate();
                }

                // Reapplied after every connected attempt, so any release-type change and the new
                // sync date take effect at once.
                manageReleaseTypeSettings();

            }
            else
            {
                //If connection does not exist, throw out a warning

                MessageBox.Show("Oops... Either our server is down or your system does not currently have internet access. Please check your connection and try again.", "No Access Detected", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }


        /// <summary>
        /// Works like trySyncRelease, but without any login step or release-type branch. When
        /// connected, it always refreshes the updater, runs the upgrade sync and records today as
        /// the sync date.
        /// </summary>
        public void trySyncReleaseForDowngrades()
        {
            //Check connectity first
            bool ConnectionExistQ = this.CheckConnectionToGalroNiaServer();

            if (ConnectionExistQ)
            {
                //if connection exists, just update the updater + trackdata::sync +1


                SyncReleaseBraveNo();

                SyncReleaseUpgrades SyncReleaseUpgrades = new SyncReleaseUpgrades(this);

                //Automatically put sync-date..
                updateLastRecordedSyncDate();

                manageReleaseTypeSettings();

            }
            else
            {
                //If connection does not exist, throw out a warning

                MessageBox.Show("Oops... Either our server is down or your system does not currently have internet access. Please check your connection and try again.", "No Access Detected", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }


        /// <summary>
        /// Hands control over to the external updater. base.Close goes through Window.Close, so
        /// MainWindow_Closing finds that frame and does not kill this process. Every other process
        /// named GalroNia is asked to close its main window and is then killed at once. BraveNo.exe
        /// is started through the shell by relative name, so it is looked up from the current
        /// directory and search path.
        /// </summary>
        public void UpdateGalroNiaAndFilesFromMainServer()
        {
            //CLose the Window (Should already have been closed)
            base.Close();

            //Kill the other running instances
            Process thisProc = Process.GetCurrentProcess();
            Process[] totalProc = Process.GetProcesses();

            foreach (var instance in Process.GetProcessesByName("GalroNia"))
            {
                // The current process is skipped so that this method can go on to start the
                // updater.
                if (instance.Id != thisProc.Id)
                {
                    instance.CloseMainWindow();
                    instance.Kill();
                }
            }

            System.Diagnostics.Process externalProgram = new System.Diagnostics.Process();

            //showin the dialog
            externalProgram.StartInfo.FileName = "BraveNo.exe";
            externalProgram.StartInfo.UseShellExecute = true;
            externalProgram.Start();
        }

        //Function to Update BraveNo to Server File.
        private void SyncReleaseBraveNo()
        {
            // The updater is written to the folder the program started from. DownFile replaces the
            // existing copy only after the download is complete.
            String path = System.Windows.Forms.Application.StartupPath;
            String TestPath = "http://updates.example/BraveNo_Test";
            // DownFile shows its own error boxes. The false result is only passed on to
            // UpdateSuccessMsg.
            if (!DownFile(TestPath + "/BraveNo.exe", path + "\\BraveNo.exe"))
            {
                UpdateSuccessMsg(false);
            }
        }




        public void UpdateSuccessMsg(bool Success)
        {
            if (Success)
            {
            }
            else
            {
            }
        }


        //Generic Download File
        public bool DownFile(string strUrl, string strCompletePath)
        {

            // Creates the target folder if needed, then streams the response into the target path
            // plus .tmp. Only after the whole body has been written is any existing target deleted
            // and the .tmp renamed over it, so a failed download leaves the old file in place. Any
            // exception shows two message boxes and returns false.
            FileInfo file = new FileInfo(strCompletePath);
            if (!file.Directory.Exists)
            {
                file.Directory.Create();
            }

            try
            {
                System.IO.FileStream outStream = new System.IO.FileStream(strCompletePath + ".tmp", System.IO.FileMode.Create);
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strUrl);
                System.IO.Stream resStream = req.GetResponse().GetResponseStream();
                byte[] buffer = new byte[512];
                // Read returns 0 only at the end of the stream, which ends the loop. A short read
                // of fewer than 512 bytes is written out at its real length.
                int bytesRead = resStream.Read(buffer, 0, 512);

                while (bytesRead > 0)
                {
                    outStream.Write(buffer, 0, bytesRead);
                    bytesRead = resStream.Read(buffer, 0, 512);
                }

                outStream.Close();
                resStream.Close();
                if (file.Exists)
                {
                    file.Delete();
                }
                // File.Move throws when the target still exists, which is why the old file is
                // deleted first.
                File.Move(strCompletePath + ".tmp", strCompletePath);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error Downloading GalroNia Updater", "Updater Download Error", MessageBoxButton.OK, MessageBoxImage.Warning);

                MessageBox.Show(e.ToString());
                return false;
            }


        }


        /// <summary>
        /// Stores today's date, with a zero time part, as the last sync and saves settings. This
        /// moves the sync reminder and the upgraded-release expiry forward.
        /// </summary>
        public void updateLastRecordedSyncDate()
        {
            DateTime today = DateTime.Today;

            Properties.Settings.Default.LastRecordedSyncDate = today;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Prompts for a sync once the reminder period after the last sync has passed. The day
        /// count shown is measured from the reminder date, not from the sync: with the last sync on
        /// day D, 30 reminder days and today D+45, the prompt shows 15. On D+30 itself no prompt
        /// appears, because today must be strictly later.
        /// </summary>
        public void checkLastUpdateToGiveASyncReleaseReminder()
        {
            DateTime LastRecordedSyncDate = Properties.Settings.Default.LastRecordedSyncDate;
            int DaysForASyncReminder = Properties.Settings.Default.DaysForASyncReminder;
            DateTime LastRecordedSyncDatePlusReminderDate = LastRecordedSyncDate.AddDays(DaysForASyncReminder);



            DateTime today = DateTime.Today;
            if (DateTime.Compare(today, LastRecordedSyncDatePlusReminderDate) > 0)
            {
                TimeSpan TimeSinceLastUpdate = today.Subtract(LastRecordedSyncDatePlusReminderDate);

                string timeSinceLastUpdateMsg = "Please Sync Release - Time since last Update : " + TimeSinceLastUpdate.Days + " Days";
                MessageBoxResult result = MessageBox.Show("Perform GalroNia Update Now?", TimeSinceLastUpdate.Days + " days since last update", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    // Yes runs the full sync, which stamps today when it succeeds and so stops
                    // this prompt until the next period ends.
                    trySyncRelease();
                }
            }
        }






        /// <summary>
        /// Checks the update server with a HEAD request and redirects turned off. Only status 200
        /// counts as connected, and a redirect or any other status gives false. Every exception,
        /// such as a name lookup failure, a timeout or an error status, is swallowed and also gives
        /// false.
        /// </summary>
        private bool CheckConnectionToGalroNiaServer()
        {
            try
            {

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://updates.example");
                request.Method = "HEAD";

                request.AllowAutoRedirect = false;
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    int numericResponse = (int)response.StatusCode;
                    if (numericResponse == 200)
                        return true;
                    else
                        return false;
                }


            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks a web login and the user's access groups. It posts the user name and password as
        /// form fields to the login path. If the body is exactly ok, it asks the FAE check path,
        /// and only when that answers 1 does it ask the apps check path. One client instance, with
        /// its base address set, carries all three requests.
        /// </summary>
        internal Tuple<bool, bool, bool> CheckConnectionToWayfarerFindIdentity(string UserName, string UserPassword)
        {
            string username = UserName;
            string userPassword = UserPassword;


            bool verifyLogin = false;
            bool accessStatus = false;
            bool faeAccessStatus = false;
            bool factoryAccessStatus = false;



            string sURL = "https://login.example/";
            string sUsernameLabel = "bigbird";
            string sPasswordLabel = "snoopy";


            //Login
            string sURLLogin = "tools/galronia/user_login.php";
            string sURLMessage = sURLLogin + "?" + sUsernameLabel + "=" + username + "&" + sPasswordLabel + "=" + userPassword;

            //Does user have fae access
            string sFAEToolMessage = "tools/galronia/user_check.php?g=fae";

            //Does user have App access
            string sAppsToolMessage = "tools/galronia/user_check.php?g=apps";

            try
            {
                CookieAwareWebClient client = new CookieAwareWebClient();
                client.BaseAddress = sURL;

                var namevalues = new System.Collections.Specialized.NameValueCollection();

                namevalues.Add(sUsernameLabel, username);
                namevalues.Add(sPasswordLabel, userPassword);

                byte[] btxt = client.UploadValues(sURLLogin, "POST", namevalues);

                string stxt = Encoding.UTF8.GetString(btxt);
                // The comparison is exact, so a body such as "ok" followed by a newline counts as
                // a failed login.
                if (stxt == "ok")
                {
                    verifyLogin = true;
                    //#### Login Says Correct //// Then Check Further.
                    #region User Credentials Exist

                    string faeAccessBit = client.DownloadString(sFAEToolMessage);
                    // Group checks also compare exactly with "1"; any other body, including an
                    // empty one, means no access.
                    if (faeAccessBit == "1")
                    {
                        //if Exists, has FAE Access
                        accessStatus = true;
                        string appsAccessBit = client.DownloadString(sAppsToolMessage);
                        if (appsAccessBit == "1")
                        {
                            //has Apps Access
                            factoryAccessStatus = true;
                        } 
                    }

                    #endregion
                }

            }
            catch (WebException webException)
            {
                //Verify Error Type
                if (webException.Response != null)
                {
                    // Only WebException is caught. An Internal Server Error status is passed over
                    // silently, other statuses are shown to the user, and any other exception type
                    // propagates to the caller.
                    string statusDescription = ((HttpWebResponse)webException.Response).StatusDescription;
                    var str = statusDescription.ToString();

                    if (str != "Internal Server Error")
                    {
                        MessageBox.Show("Error : " + str, "User Verification Failed Unexpectedly", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else
                {
                    MessageBox.Show("User Verification Temporarily Out Of Service, Please Try Again Later.", "User Verification Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            //Last if..

            if ((accessStatus == true) && (factoryAccessStatus == false))
            {
                // The flags are recomputed from accessStatus. FAE access without apps gives (true,
                // true, false). FAE with apps gives (true, false, true), so factory access
                // replaces FAE rather than adding to it. With no FAE access the result is (false,
                // false, false), even when the login answered ok, so a valid login without group
                // access is treated as unverified.
                faeAccessStatus = true;
                factoryAccessStatus = false;
                verifyLogin = true;
            }
            else if ((accessStatus == true) && (factoryAccessStatus == true))
            {
                faeAccessStatus = false;
                factoryAccessStatus = true;
                verifyLogin = true;
            }
            else if ((accessStatus == false) && (factoryAccessStatus == false))
            {
                faeAccessStatus = false;
                factoryAccessStatus = false;
                verifyLogin = false;
            }


            return new Tuple<bool, bool, bool>(verifyLogin, faeAccessStatus, factoryAccessStatus);
        }


        /// <summary>
        /// Maps a WPF font weight name to the matching FontWeights value by exact, case-sensitive
        /// comparison. Anything else, including null or "bold" in lower case, yields Normal.
        /// </summary>
        private System.Windows.FontWeight getFontWeightFromString(string fontWeight)
        {
            System.Windows.FontWeight returnVal = new System.Windows.FontWeight();
            switch (fontWeight)
            { 
                case "Black":
                    returnVal = System.Windows.FontWeights.Black;
                    break;

                case "Bold":
                    returnVal = System.Windows.FontWeights.Bold;
                    break;

                case "DemiBold":
                    returnVal = System.Windows.FontWeights.DemiBold;
                    break;

                case "ExtraBlack":
                    returnVal = System.Windows.FontWeights.ExtraBlack;
                    break;

                case "ExtraBold":
                    returnVal = System.Windows.FontWeights.ExtraBold;
                    break;

                case "ExtraLight":
                    returnVal = System.Windows.FontWeights.ExtraLight;
                    break;

                case "Heavy":
                    returnVal = System.Windows.FontWeights.Heavy;
                    break;

                case "Light":
                    returnVal = System.Windows.FontWeights.Light;
                    break;

                case "Medium":
                    returnVal = System.Windows.FontWeights.Medium;
                    break;

                case "Normal":
                    returnVal = System.Windows.FontWeights.Normal;
                    break;

                case "Regular":
                    returnVal = System.Windows.FontWeights.Regular;
                    break;

                case "SemiBold":
                    returnVal = System.Windows.FontWeights.SemiBold;
                    break;

                case "Thin":
                    returnVal = System.Windows.FontWeights.Thin;
                    break;

                case "UltraBlack":
                    returnVal = System.Windows.FontWeights.UltraBlack;
                    break;

                case "UltraBold":
                    returnVal = System.Windows.FontWeights.UltraBold;
                    break;

                case "UltraLight":
                    returnVal = System.Windows.FontWeights.UltraLight;
                    break;

                default:
                    returnVal = System.Windows.FontWeights.Normal;
                    break;
            }

            return returnVal;
        }

        /// <summary>
        /// Parses #AARRGGBB text into a colour, reading the pairs at offsets 1, 3, 5 and 7 as hex
        /// bytes; the first character is skipped without being checked. Example: #80FF0000 gives
        /// alpha 128, red 255, green 0, blue 0. Only the empty string maps to slate gray. A #RRGGBB
        /// value, or any text shorter than nine characters, throws ArgumentOutOfRangeException, and
        /// null throws as well.
        /// </summary>
        private System.Windows.Media.Color getColorFromHexString(String s)
        {
            //#FFFFC4C4

            if (s != "")
            {
                // Convert.ToByte with base 16 accepts upper- or lower-case hex digits and throws
                // FormatException for any other character.
                byte byteA = Convert.ToByte(s.Substring(1, 2), 16);
                byte byteR = Convert.ToByte(s.Substring(3, 2), 16);
                byte byteG = Convert.ToByte(s.Substring(5, 2), 16);
                byte byteB = Convert.ToByte(s.Substring(7, 2), 16);

                return System.Windows.Media.Color.FromArgb(byteA, byteR, byteG, byteB);

            }
            else return System.Windows.Media.Colors.SlateGray;
        }


        /// <summary>
        /// Returns a query rather than results. It runs only when enumerated, as by First in
        /// GetPartInfo, so the PrideDor context must still be open at that point.
        /// </summary>
        private IQueryable<PartList> GetPartList(PrideDor prideDor, string PartName )
        {
            return from Part in prideDor.PartLists
                   where Part.PartName == PartName
                   select Part;
        }

        /// <summary>
        /// The same deferred query over IcParameters. The name passed in may carry a _Buck or
        /// _Boost suffix from GetOperatingModeAppend, and it must match a row's PartName exactly.
        /// </summary>
        public IQueryable<IcParameter> GetIcPara(PrideDor prideDor, string partName)
        {
            return from Part in prideDor.IcParameters
                   where Part.PartName == partName
                   select Part;
        }

    }
}
