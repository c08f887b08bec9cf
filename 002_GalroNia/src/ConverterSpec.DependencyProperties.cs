/*
 * Registers a large set of per-instance settings for the ConverterSpec control with the WPF
 * property system: general converter inputs, four channels each of top, second-stage control,
 * bottom and sync switch data, IC values, inductor core loss, Schottky data and project-wide
 * culture strings. Each field is created once, in the type's static initializer, by
 * DependencyProperty.Register with a name, a value type and ConverterSpec as owner. Values then
 * live per instance and are reached with GetValue and SetValue on the dispatcher thread that owns
 * the control. Defaults come from PropertyMetadata where one is given, and otherwise from the
 * property type: 0.0 for double, false for bool, null for string. No entry registers a change
 * callback, coercion or validation, so any value of the right type is accepted and nothing here
 * reacts when a value changes.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Linq;
using System.Resources;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Data.SqlServerCe;

namespace GalroNia
{
    public partial class ConverterSpec : Control
    {
        #region General input parameters

        public static readonly DependencyProperty NomSwitchingFreqProperty =
        DependencyProperty.Register("NomSwitchingFreq", typeof(double), typeof(ConverterSpec),
          new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Kept apart from NomSwitchingFreq, and both start at 0.0. Nothing in either registration
        /// links them, so setting one leaves the other unchanged, and ClearValue on this property
        /// returns it to 0.0 whatever NomSwitchingFreq holds.
        /// </summary>
        public static readonly DependencyProperty SwitchingFreqProperty =
         DependencyProperty.Register("SwitchingFreq", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// The property type is enumTopology and the default is enumTopology.All, so an instance
        /// with no local value reads back All. GetValue returns object, so a reader unboxes with
        /// (enumTopology)GetValue(TopologyProperty); unboxing to double instead would throw
        /// InvalidCastException.
        /// </summary>
        public static readonly DependencyProperty TopologyProperty =
         DependencyProperty.Register("Topology", typeof(enumTopology), typeof(ConverterSpec),
         new PropertyMetadata(enumTopology.All));

        /// <summary>
        /// The registered name "Type" only has to be unique among ConverterSpec registrations; it
        /// does not clash with System.Type. The default is enumType.All, and
        /// ClearValue(TypeProperty) puts an instance back on All.
        /// </summary>
        public static readonly DependencyProperty TypeProperty =
         DependencyProperty.Register("Type", typeof(enumType), typeof(ConverterSpec),
         new PropertyMetadata(enumType.All));

        /// <summary>
        /// MaxVin, NomVin and MinVin are three separate doubles, each starting at 0.0. No coercion
        /// or validation callback keeps them in order.
        /// </summary>
        public static readonly DependencyProperty MaxVinProperty =
         DependencyProperty.Register("MaxVin", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Holds 0.0 until set. Because plain PropertyMetadata is used rather than
        /// FrameworkPropertyMetadata, a Binding that targets this or any other property here is
        /// one-way unless its Mode is set, and changes do not invalidate layout or rendering of the
        /// control.
        /// </summary>
        public static readonly DependencyProperty NomVinProperty =
         DependencyProperty.Register("NomVin", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// With no validation callback, an instance can hold MinVin 12.0 next to MaxVin 5.0, or
        /// NaN, or a negative value. SetValue stores each of these as given, and GetValue returns
        /// it unchanged.
        /// </summary>
        public static readonly DependencyProperty MinVinProperty =
         DependencyProperty.Register("MinVin", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Registered as double despite the name, with default 0.0.
        /// SetValue(UserEnteredPartNumberProperty, "123") throws ArgumentException, because the
        /// property system rejects a value whose type is not double; text has to be parsed to a
        /// double before it is stored.
        /// </summary>
        public static readonly DependencyProperty UserEnteredPartNumberProperty =
         DependencyProperty.Register("UserEnteredPartNumber", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// The default is enumOutputNum.One. Nothing in this registration ties it to the four
        /// numbered OutputVol and OutputCur entries below, so those keep their own values whatever
        /// OutputNum says.
        /// </summary>
        public static readonly DependencyProperty OutputNumProperty =
         DependencyProperty.Register("OutputNum", typeof(enumOutputNum), typeof(ConverterSpec),
         new PropertyMetadata(enumOutputNum.One));

        public static readonly DependencyProperty NParaProperty =
         DependencyProperty.Register("NPara", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("1")));

        /// <summary>
        /// OutputVol1 through OutputVol4 follow the same pattern: double, default 0.0, one per
        /// numeric suffix. The suffixes line up with the CH1 to CH4 groups further down, but no
        /// code here connects them.
        /// </summary>
        public static readonly DependencyProperty OutputVol1Property =
         DependencyProperty.Register("OutputVol1", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Second of the four numbered output entries. It starts at 0.0 and is independent of
        /// OutputVol1.
        /// </summary>
        public static readonly DependencyProperty OutputVol2Property =
         DependencyProperty.Register("OutputVol2", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Third numbered output entry, default 0.0. Each of these registrations needs its own name
        /// string; reusing "OutputVol2" here would throw ArgumentException at type initialization.
        /// </summary>
        public static readonly DependencyProperty OutputVol3Property =
         DependencyProperty.Register("OutputVol3", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Fourth and last numbered output entry, default 0.0.
        /// </summary>
        public static readonly DependencyProperty OutputVol4Property =
         DependencyProperty.Register("OutputVol4", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// OutputCur1 through OutputCur4 mirror the OutputVol entries one for one, each a double
        /// starting at 0.0. Nothing pairs an OutputCur value with its OutputVol value.
        /// </summary>
        public static readonly DependencyProperty OutputCur1Property =
         DependencyProperty.Register("OutputCur1", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Second numbered current entry, default 0.0.
        /// </summary>
        public static readonly DependencyProperty OutputCur2Property =
         DependencyProperty.Register("OutputCur2", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Third numbered current entry, default 0.0.
        /// </summary>
        public static readonly DependencyProperty OutputCur3Property =
         DependencyProperty.Register("OutputCur3", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Fourth numbered current entry, default 0.0.
        /// </summary>
        public static readonly DependencyProperty OutputCur4Property =
         DependencyProperty.Register("OutputCur4", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// The boolean flags that follow all default to false. A bool cannot show "never set" by
        /// its value; ReadLocalValue(BurstModeProperty) returns DependencyProperty.UnsetValue when
        /// no local value exists, which is the way to tell an explicit false from the default.
        /// </summary>
        public static readonly DependencyProperty BurstModeProperty =
         DependencyProperty.Register("BurstMode", typeof(bool), typeof(ConverterSpec),
         new PropertyMetadata(false));



        /// <summary>
        /// Boolean flag, default false. Like every property here, a value from a Style setter is
        /// used only when no local value has been set, because a local value takes precedence.
        /// </summary>
        public static readonly DependencyProperty SynchronousProperty =
         DependencyProperty.Register("Synchronous", typeof(bool), typeof(ConverterSpec),
         new PropertyMetadata(false));

        /// <summary>
        /// Boolean flag, default false. It is independent of Synchronous and of the other flags; no
        /// registration here makes one flag depend on another.
        /// </summary>
        public static readonly DependencyProperty IsolatedProperty =
         DependencyProperty.Register("Isolated", typeof(bool), typeof(ConverterSpec),
         new PropertyMetadata(false));

        /// <summary>
        /// Boolean flag, default false. Setting it from a thread other than the one that created
        /// the control throws InvalidOperationException, because ConverterSpec is a
        /// DispatcherObject and SetValue checks access.
        /// </summary>
        public static readonly DependencyProperty RunProperty =
         DependencyProperty.Register("Run", typeof(bool), typeof(ConverterSpec),
         new PropertyMetadata(false));

        /// <summary>
        /// Boolean flag, default false.
        /// </summary>
        public static readonly DependencyProperty ExtClockProperty =
         DependencyProperty.Register("ExtClock", typeof(bool), typeof(ConverterSpec),
         new PropertyMetadata(false));

        /// <summary>
        /// Boolean flag, default false.
        /// </summary>
        public static readonly DependencyProperty TrackingProperty =
         DependencyProperty.Register("Tracking", typeof(bool), typeof(ConverterSpec),
         new PropertyMetadata(false));

        /// <summary>
        /// Boolean flag, default false.
        /// </summary>
        public static readonly DependencyProperty RemoteSensingProperty =
         DependencyProperty.Register("RemoteSensing", typeof(bool), typeof(ConverterSpec),
         new PropertyMetadata(false));

        /// <summary>
        /// Boolean flag, default false.
        /// </summary>
        public static readonly DependencyProperty MarginControlProperty =
         DependencyProperty.Register("MarginControl", typeof(bool), typeof(ConverterSpec),
         new PropertyMetadata(false));

        /// <summary>
        /// Boolean flag, default false.
        /// </summary>
        public static readonly DependencyProperty PowerGoodProperty =
         DependencyProperty.Register("PowerGood", typeof(bool), typeof(ConverterSpec),
         new PropertyMetadata(false));

        /// <summary>
        /// Boolean flag, default false.
        /// </summary>
        public static readonly DependencyProperty PolyPhaseProperty =
         DependencyProperty.Register("PolyPhase", typeof(bool), typeof(ConverterSpec),
         new PropertyMetadata(false));

        /// <summary>
        /// Boolean flag, default false. The registered name is kept character for character in step
        /// with the field name minus "Property", the pattern WPF XAML and tooling use to find a
        /// dependency property field.
        /// </summary>
        public static readonly DependencyProperty I2CorPMBusInterfaceProperty =
         DependencyProperty.Register("I2CorPMBusInterface", typeof(bool), typeof(ConverterSpec),
         new PropertyMetadata(false));

        /// <summary>
        /// No metadata is given, so the default is null, not an empty string. Code reading PartName
        /// from a fresh instance gets null and must handle it before calling string members.
        /// </summary>
        public static readonly DependencyProperty PartNameProperty =
         DependencyProperty.Register("PartName", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Typed double with default 0.0 despite the name. Whole-number codes are stored as
        /// doubles, so 2 is read back as 2.0.
        /// </summary>
        public static readonly DependencyProperty CurrentSensingConfigurationProperty =
         DependencyProperty.Register("CurrentSensingConfiguration", typeof(double), typeof(ConverterSpec),
         new PropertyMetadata(Convert.ToDouble("0")));



        #endregion General input parameters

        #region Channel1 FET properties



        /// <summary>
        /// Start of the channel 1 top-switch group. Its string entries (part name, vendor, package,
        /// user note) have no metadata and so default to null; its numeric entries default to 0.0.
        /// Only the thermal impedance entry at the end states its default explicitly. The same set
        /// is repeated for CH2, CH3 and CH4 with the suffix changed.
        /// </summary>
        public static readonly DependencyProperty TopFetCH1PartNameProperty =
        DependencyProperty.Register("TopFetCH1PartName", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// A count held as double with no metadata, so it reads 0.0 until set. Fractional or
        /// negative values are accepted as given, since no validation is registered.
        /// </summary>
        public static readonly DependencyProperty NumOfCH1TopMosfetsProperty =
        DependencyProperty.Register("NumOfCH1TopMosfets", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Single double with default 0.0. It is stored separately from RdsOn1TopCH1 and
        /// RdsOn2TopCH1, and nothing here derives one of these from the others.
        /// </summary>
        public static readonly DependencyProperty RdsOnTopCH1Property =
        DependencyProperty.Register("RdsOnTopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// First of the numbered variants that sit beside RdsOnTopCH1. Default 0.0.
        /// </summary>
        public static readonly DependencyProperty RdsOn1TopCH1Property =
        DependencyProperty.Register("RdsOn1TopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Vgs1TopCH1 and Vgs2TopCH1 are separate doubles, each 0.0 until set.
        /// </summary>
        public static readonly DependencyProperty Vgs1TopCH1Property =
        DependencyProperty.Register("Vgs1TopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Second numbered Vgs entry, default 0.0.
        /// </summary>
        public static readonly DependencyProperty Vgs2TopCH1Property =
        DependencyProperty.Register("Vgs2TopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// QgTopCH1 and Qg2TopCH1 are independent doubles. One does not overwrite the other, and
        /// each defaults to 0.0.
        /// </summary>
        public static readonly DependencyProperty QgTopCH1Property =
        DependencyProperty.Register("QgTopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Numbered variant, default 0.0, registered after QgTopCH1. Declaration order within the
        /// group only sets the order of the static initializer's calls; registrations do not depend
        /// on each other.
        /// </summary>
        public static readonly DependencyProperty RdsOn2TopCH1Property =
        DependencyProperty.Register("RdsOn2TopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty Qg2TopCH1Property =
        DependencyProperty.Register("Qg2TopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// QgsTopCH1 and QgdTopCH1 are further independent doubles. The property system keeps no
        /// sum or relation between them and QgTopCH1.
        /// </summary>
        public static readonly DependencyProperty QgsTopCH1Property =
        DependencyProperty.Register("QgsTopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty QgdTopCH1Property =
        DependencyProperty.Register("QgdTopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty CossTopCH1Property =
        DependencyProperty.Register("CossTopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0. Not coerced against VthTopCH1, so any pair of values may be stored.
        /// </summary>
        public static readonly DependencyProperty VmillerTopCH1Property =
        DependencyProperty.Register("VmillerTopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty VthTopCH1Property =
        DependencyProperty.Register("VthTopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0. Without validation, zero stays stored as zero, so a reader gets 0.0 back
        /// for an instance where it was never set.
        /// </summary>
        public static readonly DependencyProperty RgateTopCH1Property =
        DependencyProperty.Register("RgateTopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String with no metadata, so the default is null. Any text is accepted.
        /// </summary>
        public static readonly DependencyProperty TopMosfetVendorCH1Property =
        DependencyProperty.Register("TopMosfetVendorCH1", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty VdssTopCH1Property =
        DependencyProperty.Register("VdssTopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty VdiodeTopCH1Property =
        DependencyProperty.Register("VdiodeTopCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Length, width and height of the part are three separate doubles at 0.0. No unit is fixed
        /// by the registration, so readers and writers have to agree on one.
        /// </summary>
        public static readonly DependencyProperty TopMosfetLengthCH1Property =
        DependencyProperty.Register("TopMosfetLengthCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty TopMosfetWidthCH1Property =
        DependencyProperty.Register("TopMosfetWidthCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty TopMosfetHeightCH1Property =
        DependencyProperty.Register("TopMosfetHeightCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null. Free text; no list of allowed packages is enforced here.
        /// </summary>
        public static readonly DependencyProperty TopMosfetPackageCH1Property =
        DependencyProperty.Register("TopMosfetPackageCH1", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// String, default null. An empty string and "never set" differ: one reads "" and the other
        /// null.
        /// </summary>
        public static readonly DependencyProperty TopMosfetUserNoteCH1Property =
        DependencyProperty.Register("TopMosfetUserNoteCH1", typeof(string), typeof(ConverterSpec));




        public static readonly DependencyProperty TopFetThermalImpedanceCH1Property =
        DependencyProperty.Register("TopFetThermalImpedanceCH1", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region Channel2 FET properties
        /// <summary>
        /// Channel 2 top-switch group, built from the same 24 registrations as channel 1 with CH2
        /// in each name. When copying a block for another channel, every name string must be
        /// changed: one left as CH1 throws ArgumentException because that name is already
        /// registered for ConverterSpec.
        /// </summary>
        public static readonly DependencyProperty TopFetCH2PartNameProperty =
        DependencyProperty.Register("TopFetCH2PartName", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH2TopMosfetsProperty =
        DependencyProperty.Register("NumOfCH2TopMosfets", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0, independent of the numbered RdsOn entries that follow.
        /// </summary>
        public static readonly DependencyProperty RdsOnTopCH2Property =
        DependencyProperty.Register("RdsOnTopCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn1TopCH2Property =
        DependencyProperty.Register("RdsOn1TopCH2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty Vgs1TopCH2Property =
        DependencyProperty.Register("Vgs1TopCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2TopCH2Property =
        DependencyProperty.Register("Vgs2TopCH2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty QgTopCH2Property =
        DependencyProperty.Register("QgTopCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn2TopCH2Property =
        DependencyProperty.Register("RdsOn2TopCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2TopCH2Property =
        DependencyProperty.Register("Qg2TopCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsTopCH2Property =
        DependencyProperty.Register("QgsTopCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdTopCH2Property =
        DependencyProperty.Register("QgdTopCH2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty CossTopCH2Property =
        DependencyProperty.Register("CossTopCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerTopCH2Property =
        DependencyProperty.Register("VmillerTopCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthTopCH2Property =
        DependencyProperty.Register("VthTopCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateTopCH2Property =
        DependencyProperty.Register("RgateTopCH2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty TopMosfetVendorCH2Property =
        DependencyProperty.Register("TopMosfetVendorCH2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssTopCH2Property =
        DependencyProperty.Register("VdssTopCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeTopCH2Property =
        DependencyProperty.Register("VdiodeTopCH2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Dimension in no fixed unit, default 0.0.
        /// </summary>
        public static readonly DependencyProperty TopMosfetLengthCH2Property =
        DependencyProperty.Register("TopMosfetLengthCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty TopMosfetWidthCH2Property =
        DependencyProperty.Register("TopMosfetWidthCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty TopMosfetHeightCH2Property =
        DependencyProperty.Register("TopMosfetHeightCH2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty TopMosfetPackageCH2Property =
        DependencyProperty.Register("TopMosfetPackageCH2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty TopMosfetUserNoteCH2Property =
        DependencyProperty.Register("TopMosfetUserNoteCH2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Explicit 0.0 default, the same value the other channel 2 doubles get implicitly.
        /// </summary>
        public static readonly DependencyProperty TopFetThermalImpedanceCH2Property =
        DependencyProperty.Register("TopFetThermalImpedanceCH2", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region Channel3 FET properties
        /// <summary>
        /// Channel 3 top-switch group. The entries are the same as channels 1 and 2, but QgsTopCH3,
        /// QgdTopCH3 and CossTopCH3 are declared before RdsOn2TopCH3 and Qg2TopCH3; since each
        /// registration stands alone, that order changes nothing.
        /// </summary>
        public static readonly DependencyProperty TopFetCH3PartNameProperty =
        DependencyProperty.Register("TopFetCH3PartName", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH3TopMosfetsProperty =
        DependencyProperty.Register("NumOfCH3TopMosfets", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty RdsOnTopCH3Property =
        DependencyProperty.Register("RdsOnTopCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn1TopCH3Property =
        DependencyProperty.Register("RdsOn1TopCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1TopCH3Property =
        DependencyProperty.Register("Vgs1TopCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2TopCH3Property =
        DependencyProperty.Register("Vgs2TopCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgTopCH3Property =
        DependencyProperty.Register("QgTopCH3", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0; declared earlier in this group than in channels 1 and 2.
        /// </summary>
        public static readonly DependencyProperty QgsTopCH3Property =
        DependencyProperty.Register("QgsTopCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdTopCH3Property =
        DependencyProperty.Register("QgdTopCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossTopCH3Property =
        DependencyProperty.Register("CossTopCH3", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0; declared after CossTopCH3 in this group.
        /// </summary>
        public static readonly DependencyProperty RdsOn2TopCH3Property =
        DependencyProperty.Register("RdsOn2TopCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2TopCH3Property =
        DependencyProperty.Register("Qg2TopCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerTopCH3Property =
        DependencyProperty.Register("VmillerTopCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthTopCH3Property =
        DependencyProperty.Register("VthTopCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateTopCH3Property =
        DependencyProperty.Register("RgateTopCH3", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty TopMosfetVendorCH3Property =
        DependencyProperty.Register("TopMosfetVendorCH3", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssTopCH3Property =
        DependencyProperty.Register("VdssTopCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeTopCH3Property =
        DependencyProperty.Register("VdiodeTopCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty TopMosfetLengthCH3Property =
        DependencyProperty.Register("TopMosfetLengthCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty TopMosfetWidthCH3Property =
        DependencyProperty.Register("TopMosfetWidthCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty TopMosfetHeightCH3Property =
        DependencyProperty.Register("TopMosfetHeightCH3", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty TopMosfetPackageCH3Property =
        DependencyProperty.Register("TopMosfetPackageCH3", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty TopMosfetUserNoteCH3Property =
        DependencyProperty.Register("TopMosfetUserNoteCH3", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Explicit 0.0 default, matching the implicit zero of the other channel 3 doubles.
        /// </summary>
        public static readonly DependencyProperty TopFetThermalImpedanceCH3Property =
        DependencyProperty.Register("TopFetThermalImpedanceCH3", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region Channel4 FET properties
        /// <summary>
        /// Channel 4 top-switch group, the same layout and declaration order as channel 3, with
        /// every name ending in CH4.
        /// </summary>
        public static readonly DependencyProperty TopFetCH4PartNameProperty =
        DependencyProperty.Register("TopFetCH4PartName", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH4TopMosfetsProperty =
        DependencyProperty.Register("NumOfCH4TopMosfets", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOnTopCH4Property =
        DependencyProperty.Register("RdsOnTopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn1TopCH4Property =
        DependencyProperty.Register("RdsOn1TopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1TopCH4Property =
        DependencyProperty.Register("Vgs1TopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2TopCH4Property =
        DependencyProperty.Register("Vgs2TopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgTopCH4Property =
        DependencyProperty.Register("QgTopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsTopCH4Property =
        DependencyProperty.Register("QgsTopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdTopCH4Property =
        DependencyProperty.Register("QgdTopCH4", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty CossTopCH4Property =
        DependencyProperty.Register("CossTopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn2TopCH4Property =
        DependencyProperty.Register("RdsOn2TopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2TopCH4Property =
        DependencyProperty.Register("Qg2TopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerTopCH4Property =
        DependencyProperty.Register("VmillerTopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthTopCH4Property =
        DependencyProperty.Register("VthTopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateTopCH4Property =
        DependencyProperty.Register("RgateTopCH4", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty TopMosfetVendorCH4Property =
        DependencyProperty.Register("TopMosfetVendorCH4", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssTopCH4Property =
        DependencyProperty.Register("VdssTopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeTopCH4Property =
        DependencyProperty.Register("VdiodeTopCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty TopMosfetLengthCH4Property =
        DependencyProperty.Register("TopMosfetLengthCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty TopMosfetWidthCH4Property =
        DependencyProperty.Register("TopMosfetWidthCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty TopMosfetHeightCH4Property =
        DependencyProperty.Register("TopMosfetHeightCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty TopMosfetPackageCH4Property =
        DependencyProperty.Register("TopMosfetPackageCH4", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty TopMosfetUserNoteCH4Property =
        DependencyProperty.Register("TopMosfetUserNoteCH4", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Explicit 0.0 default for channel 4; the other doubles in the group default to 0.0
        /// without metadata.
        /// </summary>
        public static readonly DependencyProperty TopFetThermalImpedanceCH4Property =
        DependencyProperty.Register("TopFetThermalImpedanceCH4", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region Second stage control FET properties
        /// <summary>
        /// Channel 1 second-stage control-switch group. Names follow the top-switch pattern, with
        /// "Control" in place of "Top" and a trailing "Stage2". This block sits directly in the
        /// outer region, while channels 2 to 4 each have a nested region; regions have no effect on
        /// registration.
        /// </summary>
        public static readonly DependencyProperty ControlFetCH1PartNameStage2Property =
        DependencyProperty.Register("ControlFetCH1PartNameStage2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH1ControlMosfetsStage2Property =
        DependencyProperty.Register("NumOfCH1ControlMosfetsStage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty RdsOnControlCH1Stage2Property =
        DependencyProperty.Register("RdsOnControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn1ControlCH1Stage2Property =
        DependencyProperty.Register("RdsOn1ControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1ControlCH1Stage2Property =
        DependencyProperty.Register("Vgs1ControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2ControlCH1Stage2Property =
        DependencyProperty.Register("Vgs2ControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty QgControlCH1Stage2Property =
        DependencyProperty.Register("QgControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn2ControlCH1Stage2Property =
        DependencyProperty.Register("RdsOn2ControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2ControlCH1Stage2Property =
        DependencyProperty.Register("Qg2ControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsControlCH1Stage2Property =
        DependencyProperty.Register("QgsControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdControlCH1Stage2Property =
        DependencyProperty.Register("QgdControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossControlCH1Stage2Property =
        DependencyProperty.Register("CossControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerControlCH1Stage2Property =
        DependencyProperty.Register("VmillerControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthControlCH1Stage2Property =
        DependencyProperty.Register("VthControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateControlCH1Stage2Property =
        DependencyProperty.Register("RgateControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetVendorCH1Stage2Property =
        DependencyProperty.Register("ControlMosfetVendorCH1Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssControlCH1Stage2Property =
        DependencyProperty.Register("VdssControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeControlCH1Stage2Property =
        DependencyProperty.Register("VdiodeControlCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetLengthCH1Stage2Property =
        DependencyProperty.Register("ControlMosfetLengthCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetWidthCH1Stage2Property =
        DependencyProperty.Register("ControlMosfetWidthCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetHeightCH1Stage2Property =
        DependencyProperty.Register("ControlMosfetHeightCH1Stage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetPackageCH1Stage2Property =
        DependencyProperty.Register("ControlMosfetPackageCH1Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetUserNoteCH1Stage2Property =
        DependencyProperty.Register("ControlMosfetUserNoteCH1Stage2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Explicit 0.0 default. As in the top groups, it is the only entry of this channel's
        /// control set with metadata.
        /// </summary>
        public static readonly DependencyProperty ControlFetThermalImpedanceCH1Stage2Property =
        DependencyProperty.Register("ControlFetThermalImpedanceCH1Stage2", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));

        #region Channel2 control FET properties
        /// <summary>
        /// Channel 2 control-switch group, the same entries as channel 1 with CH2 in each name.
        /// </summary>
        public static readonly DependencyProperty ControlFetCH2PartNameStage2Property =
        DependencyProperty.Register("ControlFetCH2PartNameStage2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH2ControlMosfetsStage2Property =
        DependencyProperty.Register("NumOfCH2ControlMosfetsStage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOnControlCH2Stage2Property =
        DependencyProperty.Register("RdsOnControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn1ControlCH2Stage2Property =
        DependencyProperty.Register("RdsOn1ControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1ControlCH2Stage2Property =
        DependencyProperty.Register("Vgs1ControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2ControlCH2Stage2Property =
        DependencyProperty.Register("Vgs2ControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgControlCH2Stage2Property =
        DependencyProperty.Register("QgControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn2ControlCH2Stage2Property =
        DependencyProperty.Register("RdsOn2ControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2ControlCH2Stage2Property =
        DependencyProperty.Register("Qg2ControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsControlCH2Stage2Property =
        DependencyProperty.Register("QgsControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdControlCH2Stage2Property =
        DependencyProperty.Register("QgdControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossControlCH2Stage2Property =
        DependencyProperty.Register("CossControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerControlCH2Stage2Property =
        DependencyProperty.Register("VmillerControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthControlCH2Stage2Property =
        DependencyProperty.Register("VthControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateControlCH2Stage2Property =
        DependencyProperty.Register("RgateControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetVendorCH2Stage2Property =
        DependencyProperty.Register("ControlMosfetVendorCH2Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssControlCH2Stage2Property =
        DependencyProperty.Register("VdssControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeControlCH2Stage2Property =
        DependencyProperty.Register("VdiodeControlCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetLengthCH2Stage2Property =
        DependencyProperty.Register("ControlMosfetLengthCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetWidthCH2Stage2Property =
        DependencyProperty.Register("ControlMosfetWidthCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetHeightCH2Stage2Property =
        DependencyProperty.Register("ControlMosfetHeightCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetPackageCH2Stage2Property =
        DependencyProperty.Register("ControlMosfetPackageCH2Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetUserNoteCH2Stage2Property =
        DependencyProperty.Register("ControlMosfetUserNoteCH2Stage2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Explicit 0.0 default for the channel 2 control set.
        /// </summary>
        public static readonly DependencyProperty ControlFetThermalImpedanceCH2Stage2Property =
        DependencyProperty.Register("ControlFetThermalImpedanceCH2Stage2", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region Channel3 control FET properties
        /// <summary>
        /// Channel 3 control-switch group. Like the channel 3 top group, it declares
        /// QgsControlCH3Stage2, QgdControlCH3Stage2 and CossControlCH3Stage2 before
        /// RdsOn2ControlCH3Stage2 and Qg2ControlCH3Stage2, with no effect on behaviour.
        /// </summary>
        public static readonly DependencyProperty ControlFetCH3PartNameStage2Property =
        DependencyProperty.Register("ControlFetCH3PartNameStage2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH3ControlMosfetsStage2Property =
        DependencyProperty.Register("NumOfCH3ControlMosfetsStage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOnControlCH3Stage2Property =
        DependencyProperty.Register("RdsOnControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn1ControlCH3Stage2Property =
        DependencyProperty.Register("RdsOn1ControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1ControlCH3Stage2Property =
        DependencyProperty.Register("Vgs1ControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2ControlCH3Stage2Property =
        DependencyProperty.Register("Vgs2ControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgControlCH3Stage2Property =
        DependencyProperty.Register("QgControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsControlCH3Stage2Property =
        DependencyProperty.Register("QgsControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdControlCH3Stage2Property =
        DependencyProperty.Register("QgdControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossControlCH3Stage2Property =
        DependencyProperty.Register("CossControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn2ControlCH3Stage2Property =
        DependencyProperty.Register("RdsOn2ControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2ControlCH3Stage2Property =
        DependencyProperty.Register("Qg2ControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerControlCH3Stage2Property =
        DependencyProperty.Register("VmillerControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthControlCH3Stage2Property =
        DependencyProperty.Register("VthControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateControlCH3Stage2Property =
        DependencyProperty.Register("RgateControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetVendorCH3Stage2Property =
        DependencyProperty.Register("ControlMosfetVendorCH3Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssControlCH3Stage2Property =
        DependencyProperty.Register("VdssControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeControlCH3Stage2Property =
        DependencyProperty.Register("VdiodeControlCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetLengthCH3Stage2Property =
        DependencyProperty.Register("ControlMosfetLengthCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetWidthCH3Stage2Property =
        DependencyProperty.Register("ControlMosfetWidthCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetHeightCH3Stage2Property =
        DependencyProperty.Register("ControlMosfetHeightCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetPackageCH3Stage2Property =
        DependencyProperty.Register("ControlMosfetPackageCH3Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetUserNoteCH3Stage2Property =
        DependencyProperty.Register("ControlMosfetUserNoteCH3Stage2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Explicit 0.0 default for the channel 3 control set.
        /// </summary>
        public static readonly DependencyProperty ControlFetThermalImpedanceCH3Stage2Property =
        DependencyProperty.Register("ControlFetThermalImpedanceCH3Stage2", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region Channel4 control FET properties
        /// <summary>
        /// Channel 4 control-switch group, laid out like channel 3.
        /// </summary>
        public static readonly DependencyProperty ControlFetCH4PartNameStage2Property =
        DependencyProperty.Register("ControlFetCH4PartNameStage2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH4ControlMosfetsStage2Property =
        DependencyProperty.Register("NumOfCH4ControlMosfetsStage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOnControlCH4Stage2Property =
        DependencyProperty.Register("RdsOnControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn1ControlCH4Stage2Property =
        DependencyProperty.Register("RdsOn1ControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1ControlCH4Stage2Property =
        DependencyProperty.Register("Vgs1ControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2ControlCH4Stage2Property =
        DependencyProperty.Register("Vgs2ControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgControlCH4Stage2Property =
        DependencyProperty.Register("QgControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsControlCH4Stage2Property =
        DependencyProperty.Register("QgsControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdControlCH4Stage2Property =
        DependencyProperty.Register("QgdControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossControlCH4Stage2Property =
        DependencyProperty.Register("CossControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsOn2ControlCH4Stage2Property =
        DependencyProperty.Register("RdsOn2ControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2ControlCH4Stage2Property =
        DependencyProperty.Register("Qg2ControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerControlCH4Stage2Property =
        DependencyProperty.Register("VmillerControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthControlCH4Stage2Property =
        DependencyProperty.Register("VthControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateControlCH4Stage2Property =
        DependencyProperty.Register("RgateControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetVendorCH4Stage2Property =
        DependencyProperty.Register("ControlMosfetVendorCH4Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssControlCH4Stage2Property =
        DependencyProperty.Register("VdssControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeControlCH4Stage2Property =
        DependencyProperty.Register("VdiodeControlCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetLengthCH4Stage2Property =
        DependencyProperty.Register("ControlMosfetLengthCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetWidthCH4Stage2Property =
        DependencyProperty.Register("ControlMosfetWidthCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetHeightCH4Stage2Property =
        DependencyProperty.Register("ControlMosfetHeightCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetPackageCH4Stage2Property =
        DependencyProperty.Register("ControlMosfetPackageCH4Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty ControlMosfetUserNoteCH4Stage2Property =
        DependencyProperty.Register("ControlMosfetUserNoteCH4Stage2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Explicit 0.0 default for the channel 4 control set.
        /// </summary>
        public static readonly DependencyProperty ControlFetThermalImpedanceCH4Stage2Property =
        DependencyProperty.Register("ControlFetThermalImpedanceCH4Stage2", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #endregion

        #region Channel1 Bottom Fet Properties

        /// <summary>
        /// Channel 1 bottom-switch group. Names differ in form from the top groups: RdsBotCH1,
        /// Rds1BotCH1 and Rds2BotCH1 rather than an "RdsOn" form, and VdiodeBotFetsCH1 with "Fets".
        /// Code that looks these up by name has to use the exact registered strings.
        /// </summary>
        public static readonly DependencyProperty BotFetCH1PartNameProperty =
        DependencyProperty.Register("BotFetCH1PartName", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH1BotMosfetsProperty =
        DependencyProperty.Register("NumOfCH1BotMosfets", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0, independent of Rds1BotCH1 and Rds2BotCH1.
        /// </summary>
        public static readonly DependencyProperty RdsBotCH1Property =
        DependencyProperty.Register("RdsBotCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty Rds1BotCH1Property =
        DependencyProperty.Register("Rds1BotCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1BotCH1Property =
        DependencyProperty.Register("Vgs1BotCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2BotCH1Property =
        DependencyProperty.Register("Vgs2BotCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty QgBotCH1Property =
        DependencyProperty.Register("QgBotCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty RgateBotCH1Property =
        DependencyProperty.Register("RgateBotCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0. Named with "BotFets", unlike the top-group pattern.
        /// </summary>
        public static readonly DependencyProperty VdiodeBotFetsCH1Property =
        DependencyProperty.Register("VdiodeBotFetsCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty BotMosfetVendorCH1Property =
        DependencyProperty.Register("BotMosfetVendorCH1", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssBotCH1Property =
        DependencyProperty.Register("VdssBotCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdBotCH1Property =
        DependencyProperty.Register("QgdBotCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossBotCH1Property =
        DependencyProperty.Register("CossBotCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty Rds2BotCH1Property =
        DependencyProperty.Register("Rds2BotCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2BotCH1Property =
        DependencyProperty.Register("Qg2BotCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsBotCH1Property =
        DependencyProperty.Register("QgsBotCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerBotCH1Property =
        DependencyProperty.Register("VmillerBotCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthBotCH1Property =
        DependencyProperty.Register("VthBotCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetLengthCH1Property =
        DependencyProperty.Register("BotMosfetLengthCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetWidthCH1Property =
        DependencyProperty.Register("BotMosfetWidthCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetHeightCH1Property =
        DependencyProperty.Register("BotMosfetHeightCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty BotMosfetPackageCH1Property =
        DependencyProperty.Register("BotMosfetPackageCH1", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetUserNoteCH1Property =
        DependencyProperty.Register("BotMosfetUserNoteCH1", typeof(string), typeof(ConverterSpec));


        /// <summary>
        /// Explicit 0.0 default; the other bottom-switch doubles in channel 1 reach 0.0 without
        /// metadata.
        /// </summary>
        public static readonly DependencyProperty BotFetThermalImpedanceCH1Property =
        DependencyProperty.Register("BotFetThermalImpedanceCH1", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region Channel2 Bottom Fet Properties
        /// <summary>
        /// Channel 2 bottom-switch group, the same names as channel 1 with CH2.
        /// </summary>
        public static readonly DependencyProperty BotFetCH2PartNameProperty =
        DependencyProperty.Register("BotFetCH2PartName", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH2BotMosfetsProperty =
        DependencyProperty.Register("NumOfCH2BotMosfets", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsBotCH2Property =
        DependencyProperty.Register("RdsBotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds1BotCH2Property =
        DependencyProperty.Register("Rds1BotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1BotCH2Property =
        DependencyProperty.Register("Vgs1BotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2BotCH2Property =
        DependencyProperty.Register("Vgs2BotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgBotCH2Property =
        DependencyProperty.Register("QgBotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateBotCH2Property =
        DependencyProperty.Register("RgateBotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeBotFetsCH2Property =
        DependencyProperty.Register("VdiodeBotFetsCH2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty BotMosfetVendorCH2Property =
        DependencyProperty.Register("BotMosfetVendorCH2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssBotCH2Property =
        DependencyProperty.Register("VdssBotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdBotCH2Property =
        DependencyProperty.Register("QgdBotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossBotCH2Property =
        DependencyProperty.Register("CossBotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds2BotCH2Property =
        DependencyProperty.Register("Rds2BotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2BotCH2Property =
        DependencyProperty.Register("Qg2BotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsBotCH2Property =
        DependencyProperty.Register("QgsBotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerBotCH2Property =
        DependencyProperty.Register("VmillerBotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthBotCH2Property =
        DependencyProperty.Register("VthBotCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetLengthCH2Property =
        DependencyProperty.Register("BotMosfetLengthCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetWidthCH2Property =
        DependencyProperty.Register("BotMosfetWidthCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetHeightCH2Property =
        DependencyProperty.Register("BotMosfetHeightCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetPackageCH2Property =
        DependencyProperty.Register("BotMosfetPackageCH2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetUserNoteCH2Property =
        DependencyProperty.Register("BotMosfetUserNoteCH2", typeof(string), typeof(ConverterSpec));


        /// <summary>
        /// Explicit 0.0 default for channel 2 bottom.
        /// </summary>
        public static readonly DependencyProperty BotFetThermalImpedanceCH2Property =
        DependencyProperty.Register("BotFetThermalImpedanceCH2", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion
        #region Channel3 Bottom Fet properties
        /// <summary>
        /// Channel 3 bottom-switch group, the same layout as channels 1 and 2.
        /// </summary>
        public static readonly DependencyProperty BotFetCH3PartNameProperty =
        DependencyProperty.Register("BotFetCH3PartName", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH3BotMosfetsProperty =
        DependencyProperty.Register("NumOfCH3BotMosfets", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsBotCH3Property =
        DependencyProperty.Register("RdsBotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds1BotCH3Property =
        DependencyProperty.Register("Rds1BotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1BotCH3Property =
        DependencyProperty.Register("Vgs1BotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2BotCH3Property =
        DependencyProperty.Register("Vgs2BotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgBotCH3Property =
        DependencyProperty.Register("QgBotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateBotCH3Property =
        DependencyProperty.Register("RgateBotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeBotFetsCH3Property =
        DependencyProperty.Register("VdiodeBotFetsCH3", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty BotMosfetVendorCH3Property =
        DependencyProperty.Register("BotMosfetVendorCH3", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssBotCH3Property =
        DependencyProperty.Register("VdssBotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdBotCH3Property =
        DependencyProperty.Register("QgdBotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossBotCH3Property =
        DependencyProperty.Register("CossBotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds2BotCH3Property =
        DependencyProperty.Register("Rds2BotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2BotCH3Property =
        DependencyProperty.Register("Qg2BotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsBotCH3Property =
        DependencyProperty.Register("QgsBotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerBotCH3Property =
        DependencyProperty.Register("VmillerBotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthBotCH3Property =
        DependencyProperty.Register("VthBotCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetLengthCH3Property =
        DependencyProperty.Register("BotMosfetLengthCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetWidthCH3Property =
        DependencyProperty.Register("BotMosfetWidthCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetHeightCH3Property =
        DependencyProperty.Register("BotMosfetHeightCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetPackageCH3Property =
        DependencyProperty.Register("BotMosfetPackageCH3", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetUserNoteCH3Property =
        DependencyProperty.Register("BotMosfetUserNoteCH3", typeof(string), typeof(ConverterSpec));


        /// <summary>
        /// Explicit 0.0 default for channel 3 bottom.
        /// </summary>
        public static readonly DependencyProperty BotFetThermalImpedanceCH3Property =
        DependencyProperty.Register("BotFetThermalImpedanceCH3", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region Channel4 Bottom Fet properties
        /// <summary>
        /// Channel 4 bottom-switch group, the same layout.
        /// </summary>
        public static readonly DependencyProperty BotFetCH4PartNameProperty =
        DependencyProperty.Register("BotFetCH4PartName", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH4BotMosfetsProperty =
        DependencyProperty.Register("NumOfCH4BotMosfets", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsBotCH4Property =
        DependencyProperty.Register("RdsBotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds1BotCH4Property =
        DependencyProperty.Register("Rds1BotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1BotCH4Property =
        DependencyProperty.Register("Vgs1BotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2BotCH4Property =
        DependencyProperty.Register("Vgs2BotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgBotCH4Property =
        DependencyProperty.Register("QgBotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateBotCH4Property =
        DependencyProperty.Register("RgateBotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeBotFetsCH4Property =
        DependencyProperty.Register("VdiodeBotFetsCH4", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty BotMosfetVendorCH4Property =
        DependencyProperty.Register("BotMosfetVendorCH4", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssBotCH4Property =
        DependencyProperty.Register("VdssBotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdBotCH4Property =
        DependencyProperty.Register("QgdBotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossBotCH4Property =
        DependencyProperty.Register("CossBotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds2BotCH4Property =
        DependencyProperty.Register("Rds2BotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2BotCH4Property =
        DependencyProperty.Register("Qg2BotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsBotCH4Property =
        DependencyProperty.Register("QgsBotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerBotCH4Property =
        DependencyProperty.Register("VmillerBotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthBotCH4Property =
        DependencyProperty.Register("VthBotCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetLengthCH4Property =
        DependencyProperty.Register("BotMosfetLengthCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetWidthCH4Property =
        DependencyProperty.Register("BotMosfetWidthCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetHeightCH4Property =
        DependencyProperty.Register("BotMosfetHeightCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetPackageCH4Property =
        DependencyProperty.Register("BotMosfetPackageCH4", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty BotMosfetUserNoteCH4Property =
        DependencyProperty.Register("BotMosfetUserNoteCH4", typeof(string), typeof(ConverterSpec));


        /// <summary>
        /// Explicit 0.0 default for channel 4 bottom.
        /// </summary>
        public static readonly DependencyProperty BotFetThermalImpedanceCH4Property =
        DependencyProperty.Register("BotFetThermalImpedanceCH4", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region Channel 1 Sync FET properties
        /// <summary>
        /// Channel 1 sync-switch group for the second stage. It takes the bottom-group naming
        /// (RdsSync, Rds1Sync, Rds2Sync, VdiodeSyncFets) and adds the "Stage2" suffix, for example
        /// RdsSyncCH1Stage2.
        /// </summary>
        public static readonly DependencyProperty SyncFetCH1PartNameStage2Property =
        DependencyProperty.Register("SyncFetCH1PartNameStage2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH1SyncMosfetsStage2Property =
        DependencyProperty.Register("NumOfCH1SyncMosfetsStage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0, stored separately from Rds1SyncCH1Stage2 and Rds2SyncCH1Stage2.
        /// </summary>
        public static readonly DependencyProperty RdsSyncCH1Stage2Property =
        DependencyProperty.Register("RdsSyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds1SyncCH1Stage2Property =
        DependencyProperty.Register("Rds1SyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1SyncCH1Stage2Property =
        DependencyProperty.Register("Vgs1SyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2SyncCH1Stage2Property =
        DependencyProperty.Register("Vgs2SyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgSyncCH1Stage2Property =
        DependencyProperty.Register("QgSyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateSyncCH1Stage2Property =
        DependencyProperty.Register("RgateSyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty VdiodeSyncFetsCH1Stage2Property =
        DependencyProperty.Register("VdiodeSyncFetsCH1Stage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetVendorCH1Stage2Property =
        DependencyProperty.Register("SyncMosfetVendorCH1Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssSyncCH1Stage2Property =
        DependencyProperty.Register("VdssSyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdSyncCH1Stage2Property =
        DependencyProperty.Register("QgdSyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossSyncCH1Stage2Property =
        DependencyProperty.Register("CossSyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds2SyncCH1Stage2Property =
        DependencyProperty.Register("Rds2SyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2SyncCH1Stage2Property =
        DependencyProperty.Register("Qg2SyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsSyncCH1Stage2Property =
        DependencyProperty.Register("QgsSyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerSyncCH1Stage2Property =
        DependencyProperty.Register("VmillerSyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthSyncCH1Stage2Property =
        DependencyProperty.Register("VthSyncCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetLengthCH1Stage2Property =
        DependencyProperty.Register("SyncMosfetLengthCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetWidthCH1Stage2Property =
        DependencyProperty.Register("SyncMosfetWidthCH1Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetHeightCH1Stage2Property =
        DependencyProperty.Register("SyncMosfetHeightCH1Stage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetPackageCH1Stage2Property =
        DependencyProperty.Register("SyncMosfetPackageCH1Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetUserNoteCH1Stage2Property =
        DependencyProperty.Register("SyncMosfetUserNoteCH1Stage2", typeof(string), typeof(ConverterSpec));


        /// <summary>
        /// Explicit 0.0 default for the channel 1 sync set.
        /// </summary>
        public static readonly DependencyProperty SyncFetThermalImpedanceCH1Stage2Property =
        DependencyProperty.Register("SyncFetThermalImpedanceCH1Stage2", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));

        #region Channel2 Sync FET properties
        /// <summary>
        /// Channel 2 sync-switch group, the same names as channel 1 with CH2.
        /// </summary>
        public static readonly DependencyProperty SyncFetCH2PartNameStage2Property =
        DependencyProperty.Register("SyncFetCH2PartNameStage2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH2SyncMosfetsStage2Property =
        DependencyProperty.Register("NumOfCH2SyncMosfetsStage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsSyncCH2Stage2Property =
        DependencyProperty.Register("RdsSyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds1SyncCH2Stage2Property =
        DependencyProperty.Register("Rds1SyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1SyncCH2Stage2Property =
        DependencyProperty.Register("Vgs1SyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2SyncCH2Stage2Property =
        DependencyProperty.Register("Vgs2SyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgSyncCH2Stage2Property =
        DependencyProperty.Register("QgSyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateSyncCH2Stage2Property =
        DependencyProperty.Register("RgateSyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeSyncFetsCH2Stage2Property =
        DependencyProperty.Register("VdiodeSyncFetsCH2Stage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetVendorCH2Stage2Property =
        DependencyProperty.Register("SyncMosfetVendorCH2Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssSyncCH2Stage2Property =
        DependencyProperty.Register("VdssSyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdSyncCH2Stage2Property =
        DependencyProperty.Register("QgdSyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossSyncCH2Stage2Property =
        DependencyProperty.Register("CossSyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds2SyncCH2Stage2Property =
        DependencyProperty.Register("Rds2SyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2SyncCH2Stage2Property =
        DependencyProperty.Register("Qg2SyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsSyncCH2Stage2Property =
        DependencyProperty.Register("QgsSyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerSyncCH2Stage2Property =
        DependencyProperty.Register("VmillerSyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthSyncCH2Stage2Property =
        DependencyProperty.Register("VthSyncCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetLengthCH2Stage2Property =
        DependencyProperty.Register("SyncMosfetLengthCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetWidthCH2Stage2Property =
        DependencyProperty.Register("SyncMosfetWidthCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetHeightCH2Stage2Property =
        DependencyProperty.Register("SyncMosfetHeightCH2Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetPackageCH2Stage2Property =
        DependencyProperty.Register("SyncMosfetPackageCH2Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetUserNoteCH2Stage2Property =
        DependencyProperty.Register("SyncMosfetUserNoteCH2Stage2", typeof(string), typeof(ConverterSpec));


        /// <summary>
        /// Explicit 0.0 default for channel 2 sync.
        /// </summary>
        public static readonly DependencyProperty SyncFetThermalImpedanceCH2Stage2Property =
        DependencyProperty.Register("SyncFetThermalImpedanceCH2Stage2", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion
        #region Channel3 Sync Fet properties
        /// <summary>
        /// Channel 3 sync-switch group.
        /// </summary>
        public static readonly DependencyProperty SyncFetCH3PartNameStage2Property =
        DependencyProperty.Register("SyncFetCH3PartNameStage2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH3SyncMosfetsStage2Property =
        DependencyProperty.Register("NumOfCH3SyncMosfetsStage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsSyncCH3Stage2Property =
        DependencyProperty.Register("RdsSyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds1SyncCH3Stage2Property =
        DependencyProperty.Register("Rds1SyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1SyncCH3Stage2Property =
        DependencyProperty.Register("Vgs1SyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2SyncCH3Stage2Property =
        DependencyProperty.Register("Vgs2SyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgSyncCH3Stage2Property =
        DependencyProperty.Register("QgSyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateSyncCH3Stage2Property =
        DependencyProperty.Register("RgateSyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeSyncFetsCH3Stage2Property =
        DependencyProperty.Register("VdiodeSyncFetsCH3Stage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetVendorCH3Stage2Property =
        DependencyProperty.Register("SyncMosfetVendorCH3Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssSyncCH3Stage2Property =
        DependencyProperty.Register("VdssSyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdSyncCH3Stage2Property =
        DependencyProperty.Register("QgdSyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossSyncCH3Stage2Property =
        DependencyProperty.Register("CossSyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds2SyncCH3Stage2Property =
        DependencyProperty.Register("Rds2SyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2SyncCH3Stage2Property =
        DependencyProperty.Register("Qg2SyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsSyncCH3Stage2Property =
        DependencyProperty.Register("QgsSyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerSyncCH3Stage2Property =
        DependencyProperty.Register("VmillerSyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthSyncCH3Stage2Property =
        DependencyProperty.Register("VthSyncCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetLengthCH3Stage2Property =
        DependencyProperty.Register("SyncMosfetLengthCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetWidthCH3Stage2Property =
        DependencyProperty.Register("SyncMosfetWidthCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetHeightCH3Stage2Property =
        DependencyProperty.Register("SyncMosfetHeightCH3Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetPackageCH3Stage2Property =
        DependencyProperty.Register("SyncMosfetPackageCH3Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetUserNoteCH3Stage2Property =
        DependencyProperty.Register("SyncMosfetUserNoteCH3Stage2", typeof(string), typeof(ConverterSpec));


        /// <summary>
        /// Explicit 0.0 default for channel 3 sync.
        /// </summary>
        public static readonly DependencyProperty SyncFetThermalImpedanceCH3Stage2Property =
        DependencyProperty.Register("SyncFetThermalImpedanceCH3Stage2", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #region Channel4 Sync Fet properties
        /// <summary>
        /// Channel 4 sync-switch group, the last of the four sync channels.
        /// </summary>
        public static readonly DependencyProperty SyncFetCH4PartNameStage2Property =
        DependencyProperty.Register("SyncFetCH4PartNameStage2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfCH4SyncMosfetsStage2Property =
        DependencyProperty.Register("NumOfCH4SyncMosfetsStage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RdsSyncCH4Stage2Property =
        DependencyProperty.Register("RdsSyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds1SyncCH4Stage2Property =
        DependencyProperty.Register("Rds1SyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs1SyncCH4Stage2Property =
        DependencyProperty.Register("Vgs1SyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Vgs2SyncCH4Stage2Property =
        DependencyProperty.Register("Vgs2SyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgSyncCH4Stage2Property =
        DependencyProperty.Register("QgSyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty RgateSyncCH4Stage2Property =
        DependencyProperty.Register("RgateSyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VdiodeSyncFetsCH4Stage2Property =
        DependencyProperty.Register("VdiodeSyncFetsCH4Stage2", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetVendorCH4Stage2Property =
        DependencyProperty.Register("SyncMosfetVendorCH4Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty VdssSyncCH4Stage2Property =
        DependencyProperty.Register("VdssSyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgdSyncCH4Stage2Property =
        DependencyProperty.Register("QgdSyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty CossSyncCH4Stage2Property =
        DependencyProperty.Register("CossSyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Rds2SyncCH4Stage2Property =
        DependencyProperty.Register("Rds2SyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty Qg2SyncCH4Stage2Property =
        DependencyProperty.Register("Qg2SyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty QgsSyncCH4Stage2Property =
        DependencyProperty.Register("QgsSyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VmillerSyncCH4Stage2Property =
        DependencyProperty.Register("VmillerSyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty VthSyncCH4Stage2Property =
        DependencyProperty.Register("VthSyncCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetLengthCH4Stage2Property =
        DependencyProperty.Register("SyncMosfetLengthCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetWidthCH4Stage2Property =
        DependencyProperty.Register("SyncMosfetWidthCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetHeightCH4Stage2Property =
        DependencyProperty.Register("SyncMosfetHeightCH4Stage2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetPackageCH4Stage2Property =
        DependencyProperty.Register("SyncMosfetPackageCH4Stage2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty SyncMosfetUserNoteCH4Stage2Property =
        DependencyProperty.Register("SyncMosfetUserNoteCH4Stage2", typeof(string), typeof(ConverterSpec));


        /// <summary>
        /// Explicit 0.0 default for channel 4 sync.
        /// </summary>
        public static readonly DependencyProperty SyncFetThermalImpedanceCH4Stage2Property =
        DependencyProperty.Register("SyncFetThermalImpedanceCH4Stage2", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion
        #endregion



        #region IC Parameters
        /// <summary>
        /// IC values. Unlike most FET entries, every registration in this region gives explicit 0.0
        /// metadata, though the effective default is the same as without it.
        /// </summary>
        public static readonly DependencyProperty IcThetaJAProperty =
        DependencyProperty.Register("IcThetaJA", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Default 0.0. Any double, negative included, is accepted, since there is no validation
        /// callback.
        /// </summary>
        public static readonly DependencyProperty IcTaProperty =
        DependencyProperty.Register("IcTa", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// ExtvccVoltageCH1 through CH4 are one double per channel, each starting at 0.0. Setting
        /// one channel leaves the other three unchanged.
        /// </summary>
        public static readonly DependencyProperty ExtvccVoltageCH1Property =
        DependencyProperty.Register("ExtvccVoltageCH1", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Channel 2 value, default 0.0.
        /// </summary>
        public static readonly DependencyProperty ExtvccVoltageCH2Property =
        DependencyProperty.Register("ExtvccVoltageCH2", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Channel 3 value, default 0.0.
        /// </summary>
        public static readonly DependencyProperty ExtvccVoltageCH3Property =
        DependencyProperty.Register("ExtvccVoltageCH3", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Channel 4 value, default 0.0.
        /// </summary>
        public static readonly DependencyProperty ExtvccVoltageCH4Property =
        DependencyProperty.Register("ExtvccVoltageCH4", typeof(double), typeof(ConverterSpec),
            new PropertyMetadata(Convert.ToDouble("0")));
        #endregion IC Parameters

        #region Passives

        #region Core loss estimation
        #region Inductor core loss properties
        /// <summary>
        /// One inductor core loss value per channel, CH1 to CH4, each with explicit 0.0 metadata.
        /// No total across channels is kept by the property system; each is read on its own.
        /// </summary>
        public static readonly DependencyProperty InductorCoreLossCH1Property =
           DependencyProperty.Register("InductorCoreLossCH1", typeof(double), typeof(ConverterSpec),
           new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Channel 2 value, default 0.0.
        /// </summary>
        public static readonly DependencyProperty InductorCoreLossCH2Property =
           DependencyProperty.Register("InductorCoreLossCH2", typeof(double), typeof(ConverterSpec),
           new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Channel 3 value, default 0.0.
        /// </summary>
        public static readonly DependencyProperty InductorCoreLossCH3Property =
           DependencyProperty.Register("InductorCoreLossCH3", typeof(double), typeof(ConverterSpec),
           new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Channel 4 value, default 0.0.
        /// </summary>
        public static readonly DependencyProperty InductorCoreLossCH4Property =
           DependencyProperty.Register("InductorCoreLossCH4", typeof(double), typeof(ConverterSpec),
           new PropertyMetadata(Convert.ToDouble("0")));




        #endregion
        #endregion

        #region Diode Rectifier properties
        #region Channel1 Schottky properties
        /// <summary>
        /// Channel 1 Schottky group. None of these registrations passes metadata, so the doubles
        /// start at 0.0 and the strings at null.
        /// </summary>
        public static readonly DependencyProperty VforwardCH1Property =
        DependencyProperty.Register("VforwardCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty SchottkyVendorCH1Property =
        DependencyProperty.Register("SchottkyVendorCH1", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// String, default null, separate from the FET part-name entries above.
        /// </summary>
        public static readonly DependencyProperty SchottkyPartNameCH1Property =
        DependencyProperty.Register("SchottkyPartNameCH1", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfSchottkyCH1Property =
        DependencyProperty.Register("NumOfSchottkyCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty SchottkyVRRMCH1Property =
        DependencyProperty.Register("SchottkyVRRMCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty SchottkyIDCH1Property =
        DependencyProperty.Register("SchottkyIDCH1", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty SchottkyPackageCH1Property =
        DependencyProperty.Register("SchottkyPackageCH1", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Held as string, not as an enum, so any text is accepted and the default is null.
        /// </summary>
        public static readonly DependencyProperty SchottkyTypeCH1Property =
        DependencyProperty.Register("SchottkyTypeCH1", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Dimensions as doubles in no fixed unit, default 0.0.
        /// </summary>
        public static readonly DependencyProperty SchottkyLengthCH1Property =
        DependencyProperty.Register("SchottkyLengthCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyWidthCH1Property =
        DependencyProperty.Register("SchottkyWidthCH1", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyHeightCH1Property =
        DependencyProperty.Register("SchottkyHeightCH1", typeof(double), typeof(ConverterSpec));
        #endregion

        #region Channel2 Schottky properties
        /// <summary>
        /// Channel 2 Schottky group, the same entries as channel 1 with CH2.
        /// </summary>
        public static readonly DependencyProperty VforwardCH2Property =
        DependencyProperty.Register("VforwardCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyVendorCH2Property =
        DependencyProperty.Register("SchottkyVendorCH2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyPartNameCH2Property =
        DependencyProperty.Register("SchottkyPartNameCH2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Count as double, default 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfSchottkyCH2Property =
        DependencyProperty.Register("NumOfSchottkyCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyVRRMCH2Property =
        DependencyProperty.Register("SchottkyVRRMCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyIDCH2Property =
        DependencyProperty.Register("SchottkyIDCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyPackageCH2Property =
        DependencyProperty.Register("SchottkyPackageCH2", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// String, default null; any text accepted.
        /// </summary>
        public static readonly DependencyProperty SchottkyTypeCH2Property =
        DependencyProperty.Register("SchottkyTypeCH2", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyLengthCH2Property =
        DependencyProperty.Register("SchottkyLengthCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyWidthCH2Property =
        DependencyProperty.Register("SchottkyWidthCH2", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyHeightCH2Property =
        DependencyProperty.Register("SchottkyHeightCH2", typeof(double), typeof(ConverterSpec));
        #endregion

        #region Channel3 Schottky properties
        /// <summary>
        /// Channel 3 Schottky group.
        /// </summary>
        public static readonly DependencyProperty VforwardCH3Property =
        DependencyProperty.Register("VforwardCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyVendorCH3Property =
        DependencyProperty.Register("SchottkyVendorCH3", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyPartNameCH3Property =
        DependencyProperty.Register("SchottkyPartNameCH3", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty NumOfSchottkyCH3Property =
        DependencyProperty.Register("NumOfSchottkyCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyVRRMCH3Property =
        DependencyProperty.Register("SchottkyVRRMCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyIDCH3Property =
        DependencyProperty.Register("SchottkyIDCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyPackageCH3Property =
        DependencyProperty.Register("SchottkyPackageCH3", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// String, default null.
        /// </summary>
        public static readonly DependencyProperty SchottkyTypeCH3Property =
        DependencyProperty.Register("SchottkyTypeCH3", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyLengthCH3Property =
        DependencyProperty.Register("SchottkyLengthCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyWidthCH3Property =
        DependencyProperty.Register("SchottkyWidthCH3", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyHeightCH3Property =
        DependencyProperty.Register("SchottkyHeightCH3", typeof(double), typeof(ConverterSpec));
        #endregion

        #region Channel4 Schottky properties
        /// <summary>
        /// Channel 4 Schottky group, the last per-channel block in this class part.
        /// </summary>
        public static readonly DependencyProperty VforwardCH4Property =
        DependencyProperty.Register("VforwardCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyVendorCH4Property =
        DependencyProperty.Register("SchottkyVendorCH4", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyPartNameCH4Property =
        DependencyProperty.Register("SchottkyPartNameCH4", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty NumOfSchottkyCH4Property =
        DependencyProperty.Register("NumOfSchottkyCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyVRRMCH4Property =
        DependencyProperty.Register("SchottkyVRRMCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyIDCH4Property =
        DependencyProperty.Register("SchottkyIDCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyPackageCH4Property =
        DependencyProperty.Register("SchottkyPackageCH4", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyTypeCH4Property =
        DependencyProperty.Register("SchottkyTypeCH4", typeof(string), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyLengthCH4Property =
        DependencyProperty.Register("SchottkyLengthCH4", typeof(double), typeof(ConverterSpec));

        public static readonly DependencyProperty SchottkyWidthCH4Property =
        DependencyProperty.Register("SchottkyWidthCH4", typeof(double), typeof(ConverterSpec));

        /// <summary>
        /// Default 0.0.
        /// </summary>
        public static readonly DependencyProperty SchottkyHeightCH4Property =
        DependencyProperty.Register("SchottkyHeightCH4", typeof(double), typeof(ConverterSpec));
        #endregion
        #endregion

        #endregion

        #region ProjectWide configurations

        /// <summary>
        /// String with no metadata, so it is null until set. Whatever text is stored is kept as
        /// given; nothing here parses or checks it as a culture name.
        /// </summary>
        public static readonly DependencyProperty LastSavedFilesCultureInfoProperty =
        DependencyProperty.Register("LastSavedFilesCultureInfo", typeof(string), typeof(ConverterSpec));

        /// <summary>
        /// Separate from LastSavedFilesCultureInfo and also null until set. Setting one does not
        /// change the other.
        /// </summary>
        public static readonly DependencyProperty LastLoadedFilesCultureInfoProperty =
        DependencyProperty.Register("LastLoadedFilesCultureInfo", typeof(string), typeof(ConverterSpec));

        #endregion ProjectWide configurations

        #region Solution statistics
        /// <summary>Solution stamp area (length * width) with mm squared drmn</summary>
        public static readonly DependencyProperty SolutionAreamm2Property =
        DependencyProperty.Register("SolutionAreamm2", typeof(double), typeof(ConverterSpec),
          new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>Count of pieces/number of oridinals in drag-drop controls</summary>
        public static readonly DependencyProperty SolutionComponentCountProperty =
        DependencyProperty.Register("SolutionComponentCount", typeof(double), typeof(ConverterSpec),
          new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>Max height of components in drm (in milimeters)</summary>
        public static readonly DependencyProperty SolutionMaxHeightmmProperty =
        DependencyProperty.Register("SolutionMaxHeightmm", typeof(double), typeof(ConverterSpec),
          new PropertyMetadata(Convert.ToDouble("0")));


        #endregion Solution statistics
    }
}
