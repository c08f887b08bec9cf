/*
 * Backs a WPF dialog for choosing an inductor from a parts library and for checking candidate
 * inductances and DCR values against the current output rail. The constructor first loads the
 * window and library view. It then reads the controller's control type and VsenseRippleMin limit
 * from the PrideDor database, using the rail's part name with an operating-mode suffix, and caches
 * the suggested inductance, sensing type and topology from the rail data. The search boxes are
 * parsed into paired empty flags and numbers. The current and DCR helpers take inductance in μH
 * and DCR in mΩ and pass the circuit math to the rail's circuitPara, while OK copies the chosen
 * grid row into selectedInductor and closes with a true DialogResult.
 */
using System;
using GalroNia;
using MathNet.Numerics.LinearAlgebra;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Data.SqlServerCe;
using System.Data.Objects.SqlClient;
using System.Data.Objects;
using System.Globalization;

namespace GalroNia
{
    public partial class InductorLibraryWindow : Window
    {
        #region Eletronic Part
        /// <summary>
        /// Filled only by okButton_Click, and only when a grid row is selected; until then it holds
        /// a default-constructed Inductorpara.
        /// </summary>
        public Inductorpara selectedInductor = new Inductorpara();
        #endregion

        #region GUI Adjusted Parameters
        /// <summary>
        /// Fractional tolerances used in the search tooltips: 0.2 shows as "+/- 20%" for
        /// inductance, and 1 + 0.2 shows as "≤ 120%" for DCR. The 1.2 values for Isat and heating
        /// current show directly as "≥ 120%".
        /// </summary>
        double Ltol = 0.2;
        double DCRTol = 0.2;
        double IsatTol = 1.2;
        double IheatTol = 1.2;
        /// <summary>
        /// Divisor in the minimum-DCR formula of dcrAdequateForTraditionalDCRSensing. Doubling it
        /// halves the DCR a part needs to pass.
        /// </summary>
        double traditionalDCRSensingMaxMismatchGain = 2;
        bool showAECQOnly = false;
        #endregion

        #region Main Program Data Structures
        /// <summary>
        /// Assigned first in the constructor. GetPartInfo, GetApplicationParameters and every
        /// current or DCR helper read their circuit values from it.
        /// </summary>
        OutputRailData outputRailData;
        string ReleaseVersion;

        // for data grid sorting
        bool tbVendorEmpty = false;
        bool tbPartNameEmpty = false;
        bool tbInductanceEmpty = false;
        bool tbLToleranceAbsEmpty = false;
        bool tbDCREmpty = false;
        bool tbDCRToleranceAbsEmpty = false;
        bool tbIsatCurrentEmpty = false;
        bool tbIsatLDecPercentEmpty = false;
        bool tbTempRiseCurrentEmpty = false;
        bool tbTempRiseTempEmpty = false;
        bool tbCoreTypeEmpty = false;
        bool tbLengthEmpty = false;
        bool tbWidthEmpty = false;
        bool tbHeightEmpty = false;
        bool tbFootprintAreaEmpty = false;
        bool tbMaxOperatingVoltageEmpty = false;
        bool tbMaxOperatingTemperatureEmpty = false;
        bool tbAECQ200QualifiedEmpty = false;

        /// <summary>
        /// Numeric search values parsed by GetSearchEntries, each paired with the matching empty
        /// flag above so a blank box can be told apart from a parsed value.
        /// </summary>
        double Inductance = 0;
        double LToleranceAbs = 0;
        double DCR = 0;
        double DCRToleranceAbs = 0;
        double IsatCurrent = 0;
        double IsatLDecPercent = 0;
        double TempRiseCurrent = 0;
        double TempRiseTemp = 0;
        double Length = 0;
        double Width = 0;
        double Height = 0;
        double Area = 0;
        double MaxOperatingVoltage = 0;
        double MaxOperatingTemperature = 0;
        double AECQ200Qualified = 0;

        // Math constants
        const double pi = 3.1415927410125732;
        const int k = 1000;
        const int Meg = 1000000;
        /// <summary>
        /// 0.001f is a float literal widened to double, so m equals 0.001 only to about seven
        /// significant digits. The u, na and p values carry the same single-precision rounding, so
        /// 4.7 * u is about 4.7000004e-6 rather than exactly 4.7e-6.
        /// </summary>
        const double m = 0.001f;
        const double u = 1.0000000949949049e-06;
        const double na = 1.0000001424923606e-09;
        const double p = 1.0000001899898186e-12;

