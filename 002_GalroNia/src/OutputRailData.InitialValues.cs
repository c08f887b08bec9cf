/*
 * Sets up the starting values of an output-rail design. It copies internal-component values into
 * the rail when the IC parameters say those parts are built in. It fills any field still at zero
 * with a suggestion from circuitPara, snapping resistors to a fixed table of standard values. It
 * also builds the list of current-limit choices and snaps Ilim to one of them. All methods share
 * the partial class's fields plus icPara, intComponents and circuitPara, and most treat zero as
 * "not set yet". Several read what others write (InitializeCurrentSense needs Lo and DCR, and
 * InitializeFcDesired needs VinD and Lo), so those inputs should be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;
using System.Globalization;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls;

namespace GalroNia
{
    public partial class OutputRailData : Control
    {
        /// <summary>
        /// Overwrites rail values with the IC's internal-component values, one group at a time,
        /// wherever the icPara flags say that part is internal. User-entered values in those groups
        /// are replaced without checking.
        /// </summary>
        private void MergeInternalComponent()
        {
            if (icPara.HasInterInductor)
            {
                Lo = intComponents.IntLo;
                DCR = intComponents.IntDCR;
            }
            // CurrentSensingType picks which internal sense parts to copy, and the same number is
            // written to CurrentSensingConfigurationType. Types 0 and 2 copy the sense RC network
            // (type 2 also copies the DC-path parts), while types 1 and 3 copy only the sense
            // resistor. Any other value changes nothing.
            if (icPara.HasInterCurrentSensing)
            {
                switch (Convert.ToInt16(intComponents.CurrentSensingType))
                {
                    case 0:
                        SenseC = intComponents.IntSenseC;
                        SenseRp = intComponents.IntSenseRp;
                        SenseRs = intComponents.IntSenseRs;
                        CurrentSensingConfigurationType = 0;
                        break;
                    case 1:
                        Rsense = intComponents.IntCurrentSenseR;
                        CurrentSensingConfigurationType = 1;
                        break;
                    case 2:
                        SenseC = intComponents.IntSenseC;
                        SenseRp = intComponents.IntSenseRp;
                        SenseRs = intComponents.IntSenseRs;
                        SenseRsDC = intComponents.IntSenseRsDC;
                        SenseCDC = intComponents.IntSenseCDC;
                        CurrentSensingConfigurationType = 2;//there is no such thing of no Rp for Baseline with DCR sensing mode
                        break;
                    case 3:
                        Rsense = intComponents.IntCurrentSenseR;
                        CurrentSensingConfigurationType = 3;
                        break;
                }
            }
            // VsenseMaxProgType is compared through its string form, so these branches match only
            // on exact, case-sensitive text.
            if (icPara.VsenseMaxProgType.ToString() == "InternalVRNG")                
                VRNG = intComponents.IntVRNG;            

            // In VRNG mode the internal VRNG is used only for multiphase designs with asymmetrical
            // phases. A single-phase rail keeps its own VRNG.
            if (icPara.VsenseMaxProgType.ToString() == "VRNG" &&
                NPh > 1 &&
                icPara.HasAsymmetricalPhases)
            {
                VRNG = intComponents.IntVRNG;  
            }

            if (icPara.VsenseMaxProgType.ToString() == "InternalIlim")                    
                Ilim = intComponents.IntIlim;            

            // The internal switching frequency is a default only: a nonzero SwitchingFreq already
            // on the rail is kept.
            if (icPara.HasInterFreqSetting && SwitchingFreq == 0)
            {
                SwitchingFreq = intComponents.IntFs;
            }

            if (icPara.HasInterVvonFixed)
            {
                Vvon = OutputVol;
            }

            //Compensation
            double intRth = Rth;
            double intCth = Cth;
            double intCthp = Cthp;
            // This block decides which transconductance and output resistance go into icPara.
            // CompConfigurationType 0 restores GmOriginal and RothOriginal. Type 1 takes the
            // internal-compensation variants when the part has different ones. When internal
            // compensation cannot be disabled, the type is forced to 1.
            if (icPara.HasInterComp)
            {
                if (icPara.CanDisableInterComp)
                {
                    if (CompConfigurationType == 0)
                    {
                        intRth = Rth;
                        intCth = Cth;
                        intCthp = Cthp;
                        if (icPara.HasDifferentGmForIntComp)
                            Gm = GmOriginal;

                        // icPara.Gm is reset to GmOriginal even when the rail's own Gm is left
                        // alone, because HasDifferentGmForIntComp is false.
                        icPara.Gm = GmOriginal;

                        if (icPara.HasDifferentRothForIntComp)                        
                            icPara.Roth = RothOriginal;
                        
                    }
                    else if (CompConfigurationType == 1)
                    {
                        intRth = intComponents.IntRth;
                        intCth = intComponents.IntCth;
                        intCthp = intComponents.IntCthp;

                        if (icPara.HasDifferentGmForIntComp)
                        {
                            Gm = GmForIntComp;
                            icPara.Gm = GmForIntComp;
                        }
                        else
                        {
                            Gm = GmOriginal;
                            icPara.Gm = Gm;
                        }

                        if (icPara.HasDifferentRothForIntComp)
                        {
                            icPara.Roth = RothForIntComp;
                        }
                        else
                        {
                            icPara.Roth = RothOriginal;
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    CompConfigurationType = 1;
                    intRth = intComponents.IntRth;
                    intCth = intComponents.IntCth;
                    // When internal compensation is mandatory, Ccomp is added on top of the
                    // internal Cthp value.
                    intCthp = intComponents.IntCthp + Ccomp;
                    if (icPara.HasDifferentGmForIntComp)
                    {
                        Gm = GmForIntComp;
                        icPara.Gm = GmForIntComp;
                    }
                    else
                    {
                        Gm = GmOriginal;
                        icPara.Gm = Gm;
                    }
                    if (icPara.HasDifferentRothForIntComp)
                        icPara.Roth = RothForIntComp;
                    else
                        icPara.Roth = RothOriginal;


                }
            }
            else
            {
                intRth = Rth;
                intCth = Cth;
                intCthp = Cthp;
            }   
         
            //Feedback Resistors
            if (icPara.HasInterRfbTop && !icPara.HasInterRfbBot)
            {
                // With only the top feedback resistor internal, its equivalent value comes from
                // CalcRfbInternalEquiv. The second argument is 1 when the internal resistor can
                // float and NPh otherwise. For example, NPh = 2 and a non-floating resistor pass
                // 2.
                if (intComponents.CanFloatIntFBRup)
                    RfbTopActual = circuitPara.CalcRfbInternalEquiv(intComponents.IntFBRup, 1);
                else
                    RfbTopActual = circuitPara.CalcRfbInternalEquiv(intComponents.IntFBRup, NPh);
                
                circuitPara.RfbTopSuggest = RfbTopActual;  // display only.

            }
            else if (icPara.HasInterRfbTop && icPara.HasInterRfbBot)
            {
                RfbTopActual = intComponents.IntFBRup;
                RfbBotActual = intComponents.IntFBRbot;
            }
            else if (icPara.HasInterRfbBot && !icPara.HasInterRfbTop)
            {
                RfbBotActual = intComponents.IntFBRbot;
                // With only the bottom resistor internal, the top value is derived from OutputVol,
                // Vref and that bottom value rather than read from intComponents.
                RfbTopActual = circuitPara.CalcRfbTopSuggest(OutputVol, icPara.Vref, RfbBotActual, icPara.VoutProgType, icPara.RemoteSenseAmpR); // display only
            }
        }
    
        /// <summary>
        /// Completes the feedback network, or the external reference, according to VoutProgType.
        /// Mode 1 fixes the top at 0. Mode 3 derives the top first. Modes 4 and 5 only default
        /// VrefIn. Mode 2 leaves everything as it is, and any other mode derives the missing
        /// resistor from whichever one is already set.
        /// </summary>
        private void InitializeFeedbackRes()
        {

            if (icPara.VoutProgType == 1)
            {
                RfbTopActual = 0;
                // The bottom suggestion is computed with the top already forced to 0. The top
                // suggestion is then recomputed from the new bottom so both suggestions agree.
                circuitPara.RfbBotSuggest = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref,RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                RfbBotActual = circuitPara.RfbBotSuggest;
                circuitPara.RfbTopSuggest = circuitPara.CalcRfbTopSuggest(OutputVol, icPara.Vref, RfbBotActual, icPara.VoutProgType, icPara.RemoteSenseAmpR);
   
            }
            else if (icPara.VoutProgType == 2)
            {
            }
            else if (icPara.VoutProgType == 3)
            {
                // The bottom suggestion uses the current RfbTopActual, and the top suggestion uses
                // the current RfbBotActual. Only the top suggestion is adopted directly.
                circuitPara.RfbBotSuggest = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref,RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                circuitPara.RfbTopSuggest = circuitPara.CalcRfbTopSuggest(OutputVol, icPara.Vref, RfbBotActual, icPara.VoutProgType, icPara.RemoteSenseAmpR);
                RfbTopActual = circuitPara.RfbTopSuggest;
                // The bottom resistor is recomputed and snapped only when the new top exceeds the
                // remote-sense amplifier resistance. Otherwise RfbBotActual keeps its previous
                // value.
                if (RfbTopActual > icPara.RemoteSenseAmpR)
                {
                    double tempRbot = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg, icPara.RemoteSenseAmpR, RfbBotActual);
                    RfbBotActual = FindResistorValue(tempRbot);
                }
            }
            else if (icPara.VoutProgType ==4) 
            {
                if (VrefIn == 0)
                {
                    VrefIn = OutputVol * icPara.VoutToVrefScaleFactor;
                }
            
            }
            else if (icPara.VoutProgType == 5)
            {
                if (VrefIn == 0)
                {
                    // VrefIn defaults to the divider output. For example, OutputVol = 1.2 with
                    // equal top and bottom resistors gives 1.2 × 0.5 = 0.6.
                    VrefIn = OutputVol * RfbBotActual / (RfbTopActual + RfbBotActual);
                }
            }
            else 
            {
                // The top resistor takes priority: when it is nonzero, the bottom is derived from
                // it and snapped to the standard table, even if a bottom value was also given.
                if (RfbTopActual != 0)
                {
                    circuitPara.RfbTopSuggest = RfbTopActual;
                    circuitPara.RfbBotSuggest = circuitPara.CalcRfbBotSuggest(OutputVol, icPara.Vref, RfbTopActual, icPara.VoutProgType, icPara.IsetForVoutProg,  icPara.RemoteSenseAmpR, RfbBotActual);
                    RfbBotActual = FindResistorValue(circuitPara.RfbBotSuggest); 
                }
                else if (RfbBotActual != 0)//if the regular Feedback network is attached only to the bottom resistor, the top resistor come as specified from the tool or from the user.
                {
                    circuitPara.RfbBotSuggest = RfbBotActual;
                    circuitPara.RfbTopSuggest = circuitPara.CalcRfbTopSuggest(OutputVol, icPara.Vref, RfbBotActual, icPara.VoutProgType, icPara.RemoteSenseAmpR);
                    RfbTopActual = FindResistorValue(circuitPara.RfbTopSuggest); 
                }
                else
                {
                    // With both resistors at zero there is nothing to derive from. The user is
                    // told, and both values stay at zero.
                    MessageBox.Show("Error: Missing feedback top or bottom resistor initial value."
                                    , "Error"
                                    , MessageBoxButton.OK
                                    , MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Defaults Lo and DCR only when they are zero, so values from a loaded project or from
        /// MergeInternalComponent are kept.
        /// </summary>
        private void InitializeLo()
        {
            string cVsenseMaxProgType = Convert.ToString(icPara.VsenseMaxProgType);

            if (Lo == 0)
            {
                // The suggested inductance is rounded to 8 decimal places. For example, 2.2e-6
                // stays 2.2e-6, but finer digits beyond 1e-8 are dropped.
                Lo = Math.Round(circuitPara.CalcLoSuggest(NomVin, OutputVol, OutputCur, SwitchingFreq, InductorRipplePercentDesired, NPh, partType, IcAbsMaxIoutMax, cVsenseMaxProgType), 8);
            }
            // initial assumption of DCR.
            if (DCR == 0)
            {
                DCR = 0.010;
            }            
        }

        /// <summary>
        /// Chooses a current-sensing mode the part can actually use and mirrors a promotion into
        /// the project's rail object. Parts without DCR sensing get mode 3 under average current
        /// mode and mode 1 otherwise.
        /// </summary>
        private void InitializeCurrentSenseConfigurationType(bool CanDoUltraLowDCRSensing, bool CanDoUltraLowRsenseSensing, OutputRailData projectOutputRailData)
        {
            bool CanDoInternalRPCS = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;

            if (!supportsDCRSensing)
            {
                if (ControlType == "AverageCurrentMode")
                    CurrentSensingConfigurationType = 3;
                else
                    CurrentSensingConfigurationType = 1;

            }
            else if (CanDoInternalRPCS)
            {
                // Mode 0 is promoted to mode 2 only when both ultra-low sensing capabilities are
                // present. Other existing modes are left alone.
                if (CurrentSensingConfigurationType == 0)
                {
                    CurrentSensingConfigurationType = 2;
                    projectOutputRailData.CurrentSensingConfigurationType = CurrentSensingConfigurationType;
                }
            }
        }

        /// <summary>
        /// A part without a synchronous sync FET is forced to configuration 1. Otherwise the
        /// existing choice is kept.
        /// </summary>
        private void InitializeSynchronousOrNonSynchronousConfigurationType()
        {
            if (!supportsSynchronousSyncFet)
            {
                SynchronousOrNonSynchronousConfigurationType = 1;
            }
        }

        /// <summary>
        /// Fills the current-sense network in dependency order. SenseC is needed for SenseRs, and
        /// SenseRs is needed for SenseRp. Each value is computed only while it is zero.
        /// </summary>
        private void InitializeCurrentSense()
        {
            // SenseC falls back to this fixed value when unset, before SenseRs is computed from
            // it.
            if (SenseC == 0) SenseC = 1.0000000949949049e-07;
            if (SenseRs == 0) SenseRs = FindResistorValue(circuitPara.CalcSenseRsSuggest(Lo, DCR, SenseC, CurrentSensingConfigurationType, icPara.CurrentSenseDCPathGainKc, SenseRsDC, OutputCur, MarginIoLimit, NPh, NomVin, OutputVol, SwitchingFreq, Ilim, icPara.HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, circuitPara.SuggestRsDC, Rsense));

            if (SenseRp == 0)
            {
                // The raw SenseRp suggestion is computed first so its sign can be checked before
                // it is snapped to a standard value.
                double tempSenseRp = circuitPara.CalcSenseRpSuggest(NomVin, OutputVol, SwitchingFreq, SenseRs, SenseC, circuitPara.OutputCurrentLimitDesired, NPh, DCR, Ilim, CurrentSensingConfigurationType, icPara.CurrentSenseDCPathGainKc, OutputCur, MarginIoLimit, Lo, icPara.HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, Rsense);
                
                // A 10,000,000 value for SenseRp is used either when the part supports ultra-low
                // DCR sensing or when the suggestion comes out negative. Otherwise the suggestion
                // is snapped with FindResistorValue.
                if (icPara.CanDoUltraLowDCRSensing)
                    SenseRp = 10000000; 
                else if (tempSenseRp < 0)
                    SenseRp = 10000000;
                else
                    SenseRp = FindResistorValue(circuitPara.CalcSenseRpSuggest(NomVin, OutputVol, SwitchingFreq, SenseRs, SenseC, circuitPara.OutputCurrentLimitDesired, NPh, DCR, Ilim, CurrentSensingConfigurationType, icPara.CurrentSenseDCPathGainKc, OutputCur, MarginIoLimit, Lo, icPara.HasNoKcGainForStdDCRSensing, CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, Rsense));
            }

            if (Rsense == 0)
            {
                // Rsense is rounded to 4 decimal places rather than snapped to the resistor table.
                Rsense = Math.Round(circuitPara.CalcSuggestRsense(OutputCur, MarginIoLimit, NPh, NomVin, OutputVol, Lo, SwitchingFreq, Ilim, icPara.CurrentSenseDCPathGainKc, PartTopology, SynchronousOrNonSynchronousConfigurationType, ControlType, icPara.CanDoUltraLowDCRSensing, icPara.CanDoUltraLowRsenseSensing), 4);               
            }
        }

        /// <summary>
        /// Sets Ilim from whichever programming method GetVsenseMaxProgType reports. An
        /// unrecognised method leaves Ilim unchanged.
        /// </summary>
        private void tempInitializeIlim()
        {
            string cultureName = CultureInfo.CurrentCulture.Name;
            string cVsenseMaxProgType = GetVsenseMaxProgType();          
            switch (cVsenseMaxProgType)
            {
                case "Slope":
                    
                    double SlopeConditionForVsenseProgrammability = icPara.VsenseMaxVsDutySlopeCondition;
                    double defaultSlope = SlopeConditionForVsenseProgrammability;
                    
                    // Slope mode recomputes Ilim only when Slope is unset or still equal to the
                    // part's default slope condition. A user-changed slope keeps the existing
                    // Ilim.
                    if (Slope == 0 || Slope == defaultSlope)
                    {
                        double resetSlope = SlopeConditionForVsenseProgrammability;                                               
                        Slope = resetSlope;                       
                        double IlimForLoadstep = intComponents.IntIlim;
                        double IlimResultTemp = circuitPara.CalcVsenseProgBySlopePinBoost(SlopeConditionForVsenseProgrammability, resetSlope, NomVin, OutputVol, OutputCur, lossEstimateCtrl.RdsControlStage1, lossEstimateCtrl.RdsSyncStage1, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, SwitchingFreq);
                                              
                        Ilim = IlimResultTemp;

                    }
                    
                    break;
                case "ILIM":
                    double IlimDefaultValue;
                    // The default limit is the last entry of the high-range list, or the first
                    // low-range entry when the high-range list is empty. It is parsed with the
                    // current culture and rounded to 4 decimals.
                    if (VsenseMaxSelectionListAll.Item2.Count() == 0)
                        IlimDefaultValue = Math.Round(Convert.ToDouble(VsenseMaxSelectionListAll.Item1[0]), 4);
                    else
                        IlimDefaultValue = Math.Round(Convert.ToDouble(VsenseMaxSelectionListAll.Item2[VsenseMaxSelectionListAll.Item2.Count() - 1]), 4);
                    
                    // This resets Ilim only when it is zero or already equals the default, so a
                    // user-chosen level survives re-initialisation.
                    if (!(Ilim != 0 && Ilim != IlimDefaultValue))
                    {                       
                        Ilim = IlimDefaultValue;
                        // When the part has an RLIM pin, the limit computed from RLIM replaces the
                        // list default.
                        if (HasRLIM)
                        {
                            Ilim = Math.Round(circuitPara.CalcILIMForRLIM(RLIM, RLIMCurrent, RLIMSetOffset, RLIMSetConstant), 4);
                        }
                    }
                    break;
                case "VRNG":
                    Ilim = circuitPara.CalcVsenseMaxProgByVRNG(VRNG);
                    break;
                case "InternalIlim":
                    Ilim = intComponents.IntIlim;
                    break;
                case "InternalVRNG":
                    Ilim = circuitPara.CalcVsenseMaxProgByVRNG(intComponents.IntVRNG);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the current-limit choices for display and snaps Ilim to the nearest one. It
        /// does nothing when VsenseMaxSelectionListAll is null. The stored lists are parsed as
        /// en-US regardless of the machine culture.
        /// </summary>
        public void UpdateVsenseMaxSelectionList(DesignWindow dsnWindow)
        {
            if (VsenseMaxSelectionListAll != null)
            {
                List<double> IlimSelectionsAllDoubleList = new List<double>();
                string originalCultureInfo = ConvSpc.LastSavedFilesCultureInfo;
                string defaultCultureInfo = CultureInfo.CurrentCulture.Name;
                string selectedCultureInfo = "en-US";
                CultureInfo ci = new CultureInfo(selectedCultureInfo);

                switch (Convert.ToString(icPara.IoutProgType))
                {
                    case "2":
                        // The stored selection string holds two ranges separated by ";", each a
                        // comma-separated list. For example, "0.03,0.05;0.06,0.09" gives low
                        // {0.03, 0.05} and high {0.06, 0.09}. Levels[1] must exist, so the string
                        // needs at least one ";".
                        if(IlimRangeDependsOnCurrentSensingConfigurationType)
                        {   
                            string[] Levels = IlimSelectionsString.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                            string[] SublevelsLow = Levels[0].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            string[] SublevelsHigh = Levels[1].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);


                            string[] SublevelsLowToDisplay = Levels[0].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            string[] SublevelsHighToDisplay = Levels[1].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                            // Configuration 0 scales every level by LowToStdDCRIlimFactor, and
                            // configuration 2 keeps the raw values. Both round to 4 decimals with
                            // midpoint-away-from-zero. Any other configuration leaves the display
                            // strings exactly as split.
                            switch (Convert.ToString(CurrentSensingConfigurationType))
                            {
                                case "0": // Baseline
                                    for (int i = 0; i < SublevelsLow.Length; i++)
                                    {
                                        // The en-US parse matters here: under a comma-decimal
                                        // culture, "0.05" parsed with the current culture would
                                        // give a different number.
                                        double temp = CheckIfNumAndReturnManyConsiderCulture(SublevelsLow[i], selectedCultureInfo).Item2 * LowToStdDCRIlimFactor;
                                        SublevelsLow[i] = Convert.ToString(Math.Round(temp, 4, MidpointRounding.AwayFromZero));
                                        SublevelsLowToDisplay[i] = Convert.ToString(Math.Round(temp, 4, MidpointRounding.AwayFromZero), ci);

                                    }
                                    for (int i = 0; i < SublevelsHigh.Length; i++)
                                    {
                                        double temp = CheckIfNumAndReturnManyConsiderCulture(SublevelsHigh[i], selectedCultureInfo).Item2 * LowToStdDCRIlimFactor;
                                        SublevelsHigh[i] = Convert.ToString(Math.Round(temp, 4, MidpointRounding.AwayFromZero));
                                        SublevelsHighToDisplay[i] = Convert.ToString(Math.Round(temp, 4, MidpointRounding.AwayFromZero), ci);

                                    }
                                    break;
                                case "2"://DCR sensing
                                    for (int i = 0; i < SublevelsLow.Length; i++)
                                    {
                                        double temp = CheckIfNumAndReturnManyConsiderCulture(SublevelsLow[i], selectedCultureInfo).Item2;
                                        SublevelsLow[i] = Convert.ToString(Math.Round(temp, 4, MidpointRounding.AwayFromZero));
                                        SublevelsLowToDisplay[i] = Convert.ToString(Math.Round(temp, 4, MidpointRounding.AwayFromZero), ci);

                                    }
                                    for (int i = 0; i < SublevelsHigh.Length; i++)
                                    {
                                        double temp = CheckIfNumAndReturnManyConsiderCulture(SublevelsHigh[i], selectedCultureInfo).Item2;
                                        SublevelsHigh[i] = Convert.ToString(Math.Round(temp, 4, MidpointRounding.AwayFromZero));
                                        SublevelsHighToDisplay[i] = Convert.ToString(Math.Round(temp, 4, MidpointRounding.AwayFromZero), ci);

                                    }
                                    break;

                            }
                            string d_str;
                            List<string> IlimSelectionsAsDoubleListLowRangeStrings = new List<string>(SublevelsLow.Length);
                            List<string> IlimSelectionsAsDoubleListHighRangeStrings = new List<string>(SublevelsHigh.Length);

                            for (int i = 0; i < SublevelsLow.Length; i++)
                            {

                                // Each display string is reparsed and reformatted in en-US. The
                                // rebuilt tuple therefore always holds invariant-style decimals
                                // that the later parses can read back.
                                d_str = double.Parse(SublevelsLowToDisplay[i], System.Globalization.CultureInfo.GetCultureInfo(selectedCultureInfo)).ToString(ci);
                                IlimSelectionsAsDoubleListLowRangeStrings.Add(d_str);

                            }
                            for (int i = 0; i < SublevelsHigh.Length; i++)
                            {

                                d_str = double.Parse(SublevelsHighToDisplay[i], System.Globalization.CultureInfo.GetCultureInfo(selectedCultureInfo)).ToString(ci);
                                IlimSelectionsAsDoubleListHighRangeStrings.Add(d_str);

                            }
                            VsenseMaxSelectionListAll = new Tuple<List<string>, List<string>>(IlimSelectionsAsDoubleListLowRangeStrings, IlimSelectionsAsDoubleListHighRangeStrings);
                        }
                        // IlimSelection picks which range feeds the numeric list. If it is neither
                        // "LOW_RANGE" nor "HIGH_RANGE", the list stays empty, and
                        // FindClosestInList later returns 0 for Ilim.
                        if (IlimSelection == "LOW_RANGE")
                        {
                            for (int i = 0; i < VsenseMaxSelectionListAll.Item1.Count; i++)
                            {
                                double result = double.Parse(VsenseMaxSelectionListAll.Item1[i].ToString(), System.Globalization.CultureInfo.GetCultureInfo(selectedCultureInfo));
                                IlimSelectionsAllDoubleList.Add(result);
                            }

                            IlimRangeSelectedMaxValue = IlimSelectionsAllDoubleList.Max();
                        }
                        else if (IlimSelection == "HIGH_RANGE")
                        {
                            for (int i = 0; i < VsenseMaxSelectionListAll.Item2.Count; i++)
                            {
                                double result = double.Parse(VsenseMaxSelectionListAll.Item2[i].ToString(), System.Globalization.CultureInfo.GetCultureInfo(selectedCultureInfo));
                                IlimSelectionsAllDoubleList.Add(result);
                            }
                            IlimRangeSelectedMaxValue = IlimSelectionsAllDoubleList.Max();
                        }                         
                        break;
                    default:
                        // For other IoutProgType values only the first list is offered and
                        // IlimRangeSelectedMaxValue is not updated.
                        for (int i = 0; i < VsenseMaxSelectionListAll.Item1.Count; i++)
                        {
                            double result = double.Parse(VsenseMaxSelectionListAll.Item1[i].ToString(), System.Globalization.CultureInfo.GetCultureInfo(selectedCultureInfo));
                            IlimSelectionsAllDoubleList.Add(result);
                        }
                        break;
                }
                List<string> IlimSelections = new List<string>();
                for (int i = 0; i < IlimSelectionsAllDoubleList.Count; i++)
                {
                    // Choices are shown scaled by 1000 and formatted in the current culture. For
                    // example, 0.05 becomes "50".
                    IlimSelections.Add((IlimSelectionsAllDoubleList[i] * 1.0e+3).ToString());
                }

                double tempIlim = Ilim;
                // Added to prevent updating the Il_lim after if the project in a previous version
                // This function is called in Proj_QualaNia_tool_Port, Load() function we need to set IlimSelectionList 
                // But we do not want to change Ilim (since it has to be read from the saved project file legacy version)
                // we should not alert the user!.
                if (dsnWindow != null) dsnWindow.skipSelectionChanged = true;
                VsenseMaxSelectionList = IlimSelections;
                if (dsnWindow != null) dsnWindow.skipSelectionChanged = false;

                // Ilim is snapped to the nearest numeric level in the unscaled list. For example,
                // 0.052 against {0.03, 0.05, 0.06} becomes 0.05.
                Ilim = FindClosestInList(tempIlim, IlimSelectionsAllDoubleList);
            }
        }

        /// <summary>
        /// Returns the entry nearest to currentValue, or 0 for an empty list. The strict comparison
        /// keeps the earlier entry on a tie: 0.045 against {0.04, 0.05} returns 0.04.
        /// </summary>
        private double FindClosestInList(double currentValue, List<double> Values)
        {
            double closest = 0;
            if (Values.Count != 0)
            {
                closest = Values[0];
                for (int i = 0; i < Values.Count; i++)
                {
                    if (Math.Abs(Values[i] - currentValue) < Math.Abs(closest - currentValue))
                        closest = Values[i];
                }
            }
            return closest;
        }

        public void UpdateFBResistorsForSelectionList()
        {
           
        }
        /// <summary>
        /// In divider mode ("2"), resets DividerSelection to the first listed option whenever it
        /// holds anything else. It then takes the top and bottom resistors from the first two
        /// entries of circuitPara's divider list.
        /// </summary>
        private void tempInitializeDividerSelection()
        {            
            string cOutputMaxProgType = Convert.ToString(icPara.VoutProgType);

            switch (cOutputMaxProgType)
            {
                case "2":                   
                    List<string> OutputMaximumSelections = GetDividerSelectionsAsDescriptionListForDisplay();
                    string D_option_str = OutputMaximumSelections[0];
                    string currentOption = DividerSelection;
                    if (currentOption == null || D_option_str != currentOption)
                    {
                        DividerSelection = D_option_str;
                        List<double> FBRtoFBRbotList = circuitPara.GetDividerSelectionsAsList();
                        RfbTopActual = FBRtoFBRbotList[0];
                        RfbBotActual = FBRtoFBRbotList[1];                        
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// In range-select mode ("2"), the range always becomes element 1 of the fixed list,
        /// "HIGH_RANGE". Any other stored value, including "LOW_RANGE", is overwritten.
        /// </summary>
        private void tempInitializeIlimRangeSelection()
        {            
            string cIoutProgType = Convert.ToString(icPara.IoutProgType);

            switch (cIoutProgType)
            {
                case "2":                
                    List<string> IlimRangeSelections = GetIlimRangeDescriptionSelectionsAsList();
                    string D_option_str = IlimRangeSelections[1];
                    string currentOption = IlimSelection;
                    if (currentOption == null || D_option_str != currentOption)
                    {
                        IlimSelection = D_option_str;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Computes how many inductors (NIc) cover NPh phases when each carries PhasesNum phases,
        /// rounding up. For example, NPh = 5 and PhasesNum = 2 give 2 remainder 1, so NIc = 3.
        /// PhasesNum must be nonzero, since Math.DivRem throws on a zero divisor.
        /// </summary>
        private void tempInitializeNIc()
        {
            int PhaseNumPerInductor = (int)PhasesNum;
            int globalPhaseNum = (int)NPh;
            int quotient, divRem;
            quotient = Math.DivRem(globalPhaseNum, PhaseNumPerInductor, out divRem);
            if (divRem == 0)
                NIc = quotient;
            else if (divRem > 0)
                NIc = quotient + 1;
        }

        /// <summary>
        /// For master/slave parts with no slave count yet, the slave phases are NPh minus
        /// PhasesNum, with a minimum of 1. For example, NPh = 4 and PhasesNum = 2 give 2, and NPh =
        /// 2 with PhasesNum = 2 gives 1.
        /// </summary>
        private void tempInitializeNPhSlave()
        {
            if (icPara.IsMasterSlave)
            {
                if (NPhSlave == 0)
                {
                    double NPh_temp = NPh;
                    double NPh_InductorSet = PhasesNum;
                    double NPhSlave_temp = NPh_temp - NPh_InductorSet; // if equals to 2, then it represents one more inductor
                    double NPhMaster = NPh_temp - NPhSlave_temp; // if equals to 2, then it represents one more inductor
                    if (NPhSlave_temp == 0)
                    {
                        NPhSlave_temp = 1;
                        NPhMaster = NPh_temp - NPhSlave_temp;
                    }
                    NPhSlave = NPhSlave_temp;
                }
            }
        }      

        /// <summary>
        /// VinD defaults to the minimum input voltage when unset.
        /// </summary>
        private void tempInitializeVinD()
        {
            if (VinD == 0)
                VinD = MinVin;
        }
        
        /// <summary>
        /// Designs without a synchronous FET need at least one Schottky diode, so the count
        /// defaults to 1 only in that case and only when it is zero.
        /// </summary>
        private void tempInitializeNumOfSchottky()
        {
            if (!supportsSynchronousSyncFet)
            {
                if (NumOfSchottky == 0)
                    NumOfSchottky = 1;
            }
        }

        /// <summary>
        /// Defaults the crossover frequency by topology when FcDesired is zero. Buck uses
        /// SwitchingFreq / 8, so 400 kHz gives 50 kHz. Boost and Buck-Boost use the lower of the
        /// rounded RHP-zero frequency and SwitchingFreq / 10. Any other topology is left unset.
        /// </summary>
        private void InitializeFcDesired()
        {
            switch (PartTopology)
            {
                case "Buck":
                    if (FcDesired == 0)
                        FcDesired = SwitchingFreq / 8;
                    break;
                case "Boost": 
                    if (FcDesired == 0)
                    {
                        double FcRHPZ;
                        double FcRHP_HalfFStep;
                        // The RHP-zero estimate uses VinD, so VinD should already be defaulted.
                        // For example, an RHP zero of 30 kHz with SwitchingFreq = 500 kHz gives
                        // min(30 kHz, 50 kHz) = 30 kHz.
                        FcRHPZ = Math.Round(circuitPara.CalcRHPZeroFreq(VinD, OutputVol, OutputCur, lossEstimateCtrl.RdsControlStage1, lossEstimateCtrl.RdsSyncStage1, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, SwitchingFreq), 0);
                        FcRHP_HalfFStep = SwitchingFreq / 10;
                        FcDesired = Math.Min(FcRHPZ, FcRHP_HalfFStep);
                    }
                    break;
                case "Buck-Boost":
                    if (FcDesired == 0)
                    {
                        double FcRHPZ;
                        double FcRHP_HalfFStep;
                        FcRHPZ = Math.Round(circuitPara.CalcRHPZeroFreq(VinD, OutputVol, OutputCur, lossEstimateCtrl.RdsControlStage1, lossEstimateCtrl.RdsSyncStage1, SynchronousOrNonSynchronousConfigurationType, Vforward, NPh, Lo, SwitchingFreq), 0);
                        FcRHP_HalfFStep = SwitchingFreq / 10;
                        FcDesired = Math.Min(FcRHPZ, FcRHP_HalfFStep);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The high load-step level defaults to half the output current. For example, 20 A gives 10
        /// A.
        /// </summary>
        private void InitializeLoadStepHigh()
        {
            if (LoadStepHigh == 0)
                LoadStepHigh = OutputCur / 2;
        }

        /// <summary>
        /// For RLIM parts, RLIM is recomputed when it is zero or at least 10e+6 (ten million).
        /// Smaller nonzero values are kept.
        /// </summary>
        private void tempInitializeRLIM()
        {
            if (HasRLIM)
            {
                double k_factor = 1000;
                double k_2 = k_factor * k_factor;
                if (RLIM == 0 || RLIM >= 10e+6)
                {
                    RLIM = circuitPara.CalcSuggestRLIM(CurrentSensingConfigurationType, NomVin, OutputVol, Lo, SwitchingFreq, NPh, Rsense, RLIM, RLIMCurrent, RLIMSetOffset, RLIMSetConstant, DCR, SenseRs, SenseC, SenseRp, OutputCur, MarginIoLimit, icPara.HasRLIM, icPara.VsenseMaxLimit);
                }
            }
        }
      
        /// <summary>
        /// Only loss model 1 touches Vbias. With an external VCC it defaults to OutputVol when
        /// zero. Without one it is always set to NomVin, overwriting any earlier value.
        /// </summary>
        private void tempInitializeVbias()
        {
            if (icPara.LossModelType == 1)
            {
                if (hasExtvcc)
                {
                    if (Vbias == 0)
                        Vbias = OutputVol;
                }
                else
                    Vbias = NomVin;

            }
        }

        /// <summary>
        /// Snaps a resistance to the nearest entry of a standard table. The value is scaled into
        /// the 10–100 decade, matched, then scaled back. Zero stays zero, and an infinite input
        /// returns 10e+6. Example: 4700 → 47 with a factor of 100 → nearest 47.5 → 4750.
        /// </summary>
        private double FindResistorValue(double resistance)
        {
            double resistanceValueSuggestion = 10;
            double k_factor = 1;
            double[] StandardValues = new double[] { 10, 10.2, 10.5, 10.7, 11, 11.3, 11.5, 11.8, 12.1, 12.4, 12.7, 13, 13.3, 13.7, 14,
            14.3, 14.7, 15, 15.4, 15.8, 16.2, 16.5, 16.9, 17.4, 17.8, 18.2, 18.7, 19.1, 19.6, 20, 20.5, 21, 21.5, 22.1,
            22.6, 23.2, 23.7, 24.3, 24.9, 25.5, 26.1, 26.7, 27.4, 28, 28.7, 29.4, 30.1, 30.9, 31.6, 32.4, 33.2, 34, 34.8,
            35.7, 36.5, 37.4, 38.3, 39.2, 40.2, 41.2, 42.2, 43.2, 44.2, 45.3, 46.4, 47.5, 48.7, 49.9, 51.1, 52.3, 53.6, 54.9,
            56.2, 57.6, 59, 60.4, 61.9, 63.4, 64.9, 66.5, 68.1, 69.8, 71.5, 73.2, 75, 76.8, 78.7, 80.6, 82.5, 84.5, 86.6, 88.7,
            90.9, 93.1, 95.3, 97.6 };


            bool r = Double.IsPositiveInfinity(resistance);
            bool s = Double.IsNegativeInfinity(resistance);
            if (resistance == 0)
                resistanceValueSuggestion = 0;
            else if (!Double.IsPositiveInfinity(resistance) && !Double.IsNegativeInfinity(resistance))
            {
                // The two loops normalise the value into [10, 100) and track the scale in
                // k_factor. For example, 0.33 becomes 33 with a k_factor of 0.01.
                if (resistance >= 100)
                {
                    while (resistance >= 100)
                    {
                        resistance = resistance / 10;
                        k_factor = k_factor * 10;
                    }
                }
                if (resistance < 10)
                {
                    while (resistance < 10)
                    {
                        resistance = resistance * 10;
                        k_factor = k_factor / 10;
                    }
                }
                double result = resistance;
                // The scan relies on the table being ascending. It stops at the first entry closer
                // than its successor, and if no stop happens, the result ends at the last entry,
                // 97.6. For example, 98.9 maps to 97.6, not 100.
                for (int i = 0; i < StandardValues.Count() - 1; i++)
                {
                    if (Math.Abs(resistance - StandardValues[i]) < Math.Abs(resistance - StandardValues[i + 1]))
                    {
                        result = StandardValues[i];
                        break;
                    }
                    else
                    {
                        result = StandardValues[i + 1];
                    }
                }
                resistanceValueSuggestion = result;
            }
            else
                resistanceValueSuggestion = 10e+6;

            return resistanceValueSuggestion * k_factor;
        }
        
        //capLibrary
        private IQueryable<Capacitor> GetCapacitors(PrideDor prideDor, string PartName)
        {
            // Returns a deferred query for capacitors whose PartName matches exactly. Nothing is
            // read from the database until the result is enumerated.
            var selectedCap = from Part in prideDor.Capacitors
                              where Part.PartName == PartName
                              select Part;
            return selectedCap;
        }
        //partlibrary
        private IQueryable<PartList> GetPartList(PrideDor prideDor, string PartName)
        {
            // Deferred query over the part list by exact PartName, with the same lazy evaluation
            // as GetCapacitors.
            var selectedPart = from Part in prideDor.PartLists
                               where Part.PartName == PartName
                               select Part;
            return selectedPart;
        }
        //warningsdataparameter
        private IQueryable<Warning> GetWarningsParameters(PrideDor prideDor, string PartName)
        {
            // Deferred query over the warnings table by exact PartName, with the same lazy
            // evaluation.
            var selectedPart = from Part in prideDor.Warnings
                               where Part.PartName == PartName
                               select Part;
            return selectedPart;
        }
        /// <summary>
        /// Returns a new list on each call: index 0 is "LOW_RANGE" and index 1 is "HIGH_RANGE".
        /// These are the strings compared against IlimSelection elsewhere in this class.
        /// </summary>
        private List<string> GetIlimRangeDescriptionSelectionsAsList()
        {    
            List<string> RangesToReturn = new List<string>();
            List<string> RangesAsList = new List<string>();
            RangesAsList.Add("LOW_RANGE");
            RangesAsList.Add("HIGH_RANGE");

            for (int i = 0; i < RangesAsList.Count; i++)
            {
                RangesToReturn.Add(RangesAsList[i]);
            }
            return RangesToReturn;
        }
    }
}
