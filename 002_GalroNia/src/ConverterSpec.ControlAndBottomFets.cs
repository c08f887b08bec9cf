/*
 * Exposes the stage-2 control MOSFET data for CH1 to CH4 and the bottom MOSFET data for CH1 to CH3
 * as typed CLR properties on the ConverterSpec control. Every property here is a thin wrapper: its
 * getter casts the result of GetValue on a matching …Property key, and its setter passes the value
 * to SetValue. The dependency-property system holds all of the state, not these members. Because
 * the wrappers add no logic, values set from code, XAML, bindings or styles land in the same store
 * and raise the same change notifications. Nothing here validates, rounds or links one value to
 * another.
 */
using System.Windows.Controls;
using System.Windows;

namespace GalroNia
{
    public partial class ConverterSpec : Control
    {


         /// <summary>
         /// Starts the CH1 Stage2 control MOSFET group in this part. Like every string wrapper
         /// here, the getter's cast passes null through unchanged. Callers must handle null as well
         /// as empty text, because the cast does not substitute either one.
         /// </summary>
         public string ControlMosfetVendorCH1Stage2
        {
            // The getter returns the effective value. Under WPF value precedence, that value may
            // come from a binding, style, template or the property's default, so it is not
            // necessarily the last value assigned through this setter.
            get { return (string)GetValue(ControlMosfetVendorCH1Stage2Property); }
            // WPF bindings and XAML attribute assignments call SetValue on the key directly and
            // never run this setter. Any logic added here would be skipped on those paths, so
            // reactions to a change belong in a property-changed callback on the key.
            set { SetValue(ControlMosfetVendorCH1Stage2Property, value); }
        }

        /// <summary>
        /// The double getters unbox the stored object. The cast succeeds only when that object is a
        /// boxed double, so a boxed int 3 would throw InvalidCastException instead of becoming 3.0.
        /// </summary>
        public double VdssControlCH1Stage2
        {
            get { return (double)GetValue(VdssControlCH1Stage2Property); }
            // An assignment from code sets a local value. A local value outranks style setters and
            // replaces a one-way binding on the same key. A two-way binding stays in place and
            // pushes the new value back to its source.
            set { SetValue(VdssControlCH1Stage2Property, value); }
        }

        /// <summary>
        /// No range check runs here. Negative values, zero, NaN and infinities are stored and read
        /// back exactly as given, so any limit must be enforced by the code that consumes the
        /// value.
        /// </summary>
        public double VdiodeControlCH1Stage2
        {
            get { return (double)GetValue(VdiodeControlCH1Stage2Property); }
            set { SetValue(VdiodeControlCH1Stage2Property, value); }
        }

        /// <summary>
        /// Length, width and height are three independent keys. Setting one never changes the
        /// others, and nothing here relates them to the package string below.
        /// </summary>
        public double ControlMosfetLengthCH1Stage2
        {
            get { return (double)GetValue(ControlMosfetLengthCH1Stage2Property); }
            set { SetValue(ControlMosfetLengthCH1Stage2Property, value); }
        }

        public double ControlMosfetWidthCH1Stage2
        {
            get { return (double)GetValue(ControlMosfetWidthCH1Stage2Property); }
            set { SetValue(ControlMosfetWidthCH1Stage2Property, value); }
        }

        public double ControlMosfetHeightCH1Stage2
        {
            get { return (double)GetValue(ControlMosfetHeightCH1Stage2Property); }
            set { SetValue(ControlMosfetHeightCH1Stage2Property, value); }
        }

        /// <summary>
        /// The package is held as free text beside the numeric dimensions. This wrapper neither
        /// parses it nor checks it against those dimensions.
        /// </summary>
        public string ControlMosfetPackageCH1Stage2
        {
            get { return (string)GetValue(ControlMosfetPackageCH1Stage2Property); }
            set { SetValue(ControlMosfetPackageCH1Stage2Property, value); }
        }

        /// <summary>
        /// The user note is stored as given, with no trimming or length limit in this wrapper.
        /// </summary>
        public string ControlMosfetUserNoteCH1Stage2
        {
            get { return (string)GetValue(ControlMosfetUserNoteCH1Stage2Property); }
            set { SetValue(ControlMosfetUserNoteCH1Stage2Property, value); }
        }

        /// <summary>
        /// Each channel has its own thermal impedance key, so a change to the CH1 value leaves CH2,
        /// CH3 and CH4 untouched.
        /// </summary>
        public double ControlFetThermalImpedanceCH1Stage2
        {
            // Every accessor here must run on the thread that owns the control.
            // DependencyObject.GetValue and SetValue check access and throw
            // InvalidOperationException when called from any other thread.
            get { return (double)GetValue(ControlFetThermalImpedanceCH1Stage2Property); }
            set { SetValue(ControlFetThermalImpedanceCH1Stage2Property, value); }
        }

