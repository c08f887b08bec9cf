/*
 * Filters inductor catalog entries against the current demands of the output rail held in
 * outputRailData. GetQualifiedList walks a caller-supplied list and, for each part, picks average-
 * and peak-current formulas by Topology. It keeps the part only if its temperature-rise and
 * saturation ratings strictly exceed those currents times fixed margins. AllLTDataBaseInductors
 * loads every PrideDor inductor into memory and checks only the inductance sign and the AEC-Q200
 * toggle. AllSuggestedLTDataBaseInductors calls GetApplicationParameters, then narrows
 * GetExtraRatings to an inductance window and to per-part current and DCR limits read from window
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static GalroNia.CommonFunctionsStaticClass;
using static GalroNia.PrideDor;

namespace GalroNia
{
    //3.0.12 SN
    /// <summary>Interaction logic for InductorLibraryWindow.xaml</summary>
    public partial class InductorLibraryWindow : Window
    {
        //3.0.12 new function 
        List<Inductor> GetQualifiedList(List<Inductor> incomingList)
        {
            // Builds a new list in input order and only reads incomingList, so an empty input
            // gives an empty result.
            List<Inductor> qualifiedList = new List<Inductor>();

            double inductanceValue, inductorWidth, inductorLength;
            double iL, iLAvg;
            // Margin on the average current: TempRiseCurrent must exceed 1.2 times the computed
            // average.
            double tempRiseFactor = 1.2;
            // Margin on the peak current: IsatCurrent must exceed 1.1 times the computed peak, so
            // a 15 A peak needs Isat above 16.5 A.
            double rmsRatioRiseToAvg = 1.1;
            double IsatRmsDesired;

            // Rail parameters are reread for every part because the Boost averages and all the
            // peaks take that part's inductance, so thresholds can differ from one part to the
            // next.
            for (int i = 0; i < incomingList.Count(); i++)
            {
                // Topology selects the formulas; any value other than "Buck", "Boost" or
                // "Buck-Boost" falls to the default branch, which uses the Buck formulas.
                switch (Topology)
                {
                    case "Buck":
                        // The inductance text is parsed with cultureOfHeadquarters, so its decimal
                        // separator must follow that culture; Item2 is scaled by u before it
                        // reaches the peak calculation.
                        inductanceValue = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Inductance, cultureOfHeadquarters).Item2 * u;
                        inductorWidth = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Width, cultureOfHeadquarters).Item2;
                        inductorLength = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Length, cultureOfHeadquarters).Item2;
                        // The Buck average comes only from output current and phase count, so it
                        // is the same for every part in the list.
                        iLAvg = outputRailData.circuitPara.CalcPhaseCur(outputRailData.OutputCur, outputRailData.NPh);
                        IsatRmsDesired = iLAvg * tempRiseFactor;

                        // The Buck peak uses NomVin as the input voltage, while the default branch
                        // passes VinD.
                        double iLPeak = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimit(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, inductanceValue, outputRailData.SwitchingFreq);
                        double iLPeakRms = iLPeak * rmsRatioRiseToAvg;
                        // Both tests are strict, so a rating equal to a threshold rejects the
                        // part. Example: iLAvg 10 A needs TempRiseCurrent above 12 A, and iLPeak
                        // 15 A needs IsatCurrent above 16.5 A.
                        if (incomingList[i].IsatCurrent > iLPeakRms)
                        {
                        if ((incomingList[i].TempRiseCurrent>IsatRmsDesired)&& (incomingList[i].TempRiseCurrent != null))
                        {
                            qualifiedList.Add(incomingList[i]);
                        }
                        }
                        break;
                    case "Boost":
                        inductanceValue = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Inductance, cultureOfHeadquarters).Item2 * u;
                        inductorWidth = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Width, cultureOfHeadquarters).Item2;
                        inductorLength = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Length, cultureOfHeadquarters).Item2;
                        // The Boost average also takes the part's inductance, the two switch
                        // resistances, the synchronous setting and Vforward, so it changes with
                        // each part.
                        iL = outputRailData.circuitPara.CalcILAvgBoost(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, inductanceValue, outputRailData.NPh);
                        IsatRmsDesired = iL * tempRiseFactor;
                        // The Boost peak takes VinD plus the same loss and configuration inputs as
                        // the Boost average.
                        double iLPkBoost = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimitBoost(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, inductanceValue, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);
                        double iLPkBoostRms = iLPkBoost * rmsRatioRiseToAvg;

                        // Same nested tests as Buck, applied to the Boost-derived thresholds.
                        if (incomingList[i].IsatCurrent > iLPkBoostRms)
                        {
                        if ((incomingList[i].TempRiseCurrent > IsatRmsDesired) && (incomingList[i].TempRiseCurrent != null))
                            {
                                qualifiedList.Add(incomingList[i]);
                            }
                        }
                        break;
                    case "Buck-Boost":
                        // Buck formulas apply only when Mode is "Buck" and VinD exceeds OutputVol;
                        // Mode "Buck" with VinD at or below OutputVol, and any other Mode, use the
                        // Boost formulas.
                        if (outputRailData.Mode == "Buck")
                        {
                            // Equal VinD and OutputVol fail this test and take the Boost path.
                            if(outputRailData.VinD>outputRailData.OutputVol)
                            { 
                            inductanceValue = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Inductance, cultureOfHeadquarters).Item2 * u;
                            inductorWidth = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Width, cultureOfHeadquarters).Item2;
                            inductorLength = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Length, cultureOfHeadquarters).Item2;
                            iLAvg = outputRailData.circuitPara.CalcPhaseCur(outputRailData.OutputCur, outputRailData.NPh);
                            IsatRmsDesired = iLAvg * tempRiseFactor;

                                // Matches the plain Buck case, including NomVin as the input
                                // voltage.
                                double iLPeak1 = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimit(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol, inductanceValue, outputRailData.SwitchingFreq);
                                double iLPeakRms1 = iLPeak1 * rmsRatioRiseToAvg;
                                if (incomingList[i].IsatCurrent > iLPeakRms1)
                            {
                                if ((incomingList[i].TempRiseCurrent > IsatRmsDesired) && (incomingList[i].TempRiseCurrent != null))
                                    {
                                        qualifiedList.Add(incomingList[i]);
                                    }
                                }
                            }
                            else
                            {
                            // Mode is "Buck" but VinD does not exceed OutputVol, so the Boost
                            // average and peak formulas are used.
                            inductanceValue = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Inductance, cultureOfHeadquarters).Item2 * u;
                            inductorWidth = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Width, cultureOfHeadquarters).Item2;
                            inductorLength = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Length, cultureOfHeadquarters).Item2;
                            iL = outputRailData.circuitPara.CalcILAvgBoost(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, inductanceValue, outputRailData.NPh);
                            IsatRmsDesired = iL * tempRiseFactor;
                            // Like the plain Boost case, this uses the Boost-specific peak
                            // calculation, which also takes the loss and configuration parameters.
                            double iLPkBoost2 = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimitBoost(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, inductanceValue, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);
                            double iLPkBoostRms2 = iLPkBoost2 * rmsRatioRiseToAvg;

                            if (incomingList[i].IsatCurrent > iLPkBoostRms2)
                            {
                                if ((incomingList[i].TempRiseCurrent > IsatRmsDesired) && (incomingList[i].TempRiseCurrent != null))
                                {
                                        qualifiedList.Add(incomingList[i]);
                                }
                                }
                            }
                        }//if(Mode=="Buck")
                        else
                        {
                            // Any Mode other than "Buck" uses the Boost formulas whatever the
                            // input and output voltages are.
                            inductanceValue = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Inductance, cultureOfHeadquarters).Item2 * u;
                            inductorWidth = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Width, cultureOfHeadquarters).Item2;
                            inductorLength = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Length, cultureOfHeadquarters).Item2;
                            iL = outputRailData.circuitPara.CalcILAvgBoost(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, inductanceValue, outputRailData.NPh);
                            IsatRmsDesired = iL * tempRiseFactor;
                            double iLPkBoost3 = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimitBoost(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, inductanceValue, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);
                            double iLPkBoostRms3 = iLPkBoost3 * rmsRatioRiseToAvg;

                            if (incomingList[i].IsatCurrent >  iLPkBoostRms3)
                            {
                            if ((incomingList[i].TempRiseCurrent > IsatRmsDesired && incomingList[i].TempRiseCurrent != null))
                            {
                            qualifiedList.Add(incomingList[i]);
                            }
                            }
                        }
                        break;
                    default:
                        // Same steps as the Buck case, except that the peak calculation gets VinD
                        // rather than NomVin.
                        inductanceValue = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Inductance, cultureOfHeadquarters).Item2 * u;
                        inductorWidth = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Width, cultureOfHeadquarters).Item2;
                        inductorLength = CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Length, cultureOfHeadquarters).Item2;
                        iLAvg = outputRailData.circuitPara.CalcPhaseCur(outputRailData.OutputCur, outputRailData.NPh);
                        IsatRmsDesired = iLAvg * tempRiseFactor;
                        double iLPeak3 = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimit(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, inductanceValue, outputRailData.SwitchingFreq);
                        double iLPeakRms3 = iLPeak3 * rmsRatioRiseToAvg;
                        if (incomingList[i].IsatCurrent > iLPeakRms3)
                        {
                        if ((incomingList[i].TempRiseCurrent > IsatRmsDesired) && (incomingList[i].TempRiseCurrent != null))
                            {
                            qualifiedList.Add(incomingList[i]);
                            }
                        }
                        break;
                }//switch (Topology)

            }//for (int i = 0; i < incomingList.Count(); i++)

            // Parts that fail either test are dropped without any record of which test they
            // failed.
            return qualifiedList;
        }        //List<Inductor> GetQualifiedList(List<Inductor> incomingList)

        //2.5.1 SN
        public IQueryable<Inductor> AllLTDataBaseInductors(PrideDor prideDor)
        {
            // ToList reads every inductor from PrideDor into memory; AsQueryable only wraps that
            // list, so the Where below runs as in-memory LINQ.
            List<Inductor> incomingList = prideDor.Inductors.ToList();

            // With showAECQOnly false, every part whose Inductance is at least zero passes; with
            // it true, AECQ200Qualified must also be true.
            IQueryable<Inductor> qualifiedList = incomingList.AsQueryable().Where(o => o.Inductance >= 0 &&
            ((showAECQOnly == true && o.AECQ200Qualified==true) || (showAECQOnly==false)));

            return qualifiedList;
        }

        public IQueryable<Inductor> AllSuggestedLTDataBaseInductors(PrideDor prideDor)
        {
            // Runs before GetExtraRatings and before the filter is built on its result.
            GetApplicationParameters();

            // The filter keeps inductance within an inclusive window; with inductanceRecommended
            // 4.7 and Ltol 0.2 that is 3.76 to 5.64. Current limits come per part from its own
            // inductance: TempRiseCurrent against iLavgMaxForSearch times IheatTol, and
            // IsatCurrent against iLPkMaxForSearch times IsatTol. Unlike GetQualifiedList these
            // use >=, so equal ratings pass. The DCR test applies only when
            // isTraditionalDCRSensing is true.
            IQueryable<Inductor> ListBeforeIoutFiltering = GetExtraRatings(prideDor);

            //3.0.7 SN incoming condition added
            IQueryable<Inductor> qualifiedList = ListBeforeIoutFiltering.Where
                (o=>o.Inductance>=inductanceRecommended*(1.0-Ltol) 
                && o.Inductance <= inductanceRecommended * (1.0 + Ltol)
                && ((showAECQOnly == true && o.AECQ200Qualified==true) || (showAECQOnly==false))
                && o.TempRiseCurrent >= iLavgMaxForSearch(Convert.ToDouble(o.Inductance)) * IheatTol
                && o.IsatCurrent >= iLPkMaxForSearch(Convert.ToDouble(o.Inductance), iLavgMaxForSearch(Convert.ToDouble(o.Inductance))) * IsatTol
                && ((isTraditionalDCRSensing == true && dcrAdequateForTraditionalDCRSensing(Convert.ToDouble(o.Inductance), Convert.ToDouble(o.DCR))) || (isTraditionalDCRSensing == false)));
                 
            // Where is deferred, so the predicate reads showAECQOnly, inductanceRecommended, Ltol,
            // IheatTol, IsatTol and isTraditionalDCRSensing when the result is enumerated, not
            // when this method returns.
            return qualifiedList;
        }
    }
}
