using System.Collections.Generic;
using System.Windows.Controls;

namespace GalroNia
{
    public partial class OutputRailData : Control
    {
        #region Common Inputs

        /// <summary>
        /// Each wrapper only forwards to GetValue and SetValue. Bindings, styles, animations and
        /// XAML set the value through the property system without calling this setter, so any check
        /// or side effect added to a setter would be skipped for them.
        /// </summary>
        public double CocfAtFullRated
        {
            // The cast unboxes the stored object, so the property system must hold a boxed double.
            // A stored int or other numeric type throws on read, and so does null.
            get { return (double)GetValue(CocfAtFullRatedProperty); }
            // Writing through the setter stores a local value, and that replaces a one-way binding
            // on the property. A two-way binding stays in place and pushes the new value back to
            // its source.
            set { SetValue(CocfAtFullRatedProperty, value); }
        }

        /// <summary>
        /// GetValue and SetValue check the calling thread, so these properties can be read or
        /// written only on the thread that created the control. Work done on another thread has to
        /// go through the control's Dispatcher to reach them.
        /// </summary>
        public double CocfAtNoVoltage
        {
            get { return (double)GetValue(CocfAtNoVoltageProperty); }
            set { SetValue(CocfAtNoVoltageProperty, value); }
        }

        public double CocfDerated
        {
            get { return (double)GetValue(CocfDeratedProperty); }
            set { SetValue(CocfDeratedProperty, value); }
        }

        public double CocfVoltageRating
        {
            get { return (double)GetValue(CocfVoltageRatingProperty); }
            set { SetValue(CocfVoltageRatingProperty, value); }
        }

        public double Ls
        {
            get { return (double)GetValue(LsProperty); }
            set { SetValue(LsProperty, value); }
        }

        public double DCRs
        {
            get { return (double)GetValue(DCRsProperty); }
            set { SetValue(DCRsProperty, value); }
        }

        public string FilterInductorManufacturer
        {
            // A cast to string lets null through, so callers that format or compare this text have
            // to allow for null.
            get { return (string)GetValue(FilterInductorManufacturerProperty); }
            set { SetValue(FilterInductorManufacturerProperty, value); }
        }

        public string FilterInductorPartNumber
        {
            get { return (string)GetValue(FilterInductorPartNumberProperty); }
            set { SetValue(FilterInductorPartNumberProperty, value); }
        }

        public double FilterInductorLength
        {
            get { return (double)GetValue(FilterInductorLengthProperty); }
            set { SetValue(FilterInductorLengthProperty, value); }
        }

        public double FilterInductorWidth
        {
            get { return (double)GetValue(FilterInductorWidthProperty); }
            set { SetValue(FilterInductorWidthProperty, value); }
        }

        public double FilterInductorHeight
        {
            get { return (double)GetValue(FilterInductorHeightProperty); }
            set { SetValue(FilterInductorHeightProperty, value); }
        }

        public string FilterInductorUserNote
        {
            get { return (string)GetValue(FilterInductorUserNoteProperty); }
            set { SetValue(FilterInductorUserNoteProperty, value); }
        }

        /// <summary>
        /// Unboxing to bool needs a boxed bool. A null stored value throws on read, unlike the
        /// string properties, which pass null through.
        /// </summary>
        public bool OutputLCFilterEnabled
        {
            get { return (bool)GetValue(OutputLCFilterEnabledProperty); }
            set { SetValue(OutputLCFilterEnabledProperty, value); }
        }

        /// <summary>
        /// Stored apart from OutputLCFilterSensingIsRemote. Setting one through its wrapper leaves
        /// the other unchanged, so code that treats the two as a pair has to write both.
        /// </summary>
        public bool OutputLCFilterSensingIsLocal
        {
            get { return (bool)GetValue(OutputLCFilterSensingIsLocalProperty); }
            set { SetValue(OutputLCFilterSensingIsLocalProperty, value); }
        }

        /// <summary>
        /// Independent of OutputLCFilterSensingIsLocal in the same way. Both can hold the same
        /// value at once.
        /// </summary>
        public bool OutputLCFilterSensingIsRemote
        {
            get { return (bool)GetValue(OutputLCFilterSensingIsRemoteProperty); }
            set { SetValue(OutputLCFilterSensingIsRemoteProperty, value); }
        }

        public double Cth
        {
            get { return (double)GetValue(CthProperty); }
            set { SetValue(CthProperty, value); }
        }

