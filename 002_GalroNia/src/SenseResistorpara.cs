using System;
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    /// <summary>
    /// The sense resistor picked in the sense resistor library, handed to the loss estimate.
    /// </summary>
    public class SenseResistorpara : Control
    {
        /// <summary>
        /// Dependency properties let the picked part be bound in XAML. The registered name must
        /// match the CLR property name, or XAML and bindings will not line up.
        /// </summary>
        public static readonly DependencyProperty VendorProperty =
        DependencyProperty.Register("Vendor", typeof(string), typeof(SenseResistorpara),

            new System.Windows.PropertyMetadata(null));

        public string Vendor
        {
            // Bindings and styles call GetValue and SetValue directly, so logic added to these
            // wrappers would be skipped.
            get { return (string)GetValue(VendorProperty); }
            set { SetValue(VendorProperty, value); }
        }

        public static readonly DependencyProperty PartNameProperty =
        DependencyProperty.Register("PartName", typeof(string), typeof(SenseResistorpara),

            new System.Windows.PropertyMetadata(null));

        public string PartName
        {
            get { return (string)GetValue(PartNameProperty); }
            set { SetValue(PartNameProperty, value); }
        }

        /// <summary>
        /// The default must be a double to match typeof(double); an int 0 here would fail
        /// registration.
        /// </summary>
        public static readonly DependencyProperty ResistanceProperty =
        DependencyProperty.Register("Resistance", typeof(double), typeof(SenseResistorpara), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Non-nullable, unlike SenseResistor.Resistance, so a missing value reads as 0 and cannot
        /// be told from a real zero. Tolerance, PowerRating and the dimensions behave alike.
        /// </summary>
        public double Resistance
        {
            get { return (double)GetValue(ResistanceProperty); }
            set { SetValue(ResistanceProperty, value); }
        }

        public static readonly DependencyProperty ToleranceProperty =
        DependencyProperty.Register("Tolerance", typeof(double), typeof(SenseResistorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double Tolerance
        {
            get { return (double)GetValue(ToleranceProperty); }
            set { SetValue(ToleranceProperty, value); }
        }

        public static readonly DependencyProperty PowerRatingProperty =
        DependencyProperty.Register("PowerRating", typeof(double), typeof(SenseResistorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double PowerRating
        {
            get { return (double)GetValue(PowerRatingProperty); }
            set { SetValue(PowerRatingProperty, value); }
        }

        public static readonly DependencyProperty TypeProperty =
        DependencyProperty.Register("Type", typeof(string), typeof(SenseResistorpara),

            new System.Windows.PropertyMetadata(null));

        public string Type
        {
            get { return (string)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        public static readonly DependencyProperty PackageProperty =
        DependencyProperty.Register("Package", typeof(string), typeof(SenseResistorpara),

            new System.Windows.PropertyMetadata(null));

        public string Package
        {
            get { return (string)GetValue(PackageProperty); }
            set { SetValue(PackageProperty, value); }
        }

        public static readonly DependencyProperty LengthProperty =
        DependencyProperty.Register("Length", typeof(double), typeof(SenseResistorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double Length
        {
            get { return (double)GetValue(LengthProperty); }
            set { SetValue(LengthProperty, value); }
        }

        public static readonly DependencyProperty WidthProperty =
        DependencyProperty.Register("Width", typeof(double), typeof(SenseResistorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        public static readonly DependencyProperty HeightProperty =
        DependencyProperty.Register("Height", typeof(double), typeof(SenseResistorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }

        /// <summary>
        /// No default is given, so this starts as false, the bool default; a null AECQ200Qualified
        /// has no place here.
        /// </summary>
        public static readonly DependencyProperty AECQ200QualifiedProperty =
        DependencyProperty.Register("AECQ200Qualified", typeof(bool), typeof(SenseResistorpara), new PropertyMetadata());

        public bool AECQ200Qualified
        {
            get { return (bool)GetValue(AECQ200QualifiedProperty); }
            set { SetValue(AECQ200QualifiedProperty, value); }
        }
    }
}
