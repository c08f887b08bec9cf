/*
 * Exposes the inputs and results of a circuit calculation on the CircuitPara control as typed CLR
 * properties. Each property is a thin wrapper that reads and writes a matching dependency property
 * through GetValue and SetValue. Reads unbox the stored object to double or string. Writes box the
 * value and hand it to the WPF property system, which handles change notification, bindings and
 * any metadata callbacks. No accessor computes, scales or checks anything, so each property reads
 * back what was last stored. Four private static selectors at the end each pull one field out of a
 * NumberDifferencePair<double, double>.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using static System.Windows.Visibility;
using static System.Convert;
using static System.Math;

using Microsoft.Win32;

namespace GalroNia
{
    #region Circuit Para
    public partial class CircuitPara : Control
    {

        /// <summary>
        /// Like every wrapper in this class, this property has no backing field of its own. The
        /// value lives in the dependency property store of each CircuitPara instance, so a style or
        /// binding can supply it when no local value has been set.
        /// </summary>
        public double OutputCurrentLimitDesired
        {
            // The cast is an unboxing conversion, so it succeeds only when GetValue returns a
            // boxed double. For example, a stored 1.5 reads back as 1.5, while a boxed value of
            // any other type would throw InvalidCastException here.
            get { return (double)GetValue(OutputCurrentLimitDesiredProperty); }
            // The (double) cast on a double is an identity conversion. The value is then boxed to
            // object for SetValue, and WPF runs change callbacks only when the effective value
            // actually changes.
            set { SetValue(OutputCurrentLimitDesiredProperty, (double)value); }
        }

        //For RLIM setting (for both the Rs & DCR methods)
        public double SuggestRLIM
        {
            // Bindings and XAML write through SetValue on the dependency property and never call
            // this setter. Rounding or limiting added to these accessors would therefore not run
            // for those writes, while coercion and change callbacks registered in the property
            // metadata would.
            get { return (double)GetValue(SuggestRLIMProperty); }
            // A value set here is a local value, which outranks style and inherited values until
            // ClearValue removes it.
            set { SetValue(SuggestRLIMProperty, (double)value); }
        }

        public double SuggestRPROG
        {
            // DependencyObject has thread affinity, so calling GetValue or SetValue off the
            // control's dispatcher thread throws InvalidOperationException. Results worked out on
            // another thread have to be marshalled back before they are written here.
            get { return (double)GetValue(SuggestRPROGProperty); }
            set { SetValue(SuggestRPROGProperty, (double)value); }
        }

        // Rsense

        public double SuggestRsense
        {
            get { return (double)GetValue(SuggestRsenseProperty); }
            // Storing the same number twice raises no second change callback, because the property
            // system compares the old and new effective values before notifying.
            set { SetValue(SuggestRsenseProperty, (double)value); }
        }

        /// <summary>
        /// The AtVinD variants are stored separately from their plain counterparts. Nothing in
        /// these accessors derives one from the other, so each has to be written on its own.
        /// </summary>
        public double SuggestRsenseAtVinD
        {
            get { return (double)GetValue(SuggestRsenseAtVinDProperty); }
            set { SetValue(SuggestRsenseAtVinDProperty, (double)value); }
        }


        /// <summary>
        /// This property and OutputCurrentLimitDesired are independent stores. Setting the desired
        /// limit does not update the actual one, which changes only when something writes it.
        /// </summary>
        public double OutputCurrentLimitActualRsense
        {
            get { return (double)GetValue(OutputCurrentLimitActualRsenseProperty); }
            set { SetValue(OutputCurrentLimitActualRsenseProperty, (double)value); }
        }

        /// <summary>
        /// Reads back exactly the last value written or the property default; there is no fallback
        /// to the non-VinD value when this one was never set.
        /// </summary>
        public double OutputCurrentLimitActualRsenseAtVinD
        {
            get { return (double)GetValue(OutputCurrentLimitActualRsenseAtVinDProperty); }
            set { SetValue(OutputCurrentLimitActualRsenseAtVinDProperty, (double)value); }
        }


        /// <summary>
        /// Peak and valley values are kept in separate properties, and the accessors do not enforce
        /// that a valley stays below its peak.
        /// </summary>
        public double InductorPeakAtActualRsenseCurrentLimit
        {
            get { return (double)GetValue(InductorPeakAtActualRsenseCurrentLimitProperty); }
            set { SetValue(InductorPeakAtActualRsenseCurrentLimitProperty, (double)value); }
        }


        public double InductorPeakAtActualRsenseCurrentLimitAtVinD
        {
            get { return (double)GetValue(InductorPeakAtActualRsenseCurrentLimitAtVinDProperty); }
            set { SetValue(InductorPeakAtActualRsenseCurrentLimitAtVinDProperty, (double)value); }
        }


        /// <summary>
        /// Has no AtVinD counterpart in this class, unlike the peak value above, so only one valley
        /// figure is held for this case.
        /// </summary>
        public double InductorValleyAtActualRsenseCurrentLimit
        {
            get { return (double)GetValue(InductorValleyAtActualRsenseCurrentLimitProperty); }
            set { SetValue(InductorValleyAtActualRsenseCurrentLimitProperty, (double)value); }
        }

        /// <summary>
        /// Three loss values cover the plain, VinD and VinMax cases. Each is stored as given, with
        /// no unit conversion in the accessor.
        /// </summary>
        public double PLossMaxOnRsense
        {
            get { return (double)GetValue(PLossMaxOnRsenseProperty); }
            set { SetValue(PLossMaxOnRsenseProperty, (double)value); }
        }


        public double PLossMaxOnRsenseAtVinD
        {
            get { return (double)GetValue(PLossMaxOnRsenseAtVinDProperty); }
            set { SetValue(PLossMaxOnRsenseAtVinDProperty, (double)value); }
        }

        public double PLossMaxOnRsenseAtVinMax
        {
            get { return (double)GetValue(PLossMaxOnRsenseAtVinMaxProperty); }
            set { SetValue(PLossMaxOnRsenseAtVinMaxProperty, (double)value); }
        }




        /// <summary>
        /// Peak, valley and peak-to-peak values live in separate properties. Setting peak or valley
        /// does not recompute a ripple value, so for example a stored peak of 0.06 and valley of
        /// 0.04 leave any ripple property unchanged.
        /// </summary>
        public double VsensePkRsense
        {
            get { return (double)GetValue(VsensePkRsenseProperty); }
            set { SetValue(VsensePkRsenseProperty, (double)value); }
        }

        public double VsenseVlyRsense
        {
            get { return (double)GetValue(VsenseVlyRsenseProperty); }
            set { SetValue(VsenseVlyRsenseProperty, (double)value); }
        }

        public double VsenseRipplePkPkRsense
        {
            get { return (double)GetValue(VsenseRipplePkPkRsenseProperty); }
            set { SetValue(VsenseRipplePkPkRsenseProperty, (double)value); }
        }

        /// <summary>
        /// Like the other AtVinD entries, this is written independently of VsenseRipplePkPkRsense;
        /// the two can disagree if only one is updated.
        /// </summary>
        public double VsenseRipplePkPkRsenseAtVinD
        {
            get { return (double)GetValue(VsenseRipplePkPkRsenseAtVinDProperty); }
            set { SetValue(VsenseRipplePkPkRsenseAtVinDProperty, (double)value); }
        }


        public double VsensePkRsenseAtVinD
        {
            get { return (double)GetValue(VsensePkRsenseAtVinDProperty); }
            set { SetValue(VsensePkRsenseAtVinDProperty, (double)value); }
        }

        //DCR

        public double DCRInternal
        {
            // Same unboxing rule as above: the stored object must be a boxed double or this getter
            // throws InvalidCastException.
            get { return (double)GetValue(DCRInternalProperty); }
            set { SetValue(DCRInternalProperty, (double)value); }
        }

        /// <summary>
        /// SuggestRs, SuggestRsDC and SuggestRsDC2 are three distinct stores. Writing one leaves
        /// the other two untouched.
        /// </summary>
        public double SuggestRs
        {
            get { return (double)GetValue(SuggestRsProperty); }
            set { SetValue(SuggestRsProperty, (double)value); }
        }

        public double SuggestRsDC
        {
            get { return (double)GetValue(SuggestRsDCProperty); }
            set { SetValue(SuggestRsDCProperty, (double)value); }
        }

        public double SuggestRsDC2
        {
            get { return (double)GetValue(SuggestRsDC2Property); }
            set { SetValue(SuggestRsDC2Property, (double)value); }
        }

        /// <summary>
        /// Separate from the Rsense loss properties above, so the two sensing methods keep their
        /// own loss figures side by side.
        /// </summary>
        public double PLossMaxOnRs
        {
            get { return (double)GetValue(PLossMaxOnRsProperty); }
            set { SetValue(PLossMaxOnRsProperty, (double)value); }
        }

        /// <summary>
        /// The DCR ripple values parallel the Rsense ones but share no storage with them. Switching
        /// method does not copy values across in these accessors.
        /// </summary>
        public double VsenseRipplePkPkDCR
        {
            get { return (double)GetValue(VsenseRipplePkPkDCRProperty); }
            set { SetValue(VsenseRipplePkPkDCRProperty, (double)value); }
        }

        public double VsenseRipplePkPkDCRAtVinD
        {
            get { return (double)GetValue(VsenseRipplePkPkDCRAtVinDProperty); }
            set { SetValue(VsenseRipplePkPkDCRAtVinDProperty, (double)value); }
        }

        /// <summary>
        /// Peak and valley for DCR sensing are independent properties with no ordering check
        /// between them.
        /// </summary>
        public double VsensePkDCRSense
        {
            get { return (double)GetValue(VsensePkDCRSenseProperty); }
            set { SetValue(VsensePkDCRSenseProperty, (double)value); }
        }

        public double VsenseVlyDCRSense
        {
            get { return (double)GetValue(VsenseVlyDCRSenseProperty); }
            set { SetValue(VsenseVlyDCRSenseProperty, (double)value); }
        }

        /// <summary>
        /// Stored as a double exactly as written; the accessor does not snap it to any standard
        /// value series.
        /// </summary>
        public double SuggestRp
        {
            get { return (double)GetValue(SuggestRpProperty); }
            set { SetValue(SuggestRpProperty, (double)value); }
        }

        /// <summary>
        /// Holds the DCR-method result apart from OutputCurrentLimitActualRsense, so both stay
        /// readable at the same time.
        /// </summary>
        public double OutputCurrentLimitActualDCR
        {
            get { return (double)GetValue(OutputCurrentLimitActualDCRProperty); }
            set { SetValue(OutputCurrentLimitActualDCRProperty, (double)value); }
        }


        public double OutputCurrentLimitActualDCRAtVinD
        {
            get { return (double)GetValue(OutputCurrentLimitActualDCRAtVinDProperty); }
            set { SetValue(OutputCurrentLimitActualDCRAtVinDProperty, (double)value); }
        }

        /// <summary>
        /// The plain and AtVinD peak values here are written separately; neither setter updates the
        /// other.
        /// </summary>
        public double InductorPeakAtActualDCRSensingCurrentLimit
        {
            get { return (double)GetValue(InductorPeakAtActualDCRSensingCurrentLimitProperty); }
            set { SetValue(InductorPeakAtActualDCRSensingCurrentLimitProperty, (double)value); }
        }

        public double InductorPeakAtActualDCRSensingCurrentLimitAtVinD
        {
            get { return (double)GetValue(InductorPeakAtActualDCRSensingCurrentLimitAtVinDProperty); }
            set { SetValue(InductorPeakAtActualDCRSensingCurrentLimitAtVinDProperty, (double)value); }
        }


        /// <summary>
        /// A write replaces the previous local value outright, since dependency properties keep no
        /// history.
        /// </summary>
        public double SuggestCdcr2
        {
            get { return (double)GetValue(SuggestCdcr2Property); }
            set { SetValue(SuggestCdcr2Property, (double)value); }
        }


        // Input Power Section
        public double PRinSense
        {
            // The input power section stores power and voltage values as separate properties.
            // Nothing here computes one from the other.
            get { return (double)GetValue(PRinSenseProperty); }
            set { SetValue(PRinSenseProperty, (double)value); }
        }

        public double VRinSense
        {
            get { return (double)GetValue(VRinSenseProperty); }
            set { SetValue(VRinSenseProperty, (double)value); }
        }

        public double PRoutSense
        {
            get { return (double)GetValue(PRoutSenseProperty); }
            set { SetValue(PRoutSenseProperty, (double)value); }
        }

        /// <summary>
        /// Reads return the boxed double stored for this instance. An unset property returns its
        /// registered default instead of throwing.
        /// </summary>
        public double VRoutSense
        {
            get { return (double)GetValue(VRoutSenseProperty); }
            set { SetValue(VRoutSenseProperty, (double)value); }
        }
        /// <summary>
        /// The property name is matched by string in any binding path that uses it. Renaming this
        /// wrapper alone would not rename the dependency property behind it.
        /// </summary>
        public double PLossmaxOnNonSynchronousDiode
        {
            get { return (double)GetValue(PLossmaxOnNonSynchronousDiodeProperty); }
            set { SetValue(PLossmaxOnNonSynchronousDiodeProperty, (double)value); }
        }

        /// <summary>
        /// IinRMS and IinRMSAtVinMax are separate cases. The VinMax value is not derived from the
        /// plain one when either is set.
        /// </summary>
        public double IinRMS
        {
            get { return (double)GetValue(IinRMSProperty); }
            set { SetValue(IinRMSProperty, (double)value); }
        }

        public double IinRMSAtVinMax
        {
            get { return (double)GetValue(IinRMSAtVinMaxProperty); }
            set { SetValue(IinRMSAtVinMaxProperty, (double)value); }
        }

        /// <summary>
        /// The ceramic and bulk RMS currents are independent stores; the accessors do not check
        /// that they relate to IinRMS in any way.
        /// </summary>
        public double IinRMSCeramic
        {
            get { return (double)GetValue(IinRMSCeramicProperty); }
            set { SetValue(IinRMSCeramicProperty, (double)value); }
        }

        public double IinRMSBulk
        {
            get { return (double)GetValue(IinRMSBulkProperty); }
            set { SetValue(IinRMSBulkProperty, (double)value); }
        }

        public double CincLoss
        {
            get { return (double)GetValue(CincLossProperty); }
            set { SetValue(CincLossProperty, (double)value); }
        }

        public double CinbLoss
        {
            get { return (double)GetValue(CinbLossProperty); }
            set { SetValue(CinbLossProperty, (double)value); }
        }

        /// <summary>
        /// Not summed from CincLoss and CinbLoss by this accessor. It holds whatever total was last
        /// written, so it can fall out of step if only the parts are updated.
        /// </summary>
        public double CinTotalLoss
        {
            get { return (double)GetValue(CinTotalLossProperty); }
            set { SetValue(CinTotalLossProperty, (double)value); }
        }


        //Buck Stage

        public double Duty
        {
            // Duty and DutyCycleDisplay are separate properties, so writing Duty does not refresh
            // the display value.
            get { return (double)GetValue(DutyProperty); }
            set { SetValue(DutyProperty, (double)value); }
        }

        public double DutyCycleDisplay
        {
            get { return (double)GetValue(DutyCycleDisplayProperty); }
            set { SetValue(DutyCycleDisplayProperty, (double)value); }
        }

        public double DutyCycleAtVinMinDisplay
        {
            get { return (double)GetValue(DutyCycleAtVinMinDisplayProperty); }
            set { SetValue(DutyCycleAtVinMinDisplayProperty, (double)value); }
        }

        /// <summary>
        /// The on-time and off-time values are stored as given, in whatever unit the writer uses,
        /// with no scaling here.
        /// </summary>
        public double TonAtVinMax
        {
            get { return (double)GetValue(TonAtVinMaxProperty); }
            set { SetValue(TonAtVinMaxProperty, (double)value); }
        }

        public double ToffAtVinMin
        {
            get { return (double)GetValue(ToffAtVinMinProperty); }
            set { SetValue(ToffAtVinMinProperty, (double)value); }
        }

        public double OutputVoltageActual
        {
            get { return (double)GetValue(OutputVoltageActualProperty); }
            set { SetValue(OutputVoltageActualProperty, (double)value); }
        }

        /// <summary>
        /// VBB_Low and VBB_High have no ordering check between them; the accessors accept a low
        /// value above the high one.
        /// </summary>
        public double VBB_Low
        {
            get { return (double)GetValue(VBB_LowProperty); }
            set { SetValue(VBB_LowProperty, (double)value); }
        }
        public double VBB_High
        {
            get { return (double)GetValue(VBB_HighProperty); }
            set { SetValue(VBB_HighProperty, (double)value); }
        }

        public double RHPZeroFreq
        {
            get { return (double)GetValue(RHPZeroFreqProperty); }
            set { SetValue(RHPZeroFreqProperty, (double)value); }
        }

        /// <summary>
        /// CurRipple and the CurRipplePercent properties are independent stores; no percentage is
        /// worked out when the absolute ripple is set.
        /// </summary>
        public double CurRipple
        {
            get { return (double)GetValue(CurRippleProperty); }
            set { SetValue(CurRippleProperty, (double)value); }
        }
        /// <summary>
        /// LoSuggest and LoInternal are separate properties. Setting one does not change the other.
        /// </summary>
        public double LoSuggest
        {
            get { return (double)GetValue(LoSuggestProperty); }
            set { SetValue(LoSuggestProperty, (double)value); }
        }

        public double CurRipplePercent
        {
            get { return (double)GetValue(CurRipplePercentProperty); }
            set { SetValue(CurRipplePercentProperty, (double)value); }
        }

        public double CurRipplePercentAtVinD
        {
            get { return (double)GetValue(CurRipplePercentAtVinDProperty); }
            set { SetValue(CurRipplePercentAtVinDProperty, (double)value); }
        }

        public double CurRipplePercentAtVinMax
        {
            get { return (double)GetValue(CurRipplePercentAtVinMaxProperty); }
            set { SetValue(CurRipplePercentAtVinMaxProperty, (double)value); }
        }

        /// <summary>
        /// PeakCur, PeakCurAtVinMin and PeakCurAtVinD are three stores for three cases, each
        /// written on its own.
        /// </summary>
        public double PeakCur
        {
            get { return (double)GetValue(PeakCurProperty); }
            set { SetValue(PeakCurProperty, (double)value); }
        }

        public double PeakCurAtVinMin
        {
            get { return (double)GetValue(PeakCurAtVinMinProperty); }
            set { SetValue(PeakCurAtVinMinProperty, (double)value); }
        }

        public double PeakCurAtVinD
        {
            get { return (double)GetValue(PeakCurAtVinDProperty); }
            set { SetValue(PeakCurAtVinDProperty, (double)value); }
        }

        public double ValleyCur
        {
            get { return (double)GetValue(ValleyCurProperty); }
            set { SetValue(ValleyCurProperty, (double)value); }
        }

        /// <summary>
        /// Stored as a plain double, so a negative value is accepted and read back unchanged.
        /// </summary>
        public double InductorValleyCurrentAtNoLoad
        {
            get { return (double)GetValue(InductorValleyCurrentAtNoLoadProperty); }
            set { SetValue(InductorValleyCurrentAtNoLoadProperty, (double)value); }
        }


        public double PhaseCur
        {
            get { return (double)GetValue(PhaseCurProperty); }
            set { SetValue(PhaseCurProperty, (double)value); }
        }

        public double PhaseCurAtVinD
        {
            get { return (double)GetValue(PhaseCurAtVinDProperty); }
            set { SetValue(PhaseCurAtVinDProperty, (double)value); }
        }


        /// <summary>
        /// Not summed from the per-phase values by this accessor; it reads back only what was last
        /// written.
        /// </summary>
        public double PhaseCurTotal
        {
            get { return (double)GetValue(PhaseCurTotalProperty); }
            set { SetValue(PhaseCurTotalProperty, (double)value); }
        }

        public double IoutPhaseCur
        {
            get { return (double)GetValue(IoutPhaseCurProperty); }
            set { SetValue(IoutPhaseCurProperty, (double)value); }
        }

        public double LoInternal
        {
            get { return (double)GetValue(LoInternalProperty); }
            set { SetValue(LoInternalProperty, (double)value); }
        }

        /// <summary>
        /// The suggested feedback values and RfbTopInternal are separate stores, so a user-entered
        /// value and a suggestion can coexist.
        /// </summary>
        public double RfbBotSuggest
        {
            get { return (double)GetValue(RfbBotSuggestProperty); }
            set { SetValue(RfbBotSuggestProperty, (double)value); }
        }

        public double RfbTopSuggest
        {
            get { return (double)GetValue(RfbTopSuggestProperty); }
            set { SetValue(RfbTopSuggestProperty, (double)value); }
        }

        public double CfbTopSuggest
        {
            get { return (double)GetValue(CfbTopSuggestProperty); }
            set { SetValue(CfbTopSuggestProperty, (double)value); }
        }

        public double CfbBotSuggest
        {
            get { return (double)GetValue(CfbBotSuggestProperty); }
            set { SetValue(CfbBotSuggestProperty, (double)value); }
        }


        public double RfbTopInternal
        {
            get { return (double)GetValue(RfbTopInternalProperty); }
            set { SetValue(RfbTopInternalProperty, (double)value); }
        }

        /// <summary>
        /// Holds a double exactly as written, with no clamping to any range in the wrapper.
        /// </summary>
        public double MaxPhaseBoost
        {
            get { return (double)GetValue(MaxPhaseBoostProperty); }
            set { SetValue(MaxPhaseBoostProperty, (double)value); }
        }


        public string ControlMosfetPartNameCH1Stage1
        {
            // The cast to string is a reference conversion. A stored null reads back as null
            // without throwing, so callers that format part names must handle null.
            get { return (string)GetValue(ControlMosfetPartNameCH1Stage1Property); }
            set { SetValue(ControlMosfetPartNameCH1Stage1Property, (string)value); }
        }

        public string SyncMosfetPartNameCH1Stage1
        {
            get { return (string)GetValue(SyncMosfetPartNameCH1Stage1Property); }
            set { SetValue(SyncMosfetPartNameCH1Stage1Property, (string)value); }
        }

        public string ControlMosfetPartNameCH2Stage1
        {
            get { return (string)GetValue(ControlMosfetPartNameCH2Stage1Property); }
            set { SetValue(ControlMosfetPartNameCH2Stage1Property, (string)value); }
        }


        public string SyncMosfetPartNameCH2Stage1
        {
            get { return (string)GetValue(SyncMosfetPartNameCH2Stage1Property); }
            set { SetValue(SyncMosfetPartNameCH2Stage1Property, (string)value); }
        }

        /// <summary>
        /// Counts are stored as double, and the accessor does no rounding. A write of 1.5 reads
        /// back as 1.5 unless coercion in the property metadata changes it.
        /// </summary>
        public double NumOfControlMosfetsCH1Stage1
        {
            get { return (double)GetValue(NumOfControlMosfetsCH1Stage1Property); }
            set { SetValue(NumOfControlMosfetsCH1Stage1Property, (double)value); }
        }

        public double NumOfSyncMosfetsCH1Stage1
        {
            get { return (double)GetValue(NumOfSyncMosfetsCH1Stage1Property); }
            set { SetValue(NumOfSyncMosfetsCH1Stage1Property, (double)value); }
        }

        /// <summary>
        /// The CH1 and CH2 counts and part names are all independent. Setting a count to 0 does not
        /// clear the matching part name.
        /// </summary>
        public double NumOfControlMosfetsCH2Stage1
        {
            get { return (double)GetValue(NumOfControlMosfetsCH2Stage1Property); }
            set { SetValue(NumOfControlMosfetsCH2Stage1Property, (double)value); }
        }

        public double NumOfSyncMosfetsCH2Stage1
        {
            get { return (double)GetValue(NumOfSyncMosfetsCH2Stage1Property); }
            set { SetValue(NumOfSyncMosfetsCH2Stage1Property, (double)value); }
        }

        /// <summary>
        /// The Stage2 properties mirror the Stage1 set with their own storage, so copying a
        /// selection between stages means writing every matching property.
        /// </summary>
        public string ControlMosfetPartNameCH1Stage2
        {
            get { return (string)GetValue(ControlMosfetPartNameCH1Stage2Property); }
            set { SetValue(ControlMosfetPartNameCH1Stage2Property, (string)value); }
        }

        public string SyncMosfetPartNameCH1Stage2
        {
            get { return (string)GetValue(SyncMosfetPartNameCH1Stage2Property); }
            set { SetValue(SyncMosfetPartNameCH1Stage2Property, (string)value); }
        }

        public string ControlMosfetPartNameCH2Stage2
        {
            get { return (string)GetValue(ControlMosfetPartNameCH2Stage2Property); }
            set { SetValue(ControlMosfetPartNameCH2Stage2Property, (string)value); }
        }

        public string SyncMosfetPartNameCH2Stage2
        {
            get { return (string)GetValue(SyncMosfetPartNameCH2Stage2Property); }
            set { SetValue(SyncMosfetPartNameCH2Stage2Property, (string)value); }
        }

        /// <summary>
        /// Same rule as the Stage1 counts: any double is accepted, including fractions and
        /// negatives.
        /// </summary>
        public double NumOfControlMosfetsCH1Stage2
        {
            get { return (double)GetValue(NumOfControlMosfetsCH1Stage2Property); }
            set { SetValue(NumOfControlMosfetsCH1Stage2Property, (double)value); }
        }

        public double NumOfSyncMosfetsCH1Stage2
        {
            get { return (double)GetValue(NumOfSyncMosfetsCH1Stage2Property); }
            set { SetValue(NumOfSyncMosfetsCH1Stage2Property, (double)value); }
        }

        public double NumOfControlMosfetsCH2Stage2
        {
            get { return (double)GetValue(NumOfControlMosfetsCH2Stage2Property); }
            set { SetValue(NumOfControlMosfetsCH2Stage2Property, (double)value); }
        }

        public double NumOfSyncMosfetsCH2Stage2
        {
            get { return (double)GetValue(NumOfSyncMosfetsCH2Stage2Property); }
            set { SetValue(NumOfSyncMosfetsCH2Stage2Property, (double)value); }
        }



        // Compensator



        public double SuggestRth
        {
            // The suggested compensator values are written by whatever performs the calculation;
            // reading one before it has been written returns the registered default.
            get { return (double)GetValue(SuggestRthProperty); }
            set { SetValue(SuggestRthProperty, (double)value); }
        }

        public double SuggestCth
        {
            get { return (double)GetValue(SuggestCthProperty); }
            set { SetValue(SuggestCthProperty, (double)value); }
        }


        public double SuggestCthp
        {
            get { return (double)GetValue(SuggestCthpProperty); }
            set { SetValue(SuggestCthpProperty, (double)value); }
        }

        /// <summary>
        /// A single stored double with no relation enforced to SuggestRth or SuggestCth.
        /// </summary>
        public double SuggestCcomp
        {
            get { return (double)GetValue(SuggestCcompProperty); }
            set { SetValue(SuggestCcompProperty, (double)value); }
        }



        /// <summary>
        /// The Suggest C/R values and the User C/R values further down are separate stores, so a
        /// user override never overwrites the suggestion.
        /// </summary>
        public double SuggestC3
        {
            get { return (double)GetValue(SuggestC3Property); }
            set { SetValue(SuggestC3Property, (double)value); }
        }

        public double SuggestR3
        {
            get { return (double)GetValue(SuggestR3Property); }
            set { SetValue(SuggestR3Property, (double)value); }
        }
        public double SuggestC1
        {
            get { return (double)GetValue(SuggestC1Property); }
            set { SetValue(SuggestC1Property, (double)value); }
        }

        public double SuggestR2
        {
            get { return (double)GetValue(SuggestR2Property); }
            set { SetValue(SuggestR2Property, (double)value); }
        }


        public double SuggestC2
        {
            get { return (double)GetValue(SuggestC2Property); }
            set { SetValue(SuggestC2Property, (double)value); }
        }



        /// <summary>
        /// Stored as given, with no check that it is positive or ordered against CoutBulkESRZero.
        /// </summary>
        public double LCDoublePole
        {
            get { return (double)GetValue(LCDoublePoleProperty); }
            set { SetValue(LCDoublePoleProperty, (double)value); }
        }

        public double CoutBulkESRZero
        {
            get { return (double)GetValue(CoutBulkESRZeroProperty); }
            set { SetValue(CoutBulkESRZeroProperty, (double)value); }
        }



        /// <summary>
        /// The suggested zeros and poles are four independent doubles. Nothing here keeps Z1 below
        /// Z2 or P1 below P2.
        /// </summary>
        public double Z1Suggest
        {
            get { return (double)GetValue(Z1SuggestProperty); }
            set { SetValue(Z1SuggestProperty, (double)value); }
        }

        public double Z2Suggest
        {
            get { return (double)GetValue(Z2SuggestProperty); }
            set { SetValue(Z2SuggestProperty, (double)value); }
        }

        public double P1Suggest
        {
            get { return (double)GetValue(P1SuggestProperty); }
            set { SetValue(P1SuggestProperty, (double)value); }
        }

        public double P2Suggest
        {
            get { return (double)GetValue(P2SuggestProperty); }
            set { SetValue(P2SuggestProperty, (double)value); }
        }

        /// <summary>
        /// User-entered values read back exactly as written. Writing one triggers change callbacks
        /// only if the number differs from the current effective value.
        /// </summary>
        public double UserR2
        {
            get { return (double)GetValue(UserR2Property); }
            set { SetValue(UserR2Property, (double)value); }
        }

        public double UserR3
        {
            get { return (double)GetValue(UserR3Property); }
            set { SetValue(UserR3Property, (double)value); }
        }

        public double UserC1
        {
            get { return (double)GetValue(UserC1Property); }
            set { SetValue(UserC1Property, (double)value); }
        }

        public double UserC2
        {
            get { return (double)GetValue(UserC2Property); }
            set { SetValue(UserC2Property, (double)value); }
        }

        public double UserC3
        {
            get { return (double)GetValue(UserC3Property); }
            set { SetValue(UserC3Property, (double)value); }
        }

        /// <summary>
        /// Stored as a plain double; the accessor applies no decibel or ratio conversion.
        /// </summary>
        public double CompensatorGainSuggest
        {
            get { return (double)GetValue(CompensatorGainSuggestProperty); }
            set { SetValue(CompensatorGainSuggestProperty, (double)value); }
        }

        public double SuggestVfreq
        {
            get { return (double)GetValue(SuggestVfreqProperty); }
            set { SetValue(SuggestVfreqProperty, (double)value); }
        }

        /// <summary>
        /// SuggestRfreq and SuggestRfreq2 are distinct stores, so both results stay available side
        /// by side.
        /// </summary>
        public double SuggestRfreq
        {
            get { return (double)GetValue(SuggestRfreqProperty); }
            set { SetValue(SuggestRfreqProperty, (double)value); }
        }

        public double SuggestRfreq2
        {
            get { return (double)GetValue(SuggestRfreq2Property); }
            set { SetValue(SuggestRfreq2Property, (double)value); }
        }

        /// <summary>
        /// Kept apart from SuggestVfreq and the Rfreq suggestions; writing those does not update
        /// this value.
        /// </summary>
        public double SwitchingFrequencyProgrammed
        {
            get { return (double)GetValue(SwitchingFrequencyProgrammedProperty); }
            set { SetValue(SwitchingFrequencyProgrammedProperty, (double)value); }
        }

        public double VrefForProgrammingVout
        {
            get { return (double)GetValue(VrefForProgrammingVoutProperty); }
            set { SetValue(VrefForProgrammingVoutProperty, (double)value); }
        }

        /// <summary>
        /// The suggested hysteresis and divider resistor values are separate properties, each
        /// written on its own.
        /// </summary>
        public double RHYST_Sug
        {
            get { return (double)GetValue(RHYST_SugProperty); }
            set { SetValue(RHYST_SugProperty, (double)value); }
        }

        public double RTUV_Sug
        {
            get { return (double)GetValue(RTUV_SugProperty); }
            set { SetValue(RTUV_SugProperty, (double)value); }
        }

        public double RBUV_Sug
        {
            get { return (double)GetValue(RBUV_SugProperty); }
            set { SetValue(RBUV_SugProperty, (double)value); }
        }

        /// <summary>
        /// VSU and VSD have no ordering check between them in these accessors.
        /// </summary>
        public double VSU
        {
            get { return (double)GetValue(VSUProperty); }
            set { SetValue(VSUProperty, (double)value); }
        }

        public double VSD
        {
            get { return (double)GetValue(VSDProperty); }
            set { SetValue(VSDProperty, (double)value); }
        }

        public double RBOV_Sug
        {
            get { return (double)GetValue(RBOV_SugProperty); }
            set { SetValue(RBOV_SugProperty, (double)value); }
        }


        public double RMOV_Sug
        {
            get { return (double)GetValue(RMOV_SugProperty); }
            set { SetValue(RMOV_SugProperty, (double)value); }
        }


        public double RTOV_Sug
        {
            get { return (double)GetValue(RTOV_SugProperty); }
            set { SetValue(RTOV_SugProperty, (double)value); }
        }

        /// <summary>
        /// The latch and non-latch values are independent stores and can both be set at the same
        /// time.
        /// </summary>
        public double VOV_Latch
        {
            get { return (double)GetValue(VOV_LatchProperty); }
            set { SetValue(VOV_LatchProperty, (double)value); }
        }

        public double VOV_NonLatch
        {
            get { return (double)GetValue(VOV_NonLatchProperty); }
            set { SetValue(VOV_NonLatchProperty, (double)value); }
        }

        /// <summary>
        /// A separate set of OVP suggestions, independent of RTOV_Sug and RBOV_Sug above; writing
        /// one set leaves the other unchanged.
        /// </summary>
        public double RTOV_OVPSug
        {
            get { return (double)GetValue(RTOV_OVPSugProperty); }
            set { SetValue(RTOV_OVPSugProperty, (double)value); }
        }

        public double RBOV_OVPSug
        {
            get { return (double)GetValue(RBOV_OVPSugProperty); }
            set { SetValue(RBOV_OVPSugProperty, (double)value); }
        }

        public double COV_OVPSug
        {
            get { return (double)GetValue(COV_OVPSugProperty); }
            set { SetValue(COV_OVPSugProperty, (double)value); }
        }

        public double VOVP_PGM
        {
            get { return (double)GetValue(VOVP_PGMProperty); }
            set { SetValue(VOVP_PGMProperty, (double)value); }
        }

        /// <summary>
        /// The remote output voltage and its ripple values are stored separately. The percentage is
        /// not derived from the peak-to-peak value here.
        /// </summary>
        public double OutputVoltageRemoteActual
        {
            get { return (double)GetValue(OutputVoltageRemoteActualProperty); }
            set { SetValue(OutputVoltageRemoteActualProperty, (double)value); }
        }

        public double VoutRemoteRipplePkPk
        {
            get { return (double)GetValue(VoutRemoteRipplePkPkProperty); }
            set { SetValue(VoutRemoteRipplePkPkProperty, (double)value); }
        }

        public double VoutRemoteRipplePercent
        {
            get { return (double)GetValue(VoutRemoteRipplePercentProperty); }
            set { SetValue(VoutRemoteRipplePercentProperty, (double)value); }
        }

        /// <summary>
        /// Returns the pair's difference field unchanged, keeping its sign.
        /// </summary>
        private static double GetDifference(NumberDifferencePair<double, double> d) => d.difference;

        /// <summary>
        /// Returns the magnitude of the pair's number via Math.Abs. For example, number -3.2 gives
        /// 3.2 and number 3.2 also gives 3.2.
        /// </summary>
        private static double GetAbsNumber(NumberDifferencePair<double, double> d) => Abs(d.number);

        /// <summary>
        /// Returns the pair's number with its sign kept, so number -3.2 gives -3.2, unlike
        /// GetAbsNumber.
        /// </summary>
        private static double GetNumber(NumberDifferencePair<double, double> d) => d.number;

        /// <summary>
        /// Has the same body as GetNumber and returns the identical value for every input.
        /// </summary>
        private static double GetNumberValue(NumberDifferencePair<double, double> d) => d.number;
    }
    #endregion
}
