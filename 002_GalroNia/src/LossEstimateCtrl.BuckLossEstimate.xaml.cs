/*
 * Computes the power-loss picture for one buck-type output rail and writes it into this control's
 * members and loss-breakdown pie chart. UpdateLossEstimateBuck first works out the supply levels
 * the gate drivers and on-chip regulator see. It then creates a LossFunc and calls it once per
 * loss mechanism in a fixed order, because later calls consume results from earlier ones, such as
 * the switching and body-diode losses. Input-capacitor losses come from circuitPara, using either
 * this rail alone or every rail in designWindow.outputRailDataList. The per-phase results are
 * scaled by phase count into a labelled series whose layout depends on synchronous mode, sensing
 * element and loss model; zero slices are dropped before the chart is refreshed. Finally the rail
 * totals, efficiency, IC and FET temperature rises and inductor losses are stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for LossEstimateCtrl.xaml
    /// </summary>
    public partial class LossEstimateCtrl : Control
    {
        /// <summary>
        /// Recomputes every loss figure for the current outputRailData and stores the results in
        /// members instead of returning them, so callers read them from the control afterwards.
        /// When isRequestedByBOMPage is true, the loss functions are evaluated at NomVin instead of
        /// VinToCalc. The supply clamping and the input RMS current still use VinToCalc in both
        /// cases. The method also rewrites the chart series and title, and with several rails it
        /// overwrites this rail's input-capacitor fields, so its effects reach beyond the loss
        /// members.
        /// </summary>
        private void UpdateLossEstimateBuck(bool isRequestedByBOMPage)
        {
            // Gathers the three supply levels that decide gate-drive and regulator losses: the
            // external ExtvccVoltage, the IC's internal Vcc and its driver rail Vdr. The *LDO
            // copies start equal to these values and are then limited by the input voltage and by
            // whether the external supply takes over.
            double extVcc = ExtvccVoltage;
            double intVcc = outputRailData.icPara.Intvcc;
            double vdr = outputRailData.icPara.Vdr;
            // Within this method intVccLDO is used only to derive vdrLDO. vdrLDO is the driver
            // voltage passed to the switching and gate-drive loss calls, and vdrVccControlLDO is
            // the level passed to the regulator-loss calls and to the total, input-power and
            // efficiency calls.
            double intVccLDO = intVcc;
            double vdrLDO = vdr;
            double vdrVccControlLDO = intVcc;
            // hasExtVccLDO decides which level the internal rail settles to when the external
            // supply is high enough; isVdrAdjustable keeps Vdr out of that decision.
            bool hasExtVccLDO = outputRailData.icPara.HasExtvccLDO;
            bool isVdrAdjustable = outputRailData.icPara.IsVdrAdjustable;
            // A linear regulator cannot deliver more than its input, so each regulated level is
            // capped at VinToCalc. Example: Intvcc 5, Vdr 5 and VinToCalc 3.3 give 3.3 for
            // intVccLDO, vdrLDO and vdrVccControlLDO alike; with VinToCalc 12 all three stay at 5.
            if (outputRailData.VinToCalc < intVccLDO) intVccLDO = outputRailData.VinToCalc;
            if (outputRailData.VinToCalc < vdrLDO) vdrLDO = outputRailData.VinToCalc;
            if (outputRailData.VinToCalc < vdrVccControlLDO) vdrVccControlLDO = outputRailData.VinToCalc;

            // Runs after the input cap and overwrites it whenever extVcc reaches intVcc. With an
            // external-Vcc regulator the internal rail goes back to intVcc; without one it follows
            // extVcc directly. Example: extVcc 12, intVcc 5, VinToCalc 3.3 and hasExtVccLDO true
            // give intVccLDO 5, not 3.3; with hasExtVccLDO false it becomes 12.
            if (extVcc >= intVcc)
            {
                if (hasExtVccLDO) intVccLDO = intVcc;
                else intVccLDO = extVcc;
                // A fixed Vdr tracks the internal rail chosen above (5 or 12 in that example),
                // while an adjustable Vdr keeps its input-capped value.
                if (!isVdrAdjustable) vdrLDO = intVccLDO;
                // In the external-supply case this level is forced to zero. The two regulator-loss
                // calls and the three rail-total calls receive this zero along with hasExtVccLDO,
                // extVcc and intVcc.
                vdrVccControlLDO = 0;
            }
            // A new LossFunc is created on every call. Every loss below is computed by it from
            // explicit arguments, and each result is kept in a member of this control.
            LossFunc lossFunc = new LossFunc();
            // vin is the input voltage used by every LossFunc call below; the bias clamps above
            // and the input RMS current further down use VinToCalc directly.
            double vin = outputRailData.VinToCalc;
            if(isRequestedByBOMPage) vin = outputRailData.NomVin;
            // Inductor copper loss per phase, followed by the winding temperature it causes
            // (rounded to two decimals). CalcInductorTw takes the TotalDCRLoss just computed, so
            // the two calls must stay in this order; both share InductorThetaWA, Ta and
            // DcrDeratingEnabled.
            TotalDCRLoss = lossFunc.CalcDCRLoss(vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.DCR, outputRailData.NPh, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.DcrDeratingEnabled);
            InductorTw = Math.Round(lossFunc.CalcInductorTw(TotalDCRLoss, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.DcrDeratingEnabled),2);
            // The DCR at winding temperature is computed from the raw operating point and thermal
            // arguments, not from TotalDCRLoss or InductorTw, so it does not depend on the two
            // results above.
            InductorDCRAtTw = lossFunc.CalcInductorDCRAtTw(vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.DCR, outputRailData.NPh, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.DcrDeratingEnabled);
            // Core loss is recomputed only for uModule parts whose topology is not Buck-Boost,
            // using the member coefficients k1Core, alphaCore and betaCore. In every other case
            // InductorCoreLoss keeps the value it held before this call. That value still feeds
            // the breakdown, the three rail-total calls and InductorTotalLoss.
            if(this.partType=="uModule" && this.partTopology!="Buck-Boost")InductorCoreLoss = lossFunc.CalcCoreLoss(vin, outputRailData.OutputVol, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, k1Core, alphaCore, betaCore);
            // Sense-resistor loss per phase. It receives both the external Rsense and the internal
            // IntCurrentSenseR, together with the sensing configuration type, the sensing element
            // and the topology.
            TotalRsenseLoss = lossFunc.CalcRsenseLoss(vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.icPara.SensingElement, outputRailData.PartTopology);
            // Stage-1 control FET switching losses. Both calls get the clamped driver voltage
            // vdrLDO, the driver pull-up and pull-down resistances, the sync FET parameters, and
            // the bias-current and kv/ki coefficients from icPara. They must run before
            // CalcControlCondLoss, which takes their results as inputs.
            TotalControlTurnOnLoss = lossFunc.CalcControlTurnOnLoss(controlMOSparaStage1, vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, vdrLDO, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, outputRailData.NPh, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, syncMOSparaStage1);
            // Same argument list as the turn-on call, so a change to one of these two argument
            // lists usually belongs in the other as well.
            TotalControlTurnOffLoss = lossFunc.CalcControlTurnOffLoss(controlMOSparaStage1, vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, vdrLDO, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, outputRailData.NPh, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, syncMOSparaStage1);
            // Body-diode loss charged to the control FET, derived from the two dead times and the
            // synchronous mode. It is another input to the conduction loss that follows.
            TotalBodyDiodeLossControl = lossFunc.CalcBodyDiodeLossControl(controlMOSparaStage1, vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.LossModelType);
            // Control FET conduction loss also takes ambient temperature,
            // ControlFetThermalImpedanceStage1 and the RdsOn derating flag, together with the
            // turn-on, turn-off and body-diode losses just stored. Moving it above those calls
            // would feed it the previous update's member values.
            TotalControlCondLoss = lossFunc.CalcControlCondLoss(controlMOSparaStage1, vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, TotalControlTurnOnLoss, TotalControlTurnOffLoss, outputRailData.Ta, ControlFetThermalImpedanceStage1, TotalBodyDiodeLossControl, outputRailData.RdsOnDeratingEnabled);
            // Control FET gate-drive loss at vdrLDO. The regular model lists it as "Control Fet
            // Driving"; the simple model reuses it as the single "Driving Loss" slice.
            TotalControlDrivingLoss = lossFunc.CalcControlDrivingLoss(controlMOSparaStage1, vdrLDO, outputRailData.SwitchingFreq, outputRailData.icPara.LossModelType, vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Vbias, outputRailData.icPara.DriverLossBeta, outputRailData.icPara.DriverLossOffset);
            // Regulator loss caused by the control FET drive. It receives vdrVccControlLDO (zero
            // when the external supply took over), Vbias and the bias-current coefficients.
            TotalLDOLossFromControlFet = lossFunc.CalcLDOLossFromControlFet(controlMOSparaStage1, vin, outputRailData.SwitchingFreq, vdrVccControlLDO, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.Vbias, hasExtVccLDO, extVcc, intVcc);
            // Sync FET body-diode loss has to come before CalcSyncCondLoss, which consumes it as
            // its body-diode input.
            TotalBodyDiodeLoss = lossFunc.CalcBodyDiodeLoss(syncMOSparaStage1, vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.LossModelType);
            // Stage-1 sync conduction loss reads its thermal impedance through
            // outputRailData.lossEstimateCtrl, together with ambient temperature and the RdsOn
            // derating flag.
            TotalSyncCondLoss = lossFunc.CalcSyncCondLoss(syncMOSparaStage1, vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Ta, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage1, TotalBodyDiodeLoss, outputRailData.RdsOnDeratingEnabled);
            // Second-stage sync FET conduction uses syncMOSparaStage2 and
            // SyncFetThermalImpedanceStage2 and takes no body-diode term. In this method's
            // breakdown and per-device figures its result is used only when the topology is
            // "Buck-Boost".
            TotalSyncCondLoss2 = lossFunc.CalcSyncCondLoss2(syncMOSparaStage2, vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Ta, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled);
            // Sync FET gate-drive loss at vdrLDO, given the synchronous configuration type. Only
            // the regular synchronous layouts list it.
            TotalSyncDrivingLoss = lossFunc.CalcSyncDrivingLoss(syncMOSparaStage1, vdrLDO, outputRailData.SwitchingFreq, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.LossModelType);
            // Regulator loss caused by the sync FET drive. It takes vdrVccControlLDO, the
            // synchronous mode, the bias-current coefficients and OutputVol, plus the same
            // external-supply arguments as the control FET version.
            TotalLDOLossFromSyncFet = lossFunc.CalcLDOLossFromSyncFet(syncMOSparaStage1, vin, outputRailData.SwitchingFreq, vdrVccControlLDO, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.OutputVol, hasExtVccLDO, extVcc, intVcc);
            // Free-wheeling diode loss from Vforward, the output current, NPh and the synchronous
            // mode. In the breakdown it is listed only in the non-synchronous layout.
            TotalNonSynchronousDiodeLoss = lossFunc.CalcNonSynchronousBuckDiodeLoss(outputRailData.OutputCur, outputRailData.NPh, outputRailData.Vforward, vin, outputRailData.OutputVol, outputRailData.SynchronousOrNonSynchronousConfigurationType);
            // Quiescent-current loss from the member Iq and the IC count NIc. Unlike the FET and
            // inductor terms it is not multiplied by NPh later, and only the simple loss model
            // (type 1) lists it.
            TotalIqLoss = lossFunc.CalcIqLoss(vin, Iq, outputRailData.NIc, outputRailData.NPh, outputRailData.icPara.LossModelType);
            // Output-capacitor loss from the bulk bank (Cob, ESRb, Numb) and the ceramic bank
            // (Coc, ESRc, Numc). Like the input-capacitor loss, it enters the breakdown without
            // NPh scaling.
            TotalCoutLoss = lossFunc.CalcCoutLoss(vin, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.NPh, outputRailData.SwitchingFreq, outputRailData.OutputVol, outputRailData.Lo);

            /////////////
            double numOutputRails = designWindow.outputRailDataList.Count();
            double IinRMS;
            // Both RMS formulas take VinToCalc, not vin, so the input-capacitor loss does not
            // switch to NomVin for the BOM view.
            if (numOutputRails == 1) IinRMS = outputRailData.circuitPara.CalcIinRMS(outputRailData.VinToCalc, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.NPh);
            else
            {
                // With several rails the input capacitors are treated as one common bank. This
                // rail's bulk and ceramic capacitance, ESR and count fields are overwritten with
                // those of the first rail in the list, so the calculations below use the first
                // rail's bank. For the first rail itself these copies change nothing. An empty
                // list would throw on the [0] indexer.
                IinRMS = outputRailData.circuitPara.CalcIinRMS2(designWindow.outputRailDataList, outputRailData.VinToCalc);
                outputRailData.Cin = designWindow.outputRailDataList[0].Cin;
                outputRailData.CinESR = designWindow.outputRailDataList[0].CinESR;
                outputRailData.NCin = designWindow.outputRailDataList[0].NCin;
                outputRailData.CinCeramic = designWindow.outputRailDataList[0].CinCeramic;
                outputRailData.CinCeramicESR = designWindow.outputRailDataList[0].CinCeramicESR;
                outputRailData.NCinCeramic = designWindow.outputRailDataList[0].NCinCeramic;
            }
            ///////////////
            double IinRMSBulk = outputRailData.circuitPara.CalcIinRMSBulk(IinRMS, outputRailData.Cin, outputRailData.CinESR, outputRailData.NCin, outputRailData.CinCeramic, outputRailData.CinCeramicESR, outputRailData.NCinCeramic, outputRailData.SwitchingFreq, outputRailData.NPh);
            double IinRMSCeramic = outputRailData.circuitPara.CalcIinRMSCeramic(IinRMS, outputRailData.Cin, outputRailData.CinESR, outputRailData.NCin, outputRailData.CinCeramic, outputRailData.CinCeramicESR, outputRailData.NCinCeramic, outputRailData.SwitchingFreq, outputRailData.NPh);
            // Each bank's current share gives its own loss using the ESRs and counts, and
            // CalcCinTotalLoss combines the two into the rail's input-capacitor loss.
            double TotalCinbLoss1 = outputRailData.circuitPara.CalcCinbLoss(IinRMSBulk, outputRailData.CinESR, outputRailData.NCin, outputRailData.CinCeramicESR, outputRailData.NCinCeramic);
            double TotalCincLoss1 = outputRailData.circuitPara.CalcCincLoss(IinRMSCeramic, outputRailData.CinESR, outputRailData.NCin, outputRailData.CinCeramicESR, outputRailData.NCinCeramic);
            double TotalCinLossRail = outputRailData.circuitPara.CalcCinTotalLoss(TotalCinbLoss1, TotalCincLoss1);
            // The bulk and ceramic losses are stored unchanged, but TotalCinLoss is the combined
            // loss divided by the member numOfOutputRails; for example, 0.6 over 3 gives 0.2. This
            // divided value is what the breakdown shows as Cin Losses and what the total,
            // input-power and efficiency calls receive.
            TotalCinbLoss = TotalCinbLoss1;
            TotalCincLoss = TotalCincLoss1;
            TotalCinLoss = TotalCinLossRail/numOfOutputRails;
            ////////////////////////// create loss breakdown pie chart 
            
            int lossModelType = outputRailData.icPara.LossModelType;
            // Each entry pairs a label holding the watts and percentage with the watt value that
            // sizes the slice. For example, 0.5 out of 2.0 becomes "Control Fet Conduction
            // (0.5W,25%)". Number-to-text uses the current culture, so the decimal separator can
            // be a comma.
            List<KeyValuePair<string, double>> series = new List<KeyValuePair<string, double>>();
            // Three layouts are possible. Configuration type 1 is the non-synchronous buck with a
            // free-wheeling diode. Otherwise, a SensingElement of exactly "MOSFET"
            // (case-sensitive) selects the synchronous layout without sense resistors. Everything
            // else falls to the last layout, which adds Rsense and, in the regular model, the
            // RinSense and RoutSense powers.
            if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 1)//non-synchronous
            {
                // In the regular non-synchronous layout, each per-phase FET, regulator, inductor,
                // sense and diode loss is multiplied by NPh and rounded to three decimals.
                // Example: TotalControlCondLoss 0.1234 with NPh 2 gives 0.2468, shown as 0.247.
                // Math.Round rounds exact midpoints to even.
                if (lossModelType == 0)
                {
                    ///Regular Loss Model
                    double ControlFetConductionLoss = Math.Round(TotalControlCondLoss * outputRailData.NPh, 3);
                    double ControlFetTurnOnLoss = Math.Round(TotalControlTurnOnLoss * outputRailData.NPh, 3);
                    double ControlFetTurnOffLoss = Math.Round(TotalControlTurnOffLoss * outputRailData.NPh, 3);
                    double ControlFetDrivingLoss = Math.Round(TotalControlDrivingLoss * outputRailData.NPh, 3);
                    double LdoLossFromControlFet = Math.Round(TotalLDOLossFromControlFet * outputRailData.NPh, 3);
                    double InductorDcrLoss1 = Math.Round(TotalDCRLoss * outputRailData.NPh, 3);
                    double InductorCoreLoss1 = Math.Round(InductorCoreLoss * outputRailData.NPh, 3);
                    double RsenseLoss1 = Math.Round(TotalRsenseLoss * outputRailData.NPh, 3);
                    double FreeWheelingDiodeLoss1 = Math.Round(TotalNonSynchronousDiodeLoss * outputRailData.NPh, 3);
                    // Cin and Cout are already rail totals, so they are not multiplied by NPh and
                    // are rounded to two decimals only.
                    double CinLoss1 = Math.Round(TotalCinLoss, 2);
                    double CoutLoss1 = Math.Round(TotalCoutLoss, 2);
                    // NetLoss1 sums the rounded items, so the percentages add up to about 100
                    // within rounding. If every item were zero the divisions would give NaN (0/0),
                    // but every slice would then be removed by the zero filter below.
                    double NetLoss1 = ControlFetConductionLoss + ControlFetTurnOnLoss + ControlFetTurnOffLoss + ControlFetDrivingLoss + LdoLossFromControlFet + InductorDcrLoss1 +
                                     InductorCoreLoss1 + RsenseLoss1 + FreeWheelingDiodeLoss1 + CinLoss1 + CoutLoss1;
                    // Percentages are rounded to two decimals. The trailing numbers mark each
                    // item's position in the slice order used below.
                    double ControlFetConductionLoss_P = Math.Round(100.0 * ControlFetConductionLoss / NetLoss1, 2);//1
                    double ControlFetTurnOnLoss_P = Math.Round(100.0 * ControlFetTurnOnLoss / NetLoss1, 2);//2
                    double ControlFetTurnOffLoss_P = Math.Round(100.0 * ControlFetTurnOffLoss / NetLoss1, 2);//3
                    double ControlFetDrivingLoss_P = Math.Round(100.0 * ControlFetDrivingLoss / NetLoss1, 2);//4
                    double LdoLossFromControlFet_P = Math.Round(100.0 * LdoLossFromControlFet / NetLoss1, 2);//5
                    double InductorDcrLoss_P = Math.Round(100.0 * InductorDcrLoss1 / NetLoss1, 2);//6
                    double InductorCoreLoss_P = Math.Round(100.0 * InductorCoreLoss1 / NetLoss1, 2);//7
                    double RsenseLoss_P = Math.Round(100.0 * RsenseLoss1 / NetLoss1, 2);//8
                    double FreeWheelingDiodeLoss_P = Math.Round(100.0 * FreeWheelingDiodeLoss1 / NetLoss1, 2);//9
                    double CinLoss_P = Math.Round(100.0 * CinLoss1 / NetLoss1, 2);//10
                    double CoutLoss_P = Math.Round(100.0 * CoutLoss1 / NetLoss1, 2);//11
                    series.Add(new KeyValuePair<string, double>("Control Fet Conduction (" + ControlFetConductionLoss + "W," + ControlFetConductionLoss_P + "%)", ControlFetConductionLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Turn On (" + ControlFetTurnOnLoss + "W," + ControlFetTurnOnLoss_P + "%)", ControlFetTurnOnLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Turn Off (" + ControlFetTurnOffLoss + "W," + ControlFetTurnOffLoss_P + "%)", ControlFetTurnOffLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Driving (" + ControlFetDrivingLoss + "W," + ControlFetDrivingLoss_P + "%)", ControlFetDrivingLoss));
                    // IC LDO here covers only the control FET's regulator loss, because this
                    // layout has no sync FET term.
                    series.Add(new KeyValuePair<string, double>("IC LDO (" + LdoLossFromControlFet + "W," + LdoLossFromControlFet_P + "%)", LdoLossFromControlFet));
                    series.Add(new KeyValuePair<string, double>("Inductor DCR (" + InductorDcrLoss1 + "W," + InductorDcrLoss_P + "%)", InductorDcrLoss1));
                    series.Add(new KeyValuePair<string, double>("Inductor Core (" + InductorCoreLoss1 + "W," + InductorCoreLoss_P + "%)", InductorCoreLoss1));
                    series.Add(new KeyValuePair<string, double>("Rsense (" + RsenseLoss1 + "W," + RsenseLoss_P + "%)", RsenseLoss1));
                    // The free-wheeling diode slice appears only in this non-synchronous layout;
                    // the synchronous layouts list body-diode items instead.
                    series.Add(new KeyValuePair<string, double>("Free Wheeling Diode (" + FreeWheelingDiodeLoss1 + "W," + FreeWheelingDiodeLoss_P + "%)", FreeWheelingDiodeLoss1));
                    series.Add(new KeyValuePair<string, double>("Cin Losses (" + CinLoss1 + "W," + CinLoss_P + "%)", CinLoss1));
                    series.Add(new KeyValuePair<string, double>("Cout (" + CoutLoss1 + "W," + CoutLoss_P + "%)", CoutLoss1));
                }
                else if (lossModelType == 1)
                {
                    /// Simple Loss Model 
                    double ControlFetConductionLoss = Math.Round(TotalControlCondLoss * outputRailData.NPh, 3);
                    // The simple non-synchronous model keeps the control FET switching and
                    // conduction items but drops the separate Control Fet Driving item. The same
                    // gate-drive loss is listed once, as Driving Loss.
                    double ControlFetTurnOnLoss = Math.Round(TotalControlTurnOnLoss * outputRailData.NPh, 3);
                    double ControlFetTurnOffLoss = Math.Round(TotalControlTurnOffLoss * outputRailData.NPh, 3);
                    double LdoLossFromControlFet = Math.Round(TotalLDOLossFromControlFet * outputRailData.NPh, 3);
                    double InductorDcrLoss1 = Math.Round(TotalDCRLoss * outputRailData.NPh, 3);
                    double InductorCoreLoss1 = Math.Round(InductorCoreLoss * outputRailData.NPh, 3);
                    double RsenseLoss1 = Math.Round(TotalRsenseLoss * outputRailData.NPh, 3);
                    double FreeWheelingDiodeLoss1 = Math.Round(TotalNonSynchronousDiodeLoss * outputRailData.NPh, 3);
                    double CinLoss1 = Math.Round(TotalCinLoss, 2);
                    // IqLoss is rounded to six decimals and not scaled by NPh, so even a tiny
                    // quiescent loss usually stays non-zero and survives the zero filter.
                    // DrivingLoss is the control FET gate-drive loss times NPh.
                    double IqLoss = Math.Round(TotalIqLoss, 6);
                    double DrivingLoss = Math.Round(TotalControlDrivingLoss * outputRailData.NPh, 3);
                    double CoutLoss1 = Math.Round(TotalCoutLoss, 2);
                    // The total includes IqLoss and DrivingLoss, so each percentage is relative to
                    // a sum that contains the quiescent loss.
                    double NetLoss1 = ControlFetConductionLoss + ControlFetTurnOnLoss + ControlFetTurnOffLoss + LdoLossFromControlFet + InductorDcrLoss1 + InductorCoreLoss1 + RsenseLoss1 + FreeWheelingDiodeLoss1 + CinLoss1 + IqLoss + DrivingLoss + CoutLoss1;
                    double ControlFetConductionLoss_P = Math.Round(100.0 * ControlFetConductionLoss / NetLoss1, 2);//1
                    double ControlFetTurnOnLoss_P = Math.Round(100.0 * ControlFetTurnOnLoss / NetLoss1, 2);//2
                    double ControlFetTurnOffLoss_P = Math.Round(100.0 * ControlFetTurnOffLoss / NetLoss1, 2);//3
                    double LdoLossFromControlFet_P = Math.Round(100.0 * LdoLossFromControlFet / NetLoss1, 2);//4
                    double InductorDcrLoss_P = Math.Round(100.0 * InductorDcrLoss1 / NetLoss1, 2);//5
                    double InductorCoreLoss_P = Math.Round(100.0 * InductorCoreLoss1 / NetLoss1, 2);//6
                    double RsenseLoss_P = Math.Round(100.0 * RsenseLoss1 / NetLoss1, 2);//7
                    double FreeWheelingDiodeLoss_P = Math.Round(100.0 * FreeWheelingDiodeLoss1 / NetLoss1, 2);//8
                    double CinLoss_P = Math.Round(100.0 * CinLoss1 / NetLoss1, 2);//9
                    double IqLoss_P = Math.Round(100.0 * IqLoss / NetLoss1, 2);//10
                    double DrivingLoss_P = Math.Round(100.0 * DrivingLoss / NetLoss1, 2);//11
                    double CoutLoss_P = Math.Round(100.0 * CoutLoss1 / NetLoss1, 2);//12
                    series.Add(new KeyValuePair<string, double>("Control Fet Conduction (" + ControlFetConductionLoss + "W," + ControlFetConductionLoss_P + "%)", ControlFetConductionLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Turn On (" + ControlFetTurnOnLoss + "W," + ControlFetTurnOnLoss_P + "%)", ControlFetTurnOnLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Turn Off (" + ControlFetTurnOffLoss + "W," + ControlFetTurnOffLoss_P + "%)", ControlFetTurnOffLoss));
                    series.Add(new KeyValuePair<string, double>("IC LDO (" + LdoLossFromControlFet + "W," + LdoLossFromControlFet_P + "%)", LdoLossFromControlFet));
                    series.Add(new KeyValuePair<string, double>("Inductor DCR (" + InductorDcrLoss1 + "W," + InductorDcrLoss_P + "%)", InductorDcrLoss1));
                    series.Add(new KeyValuePair<string, double>("Inductor Core (" + InductorCoreLoss1 + "W," + InductorCoreLoss_P + "%)", InductorCoreLoss1));
                    series.Add(new KeyValuePair<string, double>("Rsense (" + RsenseLoss1 + "W," + RsenseLoss_P + "%)", RsenseLoss1));
                    series.Add(new KeyValuePair<string, double>("Free Wheeling Diode (" + FreeWheelingDiodeLoss1 + "W," + FreeWheelingDiodeLoss_P + "%)", FreeWheelingDiodeLoss1));
                    series.Add(new KeyValuePair<string, double>("Cin Losses (" + CinLoss1 + "W," + CinLoss_P + "%)", CinLoss1));
                    series.Add(new KeyValuePair<string, double>("Cout (" + CoutLoss1 + "W," + CoutLoss_P + "%)", CoutLoss1));
                    // In this layout Iq Loss and Driving Loss are appended after Cout.
                    series.Add(new KeyValuePair<string, double>("Iq Loss (" + IqLoss + "W," + IqLoss_P + "%)", IqLoss));
                    series.Add(new KeyValuePair<string, double>("Driving Loss (" + DrivingLoss + "W," + DrivingLoss_P + "%)", DrivingLoss));


                }
            }
            else if (outputRailData.icPara.SensingElement == "MOSFET")
            {
                // Synchronous layout with MOSFET sensing: there is no Rsense item, control and
                // sync FET terms are listed separately, and the two regulator losses are merged
                // into one IC LDO item.
                if (lossModelType == 0)
                {
                    //Regular
                    double ControlFetConductionLoss = Math.Round(TotalControlCondLoss * outputRailData.NPh, 3);//1
                    double ControlFetTurnOnLoss = Math.Round(TotalControlTurnOnLoss * outputRailData.NPh, 3);//2
                    double ControlFetTurnOffLoss = Math.Round(TotalControlTurnOffLoss * outputRailData.NPh, 3);//3
                    double ControlFetDrivingLoss = Math.Round(TotalControlDrivingLoss * outputRailData.NPh, 3);//4
                    // The control FET body-diode loss appears only in the regular synchronous
                    // layouts; both simple layouts leave it out of their lists and totals.
                    double ControlFetBodyDiodeCond = Math.Round(TotalBodyDiodeLossControl * outputRailData.NPh, 3);//5
                    double SyncFetConductionLoss = Math.Round(TotalSyncCondLoss * outputRailData.NPh, 3);//6
                    double SyncFetDrivingLoss = Math.Round(TotalSyncDrivingLoss * outputRailData.NPh, 3);//7
                    double SyncFetBodyDiodeCond = Math.Round(TotalBodyDiodeLoss * outputRailData.NPh, 3);//8
                    // The two regulator losses are summed per phase before scaling, so IC LDO is
                    // (control + sync) × NPh, rounded once. Example: (0.012 + 0.008) × 2 = 0.04.
                    double TotalLdoLossFromFets = Math.Round((TotalLDOLossFromControlFet + TotalLDOLossFromSyncFet) * outputRailData.NPh, 3); ;//9
                    double InductorDcrLoss1 = Math.Round(TotalDCRLoss * outputRailData.NPh, 3);//10
                    double InductorCoreLoss1 = Math.Round(InductorCoreLoss * outputRailData.NPh, 3);//11
                    double CinLoss1 = Math.Round(TotalCinLoss, 2);//12
                    double CoutLoss1 = Math.Round(TotalCoutLoss, 2);//13
                    // This total has no Rsense or Iq term, so the percentages are shares of the
                    // listed items only.
                    double NetLoss1n = ControlFetConductionLoss + ControlFetTurnOnLoss + ControlFetTurnOffLoss + ControlFetDrivingLoss + 
                        ControlFetBodyDiodeCond + SyncFetConductionLoss + SyncFetDrivingLoss + SyncFetBodyDiodeCond + TotalLdoLossFromFets + InductorDcrLoss1 + InductorCoreLoss1 + CinLoss1 + CoutLoss1;
                    double ControlFetConductionLoss_P = Math.Round(100.0 * ControlFetConductionLoss / NetLoss1n, 2);//1
                    double ControlFetTurnOnLoss_P = Math.Round(100.0 * ControlFetTurnOnLoss / NetLoss1n, 2);//2
                    double ControlFetTurnOffLoss_P = Math.Round(100.0 * ControlFetTurnOffLoss / NetLoss1n, 2);//3
                    double ControlFetDrivingLoss_P = Math.Round(100.0 * ControlFetDrivingLoss / NetLoss1n, 2);//4
                    double ControlFetBodyDiodeCond_P = Math.Round(100.0 * ControlFetBodyDiodeCond / NetLoss1n, 2);//5
                    double SyncFetConductionLoss_P = Math.Round(100.0 * SyncFetConductionLoss / NetLoss1n, 2);//6
                    double SyncFetDrivingLoss_P = Math.Round(100.0 * SyncFetDrivingLoss / NetLoss1n, 2);//7
                    double SyncFetBodyDiodeCond_P = Math.Round(100.0 * SyncFetBodyDiodeCond / NetLoss1n, 2);//8
                    double TotalLdoLossFromFets_P = Math.Round(100.0 * TotalLdoLossFromFets / NetLoss1n, 2);//9
                    double InductorDcrLoss_P = Math.Round(100.0 * InductorDcrLoss1 / NetLoss1n, 2);//10
                    double InductorCoreLoss_P = Math.Round(100.0 * InductorCoreLoss1 / NetLoss1n, 2);//11
                    double CinLoss_P = Math.Round(100.0 * CinLoss1 / NetLoss1n, 2);//12
                    double CoutLoss_P = Math.Round(100.0 * CoutLoss1 / NetLoss1n, 2);//13
                    // Slices are added in the same order as the numbered items above.
                    series.Add(new KeyValuePair<string, double>("Control Fet Conduction (" + ControlFetConductionLoss + "W," + ControlFetConductionLoss_P + "%)", ControlFetConductionLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Turn On (" + ControlFetTurnOnLoss + "W," + ControlFetTurnOnLoss_P + "%)", ControlFetTurnOnLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Turn Off (" + ControlFetTurnOffLoss + "W," + ControlFetTurnOffLoss_P + "%)", ControlFetTurnOffLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Driving (" + ControlFetDrivingLoss + "W," + ControlFetDrivingLoss_P + "%)", ControlFetDrivingLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Body Diode (" + ControlFetBodyDiodeCond + "W," + ControlFetBodyDiodeCond_P + "%)", ControlFetBodyDiodeCond));
                    series.Add(new KeyValuePair<string, double>("Sync Fet Conduction (" + SyncFetConductionLoss + "W," + SyncFetConductionLoss_P + "%)", SyncFetConductionLoss));
                    series.Add(new KeyValuePair<string, double>("Sync Fet Driving (" + SyncFetDrivingLoss + "W," + SyncFetDrivingLoss_P + "%)", SyncFetDrivingLoss));
                    series.Add(new KeyValuePair<string, double>("Sync Fet Body Diode (" + SyncFetBodyDiodeCond + "W," + SyncFetBodyDiodeCond_P + "%)", SyncFetBodyDiodeCond));
                    series.Add(new KeyValuePair<string, double>("IC LDO (" + TotalLdoLossFromFets + "W," + TotalLdoLossFromFets_P + "%)", TotalLdoLossFromFets));
                    series.Add(new KeyValuePair<string, double>("Inductor DCR (" + InductorDcrLoss1 + "W," + InductorDcrLoss_P + "%)", InductorDcrLoss1));
                    series.Add(new KeyValuePair<string, double>("Inductor Core (" + InductorCoreLoss1 + "W," + InductorCoreLoss_P + "%)", InductorCoreLoss1));
                    series.Add(new KeyValuePair<string, double>("Cin Losses (" + CinLoss1 + "W," + CinLoss_P + "%)", CinLoss1));
                    series.Add(new KeyValuePair<string, double>("Cout (" + CoutLoss1 + "W," + CoutLoss_P + "%)", CoutLoss1));
                }
                else if (lossModelType == 1)
                {
                    //simple
                    double ControlFetConductionLoss = Math.Round(TotalControlCondLoss * outputRailData.NPh, 3); //1
                    // The simple synchronous model drops the control body-diode and sync
                    // gate-drive items. Only the sync conduction and sync body-diode items remain
                    // for the sync FET.
                    double ControlFetTurnOnLoss = Math.Round(TotalControlTurnOnLoss * outputRailData.NPh, 3);//2
                    double ControlFetTurnOffLoss = Math.Round(TotalControlTurnOffLoss * outputRailData.NPh, 3);//3
                    double SyncFetConductionLoss = Math.Round(TotalSyncCondLoss * outputRailData.NPh, 3);//4
                    double SyncFetBodyDiodeCond = Math.Round(TotalBodyDiodeLoss * outputRailData.NPh, 3);//5
                    // As in the regular layout, both regulator losses are merged before the NPh
                    // scaling.
                    double TotalLdoLossFromFets = Math.Round((TotalLDOLossFromControlFet + TotalLDOLossFromSyncFet) * outputRailData.NPh, 3);//6
                    double InductorDcrLoss1 = Math.Round(TotalDCRLoss * outputRailData.NPh, 3);//7
                    double InductorCoreLoss1 = Math.Round(InductorCoreLoss * outputRailData.NPh, 3);//8
                    double CinLoss1 = Math.Round(TotalCinLoss, 2);//9
                    double IqLoss = Math.Round(TotalIqLoss, 6);//10
                    // DrivingLoss comes only from TotalControlDrivingLoss. The
                    // TotalSyncDrivingLoss computed earlier is not part of this layout or its
                    // total.
                    double DrivingLoss = Math.Round(TotalControlDrivingLoss * outputRailData.NPh, 3);//11
                    double CoutLoss1 = Math.Round(TotalCoutLoss, 2);//12
                    double NetLoss1 = ControlFetConductionLoss + ControlFetTurnOnLoss + ControlFetTurnOffLoss + SyncFetConductionLoss + SyncFetBodyDiodeCond + TotalLdoLossFromFets + 
                        InductorDcrLoss1 + InductorCoreLoss1 + CinLoss1 + IqLoss + DrivingLoss + CoutLoss1;
                    // Each percentage is its item divided by NetLoss1, rounded to two decimals.
                    // These percentages carry no order markers, but they follow the order of the
                    // list below.
                    double ControlFetConductionLoss_P = Math.Round(100.0 * ControlFetConductionLoss / NetLoss1, 2);
                    double ControlFetTurnOnLoss_P = Math.Round(100.0 * ControlFetTurnOnLoss / NetLoss1, 2);
                    double ControlFetTurnOffLoss_P = Math.Round(100.0 * ControlFetTurnOffLoss / NetLoss1, 2);
                    double SyncFetConductionLoss_P = Math.Round(100.0 * SyncFetConductionLoss / NetLoss1, 2);
                    double SyncFetBodyDiodeCond_P = Math.Round(100.0 * SyncFetBodyDiodeCond / NetLoss1, 2);
                    double TotalLdoLossFromFets_P = Math.Round(100.0 * TotalLdoLossFromFets / NetLoss1, 2);
                    double InductorDcrLoss_P = Math.Round(100.0 * InductorDcrLoss1 / NetLoss1, 2);
                    double InductorCoreLoss_P = Math.Round(100.0 * InductorCoreLoss1 / NetLoss1, 2);
                    double CinLoss_P = Math.Round(100.0 * CinLoss1 / NetLoss1, 2);
                    double IqLoss_P = Math.Round(100.0 * IqLoss / NetLoss1, 2);
                    double DrivingLoss_P = Math.Round(100.0 * DrivingLoss / NetLoss1, 2);
                    double CoutLoss_P = Math.Round(100.0 * CoutLoss1 / NetLoss1, 2);
                    series.Add(new KeyValuePair<string, double>("Control Fet Conduction (" + ControlFetConductionLoss + "W," + ControlFetConductionLoss_P + "%)", ControlFetConductionLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Turn On (" + ControlFetTurnOnLoss + "W," + ControlFetTurnOnLoss_P + "%)", ControlFetTurnOnLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Turn Off (" + ControlFetTurnOffLoss + "W," + ControlFetTurnOffLoss_P + "%)", ControlFetTurnOffLoss));
                    series.Add(new KeyValuePair<string, double>("Sync Fet Conduction (" + SyncFetConductionLoss + "W," + SyncFetConductionLoss_P + "%)", SyncFetConductionLoss));
                    series.Add(new KeyValuePair<string, double>("Sync Fet Body Diode (" + SyncFetBodyDiodeCond + "W," + SyncFetBodyDiodeCond_P + "%)", SyncFetBodyDiodeCond));
                    series.Add(new KeyValuePair<string, double>("IC LDO (" + TotalLdoLossFromFets + "W," + TotalLdoLossFromFets_P + "%)", TotalLdoLossFromFets));
                    series.Add(new KeyValuePair<string, double>("Inductor DCR (" + InductorDcrLoss1 + "W," + InductorDcrLoss_P + "%)", InductorDcrLoss1));
                    series.Add(new KeyValuePair<string, double>("Inductor Core (" + InductorCoreLoss1 + "W," + InductorCoreLoss_P + "%)", InductorCoreLoss1));
                    series.Add(new KeyValuePair<string, double>("Cin Losses (" + CinLoss1 + "W," + CinLoss_P + "%)", CinLoss1));
                    series.Add(new KeyValuePair<string, double>("Iq Loss (" + IqLoss + "W," + IqLoss_P + "%)", IqLoss));
                    series.Add(new KeyValuePair<string, double>("Driving Loss (" + DrivingLoss + "W," + DrivingLoss_P + "%)", DrivingLoss));
                    series.Add(new KeyValuePair<string, double>("Cout (" + CoutLoss1 + "W," + CoutLoss_P + "%)", CoutLoss1));
                }
            }
            else
            {
                /////MLBuck
                if (lossModelType == 0)
                {
                    //Regular loss model
                    double ControlFetConductionLoss = Math.Round(TotalControlCondLoss * outputRailData.NPh, 3);//1
                    // This last layout (labelled MLBuck) matches the MOSFET-sensing one and adds
                    // Rsense, the two sense-resistor powers from circuitPara and, for Buck-Boost,
                    // the second-stage sync FET.
                    double ControlFetTurnOnLoss = Math.Round(TotalControlTurnOnLoss * outputRailData.NPh, 3);//2
                    double ControlFetTurnOffLoss = Math.Round(TotalControlTurnOffLoss * outputRailData.NPh, 3);//3
                    double ControlFetDrivingLoss = Math.Round(TotalControlDrivingLoss * outputRailData.NPh, 3);//4
                    double ControlFetBodyDiodeCond = Math.Round(TotalBodyDiodeLossControl * outputRailData.NPh, 3);//5
                    double SyncFetConductionLoss = Math.Round(TotalSyncCondLoss * outputRailData.NPh, 3);//6
                    // The stage-2 sync conduction item is computed for every topology. It is added
                    // to NetLoss1n and listed only when partTopology is "Buck-Boost", so the total
                    // always matches the slices shown.
                    double SyncFetConductionLoss2 = Math.Round(TotalSyncCondLoss2 * outputRailData.NPh, 3);//7
                    double SyncFetDrivingLoss = Math.Round(TotalSyncDrivingLoss * outputRailData.NPh, 3);//8
                    double SyncFetBodyDiodeCond = Math.Round(TotalBodyDiodeLoss * outputRailData.NPh, 3);//9
                    double TotalLdoLossFromFets = Math.Round((TotalLDOLossFromControlFet + TotalLDOLossFromSyncFet) * outputRailData.NPh, 3); ;//10
                    double InductorDcrLoss1 = Math.Round(TotalDCRLoss * outputRailData.NPh, 3);//11
                    double InductorCoreLoss1 = Math.Round(InductorCoreLoss * outputRailData.NPh, 3);//12
                    // Rsense loss is scaled by NPh like the other per-phase terms; the two
                    // sense-resistor powers below are used without NPh scaling.
                    double RsenseLoss1 = Math.Round(TotalRsenseLoss * outputRailData.NPh, 3);//13
                    // A NaN RinSense power is set to zero. Otherwise it would turn NetLoss1n and
                    // every percentage into NaN, and the zero filter would keep it, because NaN ==
                    // 0 is false. Once zeroed, the item is removed by that filter.
                    double RinSensePLoss = Math.Round(outputRailData.circuitPara.PRinSense, 3);
                    if (Double.IsNaN(RinSensePLoss)) RinSensePLoss = 0;
                    double RoutSensePLoss = Math.Round(outputRailData.circuitPara.PRoutSense, 3);
                    double CinLoss1 = Math.Round(TotalCinLoss, 2);//14
                    double CoutLoss1 = Math.Round(TotalCoutLoss, 2);//15
                    // The conditional term adds SyncFetConductionLoss2 for "Buck-Boost" and 0
                    // otherwise, matching which list is built below.
                    double NetLoss1n = ControlFetConductionLoss + ControlFetTurnOnLoss + ControlFetTurnOffLoss + ControlFetDrivingLoss +
                        ControlFetBodyDiodeCond + SyncFetConductionLoss + SyncFetDrivingLoss + SyncFetBodyDiodeCond + TotalLdoLossFromFets
                        + InductorDcrLoss1 + InductorCoreLoss1 + RsenseLoss1 + CinLoss1 + RinSensePLoss + RoutSensePLoss + CoutLoss1
                        + (partTopology == "Buck-Boost" ? SyncFetConductionLoss2 : 0);
                    // Every percentage divides by the same NetLoss1n. The stage-2 sync percentage
                    // is computed even when it is not listed.
                    double ControlFetConductionLoss_P = Math.Round(100.0 * ControlFetConductionLoss / NetLoss1n, 2);//1
                    double ControlFetTurnOnLoss_P = Math.Round(100.0 * ControlFetTurnOnLoss / NetLoss1n, 2);//2
                    double ControlFetTurnOffLoss_P = Math.Round(100.0 * ControlFetTurnOffLoss / NetLoss1n, 2);//3
                    double ControlFetDrivingLoss_P = Math.Round(100.0 * ControlFetDrivingLoss / NetLoss1n, 2);//4
                    double ControlFetBodyDiodeCond_P = Math.Round(100.0 * ControlFetBodyDiodeCond / NetLoss1n, 2);//5
                    double SyncFetConductionLoss_P = Math.Round(100.0 * SyncFetConductionLoss / NetLoss1n, 2);//6
                    double SyncFetConductionLoss2_P = Math.Round(100.0 * SyncFetConductionLoss2 / NetLoss1n, 2);//7
                    double SyncFetDrivingLoss_P = Math.Round(100.0 * SyncFetDrivingLoss / NetLoss1n, 2);//8
                    double SyncFetBodyDiodeCond_P = Math.Round(100.0 * SyncFetBodyDiodeCond / NetLoss1n, 2);//9
                    double TotalLdoLossFromFets_P = Math.Round(100.0 * TotalLdoLossFromFets / NetLoss1n, 2);//10
                    double InductorDcrLoss_P = Math.Round(100.0 * InductorDcrLoss1 / NetLoss1n, 2);//11
                    double InductorCoreLoss_P = Math.Round(100.0 * InductorCoreLoss1 / NetLoss1n, 2);//12
                    double RsenseLoss_P = Math.Round(100.0 * RsenseLoss1 / NetLoss1n, 2);//13
                    // The sense-resistor percentages have no order numbers; they sit between
                    // Rsense and Cin in the lists below.
                    double RinSensePLoss_P = Math.Round(100.0 * RinSensePLoss / NetLoss1n, 2);
                    double RoutSensePLoss_P = Math.Round(100.0 * RoutSensePLoss / NetLoss1n, 2);
                    double CinLoss_P = Math.Round(100.0 * CinLoss1 / NetLoss1n, 2);//14
                    double CoutLoss_P = Math.Round(100.0 * CoutLoss1 / NetLoss1n, 2);//15
                    // For Buck-Boost the labels tag the switches: A is the control FET, B the
                    // stage-1 sync FET, and D the stage-2 sync FET whose slice carries
                    // SyncFetConductionLoss2. Apart from the tags and that extra item, the list
                    // matches the other branch.
                    if (partTopology == "Buck-Boost")
                    {
                        series.Add(new KeyValuePair<string, double>("Control Fet [A] Conduction (" + ControlFetConductionLoss + "W," + ControlFetConductionLoss_P + "%)", ControlFetConductionLoss));
                        series.Add(new KeyValuePair<string, double>("Control Fet [A] Turn On (" + ControlFetTurnOnLoss + "W," + ControlFetTurnOnLoss_P + "%)", ControlFetTurnOnLoss));
                        series.Add(new KeyValuePair<string, double>("Control Fet [A] Turn Off (" + ControlFetTurnOffLoss + "W," + ControlFetTurnOffLoss_P + "%)", ControlFetTurnOffLoss));
                        series.Add(new KeyValuePair<string, double>("Control Fet [A] Driving (" + ControlFetDrivingLoss + "W," + ControlFetDrivingLoss_P + "%)", ControlFetDrivingLoss));
                        series.Add(new KeyValuePair<string, double>("Control Fet [A] Body Diode (" + ControlFetBodyDiodeCond + "W," + ControlFetBodyDiodeCond_P + "%)", ControlFetBodyDiodeCond));
                        series.Add(new KeyValuePair<string, double>("Sync Fet [B] Conduction (" + SyncFetConductionLoss + "W," + SyncFetConductionLoss_P + "%)", SyncFetConductionLoss));
                        series.Add(new KeyValuePair<string, double>("Sync Fet [B] Driving (" + SyncFetDrivingLoss + "W," + SyncFetDrivingLoss_P + "%)", SyncFetDrivingLoss));
                        series.Add(new KeyValuePair<string, double>("Sync Fet [B] Body Diode (" + SyncFetBodyDiodeCond + "W," + SyncFetBodyDiodeCond_P + "%)", SyncFetBodyDiodeCond));
                        series.Add(new KeyValuePair<string, double>("Sync Fet [D] Conduction (" + SyncFetConductionLoss2 + "W," + SyncFetConductionLoss2_P + "%)", SyncFetConductionLoss2));
                        series.Add(new KeyValuePair<string, double>("IC LDO (" + TotalLdoLossFromFets + "W," + TotalLdoLossFromFets_P + "%)", TotalLdoLossFromFets));
                        series.Add(new KeyValuePair<string, double>("Inductor DCR (" + InductorDcrLoss1 + "W," + InductorDcrLoss_P + "%)", InductorDcrLoss1));
                        series.Add(new KeyValuePair<string, double>("Inductor Core (" + InductorCoreLoss1 + "W," + InductorCoreLoss_P + "%)", InductorCoreLoss1));
                        series.Add(new KeyValuePair<string, double>("Rsense (" + RsenseLoss1 + "W," + RsenseLoss_P + "%)", RsenseLoss1));
                        series.Add(new KeyValuePair<string, double>("RinSense (" + RinSensePLoss + "W," + RinSensePLoss_P + "%)", RinSensePLoss));
                        series.Add(new KeyValuePair<string, double>("RoutSense (" + RoutSensePLoss + "W," + RoutSensePLoss_P + "%)", RoutSensePLoss));
                        series.Add(new KeyValuePair<string, double>("Cin Losses (" + CinLoss1 + "W," + CinLoss_P + "%)", CinLoss1));
                        series.Add(new KeyValuePair<string, double>("Cout (" + CoutLoss1 + "W," + CoutLoss_P + "%)", CoutLoss1));
                    }
                    else
                    {
                        // Same items as the Buck-Boost list but without switch tags and without
                        // the stage-2 sync FET.
                        series.Add(new KeyValuePair<string, double>("Control Fet Conduction (" + ControlFetConductionLoss + "W," + ControlFetConductionLoss_P + "%)", ControlFetConductionLoss));
                        series.Add(new KeyValuePair<string, double>("Control Fet Turn On (" + ControlFetTurnOnLoss + "W," + ControlFetTurnOnLoss_P + "%)", ControlFetTurnOnLoss));
                        series.Add(new KeyValuePair<string, double>("Control Fet Turn Off (" + ControlFetTurnOffLoss + "W," + ControlFetTurnOffLoss_P + "%)", ControlFetTurnOffLoss));
                        series.Add(new KeyValuePair<string, double>("Control Fet Driving (" + ControlFetDrivingLoss + "W," + ControlFetDrivingLoss_P + "%)", ControlFetDrivingLoss));
                        series.Add(new KeyValuePair<string, double>("Control Fet Body Diode (" + ControlFetBodyDiodeCond + "W," + ControlFetBodyDiodeCond_P + "%)", ControlFetBodyDiodeCond));
                        series.Add(new KeyValuePair<string, double>("Sync Fet Conduction (" + SyncFetConductionLoss + "W," + SyncFetConductionLoss_P + "%)", SyncFetConductionLoss));
                        series.Add(new KeyValuePair<string, double>("Sync Fet Driving (" + SyncFetDrivingLoss + "W," + SyncFetDrivingLoss_P + "%)", SyncFetDrivingLoss));
                        series.Add(new KeyValuePair<string, double>("Sync Fet Body Diode (" + SyncFetBodyDiodeCond + "W," + SyncFetBodyDiodeCond_P + "%)", SyncFetBodyDiodeCond));
                        series.Add(new KeyValuePair<string, double>("IC LDO (" + TotalLdoLossFromFets + "W," + TotalLdoLossFromFets_P + "%)", TotalLdoLossFromFets));
                        series.Add(new KeyValuePair<string, double>("Inductor DCR (" + InductorDcrLoss1 + "W," + InductorDcrLoss_P + "%)", InductorDcrLoss1));
                        series.Add(new KeyValuePair<string, double>("Inductor Core (" + InductorCoreLoss1 + "W," + InductorCoreLoss_P + "%)", InductorCoreLoss1));
                        series.Add(new KeyValuePair<string, double>("Rsense (" + RsenseLoss1 + "W," + RsenseLoss_P + "%)", RsenseLoss1));
                        series.Add(new KeyValuePair<string, double>("RinSense (" + RinSensePLoss + "W," + RinSensePLoss_P + "%)", RinSensePLoss));
                        series.Add(new KeyValuePair<string, double>("RoutSense (" + RoutSensePLoss + "W," + RoutSensePLoss_P + "%)", RoutSensePLoss));
                        series.Add(new KeyValuePair<string, double>("Cin Losses (" + CinLoss1 + "W," + CinLoss_P + "%)", CinLoss1));
                        series.Add(new KeyValuePair<string, double>("Cout (" + CoutLoss1 + "W," + CoutLoss_P + "%)", CoutLoss1));
                    }
                }
                else if(lossModelType == 1)
                {
                    ///simple
                    double ControlFetConductionLoss = Math.Round(TotalControlCondLoss * outputRailData.NPh, 3);//1
                    // The simple model in this layout keeps Rsense. Unlike the regular branch, it
                    // lists neither RinSense nor RoutSense, nor the stage-2 sync FET, even for
                    // Buck-Boost parts.
                    double ControlFetTurnOnLoss = Math.Round(TotalControlTurnOnLoss * outputRailData.NPh, 3);//2
                    double ControlFetTurnOffLoss = Math.Round(TotalControlTurnOffLoss * outputRailData.NPh, 3);//3
                    double SyncFetConductionLoss = Math.Round(TotalSyncCondLoss * outputRailData.NPh, 3);//4
                    double SyncFetBodyDiodeCond = Math.Round(TotalBodyDiodeLoss * outputRailData.NPh, 3);//5
                    // The regulator losses are merged and scaled the same way as in the other
                    // synchronous layouts.
                    double TotalLdoLossFromFets = Math.Round((TotalLDOLossFromControlFet + TotalLDOLossFromSyncFet) * outputRailData.NPh, 3); ;//6
                    double InductorDcrLoss1 = Math.Round(TotalDCRLoss * outputRailData.NPh, 3);//7
                    double InductorCoreLoss1 = Math.Round(InductorCoreLoss * outputRailData.NPh, 3);//8
                    double RsenseLoss1 = Math.Round(TotalRsenseLoss * outputRailData.NPh, 3);//9
                    double CinLoss1 = Math.Round(TotalCinLoss, 2);//10
                    double IqLoss = Math.Round(TotalIqLoss, 6);//11
                    // As in the other simple layouts, Driving Loss is the control FET gate-drive
                    // loss alone, scaled by NPh.
                    double DrivingLoss = Math.Round(TotalControlDrivingLoss * outputRailData.NPh, 3);//12
                    double CoutLoss1 = Math.Round(TotalCoutLoss, 2);//13
                    // The total combines Rsense, Iq and the single driving item, so these
                    // percentages are not directly comparable with the regular branch's.
                    double NetLoss1n = ControlFetConductionLoss + ControlFetTurnOnLoss + ControlFetTurnOffLoss +  SyncFetConductionLoss +  SyncFetBodyDiodeCond + TotalLdoLossFromFets
                        + InductorDcrLoss1 + InductorCoreLoss1 + RsenseLoss1 + CinLoss1 + IqLoss + DrivingLoss + CoutLoss1;
                    double ControlFetConductionLoss_P = Math.Round(100.0 * ControlFetConductionLoss / NetLoss1n, 2);//1
                    double ControlFetTurnOnLoss_P = Math.Round(100.0 * ControlFetTurnOnLoss / NetLoss1n, 2);//2
                    double ControlFetTurnOffLoss_P = Math.Round(100.0 * ControlFetTurnOffLoss / NetLoss1n, 2);//3
                    double SyncFetConductionLoss_P = Math.Round(100.0 * SyncFetConductionLoss / NetLoss1n, 2);//4
                    double SyncFetBodyDiodeCond_P = Math.Round(100.0 * SyncFetBodyDiodeCond / NetLoss1n, 2);//5
                    double TotalLdoLossFromFets_P = Math.Round(100.0 * TotalLdoLossFromFets / NetLoss1n, 2);//6
                    double InductorDcrLoss_P = Math.Round(100.0 * InductorDcrLoss1 / NetLoss1n, 2);//7
                    double InductorCoreLoss_P = Math.Round(100.0 * InductorCoreLoss1 / NetLoss1n, 2);//8
                    double RsenseLoss_P = Math.Round(100.0 * RsenseLoss1 / NetLoss1n, 2);//9
                    double CinLoss_P = Math.Round(100.0 * CinLoss1 / NetLoss1n, 2);//10
                    double IqLoss_P = Math.Round(100.0 * IqLoss / NetLoss1n, 2);//11
                    double DrivingLoss_P = Math.Round(100.0 * DrivingLoss / NetLoss1n, 2);//12
                    double CoutLoss_P = Math.Round(100.0 * CoutLoss1 / NetLoss1n, 2);//13

                    // Slices follow the numbered order above.
                    series.Add(new KeyValuePair<string, double>("Control Fet Conduction (" + ControlFetConductionLoss + "W," + ControlFetConductionLoss_P + "%)", ControlFetConductionLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Turn On (" + ControlFetTurnOnLoss + "W," + ControlFetTurnOnLoss_P + "%)", ControlFetTurnOnLoss));
                    series.Add(new KeyValuePair<string, double>("Control Fet Turn Off (" + ControlFetTurnOffLoss + "W," + ControlFetTurnOffLoss_P + "%)", ControlFetTurnOffLoss));
                    series.Add(new KeyValuePair<string, double>("Sync Fet Conduction (" + SyncFetConductionLoss + "W," + SyncFetConductionLoss_P + "%)", SyncFetConductionLoss));
                    series.Add(new KeyValuePair<string, double>("Sync Fet Body Diode (" + SyncFetBodyDiodeCond + "W," + SyncFetBodyDiodeCond_P + "%)", SyncFetBodyDiodeCond));
                    series.Add(new KeyValuePair<string, double>("IC LDO (" + TotalLdoLossFromFets + "W," + TotalLdoLossFromFets_P + "%)", TotalLdoLossFromFets));
                    series.Add(new KeyValuePair<string, double>("Inductor DCR (" + InductorDcrLoss1 + "W," + InductorDcrLoss_P + "%)", InductorDcrLoss1));
                    series.Add(new KeyValuePair<string, double>("Inductor Core (" + InductorCoreLoss1 + "W," + InductorCoreLoss_P + "%)", InductorCoreLoss1));
                    series.Add(new KeyValuePair<string, double>("Rsense (" + RsenseLoss1 + "W," + RsenseLoss_P + "%)", RsenseLoss1));
                    series.Add(new KeyValuePair<string, double>("Cin Losses (" + CinLoss1 + "W," + CinLoss_P + "%)", CinLoss1));
                    series.Add(new KeyValuePair<string, double>("Iq Loss (" + IqLoss + "W," + IqLoss_P + "%)", IqLoss));
                    series.Add(new KeyValuePair<string, double>("Driving Loss (" + DrivingLoss + "W," + DrivingLoss_P + "%)", DrivingLoss));
                    series.Add(new KeyValuePair<string, double>("Cout (" + CoutLoss1 + "W," + CoutLoss_P + "%)", CoutLoss1));
                }
            }
            //Remove entries with zero values before adding to pie chart
            for (int i = 0; i < series.Count(); i++)
            {
                // i is stepped back after RemoveAt because the next entry shifts into position i.
                // Example with values [0, 0, 0.3]: i=0 removes, i goes to -1 then 0, removes
                // again, then 0.3 is kept. Only values equal to zero are removed. After rounding,
                // that includes losses below about 0.0005 W, or about 0.005 W for Cin and Cout;
                // negative and NaN values stay.
                if (series[i].Value == 0)
                {
                    series.RemoveAt(i);
                    i--;
                }
                    
            }
            // The palette is sized by the number of slices left after filtering and is assigned
            // before ItemsSource. The new colors are therefore in place when the series receives
            // its items. The UpdateLayout calls force a layout pass on the chart around the
            // palette change.
            LossBreakDownChart2.UpdateLayout();
            LossBreakDownSeries.Palette = SetPieChartPalette(series.Count());
            LossBreakDownChart2.UpdateLayout();
            LossBreakDownSeries.ItemsSource = series;

            // The title is built with Convert.ToString, which uses the current culture. Example:
            // rail 1 at 1.2 gives "Rail #1 (1.2V) Power Loss Breakdown (Full Load)".
            string chartTitle1 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " (" + Convert.ToString(outputRailData.OutputVol) + "V) Power Loss Breakdown (Full Load)";
            LossBreakDownChart2.Title  = chartTitle1;
            /////////////////////////////
            RailPLoss = Math.Round(lossFunc.CalcTotalLoss(controlMOSparaStage1, syncMOSparaStage1, vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, vdrLDO, vdrVccControlLDO, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, syncMOSparaStage1, outputRailData.Vbias, TotalCinLoss, Iq, outputRailData.NIc, outputRailData.icPara.DriverLossBeta, outputRailData.icPara.DriverLossOffset, hasExtVccLDO, extVcc, intVcc, syncMOSparaStage2, this.partTopology, outputRailData.RoutSense, outputRailData.InductorThetaWA, outputRailData.Ta, ControlFetThermalImpedanceStage1, SyncFetThermalImpedanceStage1, SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc), 3);
            RailPin = Math.Round(lossFunc.CalcInputPower(controlMOSparaStage1, syncMOSparaStage1, vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, vdrLDO, vdrVccControlLDO, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, syncMOSparaStage1, outputRailData.Vbias, TotalCinLoss, Iq, outputRailData.NIc, outputRailData.icPara.DriverLossBeta, outputRailData.icPara.DriverLossOffset, hasExtVccLDO, extVcc, intVcc, syncMOSparaStage2, this.partTopology, outputRailData.RoutSense, outputRailData.InductorThetaWA, outputRailData.Ta, ControlFetThermalImpedanceStage1, SyncFetThermalImpedanceStage1, SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc), 3);
            // Output power depends only on OutputVol and OutputCur, so it stays the same whether
            // vin is NomVin or VinToCalc.
            RailPout = Math.Round(lossFunc.CalcOutputPower(outputRailData.OutputVol, outputRailData.OutputCur), 3);
            // Efficiency takes the same argument list as the total-loss and input-power calls and
            // is rounded to two decimals.
            RailEfficiency = Math.Round(lossFunc.CalcEfficiency(controlMOSparaStage1, syncMOSparaStage1, vin, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq, vdrLDO, vdrVccControlLDO, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, syncMOSparaStage1, outputRailData.Vbias, TotalCinLoss, Iq, outputRailData.NIc, outputRailData.icPara.DriverLossBeta, outputRailData.icPara.DriverLossOffset,hasExtVccLDO, extVcc, intVcc, syncMOSparaStage2, this.partTopology, outputRailData.RoutSense, outputRailData.InductorThetaWA, outputRailData.Ta, ControlFetThermalImpedanceStage1, SyncFetThermalImpedanceStage1, SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc), 2);
            /////////////////////////////////
            //ic buckloss and temp rise
            TotalIcLoss = designWindow.GetTotalIcLossBuck(vin);
            // Junction temperature is IcThetaJA × TotalIcLoss + IcTa. Example: 40 × 0.5 = 20 of
            // rise, plus IcTa 25 gives 45. The product is computed again instead of reading
            // IcTempRise, with the same result.
            IcTempRise = IcThetaJA * TotalIcLoss ;
            IcTj = IcThetaJA * TotalIcLoss + IcTa;
            //temp rise
            double controlQty = controlMOSparaStage1.NumOfControlFets;
            double syncQty = syncMOSparaStage1.NumOfSyncFets;
            double controlQty2 = controlMOSparaStage2.NumOfControlFets;
            double syncQty2 = syncMOSparaStage2.NumOfSyncFets;
            // Per-device losses are set only for "Buck" and "Buck-Boost". For "Boost" and any
            // other string, the six FET-loss members keep their previous values, and the
            // temperature rises below use those. Example for Buck: 0.30 + 0.08 + 0.06 + 0.02 =
            // 0.46 of control FET loss, over 2 devices, gives 0.23.
            switch (this.partTopology)
            {
                case "Buck":
                    TotalControlFetLoss = TotalControlCondLoss+TotalControlTurnOnLoss+TotalControlTurnOffLoss+TotalBodyDiodeLossControl;
                    TotalControlFetLossStage1Display = Math.Round(TotalControlFetLoss/controlQty,3);
                    TotalControlFetLossStage2Display = 0;
                    // The buck sync FET total is conduction plus body diode. The sync gate-drive
                    // and regulator losses are not part of the device loss.
                    TotalSyncFetLoss =TotalSyncCondLoss+TotalBodyDiodeLoss;
                    TotalSyncFetLossStage1Display = Math.Round(TotalSyncFetLoss / syncQty,3);
                    TotalSyncFetLossStage2Display = 0;  
                    break;
                case "Boost":
                    break;
                case "Buck-Boost":
                    // For Buck-Boost the control FET figures match the Buck case, and its stage 2
                    // is set to zero.
                    TotalControlFetLoss = TotalControlCondLoss + TotalControlTurnOnLoss + TotalControlTurnOffLoss + TotalBodyDiodeLossControl;
                    TotalControlFetLossStage1Display = Math.Round(TotalControlFetLoss / controlQty, 3);
                    TotalControlFetLossStage2Display = 0;
                    // The sync total covers both stages. Stage 1 shows (TotalSyncCondLoss +
                    // TotalBodyDiodeLoss) per stage-1 device, and stage 2 shows TotalSyncCondLoss2
                    // per stage-2 device. Example: 0.12 over 2 devices gives 0.06.
                    TotalSyncFetLoss = TotalSyncCondLoss + TotalSyncCondLoss2 + TotalBodyDiodeLoss;
                    TotalSyncFetLossStage1Display = Math.Round((TotalSyncCondLoss + TotalBodyDiodeLoss) / syncQty,3);
                    TotalSyncFetLossStage2Display = Math.Round(TotalSyncCondLoss2 / syncQty2, 3);
                    break;
            }
            
            /// add temp rise to display to the one stage information
                ControlFetTempRiseStage1 = Math.Round(ControlFetThermalImpedanceStage1 * TotalControlFetLossStage1Display, 3);
                SyncFetTempRiseStage1 = Math.Round(SyncFetThermalImpedanceStage1 * TotalSyncFetLossStage1Display, 3);
                    ControlFetTempRiseStage2 = Math.Round(ControlFetThermalImpedanceStage2 * TotalControlFetLossStage2Display, 3);
                    SyncFetTempRiseStage2 = Math.Round(SyncFetThermalImpedanceStage2 * TotalSyncFetLossStage2Display, 3);

            //inductor loss
            InductorDCRLoss = Math.Round(TotalDCRLoss, 2);
            // The total adds the core loss, which may be a value kept from an earlier call when
            // this part does not recompute it.
            InductorTotalLoss = Math.Round(TotalDCRLoss + InductorCoreLoss, 2);
        }


    }
}