        /// <summary>
        /// Starts the CH2 group with its part name. Part-name keys put the channel before PartName
        /// and Stage2 last, as in ControlFetCH2PartNameStage2. Most other members use the
        /// …ControlCH2Stage2 or ControlMosfet…CH2Stage2 form, so search by the full key name when
        /// wiring bindings.
        /// </summary>
        public string ControlFetCH2PartNameStage2
        {
            get { return (string)GetValue(ControlFetCH2PartNameStage2Property); }
            set { SetValue(ControlFetCH2PartNameStage2Property, value); }
        }

        /// <summary>
        /// The MOSFET count is typed double, not int. A value such as 2.5 is stored and returned as
        /// 2.5, and nothing here rounds it or rejects a zero or negative count.
        /// </summary>
        public double NumOfCH2ControlMosfetsStage2
        {
            get { return (double)GetValue(NumOfCH2ControlMosfetsStage2Property); }
            set { SetValue(NumOfCH2ControlMosfetsStage2Property, value); }
        }

        /// <summary>
        /// RdsOn, RdsOn1 and RdsOn2 are separate keys. Writing one does not update the others, so
        /// any relation among them is the concern of the code that reads them.
        /// </summary>
        public double RdsOnControlCH2Stage2
        {
            get { return (double)GetValue(RdsOnControlCH2Stage2Property); }
            set { SetValue(RdsOnControlCH2Stage2Property, value); }
        }

        public double RdsOn1ControlCH2Stage2
        {
            get { return (double)GetValue(RdsOn1ControlCH2Stage2Property); }
            set { SetValue(RdsOn1ControlCH2Stage2Property, value); }
        }

        /// <summary>
        /// Vgs1 and Vgs2 are two independent values, and no order between them is enforced. Vgs1
        /// may equal Vgs2 or exceed it.
        /// </summary>
        public double Vgs1ControlCH2Stage2
        {
            get { return (double)GetValue(Vgs1ControlCH2Stage2Property); }
            set { SetValue(Vgs1ControlCH2Stage2Property, value); }
        }

        public double Vgs2ControlCH2Stage2
        {
            get { return (double)GetValue(Vgs2ControlCH2Stage2Property); }
            set { SetValue(Vgs2ControlCH2Stage2Property, value); }
        }

        /// <summary>
        /// Qg and Qg2 are separate keys. Nothing here checks either one against Qgs or Qgd.
        /// </summary>
        public double QgControlCH2Stage2
        {
            get { return (double)GetValue(QgControlCH2Stage2Property); }
            set { SetValue(QgControlCH2Stage2Property, value); }
        }

        public double RdsOn2ControlCH2Stage2
        {
            get { return (double)GetValue(RdsOn2ControlCH2Stage2Property); }
            set { SetValue(RdsOn2ControlCH2Stage2Property, value); }
        }

        public double Qg2ControlCH2Stage2
        {
            get { return (double)GetValue(Qg2ControlCH2Stage2Property); }
            set { SetValue(Qg2ControlCH2Stage2Property, value); }
        }

        public double QgsControlCH2Stage2
        {
            get { return (double)GetValue(QgsControlCH2Stage2Property); }
            set { SetValue(QgsControlCH2Stage2Property, value); }
        }

        public double QgdControlCH2Stage2
        {
            get { return (double)GetValue(QgdControlCH2Stage2Property); }
            set { SetValue(QgdControlCH2Stage2Property, value); }
        }

        public double CossControlCH2Stage2
        {
            get { return (double)GetValue(CossControlCH2Stage2Property); }
            set { SetValue(CossControlCH2Stage2Property, value); }
        }

        /// <summary>
        /// Vmiller and Vth are stored independently. Neither is compared with the other or with any
        /// Vgs value in this code.
        /// </summary>
        public double VmillerControlCH2Stage2
        {
            get { return (double)GetValue(VmillerControlCH2Stage2Property); }
            set { SetValue(VmillerControlCH2Stage2Property, value); }
        }

        public double VthControlCH2Stage2
        {
            get { return (double)GetValue(VthControlCH2Stage2Property); }
            set { SetValue(VthControlCH2Stage2Property, value); }
        }

        public double RgateControlCH2Stage2
        {
            get { return (double)GetValue(RgateControlCH2Stage2Property); }
            set { SetValue(RgateControlCH2Stage2Property, value); }
        }

