/*
 * Checks a rail's MOSFET selection, computes its loss and efficiency estimate, and builds a
 * three-level quadratic curve fit of power loss for a summary dialog. UpdateForEfficiencyEstimates
 * checks that the control and sync MOSFET parameters are filled in, that the rail is in continuous
 * conduction and that the gate drive suits the parts. It then copies the selection into this
 * control's fields and runs UpdateLossEstimate and UpdateEfficiencyCurve; updateButton_Click
 * repeats the completeness test before calling it. The right-click handler fits loss at one Vin (A
 * coefficients), fits each A coefficient over eleven Vin values (B), then fits each B coefficient
 * over eleven Vout values (C), storing every level in outputRailData. The C step changes
 * outputRailData.OutputVol while it samples and then restores it, so all the fits share that rail
 * object as mutable state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Serialization;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;

using Axis = System.Windows.Forms.DataVisualization.Charting.Axis;
using Label = System.Windows.Controls.Label;
using MessageBox = System.Windows.MessageBox;
using Panel = System.Windows.Controls.Panel;
using TextBox = System.Windows.Controls.TextBox;
using System.Reflection;


namespace GalroNia
{
    public partial class LossEstimateCtrl : Control
    {
        #region Updates and Computations

        /// <summary>
        /// Calculate the Efficiency level and CCM Mosfet Losses
        /// </summary>
        public bool UpdateForEfficiencyEstimates(bool isRequestedByBOMPage)
        {
            // Always true, so the else-if below that compares against it is taken whenever the
            // non-synchronous branch is not.
            const bool @continue = true;

            // Returned to the caller: it starts true and is set false on every path that shows an
            // error box or lacks MOSFET data, so true means the estimate was actually recomputed.
            bool dropDownMenuParametersCheck = true;

            //Check to see the Operating Mode of Topology
            CheckOperatingModeForBuckBoost(outputRailData.PartTopology);

            //Logical Boolean Variables
            bool isSynchronousOrNonSynchronous = outputRailData.SynchronousOrNonSynchronousConfigurationType == 0 || outputRailData.icPara.HasInterMOSFET;
            // Each flag becomes true only when all ten checked parameters are nonzero. PartName,
            // Vendor, Coss, Rdson1, Rdson2, Vgs1, Vgs2 and Qg2 are not checked, so a part with
            // Coss = 0 still counts as completely defined.
            bool isControlMosfetStage1CompletelyDefined = false;
            bool isControlMosfetStage2CompletelyDefined = false;
            bool isSyncMosfetStage1CompletelyDefined = false;
            bool isSyncMosfetStage2CompletelyDefined = false;

            // The rail counts as continuous-conduction only when the valley inductor current
            // computed from VinToCalc, Vout, Iout, Lo and the switching frequency is strictly
            // positive; a valley of exactly 0 counts as not continuous.
            bool isConductingContinuousMode = outputRailData.circuitPara.CalcValleyCur(outputRailData.VinToCalc,
                outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo,
                outputRailData.SwitchingFreq) > 0;
           
            // Duplicates the second operand of isSynchronousOrNonSynchronous, so an IC with
            // integrated MOSFETs always takes the synchronous branch below.
            bool icContainsIntegratedMosfet = outputRailData.icPara.HasInterMOSFET;

            //Boolean logicals to check for all parameters being filled out
            isControlMosfetStage1CompletelyDefined 
                = controlMOSparaStage1.Vdss != 0 &&
                controlMOSparaStage1.Qg != 0 &&
                controlMOSparaStage1.Rdson != 0 &&
                controlMOSparaStage1.Rg != 0 &&
                controlMOSparaStage1.Vdiode != 0 &&
                controlMOSparaStage1.NumOfControlFets != 0 &&
                controlMOSparaStage1.Qgd != 0 &&
                controlMOSparaStage1.Qgs != 0 &&
                controlMOSparaStage1.Vmiller != 0 && 
                controlMOSparaStage1.Vth != 0;

            if (!isControlMosfetStage1CompletelyDefined)
                isControlMosfetStage1CompletelyDefined = false;
            else
                isControlMosfetStage1CompletelyDefined = true;


            // Stage 2 gets the same ten-field test; its result is only consulted for the
            // Buck-Boost topology.
            isControlMosfetStage2CompletelyDefined 
                = controlMOSparaStage2.Vdss != 0 &&
                controlMOSparaStage2.Qg != 0 &&
                controlMOSparaStage2.Rdson != 0 &&
                controlMOSparaStage2.Rg != 0 &&
                controlMOSparaStage2.Vdiode != 0 &&
                controlMOSparaStage2.NumOfControlFets != 0 &&
                controlMOSparaStage2.Qgd != 0 &&
                controlMOSparaStage2.Qgs != 0 &&
                controlMOSparaStage2.Vmiller != 0 && 
                controlMOSparaStage2.Vth != 0;

            if (!isControlMosfetStage2CompletelyDefined)
                isControlMosfetStage2CompletelyDefined = false;
            else
                isControlMosfetStage2CompletelyDefined = true;


            // Sync parts are tested on NumOfSyncFets instead of NumOfControlFets; the other nine
            // fields are the same as for the control parts.
            isSyncMosfetStage1CompletelyDefined 
                = syncMOSparaStage1.Vdss != 0 &&
                syncMOSparaStage1.Qg != 0 &&
                syncMOSparaStage1.Rdson != 0 &&
                syncMOSparaStage1.Rg != 0 &&
                syncMOSparaStage1.Vdiode != 0 &&
                syncMOSparaStage1.NumOfSyncFets != 0 &&
                syncMOSparaStage1.Qgd != 0 &&
                syncMOSparaStage1.Qgs != 0 &&
                syncMOSparaStage1.Vmiller != 0 && 
                syncMOSparaStage1.Vth != 0;

            if (!isSyncMosfetStage1CompletelyDefined)
                isSyncMosfetStage1CompletelyDefined = false;
            else
                isSyncMosfetStage1CompletelyDefined = true;


            isSyncMosfetStage2CompletelyDefined 
                = syncMOSparaStage2.Vdss != 0 &&
                syncMOSparaStage2.Qg != 0 &&
                syncMOSparaStage2.Rdson != 0 &&
                syncMOSparaStage2.Rg != 0 &&
                syncMOSparaStage2.Vdiode != 0 &&
                syncMOSparaStage2.NumOfSyncFets != 0 &&
                syncMOSparaStage2.Qgd != 0 &&
                syncMOSparaStage2.Qgs != 0 &&
                syncMOSparaStage2.Vmiller != 0 && 
                syncMOSparaStage2.Vth != 0;

            if (!isSyncMosfetStage2CompletelyDefined)
                isSyncMosfetStage2CompletelyDefined = false;
            else
                isSyncMosfetStage2CompletelyDefined = true;



            //1st LogicalEvaluation Bool Loop ===========================================
            if (!isSynchronousOrNonSynchronous)
            {
                // Non-synchronous path: only the stage-1 control MOSFET and continuous conduction
                // are required. The sync and stage-2 flags are not looked at here, even for
                // Buck-Boost.
                if (isControlMosfetStage1CompletelyDefined && isConductingContinuousMode)
                {

                    // Copies the stage-1 control selection into this control's own fields before
                    // the loss and efficiency updates run, so those updates see the current
                    // choice.
                    ControlMosfetPartNameStage1 = controlMOSparaStage1.PartName;
                    NumOfControlMosfetsStage1 = controlMOSparaStage1.NumOfControlFets;
                    RdsControlStage1 = controlMOSparaStage1.Rdson;
                    RdsOn1ControlStage1 = controlMOSparaStage1.Rdson1;
                    Vgs1ControlStage1 = controlMOSparaStage1.Vgs1;
                    Vgs2ControlStage1 = controlMOSparaStage1.Vgs2;
                    QgControlStage1 = controlMOSparaStage1.Qg;
                    QgsControlStage1 = controlMOSparaStage1.Qgs;
                    QgdControlStage1 = controlMOSparaStage1.Qgd;
                    CossControlStage1 = controlMOSparaStage1.Coss;
                    RdsOn2ControlStage1 = controlMOSparaStage1.Rdson2;
                    Qg2ControlStage1 = controlMOSparaStage1.Qg2;
                    VmillerControlStage1 = controlMOSparaStage1.Vmiller;
                    VthControlStage1 = controlMOSparaStage1.Vth;
                    RgateControlStage1 = controlMOSparaStage1.Rg;
                    ControlMosfetVendorStage1 = controlMOSparaStage1.Vendor;
                    VdssControlStage1 = controlMOSparaStage1.Vdss;
                    VdiodeControlStage1 = controlMOSparaStage1.Vdiode;

                    // Passed to ChartSetupToDisplayWarnings in both outcomes, so the chart's
                    // warning state is refreshed whether or not the part is accepted.
                    bool isInvalidMosfetChosen = false;

                    // The control Miller voltage must be below the driver voltage Vdr, or the losses are
                    // not computed.
                    if (VmillerControlStage1 < outputRailData.icPara.Vdr)
                    {
                        // The warning state is cleared before the recomputation, so the refreshed
                        // curves are not drawn under a stale warning.
                        ChartSetupToDisplayWarnings(isInvalidMosfetChosen);
                        UpdateLossEstimate(isRequestedByBOMPage);
                        UpdateEfficiencyCurve(isRequestedByBOMPage);
                    }
                    else
                    {
                        // Vmiller equal to or above Vdr rejects the part, e.g. Vmiller 5.2 V with
                        // Vdr 5 V; the losses are then not recomputed and the earlier values
                        // remain.
                        isInvalidMosfetChosen = true;
                        ChartSetupToDisplayWarnings(isInvalidMosfetChosen);

                        // Shown synchronously, so the method waits on this box before returning
                        // false.
                        MessageBox.Show("Miller Voltage is greater than Internal Gate Drive Voltage (" +
                            outputRailData.icPara.Vdr +
                            "V)." + "\nPlease select a MOSFET with Vmiller < Vdrive." + "\n(Rail# " + System.Convert.ToString(outputRailData.RailNumber) + ")",
                            "Incompatible Mosfet Miller Voltage",
                            MessageBoxButton.OK, MessageBoxImage.Error);

                        dropDownMenuParametersCheck = false;
                    }

                }
                else if (!isConductingContinuousMode)
                {
                    MessageBox.Show("Maximum load current entered is too low for CCM estimation." + "\n(Rail# " + System.Convert.ToString(outputRailData.RailNumber) + ")", "Efficiency & Power Loss estimates are for CCM only",
                        MessageBoxButton.OK, MessageBoxImage.Error);
                    dropDownMenuParametersCheck = false;
                }
                else
                {
                    // Only remaining case: continuous conduction but the stage-1 control part is
                    // incomplete.
                    if (!icContainsIntegratedMosfet)
                    {
                        // BeginInvoke queues the box on the application dispatcher, so this method
                        // returns false before the message appears, unlike the boxes shown
                        // directly elsewhere.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            MessageBox.Show("Please Specify MOSFET(s)" + "\n(Rail# " + System.Convert.ToString(outputRailData.RailNumber) + ")", "Missing MOSFET Parameters", MessageBoxButton.OK, MessageBoxImage.Error);
                        }));
                    }
                    dropDownMenuParametersCheck = false;
                }
                
            }
            //2st LogicalEvaluation Bool Loop ========================================
            else if (isSynchronousOrNonSynchronous == @continue)
            {
                // With integrated MOSFETs only the two part counts are copied, and the
                // completeness and gate-drive checks are skipped entirely before the estimates
                // run.
                if (icContainsIntegratedMosfet)
                {
                    NumOfControlMosfetsStage1 = controlMOSparaStage1.NumOfControlFets;
                    NumOfSyncMosfetsStage1 = syncMOSparaStage1.NumOfSyncFets;

                    UpdateLossEstimate(isRequestedByBOMPage);
                    UpdateEfficiencyCurve(isRequestedByBOMPage);
                }
                else if (isControlMosfetStage1CompletelyDefined && isSyncMosfetStage1CompletelyDefined)
                {
                    ControlMosfetPartNameStage1 = controlMOSparaStage1.PartName;
                    NumOfControlMosfetsStage1 = controlMOSparaStage1.NumOfControlFets;
                    RdsControlStage1 = controlMOSparaStage1.Rdson;
                    RdsOn1ControlStage1 = controlMOSparaStage1.Rdson1;
                    Vgs1ControlStage1 = controlMOSparaStage1.Vgs1;
                    Vgs2ControlStage1 = controlMOSparaStage1.Vgs2;
                    QgControlStage1 = controlMOSparaStage1.Qg;
                    QgsControlStage1 = controlMOSparaStage1.Qgs;
                    QgdControlStage1 = controlMOSparaStage1.Qgd;
                    CossControlStage1 = controlMOSparaStage1.Coss;
                    RdsOn2ControlStage1 = controlMOSparaStage1.Rdson2;
                    Qg2ControlStage1 = controlMOSparaStage1.Qg2;
                    VmillerControlStage1 = controlMOSparaStage1.Vmiller;
                    VthControlStage1 = controlMOSparaStage1.Vth;
                    RgateControlStage1 = controlMOSparaStage1.Rg;
                    ControlMosfetVendorStage1 = controlMOSparaStage1.Vendor;
                    VdssControlStage1 = controlMOSparaStage1.Vdss;
                    VdiodeControlStage1 = controlMOSparaStage1.Vdiode;


                    // The sync selection is copied into its own set of fields, separate from the
                    // control part's.
                    SyncMosfetPartNameStage1 = syncMOSparaStage1.PartName;
                    NumOfSyncMosfetsStage1 = syncMOSparaStage1.NumOfSyncFets;
                    RdsSyncStage1 = syncMOSparaStage1.Rdson;
                    Rds1SyncStage1 = syncMOSparaStage1.Rdson1;
                    Vgs1SyncStage1 = syncMOSparaStage1.Vgs1;
                    Vgs2SyncStage1 = syncMOSparaStage1.Vgs2;
                    QgSyncStage1 = syncMOSparaStage1.Qg;
                    RgateSyncStage1 = syncMOSparaStage1.Rg;
                    VdiodeSyncFetsStage1 = syncMOSparaStage1.Vdiode;
                    SyncMosfetVendorStage1 = syncMOSparaStage1.Vendor;
                    VdssSyncStage1 = syncMOSparaStage1.Vdss;
                    QgdSyncStage1 = syncMOSparaStage1.Qgd;
                    CossSyncStage1 = syncMOSparaStage1.Coss;
                    Rds2SyncStage1 = syncMOSparaStage1.Rdson2;
                    Qg2SyncStage1 = syncMOSparaStage1.Qg2;
                    QgsSyncStage1 = syncMOSparaStage1.Qgs;
                    VmillerSyncStage1 = syncMOSparaStage1.Vmiller;
                    VthSyncStage1 = syncMOSparaStage1.Vth;

                    // Exact string match. Stage-2 parts are copied only for Buck-Boost and only
                    // when both are complete; otherwise the stage-2 fields keep the values they
                    // already had.
                    if (outputRailData.PartTopology == "Buck-Boost")
                    {
                        if (isControlMosfetStage2CompletelyDefined && isSyncMosfetStage2CompletelyDefined)
                        {
                            ControlMosfetPartNameStage2 = controlMOSparaStage2.PartName;
                            NumOfControlMosfetsStage2 = controlMOSparaStage2.NumOfControlFets;
                            RdsControlStage2 = controlMOSparaStage2.Rdson;
                            RdsOn1ControlStage2 = controlMOSparaStage2.Rdson1;
                            Vgs1ControlStage2 = controlMOSparaStage2.Vgs1;
                            Vgs2ControlStage2 = controlMOSparaStage2.Vgs2;
                            QgControlStage2 = controlMOSparaStage2.Qg;
                            QgsControlStage2 = controlMOSparaStage2.Qgs;
                            QgdControlStage2 = controlMOSparaStage2.Qgd;
                            CossControlStage2 = controlMOSparaStage2.Coss;
                            RdsOn2ControlStage2 = controlMOSparaStage2.Rdson2;
                            Qg2ControlStage2 = controlMOSparaStage2.Qg2;
                            VmillerControlStage2 = controlMOSparaStage2.Vmiller;
                            VthControlStage2 = controlMOSparaStage2.Vth;
                            RgateControlStage2 = controlMOSparaStage2.Rg;
                            ControlMosfetVendorStage2 = controlMOSparaStage2.Vendor;
                            VdssControlStage2 = controlMOSparaStage2.Vdss;
                            VdiodeControlStage2 = controlMOSparaStage2.Vdiode;


                            SyncMosfetPartNameStage2 = syncMOSparaStage2.PartName;
                            NumOfSyncMosfetsStage2 = syncMOSparaStage2.NumOfSyncFets;
                            RdsSyncStage2 = syncMOSparaStage2.Rdson;
                            Rds1SyncStage2 = syncMOSparaStage2.Rdson1;
                            Vgs1SyncStage2 = syncMOSparaStage2.Vgs1;
                            Vgs2SyncStage2 = syncMOSparaStage2.Vgs2;
                            QgSyncStage2 = syncMOSparaStage2.Qg;
                            RgateSyncStage2 = syncMOSparaStage2.Rg;
                            VdiodeSyncFetsStage2 = syncMOSparaStage2.Vdiode;
                            SyncMosfetVendorStage2 = syncMOSparaStage2.Vendor;
                            VdssSyncStage2 = syncMOSparaStage2.Vdss;
                            QgdSyncStage2 = syncMOSparaStage2.Qgd;
                            CossSyncStage2 = syncMOSparaStage2.Coss;
                            Rds2SyncStage2 = syncMOSparaStage2.Rdson2;
                            Qg2SyncStage2 = syncMOSparaStage2.Qg2;
                            QgsSyncStage2 = syncMOSparaStage2.Qgs;
                            VmillerSyncStage2 = syncMOSparaStage2.Vmiller;
                            VthSyncStage2 = syncMOSparaStage2.Vth;
                        }
                    }

                    // Each vdrBelow flag marks a part whose Vgs1 exceeds the driver voltage; the
                    // stage-2 flags stay false outside Buck-Boost, so they never block other
                    // topologies.
                    bool isInvalidMosfetChosen = false;
                    bool vdrBelowVgs1ControlStage1 = false;
                    bool vdrBelowVgs1SyncStage1 = false;
                    //Stage #2
                    bool vdrBelowVgs1ControlStage2 = false;
                    bool vdrBelowVgs1SyncStage2 = false;

                    // Example: Vdr 5 V with Vgs1 4.5 V passes, while Vgs1 10 V sets the flag.
                    // Equal values pass because the comparison is strict.
                    if (outputRailData.icPara.Vdr < Vgs1ControlStage1)
                        vdrBelowVgs1ControlStage1 = true;
                    if (outputRailData.icPara.Vdr < Vgs1SyncStage1)
                        vdrBelowVgs1SyncStage1 = true;
                    // Stage-2 Vgs1 is compared here whether or not the stage-2 copy above ran.
                    if (outputRailData.PartTopology == "Buck-Boost")
                    {
                        if (outputRailData.icPara.Vdr < Vgs1ControlStage2)
                            vdrBelowVgs1ControlStage2 = true;
                        if (outputRailData.icPara.Vdr < Vgs1SyncStage2)
                            vdrBelowVgs1SyncStage2 = true;
                    }


                    // All four flags must be clear for the estimate to be recomputed; any single
                    // part failing the test rejects the whole selection.
                    if (!vdrBelowVgs1ControlStage1 && !vdrBelowVgs1SyncStage1 && !vdrBelowVgs1ControlStage2 && !vdrBelowVgs1SyncStage2)
                    {
                        ChartSetupToDisplayWarnings(isInvalidMosfetChosen);
                        UpdateLossEstimate(isRequestedByBOMPage);
                        UpdateEfficiencyCurve(isRequestedByBOMPage);
                    }
                    else
                    {
                        // The chart is switched to its warning state before the blocking message,
                        // and the previous loss figures are left as they were.
                        isInvalidMosfetChosen = true;
                        ChartSetupToDisplayWarnings(isInvalidMosfetChosen);

                        MessageBox.Show("Gate Drive Voltage (" +
                            outputRailData.icPara.Vdr +
                            "V) is lower than the Mosfet's lowest specified Vgs test voltage." + "\nPlease select MOSFETs with Vgs less or equal to Vdrive." + "\n(Rail# " + System.Convert.ToString(outputRailData.RailNumber) + ")",
                            "Insufficient Gate Drive Voltage for Chosen MOSFET",
                            MessageBoxButton.OK, MessageBoxImage.Error);

                        dropDownMenuParametersCheck = false;
                    }

                }
                else
                {
                    // Deferred through the dispatcher like the other missing-MOSFET message, so
                    // the false return comes first.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        MessageBox.Show("Please Specify MOSFET(s)" + "\n(Rail# " + System.Convert.ToString(outputRailData.RailNumber) + ")", "Missing MOSFET Parameters", MessageBoxButton.OK, MessageBoxImage.Error);
                    }));
                    dropDownMenuParametersCheck = false;
                }
            }

            // Runs on every path, including those that skipped the recomputation, so Efficiency
            // takes whatever RailEfficiency currently holds. Example: RailEfficiency 92.3456 gives
            // 0.923456, which rounds to 0.9235.
            outputRailData.Efficiency = Math.Round(RailEfficiency / 100, 4);
            return dropDownMenuParametersCheck;
        
        }


        //Click event for the main update button

        /// <summary>
        /// Estimated Efficiency Total for the stage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void updateButton_Click(object sender, RoutedEventArgs e)
        {
            //Check to see the Operating Mode of Topology
            CheckOperatingModeForBuckBoost(outputRailData.PartTopology);


            // Same rule as in UpdateForEfficiencyEstimates: configuration type 0 or an
            // integrated-MOSFET IC counts as synchronous.
            bool isSynchronousOrNonSynchronous = outputRailData.SynchronousOrNonSynchronousConfigurationType == 0 || outputRailData.icPara.HasInterMOSFET;
            bool isControlMosfetStage1CompletelyDefined = false;
            bool isControlMosfetStage2CompletelyDefined = false;
            bool isSyncMosfetStage1CompletelyDefined = false;
            bool isSyncMosfetStage2CompletelyDefined = false;
           
            bool icContainsIntegratedMosfet = outputRailData.icPara.HasInterMOSFET;

            //Boolean logicals to check for all parameters being filled out
            if (controlMOSparaStage1.Vdss == 0 ||
                controlMOSparaStage1.Qg == 0 ||
                controlMOSparaStage1.Rdson == 0 ||
                controlMOSparaStage1.Rg == 0 ||
                controlMOSparaStage1.Vdiode == 0 ||
                controlMOSparaStage1.NumOfControlFets == 0 ||
                controlMOSparaStage1.Qgd == 0 ||
                controlMOSparaStage1.Qgs == 0 ||
                controlMOSparaStage1.Vmiller == 0 || controlMOSparaStage1.Vth == 0)
                isControlMosfetStage1CompletelyDefined = false;
            else
                isControlMosfetStage1CompletelyDefined = true;


            // The stage-1 control test above and the three that follow are the same ten-field
            // tests used in UpdateForEfficiencyEstimates, written as any field equal to zero means
            // incomplete.
            if (controlMOSparaStage2.Vdss == 0 ||
                controlMOSparaStage2.Qg == 0 ||
                controlMOSparaStage2.Rdson == 0 ||
                controlMOSparaStage2.Rg == 0 ||
                controlMOSparaStage2.Vdiode == 0 ||
                controlMOSparaStage2.NumOfControlFets == 0 ||
                controlMOSparaStage2.Qgd == 0 ||
                controlMOSparaStage2.Qgs == 0 ||
                controlMOSparaStage2.Vmiller == 0 || controlMOSparaStage2.Vth == 0)
                isControlMosfetStage2CompletelyDefined = false;
            else
                isControlMosfetStage2CompletelyDefined = true;

            if (syncMOSparaStage1.Vdss == 0 ||
                syncMOSparaStage1.Qg == 0 ||
                syncMOSparaStage1.Rdson == 0 ||
                syncMOSparaStage1.Rg == 0 ||
                syncMOSparaStage1.Vdiode == 0 ||
                syncMOSparaStage1.NumOfSyncFets == 0 ||
                syncMOSparaStage1.Qgd == 0 ||
                syncMOSparaStage1.Qgs == 0 ||
                syncMOSparaStage1.Vmiller == 0 || syncMOSparaStage1.Vth == 0)
                isSyncMosfetStage1CompletelyDefined = false;
            else
                isSyncMosfetStage1CompletelyDefined = true;

            if (syncMOSparaStage2.Vdss == 0 ||
                syncMOSparaStage2.Qg == 0 ||
                syncMOSparaStage2.Rdson == 0 ||
                syncMOSparaStage2.Rg == 0 ||
                syncMOSparaStage2.Vdiode == 0 ||
                syncMOSparaStage2.NumOfSyncFets == 0 ||
                syncMOSparaStage2.Qgd == 0 ||
                syncMOSparaStage2.Qgs == 0 ||
                syncMOSparaStage2.Vmiller == 0 || syncMOSparaStage2.Vth == 0)
                isSyncMosfetStage2CompletelyDefined = false;
            else
                isSyncMosfetStage2CompletelyDefined = true;


            // Decides before any estimate is attempted whether the selection is complete enough to
            // proceed.
            bool isMosfetSelectionComplete;
            if (!icContainsIntegratedMosfet)
            {
                // The sync stage-1 part is only required when synchronous. Buck-Boost additionally
                // needs both stage-2 parts, even in the non-synchronous configuration.
                if (isControlMosfetStage1CompletelyDefined && (!isSynchronousOrNonSynchronous || isSyncMosfetStage1CompletelyDefined))
                    isMosfetSelectionComplete = outputRailData.PartTopology != "Buck-Boost" ||
                        (isControlMosfetStage2CompletelyDefined && isSyncMosfetStage2CompletelyDefined);
                else
                    isMosfetSelectionComplete = false;
            }
            else
                isMosfetSelectionComplete = true;

            // An integrated-MOSFET IC always passes this test, because it sets the selection to
            // complete without checking any field.
            if (!isMosfetSelectionComplete)
            {
                // Shown synchronously here, unlike the dispatcher-deferred copies of this message
                // in UpdateForEfficiencyEstimates.
                MessageBox.Show("Please Specify MOSFET(s)" + "\n(Rail# " + System.Convert.ToString(outputRailData.RailNumber) + ")", "Missing MOSFET Parameters", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // The bool result is discarded. UpdateForEfficiencyEstimates repeats its own
                // checks and may still show the CCM, Miller or gate-drive messages.
                UpdateForEfficiencyEstimates(false);
            }


        }
        #endregion

        #region New Data Point and Curve Fitting Additions
        /// <summary>
        /// Right-click on the efficiency chart runs the full three-level loss fit and opens the
        /// summary dialog.
        /// </summary>
        private void EfficiencyChart2_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Ignores any button other than the right one.
            if (e.ChangedButton != MouseButton.Right) return;
            string verison = GalroNia.Properties.Settings.Default.ReleaseType;
            // Does nothing unless the ReleaseType setting is exactly "Factory".
            if (verison != "Factory") return;
            // The wait cursor is set before the Yes/No prompt and reset at the end of the method.
            // On Yes it stays until the summary dialog is closed, because that dialog is modal.
            designWindow.Cursor = System.Windows.Input.Cursors.Wait;
            switch (MessageBox.Show("Generate Loss Curve Fit Parameters?", "Loss Curve Fitting", MessageBoxButton.YesNo, MessageBoxImage.Question))
            {
                case MessageBoxResult.Yes:
                    //Generate and Update Loss Curve Fitting Parameters to outputRailData
                    updateButton_Click(sender, e);
                    double minVin = outputRailData.MinVin;
                    double nomVin = outputRailData.NomVin;
                    double maxVin = outputRailData.MaxVin;
                    double voutNominial = outputRailData.OutputVol;
                    // Dividing by 1000 expresses the frequency in kHz, e.g. 500000 Hz is passed to
                    // the dialog as 500.
                    double freqHz = outputRailData.SwitchingFreq / 1000;
                    
                    // The A fit is taken at VinToCalc and stored on the rail before its
                    // coefficients are read back below.
                    double[] Alpha = GenerateLossCurveFitAMatrix(outputRailData.VinToCalc);
                    UpdateLossCurveFitParametersToOutputRailData(Alpha);
                    //Adjusted Data
                    double vin = outputRailData.VinToCalc;
                    // Every coefficient shown in the dialog is rounded to 10 decimal places; the
                    // values stored on the rail keep full precision.
                    double a2 = Math.Round(outputRailData.LossCurveA2, 10);
                    double a1 = Math.Round(outputRailData.LossCurveA1, 10);
                    double a0 = Math.Round(outputRailData.LossCurveA0, 10);
                    double r2 = Math.Round(outputRailData.LossCurveR2, 10);

                    //Nominal Vout
                    GenerateLossCurveFitMatricesForVoutNominal();
                    // These read the B-matrix values that
                    // GenerateLossCurveFitMatricesForVoutNominal has just written, grouped by A
                    // coefficient: a2 first, then a1, then a0.
                    double slope_b2a2 = Math.Round(outputRailData.LossCurveFit_BMatrix_b2a2,10);
                    double slope_b1a2 = Math.Round(outputRailData.LossCurveFit_BMatrix_b1a2,10);
                    double slope_b0a2 = Math.Round(outputRailData.LossCurveFit_BMatrix_b0a2,10);
                    double slope_r2a2 = Math.Round(outputRailData.LossCurveFit_BMatrix_r2a2,10);

                    double slope_b2a1 = Math.Round(outputRailData.LossCurveFit_BMatrix_b2a1,10);
                    double slope_b1a1 = Math.Round(outputRailData.LossCurveFit_BMatrix_b1a1,10);
                    double slope_b0a1 = Math.Round(outputRailData.LossCurveFit_BMatrix_b0a1,10);
                    double slope_r2a1 = Math.Round(outputRailData.LossCurveFit_BMatrix_r2a1,10);

                    double slope_b2a0 = Math.Round(outputRailData.LossCurveFit_BMatrix_b2a0,10);
                    double slope_b1a0 = Math.Round(outputRailData.LossCurveFit_BMatrix_b1a0,10);
                    double slope_b0a0 = Math.Round(outputRailData.LossCurveFit_BMatrix_b0a0,10);
                    double slope_r2a0 = Math.Round(outputRailData.LossCurveFit_BMatrix_r2a0,10);

                    //Vout-Offset Calc
                    GenerateLossCurveFitCvoMatrix();
                    //Cvo Table (Rows) shift of Vout to output of sag/overshoot point
                    double Cvo_c2_b2a2 = Math.Round(outputRailData.LossCurveFit_CMatrix_c2_b2a2,10);
                    // The C values come from GenerateLossCurveFitCvoMatrix just above. Each group
                    // of four holds c2, c1, c0 and R² for one B coefficient of one A coefficient.
                    double Cvo_c1_b2a2 = Math.Round(outputRailData.LossCurveFit_CMatrix_c1_b2a2,10);
                    double Cvo_c0_b2a2 = Math.Round(outputRailData.LossCurveFit_CMatrix_c0_b2a2,10);
                    double Cvo_r2_b2a2 = Math.Round(outputRailData.LossCurveFit_CMatrix_r2_b2a2,10);

                    double Cvo_c2_b1a2 = Math.Round(outputRailData.LossCurveFit_CMatrix_c2_b1a2,10);
                    double Cvo_c1_b1a2 = Math.Round(outputRailData.LossCurveFit_CMatrix_c1_b1a2,10);
                    double Cvo_c0_b1a2 = Math.Round(outputRailData.LossCurveFit_CMatrix_c0_b1a2,10);
                    double Cvo_r2_b1a2 = Math.Round(outputRailData.LossCurveFit_CMatrix_r2_b1a2,10);

                    double Cvo_c2_b0a2 = Math.Round(outputRailData.LossCurveFit_CMatrix_c2_b0a2,10);
                    double Cvo_c1_b0a2 = Math.Round(outputRailData.LossCurveFit_CMatrix_c1_b0a2,10);
                    double Cvo_c0_b0a2 = Math.Round(outputRailData.LossCurveFit_CMatrix_c0_b0a2,10);
                    double Cvo_r2_b0a2 = Math.Round(outputRailData.LossCurveFit_CMatrix_r2_b0a2,10);

                    //Cvo Table (Columns)
                    double Cvo_c2_b2a1 = Math.Round(outputRailData.LossCurveFit_CMatrix_c2_b2a1,10);
                    double Cvo_c1_b2a1 = Math.Round(outputRailData.LossCurveFit_CMatrix_c1_b2a1,10);
                    double Cvo_c0_b2a1 = Math.Round(outputRailData.LossCurveFit_CMatrix_c0_b2a1,10);
                    double Cvo_r2_b2a1 = Math.Round(outputRailData.LossCurveFit_CMatrix_r2_b2a1,10);

                    double Cvo_c2_b1a1 = Math.Round(outputRailData.LossCurveFit_CMatrix_c2_b1a1,10);
                    double Cvo_c1_b1a1 = Math.Round(outputRailData.LossCurveFit_CMatrix_c1_b1a1,10);
                    double Cvo_c0_b1a1 = Math.Round(outputRailData.LossCurveFit_CMatrix_c0_b1a1,10);
                    double Cvo_r2_b1a1 = Math.Round(outputRailData.LossCurveFit_CMatrix_r2_b1a1,10);

                    double Cvo_c2_b0a1 = Math.Round(outputRailData.LossCurveFit_CMatrix_c2_b0a1,10);
                    double Cvo_c1_b0a1 = Math.Round(outputRailData.LossCurveFit_CMatrix_c1_b0a1,10);
                    double Cvo_c0_b0a1 = Math.Round(outputRailData.LossCurveFit_CMatrix_c0_b0a1,10);
                    double Cvo_r2_b0a1 = Math.Round(outputRailData.LossCurveFit_CMatrix_r2_b0a1,10);

                    double Cvo_c2_b2a0 = Math.Round(outputRailData.LossCurveFit_CMatrix_c2_b2a0,10);
                    double Cvo_c1_b2a0 = Math.Round(outputRailData.LossCurveFit_CMatrix_c1_b2a0,10);
                    double Cvo_c0_b2a0 = Math.Round(outputRailData.LossCurveFit_CMatrix_c0_b2a0,10);
                    double Cvo_r2_b2a0 = Math.Round(outputRailData.LossCurveFit_CMatrix_r2_b2a0,10);

                    double Cvo_c2_b1a0 = Math.Round(outputRailData.LossCurveFit_CMatrix_c2_b1a0,10);
                    double Cvo_c1_b1a0 = Math.Round(outputRailData.LossCurveFit_CMatrix_c1_b1a0,10);
                    double Cvo_c0_b1a0 = Math.Round(outputRailData.LossCurveFit_CMatrix_c0_b1a0,10);
                    double Cvo_r2_b1a0 = Math.Round(outputRailData.LossCurveFit_CMatrix_r2_b1a0,10);

                    double Cvo_c2_b0a0 = Math.Round(outputRailData.LossCurveFit_CMatrix_c2_b0a0,10);
                    double Cvo_c1_b0a0 = Math.Round(outputRailData.LossCurveFit_CMatrix_c1_b0a0,10);
                    double Cvo_c0_b0a0 = Math.Round(outputRailData.LossCurveFit_CMatrix_c0_b0a0,10);
                    double Cvo_r2_b0a0 = Math.Round(outputRailData.LossCurveFit_CMatrix_r2_b0a0,10);

                    // The argument order must match the constructor exactly: operating point, A
                    // fit, the twelve B values, then the thirty-six C values.
                    lossCurveFittingSummary = new LossCurveFittingSummary(
                        //Operational Parameters
                        minVin, nomVin, maxVin, voutNominial, freqHz, vin,
                        //Pfit fit Parameters
                        a2, a1, a0, r2,
                        //Nominal Vout
                        slope_b2a2, slope_b1a2, slope_b0a2, slope_r2a2,
                        slope_b2a1, slope_b1a1, slope_b0a1, slope_r2a1,
                        slope_b2a0, slope_b1a0, slope_b0a0, slope_r2a0,
                        //Forced Vout
                        Cvo_c2_b2a2, Cvo_c1_b2a2, Cvo_c0_b2a2, Cvo_r2_b2a2,
                        Cvo_c2_b1a2, Cvo_c1_b1a2, Cvo_c0_b1a2, Cvo_r2_b1a2,
                        Cvo_c2_b0a2, Cvo_c1_b0a2, Cvo_c0_b0a2, Cvo_r2_b0a2,

                        Cvo_c2_b2a1, Cvo_c1_b2a1, Cvo_c0_b2a1, Cvo_r2_b2a1,
                        Cvo_c2_b1a1, Cvo_c1_b1a1, Cvo_c0_b1a1, Cvo_r2_b1a1,
                        Cvo_c2_b0a1, Cvo_c1_b0a1, Cvo_c0_b0a1, Cvo_r2_b0a1,

                        Cvo_c2_b2a0, Cvo_c1_b2a0, Cvo_c0_b2a0, Cvo_r2_b2a0,
                        Cvo_c2_b1a0, Cvo_c1_b1a0, Cvo_c0_b1a0, Cvo_r2_b1a0,
                        Cvo_c2_b0a0, Cvo_c1_b0a0, Cvo_c0_b0a0, Cvo_r2_b0a0);

                    // ShowDialog is modal, so the cursor reset below waits until the user closes
                    // the summary.
                    lossCurveFittingSummary.ShowDialog();
                    break;


                // Choosing No skips the fit, and only the cursor is reset.
                case MessageBoxResult.No:
                    break;
            }
            designWindow.Cursor = System.Windows.Input.Cursors.Arrow;

        }
        /// <summary>
        /// Generate the Alpha Loss Curve Fitting Parameters for given Vin
        /// </summary>
        /// <param name="VinForCalc"></param>
        /// <returns></returns>
        private double[] GenerateLossCurveFitAMatrix(double VinForCalc)
            {

              // The first list of the returned pair supplies the x values and the second the y
              // values. The rail's Mode is passed through unchanged.
              Tuple<List<double>, List<double>> temp = ReturnPowerLossCurveDataPointsForThisVin(100, VinForCalc, outputRailData.Mode);

              // The quadratic fit returns four values: {a0, a1, a2, R²}, with the constant term
              // first.
              double[] Alpha = Return2ndOrderPolynomialCurveFitParameters(temp.Item1.ToArray(), temp.Item2.ToArray(), 2,
                outputRailData, VinForCalc);
                return Alpha;
            }

        /// <summary>
        /// Fits each A coefficient (a2, a1, a0) over the rail's input range as b2·Vin² + b1·Vin + b0
        /// and stores the B matrix in outputRailData.
        /// </summary>
        private void GenerateLossCurveFitMatricesForVoutNominal()
        {
            // beta[k] holds {b0, b1, b2, R²} for a_k, where k = 0, 1, 2 indexes a0, a1 and a2.
            double[][] beta = GenerateLossCurveFitBMatrix();
            // Reorders the stored ascending values into b2, b1, b0, R², giving a2's row first,
            // then a1's, then a0's.
            UpdateLossCurveFitBMatrixParametersToOutputRailData(
                beta[2][2], beta[2][1], beta[2][0], beta[2][3],
                beta[1][2], beta[1][1], beta[1][0], beta[1][3],
                beta[0][2], beta[0][1], beta[0][0], beta[0][3]);
        }

        /// <summary>
        /// Returns, for a0, a1 and a2 (index k), the fit {b0, b1, b2, R²} of a_k over
        /// LossCurveFitPoints input voltages from MinVin to MaxVin, at the rail's present Vout.
        /// </summary>
        private double[][] GenerateLossCurveFitBMatrix()
        {
            // Samples the Vin range at LossCurveFitPoints evenly spaced points, including both
            // ends.
            double[] vins = new double[LossCurveFitPoints];
            double[][] alphas = new double[3][];
            for (int k = 0; k < 3; k++) alphas[k] = new double[LossCurveFitPoints];
            // Each sample runs a full A fit, so one B matrix costs eleven A fits.
            for (int i = 0; i < LossCurveFitPoints; i++)
            {
                // The expression is evaluated in double, so i / 10 is not truncated. Example:
                // MinVin 4.5 and MaxVin 15 give a step of 1.05, i.e. 4.5, 5.55, …, 15. If MinVin
                // equals MaxVin, all eleven samples are the same voltage.
                vins[i] = outputRailData.MinVin + (outputRailData.MaxVin - outputRailData.MinVin) * i / (LossCurveFitPoints - 1);
                double[] Alpha = GenerateLossCurveFitAMatrix(vins[i]);
                // Only a0, a1 and a2 are kept; the R² of each A fit is dropped.
                for (int k = 0; k < 3; k++) alphas[k][i] = Alpha[k];
            }
            double[][] beta = new double[3][];
            for (int k = 0; k < 3; k++)
                beta[k] = Return2ndOrderPolynomialCurveFitParameters(vins, alphas[k], 2, outputRailData, outputRailData.VinToCalc);
            return beta;
        }

        /// <summary>
        /// Fits each B coefficient over output voltages from Vout / 1.5 to Vout × 1.5 as
        /// c2·Vout² + c1·Vout + c0 and stores the C matrix. The rail's Vout is set to each point in
        /// turn and put back afterwards.
        /// </summary>
        private void GenerateLossCurveFitCvoMatrix()
        {
            // The nominal Vout is saved so that it can be written back after the sweep below
            // overwrites it.
            double outputVolNom = outputRailData.OutputVol;
            double margin = 1.5;
            double[] vouts = new double[LossCurveFitPoints];
            // betas[k][j][i]: b_j of a_k at the i-th Vout.
            double[][][] betas = new double[3][][];
            for (int k = 0; k < 3; k++)
            {
                betas[k] = new double[3][];
                for (int j = 0; j < 3; j++) betas[k][j] = new double[LossCurveFitPoints];
            }
            for (int i = 0; i < LossCurveFitPoints; i++)
            {
                // Spans Vout / 1.5 to Vout × 1.5. Example: 3.3 V gives 2.2 V to 4.95 V in steps of
                // 0.275 V.
                vouts[i] = outputVolNom / margin + (outputVolNom * margin - outputVolNom / margin) * i / (LossCurveFitPoints - 1);
                // The sweep works by writing each sample into the shared rail object, so every A
                // fit run inside GenerateLossCurveFitBMatrix sees that Vout.
                outputRailData.OutputVol = vouts[i];
                // Eleven B matrices of eleven A fits each make 121 A fits for this step.
                double[][] beta = GenerateLossCurveFitBMatrix();
                for (int k = 0; k < 3; k++)
                    for (int j = 0; j < 3; j++) betas[k][j][i] = beta[k][j];
            }
            // Restores the nominal Vout. It must come after the loop and before anything else
            // reads the rail.
            outputRailData.OutputVol = outputVolNom;
            // c[k][j] = {c0, c1, c2, R²} of b_j of a_k.
            double[][][] c = new double[3][][];
            for (int k = 0; k < 3; k++)
            {
                c[k] = new double[3][];
                for (int j = 0; j < 3; j++)
                    c[k][j] = Return2ndOrderPolynomialCurveFitParameters(vouts, betas[k][j], 2, outputRailData, outputRailData.VinToCalc);
            }
            // Passed in the order a2, a1, a0, then b2, b1, b0 within each, then c2, c1, c0, R²
            // within each, followed by the restored nominal Vout.
            UpdateLossCurveFitCMatrixParametersToOutputRailData(
                c[2][2][2], c[2][2][1], c[2][2][0], c[2][2][3],
                c[2][1][2], c[2][1][1], c[2][1][0], c[2][1][3],
                c[2][0][2], c[2][0][1], c[2][0][0], c[2][0][3],
                c[1][2][2], c[1][2][1], c[1][2][0], c[1][2][3],
                c[1][1][2], c[1][1][1], c[1][1][0], c[1][1][3],
                c[1][0][2], c[1][0][1], c[1][0][0], c[1][0][3],
                c[0][2][2], c[0][2][1], c[0][2][0], c[0][2][3],
                c[0][1][2], c[0][1][1], c[0][1][0], c[0][1][3],
                c[0][0][2], c[0][0][1], c[0][0][0], c[0][0][3], outputVolNom);
        }

        /// <summary>Number of input (and output) voltages each fit over Vin (and Vout) samples.</summary>
        private const int LossCurveFitPoints = 11;

        /// <summary>
        /// Least-squares polynomial of the given order through the points (x, y) of the rail at
        /// VinForCalc. Returns the coefficients from the constant term up, followed by R².
        /// </summary>
        private double[] Return2ndOrderPolynomialCurveFitParameters(double[] x, double[] y, int order, OutputRailData railData, double VinForCalc)
        {
            // MathNet's least-squares polynomial fit returns order + 1 coefficients, with the
            // constant term first.
            double[] p = MathNet.Numerics.Fit.Polynomial(x, y, order);
            // R² compares the fitted polynomial, evaluated at each x, against the observed y
            // values; a value of 1 means a perfect fit.
            double r2 = MathNet.Numerics.GoodnessOfFit.RSquared(x.Select(xi => MathNet.Numerics.Polynomial.Evaluate(xi, p)), y);
            // The result has order + 2 entries, so for the order 2 used by every caller it is {c0,
            // c1, c2, R²}.
            return p.Concat(new[] { r2 }).ToArray();
        }

        #endregion

        }
}
