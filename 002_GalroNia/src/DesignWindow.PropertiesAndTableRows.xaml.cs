/*
 * Converts IC parameter and absolute-maximum objects into XElement trees, and registers the WPF
 * dependency properties this window binds to. Those properties cover the visibility of the
 * schematic and component panels, the part name, the save-state flags and a footprint clearance
 * factor. It also declares plain row classes for the performance-specs, warning and
 * bill-of-materials lists. Each property wrapper only forwards to GetValue/SetValue, so XAML
 * bindings and code-behind read and write the same stored value. The defaults in the registrations
 * decide the window's state before any code sets these properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using Excel = Microsoft.Office.Interop.Excel;
using GalroNia.Properties;
using System.Xml.Linq;
using System.Windows.Media.Media3D;
using MathNet.Numerics.IntegralTransforms;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.Distributions;
using MathNet.Numerics.Statistics;
using System.Windows.Media.Effects;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for DesignWindow.xaml
    /// </summary>
    public partial class DesignWindow : Window
    {
        /// <summary>
        /// Builds an "IcPara" element with ten children, one per IcPara property, in a fixed order.
        /// Each child is named exactly after its property, so renaming one here changes the XML
        /// that gets written. A null item throws on the first property access. If a reference-typed
        /// property holds null, that child is written as an empty element.
        /// </summary>
        private static XElement IcParaToXElement(IcPara item)
        {
            return new XElement("IcPara",
                   new XElement("RdriverPullUp", item.RdriverPullUp),
                   new XElement("RdriverPullDown", item.RdriverPullDown),
                   new XElement("DeadTimeOn", item.DeadTimeOn),
                   new XElement("DeadTimeOff", item.DeadTimeOff),
                   new XElement("Vdr", item.Vdr),
                   new XElement("Gm", item.Gm),
                   new XElement("Vref", item.Vref),
                   new XElement("Roth", item.Roth),
                   new XElement("OpAmpHFPole", item.OpAmpHFPole),
                   new XElement("Vith", item.Vith)
               );
        }

        /// <summary>
        /// Builds an "IcAbsMax" element the same way: six children holding the input-voltage,
        /// output-voltage, output-current and switching-frequency limits, in declaration order. A
        /// null item throws before any element is built.
        /// </summary>
        private static XElement IcAbsMaxToXElement(IcAbsMax item)
        {
            return new XElement("IcAbsMax",
                   new XElement("MinVin", item.MinVin),
                   new XElement("MaxVin", item.MaxVin),
                   new XElement("MaxVout", item.MaxVout),
                   new XElement("MaxIout", item.MaxIout),
                   new XElement("MinFsw", item.MinFsw),
                   new XElement("MaxFsw", item.MaxFsw)
               );
        }

        /// <summary>
        /// The option schematic defaults to Hidden while the DCR schematic below defaults to
        /// Visible. A freshly opened window therefore shows the DCR schematic until code swaps the
        /// two.
        /// </summary>
        public static readonly DependencyProperty OptionSchVisibilityProperty =
                DependencyProperty.Register("OptionSchVisibility", typeof(Visibility), typeof(DesignWindow), new PropertyMetadata(Visibility.Hidden));

        public static readonly DependencyProperty DCRSchVisibilityProperty =
                DependencyProperty.Register("DCRSchVisibility", typeof(Visibility), typeof(DesignWindow), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// The five internal-component slots, numbered 0 to 4, all default to Hidden. Each has its
        /// own property, so showing one slot never hides another.
        /// </summary>
        public static readonly DependencyProperty InterCompVisibility0Property =
                DependencyProperty.Register("InterCompVisibility0", typeof(Visibility), typeof(DesignWindow), new PropertyMetadata(Visibility.Hidden));

        public static readonly DependencyProperty InterCompVisibility1Property =
                DependencyProperty.Register("InterCompVisibility1", typeof(Visibility), typeof(DesignWindow), new PropertyMetadata(Visibility.Hidden));

        public static readonly DependencyProperty InterCompVisibility2Property =
                DependencyProperty.Register("InterCompVisibility2", typeof(Visibility), typeof(DesignWindow), new PropertyMetadata(Visibility.Hidden));

        public static readonly DependencyProperty InterCompVisibility3Property =
                DependencyProperty.Register("InterCompVisibility3", typeof(Visibility), typeof(DesignWindow), new PropertyMetadata(Visibility.Hidden));

        public static readonly DependencyProperty InterCompVisibility4Property =
                DependencyProperty.Register("InterCompVisibility4", typeof(Visibility), typeof(DesignWindow), new PropertyMetadata(Visibility.Hidden));

        /// <summary>
        /// The five external-component slots default to Visible, the opposite of the internal slots
        /// above. At start all external slots show and no internal ones do.
        /// </summary>
        public static readonly DependencyProperty ExterCompVisibility0Property =
                DependencyProperty.Register("ExterCompVisibility0", typeof(Visibility), typeof(DesignWindow), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty ExterCompVisibility1Property =
                DependencyProperty.Register("ExterCompVisibility1", typeof(Visibility), typeof(DesignWindow), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty ExterCompVisibility2Property =
                DependencyProperty.Register("ExterCompVisibility2", typeof(Visibility), typeof(DesignWindow), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty ExterCompVisibility3Property =
                DependencyProperty.Register("ExterCompVisibility3", typeof(Visibility), typeof(DesignWindow), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty ExterCompVisibility4Property =
                DependencyProperty.Register("ExterCompVisibility4", typeof(Visibility), typeof(DesignWindow), new PropertyMetadata(Visibility.Visible));


        /// <summary>
        /// No metadata is passed, so PartName starts as null rather than an empty string. Bindings
        /// to it show nothing until it is set.
        /// </summary>
        public static readonly DependencyProperty PartNameProperty =
                DependencyProperty.Register("PartName", typeof(string), typeof(DesignWindow));


        /// <summary>
        /// NeedToSave starts false, so an untouched window reports nothing to save.
        /// </summary>
        public static readonly DependencyProperty NeedToSaveProperty =
            DependencyProperty.Register("NeedToSave", typeof(bool), typeof(DesignWindow), new PropertyMetadata(false));

        /// <summary>
        /// NeedToSaveAs starts true, so a new design is treated as having no file yet until code
        /// clears the flag.
        /// </summary>
        public static readonly DependencyProperty NeedToSaveAsProperty =
        DependencyProperty.Register("NeedToSaveAs", typeof(bool), typeof(DesignWindow), new PropertyMetadata(true));

        /// <summary>
        /// Registered with no validation or coercion callback, so any double is stored as given,
        /// including zero, negative or NaN. Only the 1.5 default is set here.
        /// </summary>
        public static readonly DependencyProperty FootprintClearanceFactorProperty =
            DependencyProperty.Register("FootprintClearanceFactor", typeof(double), typeof(DesignWindow), new PropertyMetadata(1.5)); // Default value 1.5

        /// <summary>
        /// WPF bindings call GetValue and SetValue directly and skip these CLR wrappers. Logic
        /// added to any setter in this file would not run when a binding changes the value. Such
        /// logic belongs in a PropertyChangedCallback in the registration.
        /// </summary>
        public Visibility OptionSchVisibility
        {
            get { return (Visibility)GetValue(OptionSchVisibilityProperty); }
            set { SetValue(OptionSchVisibilityProperty, value); }
        }

        public Visibility DCRSchVisibility
        {
            get { return (Visibility)GetValue(DCRSchVisibilityProperty); }
            set { SetValue(DCRSchVisibilityProperty, value); }
        }

        public Visibility InterCompVisibility0
        {
            get { return (Visibility)GetValue(InterCompVisibility0Property); }
            set { SetValue(InterCompVisibility0Property, value); }
        }

        public Visibility InterCompVisibility1
        {
            get { return (Visibility)GetValue(InterCompVisibility1Property); }
            set { SetValue(InterCompVisibility1Property, value); }
        }

        public Visibility InterCompVisibility2
        {
            get { return (Visibility)GetValue(InterCompVisibility2Property); }
            set { SetValue(InterCompVisibility2Property, value); }
        }

        public Visibility InterCompVisibility3
        {
            get { return (Visibility)GetValue(InterCompVisibility3Property); }
            set { SetValue(InterCompVisibility3Property, value); }
        }

        public Visibility InterCompVisibility4
        {
            get { return (Visibility)GetValue(InterCompVisibility4Property); }
            set { SetValue(InterCompVisibility4Property, value); }
        }

        public Visibility ExterCompVisibility0
        {
            get { return (Visibility)GetValue(ExterCompVisibility0Property); }
            set { SetValue(ExterCompVisibility0Property, value); }
        }

        public Visibility ExterCompVisibility1
        {
            get { return (Visibility)GetValue(ExterCompVisibility1Property); }
            set { SetValue(ExterCompVisibility1Property, value); }
        }

        public Visibility ExterCompVisibility2
        {
            get { return (Visibility)GetValue(ExterCompVisibility2Property); }
            set { SetValue(ExterCompVisibility2Property, value); }
        }

        public Visibility ExterCompVisibility3
        {
            get { return (Visibility)GetValue(ExterCompVisibility3Property); }
            set { SetValue(ExterCompVisibility3Property, value); }
        }

        public Visibility ExterCompVisibility4
        {
            get { return (Visibility)GetValue(ExterCompVisibility4Property); }
            set { SetValue(ExterCompVisibility4Property, value); }
        }

        /// <summary>
        /// Returns null until the part name is first assigned, because the registration gives no
        /// default.
        /// </summary>
        public string PartName
        {
            get { return (string)GetValue(PartNameProperty); }
            set { SetValue(PartNameProperty, value); }
        }

        /// <summary>
        /// Backed by NeedToSaveProperty, so a control bound to it updates as soon as the flag is
        /// set from code.
        /// </summary>
        public bool NeedToSave
        {
            get { return (bool)GetValue(NeedToSaveProperty); }
            set { SetValue(NeedToSaveProperty, value); }
        }

        public bool NeedToSaveAs
        {
            get { return (bool)GetValue(NeedToSaveAsProperty); }
            set { SetValue(NeedToSaveAsProperty, value); }
        }

        /// <summary>
        /// Reads the registered double, which is 1.5 unless set. No range is enforced on read or
        /// write.
        /// </summary>
        public double FootprintClearanceFactor
        {
            get { return (double)GetValue(FootprintClearanceFactorProperty); }
            set { SetValue(FootprintClearanceFactorProperty, value); }
        }


        /// <summary>
        /// One row of the performance-specs list. Every field is a string, so numbers are stored
        /// already formatted with their units and precision fixed by whoever fills the row. Sorting
        /// or comparing these fields is textual: "10" sorts before "9". The class has plain
        /// auto-properties with no change notification, so a row edited after binding does not
        /// refresh the list.
        /// </summary>
        public class PerformanceSpecsData
        {
            /// <summary>
            /// Parameter shown in Performance Specs listbox. 
            /// </summary>
            public string OutputRailNumber { get; set; }
            public string OutputVoltage { get; set; }
            public string VoutRipplePkPk { get; set; }
            public string VoutRipplePercent { get; set; }
            public string OutputCurrent { get; set; }
            public string ILRipplePkPk { get; set; }
            public string ILRipplePercent { get; set; }
            public string VsenseRipplePkPk { get; set; }
            public string IoutDCLimit { get; set; }
            public string ILPkAtIoutDCLimit { get; set; }
            public string Efficiency { get; set; }

            /// <summary>
            /// From here down the fields hold loss, loop response, load-step results and
            /// operating-point values for the same rail. All are still preformatted strings.
            /// </summary>
            public string PLoss { get; set; }
            public string BW { get; set; }
            public string PM { get; set; }
            public string IoStepLow { get; set; }
            public string IoStepHigh { get; set; }
            public string IoStepSlew { get; set; }
            public string DeltaVoStep { get; set; }
            public string DeltaVoStepPercent { get; set; }
            public string Duty { get; set; }
            public string TonMin { get; set; }
            public string ToffMin { get; set; }
            public string ILPk { get; set; }
            public string VinMin { get; set; }
            public string VinNom { get; set; }
            public string VinMax { get; set; }
            public string Fsw { get; set; }
        }

        /// <summary>
        /// A row type with a single text field, so each warning appears in the list as one message
        /// line.
        /// </summary>
        public class WarningMessageData
        {
            public string Message { get; set; }
        }

        /// <summary>
        /// One bill-of-materials row. It mixes string fields for display with double dimensions and
        /// per-package dropdown visibility. Like the other row classes, it raises no change
        /// notification.
        /// </summary>
        public class BOMPartData
        {
            /// <summary>
            /// Parameter shown in Save component list. 
            /// </summary>
            public string ComponentName { get; set; }
            public string ComponentValue { get; set; }
            /// <summary>
            /// The count is a string, so any arithmetic on it needs parsing first.
            /// </summary>
            public string ComponentCount { get; set; }
            public string ComponentType { get; set; }
            public string ComponentMfr { get; set; }
            public string ComponentMfrPartNum { get; set; }
            public string ComponentOutputRailNum { get; set; }
            /// <summary>
            /// The three dimensions are doubles and default to 0.0 when a row is created without
            /// them.
            /// </summary>
            public double ComponentLength { get; set; }
            public double ComponentWidth { get; set; }
            public double ComponentHeight { get; set; }
            /// <summary>
            /// The four package-dropdown visibility flags are independent properties. Nothing in
            /// this class keeps only one of them Visible, so the code that fills the row must set
            /// them consistently.
            /// </summary>
            public Visibility CapacitorComponentPackageDropDownVisibility { get; set; }
            public Visibility ResistorComponentPackageDropDownVisibility { get; set; }
            /// <summary>
            /// One text value serves whichever package dropdown is shown, since the four dropdowns
            /// share no separate text fields.
            /// </summary>
            public string ComponentPackageDropDownText { get; set; }
            public Visibility MosfetComponentPackageDropDownVisibility { get; set; }
            public Visibility DiodeComponentPackageDropDownVisibility { get; set; }
            public string ComponentUserNote { get; set; }
        }
    }

    /// <summary>
    /// An empty Control subclass declared at namespace level, outside DesignWindow. Having no
    /// members, it takes all of its behavior from Control and any template or style applied to it.
    /// </summary>
    public class OutputRailDataDisplayBuckBoostNetwork : System.Windows.Controls.Control
    {
    }
}