        /// <summary>
        /// Vendor, Vdss and Vdiode follow the other CH2 values, mirroring the CH1 layout. Each
        /// reads and writes its own CH2Stage2 key.
        /// </summary>
        public string ControlMosfetVendorCH2Stage2
        {
            get { return (string)GetValue(ControlMosfetVendorCH2Stage2Property); }
            set { SetValue(ControlMosfetVendorCH2Stage2Property, value); }
        }

        public double VdssControlCH2Stage2
        {
            get { return (double)GetValue(VdssControlCH2Stage2Property); }
            set { SetValue(VdssControlCH2Stage2Property, value); }
        }

        public double VdiodeControlCH2Stage2
        {
            get { return (double)GetValue(VdiodeControlCH2Stage2Property); }
            set { SetValue(VdiodeControlCH2Stage2Property, value); }
        }

        public double ControlMosfetLengthCH2Stage2
        {
            get { return (double)GetValue(ControlMosfetLengthCH2Stage2Property); }
            set { SetValue(ControlMosfetLengthCH2Stage2Property, value); }
        }

        public double ControlMosfetWidthCH2Stage2
        {
            get { return (double)GetValue(ControlMosfetWidthCH2Stage2Property); }
            set { SetValue(ControlMosfetWidthCH2Stage2Property, value); }
        }

        public double ControlMosfetHeightCH2Stage2
        {
            get { return (double)GetValue(ControlMosfetHeightCH2Stage2Property); }
            set { SetValue(ControlMosfetHeightCH2Stage2Property, value); }
        }

        public string ControlMosfetPackageCH2Stage2
        {
            get { return (string)GetValue(ControlMosfetPackageCH2Stage2Property); }
            set { SetValue(ControlMosfetPackageCH2Stage2Property, value); }
        }

        public string ControlMosfetUserNoteCH2Stage2
        {
            get { return (string)GetValue(ControlMosfetUserNoteCH2Stage2Property); }
            set { SetValue(ControlMosfetUserNoteCH2Stage2Property, value); }
        }

        /// <summary>
        /// This is the last CH2 member. Its key differs from the CH1 thermal impedance key only by
        /// the channel token.
        /// </summary>
        public double ControlFetThermalImpedanceCH2Stage2
        {
            get { return (double)GetValue(ControlFetThermalImpedanceCH2Stage2Property); }
            set { SetValue(ControlFetThermalImpedanceCH2Stage2Property, value); }
        }

        /// <summary>
        /// Starts the CH3 group. Its members come in a different order from CH2: Qgs, Qgd and Coss
        /// appear before RdsOn2 and Qg2. When copying a block between channels, match each wrapper
        /// to its key by name, not by position.
        /// </summary>
        public string ControlFetCH3PartNameStage2
        {
            get { return (string)GetValue(ControlFetCH3PartNameStage2Property); }
            set { SetValue(ControlFetCH3PartNameStage2Property, value); }
        }

        /// <summary>
        /// This count is double-typed like the CH2 count. For example, 0 or 1.5 passes through
        /// unchanged.
        /// </summary>
        public double NumOfCH3ControlMosfetsStage2
        {
            get { return (double)GetValue(NumOfCH3ControlMosfetsStage2Property); }
            set { SetValue(NumOfCH3ControlMosfetsStage2Property, value); }
        }

        public double RdsOnControlCH3Stage2
        {
            get { return (double)GetValue(RdsOnControlCH3Stage2Property); }
            set { SetValue(RdsOnControlCH3Stage2Property, value); }
        }

        public double RdsOn1ControlCH3Stage2
        {
            get { return (double)GetValue(RdsOn1ControlCH3Stage2Property); }
            set { SetValue(RdsOn1ControlCH3Stage2Property, value); }
        }

        public double Vgs1ControlCH3Stage2
        {
            get { return (double)GetValue(Vgs1ControlCH3Stage2Property); }
            set { SetValue(Vgs1ControlCH3Stage2Property, value); }
        }

        public double Vgs2ControlCH3Stage2
        {
            get { return (double)GetValue(Vgs2ControlCH3Stage2Property); }
            set { SetValue(Vgs2ControlCH3Stage2Property, value); }
        }

        public double QgControlCH3Stage2
        {
            get { return (double)GetValue(QgControlCH3Stage2Property); }
            set { SetValue(QgControlCH3Stage2Property, value); }
        }

        public double QgsControlCH3Stage2
        {
            get { return (double)GetValue(QgsControlCH3Stage2Property); }
            set { SetValue(QgsControlCH3Stage2Property, value); }
        }

