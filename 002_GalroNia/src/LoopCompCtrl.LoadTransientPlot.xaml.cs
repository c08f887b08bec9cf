/*
 * Builds the second-method load-transient plot for the current rail. For a recognised topology it
 * samples a transient approximation at 101 log-spaced times, choosing the routine by topology,
 * buck/boost mode and control type. It then joins the samples into a step-up and step-down
 * deviation curve, plus a slew-limited load-current ramp, on one time axis. Capacitor banks with a
 * zero count have their parameters zeroed on outputRailData for the whole sampling switch and
 * restored right after it. The results go into class fields (series lists, their copies, export
 * arrays, axis limits), the rail's DeltaVoLoadStep and the percent text box, and
 * LoadAllLoadTransientMethod2Series is called only after all of them are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Windows.Controls;

namespace GalroNia
{
    public partial class LoopCompCtrl : Control
    {
        /// <summary>
        /// The flag does two things. It forces the recalculation even when the method-2 tab is not
        /// selected, and it switches the input voltage handed to the approximation routines from
        /// VinToCalc to NomVin. When neither the flag nor the tab selection holds, the method does
        /// nothing at all: no series are cleared, and the previous series, axis fields,
        /// DeltaVoLoadStep and percent text stay as they were.
        /// </summary>
        public void UpdateLoadTransientMethod2Plot(bool isRequestedByBOMPage)
        {
            if ((isRequestedByBOMPage || LoadTransientCurveMethod2Tab.IsSelected))
            {
                // Old series are cleared before any new data exists. The lt2_V and lt2_I fields
                // are then replaced with fresh lists a few lines below, so nothing from a previous
                // run is appended to.
                ClearAllLoadTransientMethod2Series();
                // transferFunc serves every load-transient approximation call in the switch.
                // tsFunc is used only for the 100-point output-impedance sweep in the Buck branch
                // with a control type other than voltage mode.
                TransferFunc transferFunc = new TransferFunc();
                TransferFunc tsFunc = new TransferFunc();
                //
                double MINPLOTVALUE = 150.0;
                // StepCount does two jobs. It sets the root taken for TimeBase, and each sampling
                // loop runs k from 0 to 10*StepCount. As a result, Ftarg = k/10 climbs from 0 to
                // exactly StepCount, and the last sample's exponent matches the root.
                double StepCount = 10.0;
                double Fsw = outputRailData.SwitchingFreq;
                // TimeBase is chosen so that TimeBase raised to StepCount equals 150/Fsw scaled by
                // Meg, so the last sample sits at that span. Example: if 150*Meg/Fsw came to 1024,
                // TimeBase = 1024^(1/10) = 2, and TimeBase^Ftarg runs from 1 at k = 0 to 1024 at k
                // = 100. A SwitchingFreq of 0 makes the quotient, TimeBase and every sample time
                // infinite.
                double TimeBase = Math.Pow(MINPLOTVALUE * Meg / Fsw, 1.0 / StepCount);
                //
                double Ih = Convert.ToDouble(outputRailData.LoadStepHigh); // A
                // Ih and Il only bound the load-current ramp built after the switch. The
                // approximation calls read LoadStepHigh, LoadStepLow and LoadStepSlewRate from
                // outputRailData on their own.
                double Il = Convert.ToDouble(outputRailData.LoadStepLow); // A
                // In the ramp loop near the end, SlewRate multiplied by the gap between two dLCur
                // times gives the current change per point. It therefore has to share the time
                // scaling of dLCur, which is built from the Meg-scaled sample times.
                double SlewRate = Convert.ToDouble(outputRailData.LoadStepSlewRate) * u;
                //
                lt2_V = new List<KeyValuePair<double, double>>();
                // These lists replace the series fields on every run. At the end lt2_VCopy and
                // lt2_ICopy are pointed at these same list objects rather than at duplicates.
                lt2_I = new List<KeyValuePair<double, double>>();
                //
                double Ftarg, Logft, MaxValue, MAG;
                // iPAXILEN is 10*10+1 = 101, one slot per k, because the sampling loops run k =
                // 0..100 inclusive. Convert.ToInt16 throws OverflowException above 32767, so
                // StepCount values large enough to pass that bound cannot be used here.
                int iPAXILEN = Convert.ToInt16(StepCount * 10.0 + 1.0);

                // iZ11[k] receives the deviation sample and dTime[k] its Meg-scaled time, written
                // by whichever branch of the switch runs. A topology or Buck-Boost mode that no
                // branch handles leaves both arrays all zero.
                double[] iZ11 = new double[iPAXILEN];
                double[] dTime = new double[iPAXILEN];
                // The joined arrays hold 2*101+1 = 203 points. Index 0 is an origin point, 1..101
                // form the step-up half and 102..202 the step-down half. dCur, dVol and dLCur are
                // always indexed together.
                double[] dCur = new double[iPAXILEN * 2 + 1];
                double[] dVol = new double[iPAXILEN * 2 + 1];
                double[] dLCur = new double[iPAXILEN * 2 + 1];

                // TonMin is passed unchanged to every approximation call in the switch, whatever
                // the topology.
                double TonMin = Convert.ToDouble(outputRailData.TonMin); // seconds

                // The injection flag defaults to true and is cleared only when the
                // synchronous/non-synchronous configuration type equals 1. Every transfer-function
                // call below receives it, including the impedance sweep.
                bool bVoltModInjOnTop = true;
                if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 1) bVoltModInjOnTop = false;

                // This is the stage-1 control Rds divided by the number of control MOSFETs, for
                // example 8 split over 2 devices gives 4. The check on the next line replaces the
                // quotient with 0 when the count is zero. Only the Boost approximation calls use
                // RdsOnControl and RdsOnSync. The Buck and voltage-mode calls pass the undivided
                // RdsControlStage1 and RdsSyncStage1 instead.
                double RdsOnControl = (outputRailData.lossEstimateCtrl.RdsControlStage1 / outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1);
                if (outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1 == 0) RdsOnControl = 0;

                // The synchronous switch gets the same per-device split, and it is also forced to
                // 0 when no sync MOSFET is counted.
                double RdsOnSync = (outputRailData.lossEstimateCtrl.RdsSyncStage1 / outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1);
                if (outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1 == 0) RdsOnSync = 0;

                // Vd is handed to every approximation call and to the impedance sweep.
                double Vd = outputRailData.Vforward;

                // The flag is set when either bank count is zero and its parameters on
                // outputRailData were overwritten. The restore block after the switch checks it
                // before putting any value back.
                bool b_forceNumOfCapToZero = false; //a flag

                //external bulk output capacitors general parameters
                double Cob = outputRailData.Cob;
                // The bulk bank's capacitance, ESR and ESL are captured here, before any zeroing,
                // so the restore block can write the entered values back after the switch.
                double Rob = outputRailData.ESRb;
                double Lob = outputRailData.ESLb;

                //external mlcc output capacitors general parameters
                double Coc = outputRailData.Coc;
                // The ceramic bank's values are captured here for the same restore, before the
                // zero-count check can overwrite them.
                double Roc = outputRailData.ESRc;
                double Loc = outputRailData.ESLc;

                //If either zero, force to zero
                if (outputRailData.Numb == 0)
                {
                    // A bank with Numb == 0 has its capacitance, ESR and ESL zeroed on
                    // outputRailData itself, because the approximation calls read
                    // outputRailData.Cob, ESRb and ESLb directly. These writes stay in effect
                    // until the restore block after the switch, so every call in between sees
                    // zeros for the bulk bank.
                    outputRailData.Cob = 0;
                    outputRailData.ESRb = 0;
                    outputRailData.ESLb = 0;
                    b_forceNumOfCapToZero = true;
                }

                // The ceramic bank gets the same treatment. Coc_init and its siblings are read
                // only after this block, so a zero Numc also puts zeros into the equivalent
                // parameters used below, unless internal capacitors replace them.
                if (outputRailData.Numc == 0)
                {
                    outputRailData.Coc = 0;
                    outputRailData.ESRc = 0;
                    outputRailData.ESLc = 0;
                    b_forceNumOfCapToZero = true;
                }

                //external mlcc output capacitors equivalent parameters
                double Coc_init = outputRailData.Coc;
                // The *_init values are what every call receives for the ceramic bank, in place of
                // outputRailData.Coc, ESRc, ESLc and Numc. They start as the external bank alone.
                // Numc_init is held as a double.
                double Roc_init = outputRailData.ESRc;
                double Loc_init = outputRailData.ESLc;
                double Numc_init = outputRailData.Numc;

                // The tuple seeds the equivalent parameters with the external values. It is
                // replaced below only when internal output capacitors are folded in.
                Tuple<double, double, double, double> equivalentOutputCapParams = new Tuple<double, double, double, double>
                    (
                        Coc_init,
                        Roc_init,
                        Loc_init,
                        Numc_init
                    );


                //combine internal and external output caps if IC supports InterOutputCap.
                if (
                    outputRailData.icPara.HasInterOutputCap &&
                    (
                        outputRailData.intComponents.IntOutputC != 0 &&
                        outputRailData.intComponents.IntOutputESR != 0 &&
                        outputRailData.intComponents.IntOutputESL != 0 &&
                        outputRailData.intComponents.IntOutputCNum != 0
                    )
                )
                {
                    // The internal capacitors are folded in only when HasInterOutputCap is true
                    // and all four internal values are nonzero. Otherwise the external ceramic
                    // bank is used alone. The helper's four results replace capacitance, ESR, ESL
                    // and count, in that order, in the *_init locals that all later calls use.
                    equivalentOutputCapParams = CombineIntAndExtCoutAndReturnEquivParams(
                        outputRailData.intComponents.IntOutputC,
                        outputRailData.intComponents.IntOutputESR,
                        outputRailData.intComponents.IntOutputESL,
                        outputRailData.intComponents.IntOutputCNum,
                        outputRailData.Coc,
                        outputRailData.ESRc,
                        outputRailData.ESLc,
                        outputRailData.Numc
                        );

                    Coc_init = equivalentOutputCapParams.Item1;
                    Roc_init = equivalentOutputCapParams.Item2;
                    Loc_init = equivalentOutputCapParams.Item3;
                    Numc_init = equivalentOutputCapParams.Item4;
                }

                //if requested by bom page, we use nominal vin to calc
                double vinToUse = outputRailData.VinToCalc;
                // A request from the BOM page evaluates at nominal input voltage, while the tab
                // view uses the rail's calculation input. vinToUse reaches every approximation
                // call below. The Buck-branch impedance sweep takes VinToCalc from the rail
                // directly.
                if (isRequestedByBOMPage == true) vinToUse = outputRailData.NomVin;

                //cycle through all the load step low to high
                switch (partTopology)
                {
                    // In the Buck case, each of the 101 samples takes one of two paths. With
                    // voltage-mode control it evaluates a scalar approximation. With any other
                    // ControlType string it first refills the shared impedance arrays with a
                    // 100-point frequency sweep, then calls the tuple-returning approximation that
                    // reads those arrays.
                    case "Buck":
                        //for voltage-mode/integratic/vramp para, we only need control to output curve, because in buck mode, there is no other injection trans->output2 due to rhs never equals lhs.
                        for (int k = 0; k <= (10 * StepCount); k++)
                        {
                            // Ftarg runs 0.0, 0.1, ... 10.0. As the exponent of TimeBase it spaces
                            // the sample times geometrically, so points are dense just after the
                            // step and sparse later.
                            Ftarg = Convert.ToDouble(k) / 10.0;
                            // This is an exact, case-sensitive string match. Only "VoltageMode"
                            // takes this path, and every other value, including an empty or
                            // differently cased one, goes to the else branch.
                            if (outputRailData.icPara.ControlType == "VoltageMode")
                            {
                                // Voltage mode subtracts 1 so the first sample lands at time 0.
                                // With TimeBase = 2: k = 0 gives (1-1)*u = 0, k = 10 gives (2-1)*u
                                // = u, and k = 100 gives 1023*u. Logft is what the approximation
                                // receives. The Meg-scaled MaxValue is what goes into dTime for
                                // plotting.
                                Logft = (Math.Pow(TimeBase, Ftarg) - 1.0) * u;
                                MaxValue = Logft * Meg;

                                // When checked, the compensation network is evaluated with values
                                // recomputed from the target gain, zeros and poles. When
                                // unchecked, the stored C1, C2, C3, R2 and R3 are used.
                                if (checkboxSetActualToTarget.IsChecked == true)
                                {
                                    //auto calc values
                                    double actualC1 = outputRailData.circuitPara.CalcUserC1(outputRailData.R1, outputRailData.CompensatorGain);
                                    double actualR2 = outputRailData.circuitPara.CalcUserR2(actualC1, outputRailData.Z1);
                                    double actualC3 = outputRailData.circuitPara.CalcUserC3(outputRailData.R1, outputRailData.Z2);
                                    double actualR3 = outputRailData.circuitPara.CalcUserR3(actualC3, outputRailData.P1);
                                    double actualC2 = outputRailData.circuitPara.CalcUserC2(actualR2, outputRailData.P2);

                                    // The argument list is positional and very long. The two
                                    // voltage-mode calls here, and their twins in the Buck-Boost
                                    // branch, must stay identical slot for slot except for the
                                    // five compensation values. A shifted or dropped argument
                                    // would still compile wherever the neighbouring types match.
                                    MAG = transferFunc.LoadTransientApproxByOutputImpedanceVoltageMode(Logft, vinToUse, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc_init, Roc_init, Loc_init, Numc_init, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.Vref, outputRailData.LoadStepHigh, outputRailData.LoadStepSlewRate, outputRailData.LoadStepLow, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                                                    outputRailData.icPara.Amod,
                                                                                                    outputRailData.RfbTopActual,
                                                                                                    actualR3,
                                                                                                    actualC3,
                                                                                                    actualR2,
                                                                                                    actualC1,
                                                                                                    actualC2,
                                                                                                    outputRailData.icPara.OpAmpHFPole, bVoltModInjOnTop, TonMin, Vd, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope, outputRailData.Mode,
                                                                                                    outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRx,
                                                                                                    outputRailData.icPara.CurrentSensingAmpGm,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                                                    outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                                                    outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                                                    outputRailData.icPara.ExcludeFBDividerGain,
                                                                                                    outputRailData.R1,
                                                                                                    outputRailData.icPara.HasInterCthpOnly,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                                                    outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                                                    outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                                                    outputRailData.icPara.CompensatorHFPole,
                                                                                                    outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara,
                                                                                                    outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Ls, outputRailData.DCRs,
                                                                                                    outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote
                                                                                                    );
                                    // The voltage-mode result is multiplied by 1000 before
                                    // storage. The tuple path and the Boost path store their
                                    // results without that factor.
                                    iZ11[k] = MAG * 1000.0; //convert kohms to ohms
                                    // dTime holds the Meg-scaled time, not the Logft value passed
                                    // to the approximation.
                                    dTime[k] = MaxValue;
                                }

                                else
                                {
                                    // Unchecked: the stored R3, C3, R2, C1 and C2 fill the same
                                    // argument slots that the recomputed values fill in the
                                    // checked branch.
                                    MAG = transferFunc.LoadTransientApproxByOutputImpedanceVoltageMode(Logft, vinToUse, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc_init, Roc_init, Loc_init, Numc_init, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.Vref, outputRailData.LoadStepHigh, outputRailData.LoadStepSlewRate, outputRailData.LoadStepLow, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                                                    outputRailData.icPara.Amod,
                                                                                                    outputRailData.RfbTopActual,
                                                                                                    outputRailData.R3,
                                                                                                    outputRailData.C3,
                                                                                                    outputRailData.R2,
                                                                                                    outputRailData.C1,
                                                                                                    outputRailData.C2,
                                                                                                    outputRailData.icPara.OpAmpHFPole, bVoltModInjOnTop, TonMin, Vd, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope, outputRailData.Mode,
                                                                                                    outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRx,
                                                                                                    outputRailData.icPara.CurrentSensingAmpGm,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                                                    outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                                                    outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                                                    outputRailData.icPara.ExcludeFBDividerGain,
                                                                                                    outputRailData.R1,
                                                                                                    outputRailData.icPara.HasInterCthpOnly,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                                                    outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                                                    outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                                                    outputRailData.icPara.CompensatorHFPole,
                                                                                                    outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara,
                                                                                                    outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Ls, outputRailData.DCRs,
                                                                                                    outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote
                                                                                                    );
                                    iZ11[k] = MAG * 1000.0; //convert kohms to ohms
                                    dTime[k] = MaxValue;
                                }


                            }
                            else
                            {
                                // Compensation values are chosen from the checkbox in the same way
                                // as in voltage mode, but kept in locals declared here so the
                                // frequency sweep below can use either source.
                                double actualC1, actualR2, actualC3, actualR3, actualC2;

                                if (checkboxSetActualToTarget.IsChecked == true)
                                {
                                    //auto calc values
                                    actualC1 = outputRailData.circuitPara.CalcUserC1(outputRailData.R1, outputRailData.CompensatorGain);
                                    actualR2 = outputRailData.circuitPara.CalcUserR2(actualC1, outputRailData.Z1);
                                    actualC3 = outputRailData.circuitPara.CalcUserC3(outputRailData.R1, outputRailData.Z2);
                                    actualR3 = outputRailData.circuitPara.CalcUserR3(actualC3, outputRailData.P1);
                                    actualC2 = outputRailData.circuitPara.CalcUserC2(actualR2, outputRailData.P2);
                                }
                                else
                                {
                                    actualC1 = outputRailData.C1;
                                    actualR2 = outputRailData.R2;
                                    actualC3 = outputRailData.C3;
                                    actualR3 = outputRailData.R3;
                                    actualC2 = outputRailData.C2;
                                }

                                //plot control_out:   output impedance/admittance
                                for (int i = 0; i < 100; i++)
                                {
                                    // The sweep covers 100 points, starting at 10^LogMINFREQ and
                                    // stepping PlotStep decades each time. For instance,
                                    // LogMINFREQ = 2 with PlotStep = 0.05 spans 10^2 = 100 up to
                                    // 10^(2+99*0.05) = 10^6.95, about 8.9e6.
                                    double f = Math.Pow(10.0, LogMINFREQ + (i) * PlotStep);
                                    // This is the output impedance at frequency f, built from the
                                    // locally chosen compensation values. It takes VinToCalc and
                                    // OutputCur straight from the rail where the approximation
                                    // calls take vinToUse and IoToCalc. Only the magnitude of the
                                    // complex result is kept.
                                    Complex outputImpedance = tsFunc.OutputImpedance(f, outputRailData.VinToCalc, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc_init, Roc_init, Loc_init, Numc_init, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                                                            outputRailData.icPara.Amod,
                                                                                                            outputRailData.RfbTopActual,
                                                                                                            actualR3,
                                                                                                            actualC3,
                                                                                                            actualR2,
                                                                                                            actualC1,
                                                                                                            actualC2,
                                                                                                            outputRailData.icPara.OpAmpHFPole, bVoltModInjOnTop, TonMin, Vd, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope, outputRailData.Mode,
                                                                                                            outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                                                                                            outputRailData.icPara.CurrentSensingAmpRx,
                                                                                                            outputRailData.icPara.CurrentSensingAmpGm,
                                                                                                            outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                                                            outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                                                            outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                                                            outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                                                            outputRailData.icPara.ExcludeFBDividerGain,
                                                                                                            outputRailData.R1,
                                                                                                            outputRailData.icPara.HasInterCthpOnly,
                                                                                                            outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                                                            outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                                                            outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                                                            outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                                                            outputRailData.icPara.CompensatorHFPole,
                                                                                                            outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara,
                                                                                                            outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Ls, outputRailData.DCRs,
                                                                                                            outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote
                                                                                                            );
                                    // GainY3_forLoadTrans and AxisX3_forLoadTrans are class fields
                                    // written in place, so each must have at least 100 entries.
                                    // The approximation call below reads them, with the count 100,
                                    // as its impedance curve. Anything else reading these fields
                                    // sees the curve from the most recent sweep.
                                    GainY3_forLoadTrans[i] = outputImpedance.Magnitude;
                                    AxisX3_forLoadTrans[i] = f;
                                }

                                // Outside voltage mode the times subtract 0.98*TimeBase instead of
                                // 1, which shifts the sweep earlier. With TimeBase = 2: k = 0
                                // gives (1-1.96)*u = -0.96*u, and k = 10 gives (2-1.96)*u =
                                // 0.04*u. The first ten samples therefore fall before zero.
                                Logft = (Math.Pow(TimeBase, Ftarg) - 0.98 * TimeBase) * u;
                                MaxValue = Logft * Meg;

                                // This call receives LoopBW and the impedance curve just computed.
                                // Its compensation slots get the stored R3, C3, R2, C1 and C2,
                                // whereas the sweep above used the checkbox-selected locals.
                                Tuple<double, double, double, double> loadTransientApprox = transferFunc.LoadTransientApproxByOutputImpedance(Logft, vinToUse, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc_init, Roc_init, Loc_init, Numc_init, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.Vref, outputRailData.LoadStepHigh, outputRailData.LoadStepSlewRate, outputRailData.LoadStepLow, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                                                outputRailData.icPara.Amod,
                                                                                                outputRailData.RfbTopActual,
                                                                                                outputRailData.R3,
                                                                                                outputRailData.C3,
                                                                                                outputRailData.R2,
                                                                                                outputRailData.C1,
                                                                                                outputRailData.C2,
                                                                                                outputRailData.icPara.OpAmpHFPole, bVoltModInjOnTop, TonMin, Vd, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope, outputRailData.Mode,
                                                                                                outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                                                                                LoopBW, GainY3_forLoadTrans, 100, AxisX3_forLoadTrans,
                                                                                                outputRailData.icPara.CurrentSensingAmpRx,
                                                                                                outputRailData.icPara.CurrentSensingAmpGm,
                                                                                                outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                                                outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                                                outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                                                outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                                                outputRailData.icPara.ExcludeFBDividerGain,
                                                                                                outputRailData.R1,
                                                                                                outputRailData.icPara.HasInterCthpOnly,
                                                                                                outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                                                outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                                                outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                                                outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                                                outputRailData.icPara.CompensatorHFPole,
                                                                                                outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara,
                                                                                                outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Ls, outputRailData.DCRs,
                                                                                                outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote
                                                                                                );
                                //
                                iZ11[k] = loadTransientApprox.Item1;
                                dTime[k] = MaxValue;
                                // Leq1, Leq2 and Req are class fields overwritten on every k.
                                // After the loop they hold the values from the last sample, k =
                                // 100.
                                Leq1 = loadTransientApprox.Item2;
                                Leq2 = loadTransientApprox.Item3;
                                Req = loadTransientApprox.Item4;


                            }
                        }
                        break;
                    // In the Boost case every sample uses the 0.98*TimeBase offset and the scalar
                    // Boost approximation, whatever the ControlType. The call takes the per-device
                    // RdsOnControl (in two slots) and RdsOnSync, plus the IC's MaxVout and MinVin
                    // limits and the rail Slope.
                    case "Boost":
                        //for voltage-mode/integratic/vramp para, we will need control and injection(diode + esrr) to output curve, because in boosting mode, there is always a componet numertor equals denominator term Vout+Seff*(Rs+ResrC1)*Dt.
                        for (int k = 0; k <= (10 * StepCount); k++)
                        {
                            Ftarg = Convert.ToDouble(k) / 10.0;
                            Logft = (Math.Pow(TimeBase, Ftarg) - 0.98 * TimeBase) * u;
                            MaxValue = Logft * Meg;

                            double loadTransientApprox = transferFunc.LoadTransientApproxByOutputImpedanceBoost(Logft, vinToUse, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc_init, Roc_init, Loc_init, Numc_init, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.Vref, outputRailData.LoadStepHigh, outputRailData.LoadStepSlewRate, outputRailData.LoadStepLow, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.IoToCalc, RdsOnControl, RdsOnSync, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, bVoltModInjOnTop, TonMin, RdsOnControl, Vd, outputRailData.loopCompCtrl.icAbsMax.MaxVout, outputRailData.loopCompCtrl.icAbsMax.MinVin, outputRailData.icPara.VsenseMaxVsDutySlopeCondition, outputRailData.Slope, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2);

                            // The Boost result is stored as returned, without the 1000 factor used
                            // in the voltage-mode paths.
                            iZ11[k] = loadTransientApprox;
                            dTime[k] = MaxValue;
                        }

                        break;
                    // Buck-Boost dispatches on outputRailData.Mode by exact string match. "Buck"
                    // repeats the Buck case and "Boost" repeats the Boost case. Any other Mode
                    // value leaves iZ11 and dTime all zero.
                    case "Buck-Boost":
                        if (outputRailData.Mode == "Buck")
                        {
                            //for voltage-mode/integratic/vramp para, we only need control to output curve, because in buck mode, there is no other injection trans->output2 due to rhs never equals lhs.
                            for (int k = 0; k <= (10 * StepCount); k++)
                            {
                                Ftarg = Convert.ToDouble(k) / 10.0;
                                // The voltage-mode split, time formula and checkbox handling are
                                // the same as in the Buck case above.
                                if (outputRailData.icPara.ControlType == "VoltageMode")
                                {
                                    // As in the Buck case, subtracting 1 starts the voltage-mode
                                    // samples at time 0.
                                    Logft = (Math.Pow(TimeBase, Ftarg) - 1.0) * u;
                                    MaxValue = Logft * Meg;

                                    // The compensation values are recomputed in the same
                                    // dependency order as in the Buck case: C1, then R2, C3, R3
                                    // and C2.
                                    if (checkboxSetActualToTarget.IsChecked == true)
                                    {
                                        //auto calc values
                                        double actualC1 = outputRailData.circuitPara.CalcUserC1(outputRailData.R1, outputRailData.CompensatorGain);
                                        double actualR2 = outputRailData.circuitPara.CalcUserR2(actualC1, outputRailData.Z1);
                                        double actualC3 = outputRailData.circuitPara.CalcUserC3(outputRailData.R1, outputRailData.Z2);
                                        double actualR3 = outputRailData.circuitPara.CalcUserR3(actualC3, outputRailData.P1);
                                        double actualC2 = outputRailData.circuitPara.CalcUserC2(actualR2, outputRailData.P2);

                                        MAG = transferFunc.LoadTransientApproxByOutputImpedanceVoltageMode(Logft, vinToUse, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc_init, Roc_init, Loc_init, Numc_init, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.Vref, outputRailData.LoadStepHigh, outputRailData.LoadStepSlewRate, outputRailData.LoadStepLow, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                                                        outputRailData.icPara.Amod,
                                                                                                        outputRailData.RfbTopActual,
                                                                                                        actualR3,
                                                                                                        actualC3,
                                                                                                        actualR2,
                                                                                                        actualC1,
                                                                                                        actualC2,
                                                                                                        outputRailData.icPara.OpAmpHFPole, bVoltModInjOnTop, TonMin, Vd, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope, outputRailData.Mode,
                                                                                                        outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                                                                                        outputRailData.icPara.CurrentSensingAmpRx,
                                                                                                        outputRailData.icPara.CurrentSensingAmpGm,
                                                                                                        outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                                                        outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                                                        outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                                                        outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                                                        outputRailData.icPara.ExcludeFBDividerGain,
                                                                                                        outputRailData.R1,
                                                                                                        outputRailData.icPara.HasInterCthpOnly,
                                                                                                        outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                                                        outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                                                        outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                                                        outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                                                        outputRailData.icPara.CompensatorHFPole,
                                                                                                        outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara,
                                                                                                        outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Ls, outputRailData.DCRs,
                                                                                                        outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote
                                                                                                        );
                                        // Scaled by 1000 exactly as in the Buck voltage-mode path,
                                        // so both topologies give comparable iZ11 values.
                                        iZ11[k] = MAG * 1000.0; //convert kohms to ohms
                                        dTime[k] = MaxValue;
                                    }

                                    else
                                    {
                                        // The stored compensation values fill the same slots as in
                                        // the Buck unchecked call.
                                        MAG = transferFunc.LoadTransientApproxByOutputImpedanceVoltageMode(Logft, vinToUse, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc_init, Roc_init, Loc_init, Numc_init, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.Vref, outputRailData.LoadStepHigh, outputRailData.LoadStepSlewRate, outputRailData.LoadStepLow, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                                                        outputRailData.icPara.Amod,
                                                                                                        outputRailData.RfbTopActual,
                                                                                                        outputRailData.R3,
                                                                                                        outputRailData.C3,
                                                                                                        outputRailData.R2,
                                                                                                        outputRailData.C1,
                                                                                                        outputRailData.C2,
                                                                                                        outputRailData.icPara.OpAmpHFPole, bVoltModInjOnTop, TonMin, Vd, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope, outputRailData.Mode,
                                                                                                        outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                                                                                        outputRailData.icPara.CurrentSensingAmpRx,
                                                                                                        outputRailData.icPara.CurrentSensingAmpGm,
                                                                                                        outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                                                        outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                                                        outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                                                        outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                                                        outputRailData.icPara.ExcludeFBDividerGain,
                                                                                                        outputRailData.R1,
                                                                                                        outputRailData.icPara.HasInterCthpOnly,
                                                                                                        outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                                                        outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                                                        outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                                                        outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                                                        outputRailData.icPara.CompensatorHFPole,
                                                                                                        outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara,
                                                                                                        outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Ls, outputRailData.DCRs,
                                                                                                        outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote
                                                                                                        );
                                        iZ11[k] = MAG * 1000.0; //convert kohms to ohms
                                        dTime[k] = MaxValue;
                                    }


                                }
                                else
                                {
                                    // Unlike the Buck case, no frequency sweep runs before this
                                    // call. GainY3_forLoadTrans and AxisX3_forLoadTrans are passed
                                    // with whatever an earlier sweep last left in them.
                                    Logft = (Math.Pow(TimeBase, Ftarg) - 0.98 * TimeBase) * u;
                                    MaxValue = Logft * Meg;

                                    Tuple<double, double, double, double> loadTransientApprox = transferFunc.LoadTransientApproxByOutputImpedance(Logft, vinToUse, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc_init, Roc_init, Loc_init, Numc_init, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.Vref, outputRailData.LoadStepHigh, outputRailData.LoadStepSlewRate, outputRailData.LoadStepLow, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.IoToCalc, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                                                    outputRailData.icPara.Amod,
                                                                                                    outputRailData.RfbTopActual,
                                                                                                    outputRailData.R3,
                                                                                                    outputRailData.C3,
                                                                                                    outputRailData.R2,
                                                                                                    outputRailData.C1,
                                                                                                    outputRailData.C2,
                                                                                                    outputRailData.icPara.OpAmpHFPole, bVoltModInjOnTop, TonMin, Vd, outputRailData.icPara.IncludeNonIdealEASpecs, outputRailData.icPara.NonIdealEAAvol, outputRailData.icPara.NonIdealEAGBW, outputRailData.icPara.NonIdealEASlope, outputRailData.Mode,
                                                                                                    outputRailData.icPara.HasNoKcGainForStdDCRSensing, outputRailData.icPara.HasAthFixed, outputRailData.FixedAth, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave,
                                                                                                    LoopBW, GainY3_forLoadTrans, 100, AxisX3_forLoadTrans,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRx,
                                                                                                    outputRailData.icPara.CurrentSensingAmpGm,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                                                    outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                                                    outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                                                    outputRailData.icPara.ExcludeFBDividerGain,
                                                                                                    outputRailData.R1,
                                                                                                    outputRailData.icPara.HasInterCthpOnly,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                                                    outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                                                    outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                                                    outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                                                    outputRailData.icPara.CompensatorHFPole,
                                                                                                    outputRailData.intComponents.IntFBCup, outputRailData.intComponents.IntFBCbot, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2, outputRailData.icPara.CanDisableOtherRothForPara,
                                                                                                    outputRailData.Cobf, outputRailData.ESRbf, outputRailData.ESLbf, outputRailData.Numbf, outputRailData.Cocf, outputRailData.ESRcf, outputRailData.ESLcf, outputRailData.Numcf, outputRailData.Ls, outputRailData.DCRs,
                                                                                                    outputRailData.OutputLCFilterEnabled, outputRailData.OutputLCFilterSensingIsLocal, outputRailData.OutputLCFilterSensingIsRemote
                                                                                                    );
                                    //
                                    iZ11[k] = loadTransientApprox.Item1;
                                    dTime[k] = MaxValue;
                                    // As in the Buck case, these fields end up holding the k = 100
                                    // sample's values.
                                    Leq1 = loadTransientApprox.Item2;
                                    Leq2 = loadTransientApprox.Item3;
                                    Req = loadTransientApprox.Item4;

                                }
                            }
                        }
                        else if (outputRailData.Mode == "Boost")
                        {
                            //for voltage-mode/integratic/vramp para, we will need control and injection(diode + esrr) to output curve, because in boosting mode, there is always a componet numertor equals denominator term Vout+Seff*(Rs+ResrC1)*Dt. --- typically, that is mostly correct except those small inductance power train give occasional exceptions.
                            for (int k = 0; k <= (10 * StepCount); k++)
                            {
                                Ftarg = Convert.ToDouble(k) / 10.0;
                                // Same 0.98*TimeBase offset as the standalone Boost case, so early
                                // samples again fall before zero.
                                Logft = (Math.Pow(TimeBase, Ftarg) - 0.98 * TimeBase) * u;
                                MaxValue = Logft * Meg;

                                // The argument list is identical to the standalone Boost case,
                                // including the doubled RdsOnControl.
                                double loadTransientApprox = transferFunc.LoadTransientApproxByOutputImpedanceBoost(Logft, vinToUse, outputRailData.IoToCalc, outputRailData.NPh, outputRailData.OutputVol, outputRailData.SwitchingFreq, outputRailData.Lo, outputRailData.DCR, outputRailData.SenseRp, outputRailData.SenseRs, outputRailData.SenseC, outputRailData.icPara.SlopCompSlop, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc_init, Roc_init, Loc_init, Numc_init, outputRailData.icPara.Roth, outputRailData.icPara.Gm, outputRailData.Cthp, outputRailData.intComponents.IntCthp, outputRailData.Cth, outputRailData.intComponents.IntCth, outputRailData.Rth, outputRailData.intComponents.IntRth, outputRailData.RfbTopActual, outputRailData.RfbBotActual, outputRailData.CfbTopActual, outputRailData.CfbBotActual, outputRailData.Rsense, outputRailData.CurrentSensingConfigurationType, outputRailData.CompConfigurationType, outputRailData.icPara.CanDisableInterComp, outputRailData.icPara.HasInterComp, outputRailData.Ccomp, outputRailData.Ilim, outputRailData.icPara.Vith, outputRailData.icPara.IlimOfSlopeCompSlope, outputRailData.icPara.ControlType, outputRailData.icPara.CanDisableOtherGmForPara, outputRailData.NIc, outputRailData.icPara.Vref, outputRailData.LoadStepHigh, outputRailData.LoadStepSlewRate, outputRailData.LoadStepLow, outputRailData.icPara.CurrentSenseDCPathGainKc, outputRailData.SenseRsDC, outputRailData.SenseCDC, outputRailData.intComponents.UltraLowDCRSensingInternalRx, outputRailData.intComponents.UltraLowDCRSensingInternalCx, outputRailData.PartTopology, outputRailData.IoToCalc, RdsOnControl, RdsOnSync, outputRailData.icPara.IoutProgType, outputRailData.IlimRangeSelectedMaxValue, outputRailData.icPara.VoutProgType, outputRailData.icPara.RemoteSenseAmpR, bVoltModInjOnTop, TonMin, RdsOnControl, Vd, outputRailData.loopCompCtrl.icAbsMax.MaxVout, outputRailData.loopCompCtrl.icAbsMax.MinVin, outputRailData.icPara.VsenseMaxVsDutySlopeCondition, outputRailData.Slope, outputRailData.icPara.IsMasterSlave, outputRailData.NPhSlave, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara, outputRailData.icPara.CanDoUltraLowDCRSensing, outputRailData.icPara.CanDoUltraLowRsenseSensing, outputRailData.SenseRsDC2);

                                iZ11[k] = loadTransientApprox;
                                dTime[k] = MaxValue;
                            }
                        }
                        break;
                    // An unrecognised topology skips sampling. iZ11 and dTime stay zero, every
                    // dLCur time becomes 0, and the chart is built from a zero-length time span.
                    default:
                        break;
                }
                //restore the orginal bom components if there's any forced zero at the beginning.
                if (b_forceNumOfCapToZero)
                {
                    // Numb and Numc are not changed by this method, so these checks pick out
                    // exactly the banks that were zeroed. The flag alone would not be enough,
                    // because when only one bank was empty the other bank's live values must be
                    // left alone. Any return or exception between the zeroing and this block would
                    // leave the zeros on outputRailData.
                    if (outputRailData.Numb == 0)
                    {
                        outputRailData.Cob = Cob;
                        outputRailData.ESRb = Rob;
                        outputRailData.ESLb = Lob;
                    }
                    if (outputRailData.Numc == 0)
                    {
                        outputRailData.Coc = Coc;
                        outputRailData.ESRc = Roc;
                        outputRailData.ESLc = Loc;
                    }
                }
                //other variables

                double maxValOfImpedance, maxValOfTime;
                // temp1 is used below only as the sweep's time span.
                double temp1;
                // The last sample, k = 100, is taken as the settled deviation. The second half of
                // the curve is measured relative to it.
                maxValOfImpedance = iZ11[iPAXILEN - 1];
                // maxValOfTime starts as the last sample time. The ramp loop further down reuses
                // the same variable as scratch.
                maxValOfTime = dTime[iPAXILEN - 1];

                // temp1 is the sweep span, last time minus first, and it shifts both halves to the
                // right. In the voltage-mode trace dTime[0] = 0 and dTime[100] = T, so temp1 = T.
                temp1 = dTime[iPAXILEN - 1] - dTime[0];

                // Index 0 is an origin point at time 0 with zero deviation. Together with index 1
                // at time T, it draws a flat lead-in before the step.
                dLCur[0] = 0;
                dCur[0] = 0;

                for (int i = 0; i < iPAXILEN; i++)
                {
                    // The step-up half is dTime shifted by the span. With dTime running from 0 to
                    // T, it covers T to 2T.
                    dLCur[i + 1] = dTime[i] + temp1;
                    // The step-down half is shifted by the last time as well. In the same trace it
                    // covers 2T to 3T, so the two halves meet at 2T when the sweep starts at 0.
                    // With a negative first time, as in the offset paths, the halves overlap by
                    // that amount.
                    dLCur[i + 1 + iPAXILEN] = dTime[i] + maxValOfTime + temp1;
                    // The step-up deviation is stored negated, so a growing iZ11 plots as a
                    // downward excursion.
                    dCur[i + 1] = iZ11[i] * -1.0;
                    // The second half subtracts the settled value of the first half, so the step-down
                    // curve starts from where the step-up ended.
                    dCur[i + 1 + iPAXILEN] = iZ11[i] - maxValOfImpedance;
                }

                // The first sample of each half is pinned to zero deviation, whatever iZ11[0] and
                // iZ11[0]-maxValOfImpedance were.
                dCur[1] = 0;
                dCur[iPAXILEN + 1] = 0;

                // This loop builds the load-current trace over the same 203 time points. Example:
                // Il = 1, Ih = 5 and SlewRate = 2 per time unit. If dLCur[2]-dLCur[1] = 0.5, then
                // dVol[2] = 1+2*0.5 = 2; a following gap of 1 gives 4, and the next gap of 1 would
                // give 6, which is clamped to 5.
                for (int i = 0; i < (iPAXILEN * 2 + 1); i++)
                {
                    // Indices 0 and 1 start at Il. The rising ramp then covers indices 2..100.
                    // Index 101, the last step-up point, falls into the next branch and is set to
                    // Ih.
                    if (i == 0 || i == 1)
                        dVol[i] = Il;//the first drop to mininum due to ton-min, no matter in step up or step down
                    else if (i < (iPAXILEN))
                    {
                        // maxValOfTime is reused here as scratch for the ramp value. After this
                        // loop it no longer holds the last sample time.
                        maxValOfTime = dVol[i - 1] + SlewRate * (dLCur[i] - dLCur[i - 1]);
                        if (maxValOfTime < Ih) dVol[i] = maxValOfTime;
                        else dVol[i] = Ih;
                    }
                    else if (i == iPAXILEN || i == iPAXILEN + 1 || i == iPAXILEN + 2 || i == iPAXILEN + 3)
                        dVol[i] = Ih; //the up reaches maximum, and this is to prepare the down
                    else
                    {
                        // The falling ramp uses the same slew and is clamped at Il. Indices
                        // 101..104 are held at Ih first, so the fall begins at index 105 and
                        // measures each step against the previous dLCur time.
                        maxValOfTime = dVol[i - 1] - SlewRate * (dLCur[i] - dLCur[i - 1]);
                        if (maxValOfTime > Il)
                            dVol[i] = maxValOfTime;
                        else dVol[i] = Il;
                    }
                }

                // Both series use dLCur as x, giving 203 pairs each. lt2_V takes the deviation
                // values from dCur, and lt2_I takes the current ramp from dVol.
                for (int i = 0; i < dLCur.Count(); i++)
                {
                    lt2_V.Add(new KeyValuePair<double, double>(dLCur[i], dCur[i]));
                    lt2_I.Add(new KeyValuePair<double, double>(dLCur[i], dVol[i]));
                }


                //set chart range
                MINTIME = FindArrayMin(dLCur);
                // The time limits are the extremes of dLCur, which include the origin point at
                // time 0.
                MAXTIME = FindArrayMax(dLCur);
                // Both the current pair and the voltage pair of limits are taken from dCur, the
                // deviation curve. The dVol ramp does not set them.
                MINCURRENT = FindArrayMin(dCur);
                MAXCURRENT = FindArrayMax(dCur);
                MINVOLTAGE = FindArrayMin(dCur);
                MAXVOLTAGE = FindArrayMax(dCur);


                //save a copy for network data, this is needed for export to spreadsheet usage.
                TimeDataStepUpStepDownCopy = dLCur;
                // These fields receive the arrays built in this run, not duplicates. Time goes
                // with dLCur, the current copy with dVol and the voltage copy with dCur. Each run
                // allocates new arrays, so a later run replaces these references rather than
                // writing into arrays handed out earlier.
                CurrentDataStepUpStepDownCopy = dVol;
                VoltageDataStepUpStepDownCopy = dCur;

                //store the voltage dev and time

                outputRailData.DeltaVoLoadStep = Math.Round(Math.Abs(MINVOLTAGE), 1);
                // DeltaVoLoadStep is the magnitude of the lowest dCur value, rounded to one
                // decimal and written back to the rail. The percentage then scales it by m and
                // divides by OutputVol. Example: 30 with OutputVol = 1.2 gives 30*m/1.2*100 =
                // 2500*m before rounding for the text box.
                double DeltaVout = outputRailData.DeltaVoLoadStep * m / outputRailData.OutputVol * 100.0;
                tbVoStepPercent.Text = Math.Round(DeltaVout, 1).ToString();

                //use smart axis calc method.
                var VAxisMinMaxIntvItems = GetAxisMinMaxInterval(lt2_V, lt2_VFreeze, lt2_VImported, emptySeries, emptySeries, 4);
                // Each helper receives the live series, its freeze and imported counterparts, two
                // empty series and an interval count of 4. The voltage and current helpers return
                // min, max and major interval. The time helper, fed the deviation series, also
                // returns a minor interval.
                var IAxisMinMaxIntvItems = GetAxisMinMaxInterval(lt2_I, lt2_IFreeze, lt2_IImported, emptySeries, emptySeries, 4);
                var TAxisMinMaxIntvItems = GetXAxisMinMaxInterval(lt2_V, 4);

                //forcing a user config to remain at max value
                double vchartMax = 10000.0;
                // 10000 bounds the voltage axis on both sides. When either limit is clamped, the
                // interval is rebuilt as four equal parts of the clamped span.
                double vminSafeIntervals = 4.0;
                bool vbeyondMax = false;

                // Only the magnitude is tested. A minimum beyond 10000 in either direction becomes
                // -10000, and a maximum beyond it becomes +10000. Example: helper limits of -25000
                // and 300 give an axis of -10000 to 300 with interval (300+10000)/4 = 2575.
                if (Math.Abs(VAxisMinMaxIntvItems.Item1) > vchartMax)
                {
                    VMin_LT2 = -1.0 * vchartMax;
                    vbeyondMax = true;

                }
                else
                    VMin_LT2 = VAxisMinMaxIntvItems.Item1;

                if (Math.Abs(VAxisMinMaxIntvItems.Item2) > vchartMax)
                {
                    VMax_LT2 = 1.0 * vchartMax;
                    vbeyondMax = true;
                }
                else
                    VMax_LT2 = VAxisMinMaxIntvItems.Item2;

                //if the fixing bounding couse a conflicts, we reset the interval as well.
                if (vbeyondMax)
                {
                    // The helper's own interval belonged to the unclamped range, so it is replaced
                    // whenever either limit was clamped.
                    VInterval_LT2 = (VMax_LT2 - VMin_LT2) / vminSafeIntervals;
                }
                else
                    VInterval_LT2 = VAxisMinMaxIntvItems.Item3;


                //the I goes the same way.
                IMin_LT2 = IAxisMinMaxIntvItems.Item1;
                // The current and time axes are taken from their helpers unchanged, with no clamp.
                IMax_LT2 = IAxisMinMaxIntvItems.Item2;
                IInterval_LT2 = IAxisMinMaxIntvItems.Item3;

                TMin_LT2 = TAxisMinMaxIntvItems.Item1;
                TMax_LT2 = TAxisMinMaxIntvItems.Item2;
                TInterval_LT2 = TAxisMinMaxIntvItems.Item3;
                TMinorInterval_LT2 = TAxisMinMaxIntvItems.Item4;

                // Convert.ToString formats OutputVol with the current culture, so the decimal
                // separator in the title follows the system settings.
                string lt2_chart_title = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " (" + Convert.ToString(outputRailData.OutputVol) + "V) Load Transient";
                LoadTransientMethod2_VChart.Title = lt2_chart_title;
                // The copy fields reference the same list objects as lt2_V and lt2_I.
                lt2_VCopy = lt2_V;
                lt2_ICopy = lt2_I;
                // Called last, after every series list, copy, export array and axis field above
                // holds this run's values.
                LoadAllLoadTransientMethod2Series();
            }
        }
    }
}
