using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Shapes;

using System.Windows.Forms.DataVisualization.Charting;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for DesignCurves.xaml
    /// </summary>
    public partial class DesignCurves : Window
    {
        /// <summary>
        /// Registered with no PropertyMetadata, so this double reads 0.0 until it is set through
        /// the wrapper below or through a binding.
        /// </summary>
        public static readonly DependencyProperty xAxisMinProperty = DependencyProperty.Register("xAxisMin", typeof(double), typeof(DesignCurves));
        /// <summary>
        /// The metadata makes the default false. The main constructor sets it to true as its last
        /// step and the Closing handler sets it back to false, so it is true only while a fully
        /// built instance is open.
        /// </summary>
        public static readonly DependencyProperty windowIsOpenProperty = DependencyProperty.Register("windowIsOpen", typeof(bool), typeof(DesignCurves), new PropertyMetadata(false));

        /// <summary>
        /// A plain CLR wrapper with no backing field; the value lives in the dependency property
        /// store under xAxisMinProperty.
        /// </summary>
        public double xAxisMin
        {
            get { return (double)GetValue(xAxisMinProperty); }
            set { SetValue(xAxisMinProperty, value); }
        }

        /// <summary>
        /// A wrapper over windowIsOpenProperty. Like any dependency property access, GetValue and
        /// SetValue must run on the window's dispatcher thread.
        /// </summary>
        public bool windowIsOpen
        {
            get { return (bool)GetValue(windowIsOpenProperty); }
            set { SetValue(windowIsOpenProperty, value); }
        }

        // Summary: To store topology of the current part.
        private string partTopology;

        // Summary: To store control type of the current controller.
        private string ControlType;

        // Summary: To store whether the current controller can do ultra low DCR sensing.
        private bool CanDoUltraLowDCRSensing;

        // Summary: Reference of the DesignWindow whose values are plotted.
        private DesignWindow designWindow;

        /// <summary>
        /// Builds the suffix that selects the mode-specific IC parameter row. Only a "Buck-Boost"
        /// topology gets a suffix, chosen by comparing the set output voltage with the nominal
        /// input. For example, Vout 5 V with NomVin 12 V gives "_Buck" and Vout 12 V with NomVin 5
        /// V gives "_Boost". A Buck or Boost part gets an empty string, so its plain part name is
        /// used unchanged.
        /// </summary>
        string GetOperatingModeAppend(OutputRailData outData)
        {
            string topology = outData.PartTopology;
            double vin = outData.NomVin;
            double voutSet = outData.OutputVol;
            string operatingMode = "";
            // The topology comparison is exact and case-sensitive, so only the literal
            // "Buck-Boost" reaches the suffix branch.
            if (topology == "Buck-Boost")
            {
                // The test is strictly less-than. When Vout equals NomVin the else branch picks
                // "_Boost", which is the same tie rule GetModeToCalc applies to each swept Vin.
                if (voutSet < vin)
                {
                    operatingMode = "_Buck";
                }
                else
                {
                    operatingMode = "_Boost";
                }
            }
            return operatingMode;
        }

        /// <summary>
        /// Reads the given rail's PartList row and its IcParameters row. It caches the topology,
        /// control type and ultra-low DCR flag in fields that chart construction and the limit
        /// calculations read later. Both lookups end in First, so a part name without a PartList
        /// row, or without an IcParameters row under the suffixed name, throws
        /// InvalidOperationException out of the constructor.
        /// </summary>
        void GetPartInfo(string partName, OutputRailData outData)
        {
            PrideDor prideDor = new PrideDor();// Summary: Refrence of PrideDor Entity Data Model.
            // The PartList row is looked up under the bare part name, while the IC parameter row
            // below uses the part name plus the mode suffix.
            PartList part = GetPartList(prideDor, partName).First();
            partTopology = part.Topology;
            var operatingMode = GetOperatingModeAppend(outData);
            // For a Buck-Boost part named P with Vout below NomVin this becomes "P_Buck". For the
            // other topologies it equals the part name.
            string IC_Partname = partName + operatingMode;
            IcParameter icParameter = GetIcParameters(prideDor, IC_Partname).First();
            ControlType = icParameter.ControlType;
            // Stored as a bool and passed unchanged into every buck-mode DCR current-limit call in
            // UpdateILAvgvsVinCurve.
            CanDoUltraLowDCRSensing = Convert.ToBoolean(icParameter.CanDoUltraLowDCRSensing);
            // By this point both queries have already run through First. The IQueryable objects
            // built from this context must not be enumerated after it is disposed.
            prideDor.Dispose();
        }

        /// <summary>
        /// The field initializer gives every instance a DesignCurvesFunc, including one made by the
        /// parameterless constructor. The main constructor replaces it with one built from the part
        /// name and rail 0's data before any curve is calculated.
        /// </summary>
        DesignCurvesFunc designCurvesFunc = new DesignCurvesFunc();

        // Summary: Creates a new instance of the DesignCurves class.
        public DesignCurves(DesignWindow dsnWindow)
        {
            // Must run first, because it creates the named controls (the charts, the labels and
            // cbSelectOutput) that every later step writes to.
            InitializeComponent();
            // Part identity and IC data are taken from rail 0 only. The topology stored from it
            // decides the layout of all charts, even when another rail is selected later.
            string partName = dsnWindow.outputRailDataList[0].PartName;
            OutputRailData outData = dsnWindow.outputRailDataList[0];
            // Has to come before InitializeCharts, which reads partTopology to decide whether to
            // add the VinD and VBB marker series.
            GetPartInfo(partName, outData);

            designCurvesFunc = new DesignCurvesFunc(partName, outData);
            // Stored before InitializeCharts, because InitializecbSelectOutput and the VinD and
            // VBB initializers below read designWindow.outputRailDataList.
            designWindow = dsnWindow;
            
            // Summary: Initializes all DesignCurves Window  Charts.
            InitializeCharts();
            // These run after InitializeCharts without harm. The UpdateAllCurves call inside
            // InitializeCharts does nothing while InitializationCompleted is false, and the first
            // real update clears and refills these lists anyway.
            InitializeVinD();
            InitializeVBB_Thresh();

            // Summary: Updates all DesignCurves Window  Charts With latest values.
            UpdateDesignCurves(designWindow, false);

            // Summary: To set property windowIsOpen.
            windowIsOpen = true;
        }

        /// <summary>
        /// Only the field initializers run here. There is no InitializeComponent, no part lookup
        /// and no designWindow, so the chart and update methods have nothing to work on for an
        /// instance built this way.
        /// </summary>
        public DesignCurves()
        {
        }

        /// <summary>
        /// Coordinates for the vertical VinD marker: two points that share one voltage, which a
        /// line chart draws as a vertical segment. VinD_V and VinD_I must keep equal lengths,
        /// because DataBindXY pairs them by position.
        /// </summary>
        List<double> VinD_V = new List<double>();
        List<double> VinD_I = new List<double>();
        void InitializeVinD()
        {
            VinD_V.Add(designWindow.outputRailDataList[0].VinD);
            // The -1000 A to +1000 A span reaches far beyond the current values plotted here.
            // Because each update sets the Y axis limits explicitly, the marker runs the full
            // visible height of the plot.
            VinD_I.Add(-1000);
            VinD_V.Add(designWindow.outputRailDataList[0].VinD);
            VinD_I.Add(1000);
        }

        /// <summary>
        /// Two more vertical markers, at the VBB_Low and VBB_High voltages from rail 0's circuit
        /// parameters. They are bound to series only for Buck-Boost parts.
        /// </summary>
        List<double> VBB_Thresh_Low_V = new List<double>();
        List<double> VBB_Thresh_Low_I = new List<double>();
        List<double> VBB_Thresh_High_V = new List<double>();
        List<double> VBB_Thresh_High_I = new List<double>();
        /// <summary>
        /// Built the same way as InitializeVinD: each threshold gets two points at one voltage,
        /// with currents -1000 and +1000.
        /// </summary>
        void InitializeVBB_Thresh()
        {
            VBB_Thresh_Low_V.Add(designWindow.outputRailDataList[0].circuitPara.VBB_Low);
            VBB_Thresh_Low_I.Add(-1000);
            VBB_Thresh_Low_V.Add(designWindow.outputRailDataList[0].circuitPara.VBB_Low);
            VBB_Thresh_Low_I.Add(1000);

            VBB_Thresh_High_V.Add(designWindow.outputRailDataList[0].circuitPara.VBB_High);
            VBB_Thresh_High_I.Add(-1000);
            VBB_Thresh_High_V.Add(designWindow.outputRailDataList[0].circuitPara.VBB_High);
            VBB_Thresh_High_I.Add(1000);
        }
        /// <summary>
        /// Gates every recalculation. It is false while InitializeCharts runs, so the
        /// SelectionChanged event raised by setting cbSelectOutput.SelectedIndex does no work
        /// before the series exist, and neither does the UpdateAllCurves call at the end. It
        /// becomes true only once every series has been created.
        /// </summary>
        bool InitializationCompleted = false;



        // Summary: Updates all DesignCurves Window  Charts With latest values if value in DesignWindow are updated.
        // Parameter: (ref DesignWindow dsnWindow) To get a reference of DesignWindow.
        // Parameter: (bool CalledExternally)Is this function is being called by some other class.
        public void UpdateDesignCurves(DesignWindow dsnWindow, bool CalledExternally)
        {
            // The reference is replaced on every call, even when nothing is recalculated, so later
            // updates such as a rail change read the caller's latest data.
            designWindow = dsnWindow;
            // Calls that arrive before InitializeCharts has finished do nothing beyond the
            // reference update above.
            if (InitializationCompleted)
            {
                // Summary: Checks if parameters are entered in correct order i.e. MinVin< NomVin < MaxVin
                if (CalledExternally && CheckVinParametersEnteredIncorrect())
                {
                    // Summary: If incorrect Display warning and disable all curves
                    SetToDisplayWarnings();
                }
                else
                {
                    // Summary: Else make sure all curves are displayed to normal.
                    SetToDisplayNormal();
                    // Internal calls reach this line even when the Vin values are out of order;
                    // UpdateAllCurves then repeats the check and shows an error box instead of
                    // graying the curves. The constructor passes false, so bad Vin data at startup
                    // produces the message box rather than the warning label.
                    UpdateAllCurves(); // Summary: Updates all DesignCurves Window Charts
                }
            }
        }

        // Summary: Sets All curves to be displayed as desabled to show user active curves instead.
        public void SetToDisplayWarnings()
        {
            // The warning label and the title are shown alternately. Hidden keeps each label's
            // layout space, so the surrounding layout does not shift when they swap.
            lblVinWarning.Visibility = System.Windows.Visibility.Visible;

            lblDesignCurvesTitle.Visibility = System.Windows.Visibility.Hidden;

            //Disable for IL vs. Vin Chart
            iLvsVinChart.Series[0].Color = System.Drawing.Color.Gray;
            // Series 0 to 3 always exist on this chart because InitializeCharts adds them
            // unconditionally. The VinD and VBB markers at higher indices keep their own colors in
            // warning mode.
            iLvsVinChart.Series[1].Color = System.Drawing.Color.Gray;
            iLvsVinChart.Series[2].Color = System.Drawing.Color.Gray;
            iLvsVinChart.Series[3].Color = System.Drawing.Color.Gray;
            
            //Disable for Current Limit vs. Vin Chart
            currentLimitvsVinChart.Series[0].Color = System.Drawing.Color.Gray;
            // Indices 0 to 2 are the three series InitializeCharts always creates on the limit
            // chart; its markers start at index 3 and are left unchanged.
            currentLimitvsVinChart.Series[1].Color = System.Drawing.Color.Gray;
            currentLimitvsVinChart.Series[2].Color = System.Drawing.Color.Gray;

            //Disable for IcinRMS Vsv Vin Chart
            iCinRMSvsVinChart.Series[0].Color = System.Drawing.Color.Gray;

            //Disable for IcoutRMS Vsv Vin Chart
            iCoutRMSvsVinChart.Series[0].Color = System.Drawing.Color.Gray;
        }

        // Summary: Sets All curves to be displayed as normal.
        public void SetToDisplayNormal()
        {
            // Reverses SetToDisplayWarnings. The colors set here must match those given in
            // InitializeCharts, or a chart would change colors after its first
            // warning-and-recovery cycle.
            lblDesignCurvesTitle.Visibility = System.Windows.Visibility.Visible;
            lblVinWarning.Visibility = System.Windows.Visibility.Hidden;

            //IL vs VIN related curves
            iLvsVinChart.Series[0].Color = System.Drawing.Color.Red;
            iLvsVinChart.Series[1].Color = System.Drawing.Color.Green;
            iLvsVinChart.Series[2].Color = System.Drawing.Color.Blue;
            iLvsVinChart.Series[3].Color = System.Drawing.Color.Orange;

            //ICurrentLimit vs VIN related curves
            currentLimitvsVinChart.Series[0].Color = System.Drawing.Color.Red;
            // Series 1 is the output current limit in blue and series 2 the maximum output current
            // in green, the same order and colors as in InitializeCharts.
            currentLimitvsVinChart.Series[1].Color = System.Drawing.Color.Blue;
            currentLimitvsVinChart.Series[2].Color = System.Drawing.Color.Green;

            //ICinRMS Vs Vin related curves
            iCinRMSvsVinChart.Series[0].Color = System.Drawing.Color.DarkViolet;

            //ICoutRMS Vs Vin related curves
            iCoutRMSvsVinChart.Series[0].Color = System.Drawing.Color.MediumVioletRed;
        }

        // Summary: Calculates and updates all DesignCurves Window Charts.
        public void UpdateAllCurves()
        {
            // Does nothing until InitializeCharts sets InitializationCompleted, which is why its
            // own call at the end of InitializeCharts has no effect.
            if (InitializationCompleted)
            {
                // Every curve updater depends on this check. Passing it guarantees MinVin <
                // MaxVin, so each sweep loop runs at least once, and the X and Y lists are never
                // empty when their Max and Min are taken.
                if (CheckVinParametersEnteredIncorrect())
                {
                    // MessageBox is fully qualified because both System.Windows and
                    // System.Windows.Forms are imported and each defines one. The box is modal,
                    // and no updater runs on this path, so the charts keep their previous data.
                    System.Windows.MessageBox.Show("Vin parameters are entered in an incorrect order and/or Vin range entered is zero. Please update Vin entries to update curves", "Vin Parameters Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The marker lists are refreshed before the four curve updaters bind them to
                    // their marker series, so the markers show the current VinD and VBB values.
                    UpdateVinDValues();
                    UpdateVBB_Thresh_Values();
                    // Each updater rebuilds its own chart from scratch for the rail in railNum.
                    // None of them reads another's results, so their order among themselves does
                    // not matter.
                    UpdateILvsVinCurve();
                    UpdateILAvgvsVinCurve();
                    UpdateICinRMSvsVinCurve();
                    UpdateICoutRMSvsVinCurve();
                }
            }
        }

        /// <summary>
        /// Rebuilds the VinD marker from rail 0's current VinD value, giving the same two-point
        /// shape as InitializeVinD.
        /// </summary>
        public void UpdateVinDValues()
        {
            // Clearing first keeps each list at exactly two points. Without it, every update would
            // append another pair and the lists would grow on each call.
            VinD_V.Clear();
            VinD_I.Clear();
            VinD_V.Add(designWindow.outputRailDataList[0].VinD);
            VinD_I.Add(-1000);
            VinD_V.Add(designWindow.outputRailDataList[0].VinD);
            VinD_I.Add(1000);
        }

        /// <summary>
        /// Rebuilds both VBB threshold markers from rail 0's circuit parameters. All four lists are
        /// cleared first, so each keeps exactly two points.
        /// </summary>
        public void UpdateVBB_Thresh_Values()
        {
            VBB_Thresh_Low_V.Clear();
            VBB_Thresh_Low_I.Clear();
            VBB_Thresh_High_V.Clear();
            VBB_Thresh_High_I.Clear();

            // The thresholds are read from rail 0 whatever rail railNum selects.
            VBB_Thresh_Low_V.Add(designWindow.outputRailDataList[0].circuitPara.VBB_Low);
            VBB_Thresh_Low_I.Add(-1000);
            VBB_Thresh_Low_V.Add(designWindow.outputRailDataList[0].circuitPara.VBB_Low);
            VBB_Thresh_Low_I.Add(1000);

            VBB_Thresh_High_V.Add(designWindow.outputRailDataList[0].circuitPara.VBB_High);
            VBB_Thresh_High_I.Add(-1000);
            VBB_Thresh_High_V.Add(designWindow.outputRailDataList[0].circuitPara.VBB_High);
            VBB_Thresh_High_I.Add(1000);
        }
        
        // Summary: Initializes all DesignCurves Window  Charts.
        public void InitializeCharts()
        {
            // Fills the rail selector first. Setting its SelectedIndex raises SelectionChanged,
            // which sets railNum to 0 but skips recalculation because InitializationCompleted is
            // still false.
            InitializecbSelectOutput();
            // ### Initializing IL vs VIN Chart ####
            this.iLvsVinChart.BackColor =  System.Drawing.Color.FromArgb(211, 223, 240);
            // All four charts share this look: a vertical gradient from the light background color
            // down to white, a 2-pixel solid border and an embossed border skin.
            this.iLvsVinChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.iLvsVinChart.BackSecondaryColor = System.Drawing.Color.White;
            this.iLvsVinChart.BorderlineColor = System.Drawing.Color.FromArgb(26, 59, 105);
            this.iLvsVinChart.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            this.iLvsVinChart.BorderlineWidth = 2;
            this.iLvsVinChart.BorderSkin.SkinStyle =System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;

            // Summary: Initializes ILvsVinCurve ChartArea
            ChartArea iLvschartArea = new ChartArea("ILvsVinCurveChartArea");
            iLvschartArea.Area3DStyle.Enable3D = false;
            iLvschartArea.AxisX.Title = "Input Voltage (V)";
            iLvschartArea.AxisX.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iLvschartArea.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iLvschartArea.AxisY.Title = "Current (A)";
            iLvschartArea.AxisY.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iLvschartArea.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iLvschartArea.BackColor = System.Drawing.Color.Transparent;
            iLvschartArea.AxisX.TitleFont = new System.Drawing.Font("Trebuchet MS", 10.0f, System.Drawing.FontStyle.Bold);
            iLvschartArea.AxisY.TitleFont = new System.Drawing.Font("Trebuchet MS", 10.0f, System.Drawing.FontStyle.Bold);

            // The area is added to the chart before any series is created. Each series later links
            // to it by the exact string "ILvsVinCurveChartArea", so renaming the area means
            // renaming every series reference.
            this.iLvsVinChart.ChartAreas.Add(iLvschartArea);

            // Summary: Initializes ILvsVinCurve Legend
            Legend iLvslegend = new Legend("AlliLvsVinLegend");
            // Legend entries sit in one centered row along the bottom edge. Every series of this
            // chart joins the legend by the name "AlliLvsVinLegend".
            iLvslegend.Alignment = System.Drawing.StringAlignment.Center;
            iLvslegend.LegendStyle = System.Windows.Forms.DataVisualization.Charting.LegendStyle.Row;
            iLvslegend.BackColor = System.Drawing.Color.Transparent;
            iLvslegend.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;

            this.iLvsVinChart.Legends.Add(iLvslegend);

            //Chart Title
            Title title1 = new Title("Inductor Current @ Iout Max vs. Vin");
            title1.Alignment = System.Drawing.ContentAlignment.TopCenter;
            title1.BackColor = System.Drawing.Color.Transparent;
            title1.ForeColor = System.Drawing.Color.Black;
            title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            title1.Font= new System.Drawing.Font("Trebuchet MS", 12.0f, System.Drawing.FontStyle.Bold);
            this.iLvsVinChart.Titles.Add(title1);

            // Summary: Creates a Series named 'iL Peak' on the 'iLvsVinChart' with Line as ChartType. Sets legend and chartType
            Series seriesILpeak = this.iLvsVinChart.Series.Add("iL Peak");
            // The update methods address series by index, so the order of the Series.Add calls
            // here fixes the layout: 0 peak, 1 valley, 2 average, 3 ripple, then the optional VinD
            // and VBB markers.
            seriesILpeak.ChartArea = "ILvsVinCurveChartArea";
            seriesILpeak.Legend = "AlliLvsVinLegend";
            seriesILpeak.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesILpeak.BackSecondaryColor = System.Drawing.Color.Transparent;
            seriesILpeak.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
            seriesILpeak.IsValueShownAsLabel = false;
            // The series is drawn in the single Color set next. SetToDisplayWarnings and
            // SetToDisplayNormal later overwrite exactly that property.
            seriesILpeak.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            seriesILpeak.Color = System.Drawing.Color.Red;
            // A 3-pixel solid stroke. For a Line chart, BorderWidth and BorderDashStyle control
            // how the line is drawn.
            seriesILpeak.BorderWidth = 3;
            seriesILpeak.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            //ILvalley Series

            Series seriesILvalley = this.iLvsVinChart.Series.Add("iL Valley");
            // Index 1 is the valley current, configured the same way as the peak series.
            seriesILvalley.ChartArea = "ILvsVinCurveChartArea";
            seriesILvalley.Legend = "AlliLvsVinLegend";
            seriesILvalley.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesILvalley.BackSecondaryColor = System.Drawing.Color.Transparent;
            seriesILvalley.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
            seriesILvalley.IsValueShownAsLabel = false;
            seriesILvalley.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            seriesILvalley.Color = System.Drawing.Color.Green;
            seriesILvalley.BorderWidth = 3;
            seriesILvalley.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            //IL Avg Series

            Series seriesILavg = this.iLvsVinChart.Series.Add("IL Avg.");
            // Index 2 is the average inductor current.
            seriesILavg.ChartArea = "ILvsVinCurveChartArea";
            seriesILavg.Legend = "AlliLvsVinLegend";
            seriesILavg.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesILavg.BackSecondaryColor = System.Drawing.Color.Transparent;
            seriesILavg.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
            seriesILavg.IsValueShownAsLabel = false;
            seriesILavg.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            seriesILavg.Color = System.Drawing.Color.Blue;
            seriesILavg.BorderWidth = 3;
            seriesILavg.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            // IL Ripple Series
            Series seriesIout = this.iLvsVinChart.Series.Add("iL pk-pk / IL Avg.");
            // Index 3 is the ripple series. It is plotted against the secondary Y axis because its
            // values are percentages, not amperes.
            seriesIout.ChartArea = "ILvsVinCurveChartArea";
            seriesIout.Legend = "AlliLvsVinLegend";
            seriesIout.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesIout.BackSecondaryColor = System.Drawing.Color.Transparent;
            seriesIout.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
            seriesIout.IsValueShownAsLabel = false;
            seriesIout.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            seriesIout.Color = System.Drawing.Color.Orange;
            seriesIout.BorderWidth = 3;
            seriesIout.BorderDashStyle =  System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            // Moving this series to AxisY2 lets UpdateILvsVinCurve give the percentage values
            // their own range, separate from the current axis.
            seriesIout.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            // The secondary axis is styled after the area was added to the chart. iLvschartArea
            // still refers to that same ChartArea object, so these settings apply to the displayed
            // chart.
            iLvschartArea.AxisY2.Title = "Current Ripple (%)";
            iLvschartArea.AxisY2.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iLvschartArea.AxisY2.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iLvschartArea.AxisY2.TitleFont = new System.Drawing.Font("Trebuchet MS", 10.0f, System.Drawing.FontStyle.Bold);

            // The VinD marker exists only for Boost and Buck-Boost parts. When present it is
            // always index 4, directly after the four fixed series.
            if (partTopology == "Boost" || partTopology == "Buck-Boost")
            {
                Series seriesVinD = this.iLvsVinChart.Series.Add("VinD");
                seriesVinD.ChartArea = "ILvsVinCurveChartArea";
                seriesVinD.Legend = "AlliLvsVinLegend";
                seriesVinD.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                seriesVinD.BackSecondaryColor = System.Drawing.Color.Transparent;
                seriesVinD.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                seriesVinD.IsValueShownAsLabel = false;
                seriesVinD.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
                seriesVinD.Color = System.Drawing.Color.Magenta;
                seriesVinD.BorderWidth = 3;
                // The dashed magenta line separates the marker from the solid data curves.
                seriesVinD.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            }

            // VBB Low and VBB High are added only for Buck-Boost parts, after VinD, so they take
            // indices 5 and 6. UpdateILvsVinCurve computes those indices through idx.
            if (partTopology == "Buck-Boost")
            {
                Series seriesVBB_Thresh_Low = this.iLvsVinChart.Series.Add("VBB Low");
                seriesVBB_Thresh_Low.ChartArea = "ILvsVinCurveChartArea";
                seriesVBB_Thresh_Low.Legend = "AlliLvsVinLegend";
                seriesVBB_Thresh_Low.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                seriesVBB_Thresh_Low.BackSecondaryColor = System.Drawing.Color.Transparent;
                seriesVBB_Thresh_Low.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                seriesVBB_Thresh_Low.IsValueShownAsLabel = false;
                seriesVBB_Thresh_Low.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
                seriesVBB_Thresh_Low.Color = System.Drawing.Color.DarkSlateGray;
                seriesVBB_Thresh_Low.BorderWidth = 3;
                seriesVBB_Thresh_Low.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;

                // Both thresholds share a color and a dotted style, so only the legend text tells
                // them apart.
                Series seriesVBB_Thresh_High = this.iLvsVinChart.Series.Add("VBB High");
                seriesVBB_Thresh_High.ChartArea = "ILvsVinCurveChartArea";
                seriesVBB_Thresh_High.Legend = "AlliLvsVinLegend";
                seriesVBB_Thresh_High.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                seriesVBB_Thresh_High.BackSecondaryColor = System.Drawing.Color.Transparent;
                seriesVBB_Thresh_High.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                seriesVBB_Thresh_High.IsValueShownAsLabel = false;
                seriesVBB_Thresh_High.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
                seriesVBB_Thresh_High.Color = System.Drawing.Color.DarkSlateGray;
                seriesVBB_Thresh_High.BorderWidth = 3;
                seriesVBB_Thresh_High.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            }

            // ### Initializing IcLimit vs VIN Chart ####
            this.currentLimitvsVinChart.BackColor = System.Drawing.Color.FromArgb(211, 223, 240);
            // The limit chart repeats the inductor chart's styling; only its names, title and
            // series differ.
            this.currentLimitvsVinChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.currentLimitvsVinChart.BackSecondaryColor = System.Drawing.Color.White;
            this.currentLimitvsVinChart.BorderlineColor = System.Drawing.Color.FromArgb(26, 59, 105);
            this.currentLimitvsVinChart.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            this.currentLimitvsVinChart.BorderlineWidth = 2;
            this.currentLimitvsVinChart.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;

            // Summary: Initializes Current Limit vs. VinCurve ChartArea
            ChartArea currentLimitChartArea = new ChartArea("CurrentLimitvsVinCurveChartArea");
            currentLimitChartArea.Area3DStyle.Enable3D = false;
            currentLimitChartArea.AxisX.Title = "Input Voltage (V)";
            currentLimitChartArea.AxisX.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            currentLimitChartArea.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            currentLimitChartArea.AxisY.Title = "Current (A)";
            currentLimitChartArea.AxisY.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            currentLimitChartArea.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            currentLimitChartArea.BackColor = System.Drawing.Color.Transparent;
            currentLimitChartArea.AxisX.TitleFont = new System.Drawing.Font("Trebuchet MS", 10.0f, System.Drawing.FontStyle.Bold);
            currentLimitChartArea.AxisY.TitleFont = new System.Drawing.Font("Trebuchet MS", 10.0f, System.Drawing.FontStyle.Bold);

            // The area name "CurrentLimitvsVinCurveChartArea" must match the ChartArea string
            // assigned to each series below.
            this.currentLimitvsVinChart.ChartAreas.Add(currentLimitChartArea);

            // Summary: Initializes Current Limit vs. VinCurve Legend
            Legend currentLimitLegend = new Legend("AllcurrentLimitvsVinLegend");
            currentLimitLegend.Alignment = System.Drawing.StringAlignment.Center;
            currentLimitLegend.LegendStyle = System.Windows.Forms.DataVisualization.Charting.LegendStyle.Row;
            currentLimitLegend.BackColor = System.Drawing.Color.Transparent;
            currentLimitLegend.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;

            this.currentLimitvsVinChart.Legends.Add(currentLimitLegend);

            //Chart Title
            Title title2 = new Title("IL Avg. Limit, Iout Limit & Iout Max vs. Vin");
            title2.Alignment = System.Drawing.ContentAlignment.TopCenter;
            title2.BackColor = System.Drawing.Color.Transparent;
            title2.ForeColor = System.Drawing.Color.Black;
            title2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            title2.Font = new System.Drawing.Font("Trebuchet MS", 12.0f, System.Drawing.FontStyle.Bold);
            this.currentLimitvsVinChart.Titles.Add(title2);

            // Summary: Creates a Series named 'IL Avg. Current Limit' on the 'currentLimitvsVinChart' with Line as ChartType. Sets legend and chartType
            Series seriesCurrentLimit = this.currentLimitvsVinChart.Series.Add("IL Avg. Current Limit");
            // Index 0 of this chart is the inductor average-current limit, filled from the Yic
            // list in UpdateILAvgvsVinCurve.
            seriesCurrentLimit.ChartArea = "CurrentLimitvsVinCurveChartArea";
            seriesCurrentLimit.Legend = "AllcurrentLimitvsVinLegend";
            seriesCurrentLimit.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesCurrentLimit.BackSecondaryColor = System.Drawing.Color.Transparent;
            seriesCurrentLimit.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
            seriesCurrentLimit.IsValueShownAsLabel = false;
            seriesCurrentLimit.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            seriesCurrentLimit.Color = System.Drawing.Color.Red;
            seriesCurrentLimit.BorderWidth = 3;
            seriesCurrentLimit.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            //Iout Avg. Current Limit Series

            Series seriesLimitvalley = this.currentLimitvsVinChart.Series.Add("Iout Avg. Current Limit");
            // Index 1 is the output current limit, filled from the Ioa list.
            seriesLimitvalley.ChartArea = "CurrentLimitvsVinCurveChartArea";
            seriesLimitvalley.Legend = "AllcurrentLimitvsVinLegend";
            seriesLimitvalley.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesLimitvalley.BackSecondaryColor = System.Drawing.Color.Transparent;
            seriesLimitvalley.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
            seriesLimitvalley.IsValueShownAsLabel = false;
            seriesLimitvalley.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            seriesLimitvalley.Color = System.Drawing.Color.Blue;
            seriesLimitvalley.BorderWidth = 3;
            seriesLimitvalley.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            //Iout Max Series

            Series seriesVLimit = this.currentLimitvsVinChart.Series.Add("Iout Max");
            // Index 2 is the flat maximum output current line, filled from Ioi.
            seriesVLimit.ChartArea = "CurrentLimitvsVinCurveChartArea";
            seriesVLimit.Legend = "AllcurrentLimitvsVinLegend";
            seriesVLimit.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesVLimit.BackSecondaryColor = System.Drawing.Color.Transparent;
            seriesVLimit.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
            seriesVLimit.IsValueShownAsLabel = false;
            seriesVLimit.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            seriesVLimit.Color = System.Drawing.Color.Green;
            seriesVLimit.BorderWidth = 3;
            seriesVLimit.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            // The optional markers follow the same rule as on the inductor chart, but here VinD
            // lands at index 3 and the VBB pair at 4 and 5. The idx arithmetic in
            // UpdateILAvgvsVinCurve assumes this order.
            if (partTopology == "Boost" || partTopology == "Buck-Boost")
            {
                Series seriesVinD = this.currentLimitvsVinChart.Series.Add("VinD");
                seriesVinD.ChartArea = "CurrentLimitvsVinCurveChartArea";
                seriesVinD.Legend = "AllcurrentLimitvsVinLegend";
                seriesVinD.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                seriesVinD.BackSecondaryColor = System.Drawing.Color.Transparent;
                seriesVinD.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                seriesVinD.IsValueShownAsLabel = false;
                seriesVinD.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
                seriesVinD.Color = System.Drawing.Color.Magenta;
                seriesVinD.BorderWidth = 3;
                seriesVinD.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            }

            if (partTopology == "Buck-Boost")
            {
                Series seriesVBB_Thresh_Low = this.currentLimitvsVinChart.Series.Add("VBB Low");
                seriesVBB_Thresh_Low.ChartArea = "CurrentLimitvsVinCurveChartArea";
                seriesVBB_Thresh_Low.Legend = "AllcurrentLimitvsVinLegend";
                seriesVBB_Thresh_Low.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                seriesVBB_Thresh_Low.BackSecondaryColor = System.Drawing.Color.Transparent;
                seriesVBB_Thresh_Low.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                seriesVBB_Thresh_Low.IsValueShownAsLabel = false;
                seriesVBB_Thresh_Low.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
                seriesVBB_Thresh_Low.Color = System.Drawing.Color.DarkSlateGray;
                seriesVBB_Thresh_Low.BorderWidth = 3;
                seriesVBB_Thresh_Low.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;

                Series seriesVBB_Thresh_High = this.currentLimitvsVinChart.Series.Add("VBB High");
                seriesVBB_Thresh_High.ChartArea = "CurrentLimitvsVinCurveChartArea";
                seriesVBB_Thresh_High.Legend = "AllcurrentLimitvsVinLegend";
                seriesVBB_Thresh_High.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                seriesVBB_Thresh_High.BackSecondaryColor = System.Drawing.Color.Transparent;
                seriesVBB_Thresh_High.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                seriesVBB_Thresh_High.IsValueShownAsLabel = false;
                seriesVBB_Thresh_High.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
                seriesVBB_Thresh_High.Color = System.Drawing.Color.DarkSlateGray;
                seriesVBB_Thresh_High.BorderWidth = 3;
                seriesVBB_Thresh_High.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            }

            // #################### Initializing Icin RMS vs, VIN Chart ##############################
            this.iCinRMSvsVinChart.BackColor = System.Drawing.Color.FromArgb(211, 223, 240);
            // The input capacitor chart reuses the same styling. It has a single data series, so
            // its markers start at index 1.
            this.iCinRMSvsVinChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.iCinRMSvsVinChart.BackSecondaryColor = System.Drawing.Color.White;
            this.iCinRMSvsVinChart.BorderlineColor = System.Drawing.Color.FromArgb(26, 59, 105);
            this.iCinRMSvsVinChart.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            this.iCinRMSvsVinChart.BorderlineWidth = 2;
            this.iCinRMSvsVinChart.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;

            // Summary: Initializes ICin RMS vs. VinCurve ChartArea
            ChartArea iCinRMSvsVinChartArea = new ChartArea("ICinRMSvsVinCurveChartArea");
            iCinRMSvsVinChartArea.Area3DStyle.Enable3D = false;
            iCinRMSvsVinChartArea.AxisX.Title = "Input Voltage (V)";
            iCinRMSvsVinChartArea.AxisX.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iCinRMSvsVinChartArea.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iCinRMSvsVinChartArea.AxisY.Title = "Current (A)";
            iCinRMSvsVinChartArea.AxisY.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iCinRMSvsVinChartArea.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iCinRMSvsVinChartArea.BackColor = System.Drawing.Color.Transparent;
            iCinRMSvsVinChartArea.AxisX.TitleFont = new System.Drawing.Font("Trebuchet MS", 10.0f, System.Drawing.FontStyle.Bold);
            iCinRMSvsVinChartArea.AxisY.TitleFont = new System.Drawing.Font("Trebuchet MS", 10.0f, System.Drawing.FontStyle.Bold);

            this.iCinRMSvsVinChart.ChartAreas.Add(iCinRMSvsVinChartArea);

            // Summary: Initializes ICin RMS vs. VinCurve Legend
            Legend iCinRMSvsVinLegend = new Legend("AlliCinRMSvsVinLegend");
            iCinRMSvsVinLegend.Alignment = System.Drawing.StringAlignment.Center;
            iCinRMSvsVinLegend.LegendStyle = System.Windows.Forms.DataVisualization.Charting.LegendStyle.Row;
            iCinRMSvsVinLegend.BackColor = System.Drawing.Color.Transparent;
            iCinRMSvsVinLegend.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;

            this.iCinRMSvsVinChart.Legends.Add(iCinRMSvsVinLegend);

            //Chart Title
            Title title3 = new Title("Input Cap. RMS Current @ Iout Max vs. Vin");
            title3.Alignment = System.Drawing.ContentAlignment.TopCenter;
            title3.BackColor = System.Drawing.Color.Transparent;
            title3.ForeColor = System.Drawing.Color.Black;
            title3.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            title3.Font = new System.Drawing.Font("Trebuchet MS", 12.0f, System.Drawing.FontStyle.Bold);
            this.iCinRMSvsVinChart.Titles.Add(title3);

            // Summary: Creates a Series named 'I Cin RMS' on the 'iCinRMSvsVinChart' with Line as ChartType. Sets legend and chartType
            Series seriesICinRMS = this.iCinRMSvsVinChart.Series.Add("I Cin RMS");
            // Index 0 is the only data series here. When markers are present, VinD is 1 and the
            // VBB pair is 2 and 3, the fixed indices that UpdateICinRMSvsVinCurve binds to.
            seriesICinRMS.ChartArea = "ICinRMSvsVinCurveChartArea";
            seriesICinRMS.Legend = "AlliCinRMSvsVinLegend";
            seriesICinRMS.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesICinRMS.BackSecondaryColor = System.Drawing.Color.Transparent;
            seriesICinRMS.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
            seriesICinRMS.IsValueShownAsLabel = false;
            seriesICinRMS.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            seriesICinRMS.Color = System.Drawing.Color.DarkViolet;
            seriesICinRMS.BorderWidth = 3;
            seriesICinRMS.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            if (partTopology == "Boost" || partTopology == "Buck-Boost")
            {
                Series seriesVinD = this.iCinRMSvsVinChart.Series.Add("VinD");
                seriesVinD.ChartArea = "ICinRMSvsVinCurveChartArea";
                seriesVinD.Legend = "AlliCinRMSvsVinLegend";
                seriesVinD.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                seriesVinD.BackSecondaryColor = System.Drawing.Color.Transparent;
                seriesVinD.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                seriesVinD.IsValueShownAsLabel = false;
                seriesVinD.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
                seriesVinD.Color = System.Drawing.Color.Magenta;
                seriesVinD.BorderWidth = 3;
                seriesVinD.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            }

            if (partTopology == "Buck-Boost")
            {
                Series seriesVBB_Thresh_Low = this.iCinRMSvsVinChart.Series.Add("VBB Low");
                seriesVBB_Thresh_Low.ChartArea = "ICinRMSvsVinCurveChartArea";
                seriesVBB_Thresh_Low.Legend = "AlliCinRMSvsVinLegend";
                seriesVBB_Thresh_Low.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                seriesVBB_Thresh_Low.BackSecondaryColor = System.Drawing.Color.Transparent;
                seriesVBB_Thresh_Low.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                seriesVBB_Thresh_Low.IsValueShownAsLabel = false;
                seriesVBB_Thresh_Low.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
                seriesVBB_Thresh_Low.Color = System.Drawing.Color.DarkSlateGray;
                seriesVBB_Thresh_Low.BorderWidth = 3;
                seriesVBB_Thresh_Low.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;

                Series seriesVBB_Thresh_High = this.iCinRMSvsVinChart.Series.Add("VBB High");
                seriesVBB_Thresh_High.ChartArea = "ICinRMSvsVinCurveChartArea";
                seriesVBB_Thresh_High.Legend = "AlliCinRMSvsVinLegend";
                seriesVBB_Thresh_High.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                seriesVBB_Thresh_High.BackSecondaryColor = System.Drawing.Color.Transparent;
                seriesVBB_Thresh_High.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                seriesVBB_Thresh_High.IsValueShownAsLabel = false;
                seriesVBB_Thresh_High.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
                seriesVBB_Thresh_High.Color = System.Drawing.Color.DarkSlateGray;
                seriesVBB_Thresh_High.BorderWidth = 3;
                seriesVBB_Thresh_High.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            }

            // ######################## Initializing Icout RMS vs, VIN Chart #######################
            this.iCoutRMSvsVinChart.BackColor = System.Drawing.Color.FromArgb(211, 223, 240);
            // The output capacitor chart has the same layout as the input capacitor chart: one
            // data series at index 0 and markers from index 1.
            this.iCoutRMSvsVinChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.iCoutRMSvsVinChart.BackSecondaryColor = System.Drawing.Color.White;
            this.iCoutRMSvsVinChart.BorderlineColor = System.Drawing.Color.FromArgb(26, 59, 105);
            this.iCoutRMSvsVinChart.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            this.iCoutRMSvsVinChart.BorderlineWidth = 2;
            this.iCoutRMSvsVinChart.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;

            // Summary: Initializes ICout RMS vs. VinCurve ChartArea
            ChartArea iCoutRMSvsVinChartArea = new ChartArea("ICoutRMSvsVinCurveChartArea");
            iCoutRMSvsVinChartArea.Area3DStyle.Enable3D = false;
            iCoutRMSvsVinChartArea.AxisX.Title = "Input Voltage (V)";
            iCoutRMSvsVinChartArea.AxisX.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iCoutRMSvsVinChartArea.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iCoutRMSvsVinChartArea.AxisY.Title = "Current (A)";
            iCoutRMSvsVinChartArea.AxisY.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iCoutRMSvsVinChartArea.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64, 64);
            iCoutRMSvsVinChartArea.BackColor = System.Drawing.Color.Transparent;
            iCoutRMSvsVinChartArea.AxisX.TitleFont = new System.Drawing.Font("Trebuchet MS", 10.0f, System.Drawing.FontStyle.Bold);
            iCoutRMSvsVinChartArea.AxisY.TitleFont = new System.Drawing.Font("Trebuchet MS", 10.0f, System.Drawing.FontStyle.Bold);

            this.iCoutRMSvsVinChart.ChartAreas.Add(iCoutRMSvsVinChartArea);

            // Summary: Initializes ICout RMS vs. VinCurve Legend
            Legend iCoutRMSvsVinLegend = new Legend("AlliCoutRMSvsVinLegend");
            iCoutRMSvsVinLegend.Alignment = System.Drawing.StringAlignment.Center;
            iCoutRMSvsVinLegend.LegendStyle = System.Windows.Forms.DataVisualization.Charting.LegendStyle.Row;
            iCoutRMSvsVinLegend.BackColor = System.Drawing.Color.Transparent;
            iCoutRMSvsVinLegend.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;

            this.iCoutRMSvsVinChart.Legends.Add(iCoutRMSvsVinLegend);

            //Chart Title
            Title title4 = new Title("Output Cap. RMS Current @ Iout Max vs. Vin");
            title4.Alignment = System.Drawing.ContentAlignment.TopCenter;
            title4.BackColor = System.Drawing.Color.Transparent;
            title4.ForeColor = System.Drawing.Color.Black;
            title4.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            title4.Font = new System.Drawing.Font("Trebuchet MS", 12.0f, System.Drawing.FontStyle.Bold);
            this.iCoutRMSvsVinChart.Titles.Add(title4);

            // Summary: Creates a Series named 'I Cout RMS' on the 'iCoutRMSvsVinChart' with Line as ChartType. Sets legend and chartType
            Series seriesICoutRMS = this.iCoutRMSvsVinChart.Series.Add("I Cout RMS");
            // MediumVioletRed must stay the same as the color restored in SetToDisplayNormal.
            seriesICoutRMS.ChartArea = "ICoutRMSvsVinCurveChartArea";
            seriesICoutRMS.Legend = "AlliCoutRMSvsVinLegend";
            seriesICoutRMS.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesICoutRMS.BackSecondaryColor = System.Drawing.Color.Transparent;
            seriesICoutRMS.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
            seriesICoutRMS.IsValueShownAsLabel = false;
            seriesICoutRMS.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            seriesICoutRMS.Color = System.Drawing.Color.MediumVioletRed;
            seriesICoutRMS.BorderWidth = 3;
            seriesICoutRMS.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            if (partTopology == "Boost" || partTopology == "Buck-Boost")
            {
                Series seriesVinD = this.iCoutRMSvsVinChart.Series.Add("VinD");
                seriesVinD.ChartArea = "ICoutRMSvsVinCurveChartArea";
                seriesVinD.Legend = "AlliCoutRMSvsVinLegend";
                seriesVinD.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                seriesVinD.BackSecondaryColor = System.Drawing.Color.Transparent;
                seriesVinD.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                seriesVinD.IsValueShownAsLabel = false;
                seriesVinD.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
                seriesVinD.Color = System.Drawing.Color.Magenta;
                seriesVinD.BorderWidth = 3;
                seriesVinD.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            }

            if (partTopology == "Buck-Boost")
            {
                Series seriesVBB_Thresh_Low = this.iCoutRMSvsVinChart.Series.Add("VBB Low");
                seriesVBB_Thresh_Low.ChartArea = "ICoutRMSvsVinCurveChartArea";
                seriesVBB_Thresh_Low.Legend = "AlliCoutRMSvsVinLegend";
                seriesVBB_Thresh_Low.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                seriesVBB_Thresh_Low.BackSecondaryColor = System.Drawing.Color.Transparent;
                seriesVBB_Thresh_Low.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                seriesVBB_Thresh_Low.IsValueShownAsLabel = false;
                seriesVBB_Thresh_Low.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
                seriesVBB_Thresh_Low.Color = System.Drawing.Color.DarkSlateGray;
                seriesVBB_Thresh_Low.BorderWidth = 3;
                seriesVBB_Thresh_Low.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;

                Series seriesVBB_Thresh_High = this.iCoutRMSvsVinChart.Series.Add("VBB High");
                seriesVBB_Thresh_High.ChartArea = "ICoutRMSvsVinCurveChartArea";
                seriesVBB_Thresh_High.Legend = "AlliCoutRMSvsVinLegend";
                seriesVBB_Thresh_High.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                seriesVBB_Thresh_High.BackSecondaryColor = System.Drawing.Color.Transparent;
                seriesVBB_Thresh_High.BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                seriesVBB_Thresh_High.IsValueShownAsLabel = false;
                seriesVBB_Thresh_High.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
                seriesVBB_Thresh_High.Color = System.Drawing.Color.DarkSlateGray;
                seriesVBB_Thresh_High.BorderWidth = 3;
                seriesVBB_Thresh_High.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            }

            // ####################################################################################################
            UpdateAllCurves();
            // Set only after every series on all four charts exists, so from now on updates and
            // rail changes recalculate. The UpdateAllCurves call just above ran while the flag was
            // still false and did nothing.
            InitializationCompleted = true;
        }

        /// <summary>
        /// Adds one "Output Rail # n" entry per rail for designs with one to four rails, then
        /// selects the first. Any other rail count matches no case and adds no entries.
        /// </summary>
        private void InitializecbSelectOutput()
        {
            // The count is turned into text and matched against string cases; for three rails the
            // text is "3" and three entries are added.
            string countOfRails = Convert.ToString(designWindow.outputRailDataList.Count());
            switch (countOfRails)
            {
                case "1":
                    cbSelectOutput.Items.Add("Output Rail # 1");
                    break;
                case "2":
                    cbSelectOutput.Items.Add("Output Rail # 1");
                    cbSelectOutput.Items.Add("Output Rail # 2");
                    break;
                case "3":
                    cbSelectOutput.Items.Add("Output Rail # 1");
                    cbSelectOutput.Items.Add("Output Rail # 2");
                    cbSelectOutput.Items.Add("Output Rail # 3");
                    break;
                case "4":
                    cbSelectOutput.Items.Add("Output Rail # 1");
                    cbSelectOutput.Items.Add("Output Rail # 2");
                    cbSelectOutput.Items.Add("Output Rail # 3");
                    cbSelectOutput.Items.Add("Output Rail # 4");
                    break;
            }
            // Selecting index 0 matches the initial value of railNum, which is also 0.
            cbSelectOutput.SelectedIndex = 0;
        }

        /// <summary>
        /// The index into designWindow.outputRailDataList of the rail whose curves are shown. The
        /// Vin range and curve formulas use this rail, while the topology, the control type used by
        /// non-Buck-Boost rails, and the VinD and VBB markers come from rail 0.
        /// </summary>
        int railNum = 0;
        /// <summary>
        /// Copies the combo box index into railNum and redraws once initialization is done. The
        /// index equals the rail's position in the list because entries are added in rail order.
        /// </summary>
        private void cbSelectOutput_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int selectPSNum = cbSelectOutput.SelectedIndex;
            railNum = selectPSNum;
            if (InitializationCompleted)
            {
                UpdateAllCurves();
            }
        }

        /// <summary>
        /// Chooses the formula set for one swept point of a Buck-Boost rail: "Buck" only when Vout
        /// is strictly below Vin, otherwise "Boost". With Vout 12 V, Vin 14 V gives Buck, while Vin
        /// 12 V and Vin 9 V give Boost. It returns no other string, so every Buck-Boost loop
        /// appends exactly one value per point.
        /// </summary>
        string GetModeToCalc(double Vin, double Vout, int railNum)
        {
            OutputRailData outData = designWindow.outputRailDataList[railNum];
            string mode;

            if (Vout < Vin)
                mode = "Buck";
            else
                mode = "Boost";

            return mode;
        }

        private double VsenseMaxForBuckMode;
        private double VsenseMaxForBoostMode;
        /// <summary>
        /// Fills VsenseMaxForBuckMode and VsenseMaxForBoostMode for the given rail. Only a
        /// Buck-Boost rail whose VsenseMaxProgType is "InternalIlim" reads per-mode IntIlim values
        /// from InternalComponents; every other rail uses its own Ilim for both modes. Only the
        /// Buck-Boost branch of UpdateILAvgvsVinCurve reads these fields, and it calls this method
        /// before its sweeps.
        /// </summary>
        public void GetVsenseMaxForMode(int railNum)
        {
            OutputRailData outData = designWindow.outputRailDataList[railNum];
            // Converted to a string so it can be compared with "InternalIlim" by exact text match.
            string vsenseMaxProgType = Convert.ToString(designWindow.outputRailDataList[railNum].icPara.VsenseMaxProgType);
            string partName = outData.PartName;
            string partTop = outData.PartTopology;

            if (vsenseMaxProgType == "InternalIlim" && partTop == "Buck-Boost")
            {
                PrideDor prideDor = new PrideDor();
                string PartNameBuck = partName + "_Buck";
                string PartNameBoost = partName + "_Boost";
                // The rows are looked up under the part name plus "_Buck" and plus "_Boost". First
                // throws InvalidOperationException if either row is missing.
                var buckModePart = GetIntComp(prideDor, PartNameBuck).First();
                VsenseMaxForBuckMode = Convert.ToDouble(buckModePart.IntIlim);
                var boostModePart = GetIntComp(prideDor, PartNameBoost).First();
                VsenseMaxForBoostMode = Convert.ToDouble(boostModePart.IntIlim);
                prideDor.Dispose();
            }
            else
            {
                // For any other combination, both modes share the rail's programmed Ilim.
                VsenseMaxForBuckMode = outData.Ilim;
                VsenseMaxForBoostMode = outData.Ilim;
            }
        }

        /// <summary>
        /// Control types passed to the buck-mode and boost-mode limit calculations for the selected
        /// rail; GetControlTypeForMode sets them.
        /// </summary>
        string ControlTypeForBuckMode;
        string ControlTypeForBoostMode;
        /// <summary>
        /// Same pattern as GetVsenseMaxForMode. A Buck-Boost rail reads the "_Buck" and "_Boost"
        /// IcParameters rows, and any other rail copies ControlType, which GetPartInfo read for
        /// rail 0.
        /// </summary>
        public void GetControlTypeForMode(int railNum)
        {
            OutputRailData outData = designWindow.outputRailDataList[railNum];
            string partName = outData.PartName;
            string partTop = outData.PartTopology;

            if (partTop == "Buck-Boost")
            {
                PrideDor prideDor = new PrideDor();
                string PartNameBuck = partName + "_Buck";
                string PartNameBoost = partName + "_Boost";
                IcParameter icParameterForBuckMode = GetIcParameters(prideDor, PartNameBuck).First();
                ControlTypeForBuckMode = icParameterForBuckMode.ControlType;
                IcParameter icParameterForBoostMode = GetIcParameters(prideDor, PartNameBoost).First();
                ControlTypeForBoostMode = icParameterForBoostMode.ControlType;
                prideDor.Dispose();
            }
            else
            {
                // ControlType comes from rail 0's part, so a plain Buck or Boost rail selected
                // through railNum still uses rail 0's control type.
                ControlTypeForBuckMode = ControlType;
                ControlTypeForBoostMode = ControlType;
            }
        }

        // Summary: Calculates and sets DesignCurves Window ILvsVin Chart.
        private void UpdateILvsVinCurve()
        {
            // Summary: List of type double to store X axis data points.
            List<double> X = new List<double>();
            // Summary: List of type double to store Y axis data points.
            List<double> Ypk = new List<double>();
            // Summary: List of type double to store Y axis data points.
            List<double> Yvy = new List<double>();
            // Summary: List of type double to store Y axis data points.
            List<double> Yavg = new List<double>();
            // Ripple-percent values for series 3. Like the other Y lists, it gets one entry per X
            // point.
            List<double> Ypkpk = new List<double>();
            
            // The branch is chosen by rail 0's topology; only "Buck", "Boost" and "Buck-Boost"
            // select a branch.
            string partTop = partTopology;
            switch (partTop)
            {
                case "Buck": 
                    // Every loop in the updaters sweeps the same way: start at MinVin, add
                    // MaxVin/100 each time, and stop once past MaxVin. For example, MinVin 4.5 V
                    // and MaxVin 36 V give a 0.36 V step and 88 points, the last near 35.82 V.
                    // Because the step is added repeatedly in floating point, the final sample may
                    // fall slightly short of or past a value that should land exactly on MaxVin.
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100 )
                    {
                        // Summary: Adds i to list 'X'.
                        X.Add(i);
                        // Summary: Add Value of I_peak to 'Ypeak'. A similar regular pattern is followed below.
                        Ypk.Add(designCurvesFunc.CalcPeakCur(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh));
                    }
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        Yvy.Add(designCurvesFunc.CalcValleyCur(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh));
                    }
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        // For a Buck part the average is output current divided by phase count,
                        // constant across Vin. For example, 20 A over 2 phases gives a flat 10 A
                        // line.
                        Yavg.Add(designWindow.outputRailDataList[railNum].OutputCur / designWindow.outputRailDataList[railNum].NPh);
                    }
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        // Each of the four loops repeats the same sweep, so Ypk, Yvy, Yavg and
                        // Ypkpk line up index for index with X when they are bound.
                        Ypkpk.Add(designCurvesFunc.CalcCurRipplePercent(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh));
                    }
                    break;

                // The Boost formulas also take the control and sync switch resistances from the
                // rail's loss estimate.
                case "Boost":
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        // Summary: Adds i to list 'X'.
                        X.Add(i);
                        // Summary: Add Value of I_peak to 'Ypeak'. A similar regular pattern is followed below.
                        Ypk.Add(designCurvesFunc.CalcPeakCurBoost(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1, designWindow.outputRailDataList[railNum].NPh));
                    }
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        Yvy.Add(designCurvesFunc.CalcValleyCurBoost(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1, designWindow.outputRailDataList[railNum].NPh));
                    }
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        // The argument order differs from the peak and valley calls: here output
                        // current comes before output voltage, and NPh comes before the two
                        // resistances.
                        Yavg.Add(designCurvesFunc.CalcILAvgBoost(i, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].NPh, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1));
                    }
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        Ypkpk.Add(designCurvesFunc.CalcCurRipplePercentBoost(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1, designWindow.outputRailDataList[railNum].NPh));
                    }
                    break;

                // For Buck-Boost rails the formula changes per point. X is filled only in the
                // first loop; the other three loops repeat the same mode decisions for the same
                // Vin values, so every list stays aligned with X.
                case "Buck-Boost":
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        X.Add(i);
                        string mode = GetModeToCalc(i, designWindow.outputRailDataList[railNum].OutputVol, railNum);
                        if (mode == "Buck")
                        {
                            Ypk.Add(designCurvesFunc.CalcPeakCur(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh));
                        }
                        else if (mode == "Boost")
                        {
                            Ypk.Add(designCurvesFunc.CalcPeakCurBoost(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1, designWindow.outputRailDataList[railNum].NPh));
                        }
                    }
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        string mode = GetModeToCalc(i, designWindow.outputRailDataList[railNum].OutputVol, railNum);
                        if (mode == "Buck")
                        {
                            Yvy.Add(designCurvesFunc.CalcValleyCur(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh));
                        }
                        else if (mode == "Boost")
                        {
                            Yvy.Add(designCurvesFunc.CalcValleyCurBoost(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1, designWindow.outputRailDataList[railNum].NPh));
                        }
                    }
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    { 
                        string mode = GetModeToCalc(i, designWindow.outputRailDataList[railNum].OutputVol, railNum);
                        if (mode == "Buck")
                        {
                            // Buck-mode points use the same constant OutputCur / NPh as a pure
                            // Buck rail, so the average curve is flat below the crossover and
                            // follows CalcILAvgBoost above it.
                            Yavg.Add(designWindow.outputRailDataList[railNum].OutputCur / designWindow.outputRailDataList[railNum].NPh);
                        }
                        else if (mode == "Boost")
                        {
                            Yavg.Add(designCurvesFunc.CalcILAvgBoost(i, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].NPh, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1));
                        }
                    }
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        string mode = GetModeToCalc(i, designWindow.outputRailDataList[railNum].OutputVol, railNum);
                        if (mode == "Buck")
                        {
                            Ypkpk.Add(designCurvesFunc.CalcCurRipplePercent(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh));
                        }
                        else if (mode == "Boost")
                        {
                            Ypkpk.Add(designCurvesFunc.CalcCurRipplePercentBoost(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1, designWindow.outputRailDataList[railNum].NPh));
                        }
                    }
                    break;
            }
            // Summary: Binds the calculated data points to the series of the 'iLvsVinChart'.
            this.iLvsVinChart.Series[0].Points.DataBindXY(X, Ypk);
            // The binding order follows the creation order in InitializeCharts: valley is series
            // 1, average 2 and ripple 3.
            this.iLvsVinChart.Series[1].Points.DataBindXY(X, Yvy);
            this.iLvsVinChart.Series[2].Points.DataBindXY(X, Yavg);
            this.iLvsVinChart.Series[3].Points.DataBindXY(X, Ypkpk);
            
            // idx is the index of the first VBB series: 5 when VinD occupies index 4, otherwise 4.
            // For Buck parts the VBB block below is skipped.
            int idx;
            if (partTopology == "Boost" || partTopology == "Buck-Boost")
            {
                this.iLvsVinChart.Series[4].Points.DataBindXY(VinD_V, VinD_I);
                idx = 5;
            }
            else
            {
                idx = 4;
            }
            
            if (partTopology == "Buck-Boost")
            {
                this.iLvsVinChart.Series[idx].Points.DataBindXY(VBB_Thresh_Low_V, VBB_Thresh_Low_I);
                this.iLvsVinChart.Series[idx+1].Points.DataBindXY(VBB_Thresh_High_V, VBB_Thresh_High_I);
            }
            
            // Summary: Determines the range of timepoints differnce between X axis and sets iteration interval for X axis.
            iLvsVinChart.ChartAreas[0].AxisX.IsMarginVisible = true;
            // Narrow-range case. For example, MinVin 5 V and MaxVin 5.5 V give a 0.5 V spread, so
            // the axis is widened by 10% at each end to 4.5 V and 6.05 V, with ten divisions of
            // 0.155 V.
            if (X.Max() - X.Min() <= 1)
            {
                // Summary: If range of time is less than 1 then set extra range of x axis before setting deafult.
                iLvsVinChart.ChartAreas[0].AxisX.Minimum = designWindow.outputRailDataList[railNum].MinVin - 0.1 * designWindow.outputRailDataList[railNum].MinVin;
                // The 10% widening is relative to each bound's own value, so a MinVin of 0 is not
                // widened downward at all.
                iLvsVinChart.ChartAreas[0].AxisX.Maximum = designWindow.outputRailDataList[railNum].MaxVin + 0.1 * designWindow.outputRailDataList[railNum].MaxVin;
                double interval1 = ((iLvsVinChart.ChartAreas[0].AxisX.Maximum - iLvsVinChart.ChartAreas[0].AxisX.Minimum) / 10);
                // Summary: X axis interval is set to be equal to 10% of the difference of mininum end maximum values of X axis points.
                iLvsVinChart.ChartAreas[0].AxisX.Interval = interval1;
            }
            else
            {
                // Summary: Else set minimum, maximum and interval of X axis from the data points.
                double xMax= Math.Ceiling(X.Max());
                // The wide-range case snaps the axis outward to whole volts; X from 4.5 V to 35.82
                // V gives an axis from 4 V to 36 V.
                double xMin = Math.Floor(X.Min());
                // The major interval is a tenth of the span rounded up to a whole volt. A 32 V
                // span gives ceil(3.2) = 4 V majors, and the minor grid below falls every 2 V.
                double setInterval = Math.Ceiling((xMax - xMin) / 10);
                iLvsVinChart.ChartAreas[0].AxisX.Minimum = xMin;
                iLvsVinChart.ChartAreas[0].AxisX.Maximum = xMax;
                iLvsVinChart.ChartAreas[0].AxisX.Interval = setInterval;
                iLvsVinChart.ChartAreas[0].AxisX.MinorGrid.Enabled = true;
                iLvsVinChart.ChartAreas[0].AxisX.MinorGrid.Interval = setInterval/2;
                iLvsVinChart.ChartAreas[0].AxisX.MinorGrid.LineColor = iLvsVinChart.ChartAreas[0].AxisX.MajorGrid.LineColor;

            }

            // Summary: Determines the range of Y axis data points and sets iteration interval for Y axis.
            double setYInterval = (Math.Ceiling(Ypk.Max()) - Math.Floor(Yvy.Min()))/10;
            // The Y limits come only from the highest peak value and the lowest valley value. For
            // example, peak maximum 7.3 A and valley minimum 2.1 A give an axis from 2 A to 8 A in
            // 0.6 A steps.
            iLvsVinChart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(Ypk.Max());
            iLvsVinChart.ChartAreas[0].AxisY.Minimum = Math.Floor(Yvy.Min());
            iLvsVinChart.ChartAreas[0].AxisY.Interval = setYInterval;

            // Ripple percentages get their own range on AxisY2. For example, values from 20.4 to
            // 45.7 give an axis from 20 to 46 with steps of 2.6.
            double setY2Interval = (Math.Ceiling(Ypkpk.Max()) - Math.Floor(Ypkpk.Min())) / 10;
            iLvsVinChart.ChartAreas[0].AxisY2.Maximum = Math.Ceiling(Ypkpk.Max());
            iLvsVinChart.ChartAreas[0].AxisY2.Minimum = Math.Floor(Ypkpk.Min());
            iLvsVinChart.ChartAreas[0].AxisY2.Interval = setY2Interval;

        }


        /// <summary>
        /// Fills the limit chart with three lists. Yic (series 0) comes from the inductor
        /// average-current-limit functions, Ioa (series 1) from the output-current-limit functions,
        /// and Ioi (series 2) is the constant maximum output current. The function is chosen by
        /// topology, by buck or boost mode for Buck-Boost points, and by
        /// CurrentSensingConfigurationType: 0 and 2 use the DCR-based functions, 1 and 3 the
        /// Rsense-based ones.
        /// </summary>
        private void UpdateILAvgvsVinCurve()
        {
            // Summary: List of type double to store X axis data points.
            List<double> X = new List<double>();
            // Summary: List of type double to store Y axis data points.
            List<double> Yic = new List<double>();
            // Summary: List of type double to store Y axis data points.
            List<double> Ioa = new List<double>();
            // Summary: List of type double to store Y axis data points.
            List<double> Ioi = new List<double>();
            // Both lookups must run before the sweeps, because the Buck-Boost branches read the
            // per-mode limits and control types they store. For Buck-Boost parts they open a
            // PrideDor context on every update.
            GetVsenseMaxForMode(railNum);
            GetControlTypeForMode(railNum);
            string partTop = partTopology;
            switch (partTop)
            {
                case "Buck":
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        X.Add(i);
                        // Configuration types 0 and 2 go to the DCR-based function and types 1 and
                        // 3 to the Rsense-based one.
                        switch (designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType)
                        {
                            case 0:
                            case 2:
                                // For a Buck part, Yic and Ioa are produced by identical calls in
                                // both sensing variants, so series 0 and 1 coincide. The rail's
                                // Ilim and ControlTypeForBuckMode are passed as stored.
                                Yic.Add(designCurvesFunc.CalcOutputCurrentLimitActualDCR(
                                            i,
                                            designWindow.outputRailDataList[railNum].OutputVol,
                                            designWindow.outputRailDataList[railNum].SwitchingFreq,
                                            designWindow.outputRailDataList[railNum].SenseRs,
                                            designWindow.outputRailDataList[railNum].SenseRp,
                                            designWindow.outputRailDataList[railNum].SenseC,
                                            designWindow.outputRailDataList[railNum].NPh,
                                            designWindow.outputRailDataList[railNum].DCR,
                                            designWindow.outputRailDataList[railNum].Ilim,
                                            designWindow.outputRailDataList[railNum].icPara.PartName,
                                            designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                            designWindow.outputRailDataList[railNum].icPara.CurrentSenseDCPathGainKc,
                                            designWindow.outputRailDataList[railNum].SenseRsDC,
                                            designWindow.outputRailDataList[railNum].Lo,
                                            ControlTypeForBuckMode,
                                            CanDoUltraLowDCRSensing
                                        )
                                );
                                break;
                            case 1:
                            case 3:
                                // The Rsense variant takes Ilim first and Vin fourth, unlike the
                                // DCR variant, where Vin comes first.
                                Yic.Add(designCurvesFunc.CalcOutputCurrentLimitActualRsense(
                                            designWindow.outputRailDataList[railNum].Ilim,
                                            designWindow.outputRailDataList[railNum].Rsense,
                                            designWindow.outputRailDataList[railNum].NPh,
                                            i,
                                            designWindow.outputRailDataList[railNum].OutputVol,
                                            designWindow.outputRailDataList[railNum].Lo,
                                            designWindow.outputRailDataList[railNum].SwitchingFreq,
                                            designWindow.outputRailDataList[railNum].icPara.PartName,
                                            ControlTypeForBuckMode,
                                            designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                            designWindow.outputRailDataList[railNum].icPara.VsenseMaxLimit,
                                            designWindow.outputRailDataList[railNum].RPROG,
                                            designWindow.outputRailDataList[railNum].icPara.InductorCurrentLimit
                                        )
                                );
                                break;
                        }
                    }
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        switch (designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType)
                        {
                            case 0:
                            case 2:
                                Ioa.Add(designCurvesFunc.CalcOutputCurrentLimitActualDCR(
                                            i,
                                            designWindow.outputRailDataList[railNum].OutputVol,
                                            designWindow.outputRailDataList[railNum].SwitchingFreq,
                                            designWindow.outputRailDataList[railNum].SenseRs,
                                            designWindow.outputRailDataList[railNum].SenseRp,
                                            designWindow.outputRailDataList[railNum].SenseC,
                                            designWindow.outputRailDataList[railNum].NPh,
                                            designWindow.outputRailDataList[railNum].DCR,
                                            designWindow.outputRailDataList[railNum].Ilim,
                                            designWindow.outputRailDataList[railNum].icPara.PartName,
                                            designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                            designWindow.outputRailDataList[railNum].icPara.CurrentSenseDCPathGainKc,
                                            designWindow.outputRailDataList[railNum].SenseRsDC,
                                            designWindow.outputRailDataList[railNum].Lo,
                                            ControlTypeForBuckMode,
                                            CanDoUltraLowDCRSensing
                                )
                                );
                                break;
                            case 1:
                            case 3:
                                Ioa.Add(designCurvesFunc.CalcOutputCurrentLimitActualRsense(
                                            designWindow.outputRailDataList[railNum].Ilim,
                                            designWindow.outputRailDataList[railNum].Rsense,
                                            designWindow.outputRailDataList[railNum].NPh,
                                            i,
                                            designWindow.outputRailDataList[railNum].OutputVol,
                                            designWindow.outputRailDataList[railNum].Lo,
                                            designWindow.outputRailDataList[railNum].SwitchingFreq,
                                            designWindow.outputRailDataList[railNum].icPara.PartName,
                                            ControlTypeForBuckMode,
                                            designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                            designWindow.outputRailDataList[railNum].icPara.VsenseMaxLimit,
                                            designWindow.outputRailDataList[railNum].RPROG,
                                            designWindow.outputRailDataList[railNum].icPara.InductorCurrentLimit
                                )
                                );
                                break;
                        }
                    }
                    
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        // Ioi repeats the maximum output current at every point, drawing a
                        // horizontal reference line across the sweep.
                        Ioi.Add(designWindow.outputRailDataList[railNum].OutputCur);
                    }
                    break;

                case "Boost":
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        X.Add(i);
                        switch (designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType)
                        {
                            case 0:
                            case 2:
                                // Boost parts use two different functions: the inductor-average
                                // limit for Yic and the output limit for Ioa. Both take the output
                                // current, the switch resistances and ControlTypeForBoostMode in
                                // addition to the buck arguments.
                                Yic.Add(designCurvesFunc.CalcILAvgAtOutputCurrentLimitActualDCRBoost(
                                            i,
                                            designWindow.outputRailDataList[railNum].OutputVol,
                                            designWindow.outputRailDataList[railNum].SwitchingFreq,
                                            designWindow.outputRailDataList[railNum].SenseRs,
                                            designWindow.outputRailDataList[railNum].SenseRp,
                                            designWindow.outputRailDataList[railNum].SenseC,
                                            designWindow.outputRailDataList[railNum].NPh,
                                            designWindow.outputRailDataList[railNum].DCR,
                                            designWindow.outputRailDataList[railNum].Ilim,
                                            designWindow.outputRailDataList[railNum].icPara.PartName,
                                            designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                            designWindow.outputRailDataList[railNum].icPara.CurrentSenseDCPathGainKc,
                                            designWindow.outputRailDataList[railNum].SenseRsDC,
                                            designWindow.outputRailDataList[railNum].Lo,
                                            designWindow.outputRailDataList[railNum].OutputCur,
                                            designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1,
                                            designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1,
                                            ControlTypeForBoostMode
                                        )
                                );
                                break;
                            case 1:
                            case 3:
                                // Vin comes first in both boost Rsense calls, unlike the buck
                                // Rsense call, which takes Ilim first.
                                Yic.Add(designCurvesFunc.CalcILvgAtOutputCurrentLimitActualRsenseBoost(
                                            i,
                                            designWindow.outputRailDataList[railNum].Ilim,
                                            designWindow.outputRailDataList[railNum].Rsense,
                                            designWindow.outputRailDataList[railNum].NPh,
                                            designWindow.outputRailDataList[railNum].OutputVol,
                                            designWindow.outputRailDataList[railNum].Lo,
                                            designWindow.outputRailDataList[railNum].SwitchingFreq,
                                            designWindow.outputRailDataList[railNum].icPara.PartName,
                                            designWindow.outputRailDataList[railNum].OutputCur,
                                            designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1,
                                            designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1,
                                            ControlTypeForBoostMode,
                                            designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                            designWindow.outputRailDataList[railNum].icPara.VsenseMaxLimit,
                                            designWindow.outputRailDataList[railNum].RPROG,
                                            designWindow.outputRailDataList[railNum].icPara.InductorCurrentLimit
                                )
                                );
                                break;
                        }
                    }
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        switch (designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType)
                        {
                            case 0:
                            case 2:
                                Ioa.Add(designCurvesFunc.CalcOutputCurrentLimitActualDCRBoost(
                                    i,
                                    designWindow.outputRailDataList[railNum].OutputVol,
                                    designWindow.outputRailDataList[railNum].SwitchingFreq,
                                    designWindow.outputRailDataList[railNum].SenseRs,
                                    designWindow.outputRailDataList[railNum].SenseRp,
                                    designWindow.outputRailDataList[railNum].SenseC,
                                    designWindow.outputRailDataList[railNum].NPh,
                                    designWindow.outputRailDataList[railNum].DCR,
                                    designWindow.outputRailDataList[railNum].Ilim,
                                    designWindow.outputRailDataList[railNum].icPara.PartName,
                                    designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                    designWindow.outputRailDataList[railNum].icPara.CurrentSenseDCPathGainKc,
                                    designWindow.outputRailDataList[railNum].SenseRsDC,
                                    designWindow.outputRailDataList[railNum].Lo,
                                    designWindow.outputRailDataList[railNum].OutputCur,
                                    designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1,
                                    designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1,
                                    ControlTypeForBoostMode
                                )
                                );
                                break;
                            case 1:
                            case 3:
                                Ioa.Add(designCurvesFunc.CalcOutputCurrentLimitActualRsenseBoost(
                                    i,
                                    designWindow.outputRailDataList[railNum].Ilim,
                                    designWindow.outputRailDataList[railNum].Rsense,
                                    designWindow.outputRailDataList[railNum].NPh,
                                    designWindow.outputRailDataList[railNum].OutputVol,
                                    designWindow.outputRailDataList[railNum].Lo,
                                    designWindow.outputRailDataList[railNum].SwitchingFreq,
                                    designWindow.outputRailDataList[railNum].icPara.PartName,
                                    designWindow.outputRailDataList[railNum].OutputCur,
                                    designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1,
                                    designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1,
                                    ControlTypeForBoostMode,
                                    designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                    designWindow.outputRailDataList[railNum].icPara.VsenseMaxLimit,
                                    designWindow.outputRailDataList[railNum].RPROG,
                                    designWindow.outputRailDataList[railNum].icPara.InductorCurrentLimit
                                )
                                );
                                break;
                        }
                    }
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        Ioi.Add(designWindow.outputRailDataList[railNum].OutputCur);
                    }
                    break;

                // Buck-Boost points switch between the buck and boost functions according to Vin.
                // In the argument position where the pure branches pass the rail's Ilim, they pass
                // VsenseMaxForBuckMode or VsenseMaxForBoostMode instead.
                case "Buck-Boost":
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        X.Add(i);
                        // The mode is decided afresh for each point in each sweep. The same Vin
                        // always gives the same mode, so Yic and Ioa switch functions at the same
                        // X.
                        string mode = GetModeToCalc(i, designWindow.outputRailDataList[railNum].OutputVol, railNum);
                        if (mode == "Buck")
                        {
                            switch (designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType)
                            {
                                case 0:
                                case 2:
                                    // VsenseMaxForBuckMode sits where the pure Buck branch passes
                                    // Ilim.
                                    Yic.Add(designCurvesFunc.CalcOutputCurrentLimitActualDCR(
                                        i,
                                        designWindow.outputRailDataList[railNum].OutputVol,
                                        designWindow.outputRailDataList[railNum].SwitchingFreq,
                                        designWindow.outputRailDataList[railNum].SenseRs,
                                        designWindow.outputRailDataList[railNum].SenseRp,
                                        designWindow.outputRailDataList[railNum].SenseC,
                                        designWindow.outputRailDataList[railNum].NPh,
                                        designWindow.outputRailDataList[railNum].DCR,
                                        VsenseMaxForBuckMode,
                                        designWindow.outputRailDataList[railNum].icPara.PartName,
                                        designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                        designWindow.outputRailDataList[railNum].icPara.CurrentSenseDCPathGainKc,
                                        designWindow.outputRailDataList[railNum].SenseRsDC,
                                        designWindow.outputRailDataList[railNum].Lo,
                                        ControlTypeForBuckMode,
                                        CanDoUltraLowDCRSensing
                                    )
                                    );
                                    break;
                                case 1:
                                case 3:
                                    Yic.Add(designCurvesFunc.CalcOutputCurrentLimitActualRsense(
                                        VsenseMaxForBuckMode,
                                        designWindow.outputRailDataList[railNum].Rsense,
                                        designWindow.outputRailDataList[railNum].NPh,
                                        i,
                                        designWindow.outputRailDataList[railNum].OutputVol,
                                        designWindow.outputRailDataList[railNum].Lo,
                                        designWindow.outputRailDataList[railNum].SwitchingFreq,
                                        designWindow.outputRailDataList[railNum].icPara.PartName,
                                        ControlTypeForBuckMode,
                                        designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                        designWindow.outputRailDataList[railNum].icPara.VsenseMaxLimit,
                                        designWindow.outputRailDataList[railNum].RPROG,
                                        designWindow.outputRailDataList[railNum].icPara.InductorCurrentLimit
                                    )
                                    );
                                    break;
                            }
                        }
                        else if (mode == "Boost")
                        {
                            switch (designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType)
                            {
                                case 0:
                                case 2:
                                    // Boost-mode points pass VsenseMaxForBoostMode and
                                    // ControlTypeForBoostMode.
                                    Yic.Add(designCurvesFunc.CalcILAvgAtOutputCurrentLimitActualDCRBoost(
                                        i,
                                        designWindow.outputRailDataList[railNum].OutputVol,
                                        designWindow.outputRailDataList[railNum].SwitchingFreq,
                                        designWindow.outputRailDataList[railNum].SenseRs,
                                        designWindow.outputRailDataList[railNum].SenseRp,
                                        designWindow.outputRailDataList[railNum].SenseC,
                                        designWindow.outputRailDataList[railNum].NPh,
                                        designWindow.outputRailDataList[railNum].DCR,
                                        VsenseMaxForBoostMode,
                                        designWindow.outputRailDataList[railNum].icPara.PartName,
                                        designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                        designWindow.outputRailDataList[railNum].icPara.CurrentSenseDCPathGainKc,
                                        designWindow.outputRailDataList[railNum].SenseRsDC,
                                        designWindow.outputRailDataList[railNum].Lo,
                                        designWindow.outputRailDataList[railNum].OutputCur,
                                        designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1,
                                        designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1,
                                        ControlTypeForBoostMode
                                    )
                                    );
                                    break;
                                case 1:
                                case 3:
                                    Yic.Add(designCurvesFunc.CalcILvgAtOutputCurrentLimitActualRsenseBoost(
                                        i,
                                        VsenseMaxForBoostMode,
                                        designWindow.outputRailDataList[railNum].Rsense,
                                        designWindow.outputRailDataList[railNum].NPh,
                                        designWindow.outputRailDataList[railNum].OutputVol,
                                        designWindow.outputRailDataList[railNum].Lo,
                                        designWindow.outputRailDataList[railNum].SwitchingFreq,
                                        designWindow.outputRailDataList[railNum].icPara.PartName,
                                        designWindow.outputRailDataList[railNum].OutputCur,
                                        designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1,
                                        designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1,
                                        ControlTypeForBoostMode,
                                        designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                        designWindow.outputRailDataList[railNum].icPara.VsenseMaxLimit,
                                        designWindow.outputRailDataList[railNum].RPROG,
                                        designWindow.outputRailDataList[railNum].icPara.InductorCurrentLimit
                                    )
                                    );
                                    break;
                            }
                        }
                    }
                    // The second sweep repeats the mode decisions for the output-limit list Ioa,
                    // keeping it aligned with X.
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        string mode = GetModeToCalc(i, designWindow.outputRailDataList[railNum].OutputVol, railNum);
                        if (mode == "Buck")
                        {
                            switch (designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType)
                            {
                                case 0:
                                case 2:
                                    Ioa.Add(designCurvesFunc.CalcOutputCurrentLimitActualDCR(
                                        i,
                                        designWindow.outputRailDataList[railNum].OutputVol,
                                        designWindow.outputRailDataList[railNum].SwitchingFreq,
                                        designWindow.outputRailDataList[railNum].SenseRs,
                                        designWindow.outputRailDataList[railNum].SenseRp,
                                        designWindow.outputRailDataList[railNum].SenseC,
                                        designWindow.outputRailDataList[railNum].NPh,
                                        designWindow.outputRailDataList[railNum].DCR,
                                        VsenseMaxForBuckMode,
                                        designWindow.outputRailDataList[railNum].icPara.PartName,
                                        designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                        designWindow.outputRailDataList[railNum].icPara.CurrentSenseDCPathGainKc,
                                        designWindow.outputRailDataList[railNum].SenseRsDC,
                                        designWindow.outputRailDataList[railNum].Lo,
                                        ControlTypeForBuckMode,
                                        CanDoUltraLowDCRSensing
                                    )
                                    );
                                    break;
                                case 1:
                                case 3:
                                    Ioa.Add(designCurvesFunc.CalcOutputCurrentLimitActualRsense(
                                        VsenseMaxForBuckMode,
                                        designWindow.outputRailDataList[railNum].Rsense,
                                        designWindow.outputRailDataList[railNum].NPh,
                                        i,
                                        designWindow.outputRailDataList[railNum].OutputVol,
                                        designWindow.outputRailDataList[railNum].Lo,
                                        designWindow.outputRailDataList[railNum].SwitchingFreq,
                                        designWindow.outputRailDataList[railNum].icPara.PartName,
                                        ControlTypeForBuckMode,
                                        designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                        designWindow.outputRailDataList[railNum].icPara.VsenseMaxLimit,
                                        designWindow.outputRailDataList[railNum].RPROG,
                                        designWindow.outputRailDataList[railNum].icPara.InductorCurrentLimit
                                    )
                                    );
                                    break;
                            }
                        }
                        else if (mode == "Boost")
                        {
                            switch (designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType)
                            {
                                case 0:
                                case 2:
                                    Ioa.Add(designCurvesFunc.CalcOutputCurrentLimitActualDCRBoost(
                                        i,
                                        designWindow.outputRailDataList[railNum].OutputVol,
                                        designWindow.outputRailDataList[railNum].SwitchingFreq,
                                        designWindow.outputRailDataList[railNum].SenseRs,
                                        designWindow.outputRailDataList[railNum].SenseRp,
                                        designWindow.outputRailDataList[railNum].SenseC,
                                        designWindow.outputRailDataList[railNum].NPh,
                                        designWindow.outputRailDataList[railNum].DCR,
                                        VsenseMaxForBoostMode,
                                        designWindow.outputRailDataList[railNum].icPara.PartName,
                                        designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                        designWindow.outputRailDataList[railNum].icPara.CurrentSenseDCPathGainKc,
                                        designWindow.outputRailDataList[railNum].SenseRsDC,
                                        designWindow.outputRailDataList[railNum].Lo,
                                        designWindow.outputRailDataList[railNum].OutputCur,
                                        designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1,
                                        designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1,
                                        ControlTypeForBoostMode
                                    )
                                    );
                                    break;
                                case 1:
                                case 3:
                                    Ioa.Add(designCurvesFunc.CalcOutputCurrentLimitActualRsenseBoost(
                                        i,
                                        VsenseMaxForBoostMode,
                                        designWindow.outputRailDataList[railNum].Rsense,
                                        designWindow.outputRailDataList[railNum].NPh,
                                        designWindow.outputRailDataList[railNum].OutputVol,
                                        designWindow.outputRailDataList[railNum].Lo,
                                        designWindow.outputRailDataList[railNum].SwitchingFreq,
                                        designWindow.outputRailDataList[railNum].icPara.PartName,
                                        designWindow.outputRailDataList[railNum].OutputCur,
                                        designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1,
                                        designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1,
                                        ControlTypeForBoostMode,
                                        designWindow.outputRailDataList[railNum].CurrentSensingConfigurationType,
                                        designWindow.outputRailDataList[railNum].icPara.VsenseMaxLimit,
                                        designWindow.outputRailDataList[railNum].RPROG,
                                        designWindow.outputRailDataList[railNum].icPara.InductorCurrentLimit
                                    )
                                    );
                                    break;
                            }
                        }
                    }
                    // Both modes append the same OutputCur value, so Ioi stays flat across the
                    // buck-to-boost crossover.
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        string mode = GetModeToCalc(i, designWindow.outputRailDataList[railNum].OutputVol, railNum);
                        if (mode == "Buck")
                        {
                            Ioi.Add(designWindow.outputRailDataList[railNum].OutputCur);
                        }
                        else if (mode == "Boost")
                        {
                            Ioi.Add(designWindow.outputRailDataList[railNum].OutputCur);
                        }
                    }
                    break;
            }
            // Summary: Binds the calculated data points to the series of the 'currentLimitvsVinChart'.
            this.currentLimitvsVinChart.Series[0].Points.DataBindXY(X, Yic);
            this.currentLimitvsVinChart.Series[1].Points.DataBindXY(X, Ioa);
            this.currentLimitvsVinChart.Series[2].Points.DataBindXY(X, Ioi);
            // The marker indices here are one lower than on the inductor chart because this chart
            // has three data series: VinD at 3 and the VBB pair at 4 and 5.
            int idx;
            if (partTopology == "Boost" || partTopology == "Buck-Boost")
            {
                this.currentLimitvsVinChart.Series[3].Points.DataBindXY(VinD_V, VinD_I);
                idx = 4;
            }
            else
            {
                idx = 3;
            }

            if (partTopology == "Buck-Boost")
            {
                this.currentLimitvsVinChart.Series[idx].Points.DataBindXY(VBB_Thresh_Low_V, VBB_Thresh_Low_I);
                this.currentLimitvsVinChart.Series[idx+1].Points.DataBindXY(VBB_Thresh_High_V, VBB_Thresh_High_I);
            }

            // Summary: Determines the range of timepoints differnce between X axis and sets iteration interval for X axis.
            currentLimitvsVinChart.ChartAreas[0].AxisX.IsMarginVisible = true;
            // Uses the same X-axis rule as the inductor chart: widen by 10% when the spread is 1 V
            // or less, otherwise snap to whole volts.
            if (X.Max() - X.Min() <= 1)
            {
                // Summary: If range of time is less than 1 then set extra range of x axis before setting deafult.
                currentLimitvsVinChart.ChartAreas[0].AxisX.Minimum = designWindow.outputRailDataList[railNum].MinVin - 0.1 * designWindow.outputRailDataList[railNum].MinVin;
                currentLimitvsVinChart.ChartAreas[0].AxisX.Maximum = designWindow.outputRailDataList[railNum].MaxVin + 0.1 * designWindow.outputRailDataList[railNum].MaxVin;
                double interval1 = ((currentLimitvsVinChart.ChartAreas[0].AxisX.Maximum - currentLimitvsVinChart.ChartAreas[0].AxisX.Minimum) / 10);

                // Summary: X axis interval is set to be equal to 10% of the difference of mininum end maximum values of X axis points.
                currentLimitvsVinChart.ChartAreas[0].AxisX.Interval = interval1;

            }
            else
            {
                // Summary: Else set minimum, maximum and interval of X axis from the data points.
                double xMax = Math.Ceiling(X.Max());
                double xMin = Math.Floor(X.Min());
                double setInterval = Math.Ceiling((xMax - xMin) / 10);
                currentLimitvsVinChart.ChartAreas[0].AxisX.Minimum = xMin;
                currentLimitvsVinChart.ChartAreas[0].AxisX.Maximum = xMax;
                currentLimitvsVinChart.ChartAreas[0].AxisX.Interval = setInterval;
                currentLimitvsVinChart.ChartAreas[0].AxisX.MinorGrid.Enabled = true;
                currentLimitvsVinChart.ChartAreas[0].AxisX.MinorGrid.Interval = setInterval/2;
                currentLimitvsVinChart.ChartAreas[0].AxisX.MinorGrid.LineColor = currentLimitvsVinChart.ChartAreas[0].AxisX.MajorGrid.LineColor;
            }


            // Summary: Determines the range of Y axis data points and sets iteration interval for Y axis.
            double yMax1 = Math.Ceiling(Yic.Max());
            // The Y axis must show all three series, so its limits are the rounded maximum and
            // minimum taken over Yic, Ioa and Ioi together.
            double yMax2 = Math.Ceiling(Ioa.Max());
            double yMax3 = Math.Ceiling(Ioi.Max());
            double yMax = Math.Max(yMax1, yMax2);
            yMax = Math.Max(yMax, yMax3);
            double yMin1 = Math.Floor(Yic.Min());
            double yMin2 = Math.Floor(Ioa.Min());
            double yMin3 = Math.Floor(Ioi.Min());
            double yMin = Math.Min(yMin1, yMin2);
            yMin = Math.Min(yMin, yMin3);
            // For example, series maxima of 11.2, 9.8 and 8 A give a yMax of 12, and minima of
            // 7.4, 6.1 and 8 A give a yMin of 6, so the interval is (12 - 6) / 10 = 0.6 A. The
            // extra Ceiling and Floor leave these already whole values unchanged.
            double setYInterval = (Math.Ceiling(yMax) - Math.Floor(yMin)) / 10;
            currentLimitvsVinChart.ChartAreas[0].AxisY.Maximum = yMax;
            currentLimitvsVinChart.ChartAreas[0].AxisY.Minimum = yMin;
            currentLimitvsVinChart.ChartAreas[0].AxisY.Interval = setYInterval;
        }


        // Summary: Calculates and sets DesignCurves Window ICinRMSvsVin Chart.
        private void UpdateICinRMSvsVinCurve()
        {
            // Summary: List of type double to store X axis data points.
            List<double> X = new List<double>();
            // Summary: List of type double to store Y axis data points.
            List<double> Y = new List<double>();
            // Fills the input capacitor RMS chart for the selected rail. Buck-mode points use a
            // function that takes the whole rail list when the design has more than one rail.
            string partTop = partTopology;
            switch (partTop)
            {
                case "Buck":
                    // With one rail, CalcIinRMS gets that rail's own values; with several rails,
                    // CalcIinRMS2 receives the swept Vin and the entire rail list.
                    if (designWindow.outputRailDataList.Count() == 1)
                    {
                        for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                        {
                            // Summary: Adds i to list 'X'.
                            X.Add(i);
                            // Summary: Add Value of ICin_RMS to 'Y'. 
                            Y.Add(designCurvesFunc.CalcIinRMS(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh));
                        }
                    }
                    else if (designWindow.outputRailDataList.Count() > 1)
                    {
                        for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                        {
                            // Summary: Adds i to list 'X'.
                            X.Add(i);
                            // Summary: Add Value of ICin_RMS to 'Y'. 
                            Y.Add(designCurvesFunc.CalcIinRMS2(i, designWindow.outputRailDataList));
                        }
                    }
                    break;

                case "Boost":
                    // Boost parts always use CalcIinRMSBoost with this rail's values, whatever the
                    // rail count.
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        // Summary: Adds i to list 'X'.
                        X.Add(i);
                        // Summary: Add Value of ICin_RMS to 'Y'. 
                        Y.Add(designCurvesFunc.CalcIinRMSBoost(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1));
                    }
                    break;

                case "Buck-Boost":
                    if (designWindow.outputRailDataList.Count() == 1)
                    {
                        for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                        {
                            // Summary: Adds i to list 'X'.
                            X.Add(i);
                            string mode = GetModeToCalc(i, designWindow.outputRailDataList[railNum].OutputVol, railNum);
                            if (mode == "Buck")
                            {
                                // Summary: Add Value of ICin_RMS to 'Y'. 
                                Y.Add(designCurvesFunc.CalcIinRMS(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh));
                            }
                            else if (mode == "Boost")
                            {
                                Y.Add(designCurvesFunc.CalcIinRMSBoost(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1));
                            }
                        }
                    }
                    else if (designWindow.outputRailDataList.Count() > 1)
                    {
                        for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                        {
                            // Summary: Adds i to list 'X'.
                            X.Add(i);
                            string mode = GetModeToCalc(i, designWindow.outputRailDataList[railNum].OutputVol, railNum);
                            // In a multi-rail Buck-Boost design only buck-mode points use the
                            // whole-list function; boost-mode points still use this rail's values.
                            if (mode == "Buck")
                            {
                                // Summary: Add Value of ICin_RMS to 'Y'. 
                                Y.Add(designCurvesFunc.CalcIinRMS2(i, designWindow.outputRailDataList));
                            }
                            else if (mode == "Boost")
                            {
                                Y.Add(designCurvesFunc.CalcIinRMSBoost(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].OutputCur, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsControlStage1, designWindow.outputRailDataList[railNum].lossEstimateCtrl.RdsSyncStage1));
                            }
                        }
                    }
                    break;
            }
            // Summary: Binds the calculated data points to the series of the 'iCinRMSvsVinChart'.
            this.iCinRMSvsVinChart.Series[0].Points.DataBindXY(X, Y);
            // The markers are bound at fixed indices 1 to 3, which holds because InitializeCharts
            // added them to this chart in that order after the single data series.
            if (partTopology == "Boost" || partTopology == "Buck-Boost")
            {
                this.iCinRMSvsVinChart.Series[1].Points.DataBindXY(VinD_V, VinD_I);
            }
            if (partTopology == "Buck-Boost")
            {
                this.iCinRMSvsVinChart.Series[2].Points.DataBindXY(VBB_Thresh_Low_V, VBB_Thresh_Low_I);
                this.iCinRMSvsVinChart.Series[3].Points.DataBindXY(VBB_Thresh_High_V, VBB_Thresh_High_I);
            }

            // Summary: Determines the range of timepoints differnce between X axis and sets iteration interval for X axis.
            iCinRMSvsVinChart.ChartAreas[0].AxisX.IsMarginVisible = true;
            // The X and Y axes are scaled by the same rules as the inductor chart, with the Y
            // limits taken from the single data series.
            if (X.Max() - X.Min() <= 1)
            {
                // Summary: If range of time is less than 1 then set extra range of x axis before setting deafult.
                iCinRMSvsVinChart.ChartAreas[0].AxisX.Minimum = designWindow.outputRailDataList[railNum].MinVin - 0.1 * designWindow.outputRailDataList[railNum].MinVin;
                iCinRMSvsVinChart.ChartAreas[0].AxisX.Maximum = designWindow.outputRailDataList[railNum].MaxVin + 0.1 * designWindow.outputRailDataList[railNum].MaxVin;
                double interval1 = ((iCinRMSvsVinChart.ChartAreas[0].AxisX.Maximum - iCinRMSvsVinChart.ChartAreas[0].AxisX.Minimum) / 10);
                // Summary: X axis interval is set to be equal to 10% of the difference of mininum end maximum values of X axis points.
                iCinRMSvsVinChart.ChartAreas[0].AxisX.Interval = interval1;

            }
            else
            {
                // Summary: Else set minimum, maximum and interval of X axis from the data points.
                double xMax = Math.Ceiling(X.Max());
                double xMin = Math.Floor(X.Min());
                double setInterval = Math.Ceiling((xMax - xMin) / 10);
                iCinRMSvsVinChart.ChartAreas[0].AxisX.Minimum = xMin;
                iCinRMSvsVinChart.ChartAreas[0].AxisX.Maximum = xMax;
                iCinRMSvsVinChart.ChartAreas[0].AxisX.Interval = setInterval;
                iCinRMSvsVinChart.ChartAreas[0].AxisX.MinorGrid.Enabled = true;
                iCinRMSvsVinChart.ChartAreas[0].AxisX.MinorGrid.Interval = setInterval / 2;
                iCinRMSvsVinChart.ChartAreas[0].AxisX.MinorGrid.LineColor = iCinRMSvsVinChart.ChartAreas[0].AxisX.MajorGrid.LineColor;
            }

            // Summary: Determines the range of Y axis data points and sets iteration interval for Y axis.
            double setYInterval = (Math.Ceiling(Y.Max()) - Math.Floor(Y.Min()))/10;
            // For example, RMS values from 1.3 A to 4.6 A give an axis from 1 A to 5 A in 0.4 A
            // steps.
            iCinRMSvsVinChart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(Y.Max());
            iCinRMSvsVinChart.ChartAreas[0].AxisY.Minimum = Math.Floor(Y.Min());
            iCinRMSvsVinChart.ChartAreas[0].AxisY.Interval = setYInterval;
        }

        // Summary: Calculates and sets DesignCurves Window ICoutRMSvsVin Chart.
        private void UpdateICoutRMSvsVinCurve()
        {
            // Summary: List of type double to store X axis data points.
            List<double> X = new List<double>();
            // Summary: List of type double to store Y axis data points.
            List<double> Y = new List<double>();
            // Fills the output capacitor RMS chart. Buck points use CalcIoutRMS, which takes no
            // output current, while boost points use CalcIoutRMSBoost2 with the whole rail list
            // and this rail's output current.
            string partTop = partTopology;
            switch (partTop)
            {
                case "Buck":
                    // Summary: Loops through all X points
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        // Summary: Adds i to list 'X'.
                        X.Add(i);
                        // Summary: Add Value of ICout_RMS to 'Y'. 
                        Y.Add(designCurvesFunc.CalcIoutRMS(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh));
                    }
                    break;

                case "Boost":
                    // Summary: Loops through all X points
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        // Summary: Adds i to list 'X'.
                        X.Add(i);
                        // Summary: Add Value of ICout_RMS to 'Y'. 
                        Y.Add(designCurvesFunc.CalcIoutRMSBoost2(i, designWindow.outputRailDataList, designWindow.outputRailDataList[railNum].OutputCur));
                    }
                    break;

                case "Buck-Boost":
                    // Summary: Loops through all X points
                    for (double i = designWindow.outputRailDataList[railNum].MinVin; i <= designWindow.outputRailDataList[railNum].MaxVin; i = i + designWindow.outputRailDataList[railNum].MaxVin / 100)
                    {
                        // Summary: Adds i to list 'X'.
                        X.Add(i);                        
                        // The mode is chosen per point, so a Buck-Boost curve changes formula
                        // where Vin crosses the output voltage and can show a step there.
                        string mode = GetModeToCalc(i, designWindow.outputRailDataList[railNum].OutputVol, railNum);
                        if (mode == "Buck")
                        {
                            // Summary: Add Value of ICout_RMS to 'Y'. 
                            Y.Add(designCurvesFunc.CalcIoutRMS(i, designWindow.outputRailDataList[railNum].OutputVol, designWindow.outputRailDataList[railNum].Lo, designWindow.outputRailDataList[railNum].SwitchingFreq, designWindow.outputRailDataList[railNum].NPh));
                        }
                        else if (mode == "Boost")
                        {
                            Y.Add(designCurvesFunc.CalcIoutRMSBoost2(i, designWindow.outputRailDataList, designWindow.outputRailDataList[railNum].OutputCur));
                        }
                    }
                    break;
            }
            // Summary: Binds the calculated data points to the series of the 'iCoutRMSvsVinChart'.
            this.iCoutRMSvsVinChart.Series[0].Points.DataBindXY(X, Y);
            // Uses the same fixed marker indices as the input capacitor chart: VinD at 1 and the
            // VBB pair at 2 and 3.
            if (partTopology == "Boost" || partTopology == "Buck-Boost")
            {
                this.iCoutRMSvsVinChart.Series[1].Points.DataBindXY(VinD_V, VinD_I);
            }

            if (partTopology == "Buck-Boost")
            {
                this.iCoutRMSvsVinChart.Series[2].Points.DataBindXY(VBB_Thresh_Low_V, VBB_Thresh_Low_I);
                this.iCoutRMSvsVinChart.Series[3].Points.DataBindXY(VBB_Thresh_High_V, VBB_Thresh_High_I);
            }

            // Summary: Determines the range of timepoints differnce between X axis and sets iteration interval for X axis.
            iCoutRMSvsVinChart.ChartAreas[0].AxisX.IsMarginVisible = true;
            if (X.Max() - X.Min() <= 1)
            {
                // Summary: If range of time is less than 1 then set extra range of x axis before setting deafult.
                iCoutRMSvsVinChart.ChartAreas[0].AxisX.Minimum = designWindow.outputRailDataList[railNum].MinVin - 0.1 * designWindow.outputRailDataList[railNum].MinVin;
                iCoutRMSvsVinChart.ChartAreas[0].AxisX.Maximum = designWindow.outputRailDataList[railNum].MaxVin + 0.1 * designWindow.outputRailDataList[railNum].MaxVin;
                double interval1 = ((iCoutRMSvsVinChart.ChartAreas[0].AxisX.Maximum - iCoutRMSvsVinChart.ChartAreas[0].AxisX.Minimum) / 10);
                
                // Summary: X axis interval is set to be equal to 10% of the difference of mininum end maximum values of X axis points.
                iCoutRMSvsVinChart.ChartAreas[0].AxisX.Interval = interval1;

            }
            else
            {
                // Summary: Else set minimum, maximum and interval of X axis from the data points.
                double xMax = Math.Ceiling(X.Max());
                double xMin = Math.Floor(X.Min());
                double setInterval = Math.Ceiling((xMax - xMin) / 10);
                iCoutRMSvsVinChart.ChartAreas[0].AxisX.Minimum = xMin;
                iCoutRMSvsVinChart.ChartAreas[0].AxisX.Maximum = xMax;
                iCoutRMSvsVinChart.ChartAreas[0].AxisX.Interval = setInterval;
                iCoutRMSvsVinChart.ChartAreas[0].AxisX.MinorGrid.Enabled = true;
                iCoutRMSvsVinChart.ChartAreas[0].AxisX.MinorGrid.Interval = setInterval / 2;
                iCoutRMSvsVinChart.ChartAreas[0].AxisX.MinorGrid.LineColor = iCoutRMSvsVinChart.ChartAreas[0].AxisX.MajorGrid.LineColor;
            }

            // Summary: Determines the range of Y axis data points and sets iteration interval for Y axis.
            double setYInterval = (Math.Ceiling(Y.Max()) - Math.Floor(Y.Min()))/10;
            // The Y axis runs from the floor of the smallest RMS value to the ceiling of the
            // largest, divided into ten steps.
            iCoutRMSvsVinChart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(Y.Max());
            iCoutRMSvsVinChart.ChartAreas[0].AxisY.Minimum = Math.Floor(Y.Min());
            iCoutRMSvsVinChart.ChartAreas[0].AxisY.Interval = setYInterval;
        }

        // Summary: Checks if Vin parameters are entered in an incorrect order or the Vin range is zero.
        private bool CheckVinParametersEnteredIncorrect()
        {
            // Returns true unless MinVin ≤ NomVin ≤ MaxVin holds with MinVin ≠ MaxVin, and only
            // for the rail in railNum. For example, 5, 12, 20 V passes, and 5, 5, 20 V passes
            // because a nominal equal to a bound is allowed. 12, 5, 20 V fails, and 10, 10, 10 V
            // fails because the range is zero.
            bool flag = false;
            double vinMin = designWindow.outputRailDataList[railNum].MinVin;
            double vinNom = designWindow.outputRailDataList[railNum].NomVin;
            double vinMax = designWindow.outputRailDataList[railNum].MaxVin;
            // Taken together, the seven tests are equivalent to MinVin > NomVin, NomVin > MaxVin,
            // or MinVin == MaxVin.
            if (vinMin > vinNom || vinMin > vinMax || vinNom < vinMin || vinNom > vinMax || vinMax < vinMin || vinMax < vinNom || vinMin == vinMax)
            {
                flag = true;
            }
            return flag;
        }

        // Summary: To get a refrence of IC parametrs from current IC in check.
        private System.Linq.IQueryable<IcParameter> GetIcParameters(PrideDor prideDor, string PartName)
        {
            // Returns a deferred query, so nothing is read until the caller enumerates it. In this
            // class each call is followed by First before the context is disposed.
            return prideDor.IcParameters.Where(Part => Part.PartName == PartName);
        }

        /// <summary>
        /// A deferred query on PartLists, matched exactly on part name; GetPartInfo uses the first
        /// match.
        /// </summary>
        private System.Linq.IQueryable<PartList> GetPartList(PrideDor prideDor, string PartName)
        {
            return prideDor.PartLists.Where(Part => Part.PartName == PartName);
        }

        // Summary: To get a refrence of internal comp. params from current IC in check.
        public System.Linq.IQueryable<InternalComponent> GetIntComp(PrideDor prideDor, string partName)
        {
            // Summary: From the table 'InternalComponents' entities where Part.PartName is equal to given partName are selected.
            // Parameter: (PrideDor prideDor) To get a refrence of PrideDor Entity Data Model.
            // Return: IQueryable<InternalComponent> The matching internal components.
            return prideDor.InternalComponents.Where(Part => Part.PartName == partName);
        }

        /// <summary>
        /// Runs when the window starts closing. Clearing windowIsOpen undoes the true set at the
        /// end of the main constructor.
        /// </summary>
        private void designCurves_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            windowIsOpen = false;
        }

    }
}