        public double QgdControlCH3Stage2
        {
            get { return (double)GetValue(QgdControlCH3Stage2Property); }
            set { SetValue(QgdControlCH3Stage2Property, value); }
        }

        public double CossControlCH3Stage2
        {
            get { return (double)GetValue(CossControlCH3Stage2Property); }
            set { SetValue(CossControlCH3Stage2Property, value); }
        }

        /// <summary>
        /// In CH3, RdsOn2 and Qg2 sit after Coss. Their keys still follow the
        /// RdsOn2ControlCH3Stage2 and Qg2ControlCH3Stage2 pattern, so only the member order
        /// differs, not the naming.
        /// </summary>
        public double RdsOn2ControlCH3Stage2
        {
            get { return (double)GetValue(RdsOn2ControlCH3Stage2Property); }
            set { SetValue(RdsOn2ControlCH3Stage2Property, value); }
        }

        public double Qg2ControlCH3Stage2
        {
            get { return (double)GetValue(Qg2ControlCH3Stage2Property); }
            set { SetValue(Qg2ControlCH3Stage2Property, value); }
        }

        public double VmillerControlCH3Stage2
        {
            get { return (double)GetValue(VmillerControlCH3Stage2Property); }
            set { SetValue(VmillerControlCH3Stage2Property, value); }
        }

        public double VthControlCH3Stage2
        {
            get { return (double)GetValue(VthControlCH3Stage2Property); }
            set { SetValue(VthControlCH3Stage2Property, value); }
        }

        public double RgateControlCH3Stage2
        {
            get { return (double)GetValue(RgateControlCH3Stage2Property); }
            set { SetValue(RgateControlCH3Stage2Property, value); }
        }

        /// <summary>
        /// Like the other string wrappers, the CH3 vendor returns whatever string object is stored,
        /// which may be null.
        /// </summary>
        public string ControlMosfetVendorCH3Stage2
        {
            get { return (string)GetValue(ControlMosfetVendorCH3Stage2Property); }
            set { SetValue(ControlMosfetVendorCH3Stage2Property, value); }
        }

        public double VdssControlCH3Stage2
        {
            get { return (double)GetValue(VdssControlCH3Stage2Property); }
            set { SetValue(VdssControlCH3Stage2Property, value); }
        }

        public double VdiodeControlCH3Stage2
        {
            get { return (double)GetValue(VdiodeControlCH3Stage2Property); }
            set { SetValue(VdiodeControlCH3Stage2Property, value); }
        }

        public double ControlMosfetLengthCH3Stage2
        {
            get { return (double)GetValue(ControlMosfetLengthCH3Stage2Property); }
            set { SetValue(ControlMosfetLengthCH3Stage2Property, value); }
        }

        public double ControlMosfetWidthCH3Stage2
        {
            get { return (double)GetValue(ControlMosfetWidthCH3Stage2Property); }
            set { SetValue(ControlMosfetWidthCH3Stage2Property, value); }
        }

        public double ControlMosfetHeightCH3Stage2
        {
            get { return (double)GetValue(ControlMosfetHeightCH3Stage2Property); }
            set { SetValue(ControlMosfetHeightCH3Stage2Property, value); }
        }

        public string ControlMosfetPackageCH3Stage2
        {
            get { return (string)GetValue(ControlMosfetPackageCH3Stage2Property); }
            set { SetValue(ControlMosfetPackageCH3Stage2Property, value); }
        }

        public string ControlMosfetUserNoteCH3Stage2
        {
            get { return (string)GetValue(ControlMosfetUserNoteCH3Stage2Property); }
            set { SetValue(ControlMosfetUserNoteCH3Stage2Property, value); }
        }

        /// <summary>
        /// The CH3 thermal impedance is a plain double, with no sign or range check here.
        /// </summary>
        public double ControlFetThermalImpedanceCH3Stage2
        {
            get { return (double)GetValue(ControlFetThermalImpedanceCH3Stage2Property); }
            set { SetValue(ControlFetThermalImpedanceCH3Stage2Property, value); }
        }

        /// <summary>
        /// Starts the CH4 group, whose member order matches CH3. It is the last stage-2 control
        /// MOSFET group in this part.
        /// </summary>
        public string ControlFetCH4PartNameStage2
        {
            get { return (string)GetValue(ControlFetCH4PartNameStage2Property); }
            set { SetValue(ControlFetCH4PartNameStage2Property, value); }
        }

