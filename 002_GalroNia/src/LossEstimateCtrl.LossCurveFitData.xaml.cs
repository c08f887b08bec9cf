/*
 * Computes loss-versus-load-current points for one rail in buck or boost mode, stores fitted
 * loss-curve parameters on the shared outputRailData object, reacts to edits of the EXTVCC text
 * box, and interpolates MOSFET Rds(on) at an effective gate drive. For each current step,
 * ReturnPowerLossCurveDataPointsForThisVin reads the rail, IC and MOSFET settings, passes them to
 * a new LossFunc, and returns the currents and losses as two parallel lists. The
 * Update...ToOutputRailData methods take coefficients computed elsewhere and write them to
 * outputRailData twice: once as separate numbers and once as invariant-culture text rows tagged
 * with the operating point. The EXTVCC handlers parse the typed value, clamp it and the previous
 * value to at least Vdr, and call designWindow only when the two differ.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Resources;
using System.Windows.Threading;
using System.Printing;
using System.Windows.Controls.DataVisualization.Charting;
using System.Globalization;

namespace GalroNia
{
    public partial class LossEstimateCtrl : Control
    {
        #region Properties and Variables

        #endregion

        /// <summary>
        /// Returns (currents, losses) as two lists of equal length, with matching indices forming
        /// one curve point at the fixed inputVoltageForCalc. Only "Buck" and "Boost" produce
        /// points; any other mode string returns two empty lists. The currents run from 0 upward in
        /// steps of OutputCur / DOT, so there can be up to DOT + 1 points. For example, OutputCur
        /// 10 and DOT 5 give currents 0, 2, 4, 6, 8 and 10.
        /// </summary>
        public Tuple<List<double>, List<double>> ReturnPowerLossCurveDataPointsForThisVin(int DOT, double inputVoltageForCalc, string mode)
        {
            //"DOT" is the number of datapoints to return (only Min and Max VIN is used here to plot the loss curve over current). 
            //VIN = It is either the Min VIN or Max VIN depending on the index 'vinIndex' in the loop. This function will return loss curve for a fixed VIN.

            List<double> curveXYpoints_Cur = new List<double>();
            // Entries are added to both lists together, so a current that gets skipped never
            // leaves a loss value without its current.
            List<double> curveXYpoints_Loss = new List<double>();


            // The mode text is compared with exact, case-sensitive string equality, so "buck"
            // falls through to the empty result.
            if (mode == "Buck")
            {
                // A new LossFunc is created on each call, and every point in this branch uses it.
                LossFunc calc = new LossFunc();
                // _VIN holds the EXTVCC voltage, not the input voltage. It is compared with Intvcc
                // below and also passed directly to CalcTotalLoss.
                double _VIN = ExtvccVoltage;
                double _Intvcc = outputRailData.icPara.Intvcc;
                double _Vdr = outputRailData.icPara.Vdr;

                double localVinCalc = _Intvcc;               //Vcc/VIN2 used to determine the input capacitor rms current. CALCULATE ONLY ONCE. DO NOT RECALCULATE IN THE INSIDE CURRENT LOOP
                double localVdrive = _Vdr;                   //Vdrv UVLO comparator threshold voltage used to determine the turn-ON and turn-OFF delays (tdr). CALCULATE ONLY ONCE. DO NOT RECALCULATE IN THE INSIDE CURRENT LOOP
                double localVbiasExtvcc = _Intvcc;             //EXTVCC connected to Vbias setting. It is HIGH by default. CALCULATE ONLY ONCE. DO NOT RECALCULATE IN THE INSIDE CURRENT LOOP
                bool hasExtvccLDO = outputRailData.icPara.HasExtvccLDO;
                bool isLocalVdrAdjustable = outputRailData.icPara.IsVdrAdjustable;

                // First each bias value is clamped down to VinToCalc. For example, with Intvcc 5
                // and VinToCalc 3.3, both localVinCalc and localVbiasExtvcc become 3.3.
                if (outputRailData.VinToCalc < localVinCalc) localVinCalc = outputRailData.VinToCalc;
                if (outputRailData.VinToCalc < localVdrive) localVdrive = outputRailData.VinToCalc;
                if (outputRailData.VinToCalc < localVbiasExtvcc) localVbiasExtvcc = outputRailData.VinToCalc;



                // When EXTVCC is at least Intvcc, the clamped values are replaced. With Intvcc 5
                // and EXTVCC 12, localVinCalc becomes 5 if the part has an EXTVCC LDO and 12 if it
                // does not, and the bias term becomes 0.
                if (_VIN >= _Intvcc)
                {
                    if (hasExtvccLDO) localVinCalc = _Intvcc;
                    else localVinCalc = _VIN;

                    if (!isLocalVdrAdjustable) localVdrive = localVinCalc;

                    // Setting this to zero means the loss model receives no Vbias-from-EXTVCC
                    // contribution whenever EXTVCC is high enough to supply the IC.
                    localVbiasExtvcc = 0;
                }


                // The loop condition is checked against OutputCur itself, so the full-load point
                // is included when the accumulated steps land on it exactly.
                double current = 0.0;
                while (current<=outputRailData.OutputCur)
                {
                    // Configuration type 0 records a point at every step. Type 1 records a point
                    // only when the computed valley current is non-negative. Any other value
                    // records nothing at any step.
                    if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 0)
                    {
                        //NON-SYNCHRONOUS. NO CCM-DCM ISSUES. FIXED BLANKING TIME. IT IS SIMILAR TO A SYNCHRONOUS BUCK, BUT JUST LET THE MODEL RUN INTO NEGATIVE CURRENT. COULD BE MODELED AS SYNCH BUCK WITH DIODE OPERATION
                        curveXYpoints_Cur.Add(current);
                        curveXYpoints_Loss.Add(calc.CalcTotalLoss(controlMOSparaStage1, syncMOSparaStage1, inputVoltageForCalc, outputRailData.OutputVol, current, outputRailData.Lo, outputRailData.SwitchingFreq, localVinCalc, localVbiasExtvcc,
                        outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss,
                        outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                        outputRailData.icPara.SensingElement, outputRailData.RinSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset,
                        outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2,
                        syncMOSparaStage1, outputRailData.Vbias, TotalCinLoss, Iq, outputRailData.NIc, outputRailData.icPara.DriverLossBeta, outputRailData.icPara.DriverLossOffset, hasExtvccLDO, _VIN, _Intvcc,
                        syncMOSparaStage2, partTopology, outputRailData.RoutSense, outputRailData.InductorThetaWA, outputRailData.Ta, ControlFetThermalImpedanceStage1, SyncFetThermalImpedanceStage1, SyncFetThermalImpedanceStage2,
                        outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc));
                    }
                    else if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 1)
                    {
                        // A negative valley current means the inductor current would reverse.
                        // Those steps are left out, so for a type 1 rail the lists can start above
                        // zero current and hold fewer than DOT + 1 points.
                        if (outputRailData.circuitPara.CalcValleyCur(inputVoltageForCalc, outputRailData.OutputVol, current, outputRailData.Lo, outputRailData.SwitchingFreq) >= 0)
                        {
                            curveXYpoints_Cur.Add(current);
                            curveXYpoints_Loss.Add(calc.CalcTotalLoss(controlMOSparaStage1, syncMOSparaStage1, inputVoltageForCalc, outputRailData.OutputVol, current, outputRailData.Lo, outputRailData.SwitchingFreq, localVinCalc, localVbiasExtvcc, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff,
                            outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR,
                            outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense,
                            outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2,
                            syncMOSparaStage1, outputRailData.Vbias, TotalCinLoss, Iq, outputRailData.NIc, outputRailData.icPara.DriverLossBeta, outputRailData.icPara.DriverLossOffset, hasExtvccLDO, _VIN, _Intvcc,
                            syncMOSparaStage2, partTopology, outputRailData.RoutSense, outputRailData.InductorThetaWA, outputRailData.Ta, ControlFetThermalImpedanceStage1,
                            SyncFetThermalImpedanceStage1, SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled,
                            outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc)
                            );
                        }
                    }

                    // The step size is recomputed from outputRailData each pass, and both
                    // configuration branches share this single increment.
                    current += ((outputRailData.OutputCur) / DOT);
                }
            }
            else if (mode == "Boost")
            {
                // The boost branch repeats the buck bias setup without change. Only the loss and
                // valley-current calls differ: the boost versions also take both Rds(on) values,
                // the second-stage control MOSFET and the full outputRailDataList.
                LossFunc calc = new LossFunc();


                // As in the buck branch, _VIN takes the EXTVCC voltage. Both the clamp to
                // VinToCalc and the EXTVCC-high override below produce the same values as in buck
                // mode for the same inputs.
                double _VIN = ExtvccVoltage;
                double _Intvcc = outputRailData.icPara.Intvcc;
                double _Vdr = outputRailData.icPara.Vdr;

                double localVinCalc = _Intvcc;               //Vcc/VIN2 used to determine the input capacitor rms current. CALCULATE ONLY ONCE. DO NOT RECALCULATE IN THE INSIDE CURRENT LOOP
                double localVdrive = _Vdr;                   //Vdrv UVLO comparator threshold voltage used to determine the turn-ON and turn-OFF delays (tdr). CALCULATE ONLY ONCE. DO NOT RECALCULATE IN THE INSIDE CURRENT LOOP
                double localVbiasExtvcc = _Intvcc;             //EXTVCC connected to Vbias setting. It is HIGH by default. CALCULATE ONLY ONCE. DO NOT RECALCULATE IN THE INSIDE CURRENT LOOP
                bool hasExtvccLDO = outputRailData.icPara.HasExtvccLDO;
                bool isLocalVdrAdjustable = outputRailData.icPara.IsVdrAdjustable;

                // These clamp lines must run before the EXTVCC check, because that check
                // overwrites localVinCalc and localVbiasExtvcc when it applies.
                if (outputRailData.VinToCalc < localVinCalc) localVinCalc = outputRailData.VinToCalc;
                if (outputRailData.VinToCalc < localVdrive) localVdrive = outputRailData.VinToCalc;
                if (outputRailData.VinToCalc < localVbiasExtvcc) localVbiasExtvcc = outputRailData.VinToCalc;



                // Same rule as in buck mode. For example, EXTVCC 12 with Intvcc 5 and no LDO
                // passes 12 as localVinCalc and 0 as localVbiasExtvcc to CalcTotalLossBoost.
                if (_VIN >= _Intvcc)
                {
                    if (hasExtvccLDO) localVinCalc = _Intvcc;
                    else localVinCalc = _VIN;

                    if (!isLocalVdrAdjustable) localVdrive = localVinCalc;

                    localVbiasExtvcc = 0;
                }


                // The current sweep starts at zero here too, so for a type 0 rail the first point
                // is always the no-load loss at 0 A.
                double current = 0.0;
                while (current <= outputRailData.OutputCur)
                {
                    if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 0)
                    {
                        curveXYpoints_Cur.Add(current);
                        // Type 0 adds a point at every step whatever the valley current is, the
                        // same as the buck type 0 branch.
                        curveXYpoints_Loss.Add(calc.CalcTotalLossBoost(controlMOSparaStage1, syncMOSparaStage1,
                            inputVoltageForCalc, outputRailData.OutputVol, current, outputRailData.Lo, outputRailData.SwitchingFreq, localVinCalc, localVbiasExtvcc,
                        outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff,
                        outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss,
                        outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                        outputRailData.icPara.SensingElement, outputRailData.RinSense, controlMOSparaStage1.Rdson, syncMOSparaStage1.Rdson, hasExtvccLDO, _VIN, _Intvcc, controlMOSparaStage2, partTopology, syncMOSparaStage2, designWindow.outputRailDataList,
                        outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.RoutSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias,
                        outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, Iq, outputRailData.NIc, outputRailData.InductorThetaWA, outputRailData.Ta,
                        outputRailData.lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled));
                    }
                    else if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 1)
                    {
                        // The boost valley-current check uses the Rds(on) values held on
                        // outputRailData.lossEstimateCtrl along with the phase count and diode
                        // forward voltage. As in the buck branch, a negative result drops the
                        // step.
                        if (outputRailData.circuitPara.CalcValleyCurBoost(inputVoltageForCalc, outputRailData.OutputVol, current, outputRailData.Lo, outputRailData.SwitchingFreq,
                            outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType,
                            outputRailData.Vforward) >= 0)
                        {
                            curveXYpoints_Cur.Add(current);
                            curveXYpoints_Loss.Add(calc.CalcTotalLossBoost(controlMOSparaStage1, syncMOSparaStage1,
                                inputVoltageForCalc, outputRailData.OutputVol, current, outputRailData.Lo, outputRailData.SwitchingFreq, localVinCalc, localVbiasExtvcc,
                            outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff,
                            outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss,
                            outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward,
                            outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, controlMOSparaStage1.Rdson, syncMOSparaStage1.Rdson,
                            hasExtvccLDO, _VIN, _Intvcc, controlMOSparaStage2, partTopology, syncMOSparaStage2, designWindow.outputRailDataList,
                            outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.RoutSense,
                            outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias,
                            outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2,
                            Iq, outputRailData.NIc, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.lossEstimateCtrl.ControlFetThermalImpedanceStage1,
                            outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled));
                        }
                    }

                    // This is the same OutputCur / DOT increment as in the buck loop, so both
                    // modes sample the same current grid before any filtering.
                    current += ((outputRailData.OutputCur) / DOT);
                }
            }


            // The lists are returned exactly as built. Their order is ascending current, because
            // current only ever increases.
            return new Tuple<List<double>, List<double>>(curveXYpoints_Cur, curveXYpoints_Loss);
        }

        /// <summary>
        /// Expects an array of at least four values: indexes 0, 1 and 2 go to A0, A1 and A2, and
        /// index 3 goes to R2. A shorter array throws IndexOutOfRangeException before the later
        /// fields are written.
        /// </summary>
        private void UpdateLossCurveFitParametersToOutputRailData(double[] curveFitParametersAtThisVin)
        {
            // Rounding to 10 decimal places keeps the stored coefficients at a fixed precision.
            // For example, 0.123456789012345 is stored as 0.123456789.
            outputRailData.LossCurveA0 = Math.Round(curveFitParametersAtThisVin[0], 10);
            outputRailData.LossCurveA1 = Math.Round(curveFitParametersAtThisVin[1], 10);
            outputRailData.LossCurveA2 = Math.Round(curveFitParametersAtThisVin[2], 10);
            outputRailData.LossCurveR2 = Math.Round(curveFitParametersAtThisVin[3], 10);
        }

        /// <summary>
        /// Takes three groups of four values, one group for each of a2, a1 and a0. Each group holds
        /// three b coefficients and an r2.
        /// </summary>
        private void UpdateLossCurveFitBMatrixParametersToOutputRailData(
            double b2_a2, double b1_a2, double b0_a2, double r2_a2,
            double b2_a1, double b1_a1, double b0_a1, double r2_a1,
            double b2_a0, double b1_a0, double b0_a0, double r2_a0)
        {
            // These numeric fields receive the values unrounded. Only the text rows written below
            // are rounded to 10 decimals.
            outputRailData.LossCurveFit_BMatrix_b2a2 = b2_a2;
            outputRailData.LossCurveFit_BMatrix_b1a2 = b1_a2;
            outputRailData.LossCurveFit_BMatrix_b0a2 = b0_a2;
            outputRailData.LossCurveFit_BMatrix_r2a2 = r2_a2;
            outputRailData.LossCurveFit_BMatrix_b2a1 = b2_a1;
            outputRailData.LossCurveFit_BMatrix_b1a1 = b1_a1;
            outputRailData.LossCurveFit_BMatrix_b0a1 = b0_a1;
            outputRailData.LossCurveFit_BMatrix_r2a1 = r2_a1;
            outputRailData.LossCurveFit_BMatrix_b2a0 = b2_a0;
            outputRailData.LossCurveFit_BMatrix_b1a0 = b1_a0;
            outputRailData.LossCurveFit_BMatrix_b0a0 = b0_a0;
            outputRailData.LossCurveFit_BMatrix_r2a0 = r2_a0;

            // Row format is "b2,b1,b0,r2;Vout,fsw,MinVin,NomVin,MaxVin". The values after ';'
            // record the operating point the fit belongs to. The numbers are written with the
            // invariant culture, so the decimal separator is always '.' and never a comma.
            const string bRowFormat = "{0},{1},{2},{3};{4},{5},{6},{7},{8}";
            // Each row joins its four rounded values with the rail's present OutputVol,
            // SwitchingFreq and Min/Nom/Max Vin. The row therefore describes whatever operating
            // point outputRailData holds at the time of this call.
            outputRailData.LossCurveFit_BMatrix_RowA2 = string.Format(CultureInfo.InvariantCulture, bRowFormat, Math.Round(b2_a2, 10), Math.Round(b1_a2, 10), Math.Round(b0_a2, 10), Math.Round(r2_a2, 10), outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin);
            outputRailData.LossCurveFit_BMatrix_RowA1 = string.Format(CultureInfo.InvariantCulture, bRowFormat, Math.Round(b2_a1, 10), Math.Round(b1_a1, 10), Math.Round(b0_a1, 10), Math.Round(r2_a1, 10), outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin);
            outputRailData.LossCurveFit_BMatrix_RowA0 = string.Format(CultureInfo.InvariantCulture, bRowFormat, Math.Round(b2_a0, 10), Math.Round(b1_a0, 10), Math.Round(b0_a0, 10), Math.Round(r2_a0, 10), outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin);
        }

        /// <summary>
        /// Takes nine groups of four values (three c coefficients and an r2 per group) plus the
        /// nominal output voltage. The nominal voltage is used to build the output-voltage range
        /// written into every row.
        /// </summary>
        private void UpdateLossCurveFitCMatrixParametersToOutputRailData(
            double c2_b2a2, double c1_b2a2, double c0_b2a2, double r2_b2a2,
            double c2_b1a2, double c1_b1a2, double c0_b1a2, double r2_b1a2,
            double c2_b0a2, double c1_b0a2, double c0_b0a2, double r2_b0a2,
            double c2_b2a1, double c1_b2a1, double c0_b2a1, double r2_b2a1,
            double c2_b1a1, double c1_b1a1, double c0_b1a1, double r2_b1a1,
            double c2_b0a1, double c1_b0a1, double c0_b0a1, double r2_b0a1,
            double c2_b2a0, double c1_b2a0, double c0_b2a0, double r2_b2a0,
            double c2_b1a0, double c1_b1a0, double c0_b1a0, double r2_b1a0,
            double c2_b0a0, double c1_b0a0, double c0_b0a0, double r2_b0a0, double outputVolNom)
        {
            // The 36 numeric fields are stored without rounding, just as the B-matrix fields are.
            outputRailData.LossCurveFit_CMatrix_c2_b2a2 = c2_b2a2;
            outputRailData.LossCurveFit_CMatrix_c1_b2a2 = c1_b2a2;
            outputRailData.LossCurveFit_CMatrix_c0_b2a2 = c0_b2a2;
            outputRailData.LossCurveFit_CMatrix_r2_b2a2 = r2_b2a2;
            outputRailData.LossCurveFit_CMatrix_c2_b1a2 = c2_b1a2;
            outputRailData.LossCurveFit_CMatrix_c1_b1a2 = c1_b1a2;
            outputRailData.LossCurveFit_CMatrix_c0_b1a2 = c0_b1a2;
            outputRailData.LossCurveFit_CMatrix_r2_b1a2 = r2_b1a2;
            outputRailData.LossCurveFit_CMatrix_c2_b0a2 = c2_b0a2;
            outputRailData.LossCurveFit_CMatrix_c1_b0a2 = c1_b0a2;
            outputRailData.LossCurveFit_CMatrix_c0_b0a2 = c0_b0a2;
            outputRailData.LossCurveFit_CMatrix_r2_b0a2 = r2_b0a2;
            outputRailData.LossCurveFit_CMatrix_c2_b2a1 = c2_b2a1;
            outputRailData.LossCurveFit_CMatrix_c1_b2a1 = c1_b2a1;
            outputRailData.LossCurveFit_CMatrix_c0_b2a1 = c0_b2a1;
            outputRailData.LossCurveFit_CMatrix_r2_b2a1 = r2_b2a1;
            outputRailData.LossCurveFit_CMatrix_c2_b1a1 = c2_b1a1;
            outputRailData.LossCurveFit_CMatrix_c1_b1a1 = c1_b1a1;
            outputRailData.LossCurveFit_CMatrix_c0_b1a1 = c0_b1a1;
            outputRailData.LossCurveFit_CMatrix_r2_b1a1 = r2_b1a1;
            outputRailData.LossCurveFit_CMatrix_c2_b0a1 = c2_b0a1;
            outputRailData.LossCurveFit_CMatrix_c1_b0a1 = c1_b0a1;
            outputRailData.LossCurveFit_CMatrix_c0_b0a1 = c0_b0a1;
            outputRailData.LossCurveFit_CMatrix_r2_b0a1 = r2_b0a1;
            outputRailData.LossCurveFit_CMatrix_c2_b2a0 = c2_b2a0;
            outputRailData.LossCurveFit_CMatrix_c1_b2a0 = c1_b2a0;
            outputRailData.LossCurveFit_CMatrix_c0_b2a0 = c0_b2a0;
            outputRailData.LossCurveFit_CMatrix_r2_b2a0 = r2_b2a0;
            outputRailData.LossCurveFit_CMatrix_c2_b1a0 = c2_b1a0;
            outputRailData.LossCurveFit_CMatrix_c1_b1a0 = c1_b1a0;
            outputRailData.LossCurveFit_CMatrix_c0_b1a0 = c0_b1a0;
            outputRailData.LossCurveFit_CMatrix_r2_b1a0 = r2_b1a0;
            outputRailData.LossCurveFit_CMatrix_c2_b0a0 = c2_b0a0;
            outputRailData.LossCurveFit_CMatrix_c1_b0a0 = c1_b0a0;
            outputRailData.LossCurveFit_CMatrix_c0_b0a0 = c0_b0a0;
            outputRailData.LossCurveFit_CMatrix_r2_b0a0 = r2_b0a0;

            // The range is nominal / 1.5 up to nominal × 1.5, each rounded to 4 decimals. For
            // example, 3.3 V gives 2.2 V and 4.95 V, and 1.0 V gives 0.6667 V and 1.5 V.
            double margin = 1.5;        //To consider Loss curve coefficients between (Vout + Margin)/2 and (Vout * Margin)
            double outputVolMin = Math.Round((outputVolNom / margin),4);
            double ouputVolMax = Math.Round((outputVolNom * margin), 4);

            // Four rounded parameters come before the ';', and nine operating-point values follow
            // it: rail number, switching frequency, min/nominal/max output voltage,
            // min/nominal/max input voltage and output current.
            const string cRowFormat = "{0},{1},{2},{3};{4},{5},{6},{7},{8},{9},{10},{11},{12}";
            // All nine rows use the same operating-point tail and differ only in the four
            // parameters at their start. Invariant culture keeps '.' as the decimal separator, so
            // the ',' separators stay unambiguous.
            outputRailData.LossCurveFit_CMatrix_RowB2A2 = string.Format(CultureInfo.InvariantCulture, cRowFormat,
                Math.Round(c2_b2a2, 10), Math.Round(c1_b2a2, 10), Math.Round(c0_b2a2, 10), Math.Round(r2_b2a2, 10),
                outputRailData.RailNumber, outputRailData.SwitchingFreq, outputVolMin, outputVolNom, ouputVolMax,
                outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, outputRailData.OutputCur);

            outputRailData.LossCurveFit_CMatrix_RowB1A2 = string.Format(CultureInfo.InvariantCulture, cRowFormat,
                Math.Round(c2_b1a2, 10), Math.Round(c1_b1a2, 10), Math.Round(c0_b1a2, 10), Math.Round(r2_b1a2, 10),
                outputRailData.RailNumber, outputRailData.SwitchingFreq, outputVolMin, outputVolNom, ouputVolMax,
                outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, outputRailData.OutputCur);

            outputRailData.LossCurveFit_CMatrix_RowB0A2 = string.Format(CultureInfo.InvariantCulture, cRowFormat,
                Math.Round(c2_b0a2, 10), Math.Round(c1_b0a2, 10), Math.Round(c0_b0a2, 10), Math.Round(r2_b0a2, 10),
                outputRailData.RailNumber, outputRailData.SwitchingFreq, outputVolMin, outputVolNom, ouputVolMax,
                outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, outputRailData.OutputCur);

            outputRailData.LossCurveFit_CMatrix_RowB2A1 = string.Format(CultureInfo.InvariantCulture, cRowFormat,
                Math.Round(c2_b2a1, 10), Math.Round(c1_b2a1, 10), Math.Round(c0_b2a1, 10), Math.Round(r2_b2a1, 10),
                outputRailData.RailNumber, outputRailData.SwitchingFreq, outputVolMin, outputVolNom, ouputVolMax,
                outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, outputRailData.OutputCur);

            outputRailData.LossCurveFit_CMatrix_RowB1A1 = string.Format(CultureInfo.InvariantCulture, cRowFormat,
                Math.Round(c2_b1a1, 10), Math.Round(c1_b1a1, 10), Math.Round(c0_b1a1, 10), Math.Round(r2_b1a1, 10),
                outputRailData.RailNumber, outputRailData.SwitchingFreq, outputVolMin, outputVolNom, ouputVolMax,
                outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, outputRailData.OutputCur);

            outputRailData.LossCurveFit_CMatrix_RowB0A1 = string.Format(CultureInfo.InvariantCulture, cRowFormat,
                Math.Round(c2_b0a1, 10), Math.Round(c1_b0a1, 10), Math.Round(c0_b0a1, 10), Math.Round(r2_b0a1, 10),
                outputRailData.RailNumber, outputRailData.SwitchingFreq, outputVolMin, outputVolNom, ouputVolMax,
                outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, outputRailData.OutputCur);

            outputRailData.LossCurveFit_CMatrix_RowB2A0 = string.Format(CultureInfo.InvariantCulture, cRowFormat,
                Math.Round(c2_b2a0, 10), Math.Round(c1_b2a0, 10), Math.Round(c0_b2a0, 10), Math.Round(r2_b2a0, 10),
                outputRailData.RailNumber, outputRailData.SwitchingFreq, outputVolMin, outputVolNom, ouputVolMax,
                outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, outputRailData.OutputCur);

            outputRailData.LossCurveFit_CMatrix_RowB1A0 = string.Format(CultureInfo.InvariantCulture, cRowFormat,
                Math.Round(c2_b1a0, 10), Math.Round(c1_b1a0, 10), Math.Round(c0_b1a0, 10), Math.Round(r2_b1a0, 10),
                outputRailData.RailNumber, outputRailData.SwitchingFreq, outputVolMin, outputVolNom, ouputVolMax,
                outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, outputRailData.OutputCur);

            outputRailData.LossCurveFit_CMatrix_RowB0A0 = string.Format(CultureInfo.InvariantCulture, cRowFormat,
                Math.Round(c2_b0a0, 10), Math.Round(c1_b0a0, 10), Math.Round(c0_b0a0, 10), Math.Round(r2_b0a0, 10),
                outputRailData.RailNumber, outputRailData.SwitchingFreq, outputVolMin, outputVolNom, ouputVolMax,
                outputRailData.MinVin, outputRailData.NomVin, outputRailData.MaxVin, outputRailData.OutputCur);
        }


        /// <summary>
        /// Only Enter and Tab commit the typed value. Other keys are left alone, so the value is
        /// not processed while the user is still typing.
        /// </summary>
        private void tbEXTVCC_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter followed by a focus change can run the value-changed logic twice. The second
            // run compares against oldExtvcc again and calls designWindow only if the values still
            // differ.
            if (e.Key == System.Windows.Input.Key.Enter || e.Key == System.Windows.Input.Key.Tab)
                tbEXTVCC_ValueChanged();
        }

        /// <summary>
        /// Leaving the box commits the value even if the user never pressed Enter or Tab.
        /// </summary>
        private void tbEXTVCC_LostFocus(object sender, RoutedEventArgs e)
        {
            tbEXTVCC_ValueChanged();

        }

        /// <summary>
        /// Parses tbEXTVCC using the current culture, raises both the new and old EXTVCC to at
        /// least Vdr, and starts the tie-and-update step only when the two clamped values differ.
        /// </summary>
        private void tbEXTVCC_ValueChanged()
        {
            // The culture name is passed to the parse helper so that text such as "4,5" can be
            // read as a number in cultures that use a comma as the decimal separator.
            string currentCulture = CultureInfo.CurrentCulture.Name;

            double newExtvccValue = 0;

            // The helper is called twice: once to test the text and once to read the value. If the
            // text is not numeric, newExtvccValue stays 0 and is then raised to Vdr below.
            if (CheckIfNumAndReturnManyConsiderCulture(tbEXTVCC.Text, currentCulture).Item1)
                newExtvccValue = CheckIfNumAndReturnManyConsiderCulture(tbEXTVCC.Text, currentCulture).Item2;

            // newExtvcc is a class field, so the raw parsed value is visible to other members even
            // before the clamp below changes it.
            newExtvcc = newExtvccValue;

            // Both values are clamped so that two inputs below Vdr count as equal. For example,
            // with Vdr 5, typing 3 when oldExtvcc is 4 gives 5 and 5, and no update happens. Note
            // that this also writes the clamped value back into oldExtvcc.
            if (newExtvcc < outputRailData.icPara.Vdr) newExtvcc = outputRailData.icPara.Vdr;
            if (oldExtvcc < outputRailData.icPara.Vdr) oldExtvcc = outputRailData.icPara.Vdr;


            // The old and new values are handed over in that order. This call is the only path by
            // which an EXTVCC edit reaches the rest of the design.
            if (newExtvcc != oldExtvcc)
                designWindow.UpdateToTieExtvccsAndUpdateRdsOnValues(oldExtvcc, newExtvcc);
        }



        #region IC & MOSFET Common Functions

        /// <summary>
        /// Returns Rds(on) at the effective gate drive, found by drawing a straight line through
        /// the two datasheet points (Vgs1, RdsOn1) and (Vgs2, RdsOn2). Vgs1 must differ from Vgs2,
        /// because equal values make the slope infinite or NaN.
        /// </summary>
        public double GetRdsOnAtVgs(double UserEnteredExtvcc, double IntVcc, double Vdrive, bool HasExtvccLDO, 
            bool IsVdrAdjustable, double LDOVoltageDrop, double RdsOn1, double Vgs1, double RdsOn2, double Vgs2)
        {
            double tempResult = 0.0;

            // These start as the inputs and are replaced only when EXTVCC is high enough. Only
            // localVdrive affects the result; localIntVcc is used only to set localVdrive.
            double localIntVcc = IntVcc;
            double localVdrive = Vdrive;

            // Example: IntVcc 5 and drop 0.3 give a threshold of 4.7. With EXTVCC 12 and no LDO,
            // localIntVcc becomes 11.7; with an LDO it stays 5. If Vdr is not adjustable, that
            // value becomes the gate drive.
            if (UserEnteredExtvcc >= IntVcc - LDOVoltageDrop)     //Include the LDO voltage drop here as this EXTVCC value decides some intermediate parameters like Rdrv etc..
            {
                if (HasExtvccLDO) localIntVcc = IntVcc;
                else localIntVcc = UserEnteredExtvcc - LDOVoltageDrop;	//Vcc/VIN4 used to determine the bias current. CALCULATE ONLY ONCE. DO NOT RECALCULATE IN THE INSIDE CURRENT LOOP

                if (!IsVdrAdjustable) localVdrive = localIntVcc;

            }
            //Vgs has two levels of data.
            //Rds(on) at EXTVCC
            //Rds(on) at Vdrv. The Vdrv value is Min(VIN, EXTVCC, Vdrv)
            //Find the Rds(on) corresponding to VGS using linear interpolation
            //y = mx + c
            double x1 = Vgs1;
            // The line is evaluated at localVdrive even when that lies above Vgs2, so drives
            // beyond the datasheet range are extrapolated instead of clamped.
            double x2 = Vgs2;
            double y1 = RdsOn1;
            double y2 = RdsOn2;
            // Example: points (4.5 V, 10) and (10 V, 6) give m = 4 / −5.5 ≈ −0.7273 and c ≈
            // 13.2727.
            double m = (y1 - y2) / (x1 - x2);
            double c = y1 - (m * x1);
            // With the example line, a 5 V drive gives about 9.636, and an 11.7 V drive gives
            // about 4.764.
            tempResult = ((m * localVdrive) + c);

            //If user enters too low Vgs where MOSFET is not functioning, then use Rds(on) at lowest Vgs in the datasheet
            if (localVdrive < Vgs1)     //Vdrive is Min(VIN, EXTVCC, Vdrv)
            {
                // Below Vgs1 the interpolated value is replaced by RdsOn1, so the result never
                // goes past the low-Vgs datasheet point. A drive of exactly Vgs1 also gives
                // RdsOn1, because it lies on the line.
                tempResult = RdsOn1;
            }

            // The value is returned in the same units as RdsOn1 and RdsOn2, because the method
            // only interpolates between them and applies no scaling.
            return tempResult;
        }

        #endregion


    }

}
