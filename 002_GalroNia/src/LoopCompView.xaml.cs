/*
 * Declares the state of LoopCompCtrl, a WPF Control, with no methods: references to output-rail
 * display objects, unit and frequency constants, view-state strings and flags, and the charts,
 * axes, series, tabs and input controls the view works with. Each chart follows one layout: a
 * shared frequency or time axis, a main axis and series, then one axis-series pair per overlay,
 * matched by name suffix. A P/Invoke binding to the Win32 mouse_event function, with its flag
 * constants, comes last. The class is partial, and none of these reference fields has an
 * initializer, so each stays null until some method of the class assigns it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Serialization;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Runtime.InteropServices;


namespace GalroNia
{
    public partial class LoopCompCtrl : Control
    {
        /// <summary>
        /// Public reference to the output-rail display object; it is null until assigned, so any
        /// caller must check it or be sure it has been set first.
        /// </summary>
        public OutputRailDataDisplay outputRailDataDisplay;
        public IcAbsMax icAbsMax;

        /// <summary>
        /// Two more public component display references kept next to outputRailDataDisplay; like
        /// it, both start as null.
        /// </summary>
        public OutputRailDataDisplayComponentCout outputRailDataDisplayComponentCout;
        public OutputRailDataDisplayComponentL outputRailDataDisplayComponentL;
        #region Constants
        /// <summary>
        /// Unit multipliers: Meg and k scale up by 10^6 and 10^3, m and u scale down by 10^-3 and
        /// 10^-6. For example, 4.7 * u gives 0.0000047 and 2.2 * k gives 2200. k is an int, so 3 *
        /// k stays in integer arithmetic and gives 3000, while the other three are doubles.
        /// </summary>
        const int k = 1000;
        const double u = 0.000001;
        const double m = 0.001;
        const double Meg = 1000000;
        /// <summary>
        /// DOT and DOT_Time are int constants. Being const, they are implicitly static and take no
        /// per-instance storage.
        /// </summary>
        const int DOT = 100;
        const int DOT_Time = 103;
        /// <summary>
        /// MAXFREQ and MINFREQ bound a range with a ratio of 10,000,000 / 100 = 100,000, which is
        /// five decades. Both are ints, so any division between them is integer division.
        /// </summary>
        const int MAXFREQ = 10000000;
        const int MINFREQ = 100;
        #endregion

        #region MemberVariables

        /// <summary>
        /// These have no initializer, so all three start at 0.0 until assigned. Unlike the
        /// constants above, they are per-instance values.
        /// </summary>
        double LogMAXFREQ, LogMINFREQ, PlotStep;

        /// <summary>
        /// With no initializers, the private strings start as null and the bools as false. Code
        /// that reads them before they are set must allow for null.
        /// </summary>
        private string partTopology;
        private bool supportsSynchronousSyncFet;
        private bool dcrSensingNetworkHasCdcr2;
        private string RthSelectionsString;
        private string GmSelectionsString;
        private string controlType;
        #endregion
        #region Controls Declaration
        /// <summary>
        /// These two charts use the Windows Forms charting library. The full namespace is spelled
        /// out because the using for System.Windows.Controls.DataVisualization.Charting also brings
        /// a type named Chart into scope, and that type is the one the bare Chart fields below
        /// refer to.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Chart OutputImpedanceChart;                          // Output Impedance chart
        public System.Windows.Forms.DataVisualization.Charting.Chart loadTransientChart;
        
        /// <summary>
        /// LoopCompCurveDataGridTabControl is public while LoadTransientCurveDataGridTabControl is
        /// private, so only the first can be reached from outside the class.
        /// </summary>
        public TabControl LoopCompCurveDataGridTabControl;
        private TabControl LoadTransientCurveDataGridTabControl;
        
        /// <summary>
        /// Seven TabItem fields share one declaration; each is still a separate reference that
        /// starts as null.
        /// </summary>
        private TabItem LoopCompCurveTab, LoopCompCurveTab_2, FeedbackCurveTab, OutputImpedanceCurveTab, IthToVoutCurveTab, CompensatorCurveTab, LoadTransientCurveMethod2Tab;

        // Primary Ctrl Design Loop Gain Chart
        public Chart LG_Chart_Gain;                                 // combined chart loop Gain
        /// <summary>
        /// This group sets the layout repeated by later charts. One frequency axis serves the
        /// chart, there is a main axis and series, and then an axis-series pair for each overlay
        /// suffix: Freeze, CrossX, CrossY, Strip and Imported.
        /// </summary>
        public LinearAxis LG_Axis_GainFreq;                         // common frequency axis
        public LinearAxis LG_Axis_Gain;                             // Loop Gain axis
        public LineSeries
            LG_Series_Gain;

        /// <summary>
        /// Each overlay series is paired with its own axis rather than sharing LG_Axis_Gain. Adding
        /// an overlay therefore means declaring both an axis and a series with the same suffix.
        /// </summary>
        public LinearAxis LG_Axis_GainFreeze;
        public LineSeries LG_Series_GainFreeze;

        public LinearAxis LG_Axis_GainCrossX;
        public LineSeries LG_Series_GainCrossX;

        public LinearAxis LG_Axis_GainCrossY;
        public LineSeries LG_Series_GainCrossY;

        public LinearAxis LG_Axis_GainStrip;
        public LineSeries LG_Series_GainStrip;

        public LinearAxis LG_Axis_GainImported;
        public LineSeries LG_Series_GainImported;

        public Chart LG_Chart_Phase;                                // Combined caht loop Phase
        /// <summary>
        /// The phase chart declares its own frequency axis rather than reusing LG_Axis_GainFreq, so
        /// the gain and phase charts hold separate axis objects.
        /// </summary>
        public LinearAxis LG_Axis_PhaseFreq;                        // common frequency axis
        public LinearAxis LG_Axis_Phase;                            // Loop Gain axis
        public LineSeries
            LG_Series_Phase;

        public LinearAxis LG_Axis_PhaseFreeze;
        public LineSeries LG_Series_PhaseFreeze;

        public LinearAxis LG_Axis_PhaseCrossX;
        public LineSeries LG_Series_PhaseCrossX;

        public LinearAxis LG_Axis_PhaseCrossY;
        public LineSeries LG_Series_PhaseCrossY;

        public LinearAxis LG_Axis_PhaseStrip;
        public LineSeries LG_Series_PhaseStrip;

        public LinearAxis LG_Axis_PhaseImported;
        public LineSeries LG_Series_PhaseImported;

        // Secondary Ctrl Design Loop Gain Chart
        public Chart FB_Chart_Gain;                                 // combined chart Gain
        /// <summary>
        /// The FB gain and phase groups repeat the LG layout field for field, with the same five
        /// overlay pairs and no Target pair.
        /// </summary>
        public LinearAxis FB_Axis_GainFreq;                         // common frequency axis
        public LinearAxis FB_Axis_Gain;                             // Loop Gain axis
        public LineSeries
            FB_Series_Gain;

        public LinearAxis FB_Axis_GainFreeze;
        public LineSeries FB_Series_GainFreeze;

        public LinearAxis FB_Axis_GainCrossX;
        public LineSeries FB_Series_GainCrossX;

        public LinearAxis FB_Axis_GainCrossY;
        public LineSeries FB_Series_GainCrossY;

        public LinearAxis FB_Axis_GainStrip;
        public LineSeries FB_Series_GainStrip;

        public LinearAxis FB_Axis_GainImported;
        public LineSeries FB_Series_GainImported;

        public Chart FB_Chart_Phase;
        public LinearAxis FB_Axis_PhaseFreq;
        public LinearAxis FB_Axis_Phase;
        public LineSeries
            FB_Series_Phase;

        public LinearAxis FB_Axis_PhaseFreeze;
        public LineSeries FB_Series_PhaseFreeze;

        public LinearAxis FB_Axis_PhaseCrossX;
        public LineSeries FB_Series_PhaseCrossX;

        public LinearAxis FB_Axis_PhaseCrossY;
        public LineSeries FB_Series_PhaseCrossY;

        public LinearAxis FB_Axis_PhaseStrip;
        public LineSeries FB_Series_PhaseStrip;

        public LinearAxis FB_Axis_PhaseImported;
        public LineSeries FB_Series_PhaseImported;

        // Local Loop Plots
        public Chart IthToVout_Chart_Gain;                          // combined chart Gain
        /// <summary>
        /// The IthToVout gain and phase groups use the same layout as LG and FB: a frequency axis,
        /// a main pair, and Freeze, CrossX, CrossY, Strip and Imported pairs.
        /// </summary>
        public LinearAxis IthToVout_Axis_GainFreq;                  // common frequency axis
        public LinearAxis IthToVout_Axis_Gain;                      // Loop Gain axis
        public LineSeries
            IthToVout_Series_Gain;

        public LinearAxis IthToVout_Axis_GainFreeze;
        public LineSeries IthToVout_Series_GainFreeze;

        public LinearAxis IthToVout_Axis_GainCrossX;
        public LineSeries IthToVout_Series_GainCrossX;

        public LinearAxis IthToVout_Axis_GainCrossY;
        public LineSeries IthToVout_Series_GainCrossY;

        public LinearAxis IthToVout_Axis_GainStrip;
        public LineSeries IthToVout_Series_GainStrip;

        public LinearAxis IthToVout_Axis_GainImported;
        public LineSeries IthToVout_Series_GainImported;

        public Chart IthToVout_Chart_Phase;                         // combined caht loop Phase
        public LinearAxis IthToVout_Axis_PhaseFreq;                 // common frequency axis
        public LinearAxis IthToVout_Axis_Phase;                     // Loop Gain axis
        public LineSeries
            IthToVout_Series_Phase;

        public LinearAxis IthToVout_Axis_PhaseFreeze;
        public LineSeries IthToVout_Series_PhaseFreeze;

        public LinearAxis IthToVout_Axis_PhaseCrossX;
        public LineSeries IthToVout_Series_PhaseCrossX;

        public LinearAxis IthToVout_Axis_PhaseCrossY;
        public LineSeries IthToVout_Series_PhaseCrossY;

        public LinearAxis IthToVout_Axis_PhaseStrip;
        public LineSeries IthToVout_Series_PhaseStrip;

        public LinearAxis IthToVout_Axis_PhaseImported;
        public LineSeries IthToVout_Series_PhaseImported;

        // Compensator Plots
        public Chart Compensator_Chart_Gain;
        /// <summary>
        /// The compensator gain chart carries the most overlays. After the main pair come thirteen
        /// axis-series pairs: GainPoles, GainZeroes, the usual five, IthToVout with its own poles
        /// and zeroes, and Target with its own poles and zeroes.
        /// </summary>
        public LinearAxis Compensator_Axis_GainFreq;
        public LinearAxis Compensator_Axis_Gain;
        public LineSeries
            Compensator_Series_Gain;

        public LinearAxis Compensator_Axis_GainPoles;
        public LineSeries Compensator_Series_GainPoles;

        public LinearAxis Compensator_Axis_GainZeroes;
        public LineSeries Compensator_Series_GainZeroes;

        public LinearAxis Compensator_Axis_GainFreeze;
        public LineSeries Compensator_Series_GainFreeze;

        public LinearAxis Compensator_Axis_GainCrossX;
        public LineSeries Compensator_Series_GainCrossX;

        public LinearAxis Compensator_Axis_GainCrossY;
        public LineSeries Compensator_Series_GainCrossY;

        public LinearAxis Compensator_Axis_GainStrip;
        public LineSeries Compensator_Series_GainStrip;

        public LinearAxis Compensator_Axis_GainImported;
        public LineSeries Compensator_Series_GainImported;

        public LinearAxis Compensator_Axis_GainIthToVout;
        public LineSeries Compensator_Series_GainIthToVout;


        public LinearAxis Compensator_Axis_IthToVoutGainPoles;
        public LineSeries Compensator_Series_IthToVoutGainPoles;

        public LinearAxis Compensator_Axis_IthToVoutGainZeroes;
        public LineSeries Compensator_Series_IthToVoutGainZeroes;

        /// <summary>
        /// Target and its pole and zero pairs form a separate set of three, alongside the IthToVout
        /// set of three just above.
        /// </summary>
        public LinearAxis Compensator_Axis_GainTarget;
        public LineSeries Compensator_Series_GainTarget;

        public LinearAxis Compensator_Axis_TargetGainPoles;
        public LineSeries Compensator_Series_TargetGainPoles;

        public LinearAxis Compensator_Axis_TargetGainZeroes;
        public LineSeries Compensator_Series_TargetGainZeroes;


        public Chart Compensator_Chart_Phase;
        /// <summary>
        /// The compensator phase chart has seven overlay pairs after the main pair: the usual five
        /// plus IthToVout and Target. It has no pole or zero pairs.
        /// </summary>
        public LinearAxis Compensator_Axis_PhaseFreq;
        public LinearAxis Compensator_Axis_Phase;
        public LineSeries
            Compensator_Series_Phase;
        public LinearAxis Compensator_Axis_PhaseFreeze;
        public LineSeries Compensator_Series_PhaseFreeze;

        public LinearAxis Compensator_Axis_PhaseCrossX;
        public LineSeries Compensator_Series_PhaseCrossX;

        public LinearAxis Compensator_Axis_PhaseCrossY;
        public LineSeries Compensator_Series_PhaseCrossY;

        public LinearAxis Compensator_Axis_PhaseStrip;
        public LineSeries Compensator_Series_PhaseStrip;

        public LinearAxis Compensator_Axis_PhaseImported;
        public LineSeries Compensator_Series_PhaseImported;

        public LinearAxis Compensator_Axis_PhaseIthToVout;
        public LineSeries Compensator_Series_PhaseIthToVout;

        public LinearAxis Compensator_Axis_PhaseTarget;
        public LineSeries Compensator_Series_PhaseTarget;

        // Second Loop Gain Plots
        public Chart LG2_Chart_Gain;
        /// <summary>
        /// The LG2 groups use the LG layout plus a Target pair on both the gain and the phase
        /// chart.
        /// </summary>
        public LinearAxis LG2_Axis_GainFreq;
        public LinearAxis LG2_Axis_Gain;
        public LineSeries LG2_Series_Gain;

        public LinearAxis LG2_Axis_GainFreeze;
        public LineSeries LG2_Series_GainFreeze;

        public LinearAxis LG2_Axis_GainCrossX;
        public LineSeries LG2_Series_GainCrossX;

        public LinearAxis LG2_Axis_GainCrossY;
        public LineSeries LG2_Series_GainCrossY;

        public LinearAxis LG2_Axis_GainStrip;
        public LineSeries LG2_Series_GainStrip;

        public LinearAxis LG2_Axis_GainImported;
        public LineSeries LG2_Series_GainImported;

        public LinearAxis LG2_Axis_GainTarget;
        public LineSeries LG2_Series_GainTarget;

        public Chart LG2_Chart_Phase;
        public LinearAxis LG2_Axis_PhaseFreq;
        public LinearAxis LG2_Axis_Phase;
        public LineSeries LG2_Series_Phase;

        public LinearAxis LG2_Axis_PhaseFreeze;
        public LineSeries LG2_Series_PhaseFreeze;

        public LinearAxis LG2_Axis_PhaseCrossX;
        public LineSeries LG2_Series_PhaseCrossX;

        public LinearAxis LG2_Axis_PhaseCrossY;
        public LineSeries LG2_Series_PhaseCrossY;

        public LinearAxis LG2_Axis_PhaseStrip;
        public LineSeries LG2_Series_PhaseStrip;

        public LinearAxis LG2_Axis_PhaseImported;
        public LineSeries LG2_Series_PhaseImported;

        public LinearAxis LG2_Axis_PhaseTarget;
        public LineSeries LG2_Series_PhaseTarget;

        /// <summary>
        /// Private text boxes for the view's inputs and results; the second line of this statement
        /// continues the same declaration.
        /// </summary>
        private TextBox tbVoStepPercent, tbFcDesired, tbPhaseBoostDesired, tbPhaseMarginDesired, tbBandwidth,
            tbPhaseMargin, tbGainAtHalfFsw, tbFrequency, tbGain, tbPhase, tbIoToCalc;
        private TextBox tbSuggestCth, tbSuggestRth, tbSuggestCthp, tbSuggestCcomp;
        /// <summary>
        /// All fifteen text boxes in this statement are private and start as null.
        /// </summary>
        private TextBox tbCth, tbRth, tbCthp, tbCcomp, tbCff, tbClt, tbCfbTopSuggest, tbCfbBotSuggest, tbMaxPhaseBoost, tbStepHighSlider, tbStepLowSlider, tbSlewRateSlider, tbFcDesiredVoltageMode, tbPhaseMarginDesiredVoltageMode, tbGm;
        private TextBox tbUserC1, tbUserR2, tbUserC3, tbUserR3, tbUserC2;
        private TextBox tbCalcUserC1, tbCalcUserR2, tbCalcUserC3, tbCalcUserR3, tbCalcUserC2;
        private TextBlock ControlToOutputTextBlock;
        private Label lblVoStepPercent, lblVoStepPercentUnits, lblSuggestCth, lblSuggestCthUnits, lblSuggestRth, lblSuggestRthUnits, CompensationLabelForNonControllers;
        private Label lblSuggestCthp, lblSuggestCthpUnits, CompensationLabelForControllers, lblSuggestCcomp, lblSuggestCcompUnits, lblCth, lblCthUnits, lblRth, lblRthUnits, lblCthp;
        private Label lblCthpUnits, lblCcomp, lblCcompUnits, lblFreq, lblFreqUnits, lblGain, lblGainUnits, lblPhase;
        private Label lblPhaseUnits, lblFeedbackDivider, lblDesiredBW, lblDesiredBWUnits, lblPhsBoostDesired, lblPhsBoostDesiredUnits;
        private Label lblCff, lblCffUnits, lblCflt, lblCfltUnits, lblCfbTopSuggest, lblCfbTopSuggestUnits, lblCfbBotSuggest, lblCfbBotSuggestUnits, lblMaxPhaseBoost, lblMaxPhaseBoostUnits;
        private Label lblStepHighSlider, lblStepHighSliderUnits, lblStepLowSlider, lblStepLowSliderUnits, lblSlewRateSlider, lblSlewRateSliderUnits, lblLoadStep;
        private Label lblGm, lblGmUnits;
        private Label lblPolesZeroes;
        private TextBox tbRHPZero;
        private Label lblRHPZero;
        private Label lblRHPZeroUnits;
        private Label lblPhaseMarginDesired;
        private Label lblPhaseMarginDesiredUnits;
        /// <summary>
        /// Three of these check boxes are private, while checkboxSetActualToTarget, on the next
        /// line, is public and so can be reached from outside the class.
        /// </summary>
        private CheckBox checkboxFreeze, checkboxPlotTargetCompensator, checkboxPlotIthToVout;
        public CheckBox checkboxSetActualToTarget;
        /// <summary>
        /// Sixteen private sliders are split over two statements; each starts as null until
        /// assigned.
        /// </summary>
        private Slider CthSlider, RthSlider, CthpSlider, CcompSlider, CtopSlider, CbotSlider, stepHighSlider, stepLowSlider, slewRateSlider, VinToCalcSlider, IoToCalcSlider;
        private Slider GmSlider, z1Slider, z2Slider, p1Slider, p2Slider;
        /// <summary>
        /// GroupBox references split over two statements, with the voltage-mode group boxes
        /// declared separately.
        /// </summary>
        private GroupBox ChartsGroupBox, LoadTransientCurveGroupBox, SuggestedCompensationGroupBox, LoopGainGroupBox, PlotInfoGroupBox;

        private GroupBox SuggestedCompensationVoltageModeGroupBox, LoopGainVoltageModeGroupBox;

        /// <summary>
        /// These load-transient charts use the WPF toolkit Chart type, so they are distinct from
        /// the Windows Forms loadTransientChart field above.
        /// </summary>
        public Chart LoadTransientMethod2_VChart, LoadTransientMethod2_IChart;

        /// <summary>
        /// The voltage chart uses a time axis instead of a frequency axis. Its overlay pairs are
        /// VFreeze, VCrossX, VCrossY and VImported, with no Strip pair.
        /// </summary>
        public LinearAxis LoadTransientMethod2_Axis_VTime;
        public LinearAxis LoadTransientMethod2_Axis_V;
        public LineSeries LoadTransientMethod2_Series_V;
        public LinearAxis LoadTransientMethod2_Axis_VFreeze;
        public LineSeries LoadTransientMethod2_Series_VFreeze;
        public LinearAxis LoadTransientMethod2_Axis_VCrossX;
        public LineSeries LoadTransientMethod2_Series_VCrossX;

        public LinearAxis LoadTransientMethod2_Axis_VCrossY;
        public LineSeries LoadTransientMethod2_Series_VCrossY;

        public LinearAxis LoadTransientMethod2_Axis_VImported;
        public LineSeries LoadTransientMethod2_Series_VImported;

        /// <summary>
        /// The current chart mirrors the voltage chart: an ITime axis, a main pair, and IFreeze,
        /// ICrossX, ICrossY and IImported pairs.
        /// </summary>
        public LinearAxis LoadTransientMethod2_Axis_ITime;
        public LinearAxis LoadTransientMethod2_Axis_I;
        public LineSeries LoadTransientMethod2_Series_I;

        public LinearAxis LoadTransientMethod2_Axis_IFreeze;
        public LineSeries LoadTransientMethod2_Series_IFreeze;
        public LinearAxis LoadTransientMethod2_Axis_ICrossX;
        public LineSeries LoadTransientMethod2_Series_ICrossX;

        public LinearAxis LoadTransientMethod2_Axis_ICrossY;
        public LineSeries LoadTransientMethod2_Series_ICrossY;

        public LinearAxis LoadTransientMethod2_Axis_IImported;
        public LineSeries LoadTransientMethod2_Series_IImported;

        /// <summary>
        /// OutputImpedance_Chart_Gain is a WPF toolkit chart and is a separate object from the
        /// Windows Forms OutputImpedanceChart field.
        /// </summary>
        public Chart OutputImpedance_Chart_Gain;
        public LinearAxis ZOUT_Axis_GainFreq;
        /// <summary>
        /// Five of the output-impedance gain axes are of type LogarithmicAxis5 and have no access
        /// modifier, so they are private, unlike the public LinearAxis fields around them.
        /// ZOUT_Axis_GainStrip is the exception: it is a public LinearAxis.
        /// </summary>
        LogarithmicAxis5 ZOUT_Axis_Gain;
        LogarithmicAxis5 ZOUT_Axis_GainFreeze;
        LogarithmicAxis5 ZOUT_Axis_GainCrossX;
        LogarithmicAxis5 ZOUT_Axis_GainCrossY;
        public LinearAxis ZOUT_Axis_GainStrip;
        LogarithmicAxis5 ZOUT_Axis_GainImported;
        /// <summary>
        /// All six output-impedance gain series are declared public in this one statement, one for
        /// each gain axis above.
        /// </summary>
        public LineSeries
            ZOUT_Series_Gain, ZOUT_Series_GainFreeze, ZOUT_Series_GainCrossX, ZOUT_Series_GainCrossY, ZOUT_Series_GainStrip, ZOUT_Series_GainImported;

        public Chart OutputImpedance_Chart_Phase;
        /// <summary>
        /// Every output-impedance phase axis is a LinearAxis, unlike the gain chart's mostly
        /// logarithmic axes. The overlay pairs follow the usual five suffixes.
        /// </summary>
        public LinearAxis ZOUT_Axis_PhaseFreq;
        public LinearAxis ZOUT_Axis_Phase;
        public LineSeries
            ZOUT_Series_Phase;

        public LinearAxis ZOUT_Axis_PhaseFreeze;
        public LineSeries ZOUT_Series_PhaseFreeze;

        public LinearAxis ZOUT_Axis_PhaseCrossX;
        public LineSeries ZOUT_Series_PhaseCrossX;

        public LinearAxis ZOUT_Axis_PhaseCrossY;
        public LineSeries ZOUT_Series_PhaseCrossY;

        public LinearAxis ZOUT_Axis_PhaseStrip;
        public LineSeries ZOUT_Series_PhaseStrip;

        public LinearAxis ZOUT_Axis_PhaseImported;
        public LineSeries ZOUT_Series_PhaseImported;


        #endregion

        #region UserActiveMouseClickSim
        /// <summary>
        /// Binds the Win32 mouse_event function in user32.dll, which synthesizes mouse motion,
        /// button presses and wheel input. dwFlags takes MOUSEEVENTF values joined with bitwise OR.
        /// A call with MOUSEEVENTF_LEFTDOWN followed by one with MOUSEEVENTF_LEFTUP produces a left
        /// click at the current cursor position.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern void mouse_event(uint dwFlags, int dx, int dy, int
        dwData, int dwExtraInfo);
        //Mouse actions
        private const int MOUSEEVENTF_ABSOLUTE = 0x8000;
        /// <summary>
        /// Each flag is a distinct single bit, so values combine without overlap. For example,
        /// MOUSEEVENTF_MOVE | MOUSEEVENTF_ABSOLUTE gives 0x8001, which makes dx and dy normalized
        /// absolute coordinates instead of relative moves.
        /// </summary>
        private const int MOUSEEVENTF_LEFTDOWN = 0x2;
        private const int MOUSEEVENTF_LEFTUP = 0x4;
        private const int MOUSEEVENTF_MIDDLEDOWN = 0x20;
        private const int MOUSEEVENTF_MIDDLEUP = 0x40;
        private const int MOUSEEVENTF_MOVE = 0x1;
        private const int MOUSEEVENTF_RIGHTDOWN = 0x8;
        private const int MOUSEEVENTF_RIGHTUP = 0x10;
        /// <summary>
        /// MOUSEEVENTF_WHEEL uses dwData as the wheel amount. MOUSEEVENTF_XDOWN and MOUSEEVENTF_XUP
        /// use dwData to pick which extra button is pressed or released.
        /// </summary>
        private const int MOUSEEVENTF_WHEEL = 0x800;
        private const int MOUSEEVENTF_XDOWN = 0x80;
        private const int MOUSEEVENTF_XUP = 0x100;
        #endregion

    }
}
