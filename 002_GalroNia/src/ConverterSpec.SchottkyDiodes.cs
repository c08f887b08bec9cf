/*
 * Exposes part of the ConverterSpec control's state as ordinary CLR properties, each of which
 * reads and writes a WPF dependency property through GetValue and SetValue instead of keeping a
 * backing field. The values live in the control's dependency property store, so bindings, styles
 * and these accessors all read and write the same storage. The properties come in repeating
 * groups: a synchronous MOSFET block for one channel and stage, two IC-level values, per-channel
 * voltage and core-loss values, a Schottky block for each of four channels, and finally culture
 * strings and solution totals. No accessor here validates, converts or computes anything. Each
 * getter only casts the stored object back to its declared type.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    public partial class ConverterSpec : Control
    {
        /// <summary>
        /// Each wrapper is only a typed front for its static identifier. WPF bindings and XAML
        /// reach the value through GetValue and SetValue directly, so logic added to these get or
        /// set bodies would be skipped for those callers and belongs in property metadata callbacks
        /// instead.
        /// </summary>
        public double SyncMosfetLengthCH4Stage2
        {
            // The cast unboxes, so the stored object must be exactly a boxed double. A boxed int
            // 5, for instance, throws InvalidCastException instead of becoming 5.0, and a null
            // value throws NullReferenceException. Defaults and any value passed to SetValue must
            // therefore be doubles.
            get => (double)this.GetValue(ConverterSpec.SyncMosfetLengthCH4Stage2Property);
            // Writing here stores a local value. In WPF precedence a local value outranks style
            // setters and inherited values, and it replaces a OneWay binding on this property. The
            // explicit (object) cast only makes the boxing visible.
            set => this.SetValue(ConverterSpec.SyncMosfetLengthCH4Stage2Property, (object)value);
        }

        /// <summary>
        /// Width and height are separate properties from length, so setting all three dimensions
        /// takes three SetValue calls. A change listener on one of them sees the other two as they
        /// were before their own update.
        /// </summary>
        public double SyncMosfetWidthCH4Stage2
        {
            get => (double)this.GetValue(ConverterSpec.SyncMosfetWidthCH4Stage2Property);
            set => this.SetValue(ConverterSpec.SyncMosfetWidthCH4Stage2Property, (object)value);
        }

        public double SyncMosfetHeightCH4Stage2
        {
            get => (double)this.GetValue(ConverterSpec.SyncMosfetHeightCH4Stage2Property);
            set => this.SetValue(ConverterSpec.SyncMosfetHeightCH4Stage2Property, (object)value);
        }

        public string SyncMosfetPackageCH4Stage2
        {
            // Casting to string behaves differently from the double getters. A null stored value
            // passes through as null, so callers that read the package or note text must handle
            // null themselves.
            get => (string)this.GetValue(ConverterSpec.SyncMosfetPackageCH4Stage2Property);
            set => this.SetValue(ConverterSpec.SyncMosfetPackageCH4Stage2Property, (object)value);
        }

        public string SyncMosfetUserNoteCH4Stage2
        {
            // The note is free text. Nothing here trims it, limits its length or turns an empty
            // string into null.
            get => (string)this.GetValue(ConverterSpec.SyncMosfetUserNoteCH4Stage2Property);
            set => this.SetValue(ConverterSpec.SyncMosfetUserNoteCH4Stage2Property, (object)value);
        }

        /// <summary>
        /// Stored as a raw double with no range check, so zero or negative numbers are accepted and
        /// kept exactly as given.
        /// </summary>
        public double SyncFetThermalImpedanceCH4Stage2
        {
            get => (double)this.GetValue(ConverterSpec.SyncFetThermalImpedanceCH4Stage2Property);
            set => this.SetValue(ConverterSpec.SyncFetThermalImpedanceCH4Stage2Property, (object)value);
        }

        /// <summary>
        /// IcThetaJA and IcTa carry no channel or stage suffix. Each is therefore a single value on
        /// the control, unlike the per-channel groups around it.
        /// </summary>
        public double IcThetaJA
        {
            get => (double)this.GetValue(ConverterSpec.IcThetaJAProperty);
            set => this.SetValue(ConverterSpec.IcThetaJAProperty, (object)value);
        }

        /// <summary>
        /// Like every double here, the value is returned exactly as stored, and reading it causes
        /// no rounding or unit conversion.
        /// </summary>
        public double IcTa
        {
            get => (double)this.GetValue(ConverterSpec.IcTaProperty);
            set => this.SetValue(ConverterSpec.IcTaProperty, (object)value);
        }

        /// <summary>
        /// The four ExtvccVoltage properties are independent. Setting one channel neither copies to
        /// nor changes the others, so channels that should match must each be set.
        /// </summary>
        public double ExtvccVoltageCH1
        {
            get => (double)this.GetValue(ConverterSpec.ExtvccVoltageCH1Property);
            set => this.SetValue(ConverterSpec.ExtvccVoltageCH1Property, (object)value);
        }

        public double ExtvccVoltageCH2
        {
            get => (double)this.GetValue(ConverterSpec.ExtvccVoltageCH2Property);
            set => this.SetValue(ConverterSpec.ExtvccVoltageCH2Property, (object)value);
        }

        public double ExtvccVoltageCH3
        {
            get => (double)this.GetValue(ConverterSpec.ExtvccVoltageCH3Property);
            set => this.SetValue(ConverterSpec.ExtvccVoltageCH3Property, (object)value);
        }

        public double ExtvccVoltageCH4
        {
            get => (double)this.GetValue(ConverterSpec.ExtvccVoltageCH4Property);
            set => this.SetValue(ConverterSpec.ExtvccVoltageCH4Property, (object)value);
        }

        /// <summary>
        /// InductorCoreLoss follows the same pattern of one property per channel. A further channel
        /// would need its own identifier and wrapper in every per-channel group.
        /// </summary>
        public double InductorCoreLossCH1
        {
            get => (double)this.GetValue(ConverterSpec.InductorCoreLossCH1Property);
            set => this.SetValue(ConverterSpec.InductorCoreLossCH1Property, (object)value);
        }

        public double InductorCoreLossCH2
        {
            get => (double)this.GetValue(ConverterSpec.InductorCoreLossCH2Property);
            set => this.SetValue(ConverterSpec.InductorCoreLossCH2Property, (object)value);
        }

        public double InductorCoreLossCH3
        {
            get => (double)this.GetValue(ConverterSpec.InductorCoreLossCH3Property);
            set => this.SetValue(ConverterSpec.InductorCoreLossCH3Property, (object)value);
        }

        public double InductorCoreLossCH4
        {
            get => (double)this.GetValue(ConverterSpec.InductorCoreLossCH4Property);
            set => this.SetValue(ConverterSpec.InductorCoreLossCH4Property, (object)value);
        }

        /// <summary>
        /// The Schottky block for channel 1 begins here. The same ten properties then repeat for
        /// CH2, CH3 and CH4 in the same order. When adding or editing a block, check that every
        /// accessor names the identifier for its own channel, because two wrappers that point at
        /// one identifier would read and write the same value.
        /// </summary>
        public double VforwardCH1
        {
            get => (double)this.GetValue(ConverterSpec.VforwardCH1Property);
            set => this.SetValue(ConverterSpec.VforwardCH1Property, (object)value);
        }

        /// <summary>
        /// Vendor, part name, package and type are plain strings that may be null. Nothing here
        /// checks them against a list or against each other.
        /// </summary>
        public string SchottkyVendorCH1
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyVendorCH1Property);
            set => this.SetValue(ConverterSpec.SchottkyVendorCH1Property, (object)value);
        }

        public string SchottkyPartNameCH1
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyPartNameCH1Property);
            set => this.SetValue(ConverterSpec.SchottkyPartNameCH1Property, (object)value);
        }

        /// <summary>
        /// The count is a double, so nothing here stops a fractional or negative count such as 1.5.
        /// Any code that treats it as a number of parts has to round it or check it itself.
        /// </summary>
        public double NumOfSchottkyCH1
        {
            get => (double)this.GetValue(ConverterSpec.NumOfSchottkyCH1Property);
            set => this.SetValue(ConverterSpec.NumOfSchottkyCH1Property, (object)value);
        }

        /// <summary>
        /// VRRM and ID are stored as entered. No comparison with the channel's voltages or currents
        /// is made in these accessors.
        /// </summary>
        public double SchottkyVRRMCH1
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyVRRMCH1Property);
            set => this.SetValue(ConverterSpec.SchottkyVRRMCH1Property, (object)value);
        }

        public double SchottkyIDCH1
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyIDCH1Property);
            set => this.SetValue(ConverterSpec.SchottkyIDCH1Property, (object)value);
        }

        public string SchottkyPackageCH1
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyPackageCH1Property);
            set => this.SetValue(ConverterSpec.SchottkyPackageCH1Property, (object)value);
        }

        public string SchottkyTypeCH1
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyTypeCH1Property);
            set => this.SetValue(ConverterSpec.SchottkyTypeCH1Property, (object)value);
        }

        /// <summary>
        /// The three Schottky dimensions are set one SetValue call at a time, the same as the
        /// MOSFET dimensions above. Code that reacts to a change should not assume the other two
        /// have already been updated.
        /// </summary>
        public double SchottkyLengthCH1
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyLengthCH1Property);
            set => this.SetValue(ConverterSpec.SchottkyLengthCH1Property, (object)value);
        }

        public double SchottkyWidthCH1
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyWidthCH1Property);
            set => this.SetValue(ConverterSpec.SchottkyWidthCH1Property, (object)value);
        }

        public double SchottkyHeightCH1
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyHeightCH1Property);
            set => this.SetValue(ConverterSpec.SchottkyHeightCH1Property, (object)value);
        }

        /// <summary>
        /// Channel 2 has the same ten-property layout and the same casting rules as channel 1,
        /// through its own CH2 identifiers.
        /// </summary>
        public double VforwardCH2
        {
            get => (double)this.GetValue(ConverterSpec.VforwardCH2Property);
            set => this.SetValue(ConverterSpec.VforwardCH2Property, (object)value);
        }

        public string SchottkyVendorCH2
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyVendorCH2Property);
            set => this.SetValue(ConverterSpec.SchottkyVendorCH2Property, (object)value);
        }

        public string SchottkyPartNameCH2
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyPartNameCH2Property);
            set => this.SetValue(ConverterSpec.SchottkyPartNameCH2Property, (object)value);
        }

        public double NumOfSchottkyCH2
        {
            get => (double)this.GetValue(ConverterSpec.NumOfSchottkyCH2Property);
            set => this.SetValue(ConverterSpec.NumOfSchottkyCH2Property, (object)value);
        }

        public double SchottkyVRRMCH2
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyVRRMCH2Property);
            set => this.SetValue(ConverterSpec.SchottkyVRRMCH2Property, (object)value);
        }

        public double SchottkyIDCH2
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyIDCH2Property);
            set => this.SetValue(ConverterSpec.SchottkyIDCH2Property, (object)value);
        }

        public string SchottkyPackageCH2
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyPackageCH2Property);
            set => this.SetValue(ConverterSpec.SchottkyPackageCH2Property, (object)value);
        }

        public string SchottkyTypeCH2
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyTypeCH2Property);
            set => this.SetValue(ConverterSpec.SchottkyTypeCH2Property, (object)value);
        }

        public double SchottkyLengthCH2
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyLengthCH2Property);
            set => this.SetValue(ConverterSpec.SchottkyLengthCH2Property, (object)value);
        }

        public double SchottkyWidthCH2
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyWidthCH2Property);
            set => this.SetValue(ConverterSpec.SchottkyWidthCH2Property, (object)value);
        }

        public double SchottkyHeightCH2
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyHeightCH2Property);
            set => this.SetValue(ConverterSpec.SchottkyHeightCH2Property, (object)value);
        }

        /// <summary>
        /// Channel 3 repeats the layout again. Its values are independent of channels 1 and 2.
        /// </summary>
        public double VforwardCH3
        {
            get => (double)this.GetValue(ConverterSpec.VforwardCH3Property);
            set => this.SetValue(ConverterSpec.VforwardCH3Property, (object)value);
        }

        public string SchottkyVendorCH3
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyVendorCH3Property);
            set => this.SetValue(ConverterSpec.SchottkyVendorCH3Property, (object)value);
        }

        public string SchottkyPartNameCH3
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyPartNameCH3Property);
            set => this.SetValue(ConverterSpec.SchottkyPartNameCH3Property, (object)value);
        }

        public double NumOfSchottkyCH3
        {
            get => (double)this.GetValue(ConverterSpec.NumOfSchottkyCH3Property);
            set => this.SetValue(ConverterSpec.NumOfSchottkyCH3Property, (object)value);
        }

        public double SchottkyVRRMCH3
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyVRRMCH3Property);
            set => this.SetValue(ConverterSpec.SchottkyVRRMCH3Property, (object)value);
        }

        public double SchottkyIDCH3
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyIDCH3Property);
            set => this.SetValue(ConverterSpec.SchottkyIDCH3Property, (object)value);
        }

        public string SchottkyPackageCH3
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyPackageCH3Property);
            set => this.SetValue(ConverterSpec.SchottkyPackageCH3Property, (object)value);
        }

        public string SchottkyTypeCH3
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyTypeCH3Property);
            set => this.SetValue(ConverterSpec.SchottkyTypeCH3Property, (object)value);
        }

        public double SchottkyLengthCH3
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyLengthCH3Property);
            set => this.SetValue(ConverterSpec.SchottkyLengthCH3Property, (object)value);
        }

        public double SchottkyWidthCH3
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyWidthCH3Property);
            set => this.SetValue(ConverterSpec.SchottkyWidthCH3Property, (object)value);
        }

        public double SchottkyHeightCH3
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyHeightCH3Property);
            set => this.SetValue(ConverterSpec.SchottkyHeightCH3Property, (object)value);
        }

        /// <summary>
        /// Channel 4 is the last Schottky block. The properties after it do not belong to any
        /// channel.
        /// </summary>
        public double VforwardCH4
        {
            get => (double)this.GetValue(ConverterSpec.VforwardCH4Property);
            set => this.SetValue(ConverterSpec.VforwardCH4Property, (object)value);
        }

        public string SchottkyVendorCH4
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyVendorCH4Property);
            set => this.SetValue(ConverterSpec.SchottkyVendorCH4Property, (object)value);
        }

        public string SchottkyPartNameCH4
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyPartNameCH4Property);
            set => this.SetValue(ConverterSpec.SchottkyPartNameCH4Property, (object)value);
        }

        public double NumOfSchottkyCH4
        {
            get => (double)this.GetValue(ConverterSpec.NumOfSchottkyCH4Property);
            set => this.SetValue(ConverterSpec.NumOfSchottkyCH4Property, (object)value);
        }

        public double SchottkyVRRMCH4
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyVRRMCH4Property);
            set => this.SetValue(ConverterSpec.SchottkyVRRMCH4Property, (object)value);
        }

        public double SchottkyIDCH4
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyIDCH4Property);
            set => this.SetValue(ConverterSpec.SchottkyIDCH4Property, (object)value);
        }

        public string SchottkyPackageCH4
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyPackageCH4Property);
            set => this.SetValue(ConverterSpec.SchottkyPackageCH4Property, (object)value);
        }

        public string SchottkyTypeCH4
        {
            get => (string)this.GetValue(ConverterSpec.SchottkyTypeCH4Property);
            set => this.SetValue(ConverterSpec.SchottkyTypeCH4Property, (object)value);
        }

        public double SchottkyLengthCH4
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyLengthCH4Property);
            set => this.SetValue(ConverterSpec.SchottkyLengthCH4Property, (object)value);
        }

        public double SchottkyWidthCH4
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyWidthCH4Property);
            set => this.SetValue(ConverterSpec.SchottkyWidthCH4Property, (object)value);
        }

        public double SchottkyHeightCH4
        {
            get => (double)this.GetValue(ConverterSpec.SchottkyHeightCH4Property);
            set => this.SetValue(ConverterSpec.SchottkyHeightCH4Property, (object)value);
        }

        /// <summary>
        /// The saved and loaded culture names are kept as two separate strings, so recording one
        /// does not update the other. Nothing here parses either one into a CultureInfo, and either
        /// may be null.
        /// </summary>
        public string LastSavedFilesCultureInfo
        {
            get => (string)this.GetValue(ConverterSpec.LastSavedFilesCultureInfoProperty);
            set => this.SetValue(ConverterSpec.LastSavedFilesCultureInfoProperty, (object)value);
        }

        /// <summary>
        /// Because this is a string property, a getter call never throws on a null value, unlike
        /// the double getters in this class.
        /// </summary>
        public string LastLoadedFilesCultureInfo
        {
            get => (string)this.GetValue(ConverterSpec.LastLoadedFilesCultureInfoProperty);
            set => this.SetValue(ConverterSpec.LastLoadedFilesCultureInfoProperty, (object)value);
        }

        /// <summary>
        /// The solution totals are plain stored doubles. These accessors compute nothing from the
        /// component dimensions above, so whatever sets them must supply the finished totals.
        /// </summary>
        public double SolutionAreamm2
        {
            get => (double)this.GetValue(ConverterSpec.SolutionAreamm2Property);
            set => this.SetValue(ConverterSpec.SolutionAreamm2Property, (object)value);
        }

        /// <summary>
        /// The component count is a double like the Schottky counts, so it can hold a non-integer
        /// value, and nothing here rounds it.
        /// </summary>
        public double SolutionComponentCount
        {
            get => (double)this.GetValue(ConverterSpec.SolutionComponentCountProperty);
            set => this.SetValue(ConverterSpec.SolutionComponentCountProperty, (object)value);
        }

        /// <summary>
        /// Like every other double getter here, this one throws if the stored object is null or is
        /// not a boxed double.
        /// </summary>
        public double SolutionMaxHeightmm
        {
            get => (double)this.GetValue(ConverterSpec.SolutionMaxHeightmmProperty);
            set => this.SetValue(ConverterSpec.SolutionMaxHeightmmProperty, (object)value);
        }
    }
}
