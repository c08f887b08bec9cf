/*
 * Recomputes one output rail's design values after an input changes, working through the fields of
 * this control and its icPara, circuitPara and intComponents objects in a fixed order.
 * UpdateOutputRailData first copies shared values from the list's first rail and clamps the
 * switching frequency. It then sets the current limit by its programming type, derives Vref and
 * the feedback divider, and limits the output voltage according to topology. Next it limits the
 * input-voltage thresholds and bias voltage, and finally hands the whole rail list to
 * circuitPara.UpdateCircuitPara. Two helper checks report whether capacitor data is incomplete or
 * wholly absent.
 */
using System;
using System.Linq;
using System.Collections.Generic;


namespace GalroNia
{
    public partial class OutputRailData : System.Windows.Controls.Control
    {
        #region Method
        /// <summary>
        /// TextBoxValueType names the input field the user just edited, or is null when no field
        /// triggered the update; several later branches recompute the bottom feedback resistor only
        /// for particular field names.
        /// </summary>
        public void UpdateOutputRailData(string TextBoxValueType, List<OutputRailData> outputRailDataList)
        {
            // Runs first so that a later rail already holds the first rail's input voltages and
            // frequency values before anything below clamps or calculates with them.
            LockAnyOtherRailParamsToFirstRailIfNecessary(outputRailDataList);

            // The culture name is only used further down, when VRUN is parsed as a number.
            string systemLanguage = System.Globalization.CultureInfo.CurrentCulture.Name;

            InitializeFcDesired();

            DerateCapacitances(CapacitorDeratingEnabled);

            // Frequency-setting types 5, 6 and 7 skip both the clamping and the
            // programmed-frequency calculation, so SwitchingFreq keeps whatever value it already
            // has.
            if (icPara.FreqSetType != 5 && icPara.FreqSetType != 6 && icPara.FreqSetType !=7)
            {
                //check if switching frequency is outside the absolute min and max
                if (SwitchingFreqDesired < AbsMinFrequency)
                { SwitchingFreqDesired = AbsMinFrequency; }
                else if (SwitchingFreqDesired > AbsMaxFrequency)
                { SwitchingFreqDesired = AbsMaxFrequency; }

                // The programmed frequency is rounded to a whole number of hertz.
                SwitchingFreq = Math.Round(circuitPara.CalcSwitchingFrequencyProgrammed(Vfreq, Rfreq, NomVin, OutputVol, Vvon, Vb, Rfreq2, SwitchingFreqDesired), 0);

                // When the programmed frequency still falls outside the limits, it is clamped and
                // the desired value follows it. Rfreq, Vfreq and Rfreq2 are then back-solved to
                // two decimals so that the components match the clamped frequency. Rfreq is
                // computed with the old Rfreq2, and Rfreq2 is then computed with the new Rfreq.
                if (SwitchingFreq < AbsMinFrequency || SwitchingFreq > AbsMaxFrequency)
                {
                    if (SwitchingFreq < AbsMinFrequency)
                    { SwitchingFreq = AbsMinFrequency; }
                    else if (SwitchingFreq > AbsMaxFrequency)
                    { SwitchingFreq = AbsMaxFrequency; }

                    SwitchingFreqDesired = SwitchingFreq;
                    Rfreq = Math.Round(circuitPara.CalcSuggestRfreq(SwitchingFreqDesired, NomVin, OutputVol, Vvon, Vb, Rfreq2, Rfreq), 2);

                    Vfreq = Math.Round(circuitPara.CalcSuggestVfreq(SwitchingFreqDesired), 2);

                    Rfreq2 = Math.Round(circuitPara.CalcSuggestRfreq2(SwitchingFreqDesired, NomVin, OutputVol, Vvon, Vb, Rfreq2, Rfreq), 2);
                }
            }

            // The Vsense-max selection list is refreshed before the programming type is read
            // below.
            UpdateVsenseMaxSelectionList(null);

            // The part's information is reloaded into this rail only when the slope-compensation
            // slope depends on the current-sensing configuration.
            if (SlopeCompSlopeDependsOnCurrentSensingConfigurationType)
                icPara.GetPartInfo(PartName, this);

            string VsenseMaxProgType = GetVsenseMaxProgType();

                
            // An unrecognised programming-type string matches no case, so Ilim keeps the value it
            // held on entry.
            switch (VsenseMaxProgType)
           {
                #region current programmed
                case "InternalIlim":
                    Ilim = intComponents.IntIlim;

                    if (icPara.HasAthFixed)
                    {
                        FixedAth = GetFixedAthValue();

                        // Vith is Ilim divided by the fixed value; for example, Ilim 10 with
                        // FixedAth 20 gives Vith 0.5. With FixedAth equal to 0, the double
                        // division yields infinity or NaN rather than throwing.
                        icPara.Vith = Ilim / FixedAth;
                    }
                    break;
                case "VRNG":
                    // In both VRNG cases Ilim is derived from VRNG. The internal variant first
                    // overwrites VRNG with the part's internal value.
                    Ilim = circuitPara.CalcVsenseMaxProgByVRNG(VRNG);
                    break;
                case "InternalVRNG":
                    VRNG = intComponents.IntVRNG;
                    Ilim = circuitPara.CalcVsenseMaxProgByVRNG(VRNG);
                    break;
                case "Slope":
                    double VPullUp_SlopeComp = icPara.VsenseMaxVsDutySlopeCondition;
                    // Ilim is derived from the slope pin at the slope-comparison pull-up voltage,
                    // using operating point, stage-1 switch resistances, configuration, forward
                    // voltage, NPh, inductance and the switching frequency already settled above.
                    double Ilim_SlopeComp = circuitPara.CalcVsenseProgBySlopePinBoost(VPullUp_SlopeComp, Slope, NomVin, OutputVol, OutputCur, lossEstimateCtrl.RdsControlStage1, lossEstimateCtrl.RdsSyncStage1, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, SwitchingFreq);
                    Ilim = Ilim_SlopeComp;
                    break;
                case "ILIM":
                    if (icPara.HasAthFixed)
                    {
                        FixedAth = GetFixedAthValue();
                        // Vith here uses the Ilim held on entry, because the RLIM recalculation
                        // further down runs after this line.
                        icPara.Vith = Ilim / FixedAth;
                        // User will select the Slopec Comp Slope and Ilim.
                        // The RLIM, SlopeCompSlope, and Ilim need to be self consistent as they are all derived from similar parameters (from the RLIM graph)
                        if (IlimRangeSelectedMaxValue != 0) // most parts do not need this
                            icPara.IlimOfSlopeCompSlope = IlimRangeSelectedMaxValue;
                    }
                    if (HasRLIM)
                    {
                        // With an RLIM pin, Ilim is computed from the resistor and its current,
                        // offset and constant, and rounded to four decimals.
                        Ilim = Math.Round(circuitPara.CalcILIMForRLIM(RLIM, RLIMCurrent, RLIMSetOffset, RLIMSetConstant),4);
                    }
                    break;
                    #endregion
            }
            #region non current programmed

            if (icPara.HasSelectableGm)
            {
                // The selected value is copied into icPara, rounded to seven decimals.
                icPara.Gm = Math.Round(Gm, 7);
            }

            // Only types 1, 2, 4 and 5 set Vref here; any other programming type leaves
            // icPara.Vref unchanged.
            switch (icPara.VoutProgType)
            {

                case 1://1:Rset only
                    // Vref is derived from the bottom resistor and the programming current,
                    // rounded to two decimals.
                    icPara.Vref = Math.Round(circuitPara.CalcVrefForRsetChange(RfbBotActual, icPara.IsetForVoutProg),2); break;

                case 2://2:divider only
                    // Vref is derived from the requested output voltage and the divider selection,
                    // rounded to three decimals.
                    icPara.Vref = Math.Round(circuitPara.CalcVrefForProgrammingVout(OutputVol, DividerSelection, icPara.VoutProgType), 3); break;

                case 4://4:Vadj
                    // Vref is the entered value divided by the scale factor; for example, VrefIn
                    // 1.2 with factor 2 gives Vref 0.6.
                    icPara.Vref = VrefIn / icPara.VoutToVrefScaleFactor; break;

                case 5://Remote sense                
                    // For remote sense, the output voltage that the current divider and VrefIn
                    // would give is checked against a window before Vref is accepted.
                    double VrefCalc = circuitPara.CalcOutputVoltageActual(RfbTopActual, VrefIn, RfbBotActual, icPara.VoutProgType, icPara.RemoteSenseAmpR);

                    // The ceiling is the lower of AbsMaxVout and MinVin; for example, AbsMaxVout
                    // 15 with MinVin 12 gives a ceiling of 12 V.
                    double AbsMaxVout_new = Math.Min(AbsMaxVout, MinVin);
                    double AbsMinVout_new = AbsMinVout;

                    if (VrefCalc > AbsMaxVout_new)
                    {

                        // Vref is back-solved for the ceiling and written to both icPara.Vref and
                        // VrefIn, so the entered value reflects the clamp.
                        double newVref = circuitPara.CalcVrefForDesiredOutputVoltage(RfbTopActual, AbsMaxVout_new, RfbBotActual, icPara.VoutProgType);
                        icPara.Vref = newVref;
                        VrefIn = newVref;
                    }
                    else if (VrefCalc < AbsMinVout_new)
                    {
                        // The floor case mirrors the ceiling case, back-solving Vref for
                        // AbsMinVout.
                        double newVref = circuitPara.CalcVrefForDesiredOutputVoltage(RfbTopActual, AbsMinVout_new, RfbBotActual, icPara.VoutProgType);
                        icPara.Vref = newVref;
                        VrefIn = newVref;
                    }
                    else
                        icPara.Vref = VrefIn;

                    break;
            }
            #endregion

            #region resistor dividers

            /*************   Resistor Dividers *************/

            if (icPara.HasInterRfbTop && !icPara.HasInterRfbBot)
            {
                // With an internal top resistor alone, the equivalent value is taken with a count
                // of 1 when the resistor can float, or with NPh otherwise.
                if (intComponents.CanFloatIntFBRup) // equiv res is straight rfbTop value
                    RfbTopActual = circuitPara.CalcRfbInternalEquiv(intComponents.IntFBRup, 1);
                else
                    RfbTopActual = circuitPara.CalcRfbInternalEquiv(intComponents.IntFBRup, NPh);
            }

            else if (icPara.HasInterRfbTop && icPara.HasInterRfbBot)
            {
                // With both divider resistors internal, the part's values are used directly, and
                // any user values are overwritten.
                RfbTopActual = intComponents.IntFBRup;
                RfbBotActual = intComponents.IntFBRbot;
            }

            else if (icPara.HasInterRfbBot && !icPara.HasInterRfbTop)
            {
                // Only the bottom resistor is internal here, so the top resistor keeps its current
                // value.
                RfbBotActual = intComponents.IntFBRbot;
            }

            /*** VOUT divider selection logic ***/
            if (icPara.VoutProgType == 2)
            {

                // For divider-programmed output, the low range is allowed only up to the part's
                // maximum low-range output voltage; anything above it needs the high range.
                bool VoutIsOverThreshold = false;
                double Vout_MaxThresholdLowRange = icPara.PSMVoutMaxForDividerRangeLow;

                if (OutputVol > Vout_MaxThresholdLowRange)
                    VoutIsOverThreshold = true;

            
                if (DividerSelection != null) // Field for design input
                {
                    // Entries 0 and 1 of this list are the low-range top and bottom resistors, and
                    // entries 2 and 3 are the high-range ones.
                    List<double> ResistorDividerList_Defined = circuitPara.GetDividerSelectionsAsList();

                    if (VoutIsOverThreshold)
                    {
                        // A low-range selection is promoted to the high range when Vout is above
                        // the threshold. A high-range selection over the threshold matches neither
                        // branch, so the resistors are not reassigned.
                        if (DividerSelection == "LOW_RANGE")
                        {
                            RfbTopActual = ResistorDividerList_Defined[2];
                            RfbBotActual = ResistorDividerList_Defined[3];
                            DividerSelection = "HIGH_RANGE";
                        }
                    }
                    else
                    {
                        // Below the threshold the user's range choice is kept, and only the
                        // matching resistor pair is loaded.
                        if (DividerSelection == "LOW_RANGE")
                        {
                            RfbTopActual = ResistorDividerList_Defined[0];
                            RfbBotActual = ResistorDividerList_Defined[1];
                        }
                        else if (DividerSelection == "HIGH_RANGE")
                        {
                            RfbTopActual = ResistorDividerList_Defined[2];
                            RfbBotActual = ResistorDividerList_Defined[3];
                        }
                    }
                }
                else
                {
                    // With no selection made yet, the range is chosen from the threshold and then
                    // recorded in DividerSelection.
                    List<double> ResistorDividerList_Defined = circuitPara.GetDividerSelectionsAsList();

                    if (VoutIsOverThreshold)
                    {
                        RfbTopActual = ResistorDividerList_Defined[2];
                        RfbBotActual = ResistorDividerList_Defined[3];
                        DividerSelection = "HIGH_RANGE";
                    }
                    else
                    {
                        RfbTopActual = ResistorDividerList_Defined[0];
                        RfbBotActual = ResistorDividerList_Defined[1];
                        DividerSelection = "LOW_RANGE";
                    }
                }
            }
            #endregion

            #region resistor dividers user inputs based

            // User-edit path, skipped for remote sense and for edits to the bottom resistor
            // itself, so that a typed bottom value is not overwritten.
            if (TextBoxValueType != "ActualFeedbackResBot" && TextBoxValueType != null && icPara.VoutProgType != 5) ////programming vout types below: 1: Rset only, 4: Vadj, 2: divider only
            {
                if (TextBoxValueType != "ActualFeedbackResTop" && TextBoxValueType != null && icPara.VoutProgType != 5
                    && (icPara.HasInterRfbBot && !icPara.HasInterRfbTop))
                {
                    // When only the bottom resistor is internal and the edited field is not the
                    // top resistor, the bottom resistor is recomputed from the requested Vout,
                    // Vref and the top resistor.
                    RfbBotActual = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                }
                else if (TextBoxValueType == "ActualFeedbackResTop" && TextBoxValueType != null  && icPara.VoutProgType != 5
                    && ((!icPara.HasInterRfbBot && !icPara.HasInterRfbTop) ))
                {
                    // When the user edits the top resistor and neither resistor is internal, the
                    // bottom resistor is recomputed to hold Vout. A zero top resistor skips the
                    // recalculation.
                    if (RfbTopActual != 0)
                    {
                        RfbBotActual = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                    }
                }
            }

            // OutputVol is recomputed from the final divider and Vref, so from here on it reflects
            // the resistor values rather than the value the user requested.
            OutputVol = circuitPara.CalcOutputVoltageActual(RfbTopActual, icPara.Vref, RfbBotActual, icPara.VoutProgType, icPara.RemoteSenseAmpR);

            // Runs after OutputVol is refreshed and before the Buck-Boost branch below reads Mode.
            CheckOperatingModeForBuckBoost();

            #endregion
            #region 
            // Divider-range and remote-sense programming were limited above, so only the other
            // programming types pass through this topology-based output-voltage check.
            if (icPara.VoutProgType != 2 && icPara.VoutProgType != 5)
            {
                //Check if Vout is outside the abs min and max, if so set Vout to abs min or max

                bool ResistorDividerSweepOnly = false;
                double ExtremeVoutSweepVin = MinVin;

                // A topology string other than the three cases leaves the divider and OutputVol as
                // computed above.
                switch (PartTopology)
                {
                    case "Buck":
                        ExtremeVoutSweepVin = MinVin;

                        // A buck output cannot exceed its lowest input. In that case the divider
                        // is re-targeted just below MinVin and the input used for calculation
                        // becomes MinVin.
                        ResistorDividerSweepOnly = (OutputVol > ExtremeVoutSweepVin);

                        if (ResistorDividerSweepOnly)
                        {
                            // Example: with MinVin 5 the divider is re-solved for 4.95 V.
                            RfbBotActual = circuitPara.CalcRfbBotSuggest(0.99 * ExtremeVoutSweepVin, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                        }
                        else if (OutputVol < AbsMinVout)
                            RfbBotActual = circuitPara.CalcRfbBotSuggest(AbsMinVout, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                        else if (OutputVol > AbsMaxVout)
                        {
                            double MinVin_new = MinVin;
                            MinVin_new = MinVin;
                            // Above AbsMaxVout the target is MinVin when Vout has reached it, and
                            // AbsMaxVout otherwise.
                            if (OutputVol >= MinVin_new)
                                RfbBotActual = circuitPara.CalcRfbBotSuggest(MinVin_new, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                            else
                                RfbBotActual = circuitPara.CalcRfbBotSuggest(AbsMaxVout, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                        }
                        else if (TextBoxValueType == "ActualFeedbackResTop")
                        {
                            // After a top-resistor edit, the bottom resistor is re-solved so that
                            // OutputVol stays where it was; a zero top resistor skips this.
                            if (RfbTopActual != 0)
                            {
                                RfbBotActual = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                            }
                        }
                        else if (TextBoxValueType == "VrefForDesign" && icPara.IsVrefAdjustable == true)
                        {
                            // After an adjustable-Vref edit, the bottom resistor is re-solved to
                            // keep OutputVol with the new Vref.
                            if (RfbTopActual != 0)
                            {
                                RfbBotActual = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                            }
                        }

                        // The output voltage is re-derived from whatever divider now stands,
                        // rounded to two decimals.
                        OutputVol = Math.Round(circuitPara.CalcOutputVoltageActual(RfbTopActual, icPara.Vref, RfbBotActual, icPara.VoutProgType, icPara.RemoteSenseAmpR), 2);

                        if (ResistorDividerSweepOnly == true)
                            VinToCalc = MinVin;

                        break;

                    case "Boost":
                        ExtremeVoutSweepVin = MaxVin;

                        // A boost output must sit above its input. When Vout is below MinVin, the
                        // divider is re-targeted just above MaxVin instead.
                        ResistorDividerSweepOnly = (OutputVol < MinVin);

                        if (ResistorDividerSweepOnly)
                        {
                            // Example: with MaxVin 12 the divider is re-solved for 12.12 V.
                            RfbBotActual = circuitPara.CalcRfbBotSuggest(1.01 * ExtremeVoutSweepVin, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                        }
                        else if (OutputVol < AbsMinVout)
                            RfbBotActual = circuitPara.CalcRfbBotSuggest(AbsMinVout, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                        else if (OutputVol > AbsMaxVout)
                        {
                            double MinVin_new = MinVin;
                            MinVin_new = MaxVin;
                            // For boost, the comparison point above AbsMaxVout is MaxVin rather
                            // than MinVin.
                            if (OutputVol >= MinVin_new)
                                RfbBotActual = circuitPara.CalcRfbBotSuggest(MinVin_new, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                            else
                                RfbBotActual = circuitPara.CalcRfbBotSuggest(AbsMaxVout, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                        }
                        else if (TextBoxValueType == "ActualFeedbackResTop")
                        {
                            if (RfbTopActual != 0)
                            {
                                // In this topology a top-resistor edit re-solves the bottom
                                // resistor only when both divider resistors are internal.
                                if (icPara.HasInterRfbBot && icPara.HasInterRfbTop)
                                    RfbBotActual = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                            }
                        }
                        else if (TextBoxValueType == "VrefForDesign" && icPara.IsVrefAdjustable == true)
                        {
                            if (RfbTopActual != 0)
                            {
                                RfbBotActual = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                            }
                        }
                        OutputVol = Math.Round(circuitPara.CalcOutputVoltageActual(RfbTopActual, icPara.Vref, RfbBotActual, icPara.VoutProgType, icPara.RemoteSenseAmpR),2);

                        if (ResistorDividerSweepOnly == true)
                            VinToCalc = MinVin;

                        break;
                    case "Buck-Boost":
                        // Buck-Boost uses the Mode set by CheckOperatingModeForBuckBoost above. A
                        // Mode other than "Buck" or "Boost" changes nothing here.
                        if (Mode == "Buck")
                        {
                            // In buck mode the ceiling is NomVin rather than MinVin; for example,
                            // NomVin 12 re-targets the divider at 11.88 V.
                            ExtremeVoutSweepVin = NomVin;

                            ResistorDividerSweepOnly = (OutputVol > ExtremeVoutSweepVin);

                            if (ResistorDividerSweepOnly)
                            {
                                RfbBotActual = circuitPara.CalcRfbBotSuggest(0.99 * ExtremeVoutSweepVin, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);

                            }
                            else if (OutputVol < AbsMinVout)
                                RfbBotActual = circuitPara.CalcRfbBotSuggest(AbsMinVout, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                            else if (OutputVol > AbsMaxVout)
                            {
                                // The AbsMaxVout branch here compares against MinVin, even though
                                // the sweep check above uses NomVin.
                                double MinVin_new = MinVin;
                                if (OutputVol >= MinVin_new)
                                    RfbBotActual = circuitPara.CalcRfbBotSuggest(MinVin_new, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                                else
                                    RfbBotActual = circuitPara.CalcRfbBotSuggest(AbsMaxVout, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                            }
                            else if (TextBoxValueType == "ActualFeedbackResTop")
                            {
                                if (RfbTopActual != 0)
                                {
                                    RfbBotActual = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                                }
                            }
                            else if (TextBoxValueType == "VrefForDesign" && icPara.IsVrefAdjustable == true)
                            {
                                if (RfbTopActual != 0)
                                {
                                    RfbBotActual = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                                }
                            }
                        OutputVol = Math.Round(circuitPara.CalcOutputVoltageActual(RfbTopActual, icPara.Vref, RfbBotActual, icPara.VoutProgType, icPara.RemoteSenseAmpR),2);

                            // A buck-mode sweep calculates at NomVin, whereas the plain Buck
                            // topology uses MinVin.
                            if (ResistorDividerSweepOnly == true)
                                VinToCalc = NomVin;

                        }
                        else if (Mode == "Boost") //minvin = nomvin assuming part is never boost-only at min vin
                        {
                            // In boost mode the sweep test still compares against MinVin, but the
                            // re-target value is 1.01 times MaxVin.
                            ExtremeVoutSweepVin = MaxVin;

                            ResistorDividerSweepOnly = (OutputVol < MinVin);
                            if (ResistorDividerSweepOnly)
                            {
                                RfbBotActual = circuitPara.CalcRfbBotSuggest(1.01 * ExtremeVoutSweepVin, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);

                        }
                        else if (OutputVol < AbsMinVout)
                                RfbBotActual = circuitPara.CalcRfbBotSuggest(AbsMinVout, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                            else if (OutputVol > AbsMaxVout)
                            {
                                double MinVin_new = MinVin;
                                MinVin_new = MaxVin;
                                // As in the Boost topology, MaxVin is the comparison point once
                                // Vout exceeds AbsMaxVout.
                                if (OutputVol >= MinVin_new)
                                    RfbBotActual = circuitPara.CalcRfbBotSuggest(MinVin_new, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                                else
                                    RfbBotActual = circuitPara.CalcRfbBotSuggest(AbsMaxVout, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                            }
                            else if (TextBoxValueType == "ActualFeedbackResTop")
                            {
                                if (RfbTopActual != 0)
                                {
                                    RfbBotActual = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                                }
                            }
                            else if (TextBoxValueType == "VrefForDesign" && icPara.IsVrefAdjustable == true)
                            {
                                if (RfbTopActual != 0)
                                {
                                    RfbBotActual = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                                }
                            }
                            OutputVol = Math.Round(circuitPara.CalcOutputVoltageActual(RfbTopActual, icPara.Vref, RfbBotActual, icPara.VoutProgType, icPara.RemoteSenseAmpR),2);

                            // A boost-mode sweep calculates at MinVin.
                            if (ResistorDividerSweepOnly == true)
                                VinToCalc = MinVin;

                        }

                        break;
                }
            }
            
            #endregion

            #region VIN_UVLO

            //UVLOR is constrained to the limits (VRun min/max) as applicable,
            //if the input is a numeric value but is out of spec limits, it's limited to RunMin or Runmax,
            //the string literals "Float" or "FLOAT" or "float" are also accepted.
            if (VRUN != null)
            {
                // VRUN is held as text, and the number is parsed with the current culture before
                // it is checked against the part's run-pin limits.
                double uvlorLimitMin = icPara.VRunMin;
                double uvlorLimitMax = icPara.VRunMax;
                var numberResult = CheckIfNumAndReturnManyConsiderCulture(VRUN, systemLanguage);

                // Any of the three spellings is normalised to "FLOAT" and skips the numeric
                // limits.
                if (VRUN == "Float" || VRUN == "FLOAT" || VRUN == "float")
                    VRUN = "FLOAT";
                else if (numberResult.Item2 < uvlorLimitMin)
                {
                    // Convert.ToString formats with the current culture, so a limit of 1.5 becomes
                    // "1,5" under a comma-decimal culture, matching the culture-aware parse above.
                    VRUN = Convert.ToString(uvlorLimitMin);
                }
                else if (numberResult.Item2 > uvlorLimitMax)
                {
                    VRUN = Convert.ToString(uvlorLimitMax);
                }
            }

            // The start-up, shutdown and both over-voltage thresholds are each clamped into
            // [MinVin, MaxVin]; for example, with MinVin 4.5, a start-up value of 3 becomes 4.5.
            if (VinStartUp < MinVin)
                VinStartUp = MinVin;
            else if (VinStartUp > MaxVin)
                VinStartUp = MaxVin;

            if (VSD_Desired < MinVin)
                VSD_Desired = MinVin;
            else if (VSD_Desired > MaxVin)
                VSD_Desired = MaxVin;

            if (VOV_Latch_Desired < MinVin)
                VOV_Latch_Desired = MinVin;
            else if (VOV_Latch_Desired > MaxVin)
                VOV_Latch_Desired = MaxVin;


            if (VOV_NonLatch_Desired < MinVin)
                VOV_NonLatch_Desired = MinVin;
            else if (VOV_NonLatch_Desired > MaxVin)
                VOV_NonLatch_Desired = MaxVin;
            #endregion

            #region Vbias

            // Only loss model type 1 adjusts Vbias. Without an external supply it follows NomVin;
            // with one, the user value is clamped to the part's bias limits.
            if (icPara.LossModelType == 1)
            {
                if (!hasExtvcc)
                {
                    Vbias = NomVin;
                }
                else
                {
                    var VBiasMinLimit = icPara.VbiasMin;
                    var VBiasMaxLimit = icPara.VbiasMax;

                    if (Vbias < VBiasMinLimit)
                        Vbias = VBiasMinLimit;
                    else if (Vbias > VBiasMaxLimit)
                        Vbias = VBiasMaxLimit;
                }
            }
            #endregion

            // When the slope-compensation point is the edited field, the current Ilim is recorded
            // as its reference. Every entry from index 0 to 100 inclusive (101 entries) gets the
            // same slope, giving a flat curve. The collection must hold at least 101 entries, or
            // indexing throws.
            if(TextBoxValueType == "SlopeCompSlopePointForDesign")
            {
                icPara.IlimOfSlopeCompSlope = Ilim;
                for (int ii = 0; ii <= 100; ii++)
                {
                    icPara.SlopCompSlop[ii] = SlopeCompSlopePointForDesign;
                }
            }

            // These two calls run last, after every rail value above has settled; the circuit
            // update receives the whole rail list.
            UpdateNIc();

            circuitPara.UpdateCircuitPara(PartTopology, outputRailDataList);

            for (int ii = 0; ii < outputRailDataList.Count(); ii++)
            {
                if (outputRailDataList.Count() > 1)
                {
                    outputRailDataList[ii].circuitPara.IinRMS = outputRailDataList[1].circuitPara.IinRMS;
                    outputRailDataList[ii].circuitPara.IinRMSAtVinMax = outputRailDataList[1].circuitPara.IinRMSAtVinMax;
                }

            }
        }

        /// <summary>
        /// With multi rail the other rails take the shared parameters of the first rail.
        /// </summary>
        /// <param name="outputRailDataList"></param>
        private void LockAnyOtherRailParamsToFirstRailIfNecessary(List<OutputRailData> outputRailDataList)
        {
            // Rails numbered above 1 copy the shared values from the list's first entry, so the
            // list must not be empty. The first rail keeps its own values.
            if (RailNumber > 1)
            {
                // Ilim is shared only when the rails use a combined current-limit pin.
                if (HasCombinedIlimPin)
                    Ilim = outputRailDataList[0].Ilim;
                Vbias = outputRailDataList[0].Vbias;
                icPara.Vdr = outputRailDataList[0].icPara.Vdr;

                SwitchingFreq = outputRailDataList[0].SwitchingFreq;
                Rfreq = outputRailDataList[0].Rfreq;
                Rfreq2 = outputRailDataList[0].Rfreq2;
                Vfreq = outputRailDataList[0].Vfreq;

                double firstRailVinD = outputRailDataList[0].VinD;
                double firstRailMinVin = outputRailDataList[0].MinVin;
                // A first-rail VinD of 0 falls back to that rail's MinVin; for example, VinD 0
                // with MinVin 4.5 gives VinD 4.5.
                if (firstRailVinD == 0)
                    firstRailVinD = firstRailMinVin;
                VinD = firstRailVinD;

                MinVin = outputRailDataList[0].MinVin;
                NomVin = outputRailDataList[0].NomVin;
                MaxVin = outputRailDataList[0].MaxVin;
            }
        }

        /// <summary>
        /// Returns true when any one of the four values is exactly zero, meaning the bias-dependent
        /// capacitance data cannot be used.
        /// </summary>
        public bool CheckIfCapInfoMissing(double C_NoBias, double C_HalfBias, double C_FullBias, double Vrating)
        {
            bool CapInfoMissing = false;
            if (C_NoBias == 0 || C_HalfBias == 0 || C_FullBias == 0 || Vrating == 0)
            {
                CapInfoMissing = true;
            }
            return CapInfoMissing;
        }

        /// <summary>
        /// Returns true only when all six fields are empty or zero; any single filled-in field
        /// makes it false.
        /// </summary>
        public bool CheckIfAllUserEnteredCapInfoMissing(double C_NoBias, double C_Now, string Manufacturer, string PartNumber, double ESL, double ESR)
        {
            bool CapInfoMissing = false;
            if (C_NoBias == 0 && C_Now == 0 && Manufacturer == "" && PartNumber == "" && ESL == 0 && ESR ==0)
            {
                CapInfoMissing = true;
            }
            return CapInfoMissing;
        }
        #endregion
    }
}
