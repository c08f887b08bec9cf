/*
 * Registers the WPF dependency properties that OutputRailData, a Control, exposes for one rail's
 * design values. These cover input and output conditions, part data for the inductors and
 * capacitors, compensation and divider values, current-sense settings, the two switching stages,
 * performance results and loss-curve matrices. Each field is a static readonly identifier created
 * by DependencyProperty.Register when the type is initialized, so registration happens once per
 * process, before any instance is used. Each instance then keeps its own values in the dependency
 * property system under these keys. Five properties attach change callbacks; the rest carry only a
 * type and a default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.DataVisualization.Charting;

namespace GalroNia
{
    public partial class OutputRailData : Control
    {
        #region Common Inputs

        public static readonly DependencyProperty FreqminProperty =
            DependencyProperty.Register("Freqmin", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Freqmin and Freqmax are registered independently, with no coercion or validation
        /// callback. Nothing at this level keeps one below the other. Both start at 0 and change
        /// only when a value is set for that instance.
        /// </summary>
        public static readonly DependencyProperty FreqmaxProperty =
            DependencyProperty.Register("Freqmax", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Registered with no metadata, so WPF takes the default from the property type, which is
        /// null for String. A read of PartTopology before it is set returns null, not an empty
        /// string. The same holds for PartType and the other strings registered this way.
        /// </summary>
        public static readonly DependencyProperty PartTopologyProperty =
            DependencyProperty.Register("PartTopology", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty PartTypeProperty =
            DependencyProperty.Register("PartType", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty PartLengthProperty =
            DependencyProperty.Register("PartLength", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty PartWidthProperty =
            DependencyProperty.Register("PartWidth", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty PartHeightProperty =
            DependencyProperty.Register("PartHeight", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        /// <summary>
        /// No length or content check is attached, so whatever string is set is stored as given,
        /// null included.
        /// </summary>
        public static readonly DependencyProperty PartUserNoteProperty =
            DependencyProperty.Register("PartUserNote", typeof(String), typeof(OutputRailData));

        /// <summary>
        /// No ValidateValueCallback is given here or anywhere in this file. Any Double is stored,
        /// including negative values, infinities and NaN.
        /// </summary>
        public static readonly DependencyProperty VinToCalcProperty =
            DependencyProperty.Register("VinToCalc", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// None of the metadata in this file sets BindsTwoWayByDefault, so a binding whose target
        /// is one of these properties defaults to OneWay. Source values flow into OutputRailData,
        /// and nothing flows back unless Mode=TwoWay is stated on the binding.
        /// </summary>
        public static readonly DependencyProperty IoToCalcProperty =
            DependencyProperty.Register("IoToCalc", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// MinIoToCalc is its own registration with its own per-instance value. Setting IoToCalc
        /// leaves it at whatever it held before, 0 if never set.
        /// </summary>
        public static readonly DependencyProperty MinIoToCalcProperty =
            DependencyProperty.Register("MinIoToCalc", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// MaxVin, NomVin and MinVin each default to 0 and carry no callback. No relation among the
        /// three is checked or restored when any one of them changes.
        /// </summary>
        public static readonly DependencyProperty MaxVinProperty =
            DependencyProperty.Register("MaxVin", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty NomVinProperty =
            DependencyProperty.Register("NomVin", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty MinVinProperty =
            DependencyProperty.Register("MinVin", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The default is 0. SwitchingFreqDesired further down is a separate registration, so
        /// setting one never updates the other through the property system.
        /// </summary>
        public static readonly DependencyProperty SwitchingFreqProperty =
            DependencyProperty.Register("SwitchingFreq", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// A default lives in the metadata and applies to every instance that has no value of its
        /// own. A value set through XAML, a binding or SetValue applies only to the instance it was
        /// set on, so two rails can hold different OutputVol values while both fall back to 0 when
        /// unset.
        /// </summary>
        public static readonly DependencyProperty OutputVolProperty =
            DependencyProperty.Register("OutputVol", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty OutputCurProperty =
            DependencyProperty.Register("OutputCur", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Unlike most numeric defaults here, this one is 2. It is parsed with Double.Parse under
        /// CultureInfo.InvariantCulture, so the result does not depend on the machine's culture. An
        /// instance that never sets NPh reports 2.
        /// </summary>
        public static readonly DependencyProperty NPhProperty =
            DependencyProperty.Register("NPh", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Double.Parse("2", CultureInfo.InvariantCulture)));
        /// <summary>
        /// Parsed the same invariant way, but the default is 0, so NPh and NPhSlave start at 2 and
        /// 0.
        /// </summary>
        public static readonly DependencyProperty NPhSlaveProperty =
            DependencyProperty.Register("NPhSlave", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Double.Parse("0", CultureInfo.InvariantCulture)));
        /// <summary>
        /// Defaults to 1, parsed invariantly. A fresh instance reads NIc as 1 rather than 0.
        /// </summary>
        public static readonly DependencyProperty NIcProperty =
            DependencyProperty.Register("NIc", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Double.Parse("1", CultureInfo.InvariantCulture)));

        public static readonly DependencyProperty VinDProperty =
            DependencyProperty.Register("VinD", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty TaProperty =
            DependencyProperty.Register("Ta", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("25")));

        /// <summary>
        /// Numeric part values default to 0 and have no separate unset marker. Reading the property
        /// cannot tell a never-set value from an explicit 0. DependencyObject.ReadLocalValue
        /// returns DependencyProperty.UnsetValue when no local value was set, which does tell them
        /// apart.
        /// </summary>
        public static readonly DependencyProperty InductorThetaWAProperty =
            DependencyProperty.Register("InductorThetaWA", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Defaults to 0 like its neighbours. The registration fixes no unit or scale, so how the
        /// number is read is decided by the code that sets and uses it.
        /// </summary>
        public static readonly DependencyProperty InductorRipplePercentDesiredProperty =
            DependencyProperty.Register("InductorRipplePercentDesired", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LoProperty =
            DependencyProperty.Register("Lo", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Registered on its own with default 0. DCRs further down is a separate key with its own
        /// per-instance value, and the two share nothing but the type.
        /// </summary>
        public static readonly DependencyProperty DCRProperty =
            DependencyProperty.Register("DCR", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Part identity strings have no metadata and start as null. InductorManufacturer and
        /// InductorPartNumber stay null until a part is chosen for this instance.
        /// </summary>
        public static readonly DependencyProperty InductorManufacturerProperty =
            DependencyProperty.Register("InductorManufacturer", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty InductorPartNumberProperty =
            DependencyProperty.Register("InductorPartNumber", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// The dimensions use empty metadata, so each defaults to 0.0 by type. An inductor whose
        /// size was never set reads as zero length, width and height.
        /// </summary>
        public static readonly DependencyProperty InductorLengthProperty =
            DependencyProperty.Register("InductorLength", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty InductorWidthProperty =
            DependencyProperty.Register("InductorWidth", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty InductorHeightProperty =
            DependencyProperty.Register("InductorHeight", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        /// <summary>
        /// The note is a plain String with a null default, independent of the identity strings
        /// above it.
        /// </summary>
        public static readonly DependencyProperty InductorUserNoteProperty =
            DependencyProperty.Register("InductorUserNote", typeof(String), typeof(OutputRailData));

        /// <summary>
        /// InductorIsat, InductorIheat, InductorTheat and InductorCoreLoss are four separate
        /// Doubles, each defaulting to 0. None is computed from another by the registration.
        /// </summary>
        public static readonly DependencyProperty InductorIsatProperty =
            DependencyProperty.Register("InductorIsat", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty InductorIheatProperty =
            DependencyProperty.Register("InductorIheat", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty InductorTheatProperty =
            DependencyProperty.Register("InductorTheat", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty InductorCoreLossProperty =
            DependencyProperty.Register("InductorCoreLoss", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// The Cin block sets a layout that the ceramic, bulk and filter capacitor blocks below
        /// repeat. It has a value and a CinESR value defaulting to 0, a count, identity and package
        /// strings defaulting to null, dimensions defaulting to 0.0, and a user note.
        /// </summary>
        public static readonly DependencyProperty CinProperty =
            DependencyProperty.Register("Cin", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CinESRProperty =
            DependencyProperty.Register("CinESR", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The count defaults to 1, not 0, so an instance that never sets it holds one part.
        /// NCinCeramic does the same, while Numb, Numc, Numbf and Numcf further down default to 0.
        /// </summary>
        public static readonly DependencyProperty NCinProperty =
            DependencyProperty.Register("NCin", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("1")));
        public static readonly DependencyProperty CinManufacturerProperty =
            DependencyProperty.Register("CinManufacturer", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty CinPartNumberProperty =
            DependencyProperty.Register("CinPartNumber", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// CinPackage is a String with no metadata, so its default is null. RinSensePackage and
        /// RoutSensePackage, by contrast, start as empty strings.
        /// </summary>
        public static readonly DependencyProperty CinPackageProperty =
            DependencyProperty.Register("CinPackage", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// Empty metadata again: CinLength, CinWidth and CinHeight start at 0.0 from the Double
        /// type default.
        /// </summary>
        public static readonly DependencyProperty CinLengthProperty =
            DependencyProperty.Register("CinLength", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty CinWidthProperty =
            DependencyProperty.Register("CinWidth", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty CinHeightProperty =
            DependencyProperty.Register("CinHeight", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty CinUserNoteProperty =
            DependencyProperty.Register("CinUserNote", typeof(String), typeof(OutputRailData));

        /// <summary>
        /// Five related values are registered separately, each with default 0. CinDerated has no
        /// callback, so it is not recomputed when CinAtHalfRated, CinAtFullRated, CinAtNoVoltage or
        /// CinVoltageRating change; it moves only when set itself.
        /// </summary>
        public static readonly DependencyProperty CinAtHalfRatedProperty =
            DependencyProperty.Register("CinAtHalfRated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CinAtFullRatedProperty =
            DependencyProperty.Register("CinAtFullRated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CinAtNoVoltageProperty =
            DependencyProperty.Register("CinAtNoVoltage", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// This property is a stored value like the others. Reading it returns exactly what was
        /// last set, or 0 if nothing was.
        /// </summary>
        public static readonly DependencyProperty CinDeratedProperty =
            DependencyProperty.Register("CinDerated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CinVoltageRatingProperty =
            DependencyProperty.Register("CinVoltageRating", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// The ceramic input block mirrors the Cin block name for name, with Ceramic inserted. The
        /// two share no storage, so values set on CinCeramic never appear on Cin.
        /// </summary>
        public static readonly DependencyProperty CinCeramicProperty =
            DependencyProperty.Register("CinCeramic", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CinCeramicESRProperty =
            DependencyProperty.Register("CinCeramicESR", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Like NCin, this count defaults to 1.
        /// </summary>
        public static readonly DependencyProperty NCinCeramicProperty =
            DependencyProperty.Register("NCinCeramic", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("1")));
        public static readonly DependencyProperty CinCeramicManufacturerProperty =
            DependencyProperty.Register("CinCeramicManufacturer", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty CinCeramicPartNumberProperty =
            DependencyProperty.Register("CinCeramicPartNumber", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty CinCeramicPackageProperty =
            DependencyProperty.Register("CinCeramicPackage", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// The ceramic dimensions default to 0.0 through empty metadata, the same as the Cin
        /// dimensions.
        /// </summary>
        public static readonly DependencyProperty CinCeramicLengthProperty =
            DependencyProperty.Register("CinCeramicLength", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty CinCeramicWidthProperty =
            DependencyProperty.Register("CinCeramicWidth", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty CinCeramicHeightProperty =
            DependencyProperty.Register("CinCeramicHeight", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty CinCeramicUserNoteProperty =
            DependencyProperty.Register("CinCeramicUserNote", typeof(String), typeof(OutputRailData));

        /// <summary>
        /// The ceramic derating values mirror the Cin ones: five independent Doubles with default
        /// 0. CinCeramicDerated is not derived from the other four at the property level.
        /// </summary>
        public static readonly DependencyProperty CinCeramicAtHalfRatedProperty =
            DependencyProperty.Register("CinCeramicAtHalfRated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CinCeramicAtFullRatedProperty =
            DependencyProperty.Register("CinCeramicAtFullRated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CinCeramicAtNoVoltageProperty =
            DependencyProperty.Register("CinCeramicAtNoVoltage", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CinCeramicDeratedProperty =
            DependencyProperty.Register("CinCeramicDerated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CinCeramicVoltageRatingProperty =
            DependencyProperty.Register("CinCeramicVoltageRating", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));


        /// <summary>
        /// Cob, ESRb, ESLb and Numb use a b suffix, the Coc group uses c, and the Cobf and Cocf
        /// groups add f. The suffix is part of the registered name, so a binding path has to spell
        /// it exactly to reach the intended value.
        /// </summary>
        public static readonly DependencyProperty CobProperty =
            DependencyProperty.Register("Cob", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ESRbProperty =
            DependencyProperty.Register("ESRb", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ESLbProperty =
            DependencyProperty.Register("ESLb", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Unlike NCin and NCinCeramic, this count defaults to 0. An instance that never sets Numb
        /// reads zero parts for this group.
        /// </summary>
        public static readonly DependencyProperty NumbProperty =
            DependencyProperty.Register("Numb", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The bulk capacitor block names its identity and size properties in full rather than with
        /// the b suffix. BulkCapacitorManufacturer and BulkCapacitorPartNumber start as null.
        /// </summary>
        public static readonly DependencyProperty BulkCapacitorManufacturerProperty =
            DependencyProperty.Register("BulkCapacitorManufacturer", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty BulkCapacitorPartNumberProperty =
            DependencyProperty.Register("BulkCapacitorPartNumber", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// The dimensions default to 0.0 through empty metadata, as in the other capacitor blocks.
        /// </summary>
        public static readonly DependencyProperty BulkCapacitorLengthProperty =
            DependencyProperty.Register("BulkCapacitorLength", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty BulkCapacitorWidthProperty =
            DependencyProperty.Register("BulkCapacitorWidth", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty BulkCapacitorHeightProperty =
            DependencyProperty.Register("BulkCapacitorHeight", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        /// <summary>
        /// The package is registered after the dimensions here, whereas in the Cin block it comes
        /// before them. Registration order within one owner type has no effect on lookup or
        /// defaults.
        /// </summary>
        public static readonly DependencyProperty BulkCapacitorPackageProperty =
            DependencyProperty.Register("BulkCapacitorPackage", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty BulkCapacitorUserNoteProperty =
            DependencyProperty.Register("BulkCapacitorUserNote", typeof(String), typeof(OutputRailData));

        /// <summary>
        /// Five Cob values follow the same half-rated, full-rated, no-voltage, derated and rating
        /// pattern. Each is an independent Double defaulting to 0 with no callback.
        /// </summary>
        public static readonly DependencyProperty CobAtHalfRatedProperty =
            DependencyProperty.Register("CobAtHalfRated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CobAtFullRatedProperty =
            DependencyProperty.Register("CobAtFullRated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CobAtNoVoltageProperty =
            DependencyProperty.Register("CobAtNoVoltage", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CobDeratedProperty =
            DependencyProperty.Register("CobDerated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CobVoltageRatingProperty =
            DependencyProperty.Register("CobVoltageRating", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// The Coc group repeats the Cob layout with a c suffix. Numc defaults to 0 like Numb.
        /// </summary>
        public static readonly DependencyProperty CocProperty =
            DependencyProperty.Register("Coc", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ESRcProperty =
            DependencyProperty.Register("ESRc", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ESLcProperty =
            DependencyProperty.Register("ESLc", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Numc is a Double like every count here, so nothing at this level restricts it to whole
        /// numbers.
        /// </summary>
        public static readonly DependencyProperty NumcProperty =
            DependencyProperty.Register("Numc", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The ceramic output identity strings default to null, and the dimensions that follow
        /// default to 0.0.
        /// </summary>
        public static readonly DependencyProperty CeramicCapacitorManufacturerProperty =
            DependencyProperty.Register("CeramicCapacitorManufacturer", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty CeramicCapacitorPartNumberProperty =
            DependencyProperty.Register("CeramicCapacitorPartNumber", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty CeramicCapacitorLengthProperty =
            DependencyProperty.Register("CeramicCapacitorLength", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty CeramicCapacitorWidthProperty =
            DependencyProperty.Register("CeramicCapacitorWidth", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty CeramicCapacitorHeightProperty =
            DependencyProperty.Register("CeramicCapacitorHeight", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty CeramicCapacitorPackageProperty =
            DependencyProperty.Register("CeramicCapacitorPackage", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty CeramicCapacitorUserNoteProperty =
            DependencyProperty.Register("CeramicCapacitorUserNote", typeof(String), typeof(OutputRailData));

        /// <summary>
        /// The Coc derating values mirror the Cob ones, five independent Doubles with default 0.
        /// </summary>
        public static readonly DependencyProperty CocAtHalfRatedProperty =
            DependencyProperty.Register("CocAtHalfRated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CocAtFullRatedProperty =
            DependencyProperty.Register("CocAtFullRated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CocAtNoVoltageProperty =
            DependencyProperty.Register("CocAtNoVoltage", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CocDeratedProperty =
            DependencyProperty.Register("CocDerated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CocVoltageRatingProperty =
            DependencyProperty.Register("CocVoltageRating", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// The Cobf group repeats the bulk layout with an f added to each short name. Numbf also
        /// defaults to 0.
        /// </summary>
        public static readonly DependencyProperty CobfProperty =
            DependencyProperty.Register("Cobf", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ESRbfProperty =
            DependencyProperty.Register("ESRbf", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ESLbfProperty =
            DependencyProperty.Register("ESLbf", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty NumbfProperty =
            DependencyProperty.Register("Numbf", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// BulkFilterCapacitor strings and dimensions are separate registrations from the
        /// BulkCapacitor ones, with the same defaults of null and 0.0.
        /// </summary>
        public static readonly DependencyProperty BulkFilterCapacitorManufacturerProperty =
            DependencyProperty.Register("BulkFilterCapacitorManufacturer", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty BulkFilterCapacitorPartNumberProperty =
            DependencyProperty.Register("BulkFilterCapacitorPartNumber", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty BulkFilterCapacitorLengthProperty =
            DependencyProperty.Register("BulkFilterCapacitorLength", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty BulkFilterCapacitorWidthProperty =
            DependencyProperty.Register("BulkFilterCapacitorWidth", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty BulkFilterCapacitorHeightProperty =
            DependencyProperty.Register("BulkFilterCapacitorHeight", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty BulkFilterCapacitorPackageProperty =
            DependencyProperty.Register("BulkFilterCapacitorPackage", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty BulkFilterCapacitorUserNoteProperty =
            DependencyProperty.Register("BulkFilterCapacitorUserNote", typeof(String), typeof(OutputRailData));

        /// <summary>
        /// The Cobf derating values follow the same five-value pattern, each defaulting to 0.
        /// </summary>
        public static readonly DependencyProperty CobfAtHalfRatedProperty =
            DependencyProperty.Register("CobfAtHalfRated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CobfAtFullRatedProperty =
            DependencyProperty.Register("CobfAtFullRated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CobfAtNoVoltageProperty =
            DependencyProperty.Register("CobfAtNoVoltage", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CobfDeratedProperty =
            DependencyProperty.Register("CobfDerated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CobfVoltageRatingProperty =
            DependencyProperty.Register("CobfVoltageRating", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// The Cocf group completes the four capacitor groups, with cf suffixes and Numcf
        /// defaulting to 0.
        /// </summary>
        public static readonly DependencyProperty CocfProperty =
            DependencyProperty.Register("Cocf", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ESRcfProperty =
            DependencyProperty.Register("ESRcf", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ESLcfProperty =
            DependencyProperty.Register("ESLcf", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty NumcfProperty =
            DependencyProperty.Register("Numcf", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The CeramicFilterCapacitor identity strings start as null, and its dimensions start at
        /// 0.0.
        /// </summary>
        public static readonly DependencyProperty CeramicFilterCapacitorManufacturerProperty =
            DependencyProperty.Register("CeramicFilterCapacitorManufacturer", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty CeramicFilterCapacitorPartNumberProperty =
            DependencyProperty.Register("CeramicFilterCapacitorPartNumber", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty CeramicFilterCapacitorLengthProperty =
            DependencyProperty.Register("CeramicFilterCapacitorLength", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty CeramicFilterCapacitorWidthProperty =
            DependencyProperty.Register("CeramicFilterCapacitorWidth", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty CeramicFilterCapacitorHeightProperty =
            DependencyProperty.Register("CeramicFilterCapacitorHeight", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty CeramicFilterCapacitorPackageProperty =
            DependencyProperty.Register("CeramicFilterCapacitorPackage", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty CeramicFilterCapacitorUserNoteProperty =
            DependencyProperty.Register("CeramicFilterCapacitorUserNote", typeof(String), typeof(OutputRailData));

        /// <summary>
        /// The Cocf derating values follow the same pattern, five Doubles with default 0 and no
        /// callback.
        /// </summary>
        public static readonly DependencyProperty CocfAtHalfRatedProperty =
            DependencyProperty.Register("CocfAtHalfRated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CocfAtFullRatedProperty =
            DependencyProperty.Register("CocfAtFullRated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CocfAtNoVoltageProperty =
            DependencyProperty.Register("CocfAtNoVoltage", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CocfDeratedProperty =
            DependencyProperty.Register("CocfDerated", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CocfVoltageRatingProperty =
            DependencyProperty.Register("CocfVoltageRating", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty LsProperty =
            DependencyProperty.Register("Ls", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// DCRs defaults to 0 and is independent of DCR above. Each of the two names is a separate
        /// registration with its own per-instance value.
        /// </summary>
        public static readonly DependencyProperty DCRsProperty =
            DependencyProperty.Register("DCRs", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// The filter inductor identity strings default to null, and the dimensions below default
        /// to 0.0 through empty metadata.
        /// </summary>
        public static readonly DependencyProperty FilterInductorManufacturerProperty =
            DependencyProperty.Register("FilterInductorManufacturer", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty FilterInductorPartNumberProperty =
            DependencyProperty.Register("FilterInductorPartNumber", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty FilterInductorLengthProperty =
            DependencyProperty.Register("FilterInductorLength", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty FilterInductorWidthProperty =
            DependencyProperty.Register("FilterInductorWidth", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty FilterInductorHeightProperty =
            DependencyProperty.Register("FilterInductorHeight", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty FilterInductorUserNoteProperty =
            DependencyProperty.Register("FilterInductorUserNote", typeof(String), typeof(OutputRailData));

        /// <summary>
        /// Boolean flags take an explicit false default. Register needs a boxed Boolean for a
        /// Boolean property, so a null or int default here would throw while the type initializes.
        /// </summary>
        public static readonly DependencyProperty OutputLCFilterEnabledProperty =
            DependencyProperty.Register("OutputLCFilterEnabled", typeof(Boolean), typeof(OutputRailData), new PropertyMetadata(false));
        /// <summary>
        /// SensingIsLocal and SensingIsRemote are two separate Booleans, both false by default,
        /// with no callback linking them. The property system allows both to be true or both false
        /// at once, and OutputLCFilterEnabled does not gate either.
        /// </summary>
        public static readonly DependencyProperty OutputLCFilterSensingIsLocalProperty =
            DependencyProperty.Register("OutputLCFilterSensingIsLocal", typeof(Boolean), typeof(OutputRailData), new PropertyMetadata(false));
        public static readonly DependencyProperty OutputLCFilterSensingIsRemoteProperty =
            DependencyProperty.Register("OutputLCFilterSensingIsRemote", typeof(Boolean), typeof(OutputRailData), new PropertyMetadata(false));

        /// <summary>
        /// Every value from Cth through CompensatorGain defaults to 0 and has no callback. Setting
        /// one of them does not change any other; Z1, Z2, P1, P2 and CompensatorGain change only
        /// when assigned.
        /// </summary>
        public static readonly DependencyProperty CthProperty =
            DependencyProperty.Register("Cth", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CthpProperty =
            DependencyProperty.Register("Cthp", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RthProperty =
            DependencyProperty.Register("Rth", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CcompProperty =
            DependencyProperty.Register("Ccomp", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The numbered R and C values are plain Double registrations, and each name is a distinct
        /// key. A binding that names the wrong one attaches to an existing property and raises no
        /// error.
        /// </summary>
        public static readonly DependencyProperty R1Property =
            DependencyProperty.Register("R1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty C3Property =
            DependencyProperty.Register("C3", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty R3Property =
            DependencyProperty.Register("R3", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty C1Property =
            DependencyProperty.Register("C1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty R2Property =
            DependencyProperty.Register("R2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty C2Property =
            DependencyProperty.Register("C2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Z1, Z2, P1 and P2 are stored Doubles defaulting to 0. Reading them returns only what was
        /// last set on the instance.
        /// </summary>
        public static readonly DependencyProperty Z1Property =
            DependencyProperty.Register("Z1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Z2Property =
            DependencyProperty.Register("Z2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty P1Property =
            DependencyProperty.Register("P1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty P2Property =
            DependencyProperty.Register("P2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// CompensatorGain also defaults to 0 and holds only the value last set.
        /// </summary>
        public static readonly DependencyProperty CompensatorGainProperty =
            DependencyProperty.Register("CompensatorGain", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// RfbTopActual and RfbBotActual both default to 0. A fresh instance holds zero for both
        /// divider resistors until values are set.
        /// </summary>
        public static readonly DependencyProperty RfbTopActualProperty =
            DependencyProperty.Register("RfbTopActual", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RfbBotActualProperty =
            DependencyProperty.Register("RfbBotActual", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CfbTopActualProperty =
            DependencyProperty.Register("CfbTopActual", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CfbBotActualProperty =
            DependencyProperty.Register("CfbBotActual", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The tolerances share the Double type and 0 default with the resistor values. No unit or
        /// scale is attached, so whether a tolerance is a fraction or a percent is decided by the
        /// code that sets and reads it.
        /// </summary>
        public static readonly DependencyProperty RfbBotToleranceProperty =
            DependencyProperty.Register("RfbBotTolerance", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RfbTopToleranceProperty =
            DependencyProperty.Register("RfbTopTolerance", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// VrefIn defaults to 0 like the feedback values around it.
        /// </summary>
        public static readonly DependencyProperty VrefInProperty =
            DependencyProperty.Register("VrefIn", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty FcDesiredProperty =
            DependencyProperty.Register("FcDesired", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// PhaseBoostDesired and PhaseMarginDesired start at 10 and 60, parsed invariantly, while
        /// FcDesired starts at 0. An instance used without setting FcDesired therefore holds a zero
        /// target beside two non-zero ones.
        /// </summary>
        public static readonly DependencyProperty PhaseBoostDesiredProperty =
            DependencyProperty.Register("PhaseBoostDesired", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Double.Parse("10", CultureInfo.InvariantCulture)));
        public static readonly DependencyProperty PhaseMarginDesiredProperty =
            DependencyProperty.Register("PhaseMarginDesired", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Double.Parse("60", CultureInfo.InvariantCulture)));
        /// <summary>
        /// FixedAth defaults to 0 and has no callback.
        /// </summary>
        public static readonly DependencyProperty FixedAthProperty =
            DependencyProperty.Register("FixedAth", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// FrameworkPropertyMetadata here carries only a default and OnIlimValueChanged. WPF calls
        /// that static callback with the instance and the old and new values whenever the effective
        /// value changes, whether the change comes from SetValue, a binding, a style or ClearValue.
        /// Setting an equal value again raises no call. No FrameworkPropertyMetadataOptions are
        /// passed, so a change invalidates neither layout nor rendering.
        /// </summary>
        public static readonly DependencyProperty IlimProperty =
            DependencyProperty.Register("Ilim", typeof(Double), typeof(OutputRailData), new FrameworkPropertyMetadata(Convert.ToDouble("0"), new PropertyChangedCallback(OnIlimValueChanged)));
        /// <summary>
        /// Plain metadata with no callback, so changing this value does not invoke
        /// OnIlimValueChanged. Any relation between this maximum and Ilim is left to the code that
        /// sets them.
        /// </summary>
        public static readonly DependencyProperty IlimRangeSelectedMaxValueProperty =
            DependencyProperty.Register("IlimRangeSelectedMaxValue", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// VRNG defaults to 0 with no callback.
        /// </summary>
        public static readonly DependencyProperty VRNGProperty =
            DependencyProperty.Register("VRNG", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// MarginIoLimit defaults to 0 with no callback, so it is stored only when assigned.
        /// </summary>
        public static readonly DependencyProperty MarginIoLimitProperty =
            DependencyProperty.Register("MarginIoLimit", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// RLIM, RPROG, Slope and Gm follow the Ilim pattern, each with its own static callback
        /// that runs when its own value changes. A callback that sets another of these five
        /// properties re-enters the property system at once, so the nested callback finishes before
        /// the outer one continues.
        /// </summary>
        public static readonly DependencyProperty RLIMProperty =
             DependencyProperty.Register("RLIM", typeof(Double), typeof(OutputRailData), new FrameworkPropertyMetadata(Convert.ToDouble("0"), new PropertyChangedCallback(OnRLIMValueChanged)));
        public static readonly DependencyProperty RPROGProperty =
             DependencyProperty.Register("RPROG", typeof(Double), typeof(OutputRailData), new FrameworkPropertyMetadata(Convert.ToDouble("0"), new PropertyChangedCallback(OnRPROGValueChanged)));
        /// <summary>
        /// The callback must be a static method matching PropertyChangedCallback, taking a
        /// DependencyObject and DependencyPropertyChangedEventArgs, because a static field
        /// initializer binds it. OldValue and NewValue arrive boxed as Double.
        /// </summary>
        public static readonly DependencyProperty SlopeProperty =
             DependencyProperty.Register("Slope", typeof(Double), typeof(OutputRailData), new FrameworkPropertyMetadata(Convert.ToDouble("0"), new PropertyChangedCallback(OnSlopeValueChanged)));
        public static readonly DependencyProperty GmProperty =
             DependencyProperty.Register("Gm", typeof(Double), typeof(OutputRailData), new FrameworkPropertyMetadata(Convert.ToDouble("0"), new PropertyChangedCallback(OnGmValueChanged)));

        /// <summary>
        /// The Rsense identity strings default to null and carry no callback. Selecting a part by
        /// setting them does not fill in Rsense or its ratings.
        /// </summary>
        public static readonly DependencyProperty RsenseManufacturerProperty =
            DependencyProperty.Register("RsenseManufacturer", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty RsensePartNumberProperty =
            DependencyProperty.Register("RsensePartNumber", typeof(String), typeof(OutputRailData));        
        /// <summary>
        /// Rsense, RsenseTolerance and RsensePowerRating default to 0. Nothing ties the tolerance
        /// or rating to the resistance at the property level.
        /// </summary>
        public static readonly DependencyProperty RsenseProperty =
            DependencyProperty.Register("Rsense", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RsenseToleranceProperty =
            DependencyProperty.Register("RsenseTolerance", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RsensePowerRatingProperty =
            DependencyProperty.Register("RsensePowerRating", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// RsenseType and RsensePackage are Strings with null defaults.
        /// </summary>
        public static readonly DependencyProperty RsenseTypeProperty =
            DependencyProperty.Register("RsenseType", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty RsensePackageProperty =
            DependencyProperty.Register("RsensePackage", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// The Rsense dimensions use empty metadata and default to 0.0.
        /// </summary>
        public static readonly DependencyProperty RsenseLengthProperty =
            DependencyProperty.Register("RsenseLength", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty RsenseWidthProperty =
            DependencyProperty.Register("RsenseWidth", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty RsenseHeightProperty =
            DependencyProperty.Register("RsenseHeight", typeof(Double), typeof(OutputRailData), new PropertyMetadata());          
        /// <summary>
        /// RsenseFilterR and RsenseFilterC are independent Doubles defaulting to 0.
        /// </summary>
        public static readonly DependencyProperty RsenseFilterRProperty =
            DependencyProperty.Register("RsenseFilterR", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RsenseFilterCProperty =
            DependencyProperty.Register("RsenseFilterC", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RsenseUserNoteProperty =
            DependencyProperty.Register("RsenseUserNote", typeof(String), typeof(OutputRailData));

        /// <summary>
        /// SenseC through SenseCDC are separate registrations. SenseRsDC and SenseRsDC2 share a
        /// prefix but hold independent values.
        /// </summary>
        public static readonly DependencyProperty SenseCProperty =
            DependencyProperty.Register("SenseC", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty SenseCdcr2Property =
            DependencyProperty.Register("SenseCdcr2", typeof(Double), typeof(OutputRailData), new PropertyMetadata());
        public static readonly DependencyProperty SenseRpProperty =
            DependencyProperty.Register("SenseRp", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty SenseRsProperty =
            DependencyProperty.Register("SenseRs", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty SenseRsDCProperty =
            DependencyProperty.Register("SenseRsDC", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty SenseRsDC2Property =
            DependencyProperty.Register("SenseRsDC2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty SenseCDCProperty =
            DependencyProperty.Register("SenseCDC", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The RinSense block gives its dimensions an explicit 0 default where most other blocks
        /// use empty metadata. Both forms give 0.0.
        /// </summary>
        public static readonly DependencyProperty RinSenseProperty =
            DependencyProperty.Register("RinSense", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RinSenseLengthProperty =
            DependencyProperty.Register("RinSenseLength", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RinSenseWidthProperty =
            DependencyProperty.Register("RinSenseWidth", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RinSenseHeightProperty =
            DependencyProperty.Register("RinSenseHeight", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The package defaults to an empty string, unlike the other strings here, which default to
        /// null. Code reading RinSensePackage or RoutSensePackage before a part is set gets a
        /// non-null string.
        /// </summary>
        public static readonly DependencyProperty RinSensePackageProperty =
            DependencyProperty.Register("RinSensePackage", typeof(String), typeof(OutputRailData), new PropertyMetadata(""));
        /// <summary>
        /// The manufacturer, part number and note default to null even though the package beside
        /// them starts as an empty string.
        /// </summary>
        public static readonly DependencyProperty RinSenseManufacturerProperty =
            DependencyProperty.Register("RinSenseManufacturer", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty RinSensePartNumberProperty =
            DependencyProperty.Register("RinSensePartNumber", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty RinSenseUserNoteProperty =
            DependencyProperty.Register("RinSenseUserNote", typeof(String), typeof(OutputRailData));

        /// <summary>
        /// The RoutSense block mirrors RinSense name for name, with explicit 0 dimensions and an
        /// empty-string package, and shares no storage with it.
        /// </summary>
        public static readonly DependencyProperty RoutSenseProperty =
            DependencyProperty.Register("RoutSense", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RoutSenseLengthProperty =
            DependencyProperty.Register("RoutSenseLength", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RoutSenseWidthProperty =
            DependencyProperty.Register("RoutSenseWidth", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RoutSenseHeightProperty =
            DependencyProperty.Register("RoutSenseHeight", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The default here is an empty string, as for RinSensePackage.
        /// </summary>
        public static readonly DependencyProperty RoutSensePackageProperty =
            DependencyProperty.Register("RoutSensePackage", typeof(String), typeof(OutputRailData), new PropertyMetadata(""));
        public static readonly DependencyProperty RoutSenseManufacturerProperty =
            DependencyProperty.Register("RoutSenseManufacturer", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty RoutSensePartNumberProperty =
            DependencyProperty.Register("RoutSensePartNumber", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty RoutSenseUserNoteProperty =
            DependencyProperty.Register("RoutSenseUserNote", typeof(String), typeof(OutputRailData));


        /// <summary>
        /// String with an empty PropertyMetadata, so no default is given and the value starts as
        /// null. This matches the strings registered without metadata.
        /// </summary>
        public static readonly DependencyProperty DividerSelectionProperty =
            DependencyProperty.Register("DividerSelection", typeof(String), typeof(OutputRailData), new PropertyMetadata());

        /// <summary>
        /// The default is one List&lt;String&gt; created once when the type initializes. Every
        /// instance that has not set its own value returns that same list object. Adding items to
        /// it changes no property value, so no change notification is raised and bindings do not
        /// refresh. Assigning a new list does raise a change.
        /// </summary>
        public static readonly DependencyProperty VsenseMaxSelectionListProperty =
            DependencyProperty.Register("VsenseMaxSelectionList", typeof(List<String>), typeof(OutputRailData), new PropertyMetadata(new List<String>()));
        /// <summary>
        /// SlopeSelectionList, GmSelectionList and RthSelectionList follow the same rule. Each gets
        /// its own default list at registration, and all instances that leave the property unset
        /// share that one list.
        /// </summary>
        public static readonly DependencyProperty SlopeSelectionListProperty =
        DependencyProperty.Register("SlopeSelectionList", typeof(List<String>), typeof(OutputRailData), new PropertyMetadata(new List<String>()));
        public static readonly DependencyProperty GmSelectionListProperty =
            DependencyProperty.Register("GmSelectionList", typeof(List<String>), typeof(OutputRailData), new PropertyMetadata(new List<String>()));
        public static readonly DependencyProperty RthSelectionListProperty =
            DependencyProperty.Register("RthSelectionList", typeof(List<String>), typeof(OutputRailData), new PropertyMetadata(new List<String>()));
        /// <summary>
        /// IlimSelection is a String with empty metadata, so it starts as null. It has no callback,
        /// so it does not drive Ilim or OnIlimValueChanged.
        /// </summary>
        public static readonly DependencyProperty IlimSelectionProperty =
            DependencyProperty.Register("IlimSelection", typeof(String), typeof(OutputRailData), new PropertyMetadata());

        /// <summary>
        /// Configuration choices are stored as Double with default 0. Any Double is accepted, so
        /// fractional or negative values are not rejected, and 0 is what an instance holds until a
        /// choice is set.
        /// </summary>
        public static readonly DependencyProperty CurrentSensingConfigurationTypeProperty =
            DependencyProperty.Register("CurrentSensingConfigurationType", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// SynchronousOrNonSynchronousConfigurationType is a Double defaulting to 0, like
        /// CurrentSensingConfigurationType.
        /// </summary>
        public static readonly DependencyProperty SynchronousOrNonSynchronousConfigurationTypeProperty =
            DependencyProperty.Register("SynchronousOrNonSynchronousConfigurationType", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// CompConfigurationType defaults to 0 and has no callback, so changing it leaves the
        /// compensation values above as they are.
        /// </summary>
        public static readonly DependencyProperty CompConfigurationTypeProperty =
            DependencyProperty.Register("CompConfigurationType", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// SwitchingFreqDesired is independent of SwitchingFreq, and both default to 0.
        /// </summary>
        public static readonly DependencyProperty SwitchingFreqDesiredProperty =
            DependencyProperty.Register("SwitchingFreqDesired", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Vfreq and Rfreq default to 0. Rfreq2 below is a separate key, not a second slot of
        /// Rfreq.
        /// </summary>
        public static readonly DependencyProperty VfreqProperty =
            DependencyProperty.Register("Vfreq", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RfreqProperty =
            DependencyProperty.Register("Rfreq", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VbProperty =
            DependencyProperty.Register("Vb", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Rfreq2Property =
            DependencyProperty.Register("Rfreq2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VvonProperty =
            DependencyProperty.Register("Vvon", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Vbias defaults to 0 with no callback.
        /// </summary>
        public static readonly DependencyProperty VbiasProperty =
            DependencyProperty.Register("Vbias", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// ExtvccVoltage defaults to 0 with no callback.
        /// </summary>
        public static readonly DependencyProperty ExtvccVoltageProperty =
            DependencyProperty.Register("ExtvccVoltage", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// LoadStepLow and LoadStepHigh both default to 0, so the step between them is 0 until at
        /// least one is set. Nothing here keeps LoadStepHigh above LoadStepLow.
        /// </summary>
        public static readonly DependencyProperty LoadStepLowProperty =
            DependencyProperty.Register("LoadStepLow", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LoadStepHighProperty =
            DependencyProperty.Register("LoadStepHigh", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The default is 10000000, parsed with the invariant culture. It is the largest default in
        /// the file, so an instance that never sets the rate holds 1e7 rather than 0.
        /// </summary>
        public static readonly DependencyProperty LoadStepSlewRateProperty =
            DependencyProperty.Register("LoadStepSlewRate", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Double.Parse("10000000", CultureInfo.InvariantCulture)));
        /// <summary>
        /// SlopeCompSlopePointForDesign defaults to 0 and has no callback, so it does not invoke
        /// OnSlopeValueChanged.
        /// </summary>
        public static readonly DependencyProperty SlopeCompSlopePointForDesignProperty =
            DependencyProperty.Register("SlopeCompSlopePointForDesign", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// TonMin and ToffMin are independent Doubles defaulting to 0.
        /// </summary>
        public static readonly DependencyProperty TonMinProperty =
            DependencyProperty.Register("TonMin", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty ToffMinProperty =
            DependencyProperty.Register("ToffMin", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The project strings default to null and belong to each instance, so two rails in one
        /// project can hold different ProjectName values unless the code that sets them copies one
        /// across.
        /// </summary>
        public static readonly DependencyProperty ProjectNameProperty =
            DependencyProperty.Register("ProjectName", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// Held as a String rather than a DateTime, so no date parsing or formatting happens here.
        /// The text is stored exactly as set.
        /// </summary>
        public static readonly DependencyProperty ProjectDateProperty =
            DependencyProperty.Register("ProjectDate", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty ProjectDesignerProperty =
            DependencyProperty.Register("ProjectDesigner", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// VinStartUp defaults to 0 with no callback.
        /// </summary>
        public static readonly DependencyProperty VinStartUpProperty =
            DependencyProperty.Register("VinStartUp", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VSD_DesiredProperty =
            DependencyProperty.Register("VSD_Desired", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// RHYST defaults to 0.
        /// </summary>
        public static readonly DependencyProperty RHYSTProperty =
            DependencyProperty.Register("RHYST", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Registered as String with empty metadata, so its default is null, while the divider
        /// values around it are Doubles. A reader of VRUN gets text and has to parse it to use it
        /// as a number.
        /// </summary>
        public static readonly DependencyProperty VRUNProperty =
            DependencyProperty.Register("VRUN", typeof(String), typeof(OutputRailData), new PropertyMetadata());
        /// <summary>
        /// RTUV and RBUV default to 0 and are set independently.
        /// </summary>
        public static readonly DependencyProperty RTUVProperty =
            DependencyProperty.Register("RTUV", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RBUVProperty =
            DependencyProperty.Register("RBUV", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// VOV_Latch_Desired and VOV_NonLatch_Desired are two separate Doubles defaulting to 0.
        /// Setting one leaves the other unchanged.
        /// </summary>
        public static readonly DependencyProperty VOV_Latch_DesiredProperty =
            DependencyProperty.Register("VOV_Latch_Desired", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VOV_NonLatch_DesiredProperty =
            DependencyProperty.Register("VOV_NonLatch_Desired", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// RBOV, RMOV and RTOV default to 0. The _OVP variants below are distinct registrations,
        /// not aliases.
        /// </summary>
        public static readonly DependencyProperty RBOVProperty =
            DependencyProperty.Register("RBOV", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RMOVProperty =
            DependencyProperty.Register("RMOV", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RTOVProperty =
            DependencyProperty.Register("RTOV", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// RTOV_OVP and RBOV_OVP share stems with RTOV and RBOV but hold separate values.
        /// </summary>
        public static readonly DependencyProperty RTOV_OVPProperty =
            DependencyProperty.Register("RTOV_OVP", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RBOV_OVPProperty =
            DependencyProperty.Register("RBOV_OVP", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// COV_OVP defaults to 0.
        /// </summary>
        public static readonly DependencyProperty COV_OVPProperty =
            DependencyProperty.Register("COV_OVP", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// VOVP_Desired defaults to 0 with no callback.
        /// </summary>
        public static readonly DependencyProperty VOVP_DesiredProperty =
            DependencyProperty.Register("VOVP_Desired", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        

        /// <summary>
        /// Stored as a Double defaulting to 0, so a reader that treats the rail number as an
        /// integer has to convert it.
        /// </summary>
        public static readonly DependencyProperty RailNumberProperty =
            DependencyProperty.Register("RailNumber", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Empty metadata gives 0.0 by type default, the same as for PM and DeltaVoLoadStep below.
        /// </summary>
        public static readonly DependencyProperty BWProperty =
            DependencyProperty.Register("BW", typeof(Double), typeof(OutputRailData), new PropertyMetadata());

        public static readonly DependencyProperty PMProperty =
            DependencyProperty.Register("PM", typeof(Double), typeof(OutputRailData), new PropertyMetadata());

        /// <summary>
        /// Declared on a single line, but it registers the same way as the two-line fields, with
        /// empty metadata and a 0.0 default.
        /// </summary>
        public static readonly DependencyProperty DeltaVoLoadStepProperty = DependencyProperty.Register("DeltaVoLoadStep", typeof(Double), typeof(OutputRailData), new PropertyMetadata());

        /// <summary>
        /// The default is 1.0, unlike the 0 used for most Double values here.
        /// </summary>
        public static readonly DependencyProperty FootprintClearanceFactorProperty
            = DependencyProperty.Register("FootprintClearanceFactor", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("1")));

        /// <summary>
        /// Registered with an explicit null default, which matches a String registered without
        /// metadata. ModeChanged below is a separate Boolean with no link to Mode, so changing Mode
        /// does not set ModeChanged through the property system.
        /// </summary>
        public static readonly DependencyProperty ModeProperty =
        DependencyProperty.Register("Mode", typeof(String), typeof(OutputRailData), new PropertyMetadata(null));

        #region New GUI Dependency properties

        /// <summary>
        /// ModeChanged defaults to false. It holds only what is assigned to it.
        /// </summary>
        public static readonly DependencyProperty ModeChangedProperty
            = DependencyProperty.Register("ModeChanged", typeof(Boolean), typeof(OutputRailData), new PropertyMetadata(false));

        #region Part Info

        /// <summary>
        /// typeof(string) and typeof(String) name the same System.String type, so this registers
        /// exactly like the String properties above. PartName is separate from
        /// PartNameControlStage1 and the other stage-specific names.
        /// </summary>
        public static readonly DependencyProperty PartNameProperty
            = DependencyProperty.Register("PartName", typeof(string), typeof(OutputRailData));           

        #endregion

        #region Derating

        /// <summary>
        /// The three derating switches default to false and have no callbacks. Turning one on does
        /// not recompute CinDerated, CobDerated or any other stored value at the property level.
        /// </summary>
        public static readonly DependencyProperty CapacitorDeratingEnabledProperty
            = DependencyProperty.Register("CapacitorDeratingEnabled", typeof(Boolean), typeof(OutputRailData), new PropertyMetadata(false));

        /// <summary>
        /// RdsOnDeratingEnabled is independent of CapacitorDeratingEnabled and DcrDeratingEnabled.
        /// Each holds only its own setting.
        /// </summary>
        public static readonly DependencyProperty RdsOnDeratingEnabledProperty
            = DependencyProperty.Register("RdsOnDeratingEnabled", typeof(Boolean), typeof(OutputRailData), new PropertyMetadata(false));

        public static readonly DependencyProperty DcrDeratingEnabledProperty
            = DependencyProperty.Register("DcrDeratingEnabled", typeof(Boolean), typeof(OutputRailData), new PropertyMetadata(false));

        #endregion

        #region Schottky

        /// <summary>
        /// The 0.5 default is parsed with CultureInfo.InvariantCulture. In a culture whose decimal
        /// separator is a comma, a current-culture parse of "0.5" would not treat '.' as the
        /// decimal point. The invariant parse keeps the default at one half on every machine.
        /// </summary>
        public static readonly DependencyProperty VforwardProperty
             = DependencyProperty.Register("Vforward", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Double.Parse("0.5", CultureInfo.InvariantCulture)));
        public static readonly DependencyProperty SchottkyVendorProperty
            = DependencyProperty.Register("SchottkyVendor", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty SchottkyPartNameProperty
            = DependencyProperty.Register("SchottkyPartName", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// typeof(double) is the same type as Double. The count defaults to 1, so one device is
        /// assumed until another number is set.
        /// </summary>
        public static readonly DependencyProperty NumOfSchottkyProperty
            = DependencyProperty.Register("NumOfSchottky", typeof(double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("1")));
        /// <summary>
        /// Registered with no metadata, so the value type double defaults to 0.0. SchottkyID does
        /// the same.
        /// </summary>
        public static readonly DependencyProperty SchottkyVRRMProperty
            = DependencyProperty.Register("SchottkyVRRM", typeof(double), typeof(OutputRailData));
        public static readonly DependencyProperty SchottkyIDProperty
            = DependencyProperty.Register("SchottkyID", typeof(double), typeof(OutputRailData));
        /// <summary>
        /// SchottkyPackage and SchottkyType are strings with null defaults.
        /// </summary>
        public static readonly DependencyProperty SchottkyPackageProperty
            = DependencyProperty.Register("SchottkyPackage", typeof(string), typeof(OutputRailData));
        public static readonly DependencyProperty SchottkyTypeProperty
            = DependencyProperty.Register("SchottkyType", typeof(string), typeof(OutputRailData));
        /// <summary>
        /// The Schottky dimensions are registered with no metadata at all and default to 0.0, like
        /// the empty-metadata dimensions elsewhere.
        /// </summary>
        public static readonly DependencyProperty SchottkyLengthProperty
            = DependencyProperty.Register("SchottkyLength", typeof(Double), typeof(OutputRailData));
        public static readonly DependencyProperty SchottkyWidthProperty
            = DependencyProperty.Register("SchottkyWidth", typeof(Double), typeof(OutputRailData));
        public static readonly DependencyProperty SchottkyHeightProperty
            = DependencyProperty.Register("SchottkyHeight", typeof(Double), typeof(OutputRailData));
        public static readonly DependencyProperty SchottkyUserNoteProperty
            = DependencyProperty.Register("SchottkyUserNote", typeof(String), typeof(OutputRailData));

        #endregion

        #region Control Stage

        /// <summary>
        /// The control stage 1 block registers 24 properties with the stage in each name. The sync
        /// stage 1 block and both stage 2 blocks each register the same 24 names with their own
        /// suffix, the sync blocks in a different order. A value added to one stage appears only in
        /// the blocks where it is registered.
        /// </summary>
        public static readonly DependencyProperty PartNameControlStage1Property
            = DependencyProperty.Register("PartNameControlStage1", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// The device count defaults to 1, like the other NumFets properties, while every numeric
        /// device value beside it defaults to 0.
        /// </summary>
        public static readonly DependencyProperty NumFetsControlStage1Property
            = DependencyProperty.Register("NumFetsControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("1")));
        /// <summary>
        /// RdsonControlStage1, Rdson1ControlStage1 and Rdson2ControlStage1 are three independent
        /// registrations, each defaulting to 0. None is derived from the others here.
        /// </summary>
        public static readonly DependencyProperty RdsonControlStage1Property
            = DependencyProperty.Register("RdsonControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Rdson1ControlStage1Property
            = DependencyProperty.Register("Rdson1ControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Vgs1ControlStage1 and Vgs2ControlStage1 are separate Doubles defaulting to 0.
        /// </summary>
        public static readonly DependencyProperty Vgs1ControlStage1Property
            = DependencyProperty.Register("Vgs1ControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Vgs2ControlStage1Property
            = DependencyProperty.Register("Vgs2ControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// QgControlStage1, QgsControlStage1, QgdControlStage1 and Qg2ControlStage1 are four
        /// independent values. The registration does not check that any one is the sum of others.
        /// </summary>
        public static readonly DependencyProperty QgControlStage1Property
            = DependencyProperty.Register("QgControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty QgsControlStage1Property
            = DependencyProperty.Register("QgsControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty QgdControlStage1Property
            = DependencyProperty.Register("QgdControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CossControlStage1Property
            = DependencyProperty.Register("CossControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Rdson2ControlStage1Property
            = DependencyProperty.Register("Rdson2ControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Qg2ControlStage1Property
            = DependencyProperty.Register("Qg2ControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VmillerControlStage1Property
            = DependencyProperty.Register("VmillerControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VthControlStage1Property
            = DependencyProperty.Register("VthControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RgControlStage1Property
            = DependencyProperty.Register("RgControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// VendorControlStage1 is a String with a null default, while PartNameControlStage1 above
        /// also starts as null.
        /// </summary>
        public static readonly DependencyProperty VendorControlStage1Property
            = DependencyProperty.Register("VendorControlStage1", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty VdssControlStage1Property
            = DependencyProperty.Register("VdssControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VdiodeControlStage1Property
            = DependencyProperty.Register("VdiodeControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The stage dimensions pass an explicit 0 default instead of empty metadata. The effective
        /// default is the same 0.0.
        /// </summary>
        public static readonly DependencyProperty LengthControlStage1Property
            = DependencyProperty.Register("LengthControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty WidthControlStage1Property
            = DependencyProperty.Register("WidthControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty HeightControlStage1Property
            = DependencyProperty.Register("HeightControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// PackageControlStage1 and UserNoteControlStage1 start as null.
        /// </summary>
        public static readonly DependencyProperty PackageControlStage1Property
            = DependencyProperty.Register("PackageControlStage1", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty UserNoteControlStage1Property
            = DependencyProperty.Register("UserNoteControlStage1", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// ThetaJXControlStage1 defaults to 0 and is the last of the 24 control stage 1
        /// registrations.
        /// </summary>
        public static readonly DependencyProperty ThetaJXControlStage1Property
            = DependencyProperty.Register("ThetaJXControlStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        #endregion

        #region Sync Stage

        /// <summary>
        /// The sync stage 1 block lists the same 24 names as control stage 1 in a different order.
        /// Order does not affect registration, so each name still resolves to its own per-instance
        /// value.
        /// </summary>
        public static readonly DependencyProperty PartNameSyncStage1Property
            = DependencyProperty.Register("PartNameSyncStage1", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// The sync stage count also defaults to 1.
        /// </summary>
        public static readonly DependencyProperty NumFetsSyncStage1Property
            = DependencyProperty.Register("NumFetsSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("1")));
        public static readonly DependencyProperty RdsonSyncStage1Property
            = DependencyProperty.Register("RdsonSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Rdson1SyncStage1Property
            = DependencyProperty.Register("Rdson1SyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Vgs1SyncStage1Property
            = DependencyProperty.Register("Vgs1SyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Vgs2SyncStage1Property
            = DependencyProperty.Register("Vgs2SyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty QgSyncStage1Property
            = DependencyProperty.Register("QgSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// RgSyncStage1 comes earlier here than RgControlStage1 does in its block. The order change
        /// has no effect.
        /// </summary>
        public static readonly DependencyProperty RgSyncStage1Property
            = DependencyProperty.Register("RgSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// VdiodeSyncStage1 defaults to 0, independent of VdiodeControlStage1.
        /// </summary>
        public static readonly DependencyProperty VdiodeSyncStage1Property
            = DependencyProperty.Register("VdiodeSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VendorSyncStage1Property
            = DependencyProperty.Register("VendorSyncStage1", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty VdssSyncStage1Property
            = DependencyProperty.Register("VdssSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty QgdSyncStage1Property
            = DependencyProperty.Register("QgdSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CossSyncStage1Property
            = DependencyProperty.Register("CossSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Rdson2SyncStage1Property
            = DependencyProperty.Register("Rdson2SyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Qg2SyncStage1Property
            = DependencyProperty.Register("Qg2SyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// QgsSyncStage1 appears after Qg2SyncStage1 in this block, still as its own Double
        /// defaulting to 0.
        /// </summary>
        public static readonly DependencyProperty QgsSyncStage1Property
            = DependencyProperty.Register("QgsSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VmillerSyncStage1Property
            = DependencyProperty.Register("VmillerSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VthSyncStage1Property
            = DependencyProperty.Register("VthSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The sync stage 1 dimensions also pass explicit 0 defaults.
        /// </summary>
        public static readonly DependencyProperty LengthSyncStage1Property
            = DependencyProperty.Register("LengthSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty WidthSyncStage1Property
            = DependencyProperty.Register("WidthSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty HeightSyncStage1Property
            = DependencyProperty.Register("HeightSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty PackageSyncStage1Property
            = DependencyProperty.Register("PackageSyncStage1", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty UserNoteSyncStage1Property
            = DependencyProperty.Register("UserNoteSyncStage1", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// ThetaJXSyncStage1 defaults to 0.
        /// </summary>
        public static readonly DependencyProperty ThetaJXSyncStage1Property
            = DependencyProperty.Register("ThetaJXSyncStage1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        #endregion

        #region Control Stage 2 Properties

        /// <summary>
        /// The control stage 2 block repeats the stage 1 names and order with the Stage2 suffix.
        /// Stage 1 and stage 2 values never share storage.
        /// </summary>
        public static readonly DependencyProperty PartNameControlStage2Property
            = DependencyProperty.Register("PartNameControlStage2", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// NumFetsControlStage2 defaults to 1 like its stage 1 counterpart.
        /// </summary>
        public static readonly DependencyProperty NumFetsControlStage2Property
            = DependencyProperty.Register("NumFetsControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("1")));
        public static readonly DependencyProperty RdsonControlStage2Property
            = DependencyProperty.Register("RdsonControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Rdson1ControlStage2Property
            = DependencyProperty.Register("Rdson1ControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Vgs1ControlStage2Property
            = DependencyProperty.Register("Vgs1ControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Vgs2ControlStage2Property
            = DependencyProperty.Register("Vgs2ControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty QgControlStage2Property
            = DependencyProperty.Register("QgControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty QgsControlStage2Property
            = DependencyProperty.Register("QgsControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty QgdControlStage2Property
            = DependencyProperty.Register("QgdControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CossControlStage2Property
            = DependencyProperty.Register("CossControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Rdson2ControlStage2Property
            = DependencyProperty.Register("Rdson2ControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Qg2ControlStage2Property
            = DependencyProperty.Register("Qg2ControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VmillerControlStage2Property
            = DependencyProperty.Register("VmillerControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VthControlStage2Property
            = DependencyProperty.Register("VthControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// RgControlStage2 defaults to 0.
        /// </summary>
        public static readonly DependencyProperty RgControlStage2Property
            = DependencyProperty.Register("RgControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VendorControlStage2Property
            = DependencyProperty.Register("VendorControlStage2", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty VdssControlStage2Property
            = DependencyProperty.Register("VdssControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VdiodeControlStage2Property
            = DependencyProperty.Register("VdiodeControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The control stage 2 dimensions use explicit 0 defaults.
        /// </summary>
        public static readonly DependencyProperty LengthControlStage2Property
            = DependencyProperty.Register("LengthControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty WidthControlStage2Property
            = DependencyProperty.Register("WidthControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty HeightControlStage2Property
            = DependencyProperty.Register("HeightControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty PackageControlStage2Property
            = DependencyProperty.Register("PackageControlStage2", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty UserNoteControlStage2Property
            = DependencyProperty.Register("UserNoteControlStage2", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty ThetaJXControlStage2Property
            = DependencyProperty.Register("ThetaJXControlStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        #endregion

        #region Sync Stage 2 Properties

        /// <summary>
        /// The sync stage 2 block repeats the sync stage 1 names and order with the Stage2 suffix.
        /// </summary>
        public static readonly DependencyProperty PartNameSyncStage2Property
            = DependencyProperty.Register("PartNameSyncStage2", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// NumFetsSyncStage2 defaults to 1.
        /// </summary>
        public static readonly DependencyProperty NumFetsSyncStage2Property
            = DependencyProperty.Register("NumFetsSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("1")));
        public static readonly DependencyProperty RdsonSyncStage2Property
            = DependencyProperty.Register("RdsonSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Rdson1SyncStage2Property
            = DependencyProperty.Register("Rdson1SyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Vgs1SyncStage2Property
            = DependencyProperty.Register("Vgs1SyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Vgs2SyncStage2Property
            = DependencyProperty.Register("Vgs2SyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty QgSyncStage2Property
            = DependencyProperty.Register("QgSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty RgSyncStage2Property
            = DependencyProperty.Register("RgSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VdiodeSyncStage2Property
            = DependencyProperty.Register("VdiodeSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VendorSyncStage2Property
            = DependencyProperty.Register("VendorSyncStage2", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty VdssSyncStage2Property
            = DependencyProperty.Register("VdssSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty QgdSyncStage2Property
            = DependencyProperty.Register("QgdSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty CossSyncStage2Property
            = DependencyProperty.Register("CossSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Rdson2SyncStage2Property
            = DependencyProperty.Register("Rdson2SyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty Qg2SyncStage2Property
            = DependencyProperty.Register("Qg2SyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty QgsSyncStage2Property
            = DependencyProperty.Register("QgsSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VmillerSyncStage2Property
            = DependencyProperty.Register("VmillerSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty VthSyncStage2Property
            = DependencyProperty.Register("VthSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The sync stage 2 dimensions default to 0.
        /// </summary>
        public static readonly DependencyProperty LengthSyncStage2Property
            = DependencyProperty.Register("LengthSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty WidthSyncStage2Property
            = DependencyProperty.Register("WidthSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty HeightSyncStage2Property
            = DependencyProperty.Register("HeightSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty PackageSyncStage2Property
            = DependencyProperty.Register("PackageSyncStage2", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty UserNoteSyncStage2Property
            = DependencyProperty.Register("UserNoteSyncStage2", typeof(String), typeof(OutputRailData));
        /// <summary>
        /// ThetaJXSyncStage2 is the last stage-specific registration. It defaults to 0.
        /// </summary>
        public static readonly DependencyProperty ThetaJXSyncStage2Property
            = DependencyProperty.Register("ThetaJXSyncStage2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        #endregion

        #region Performance

        /// <summary>
        /// The performance results default to 0, so a fresh instance reports zero efficiency and
        /// zero ripple until values are assigned. They have no callbacks and do not update from the
        /// inputs above on their own.
        /// </summary>
        public static readonly DependencyProperty EfficiencyProperty
             = DependencyProperty.Register("Efficiency", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// VoutRipplePercent has no unit enforced beyond its name; the stored number is whatever
        /// was last set.
        /// </summary>
        public static readonly DependencyProperty VoutRipplePercentProperty
            = DependencyProperty.Register("VoutRipplePercent", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        #endregion

        #region LossCurve (LFF) and Least Square (LMS) Analysis Data

        /// <summary>
        /// LossCurveA2, LossCurveA1, LossCurveA0 and LossCurveR2 are four Doubles defaulting to 0.
        /// They only store values, and the registration computes nothing.
        /// </summary>
        public static readonly DependencyProperty LossCurveA2Property
            = DependencyProperty.Register("LossCurveA2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveA1Property
            = DependencyProperty.Register("LossCurveA1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveA0Property
            = DependencyProperty.Register("LossCurveA0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// LossCurveR2 is independent of the three A values and is not recomputed when they change.
        /// </summary>
        public static readonly DependencyProperty LossCurveR2Property
            = DependencyProperty.Register("LossCurveR2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// The B-matrix values are named by row and entry. The a2, a1 or a0 suffix picks the row,
        /// and b2, b1, b0 or r2 picks the entry, giving 3 rows of 4, twelve Doubles in all, each
        /// defaulting to 0.
        /// </summary>
        public static readonly DependencyProperty LossCurveFit_BMatrix_b2a2Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_b2a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_BMatrix_b1a2Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_b1a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_BMatrix_b0a2Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_b0a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_BMatrix_r2a2Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_r2a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// This is the a1 row of the B matrix, with the same four entries as the a2 row above.
        /// </summary>
        public static readonly DependencyProperty LossCurveFit_BMatrix_b2a1Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_b2a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_BMatrix_b1a1Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_b1a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_BMatrix_b0a1Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_b0a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_BMatrix_r2a1Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_r2a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// This is the a0 row, the last of the three B-matrix rows.
        /// </summary>
        public static readonly DependencyProperty LossCurveFit_BMatrix_b2a0Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_b2a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_BMatrix_b1a0Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_b1a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_BMatrix_b0a0Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_b0a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_BMatrix_r2a0Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_r2a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        
        /// <summary>
        /// Each of the three Row strings sits beside the numeric entries of its row but is a
        /// separate registration with a null default. Setting the numbers does not fill in the
        /// string, and setting the string does not change the numbers.
        /// </summary>
        public static readonly DependencyProperty LossCurveFit_BMatrix_RowA2Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_RowA2", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty LossCurveFit_BMatrix_RowA1Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_RowA1", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty LossCurveFit_BMatrix_RowA0Property
            = DependencyProperty.Register("LossCurveFit_BMatrix_RowA0", typeof(String), typeof(OutputRailData));

        /// <summary>
        /// The C matrix extends the same naming by one level. The b and a suffixes together pick
        /// one of nine rows, b2a2 through b0a0, and c2, c1, c0 or r2 picks the entry, giving 36
        /// Doubles, each defaulting to 0.
        /// </summary>
        public static readonly DependencyProperty LossCurveFit_CMatrix_c2_b2a2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c2_b2a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c1_b2a2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c1_b2a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c0_b2a2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c0_b2a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_r2_b2a2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_r2_b2a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Row b1a2 of the C matrix, with four entries like every C-matrix row.
        /// </summary>
        public static readonly DependencyProperty LossCurveFit_CMatrix_c2_b1a2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c2_b1a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c1_b1a2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c1_b1a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c0_b1a2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c0_b1a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_r2_b1a2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_r2_b1a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Row b0a2 completes the three C-matrix rows that share the a2 suffix.
        /// </summary>
        public static readonly DependencyProperty LossCurveFit_CMatrix_c2_b0a2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c2_b0a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c1_b0a2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c1_b0a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c0_b0a2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c0_b0a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_r2_b0a2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_r2_b0a2", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Rows b2a1 through b0a1 follow, again with the c2, c1, c0 and r2 entries.
        /// </summary>
        public static readonly DependencyProperty LossCurveFit_CMatrix_c2_b2a1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c2_b2a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c1_b2a1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c1_b2a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c0_b2a1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c0_b2a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_r2_b2a1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_r2_b2a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty LossCurveFit_CMatrix_c2_b1a1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c2_b1a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c1_b1a1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c1_b1a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c0_b1a1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c0_b1a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_r2_b1a1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_r2_b1a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Row b0a1 completes the a1 rows of the C matrix.
        /// </summary>
        public static readonly DependencyProperty LossCurveFit_CMatrix_c2_b0a1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c2_b0a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c1_b0a1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c1_b0a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c0_b0a1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c0_b0a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_r2_b0a1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_r2_b0a1", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Rows b2a0 through b0a0 are the last three C-matrix rows.
        /// </summary>
        public static readonly DependencyProperty LossCurveFit_CMatrix_c2_b2a0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c2_b2a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c1_b2a0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c1_b2a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c0_b2a0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c0_b2a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_r2_b2a0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_r2_b2a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty LossCurveFit_CMatrix_c2_b1a0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c2_b1a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c1_b1a0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c1_b1a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c0_b1a0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c0_b1a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_r2_b1a0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_r2_b1a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Row b0a0 is the last numeric C-matrix row. Its four entries default to 0 like all the
        /// others.
        /// </summary>
        public static readonly DependencyProperty LossCurveFit_CMatrix_c2_b0a0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c2_b0a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c1_b0a0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c1_b0a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_c0_b0a0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_c0_b0a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty LossCurveFit_CMatrix_r2_b0a0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_r2_b0a0", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// There are nine Row strings, one per C-matrix row, named with upper-case B and A where
        /// the numeric names use lower-case b and a. Each defaults to null and is independent of
        /// the numbers in its row.
        /// </summary>
        public static readonly DependencyProperty LossCurveFit_CMatrix_RowB2A2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_RowB2A2", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty LossCurveFit_CMatrix_RowB1A2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_RowB1A2", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty LossCurveFit_CMatrix_RowB0A2Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_RowB0A2", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty LossCurveFit_CMatrix_RowB2A1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_RowB2A1", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty LossCurveFit_CMatrix_RowB1A1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_RowB1A1", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty LossCurveFit_CMatrix_RowB0A1Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_RowB0A1", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty LossCurveFit_CMatrix_RowB2A0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_RowB2A0", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty LossCurveFit_CMatrix_RowB1A0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_RowB1A0", typeof(String), typeof(OutputRailData));
        public static readonly DependencyProperty LossCurveFit_CMatrix_RowB0A0Property
            = DependencyProperty.Register("LossCurveFit_CMatrix_RowB0A0", typeof(String), typeof(OutputRailData));

        #endregion

        #region Current Limit
        /// <summary>
        /// Plain metadata with no callback, so unlike Ilim this property does not invoke
        /// OnIlimValueChanged. Ilim, IlimMax and IlimRangeSelectedMaxValue are three independent
        /// values as far as the property system is concerned.
        /// </summary>
        public static readonly DependencyProperty IlimMaxProperty
            = DependencyProperty.Register("IlimMax", typeof(Double), typeof(OutputRailData), new PropertyMetadata(Convert.ToDouble("0")));
        #endregion

        #endregion

        #endregion
    }
}
