/*
 * Picks inductor parts for one output rail in two ways. GetCustFinalList runs each part through
 * GetCustQualifiedList, which keeps a part only if its saturation current beats the computed peak
 * inductor current with a 10% margin and its temperature-rise current beats the computed average
 * current with a 20% margin; the survivors are then sorted by size. The two database queries
 * filter the parts table instead: one by non-negative inductance, the other by a window around
 * inductanceRecommended plus current and DCR checks. All of them read window state such as
 * outputRailData, Topology, showAECQOnly and cultureOfHeadquarters rather than taking it as
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Windows.Forms.DataVisualization.Charting;
using MathNet.Numerics.Interpolation;
using MathNet.Numerics.LinearAlgebra;
using System.Timers;


namespace GalroNia
{
    public partial class InductorLibraryWindow : Window
    {
        /// <summary>
        /// Qualification must come before sorting, because only the parts that pass are ordered.
        /// The list is ordered ascending by Length and then by Width among equal lengths. LINQ
        /// OrderBy is a stable sort, so parts with equal Length and Width keep the order they had
        /// in the qualified list.
        /// </summary>
        private List<CustInductor> GetCustFinalList(List<CustInductor> incomingList)
        {
            List<CustInductor> CustListAfterAllLimitsApplied = GetCustQualifiedList(incomingList);
            List<CustInductor> CustFinalList = new List<CustInductor>();
            CustFinalList = CustListAfterAllLimitsApplied.OrderBy(c => c.Length).ThenBy(c => c.Width).ToList();

            return CustFinalList;
        }

        /// <summary>
        /// Keeps the input order. A part is added at most once, and only when both of its checks
        /// pass: IsatCurrent must be strictly greater than 1.1 times the peak current, and
        /// TempRiseCurrent strictly greater than 1.2 times the average current. Worked example: a
        /// peak of 10 A and an average of 5 A need Isat above 11 A and temperature-rise current
        /// above 6 A. An empty input returns an empty list.
        /// </summary>
        private List<CustInductor> GetCustQualifiedList(List<CustInductor> incomingList)
        {
            //Convert to double for all IOR check
            List<CustInductor> qualifiedList = new List<CustInductor>();
            bool bIOR = false;
            bool bIHeat = false;
            // These are fixed margins applied on top of the calculated currents. Their effect
            // depends on the comparisons below, which use strict greater-than.
            double heatCurrentFactor = 1.2;
            double peakCurrentFactor = 1.1;
            for (int i = 0; i < incomingList.Count(); i++)
            {
                // Both flags are reset for every part so that a pass from an earlier part cannot
                // carry over. The heat check runs only after the saturation check has set bIOR.
                bIOR = false;
                bIHeat = false;
                // The part's inductance is parsed from Item2 of the tuple using the headquarters
                // culture and scaled by u. It is then passed into every peak and average
                // calculation, so each part gets its own thresholds.
                double lll = Convert.ToDouble(CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Inductance, cultureOfHeadquarters).Item2) * u;
                double www = Convert.ToDouble(CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Width, cultureOfHeadquarters).Item2);
                double lengths = Convert.ToDouble(CheckIfNumAndReturnManyConsiderCulture(incomingList[i].Length, cultureOfHeadquarters).Item2);
                double ILavgCal = 0.0;
                double Temp_ILfp = 0.0;
                // This per-phase current depends only on OutputCur and NPh, not on the part. The
                // Buck and default branches use it as the heat reference, while the Boost branch
                // overwrites iLAvgHeat.
                ILavgCal = outputRailData.circuitPara.CalcPhaseCur(outputRailData.OutputCur, outputRailData.NPh);
                double iLAvgHeat = ILavgCal * heatCurrentFactor;
                string topology = Topology;

                switch (topology)
                {
                    // In Buck, the peak comes from the buck current-limit formula evaluated at
                    // NomVin.
                    case "Buck":
                        Temp_ILfp = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimit(outputRailData.OutputCur,
                              outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol,
                              lll, outputRailData.SwitchingFreq);
                        double iLPeakForIOR = Temp_ILfp * peakCurrentFactor;

                        if (incomingList[i].IsatCurrent > iLPeakForIOR)
                        {
                            bIOR = true;
                        }
                        //rms
                        if (bIOR == true)
                        {
                            if (incomingList[i].TempRiseCurrent > iLAvgHeat)
                            {
                                bIHeat = true;
                            }
                        }

                        //adding approved parts
                        if (bIHeat == true)
                        {
                            qualifiedList.Add(incomingList[i]);
                        }

                        break;
                    // In Boost, the average inductor current is recomputed from VinD, the switch
                    // resistances, the synchronous setting and the forward voltage. It replaces
                    // the buck per-phase value before the 1.2 factor is applied.
                    case "Boost":
                        double IL_avg_backInSearchB = outputRailData.circuitPara.CalcILAvgBoost(outputRailData.VinD, outputRailData.OutputVol,
                            outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                            outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward,
                            lll, outputRailData.NPh);
                        iLAvgHeat = IL_avg_backInSearchB * heatCurrentFactor;

                        // The boost peak formula takes OutputCur twice and the same resistance and
                        // diode inputs as the average calculation above.
                        Temp_ILfp = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimitBoost(outputRailData.OutputCur,
                                   outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.VinD,
                                   outputRailData.OutputVol, lll, outputRailData.SwitchingFreq, outputRailData.OutputCur,
                                   outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                   outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);

                        iLPeakForIOR = Temp_ILfp * peakCurrentFactor;

                        if (incomingList[i].IsatCurrent > iLPeakForIOR)
                        {
                            bIOR = true;
                        }
                        //rms
                        if (bIOR == true)
                        {
                            if (incomingList[i].TempRiseCurrent > iLAvgHeat)
                            {
                                bIHeat = true;
                            }
                        }

                        //adding approved parts
                        if (bIHeat == true)
                        {
                            qualifiedList.Add(incomingList[i]);
                        }

                        break;
                    // For Buck-Boost, the formula set is chosen from Mode and the voltages. The
                    // buck formulas apply only when Mode is "Buck" and VinD is above OutputVol.
                    // Every other combination uses the boost formulas.
                    case "Buck-Boost":
                        if (outputRailData.Mode == "Buck")
                        {
                            if (outputRailData.VinD > outputRailData.OutputVol)
                            {
                                // This buck path calls the peak formula with NomVin, even though
                                // the branch was chosen by comparing VinD against OutputVol.
                                Temp_ILfp = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimit(outputRailData.OutputCur,
                                    outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol,
                                    lll, outputRailData.SwitchingFreq);

                                iLPeakForIOR = Temp_ILfp * peakCurrentFactor;

                                // Recomputes the same per-phase average as ILavgCal and gives it
                                // the 1.2 heat margin.
                                double ILavgCalBuckBoost = outputRailData.circuitPara.CalcPhaseCur(outputRailData.OutputCur, outputRailData.NPh);
                                double ILavgHeatBuckBoost = ILavgCalBuckBoost * heatCurrentFactor;

                                
                                if (incomingList[i].IsatCurrent > iLPeakForIOR)
                                {
                                    bIOR = true;
                                }
                                //rms
                                if (bIOR == true)
                                {
                                    if (incomingList[i].TempRiseCurrent > ILavgHeatBuckBoost)
                                    {
                                        bIHeat = true;
                                    }
                                }

                                //adding approved 
                                if (bIHeat == true)
                                {
                                    qualifiedList.Add(incomingList[i]);
                                }

                            }

                            else //Buck-Boost and BB Boost IL
                            {
                                // Mode is "Buck" but VinD is not above OutputVol (equal counts
                                // here), so the boost-side average and peak formulas are used,
                                // just as in the Boost case.
                                double IL_avg_backInSearchBB = outputRailData.circuitPara.CalcILAvgBoost(outputRailData.VinD, outputRailData.OutputVol,
                                        outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                        outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward,
                                        lll, outputRailData.NPh);

                                double ILavgHeatBuckBoost_bb = IL_avg_backInSearchBB * heatCurrentFactor;

                                double Imaxload = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimitBoost(outputRailData.OutputCur,
                                                         outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.VinD,
                                                         outputRailData.OutputVol, lll, outputRailData.SwitchingFreq, outputRailData.OutputCur,
                                                         outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                                         outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);

                                double iLPeakForIOR_BB = Imaxload * peakCurrentFactor;


                                    if (incomingList[i].IsatCurrent > iLPeakForIOR_BB)
                                    {
                                        bIOR = true;
                                    }
                                    //rms
                                    if (bIOR == true)
                                    {
                                        if (incomingList[i].TempRiseCurrent > ILavgHeatBuckBoost_bb)
                                        {
                                            bIHeat = true;
                                        }
                                    }

                                    //adding approved 
                                    if (bIHeat == true)
                                    {
                                        qualifiedList.Add(incomingList[i]);
                                    }
                                

                            }
                        }
                        else //BB boost IL
                        {
                            // When Mode is anything other than "Buck", the boost formulas are used
                            // whatever the voltages are.
                            double IL_avg_backInSearchBB = outputRailData.circuitPara.CalcILAvgBoost(outputRailData.VinD, outputRailData.OutputVol,
                                    outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                    outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward,
                                    lll, outputRailData.NPh);

                            double ILavgHeatBuckBoost_bb = IL_avg_backInSearchBB * heatCurrentFactor;

                            double Imaxload = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimitBoost(outputRailData.OutputCur,
                                                     outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.VinD,
                                                     outputRailData.OutputVol, lll, outputRailData.SwitchingFreq, outputRailData.OutputCur,
                                                     outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                                     outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);

                            double iLPeakForIOR_BB = Imaxload * peakCurrentFactor;

                            if (incomingList[i].IsatCurrent > iLPeakForIOR_BB)
                            {
                                bIOR = true;
                            }
                            //rms
                            if (bIOR == true)
                            {
                                if (incomingList[i].TempRiseCurrent > ILavgHeatBuckBoost_bb)
                                {
                                    bIHeat = true;
                                }
                            }

                            //adding approved 
                            if (bIHeat == true)
                            {
                                qualifiedList.Add(incomingList[i]);
                            }
                        }
                        break;
                    // Any topology string other than "Buck", "Boost" or "Buck-Boost" gets the same
                    // buck treatment as the "Buck" case.
                    default:
                        Temp_ILfp = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimit(outputRailData.OutputCur,
                            outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.NomVin, outputRailData.OutputVol,
                            lll, outputRailData.SwitchingFreq);

                        iLPeakForIOR = Temp_ILfp * peakCurrentFactor;

                        if (incomingList[i].IsatCurrent > iLPeakForIOR)
                        {
                            bIOR = true;
                        }
                        //rms
                        if (bIOR == true)
                        {
                            if (incomingList[i].TempRiseCurrent > iLAvgHeat)
                            {
                                bIHeat = true;
                            }
                        }

                        //adding approved parts
                        if (bIHeat == true)
                        {
                            qualifiedList.Add(incomingList[i]);
                        }
                        break;
                }

            }

            return qualifiedList;
        }

        /// <summary>
        /// Loads the whole CustInductors table into memory with ToList. AsQueryable wraps that
        /// list, so the filter below runs as in-memory LINQ rather than as a database query.
        /// </summary>
        public IQueryable<CustInductor> AllOblaLioDataBaseInductors(LTCustDataBaseEntities oblaLioDataBaseEntities)
        {
            List<CustInductor> CustIndList = oblaLioDataBaseEntities.CustInductors.ToList();
            IQueryable<CustInductor> CustAllParts = CustIndList.AsQueryable();
           
            // The query is deferred, so showAECQOnly is read when the result is enumerated, not
            // when this method returns. Only parts with non-negative inductance are kept. When
            // showAECQOnly is true, a part must also be AECQ200Qualified; when it is false, the
            // flag is ignored.
            var filteredParts = from Part in CustAllParts
                                where Part.Inductance >= 0.0 &&
                                ((showAECQOnly == true && Part.AECQ200Qualified == true) ||
                                 showAECQOnly == false)

                                select Part;
                  
            return filteredParts;
        }
        


        public IQueryable<CustInductor> AllSuggestedOblaLioDataBaseInductors(LTCustDataBaseEntities oblaLioDataBaseEntities)
        {
            // Runs first so that anything it sets is in place before the query is built. The
            // fields that the where clauses read are captured and evaluated only when the result
            // is enumerated.
            GetApplicationParameters();

            //Call to the user selection parametric function
            IQueryable<CustInductor> inductorParts = GetUserExtraRatings(oblaLioDataBaseEntities);

            // The inductance window is inclusive on both ends. Worked example: with
            // inductanceRecommended of 10 and Ltol of 0.2, parts from 8 to 12 pass. The AECQ200
            // rule is the same as in AllOblaLioDataBaseInductors.
            var filteredParts = from Part in inductorParts
                                where Part.Inductance >= inductanceRecommended * (1.0 - Ltol) &&
                                        Part.Inductance <= inductanceRecommended * (1.0 + Ltol) &&
                                ((showAECQOnly == true && Part.AECQ200Qualified == true) || 
                                        showAECQOnly == false)

                                   where Part.TempRiseCurrent >= iLavgMaxForSearch(Convert.ToDouble(Part.Inductance)) * IheatTol

                                   where Part.IsatCurrent >= iLPkMaxForSearch(Convert.ToDouble(Part.Inductance), iLavgMaxForSearch(Convert.ToDouble(Part.Inductance))) * IsatTol

                                   where (isTraditionalDCRSensing == true && dcrAdequateForTraditionalDCRSensing(Convert.ToDouble(Part.Inductance), Convert.ToDouble(Part.DCR))) ||
                                           isTraditionalDCRSensing == false

                                   select Part;

            return filteredParts;
        }
    }
}