        public double Cthp
        {
            get { return (double)GetValue(CthpProperty); }
            set { SetValue(CthpProperty, value); }
        }

        public double Rth
        {
            get { return (double)GetValue(RthProperty); }
            set { SetValue(RthProperty, value); }
        }

        public double Ccomp
        {
            get { return (double)GetValue(CcompProperty); }
            set { SetValue(CcompProperty, value); }
        }

        public double R1
        {
            get { return (double)GetValue(R1Property); }
            set { SetValue(R1Property, value); }
        }

        public double C3
        {
            get { return (double)GetValue(C3Property); }
            set { SetValue(C3Property, value); }
        }

        public double R3
        {
            get { return (double)GetValue(R3Property); }
            set { SetValue(R3Property, value); }
        }

        public double C1
        {
            get { return (double)GetValue(C1Property); }
            set { SetValue(C1Property, value); }
        }

        public double R2
        {
            get { return (double)GetValue(R2Property); }
            set { SetValue(R2Property, value); }
        }

        public double C2
        {
            get { return (double)GetValue(C2Property); }
            set { SetValue(C2Property, value); }
        }

        public double Z1
        {
            get { return (double)GetValue(Z1Property); }
            set { SetValue(Z1Property, value); }
        }

        public double Z2
        {
            get { return (double)GetValue(Z2Property); }
            set { SetValue(Z2Property, value); }
        }

        public double P1
        {
            get { return (double)GetValue(P1Property); }
            set { SetValue(P1Property, value); }
        }

        public double P2
        {
            get { return (double)GetValue(P2Property); }
            set { SetValue(P2Property, value); }
        }

        public double CompensatorGain
        {
            get { return (double)GetValue(CompensatorGainProperty); }
            set { SetValue(CompensatorGainProperty, value); }
        }

        public double RfbTopActual
        {
            get { return (double)GetValue(RfbTopActualProperty); }
            set { SetValue(RfbTopActualProperty, value); }
        }

        public double RfbBotActual
        {
            get { return (double)GetValue(RfbBotActualProperty); }
            set { SetValue(RfbBotActualProperty, value); }
        }

        public double CfbTopActual
        {
            get { return (double)GetValue(CfbTopActualProperty); }
            set { SetValue(CfbTopActualProperty, value); }
        }

        public double CfbBotActual
        {
            get { return (double)GetValue(CfbBotActualProperty); }
            set { SetValue(CfbBotActualProperty, value); }
        }

        public double RfbBotTolerance
        {
            get { return (double)GetValue(RfbBotToleranceProperty); }
            set { SetValue(RfbBotToleranceProperty, value); }
        }

        public double RfbTopTolerance
        {
            get { return (double)GetValue(RfbTopToleranceProperty); }
            set { SetValue(RfbTopToleranceProperty, value); }
        }

        public double VrefIn
        {
            get { return (double)GetValue(VrefInProperty); }
            set { SetValue(VrefInProperty, value); }
        }

        public double FcDesired
        {
            get { return (double)GetValue(FcDesiredProperty); }
            set { SetValue(FcDesiredProperty, value); }
        }

        public double PhaseBoostDesired
        {
            get { return (double)GetValue(PhaseBoostDesiredProperty); }
            set { SetValue(PhaseBoostDesiredProperty, value); }
        }

        public double PhaseMarginDesired
        {
            get { return (double)GetValue(PhaseMarginDesiredProperty); }
            set { SetValue(PhaseMarginDesiredProperty, value); }
        }

        public double FixedAth
        {
            get { return (double)GetValue(FixedAthProperty); }
            set { SetValue(FixedAthProperty, value); }
        }

        public double Ilim
        {
            get { return (double)GetValue(IlimProperty); }
            set { SetValue(IlimProperty, value); }
        }

        public double IlimRangeSelectedMaxValue
        {
            get { return (double)GetValue(IlimRangeSelectedMaxValueProperty); }
            set { SetValue(IlimRangeSelectedMaxValueProperty, value); }
        }

        public double VRNG
        {
            get { return (double)GetValue(VRNGProperty); }
            set { SetValue(VRNGProperty, value); }
        }

        public double MarginIoLimit
        {
            get { return (double)GetValue(MarginIoLimitProperty); }
            set { SetValue(MarginIoLimitProperty, value); }
        }

