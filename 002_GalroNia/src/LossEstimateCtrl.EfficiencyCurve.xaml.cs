/*
 * Builds the efficiency and power-loss curves for one output rail by sweeping the load current
 * from zero up to the rail's OutputCur in hundredths, and asking a LossFunc object for the
 * efficiency and total loss at each step. UpdateEfficiencyCurve chooses the buck or boost routine
 * from partTopology; for "Buck-Boost" it chooses from the rail's Mode. Each routine first works
 * out the supply and driver voltages it passes to the loss model. It then either warns about a
 * zero load current or fills three parallel lists of load, efficiency and loss. Those lists are
 * published by reference to the This…Now and …ForCursors members, the paired points become the
 * ItemsSource of the two chart series, and the chart title and axes are updated last.
 */
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Data.SqlServerCe;
using System.Windows.Media.Animation;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;

namespace GalroNia
{
    public partial class LossEstimateCtrl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Dispatches on partTopology using exact, case-sensitive string matches. Any other
        /// topology, or a "Buck-Boost" rail whose Mode is neither "Buck" nor "Boost", leaves the
        /// chart and every published list unchanged. isRequestedByBOMPage is passed through
        /// untouched and only selects which input voltage the sweep uses.
        /// </summary>
        private void UpdateEfficiencyCurve(bool isRequestedByBOMPage)
        {
            switch (partTopology)
            {
                case "Buck":
                    UpdateEfficiencyCurveBuck(isRequestedByBOMPage);
                    break;
                case "Boost":
                    UpdateEfficiencyCurveBoost(isRequestedByBOMPage);
                    break;
                case "Buck-Boost":
                    {
                        // For a Buck-Boost part, the rail's current Mode picks exactly one model
                        // to draw. The two models are never combined on the same chart.
                        if (outputRailData.Mode == "Buck")
                        {
                            UpdateEfficiencyCurveBuck(isRequestedByBOMPage);
                        }
                        else if (outputRailData.Mode == "Boost")
                        {
                            UpdateEfficiencyCurveBoost(isRequestedByBOMPage);
                        }
                    }
                    break;
            }            
        }