        /// <summary>
        /// The CH4 count is also a double. A fractional or negative number set here is read back
        /// unchanged.
        /// </summary>
        public double NumOfCH4ControlMosfetsStage2
        {
            get { return (double)GetValue(NumOfCH4ControlMosfetsStage2Property); }
            set { SetValue(NumOfCH4ControlMosfetsStage2Property, value); }
        }

        public double RdsOnControlCH4Stage2
        {
            get { return (double)GetValue(RdsOnControlCH4Stage2Property); }
            set { SetValue(RdsOnControlCH4Stage2Property, value); }
        }

        public double RdsOn1ControlCH4Stage2
        {
            get { return (double)GetValue(RdsOn1ControlCH4Stage2Property); }
            set { SetValue(RdsOn1ControlCH4Stage2Property, value); }
        }

        public double Vgs1ControlCH4Stage2
        {
            get { return (double)GetValue(Vgs1ControlCH4Stage2Property); }
            set { SetValue(Vgs1ControlCH4Stage2Property, value); }
        }

        public double Vgs2ControlCH4Stage2
        {
            get { return (double)GetValue(Vgs2ControlCH4Stage2Property); }
            set { SetValue(Vgs2ControlCH4Stage2Property, value); }
        }

        public double QgControlCH4Stage2
        {
            get { return (double)GetValue(QgControlCH4Stage2Property); }
            set { SetValue(QgControlCH4Stage2Property, value); }
        }

        public double QgsControlCH4Stage2
        {
            get { return (double)GetValue(QgsControlCH4Stage2Property); }
            set { SetValue(QgsControlCH4Stage2Property, value); }
        }

        public double QgdControlCH4Stage2
        {
            get { return (double)GetValue(QgdControlCH4Stage2Property); }
            set { SetValue(QgdControlCH4Stage2Property, value); }
        }

        public double CossControlCH4Stage2
        {
            get { return (double)GetValue(CossControlCH4Stage2Property); }
            set { SetValue(CossControlCH4Stage2Property, value); }
        }

        public double RdsOn2ControlCH4Stage2
        {
            get { return (double)GetValue(RdsOn2ControlCH4Stage2Property); }
            set { SetValue(RdsOn2ControlCH4Stage2Property, value); }
        }

        public double Qg2ControlCH4Stage2
        {
            get { return (double)GetValue(Qg2ControlCH4Stage2Property); }
            set { SetValue(Qg2ControlCH4Stage2Property, value); }
        }

        public double VmillerControlCH4Stage2
        {
            get { return (double)GetValue(VmillerControlCH4Stage2Property); }
            set { SetValue(VmillerControlCH4Stage2Property, value); }
        }

        public double VthControlCH4Stage2
        {
            get { return (double)GetValue(VthControlCH4Stage2Property); }
            set { SetValue(VthControlCH4Stage2Property, value); }
        }

        /// <summary>
        /// As with every Rgate wrapper here, the value is stored as given and is not related to Qg
        /// or the Vgs values.
        /// </summary>
        public double RgateControlCH4Stage2
        {
            get { return (double)GetValue(RgateControlCH4Stage2Property); }
            set { SetValue(RgateControlCH4Stage2Property, value); }
        }

        public string ControlMosfetVendorCH4Stage2
        {
            get { return (string)GetValue(ControlMosfetVendorCH4Stage2Property); }
            set { SetValue(ControlMosfetVendorCH4Stage2Property, value); }
        }

        public double VdssControlCH4Stage2
        {
            get { return (double)GetValue(VdssControlCH4Stage2Property); }
            set { SetValue(VdssControlCH4Stage2Property, value); }
        }

        public double VdiodeControlCH4Stage2
        {
            get { return (double)GetValue(VdiodeControlCH4Stage2Property); }
            set { SetValue(VdiodeControlCH4Stage2Property, value); }
        }

        public double ControlMosfetLengthCH4Stage2
        {
            get { return (double)GetValue(ControlMosfetLengthCH4Stage2Property); }
            set { SetValue(ControlMosfetLengthCH4Stage2Property, value); }
        }

        public double ControlMosfetWidthCH4Stage2
        {
            get { return (double)GetValue(ControlMosfetWidthCH4Stage2Property); }
            set { SetValue(ControlMosfetWidthCH4Stage2Property, value); }
        }

        public double ControlMosfetHeightCH4Stage2
        {
            get { return (double)GetValue(ControlMosfetHeightCH4Stage2Property); }
            set { SetValue(ControlMosfetHeightCH4Stage2Property, value); }
        }

