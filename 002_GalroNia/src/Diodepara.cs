/*
 * Holds a set of diode attributes (strings, doubles and one bool) as WPF dependency properties on
 * a Control, so each value can be bound, styled or animated like any other control property. Each
 * attribute is a static registered DependencyProperty owned by Diodepara, paired with a CLR
 * property that only forwards to GetValue and SetValue. No property has change callbacks or
 * validation, so a value is stored and read back as given.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    public class Diodepara : Control
    {
        /// <summary>
        /// String attributes register with a null default, so an unset Vendor, PartName, Package,
        /// Type or Type2 reads back as null rather than an empty string.
        /// </summary>
        public static readonly DependencyProperty VendorProperty =
        DependencyProperty.Register("Vendor", typeof(string), typeof(Diodepara),

            new System.Windows.PropertyMetadata(null));

        /// <summary>
        /// Bindings, styles and XAML write through SetValue on the registered field and skip this
        /// accessor, so any logic added here would not run for them; it belongs in a
        /// PropertyMetadata callback instead.
        /// </summary>
        public string Vendor
        {
            get { return (string)GetValue(VendorProperty); }
            set { SetValue(VendorProperty, value); }
        }

        public static readonly DependencyProperty PartNameProperty =
        DependencyProperty.Register("PartName", typeof(string), typeof(Diodepara),

            new System.Windows.PropertyMetadata(null));

        public string PartName
        {
            get { return (string)GetValue(PartNameProperty); }
            set { SetValue(PartNameProperty, value); }
        }

        /// <summary>
        /// The default is boxed as a double; a plain literal 0 would box as an int and registration
        /// would throw, since a default must match the registered double type. Parsing "0" yields
        /// 0.0.
        /// </summary>
        public static readonly DependencyProperty VRRMProperty =
        DependencyProperty.Register("VRRM", typeof(double), typeof(Diodepara), new PropertyMetadata(Convert.ToDouble("0")));

        public double VRRM
        {
            get { return (double)GetValue(VRRMProperty); }
            set { SetValue(VRRMProperty, value); }
        }

        public static readonly DependencyProperty VFProperty =
        DependencyProperty.Register("VF", typeof(double), typeof(Diodepara), new PropertyMetadata(Convert.ToDouble("0")));

        public double VF
        {
            get { return (double)GetValue(VFProperty); }
            set { SetValue(VFProperty, value); }
        }

        public static readonly DependencyProperty IDProperty =
        DependencyProperty.Register("ID", typeof(double), typeof(Diodepara), new PropertyMetadata(Convert.ToDouble("0")));

        public double ID
        {
            get { return (double)GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }

        public static readonly DependencyProperty PackageProperty =
        DependencyProperty.Register("Package", typeof(string), typeof(Diodepara),

            new System.Windows.PropertyMetadata(null));

        public string Package
        {
            get { return (string)GetValue(PackageProperty); }
            set { SetValue(PackageProperty, value); }
        }

        public static readonly DependencyProperty TypeProperty =
        DependencyProperty.Register("Type", typeof(string), typeof(Diodepara),

            new System.Windows.PropertyMetadata(null));

        public string Type
        {
            get { return (string)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        /// <summary>
        /// No default is given here, so the property system falls back to default(double), and
        /// Length reads 0.0 until set.
        /// </summary>
        public static readonly DependencyProperty LengthProperty =
        DependencyProperty.Register("Length", typeof(double), typeof(Diodepara), new PropertyMetadata());

        public double Length
        {
            get { return (double)GetValue(LengthProperty); }
            set { SetValue(LengthProperty, value); }
        }

        /// <summary>
        /// This registers a new "Width" owned by Diodepara, separate from the inherited
        /// FrameworkElement Width. Setting it does not change the layout size, and code holding the
        /// control as a FrameworkElement reaches the layout property instead. Height below works
        /// the same way.
        /// </summary>
        public static readonly DependencyProperty WidthProperty =
        DependencyProperty.Register("Width", typeof(double), typeof(Diodepara), new PropertyMetadata());

        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        public static readonly DependencyProperty HeightProperty =
        DependencyProperty.Register("Height", typeof(double), typeof(Diodepara), new PropertyMetadata());

        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }

        public static readonly DependencyProperty Type2Property =
        DependencyProperty.Register("Type2", typeof(string), typeof(Diodepara),

            new System.Windows.PropertyMetadata(null));

        public string Type2
        {
            get { return (string)GetValue(Type2Property); }
            set { SetValue(Type2Property, value); }
        }

        /// <summary>
        /// Like the other double attributes, CjAtHalfVRRM, IReverseAt25C, IReverseAt125C and
        /// TrrAt25C default to 0.0. SetValue rejects a boxed int or other non-double value with an
        /// exception, so callers must pass doubles.
        /// </summary>
        public static readonly DependencyProperty CjAtHalfVRRMProperty =
        DependencyProperty.Register("CjAtHalfVRRM", typeof(double), typeof(Diodepara), new PropertyMetadata(Convert.ToDouble("0")));

        public double CjAtHalfVRRM
        {
            get { return (double)GetValue(CjAtHalfVRRMProperty); }
            set { SetValue(CjAtHalfVRRMProperty, value); }
        }

        public static readonly DependencyProperty IReverseAt25CProperty =
        DependencyProperty.Register("IReverseAt25C", typeof(double), typeof(Diodepara), new PropertyMetadata(Convert.ToDouble("0")));

        public double IReverseAt25C
        {
            get { return (double)GetValue(IReverseAt25CProperty); }
            set { SetValue(IReverseAt25CProperty, value); }
        }

        public static readonly DependencyProperty IReverseAt125CProperty =
        DependencyProperty.Register("IReverseAt125C", typeof(double), typeof(Diodepara), new PropertyMetadata(Convert.ToDouble("0")));

        public double IReverseAt125C
        {
            get { return (double)GetValue(IReverseAt125CProperty); }
            set { SetValue(IReverseAt125CProperty, value); }
        }

        public static readonly DependencyProperty TrrAt25CProperty =
        DependencyProperty.Register("TrrAt25C", typeof(double), typeof(Diodepara), new PropertyMetadata(Convert.ToDouble("0")));

        public double TrrAt25C
        {
            get { return (double)GetValue(TrrAt25CProperty); }
            set { SetValue(TrrAt25CProperty, value); }
        }

        /// <summary>
        /// Registered without a default, so the flag reads false until set.
        /// </summary>
        public static readonly DependencyProperty AECQ200QualifiedProperty =
        DependencyProperty.Register("AECQ200Qualified", typeof(bool), typeof(Diodepara), new PropertyMetadata());

        public bool AECQ200Qualified
        {
            get { return (bool)GetValue(AECQ200QualifiedProperty); }
            set { SetValue(AECQ200QualifiedProperty, value); }
        }

        /// <summary>
        /// Nothing needs setting up, because all defaults come from the registered metadata.
        /// </summary>
        public Diodepara()
        {

        }
    }
}