        // InductorLibraryWindow Configuration functions
        private string cultureToTranslate = System.Globalization.CultureInfo.CurrentCulture.Name;
        private string cultureOfHeadquarters = "en-US"; // <- will always be in US
        private CultureInfo cultureInfoOfHeadQuarters = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Suggested inductance in μH, rounded to three decimals by GetApplicationParameters.
        /// </summary>
        double inductanceRecommended = 0;
        /// <summary>
        /// True only when the rail's CurrentSensingConfigurationType is 0.
        /// </summary>
        bool isTraditionalDCRSensing = false;
        /// <summary>
        /// Loaded from the warning record in GetPartInfo. It is the numerator of the minimum-DCR
        /// ratio.
        /// </summary>
        double VsenseRippleMin = 0;
        /// <summary>
        /// Switch key for dcrAdequateForTraditionalDCRSensing. The average and peak current helpers
        /// switch on outputRailData.Mode instead.
        /// </summary>
        string Topology = "";
        string controlType = "";
        #endregion

        #region Initialization
        /// <summary>
        /// Only the "Inductors" and "OutputLCFilterInductors" library types call
        /// InitializeComponent and load the library view. The LC filter variant also hides the
        /// suggested-parts radio button.
        /// </summary>
        public InductorLibraryWindow(string LibraryType, OutputRailData outputData)
        {
            // Stored before the calls below, because GetPartInfo's part name and
            // GetApplicationParameters both read this field rather than the parameter.
            outputRailData = outputData;

            if (LibraryType == "Inductors" || LibraryType == "OutputLCFilterInductors")
            {
                InitializeComponent();
                RefreshLibraryDisplay();
                if (LibraryType == "OutputLCFilterInductors") // hide suggested parts option
                {
                    SuggestedPartsRadio.Visibility = System.Windows.Visibility.Hidden;
                }
            }

            // Runs the database lookups that set controlType and VsenseRippleMin. Its First calls
            // throw if the part name has no matching record.
            GetPartInfo(outputRailData);

            GetApplicationParameters();

            // Writes tooltips onto the search text boxes, which exist only after
            // InitializeComponent has run.
            UpdateToolTips();
        }
        #endregion

        #region Get Circuit Info
        /// <summary>
        /// Returns "_Buck" or "_Boost" for a Buck-Boost part and an empty string for any other
        /// topology. The suffix selects the database record for that operating mode; for example,
        /// NomVin 12 V with OutputVol 5 V gives "_Buck".
        /// </summary>
        private string GetOperatingModeAppend(OutputRailData outData)
        {
            double inputVol = outData.NomVin;
            double thisOutputVol = (double)outData.OutputVol;
            string appendString = "";
            string topology = outData.PartTopology;

            if (topology == "Buck-Boost")
            {
                // Strictly less than, so an output equal to the input is treated as "_Boost".
                if (thisOutputVol < inputVol)
                    appendString = "_Buck";
                else
                    appendString = "_Boost";
            }
            return appendString;
        }
        /// <summary>
        /// Opens one PrideDor context, queries the IC parameter and warning records for the
        /// mode-suffixed part name, and keeps only controlType and VsenseRippleMin.
        /// </summary>
        private void GetPartInfo(OutputRailData outData)
        {
            PrideDor prideDor = new PrideDor();
            string _append = GetOperatingModeAppend(outData);
            string PartName = outputRailData.PartName + _append;
            // First both runs the deferred query and throws InvalidOperationException when no row
            // matches.
            IcParameter icParameter = GetIcParameters(prideDor, PartName).First();
            controlType = icParameter.ControlType;
            Warning warning = GetWarning(prideDor, PartName).First();
            VsenseRippleMin = Convert.ToDouble(warning.VsenseRippleMin);
            // Disposed only after both First calls have already executed their queries, since the
            // returned IQueryable objects need the live context.
            prideDor.Dispose();
        }

        #endregion