        /// <summary>
        /// Draws the buck curve. The voltage setup below runs even when the load current is zero,
        /// but its results are consumed only by the sweep in the else branch.
        /// </summary>
        private void UpdateEfficiencyCurveBuck(bool isRequestedByBOMPage)
        {
            // These are parallel lists: index i of x, y and z holds the load current, the rounded
            // efficiency and the total loss of the same sweep point. Entries are only ever added
            // to all three together, so the lists always stay the same length.
            List<double> x = new List<double>();
            List<double> y = new List<double>();
            List<double> z = new List<double>();

            // A new LossFunc is created on each call, and this method keeps no reference to it
            // after returning.
            LossFunc lossObject = new LossFunc();
            string releaseType = GalroNia.Properties.Settings.Default.ReleaseType;

            double VextvccCalc;            
            double VintvccCalc;
            double VdrCalc;
            double VdrForLossCalc;
            double VintvccForLossCalc;
            double VextvccForLossCalc;
            bool HasExtvccLDO;
            bool IsVdrAdjustable;

            // The …ForLossCalc copies are what the loss calls receive as supply and driver
            // voltages. The raw …Calc values and HasExtvccLDO are also passed to those calls
            // separately.
            VintvccCalc = outputRailData.icPara.Intvcc;
            VdrCalc = outputRailData.icPara.Vdr;
            VextvccCalc = ExtvccVoltage;
            VintvccForLossCalc = VintvccCalc;
            VdrForLossCalc = VdrCalc;
            // VextvccForLossCalc starts from the internal supply voltage, not from ExtvccVoltage.
            // It keeps a nonzero value only when ExtvccVoltage is below Intvcc; otherwise the
            // block below sets it to zero.
            VextvccForLossCalc = VintvccCalc;
            
            HasExtvccLDO = outputRailData.icPara.HasExtvccLDO;
            IsVdrAdjustable = outputRailData.icPara.IsVdrAdjustable;
           

            // Each of the three voltages is capped at VinToCalc, even when the sweep below runs at
            // NomVin for the BOM page. Example: Intvcc 5 V, Vdr 5 V and VinToCalc 3.3 V give 3.3 V
            // for all three.
            if ((outputRailData.VinToCalc < VintvccForLossCalc) == true) VintvccForLossCalc = outputRailData.VinToCalc;
            if ((outputRailData.VinToCalc < VdrForLossCalc) == true) VdrForLossCalc = outputRailData.VinToCalc;
            if ((outputRailData.VinToCalc < VextvccForLossCalc) == true) VextvccForLossCalc = outputRailData.VinToCalc;
            
            // When ExtvccVoltage is at least Intvcc (equality included), the internal supply
            // becomes Intvcc if HasExtvccLDO is set, and ExtvccVoltage otherwise. This can undo
            // the cap above. Example: Intvcc 5 V, ExtvccVoltage 12 V, VinToCalc 3.3 V and no LDO
            // give VintvccForLossCalc 12 V; with the LDO flag the result is 5 V.
            if ((VextvccCalc >= VintvccCalc) == true)
            {
                if (HasExtvccLDO == true)
                    VintvccForLossCalc = VintvccCalc;
                else
                    VintvccForLossCalc = VextvccCalc;

                // A driver voltage that is not adjustable follows the internal supply just chosen;
                // an adjustable one keeps its capped Vdr value. The external value is then zeroed,
                // so the loss calls receive 0 for it in this case.
                if (IsVdrAdjustable == false) VdrForLossCalc = VintvccForLossCalc;
                VextvccForLossCalc = 0;
            }

            // A zero load current would make the sweep step zero, and the loop below would never
            // advance. So the method only shows the warning and ends, leaving the lists, series,
            // title and published members as they were. This is an exact equality test: any
            // nonzero value still sweeps.
            if ((outputRailData.OutputCur == 0))
            {                
                ChartSetupToDisplayWarnings(true);
                MessageBox.Show("Please Specify a Non-Zero Load Current", "No Load Current Specified", MessageBoxButton.OK, MessageBoxImage.Warning);                
            }
            else
            {
                ChartSetupToDisplayWarnings(false);

                // The sweep runs at the rail's VinToCalc, or at its NomVin when the BOM page asked
                // for the curve. Vbatt carries that choice into every loss and valley-current
                // call.
                double nomVinToCalculate = outputRailData.VinToCalc;
                if (isRequestedByBOMPage == true)
                {
                    nomVinToCalculate = outputRailData.NomVin;
                }

                // MosA is the stage-1 sync MOSFET set and MosC is the stage-1 control MOSFET set.
                // The stage-2 sync set is handed to the loss calls as a separate argument.
                MOSFETpara MosAInformation = syncMOSparaStage1;
                MOSFETpara MosCInformation = controlMOSparaStage1;
                double Vbatt = nomVinToCalculate;

                // These hold the same points as x/y and x/z, but as pairs so they can be bound
                // directly as the chart series' ItemsSource.
                List<KeyValuePair<double, double>> mySeriesData = new List<KeyValuePair<double, double>>();
                List<KeyValuePair<double, double>> myPLossData = new List<KeyValuePair<double, double>>();
                double iLoadInc;
                // The step is one hundredth of OutputCur, so the sweep visits about 101 loads from
                // 0 up to OutputCur. Example: OutputCur 10 A gives 0.1 A steps. Because the step
                // is added repeatedly in floating point, whether the last point lands exactly on
                // OutputCur depends on rounding. A negative OutputCur gives no iterations at all,
                // so every list stays empty.
                for (iLoadInc = 0; iLoadInc <= outputRailData.OutputCur; iLoadInc += (outputRailData.OutputCur / 100))
                {
                    double norminaliLoad = iLoadInc;
                    double averageiLoad = iLoadInc;

                    // The nominal and average variables hold the same load; which pair gets filled
                    // depends on the configuration type. Their default values never reach the
                    // chart, because points are added only after both loss calls return.
                    double nominalLoss = 0;
                    double averageLoss = 0;
                    double nominalEfficiency = 1;
                    double averageEfficiency = 1;
                    // Type 0 charts every load step. Type 1 charts only steps that pass the
                    // valley-current check. Any other value adds no points, leaving all lists
                    // empty.
                    if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 0)
                    {
                        // Efficiency is rounded to one decimal place, while the loss from the
                        // matching call below is kept unrounded. Both calls receive identical
                        // arguments, so each point pairs the efficiency and the loss of the same
                        // operating condition.
                        nominalEfficiency =
                            System.Math.Round(
                        lossObject.CalcEfficiency(
                        MosCInformation, MosAInformation, Vbatt, outputRailData.OutputVol, norminaliLoad, outputRailData.Lo, outputRailData.SwitchingFreq, VdrForLossCalc, VextvccForLossCalc, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, MosAInformation, outputRailData.Vbias, TotalCinLoss, Iq, outputRailData.NIc, outputRailData.icPara.DriverLossBeta, outputRailData.icPara.DriverLossOffset, HasExtvccLDO, VextvccCalc, VintvccCalc, syncMOSparaStage2, partTopology, outputRailData.RoutSense, outputRailData.InductorThetaWA, outputRailData.Ta, ControlFetThermalImpedanceStage1, SyncFetThermalImpedanceStage1, SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc)
                        ,1);

                        nominalLoss = lossObject.CalcTotalLoss(
                        MosCInformation, MosAInformation, Vbatt, outputRailData.OutputVol, norminaliLoad, outputRailData.Lo, outputRailData.SwitchingFreq, VdrForLossCalc, VextvccForLossCalc, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, MosAInformation, outputRailData.Vbias, TotalCinLoss, Iq, outputRailData.NIc, outputRailData.icPara.DriverLossBeta, outputRailData.icPara.DriverLossOffset, HasExtvccLDO, VextvccCalc, VintvccCalc, syncMOSparaStage2, partTopology, outputRailData.RoutSense, outputRailData.InductorThetaWA, outputRailData.Ta, ControlFetThermalImpedanceStage1, SyncFetThermalImpedanceStage1, SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc);

                        // The three lists grow together here, so an index found in one of them for
                        // a cursor is valid in the others.
                        x.Add(norminaliLoad);
                        y.Add(nominalEfficiency);
                        z.Add(nominalLoss);

                        mySeriesData.Add(new KeyValuePair<double, double>(norminaliLoad, nominalEfficiency));
                        myPLossData.Add(new KeyValuePair<double, double>(norminaliLoad, nominalLoss));

                        // These assignments share the same list objects rather than copies. The
                        // This…Now members, and later the …ForCursors members, therefore all refer
                        // to x, y and z, and repeating the assignment for every point has the same
                        // effect as doing it once. If a call adds no point, the This…Now members
                        // keep the lists from an earlier call.
                        ThisEfficiencyNow = y;
                        ThisPowerLossNow = z;
                        ThisLoadCurrentNow = x;
                    }
                    else if ((outputRailData.SynchronousOrNonSynchronousConfigurationType == 1))
                    {
                        // The valley current is computed from the input voltage, output voltage,
                        // load, inductance and switching frequency. A negative result drops this
                        // load step, so the non-synchronous curve can start above zero load or
                        // have no points at all.
                        double val = outputRailData.circuitPara.CalcValleyCur(Vbatt, outputRailData.OutputVol, averageiLoad, outputRailData.Lo, outputRailData.SwitchingFreq);
                        if (val >= 0)
                        {
                            {
                                // This branch passes VintvccForLossCalc as the driver voltage,
                                // while the branch above passes VdrForLossCalc.
                                averageEfficiency = System.Math.Round(
                                lossObject.CalcEfficiency(
                            MosCInformation, MosAInformation, Vbatt, outputRailData.OutputVol, averageiLoad, outputRailData.Lo, outputRailData.SwitchingFreq, VintvccForLossCalc, VextvccForLossCalc, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, MosAInformation, outputRailData.Vbias, TotalCinLoss, Iq, outputRailData.NIc, outputRailData.icPara.DriverLossBeta, outputRailData.icPara.DriverLossOffset, HasExtvccLDO, VextvccCalc, VintvccCalc, syncMOSparaStage2, partTopology, outputRailData.RoutSense, outputRailData.InductorThetaWA, outputRailData.Ta, ControlFetThermalImpedanceStage1, SyncFetThermalImpedanceStage1, SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc)
                                , 1);

                                averageLoss = lossObject.CalcTotalLoss(
                            MosCInformation, MosAInformation, Vbatt, outputRailData.OutputVol, averageiLoad, outputRailData.Lo, outputRailData.SwitchingFreq, VintvccForLossCalc, VextvccForLossCalc, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, MosAInformation, outputRailData.Vbias, TotalCinLoss, Iq, outputRailData.NIc, outputRailData.icPara.DriverLossBeta, outputRailData.icPara.DriverLossOffset, HasExtvccLDO, VextvccCalc, VintvccCalc, syncMOSparaStage2, partTopology, outputRailData.RoutSense, outputRailData.InductorThetaWA, outputRailData.Ta, ControlFetThermalImpedanceStage1, SyncFetThermalImpedanceStage1, SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc);

                                // Points are appended only after both loss calls have returned,
                                // which keeps x, y, z and the two pair lists the same length.
                                x.Add(averageiLoad);
                                y.Add(averageEfficiency);
                                z.Add(averageLoss);
                                mySeriesData.Add(new KeyValuePair<double, double>(averageiLoad, averageEfficiency));
                                myPLossData.Add(new KeyValuePair<double, double>(averageiLoad, averageLoss));

                                ThisEfficiencyNow = y;
                                ThisPowerLossNow = z;
                                ThisLoadCurrentNow = x;
                            }
                        }
                    }

                }

                // These are set even when the sweep added nothing. In that case they point to
                // empty lists, while the This…Now members may still hold data from an earlier
                // call.
                EfficiencyForCursors = y;
                LoadCurrentForCursors = x;
                PowerLossForCursors = z;

                // The frozen series hold the same pair lists the chart is bound to. The two casts
                // that follow throw InvalidCastException if either series is not a
                // DataPointSeries, and setting ItemsSource replaces whatever points were shown
                // before.
                frozenEfficiencySeries = mySeriesData;
                frozenPLossSeries = myPLossData;

                ((DataPointSeries)EfficiencySeries).ItemsSource = mySeriesData;
                ((DataPointSeries)PLossSeries).ItemsSource = myPLossData;

                // Example: rail 2 at 1.2 V gives the title "Rail #2 (1.2V) Efficiency & Power
                // Loss".
                string graphName = "Rail #" + System.Convert.ToString(outputRailData.RailNumber)
                    + " (" + System.Convert.ToString(outputRailData.OutputVol) + "V) Efficiency & Power Loss";

                EfficiencyChart2.Title = graphName;
                // LINQ Min and Max throw on an empty sequence, so the axis check runs only when at
                // least one point was added. It receives the full load current together with the
                // smallest and largest loss of the sweep.
                if (z.Count() != 0) CheckAxesRanges(outputRailData.OutputCur, z.Min(), z.Max());                

            }
        }

        /// <summary>
        /// Boost counterpart of the buck routine, with the same voltage setup, zero-load guard,
        /// sweep and publishing steps. It differs in the loss and valley-current calls it makes and
        /// in their argument lists.
        /// </summary>
        private void UpdateEfficiencyCurveBoost(bool isRequestedByBOMPage)
        {
            List<double> x = new List<double>();
            List<double> y = new List<double>();
            List<double> z = new List<double>();
            LossFunc lossObject = new LossFunc();

            double VextvccCalc;
            double VintvccCalc;
            double VdrCalc;
            double VdrForLossCalc;
            double VintvccForLossCalc;
            double VextvccForLossCalc;            
            bool HasExtvccLDO;
            bool IsVdrAdjustable;
            

            // The voltages are derived as in the buck routine: start from Intvcc and Vdr, cap all
            // three at VinToCalc, then let ExtvccVoltage take over when it is at least Intvcc.
            VextvccCalc = ExtvccVoltage;
            VintvccCalc = outputRailData.icPara.Intvcc;
            VdrCalc = outputRailData.icPara.Vdr;

            VintvccForLossCalc = VintvccCalc;
            VdrForLossCalc = VdrCalc;
            VextvccForLossCalc = VintvccCalc;

            HasExtvccLDO = outputRailData.icPara.HasExtvccLDO;
            IsVdrAdjustable = outputRailData.icPara.IsVdrAdjustable;

            if ((outputRailData.VinToCalc < VintvccForLossCalc) == true) VintvccForLossCalc = outputRailData.VinToCalc;
            if ((outputRailData.VinToCalc < VdrForLossCalc) == true) VdrForLossCalc = outputRailData.VinToCalc;
            if ((outputRailData.VinToCalc < VextvccForLossCalc) == true) VextvccForLossCalc = outputRailData.VinToCalc;

            // Example: Intvcc 5 V, ExtvccVoltage 5 V and no LDO flag give VintvccForLossCalc 5 V
            // and VextvccForLossCalc 0, because the comparison includes equality.
            if ((VextvccCalc >= VintvccCalc) == true)
            {
                if (HasExtvccLDO == true) VintvccForLossCalc = VintvccCalc; else VintvccForLossCalc = VextvccCalc;

                if (IsVdrAdjustable == false) VdrForLossCalc = VintvccForLossCalc;
                VextvccForLossCalc = 0;
            }

            // This is the same guard as in the buck routine: a zero OutputCur would give a zero
            // step and a sweep that never ends.
            if ((outputRailData.OutputCur == 0))
            {
                ChartSetupToDisplayWarnings(true);
                MessageBox.Show("Please Specify a Non-Zero Load Current", "No Load Current Specified", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                ChartSetupToDisplayWarnings(false);

                // A BOM-page request sweeps at NomVin instead of VinToCalc, while the voltage caps
                // above still use VinToCalc.
                double nomVinToCalculate = outputRailData.VinToCalc;
                if (isRequestedByBOMPage == true)
                {
                    nomVinToCalculate = outputRailData.NomVin;
                }

                // Same MOSFET roles as in the buck routine. Here the stage-2 control and sync sets
                // both go to the loss calls separately.
                MOSFETpara MosAInformation = syncMOSparaStage1;
                MOSFETpara MosCInformation = controlMOSparaStage1;

                double Vbatt = nomVinToCalculate;

                List<KeyValuePair<double, double>> mySeriesData = new List<KeyValuePair<double, double>>();
                List<KeyValuePair<double, double>> myPLossData = new List<KeyValuePair<double, double>>();

                double iLoadInc;
                // The sweep uses the same 100-step scheme. Example: OutputCur 2 A gives 0.02 A
                // steps, ending at or just below 2 A.
                for (iLoadInc = 0; iLoadInc <= outputRailData.OutputCur; iLoadInc += (outputRailData.OutputCur / 100))
                {
                    double norminaliLoad = iLoadInc;
                    double averageiLoad = iLoadInc;

                    double nominalLoss = 0;
                    double averageLoss = 0;
                    double nominalEfficiency = 1;
                    double averageEfficiency = 1;
                    // Type 0 charts every step, type 1 only the steps whose valley current is
                    // non-negative, and any other type adds nothing.
                    if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 0)
                    {
                        {
                            // Both branches of the boost routine pass VintvccForLossCalc as the
                            // drive voltage. They also pass both stage-1 MOSFETs' Rdson, the
                            // stage-2 control and sync sets, and the whole outputRailDataList from
                            // designWindow. The thermal impedances are read through
                            // outputRailData.lossEstimateCtrl.
                            nominalEfficiency =
                                System.Math.Round(
                            lossObject.CalcEfficiencyBoost(
                            MosCInformation, MosAInformation, Vbatt, outputRailData.OutputVol, norminaliLoad, outputRailData.Lo, outputRailData.SwitchingFreq, VintvccForLossCalc, VextvccForLossCalc, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, MosCInformation.Rdson, MosAInformation.Rdson, HasExtvccLDO, VextvccCalc, VintvccCalc, controlMOSparaStage2, partTopology, syncMOSparaStage2, designWindow.outputRailDataList, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.RoutSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, Iq, outputRailData.NIc, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled)
                            , 1);

                            // The loss is computed from the same arguments as the efficiency above
                            // and is kept unrounded, while the efficiency is rounded to one
                            // decimal place.
                            nominalLoss = lossObject.CalcTotalLossBoost(
                            MosCInformation, MosAInformation, Vbatt, outputRailData.OutputVol, norminaliLoad, outputRailData.Lo, outputRailData.SwitchingFreq, VintvccForLossCalc, VextvccForLossCalc, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, MosCInformation.Rdson, MosAInformation.Rdson, HasExtvccLDO, VextvccCalc, VintvccCalc, controlMOSparaStage2, partTopology, syncMOSparaStage2, designWindow.outputRailDataList, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.RoutSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, Iq, outputRailData.NIc, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled);

                            x.Add(norminaliLoad);
                            y.Add(nominalEfficiency);
                            z.Add(nominalLoss);

                            mySeriesData.Add(new KeyValuePair<double, double>(norminaliLoad, nominalEfficiency));
                            myPLossData.Add(new KeyValuePair<double, double>(norminaliLoad, nominalLoss));


                            // As in the buck routine, these refer to the same x, y and z objects,
                            // not copies.
                            ThisEfficiencyNow = y;
                            ThisPowerLossNow = z;
                            ThisLoadCurrentNow = x;
                        }

                    }
                    else if ((outputRailData.SynchronousOrNonSynchronousConfigurationType == 1))
                    {
                        // Besides the voltages, load, inductance and frequency, the boost valley
                        // current also depends on the stage-1 on-resistances read through
                        // outputRailData.lossEstimateCtrl, the phase count, the configuration type
                        // and the forward voltage.
                        double valleyCur =
                            outputRailData.circuitPara.CalcValleyCurBoost(Vbatt, outputRailData.OutputVol, averageiLoad, outputRailData.Lo, outputRailData.SwitchingFreq, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);
                        
                        // A negative valley current skips this load step entirely, so none of the
                        // five lists gets an entry for it.
                        if (valleyCur >= 0)
                        {
                            {
                                averageEfficiency = System.Math.Round(
                            lossObject.CalcEfficiencyBoost(
                            MosCInformation, MosAInformation, Vbatt, outputRailData.OutputVol, averageiLoad, outputRailData.Lo, outputRailData.SwitchingFreq, VintvccForLossCalc, VextvccForLossCalc, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, MosCInformation.Rdson, MosAInformation.Rdson, HasExtvccLDO, VextvccCalc, VintvccCalc, controlMOSparaStage2, partTopology, syncMOSparaStage2, designWindow.outputRailDataList, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.RoutSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, Iq, outputRailData.NIc, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled)
                             , 1);

                                averageLoss = lossObject.CalcTotalLossBoost(
                            MosCInformation, MosAInformation, Vbatt, outputRailData.OutputVol, averageiLoad, outputRailData.Lo, outputRailData.SwitchingFreq, VintvccForLossCalc, VextvccForLossCalc, outputRailData.DCR, outputRailData.icPara.DeadTimeOn, outputRailData.icPara.DeadTimeOff, outputRailData.NPh, outputRailData.icPara.RdriverPullUp, outputRailData.icPara.RdriverPullDown, InductorCoreLoss, outputRailData.Rsense, outputRailData.intComponents.IntCurrentSenseR, outputRailData.CurrentSensingConfigurationType, outputRailData.Vforward, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.icPara.SensingElement, outputRailData.RinSense, MosCInformation.Rdson, MosAInformation.Rdson, HasExtvccLDO, VextvccCalc, VintvccCalc, controlMOSparaStage2, partTopology, syncMOSparaStage2, designWindow.outputRailDataList, outputRailData.Cob, outputRailData.ESRb, outputRailData.Numb, outputRailData.Coc, outputRailData.ESRc, outputRailData.Numc, outputRailData.RoutSense, outputRailData.icPara.LossModelType, outputRailData.icPara.IbiasVsVin_Slope, outputRailData.icPara.IbiasVsVin_Offset, outputRailData.icPara.IbiasVsVin_FsBias, outputRailData.icPara.kv1, outputRailData.icPara.kv2, outputRailData.icPara.ki1, outputRailData.icPara.ki2, Iq, outputRailData.NIc, outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.lossEstimateCtrl.ControlFetThermalImpedanceStage1, outputRailData.lossEstimateCtrl.SyncFetThermalImpedanceStage2, outputRailData.RdsOnDeratingEnabled, outputRailData.DcrDeratingEnabled);

                                x.Add(averageiLoad);
                                y.Add(averageEfficiency);
                                z.Add(averageLoss);
                                mySeriesData.Add(new KeyValuePair<double, double>(averageiLoad, averageEfficiency));
                                myPLossData.Add(new KeyValuePair<double, double>(averageiLoad, averageLoss));

                                ThisEfficiencyNow = y;
                                ThisPowerLossNow = z;
                                ThisLoadCurrentNow = x;
                            }
                        }
                    }

                }

                // These are published even when empty, and they refer to the same lists as the
                // This…Now members.
                EfficiencyForCursors = y;
                LoadCurrentForCursors = x;
                PowerLossForCursors = z;

                frozenEfficiencySeries = mySeriesData;
                frozenPLossSeries = myPLossData;

                ((DataPointSeries)EfficiencySeries).ItemsSource = mySeriesData;
                ((DataPointSeries)PLossSeries).ItemsSource = myPLossData;

                // Same title format as the buck chart, built from the rail number and output
                // voltage.
                string graphName = "Rail #" + System.Convert.ToString(outputRailData.RailNumber)
                    + " (" + System.Convert.ToString(outputRailData.OutputVol) + "V) Efficiency & Power Loss";
                EfficiencyChart2.Title = graphName;

                // The non-empty check protects Min and Max, which would throw if the sweep added
                // no points.
                if (z.Count() != 0)  CheckAxesRanges(outputRailData.OutputCur, z.Min(), z.Max());
                
            }
        }
    }
}