        public string ControlMosfetPackageCH4Stage2
        {
            get { return (string)GetValue(ControlMosfetPackageCH4Stage2Property); }
            set { SetValue(ControlMosfetPackageCH4Stage2Property, value); }
        }

        public string ControlMosfetUserNoteCH4Stage2
        {
            get { return (string)GetValue(ControlMosfetUserNoteCH4Stage2Property); }
            set { SetValue(ControlMosfetUserNoteCH4Stage2Property, value); }
        }

        /// <summary>
        /// This is the last Stage2 member in this part. The wrappers that follow drop the Stage2
        /// suffix from both their property names and their key names.
        /// </summary>
        public double ControlFetThermalImpedanceCH4Stage2
        {
            get { return (double)GetValue(ControlFetThermalImpedanceCH4Stage2Property); }
            set { SetValue(ControlFetThermalImpedanceCH4Stage2Property, value); }
        }


        /// <summary>
        /// Starts the bottom MOSFET groups, one each for CH1, CH2 and CH3. Their names use Bot and
        /// omit Stage2. Their resistances are named RdsBot, Rds1Bot and Rds2Bot instead of the
        /// RdsOn form used by the control groups, so a search for RdsOn will not find them.
        /// </summary>
        public string BotFetCH1PartName
        {
            get { return (string)GetValue(BotFetCH1PartNameProperty); }
            set { SetValue(BotFetCH1PartNameProperty, value); }
        }


        /// <summary>
        /// The bottom count is double-typed like the control counts. For example, a value of 3 is
        /// stored as 3.0 and returned as 3.0.
        /// </summary>
        public double NumOfCH1BotMosfets
        {
            get { return (double)GetValue(NumOfCH1BotMosfetsProperty); }
            set { SetValue(NumOfCH1BotMosfetsProperty, value); }
        }

        /// <summary>
        /// RdsBot, Rds1Bot and Rds2Bot are independent doubles. Setting one leaves the other two as
        /// they were.
        /// </summary>
        public double RdsBotCH1
        {
            get { return (double)GetValue(RdsBotCH1Property); }
            set { SetValue(RdsBotCH1Property, value); }
        }

        public double Rds1BotCH1
        {
            get { return (double)GetValue(Rds1BotCH1Property); }
            set { SetValue(Rds1BotCH1Property, value); }
        }

        /// <summary>
        /// In the bottom groups, Vgs1 and Vgs2 come right after Rds1. As in the control groups, no
        /// order between them is enforced.
        /// </summary>
        public double Vgs1BotCH1
        {
            get { return (double)GetValue(Vgs1BotCH1Property); }
            set { SetValue(Vgs1BotCH1Property, value); }
        }


        public double Vgs2BotCH1
        {
            get { return (double)GetValue(Vgs2BotCH1Property); }
            set { SetValue(Vgs2BotCH1Property, value); }
        }

        public double QgBotCH1
        {
            get { return (double)GetValue(QgBotCH1Property); }
            set { SetValue(QgBotCH1Property, value); }
        }

        /// <summary>
        /// In the bottom groups, Rgate and Vdiode follow Qg directly, which is earlier than in the
        /// control groups. The member layout therefore cannot be copied between the two families by
        /// position.
        /// </summary>
        public double RgateBotCH1
        {
            get { return (double)GetValue(RgateBotCH1Property); }
            set { SetValue(RgateBotCH1Property, value); }
        }

        /// <summary>
        /// This key reads VdiodeBotFetsCH1, with Fets in the name, unlike VdssBotCH1 and the
        /// control groups' VdiodeControl… keys. A binding path spelled by analogy with those names
        /// would not match.
        /// </summary>
        public double VdiodeBotFetsCH1
        {
            get { return (double)GetValue(VdiodeBotFetsCH1Property); }
            set { SetValue(VdiodeBotFetsCH1Property, value); }
        }

        /// <summary>
        /// The vendor string for the bottom group is cast the same way as the control vendors, so
        /// it may be null.
        /// </summary>
        public string BotMosfetVendorCH1
        {
            get { return (string)GetValue(BotMosfetVendorCH1Property); }
            set { SetValue(BotMosfetVendorCH1Property, value); }
        }

        public double VdssBotCH1
        {
            get { return (double)GetValue(VdssBotCH1Property); }
            set { SetValue(VdssBotCH1Property, value); }
        }

        public double QgdBotCH1
        {
            get { return (double)GetValue(QgdBotCH1Property); }
            set { SetValue(QgdBotCH1Property, value); }
        }