        public double RLIM
        {
            get { return (double)GetValue(RLIMProperty); }
            set { SetValue(RLIMProperty, value); }
        }

        public double RPROG
        {
            get { return (double)GetValue(RPROGProperty); }
            set { SetValue(RPROGProperty, value); }
        }

        public double Slope
        {
            get { return (double)GetValue(SlopeProperty); }
            set { SetValue(SlopeProperty, value); }
        }

        public double Gm
        {
            get { return (double)GetValue(GmProperty); }
            set { SetValue(GmProperty, value); }
        }

        public string RsenseManufacturer
        {
            get { return (string)GetValue(RsenseManufacturerProperty); }
            set { SetValue(RsenseManufacturerProperty, value); }
        }

        public string RsensePartNumber
        {
            get { return (string)GetValue(RsensePartNumberProperty); }
            set { SetValue(RsensePartNumberProperty, value); }
        }

        public double Rsense
        {
            get { return (double)GetValue(RsenseProperty); }
            set { SetValue(RsenseProperty, value); }
        }

        public double RsenseTolerance
        {
            get { return (double)GetValue(RsenseToleranceProperty); }
            set { SetValue(RsenseToleranceProperty, value); }
        }

        public double RsensePowerRating
        {
            get { return (double)GetValue(RsensePowerRatingProperty); }
            set { SetValue(RsensePowerRatingProperty, value); }
        }

        public string RsenseType
        {
            get { return (string)GetValue(RsenseTypeProperty); }
            set { SetValue(RsenseTypeProperty, value); }
        }

        public string RsensePackage
        {
            get { return (string)GetValue(RsensePackageProperty); }
            set { SetValue(RsensePackageProperty, value); }
        }

        public double RsenseLength
        {
            get { return (double)GetValue(RsenseLengthProperty); }
            set { SetValue(RsenseLengthProperty, value); }
        }

        public double RsenseWidth
        {
            get { return (double)GetValue(RsenseWidthProperty); }
            set { SetValue(RsenseWidthProperty, value); }
        }

        public double RsenseHeight
        {
            get { return (double)GetValue(RsenseHeightProperty); }
            set { SetValue(RsenseHeightProperty, value); }
        }

        public double RsenseFilterR
        {
            get { return (double)GetValue(RsenseFilterRProperty); }
            set { SetValue(RsenseFilterRProperty, value); }
        }

        public double RsenseFilterC
        {
            get { return (double)GetValue(RsenseFilterCProperty); }
            set { SetValue(RsenseFilterCProperty, value); }
        }

        public string RsenseUserNote
        {
            get { return (string)GetValue(RsenseUserNoteProperty); }
            set { SetValue(RsenseUserNoteProperty, value); }
        }

        public double SenseC
        {
            get { return (double)GetValue(SenseCProperty); }
            set { SetValue(SenseCProperty, value); }
        }

        public double SenseCdcr2
        {
            get { return (double)GetValue(SenseCdcr2Property); }
            set { SetValue(SenseCdcr2Property, value); }
        }

        public double SenseRp
        {
            get { return (double)GetValue(SenseRpProperty); }
            set { SetValue(SenseRpProperty, value); }
        }

        public double SenseRs
        {
            get { return (double)GetValue(SenseRsProperty); }
            set { SetValue(SenseRsProperty, value); }
        }

        public double SenseRsDC
        {
            get { return (double)GetValue(SenseRsDCProperty); }
            set { SetValue(SenseRsDCProperty, value); }
        }

        public double SenseRsDC2
        {
            get { return (double)GetValue(SenseRsDC2Property); }
            set { SetValue(SenseRsDC2Property, value); }
        }

        public double SenseCDC
        {
            get { return (double)GetValue(SenseCDCProperty); }
            set { SetValue(SenseCDCProperty, value); }
        }

        public double RinSense
        {
            get { return (double)GetValue(RinSenseProperty); }
            set { SetValue(RinSenseProperty, value); }
        }

        public double RinSenseLength
        {
            get { return (double)GetValue(RinSenseLengthProperty); }
            set { SetValue(RinSenseLengthProperty, value); }
        }

        public double RinSenseWidth
        {
            get { return (double)GetValue(RinSenseWidthProperty); }
            set { SetValue(RinSenseWidthProperty, value); }
        }