        #region LINQ
        /// <summary>
        /// Builds a deferred LINQ query and does not run it. The caller must enumerate it before
        /// disposing prideDor.
        /// </summary>
        IQueryable<IcParameter> GetIcParameters(PrideDor prideDor, string PartName)
        {
            IQueryable<IcParameter> queryResults =
                from bd in prideDor.IcParameters
                where bd.PartName == PartName
                select bd;
            return queryResults;
        }
        #endregion

        #region Search Parameters
        /// <summary>
        /// Refreshes every search flag and numeric value from the current text box contents. Call
        /// it before any filtering that reads these fields.
        /// </summary>
        public void GetSearchEntries()
        {
            tbVendorEmpty = IsEmptyEntry(tbVendorSearch.Text);
            tbPartNameEmpty = IsEmptyEntry(tbPartNameSearch.Text);

            tbInductanceEmpty = IsEmptyEntry(tbInductanceSearch.Text);
            Inductance = ReturnDoubleFromString(tbInductanceSearch.Text);

            tbLToleranceAbsEmpty = IsEmptyEntry(tbLToleranceAbsSearch.Text);
            LToleranceAbs = ReturnDoubleFromString(tbLToleranceAbsSearch.Text);

            tbDCREmpty = IsEmptyEntry(tbDCRSearch.Text);
            DCR = ReturnDoubleFromString(tbDCRSearch.Text);

            tbDCRToleranceAbsEmpty = IsEmptyEntry(tbDCRToleranceAbsSearch.Text);
            DCRToleranceAbs = ReturnDoubleFromString(tbDCRToleranceAbsSearch.Text);

            tbIsatCurrentEmpty = IsEmptyEntry(tbIsatCurrentSearch.Text);
            IsatCurrent = ReturnDoubleFromString(tbIsatCurrentSearch.Text);

            tbIsatLDecPercentEmpty = IsEmptyEntry(tbIsatLDecPercentSearch.Text);
            IsatLDecPercent = ReturnDoubleFromString(tbIsatLDecPercentSearch.Text);

            tbTempRiseCurrentEmpty = IsEmptyEntry(tbTempRiseCurrentSearch.Text);
            TempRiseCurrent = ReturnDoubleFromString(tbTempRiseCurrentSearch.Text);

            tbTempRiseTempEmpty = IsEmptyEntry(tbTempRiseTempSearch.Text);
            TempRiseTemp = ReturnDoubleFromString(tbTempRiseTempSearch.Text);

            // Vendor, part name and core type are text searches, so only their empty flags are
            // recorded, with no parsed number.
            tbCoreTypeEmpty = IsEmptyEntry(tbCoreTypeSearch.Text);

            tbLengthEmpty = IsEmptyEntry(tbLengthSearch.Text);
            Length = ReturnDoubleFromString(tbLengthSearch.Text);

            tbWidthEmpty = IsEmptyEntry(tbWidthSearch.Text);
            Width = ReturnDoubleFromString(tbWidthSearch.Text);

            tbHeightEmpty = IsEmptyEntry(tbHeightSearch.Text);
            Height = ReturnDoubleFromString(tbHeightSearch.Text);

            tbMaxOperatingVoltageEmpty = IsEmptyEntry(tbMaxOperatingVoltageSearch.Text);
            MaxOperatingVoltage = ReturnDoubleFromString(tbMaxOperatingVoltageSearch.Text);

            tbMaxOperatingTemperatureEmpty = IsEmptyEntry(tbMaxOperatingTemperatureSearch.Text);
            MaxOperatingTemperature = ReturnDoubleFromString(tbMaxOperatingTemperatureSearch.Text);

            tbAECQ200QualifiedEmpty = IsEmptyEntry(tbAECQ200QualifiedSearch.Text);
            AECQ200Qualified = ReturnDoubleFromString(tbAECQ200QualifiedSearch.Text);
        }
        #endregion

        #region Suggested Part recommendataion functions
        /// <summary>
        /// Retrieves circuit parameters and converts to type needed for application
        /// </summary>
        public void GetApplicationParameters()
        {
            // Convert inductance from base units (H) to μH
            inductanceRecommended = Math.Round(outputRailData.circuitPara.LoSuggest / u, 3);

            // A configuration type of 0 selects traditional DCR sensing. Any other value clears
            // the flag.
            if (outputRailData.CurrentSensingConfigurationType == 0)
                isTraditionalDCRSensing = true;
            else
                isTraditionalDCRSensing = false;

            Topology = Convert.ToString(outputRailData.PartTopology);

        }

