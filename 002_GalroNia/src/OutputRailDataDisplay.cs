/*
 * Binds one output rail's input-voltage, switching-frequency, output-voltage and output-current
 * text boxes to its OutputRailData, and recalculates the design whenever the user commits an edit.
 * The constructor takes the part's absolute limits into dependency properties. OnApplyTemplate
 * finds the six boxes and routes Enter, Tab and focus loss into a single update method. That
 * method parses and clamps each entry, writes the cleaned value back into its box, and stores the
 * values on the rail. It then recomputes frequency-setting values, circuit parameters and
 * loop-compensation plots, sets the error flags and redraws the design curves.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace GalroNia
{
    public class OutputRailDataDisplay : System.Windows.Controls.Control
    {

        #region TextBoxes

        /// <summary>
        /// The six boxes are filled in OnApplyTemplate and stay null until the template is applied;
        /// both public update methods check every one for null and do nothing until all six exist.
        /// </summary>
        private TextBox MaxVinTextBox;
        private TextBox NomVinTextBox;
        private TextBox MinVinTextBox;
        private TextBox FswTextBox;
        private TextBox VoutTextBox;
        private TextBox IoutTextBox;
        #endregion

        #region MinVinSpecHasErrorDependencyProperty
        /// <summary>
        /// The error flags are dependency properties, so bindings and triggers see each change.
        /// They are written by the update method and copied back from the rail's shared warnings in
        /// UpdateOutputRailDataDisplayErrors.
        /// </summary>
        public bool MinVinSpecHasError
        {
            get { return (bool)GetValue(MinVinSpecHasErrorProperty); }
            set { SetValue(MinVinSpecHasErrorProperty, value); }
        }
        public static readonly DependencyProperty MinVinSpecHasErrorProperty =
            DependencyProperty.Register("MinVinSpecHasError", typeof(bool), typeof(OutputRailDataDisplay), new PropertyMetadata(false));
        #endregion

        #region NomVinSpecHasErrorDependencyProperty
        public bool NomVinSpecHasError
        {
            get { return (bool)GetValue(NomVinSpecHasErrorProperty); }
            set { SetValue(NomVinSpecHasErrorProperty, value); }
        }
        public static readonly DependencyProperty NomVinSpecHasErrorProperty =
            DependencyProperty.Register("NomVinSpecHasError", typeof(bool), typeof(OutputRailDataDisplay), new PropertyMetadata(false));
        #endregion

        #region MaxVinSpecHasErrorDependencyProperty
        public bool MaxVinSpecHasError
        {
            get { return (bool)GetValue(MaxVinSpecHasErrorProperty); }
            set { SetValue(MaxVinSpecHasErrorProperty, value); }
        }
        public static readonly DependencyProperty MaxVinSpecHasErrorProperty =
            DependencyProperty.Register("MaxVinSpecHasError", typeof(bool), typeof(OutputRailDataDisplay), new PropertyMetadata(false));
        #endregion

        #region AbsMaxVinDependencyProperty
        /// <summary>
        /// The absolute limits default to 0 from their metadata. A control built with the
        /// parameterless constructor keeps both bounds at 0, so every parsed Vin, Fsw and Iout
        /// entry is clamped to 0.
        /// </summary>
        public double AbsMaxVin
        {
            get { return (double)GetValue(AbsMaxVinProperty); }
            set { SetValue(AbsMaxVinProperty, value); }
        }
        public static readonly DependencyProperty AbsMaxVinProperty =
            DependencyProperty.Register("AbsMaxVin", typeof(double), typeof(OutputRailDataDisplay), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region AbsMinVinDependencyProperty
        public double AbsMinVin
        {
            get { return (double)GetValue(AbsMinVinProperty); }
            set { SetValue(AbsMinVinProperty, value); }
        }
        public static readonly DependencyProperty AbsMinVinProperty =
            DependencyProperty.Register("AbsMinVin", typeof(double), typeof(OutputRailDataDisplay), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region FreqSpecHasErrorDependencyProperty
        public bool FreqSpecHasError
        {
            get { return (bool)GetValue(FreqSpecHasErrorProperty); }
            set { SetValue(FreqSpecHasErrorProperty, value); }
        }
        public static readonly DependencyProperty FreqSpecHasErrorProperty =
            DependencyProperty.Register("FreqSpecHasError", typeof(bool), typeof(OutputRailDataDisplay), new PropertyMetadata(false));
        #endregion

        #region AbsMinFreqDependencyProperty
        public double AbsMinFreq
        {
            get { return (double)GetValue(AbsMinFreqProperty); }
            set { SetValue(AbsMinFreqProperty, value); }
        }
        public static readonly DependencyProperty AbsMinFreqProperty =
            DependencyProperty.Register("AbsMinFreq", typeof(double), typeof(OutputRailDataDisplay), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region AbsMaxFreqDependencyProperty
        public double AbsMaxFreq
        {
            get { return (double)GetValue(AbsMaxFreqProperty); }
            set { SetValue(AbsMaxFreqProperty, value); }
        }
        public static readonly DependencyProperty AbsMaxFreqProperty =
            DependencyProperty.Register("AbsMaxFreq", typeof(double), typeof(OutputRailDataDisplay), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region VoutSpecHasErrorDependencyProperty
        public bool VoutSpecHasError
        {
            get { return (bool)GetValue(VoutSpecHasErrorProperty); }
            set { SetValue(VoutSpecHasErrorProperty, value); }
        }
        public static readonly DependencyProperty VoutSpecHasErrorProperty =
            DependencyProperty.Register("VoutSpecHasError", typeof(bool), typeof(OutputRailDataDisplay), new PropertyMetadata(false));
        #endregion

        #region AbsMinVoutDependencyProperty
        public double AbsMinVout
        {
            get { return (double)GetValue(AbsMinVoutProperty); }
            set { SetValue(AbsMinVoutProperty, value); }
        }
        public static readonly DependencyProperty AbsMinVoutProperty =
            DependencyProperty.Register("AbsMinVout", typeof(double), typeof(OutputRailDataDisplay), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region AbsMaxVoutDependencyProperty
        public double AbsMaxVout
        {
            get { return (double)GetValue(AbsMaxVoutProperty); }
            set { SetValue(AbsMaxVoutProperty, value); }
        }
        public static readonly DependencyProperty AbsMaxVoutProperty =
            DependencyProperty.Register("AbsMaxVout", typeof(double), typeof(OutputRailDataDisplay), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region IoutSpecHasErrorDependencyProperty
        public bool IoutSpecHasError
        {
            get { return (bool)GetValue(IoutSpecHasErrorProperty); }
            set { SetValue(IoutSpecHasErrorProperty, value); }
        }
        public static readonly DependencyProperty IoutSpecHasErrorProperty =
            DependencyProperty.Register("IoutSpecHasError", typeof(bool), typeof(OutputRailDataDisplay), new PropertyMetadata(false));
        #endregion

        #region AbsMinIoutDependencyProperty
        public double AbsMinIout
        {
            get { return (double)GetValue(AbsMinIoutProperty); }
            set { SetValue(AbsMinIoutProperty, value); }
        }
        public static readonly DependencyProperty AbsMinIoutProperty =
            DependencyProperty.Register("AbsMinIout", typeof(double), typeof(OutputRailDataDisplay), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region AbsMaxIoutDependencyProperty
        public double AbsMaxIout
        {
            get { return (double)GetValue(AbsMaxIoutProperty); }
            set { SetValue(AbsMaxIoutProperty, value); }
        }
        public static readonly DependencyProperty AbsMaxIoutProperty =
            DependencyProperty.Register("AbsMaxIout", typeof(double), typeof(OutputRailDataDisplay), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        /// <summary>
        /// Set only by the full constructor. The update methods dereference these without null
        /// checks, so the parameterless constructor leaves the control unusable for edits once its
        /// template is applied.
        /// </summary>
        private OutputRailData outputRailData;
        private DesignWindow designWindow;
        private IcAbsMax icAbsMax;

        #region constructors
        /// <summary>
        /// Leaves the rail, window and limits unset; all absolute limits stay at their 0 defaults.
        /// </summary>
        public OutputRailDataDisplay() : base()
        {
        }

        /// <summary>
        /// Copies the part's limits once. Later changes to icAbsMAX do not reach the clamps unless
        /// the properties are set again.
        /// </summary>
        public OutputRailDataDisplay(OutputRailData outputData, DesignWindow dsnWindow, IcAbsMax icAbsMAX) : base()
        {
            this.designWindow = dsnWindow;
            this.icAbsMax = icAbsMAX;

            outputRailData = outputData;
            AbsMinVin = System.Convert.ToDouble(icAbsMAX.MinVin);
            AbsMaxVin = System.Convert.ToDouble(icAbsMAX.MaxVin);
            AbsMinFreq = System.Convert.ToDouble(icAbsMAX.MinFsw);
            AbsMaxFreq = System.Convert.ToDouble(icAbsMAX.MaxFsw);
            AbsMinVout = System.Convert.ToDouble(icAbsMAX.MinVout);
            AbsMaxVout = System.Convert.ToDouble(icAbsMAX.MaxVout);
            // The current floor is fixed at 0 rather than read from the part. With NPh phases,
            // CheckIfIoutEntryIsNumAndReturnValueConsiderCulture therefore accepts 0 up to
            // AbsMaxIout × NPh.
            AbsMinIout = 0.0;
            AbsMaxIout = System.Convert.ToDouble(icAbsMAX.MaxIout);
            
        }
        #endregion

        #region onApplyTemplate

        /// <summary>
        /// The template must contain TextBoxes with these six exact names. If one is missing, the
        /// cast yields null and the event subscription on the next line throws.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The same two handlers are attached to every box, so any commit re-reads and
            // reprocesses all six boxes, not just the one edited.
            MaxVinTextBox = Template.FindName("MaxVinTextBox", this) as TextBox;
            MaxVinTextBox.KeyDown += OutputRailDataDisplayTextBox_KeyDown;
            MaxVinTextBox.LostKeyboardFocus += OutputRailDataDisplayTextBox_LostKeyboardFocus;

            NomVinTextBox = Template.FindName("NomVinTextBox", this) as TextBox;
            NomVinTextBox.KeyDown += OutputRailDataDisplayTextBox_KeyDown;
            NomVinTextBox.LostKeyboardFocus += OutputRailDataDisplayTextBox_LostKeyboardFocus;

            MinVinTextBox = Template.FindName("MinVinTextBox", this) as TextBox;
            MinVinTextBox.KeyDown += OutputRailDataDisplayTextBox_KeyDown;
            MinVinTextBox.LostKeyboardFocus += OutputRailDataDisplayTextBox_LostKeyboardFocus;

            FswTextBox = Template.FindName("FswTextBox", this) as TextBox;
            FswTextBox.KeyDown += OutputRailDataDisplayTextBox_KeyDown;
            FswTextBox.LostKeyboardFocus += OutputRailDataDisplayTextBox_LostKeyboardFocus;


            VoutTextBox = Template.FindName("VoutTextBox", this) as TextBox;
            VoutTextBox.KeyDown += OutputRailDataDisplayTextBox_KeyDown;
            VoutTextBox.LostKeyboardFocus += OutputRailDataDisplayTextBox_LostKeyboardFocus;


            IoutTextBox = Template.FindName("IoutTextBox", this) as TextBox;
            IoutTextBox.KeyDown += OutputRailDataDisplayTextBox_KeyDown;
            IoutTextBox.LostKeyboardFocus += OutputRailDataDisplayTextBox_LostKeyboardFocus;

        }
        #endregion


        #region events
        /// <summary>
        /// Only Return and Tab commit an entry. Other keys just edit the text until focus leaves
        /// the box.
        /// </summary>
        private void OutputRailDataDisplayTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab) OutputRailDataDisplayTextBox_TextUpdatedByUser();
        }

        /// <summary>
        /// Leaving a box commits it, so values are applied even when the user clicks elsewhere
        /// without pressing a key.
        /// </summary>
        private void OutputRailDataDisplayTextBox_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            OutputRailDataDisplayTextBox_TextUpdatedByUser();
        }
        #endregion

        #region methods
        /// <summary>
        /// Every step works on the single shared OutputRailData, and the order matters. Entries are
        /// parsed and clamped, then written back so the box shows the accepted value. Next they are
        /// stored on the rail, which drives the frequency resistor and voltage calculations, then
        /// the plots, and last the warnings. Because Vout is clamped before the new Vin values are
        /// stored, the Vout bounds use the rail's previous MinVin, NomVin and MaxVin.
        /// </summary>
        public void OutputRailDataDisplayTextBox_TextUpdatedByUser()
        {
            // Nothing happens until the template has supplied all six boxes, so calls made before
            // OnApplyTemplate are ignored.
            if (this.MaxVinTextBox != null && this.NomVinTextBox != null && this.MinVinTextBox != null && this.FswTextBox != null
                    && this.VoutTextBox != null && this.IoutTextBox != null)
            {
                // The culture name drives the first parse attempt in every checker and decides
                // whether the comma and quote fallback is tried; only "en-US" skips it.
                string cultureInfo = System.Globalization.CultureInfo.CurrentCulture.Name;
                // The VinD held before this edit is kept so both the min and the max checks
                // compare against the same original value. It stays fixed even when the min branch
                // overwrites VinD. A VinD of 0 disables both checks.
                double VinDorig = outputRailData.VinD;
                double MinVin = CheckIfVinEntryIsNumAndReturnValueConsiderCulture(MinVinTextBox.Text, cultureInfo).Item1;
                // A minimum entry above the current VinD moves VinD up to it for every topology
                // except "Buck". For example, with VinD 5 on a "Boost" rail, a min entry of 7 sets
                // VinD to 7, while a "Buck" rail keeps 5.
                if (MinVin > VinDorig && VinDorig != 0)
                {
                    switch (outputRailData.PartTopology)
                    {
                        case "Buck":
                            //no vin requirements to be recalc'ed
                            break;
                        case "Boost":
                            outputRailData.VinD = MinVin;
                            break;
                        case "Buck-Boost":
                            //Vin must be recalc'ed because changing vin swaps the mode
                            outputRailData.VinD = MinVin;
                            break;
                        default:
                            outputRailData.VinD = MinVin;
                            break;
                    }
                }
                // The box is overwritten with the clamped number formatted in the current culture,
                // so an empty or unparsable entry is shown as the clamped result (for example,
                // AbsMinVin).
                MinVinTextBox.Text = MinVin.ToString();

                double NomVin = CheckIfVinEntryIsNumAndReturnValueConsiderCulture(NomVinTextBox.Text, cultureInfo).Item1;
                NomVinTextBox.Text = NomVin.ToString();

                double MaxVin = CheckIfVinEntryIsNumAndReturnValueConsiderCulture(MaxVinTextBox.Text, cultureInfo).Item1;
                // A maximum entry below the original VinD is raised to VinD for every topology
                // except "Buck". For example, with VinD 12 on a "Boost" rail, a max entry of 10
                // becomes 12 before it is written back and stored.
                if (MaxVin < VinDorig && VinDorig != 0)
                {
                    switch (outputRailData.PartTopology)
                    {
                        case "Buck":
                            //no vin requirements to be recalc'ed
                            break;
                        case "Boost":
                            MaxVin = VinDorig;
                            break;
                        case "Buck-Boost":
                            //Vin must be recalc'ed because changing vin swaps the mode
                            MaxVin = VinDorig;
                            break;
                        default:
                            MaxVin = VinDorig;
                            break;
                    }
                }
                MaxVinTextBox.Text = MaxVin.ToString();

                // Fsw is clamped in the unit typed into the box. The scaling by 1000 happens
                // later, so AbsMinFreq and AbsMaxFreq must use the box's unit.
                double Fsw = CheckIfFswEntryIsNumAndReturnValueConsiderCulture(FswTextBox.Text, cultureInfo).Item1;
                FswTextBox.Text = Fsw.ToString();

                // The Vout bounds depend on topology and on the rail's Vin values as stored before
                // this edit; see CheckIfVoutEntryIsNumAndReturnValueConsiderCulture.
                double Vout = CheckIfVoutEntryIsNumAndReturnValueConsiderCulture(VoutTextBox.Text, cultureInfo).Item1;
                VoutTextBox.Text = Vout.ToString();

                double Iout = CheckIfIoutEntryIsNumAndReturnValueConsiderCulture(IoutTextBox.Text, cultureInfo).Item1;
                IoutTextBox.Text = Iout.ToString();


                #region Vin parameters

                // All three Vin values are stored before the window is asked to tie the rails'
                // Vins together, so the window reads this rail's new values.
                outputRailData.MinVin = MinVin;
                outputRailData.NomVin = NomVin;
                outputRailData.MaxVin = MaxVin;

                designWindow.UpdateOutputRailDataListOutputRailDataToKeepVinsTied(outputRailData);

                #endregion Vin parameters

                #region Vout parameters
                outputRailData.OutputVol = Vout;

                #endregion Vout parameters


                #region Iout parameters
                outputRailData.OutputCur = Iout;

                #endregion Iout parameters

                #region Fsw parameters
                // Unless VoutProgType is 5, every commit resets the actual bottom feedback
                // resistor to the current suggestion, discarding any earlier choice.
                if (!(outputRailData.icPara.VoutProgType == 5))
                    outputRailData.RfbBotActual = outputRailData.circuitPara.RfbBotSuggest;

                // The box value is multiplied by 1000 before it is stored; an entry of 400 gives a
                // SwitchingFreq of 400000. The desired frequency is copied from it, so the
                // frequency-resistor calculations below see the new value.
                outputRailData.SwitchingFreq = Fsw * 1000;
                outputRailData.SwitchingFreqDesired = outputRailData.SwitchingFreq;
                #endregion Fsw parameters

                #region rfStuff
                // Rfreq and Rfreq2 are both inputs to their own recalculation. Rfreq is updated
                // first, so the Rfreq2 call on the later line receives the new, rounded Rfreq
                // rather than the previous one. Results are rounded to two decimals.
                outputRailData.Rfreq = Math.Round(outputRailData.circuitPara.CalcSuggestRfreq(outputRailData.SwitchingFreqDesired, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Vvon, outputRailData.Vb, outputRailData.Rfreq2, outputRailData.Rfreq), 2);
                outputRailData.Vfreq = Math.Round(outputRailData.circuitPara.CalcSuggestVfreq(outputRailData.SwitchingFreqDesired), 2);

                outputRailData.Rfreq2 = Math.Round(outputRailData.circuitPara.CalcSuggestRfreq2(outputRailData.SwitchingFreqDesired, outputRailData.NomVin, outputRailData.OutputVol, outputRailData.Vvon, outputRailData.Vb, outputRailData.Rfreq2, outputRailData.Rfreq), 2);

                // Circuit parameters are recomputed with the whole rail list from the window, then
                // every rail's input RMS current is refreshed, because a change on this rail can
                // affect the shared input.
                outputRailData.circuitPara.UpdateCircuitPara(outputRailData.PartTopology, designWindow.outputRailDataList);
                designWindow.UpdateAllRailsIinRMS();

                #endregion rfStuff

                #region loop compensation stuff
                // The plots are redrawn only after the circuit parameters above are updated, so
                // they reflect the new operating point.
                outputRailData.loopCompCtrl.UpdateBodePlot(false);
                outputRailData.loopCompCtrl.UpdateFeedbackPlot();
                outputRailData.loopCompCtrl.UpdateOutputImpedancePlot();
                outputRailData.loopCompCtrl.UpdateIthToVoutPlot();
                outputRailData.loopCompCtrl.UpdateCompensatorPlot();
                outputRailData.loopCompCtrl.UpdateLoadTransientMethod2Plot(false);
                #endregion loop compensation stuff

                #region error Warnings

                // The Vin check is run three times with identical arguments, and each call's
                // result supplies one flag. All warnings use the clamped values, so an entry that
                // was forced into range is not flagged for being out of range.
                MinVinSpecHasError = CalcVinWarnings(MinVin, NomVin, MaxVin, AbsMaxVin, AbsMinVin).Item1;
                NomVinSpecHasError = CalcVinWarnings(MinVin, NomVin, MaxVin, AbsMaxVin, AbsMinVin).Item2;
                MaxVinSpecHasError = CalcVinWarnings(MinVin, NomVin, MaxVin, AbsMaxVin, AbsMinVin).Item3;
                FreqSpecHasError = CalcFreqWarnings(Fsw, AbsMinFreq, AbsMaxFreq).Item1;
                VoutSpecHasError = CalcVoutWarnings(Vout, AbsMinVout, AbsMaxVout).Item1;
                // For a "Controller" part, IoutSpecHasError is not recalculated and keeps whatever
                // value it had before.
                if (outputRailData.PartType != "Controller")
                    IoutSpecHasError = CalcIoutWarnings(Iout, AbsMinIout, AbsMaxIout).Item1;

                // Only the three Vin flags and the frequency flag are passed to the shared
                // warnings object; the Vout and Iout flags stay on this control.
                outputRailData.errorWarningsForDisplays.UpdateErrorWarnings(MinVinSpecHasError, NomVinSpecHasError, MaxVinSpecHasError, FreqSpecHasError);
                #endregion

                // The design curves are redrawn last, after every rail value and warning has been
                // updated.
                designWindow.designCurves.UpdateDesignCurves(designWindow, true);
            }

        }

        /// <summary>
        /// Method that updates the output rail data display errors
        /// </summary>
        public void UpdateOutputRailDataDisplayErrors()
        {
            // This reverse path pulls the shared warnings back into this control's four flags, for
            // when the warnings were changed from elsewhere. Vout and Iout flags are left as they
            // are.
            if (this.MaxVinTextBox != null && this.NomVinTextBox != null && this.MinVinTextBox != null && this.FswTextBox != null
                    && this.VoutTextBox != null && this.IoutTextBox != null)
            {
                //do the highlight.
                MinVinSpecHasError = outputRailData.errorWarningsForDisplays.MinVinSpecHasError;
                NomVinSpecHasError = outputRailData.errorWarningsForDisplays.NomVinSpecHasError;
                MaxVinSpecHasError = outputRailData.errorWarningsForDisplays.MaxVinSpecHasError;
                FreqSpecHasError = outputRailData.errorWarningsForDisplays.FreqSpecHasError;
            }
        }
        #region code that checks if string is real number
        /// <summary>
        /// The result is the parsed value clamped to [AbsMinVin, AbsMaxVin]. The isNum flag is set
        /// along the way but never affects the result. When every parse attempt fails, retNum stays
        /// 0 from the failed TryParse, so the clamp turns it into AbsMinVin when that is above 0.
        /// </summary>
        public Tuple<double> CheckIfVinEntryIsNumAndReturnValueConsiderCulture(object Expression, string cultureInfo)
        {
            bool isNum;
            double retNum;
            // NumberStyles.Any accepts signs, currency symbols, exponents and group separators of
            // the named culture.
            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any,
                                                                System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out retNum);
            if (!isNum)
            {
                // An empty box reads as 0, which the clamp then moves to AbsMinVin. With limits
                // 4.5 to 60, a blank entry becomes 4.5.
                if (Convert.ToString(Expression) == "")
                {
                    retNum = 0;
                    isNum = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Any text containing "OPEN", in any letter case, becomes 10,000,000, which
                    // the clamp then lowers to AbsMaxVin.
                    const double megaohms = 1000000;
                    const double OPEN = 10 * megaohms; //assuming 10 megaOhms will do as OPEN for our calculations
                    retNum = OPEN;
                    isNum = true;
                }
                else if (cultureInfo != "en-US")//if they put dots instead of commas we'll thing culture is wrong so we have to provide both flows.   
                    //also if they put single quote sometimes, then culture is turned wrong too...
                {
                    string singleQuote = "'";
                    string commaPlain = ",";
                    string period = ".";
                    var STRING = Convert.ToString(Expression).Replace(commaPlain, period).Replace(singleQuote, period);
                    double dEXP;
                    // Commas and single quotes are turned into periods and parsed in the invariant
                    // culture; in de-DE, "1'5" fails the first parse and becomes 1.5 here. A
                    // result of 0 is discarded, so "0,0" leaves retNum at 0 either way.
                    if (!double.TryParse(STRING, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dEXP)) dEXP = 0;
                    if (dEXP != 0)
                    {
                        retNum = dEXP;
                        isNum = true;
                    }
                }
            }
            // The lower bound is tested first; with limits 4.5 to 60, 70 becomes 60 and -3 becomes
            // 4.5.
            if (retNum < AbsMinVin) retNum = AbsMinVin; else if (retNum > AbsMaxVin) retNum = AbsMaxVin;
            return new Tuple<double>(retNum);
        }

        /// <summary>
        /// Same parsing as the Vin checker, plus a decimal parse in the current thread culture.
        /// When that decimal parse succeeds, its value replaces the first result. The outcome is
        /// clamped to [AbsMinFreq, AbsMaxFreq].
        /// </summary>
        public Tuple<double> CheckIfFswEntryIsNumAndReturnValueConsiderCulture(object Expression, string cultureInfo)
        {
            bool isNum;
            double retNum;
            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any,
                                                                System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out retNum);
            decimal retNum2;
            var valstr = Expression.ToString();

            // decimal.TryParse without a culture argument uses the current culture and the default
            // Number style. It overrides the double result even when both succeed.
            if (decimal.TryParse(valstr, out retNum2)) retNum = Convert.ToDouble(retNum2);
            if (!isNum)
            {
                if (Convert.ToString(Expression) == "")
                {
                    retNum = 0;
                    isNum = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    const double megaohms = 1000000;
                    const double OPEN = 10 * megaohms; //assuming 10 megaOhms will do as OPEN for our calculations
                    retNum = OPEN;
                    isNum = true;
                }
                else if (cultureInfo != "en-US")//if they put dots instead of commas we'll thing culture is wrong so we have to provide both flows.   
                    //also if they put single quote sometimes, then culture is turned wrong too...
                {
                    string singleQuote = "'";
                    string commaPlain = ",";
                    string period = ".";
                    var STRING = Convert.ToString(Expression).Replace(commaPlain, period).Replace(singleQuote, period);
                    double dEXP;
                    if (!double.TryParse(STRING, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dEXP)) dEXP = 0;
                    if (dEXP != 0)
                    {
                        retNum = dEXP;
                        isNum = true;
                    }
                }
            }

            if (retNum < AbsMinFreq) retNum = AbsMinFreq; else if (retNum > AbsMaxFreq) retNum = AbsMaxFreq;
            return new Tuple<double>(retNum);
        }

        /// <summary>
        /// Parses like the Vin checker, but the clamp depends on topology. Only "Buck" and "Boost"
        /// are bounded; any other topology returns the parsed value unclamped, even against
        /// AbsMinVout and AbsMaxVout.
        /// </summary>
        public Tuple<double> CheckIfVoutEntryIsNumAndReturnValueConsiderCulture(object Expression, string cultureInfo)
        {
            bool isNum;
            double retNum;
            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any,
                                                                System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out retNum);
            if (!isNum)
            {
                if (Convert.ToString(Expression) == "")
                {
                    retNum = 0;
                    isNum = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    const double megaohms = 1000000;
                    const double OPEN = 10 * megaohms; //assuming 10 megaOhms will do as OPEN for our calculations
                    retNum = OPEN;
                    isNum = true;
                }
                else if (cultureInfo != "en-US")//if they put dots instead of commas we'll thing culture is wrong so we have to provide both flows.   
                    //also if they put single quote sometimes, then culture is turned wrong too...
                {
                    string singleQuote = "'";
                    string commaPlain = ",";
                    string period = ".";
                    var STRING = Convert.ToString(Expression).Replace(commaPlain, period).Replace(singleQuote, period);
                    double dEXP;
                    if (!double.TryParse(STRING, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dEXP)) dEXP = 0;
                    if (dEXP != 0)
                    {
                        retNum = dEXP;
                        isNum = true;
                    }
                }
            }

            switch (outputRailData.PartTopology)
            {
                case "Buck":
                    // For "Buck", the ceiling is the smallest of the rail's three Vins and
                    // AbsMaxVout. With Vins 8, 12 and 16 and AbsMaxVout 10, the ceiling is 8, so 9
                    // becomes 8. The ceiling is tested before the floor, so it wins if the two
                    // cross.
                    double newmaxvol = new double[] { outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, AbsMaxVout }.Min();
                    double newminvol = new double[] { AbsMinVout }.Min();
                    if (retNum > newmaxvol) retNum = newmaxvol; else if (retNum < newminvol) retNum = newminvol;
                    break;
                case "Boost":
                    double newmaxval = new double[] { AbsMaxVout }.Min();
                    // For "Boost", the floor is the largest of the rail's three Vins and
                    // AbsMinVout. With Vins 3, 3.3 and 3.6 and AbsMinVout 1, an entry of 3 becomes
                    // 3.6.
                    double newminval = new double[] { outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, AbsMinVout }.Max();
                    if (retNum > newmaxval) retNum = newmaxval; else if (retNum < newminval) retNum = newminval;
                    break;
                default:
                    break;
            }

            return new Tuple<double>(retNum);
        }

        /// <summary>
        /// Parses like the Vin checker, then clamps the total current to the per-phase limits
        /// multiplied by the rail's phase count. Controllers are not bounded.
        /// </summary>
        public Tuple<double> CheckIfIoutEntryIsNumAndReturnValueConsiderCulture(object Expression, string cultureInfo)
        {
            bool isNum;
            double retNum;
            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any,
                                                                System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out retNum);
            if (!isNum)
            {
                if (Convert.ToString(Expression) == "")
                {
                    retNum = 0;
                    isNum = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    const double megaohms = 1000000;
                    const double OPEN = 10 * megaohms; //assuming 10 megaOhms will do as OPEN for our calculations
                    retNum = OPEN;
                    isNum = true;
                }
                else if (cultureInfo != "en-US")//if they put dots instead of commas we'll thing culture is wrong so we have to provide both flows.   
                    //also if they put single quote sometimes, then culture is turned wrong too...
                {
                    string singleQuote = "'";
                    string commaPlain = ",";
                    string period = ".";
                    var STRING = Convert.ToString(Expression).Replace(commaPlain, period).Replace(singleQuote, period);
                    double dEXP;
                    if (!double.TryParse(STRING, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dEXP)) dEXP = 0;
                    if (dEXP != 0)
                    {
                        retNum = dEXP;
                        isNum = true;
                    }
                }
            }
            // With AbsMaxIout 20 and NPh 2, an entry of 50 becomes 40; AbsMinIout is 0 from the
            // constructor, so the floor is 0.
            double NPh = outputRailData.NPh;
            if (outputRailData.PartType != "Controller")
            {
                if (retNum < AbsMinIout * NPh) retNum = AbsMinIout * NPh; else if (retNum > AbsMaxIout * NPh) retNum = AbsMaxIout * NPh;
            } //else controller case, not upper bound
            return new Tuple<double>(retNum);
        }
        #endregion code that checks if string is real number

        #region code that takes components and applies spec to them's to see if error
        /// <summary>
        /// Each flag is set when its value lies outside [AbsVinMin, AbsVinMax] or breaks the order
        /// Min ≤ Nom ≤ Max. For example, Min 10, Nom 8 and Max 12 set the min and nom flags but not
        /// the max flag. Equal values and values on a bound are accepted.
        /// </summary>
        public Tuple<bool, bool, bool> CalcVinWarnings(double VinMin, double VinNom, double VinMax, 
                                                        double AbsVinMax, double AbsVinMin)
        {
            bool MinVinError = false;
            bool NomVinError = false;
            bool MaxVinError = false;
            if (VinMin < AbsVinMin || VinMin > AbsVinMax || VinMin > VinNom || VinMin > VinMax)
                MinVinError = true;
            if (VinNom < AbsVinMin || VinNom > AbsVinMax || VinNom < VinMin || VinNom > VinMax)
                NomVinError = true;
            if (VinMax < AbsVinMin || VinMax > AbsVinMax || VinMax < VinNom || VinMax < VinMin)
                MaxVinError = true;
            return new Tuple<bool, bool, bool>(MinVinError, NomVinError, MaxVinError);
        }

        /// <summary>
        /// Uses strict comparisons, so a value exactly on either limit is not an error.
        /// </summary>
        public Tuple<bool> CalcFreqWarnings(double Freq, double Freqmin, double Freqmax)
        {
            bool Error = false;
            if (Freq < Freqmin || Freq > Freqmax) Error = true;
            return new Tuple<bool>(Error);
        }

        /// <summary>
        /// Uses strict comparisons, so a value exactly on either limit is not an error. Callers
        /// pass the absolute Vout limits, not the topology bounds used when clamping.
        /// </summary>
        public Tuple<bool> CalcVoutWarnings(double Vout, double Voutmin, double Voutmax)
        {
            bool Error = false;
            if (Vout < Voutmin || Vout > Voutmax) Error = true;
            return new Tuple<bool>(Error);
        }

        /// <summary>
        /// Compares the per-phase share with per-phase limits, matching the NPh-scaled clamp. A
        /// total of 40 over 2 phases with AbsMaxIout 20 gives 20, which is not flagged.
        /// </summary>
        public Tuple<bool> CalcIoutWarnings(double Iout, double Ioutmin, double Ioutmax)
        {
            double NPh = outputRailData.NPh;
            bool Error = false;
            if ((Iout / NPh) < Ioutmin || (Iout / NPh) > Ioutmax) Error = true;
            return new Tuple<bool>(Error);
        }
        #endregion code that takes components and applies spec to them's to see if error

        #region DB data call
        /// <summary>
        /// Method that creates linq query to return the parts with the given name
        /// </summary>
        /// <param name="prideDor">Database entities</param>
        /// <param name="PartName">Part name</param>
        /// <returns>Linq query</returns>
        private IQueryable<PartList> GetPartList(PrideDor prideDor, string PartName)
        {
            // Builds a deferred query filtered by exact PartName equality; the database is not
            // queried until the result is enumerated.
            IQueryable<PartList> query3 = (from Part in prideDor.PartLists
                                           where Part.PartName == PartName
                                           select Part);
            return query3;
        }
        #endregion DB data call
        #endregion methods
    }
}