        public double RinSenseHeight
        {
            get { return (double)GetValue(RinSenseHeightProperty); }
            set { SetValue(RinSenseHeightProperty, value); }
        }

        public string RinSensePackage
        {
            get { return (string)GetValue(RinSensePackageProperty); }
            set { SetValue(RinSensePackageProperty, value); }
        }

        public string RinSenseManufacturer
        {
            get { return (string)GetValue(RinSenseManufacturerProperty); }
            set { SetValue(RinSenseManufacturerProperty, value); }
        }

        public string RinSensePartNumber
        {
            get { return (string)GetValue(RinSensePartNumberProperty); }
            set { SetValue(RinSensePartNumberProperty, value); }
        }

        public string RinSenseUserNote
        {
            get { return (string)GetValue(RinSenseUserNoteProperty); }
            set { SetValue(RinSenseUserNoteProperty, value); }
        }

        public double RoutSense
        {
            get { return (double)GetValue(RoutSenseProperty); }
            set { SetValue(RoutSenseProperty, value); }
        }

        public double RoutSenseLength
        {
            get { return (double)GetValue(RoutSenseLengthProperty); }
            set { SetValue(RoutSenseLengthProperty, value); }
        }

        public double RoutSenseWidth
        {
            get { return (double)GetValue(RoutSenseWidthProperty); }
            set { SetValue(RoutSenseWidthProperty, value); }
        }

        public double RoutSenseHeight
        {
            get { return (double)GetValue(RoutSenseHeightProperty); }
            set { SetValue(RoutSenseHeightProperty, value); }
        }

        public string RoutSensePackage
        {
            get { return (string)GetValue(RoutSensePackageProperty); }
            set { SetValue(RoutSensePackageProperty, value); }
        }

        public string RoutSenseManufacturer
        {
            get { return (string)GetValue(RoutSenseManufacturerProperty); }
            set { SetValue(RoutSenseManufacturerProperty, value); }
        }

        public string RoutSensePartNumber
        {
            get { return (string)GetValue(RoutSensePartNumberProperty); }
            set { SetValue(RoutSensePartNumberProperty, value); }
        }

        public string RoutSenseUserNote
        {
            get { return (string)GetValue(RoutSenseUserNoteProperty); }
            set { SetValue(RoutSenseUserNoteProperty, value); }
        }

        /// <summary>
        /// A selection held as text. The wrapper does not check it against any list of choices.
        /// </summary>
        public string DividerSelection
        {
            get { return (string)GetValue(DividerSelectionProperty); }
            set { SetValue(DividerSelectionProperty, value); }
        }

        /// <summary>
        /// The getter returns the stored list itself. Adding or removing items changes it in place
        /// without calling SetValue, so no property change is raised and bound views keep the old
        /// contents. Assigning the same instance again raises nothing either, because the value
        /// compares equal by reference.
        /// </summary>
        public List<string> VsenseMaxSelectionList
        {
            // The cast needs the stored object to be a List<string>. Any other list type stored
            // here throws on read.
            get { return (List<string>)GetValue(VsenseMaxSelectionListProperty); }
            set { SetValue(VsenseMaxSelectionListProperty, value); }
        }

        /// <summary>
        /// Shares the list rules of VsenseMaxSelectionList. Changing items in place raises no
        /// change notification.
        /// </summary>
        public List<string> SlopeSelectionList
        {
            get { return (List<string>)GetValue(SlopeSelectionListProperty); }
            set { SetValue(SlopeSelectionListProperty, value); }
        }

        /// <summary>
        /// Changing items in place raises no change notification. Assign a new list for bindings to
        /// see the change.
        /// </summary>
        public List<string> GmSelectionList
        {
            get { return (List<string>)GetValue(GmSelectionListProperty); }
            set { SetValue(GmSelectionListProperty, value); }
        }

        /// <summary>
        /// Assign a new list rather than changing items in place, so that bindings are told of the
        /// change.
        /// </summary>
        public List<string> RthSelectionList
        {
            get { return (List<string>)GetValue(RthSelectionListProperty); }
            set { SetValue(RthSelectionListProperty, value); }
        }

        /// <summary>
        /// Text as well, like DividerSelection. Any check that it names a valid choice has to
        /// happen elsewhere.
        /// </summary>
        public string IlimSelection
        {
            get { return (string)GetValue(IlimSelectionProperty); }
            set { SetValue(IlimSelectionProperty, value); }
        }

