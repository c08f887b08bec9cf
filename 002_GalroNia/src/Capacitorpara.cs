using System;
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    /// <summary>
    /// The capacitor picked in the capacitor library, handed to the design window and the output filter.
    /// </summary>
    public class Capacitorpara : Control
    {
        /// <summary>
        /// Text fields such as this one default to null until a part is filled in.
        /// </summary>
        public static readonly DependencyProperty VendorProperty =
        DependencyProperty.Register("Vendor", typeof(string), typeof(Capacitorpara),

            new System.Windows.PropertyMetadata(null));

        public string Vendor
        {
            get { return (string)GetValue(VendorProperty); }
            set { SetValue(VendorProperty, value); }
        }

        public static readonly DependencyProperty PartNameProperty =
        DependencyProperty.Register("PartName", typeof(string), typeof(Capacitorpara),

            new System.Windows.PropertyMetadata(null));

        public string PartName
        {
            get { return (string)GetValue(PartNameProperty); }
            set { SetValue(PartNameProperty, value); }
        }

        public static readonly DependencyProperty TypeProperty =
        DependencyProperty.Register("Type", typeof(string), typeof(Capacitorpara),

            new System.Windows.PropertyMetadata(null));

        public string Type
        {
            get { return (string)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        public static readonly DependencyProperty CaseSizeProperty =
        DependencyProperty.Register("CaseSize", typeof(string), typeof(Capacitorpara),

            new System.Windows.PropertyMetadata(null));

        public string CaseSize
        {
            get { return (string)GetValue(CaseSizeProperty); }
            set { SetValue(CaseSizeProperty, value); }
        }

        public static readonly DependencyProperty CapacitanceProperty =
        DependencyProperty.Register("Capacitance", typeof(double), typeof(Capacitorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double Capacitance
        {
            get { return (double)GetValue(CapacitanceProperty); }
            set { SetValue(CapacitanceProperty, value); }
        }

        /// <summary>
        /// The three bias points default to 0. FindDeratedCapacitance treats 0 as missing data and
        /// keeps the current capacitance.
        /// </summary>
        public static readonly DependencyProperty CapacitanceAtHalfRatedVoltageProperty =
        DependencyProperty.Register("CapacitanceAtHalfRatedVoltage", typeof(double), typeof(Capacitorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double CapacitanceAtHalfRatedVoltage
        {
            get { return (double)GetValue(CapacitanceAtHalfRatedVoltageProperty); }
            set { SetValue(CapacitanceAtHalfRatedVoltageProperty, value); }
        }

        public static readonly DependencyProperty CapacitanceAtFullRatedVoltageProperty =
        DependencyProperty.Register("CapacitanceAtFullRatedVoltage", typeof(double), typeof(Capacitorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double CapacitanceAtFullRatedVoltage
        {
            get { return (double)GetValue(CapacitanceAtFullRatedVoltageProperty); }
            set { SetValue(CapacitanceAtFullRatedVoltageProperty, value); }
        }

        public static readonly DependencyProperty CapacitanceAtNoVoltageProperty =
        DependencyProperty.Register("CapacitanceAtNoVoltage", typeof(double), typeof(Capacitorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double CapacitanceAtNoVoltage
        {
            get { return (double)GetValue(CapacitanceAtNoVoltageProperty); }
            set { SetValue(CapacitanceAtNoVoltageProperty, value); }
        }

        public static readonly DependencyProperty ESRProperty =
        DependencyProperty.Register("ESR", typeof(double), typeof(Capacitorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double ESR
        {
            get { return (double)GetValue(ESRProperty); }
            set { SetValue(ESRProperty, value); }
        }

        public static readonly DependencyProperty ESLProperty =
        DependencyProperty.Register("ESL", typeof(double), typeof(Capacitorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double ESL
        {
            get { return (double)GetValue(ESLProperty); }
            set { SetValue(ESLProperty, value); }
        }

        public static readonly DependencyProperty RippleCurrentRatingProperty =
        DependencyProperty.Register("RippleCurrentRating", typeof(double), typeof(Capacitorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double RippleCurrentRating
        {
            get { return (double)GetValue(RippleCurrentRatingProperty); }
            set { SetValue(RippleCurrentRatingProperty, value); }
        }

        public static readonly DependencyProperty VoltageRatingProperty =
        DependencyProperty.Register("VoltageRating", typeof(double), typeof(Capacitorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double VoltageRating
        {
            get { return (double)GetValue(VoltageRatingProperty); }
            set { SetValue(VoltageRatingProperty, value); }
        }

        public static readonly DependencyProperty LengthProperty =
        DependencyProperty.Register("Length", typeof(double), typeof(Capacitorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double Length
        {
            get { return (double)GetValue(LengthProperty); }
            set { SetValue(LengthProperty, value); }
        }

        /// <summary>
        /// This member has the same name as the inherited FrameworkElement.Width and hides it. A
        /// Capacitorpara reference reaches this part dimension, which defaults to 0. A Control or
        /// FrameworkElement reference reaches the layout width instead.
        /// </summary>
        public static readonly DependencyProperty WidthProperty =
        DependencyProperty.Register("Width", typeof(double), typeof(Capacitorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        /// <summary>
        /// Hides the inherited Height in the same way that Width above hides the layout width.
        /// </summary>
        public static readonly DependencyProperty HeightProperty =
        DependencyProperty.Register("Height", typeof(double), typeof(Capacitorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }

        public static readonly DependencyProperty DiameterProperty =
        DependencyProperty.Register("Diameter", typeof(double), typeof(Capacitorpara), new PropertyMetadata(Convert.ToDouble("0")));

        public double Diameter
        {
            get { return (double)GetValue(DiameterProperty); }
            set { SetValue(DiameterProperty, value); }
        }

        /// <summary>
        /// No default is given, so the value starts as false, the default of bool.
        /// </summary>
        public static readonly DependencyProperty AECQQualifiedProperty =
        DependencyProperty.Register("AECQQualified", typeof(bool), typeof(Capacitorpara), new PropertyMetadata());

        public bool AECQQualified
        {
            get { return (bool)GetValue(AECQQualifiedProperty); }
            set { SetValue(AECQQualifiedProperty, value); }
        }
    }
}
