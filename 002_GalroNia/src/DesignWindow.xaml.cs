/*
 * Builds the part-specific design window: it loads the selected part's capability, limit and
 * warning data from the part database into fields, then sets up the window around them.
 * GetPartInfo runs first in the constructor, so every part field, including PartName,
 * maxIoutPerPhase and VoutNum, is filled before LoadDesignWindow, the tooltip text or the
 * rail-phase calculation reads it. Project objects are written to XML by a type switch and read
 * back by reflection, with child elements matched to property names.
 * GenerateInitialRailReferenceArray sorts the output rails by load current and gives each one
 * enough phases, topping the total up to VoutNum.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using MathNet.Numerics.LinearAlgebra;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization;
using System.ComponentModel;
using MessageBox = System.Windows.MessageBox;
using System.Data.Entity;


namespace GalroNia
{
    public partial class DesignWindow : Window
    {
        /// <summary>
        /// Multipliers named after SI prefixes, so a value is written as, for example, 4.7f * u for
        /// 4.7 micro or 2 * Meg for two million.
        /// </summary>
        private const float pi = (float)Math.PI;
        private const int k = 1000;
        private const int Meg = 1000000;
        private const float m = 0.001f;
        private const float u = 1.0000001e-06f;
        private const float na = 1.0000002e-09f;
        private const float p = 1.0000002e-12f;

        /// <summary>
        /// Read from the part's PartList row in GetPartInfo; a partTopology of "Buck-Boost" makes
        /// GetPartInfo load extra buck and boost records.
        /// </summary>
        private string partType, partTopology;

        private string IlimSelectionsString; //comma-separated values
        public string AsymmetricalPhasesString; //comma-separated values
        private string ControlType;

        //////////PartList info///////////
        private bool CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing;

        /// <summary>
        /// These flags come from the IcParameter row chosen by the operating-mode suffix, not from
        /// the PartList row.
        /// </summary>
        private bool HasDifferentGmForIntComp, HasDifferentRothForIntComp;
        private bool isGeneric, isVrefAdjustable, isVdrAdjustable;
        private bool supportsSynchronousSyncFet;
        private bool HasInputCurrentSensing, HasOutputCurrentSensing;
        private bool HasInputUVLOFeatureShown, HasInputOVLOFeatureShown,
            HasOutputOVThresholdFeatureShown, HasCombinedIlimPin;
        public bool HasAsymmetricalPhases;
        private bool SupportsDrMOS;

        private bool supportsDCRSensing, ParaConfigForThisPart, canPolyPhase;
        private bool HasRLIM;
        private bool HasSelectableGm;
        /// <summary>
        /// Ripple limits and headroom percentages from the part's Warning row, filled in
        /// GetPartInfo.
        /// </summary>
        private double iLRipplePercentMin, iLRippleMinHardWarningHeadroomPercent, iLRippleMaxHardWarningHeadroomPercent,
            iLRipplePercentMax, VsenseRippleMin;

        /// <summary>
        /// Gm and Roth as stored in the IcParameter row, kept apart from the internal-component
        /// values below.
        /// </summary>
        private double GmOriginal, RothOriginal;
        /// <summary>
        /// Read from the InternalComponent row with the same mode-suffixed name as the IcParameter
        /// row.
        /// </summary>
        private double GmForIntComp, RothForIntComp;
        /// <summary>
        /// maxIoutPerPhase is the per-phase current ceiling used to size rails, and VoutNum is the
        /// phase total that GenerateInitialRailReferenceArray tops the rails up to.
        /// </summary>
        private double VoutNum, MinimumPhasesNum, maxIoutPerPhase, PartPhasesNum, partLength, partWidth, partHeight;

        //part design warning
        private double iLPeakIoMaxRatingWarning, VsenseMaxLimit;
        /// <summary>
        /// Set at the end of GetPartInfo as PartPhasesNum times maxIoutPerPhase, so 4 phases at 10
        /// A give 40 A.
        /// </summary>
        private double partTotalCurrentCapability;
        private int IoutProgType, VoutProgType;

        private string WebLink;
        /// <summary>
        /// Set only for Buck-Boost parts; for other topologies they keep their defaults of null and
        /// 0.
        /// </summary>
        private string ControlTypeForBuck, ControlTypeForBoost;
        private double IntIlimForBuck, IntIlimForBoost;
        private string VsenseMaxProgType;
        private bool HasFixedNegCurrentLimit;
        private double FixedNegCurrentLimit;

        private bool isMasterSlaveDesignTool;
        private bool separateToolsForVinAsymmetry;
        private bool HasInterMOSFET;

        //bool to determine if all tabs for window are initialized
        private bool tabsAreInitialized;

        //bool to determine whether program needs to ask for confirmation for rail removal or Hi-Z from main power design page
        private bool NeedToUpdateData_UserEntryPossiblyChangedRecently = false;

        //To save current file location
        private string savedFileLocation = null;

        //Flag to indecate whether or not to skip Selection Changed event when switching between tabs.
        public bool skipSelectionChanged = false;

        //To keep track of when user wants to exit the program with no saving
        private bool userWantsToExitDirectly = false;

        //Flag whether user wants to start new project
        private bool userWantsToStartNewProject = false;

        //the flag to decide whether or not to print Optional Schematic
        private bool optionSchematicIsLoaded = false;

        ///////////canvas and zoom////////
        //The reference for output rail definition
        public List<OutputRailData> outputRailDataList = new List<OutputRailData>();

        //the new railDataList sent from addUpdateOutputVoltageWindow
        private OutputRailData newOutputRailData;
        /// <summary>
        /// Starts as an empty spec; the constructor's convSpec argument is passed on to GetPartInfo
        /// and LoadDesignWindow.
        /// </summary>
        private ConverterSpec converterSpec = new ConverterSpec();
        private ProgramUserInfo programUserInfo = new ProgramUserInfo();
        private bool voltageModeTargetValuesInitialized = false;
        private List<string> warnings = new List<string>();
        /// <summary>
        /// The design canvas and the summary page each keep their own set of zoom and drag points,
        /// so panning one does not move the other.
        /// </summary>
        private Point? lastCenterPositionOnTarget;
        private Point? lastMousePositionOnTarget;
        private Point? lastDragPoint;
        private Point? lastCenterPositionOnTargetSummaryPage;
        private Point? lastMousePositionOnTargetSummaryPage;
        private Point? lastDragPointSummaryPage;
        /////////////////////////////////

        private bool textChanged = false;
        private string oldTextBoxValue = string.Empty;//used for self defined textbox
        public DesignCurves designCurves = new DesignCurves();

        //Performance specs tables
        private ObservableCollection<PerformanceSpecsData> _PerformanceSpecsCollection = new ObservableCollection<PerformanceSpecsData>();

        //Performance warnings data
        private ObservableCollection<WarningMessageData> _WarningMessageCollection = new ObservableCollection<WarningMessageData>();

        //BOM data
        private ObservableCollection<BOMPartData> _BOMPartsCollection = new ObservableCollection<BOMPartData>();

        //Make a copy of BOM variable lists
        private List<Tuple<List<string>, List<string>, List<string>, List<string>, List<string>, List<string>, List<string>>> listBOM1Copy = new List<Tuple<List<string>, List<string>, List<string>, List<string>, List<string>, List<string>, List<string>>>();
        private List<Tuple<List<double>, List<double>, List<double>, List<System.Windows.Visibility>, List<System.Windows.Visibility>, List<string>, List<System.Windows.Visibility>>> listBOM2Copy = new List<Tuple<List<double>, List<double>, List<double>, List<System.Windows.Visibility>, List<System.Windows.Visibility>, List<string>, List<System.Windows.Visibility>>>();
        private List<Tuple<List<string>, List<System.Windows.Visibility>>> listBOM3Copy = new List<Tuple<List<string>, List<System.Windows.Visibility>>>();
        public IcAbsMax icAbsMax;
        public IcAbsMax icAbsMax2;
        public SystemDataDisplayCommon systemDisplayCommon;
        public SystemDataDisplayCommon systemDisplayCommon2;

        //Get some more maximum/minimum indices
        private double highestIndexCob = 0;

        private double highestIndexCoc = 0;
        private double highestIndexLo = 0;
        private double highestIndexQcontrol = 0;
        private double highestIndexQsync = 0;
        private double highestIndexDsync = 0;
        private double highestIndexRsense = 0;
        private double highestIndexCin = 0;
        private double highestIndexCinCeramic = 0;
        private double highestIndexRinSense = 0;
        private double highestIndexRoutSense = 0;
        private double highestIndexCobf = 0;
        private double highestIndexCocf = 0;
        private double highestIndexLs = 0;

        private BackgroundWorker backgroundWorkerForBOM = new BackgroundWorker();

        /// <summary>
        /// GetPartInfo must come first, because LoadDesignWindow and the tooltip at the end of this
        /// constructor depend on the part fields it sets.
        /// </summary>
        public DesignWindow(ConverterSpec convSpec, string configName, List<OutputRailData> projectOutputRailDataList, bool openedFromUserSavedFile, string savedFileName, List<IcAbsMax> projectIcAbsMaxList, List<IcPara> projectIcParaList)
        {
            GetPartInfo(convSpec);

            // OutputNum is an enum, and Convert.ToInt16 turns it into its underlying number, which
            // is used as the rail count.
            int numOfRails = Convert.ToInt16(convSpec.OutputNum);

            LoadDesignWindow(convSpec, configName, projectOutputRailDataList, numOfRails, openedFromUserSavedFile, savedFileName, projectIcAbsMaxList, projectIcParaList);

            //Create right-click context menu for Design Table
            System.Windows.Controls.ContextMenu cm = new System.Windows.Controls.ContextMenu();
            // The canvas gets a one-item menu whose Paste entry goes to menuItemPaste_Click.
            System.Windows.Controls.MenuItem miPaste = new System.Windows.Controls.MenuItem();
            miPaste.Header = "Paste";
            miPaste.Click += new RoutedEventHandler(menuItemPaste_Click);
            cm.Items.Add(miPaste);
            designCanvas.ContextMenu = cm;
            designCanvas.ContextMenu.Visibility = Visibility.Visible;

            //Hide features from trail version ("free to design" version) of CAD tool.
            EnableFunctionsForReleaseVersion();
            // Only openedFromUserSavedFile and savedFileName come from the caller; the other three
            // flags start as false for a newly opened window.
            UpdateSaveOptions(false, false, openedFromUserSavedFile, false, savedFileName); //Update "save" and "print" menu options

            butFindDemoBoards.ToolTip = "View All " + PartName + " Demo Board Files"; //Set the tool tip for this button

            // Parts without a synchronous switch get no typical-waveform view. Hidden, unlike
            // Collapsed, keeps the button's layout space.
            if (!supportsSynchronousSyncFet)
            {
                butTypicalWaveforms.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Creates a fresh instance of the argument's runtime type, which needs a public
        /// parameterless constructor, so the argument only supplies the type. Each public property
        /// with a child element of the same name is set from that element's text, and properties
        /// without one keep the new instance's defaults. The caller casts the returned object back
        /// to the type it needs.
        /// </summary>
        private object DeserializeXmlToClass(XElement xml, object Class)
        {
            Type classType = Class.GetType();

            //retrieve the instance which can be assigned to base class
            Object deserializedInstance = Activator.CreateInstance(classType);

            PropertyInfo[] properties = classType.GetProperties();

            for (int i = 0; i < properties.Count(); i++)
            {
                // A missing element is skipped, so older project files without newer properties
                // still load.
                if (xml.Element(properties[i].Name) != null)
                {
                    Object partialData = new Object();
                    //if Field is Enumerator
                    if (properties[i].PropertyType.IsEnum)
                    {
                        ConverterSpec.enumTopology enumTopology;
                        if (properties[i].PropertyType == typeof(ConverterSpec.enumTopology) && Enum.TryParse<ConverterSpec.enumTopology>(xml.Element(properties[i].Name).Value, true, out enumTopology))
                            partialData = enumTopology;
                        else
                        {
                            ConverterSpec.enumOutputNum enumOutputNum;

                            if (properties[i].PropertyType == typeof(ConverterSpec.enumOutputNum) && Enum.TryParse<ConverterSpec.enumOutputNum>(xml.Element(properties[i].Name).Value, true, out enumOutputNum))
                                partialData = enumOutputNum;
                            else
                            {
                                ConverterSpec.enumType enumType;

                                if (properties[i].PropertyType == typeof(ConverterSpec.enumType) && Enum.TryParse<ConverterSpec.enumType>(xml.Element(properties[i].Name).Value, true, out enumType))
                                    partialData = enumType;
                            }
                        }
                    }
                    else
                    {
                        // Invariant culture makes "12.5" read as 12.5 on any machine, to match the
                        // invariant formatting used when numbers are written.
                        partialData = Convert.ChangeType(xml.Element(properties[i].Name).Value, properties[i].PropertyType, CultureInfo.InvariantCulture);
                    }
                    // Looks the property up again by name on the instance; it is the same property
                    // as properties[i], because the instance was created from classType.
                    deserializedInstance.GetType().GetProperty(properties[i].Name).SetValue(deserializedInstance, partialData, null);
                }
            }

            return deserializedInstance;
        }

        /// <summary>
        /// Counterpart of DeserializeXmlToClass: writes an object the project file holds as one
        /// element whose children are named after the properties read back on load.
        /// </summary>
        private XElement SerializeXmlFromClass(object Class)
        {
            // Picks the writer from the runtime type. The first matching case wins, and any type
            // not listed throws NotSupportedException instead of writing an incomplete element.
            switch (Class)
            {
                case TextboxCtrl textboxCtrl: return TextboxCtrlToXElement(textboxCtrl);
                case LabelCtrl labelCtrl: return LabelCtrlToXElement(labelCtrl);
                case ButtonCtrl buttonCtrl: return ButtonCtrlToXElement(buttonCtrl);
                case ComboBoxCtrl comboBoxCtrl: return ComboBoxCtrlToXElement(comboBoxCtrl);
                case NotationLabelCtrl notationLabelCtrl: return NotationLabelCtrlToXElement(notationLabelCtrl);
                case ConverterSpec converterSpec: return ConverterSpecToXElement(converterSpec);
                case ProgramUserInfo programUserInfo: return ProgramUserInfoToXElement(programUserInfo);
                case OutputRailData outputRailData: return CreateOutputRailDataElement(outputRailData);
                case IcPara icPara: return IcParaToXElement(icPara);
                case IcAbsMax icAbsMax: return IcAbsMaxToXElement(icAbsMax);
                default: throw new NotSupportedException("No project file layout for " + Class.GetType().Name);
            }
        }

        /// <summary>
        /// Reads a numbered property such as "OutputCur2" by its name.
        /// </summary>
        private double GetObjProperty(object obj, string propertyName)
        {
            // The named property has to exist on obj's runtime type, and its value is converted
            // with the invariant culture. For example, "OutputCur2" reads rail 2's current.
            return Convert.ToDouble(obj.GetType().GetProperty(propertyName).GetValue(obj, null), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Hides what the release type does not allow: the simulator export is for the FAE and
        /// Factory releases only, as in the loop compensation tab; any other release type hides it.
        /// </summary>
        private void EnableFunctionsForReleaseVersion()
        {
            // The comparison is exact and case-sensitive, so only "FAE" and "Factory" show the
            // button.
            string releaseType = Properties.Settings.Default.ReleaseType;
            bool isInternalRelease = releaseType == "FAE" || releaseType == "Factory";
            // Collapsed takes the button out of the layout, so no gap is left where it was.
            butExportSpice.Visibility = isInternalRelease ? Visibility.Visible : Visibility.Collapsed;
        }

        #region SetupPowerStageDesignRequirements

        /// <summary>
        /// Returns the rail currents sorted in descending order, the voltages in their original
        /// rail order, the phase count for each sorted position, and the 0-based original rail
        /// number for each sorted position. Each rail first gets the smallest phase count that
        /// covers its current. If the sum is still below VoutNum, one phase at a time is added,
        /// starting at the highest-current rail and wrapping round, until the sum equals VoutNum.
        /// </summary>
        public Tuple<double[], double[], int[], int[]> GenerateInitialRailReferenceArray(ConverterSpec converterSpec, bool isPolyPhasingAndWantsMultipleOutputRails)
        {
            //Create variables national current, voltage and square values. Create arrays to store auto-increments during calculation
            double numOfRails = Convert.ToInt16(converterSpec.OutputNum);
            double[] outputCurArray = new double[Convert.ToInt16(numOfRails)];
            double[] outputVolArray = new double[Convert.ToInt16(numOfRails)];
            int[] phasesToAssignToRail = new int[Convert.ToInt16(numOfRails)];
            int[] sortedRailNumbersToAssignPhasesFrom = new int[Convert.ToInt16(numOfRails)];
            double totalPhaseCountAssigned = 0;

            for (int i = 0; i < numOfRails; i++)
            {
                // Rails are numbered from 1 in property names, so array slot i reads
                // OutputCur(i+1) and OutputVol(i+1).
                outputCurArray[i] = GetObjProperty(converterSpec, "OutputCur" + (i + 1).ToString());
                outputVolArray[i] = GetObjProperty(converterSpec, "OutputVol" + (i + 1).ToString());
                sortedRailNumbersToAssignPhasesFrom[i] = i;
                phasesToAssignToRail[i] = 1;
            }

            //Sort arrays in descending current order
            Array.Sort(outputCurArray, sortedRailNumbersToAssignPhasesFrom);
            Array.Reverse(outputCurArray);
            Array.Reverse(sortedRailNumbersToAssignPhasesFrom); //Invert indices for arrays to descending current order

            // With maxIoutPerPhase = 10 A and rail currents 5, 25 and 12 A, the sorted order is
            // 25, 12, 5 (original rails 1, 2, 0) and the phases are 3, 2, 1. A rail of exactly 20
            // A gets 2 phases, because the test uses <=.
            for (int i = ((int)numOfRails - 1); i >= 0; i--) //Loop starts with the last (smallest current) rail
            {
                //Calculate phases that you need to assign to each rail, pass those to phases-assigned-to-rail array
                if (outputCurArray[i] <= maxIoutPerPhase) //Current for this rail can be handled by a single phase
                {
                    phasesToAssignToRail[i] = 1;
                    totalPhaseCountAssigned += 1;
                }
                else if (outputCurArray[i] > maxIoutPerPhase)
                {
                    bool rangeFound = false;
                    int phases = 2;
                    // Tries 2, 3, 4 and so on phases until phases times maxIoutPerPhase reaches
                    // the rail current, which is a ceiling division.
                    while (!rangeFound)
                    {
                        if (outputCurArray[i] <= (maxIoutPerPhase * phases))
                        {
                            phasesToAssignToRail[i] = phases;
                            totalPhaseCountAssigned += phases;
                            rangeFound = true;
                        }
                        phases++;
                    }
                }
            }

            double totalDifference = 0;
            for (int i = 0; i < numOfRails; i++)
            {
                totalDifference += phasesToAssignToRail[i];
            }
            // If the minimum phases already meet or exceed VoutNum, nothing is added and the sizes
            // above are returned unchanged.
            double remainingDifference = VoutNum - totalDifference;

            if (totalDifference < VoutNum)
            {
                for (int i = 0; i < numOfRails; i++)
                {
                    // Continuing the example with VoutNum = 8 and a sum of 6, rail position 0 goes
                    // from 3 to 4 phases, then position 1 goes from 2 to 3, and the loop stops
                    // with 4, 3, 1.
                    phasesToAssignToRail[i] += 1;
                    remainingDifference -= 1;

                    if (i == (numOfRails - 1))
                    {
                        if (remainingDifference > 0)
                        {
                            // Setting i to -1 at the last rail lets the loop's i++ restart it at
                            // 0, so leftover phases go round again from the highest-current rail.
                            i = -1;
                        }
                    }
                    if (remainingDifference == 0)
                    {
                        // Pushing i past the end ends the for loop once the total equals VoutNum.
                        i = Convert.ToInt16(numOfRails);
                    }
                }
            }

            return new Tuple<double[], double[], int[], int[]>(outputCurArray, outputVolArray, phasesToAssignToRail, sortedRailNumbersToAssignPhasesFrom);
        }

        #endregion SetupPowerStageDesignColumnsWarnings

        /// <summary>
        /// Fills the part fields from four kinds of database rows: PartList by PartName, then
        /// IcParameter, Warning and InternalComponent by PartName plus the operating-mode suffix.
        /// First() throws if a lookup returns no row, so every part needs all of these records.
        /// </summary>
        private void GetPartInfo(ConverterSpec convSpec)
        {
            PartName = convSpec.PartName;

            #region EntityModelModification

            #region PartList Dataload

            PrideDor database = new PrideDor();

            PartList partInfo = GetPartList(database, PartName).First();

            partType = partInfo.Type;
            partTopology = partInfo.Topology;

            supportsDCRSensing = (bool)partInfo.DCRSensing;
            ParaConfigForThisPart = (bool)partInfo.ParaConfig;
            isGeneric = (bool)partInfo.IsGeneric;
            supportsSynchronousSyncFet = Convert.ToBoolean(partInfo.Synchronous);

            VoutNum = Convert.ToDouble(partInfo.VoutNum);
            MinimumPhasesNum = (double)partInfo.PhasesNum;
            canPolyPhase = Convert.ToBoolean(partInfo.PolyPhase);
            maxIoutPerPhase = Convert.ToDouble(partInfo.Imax);

            PartPhasesNum = Convert.ToDouble(partInfo.PhasesNum);
            partLength = Convert.ToDouble(partInfo.Length);
            partWidth = Convert.ToDouble(partInfo.Width);
            partHeight = Convert.ToDouble(partInfo.Height);

            SupportsDrMOS = (bool)partInfo.SupportsDrMOS;

            WebLink = partInfo.WebLink;
            separateToolsForVinAsymmetry = (bool)partInfo.SeparateToolsForVinAsymmetry;

            #endregion PartList Dataload

            #region ICParameterList Dataload

            // Empty for non-Buck-Boost parts, so those look up their records under the plain part
            // name.
            string appendString = GetOperatingModeAppend(convSpec, partTopology);

            string icParameterPartName = PartName + appendString;

            // Read from the PartList row, even though it sits among the IcParameter reads.
            isMasterSlaveDesignTool = (bool)partInfo.IsMasterSlaveDesignTool;

            IcParameter icParameter = GetIcParameters(database, icParameterPartName).First();

            CanDoUltraLowDCRSensing = (bool)icParameter.CanDoUltraLowDCRSensing;
            CanDoUltraLowRsenseSensing = Convert.ToBoolean(icParameter.CanDoUltraLowRsenseSensing);
            HasDifferentGmForIntComp = Convert.ToBoolean(icParameter.HasDifferentGmForIntComp);
            HasDifferentRothForIntComp = Convert.ToBoolean(icParameter.HasDifferentRothForIntComp);
            GmOriginal = Convert.ToDouble(icParameter.Gm);
            RothOriginal = Convert.ToDouble(icParameter.Roth);
            IoutProgType = (short)icParameter.IoutProgType;
            VoutProgType = (short)icParameter.VoutProgType;

            #region HangUpFeatures

            HasInputCurrentSensing = Convert.ToBoolean(icParameter.HasInputCurrentSensing);
            HasInputUVLOFeatureShown = Convert.ToBoolean(icParameter.HasInputUVLOFeatureShown);
            HasInputOVLOFeatureShown = Convert.ToBoolean(icParameter.HasInputOVLOFeatureShown);
            HasOutputOVThresholdFeatureShown = Convert.ToBoolean(icParameter.HasOutputOVThresholdFeatureShown);
            HasOutputCurrentSensing = Convert.ToBoolean(icParameter.HasOutputCurrentSensing);
            IlimSelectionsString = icParameter.IlimSelections;
            isVrefAdjustable = Convert.ToBoolean(icParameter.IsVrefAdjustable);
            isVdrAdjustable = Convert.ToBoolean(icParameter.IsVdrAdjustable);
            HasCombinedIlimPin = Convert.ToBoolean(icParameter.HasCombinedIlimPin);
            HasAsymmetricalPhases = Convert.ToBoolean(icParameter.HasAsymmetricalPhases);
            AsymmetricalPhasesString = icParameter.AsymmetricalPhases;
            ControlType = icParameter.ControlType;
            VsenseMaxLimit = Convert.ToDouble(icParameter.VsenseMaxLimit);
            HasRLIM = (bool)icParameter.HasRLIM;
            VsenseMaxProgType = icParameter.VsenseMaxProgType;
            HasSelectableGm = (bool)icParameter.HasSelectableGm;
            HasFixedNegCurrentLimit = (bool)icParameter.HasFixedNegCurrentLimit;
            FixedNegCurrentLimit = Convert.ToDouble(icParameter.FixedNegCurrentLimit);
            HasInterMOSFET = Convert.ToBoolean(icParameter.HasInterMOSFET);

            #endregion HangUpFeatures

            #endregion ICParameterList Dataload

            #region Warning Dataload

            Warning iLWarning = GetWarning(database, icParameterPartName).First();

            iLRipplePercentMin = Convert.ToDouble(iLWarning.iLRipplePercentMin);
            iLRipplePercentMax = Convert.ToDouble(iLWarning.iLRipplePercentMax);
            iLRippleMinHardWarningHeadroomPercent = Convert.ToDouble(iLWarning.iLRippleMinHardWarningHeadroomPercent);
            iLRippleMaxHardWarningHeadroomPercent = Convert.ToDouble(iLWarning.iLRippleMaxHardWarningHeadroomPercent);

            // Dividing by 0.001 scales the stored value by 1000, so 0.01 becomes 10.
            VsenseRippleMin = Convert.ToDouble(iLWarning.VsenseRippleMin) / 0.001;
            iLPeakIoMaxRatingWarning = Convert.ToDouble(iLWarning.iLPeakIoMaxRatingWarning);

            #endregion Warning Dataload

            #region InternalComponent Dataload

            InternalComponent partInfo1 = GetInternalComponents(database, icParameterPartName).First();

            GmForIntComp = Convert.ToDouble(partInfo1.GmForIntComp);
            RothForIntComp = Convert.ToDouble(partInfo1.RothForIntComp);

            #endregion InternalComponent Dataload

            #region ICParameterList Dataload for topologies with two parameters, also acquiring internal components for the two topologies
            // Buck-Boost parts also load both the "_Buck" and "_Boost" records, whichever mode the
            // suffix chose, so each direction has its own control type and internal current limit.
            if (partTopology == "Buck-Boost")
            {
                IcParameter icParameterForBuckConverter = GetIcParameters(database, PartName + "_Buck").First();

                ControlTypeForBuck = icParameterForBuckConverter.ControlType;

                IcParameter icParameterForBoostConverter = GetIcParameters(database, PartName + "_Boost").First();

                ControlTypeForBoost = icParameterForBoostConverter.ControlType;

                InternalComponent internalComponentForBuckConverter = GetInternalComponents(database, PartName + "_Buck").First();

                IntIlimForBuck = Convert.ToDouble(internalComponentForBuckConverter.IntIlim);

                InternalComponent internalComponentForBoostConverter = GetInternalComponents(database, PartName + "_Boost").First();

                IntIlimForBoost = Convert.ToDouble(internalComponentForBoostConverter.IntIlim);
            }
            #endregion ICParameterList Dataload for topologies with two parameters
            #endregion EntityModelModification

            // All reads are done by this point; the fields keep plain values, so nothing later
            // needs the context.
            database.Dispose();

            // Computed after all loads because it uses both PartPhasesNum and maxIoutPerPhase.
            partTotalCurrentCapability = PartPhasesNum * maxIoutPerPhase;
        }

        /// <summary>
        /// Picks the record-name suffix for Buck-Boost parts by comparing the highest of OutputVol1
        /// to OutputVol4 with the nominal input voltage. All four are read whatever the rail count,
        /// so unused rails take part too. With NomVin = 12 and outputs 5 and 3.3, the result is
        /// "_Buck"; a highest output of exactly 12 gives "_Boost", because the test is strictly
        /// less-than.
        /// </summary>
        private string GetOperatingModeAppend(ConverterSpec convSpec, string partTopology)
        {
            double inputVoltage = convSpec.NomVin;
            double tempHighest = 0;
            string appendString = "";
            if (partTopology == "Buck-Boost")
            {
                for (int i = 0; i < 4; i++)
                {
                    string num = (i + 1).ToString();
                    // Reads the property through its getter by reflection, so ConverterSpec needs
                    // OutputVol1 to OutputVol4 properties.
                    double total = Convert.ToDouble(typeof(ConverterSpec).GetProperty("OutputVol" + num).GetGetMethod().Invoke(convSpec, null));
                    if (total > tempHighest)
                        tempHighest = total;
                }
                if (tempHighest < inputVoltage)
                    appendString = "_Buck";
                else
                    appendString = "_Boost";
            }

            return appendString;
        }
    }
}