        /// <summary>
        /// A configuration kind held as a double. Tests against fixed choices are exact double
        /// comparisons, so they match only when the value was set from the same constants.
        /// </summary>
        public double CurrentSensingConfigurationType
        {
            get { return (double)GetValue(CurrentSensingConfigurationTypeProperty); }
            set { SetValue(CurrentSensingConfigurationTypeProperty, value); }
        }

        /// <summary>
        /// Held as a double like CurrentSensingConfigurationType. The same exact-match rule applies
        /// when it is tested against fixed choices.
        /// </summary>
        public double SynchronousOrNonSynchronousConfigurationType
        {
            get { return (double)GetValue(SynchronousOrNonSynchronousConfigurationTypeProperty); }
            set { SetValue(SynchronousOrNonSynchronousConfigurationTypeProperty, value); }
        }

        /// <summary>
        /// Also a double-valued kind. It matches a choice only when set from the exact constant it
        /// is compared with.
        /// </summary>
        public double CompConfigurationType
        {
            get { return (double)GetValue(CompConfigurationTypeProperty); }
            set { SetValue(CompConfigurationTypeProperty, value); }
        }

        public double SwitchingFreqDesired
        {
            get { return (double)GetValue(SwitchingFreqDesiredProperty); }
            set { SetValue(SwitchingFreqDesiredProperty, value); }
        }

        public double Vfreq
        {
            get { return (double)GetValue(VfreqProperty); }
            set { SetValue(VfreqProperty, value); }
        }

        public double Rfreq
        {
            get { return (double)GetValue(RfreqProperty); }
            set { SetValue(RfreqProperty, value); }
        }

        public double Vb
        {
            get { return (double)GetValue(VbProperty); }
            set { SetValue(VbProperty, value); }
        }

        public double Rfreq2
        {
            get { return (double)GetValue(Rfreq2Property); }
            set { SetValue(Rfreq2Property, value); }
        }

        public double Vvon
        {
            get { return (double)GetValue(VvonProperty); }
            set { SetValue(VvonProperty, value); }
        }

        public double Vbias
        {
            get { return (double)GetValue(VbiasProperty); }
            set { SetValue(VbiasProperty, value); }
        }

        public double ExtvccVoltage
        {
            get { return (double)GetValue(ExtvccVoltageProperty); }
            set { SetValue(ExtvccVoltageProperty, value); }
        }

        public double LoadStepLow
        {
            get { return (double)GetValue(LoadStepLowProperty); }
            set { SetValue(LoadStepLowProperty, value); }
        }

        public double LoadStepHigh
        {
            get { return (double)GetValue(LoadStepHighProperty); }
            set { SetValue(LoadStepHighProperty, value); }
        }

        public double LoadStepSlewRate
        {
            get { return (double)GetValue(LoadStepSlewRateProperty); }
            set { SetValue(LoadStepSlewRateProperty, value); }
        }

        public double SlopeCompSlopePointForDesign
        {
            get { return (double)GetValue(SlopeCompSlopePointForDesignProperty); }
            set { SetValue(SlopeCompSlopePointForDesignProperty, value); }
        }

        public double TonMin
        {
            get { return (double)GetValue(TonMinProperty); }
            set { SetValue(TonMinProperty, value); }
        }

        public double ToffMin
        {
            get { return (double)GetValue(ToffMinProperty); }
            set { SetValue(ToffMinProperty, value); }
        }

        public string ProjectName
        {
            get { return (string)GetValue(ProjectNameProperty); }
            set { SetValue(ProjectNameProperty, value); }
        }

        /// <summary>
        /// Free text. Nothing here parses it or checks that it is a date.
        /// </summary>
        public string ProjectDate
        {
            get { return (string)GetValue(ProjectDateProperty); }
            set { SetValue(ProjectDateProperty, value); }
        }

        public string ProjectDesigner
        {
            get { return (string)GetValue(ProjectDesignerProperty); }
            set { SetValue(ProjectDesignerProperty, value); }
        }

        public double VinStartUp
        {
            get { return (double)GetValue(VinStartUpProperty); }
            set { SetValue(VinStartUpProperty, value); }
        }

        public double VSD_Desired
        {
            get { return (double)GetValue(VSD_DesiredProperty); }
            set { SetValue(VSD_DesiredProperty, value); }
        }