        /// <summary>
        /// Average current for suggested part recommendataion functions
        /// </summary>
        /// <param name="thisLo">Inductance value in μH</param>
        /// <returns>Average current</returns>
        double iLavgMaxForSearch(double thisLo)
        {
            // Inductance enters only the boost average-current formula. The buck and default paths
            // depend only on output current and phase count. The caller passes μH.
            thisLo = thisLo * u; // convert uH to H
            double iLavgMax = 0;

            switch (outputRailData.Mode)
            {
                case "Buck":
                    // Buck average phase current comes from total output current shared over NPh
                    // phases.
                    iLavgMax = outputRailData.circuitPara.CalcPhaseCur(outputRailData.OutputCur, outputRailData.NPh);
                    break;
                case "Boost":
                    iLavgMax = outputRailData.circuitPara.CalcILAvgBoost(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh,
                                                                        outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, thisLo, outputRailData.NPh);
                    break;
                case "Buck-Boost":
                    if (outputRailData.Mode == "Buck")
                    {
                        iLavgMax = outputRailData.circuitPara.CalcPhaseCur(outputRailData.OutputCur, outputRailData.NPh);
                    }
                    if (outputRailData.Mode == "Boost")
                        iLavgMax = outputRailData.circuitPara.CalcILAvgBoost(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh,
                                                                        outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, thisLo, outputRailData.NPh);

                    break;
                default:
                    iLavgMax = outputRailData.circuitPara.CalcPhaseCur(outputRailData.OutputCur, outputRailData.NPh);
                    break;
            }

            return iLavgMax;
        }

        /// <summary>
        /// Peak current for suggested part recommendataion functions
        /// </summary>
        /// <param name="thisLo"> Inductance in μH</param>
        /// <param name="thisiLavgMax"> Average Current in A</param>
        /// <returns>Peak current</returns>
        double iLPkMaxForSearch(double thisLo, double thisiLavgMax)
        {
            // Expects thisiLavgMax to be the result of iLavgMaxForSearch for the same inductance,
            // which the buck and default paths add ripple to.
            thisLo = thisLo * u; // convert uH to H
            double iLPkMax = 0;

            switch (outputRailData.Mode)
            {
                case "Buck":
                    // The buck path uses the nominal input voltage NomVin.
                    iLPkMax = outputRailData.circuitPara.CalcPeakCur(outputRailData.NomVin, outputRailData.OutputVol, thisiLavgMax, thisLo, outputRailData.SwitchingFreq);
                    break;
                case "Boost":
                    // The boost path uses VinD and the output current directly, so the
                    // thisiLavgMax argument does not affect its result.
                    iLPkMax = outputRailData.circuitPara.CalcPeakCurBoost(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, thisLo, outputRailData.SwitchingFreq, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh,
                                                                         outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);
                    break;
                case "Buck-Boost":
                    if (outputRailData.Mode == "Buck")
                    {
                        iLPkMax = outputRailData.circuitPara.CalcPeakCur(outputRailData.NomVin, outputRailData.OutputVol, thisiLavgMax, thisLo, outputRailData.SwitchingFreq);
                    }
                    if (outputRailData.Mode == "Boost")
                        iLPkMax = outputRailData.circuitPara.CalcPeakCurBoost(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, thisLo, outputRailData.SwitchingFreq, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh,
                                                                         outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);
                    break;
                default:

                    iLPkMax = outputRailData.circuitPara.CalcPeakCur(outputRailData.NomVin, outputRailData.OutputVol, thisiLavgMax, thisLo, outputRailData.SwitchingFreq);
                    break;
            }
            return iLPkMax;
        }

