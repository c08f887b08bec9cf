/*
 * Computes the power-loss breakdown, efficiency and thermal figures for one boost-family rail
 * ("Boost" or "Buck-Boost") and shows the breakdown as a pie chart on this control. It first works
 * out a gate-drive voltage and an LDO voltage level from the IC parameters, the rail's input
 * voltage and the external supply voltage. It then passes these, with the rail data and the chosen
 * MOSFET parameter sets, to LossFunc, which returns per-phase losses that are stored in fields.
 * Those fields are scaled by phase count into labelled pie slices, and zero slices are dropped
 * before the chart is bound. Rail totals, input and output power, and efficiency come from
 * separate LossFunc calls. Last, IC junction temperature and per-device FET temperature rises are
 * derived from the stored losses. The order of steps matters because several calls take results
 * computed just before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization;
using System.Windows.Threading;
using System.Windows.Documents;
using System.Printing;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for LossEstimateCtrl.xaml
    /// </summary>
    public partial class LossEstimateCtrl : Control
    {
        #region Methods

        #region Boost

        /// <summary>
        /// Recomputes every loss, power, efficiency and temperature field of this control from
        /// outputRailData, the four MOSFET parameter sets and ExtvccVoltage, and rebinds the loss
        /// pie chart; nothing is returned. When isRequestedByBOMPage is true, only the Iq loss and
        /// the total IC loss are evaluated at NomVin. Every other loss still uses VinToCalc, so a
        /// BOM-page call and a normal call can differ only in those two figures and in whatever is
        /// derived from them.
        /// </summary>
        private void UpdateLossEstimateBoost(bool isRequestedByBOMPage)
        {
            #region Step 1: Calculate Parameters Needed
            double ExtvccVolTemp;
            // VdrTemp is the drive voltage handed to the switching and driving loss calls.
            // Vdr_Vin_Level is the level handed to the LDO loss calls and to the rail totals.
            // VinLevel3 only reaches the calculation through VdrTemp, when Vdr is not adjustable.
            double IntvccTemp, VdrTemp, Vdr_Vin_Level;
            double VinLevel3; // For updating the estimated loss
                              // With LDO/Boost Mode Dependence
            double MaxInputVoltage = outputRailData.VinToCalc;
            bool HasExtvccLDO = outputRailData.icPara.HasExtvccLDO;
            bool IsVdrAdjustable = outputRailData.icPara.IsVdrAdjustable;


            ExtvccVolTemp = this.ExtvccVoltage;
            IntvccTemp = outputRailData.icPara.Intvcc;
            VdrTemp = outputRailData.icPara.Vdr;
            // Both levels start at Intvcc, and VdrTemp starts at the IC's Vdr. The three checks
            // below cap each of them at VinToCalc. For example, with VinToCalc 3.3, Intvcc 5 and
            // Vdr 5, all three become 3.3. With VinToCalc 12, all three stay at 5.
            VinLevel3 = IntvccTemp;
            Vdr_Vin_Level = IntvccTemp;

            if (outputRailData.VinToCalc < VinLevel3)
                VinLevel3 = outputRailData.VinToCalc;
            if (outputRailData.VinToCalc < VdrTemp)
                VdrTemp = outputRailData.VinToCalc;
            if (outputRailData.VinToCalc < Vdr_Vin_Level)
                Vdr_Vin_Level = outputRailData.VinToCalc;
            // When ExtvccVoltage is at least Intvcc (equality counts), this branch overrides the
            // input-voltage caps above. VinLevel3 becomes Intvcc if the IC has an Extvcc LDO, or
            // ExtvccVoltage if it does not. Vdr_Vin_Level is forced to 0, so the LDO loss calls
            // and the totals receive zero for it. Example: Vin 3.3, Intvcc 5, Extvcc 5, no LDO
            // gives VinLevel3 5 and Vdr_Vin_Level 0.
            if (ExtvccVolTemp >= IntvccTemp) // With Ext Vcc
            {
                if (HasExtvccLDO)             // With Ext Vcc LDO
                    VinLevel3 = IntvccTemp; // Intvcc has no impact on the loss
                else // Without Ext Vcc LDO
                    VinLevel3 = ExtvccVolTemp;  // Intvcc has impact on the loss
                // A fixed Vdr follows VinLevel3, so in the example above VdrTemp rises from the
                // capped 3.3 back to 5. An adjustable Vdr keeps the value it was given by the
                // VinToCalc cap.
                if (!IsVdrAdjustable)
                    VdrTemp = VinLevel3;
                Vdr_Vin_Level = 0;
            }
            #endregion

            #region Step 2: Call the Library and Get the Efficiency

            // A new LossFunc is created on each update, and every library loss, power and
            // efficiency figure in this method comes from it.
            LossFunc LossCalculationMethods = new LossFunc();
            // Only MaxInputVoltage changes here. The loss calls below keep using VinToCalc.
            if (isRequestedByBOMPage)
                MaxInputVoltage = outputRailData.NomVin;

            // The DCR and Rsense losses always take the stage-1 control and sync Rdson values,
            // whatever the topology. The switching and conduction losses further down take the
            // pair chosen by the topology swap instead.
            TotalDCRLoss = LossCalculationMethods.CalcDCRLossBoost(outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.DCR, outputRailData.NPh, controlMOSparaStage1.Rdson, syncMOSparaStage1.Rdson, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.DcrDeratingEnabled);
            // The winding temperature is computed from TotalDCRLoss, so it must stay after the DCR
            // loss call. The DCR at that temperature is computed again from the raw rail inputs
            // rather than from InductorTw.
            InductorTw = LossCalculationMethods.CalcInductorTwBoost(TotalDCRLoss, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.DcrDeratingEnabled);
            InductorDCRAtTw = LossCalculationMethods.CalcInductorDCRAtTwBoost(outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.DCR, outputRailData.NPh, controlMOSparaStage1.Rdson, syncMOSparaStage1.Rdson, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.DcrDeratingEnabled);
            TotalRsenseLoss = LossCalculationMethods.CalcRsenseLossBoost(outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.SensingElement, controlMOSparaStage1.Rdson, syncMOSparaStage1.Rdson, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, outputRailData.PartTopology);

            // CtrMosPara and SyncMosPara are the primary pair used for the switching, conduction,
            // driving, LDO and diode losses. CtrMosPara2 is passed only to the second control
            // conduction loss.
            MOSFETpara CtrMosPara;
            MOSFETpara SyncMosPara;
            MOSFETpara CtrMosPara2;
            MOSFETpara SyncMosPara2;

            // This is an exact, case-sensitive string comparison. "Buck-Boost" makes stage 2 the
            // primary pair and stage 1 the secondary. Every other value, including "Boost", keeps
            // stage 1 as the primary pair.
            if (partTopology == "Buck-Boost")
            {
                CtrMosPara = controlMOSparaStage2;
                SyncMosPara = syncMOSparaStage2;
                CtrMosPara2 = controlMOSparaStage1;
                SyncMosPara2 = syncMOSparaStage1;
            }
            else
            {
                CtrMosPara = controlMOSparaStage1;
                SyncMosPara = syncMOSparaStage1;
                CtrMosPara2 = controlMOSparaStage2;
                SyncMosPara2 = syncMOSparaStage2;
            }

            // The turn-on and turn-off losses take VdrTemp as the drive voltage, the IC's pull-up
            // and pull-down driver resistances, the LossModelType and the bias and coefficient
            // parameters. This means the Extvcc decision in Step 1 changes them.
            TotalControlTurnOnLoss = LossCalculationMethods.CalcControlTurnOnLossBoost(SyncMosPara, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, VdrTemp, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, outputRailData.NPh, CtrMosPara.Rdson, SyncMosPara.Rdson, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, CtrMosPara, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2);
            TotalControlTurnOffLoss = LossCalculationMethods.CalcControlTurnOffLossBoost(SyncMosPara, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, VdrTemp, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, outputRailData.NPh, CtrMosPara.Rdson, SyncMosPara.Rdson, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, CtrMosPara, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2);
            // The conduction loss takes the turn-on and turn-off results as inputs, so the two
            // calls above must run before it. It also uses ambient temperature and the stage-1
            // control thermal impedance, with Rds(on) derating enabled or not per the rail
            // setting.
            TotalControlCondLoss = LossCalculationMethods.CalcControlFetCondLossBoost(CtrMosPara, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, CtrMosPara.Rdson, SyncMosPara.Rdson, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, SyncMosPara, TotalControlTurnOnLoss, TotalControlTurnOffLoss, outputRailData.Ta, outputRailData.lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailData.RdsOnDeratingEnabled);
            // The second conduction loss is for CtrMosPara2: stage 1 in buck-boost, stage 2
            // otherwise. It still uses the stage-1 control thermal impedance and the primary
            // pair's Rdson values.
            TotalControlCondLoss2 = LossCalculationMethods.CalcControlFetCondLoss2Boost(CtrMosPara2, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, CtrMosPara.Rdson, SyncMosPara.Rdson, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, SyncMosPara, outputRailData.Ta, outputRailData.lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailData.RdsOnDeratingEnabled);
            // The driving loss depends on VdrTemp and the switching frequency; VinToCalc and the
            // loss model type are also passed to it.
            TotalControlDrivingLoss = LossCalculationMethods.CalcControlDrivingLossBoost(CtrMosPara, VdrTemp, outputRailData.SwitchingFreq, outputRailData.VinToCalc, outputRailData.icPara.LossModelType);
            // The LDO losses receive Vdr_Vin_Level, which is 0 whenever ExtvccVoltage is at least
            // Intvcc.
            TotalLDOLossFromControlFet = LossCalculationMethods.CalcLDOLossFromControlFetBoost(CtrMosPara, outputRailData.VinToCalc, outputRailData.SwitchingFreq, Vdr_Vin_Level, HasExtvccLDO, ExtvccVolTemp, IntvccTemp, outputRailData.icPara.LossModelType);
            // The diode loss is rounded to 3 decimals here, before it is scaled by phase count
            // below. It takes the stage-1 Rds values from outputRailData.lossEstimateCtrl rather
            // than from the MOSFET parameter sets.
            TotalNonSynchronousDiodeLoss = Math.Round(LossCalculationMethods.CalcNonSynchronousBoostDiodeLossBoost(outputRailData.OutputCur, outputRailData.NPh, outputRailData.Vforward, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.Lo, outputRailData.SwitchingFreq), 3);
            // TotalBodyDiodeLoss must be set before the sync conduction call, which takes it as an
            // input.
            TotalBodyDiodeLoss = LossCalculationMethods.CalcSyncFetBodyDiodeLossBoost(CtrMosPara, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, CtrMosPara.Rdson, SyncMosPara.Rdson, outputRailData.Vforward, SyncMosPara);
            // The sync conduction loss uses the stage-2 sync thermal impedance together with
            // ambient temperature and the Rds(on) derating flag.
            TotalSyncCondLoss = LossCalculationMethods.CalcSyncCondLossBoost(SyncMosPara, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, CtrMosPara.Rdson, SyncMosPara.Rdson, outputRailData.Vforward, CtrMosPara, outputRailData.Ta, TotalBodyDiodeLoss, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled);
            TotalSyncDrivingLoss = LossCalculationMethods.CalcSyncDrivingLossBoost(SyncMosPara, VdrTemp, outputRailData.SwitchingFreq, outputRailData.SynchronousOrNonSynchronousConfigurationType);
            TotalLDOLossFromSyncFet = LossCalculationMethods.CalcLDOLossFromSyncFetBoost(SyncMosPara, outputRailData.VinToCalc, outputRailData.SwitchingFreq, Vdr_Vin_Level, outputRailData.SynchronousOrNonSynchronousConfigurationType, HasExtvccLDO, ExtvccVolTemp, IntvccTemp);
            TotalBodyDiodeLoss = LossCalculationMethods.CalcSyncFetBodyDiodeLossBoost(CtrMosPara, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, CtrMosPara.Rdson, SyncMosPara.Rdson, outputRailData.Vforward, SyncMosPara);
            // The Cout loss receives the whole outputRailDataList as well as this rail's capacitor
            // values. Unlike most other losses, it is not multiplied by NPh when the slices are
            // built.
            TotalCoutLoss = LossCalculationMethods.CalcCoutLossBoost(outputRailData.VinToCalc, designWindow.outputRailDataList, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.NPh, outputRailData.SwitchingFreq, outputRailData.OutputCur);
            // The Iq loss uses MaxInputVoltage, so it is evaluated at NomVin when the BOM page
            // asks for the update.
            TotalIqLoss = LossCalculationMethods.CalcIqLossBoost(MaxInputVoltage, Iq, outputRailData.NIc, outputRailData.NPh, outputRailData.icPara.LossModelType);

            // Each entry is one pie slice. The key is a display label carrying watts and percent,
            // and the value is the slice's watts. Every branch below sums its own slices into
            // totalByModel, so the percentages refer only to the slices of that branch.
            List<KeyValuePair<string, double>> eff = new List<KeyValuePair<string, double>>();
            int lossModelType = outputRailData.icPara.LossModelType;
            // Configuration type 1 selects the free-wheeling-diode layouts; any other value
            // selects the sync-FET layouts. Within type 1, only loss model 0 or 1 adds slices. Any
            // other model type leaves eff empty, and the chart is then bound to an empty list.
            if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 1)
            {
                // Each per-phase field is multiplied by NPh and rounded to 3 decimals. Cout is
                // only rounded, to 2 decimals. Example: TotalControlCondLoss 0.1234 W with NPh 2
                // gives 0.247 W.
                if (lossModelType == 0)
                {
                    //Calculate Model B Each Losses
                    double ControlFetCondLoss = Math.Round(TotalControlCondLoss * outputRailData.NPh, 3);
                    double ControlFetTurnOnLoss = Math.Round(TotalControlTurnOnLoss * outputRailData.NPh, 3);
                    double ControlFetTurnOffLoss = Math.Round(TotalControlTurnOffLoss * outputRailData.NPh, 3);
                    double ControlFetDrivingLoss = Math.Round(TotalControlDrivingLoss * outputRailData.NPh, 3);
                    double LDOLossControlFet = Math.Round(TotalLDOLossFromControlFet * outputRailData.NPh, 3);
                    double DiodeLoss = Math.Round(TotalNonSynchronousDiodeLoss * outputRailData.NPh, 3);
                    double InductorDCRLoss = Math.Round(TotalDCRLoss * outputRailData.NPh, 3);
                    double InductorCoreLoss_ = Math.Round(InductorCoreLoss * outputRailData.NPh, 3);
                    double RsenseLoss = Math.Round(TotalRsenseLoss * outputRailData.NPh, 3);
                    double CoutLoss = Math.Round(TotalCoutLoss, 2);
                    double totalByModel = ControlFetCondLoss + ControlFetTurnOnLoss + ControlFetTurnOffLoss + ControlFetDrivingLoss + LDOLossControlFet +
                        DiodeLoss + InductorDCRLoss + InductorCoreLoss_ + RsenseLoss + CoutLoss;
                    // Each percentage is the slice's share of totalByModel, built from the already
                    // rounded slice values, and rounded to 2 decimals. Example: 0.247 of 1.2 gives
                    // 20.58. If every slice is 0, 0/0 yields NaN, but those slices are all removed
                    // later by the zero filter.
                    double ControlFetCondLossPer = Math.Round(ControlFetCondLoss / totalByModel * 100, 2);
                    double ControlFetTurnOnLossPer = Math.Round(ControlFetTurnOnLoss / totalByModel * 100, 2);
                    double ControlFetTurnOffLossPer = Math.Round(ControlFetTurnOffLoss / totalByModel * 100, 2);
                    double ControlFetDrivingLossPer = Math.Round(ControlFetDrivingLoss / totalByModel * 100, 2);
                    double LDOLossControlFetPer = Math.Round(LDOLossControlFet / totalByModel * 100, 2);
                    double DiodeLossPer = Math.Round(DiodeLoss / totalByModel * 100, 2);
                    double InductorDCRLossPer = Math.Round(InductorDCRLoss / totalByModel * 100, 2);
                    double InductorCoreLossPer = Math.Round(InductorCoreLoss_ / totalByModel * 100, 2);
                    double RsenseLossPer = Math.Round(RsenseLoss / totalByModel * 100, 2);
                    double CoutLossPer = Math.Round(CoutLoss / totalByModel * 100, 2);

                    // Concatenating a double formats it with the current culture, giving a label
                    // such as "Control Fet Conduction (0.247W,20.58%)". The same number appears
                    // unrounded-to-label as the slice value.
                    eff.Add(new KeyValuePair<string, Double>("Control Fet Conduction (" + ControlFetCondLoss + "W," + ControlFetCondLossPer + "%)", ControlFetCondLoss));
                    eff.Add(new KeyValuePair<string, Double>("Control Fet Turn On (" + ControlFetTurnOnLoss + "W," + ControlFetTurnOnLossPer + "%)", ControlFetTurnOnLoss));
                    eff.Add(new KeyValuePair<string, Double>("Control Fet Turn Off (" + ControlFetTurnOffLoss + "W," + ControlFetTurnOffLossPer + "%)", ControlFetTurnOffLoss));
                    eff.Add(new KeyValuePair<string, Double>("Control Fet Driving (" + ControlFetDrivingLoss + "W," + ControlFetDrivingLossPer + "%)", ControlFetDrivingLoss));
                    eff.Add(new KeyValuePair<string, Double>("IC LDO (Control Fet) (" + LDOLossControlFet + "W," + LDOLossControlFetPer + "%)", LDOLossControlFet));
                    eff.Add(new KeyValuePair<string, Double>("Free Wheeling Diode (" + DiodeLoss + "W," + DiodeLossPer + "%)", DiodeLoss));
                    eff.Add(new KeyValuePair<string, Double>("Inductor DCR (" + InductorDCRLoss + "W," + InductorDCRLossPer + "%)", InductorDCRLoss));
                    eff.Add(new KeyValuePair<string, Double>("Inductor Core (" + InductorCoreLoss_ + "W," + InductorCoreLossPer + "%)", InductorCoreLoss_));
                    eff.Add(new KeyValuePair<string, Double>("Rsense (" + RsenseLoss + "W," + RsenseLossPer + "%)", RsenseLoss));
                    eff.Add(new KeyValuePair<string, Double>("Cout (" + CoutLoss + "W," + CoutLossPer + "%)", CoutLoss));
                }
                else if (lossModelType == 1)
                {
                    // Model 1 has no separate control driving or LDO slices. It adds an "Iq &
                    // Driver" slice from TotalIqLoss, rounded to 6 decimals and not scaled by NPh.
                    double ControlFetCondLoss = Math.Round(TotalControlCondLoss * outputRailData.NPh, 3);
                    double ControlFetTurnOnLoss = Math.Round(TotalControlTurnOnLoss * outputRailData.NPh, 3);
                    double ControlFetTurnOffLoss = Math.Round(TotalControlTurnOffLoss * outputRailData.NPh, 3);
                    double DiodeLoss = Math.Round(TotalNonSynchronousDiodeLoss * outputRailData.NPh, 3);
                    double InductorDCRLoss = Math.Round(TotalDCRLoss * outputRailData.NPh, 3);
                    double InductorCoreLoss_ = Math.Round(InductorCoreLoss * outputRailData.NPh, 3);
                    double RsenseLoss = Math.Round(TotalRsenseLoss * outputRailData.NPh, 3);
                    double CoutLoss = Math.Round(TotalCoutLoss, 2);
                    double IqLoss = Math.Round(TotalIqLoss, 6);

                    // Because IqLoss is part of this total, the same control FET loss yields a
                    // smaller percentage here than in model 0 whenever the Iq loss is nonzero.
                    double totalByModel = ControlFetCondLoss + ControlFetTurnOnLoss + ControlFetTurnOffLoss + DiodeLoss + InductorDCRLoss +
                        InductorCoreLoss_ + RsenseLoss + CoutLoss + IqLoss;
                    double ControlFetCondLossPer = Math.Round(ControlFetCondLoss / totalByModel * 100, 2);
                    double ControlFetTurnOnLossPer = Math.Round(ControlFetTurnOnLoss / totalByModel * 100, 2);
                    double ControlFetTurnOffLossPer = Math.Round(ControlFetTurnOffLoss / totalByModel * 100, 2);
                    double DiodeLossPer = Math.Round(DiodeLoss / totalByModel * 100, 2);
                    double InductorDCRLossPer = Math.Round(InductorDCRLoss / totalByModel * 100, 2);
                    double InductorCoreLossPer = Math.Round(InductorCoreLoss_ / totalByModel * 100, 2);
                    double RsenseLossPer = Math.Round(RsenseLoss / totalByModel * 100, 2);
                    double CoutLossPer = Math.Round(CoutLoss / totalByModel * 100, 2);
                    double IqLossPer = Math.Round(IqLoss / totalByModel * 100, 2);

                    eff.Add(new KeyValuePair<string, Double>("Control Fet Conduction (" + ControlFetCondLoss + "W," + ControlFetCondLossPer + "%)", ControlFetCondLoss));
                    eff.Add(new KeyValuePair<string, Double>("Control Fet Turn On (" + ControlFetTurnOnLoss + "W," + ControlFetTurnOnLossPer + "%)", ControlFetTurnOnLoss));
                    eff.Add(new KeyValuePair<string, Double>("Control Fet Turn Off (" + ControlFetTurnOffLoss + "W," + ControlFetTurnOffLossPer + "%)", ControlFetTurnOffLoss));
                    eff.Add(new KeyValuePair<string, Double>("Free Wheeling Diode (" + DiodeLoss + "W," + DiodeLossPer + "%)", DiodeLoss));
                    eff.Add(new KeyValuePair<string, Double>("Inductor DCR (" + InductorDCRLoss + "W," + InductorDCRLossPer + "%)", InductorDCRLoss));
                    eff.Add(new KeyValuePair<string, Double>("Inductor Core (" + InductorCoreLoss_ + "W," + InductorCoreLossPer + "%)", InductorCoreLoss_));
                    eff.Add(new KeyValuePair<string, Double>("Rsense (" + RsenseLoss + "W," + RsenseLossPer + "%)", RsenseLoss));
                    eff.Add(new KeyValuePair<string, Double>("Cout (" + CoutLoss + "W," + CoutLossPer + "%)", CoutLoss));
                    eff.Add(new KeyValuePair<string, Double>("Iq & Driver (" + IqLoss + "W," + IqLossPer + "%)", IqLoss));
                }
            }
            else
            {
                // Only a SensingElement of exactly "MOSFET" takes this layout, which has no
                // Rsense, RinSense or RoutSense slices. Every other value, including null, takes
                // the layout with those slices. Both layouts merge the control and sync LDO losses
                // into one "IC LDO" slice.
                if (outputRailData.icPara.SensingElement == "MOSFET")
                {
                    double ControlFetCondLoss = Math.Round(TotalControlCondLoss * outputRailData.NPh, 3);
                    double ControlFetTurnOnLoss = Math.Round(TotalControlTurnOnLoss * outputRailData.NPh, 3);
                    double ControlFetTurnOffLoss = Math.Round(TotalControlTurnOffLoss * outputRailData.NPh, 3);
                    double ControlFetDrivingLoss = Math.Round(TotalControlDrivingLoss * outputRailData.NPh, 3);
                    // The two LDO losses are added before scaling and rounding. For example, 0.01
                    // + 0.005 with NPh 2 gives 0.03.
                    double LDOLossControlFetAndSyncFet = Math.Round((TotalLDOLossFromControlFet + TotalLDOLossFromSyncFet) * outputRailData.NPh, 3);
                    double SyncFetCondLoss = Math.Round(TotalSyncCondLoss * outputRailData.NPh, 3);
                    double SyncFetDrivingLoss = Math.Round(TotalSyncDrivingLoss * outputRailData.NPh, 3);
                    double BodyDiodeLoss = Math.Round(TotalBodyDiodeLoss * outputRailData.NPh, 3);
                    double InductorDCRLoss = Math.Round(TotalDCRLoss * outputRailData.NPh, 3);
                    double InductorCoreLoss_ = Math.Round(InductorCoreLoss * outputRailData.NPh, 3);
                    double CoutLoss = Math.Round(TotalCoutLoss, 2);

                    double totalByModel = ControlFetCondLoss + ControlFetTurnOnLoss + ControlFetTurnOffLoss + ControlFetDrivingLoss + LDOLossControlFetAndSyncFet + SyncFetCondLoss +
                       SyncFetDrivingLoss + BodyDiodeLoss + InductorDCRLoss + InductorCoreLoss_ + CoutLoss;
                    double ControlFetCondLossPer = Math.Round(ControlFetCondLoss / totalByModel * 100, 2);
                    double ControlFetTurnOnLossPer = Math.Round(ControlFetTurnOnLoss / totalByModel * 100, 2);
                    double ControlFetTurnOffLossPer = Math.Round(ControlFetTurnOffLoss / totalByModel * 100, 2);
                    double ControlFetDrivingLossPer = Math.Round(ControlFetDrivingLoss / totalByModel * 100, 2);
                    double LDOLossControlFetAndSyncFetPer = Math.Round(LDOLossControlFetAndSyncFet / totalByModel * 100, 2);
                    double SyncFetCondLossPer = Math.Round(SyncFetCondLoss / totalByModel * 100, 2);
                    double SyncFetDrivingLossPer = Math.Round(SyncFetDrivingLoss / totalByModel * 100, 2);
                    double BodyDiodeLossPer = Math.Round(BodyDiodeLoss / totalByModel * 100, 2);
                    double InductorDCRLossPer = Math.Round(InductorDCRLoss / totalByModel * 100, 2);
                    double InductorCoreLossPer = Math.Round(InductorCoreLoss_ / totalByModel * 100, 2);
                    double CoutLossPer = Math.Round(CoutLoss / totalByModel * 100, 2);

                    eff.Add(new KeyValuePair<string, Double>("Control Fet Conduction (" + ControlFetCondLoss + "W," + ControlFetCondLossPer + "%)", ControlFetCondLoss));
                    eff.Add(new KeyValuePair<string, Double>("Control Fet Turn On (" + ControlFetTurnOnLoss + "W," + ControlFetTurnOnLossPer + "%)", ControlFetTurnOnLoss));
                    eff.Add(new KeyValuePair<string, Double>("Control Fet Turn Off (" + ControlFetTurnOffLoss + "W," + ControlFetTurnOffLossPer + "%)", ControlFetTurnOffLoss));
                    eff.Add(new KeyValuePair<string, Double>("Control Fet Driving (" + ControlFetDrivingLoss + "W," + ControlFetDrivingLossPer + "%)", ControlFetDrivingLoss));
                    eff.Add(new KeyValuePair<string, Double>("IC LDO (" + LDOLossControlFetAndSyncFet + "W," + LDOLossControlFetAndSyncFetPer + "%)", LDOLossControlFetAndSyncFet));
                    eff.Add(new KeyValuePair<string, Double>("Sync Fet Conduction (" + SyncFetCondLoss + "W," + SyncFetCondLossPer + "%)", SyncFetCondLoss));
                    eff.Add(new KeyValuePair<string, Double>("Sync Fet Driving (" + SyncFetDrivingLoss + "W," + SyncFetDrivingLossPer + "%)", SyncFetDrivingLoss));
                    eff.Add(new KeyValuePair<string, Double>("Sync Fet Body Diode (" + BodyDiodeLoss + "W," + BodyDiodeLossPer + "%)", BodyDiodeLoss));
                    eff.Add(new KeyValuePair<string, Double>("Inductor DCR (" + InductorDCRLoss + "W," + InductorDCRLossPer + "%)", InductorDCRLoss));
                    eff.Add(new KeyValuePair<string, Double>("Inductor Core (" + InductorCoreLoss_ + "W," + InductorCoreLossPer + "%)", InductorCoreLoss_));
                    eff.Add(new KeyValuePair<string, Double>("Cout (" + CoutLoss + "W," + CoutLossPer + "%)", CoutLoss));
                }
                else
                {
                    // This layout adds the sense-resistor slices. Unlike the MOSFET-sensing
                    // layout, it also prepares the second control conduction loss.
                    double ControlFetCondLoss = Math.Round(TotalControlCondLoss * outputRailData.NPh, 3);
                    // The second control FET loss gets a slice only in the buck-boost labels. It
                    // is included in totalByModel only for buck-boost, where it is charted.
                    double ControlFetCondLoss2 = Math.Round(TotalControlCondLoss2 * outputRailData.NPh, 3);
                    double ControlFetTurnOnLoss = Math.Round(TotalControlTurnOnLoss * outputRailData.NPh, 3);
                    double ControlFetTurnOffLoss = Math.Round(TotalControlTurnOffLoss * outputRailData.NPh, 3);
                    double ControlFetDrivingLoss = Math.Round(TotalControlDrivingLoss * outputRailData.NPh, 3);
                    double LDOLossControlFetAndSyncFet = Math.Round((TotalLDOLossFromControlFet + TotalLDOLossFromSyncFet) * outputRailData.NPh, 3);
                    double SyncFetCondLoss = Math.Round(TotalSyncCondLoss * outputRailData.NPh, 3);
                    double SyncFetDrivingLoss = Math.Round(TotalSyncDrivingLoss * outputRailData.NPh, 3);
                    double BodyDiodeLoss = Math.Round(TotalBodyDiodeLoss * outputRailData.NPh, 3);
                    double InductorDCRLoss = Math.Round(TotalDCRLoss * outputRailData.NPh, 3);
                    double InductorCoreLoss_ = Math.Round(InductorCoreLoss * outputRailData.NPh, 3);
                    double RsenseLoss = Math.Round(TotalRsenseLoss * outputRailData.NPh, 3);
                    // PRinSense and PRoutSense are read from circuitPara and only rounded; they
                    // are not multiplied by NPh.
                    double RinSenseLoss = Math.Round(outputRailData.circuitPara.PRinSense, 3);
                    double RoutSenseLoss = Math.Round(outputRailData.circuitPara.PRoutSense, 3);
                    double CoutLoss = Math.Round(TotalCoutLoss, 2);

                    double totalByModel = ControlFetCondLoss + ControlFetTurnOnLoss + ControlFetTurnOffLoss + ControlFetDrivingLoss + LDOLossControlFetAndSyncFet + SyncFetCondLoss +
                       SyncFetDrivingLoss + BodyDiodeLoss + InductorDCRLoss + InductorCoreLoss_ + RsenseLoss + CoutLoss + RinSenseLoss + RoutSenseLoss +
                       (partTopology == "Buck-Boost" ? ControlFetCondLoss2 : 0);
                    double ControlFetCondLossPer = Math.Round(ControlFetCondLoss / totalByModel * 100, 2);
                    double ControlFetCondLoss2Per = Math.Round(ControlFetCondLoss2 / totalByModel * 100, 2);
                    double ControlFetTurnOnLossPer = Math.Round(ControlFetTurnOnLoss / totalByModel * 100, 2);
                    double ControlFetTurnOffLossPer = Math.Round(ControlFetTurnOffLoss / totalByModel * 100, 2);
                    double ControlFetDrivingLossPer = Math.Round(ControlFetDrivingLoss / totalByModel * 100, 2);
                    double LDOLossControlFetAndSyncFetPer = Math.Round(LDOLossControlFetAndSyncFet / totalByModel * 100, 2);
                    double SyncFetCondLossPer = Math.Round(SyncFetCondLoss / totalByModel * 100, 2);
                    double SyncFetDrivingLossPer = Math.Round(SyncFetDrivingLoss / totalByModel * 100, 2);
                    double BodyDiodeLossPer = Math.Round(BodyDiodeLoss / totalByModel * 100, 2);
                    double InductorDCRLossPer = Math.Round(InductorDCRLoss / totalByModel * 100, 2);
                    double InductorCoreLossPer = Math.Round(InductorCoreLoss_ / totalByModel * 100, 2);
                    double RsenseLossPer = Math.Round(RsenseLoss / totalByModel * 100, 2);
                    double RinSenseLossPer = Math.Round(RinSenseLoss / totalByModel * 100, 2);
                    double RoutSenseLossPer = Math.Round(RoutSenseLoss / totalByModel * 100, 2);
                    double CoutLossPer = Math.Round(CoutLoss / totalByModel * 100, 2);

                    // For buck-boost the labels carry bracketed device letters, and the second
                    // conduction slice is shown. The IC LDO slice is listed after the sync slices,
                    // so the slice order differs from the boost layout.
                    if (partTopology == "Buck-Boost")
                    {
                        eff.Add(new KeyValuePair<string, Double>("Control Fet [C] Conduction (" + ControlFetCondLoss + "W," + ControlFetCondLossPer + "%)", ControlFetCondLoss));
                        eff.Add(new KeyValuePair<string, Double>("Control Fet [C] Turn On (" + ControlFetTurnOnLoss + "W," + ControlFetTurnOnLossPer + "%)", ControlFetTurnOnLoss));
                        eff.Add(new KeyValuePair<string, Double>("Control Fet [C] Turn Off (" + ControlFetTurnOffLoss + "W," + ControlFetTurnOffLossPer + "%)", ControlFetTurnOffLoss));
                        eff.Add(new KeyValuePair<string, Double>("Control Fet [C] Driving (" + ControlFetDrivingLoss + "W," + ControlFetDrivingLossPer + "%)", ControlFetDrivingLoss));
                        eff.Add(new KeyValuePair<string, Double>("Control Fet [A] Conduction (" + ControlFetCondLoss2 + "W," + ControlFetCondLoss2Per + "%)", ControlFetCondLoss2));
                        eff.Add(new KeyValuePair<string, Double>("Sync Fet [D] Conduction (" + SyncFetCondLoss + "W," + SyncFetCondLossPer + "%)", SyncFetCondLoss));
                        eff.Add(new KeyValuePair<string, Double>("Sync Fet [D] Driving (" + SyncFetDrivingLoss + "W," + SyncFetDrivingLossPer + "%)", SyncFetDrivingLoss));
                        eff.Add(new KeyValuePair<string, Double>("Sync Fet [D] Body Diode (" + BodyDiodeLoss + "W," + BodyDiodeLossPer + "%)", BodyDiodeLoss));
                        eff.Add(new KeyValuePair<string, Double>("IC LDO (" + LDOLossControlFetAndSyncFet + "W," + LDOLossControlFetAndSyncFetPer + "%)", LDOLossControlFetAndSyncFet));
                        eff.Add(new KeyValuePair<string, Double>("Inductor DCR (" + InductorDCRLoss + "W," + InductorDCRLossPer + "%)", InductorDCRLoss));
                        eff.Add(new KeyValuePair<string, Double>("Inductor Core (" + InductorCoreLoss_ + "W," + InductorCoreLossPer + "%)", InductorCoreLoss_));
                        eff.Add(new KeyValuePair<string, Double>("Rsense (" + RsenseLoss + "W," + RsenseLossPer + "%)", RsenseLoss));
                        eff.Add(new KeyValuePair<string, Double>("RinSense (" + RinSenseLoss + "W," + RinSenseLossPer + "%)", RinSenseLoss));
                        eff.Add(new KeyValuePair<string, Double>("RoutSense (" + RoutSenseLoss + "W," + RoutSenseLossPer + "%)", RoutSenseLoss));
                        eff.Add(new KeyValuePair<string, Double>("Cout (" + CoutLoss + "W," + CoutLossPer + "%)", CoutLoss));
                    }
                    else
                    {
                        eff.Add(new KeyValuePair<string, Double>("Control Fet Conduction (" + ControlFetCondLoss + "W," + ControlFetCondLossPer + "%)", ControlFetCondLoss));
                        eff.Add(new KeyValuePair<string, Double>("Control Fet Turn On (" + ControlFetTurnOnLoss + "W," + ControlFetTurnOnLossPer + "%)", ControlFetTurnOnLoss));
                        eff.Add(new KeyValuePair<string, Double>("Control Fet Turn Off (" + ControlFetTurnOffLoss + "W," + ControlFetTurnOffLossPer + "%)", ControlFetTurnOffLoss));
                        eff.Add(new KeyValuePair<string, Double>("Control Fet Driving (" + ControlFetDrivingLoss + "W," + ControlFetDrivingLossPer + "%)", ControlFetDrivingLoss));
                        eff.Add(new KeyValuePair<string, Double>("IC LDO (" + LDOLossControlFetAndSyncFet + "W," + LDOLossControlFetAndSyncFetPer + "%)", LDOLossControlFetAndSyncFet));
                        eff.Add(new KeyValuePair<string, Double>("Sync Fet Conduction (" + SyncFetCondLoss + "W," + SyncFetCondLossPer + "%)", SyncFetCondLoss));
                        eff.Add(new KeyValuePair<string, Double>("Sync Fet Driving (" + SyncFetDrivingLoss + "W," + SyncFetDrivingLossPer + "%)", SyncFetDrivingLoss));
                        eff.Add(new KeyValuePair<string, Double>("Sync Fet Body Diode (" + BodyDiodeLoss + "W," + BodyDiodeLossPer + "%)", BodyDiodeLoss));
                        eff.Add(new KeyValuePair<string, Double>("Inductor DCR (" + InductorDCRLoss + "W," + InductorDCRLossPer + "%)", InductorDCRLoss));
                        eff.Add(new KeyValuePair<string, Double>("Inductor Core (" + InductorCoreLoss_ + "W," + InductorCoreLossPer + "%)", InductorCoreLoss_));
                        eff.Add(new KeyValuePair<string, Double>("Rsense (" + RsenseLoss + "W," + RsenseLossPer + "%)", RsenseLoss));
                        eff.Add(new KeyValuePair<string, Double>("RinSense (" + RinSenseLoss + "W," + RinSenseLossPer + "%)", RinSenseLoss));
                        eff.Add(new KeyValuePair<string, Double>("RoutSense (" + RoutSenseLoss + "W," + RoutSenseLossPer + "%)", RoutSenseLoss));
                        eff.Add(new KeyValuePair<string, Double>("Cout (" + CoutLoss + "W," + CoutLossPer + "%)", CoutLoss));
                    }
                }
            }

            // Slices whose value is exactly 0 are removed. Stepping i back makes the element that
            // shifted into position i get checked next. Example: values [0, 0, 0.3] remove index
            // 0, recheck index 0, remove it again, and keep 0.3. Because slices are rounded to 3
            // decimals, a scaled loss below 0.0005 becomes 0 and disappears from the chart.
            for (int i = 0; i < eff.Count(); i++)
            {
                if (eff[i].Value == 0)
                {
                    eff.RemoveAt(i);
                    i--;
                }
            }

            // The palette is built from the slice count after filtering, so the zero filter must
            // run first. The palette is assigned before ItemsSource so the new slices are drawn
            // with it.
            LossBreakDownChart2.UpdateLayout();
            LossBreakDownSeries.Palette = SetPieChartPalette(eff.Count());
            LossBreakDownChart2.UpdateLayout();
            LossBreakDownSeries.ItemsSource = eff;
            // Example title: "Rail #2 (3.3V) Power Loss Breakdown (Full Load)". The voltage is
            // formatted with the current culture.
            String sTemp = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " (" + Convert.ToString(outputRailData.OutputVol) + "V) Power Loss Breakdown (Full Load)";
            LossBreakDownChart2.Title = sTemp;

            //Calculate Total Efficiency Parameters
            RailPLoss = Math.Round(LossCalculationMethods.CalcTotalLossBoost(controlMOSparaStage1, syncMOSparaStage1, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, VdrTemp, Vdr_Vin_Level, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, controlMOSparaStage1.Rdson, syncMOSparaStage1.Rdson, HasExtvccLDO, ExtvccVolTemp, IntvccTemp, controlMOSparaStage2, partTopology, syncMOSparaStage2, designWindow.outputRailDataList, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.RoutSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, Iq, outputRailData.NIc, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled), 3);
            // The input power takes the same argument list as the total loss and is rounded to 3
            // decimals.
            RailPin = Math.Round(LossCalculationMethods.CalcInputPowerBoost(controlMOSparaStage1, syncMOSparaStage1, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, VdrTemp, Vdr_Vin_Level, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, controlMOSparaStage1.Rdson, syncMOSparaStage1.Rdson, HasExtvccLDO, ExtvccVolTemp, IntvccTemp, controlMOSparaStage2, partTopology, syncMOSparaStage2, designWindow.outputRailDataList, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.RoutSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, Iq, outputRailData.NIc, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled), 3);
            // The output power depends only on output voltage and current.
            RailPout = Math.Round(LossCalculationMethods.CalcOutputPowerBoost(outputRailData.OutputVol, outputRailData.OutputCur), 3);
            // The efficiency takes the same argument list as the total loss and is rounded to 2
            // decimals.
            RailEfficiency = Math.Round(LossCalculationMethods.CalcEfficiencyBoost(controlMOSparaStage1, syncMOSparaStage1, outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, VdrTemp, Vdr_Vin_Level, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, controlMOSparaStage1.Rdson, syncMOSparaStage1.Rdson, HasExtvccLDO, ExtvccVolTemp, IntvccTemp, controlMOSparaStage2, partTopology, syncMOSparaStage2, designWindow.outputRailDataList, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.RoutSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, Iq, outputRailData.NIc, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled), 2);

            // The IC loss total comes from the design window at MaxInputVoltage, and it drives the
            // junction temperature below.
            TotalIcLoss = designWindow.GetTotalIcLossBoost(MaxInputVoltage);

            #endregion

            #region Step 3: Get Data for Breakdowns at Rail Level
            // The temperature rise is IcThetaJA times TotalIcLoss, and junction temperature adds
            // IcTa; neither is rounded. Example: 40 × 0.5 gives a rise of 20, and with IcTa 25 the
            // result is 45.
            IcTempRise = IcThetaJA * TotalIcLoss;
            IcTj = (IcThetaJA * TotalIcLoss) + IcTa;
            double NumOfControlFets;
            double NumOfSyncFets;
            double NumOfSyncFets2;

            // The control count and first sync count are read from stage 1, and the second sync
            // count from stage 2. The buck-boost stage-2 control count is read directly from
            // controlMOSparaStage2 inside the switch.
            NumOfControlFets = controlMOSparaStage1.NumOfControlFets;
            NumOfSyncFets = syncMOSparaStage1.NumOfSyncFets;
            NumOfSyncFets2 = syncMOSparaStage2.NumOfSyncFets;

            // The "Buck" case and any unmatched topology string leave TotalControlFetLoss,
            // TotalSyncFetLoss and all four display fields unchanged. The temperature rises below
            // then use whatever values those fields already hold.
            switch (partTopology)
            {
                case "Buck":

                    break;
                case "Boost":
                    // The control FET loss here is conduction plus turn-on plus turn-off per
                    // phase, with no driving loss. The display value divides it by the stage-1
                    // control count; for example, 0.6 W over 2 FETs gives 0.3. The sync loss is
                    // conduction plus body diode, divided by the stage-1 sync count. Stage-2
                    // displays are zeroed.
                    TotalControlFetLoss = TotalControlCondLoss + TotalControlTurnOnLoss + TotalControlTurnOffLoss;
                    TotalControlFetLossStage1Display = Math.Round(TotalControlFetLoss / NumOfControlFets, 3);
                    TotalControlFetLossStage2Display = 0;
                    TotalSyncFetLoss = TotalSyncCondLoss + TotalBodyDiodeLoss;
                    TotalSyncFetLossStage1Display = Math.Round(TotalSyncFetLoss / NumOfSyncFets, 3);
                    TotalSyncFetLossStage2Display = 0;
                    break;

                case "Buck-Boost":
                    // In buck-boost, stage 1 shows only the second conduction loss, while stage 2
                    // carries the switching and primary conduction losses. Each stage is divided
                    // by its own control FET count.
                    TotalControlFetLoss = TotalControlCondLoss + TotalControlTurnOnLoss + TotalControlTurnOffLoss + TotalControlCondLoss2;

                    TotalControlFetLossStage1Display = Math.Round(TotalControlCondLoss2 / (NumOfControlFets), 3);
                    TotalControlFetLossStage2Display = Math.Round((TotalControlCondLoss + TotalControlTurnOnLoss + TotalControlTurnOffLoss) / (controlMOSparaStage2.NumOfControlFets), 3);

                    // All sync FET loss goes to stage 2 and is divided by the stage-2 sync count.
                    // The stage-1 sync display is zeroed, so its temperature rise comes out 0.
                    TotalSyncFetLoss = TotalSyncCondLoss + TotalBodyDiodeLoss ;
                    TotalSyncFetLossStage1Display = 0;
                    TotalSyncFetLossStage2Display = Math.Round(TotalSyncFetLoss / (NumOfSyncFets2), 3);
                    break;
            }
            // Each temperature rise is the stage's thermal impedance times its per-device display
            // loss, rounded to 3 decimals. For example, 50 × 0.3 gives 15. A zeroed display gives
            // a 0 rise.
            ControlFetTempRiseStage1 = Math.Round(ControlFetThermalImpedanceStage1 * TotalControlFetLossStage1Display, 3);
            SyncFetTempRiseStage1 = Math.Round(SyncFetThermalImpedanceStage1 * TotalSyncFetLossStage1Display, 3);
            ControlFetTempRiseStage2 = Math.Round(ControlFetThermalImpedanceStage2 * TotalControlFetLossStage2Display, 3);
            SyncFetTempRiseStage2 = Math.Round(SyncFetThermalImpedanceStage2 * TotalSyncFetLossStage2Display, 3);

            // These fields hold per-phase values, not multiplied by NPh, rounded to 2 decimals;
            // they are separate from the scaled locals of the same name inside the slice branches.
            // Example: a DCR loss of 0.123 plus a core loss of 0.045 gives an InductorTotalLoss of
            // 0.17.
            InductorDCRLoss = Math.Round(TotalDCRLoss, 2);
            InductorTotalLoss = Math.Round(TotalDCRLoss + InductorCoreLoss, 2);
            #endregion
        }

        #endregion Boost

        #endregion
    }
}
