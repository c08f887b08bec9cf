using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Markup;

namespace GalroNia
{
    public partial class LossEstimateCtrl : Control
    {
        private string partTopology;
        private bool isSynchronous;
        private bool hasExtvcc;
        private string partType;
        private double k1Core;
        private double alphaCore;
        private double betaCore;
        private double numOfOutputRails;

        public double Iq;

        public OutputRailDataDisplayComponentL outputRailDataDisplayComponentL;

        //This part for Efficiency Estimate tool 

        //These are the 4 grids displaying the parameters for the 4 MOSFET
        private Grid controlMOSParaGridStage1, controlMOSParaGridStage2, syncMOSParaGridStage1, syncMOSParaGridStage2, ICThermalsSummaryGrid;
        private GroupBox controlMOSParaGridGroupBoxStage1, controlMOSParaGridGroupBoxStage2, syncMOSParaGridGroupBoxStage1, syncMOSParaGridGroupBoxStage2, efficiencyChartGroupBox,
            lossBreakDownChartGroupBox, externalBiasGroupBox, syncDiodeParaGridGroupBox, syncDiodeParaGridForDisplayGroupBox;

        private Grid powerLossSummaryGrid;
        private Grid externalBiasGrid;
        private Grid syncDiodeParaGridForDisplay;
        GroupBox inductorPowerLossGroupBox, ICThermalsSummaryGroupBox;
        private TextBox tbVinToCalc, tbIcThetaJa, tbIcTa, tbIcTempRise, tbIcTj, tbControlFetTotalLossStage1, tbSyncFetTotalLossStage1,
            tbControlFetTotalLossStage2, tbSyncFetTotalLossStage2, tbControlFetThermalImpedanceStage1, tbControlFetTempRiseStage1,
            tbControlFetThermalImpedanceStage2, tbControlFetTempRiseStage2, tbSyncFetThermalImpedanceStage1, tbSyncFetTempRiseStage1,tbSyncFetThermalImpedanceStage2, 
            tbSyncFetTempRiseStage2, tbInductorDCRLoss, tbInductorTw, tbInductorDCRAtTw, tbInductorCoreLoss, tbInductorTotalLoss, tbLoadCurrent, 
            tbEfficiency, tbPLoss;
        
        TabItem Stage1FetTab, Stage2FetTab;
        TabControl fetTabControl;
        TextBlock Stage1FetTabTitleTextBlock, Stage2FetTabTitleTextBlock;

        private Label lblEXTVCCUnits;
        CheckBox checkIsFreezeCurves;

        private TextBox tbEXTVCC;

        private Label LossConstantsLabel, LossA2Label;
        private TextBox LossA2Textbox;
        private Label LossA1Label;
        private TextBox LossA1Textbox;
        private Label LossA0Label;
        private TextBox LossA0Textbox;
        private OutputRailData outputRailData;
        public OutputRailDataDisplay outputRailDataDisplay;
        private DesignWindow designWindow;
        private IcAbsMax icAbsMax;

        public ResourceDictionaryCollection myPieChartPalette;
        public Chart LossBreakDownChart2;
        public PieSeries LossBreakDownSeries;
        public Chart EfficiencyChart2;
        public LinearAxis LoadAxis;
        public LinearAxis EffAxis;
        public LinearAxis PLossAxis;
        public LineSeries EfficiencySeries;
        public LineSeries PLossSeries;
        public Chart FreezeEfficiencyChart2;
        public LinearAxis FreezeLoadAxis;
        public LinearAxis FreezeEffAxis;
        public LinearAxis FreezePLossAxis;
        public LineSeries FreezeEfficiencySeries;
        public LineSeries FreezePLossSeries;
        public Chart EfficiencyCrossHairYChart;
        public LinearAxis XyAxis;
        public LinearAxis Y1Axis;
        public LinearAxis Y2Axis;
        public LineSeries Y1Series;
        public LineSeries Y2Series;
        public Chart EfficiencyCrossHairXChart;
        public LinearAxis XxAxis;
        public LinearAxis X1Axis;
        public LinearAxis X2Axis;
        public LineSeries X1Series;
        public LineSeries X2Series;

        public double newExtvcc;
        public double oldExtvcc;