        public double RHYST
        {
            get { return (double)GetValue(RHYSTProperty); }
            set { SetValue(RHYSTProperty, value); }
        }

        /// <summary>
        /// Held as a string, unlike the numeric values around it. It has to be parsed before it can
        /// take part in a calculation.
        /// </summary>
        public string VRUN
        {
            get { return (string)GetValue(VRUNProperty); }
            set { SetValue(VRUNProperty, value); }
        }

        public double RTUV
        {
            get { return (double)GetValue(RTUVProperty); }
            set { SetValue(RTUVProperty, value); }
        }

        public double RBUV
        {
            get { return (double)GetValue(RBUVProperty); }
            set { SetValue(RBUVProperty, value); }
        }

        public double VOV_Latch_Desired
        {
            get { return (double)GetValue(VOV_Latch_DesiredProperty); }
            set { SetValue(VOV_Latch_DesiredProperty, value); }
        }

        public double VOV_NonLatch_Desired
        {
            get { return (double)GetValue(VOV_NonLatch_DesiredProperty); }
            set { SetValue(VOV_NonLatch_DesiredProperty, value); }
        }

        public double RBOV
        {
            get { return (double)GetValue(RBOVProperty); }
            set { SetValue(RBOVProperty, value); }
        }

        public double RMOV
        {
            get { return (double)GetValue(RMOVProperty); }
            set { SetValue(RMOVProperty, value); }
        }

        public double RTOV
        {
            get { return (double)GetValue(RTOVProperty); }
            set { SetValue(RTOVProperty, value); }
        }

        public double RTOV_OVP
        {
            get { return (double)GetValue(RTOV_OVPProperty); }
            set { SetValue(RTOV_OVPProperty, value); }
        }

        public double RBOV_OVP
        {
            get { return (double)GetValue(RBOV_OVPProperty); }
            set { SetValue(RBOV_OVPProperty, value); }
        }

        public double COV_OVP
        {
            get { return (double)GetValue(COV_OVPProperty); }
            set { SetValue(COV_OVPProperty, value); }
        }

        public double VOVP_Desired
        {
            get { return (double)GetValue(VOVP_DesiredProperty); }
            set { SetValue(VOVP_DesiredProperty, value); }
        }

        /// <summary>
        /// Held as a double, so code that uses it as an index or key has to convert it first.
        /// </summary>
        public double RailNumber
        {
            get { return (double)GetValue(RailNumberProperty); }
            set { SetValue(RailNumberProperty, value); }
        }

        public double BW
        {
            get { return (double)GetValue(BWProperty); }
            set { SetValue(BWProperty, value); }
        }

        public double PM
        {
            get { return (double)GetValue(PMProperty); }
            set { SetValue(PMProperty, value); }
        }

        public double DeltaVoLoadStep
        {
            get { return (double)GetValue(DeltaVoLoadStepProperty); }
            set { SetValue(DeltaVoLoadStepProperty, value); }
        }

        public double FootprintClearanceFactor
        {
            get { return (double)GetValue(FootprintClearanceFactorProperty); }
            set { SetValue(FootprintClearanceFactorProperty, value); }
        }

