/*
 * Builds the loop-compensation control: it allocates the fixed-size arrays, string buffers, curve
 * lists, chart grids, progress bars and background workers behind the plots. The parameterized
 * constructor sets a logarithmic frequency span and keeps the rail, design-window and IC limit
 * objects. It then loads part details from the database through GetPartInfo, and only after that
 * wires the event handlers of each background worker. GetPartInfo reads the PartList row by the
 * plain part name and the IcParameter row by that name plus the suffix from
 * GetOperatingModeAppend, so buck-boost parts get mode-specific parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using MathNet.Numerics;
using System.Numerics; //For Complex
using System.Windows.Forms; // For ProgressBar
using ProgressBar = System.Windows.Forms.ProgressBar;
using System.Windows.Documents;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data.Entity;

using System.Windows.Controls.Primitives;

using System.Data.Metadata;


using System.Data.EntityClient;
using System.Data.Objects;
using System.ComponentModel;


namespace GalroNia
{
    public partial class LoopCompCtrl : System.Windows.Controls.Control
    {      


        #region ***** Globals used to initialize Loop Compensation *****

        /// <summary>
        /// Each frequency-response array holds 100 points, matching the 100 steps into which the
        /// constructor's PlotStep divides the log frequency span.
        /// </summary>
        public double[] GainY = new double[100];
        public double[] PhaseY = new double[100];
        public double[] AxisX = new double[100];
        /// <summary>
        /// The Freeze arrays are separate allocations of the same length, so a frozen snapshot can
        /// sit beside the live gain and phase arrays without sharing storage.
        /// </summary>
        public double[] FreezeGainY = new double[100];
        public double[] FreezePhaseY = new double[100];

        public double[] GainY_2 = new double[100];
        public double[] PhaseY_2 = new double[100];
        public double[] AxisX_2 = new double[100];
        public double[] FreezeGainY_2 = new double[100];
        public double[] FreezePhaseY_2 = new double[100];

        /// <summary>
        /// Target voltage-loop gain, phase and axis for the second set of arrays, all 100 points
        /// like the live arrays.
        /// </summary>
        public double[] TargetVoltageLoopGainY_2 = new double[100];
        public double[] TargetVoltageLoopPhaseY_2 = new double[100];
        public double[] TargetVoltageLoopAxisX_2 = new double[100];

        public double[] GainY2 = new double[100];
        public double[] PhaseY2 = new double[100];
        public double[] AxisX2 = new double[100];
        public double[] FreezeGainY2 = new double[100];
        public double[] FreezePhaseY2 = new double[100];

        /// <summary>
        /// The load-transient pair carries only gain and an axis, with no phase array.
        /// </summary>
        public double[] GainY3_forLoadTrans = new double[100];
        public double[] AxisX3_forLoadTrans = new double[100];

        public double[] GainY3 = new double[100];
        public double[] PhaseY3 = new double[100];
        public double[] AxisX3 = new double[100];
        public double[] FreezeGainY3 = new double[100];
        public double[] FreezePhaseY3 = new double[100];

        /// <summary>
        /// The step-up/step-down time-domain copies hold 103 entries, not 100, so code that walks
        /// them must use their own length rather than the 100-point frequency length.
        /// </summary>
        public double[] CurrentDataStepUpStepDownCopy = new double[103];
        public double[] VoltageDataStepUpStepDownCopy = new double[103];
        public double[] TimeDataStepUpStepDownCopy = new double[103];

        public double[] FreezeCurrentDataStepUpStepDownCopy = new double[103];
        public double[] FreezeVoltageDataStepUpStepDownCopy = new double[103];


        public double[] GainY4 = new double[100];
        public double[] PhaseY4 = new double[100];
        public double[] AxisX4 = new double[100];
        public double[] FreezeGainY4 = new double[100];
        public double[] FreezePhaseY4 = new double[100];

        public double[] ITHToVoutReferenceGainY5 = new double[100];
        public double[] ITHToVoutReferencePhaseY5 = new double[100];
        public double[] AxisX5_3 = new double[100];

        /// <summary>
        /// Marker arrays have fixed counts: two ITH-to-Vout poles and one zero, each paired with an
        /// AxisX array of the same length for the marker positions.
        /// </summary>
        public double[] ITHToVoutReferenceGain_Poles = new double[2];
        public double[] AxisX5_LCDoublePole = new double[2];

        public double[] ITHToVoutReferenceGain_Zeroes = new double[1];
        public double[] AxisX5_CoutBulkESRZeroes = new double[1];


        public double[] GainY5 = new double[100];
        public double[] PhaseY5 = new double[100];
        public double[] AxisX5 = new double[100];
        public double[] FreezeGainY5 = new double[100];
        public double[] FreezePhaseY5 = new double[100];

        public double[] TargetCompensatorGainY5 = new double[100];
        public double[] TargetCompensatorPhaseY5 = new double[100];
        public double[] AxisX5_2 = new double[100];

        /// <summary>
        /// The target compensator keeps two zeroes and two poles, each gain array matched index for
        /// index with its axis array.
        /// </summary>
        public double[] TargetCompensatorGain_Zeroes = new double[2];
        public double[] AxisX5_TargetZeroes = new double[2];

        public double[] TargetCompensatorGain_Poles = new double[2];
        public double[] AxisX5_TargetPoles = new double[2];


        /// <summary>
        /// Two zeroes and two poles for the live compensator, laid out like the target arrays above
        /// so the two can be drawn the same way.
        /// </summary>
        public double[] CompensatorGain_Zeroes = new double[2];
        public double[] AxisX5_Zeroes = new double[2];

        public double[] CompensatorGain_Poles = new double[2];
        public double[] AxisX5_Poles = new double[2];

        /// <summary>
        /// Time, voltage and current plot limits all start at 0.0, so each minimum equals its
        /// maximum until something assigns them.
        /// </summary>
        double MAXTIME = 0.0;
        double MINTIME = 0.0;
        double MAXVOLTAGE = 0.0;
        double MINVOLTAGE = 0.0;
        double MAXCURRENT = 0.0;
        double MINCURRENT = 0.0;
        int numOfElementsMax = 300; //For fixed FFT sizes (like 1024) from Coutplotter - was 2000 but too large for array certain methods

        /// <summary>
        /// Five major blocks, each split into five minor blocks, give 25 minor divisions along the
        /// time axis.
        /// </summary>
        int Time_Axis_MajorBlocks = 5;
        int Time_Axis_MinorBlocksInMajor = 5;

        /// <summary>
        /// Starts false and is a public flag that other code can set once the design window is up.
        /// </summary>
        public bool DesignWindowIsLoaded = false;

        #endregion

        #region ***** Declaration of Type of Frequency Response Graphs used for the 5 Loops and sets their initial values to ZERO *****

        /// <summary>
        /// String buffers of 100 entries parallel the numeric gain, phase and axis arrays, one set
        /// for each of the five loops.
        /// </summary>
        string[] GainYStringArray = new string[100];
        string[] PhaseYStringArray = new string[100];
        string[] AxisXStringArray = new string[100];

        string[] GainYStringArray2 = new string[100];
        string[] PhaseYStringArray2 = new string[100];
        string[] AxisXStringArray2 = new string[100];

        string[] GainYStringArray3 = new string[100];
        string[] PhaseYStringArray3 = new string[100];
        string[] AxisXStringArray3 = new string[100];

        string[] GainYStringArray4 = new string[100];
        string[] PhaseYStringArray4 = new string[100];
        string[] AxisXStringArray4 = new string[100];

        string[] GainYStringArray5 = new string[100];
        string[] PhaseYStringArray5 = new string[100];
        string[] AxisXStringArray5 = new string[100];

        /// <summary>
        /// The load-transient plot shows time in µs and the output deviation in mV: seconds per
        /// µs and volts per mV.
        /// </summary>
        public double TimeUnit { get { return 1e-6; } }
        /// <summary>
        /// With these factors, a deviation of 0.025 V divided by VoutScale shows as 25 mV, and 3e-5
        /// s divided by TimeUnit shows as 30 µs.
        /// </summary>
        public double VoutScale { get { return 1e-3; } }

        #endregion

        #region ***** Create Instances of Classes for clicking menu in menu bar in Loop Compensation Tab *****

        #endregion


        #region

        /// <summary>
        /// One LC-filter model and one output-impedance equivalent circuit are created with each
        /// control instance and kept for its lifetime.
        /// </summary>
        OutputLCFilter outputLCFilter = new OutputLCFilter();
        EquivalentCircuitOutputImpedance equivalentCircuitOutputImpedance = new EquivalentCircuitOutputImpedance();

        #endregion

        #region ***** Create Instances of Classes that use System.Windows.Form.ProgressBar for Loop Compensation *****

        /// <summary>
        /// ProgressBar resolves to the Windows Forms type through the using alias, because both
        /// System.Windows.Controls and System.Windows.Forms define a ProgressBar.
        /// </summary>
        ProgressBar progBar1 = new ProgressBar();
        ProgressBar progBar1B = new ProgressBar();
        ProgressBar progBar1C = new ProgressBar();
        ProgressBar progBar1D = new ProgressBar();

        ProgressBar progBar1E = new ProgressBar();


        ProgressBar progBar2 = new ProgressBar();
        #endregion

        #region ***** Create Instances of Classes to create a thread so AXIS GAIN SETTINGS works from Loop Compensation Toolbar Menu *****

        /// <summary>
        /// The workers are created with every instance, but their handlers are attached only in the
        /// parameterized constructor, so an instance built with the empty constructor has workers
        /// with no DoWork handler.
        /// </summary>
        private BackgroundWorker backgroundWorker1 = new BackgroundWorker();
        private BackgroundWorker backgroundWorker1B = new BackgroundWorker();
        private BackgroundWorker backgroundWorker1C = new BackgroundWorker();
        private BackgroundWorker backgroundWorker1D = new BackgroundWorker();

        private BackgroundWorker backgroundWorker1E = new BackgroundWorker();

        private BackgroundWorker m_backgroundWorker2 = new BackgroundWorker();

        #endregion

        #region ***** Create Instances of Classes to update Charts on Loop Compensation Frequency Response Tab *****

        // For Loop Comp on Buck or First Output Rail on IC
        public Grid bodePlotChartDataGrid = new Grid();
        // For Loop Comp 2 - Second Output Rail on IC
        Grid bodePlotChartDataGrid_2 = new Grid();
        /// <summary>
        /// The chart grids start empty and are filled later when the matching tab's charts are
        /// built.
        /// </summary>
        Grid feedbackChartDataGrid = new Grid();
        Grid ithToVoutChartDataGrid = new Grid();
        Grid compensatorChartDataGrid = new Grid();
        Grid outputImpedanceChartDataGrid = new Grid(); // For clicking on the End to End Freq Response Tab
        public Grid loadTransientMethod2SpecGrid = new Grid(); // For clicking on the End to End Freq Response Tab

        #endregion

        #region ***** Static Lists for Compensator and Feedback. Used to plot and export these. *****

        //For Compensator Magnitude and Radian Data
        // Copy = working data to handle imports, starts out mirroring original data.
        // Imported = data imported from external LTSpice sim, frequency response data (GJ) or other mathematically generated frequency response data from .asc file
        // Freeze = where it is at when user slide markers around, starts out mirroring original data.
        //Gain Poles and Gain Zeros for compensator divider ladder kept here, for other points see outputRailData.CompensatorAnalysis
        List<KeyValuePair<double, double>> compensator_Gain = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> compensator_Phase = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> compensator_GainPoles = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> compensator_GainZeroes = new List<KeyValuePair<double, double>>();

        // Target Compensator for when it draws it automatically when canvas is updated by user
        List<KeyValuePair<double, double>> targetCompensator_Gain = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> targetCompensator_Phase = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> targetCompensator_GainPoles = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> targetCompensator_GainZeroes = new List<KeyValuePair<double, double>>();

        /// <summary>
        /// The ITH-to-Vout reference set mirrors the compensator layout: gain, phase, and separate
        /// pole and zero marker lists.
        /// </summary>
        List<KeyValuePair<double, double>> ithToVoutReference_Gain = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> ithToVoutReference_Phase = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> ithToVoutReference_GainPoles = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> ithToVoutReference_GainZeroes = new List<KeyValuePair<double, double>>();

        List<KeyValuePair<double, double>> compensator_GainCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> compensator_PhaseCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> compensator_GainFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> compensator_PhaseFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> compensator_GainImported = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> compensator_PhaseImported = new List<KeyValuePair<double, double>>();

        List<KeyValuePair<double, double>> fb_Gain = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> fb_Phase = new List<KeyValuePair<double, double>>();

        List<KeyValuePair<double, double>> fb_GainCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> fb_PhaseCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> fb_GainFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> fb_PhaseFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> fb_GainImported = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> fb_PhaseImported = new List<KeyValuePair<double, double>>();

        //Ithl to Vout Gain/Phase Curves Created for LoadTransientMethod2()'s Axis
        List<KeyValuePair<double, double>> ithToVout_Gain = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> ithToVout_Phase = new List<KeyValuePair<double, double>>();

        List<KeyValuePair<double, double>> ithToVout_GainCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> ithToVout_PhaseCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> ithToVout_GainFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> ithToVout_PhaseFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> ithToVout_GainImported = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> ithToVout_PhaseImported = new List<KeyValuePair<double, double>>();

        // For Loop Frequency Response Analysis(Loop Gain, Loop Phase, and Gain Crossover Frequency)
        List<KeyValuePair<double, double>> lg_Gain = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lg_Phase = new List<KeyValuePair<double, double>>();

        List<KeyValuePair<double, double>> lg_GainCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lg_PhaseCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lg_GainFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lg_PhaseFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lg_GainImported = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lg_PhaseImported = new List<KeyValuePair<double, double>>();

        // Second Output Rail
        List<KeyValuePair<double, double>> lg2_GainCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lg2_PhaseCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lg2_GainFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lg2_PhaseFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lg2_GainImported = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lg2_PhaseImported = new List<KeyValuePair<double, double>>();
        /// <summary>
        /// Target loop gain and phase are held in their own lists, apart from the measured and
        /// imported loop-gain curves.
        /// </summary>
        List<KeyValuePair<double, double>> targetLG_Gain = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> targetLG_Phase = new List<KeyValuePair<double, double>>();

        // For Load Transient Pole Model 2 on Main Axis of Frequency Vs Gain and Phase
        List<KeyValuePair<double, double>> lt2_V = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lt2_I = new List<KeyValuePair<double, double>>();

        List<KeyValuePair<double, double>> lt2_VCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lt2_ICopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lt2_VFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lt2_IFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lt2_VImported = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> lt2_IImported = new List<KeyValuePair<double, double>>();

        // For Output Impedance
        List<KeyValuePair<double, double>> zout_Gain = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> zout_Phase = new List<KeyValuePair<double, double>>();

        List<KeyValuePair<double, double>> zout_GainCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> zout_PhaseCopy = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> zout_GainFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> zout_PhaseFreeze = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> zout_GainImported = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> zout_PhaseImported = new List<KeyValuePair<double, double>>();

        /// <summary>
        /// Both start empty; they are distinct list instances, so adding to one does not change the
        /// other.
        /// </summary>
        List<KeyValuePair<double, double>> emptySeries = new List<KeyValuePair<double, double>>();
        List<KeyValuePair<double, double>> clearSeries = new List<KeyValuePair<double, double>>();

        #endregion

        #region ***** Constructor LoopCompCtrl() *****
        /// <summary>
        /// The empty constructor leaves the frequency span, rail data and part info unset and
        /// attaches no worker handlers, so it yields a control that cannot run the compensation
        /// workers.
        /// </summary>
        public LoopCompCtrl()
        {
        }
        #endregion
        #region ***** Constructor LoopCompCtrl(OutputRailData outRailData, DesignWindow dsnWindow, IcAbsMax icAbsMAX) *****
        /// <summary>
        /// outRailData must be non-null, because the constructor reads outRailData.icPara.PartName
        /// before any other use of it.
        /// </summary>
        public LoopCompCtrl(OutputRailData outRailData, DesignWindow dsnWindow, IcAbsMax icAbsMAX)
        {
            // Log10(1e7) is 7 and Log10(100) is 2, so PlotStep is (7 - 2) / 100 = 0.05 decades,
            // and 20 steps cover one decade, for example 100 Hz to 1 kHz.
            LogMAXFREQ = Math.Log10(1e7); // 10^7 Hz
            LogMINFREQ = Math.Log10(100.0); // 10^2 Hz
            PlotStep = (LogMAXFREQ - LogMINFREQ) / 100.0;

            // The references are stored before GetPartInfo runs, so they are set even if the
            // database lookup below throws.
            designWindow = dsnWindow;
            // LoadTransient() needs this to get fsw
            outputRailData = outRailData;
            // MinInductor() can reference the currently selected output rail's RL and DCR for LOAD Transient Calc's
            icAbsMax = icAbsMAX;

            // Calls GetPartInfo()
            GetPartInfo(outRailData.icPara.PartName, outRailData);

            #region ***** Backgroundworker for Axis Adjust *****

            // backgroundWorker1 reports progress but does not enable cancellation;
            // BackgroundWorker throws InvalidOperationException if CancelAsync is called while
            // WorkerSupportsCancellation is false.
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);

            #endregion

            #region ***** Backgroundworker for Stacking 5 Different Radiobutton Types - Previous (1,2,3,4) *****

            // Workers 1B, 1C and 1D follow the same pattern, each with its own ProgressChanged,
            // RunWorkerCompleted and DoWork handlers.
            backgroundWorker1B.WorkerReportsProgress = true;
            backgroundWorker1B.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1B_ProgressChanged);
            backgroundWorker1B.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1B_RunWorkerCompleted);
            backgroundWorker1B.DoWork += new DoWorkEventHandler(backgroundWorker1B_DoWork);

            backgroundWorker1C.WorkerReportsProgress = true;
            backgroundWorker1C.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1C_ProgressChanged);
            backgroundWorker1C.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1C_RunWorkerCompleted);
            backgroundWorker1C.DoWork += new DoWorkEventHandler(backgroundWorker1C_DoWork);

            backgroundWorker1D.WorkerReportsProgress = true;
            backgroundWorker1D.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1D_ProgressChanged);
            backgroundWorker1D.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1D_RunWorkerCompleted);
            backgroundWorker1D.DoWork += new DoWorkEventHandler(backgroundWorker1D_DoWork);



            #endregion

            #region ***** Backgroundworker for Pole-Zero Model 3 with PoP Losses  *****

            // Worker 1E is set up the same way, with progress reporting and no cancellation.
            backgroundWorker1E.WorkerReportsProgress = true;
            backgroundWorker1E.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1E_ProgressChanged);
            backgroundWorker1E.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1E_RunWorkerCompleted);
            backgroundWorker1E.DoWork += new DoWorkEventHandler(backgroundWorker1E_DoWork);


            #endregion

            #region ***** Backgroundworker for supporting Closed Loop Circuit  *****

            // m_backgroundWorker2 is the only worker here with WorkerSupportsCancellation set, so
            // it is the only one that can be asked to stop through CancelAsync.
            m_backgroundWorker2.WorkerReportsProgress = true;
            m_backgroundWorker2.WorkerSupportsCancellation = true;
            m_backgroundWorker2.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker2_ProgressChanged);
            m_backgroundWorker2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker2_RunWorkerCompleted);
            m_backgroundWorker2.DoWork += new DoWorkEventHandler(backgroundWorker2_DoWork);

            #endregion
        }
        #endregion

        #region ***** string GetOperatingModeAppend(OutputRailData outData) *****
        /// <summary>
        /// Returns a suffix for the IcParameter lookup from the topology and the nominal input and
        /// output voltages; any topology other than the exact, case-sensitive string "Buck-Boost"
        /// gets an empty suffix.
        /// </summary>
        string GetOperatingModeAppend(OutputRailData outData)
        {
            string topo = outData.PartTopology;
            double vin = outData.NomVin;
            double vout = outData.OutputVol;

            string retVal = "";
            if (topo == "Buck-Boost")
            {
                // With vin 12 V and vout 5 V the suffix is "_Buck"; with vout 12 V or more,
                // including vout equal to vin, it is "_Boost".
                if (vout < vin)
                    retVal = "_Buck";  //which is something like "LTC3883_Buck"
                else
                    retVal = "_Boost";
            }
            return retVal;
        }

        #endregion

        #region ***** void GetPartInfo(string partName, OutputRailData outData) *****
        /// <summary>
        /// Fills partTopology, supportsSynchronousSyncFet, dcrSensingNetworkHasCdcr2, controlType,
        /// RthSelectionsString and GmSelectionsString from two database rows; it overwrites them on
        /// every call.
        /// </summary>
        public void GetPartInfo(string partName, OutputRailData outData)
        {
            // A new PrideDor context is opened for each call and disposed at the end, once every
            // needed value has been copied into fields.
            PrideDor LTDB = new PrideDor();

            // First() runs the deferred query and takes the first matching row; since the query
            // has no ordering, which row comes back when several share a name depends on the
            // database.
            PartList part = GetPartList(LTDB, partName).First();

            partTopology = part.Topology;
            supportsSynchronousSyncFet = Convert.ToBoolean(part.Synchronous);

            // The IcParameter row is looked up by the composed name, so a buck-boost part named
            // "PartA" at vout below vin is looked up as "PartA_Buck", while the PartList row above
            // uses plain "PartA".
            string OpModeAppend = GetOperatingModeAppend(outData);
            string fullPartName = partName + OpModeAppend;
            IcParameter icp = GetIcParameters(LTDB, fullPartName).First();

            // The Cdcr2 flag and the control, Rth and Gm strings are copied straight from the
            // parameter row and kept for later calculations.
            dcrSensingNetworkHasCdcr2 = Convert.ToBoolean(icp.DCRSensingNetworkHasCdcr2);

            controlType = icp.ControlType;
            RthSelectionsString = icp.RthSelections;
            GmSelectionsString = icp.GmSelections;

            LTDB.Dispose();
        }
        #endregion

        #region ***** IQueryable<PartList> GetPartList(PrideDor prideDor, string PartName) *****
        /// <summary>
        /// Builds a deferred LINQ query over PartLists filtered by exact name; it reaches the
        /// database only when enumerated, for example by First().
        /// </summary>
        private IQueryable<PartList> GetPartList(PrideDor prideDor, string PartName)
        {
            return from po in prideDor.PartLists
                   where po.PartName == PartName
                   select po;
        }
        #endregion

        #region ***** IQueryable<IcParameter> GetIcParameters(PrideDor prideDor, string PartName) *****
        /// <summary>
        /// Same deferred query pattern over IcParameters; callers pass the name with any
        /// operating-mode suffix already appended.
        /// </summary>
        private IQueryable<IcParameter> GetIcParameters(PrideDor prideDor, string PartName)
        {

            return from po in prideDor.IcParameters
                   where po.PartName == PartName
                   select po;

        }


        #endregion

        #region ***** IQueryable<Warning> GetWarningsParameters(PrideDor prideDor, string PartName) *****
        /// <summary>
        /// Deferred query over Warnings for one part name; like the other helpers, it runs only
        /// when enumerated and needs the context still open at that time.
        /// </summary>
        private IQueryable<Warning> GetWarningsParameters(PrideDor prideDor, string PartName)
        {

            return from po in prideDor.Warnings
                   where po.PartName == PartName
                   select po;

        }


        #endregion



    }

}
