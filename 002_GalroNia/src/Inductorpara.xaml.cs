/*
 * Carries the data of one inductor part as dependency properties on a Control, so a template or
 * binding can display or edit it. It holds text fields such as vendor and part name, numeric
 * ratings covering inductance, resistance, currents, dimensions and operating limits, and one bool
 * flag. The class holds no logic: every property is a plain GetValue/SetValue wrapper over a
 * registered key. Values set through the property system raise change notifications, which is what
 * lets bound views follow edits. Nothing checks ranges, signs or consistency between related
 * fields.
 */
namespace GalroNia
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using System.Windows.Controls.DataVisualization.Charting;
    using System.Windows.Resources;


    public class Inductorpara : Control    {
        #region Vendor

        /// <summary>
        /// String properties here default to null, not empty, so display and formatting code must
        /// handle a part whose text fields were never set.
        /// </summary>
        public string Vendor
        {
            get { return (string)GetValue(VendorProperty); }
            set { SetValue(VendorProperty, value); }
        }
        /// <summary>
        /// Keyed by the name "Vendor" with Inductorpara as owner. A second Register call with the
        /// same name and owner would throw while the class initializes.
        /// </summary>
        public static readonly DependencyProperty VendorProperty =
           DependencyProperty.Register("Vendor", typeof(string), typeof(Inductorpara), new PropertyMetadata(null));

        #endregion Vendor

        #region PartName

        public string PartName
        {
            get { return (string)GetValue(PartNameProperty); }
            set { SetValue(PartNameProperty, value); }
        }
        public static readonly DependencyProperty PartNameProperty =
           DependencyProperty.Register("PartName", typeof(string), typeof(Inductorpara), new PropertyMetadata(null));

        #endregion PartName

        #region Inductance

        public double Inductance
        {
            get { return (double)GetValue(InductanceProperty); }
            set { SetValue(InductanceProperty, value); }
        }

        public static readonly DependencyProperty InductanceProperty =
            DependencyProperty.Register("Inductance", typeof(double), typeof(Inductorpara), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion Inductance

        #region LToleranceAbs

        /// <summary>
        /// Stored independently of Inductance. Setting one never updates the other, and no sign or
        /// range check is applied.
        /// </summary>
        public double LToleranceAbs
        {
            get { return (double)GetValue(LToleranceAbsProperty); }
            set { SetValue(LToleranceAbsProperty, value); }
        }

        public static readonly DependencyProperty LToleranceAbsProperty =
            DependencyProperty.Register("LToleranceAbs", typeof(double), typeof(Inductorpara), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion LToleranceAbs

        #region DCR

        /// <summary>
        /// Default 0.0 like the other explicit-zero ratings. Pairs with DCRToleranceAbs below,
        /// which is likewise unchecked against it.
        /// </summary>
        public double DCR
        {
            get { return (double)GetValue(DCRProperty); }
            set { SetValue(DCRProperty, value); }
        }

        public static readonly DependencyProperty DCRProperty =
            DependencyProperty.Register("DCR", typeof(double), typeof(Inductorpara), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion DCR

        #region DCRToleranceAbs

        public double DCRToleranceAbs
        {
            get { return (double)GetValue(DCRToleranceAbsProperty); }
            set { SetValue(DCRToleranceAbsProperty, value); }
        }

        public static readonly DependencyProperty DCRToleranceAbsProperty =
            DependencyProperty.Register("DCRToleranceAbs", typeof(double), typeof(Inductorpara), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion DCRToleranceAbs

        #region IsatCurrent

        /// <summary>
        /// IsatCurrent and IsatLDecPercent are two separate keys. Callers must set both to describe
        /// one rating, as neither derives from the other.
        /// </summary>
        public double IsatCurrent
        {
            get { return (double)GetValue(IsatCurrentProperty); }
            set { SetValue(IsatCurrentProperty, value); }
        }

        public static readonly DependencyProperty IsatCurrentProperty =
            DependencyProperty.Register("IsatCurrent", typeof(double), typeof(Inductorpara), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion IsatCurrent

        #region IsatLDecPercent

        public double IsatLDecPercent
        {
            get { return (double)GetValue(IsatLDecPercentProperty); }
            set { SetValue(IsatLDecPercentProperty, value); }
        }

        public static readonly DependencyProperty IsatLDecPercentProperty =
            DependencyProperty.Register("IsatLDecPercent", typeof(double), typeof(Inductorpara), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion IsatLDecPercent

        #region TempRiseCurrent
        
        /// <summary>
        /// TempRiseCurrent and TempRiseTemp are likewise a pair that the class does not tie
        /// together; each starts at 0.0.
        /// </summary>
        public double TempRiseCurrent
        {
            get { return (double)GetValue(TempRiseCurrentProperty); }
            set { SetValue(TempRiseCurrentProperty, value); }
        }

        public static readonly DependencyProperty TempRiseCurrentProperty =
            DependencyProperty.Register("TempRiseCurrent", typeof(double), typeof(Inductorpara), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion TempRiseCurrent

        #region TempRiseTemp
        
        public double TempRiseTemp
        {
            get { return (double)GetValue(TempRiseTempProperty); }
            set { SetValue(TempRiseTempProperty, value); }
        }

        public static readonly DependencyProperty TempRiseTempProperty =
            DependencyProperty.Register("TempRiseTemp", typeof(double), typeof(Inductorpara), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion TempRiseTemp

        #region CoreType

        /// <summary>
        /// Third string field, defaulting to null like Vendor and PartName.
        /// </summary>
        public string CoreType
        {
            get { return (string)GetValue(CoreTypeProperty); }
            set { SetValue(CoreTypeProperty, value); }
        }
        public static readonly DependencyProperty CoreTypeProperty =
           DependencyProperty.Register("CoreType", typeof(string), typeof(Inductorpara), new PropertyMetadata(null));

        #endregion CoreType

        #region Length

        /// <summary>
        /// Registered with an empty PropertyMetadata; WPF then supplies the type's default, 0.0 for
        /// double. That matches the explicit zero used for the other numbers.
        /// </summary>
        public double Length
        {
            get { return (double)GetValue(LengthProperty); }
            set { SetValue(LengthProperty, value); }
        }

        public static readonly DependencyProperty LengthProperty =
            DependencyProperty.Register("Length", typeof(double), typeof(Inductorpara), new PropertyMetadata());
        #endregion Length

        #region Width

        /// <summary>
        /// Registered under Inductorpara as owner, so this key is distinct from
        /// FrameworkElement.WidthProperty, and the CLR property hides the inherited Width. Through
        /// an Inductorpara reference this value is read and written, while layout and any
        /// FrameworkElement reference use the inherited one, whose default is NaN rather than 0.0.
        /// </summary>
        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(double), typeof(Inductorpara), new PropertyMetadata());
        #endregion Width

        #region Height

        /// <summary>
        /// Same arrangement as Width: a separate key from FrameworkElement.HeightProperty, hiding
        /// the inherited Height and defaulting to 0.0.
        /// </summary>
        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }

        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.Register("Height", typeof(double), typeof(Inductorpara), new PropertyMetadata());
        #endregion Height

        #region VsensePkPk
        
        /// <summary>
        /// Explicit 0.0 default. Like every double here, it accepts negative or NaN values without
        /// complaint.
        /// </summary>
        public double VsensePkPk
        {
            get { return (double)GetValue(VsensePkPkProperty); }
            set { SetValue(VsensePkPkProperty, value); }
        }

        public static readonly DependencyProperty VsensePkPkProperty =
            DependencyProperty.Register("VsensePkPk", typeof(double), typeof(Inductorpara), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion VsensePkPk

        #region iLPkAtCurrentLimit

        /// <summary>
        /// The registered name starts lowercase; property names are case-sensitive, so bindings
        /// must use "iLPkAtCurrentLimit" exactly.
        /// </summary>
        public double iLPkAtCurrentLimit
        {
            get { return (double)GetValue(iLPkAtCurrentLimitProperty); }
            set { SetValue(iLPkAtCurrentLimitProperty, value); }
        }

        public static readonly DependencyProperty iLPkAtCurrentLimitProperty =
            DependencyProperty.Register("iLPkAtCurrentLimit", typeof(double), typeof(Inductorpara), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion iLPkAtCurrentLimit

        #region FootprintArea
        
        /// <summary>
        /// Stored directly; it is not derived from Length and Width, so it can disagree with them.
        /// </summary>
        public double FootprintArea
        {
            get { return (double)GetValue(FootprintAreaProperty); }
            set { SetValue(FootprintAreaProperty, value); }
        }

        public static readonly DependencyProperty FootprintAreaProperty =
            DependencyProperty.Register("FootprintArea", typeof(double), typeof(Inductorpara), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion FootprintArea

        #region MaxOperatingVoltage

        /// <summary>
        /// Empty metadata again gives 0.0, so an unset operating limit reads as zero rather than as
        /// missing.
        /// </summary>
        public double MaxOperatingVoltage
        {
            get { return (double)GetValue(MaxOperatingVoltageProperty); }
            set { SetValue(MaxOperatingVoltageProperty, value); }
        }

        public static readonly DependencyProperty MaxOperatingVoltageProperty =
            DependencyProperty.Register("MaxOperatingVoltage", typeof(double), typeof(Inductorpara), new PropertyMetadata());
        #endregion MaxOperatingVoltage

        #region MaxOperatingTemperature

        /// <summary>
        /// Same default behaviour as MaxOperatingVoltage: 0.0 until set.
        /// </summary>
        public double MaxOperatingTemperature
        {
            get { return (double)GetValue(MaxOperatingTemperatureProperty); }
            set { SetValue(MaxOperatingTemperatureProperty, value); }
        }

        public static readonly DependencyProperty MaxOperatingTemperatureProperty =
            DependencyProperty.Register("MaxOperatingTemperature", typeof(double), typeof(Inductorpara), new PropertyMetadata());
        #endregion MaxOperatingTemperature

        #region AECQ200Qualified

        /// <summary>
        /// For bool, the empty metadata yields false, so a part is treated as not qualified until
        /// the flag is set.
        /// </summary>
        public bool AECQ200Qualified
        {
            get { return (bool)GetValue(AECQ200QualifiedProperty); }
            set { SetValue(AECQ200QualifiedProperty, value); }
        }

        public static readonly DependencyProperty AECQ200QualifiedProperty =
            DependencyProperty.Register("AECQ200Qualified", typeof(bool), typeof(Inductorpara), new PropertyMetadata());
        #endregion AECQ200Qualified
    }
}