        public string Mode
        {
            get { return (string)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        #endregion Common Inputs

        #region New GUI Dependency properties

        /// <summary>
        /// A separate stored flag. Assigning Mode through its wrapper does not change it.
        /// </summary>
        public bool ModeChanged
        {
            get { return (bool)GetValue(ModeChangedProperty); }
            set { SetValue(ModeChangedProperty, value); }
        }

        #endregion New GUI Dependency properties

        #region Part Info

        public string PartName
        {
            get { return (string)GetValue(PartNameProperty); }
            set { SetValue(PartNameProperty, value); }
        }

        #endregion Part Info

        #region Derating

        public bool CapacitorDeratingEnabled
        {
            get { return (bool)GetValue(CapacitorDeratingEnabledProperty); }
            set { SetValue(CapacitorDeratingEnabledProperty, value); }
        }

        public bool RdsOnDeratingEnabled
        {
            get { return (bool)GetValue(RdsOnDeratingEnabledProperty); }
            set { SetValue(RdsOnDeratingEnabledProperty, value); }
        }

        public bool DcrDeratingEnabled
        {
            get { return (bool)GetValue(DcrDeratingEnabledProperty); }
            set { SetValue(DcrDeratingEnabledProperty, value); }
        }

        #endregion Derating

        #region Schottky

        public double Vforward
        {
            get { return (double)GetValue(VforwardProperty); }
            set { SetValue(VforwardProperty, value); }
        }

        public string SchottkyVendor
        {
            get { return (string)GetValue(SchottkyVendorProperty); }
            set { SetValue(SchottkyVendorProperty, value); }
        }

        public string SchottkyPartName
        {
            get { return (string)GetValue(SchottkyPartNameProperty); }
            set { SetValue(SchottkyPartNameProperty, value); }
        }

        /// <summary>
        /// A count stored as a double. The wrapper accepts fractional, zero and negative values, so
        /// code that uses it as a count has to round or check it first.
        /// </summary>
        public double NumOfSchottky
        {
            get { return (double)GetValue(NumOfSchottkyProperty); }
            set { SetValue(NumOfSchottkyProperty, value); }
        }

        public double SchottkyVRRM
        {
            get { return (double)GetValue(SchottkyVRRMProperty); }
            set { SetValue(SchottkyVRRMProperty, value); }
        }

        public double SchottkyID
        {
            get { return (double)GetValue(SchottkyIDProperty); }
            set { SetValue(SchottkyIDProperty, value); }
        }

        public string SchottkyPackage
        {
            get { return (string)GetValue(SchottkyPackageProperty); }
            set { SetValue(SchottkyPackageProperty, value); }
        }

        public string SchottkyType
        {
            get { return (string)GetValue(SchottkyTypeProperty); }
            set { SetValue(SchottkyTypeProperty, value); }
        }

        public double SchottkyLength
        {
            get { return (double)GetValue(SchottkyLengthProperty); }
            set { SetValue(SchottkyLengthProperty, value); }
        }

        public double SchottkyWidth
        {
            get { return (double)GetValue(SchottkyWidthProperty); }
            set { SetValue(SchottkyWidthProperty, value); }
        }

        public double SchottkyHeight
        {
            get { return (double)GetValue(SchottkyHeightProperty); }
            set { SetValue(SchottkyHeightProperty, value); }
        }

        public string SchottkyUserNote
        {
            get { return (string)GetValue(SchottkyUserNoteProperty); }
            set { SetValue(SchottkyUserNoteProperty, value); }
        }

        #endregion Schottky

        #region Control Stage

        public string PartNameControlStage1
        {
            get { return (string)GetValue(PartNameControlStage1Property); }
            set { SetValue(PartNameControlStage1Property, value); }
        }

        /// <summary>
        /// A count held as a double, as with NumOfSchottky. Nothing here keeps it whole or
        /// positive.
        /// </summary>
        public double NumFetsControlStage1
        {
            get { return (double)GetValue(NumFetsControlStage1Property); }
            set { SetValue(NumFetsControlStage1Property, value); }
        }

        public double RdsonControlStage1
        {
            get { return (double)GetValue(RdsonControlStage1Property); }
            set { SetValue(RdsonControlStage1Property, value); }
        }

        public double Rdson1ControlStage1
        {
            get { return (double)GetValue(Rdson1ControlStage1Property); }
            set { SetValue(Rdson1ControlStage1Property, value); }
        }

        public double Vgs1ControlStage1
        {
            get { return (double)GetValue(Vgs1ControlStage1Property); }
            set { SetValue(Vgs1ControlStage1Property, value); }
        }

        public double Vgs2ControlStage1
        {
            get { return (double)GetValue(Vgs2ControlStage1Property); }
            set { SetValue(Vgs2ControlStage1Property, value); }
        }

        public double QgControlStage1
        {
            get { return (double)GetValue(QgControlStage1Property); }
            set { SetValue(QgControlStage1Property, value); }
        }

        public double QgsControlStage1
        {
            get { return (double)GetValue(QgsControlStage1Property); }
            set { SetValue(QgsControlStage1Property, value); }
        }

        public double QgdControlStage1
        {
            get { return (double)GetValue(QgdControlStage1Property); }
            set { SetValue(QgdControlStage1Property, value); }
        }

        public double CossControlStage1
        {
            get { return (double)GetValue(CossControlStage1Property); }
            set { SetValue(CossControlStage1Property, value); }
        }

        public double Rdson2ControlStage1
        {
            get { return (double)GetValue(Rdson2ControlStage1Property); }
            set { SetValue(Rdson2ControlStage1Property, value); }
        }

        #endregion Control Stage
    }
}
