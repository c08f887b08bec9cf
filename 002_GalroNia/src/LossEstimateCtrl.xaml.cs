/*
 * Wires the loss-estimation control to its template once WPF applies it. It looks up dozens of
 * named parts from the template and stores most of them in fields, so the event handlers attached
 * here can reach them later. It also sets DataContexts, either to the rail's outputRailData or to
 * the control itself, and attaches handlers for the charts, buttons, text boxes, slider and freeze
 * checkbox. Last, it hides, shows and relabels sections from partTopology, partType, the
 * integrated-MOSFET and integrated-inductor flags, the core coefficients, hasExtvcc and
 * isSynchronous. Those fields must already hold their values, because each one is read only once,
 * here.
 */
#region References

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Documents;
using System.Data.SqlServerCe;
using System.Numerics;
using MathNet.Numerics.Statistics;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
#endregion

namespace GalroNia
{
    //========The Control for Loss Estimation =======================================================

    public partial class LossEstimateCtrl : Control
    {
        //==============Get Visual Objects ===================
        public override void OnApplyTemplate()
        {
            // The base template handling runs first. Every lookup below then runs against the
            // template WPF has just applied to this control.
            base.OnApplyTemplate();

            // Create design parameter specs
            Grid grid = Template.FindName("DesignSpecsAndComponentsGrid", this) as Grid;
            // This display is built in code rather than taken from the template. It gets the rail
            // data, the owning design window and icAbsMax, and goes into row 0 of the design-specs
            // grid. Every lookup in this method uses an "as" cast. If a named part is missing from
            // the template, the cast yields null and the next member access throws a
            // NullReferenceException, so each named part must exist.
            OutputRailDataDisplay odd = new OutputRailDataDisplay(outputRailData, designWindow,icAbsMax);
            grid.Children.Add(odd);
            // The DataContext is the same outputRailData instance passed to the constructor, so
            // bindings inside the display resolve against that rail.
            odd.DataContext = outputRailData;
            Grid.SetRow(odd, 0);
            // The created display is kept in a field so the control can reach it after this method
            // returns.
            outputRailDataDisplay = odd;

            // Create BOM data display
            outputRailDataDisplayComponentL = Template.FindName("outputRailDataDisplayComponentL", this) as OutputRailDataDisplayComponentL;
            // The BOM display shares the rail's data as its binding source.
            outputRailDataDisplayComponentL.DataContext = outputRailData;
            // The BOM display also receives the design window's list of every output rail, not
            // just this one.
            outputRailDataDisplayComponentL.OutputRailDataList = designWindow.outputRailDataList;

            //Add LossBreakdown Pie chart
            LossBreakDownChart2 = Template.FindName("LossBreakDownChart2", this) as Chart;

            //Isolate from the appearance
            LossBreakDownSeries = Template.FindName("LossBreakDownSeries", this) as PieSeries;
            LossBreakDownSeries.Title = " Loss Breakdown  ";
            // FindResource throws when the key is not found, so myPieChartPalette must be defined
            // in a resource scope this control can reach.
            myPieChartPalette = FindResource("myPieChartPalette")as ResourceDictionaryCollection;
            // The same palette object is stored in a field and applied to the pie series.
            LossBreakDownSeries.Palette = myPieChartPalette;
            
     
            //Add Efficiency Chart
            EfficiencyChart2 = Template.FindName("EfficiencyChart2", this) as Chart;

            //====Add mouse event handlers to allow freezing curves======
            EfficiencyChart2.MouseMove += new MouseEventHandler(EfficiencyChart2_MouseMove);
            // The efficiency chart gets three mouse handlers: move, double click and right-button
            // release.
            EfficiencyChart2.MouseDoubleClick += new MouseButtonEventHandler(EfficiencyChart2_MouseDoubleClick);
            EfficiencyChart2.MouseRightButtonUp += new MouseButtonEventHandler(EfficiencyChart2_MouseRightButtonUp);
            //============================================================

            LoadAxis = Template.FindName("LoadAxis", this) as LinearAxis;
            // Efficiency and power loss get separate Y axes, both sharing LoadAxis as their X
            // axis.
            EffAxis = Template.FindName("EffAxis", this) as LinearAxis;
            PLossAxis = Template.FindName("PLossAxis", this) as LinearAxis;
            //Reset this Axis scale; otherwise it may be messed up by the freeze axis scale
            LoadAxis.Minimum = 0.0;
            LoadAxis.Maximum = 0.0;           
            // All three of Minimum, Maximum and Interval are set to 0.0. The freeze chart's load
            // axis and both cross-hair X axes below get the same three-value reset.
            LoadAxis.Interval = 0.0;
 
            EfficiencySeries = Template.FindName("EfficiencySeries", this) as LineSeries;
            PLossSeries = Template.FindName("PLossSeries", this) as LineSeries;

            // These series titles are the legend text. The power-loss series on the next line
            // follows the same pattern.
            EfficiencySeries.Title = " Efficiency  ";
            PLossSeries.Title = " Power Loss  ";

            //Freeze Efficiency Curve
            FreezeEfficiencyChart2 = Template.FindName("FreezeEfficiencyChart2", this) as Chart;
            // The freeze chart mirrors the main efficiency chart: its own load axis, efficiency
            // axis, power-loss axis and two line series. It needs its own references because its
            // axis limits and items are set independently of the live chart.
            FreezeLoadAxis = Template.FindName("FreezeLoadAxis", this) as LinearAxis;
            FreezeEffAxis = Template.FindName("FreezeEffAxis", this) as LinearAxis;
            FreezePLossAxis = Template.FindName("FreezePLossAxis", this) as LinearAxis;
            // This is the same zero reset as LoadAxis, so the freeze chart's load axis starts from
            // the same state.
            FreezeLoadAxis.Minimum = 0.0;
            FreezeLoadAxis.Maximum = 0.0;
            FreezeLoadAxis.Interval = 0.0;

            FreezeEfficiencySeries = Template.FindName("FreezeEfficiencySeries", this) as LineSeries;
            FreezePLossSeries = Template.FindName("FreezePLossSeries", this) as LineSeries;
         
            //Add the cross hair charts and their axes
            EfficiencyCrossHairYChart = Template.FindName("EfficiencyCrossHairYChart", this) as Chart;
            // The Y cross-hair chart has the same three-axis layout as the efficiency chart: a
            // load axis plus efficiency and power-loss axes.
            XyAxis = Template.FindName("XyAxis", this) as LinearAxis;
            Y1Axis = Template.FindName("Y1Axis", this) as LinearAxis;
            Y2Axis = Template.FindName("Y2Axis", this) as LinearAxis;
            XyAxis.Minimum = 0.0;
            XyAxis.Maximum = 0.0;
            XyAxis.Interval = 0.0;

            Y1Series = Template.FindName("Y1Series", this) as LineSeries;
            Y2Series = Template.FindName("Y2Series", this) as LineSeries;

            // The X cross-hair chart repeats that layout with its own axes and two series.
            EfficiencyCrossHairXChart = Template.FindName("EfficiencyCrossHairXChart", this) as Chart;
            XxAxis = Template.FindName("XxAxis", this) as LinearAxis;
            X1Axis = Template.FindName("X1Axis", this) as LinearAxis;
            X2Axis = Template.FindName("X2Axis", this) as LinearAxis;
            XxAxis.Minimum = 0.0;
            XxAxis.Maximum = 0.0;
            XxAxis.Interval = 0.0;

            X1Series = Template.FindName("X1Series", this) as LineSeries;
            X2Series = Template.FindName("X2Series", this) as LineSeries;

            // To make empty cross hair at the start-up
            Y1Series.ItemsSource = emptySeries;
            // All four cross-hair series share the single emptySeries object as their ItemsSource.
            Y2Series.ItemsSource = emptySeries;

            X1Series.ItemsSource = emptySeries;
            X2Series.ItemsSource = emptySeries;

            // To make empty freeze curves at the start-up
            FreezeEfficiencySeries.ItemsSource = emptySeries;
            // The freeze series also start on emptySeries, so the freeze chart is blank until
            // something replaces its ItemsSource.
            FreezePLossSeries.ItemsSource = emptySeries;

            // The chart title is built from the rail number. For example, RailNumber 2 gives "Rail
            // #2  Efficiency & Power Loss", with two spaces after the number.
            String Eff_vs_Iload_chartTitle = "Rail #" + System.Convert.ToString(outputRailData.RailNumber) + "  Efficiency & Power Loss";
            String LoadAxisTitle = "Load Current (A)";
            String EffAxisTitle = "Efficiency (%)";
            String PLossAxisTitle = "Power Loss (W)";

            // For example, RailNumber 1 and OutputVol 1.2 give "Rail #1 (1.2V) Power Loss
            // Breakdown (Full Load)". Convert.ToString formats the voltage with the current
            // culture, so some locales show a comma as the decimal separator.
            String bkDownChartTitle = "Rail #" + System.Convert.ToString(outputRailData.RailNumber) + " (" + System.Convert.ToString(outputRailData.OutputVol) + "V) Power Loss Breakdown (Full Load)";
            LossBreakDownChart2.Title = bkDownChartTitle;

            // The same title and three axis titles are applied below to the live chart, the freeze
            // chart and both cross-hair charts, so all four read alike.
            EfficiencyChart2.Title = Eff_vs_Iload_chartTitle;
            LoadAxis.Title = LoadAxisTitle;
            EffAxis.Title = EffAxisTitle;
            PLossAxis.Title = PLossAxisTitle;

            FreezeEfficiencyChart2.Title = Eff_vs_Iload_chartTitle;
            FreezeLoadAxis.Title = LoadAxisTitle;
            FreezeEffAxis.Title = EffAxisTitle;
            FreezePLossAxis.Title = PLossAxisTitle;

            // The Y cross-hair chart's three axes map to load, efficiency and power loss in the
            // same order as the main chart.
            EfficiencyCrossHairYChart.Title = Eff_vs_Iload_chartTitle;  // Use the Eff_vs_I title
            XyAxis.Title = LoadAxisTitle;
            Y1Axis.Title = EffAxisTitle;
            Y2Axis.Title = PLossAxisTitle;

            // The X cross-hair chart gets the same title and axis titles.
            EfficiencyCrossHairXChart.Title = Eff_vs_Iload_chartTitle;  // Use the Eff_vs_I title
            XxAxis.Title = LoadAxisTitle;
            X1Axis.Title = EffAxisTitle;
            X2Axis.Title = PLossAxisTitle;

            
            // The print and save buttons for the efficiency chart are wired here. The button
            // references are local, so only the Click handlers keep a link to them.
            Button plot_print_buttong = Template.FindName("butPrintEfficiencyChart", this) as Button;
            plot_print_buttong.Click += new RoutedEventHandler(butPrintEfficiencyChart_Click);


            Button plot_save_buttong = Template.FindName("butSaveEfficiencyChartImage", this) as Button;
            plot_save_buttong.Click += new RoutedEventHandler(butSaveEfficiencyChartImage_Click);

             // The efficiency chart's data grid is stored in a field so the chart handlers can
             // reach it later.
             efficiencyChartDataGrid = Template.FindName("EfficiencyChartDataGrid", this) as Grid;

   
            // The loss-breakdown chart gets its own print and save handlers.
            Button loss_print_buttong = Template.FindName("butPrintLossBreakdownChart", this) as Button;
            loss_print_buttong.Click += new RoutedEventHandler(butPrintLossBreakdownChart_Click);

            Button loss_save_buttong = Template.FindName("butSaveLossBreakdownChartImage", this) as Button;
            loss_save_buttong.Click += new RoutedEventHandler(butSaveLossBreakdownChartImage_Click);
            // The loss-breakdown data grid is kept in a field, like the efficiency one.
            lossBreakdownChartDataGrid = Template.FindName("LossBreakdownChartDataGrid", this) as Grid;

            //Hide data export feature from regular CAD
            Button exportData_button = Template.FindName("ExportEfficiencyData", this) as Button;
            // The export handler is attached whatever the release type; only the button's
            // visibility depends on it.
            exportData_button.Click += new RoutedEventHandler(butExportEfficiencyData_Click);
            // ReleaseType is read once from application settings. It is reused further down to
            // decide whether the loss breakdown chart stays visible when MOSFETs are integrated.
            String releaseType2 = Properties.Settings.Default.ReleaseType;
            // The comparison is exact and case-sensitive, and only Visible is ever assigned here.
            // For any other release type the button keeps whatever visibility the template gives
            // it.
            if(releaseType2 == "FAE" || releaseType2 == "Factory")
            exportData_button.Visibility = Visibility.Visible;


            // These group boxes are stored in fields so the topology, integration and synchronous
            // checks below can hide them or change their headers.
            controlMOSParaGridGroupBoxStage1 = Template.FindName("ControlMOSParaGridGroupBoxStage1", this) as GroupBox;
            syncMOSParaGridGroupBoxStage1 = Template.FindName("SyncMOSParaGridGroupBoxStage1", this) as GroupBox;
            controlMOSParaGridGroupBoxStage2 = Template.FindName("ControlMOSParaGridGroupBoxStage2", this) as GroupBox;
            syncMOSParaGridGroupBoxStage2 = Template.FindName("SyncMOSParaGridGroupBoxStage2", this) as GroupBox;

            // There are two diode group boxes: one for parameter entry and one for display. They
            // are always shown or hidden together.
            syncDiodeParaGridGroupBox = Template.FindName("SyncDiodeParaGridGroupBox", this) as GroupBox;
            syncDiodeParaGridForDisplayGroupBox = Template.FindName("SyncDiodeParaGridForDisplayGroupBox", this) as GroupBox;

            // The two chart group boxes change later: their headers depend on the core-loss
            // coefficients, and they can change column span or visibility when MOSFETs are
            // integrated.
            efficiencyChartGroupBox = Template.FindName("EfficiencyChartGroupBox", this) as GroupBox;
            lossBreakDownChartGroupBox = Template.FindName("LossBreakDownChartGroupBox", this) as GroupBox;

            // The inductor-loss, external-bias and IC-thermal group boxes are each hidden below
            // under their own condition.
            inductorPowerLossGroupBox = Template.FindName("InductorPowerLossGroupBox", this) as GroupBox;
            externalBiasGroupBox = Template.FindName("ExternalBiasGroupBox", this) as GroupBox;
            ICThermalsSummaryGroupBox = Template.FindName("ICThermalsSummaryGroupBox", this) as GroupBox;

            // The IC thermals summary grid is stored in a field so it can be reached after this
            // method.
            ICThermalsSummaryGrid = Template.FindName("ICThermalsSummaryGrid", this) as Grid;

            //========Add Mosfet Parameter Grid
            controlMOSParaGridStage1=Template.FindName("ControlMOSParaGridStage1", this) as Grid;
            // Each stage has a control and a sync MOSFET parameter grid, four grids in all.
            syncMOSParaGridStage1=Template.FindName("SyncMOSParaGridStage1", this) as Grid;

            controlMOSParaGridStage2 = Template.FindName("ControlMOSParaGridStage2", this) as Grid;
            syncMOSParaGridStage2 = Template.FindName("SyncMOSParaGridStage2", this) as Grid;

            
            //If the Mosfet Selection was done before the LE window was loaded, need to update the DataContext
            if (SavedMosfetDataHasBeenLoaded)
            {
                // When SavedMosfetDataHasBeenLoaded is false, these four grids keep whatever
                // DataContext they inherit, and nothing here assigns the per-stage MOSFET objects.
                controlMOSParaGridStage1.DataContext = controlMOSparaStage1;
                syncMOSParaGridStage1.DataContext = syncMOSparaStage1;
                controlMOSParaGridStage2.DataContext = controlMOSparaStage2;
                syncMOSParaGridStage2.DataContext = syncMOSparaStage2;
            }

            powerLossSummaryGrid = Template.FindName("PowerLossSummaryGrid", this) as Grid;
            // The summary grid binds to the control's own properties rather than to
            // outputRailData.
            powerLossSummaryGrid.DataContext = this;

    //=========Add the display syncDiodeParaGrid
       
            syncDiodeParaGridForDisplay = Template.FindName("SyncDiodeParaGridForDisplay", this) as Grid;
            // The diode display grid also binds to the control itself.
            syncDiodeParaGridForDisplay.DataContext = this;

  //=============Add the ExternalBias
            externalBiasGrid = Template.FindName("ExternalBiasGrid", this) as Grid;
            // The external-bias grid binds to the control itself, though the group box around it
            // may be hidden further down.
            externalBiasGrid.DataContext = this;

            //=========Add the loss estimate result box
 
            Grid LossEstimateDataGrid = Template.FindName("LossEstimateDataGrid", this) as Grid;
            // The result grid binds to the rail data, unlike the summary grids above, which bind
            // to the control.
            LossEstimateDataGrid.DataContext = outputRailData;

            // The label is changed only for single-phase rails (NPh == 1). For any other phase
            // count it keeps its template content.
            lblEXTVCCUnits = Template.FindName("lblEXTVCCUnits", this) as Label;
            if (outputRailData.NPh == 1)
            {
                // When the gate-drive voltage is adjustable, the label is cleared. Otherwise it
                // reads, for example, "<PartName> Gate Drv. = 5V" when Vdr is 5.
                if (outputRailData.icPara.IsVdrAdjustable)
                    lblEXTVCCUnits.Content = "";
                else
                    lblEXTVCCUnits.Content = this.outputRailData.PartName + " Gate Drv. = " + this.outputRailData.icPara.Vdr + "V"; 
            }

            tbEXTVCC = Template.FindName("tbEXTVCC", this) as TextBox;
            // The EXTVCC box reacts to key presses and to losing focus, and has no TextChanged
            // handler.
            this.tbEXTVCC.KeyDown += new KeyEventHandler(tbEXTVCC_KeyDown);
            this.tbEXTVCC.LostFocus += new RoutedEventHandler(tbEXTVCC_LostFocus);

            // Each stage has a control-FET and a sync-FET total-loss box, and all four bind to the
            // control itself.
            tbControlFetTotalLossStage1 = Template.FindName("tbControlFetTotalLossStage1", this) as TextBox;
            tbControlFetTotalLossStage1.DataContext = this;

            tbControlFetTotalLossStage2 = Template.FindName("tbControlFetTotalLossStage2", this) as TextBox;
            tbControlFetTotalLossStage2.DataContext = this;

            tbSyncFetTotalLossStage1 = Template.FindName("tbSyncFetTotalLossStage1", this) as TextBox;
            tbSyncFetTotalLossStage1.DataContext = this;

            tbSyncFetTotalLossStage2 = Template.FindName("tbSyncFetTotalLossStage2", this) as TextBox;
            tbSyncFetTotalLossStage2.DataContext = this;

            //===ICThermalsGrid
            tbVinToCalc = Template.FindName("tbVinToCalc", this) as TextBox;

           // tbVinToCalc gets only a KeyDown handler and no DataContext in this method.
           tbVinToCalc.KeyDown += new KeyEventHandler(VinToCalcTextBox_KeyDown);

            // Only tbIcThetaJa and tbIcTa share ThermalsTextBox_TextChanged, so that handler fires
            // on every keystroke in either box.
            tbIcThetaJa = Template.FindName("tbIcThetaJa", this) as TextBox;
            tbIcThetaJa.DataContext = this;
            tbIcThetaJa.TextChanged += new System.Windows.Controls.TextChangedEventHandler(ThermalsTextBox_TextChanged);

            tbIcTa = Template.FindName("tbIcTa", this) as TextBox;
            tbIcTa.DataContext = this;
            tbIcTa.TextChanged += new System.Windows.Controls.TextChangedEventHandler(ThermalsTextBox_TextChanged);

            // The temperature-rise and junction-temperature boxes get a DataContext but no event
            // handler.
            tbIcTempRise = Template.FindName("tbIcTempRise", this) as TextBox;
            tbIcTempRise.DataContext = this;

            tbIcTj = Template.FindName("tbIcTj", this) as TextBox;
            tbIcTj.DataContext = this;

            // For each stage there are control-FET thermal impedance and temperature-rise boxes,
            // all bound to the control with no handlers attached.
            tbControlFetThermalImpedanceStage1 = Template.FindName("tbControlFetThermalImpedanceStage1", this) as TextBox;
            tbControlFetThermalImpedanceStage1.DataContext = this;

            tbControlFetThermalImpedanceStage2 = Template.FindName("tbControlFetThermalImpedanceStage2", this) as TextBox;
            tbControlFetThermalImpedanceStage2.DataContext = this;

            tbControlFetTempRiseStage1 = Template.FindName("tbControlFetTempRiseStage1", this) as TextBox;
            tbControlFetTempRiseStage1.DataContext = this;

            tbControlFetTempRiseStage2 = Template.FindName("tbControlFetTempRiseStage2", this) as TextBox;
            tbControlFetTempRiseStage2.DataContext = this;

            // The sync-FET thermal boxes follow the same per-stage pattern as the control-FET
            // boxes.
            tbSyncFetThermalImpedanceStage1 = Template.FindName("tbSyncFetThermalImpedanceStage1", this) as TextBox;
            tbSyncFetThermalImpedanceStage1.DataContext = this;

            tbSyncFetThermalImpedanceStage2 = Template.FindName("tbSyncFetThermalImpedanceStage2", this) as TextBox;
            tbSyncFetThermalImpedanceStage2.DataContext = this;

            tbSyncFetTempRiseStage1 = Template.FindName("tbSyncFetTempRiseStage1", this) as TextBox;
            tbSyncFetTempRiseStage1.DataContext = this;

            tbSyncFetTempRiseStage2 = Template.FindName("tbSyncFetTempRiseStage2", this) as TextBox;
            tbSyncFetTempRiseStage2.DataContext = this;

            //====Inductor TextBoxes
            tbInductorDCRLoss = Template.FindName("tbInductorDCRLoss", this) as TextBox;
            // The five inductor boxes bind to the control. Their group box is hidden later when
            // the inductor is integrated.
            tbInductorDCRLoss.DataContext = this;

            tbInductorTw = Template.FindName("tbInductorTw", this) as TextBox;
            tbInductorTw.DataContext = this;

            tbInductorDCRAtTw = Template.FindName("tbInductorDCRAtTw", this) as TextBox;
            tbInductorDCRAtTw.DataContext = this;

            tbInductorCoreLoss = Template.FindName("tbInductorCoreLoss", this) as TextBox;
            tbInductorCoreLoss.DataContext = this;

            tbInductorTotalLoss = Template.FindName("tbInductorTotalLoss", this) as TextBox;
            tbInductorTotalLoss.DataContext = this;

            //===OutputSummaryTextBox
            tbLoadCurrent =Template.FindName("tbLoadCurrent",this) as TextBox;
            // The load-current, efficiency and power-loss summary boxes all bind to the control.
            tbLoadCurrent.DataContext = this;

            tbEfficiency = Template.FindName("tbEfficiency", this) as TextBox;
            tbEfficiency.DataContext = this;

            tbPLoss = Template.FindName("tbPLoss", this) as TextBox;
            tbPLoss.DataContext = this;

            //================Select Mosfets=================================
            Button controlMOSselectButtonStage1 = Template.FindName("ControlMOSSelectButtonStage1", this) as Button;
            // Each stage has its own select button for its control MOSFET and its sync MOSFET,
            // four buttons with four separate handlers.
            controlMOSselectButtonStage1.Click += new RoutedEventHandler(controlMOSselectButtonStage1_Click);

             Button controlMOSselectButtonStage2 = Template.FindName("ControlMOSSelectButtonStage2", this) as Button;
            controlMOSselectButtonStage2.Click += new RoutedEventHandler(controlMOSselectButtonStage2_Click);


           Button syncMOSselectButtonStage1 = Template.FindName("SyncMOSSelectButtonStage1", this) as Button;
            syncMOSselectButtonStage1.Click += new RoutedEventHandler(syncMOSselectButtonStage1_Click);

            Button syncMOSselectButtonStage2 = Template.FindName("SyncMOSSelectButtonStage2", this) as Button;
            syncMOSselectButtonStage2.Click += new RoutedEventHandler(syncMOSselectButtonStage2_Click);


            // The update button's reference is local, and only its Click handler is kept.
            Button updateButton = Template.FindName("butUpdate", this) as Button;
            updateButton.Click += new RoutedEventHandler(updateButton_Click);
            

            //============SyncDiode=============================
            Button syncDiodeSelectButton = Template.FindName("SyncDiodeSelectButton", this) as Button;
            // The diode select button is wired even when the diode group box ends up hidden.
            syncDiodeSelectButton.Click += new RoutedEventHandler(syncDiodeSelectButton_Click);

            //==========Enable Efficiency Freeze
            checkIsFreezeCurves = Template.FindName("checkIsFreezeCurves", this) as CheckBox;
            // Checking and unchecking the freeze box go to two separate handlers.
            checkIsFreezeCurves.Checked += new RoutedEventHandler(checkIsFreezeCurves_Checked);
            checkIsFreezeCurves.Unchecked += new RoutedEventHandler(checkIsFreezeCurves_Unchecked);

            //==========

            vinToCalcSlider = Template.FindName("VinToCalcSlider", this) as Slider;


            // The slider's ValueChanged handler receives the old and new double values.
            vinToCalcSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(VinToCalcSlider_ValueChanged);

            // The tab control, both stage tabs and their title text blocks are kept in fields for
            // the layout switch below.
            fetTabControl = Template.FindName("fetTabControl", this)as TabControl;
            Stage1FetTab = Template.FindName("Stage1FetTab",this) as TabItem;
            Stage2FetTab = Template.FindName("Stage2FetTab", this) as TabItem;

            Stage1FetTabTitleTextBlock = Template.FindName("Stage1FetTabTitleTextBlock", this) as TextBlock;
            Stage2FetTabTitleTextBlock = Template.FindName("Stage2FetTabTitleTextBlock", this) as TextBlock;
            
            //=========Adjust UI according to controller types==============
            if (partTopology == "Buck")
            {
                // For every topology the Monolithic and uModule branches hide both tabs and the
                // whole tab control. The uModule branch also hides the IC thermals box.
                // Visibility.Hidden still reserves layout space, unlike Collapsed. If partTopology
                // or partType matches none of the strings, nothing here changes and the template's
                // defaults remain.
                if (partType == "Monolithic")
                {
                    Stage1FetTabTitleTextBlock.Text = "";
                    Stage2FetTabTitleTextBlock.Text = "";    
                    Stage1FetTab.Visibility = Visibility.Hidden;
                    Stage2FetTab.Visibility = Visibility.Hidden;
                    fetTabControl.Visibility = Visibility.Hidden;
                }
                else if (partType == "uModule")
                {
                    Stage1FetTabTitleTextBlock.Text = "";
                    Stage2FetTabTitleTextBlock.Text = "";    
                    Stage1FetTab.Visibility = Visibility.Hidden;
                    Stage2FetTab.Visibility = Visibility.Hidden;
                    fetTabControl.Visibility = Visibility.Hidden;
                    ICThermalsSummaryGroupBox.Visibility = Visibility.Hidden;
                }
                else if (partType == "Controller")
                {
                    // For a Buck controller only the stage-1 tab is shown, titled "MOSFETs". This
                    // branch does not set fetTabControl, so the tab control keeps its template
                    // visibility.
                    Stage1FetTabTitleTextBlock.Text = "MOSFETs";
                    Stage2FetTabTitleTextBlock.Text = "";
                    Stage1FetTab.Visibility = Visibility.Visible;
                    Stage2FetTab.Visibility = Visibility.Hidden;
                    ICThermalsSummaryGroupBox.Visibility = Visibility.Hidden;
                }
            }
            else if (partTopology == "Boost")
            {
                // The Boost branches are identical to the Buck ones, branch for branch.
                if (partType == "Monolithic")
                {
                    Stage1FetTabTitleTextBlock.Text = "";
                    Stage2FetTabTitleTextBlock.Text = ""; 
                    Stage1FetTab.Visibility = Visibility.Hidden;
                    Stage2FetTab.Visibility = Visibility.Hidden;
                    fetTabControl.Visibility = Visibility.Hidden;
                }
                else if (partType == "uModule")
                {
                    Stage1FetTabTitleTextBlock.Text = "";
                    Stage2FetTabTitleTextBlock.Text = "";
                    Stage1FetTab.Visibility = Visibility.Hidden;
                    Stage2FetTab.Visibility = Visibility.Hidden;
                    fetTabControl.Visibility = Visibility.Hidden;
                    ICThermalsSummaryGroupBox.Visibility = Visibility.Hidden;
                }
                else if (partType == "Controller")
                {
                    Stage1FetTabTitleTextBlock.Text = "MOSFETs";
                    Stage2FetTabTitleTextBlock.Text = "";    
                    Stage1FetTab.Visibility = Visibility.Visible;
                    Stage2FetTab.Visibility = Visibility.Hidden;
                    ICThermalsSummaryGroupBox.Visibility = Visibility.Hidden;
                }
            }
            else if (partTopology == "Buck-Boost")
            {
                // Buck-Boost differs from the other topologies only in the Controller branch,
                // which uses both stages.
                if (partType == "Monolithic")
                {
                    Stage1FetTabTitleTextBlock.Text = "";
                    Stage2FetTabTitleTextBlock.Text = ""; 
                    Stage1FetTab.Visibility = Visibility.Hidden;
                    Stage2FetTab.Visibility = Visibility.Hidden;
                    fetTabControl.Visibility = Visibility.Hidden;
                }
                else if (partType == "uModule")
                {
                    Stage1FetTabTitleTextBlock.Text = "";
                    Stage2FetTabTitleTextBlock.Text = "";    
                    Stage1FetTab.Visibility = Visibility.Hidden;
                    Stage2FetTab.Visibility = Visibility.Hidden;
                    fetTabControl.Visibility = Visibility.Hidden;
                    ICThermalsSummaryGroupBox.Visibility = Visibility.Hidden;
                }
                else if (partType == "Controller")
                {
                    // A Buck-Boost controller shows both tabs, titled "Buck" and "Boost", and like
                    // the other Controller branches hides the IC thermals box.
                    Stage1FetTabTitleTextBlock.Text = "Buck";
                    Stage2FetTabTitleTextBlock.Text = "Boost";
                    Stage1FetTab.Visibility = Visibility.Visible;
                    Stage2FetTab.Visibility = Visibility.Visible;
                    ICThermalsSummaryGroupBox.Visibility = Visibility.Hidden;
                }
            }

            //==============Adjust UI according to the featues in the AdvancedLoss Section
            if (outputRailData.icPara.HasInterMOSFET == true)
            {
                // An integrated MOSFET hides every MOSFET parameter group for both stages,
                // whatever the topology.
                controlMOSParaGridGroupBoxStage1.Visibility = Visibility.Hidden;
                syncMOSParaGridGroupBoxStage1.Visibility = Visibility.Hidden;

                controlMOSParaGridGroupBoxStage2.Visibility = Visibility.Hidden;
                syncMOSParaGridGroupBoxStage2.Visibility = Visibility.Hidden;

                // The synchronous check at the end of this method runs after this block. When
                // isSynchronous is false it sets both diode group boxes to Visible again.
                syncDiodeParaGridGroupBox.Visibility = Visibility.Hidden;
                syncDiodeParaGridForDisplayGroupBox.Visibility = Visibility.Hidden;

                // make efficiency chart span two columms

                if (releaseType2 != "Factory")
                {
                    // When the release type is anything but "Factory", including an unset value,
                    // the breakdown chart is hidden and the efficiency chart takes over its
                    // column.
                    lossBreakDownChartGroupBox.Visibility = Visibility.Hidden;
                    efficiencyChartGroupBox.SetValue(Grid.ColumnSpanProperty, 2);
                }
            }

            // An integrated inductor hides the BOM display and the inductor-loss box. The
            // efficiency header then depends on whether any core coefficient is exactly zero.
            if (outputRailData.icPara.HasInterInductor == true)
            {
                outputRailDataDisplayComponentL.Visibility = Visibility.Hidden;
                inductorPowerLossGroupBox.Visibility = Visibility.Hidden;
                
                // Any single coefficient being exactly 0 is enough. For example, k1Core = 0 with
                // non-zero alphaCore and betaCore still takes this branch.
                if (k1Core == 0 || alphaCore == 0 || betaCore == 0)
                {
                    // With an integrated inductor the breakdown header is cleared in both
                    // branches.
                    efficiencyChartGroupBox.Header = "For CCM Mode Only (Inductor AC Loss Not Included)";
                    lossBreakDownChartGroupBox.Header = "";
                }
                else
                {
                    efficiencyChartGroupBox.Header = "For CCM Mode Only ";
                    lossBreakDownChartGroupBox.Header = "";
                }
                   
            }
            else
            {
                
                // With an external inductor, the header split depends on HasInterMOSFET.
                if (outputRailData.icPara.HasInterMOSFET)
                    { 

                 // With an integrated MOSFET and an external inductor, a zero coefficient moves
                 // the user-entered AC-loss note into the efficiency header.
                 if (k1Core == 0 || alphaCore == 0 || betaCore == 0)
                    {
                        efficiencyChartGroupBox.Header = "For CCM Mode Only (Inductor AC Loss Entered by User)";
                        lossBreakDownChartGroupBox.Header = "";
                    }
                 else
                    {
                        efficiencyChartGroupBox.Header = "For CCM Mode Only";
                        lossBreakDownChartGroupBox.Header = "";
                    }

                    }
                else
                {
                    // With an external inductor and external MOSFETs, a zero coefficient puts the
                    // user-entered note on the breakdown chart's header instead. The efficiency
                    // header reads "For CCM Mode Only" in both of these branches.
                    if (k1Core == 0 || alphaCore == 0 || betaCore == 0)
                    {
                        efficiencyChartGroupBox.Header = "For CCM Mode Only";
                        lossBreakDownChartGroupBox.Header = "Inductor AC Loss Entered by User";
                    }
                    else
                    {
                        efficiencyChartGroupBox.Header = "For CCM Mode Only";
                        lossBreakDownChartGroupBox.Header = "";
                    }
                
                
                }

            }

            // The external-bias box is hidden when there is no EXTVCC or when LossModelType equals
            // 1. In every other case this method leaves its visibility as the template sets it.
            if (hasExtvcc == false || outputRailData.icPara.LossModelType == 1)
            {
                externalBiasGroupBox.Visibility = Visibility.Hidden;

            }

            //======Binding the text boxes============================
            TextBox tb = Template.FindName("tbVendorControlMosfetsStage1", this) as TextBox;
            // Forty-eight MOSFET parameter boxes are wired the same way. Each stage has twelve
            // fields for the control FET and twelve for the sync FET. All of them share the same
            // LostFocus and TextChanged handlers, so only the sender argument tells the handlers
            // which box fired.
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            // The tb variable is reused for every lookup, so no reference to these boxes survives
            // this method except through the handlers.
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

             tb = Template.FindName("tbPartNameControlMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbVdssControlMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbNumOfControlMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbQgControlMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbQgdControlMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbRdsonControlMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbQgsControlMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbRgControlMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbVmillerControlMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbVdiodeControlMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbVthControlMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            // Sync mosfet
            tb = Template.FindName("tbVendorSyncMosfetsStage1", this) as TextBox;
            // The sync-FET boxes use the same twelve fields, in the same order, as the control-FET
            // boxes.
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

             tb = Template.FindName("tbPartNameSyncMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbVdssSyncMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbNumOfSyncMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbQgSyncMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbQgdSyncMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);


            tb = Template.FindName("tbRdsonSyncMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbQgsSyncMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbRgSyncMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbVmillerSyncMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbVdiodeSyncMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            tb = Template.FindName("tbVthSyncMosfetsStage1", this) as TextBox;
            tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

            //=======================Stage2============================
                   
                     
                     tb = Template.FindName("tbVendorControlMosfetsStage2", this) as TextBox;
                     // The stage-2 boxes are wired even when the stage-2 tab is hidden by the
                     // layout switch above.
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbPartNameControlMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbVdssControlMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbNumOfControlMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbQgControlMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbQgdControlMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbRdsonControlMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbQgsControlMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbRgControlMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbVmillerControlMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbVdiodeControlMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbVthControlMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     // Sync mosfet
                     tb = Template.FindName("tbVendorSyncMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbPartNameSyncMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbVdssSyncMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbNumOfSyncMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbQgSyncMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbQgdSyncMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);


                     tb = Template.FindName("tbRdsonSyncMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbQgsSyncMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbRgSyncMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbVmillerSyncMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbVdiodeSyncMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);

                     tb = Template.FindName("tbVthSyncMosfetsStage2", this) as TextBox;
                     tb.LostFocus += new RoutedEventHandler(MosfetTextBox_LostFocus);
                     tb.TextChanged += new TextChangedEventHandler(MosfetTextBox_TextChanged);
            

            // The three network displays all bind to the rail data and start hidden. The switch
            // below then reveals the ones that match the topology. They are held only in locals.
            OutputRailDataDisplayBuckNetwork odd2 = Template.FindName("outputRailDataDisplayBuckNetwork", this) as OutputRailDataDisplayBuckNetwork;
            odd2.DataContext = outputRailData;
            odd2.Visibility = Visibility.Hidden;



            OutputRailDataDisplayMOSFETMiller odd3 = Template.FindName("outputRailDataDisplayMOSFETMiller", this) as OutputRailDataDisplayMOSFETMiller;
            odd3.DataContext = outputRailData;
            odd3.Visibility = Visibility.Hidden;

            OutputRailDataDisplayBuckBoostNetwork odd4 = Template.FindName("outputRailDataDisplayBuckBoostNetwork", this) as OutputRailDataDisplayBuckBoostNetwork;
            odd4.DataContext = outputRailData;
            odd4.Visibility = Visibility.Hidden;

            // The switch matches exactly the three topology strings. Any other value reaches
            // default and leaves all three displays hidden.
            switch(partTopology)
            {
                // Buck shows the buck network display. Like every case in this switch, it shows
                // the Miller display only when the MOSFET is not integrated.
                case "Buck":
                    odd2.Visibility = Visibility.Visible;

                    if (outputRailData.icPara.HasInterMOSFET == false)
                        odd3.Visibility = Visibility.Visible;

                    break;

                // Boost has no network display of its own here, so at most the Miller display is
                // shown.
                case "Boost":
                    if (outputRailData.icPara.HasInterMOSFET == false)
                        odd3.Visibility = Visibility.Visible;
                    break;
                 // Buck-Boost shows its own network display in place of the buck one.
                 case "Buck-Boost":
                    odd4.Visibility = Visibility.Visible;
                    if (outputRailData.icPara.HasInterMOSFET == false)
                        odd3.Visibility = Visibility.Visible;
                    break;

                default:
                    break;
            }

         // For a non-synchronous design the sync MOSFET groups are hidden and the diode groups are
         // shown. Only Boost then relabels its group headers; the other topologies keep their
         // template headers.
         if (isSynchronous==false)
            {
            syncMOSParaGridGroupBoxStage1.Visibility = Visibility.Hidden;
            syncMOSParaGridGroupBoxStage2.Visibility = Visibility.Hidden;
            syncDiodeParaGridGroupBox.Visibility = Visibility.Visible;
            syncDiodeParaGridForDisplayGroupBox.Visibility = Visibility.Visible;

                if (partTopology == "Boost")
                {
                    // Both stage control headers are set, even though the stage-2 tab is hidden
                    // for Boost.
                    controlMOSParaGridGroupBoxStage1.Header = "Control MOSFET";
                    controlMOSParaGridGroupBoxStage2.Header = "Control MOSFET";
                    syncDiodeParaGridGroupBox.Header = "Sync Diode";
                }
            }
         else
         {
             // For a synchronous design the diode groups are hidden, and the four MOSFET group
             // headers are set from the topology.
             syncDiodeParaGridGroupBox.Visibility = Visibility.Hidden;
             syncDiodeParaGridForDisplayGroupBox.Visibility = Visibility.Hidden;

             switch (partTopology)
             {
                 case "Buck":
                     controlMOSParaGridGroupBoxStage1.Header = "Control MOSFET";
                     controlMOSParaGridGroupBoxStage2.Header = "Control MOSFET";
                     syncMOSParaGridGroupBoxStage1.Header = "Sync MOSFET";
                     syncMOSParaGridGroupBoxStage2.Header = "Sync MOSFET";
                     break;
                 case "Boost":
                     controlMOSParaGridGroupBoxStage1.Header = "Control MOSFET";
                     controlMOSParaGridGroupBoxStage2.Header = "Control MOSFET";
                     syncMOSParaGridGroupBoxStage1.Header = "Sync MOSFET";
                     syncMOSParaGridGroupBoxStage2.Header = "Sync MOSFET";
                     break;
                 case "Buck-Boost":
                     // Buck-Boost headers carry the letters A and B for stage 1 and C and D for
                     // stage 2, with the control FET listed before the sync FET in each stage.
                     controlMOSParaGridGroupBoxStage1.Header = "Control MOSFET A";
                     controlMOSParaGridGroupBoxStage2.Header = "Control MOSFET C";
                     syncMOSParaGridGroupBoxStage1.Header = "Sync MOSFET B";
                     syncMOSParaGridGroupBoxStage2.Header = "Sync MOSFET D";
                     break;
                 default:
                     break;
             }

         }

     }
    }
}