        /// <summary>
        /// Decides whether a part's winding resistance gives enough sense signal for traditional
        /// DCR sensing. Inductance is in μH and DCR in mΩ, and both are converted to base units
        /// before comparing.
        /// </summary>
        bool dcrAdequateForTraditionalDCRSensing(double thisLo, double thisDCR)
        {
            thisLo = thisLo * u; // conver uH to H
            thisDCR = thisDCR * m; // convert mohm to ohms

            double phaseCurRipple;
            double minDCRToRippleRatio = 0;
            bool isAdequateDCR = false;

            switch (Topology)
            {
                case "Buck":
                    phaseCurRipple = outputRailData.circuitPara.CalcCurRipple(outputRailData.NomVin, outputRailData.OutputVol, thisLo, outputRailData.SwitchingFreq);
                    // The minimum DCR is VsenseRippleMin / (ripple × gain). For example,
                    // VsenseRippleMin 0.01 with ripple 2 and gain 2 gives 0.0025 Ω, so a 3 mΩ part
                    // passes and a 2 mΩ part fails.
                    minDCRToRippleRatio = VsenseRippleMin / (phaseCurRipple * traditionalDCRSensingMaxMismatchGain);
                    break;

                case "Boost":
                    phaseCurRipple = outputRailData.circuitPara.CalcCurRippleBoost(outputRailData.VinD, outputRailData.OutputVol, thisLo, outputRailData.SwitchingFreq,
                                                                outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                                                outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);
                    minDCRToRippleRatio = VsenseRippleMin / (phaseCurRipple * traditionalDCRSensingMaxMismatchGain);
                    break;

                case "Buck-Boost":
                    // Inside a Buck-Boost topology, outputRailData.Mode picks the ripple formula.
                    // Any mode other than "Buck" uses the boost ripple.
                    if (outputRailData.Mode == "Buck")
                    {
                        // Buck ripple is used only when VinD exceeds the output voltage, and that
                        // branch takes NomVin as the input.
                        if (outputRailData.VinD > outputRailData.OutputVol)
                        {
                            phaseCurRipple = outputRailData.circuitPara.CalcCurRipple(outputRailData.NomVin, outputRailData.OutputVol, thisLo, outputRailData.SwitchingFreq);
                            minDCRToRippleRatio = VsenseRippleMin / (phaseCurRipple * traditionalDCRSensingMaxMismatchGain);
                        }
                    }

                    else
                    {
                        phaseCurRipple = outputRailData.circuitPara.CalcCurRippleBoost(outputRailData.VinD, outputRailData.OutputVol, thisLo, outputRailData.SwitchingFreq,
                                                                outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                                                outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);
                        minDCRToRippleRatio = VsenseRippleMin / (phaseCurRipple * traditionalDCRSensingMaxMismatchGain);
                    }

                    break;

                default:
                    // Any topology other than Boost or Buck-Boost is treated as a buck.
                    phaseCurRipple = outputRailData.circuitPara.CalcCurRipple(outputRailData.NomVin, outputRailData.OutputVol, thisLo, outputRailData.SwitchingFreq);
                    minDCRToRippleRatio = VsenseRippleMin / (phaseCurRipple * traditionalDCRSensingMaxMismatchGain);
                    break;
            }

            // This is equivalent to requiring DCR × ripple × gain ≥ VsenseRippleMin for a positive
            // ripple. The comparison is inclusive, so a part exactly at the threshold passes.
            if (thisDCR >= minDCRToRippleRatio)
                isAdequateDCR = true;

            return isAdequateDCR;
        }
        #endregion

        #region Tool Tips
        /// <summary>
        /// Tooltip percentages are built from the tolerance fields, so changing Ltol, DCRTol,
        /// IsatTol or IheatTol changes the text shown here.
        /// </summary>
        private void UpdateToolTips()
        {
            tbVendorSearch.ToolTip = "Search Vendor Name";
            tbPartNameSearch.ToolTip = "Search Part Number";
            tbInductanceSearch.ToolTip = "Search Inductance +/- " + Convert.ToString(Ltol * 100) + "%";
            tbLToleranceAbsSearch.ToolTip = "Search As Upper Limit";
            // (1 + 0.2) × 100 gives 120, so the tooltip reads "Search For ≤ 120% of Entry".
            tbDCRSearch.ToolTip = "Search For ≤ " + Convert.ToString((1 + DCRTol) * 100) + "% of Entry";
            tbDCRToleranceAbsSearch.ToolTip = "Search As Upper Limit";
            tbIsatCurrentSearch.ToolTip = "Search For ≥ " + Convert.ToString(IsatTol * 100) + "% of Entry";
            tbIsatLDecPercentSearch.ToolTip = "Search As Upper Limit";
            tbTempRiseCurrentSearch.ToolTip = "Search For ≥ " + Convert.ToString(IheatTol * 100) + "% of Entry";
            tbTempRiseTempSearch.ToolTip = "Search As Upper Limit";
            tbCoreTypeSearch.ToolTip = "Search Core Type";
            tbLengthSearch.ToolTip = "Search As Upper Limit";
            tbWidthSearch.ToolTip = "Search As Upper Limit";
            tbHeightSearch.ToolTip = "Search As Upper Limit";
            tbMaxOperatingVoltageSearch.ToolTip = "Search As Upper Limit";
            tbMaxOperatingTemperatureSearch.ToolTip = "Search As Upper Limit";
            tbAECQ200QualifiedSearch.ToolTip = "Search For AECQ200 Qualified Parts";
        }
        #endregion