        //I need to check if for the buck boost operating mode needs to be changed, this can happen since the estimate
        //control will update information based on Vin and since for a Buck Boost there is a blurred line where Vin == Vout
        private string GetOperatingModeAppend(OutputRailData outData)
        {
            string d = outData.PartTopology;
            double vinInitial = outData.NomVin;
            double initialVout = outData.OutputVol;
            string appendMode = "";
            // Only "Buck-Boost" gets a suffix; every other topology looks up the internal
            // component under the bare part name.
            if (d == "Buck-Boost")
            {
                // Equal input and output voltage falls to "_Boost"; only a strictly lower Vout
                // selects the "_Buck" database rows.
                if (initialVout < vinInitial) appendMode = "_Buck";
                else appendMode = "_Boost";
            }
            return appendMode;
        }

        public void GetPartInfo(string partName, OutputRailData outData)
        {
            PrideDor ltDBE = new PrideDor();
            // First throws if the part name has no row in the part list.
            PartList partList = GetPartList(ltDBE, partName).First();
            partTopology = partList.Topology;
            isSynchronous = Convert.ToBoolean(partList.Synchronous);
            hasExtvcc = Convert.ToBoolean(partList.Extvcc);
            partType = partList.Type;
            // for Buck Boost need to append operating mode in order to get appropriate internal component - since Boost and Buck appear as different states
            string appendMode = GetOperatingModeAppend(outData);
            // The lookup key is the part name plus the mode suffix, e.g. a Buck-Boost part "X"
            // with Vout below NomVin is looked up as "X_Buck".
            string newInternalComponentName = partName + appendMode; 
            // First throws if no row matches the suffixed name, so each Buck-Boost part needs both
            // "_Buck" and "_Boost" rows for the internal component and IC parameters.
            InternalComponent internalComponent = GetIntComp(ltDBE, newInternalComponentName).First();
            k1Core = Convert.ToDouble(internalComponent.k1Core);
            alphaCore = Convert.ToDouble(internalComponent.alphaCore);
            betaCore = Convert.ToDouble(internalComponent.betaCore);

            IcParameter icPara = GetIcParameters(ltDBE, newInternalComponentName).First();
            Iq = Convert.ToDouble(icPara.Iq);
            // The context is disposed only on the success path; an exception from any First call
            // above skips this line.
            ltDBE.Dispose();
        }

        //The 4 MOSFET parameter structure instantiation - 2 sets for each stage
        public MOSFETpara controlMOSparaStage1 = new MOSFETpara(), syncMOSparaStage1 = new MOSFETpara(), controlMOSparaStage2 = new MOSFETpara(), syncMOSparaStage2 = new MOSFETpara();  
        public Inductorpara Inductorpara = new Inductorpara();

        /// <summary>
        /// These cursor lists hold the plotted points that the cross-hair cursors read from.
        /// </summary>
        private List<double> EfficiencyForCursors = new List<double>();
        private List<double> LoadCurrentForCursors = new List<double>();
        private List<double> PowerLossForCursors = new List<double>();
        private double StripLinePowerLossValue = 0;

        private bool SavedMosfetDataHasBeenLoaded = false;
        private bool alreadySimulatedOnceAtStartUp = false;
        private Slider vinToCalcSlider = new Slider();

        private EditAxesPreferences editAxesPreferences = new EditAxesPreferences();
        private LossCurveFittingSummary lossCurveFittingSummary = new LossCurveFittingSummary();

        //These are the outputs shown in cursors that are displayed when loss curve is unfrozen - most of the time this is an empty series
        //to not draw anything
        List<KeyValuePair<double, double>> emptySeries = new List<KeyValuePair<double, double>>();  
        List<KeyValuePair<double, double>> frozenEfficiencySeries = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> frozenPLossSeries = new List<KeyValuePair<double, double>>();

        //These are the results of the efficiency under said conditions - are overwritten when freezing loss curves
        List<double> FreezePowerLoss = new List<double>();
        List<double> FreezeEfficiency = new List<double>();
        List<double> FreezeLoadCurrent = new List<double>();
        //These are the results of the efficiency under said conditions - not overwritten when unfreezing loss plots
        List<double> ThisEfficiencyNow = new List<double>();
        List<double> ThisPowerLossNow = new List<double>();
        List<double> ThisLoadCurrentNow = new List<double>();

        //Keep track if ITA or ThetaJa is modified first and calculate ITA or ThetaJa accordingly
        bool MosfetTextBoxTextChanged = false;

        private Grid efficiencyChartDataGrid = new Grid();
        private Grid lossBreakdownChartDataGrid = new Grid();