        /// <summary>
        /// Coss for the bottom group is independent of Qgd and Qgs. Nothing here derives one from
        /// another.
        /// </summary>
        public double CossBotCH1
        {
            get { return (double)GetValue(CossBotCH1Property); }
            set { SetValue(CossBotCH1Property, value); }
        }

        public double Rds2BotCH1
        {
            get { return (double)GetValue(Rds2BotCH1Property); }
            set { SetValue(Rds2BotCH1Property, value); }
        }

        public double Qg2BotCH1
        {
            get { return (double)GetValue(Qg2BotCH1Property); }
            set { SetValue(Qg2BotCH1Property, value); }
        }

        public double QgsBotCH1
        {
            get { return (double)GetValue(QgsBotCH1Property); }
            set { SetValue(QgsBotCH1Property, value); }
        }

        public double VmillerBotCH1
        {
            get { return (double)GetValue(VmillerBotCH1Property); }
            set { SetValue(VmillerBotCH1Property, value); }
        }

        public double VthBotCH1
        {
            get { return (double)GetValue(VthBotCH1Property); }
            set { SetValue(VthBotCH1Property, value); }
        }

        /// <summary>
        /// The bottom dimensions are three independent keys with no check against the package text.
        /// </summary>
        public double BotMosfetLengthCH1
        {
            get { return (double)GetValue(BotMosfetLengthCH1Property); }
            set { SetValue(BotMosfetLengthCH1Property, value); }
        }

        public double BotMosfetWidthCH1
        {
            get { return (double)GetValue(BotMosfetWidthCH1Property); }
            set { SetValue(BotMosfetWidthCH1Property, value); }
        }

        public double BotMosfetHeightCH1
        {
            get { return (double)GetValue(BotMosfetHeightCH1Property); }
            set { SetValue(BotMosfetHeightCH1Property, value); }
        }

        public string BotMosfetPackageCH1
        {
            get { return (string)GetValue(BotMosfetPackageCH1Property); }
            set { SetValue(BotMosfetPackageCH1Property, value); }
        }

        /// <summary>
        /// The user note for the bottom group is free text that this wrapper stores as given.
        /// </summary>
        public string BotMosfetUserNoteCH1
        {
            get { return (string)GetValue(BotMosfetUserNoteCH1Property); }
            set { SetValue(BotMosfetUserNoteCH1Property, value); }
        }

        /// <summary>
        /// Each bottom channel's thermal impedance is independent of the control MOSFET values for
        /// the same channel.
        /// </summary>
        public double BotFetThermalImpedanceCH1
        {
            get { return (double)GetValue(BotFetThermalImpedanceCH1Property); }
            set { SetValue(BotFetThermalImpedanceCH1Property, value); }
        }

        /// <summary>
        /// Starts the CH2 bottom group. It uses the same member order as CH1, with CH2 in place of
        /// CH1 in every key name.
        /// </summary>
        public string BotFetCH2PartName
        {
            get { return (string)GetValue(BotFetCH2PartNameProperty); }
            set { SetValue(BotFetCH2PartNameProperty, value); }
        }


        /// <summary>
        /// This count is a double, so fractional, zero and negative values pass through unchanged.
        /// </summary>
        public double NumOfCH2BotMosfets
        {
            get { return (double)GetValue(NumOfCH2BotMosfetsProperty); }
            set { SetValue(NumOfCH2BotMosfetsProperty, value); }
        }

        public double RdsBotCH2
        {
            get { return (double)GetValue(RdsBotCH2Property); }
            set { SetValue(RdsBotCH2Property, value); }
        }

        public double Rds1BotCH2
        {
            get { return (double)GetValue(Rds1BotCH2Property); }
            set { SetValue(Rds1BotCH2Property, value); }
        }

        public double Vgs1BotCH2
        {
            get { return (double)GetValue(Vgs1BotCH2Property); }
            set { SetValue(Vgs1BotCH2Property, value); }
        }


        public double Vgs2BotCH2
        {
            get { return (double)GetValue(Vgs2BotCH2Property); }
            set { SetValue(Vgs2BotCH2Property, value); }
        }

        public double QgBotCH2
        {
            get { return (double)GetValue(QgBotCH2Property); }
            set { SetValue(QgBotCH2Property, value); }
        }

        public double RgateBotCH2
        {
            get { return (double)GetValue(RgateBotCH2Property); }
            set { SetValue(RgateBotCH2Property, value); }
        }

        /// <summary>
        /// The diode key keeps the VdiodeBotFets spelling for CH2 as well.
        /// </summary>
        public double VdiodeBotFetsCH2
        {
            get { return (double)GetValue(VdiodeBotFetsCH2Property); }
            set { SetValue(VdiodeBotFetsCH2Property, value); }
        }