        #region OK button
        /// <summary>
        /// With no grid row selected the handler does nothing and the window stays open. Otherwise
        /// it fills selectedInductor and closes with DialogResult true.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // exit function if no entry selected
            if (InductorLibraryDataGrid.SelectedItem == null)
            {
            }
            else // populate selectedInductor with database entry, deal with nulls, and exit database window
            {
                string cultDB = "en-US";
                string cultNow = System.Globalization.CultureInfo.CurrentCulture.Name;
                // The grid's items are Inductor database entities, so the selection is cast
                // directly.
                Inductor selectedPart = (Inductor)InductorLibraryDataGrid.SelectedItem;

                // Get all inductor parameters from database entry
                selectedInductor.Vendor = selectedPart.Vendor;
                selectedInductor.PartName = selectedPart.PartName;
                selectedInductor.CoreType = selectedPart.CoreType;
                // A null database value is stored as 0, and otherwise the second item of the
                // culture-aware conversion tuple is stored, based on the current culture name. The
                // same pattern repeats for every numeric field below.
                selectedInductor.Inductance = selectedPart.Inductance.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.Inductance, cultNow).Item2 : 0;
                selectedInductor.LToleranceAbs = selectedPart.LToleranceAbs.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.LToleranceAbs, cultNow).Item2 : 0;
                selectedInductor.DCR = selectedPart.DCR.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.DCR, cultNow).Item2 : 0;
                selectedInductor.DCRToleranceAbs = selectedPart.DCRToleranceAbs.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.DCRToleranceAbs, cultNow).Item2 : 0;
                selectedInductor.IsatCurrent = selectedPart.IsatCurrent.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.IsatCurrent, cultNow).Item2 : 0;
                selectedInductor.IsatLDecPercent = selectedPart.IsatLDecPercent.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.IsatLDecPercent, cultNow).Item2 : 0;
                selectedInductor.TempRiseCurrent = selectedPart.TempRiseCurrent.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.TempRiseCurrent, cultNow).Item2 : 0;
                selectedInductor.TempRiseTemp = selectedPart.TempRiseTemp.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.TempRiseTemp, cultNow).Item2 : 0;
                selectedInductor.Length = selectedPart.Length.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.Length, cultNow).Item2 : 0;
                selectedInductor.Width = selectedPart.Width.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.Width, cultNow).Item2 : 0;
                selectedInductor.Height = selectedPart.Height.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.Height, cultNow).Item2 : 0;
                selectedInductor.MaxOperatingVoltage = selectedPart.MaxOperatingVoltage.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.MaxOperatingVoltage, cultNow).Item2 : 0;
                selectedInductor.MaxOperatingTemperature = selectedPart.MaxOperatingTemperature.HasValue ? CheckIfNumAndReturnManyConsiderCulture(selectedPart.MaxOperatingTemperature, cultNow).Item2 : 0;
                // The qualification flag goes through Convert.ToBoolean instead of the numeric
                // conversion used for the other fields.
                selectedInductor.AECQ200Qualified = Convert.ToBoolean(selectedPart.AECQ200Qualified);
                // In WPF, setting DialogResult on a window opened with ShowDialog ends the dialog
                // and makes ShowDialog return true. On a window not opened that way, it throws
                // InvalidOperationException.
                this.DialogResult = true;
                this.Close();
            }
        }
        #endregion
    }
}