        public LossEstimateCtrl()
        {
        }
        public LossEstimateCtrl(OutputRailData outRailData, DesignWindow dsnWindow, ConverterSpec convSpec, int outputRailNum, IcAbsMax icAbsMAX, bool openedFromUserSavedFile, string savedFileName)
        {
           // The rail count and part data are read before the window, rail data and abs-max limits
           // are stored, so GetPartInfo works only from its arguments.
           numOfOutputRails = GetNumOfOutputRails(convSpec);
            // get all of the relevant part info given the PartName selected
            // the part parameters are taken from the DB
            GetPartInfo(outRailData.icPara.PartName, outRailData);
            designWindow = dsnWindow;
            outputRailData = outRailData;
            icAbsMax = icAbsMAX;

            // MergeInternalComponent runs after outputRailData is assigned and before saved data
            // is loaded.
            MergeInternalComponent();

            LoadAnySavedData(convSpec, outputRailNum, openedFromUserSavedFile, savedFileName, outRailData);

            // Two zero points make a series that draws nothing, used for the cursor lines while
            // the loss curve is not frozen.
            emptySeries.Add(new KeyValuePair<double, double>(0, 0));
            emptySeries.Add(new KeyValuePair<double, double>(0, 0));
            // A zero ambient temperature is treated as unset and replaced by 25, so a genuine 0
            // ambient cannot be kept.
            if (IcTa == 0)
                IcTa = 25;
            // Extvcc is set last, after any saved data is loaded, so the value from convSpec
            // replaces any saved ExtvccVoltage.
            InitializeUserExtvcc(convSpec);
        }

        //Inialize the extvcc that is used when unfreeze the loss curves
        private void InitializeUserExtvcc(ConverterSpec convSpec)
        {
            double initialExtvccCh = Math.Max(convSpec.ExtvccVoltageCH1, convSpec.ExtvccVoltageCH2);
            initialExtvccCh = Math.Max(initialExtvccCh, convSpec.ExtvccVoltageCH3);
            initialExtvccCh = Math.Max(initialExtvccCh, convSpec.ExtvccVoltageCH4);
            ExtvccVoltage = initialExtvccCh;
            // oldExtvcc starts equal to ExtvccVoltage so that no change is seen before the user
            // edits it.
            oldExtvcc = initialExtvccCh;
        }

        public void CheckOperatingModeForBuckBoost(string PartTopology)
        {
          // For a topology string other than these three cases, Mode and ModeChanged are left as
          // they were.
          switch (PartTopology)
          {
              case "Buck":               
                  // If it Buck then keep Mode = Buck and return w/o checks 
                  outputRailData.ModeChanged = false;  
                  outputRailData.Mode = PartTopology;
                  break;
              case "Boost":
                  // If it's Boost then keep Mode = Boost and return w/o checks
                  outputRailData.ModeChanged = false;
                  outputRailData.Mode = PartTopology;
                  break;
              case "Buck-Boost":
                  string newMode;
                  // Vin exactly equal to Vout selects "Boost" here, like GetOperatingModeAppend,
                  // which picks "_Boost" when Vout equals NomVin.
                  if (outputRailData.VinToCalc <= outputRailData.OutputVol)
                      newMode = "Boost";
                  else
                      newMode = "Buck";
                  // A null Mode means this is the first check, so the mode is set without flagging
                  // a change and UpdateInfoForModeChange is not called.
                  if (outputRailData.Mode == null)
                  {
                      // If the mode has not previously been set, we need to set it
                      outputRailData.Mode = newMode;
                      outputRailData.ModeChanged = false;
                  }
                  else
                  {
                      if (outputRailData.Mode != newMode)
                      {
                          outputRailData.Mode = newMode;
                          outputRailData.ModeChanged = true;
                      }
                      else
                          outputRailData.ModeChanged = false;
                  }
                  // UpdateInfoForModeChange runs only when an already set mode flips between Buck
                  // and Boost, not on first assignment or when the mode stays the same.
                  if (outputRailData.ModeChanged)
                  {
                      outputRailData.UpdateInfoForModeChange();
                  }
                  break;
          }
        }
        
        private void VinToCalcSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider sldr = sender as Slider;
            double VinToCalcFromSlder = sldr.Value;
            //We need to update VinToCalc whenever we have a Buck-Boost, to reflect changes in NomVin 
            if (outputRailData.PartTopology == "Buck-Boost")
                outputRailData.NomVin = VinToCalcFromSlder;
            // Recalculation runs on every slider change, so each step of the slider triggers a
            // full estimate.
            UpdateForEfficiencyEstimates(false);
        }
    }
}
