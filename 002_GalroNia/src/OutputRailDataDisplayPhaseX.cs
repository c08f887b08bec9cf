using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace GalroNia

{
    /// <summary>
    /// Edit panel for one output rail's Vout and Iout, clamping entries to the device limits and
    /// recalculating the whole design after each change.
    /// </summary>
    public class OutputRailDataDisplayPhaseX : Control
    {
        public static readonly DependencyProperty VoutSpecHasErrorProperty = DependencyProperty.Register(
                                                                            "VoutSpecHasError",
                                                                            typeof(bool),
                                                                            typeof(OutputRailDataDisplayPhaseX),
                                                                            new PropertyMetadata(false));
        public static readonly DependencyProperty IoutSpecHasErrorProperty = DependencyProperty.Register(
                                                                            "IoutSpecHasError",
                                                                            typeof(bool),
                                                                            typeof(OutputRailDataDisplayPhaseX),
                                                                            new PropertyMetadata(false));
        /// <summary>
        /// The absolute limits default to zero until the constructor copies them from the device
        /// limits.
        /// </summary>
        public static readonly DependencyProperty AbsMaxVoutProperty = DependencyProperty.Register(
                                                                            "AbsMaxVout",
                                                                            typeof(double),
                                                                            typeof(OutputRailDataDisplayPhaseX),
                                                                            new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty AbsMinVoutProperty = DependencyProperty.Register(
                                                                            "AbsMinVout",
                                                                            typeof(double),
                                                                            typeof(OutputRailDataDisplayPhaseX),
                                                                            new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty AbsMaxIoutProperty = DependencyProperty.Register(
                                                                            "AbsMaxIout",
                                                                            typeof(double),
                                                                            typeof(OutputRailDataDisplayPhaseX),
                                                                            new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty AbsMinIoutProperty = DependencyProperty.Register(
                                                                            "AbsMinIout",
                                                                            typeof(double),
                                                                            typeof(OutputRailDataDisplayPhaseX),
                                                                            new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty AbsMinVinProperty = DependencyProperty.Register(
                                                                            "AbsMinVin",
                                                                            typeof(double),
                                                                            typeof(OutputRailDataDisplayPhaseX),
                                                                            new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty AbsMaxVinProperty = DependencyProperty.Register(
                                                                            "AbsMaxVin",
                                                                            typeof(double),
                                                                            typeof(OutputRailDataDisplayPhaseX),
                                                                            new PropertyMetadata(Convert.ToDouble("0")));
        private System.Windows.Controls.TextBox VoutTextBox;
        private System.Windows.Controls.TextBox IoutTextBox;
        private GroupBox outputRailDataDisplayGroupBox;
        private System.Windows.Controls.Label VoutLabel;
        private System.Windows.Controls.Label IoutLabel;
        private OutputRailData outputRailData;
        private int railNum;
        private List<OutputRailData> outputRailDataList = new List<OutputRailData>();
        private DesignWindow designWindow;
        public bool VoutSpecHasError
        {
            get
            {
                return (bool)GetValue(VoutSpecHasErrorProperty);
            }
            set
            {
                SetValue(VoutSpecHasErrorProperty, value);
            }
        }
        public bool IoutSpecHasError
        {
            get
            {
                return (bool)GetValue(IoutSpecHasErrorProperty);
            }
            set
            {
                SetValue(IoutSpecHasErrorProperty, value);
            }
        }
        public double AbsMaxVout
        {
            get
            {
                return (double)GetValue(AbsMaxVoutProperty);
            }
            set
            {
                SetValue(AbsMaxVoutProperty, value);
            }
        }
        public double AbsMinVout
        {
            get
            {
                return (double)GetValue(AbsMinVoutProperty);
            }
            set
            {
                SetValue(AbsMinVoutProperty, value);
            }
        }
        public double AbsMaxIout
        {
            get
            {
                return (double)GetValue(AbsMaxIoutProperty);
            }
            set
            {
                SetValue(AbsMaxIoutProperty, value);
            }
        }
        public double AbsMinIout
        {
            get
            {
                return (double)GetValue(AbsMinIoutProperty);
            }
            set
            {
                SetValue(AbsMinIoutProperty, value);
            }
        }
        public double AbsMinVin
        {
            get
            {
                return (double)GetValue(AbsMinVinProperty);
            }
            set
            {
                SetValue(AbsMinVinProperty, value);
            }
        }
        public double AbsMaxVin
        {
            get
            {
                return (double)GetValue(AbsMaxVinProperty);
            }
            set
            {
                SetValue(AbsMaxVinProperty, value);
            }
        }
        public OutputRailDataDisplayPhaseX()
        {
        }
        /// <summary>
        /// RailNum is 1-based; it indexes the list as RailNum - 1, so it must lie between 1 and the
        /// list's count.
        /// </summary>
        public OutputRailDataDisplayPhaseX(List<OutputRailData> outputDataList, int RailNum, DesignWindow dsnWindow, IcAbsMax icAbsMax)
        {
            railNum = RailNum;
            outputRailDataList = outputDataList;
            outputRailData = outputDataList[railNum - 1];
            designWindow = dsnWindow;

            string selctedPartName = outputRailDataList[railNum - 1].PartName;
            PrideDor prideDor = new PrideDor();
            // Throws if no part in the database has the selected part name, since First is called.
            PartList partList = GetPartList(prideDor, selctedPartName).First<PartList>();
            AbsMinVout = Convert.ToDouble(icAbsMax.MinVout);
            AbsMaxVout = Convert.ToDouble(icAbsMax.MaxVout);
            AbsMaxIout = Convert.ToDouble(icAbsMax.MaxIout);
            AbsMinVin = Convert.ToDouble(icAbsMax.MinVin);
            AbsMaxVin = Convert.ToDouble(icAbsMax.MaxVin);

            // The entity context is needed only to look up the part, so it is disposed here.
            prideDor.Dispose();

        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Each template part is dereferenced straight away, so a template missing any of these
            // names throws here.
            VoutTextBox = Template.FindName("VoutTextBox", this) as System.Windows.Controls.TextBox;
            VoutTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(OutputRailDataDisplayPhaseXTextBox_KeyDown);
            VoutTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(OutputRailDataDisplayPhaseXTextBox_LostKeyboardFocus);

            IoutTextBox = Template.FindName("IoutTextBox", this) as System.Windows.Controls.TextBox;
            IoutTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(OutputRailDataDisplayPhaseXTextBox_KeyDown);
            IoutTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(OutputRailDataDisplayPhaseXTextBox_LostKeyboardFocus);

            outputRailDataDisplayGroupBox = Template.FindName("OutputRailDataDisplayGroupBox", this) as GroupBox;
            outputRailDataDisplayGroupBox.Header = "Output Rail " + railNum.ToString();

            VoutLabel = Template.FindName("VoutLabel", this) as System.Windows.Controls.Label;
            IoutLabel = Template.FindName("IoutLabel", this) as System.Windows.Controls.Label;
            VoutLabel.Content = "Vout" + railNum + " : ";
            IoutLabel.Content = "Iout" + railNum + " : ";
        }
        private void OutputRailDataDisplayPhaseXTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter commits the value without leaving the box; losing focus commits it too.
            if (e.Key == Key.Enter) OutputRailDataDisplayPhaseXTextBox_TextUpdatedByUser();
        }
        private void OutputRailDataDisplayPhaseXTextBox_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            OutputRailDataDisplayPhaseXTextBox_TextUpdatedByUser();
        }
        /// <summary>
        /// Applies a committed Vout/Iout edit: parse, clamp, store, then recalculate dependent
        /// values in a fixed order.
        /// </summary>
        private void OutputRailDataDisplayPhaseXTextBox_TextUpdatedByUser()
        {


            // Entries are parsed using the user's current number format.
            String cultureName = System.Globalization.CultureInfo.CurrentCulture.Name;

            double vOut = CheckIfVoutEntryIsValidAndReturnValueConsiderCulture(VoutTextBox.Text, cultureName).Item1;
            // The box is rewritten with the clamped value so it shows what is actually used.
            VoutTextBox.Text = vOut.ToString();

            double iOut = CheckIfIoutEntryIsNumAndReturnValueConsiderCulture(IoutTextBox.Text, cultureName).Item1;
            IoutTextBox.Text = iOut.ToString();

            outputRailDataList[railNum - 1].OutputVol = vOut;
            outputRailDataList[railNum - 1].OutputCur = iOut;

            if (outputRailDataList[railNum - 1].icPara.VoutProgType == (int)EnumTypes.geVoutProgrammableType.BuckCnst)
            {
                // Vref is set 1% below Vout; for 5 V that gives 4.95 V.
                outputRailDataList[railNum - 1].icPara.Vref = vOut * 0.99;
                outputRailDataList[railNum - 1].RfbTopActual = 0;
                outputRailDataList[railNum - 1].RfbBotActual = outputRailDataList[railNum - 1].circuitPara.CalcRfbBotSuggest(outputRailDataList[railNum - 1].OutputVol, outputRailDataList[railNum - 1].icPara.Vref, outputRailDataList[railNum - 1].RfbTopActual, outputRailDataList[railNum - 1].icPara.VoutProgType, outputRailDataList[railNum - 1].icPara.IsetForVoutProg, outputRailDataList[railNum - 1].icPara.RemoteSenseAmpR, outputRailDataList[railNum - 1].RfbBotActual);
            }
            else if (outputRailDataList[railNum - 1].icPara.VoutProgType == (int)EnumTypes.geVoutProgrammableType.BuckTrkngWRfb)
            {
                // For tracking parts, Vref follows the feedback divider ratio; with Rtop 30k, Rbot
                // 10k and Vout 4 V it gives 1 V.
                outputRailDataList[railNum - 1].VrefIn = vOut * outputRailData.RfbBotActual / (outputRailData.RfbTopActual + outputRailData.RfbBotActual);
                outputRailDataList[railNum - 1].icPara.Vref = outputRailDataList[railNum - 1].VrefIn;
            }

            if (outputRailDataList[railNum - 1].icPara.VoutProgType == (int)EnumTypes.geVoutProgrammableType.BuckCnstVAdj) outputRailDataList[railNum - 1].UpdateOutputRailData(null, outputRailDataList);

            // Circuit parameters are calculated once here so the suggested feedback resistors used
            // below are current.
            outputRailDataList[railNum - 1].circuitPara.UpdateCircuitPara(outputRailDataList[railNum - 1].PartTopology, outputRailDataList);


            for (int idOpRail = 0; idOpRail < outputRailDataList.Count; idOpRail++)
            {
                if (outputRailDataList.Count > 1)
                {
                    // With more than one rail, every rail takes its input RMS current from the
                    // second rail's value.
                    outputRailDataList[idOpRail].circuitPara.IinRMS = outputRailDataList[1].circuitPara.IinRMS;
                    outputRailDataList[idOpRail].circuitPara.IinRMSAtVinMax = outputRailDataList[1].circuitPara.IinRMSAtVinMax;
                }
            }
            if (outputRailData.icPara.VoutProgType != (int)EnumTypes.geVoutProgrammableType.BuckTrkngWRfb)
            {
                // Only the divider resistor the IC lacks internally takes the new suggestion;
                // tracking parts keep both resistors as they are.
                if (outputRailData.icPara.HasInterRfbBot && !outputRailData.icPara.HasInterRfbTop) outputRailData.RfbTopActual = outputRailData.circuitPara.RfbTopSuggest;
                else outputRailData.RfbBotActual = outputRailData.circuitPara.RfbBotSuggest;
            }

            // Calculated again because a feedback resistor may just have changed.
            outputRailDataList[railNum - 1].circuitPara.UpdateCircuitPara(outputRailDataList[railNum - 1].PartTopology, outputRailDataList);

            designWindow.UpdateAllOutputRailDataAndCircuitPara();
            designWindow.UpdateSchematicTextboxCtrlWarnings();

            // Design curves, loop plots, efficiency and performance data are refreshed only after
            // all rails are updated, because they read the rail data.
            designWindow.designCurves.UpdateDesignCurves(designWindow, true);
            designWindow.UpdateOutputRailDataListLoopPlots(true);
            designWindow.UpdateForEfficiencyEstimates(true);
            designWindow.UpdatePerformanceSpecsData();

            // Flags are computed after clamping, against the absolute limits; Iout is not flagged
            // for controllers.
            VoutSpecHasError = CalcVoutWarnings(vOut, AbsMinVout, AbsMaxVout).Item1;
            if (outputRailData.PartType != "Controller") IoutSpecHasError = CalcIoutWarnings(iOut, AbsMinIout, AbsMaxIout).Item1;
        }
        /// <summary>
        /// Parses a Vout entry and clamps it for the part's topology; always returns a number,
        /// falling back to the parser's result.
        /// </summary>
        public Tuple<double/*vOut_Local*/>
            CheckIfVoutEntryIsValidAndReturnValueConsiderCulture(object Expression, string cultureInfo)
        {
            bool entryIsValid;
            double vOut;
            entryIsValid = double.TryParse(System.Convert.ToString(Expression), NumberStyles.Any, CultureInfo.GetCultureInfo(cultureInfo), out vOut);
            if (entryIsValid == false)
            {
                // An empty entry counts as 0 V, which the clamp below then raises to the minimum
                // for clamped topologies.
                if (System.Convert.ToString(Expression) == "") { vOut = 0E+0; entryIsValid = true; }
                else if (System.Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    double vHigh = 1.0E+6;
                    // Any entry containing "OPEN" means 1e7, in effect unbounded, so it is clamped
                    // to the maximum.
                    vOut = 1.0E+1 * vHigh; entryIsValid = true;
                }
                else if (cultureInfo != "en-US")
                {
                    string doubleQuotionLeftDecadeKey = "'";
                    string semiColonString = ",";
                    string dotString = ".";
                    // Outside en-US, commas and apostrophes are read as decimal points and parsed
                    // with the invariant format; a result of zero is not used.
                    string vOut_Local_temp = System.Convert.ToString(Expression).Replace(semiColonString, dotString).Replace(doubleQuotionLeftDecadeKey, dotString);
                    double _vOut;
                    if (double.TryParse(vOut_Local_temp, NumberStyles.Float | NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out _vOut) && _vOut != 0.0) { vOut = _vOut; entryIsValid = true; }
                }
            }
            switch (outputRailDataList[railNum - 1].PartTopology)
            {
                case "Buck":
                    // For a buck, Vout may not exceed any input voltage nor the part's maximum
                    // Vout; for example, with Vin 8–12 V and a 15 V maximum, the cap is 8 V.
                    double[] Vins = { outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, AbsMaxVout };
                    double vinMaxMax = Vins.Min();
                    double[] AbsMaxVouts = { AbsMinVout };
                    double AbsMinVoutMin = AbsMaxVouts.Min();
                    if (vOut > vinMaxMax) { vOut = vinMaxMax; }
                    if (vOut < AbsMinVoutMin) vOut = AbsMinVoutMin;
                    break;
                case "Boost":
                    double[] Vins2 = { AbsMaxVout };
                    double vinMinMin = Vins2.Min();
                    // For a boost, the floor is the highest input voltage or the minimum Vout,
                    // whichever is greater, and the ceiling is the maximum Vout.
                    double[] Vins3 = { outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, AbsMinVout };
                    double AbsMaxVoutMax = Vins3.Max();
                    if (vOut > vinMinMin) { vOut = vinMinMin; }
                    // The floor is applied last, so if it exceeds the ceiling the floor wins.
                    if (vOut < AbsMaxVoutMax) vOut = AbsMaxVoutMax;
                    break;
                case "Buck-Boost":
                    double AbsMaxVoutMax2 = AbsMaxVout;
                    double AbsMinVoutMin2 = AbsMinVout;
                    if (vOut > AbsMaxVoutMax2) { vOut = AbsMaxVoutMax2; }
                    if (vOut < AbsMinVoutMin2) vOut = AbsMinVoutMin2;
                    break;
                // Topologies not listed here, including any name spelled differently, are not
                // clamped.
                default:
                    break;
            }
            return new Tuple<double>(vOut);
        }
        /// <summary>
        /// Parses an Iout entry the same way as Vout, then clamps it to the per-phase limits
        /// multiplied by the phase count.
        /// </summary>
        public Tuple<double/*iOut_Local*/>
            CheckIfIoutEntryIsNumAndReturnValueConsiderCulture(object Expression, string cultureInfo)
        {
            bool entryIsValid;
            double iOut;
            entryIsValid = double.TryParse(System.Convert.ToString(Expression), NumberStyles.Any, CultureInfo.GetCultureInfo(cultureInfo), out iOut);
            if (entryIsValid == false)
            {
                if (System.Convert.ToString(Expression) == "") { iOut = 0E+0; entryIsValid = true; }
                else if (System.Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    double iHigh = 1.0E+6;
                    iOut = 1.0E+1 * iHigh; entryIsValid = true;
                }
                else if (cultureInfo != "en-US")
                {
                    string doubleQuotionLeftDecadeKey = "'";
                    string semiColonString = ",";
                    string dotString = ".";
                    string iOut_Local_temp = System.Convert.ToString(Expression).Replace(semiColonString, dotString).Replace(doubleQuotionLeftDecadeKey, dotString);
                    double _iOut;
                    if (double.TryParse(iOut_Local_temp, NumberStyles.Float | NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out _iOut) && _iOut != 0.0) { iOut = _iOut; entryIsValid = true; }
                }
            }
            if (outputRailData.PartType != "Controller")
            {
                double nph = outputRailData.NPh;
                // The total is scaled by phase count; for example, 3 A per phase over 2 phases
                // allows up to 6 A.
                if (iOut < AbsMinIout * nph) iOut = AbsMinIout * nph;
                else if (iOut > AbsMaxIout * nph) iOut = AbsMaxIout * nph;
            }
            return new Tuple<double>(iOut);
        }
        /// <summary>
        /// True when Vout lies outside the inclusive range Vomin to Vomax.
        /// </summary>
        public Tuple<bool>
            CalcVoutWarnings(double Vout, double Vomin, double Vomax)
        {
            bool Vout_specWarning = false;
            if (Vout < Vomin || Vout > Vomax) Vout_specWarning = true;
            return new Tuple<bool>(Vout_specWarning);
        }
        /// <summary>
        /// Compares current per phase, so Iomin and Iomax are per-phase limits; with a phase count
        /// of zero, the division gives infinity or NaN.
        /// </summary>
        public Tuple<bool>
            CalcIoutWarnings(double Iout, double Iomin, double Iomax)
        {
            double nph = outputRailData.NPh;
            bool Iout_specWarning = false;
            if (Iout / nph < Iomin || Iout / nph > Iomax) Iout_specWarning = true;
            return new Tuple<bool>(Iout_specWarning);
        }
        private IQueryable<PartList> GetPartList(PrideDor prideDor, string PartName)
        {
            return prideDor.PartLists.Where(Part => Part.PartName == PartName);
        }
    }
}
