/*
 * Shows and edits the design's input requirements (minimum, nominal and maximum Vin plus switching
 * frequency) for the first rail of a shared output rail list. The three-argument constructor loads
 * the part's absolute limits and topology, and OnApplyTemplate finds the four template text boxes
 * and hooks their events. Typing only marks the entry dirty. Losing focus or pressing Enter then
 * runs one commit that parses and clamps all four values, writes them into the rails, recomputes
 * frequency-dependent circuit values for every rail, sets the four error flags and asks the design
 * window to refresh its dependent views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;
using System.Windows.Input;


namespace GalroNia
{
    /// <summary>
    /// 核心元件 系統需求 指示。
    /// 此控制元件顯示並編輯 outputRailDataList[0] 的 Vin min、nom、max 及 fSW，
    /// 並依元件的絕對限制指示系統需求錯誤。
    /// </summary>
    public class SystemDataDisplayCommon : Control
    {

        #region Code behind boilerplate for external properties that implement PropertyChanged events for
        // Code behind boilerplate for external properties that implement PropertyChanged events for 
        // Warning indications on the xaml interface for the specification output rail data 
        // being violated by user design data entry or by design specification finalization
        public bool MinVinSpecHasError
        {
            get { return (bool)GetValue(MinVinSpecHasErrorProperty); }
            set { SetValue(MinVinSpecHasErrorProperty, value); }
        }

        /// <summary>
        /// Defaults to false; the commit recomputes it, and UpdateSystemDataDisplayErrors copies it
        /// back from rail 0's stored warnings.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MinVinSpecHasErrorProperty =
             System.Windows.DependencyProperty.Register("MinVinSpecHasError", typeof(bool),
             typeof(SystemDataDisplayCommon), new PropertyMetadata(false));

        public bool NomVinSpecHasError
        {
            get { return (bool)GetValue(NomVinSpecHasErrorProperty); }
            set { SetValue(NomVinSpecHasErrorProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty NomVinSpecHasErrorProperty =
             System.Windows.DependencyProperty.Register("NomVinSpecHasError", typeof(bool),
             typeof(SystemDataDisplayCommon), new PropertyMetadata(false));

        public bool MaxVinSpecHasError
        {
            get { return (bool)GetValue(MaxVinSpecHasErrorProperty); }
            set { SetValue(MaxVinSpecHasErrorProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty MaxVinSpecHasErrorProperty =
             System.Windows.DependencyProperty.Register("MaxVinSpecHasError", typeof(bool),
             typeof(SystemDataDisplayCommon), new PropertyMetadata(false));

        public double AbsMaxVin
        {
            get { return (double)GetValue(AbsMaxVinProperty); }
            set { SetValue(AbsMaxVinProperty, value); }
        }

        /// <summary>
        /// Upper bound used to clamp every parsed Vin entry and to flag Vin errors; it stays 0
        /// until the three-argument constructor loads it from icAbsMax.
        /// </summary>
        public static readonly System.Windows.DependencyProperty AbsMaxVinProperty =
             System.Windows.DependencyProperty.Register("AbsMaxVin", typeof(double),
             typeof(SystemDataDisplayCommon), new PropertyMetadata(Convert.ToDouble("0")));

        public double AbsMinVin
        {
            get { return (double)GetValue(AbsMinVinProperty); }
            set { SetValue(AbsMinVinProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty AbsMinVinProperty =
             System.Windows.DependencyProperty.Register("AbsMinVin", typeof(double),
             typeof(SystemDataDisplayCommon), new PropertyMetadata(Convert.ToDouble("0")));

        public bool FreqSpecHasError
        {
            get { return (bool)GetValue(FreqSpecHasErrorProperty); }
            set { SetValue(FreqSpecHasErrorProperty, value); }
        }

        /// <summary>
        /// Set from CalcFreqWarnings during a commit, or restored from rail 0's stored warnings.
        /// </summary>
        public static readonly System.Windows.DependencyProperty FreqSpecHasErrorProperty =
             System.Windows.DependencyProperty.Register("FreqSpecHasError", typeof(bool),
             typeof(SystemDataDisplayCommon), new PropertyMetadata(false));

        public double AbsMinFreq
        {
            get { return (double)GetValue(AbsMinFreqProperty); }
            set { SetValue(AbsMinFreqProperty, value); }
        }

        /// <summary>
        /// Compared directly with the number typed in the Fsw box, so it is in the same units as
        /// that entry (kHz, given the later ×1000 conversion to Hz), not in Hz.
        /// </summary>
        public static readonly System.Windows.DependencyProperty AbsMinFreqProperty =
             System.Windows.DependencyProperty.Register("AbsMinFreq", typeof(double),
             typeof(SystemDataDisplayCommon), new PropertyMetadata(Convert.ToDouble("0")));

        public double AbsMaxFreq
        {
            get { return (double)GetValue(AbsMaxFreqProperty); }
            set { SetValue(AbsMaxFreqProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty AbsMaxFreqProperty =
             System.Windows.DependencyProperty.Register("AbsMaxFreq", typeof(double),
             typeof(SystemDataDisplayCommon), new PropertyMetadata(Convert.ToDouble("0")));

        //用來輸入選擇電路的拓撲
        public string PartTopology
        {
            get { return (string)GetValue(PartTopologyProperty); }
            set { SetValue(PartTopologyProperty, value); }
        }

        /// <summary>
        /// Loaded from the database part and used only by the culture-aware Vin parser's
        /// output-voltage clamp; the commit itself branches on rail 0's own PartTopology instead.
        /// </summary>
        public static readonly System.Windows.DependencyProperty PartTopologyProperty =
             System.Windows.DependencyProperty.Register("PartTopology", typeof(string),
             typeof(SystemDataDisplayCommon), new PropertyMetadata());


        // All external boilerplate has been set.

        //System-level design requirements textboxes
        TextBox MaxVinTextBox;
        /// <summary>
        /// The four text box fields stay null until OnApplyTemplate fills them, and the commit and
        /// error-refresh methods do nothing while any of them is null.
        /// </summary>
        TextBox NomVinTextBox;
        TextBox MinVinTextBox;
        TextBox FswTextBox;

        /// <summary>
        /// Assigned only by the three-argument constructor; the commit calls several refresh
        /// methods on it, so it must be set before a commit runs.
        /// </summary>
        DesignWindow designWindow;
        /// <summary>
        /// One flag is shared by all four boxes, so an edit in any box lets the next LostFocus or
        /// Enter in any box commit all four values.
        /// </summary>
        bool userChangedEntry = false;  // False until user makes a text entry change

        /// <summary>
        /// The constructor replaces this with the caller's list reference itself, so every change
        /// made here is visible to other holders of that list; index 0 is the rail these boxes
        /// show.
        /// </summary>
        List<OutputRailData> outputRailDataList = new List<OutputRailData>();

        #endregion


        /// <summary>
        /// Leaves the rail list empty and designWindow null; only the three-argument constructor
        /// prepares the state that OnApplyTemplate and the commit index into.
        /// </summary>
        public SystemDataDisplayCommon()
        {
        }

        public SystemDataDisplayCommon(List<OutputRailData> outputDataList, DesignWindow dsnWindow, IcAbsMax icAbsMax)
        {
            outputRailDataList = outputDataList;

            // Requires at least one rail, because the part is looked up by rail 0's name.
            string PartName = outputRailDataList[0].PartName;
            PrideDor db = new PrideDor();
            // First() runs the deferred query and throws if no database row matches the part name.
            PartList part = GetPartList(db, PartName).First<PartList>();

            AbsMinVin = Convert.ToDouble(icAbsMax.MinVin);
            AbsMaxVin = Convert.ToDouble(icAbsMax.MaxVin);
            AbsMinFreq = Convert.ToDouble(icAbsMax.MinFsw);
            AbsMaxFreq = Convert.ToDouble(icAbsMax.MaxFsw);
            PartTopology = part.Topology;

            // The context is disposed only after First() has already executed the query and
            // materialized the part.
            db.Dispose();

            designWindow = dsnWindow;
        }

        /// <summary>
        /// The applied template must contain TextBoxes named MaxVinTextBox, NomVinTextBox,
        /// MinVinTextBox and FswTextBox; each gets the same three handlers.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            MaxVinTextBox = this.Template.FindName("MaxVinTextBox", this) as TextBox;
            MaxVinTextBox.TextChanged += SystemDataDisplayTextBox_TextChanged;
            MaxVinTextBox.LostFocus += SystemDataDisplayTextBox_LostFocus;
            MaxVinTextBox.KeyDown += SystemDataDisplayTextBox_KeyDown;

            NomVinTextBox = this.Template.FindName("NomVinTextBox", this) as TextBox;
            NomVinTextBox.TextChanged += SystemDataDisplayTextBox_TextChanged;
            NomVinTextBox.LostFocus += SystemDataDisplayTextBox_LostFocus;
            NomVinTextBox.KeyDown += SystemDataDisplayTextBox_KeyDown;

            MinVinTextBox = this.Template.FindName("MinVinTextBox", this) as TextBox;
            MinVinTextBox.TextChanged += SystemDataDisplayTextBox_TextChanged;
            MinVinTextBox.LostFocus += SystemDataDisplayTextBox_LostFocus;
            MinVinTextBox.KeyDown += SystemDataDisplayTextBox_KeyDown;

            FswTextBox = this.Template.FindName("FswTextBox", this) as TextBox;
            FswTextBox.TextChanged += SystemDataDisplayTextBox_TextChanged;
            FswTextBox.LostFocus += SystemDataDisplayTextBox_LostFocus;
            FswTextBox.KeyDown += SystemDataDisplayTextBox_KeyDown;

            // Rails whose FreqSetType is 5 get a display-only Fsw box with a fixed background
            // brush; the commit still reparses and rewrites its text.
            if(outputRailDataList[0].icPara.FreqSetType == 5)//FreqSetType5 is traditional
            {
                // Make the Fsw textbox read only when using "Traditional" topologies
                //
                BrushConverter converter = new BrushConverter();
                SolidColorBrush brush = converter.ConvertFromString("#FFFFFFA3") as SolidColorBrush;

                FswTextBox.IsReadOnly = true; // only display
                FswTextBox.Background = brush;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////
        // Write and read textboxes for the SystemDataDisplayCommon.
        //                      (ie, Vin min, nom, max and fSW)

        private void SystemDataDisplayTextBox_TextChanged(Object sender, TextChangedEventArgs e)
        {
            // Fires for edits in any of the four boxes and only marks the entry dirty; no parsing
            // happens until a commit.
            userChangedEntry = true;
        }

        private void SystemDataDisplayTextBox_LostFocus(Object sender, RoutedEventArgs e)
        {
            // Skipping the commit when nothing was typed stops a tab through unchanged boxes from
            // triggering the full recalculation and redraw chain.
            if (userChangedEntry)
            {
                SystemDataDisplayTextBox_TextUpdatedByUser();
            }
        }

        /// <summary>
        /// Enter commits without moving focus; every other key is ignored here.
        /// </summary>
        private void SystemDataDisplayTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Check if the textbox has user changes when the user hits "return"
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                if (userChangedEntry)
                {
                    SystemDataDisplayTextBox_TextUpdatedByUser();
                }
            }
        }

        /// <summary>
        /// Public, so it can be called directly, and a direct call commits even when
        /// userChangedEntry is false; only the event handlers check the flag.
        /// </summary>
        public void SystemDataDisplayTextBox_TextUpdatedByUser()
        {
            if (MaxVinTextBox != null && NomVinTextBox != null && MinVinTextBox != null && FswTextBox != null)
            {
                // Cleared before parsing, so the current edits count as committed once this pass
                // runs.
                userChangedEntry = false;

                // Check the Vin magnitudes are all numbers
                // Check MinVin
                string cultureInfo = System.Globalization.CultureInfo.CurrentCulture.Name;

                // VinPRIO keeps rail 0's VinD from before this commit, so the later MaxVin check
                // compares against the old value even when the MinVin step raises VinD.
                double VinPRIO = outputRailDataList[0].VinD;
                double MinVinValue = CheckIfVinEntryIsNumAndReturnValueConsiderCulture(MinVinTextBox.Text, cultureInfo).Item1;

                // For non-Buck rails a higher MinVin raises VinD: with VinD 12 and MinVin 15, VinD
                // becomes 15. A VinD of 0 is never changed here.
                if (MinVinValue > VinPRIO && VinPRIO != 0 && outputRailDataList[0].PartTopology != "Buck")
                {
                    outputRailDataList[0].VinD = MinVinValue;
                }

                // Update the MinVin value
                MinVinTextBox.Text = MinVinValue.ToString();

                // Check NomVin
                double NomVinValue = CheckIfVinEntryIsNumAndReturnValueConsiderCulture(NomVinTextBox.Text, cultureInfo).Item1;
                //Update the NomVin value
                NomVinTextBox.Text = NomVinValue.ToString();

                // Check MaxVin
                double MaxVinValue = CheckIfVinEntryIsNumAndReturnValueConsiderCulture(MaxVinTextBox.Text, cultureInfo).Item1;
                // For non-Buck rails MaxVin may not fall below the previous VinD: with VinD 12 and
                // MaxVin 10 entered, MaxVin becomes 12 and the box shows 12. Buck rails keep the
                // entered value.
                if (MaxVinValue < VinPRIO && VinPRIO != 0)
                {
                    if (outputRailDataList[0].PartTopology == "Buck")
                    {

                    }

                    else
                    {
                        MaxVinValue = VinPRIO;
                    }

                }
                // Update the Max Vin
                MaxVinTextBox.Text = MaxVinValue.ToString();

                //Check the Fsw magnitude is a number
                double fsw = CheckIfFswEntryIsNumAndReturnValueConsiderCulture(FswTextBox.Text, cultureInfo).Item1;
                // fsw stays in the entry's units (kHz) for the box text and the frequency warning;
                // only the rail fields below get the Hz value.
                FswTextBox.Text = fsw.ToString();

                // The three Vin values go to rail 0 only; designWindow is then handed rail 0
                // before the frequency loop runs.
                outputRailDataList[0].MinVin = MinVinValue;
                outputRailDataList[0].NomVin = NomVinValue;
                outputRailDataList[0].MaxVin = MaxVinValue;

                // Need to make sure VinToCalc falls inside [MinVin, MaxVin]
                {
                    double TempVin = outputRailDataList[0].VinToCalc;

                    // VinToCalc is reset to NomVin when it lies outside the new range; with Min 9,
                    // Max 15 and VinToCalc 18 it becomes NomVin. Buck-Boost rails are always reset
                    // to NomVin.
                    if ((TempVin < MinVinValue) || (TempVin > MaxVinValue))
                    {
                        outputRailDataList[0].VinToCalc = NomVinValue;
                    }
                    else if (outputRailDataList[0].PartTopology == "Buck-Boost")
                    {
                        outputRailDataList[0].VinToCalc = NomVinValue;
                    }
                }

                // Now need to update outputRailData, etc from sysData
                designWindow.UpdateOutputRailDataListOutputRailDataToKeepVinsTied(outputRailDataList[0]);

                // Runs for every rail, so all rails share one switching frequency whichever rail
                // the boxes show.
                for (int i = 0; i < outputRailDataList.Count(); i++)
                {
                    // Update all SwitchingFreq information for the outputRailDataList

                    //Updated Fsw
                    outputRailDataList[i].SwitchingFreq = fsw * 1000.0; // convert kHz to Hz

                    // Rail 0 is updated when i is 0, before any other rail copies it, so every
                    // rail ends with fsw × 1000; an entry of 500 gives 500000.
                    outputRailDataList[i].SwitchingFreqDesired = outputRailDataList[0].SwitchingFreq;

                    //數據的初始化
                    outputRailDataList[i].Rfreq = Math.Round(outputRailDataList[i].circuitPara.CalcSuggestRfreq(outputRailDataList[i].SwitchingFreqDesired, outputRailDataList[i].NomVin,
                                                                                                      outputRailDataList[i].OutputVol, outputRailDataList[i].Vvon, outputRailDataList[i].Vb, outputRailDataList[i].Rfreq2, outputRailDataList[i].Rfreq), 2);
                    outputRailDataList[i].Vfreq = Math.Round(outputRailDataList[i].circuitPara.CalcSuggestVfreq(outputRailDataList[i].SwitchingFreqDesired), 2);
                    // Rfreq is computed first from the current Rfreq2 and Rfreq, then Rfreq2 from
                    // the new Rfreq, so changing this order changes both results; each is rounded
                    // to two decimals.
                    outputRailDataList[i].Rfreq2 = Math.Round(outputRailDataList[i].circuitPara.CalcSuggestRfreq2(outputRailDataList[i].SwitchingFreqDesired, outputRailDataList[i].NomVin,
                                                                                                        outputRailDataList[i].OutputVol, outputRailDataList[i].Vvon, outputRailDataList[i].Vb, outputRailDataList[i].Rfreq2, outputRailDataList[i].Rfreq), 2);

                    // Receives the whole list, so one rail's circuit update can read the other
                    // rails' data.
                    outputRailDataList[i].circuitPara.UpdateCircuitPara(outputRailDataList[i].PartTopology, outputRailDataList);
                    // When there are two or more rails, every rail takes rail 1's IinRMS and
                    // IinRMSAtVinMax on each outer pass; with a single rail nothing is copied.
                    for (int k = 0; k < outputRailDataList.Count(); k++)
                    {
                        if (outputRailDataList.Count() > 1)
                        {
                            outputRailDataList[k].circuitPara.IinRMS = outputRailDataList[1].circuitPara.IinRMS;
                            outputRailDataList[k].circuitPara.IinRMSAtVinMax = outputRailDataList[1].circuitPara.IinRMSAtVinMax;
                        }
                    }
                }

                // The design window refreshes its schematic warnings before this control's own
                // four flags are recomputed below.
                designWindow.UpdateSchematicTextboxCtrlWarnings();
                // Calc for spec warnings. Check all four entries
                MinVinSpecHasError = CalcVinWarnings(MinVinValue, NomVinValue, MaxVinValue, AbsMaxVin, AbsMinVin).Item1;
                // The Vin flags catch ordering as well as limits: Min 20, Nom 12 and Max 24 within
                // limits set the Min and Nom flags but not Max.
                NomVinSpecHasError = CalcVinWarnings(MinVinValue, NomVinValue, MaxVinValue, AbsMaxVin, AbsMinVin).Item2;
                MaxVinSpecHasError = CalcVinWarnings(MinVinValue, NomVinValue, MaxVinValue, AbsMaxVin, AbsMinVin).Item3;
                // Compares the kHz entry with AbsMinFreq and AbsMaxFreq, the same bounds the Fsw
                // parser already clamped it to.
                FreqSpecHasError = CalcFreqWarnings(fsw, AbsMinFreq, AbsMaxFreq).Item1;

                // Update the outputRailDataList error warnings with these new ones
                outputRailDataList[0].errorWarningsForDisplays.UpdateErrorWarnings(MinVinSpecHasError, NomVinSpecHasError, MaxVinSpecHasError, FreqSpecHasError);

                // Update the design curves
                designWindow.designCurves.UpdateDesignCurves(designWindow, true);

                // Update loop plots too
                designWindow.UpdateOutputRailDataListLoopPlots(true);

                // The design curves, loop plots, efficiency estimates and performance specs are
                // refreshed in that order, after the rail data and warnings are final.
                designWindow.UpdateForEfficiencyEstimates(true);

                //更新Performance Specifications - 20210115
                designWindow.UpdatePerformanceSpecsData();
            }
        }

        /// <summary>
        /// Pushes rail 0's stored warning flags into this control's four error properties, and does
        /// nothing until the template has supplied all four boxes.
        /// </summary>
        public void UpdateSystemDataDisplayErrors()
        {
            if (MaxVinTextBox != null && NomVinTextBox != null && MinVinTextBox != null && FswTextBox != null)
            {
                MinVinSpecHasError = outputRailDataList[0].errorWarningsForDisplays.MinVinSpecHasError;
                NomVinSpecHasError = outputRailDataList[0].errorWarningsForDisplays.NomVinSpecHasError;
                MaxVinSpecHasError = outputRailDataList[0].errorWarningsForDisplays.MaxVinSpecHasError;
                FreqSpecHasError = outputRailDataList[0].errorWarningsForDisplays.FreqSpecHasError;
            }
        }

        /// <summary>
        /// Parses with the invariant culture, uses the current culture only to decide on the
        /// separator fallback, clamps to AbsMinVin and AbsMaxVin, and has no topology step.
        /// </summary>
        public Tuple<double> CheckIfVinEntryIsNumAndReturnValue(object Expression)
        {
            bool isNum;   // Boolean value that is returned
            double vinNum;
            // When TryParse fails it leaves vinNum at 0, so any text that no fallback accepts ends
            // up as 0 before clamping.
            isNum = Double.TryParse(System.Convert.ToString(Expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out vinNum);

            if (!isNum)
            {
                // An empty entry becomes 0, which the clamp below then raises to AbsMinVin.
                if (System.Convert.ToString(Expression) == "")
                {
                    vinNum = 0;
                    isNum = true;
                }
                else if (System.Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    double MaxFloatNumber = 1.0E+06;
                    // Any text containing "OPEN", in any case, becomes 1.0E+07, which the clamp
                    // then lowers to AbsMaxVin.
                    vinNum = 10 * MaxFloatNumber;
                    isNum = true;
                }
                else if (System.Globalization.CultureInfo.CurrentCulture.Name != "en-US")//Chinese-歐式寫法
                {
                    // Outside en-US, commas and apostrophes are turned into dots and the text is
                    // reparsed: "12'5" becomes "12.5", which gives 12.5.
                    String LHS = "'";
                    String LHS1 = ",";
                    String RHS = ".";
                    String InputValue = System.Convert.ToString(Expression).Replace(LHS1, RHS).Replace(LHS, RHS);
                    double InputValue1;

                    // A fallback result of exactly 0 is rejected, but vinNum is still 0 from the
                    // failed parse, so the result does not change.
                    if (Double.TryParse(InputValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out InputValue1) && InputValue1 != 0)
                    {
                        vinNum = InputValue1;
                        isNum = true;
                    }
                }
            }

            // Constrain the Vin entry to its hard model limits
            if (vinNum < AbsMinVin)
            {
                // The else-if means at most one bound applies; whatever the parse produced ends
                // within [AbsMinVin, AbsMaxVin] when the minimum does not exceed the maximum.
                vinNum = AbsMinVin;
            }
            else if (vinNum > AbsMaxVin)
            {
                vinNum = AbsMaxVin;
            }

            // The single value is wrapped in a one-element tuple, and callers read Item1.
            return new Tuple<double>(vinNum);
        }

        //支援多國語言輸入計算 - 20200915
        public Tuple<double> CheckIfVinEntryIsNumAndReturnValueConsiderCulture(object Expression, string cultureInfo)
        {
            // Works like CheckIfVinEntryIsNumAndReturnValue, but parses with the named culture and
            // then clamps the result against the rails' output voltages according to PartTopology.
            bool isNum;   // Boolean value that is returned
            double vinNum;
            // The first parse uses the given culture, so under a culture with a comma decimal
            // separator "12,5" already gives 12.5 without the fallback.
            isNum = Double.TryParse(System.Convert.ToString(Expression), NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out vinNum);

            if (!isNum)
            {
                if (System.Convert.ToString(Expression) == "")
                {
                    vinNum = 0;
                    isNum = true;
                }
                else if (System.Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    double MaxFloatNumber = 1.0E+06;
                    vinNum = 10 * MaxFloatNumber;
                    isNum = true;
                }
                else if (cultureInfo != "en-US")//Chinese-歐式寫法
                {
                    // The fallback depends on the passed culture name, not on the thread's current
                    // culture.
                    String LHS = "'";
                    String LHS1 = ",";
                    String RHS = ".";
                    String InputValue = System.Convert.ToString(Expression).Replace(LHS1, RHS).Replace(LHS, RHS);
                    double InputValue1;

                    if (Double.TryParse(InputValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out InputValue1) && InputValue1 != 0)
                    {
                        vinNum = InputValue1;
                        isNum = true;
                    }
                }
            }

            // Constrain the Vin entry to its hard model limits
            if (vinNum < AbsMinVin)
            {
                vinNum = AbsMinVin;
            }
            else if (vinNum > AbsMaxVin)
            {
                vinNum = AbsMaxVin;
            }
            // This step runs after the absolute clamp, so the output-voltage rule wins when the
            // two conflict.
            switch (PartTopology)
            {
                case "Buck":
                    for (int k = 0; k < outputRailDataList.Count(); k++)
                    {
                        if (vinNum < outputRailDataList[k].OutputVol)
                        {
                            // For Buck, Vin is raised to at least every rail's OutputVol: with
                            // outputs 3.3 and 5 and an entry of 4, the result is 5.
                            vinNum = outputRailDataList[k].OutputVol;
                        }
                    }
                    break;
                case "Boost":
                    for (int k = 0; k < outputRailDataList.Count(); k++)
                    {
                        if (vinNum > outputRailDataList[k].OutputVol)
                        {
                            // For Boost, Vin is lowered to at most every rail's OutputVol: with
                            // outputs 12 and 24 and an entry of 15, the result is 12.
                            vinNum = outputRailDataList[k].OutputVol;
                        }
                    }
                    break;
                case "Buck-Boost":
                    // Buck-Boost leaves the absolutely clamped value as it is.
                    break;
                default:
                    // Any other topology string, including a null one, gets the same rule as Buck.
                    for (int k = 0; k < outputRailDataList.Count(); k++)
                    {
                        if (vinNum < outputRailDataList[k].OutputVol)
                        {
                            vinNum = outputRailDataList[k].OutputVol;
                        }
                    }
                    break;
            }


            return new Tuple<double>(vinNum);
        }

        /// <summary>
        /// Frequency counterpart of the invariant Vin parser, clamped to AbsMinFreq and AbsMaxFreq;
        /// Expression must not be null, because ToString is called on it directly.
        /// </summary>
        public Tuple<double> CheckIfFswEntryIsNumAndReturnValue(object Expression)
        {
            bool isNum;   // Boolean value that is returned
            double FswNum;
            // The invariant result can be replaced below when the text also parses as a decimal.
            isNum = Double.TryParse(System.Convert.ToString(Expression), NumberStyles.Any, CultureInfo.InvariantCulture, out FswNum);
            decimal decimalFsw;

            string decimalToCheck = Expression.ToString();
            // decimal.TryParse uses the current culture, so a successful decimal parse replaces
            // the invariant result with its own reading of the same text.
            if (decimal.TryParse(decimalToCheck, out decimalFsw))
                FswNum = Convert.ToDouble(decimalFsw);

            if (!isNum)
            {
                if (System.Convert.ToString(Expression) == "")
                {
                    FswNum = 0;
                    isNum = true;
                }
                else if (System.Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    double MaxFloatNumber = 1.0E+06;
                    FswNum = 10 * MaxFloatNumber;
                    isNum = true;
                }
                else if (System.Globalization.CultureInfo.CurrentCulture.Name != "en-US")//Chinese-歐式寫法
                {
                    String LHS = "'";
                    String LHS1 = ",";
                    String RHS = ".";
                    String InputValue = System.Convert.ToString(Expression).Replace(LHS1, RHS).Replace(LHS, RHS);
                    double InputValue1;

                    if (Double.TryParse(InputValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out InputValue1) && InputValue1 != 0)
                    {
                        FswNum = InputValue1;
                        isNum = true;
                    }
                }
            }

            // Constrain the Fsw entry to its hard model limits
            if (FswNum < AbsMinFreq)
            {
                // Clamps to the frequency limits in the entry's units, so "OPEN" (1.0E+07) becomes
                // AbsMaxFreq and an empty entry becomes AbsMinFreq.
                FswNum = AbsMinFreq;
            }
            else if (FswNum > AbsMaxFreq)
            {
                FswNum = AbsMaxFreq;
            }

            return new Tuple<double>(FswNum);
        }

        //支援多國語言輸入計算 - 20200915
        public Tuple<double> CheckIfFswEntryIsNumAndReturnValueConsiderCulture(object Expression, string cultureInfo)
        {
            // Frequency counterpart of the culture-aware Vin parser, without the topology step;
            // Expression must not be null.
            bool isNum;   // Boolean value that is returned
            double FswNum;
            isNum = Double.TryParse(System.Convert.ToString(Expression), NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out FswNum);
            decimal decimalFsw;

            string decimalToCheck = Expression.ToString();
            // This decimal parse uses the thread's current culture, not the culture passed in as
            // cultureInfo.
            if (decimal.TryParse(decimalToCheck, out decimalFsw))
                FswNum = Convert.ToDouble(decimalFsw);

            if (!isNum)
            {
                if (System.Convert.ToString(Expression) == "")
                {
                    FswNum = 0;
                    isNum = true;
                }
                else if (System.Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    double MaxFloatNumber = 1.0E+06;
                    FswNum = 10 * MaxFloatNumber;
                    isNum = true;
                }
                else if (cultureInfo != "en-US")//Chinese-歐式寫法
                {
                    String LHS = "'";
                    String LHS1 = ",";
                    String RHS = ".";
                    String InputValue = System.Convert.ToString(Expression).Replace(LHS1, RHS).Replace(LHS, RHS);
                    double InputValue1;

                    if (Double.TryParse(InputValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out InputValue1) && InputValue1 != 0)
                    {
                        FswNum = InputValue1;
                        isNum = true;
                    }
                }
            }

            // Constrain the Fsw entry to its hard model limits
            if (FswNum < AbsMinFreq)
            {
                FswNum = AbsMinFreq;
            }
            else if (FswNum > AbsMaxFreq)
            {
                FswNum = AbsMaxFreq;
            }

            return new Tuple<double>(FswNum);
        }

        // Compare user's Vin entries with the acceptable system limits and return bool values
        public Tuple<bool, bool, bool> CalcVinWarnings(double VinMin, double VinNom, double VinMax, double AbsVinMax, double AbsVinMin)
        {
            // Each flag checks its value against the absolute limits and against the other two
            // values, so one ordering mistake usually sets two flags.
            bool VinMinError = false;
            bool VinNomError = false;
            bool VinMaxError = false;

            // Check the MinVin against hard limits and other Vin values
            if ((VinMin < AbsVinMin) || (VinMin > AbsVinMax) || (VinMin > VinNom) || (VinMin > VinMax))
                VinMinError = true;

            // Check NomVin
            if ((VinNom < AbsVinMin) || (VinNom > AbsVinMax) || (VinNom < VinMin) || (VinNom > VinMax))
                VinNomError = true;

            // Check MaxVin
            if ((VinMax < AbsVinMin) || (VinMax > AbsVinMax) || (VinMax < VinNom) || (VinMax < VinMin))
                VinMaxError = true;

            // Item1 to Item3 are the Min, Nom and Max flags in that order.
            return new Tuple<bool, bool, bool>(VinMinError, VinNomError, VinMaxError);
        }

        public Tuple<bool> CalcFreqWarnings(double Freq, double Freqmin, double Freqmax)
        {
            // A value equal to either limit counts as valid; only values strictly outside the
            // range set the flag.
            bool FreqError = false;

            // Check the Fsw against hard limits
            if ((Freq < Freqmin) || (Freq > Freqmax))
                FreqError = true;

            return new Tuple<bool>(FreqError);
        }

        #region Private methods
        /////////////////////////////////////////////////////////////////////////////////////
        // Private functions
        /////////////////////////////////////////////////////////////////////////////////////

        // Queries the SQL DB for Part using LINQ
        private IQueryable<PartList> GetPartList(PrideDor prideDor, string PartName)
        {
            // Returns a query that has not run yet; the constructor executes it with First() while
            // the context is still open.
            var Part =
                from d in prideDor.PartLists
                where d.PartName == PartName
                select d;
            return Part;
        }

        #endregion

    }
}
