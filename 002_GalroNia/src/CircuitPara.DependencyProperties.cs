/*
 * Registers the dependency properties of the CircuitPara control: each static readonly
 * DependencyProperty field is the key for one value, and banner comments group the fields into
 * blocks such as output ripple, current limit, duty, losses, feedback and protection. Each
 * Register call runs once, when the type's static fields are initialized in declaration order, and
 * binds a name string and value type to CircuitPara. The values themselves live per instance in
 * the WPF property system and are read or written with GetValue and SetValue using these keys.
 * Most double properties default to zero, one defaults to 0.05 parsed with the invariant culture,
 * and a few have no metadata, so the type's default applies. No registration here has a change,
 * coerce or validation callback, so every value is stored exactly as it is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Globalization;

namespace GalroNia
{
    public partial class CircuitPara : Control
    {
        #region Circuit Paramters
        //******* VOUT RIPPLE BEGINS *******//
        public static readonly DependencyProperty VoutRipplePkPkProperty =
            DependencyProperty.Register(
                "VoutRipplePkPk",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty VoutRipplePkPkAtVinDProperty =
            DependencyProperty.Register(
                "VoutRipplePkPkAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// VoutRipplePercent has no ValidateValueCallback, so negative values, NaN and infinity are
        /// all stored as given; any range check has to happen where the value is computed or
        /// assigned.
        /// </summary>
        public static readonly DependencyProperty VoutRipplePercentProperty =
            DependencyProperty.Register(
                "VoutRipplePercent",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        
        /// <summary>
        /// The property system records the registered string, not the field name. By WPF convention
        /// the field is that string plus "Property", and XAML relies on this to find the key, so
        /// keep the two in step when renaming either one.
        /// </summary>
        public static readonly DependencyProperty VoutRipplePercentAtVinDProperty =
             DependencyProperty.Register(
                 "VoutRipplePercentAtVinD",
                 typeof(double),
                 typeof(CircuitPara),
                 new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// The static field is only a shared key; each CircuitPara instance keeps its own IoutRMS
        /// value under it, read with GetValue(IoutRMSProperty).
        /// </summary>
        public static readonly DependencyProperty IoutRMSProperty =
            DependencyProperty.Register(
                "IoutRMS",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// IoutRMSCeramic is stored independently of IoutRMS and IoutRMSBulk; with no
        /// PropertyChangedCallback, setting one neither recomputes nor touches the others.
        /// </summary>
        public static readonly DependencyProperty IoutRMSCeramicProperty =
            DependencyProperty.Register(
                "IoutRMSCeramic",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// After ClearValue(IoutRMSBulkProperty), GetValue falls back to this zero default unless a
        /// style or binding supplies a value.
        /// </summary>
        public static readonly DependencyProperty IoutRMSBulkProperty =
            DependencyProperty.Register(
                "IoutRMSBulk",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// CoutbLoss, like the other doubles here, uses plain PropertyMetadata rather than
        /// FrameworkPropertyMetadata. A binding that targets it therefore defaults to one-way, and
        /// setting it does not by itself trigger layout or rendering of the control.
        /// </summary>
        public static readonly DependencyProperty CoutbLossProperty =
            DependencyProperty.Register(
                "CoutbLoss",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// CoutcLoss has no callback, so a new value is only stored; the property system's own
        /// change notification is all that reaches bindings.
        /// </summary>
        public static readonly DependencyProperty CoutcLossProperty =
            DependencyProperty.Register(
                "CoutcLoss",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Nothing in this registration ties CoutTotalLoss to CoutbLoss and CoutcLoss. If the total
        /// should equal their sum, whatever sets these values has to keep them in step.
        /// </summary>
        public static readonly DependencyProperty CoutTotalLossProperty =
            DependencyProperty.Register(
                "CoutTotalLoss",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        
        
        // At VINMax
        public static readonly DependencyProperty IoutRMSAtVinDProperty =
            DependencyProperty.Register(
                "IoutRMSAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// IoutRMSCeramicAtVinD belongs to an AtVinD group that mirrors the IoutRMS and Cout loss
        /// keys above. Each is a separate key with its own zero default, so callers must pick the
        /// key that matches the case they mean.
        /// </summary>
        public static readonly DependencyProperty IoutRMSCeramicAtVinDProperty =
            DependencyProperty.Register(
                "IoutRMSCeramicAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// IoutRMSBulkAtVinD is independent of IoutRMSBulk; each key holds its own double per
        /// instance.
        /// </summary>
        public static readonly DependencyProperty IoutRMSBulkAtVinDProperty =
            DependencyProperty.Register(
                "IoutRMSBulkAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// CoutbLossAtVinD defaults to 0.0 like CoutbLoss, and writing either one leaves the other
        /// unchanged.
        /// </summary>
        public static readonly DependencyProperty CoutbLossAtVinDProperty =
            DependencyProperty.Register(
                "CoutbLossAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// CoutcLossAtVinD has the same zero default, and no coercion keeps it within any range.
        /// </summary>
        public static readonly DependencyProperty CoutcLossAtVinDProperty =
            DependencyProperty.Register(
                "CoutcLossAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// As with CoutTotalLoss, CoutTotalLossAtVinD stores a total but does not derive it from
        /// its AtVinD parts.
        /// </summary>
        public static readonly DependencyProperty CoutTotalLossAtVinDProperty =
            DependencyProperty.Register(
                "CoutTotalLossAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        //******* VOUT RIPPLE ENDS *******//


        //******* Current Limit with INTERNAL Sensing BEGINS **************//

        public static readonly DependencyProperty ILIMInternalProperty =
            DependencyProperty.Register(
                "ILIMInternal",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Unlike its neighbours, VsenseMaxProgByVRNG defaults to 0.05 rather than zero. The string
        /// is parsed with CultureInfo.InvariantCulture because a current-culture parse depends on
        /// the machine: a culture that uses "," as the decimal mark and "." for grouping could
        /// misread or reject "0.05". The invariant parse gives 0.05 everywhere.
        /// </summary>
        public static readonly DependencyProperty VsenseMaxProgByVRNGProperty =
            DependencyProperty.Register(
                "VsenseMaxProgByVRNG",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(double.Parse("0.05", CultureInfo.InvariantCulture)));

        /// <summary>
        /// VRNGActual starts at zero, and the registration does not relate it to the 0.05 default
        /// of VsenseMaxProgByVRNG.
        /// </summary>
        public static readonly DependencyProperty VRNGActualProperty =
            DependencyProperty.Register(
                "VRNGActual",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// InductorPeakAtDesiredCurrentLimit and the valley key below are separate doubles; the
        /// registration does not enforce that the peak is at least the valley.
        /// </summary>
        public static readonly DependencyProperty InductorPeakAtDesiredCurrentLimitProperty =
            DependencyProperty.Register(
                "InductorPeakAtDesiredCurrentLimit",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// InductorValleyAtDesiredCurrentLimit has a zero default and accepts any double, including
        /// negative values.
        /// </summary>
        public static readonly DependencyProperty InductorValleyAtDesiredCurrentLimitProperty =
            DependencyProperty.Register(
                "InductorValleyAtDesiredCurrentLimit",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// A newly created CircuitPara reports 0.0 for OutputCurrentLimitDesired until a value is
        /// set locally, by a style or by a binding.
        /// </summary>
        public static readonly DependencyProperty OutputCurrentLimitDesiredProperty =
            DependencyProperty.Register(
                "OutputCurrentLimitDesired",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestRLIM opens a group of suggested values with SuggestRPROG and SuggestRsense. Each
        /// is a separate key with a zero default.
        /// </summary>
        public static readonly DependencyProperty SuggestRLIMProperty =
            DependencyProperty.Register(
                "SuggestRLIM",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestRPROG is a plain double with a zero default and no callback.
        /// </summary>
        public static readonly DependencyProperty SuggestRPROGProperty =
            DependencyProperty.Register(
                "SuggestRPROG",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestRsense defaults to zero, and any double is accepted.
        /// </summary>
        public static readonly DependencyProperty SuggestRsenseProperty =
            DependencyProperty.Register(
                "SuggestRsense",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// SuggestRsenseAtVinD is its own key; setting SuggestRsense does not copy its value here.
        /// </summary>
        public static readonly DependencyProperty SuggestRsenseAtVinDProperty =
            DependencyProperty.Register(
                "SuggestRsenseAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));        

        /// <summary>
        /// OutputCurrentLimitActualRsense stays zero until assigned; nothing attached here
        /// recalculates it from the Rsense keys.
        /// </summary>
        public static readonly DependencyProperty OutputCurrentLimitActualRsenseProperty =
            DependencyProperty.Register(
                "OutputCurrentLimitActualRsense",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// OutputCurrentLimitActualRsenseAtVinD is the AtVinD counterpart of
        /// OutputCurrentLimitActualRsense, with the same zero default and no link between the two.
        /// </summary>
        public static readonly DependencyProperty OutputCurrentLimitActualRsenseAtVinDProperty =
            DependencyProperty.Register(
                "OutputCurrentLimitActualRsenseAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        
        /// <summary>
        /// No coercion relates InductorPeakAtActualRsenseCurrentLimit to
        /// OutputCurrentLimitActualRsense; each is stored as set.
        /// </summary>
        public static readonly DependencyProperty InductorPeakAtActualRsenseCurrentLimitProperty =
            DependencyProperty.Register(
                "InductorPeakAtActualRsenseCurrentLimit",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// InductorPeakAtActualRsenseCurrentLimitAtVinD is a separate slot from the key above, with
        /// a zero default.
        /// </summary>
        public static readonly DependencyProperty InductorPeakAtActualRsenseCurrentLimitAtVinDProperty =
            DependencyProperty.Register(
                "InductorPeakAtActualRsenseCurrentLimitAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        
        /// <summary>
        /// InductorValleyAtActualRsenseCurrentLimit has a zero default, and its value is stored
        /// unvalidated.
        /// </summary>
        public static readonly DependencyProperty InductorValleyAtActualRsenseCurrentLimitProperty =
            DependencyProperty.Register(
                "InductorValleyAtActualRsenseCurrentLimit",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// PLossMaxOnRsense is one of three keys with this stem: the plain key, an AtVinD key and
        /// an AtVinMax key, each with its own zero default.
        /// </summary>
        public static readonly DependencyProperty PLossMaxOnRsenseProperty =
            DependencyProperty.Register(
                "PLossMaxOnRsense",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// PLossMaxOnRsenseAtVinD holds its own value, apart from the plain and AtVinMax keys.
        /// </summary>
        public static readonly DependencyProperty PLossMaxOnRsenseAtVinDProperty =
            DependencyProperty.Register(
                "PLossMaxOnRsenseAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// PLossMaxOnRsenseAtVinMax is a third independent slot; values stored under the other two
        /// keys do not flow into it.
        /// </summary>
        public static readonly DependencyProperty PLossMaxOnRsenseAtVinMaxProperty =
            DependencyProperty.Register(
                "PLossMaxOnRsenseAtVinMax",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// VsensePkRsense is stored independently of VsenseVlyRsense and VsenseRipplePkPkRsense,
        /// and no callback derives one from another.
        /// </summary>
        public static readonly DependencyProperty VsensePkRsenseProperty =
            DependencyProperty.Register(
                "VsensePkRsense",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// VsenseVlyRsense is a zero-default double that can be set without regard to the peak key.
        /// </summary>
        public static readonly DependencyProperty VsenseVlyRsenseProperty =
            DependencyProperty.Register(
                "VsenseVlyRsense",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        
        /// <summary>
        /// VsenseRipplePkPkRsense is stored as set rather than computed from the peak and valley
        /// keys.
        /// </summary>
        public static readonly DependencyProperty VsenseRipplePkPkRsenseProperty =
            DependencyProperty.Register(
                "VsenseRipplePkPkRsense",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// VsenseRipplePkPkRsenseAtVinD is separate from VsenseRipplePkPkRsense, and both default
        /// to zero.
        /// </summary>
        public static readonly DependencyProperty VsenseRipplePkPkRsenseAtVinDProperty =
            DependencyProperty.Register(
                "VsenseRipplePkPkRsenseAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        
        /// <summary>
        /// Declaration order only decides when each field's static initializer runs, not how the
        /// property behaves, so VsensePkRsenseAtVinD can sit after the ripple keys.
        /// </summary>
        public static readonly DependencyProperty VsensePkRsenseAtVinDProperty =
            DependencyProperty.Register(
                "VsensePkRsenseAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        //******* Current Limit with INTERNAL Sensing ENDS *************//

        //******* Current Limit with RESISTIVE Sensing BEGINS **************//
        public static readonly DependencyProperty DCRInternalProperty =
            DependencyProperty.Register(
                "DCRInternal",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestRs, SuggestRsDC and SuggestRsDC2 are three distinct names. Register throws
        /// ArgumentException if the same name is registered twice for CircuitPara, so a new key in
        /// this family needs a fresh string.
        /// </summary>
        public static readonly DependencyProperty SuggestRsProperty =
            DependencyProperty.Register(
                "SuggestRs",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestRsDC is a zero-default double, independent of SuggestRs.
        /// </summary>
        public static readonly DependencyProperty SuggestRsDCProperty =
            DependencyProperty.Register(
                "SuggestRsDC",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestRsDC2 is a separate slot from SuggestRsDC despite the shared stem.
        /// </summary>
        public static readonly DependencyProperty SuggestRsDC2Property =
            DependencyProperty.Register(
                "SuggestRsDC2",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// PLossMaxOnRs has a zero default and no validation, so negative values are stored
        /// unchanged.
        /// </summary>
        public static readonly DependencyProperty PLossMaxOnRsProperty =
            DependencyProperty.Register(
                "PLossMaxOnRs",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// VsenseRipplePkPkDCR and its AtVinD counterpart below hold separate values.
        /// </summary>
        public static readonly DependencyProperty VsenseRipplePkPkDCRProperty =
            DependencyProperty.Register(
                "VsenseRipplePkPkDCR",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// VsenseRipplePkPkDCRAtVinD has the same zero default and no link to the plain key.
        /// </summary>
        public static readonly DependencyProperty VsenseRipplePkPkDCRAtVinDProperty =
            DependencyProperty.Register(
                "VsenseRipplePkPkDCRAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// VsensePkDCRSense and VsenseVlyDCRSense are peak and valley keys stored independently of
        /// each other.
        /// </summary>
        public static readonly DependencyProperty VsensePkDCRSenseProperty =
            DependencyProperty.Register(
                "VsensePkDCRSense",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// VsenseVlyDCRSense is a zero-default double, and any value is accepted.
        /// </summary>
        public static readonly DependencyProperty VsenseVlyDCRSenseProperty =
            DependencyProperty.Register(
                "VsenseVlyDCRSense",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestRp is a double with a zero default.
        /// </summary>
        public static readonly DependencyProperty SuggestRpProperty =
            DependencyProperty.Register(
                "SuggestRp",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// OutputCurrentLimitActualDCR is stored as set and is not computed from the DCR keys here.
        /// </summary>
        public static readonly DependencyProperty OutputCurrentLimitActualDCRProperty =
            DependencyProperty.Register(
                "OutputCurrentLimitActualDCR",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// OutputCurrentLimitActualDCRAtVinD is the AtVinD counterpart, kept in its own slot.
        /// </summary>
        public static readonly DependencyProperty OutputCurrentLimitActualDCRAtVinDProperty =
            DependencyProperty.Register(
                "OutputCurrentLimitActualDCRAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
     
        /// <summary>
        /// InductorPeakAtActualDCRSensingCurrentLimit is a zero-default double with no callback.
        /// </summary>
        public static readonly DependencyProperty InductorPeakAtActualDCRSensingCurrentLimitProperty =
            DependencyProperty.Register(
                "InductorPeakAtActualDCRSensingCurrentLimit",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// InductorPeakAtActualDCRSensingCurrentLimitAtVinD is independent of the key above.
        /// </summary>
        public static readonly DependencyProperty InductorPeakAtActualDCRSensingCurrentLimitAtVinDProperty =
            DependencyProperty.Register(
                "InductorPeakAtActualDCRSensingCurrentLimitAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty SuggestCdcr2Property =
            DependencyProperty.Register(
                "SuggestCdcr2",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata());     
        //******* Current Limit with RESISTIVE Sensing ENDS **************//

        //******* Duty, Ton, Toff Begins *******//
        public static readonly DependencyProperty DutyProperty =
            DependencyProperty.Register(
                "Duty",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// DutyCycleDisplay is a separate key from Duty. Neither registration has a change
        /// callback, so setting Duty leaves DutyCycleDisplay unchanged.
        /// </summary>
        public static readonly DependencyProperty DutyCycleDisplayProperty =
            DependencyProperty.Register(
                "DutyCycleDisplay",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// DutyCycleAtVinMinDisplay is its own zero-default slot, apart from both Duty keys.
        /// </summary>
        public static readonly DependencyProperty DutyCycleAtVinMinDisplayProperty =
            DependencyProperty.Register(
                "DutyCycleAtVinMinDisplay",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// TonAtVinMax and ToffAtVinMin are independent doubles with zero defaults.
        /// </summary>
        public static readonly DependencyProperty TonAtVinMaxProperty =
            DependencyProperty.Register(
                "TonAtVinMax",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// ToffAtVinMin is stored as set, and no range is enforced.
        /// </summary>
        public static readonly DependencyProperty ToffAtVinMinProperty =
            DependencyProperty.Register(
                "ToffAtVinMin",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        //******* Duty, Ton, Toff Ends *******//

        //******* Losses Begins *******//

        public static readonly DependencyProperty PRinSenseProperty =
            DependencyProperty.Register(
                "PRinSense",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// VRinSense pairs with PRinSense by name only; each stores its own value.
        /// </summary>
        public static readonly DependencyProperty VRinSenseProperty =
            DependencyProperty.Register(
                "VRinSense",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// PRoutSense is a zero-default double, independent of PRinSense.
        /// </summary>
        public static readonly DependencyProperty PRoutSenseProperty =
            DependencyProperty.Register(
                "PRoutSense",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// VRoutSense is stored as given, apart from PRoutSense.
        /// </summary>
        public static readonly DependencyProperty VRoutSenseProperty =
            DependencyProperty.Register(
                "VRoutSense",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// The registered name uses a lowercase "max", and bindings that refer to the property by
        /// name must use this exact spelling.
        /// </summary>
        public static readonly DependencyProperty PLossmaxOnNonSynchronousDiodeProperty =
            DependencyProperty.Register(
                "PLossmaxOnNonSynchronousDiode",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        //******* Losses Ends *******//

        //******* IRMS Begins *******//
        public static readonly DependencyProperty IinRMSProperty =
           DependencyProperty.Register(
               "IinRMS",
               typeof(double),
               typeof(CircuitPara),
               new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// IinRMSAtVinMax is independent of IinRMS, and both start at 0.0.
        /// </summary>
        public static readonly DependencyProperty IinRMSAtVinMaxProperty =
            DependencyProperty.Register(
                "IinRMSAtVinMax",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// IinRMSCeramic is a zero-default double, separate from IinRMS.
        /// </summary>
        public static readonly DependencyProperty IinRMSCeramicProperty =
          DependencyProperty.Register(
              "IinRMSCeramic",
              typeof(double),
              typeof(CircuitPara),
              new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// IinRMSBulk is stored independently of IinRMSCeramic.
        /// </summary>
        public static readonly DependencyProperty IinRMSBulkProperty =
          DependencyProperty.Register(
              "IinRMSBulk",
              typeof(double),
              typeof(CircuitPara),
              new PropertyMetadata(Convert.ToDouble("0")));
        
        /// <summary>
        /// CincLoss and CinbLoss below are two separate loss keys.
        /// </summary>
        public static readonly DependencyProperty CincLossProperty =
          DependencyProperty.Register(
              "CincLoss",
              typeof(double),
              typeof(CircuitPara),
              new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// CinbLoss has a zero default and no callback.
        /// </summary>
        public static readonly DependencyProperty CinbLossProperty =
          DependencyProperty.Register(
              "CinbLoss",
              typeof(double),
              typeof(CircuitPara),
              new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// This registration does not derive CinTotalLoss from CincLoss and CinbLoss; it is stored
        /// as set.
        /// </summary>
        public static readonly DependencyProperty CinTotalLossProperty =
          DependencyProperty.Register(
              "CinTotalLoss",
              typeof(double),
              typeof(CircuitPara),
              new PropertyMetadata(Convert.ToDouble("0")));        
        //******* IRMS Ends *******//

        //******* VB-VBB *******//
        public static readonly DependencyProperty VBB_LowProperty =
            DependencyProperty.Register(
                "VBB_Low",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// VBB_High is separate from VBB_Low, and nothing here keeps VBB_Low at or below VBB_High.
        /// </summary>
        public static readonly DependencyProperty VBB_HighProperty =
            DependencyProperty.Register(
                "VBB_High",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        //******* VB-VBB *******//

        //****** CAD Tool Specific *******// 
        //******* RHP Zero BEGINS *******//
        public static readonly DependencyProperty RHPZeroFreqProperty =
            DependencyProperty.Register(
                "RHPZeroFreq",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        //******* RHP Zero ENDS *******//

        //******* Current Ripple Begins *******//
        public static readonly DependencyProperty CurRippleProperty =
            DependencyProperty.Register(
                "CurRipple",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// LoSuggest is a zero-default double, stored independently of CurRipple.
        /// </summary>
        public static readonly DependencyProperty LoSuggestProperty =
            DependencyProperty.Register(
                "LoSuggest",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// CurRipplePercent is one of three percent keys, with AtVinD and AtVinMax variants
        /// following.
        /// </summary>
        public static readonly DependencyProperty CurRipplePercentProperty =
            DependencyProperty.Register(
                "CurRipplePercent",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// CurRipplePercentAtVinD holds its own value, apart from CurRipplePercent.
        /// </summary>
        public static readonly DependencyProperty CurRipplePercentAtVinDProperty =
            DependencyProperty.Register(
                "CurRipplePercentAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// CurRipplePercentAtVinMax is a third independent slot in this group.
        /// </summary>
        public static readonly DependencyProperty CurRipplePercentAtVinMaxProperty =
            DependencyProperty.Register(
                "CurRipplePercentAtVinMax",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// PeakCur heads a group of three peak keys with separate zero defaults.
        /// </summary>
        public static readonly DependencyProperty PeakCurProperty =
            DependencyProperty.Register(
                "PeakCur",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// PeakCurAtVinMin is not linked to PeakCur by any callback.
        /// </summary>
        public static readonly DependencyProperty PeakCurAtVinMinProperty =
            DependencyProperty.Register(
                "PeakCurAtVinMin",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// PeakCurAtVinD is a separate slot from PeakCur and PeakCurAtVinMin.
        /// </summary>
        public static readonly DependencyProperty PeakCurAtVinDProperty =
            DependencyProperty.Register(
                "PeakCurAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// ValleyCur is stored without any check against PeakCur.
        /// </summary>
        public static readonly DependencyProperty ValleyCurProperty =
            DependencyProperty.Register(
                "ValleyCur",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// InductorValleyCurrentAtNoLoad is a zero-default double, and negative values are
        /// accepted.
        /// </summary>
        public static readonly DependencyProperty InductorValleyCurrentAtNoLoadProperty =
            DependencyProperty.Register(
                "InductorValleyCurrentAtNoLoad",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        //******* Current Ripple Ends *******//

        //******* Phase Current Begins *******//
        public static readonly DependencyProperty PhaseCurProperty =
            DependencyProperty.Register(
                "PhaseCur",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// PhaseCurAtVinD is independent of PhaseCur.
        /// </summary>
        public static readonly DependencyProperty PhaseCurAtVinDProperty =
            DependencyProperty.Register(
                "PhaseCurAtVinD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// PhaseCurTotal is stored as set rather than summed from the phase keys.
        /// </summary>
        public static readonly DependencyProperty PhaseCurTotalProperty =
            DependencyProperty.Register(
                "PhaseCurTotal",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        
        /// <summary>
        /// IoutPhaseCur is a zero-default double with no callback.
        /// </summary>
        public static readonly DependencyProperty IoutPhaseCurProperty =
            DependencyProperty.Register(
                "IoutPhaseCur",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));      
        //******* Phase Current Ends *******//

        public static readonly DependencyProperty LoInternalProperty =
            DependencyProperty.Register(
                "LoInternal",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        
        //******* Feedback BEGINS *******//
        public static readonly DependencyProperty RfbBotSuggestProperty =
            DependencyProperty.Register(
                "RfbBotSuggest",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// RfbTopSuggest is separate from RfbBotSuggest, and both default to zero.
        /// </summary>
        public static readonly DependencyProperty RfbTopSuggestProperty =
            DependencyProperty.Register(
                "RfbTopSuggest",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// CfbTopSuggest is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty CfbTopSuggestProperty =
            DependencyProperty.Register(
                "CfbTopSuggest",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// CfbBotSuggest is stored independently of CfbTopSuggest.
        /// </summary>
        public static readonly DependencyProperty CfbBotSuggestProperty =
            DependencyProperty.Register(
                "CfbBotSuggest",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// RfbTopInternal is a separate slot from RfbTopSuggest; setting one does not update the
        /// other.
        /// </summary>
        public static readonly DependencyProperty RfbTopInternalProperty =
            DependencyProperty.Register(
                "RfbTopInternal",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        //******* Feedback ENDS *******//

        //******* Max Phase Boost BEGINS *******//
        public static readonly DependencyProperty MaxPhaseBoostProperty =
            DependencyProperty.Register(
                "MaxPhaseBoost",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        //******* Max Phase Boost ENDS *******//

        public static readonly DependencyProperty ControlMosfetPartNameCH1Stage1Property =
            DependencyProperty.Register(
                "ControlMosfetPartNameCH1Stage1",
                typeof(string),
                typeof(CircuitPara));

        /// <summary>
        /// The MOSFET part-name keys are typed string and registered without metadata, so each
        /// defaults to null rather than an empty string. Code that reads them must handle null
        /// until a name is set.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetPartNameCH1Stage1Property =
            DependencyProperty.Register(
                "SyncMosfetPartNameCH1Stage1",
                typeof(string),
                typeof(CircuitPara));

        /// <summary>
        /// ControlMosfetPartNameCH2Stage1 is a string key with a null default.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetPartNameCH2Stage1Property =
            DependencyProperty.Register(
                "ControlMosfetPartNameCH2Stage1",
                typeof(string),
                typeof(CircuitPara));

        /// <summary>
        /// SyncMosfetPartNameCH2Stage1 is a string key with a null default.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetPartNameCH2Stage1Property =
            DependencyProperty.Register(
                "SyncMosfetPartNameCH2Stage1",
                typeof(string),
                typeof(CircuitPara));

        /// <summary>
        /// NumOfControlMosfetsCH1Stage1 holds a count as a double and has no metadata, so it
        /// defaults to 0.0. With no validation, fractional or negative counts are stored as given,
        /// and SetValue with a boxed int throws because the value's type must match double.
        /// </summary>
        public static readonly DependencyProperty NumOfControlMosfetsCH1Stage1Property =
            DependencyProperty.Register(
                "NumOfControlMosfetsCH1Stage1",
                typeof(double),
                typeof(CircuitPara));

        /// <summary>
        /// NumOfSyncMosfetsCH1Stage1 is a double count with the type's default of 0.0.
        /// </summary>
        public static readonly DependencyProperty NumOfSyncMosfetsCH1Stage1Property =
            DependencyProperty.Register(
                "NumOfSyncMosfetsCH1Stage1",
                typeof(double),
                typeof(CircuitPara));
        
        /// <summary>
        /// NumOfControlMosfetsCH2Stage1 is a double count with a 0.0 default.
        /// </summary>
        public static readonly DependencyProperty NumOfControlMosfetsCH2Stage1Property =
            DependencyProperty.Register(
                "NumOfControlMosfetsCH2Stage1",
                typeof(double),
                typeof(CircuitPara));

        /// <summary>
        /// NumOfSyncMosfetsCH2Stage1 is a double count with a 0.0 default.
        /// </summary>
        public static readonly DependencyProperty NumOfSyncMosfetsCH2Stage1Property =
            DependencyProperty.Register(
                "NumOfSyncMosfetsCH2Stage1",
                typeof(double),
                typeof(CircuitPara));

        /// <summary>
        /// ControlMosfetPartNameCH1Stage2 is a Stage2 string key; it defaults to null and is
        /// independent of its Stage1 counterpart.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetPartNameCH1Stage2Property =
            DependencyProperty.Register(
                "ControlMosfetPartNameCH1Stage2",
                typeof(string),
                typeof(CircuitPara));

        /// <summary>
        /// SyncMosfetPartNameCH1Stage2 is a string key with a null default.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetPartNameCH1Stage2Property =
            DependencyProperty.Register(
                "SyncMosfetPartNameCH1Stage2",
                typeof(string),
                typeof(CircuitPara));

        /// <summary>
        /// ControlMosfetPartNameCH2Stage2 is a string key with a null default.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetPartNameCH2Stage2Property =
            DependencyProperty.Register(
                "ControlMosfetPartNameCH2Stage2",
                typeof(string),
                typeof(CircuitPara));

        /// <summary>
        /// SyncMosfetPartNameCH2Stage2 is a string key with a null default.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetPartNameCH2Stage2Property =
            DependencyProperty.Register(
                "SyncMosfetPartNameCH2Stage2",
                typeof(string),
                typeof(CircuitPara));

        /// <summary>
        /// NumOfControlMosfetsCH1Stage2 is a Stage2 double count with a 0.0 default.
        /// </summary>
        public static readonly DependencyProperty NumOfControlMosfetsCH1Stage2Property =
            DependencyProperty.Register(
                "NumOfControlMosfetsCH1Stage2",
                typeof(double),
                typeof(CircuitPara));

        /// <summary>
        /// NumOfSyncMosfetsCH1Stage2 is a double count with a 0.0 default.
        /// </summary>
        public static readonly DependencyProperty NumOfSyncMosfetsCH1Stage2Property =
            DependencyProperty.Register(
                "NumOfSyncMosfetsCH1Stage2",
                typeof(double),
                typeof(CircuitPara));
        
        /// <summary>
        /// NumOfControlMosfetsCH2Stage2 is a double count with a 0.0 default.
        /// </summary>
        public static readonly DependencyProperty NumOfControlMosfetsCH2Stage2Property =
            DependencyProperty.Register(
                "NumOfControlMosfetsCH2Stage2",
                typeof(double),
                typeof(CircuitPara));

        /// <summary>
        /// NumOfSyncMosfetsCH2Stage2 is a double count with a 0.0 default.
        /// </summary>
        public static readonly DependencyProperty NumOfSyncMosfetsCH2Stage2Property =
            DependencyProperty.Register(
                "NumOfSyncMosfetsCH2Stage2",
                typeof(double),
                typeof(CircuitPara));

        //****** MATLAB Calcs *******//
        //******* Thermal BEGINS *******//
        public static readonly DependencyProperty SuggestRthProperty =
            DependencyProperty.Register(
                "SuggestRth",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestCth is separate from SuggestRth, and both default to zero.
        /// </summary>
        public static readonly DependencyProperty SuggestCthProperty =
            DependencyProperty.Register(
                "SuggestCth",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestCthp is a zero-default double with no callback.
        /// </summary>
        public static readonly DependencyProperty SuggestCthpProperty =
            DependencyProperty.Register(
                "SuggestCthp",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestCcomp is stored as set.
        /// </summary>
        public static readonly DependencyProperty SuggestCcompProperty =
            DependencyProperty.Register(
                "SuggestCcomp",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestC3 is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty SuggestC3Property =
            DependencyProperty.Register(
                "SuggestC3",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestR3 is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty SuggestR3Property =
            DependencyProperty.Register(
                "SuggestR3",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestC1 is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty SuggestC1Property =
            DependencyProperty.Register(
                "SuggestC1",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestR2 is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty SuggestR2Property =
            DependencyProperty.Register(
                "SuggestR2",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SuggestC2 is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty SuggestC2Property =
            DependencyProperty.Register(
                "SuggestC2",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// LCDoublePole is stored as given, and no range is enforced.
        /// </summary>
        public static readonly DependencyProperty LCDoublePoleProperty =
            DependencyProperty.Register(
                "LCDoublePole",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// CoutBulkESRZero is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty CoutBulkESRZeroProperty =
            DependencyProperty.Register(
                "CoutBulkESRZero",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Z1Suggest and Z2Suggest are separate keys.
        /// </summary>
        public static readonly DependencyProperty Z1SuggestProperty =
            DependencyProperty.Register(
                "Z1Suggest",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Z2Suggest is independent of Z1Suggest.
        /// </summary>
        public static readonly DependencyProperty Z2SuggestProperty =
            DependencyProperty.Register(
                "Z2Suggest",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// P1Suggest is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty P1SuggestProperty =
            DependencyProperty.Register(
                "P1Suggest",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// P2Suggest is independent of P1Suggest.
        /// </summary>
        public static readonly DependencyProperty P2SuggestProperty =
            DependencyProperty.Register(
                "P2Suggest",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// UserR2 through UserC3 are separate keys from SuggestR2, SuggestR3, SuggestC1, SuggestC2
        /// and SuggestC3. A value stored under a Suggest key is not copied into the matching User
        /// key by this registration.
        /// </summary>
        public static readonly DependencyProperty UserR2Property =
            DependencyProperty.Register(  
                "UserR2",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// UserR3 is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty UserR3Property =
            DependencyProperty.Register(
                "UserR3",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// UserC1 is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty UserC1Property =
            DependencyProperty.Register(
                "UserC1",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// UserC2 is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty UserC2Property =
            DependencyProperty.Register(
                "UserC2",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// UserC3 is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty UserC3Property =
            DependencyProperty.Register(
                "UserC3",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// CompensatorGainSuggest is stored as set and is not computed from the keys above.
        /// </summary>
        public static readonly DependencyProperty CompensatorGainSuggestProperty =
            DependencyProperty.Register(
                "CompensatorGainSuggest",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        //******* Thermal ENDS *******//
        
        //******* Switching Frequency BEGINS *******//
         public static readonly DependencyProperty SuggestVfreqProperty =
            DependencyProperty.Register(
                "SuggestVfreq",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
         
         /// <summary>
         /// SuggestRfreq is independent of SuggestVfreq.
         /// </summary>
         public static readonly DependencyProperty SuggestRfreqProperty =
             DependencyProperty.Register(
                 "SuggestRfreq",
                 typeof(double),
                 typeof(CircuitPara),
                 new PropertyMetadata(Convert.ToDouble("0")));

         /// <summary>
         /// SuggestRfreq2 is a separate slot from SuggestRfreq.
         /// </summary>
         public static readonly DependencyProperty SuggestRfreq2Property =
            DependencyProperty.Register(
                "SuggestRfreq2",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

         /// <summary>
         /// SwitchingFrequencyProgrammed has a zero default and no validation.
         /// </summary>
         public static readonly DependencyProperty SwitchingFrequencyProgrammedProperty =
            DependencyProperty.Register(
                "SwitchingFrequencyProgrammed",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
         //******* Switching Frequency ENDS *******//

        //******* Vout Programming Begins *******//
         public static readonly DependencyProperty VrefForProgrammingVoutProperty =
            DependencyProperty.Register(
                "VrefForProgrammingVout",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
         //******* Vout Programming Ends *******//

        //******* Hyst-UV BEGINS *******//
         public static readonly DependencyProperty RHYST_SugProperty =
            DependencyProperty.Register(
                "RHYST_Sug",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

         /// <summary>
         /// RTUV_Sug is a zero-default double, independent of RHYST_Sug.
         /// </summary>
         public static readonly DependencyProperty RTUV_SugProperty =
            DependencyProperty.Register(
                "RTUV_Sug",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

         /// <summary>
         /// RBUV_Sug is a zero-default double.
         /// </summary>
         public static readonly DependencyProperty RBUV_SugProperty =
            DependencyProperty.Register(
                "RBUV_Sug",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

         /// <summary>
         /// VSU is stored as set.
         /// </summary>
         public static readonly DependencyProperty VSUProperty =
            DependencyProperty.Register(
                "VSU",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

         /// <summary>
         /// VSD is independent of VSU, and nothing keeps any ordering between the two.
         /// </summary>
         public static readonly DependencyProperty VSDProperty =
            DependencyProperty.Register(
                "VSD",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        //******* Hyst-UV ENDS *******//

        //******* OV Latch/Non Latch BEGINS *******//
         public static readonly DependencyProperty RBOV_SugProperty =
            DependencyProperty.Register(
                "RBOV_Sug",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// RMOV_Sug is a zero-default double, separate from RBOV_Sug.
        /// </summary>
        public static readonly DependencyProperty RMOV_SugProperty =
            DependencyProperty.Register(
                "RMOV_Sug",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

          /// <summary>
          /// RTOV_Sug is a zero-default double.
          /// </summary>
          public static readonly DependencyProperty RTOV_SugProperty =
            DependencyProperty.Register(
                "RTOV_Sug",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

         /// <summary>
         /// VOV_Latch is stored independently of VOV_NonLatch.
         /// </summary>
         public static readonly DependencyProperty VOV_LatchProperty =
            DependencyProperty.Register(
                "VOV_Latch",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
         /// <summary>
         /// VOV_NonLatch is a zero-default double.
         /// </summary>
         public static readonly DependencyProperty VOV_NonLatchProperty =
            DependencyProperty.Register(
                "VOV_NonLatch",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        //******* OV Latch/Non Latch ENDS *******//

        //******* OVP Latch BEGINS *******//
         public static readonly DependencyProperty RTOV_OVPSugProperty =
            DependencyProperty.Register(
                "RTOV_OVPSug",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// RBOV_OVPSug is separate from RBOV_Sug above despite the similar name.
        /// </summary>
        public static readonly DependencyProperty RBOV_OVPSugProperty =
            DependencyProperty.Register(
                "RBOV_OVPSug",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// COV_OVPSug is a zero-default double.
        /// </summary>
        public static readonly DependencyProperty COV_OVPSugProperty =
            DependencyProperty.Register(
                "COV_OVPSug",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

         /// <summary>
         /// VOVP_PGM is stored as set.
         /// </summary>
         public static readonly DependencyProperty VOVP_PGMProperty =
            DependencyProperty.Register(
                "VOVP_PGM",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
        //******* OVP Latch ENDS *******//

        //******* Vout Sense BEGINS *******//
         public static readonly DependencyProperty OutputVoltageActualProperty =
            DependencyProperty.Register(
                "OutputVoltageActual",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

         /// <summary>
         /// OutputVoltageRemoteActual is independent of OutputVoltageActual.
         /// </summary>
         public static readonly DependencyProperty OutputVoltageRemoteActualProperty =
            DependencyProperty.Register(
                "OutputVoltageRemoteActual",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

         /// <summary>
         /// VoutRemoteRipplePkPk is separate from VoutRipplePkPk.
         /// </summary>
         public static readonly DependencyProperty VoutRemoteRipplePkPkProperty =
            DependencyProperty.Register(
                "VoutRemoteRipplePkPk",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));

         /// <summary>
         /// VoutRemoteRipplePercent is the last key registered in this file, with a zero default
         /// like its neighbours.
         /// </summary>
         public static readonly DependencyProperty VoutRemoteRipplePercentProperty =
            DependencyProperty.Register(
                "VoutRemoteRipplePercent",
                typeof(double),
                typeof(CircuitPara),
                new PropertyMetadata(Convert.ToDouble("0")));
    
        #endregion
    }
}