        public string BotMosfetVendorCH2
        {
            get { return (string)GetValue(BotMosfetVendorCH2Property); }
            set { SetValue(BotMosfetVendorCH2Property, value); }
        }

        public double VdssBotCH2
        {
            get { return (double)GetValue(VdssBotCH2Property); }
            set { SetValue(VdssBotCH2Property, value); }
        }

        public double QgdBotCH2
        {
            get { return (double)GetValue(QgdBotCH2Property); }
            set { SetValue(QgdBotCH2Property, value); }
        }

        public double CossBotCH2
        {
            get { return (double)GetValue(CossBotCH2Property); }
            set { SetValue(CossBotCH2Property, value); }
        }

        public double Rds2BotCH2
        {
            get { return (double)GetValue(Rds2BotCH2Property); }
            set { SetValue(Rds2BotCH2Property, value); }
        }

        public double Qg2BotCH2
        {
            get { return (double)GetValue(Qg2BotCH2Property); }
            set { SetValue(Qg2BotCH2Property, value); }
        }

        public double QgsBotCH2
        {
            get { return (double)GetValue(QgsBotCH2Property); }
            set { SetValue(QgsBotCH2Property, value); }
        }

        public double VmillerBotCH2
        {
            get { return (double)GetValue(VmillerBotCH2Property); }
            set { SetValue(VmillerBotCH2Property, value); }
        }

        public double VthBotCH2
        {
            get { return (double)GetValue(VthBotCH2Property); }
            set { SetValue(VthBotCH2Property, value); }
        }

        public double BotMosfetLengthCH2
        {
            get { return (double)GetValue(BotMosfetLengthCH2Property); }
            set { SetValue(BotMosfetLengthCH2Property, value); }
        }

        public double BotMosfetWidthCH2
        {
            get { return (double)GetValue(BotMosfetWidthCH2Property); }
            set { SetValue(BotMosfetWidthCH2Property, value); }
        }

        public double BotMosfetHeightCH2
        {
            get { return (double)GetValue(BotMosfetHeightCH2Property); }
            set { SetValue(BotMosfetHeightCH2Property, value); }
        }

        public string BotMosfetPackageCH2
        {
            get { return (string)GetValue(BotMosfetPackageCH2Property); }
            set { SetValue(BotMosfetPackageCH2Property, value); }
        }

        public string BotMosfetUserNoteCH2
        {
            get { return (string)GetValue(BotMosfetUserNoteCH2Property); }
            set { SetValue(BotMosfetUserNoteCH2Property, value); }
        }

        /// <summary>
        /// This is the last CH2 bottom member. Its value is independent of the CH1 and CH3 thermal
        /// keys.
        /// </summary>
        public double BotFetThermalImpedanceCH2
        {
            get { return (double)GetValue(BotFetThermalImpedanceCH2Property); }
            set { SetValue(BotFetThermalImpedanceCH2Property, value); }
        }



        /// <summary>
        /// Starts the CH3 bottom group. Its keys follow the CH1 and CH2 pattern, with CH3 as the
        /// channel token.
        /// </summary>
        public string BotFetCH3PartName
        {
            get { return (string)GetValue(BotFetCH3PartNameProperty); }
            set { SetValue(BotFetCH3PartNameProperty, value); }
        }


        /// <summary>
        /// The CH3 bottom count is double-typed. For example, a value of 2.5 is read back as 2.5.
        /// </summary>
        public double NumOfCH3BotMosfets
        {
            get { return (double)GetValue(NumOfCH3BotMosfetsProperty); }
            set { SetValue(NumOfCH3BotMosfetsProperty, value); }
        }

        /// <summary>
        /// RdsBot and Rds1Bot for CH3 are independent doubles, as in the other bottom groups.
        /// </summary>
        public double RdsBotCH3
        {
            get { return (double)GetValue(RdsBotCH3Property); }
            set { SetValue(RdsBotCH3Property, value); }
        }

        public double Rds1BotCH3
        {
            get { return (double)GetValue(Rds1BotCH3Property); }
            set { SetValue(Rds1BotCH3Property, value); }
        }

        /// <summary>
        /// Vgs1 for the CH3 bottom MOSFETs. Like every double wrapper here, it unboxes the stored
        /// value and applies no limit, so 0 or a negative number is returned exactly as set.
        /// </summary>
        public double Vgs1BotCH3
        {
            get { return (double)GetValue(Vgs1BotCH3Property); }
            set { SetValue(Vgs1BotCH3Property, value); }
        }

    }

}
