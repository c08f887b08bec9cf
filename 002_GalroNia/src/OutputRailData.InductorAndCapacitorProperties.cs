/*
 * A partial WPF Control that holds the inputs and chosen parts for a power-rail design as
 * dependency properties, alongside a few helpers. Every property wrapper reads and writes a
 * matching ...Property identifier through GetValue and SetValue, so values live in the WPF
 * property system where bindings can reach them. The wrappers cover frequency limits, part
 * selection, input and output conditions, and the inductor. They also cover six capacitor groups:
 * bulk input, ceramic input, bulk and ceramic output, and bulk and ceramic output filter. The
 * helpers return the divider choices, build deferred part-name queries against a PrideDor context,
 * and parse user-typed numbers with culture-aware fallbacks.
 */
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System;
using System.Data.Objects;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Data.SqlServerCe;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization;
using System.Linq.Expressions;
using System.Numerics;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra;
using System.Globalization;

namespace GalroNia
{
    public partial class OutputRailData : System.Windows.Controls.Control
    {
        #region OutputRailData Methods

        #region Methods To Get Choices as List of Strings

        /// <summary>
        /// Builds a new list on every call, so a caller can add, remove or reorder items without
        /// changing what later calls return. The order is fixed: LOW_RANGE at index 0 and
        /// HIGH_RANGE at index 1, and code that maps a selected index back to an option depends on
        /// that order.
        /// </summary>
        public List<string> GetDividerSelectionsAsDescriptionListForDisplay()
        {
            List<string> DividerSelectionsAsDescriptionListForDisplay = new List<string>();

            // These codes are returned unchanged as the display text, so a renamed entry changes
            // what the user sees and what any stored selection must match.
            string[] dividerOptionsArray = new string[]
          {

                 "LOW_RANGE", "HIGH_RANGE"

          };

            // Copies the options one by one and keeps the array order.
            foreach (string DividerOption in dividerOptionsArray)
            {
                DividerSelectionsAsDescriptionListForDisplay.Add(DividerOption);
            }

            return DividerSelectionsAsDescriptionListForDisplay;
        }

        #endregion Methods To Get Choices as List of Strings

        #region Methods To Load/Update/Delete/Insert SQL Database

        /// <summary>
        /// The query is deferred, so it runs only when enumerated and needs prideDor to
        /// still be undisposed at that point. PartName must match exactly, and no match gives an
        /// empty sequence rather than null.
        /// </summary>
        IQueryable<IcParameter> GetIcParameters(PrideDor prideDor, string PartName)
        {

            // Each call only builds the query. Every enumeration of the result runs it again
            // against prideDor, so callers that need the rows more than once should materialise
            // them, for example with ToList, while the context is still open.
            return (from Part in prideDor.IcParameters
                    where Part.PartName == PartName
                    select Part);
        }

        /// <summary>
        /// Deferred like GetIcParameters. It runs against prideDor when enumerated, and an
        /// unknown partName yields an empty result.
        /// </summary>
        public IQueryable<SlopeCompSlope> GetSlopeCompSlope(PrideDor prideDor, string partName)
        {
            return (from Part in prideDor.SlopeCompSlopes
                    where Part.PartName == partName
                    select Part);
        }

        /// <summary>
        /// Follows the same pattern as GetIcParameters and GetSlopeCompSlope. It filters
        /// InternalComponents by an exact partName match, runs only when enumerated, needs prideDor
        /// to be undisposed at that time, and yields an empty sequence when no part matches.
        /// </summary>
        public IQueryable<InternalComponent> GetInternalComponents(PrideDor prideDor, string partName)
        {
            return (from Part in prideDor.InternalComponents
                    where Part.PartName == partName
                    select Part);
        }


        

        /// <summary>
        /// Returns the current VsenseMaxProgType value as it is, with no conversion or default
        /// applied.
        /// </summary>
        string GetVsenseMaxProgType()
        {
            return VsenseMaxProgType;
        }

        #endregion Methods To Load/Update/Delete/Insert SQL Database

        #region Method To Check Numbers with Culture

        /// <summary>
        /// Returns a pair: Item1 tells whether the input was accepted, and Item2 holds the value.
        /// It first tries a normal parse in the given culture, then falls back in order: empty text
        /// becomes 0, text containing OPEN becomes 10,000,000, and, for any culture name other than
        /// "en-US", separators are rewritten and parsed again. If every step fails, the result is
        /// (false, 0). A null Expression becomes "" through Convert.ToString, so it ends up as
        /// (true, 0).
        /// </summary>
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(Object Expression, string cultureInfo)
        {

            bool result = false;
            double Calculated = 0;
            // Non-string input is first turned into text with Convert.ToString. GetCultureInfo
            // throws for a null or unknown culture name, before any fallback runs.
            // NumberStyles.Any accepts whitespace, signs, group and decimal separators, exponents
            // and currency symbols. For example, "1.200,25" with "de-DE" or "1,200.25" with
            // "en-US" both give 1200.25. On failure, TryParse leaves Calculated at 0.
            result = double.TryParse(Convert.ToString(Expression), NumberStyles.Any,
                    CultureInfo.GetCultureInfo(cultureInfo), out Calculated);

            // The fallbacks run only when the culture parse fails. Text that parses to 0, such as
            // "0", returns (true, 0) straight from the first step.
            if (result == false)
            {
                //Check if User wants Open Circuit as a Feedback Resistor means there is no R or R value is 0
                if (Convert.ToString(Expression) == "")
                {
                    Calculated = 0;
                    result = true;

                }
                //Check if User wants Open Circuit as a Feedback Resistor means it wants 10Meg Ohm in that case
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    double MEGA = 1000000;
                    // 10 × 1,000,000 gives 10,000,000, which is returned with result set to true.
                    Calculated = 10 * MEGA;
                    result = true;
                }
                //for 1,200.25 or 1'200,25 European or asian decimal
                else if (cultureInfo != "en-US")
                {
                    //for 1'200,24 decimal
                    string ExistingSingleQuotes, ExistingComma, NewDecimal;
                    ExistingSingleQuotes = "'";
                    ExistingComma = ",";
                    NewDecimal = ".";
                    // Single quotes are dropped as group separators. Commas are dropped when a dot is
                    // present, otherwise each comma becomes a dot, before parsing with the invariant
                    // culture. Example: "3,3" becomes "3.3" and gives 3.3.
                    string xWithoutQuotes = Convert.ToString(Expression).Replace(ExistingSingleQuotes, "");
                    // Traced examples: "1'200,25" loses its quote to give "1200,25". It has no
                    // dot, so the comma becomes a dot, giving "1200.25", which parses to 1200.25.
                    // "1,200.25" contains a dot, so its comma is dropped, giving 1200.25.
                    // "1,200,25" becomes "1.200.25", which the invariant parse rejects.
                    string xRewritten = xWithoutQuotes.Contains(NewDecimal) ? xWithoutQuotes.Replace(ExistingComma, "") : xWithoutQuotes.Replace(ExistingComma, NewDecimal);
                    // When the rewritten text is still not a number, this branch returns false.
                    double xRewrittenValue;
                    // The invariant culture makes "." the decimal point no matter which culture
                    // was passed in. NumberStyles.Float also allows surrounding whitespace, a
                    // leading sign and an exponent, so "1,5e3" becomes "1.5e3" and gives 1500.
                    bool xRewrittenParsed = double.TryParse(xRewritten, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out xRewrittenValue);
                    // A rewritten value of exactly 0 is not accepted. For example, "0,0" becomes
                    // "0.0" and parses to 0, but result stays false and Calculated stays 0.
                    if (xRewrittenParsed && xRewrittenValue != 0)
                    {
                        Calculated = xRewrittenValue;
                        result = true;
                    }
                }
            }
            // Item2 is 0 whenever Item1 is false, because every failing path leaves Calculated at
            // 0.
            return new Tuple<bool, double>(result, Calculated);

        }

        #endregion Method To Check Numbers with Culture

        #endregion OutputRailData Methods

        #region Dependency Properties

        #region Dependency Properties For Requirements

        #region Frequency

        /// <summary>
        /// The getter unboxes the stored object with a (double) cast, which needs a boxed double. A
        /// stored null or int would throw. The setter goes through SetValue, so bindings on
        /// FreqminProperty see the new value.
        /// </summary>
        public double Freqmin
        {
            get { return (double)GetValue(FreqminProperty); }
            set { SetValue(FreqminProperty, value); }
        }

        /// <summary>
        /// Stored separately from Freqmin. Nothing in these wrappers checks that Freqmax is at
        /// least Freqmin.
        /// </summary>
        public double Freqmax
        {
            get { return (double)GetValue(FreqmaxProperty); }
            set { SetValue(FreqmaxProperty, value); }
        }

        #endregion Frequency       

        #endregion Dependency Properties For Requirements

        #region Dependency Properties For Selection

        /// <summary>
        /// String properties use a reference cast, so a null stored value comes back as null,
        /// unlike the double properties, whose unboxing cast would throw.
        /// </summary>
        public string PartTopology
        {
            get { return (string)GetValue(PartTopologyProperty); }
            set { SetValue(PartTopologyProperty, value); }
        }

        /// <summary>
        /// Holds whatever text is set. The wrapper does not check it against any list of choices.
        /// </summary>
        public string PartType
        {
            get { return (string)GetValue(PartTypeProperty); }
            set { SetValue(PartTypeProperty, value); }
        }

        /// <summary>
        /// PartLength, PartWidth and PartHeight are three separate values. The wrappers apply no
        /// unit conversion and no range checks.
        /// </summary>
        public double PartLength
        {
            get { return (double)GetValue(PartLengthProperty); }
            set { SetValue(PartLengthProperty, value); }
        }
        public double PartWidth
        {
            get { return (double)GetValue(PartWidthProperty); }
            set { SetValue(PartWidthProperty, value); }
        }
        public double PartHeight
        {
            get { return (double)GetValue(PartHeightProperty); }
            set { SetValue(PartHeightProperty, value); }
        }

        /// <summary>
        /// Free text that is stored and returned unchanged.
        /// </summary>
        public string PartUserNote
        {
            get { return (string)GetValue(PartUserNoteProperty); }
            set { SetValue(PartUserNoteProperty, value); }
        }

        #endregion Dependency Properties For Selection

        #region Dependency Properties that just carry data

        /// <summary>
        /// VinToCalc, IoToCalc and MinIoToCalc sit in the data-only region. Their wrappers read and
        /// write the property system with no side effects of their own.
        /// </summary>
        public double VinToCalc
        {
            get { return (double)GetValue(VinToCalcProperty); }
            set { SetValue(VinToCalcProperty, value); }
        }
        //VinToCalc
        public double IoToCalc
        {
            get { return (double)GetValue(IoToCalcProperty); }
            set { SetValue(IoToCalcProperty, value); }
        }
        //IoToCalc
        public double MinIoToCalc
        {
            // Nothing here ties MinIoToCalc to IoToCalc or enforces any order between them.
            get { return (double)GetValue(MinIoToCalcProperty); }
            set { SetValue(MinIoToCalcProperty, value); }
        }
        //MinIoToCalc
        public double MaxVin
        {
            // MaxVin, NomVin and MinVin are set one at a time. The wrappers do not keep MinVin ≤
            // NomVin ≤ MaxVin, so a caller can leave them out of order.
            get { return (double)GetValue(MaxVinProperty); }
            set { SetValue(MaxVinProperty, value); }
        }
        public double NomVin
        {
            get { return (double)GetValue(NomVinProperty); }
            set { SetValue(NomVinProperty, value); }
        }
        public double MinVin
        {
            get { return (double)GetValue(MinVinProperty); }
            set { SetValue(MinVinProperty, value); }
        }
        /// <summary>
        /// The value is stored as given. Nothing here rejects zero or negative input, so code that
        /// divides by it must check for that itself.
        /// </summary>
        public double SwitchingFreq
        {
            get { return (double)GetValue(SwitchingFreqProperty); }
            set { SetValue(SwitchingFreqProperty, value); }
        }
        /// <summary>
        /// OutputVol and OutputCur are stored separately from VinToCalc and IoToCalc. Setting one
        /// pair does not update the other.
        /// </summary>
        public double OutputVol
        {
            get { return (double)GetValue(OutputVolProperty); }
            set { SetValue(OutputVolProperty, value); }
        }
        public double OutputCur
        {
            get { return (double)GetValue(OutputCurProperty); }
            set { SetValue(OutputCurProperty, value); }
        }

        /// <summary>
        /// Counts such as NPh, NPhSlave and NIc are held as double, so nothing here rounds them or
        /// rejects fractional, zero or negative values.
        /// </summary>
        public double NPh
        {
            get { return (double)GetValue(NPhProperty); }
            set { SetValue(NPhProperty, value); }
        }

        public double NPhSlave
        {
            get { return (double)GetValue(NPhSlaveProperty); }
            set { SetValue(NPhSlaveProperty, value); }
        }

        public double NIc
        {
            get { return (double)GetValue(NIcProperty); }
            set { SetValue(NIcProperty, value); }
        }
        /// <summary>
        /// Stored in the same way as the other input voltages, with no link to MaxVin, NomVin or
        /// MinVin.
        /// </summary>
        public double VinD
        {
            get { return (double)GetValue(VinDProperty); }
            set { SetValue(VinDProperty, value); }
        }
        //back calculation things
        public double Ta
        {
            // Ta, InductorThetaWA and InductorRipplePercentDesired follow the same
            // GetValue/SetValue pattern. A value set here reaches other logic only through reads
            // or bindings on their properties.
            get { return (double)GetValue(TaProperty); }
            set { SetValue(TaProperty, value); }
        }
        public double InductorThetaWA
        {
            get { return (double)GetValue(InductorThetaWAProperty); }
            set { SetValue(InductorThetaWAProperty, value); }
        }
        public double InductorRipplePercentDesired
        {
            get { return (double)GetValue(InductorRipplePercentDesiredProperty); }
            set { SetValue(InductorRipplePercentDesiredProperty, value); }
        }

        //END: back calculation things


        #region INDUCTOR

        public double Lo
        {
            // Lo and DCR hold the chosen inductor's values as doubles. The getters throw if
            // anything other than a boxed double was stored.
            get { return (double)GetValue(LoProperty); }
            set { SetValue(LoProperty, value); }
        }
        public double DCR
        {
            get { return (double)GetValue(DCRProperty); }
            set { SetValue(DCRProperty, value); }
        }
        /// <summary>
        /// InductorManufacturer and InductorPartNumber are independent strings, so changing one
        /// does not clear or update the other.
        /// </summary>
        public string InductorManufacturer
        {
            get { return (string)GetValue(InductorManufacturerProperty); }
            set { SetValue(InductorManufacturerProperty, value); }
        }
        public string InductorPartNumber
        {
            get { return (string)GetValue(InductorPartNumberProperty); }
            set { SetValue(InductorPartNumberProperty, value); }
        }
        /// <summary>
        /// The three inductor dimensions are separate from PartLength, PartWidth and PartHeight.
        /// Setting one set leaves the other set unchanged.
        /// </summary>
        public double InductorLength
        {
            get { return (double)GetValue(InductorLengthProperty); }
            set { SetValue(InductorLengthProperty, value); }
        }

        public double InductorWidth
        {
            get { return (double)GetValue(InductorWidthProperty); }
            set { SetValue(InductorWidthProperty, value); }
        }

        public double InductorHeight
        {
            get { return (double)GetValue(InductorHeightProperty); }
            set { SetValue(InductorHeightProperty, value); }
        }


        /// <summary>
        /// Free text that is stored and returned unchanged.
        /// </summary>
        public string InductorUserNote
        {
            get { return (string)GetValue(InductorUserNoteProperty); }
            set { SetValue(InductorUserNoteProperty, value); }
        }

        /// <summary>
        /// InductorIsat, InductorIheat, InductorTheat and InductorCoreLoss are stored as given. The
        /// wrappers do not derive them from each other or from Lo.
        /// </summary>
        public double InductorIsat
        {
            get { return (double)GetValue(InductorIsatProperty); }
            set { SetValue(InductorIsatProperty, value); }
        }
        public double InductorIheat
        {
            get { return (double)GetValue(InductorIheatProperty); }
            set { SetValue(InductorIheatProperty, value); }
        }
        public double InductorTheat
        {
            get { return (double)GetValue(InductorTheatProperty); }
            set { SetValue(InductorTheatProperty, value); }
        }
        public double InductorCoreLoss
        {
            get { return (double)GetValue(InductorCoreLossProperty); }
            set { SetValue(InductorCoreLossProperty, value); }
        }
        #endregion INDUCTOR




        #region  INPUT CAPACITOR

        public double Cin
        {
            // Cin and CinESR describe one input capacitor. The parallel count is kept separately
            // in NCin, and nothing here multiplies the two.
            get { return (double)GetValue(CinProperty); }
            set { SetValue(CinProperty, value); }
        }

        public double CinESR
        {
            get { return (double)GetValue(CinESRProperty); }
            set { SetValue(CinESRProperty, value); }
        }

        //NCin INPUT CAPACITOR
        public double NCin
        {
            // Stored as double, so a fractional or zero count is not rejected by this wrapper.
            get { return (double)GetValue(NCinProperty); }
            set { SetValue(NCinProperty, value); }
        }

        /// <summary>
        /// CinManufacturer, CinPartNumber and CinPackage are independent strings that stay as set
        /// until each is changed.
        /// </summary>
        public string CinManufacturer
        {
            get { return (string)GetValue(CinManufacturerProperty); }
            set { SetValue(CinManufacturerProperty, value); }
        }
        public string CinPartNumber
        {
            get { return (string)GetValue(CinPartNumberProperty); }
            set { SetValue(CinPartNumberProperty, value); }
        }
        public string CinPackage
        {
            get { return (string)GetValue(CinPackageProperty); }
            set { SetValue(CinPackageProperty, value); }
        }
        /// <summary>
        /// The input capacitor dimensions are separate from the ceramic input capacitor dimensions.
        /// Updating one group leaves the other unchanged.
        /// </summary>
        public double CinLength
        {
            get { return (double)GetValue(CinLengthProperty); }
            set { SetValue(CinLengthProperty, value); }
        }

        public double CinWidth
        {
            get { return (double)GetValue(CinWidthProperty); }
            set { SetValue(CinWidthProperty, value); }
        }

        public double CinHeight
        {
            get { return (double)GetValue(CinHeightProperty); }
            set { SetValue(CinHeightProperty, value); }
        }

        public string CinUserNote
        {
            get { return (string)GetValue(CinUserNoteProperty); }
            set { SetValue(CinUserNoteProperty, value); }
        }



        /// <summary>
        /// CinAtHalfRated, CinAtFullRated and CinAtNoVoltage are set independently. CinDerated is
        /// also its own stored value; these wrappers do not compute it from the other three.
        /// </summary>
        public double CinAtHalfRated
        {
            get { return (double)GetValue(CinAtHalfRatedProperty); }
            set { SetValue(CinAtHalfRatedProperty, value); }
        }

        public double CinAtFullRated
        {
            get { return (double)GetValue(CinAtFullRatedProperty); }
            set { SetValue(CinAtFullRatedProperty, value); }
        }

        public double CinAtNoVoltage
        {
            get { return (double)GetValue(CinAtNoVoltageProperty); }
            set { SetValue(CinAtNoVoltageProperty, value); }
        }

        public double CinDerated
        {
            get { return (double)GetValue(CinDeratedProperty); }
            set { SetValue(CinDeratedProperty, value); }
        }


        /// <summary>
        /// Stored as given. Nothing here compares CinVoltageRating with MaxVin.
        /// </summary>
        public double CinVoltageRating
        {
            get { return (double)GetValue(CinVoltageRatingProperty); }
            set { SetValue(CinVoltageRatingProperty, value); }
        }
        #endregion /* IMPUT CAPACITOR */


        #region /* Ceramic IMPUT CAPACITOR */

        public double CinCeramic
        {
            // The ceramic input group repeats the layout of the bulk input group: value, ESR,
            // count, part text, dimensions and derating points. A field added to one group has no
            // counterpart in the other unless it is added there too.
            get { return (double)GetValue(CinCeramicProperty); }
            set { SetValue(CinCeramicProperty, value); }
        }

        public double CinCeramicESR
        {
            get { return (double)GetValue(CinCeramicESRProperty); }
            set { SetValue(CinCeramicESRProperty, value); }
        }
        //NCin Ceramic INPUT CAPACITOR PARALLEL
        public double NCinCeramic
        {
            // Stored as double, so a fractional or zero count is not rejected by this wrapper.
            get { return (double)GetValue(NCinCeramicProperty); }
            set { SetValue(NCinCeramicProperty, value); }
        }

        /// <summary>
        /// Stored independently of CinManufacturer, CinPartNumber and CinPackage, so both input
        /// capacitor choices can hold different parts at the same time.
        /// </summary>
        public string CinCeramicManufacturer
        {
            get { return (string)GetValue(CinCeramicManufacturerProperty); }
            set { SetValue(CinCeramicManufacturerProperty, value); }
        }
        public string CinCeramicPartNumber
        {
            get { return (string)GetValue(CinCeramicPartNumberProperty); }
            set { SetValue(CinCeramicPartNumberProperty, value); }
        }
        public string CinCeramicPackage
        {
            get { return (string)GetValue(CinCeramicPackageProperty); }
            set { SetValue(CinCeramicPackageProperty, value); }
        }

        /// <summary>
        /// Dimensions for the ceramic input part only, separate from the bulk input dimensions.
        /// </summary>
        public double CinCeramicLength
        {
            get { return (double)GetValue(CinCeramicLengthProperty); }
            set { SetValue(CinCeramicLengthProperty, value); }
        }
        public double CinCeramicWidth
        {
            get { return (double)GetValue(CinCeramicWidthProperty); }
            set { SetValue(CinCeramicWidthProperty, value); }
        }
        public double CinCeramicHeight
        {
            get { return (double)GetValue(CinCeramicHeightProperty); }
            set { SetValue(CinCeramicHeightProperty, value); }
        }

        public string CinCeramicUserNote
        {
            get { return (string)GetValue(CinCeramicUserNoteProperty); }
            set { SetValue(CinCeramicUserNoteProperty, value); }
        }



        /// <summary>
        /// The ceramic input derating points and CinCeramicDerated are stored separately from each
        /// other. Nothing in these wrappers relates them.
        /// </summary>
        public double CinCeramicAtHalfRated
        {
            get { return (double)GetValue(CinCeramicAtHalfRatedProperty); }
            set { SetValue(CinCeramicAtHalfRatedProperty, value); }
        }

        public double CinCeramicAtFullRated
        {
            get { return (double)GetValue(CinCeramicAtFullRatedProperty); }
            set { SetValue(CinCeramicAtFullRatedProperty, value); }
        }

        public double CinCeramicAtNoVoltage
        {
            get { return (double)GetValue(CinCeramicAtNoVoltageProperty); }
            set { SetValue(CinCeramicAtNoVoltageProperty, value); }
        }

        public double CinCeramicDerated
        {
            get { return (double)GetValue(CinCeramicDeratedProperty); }
            set { SetValue(CinCeramicDeratedProperty, value); }
        }

        /// <summary>
        /// Stored as given. Nothing here compares CinCeramicVoltageRating with MaxVin or with
        /// CinVoltageRating.
        /// </summary>
        public double CinCeramicVoltageRating
        {
            get { return (double)GetValue(CinCeramicVoltageRatingProperty); }
            set { SetValue(CinCeramicVoltageRatingProperty, value); }
        }

        #endregion  Ceramic IMPUT CAPACITOR

        #region /* Bulk OUTPUT Capacitor */

        public double Cob
        {
            // Cob, ESRb, ESLb and Numb belong to the bulk output group, marked by the b suffix,
            // and are read and written independently.
            get { return (double)GetValue(CobProperty); }
            set { SetValue(CobProperty, value); }
        }

        public double ESRb
        {
            get { return (double)GetValue(ESRbProperty); }
            set { SetValue(ESRbProperty, value); }
        }

        public double ESLb
        {
            get { return (double)GetValue(ESLbProperty); }
            set { SetValue(ESLbProperty, value); }
        }

        /* NUMBER OF PARALLEL BULK CAPACITORS */
        public double Numb
        {
            // Stored as double, so nothing here rounds the count or rejects zero.
            get { return (double)GetValue(NumbProperty); }
            set { SetValue(NumbProperty, value); }
        }

        /// <summary>
        /// These strings describe the bulk output part and are separate from the bulk filter
        /// strings, which use a similar naming prefix.
        /// </summary>
        public string BulkCapacitorManufacturer
        {
            get { return (string)GetValue(BulkCapacitorManufacturerProperty); }
            set { SetValue(BulkCapacitorManufacturerProperty, value); }
        }
        public string BulkCapacitorPartNumber
        {
            get { return (string)GetValue(BulkCapacitorPartNumberProperty); }
            set { SetValue(BulkCapacitorPartNumberProperty, value); }
        }
        /// <summary>
        /// Dimensions for the bulk output part only. They are not linked to
        /// BulkFilterCapacitorLength and the related filter dimensions.
        /// </summary>
        public double BulkCapacitorLength
        {
            get { return (double)GetValue(BulkCapacitorLengthProperty); }
            set { SetValue(BulkCapacitorLengthProperty, value); }
        }

        public double BulkCapacitorWidth
        {
            get { return (double)GetValue(BulkCapacitorWidthProperty); }
            set { SetValue(BulkCapacitorWidthProperty, value); }
        }

        public double BulkCapacitorHeight
        {
            get { return (double)GetValue(BulkCapacitorHeightProperty); }
            set { SetValue(BulkCapacitorHeightProperty, value); }
        }
        public string BulkCapacitorPackage
        {
            get { return (string)GetValue(BulkCapacitorPackageProperty); }
            set { SetValue(BulkCapacitorPackageProperty, value); }
        }


        public string BulkCapacitorUserNote
        {
            get { return (string)GetValue(BulkCapacitorUserNoteProperty); }
            set { SetValue(BulkCapacitorUserNoteProperty, value); }
        }



        /// <summary>
        /// CobAtHalfRated, CobAtFullRated, CobAtNoVoltage and CobDerated are four separate stored
        /// values. None of them is derived from the others here.
        /// </summary>
        public double CobAtHalfRated
        {
            get { return (double)GetValue(CobAtHalfRatedProperty); }
            set { SetValue(CobAtHalfRatedProperty, value); }
        }

        public double CobAtFullRated
        {
            get { return (double)GetValue(CobAtFullRatedProperty); }
            set { SetValue(CobAtFullRatedProperty, value); }
        }

        public double CobAtNoVoltage
        {
            get { return (double)GetValue(CobAtNoVoltageProperty); }
            set { SetValue(CobAtNoVoltageProperty, value); }
        }

        public double CobDerated
        {
            get { return (double)GetValue(CobDeratedProperty); }
            set { SetValue(CobDeratedProperty, value); }
        }


        /// <summary>
        /// Stored as given. Nothing here checks CobVoltageRating against OutputVol.
        /// </summary>
        public double CobVoltageRating
        {
            get { return (double)GetValue(CobVoltageRatingProperty); }
            set { SetValue(CobVoltageRatingProperty, value); }
        }
        #endregion  /* Bulk OUTPUT Capacitor */

        #region /* Ceramic OUTPUT Capacitor */
        public double Coc
        {
            // Coc, ESRc, ESLc and Numc make up the ceramic output group, marked by the c suffix,
            // and mirror the bulk output b fields.
            get { return (double)GetValue(CocProperty); }
            set { SetValue(CocProperty, value); }
        }
        public double ESRc
        {
            get { return (double)GetValue(ESRcProperty); }
            set { SetValue(ESRcProperty, value); }
        }
        public double ESLc
        {
            get { return (double)GetValue(ESLcProperty); }
            set { SetValue(ESLcProperty, value); }
        }
        /// <summary>
        /// Stored as double, so nothing here rounds the count or rejects zero.
        /// </summary>
        public double Numc
        {
            get { return (double)GetValue(NumcProperty); }
            set { SetValue(NumcProperty, value); }
        }



        /// <summary>
        /// The ceramic output part text is separate from the ceramic filter part text, even though
        /// the names differ only by "Filter".
        /// </summary>
        public string CeramicCapacitorManufacturer
        {
            get { return (string)GetValue(CeramicCapacitorManufacturerProperty); }
            set { SetValue(CeramicCapacitorManufacturerProperty, value); }
        }
        public string CeramicCapacitorPartNumber
        {
            get { return (string)GetValue(CeramicCapacitorPartNumberProperty); }
            set { SetValue(CeramicCapacitorPartNumberProperty, value); }
        }
        /// <summary>
        /// Dimensions for the ceramic output part only, independent of the ceramic filter
        /// dimensions.
        /// </summary>
        public double CeramicCapacitorLength
        {
            get { return (double)GetValue(CeramicCapacitorLengthProperty); }
            set { SetValue(CeramicCapacitorLengthProperty, value); }
        }

        public double CeramicCapacitorWidth
        {
            get { return (double)GetValue(CeramicCapacitorWidthProperty); }
            set { SetValue(CeramicCapacitorWidthProperty, value); }
        }

        public double CeramicCapacitorHeight
        {
            get { return (double)GetValue(CeramicCapacitorHeightProperty); }
            set { SetValue(CeramicCapacitorHeightProperty, value); }
        }

        public string CeramicCapacitorPackage
        {
            get { return (string)GetValue(CeramicCapacitorPackageProperty); }
            set { SetValue(CeramicCapacitorPackageProperty, value); }
        }

        public string CeramicCapacitorUserNote
        {
            get { return (string)GetValue(CeramicCapacitorUserNoteProperty); }
            set { SetValue(CeramicCapacitorUserNoteProperty, value); }
        }



        /// <summary>
        /// The ceramic output derating points are stored separately. CocDerated is set on its own,
        /// not computed from them.
        /// </summary>
        public double CocAtHalfRated
        {
            get { return (double)GetValue(CocAtHalfRatedProperty); }
            set { SetValue(CocAtHalfRatedProperty, value); }
        }

        public double CocAtFullRated
        {
            get { return (double)GetValue(CocAtFullRatedProperty); }
            set { SetValue(CocAtFullRatedProperty, value); }
        }

        public double CocAtNoVoltage
        {
            get { return (double)GetValue(CocAtNoVoltageProperty); }
            set { SetValue(CocAtNoVoltageProperty, value); }
        }

        public double CocDerated
        {
            get { return (double)GetValue(CocDeratedProperty); }
            set { SetValue(CocDeratedProperty, value); }
        }
        /// <summary>
        /// Stored as given. Nothing here checks CocVoltageRating against OutputVol.
        /// </summary>
        public double CocVoltageRating
        {
            get { return (double)GetValue(CocVoltageRatingProperty); }
            set { SetValue(CocVoltageRatingProperty, value); }
        }

        #endregion /* Ceramic OUTPUT Capacitor */

        #region /* Bulk filter OUTPUT Capacitor */
        public double Cobf
        {
            // Cobf, ESRbf, ESLbf and Numbf make up the bulk filter group, marked by the bf suffix,
            // and mirror the bulk output fields.
            get { return (double)GetValue(CobfProperty); }
            set { SetValue(CobfProperty, value); }
        }

        public double ESRbf
        {
            get { return (double)GetValue(ESRbfProperty); }
            set { SetValue(ESRbfProperty, value); }
        }
        public double ESLbf
        {
            get { return (double)GetValue(ESLbfProperty); }
            set { SetValue(ESLbfProperty, value); }
        }

        /// <summary>
        /// Stored as double, so nothing here rounds the count or rejects zero.
        /// </summary>
        public double Numbf
        {
            get { return (double)GetValue(NumbfProperty); }
            set { SetValue(NumbfProperty, value); }
        }


        /// <summary>
        /// The bulk filter part text is independent of the bulk output part text.
        /// </summary>
        public string BulkFilterCapacitorManufacturer
        {
            get { return (string)GetValue(BulkFilterCapacitorManufacturerProperty); }
            set { SetValue(BulkFilterCapacitorManufacturerProperty, value); }
        }
        public string BulkFilterCapacitorPartNumber
        {
            get { return (string)GetValue(BulkFilterCapacitorPartNumberProperty); }
            set { SetValue(BulkFilterCapacitorPartNumberProperty, value); }
        }
        /// <summary>
        /// Dimensions for the bulk filter part only.
        /// </summary>
        public double BulkFilterCapacitorLength
        {
            get { return (double)GetValue(BulkFilterCapacitorLengthProperty); }
            set { SetValue(BulkFilterCapacitorLengthProperty, value); }
        }

        public double BulkFilterCapacitorWidth
        {
            get { return (double)GetValue(BulkFilterCapacitorWidthProperty); }
            set { SetValue(BulkFilterCapacitorWidthProperty, value); }
        }

        public double BulkFilterCapacitorHeight
        {
            get { return (double)GetValue(BulkFilterCapacitorHeightProperty); }
            set { SetValue(BulkFilterCapacitorHeightProperty, value); }
        }
        public string BulkFilterCapacitorPackage
        {
            get { return (string)GetValue(BulkFilterCapacitorPackageProperty); }
            set { SetValue(BulkFilterCapacitorPackageProperty, value); }
        }

        public string BulkFilterCapacitorUserNote
        {
            get { return (string)GetValue(BulkFilterCapacitorUserNoteProperty); }
            set { SetValue(BulkFilterCapacitorUserNoteProperty, value); }
        }

        /// <summary>
        /// CobfAtHalfRated, CobfAtFullRated, CobfAtNoVoltage and CobfDerated are each stored
        /// separately, with no calculation in these wrappers.
        /// </summary>
        public double CobfAtHalfRated
        {
            get { return (double)GetValue(CobfAtHalfRatedProperty); }
            set { SetValue(CobfAtHalfRatedProperty, value); }
        }

        public double CobfAtFullRated
        {
            get { return (double)GetValue(CobfAtFullRatedProperty); }
            set { SetValue(CobfAtFullRatedProperty, value); }
        }

        public double CobfAtNoVoltage
        {
            get { return (double)GetValue(CobfAtNoVoltageProperty); }
            set { SetValue(CobfAtNoVoltageProperty, value); }
        }

        public double CobfDerated
        {
            get { return (double)GetValue(CobfDeratedProperty); }
            set { SetValue(CobfDeratedProperty, value); }
        }
        /// <summary>
        /// Stored as given, with no comparison against the output voltage.
        /// </summary>
        public double CobfVoltageRating
        {
            get { return (double)GetValue(CobfVoltageRatingProperty); }
            set { SetValue(CobfVoltageRatingProperty, value); }
        }
        #endregion  /* Bulk filter OUTPUT Capacitor */

        #region /* Ceramic filter OUTPUT Capacitor */

        public double Cocf
        {
            // Cocf, ESRcf, ESLcf and Numcf make up the ceramic filter group, marked by the cf
            // suffix, and mirror the ceramic output fields.
            get { return (double)GetValue(CocfProperty); }
            set { SetValue(CocfProperty, value); }
        }
        public double ESRcf
        {
            get { return (double)GetValue(ESRcfProperty); }
            set { SetValue(ESRcfProperty, value); }
        }
        public double ESLcf
        {
            get { return (double)GetValue(ESLcfProperty); }
            set { SetValue(ESLcfProperty, value); }
        }
        /// <summary>
        /// Stored as double, so nothing here rounds the count or rejects zero.
        /// </summary>
        public double Numcf
        {
            get { return (double)GetValue(NumcfProperty); }
            set { SetValue(NumcfProperty, value); }
        }


        /// <summary>
        /// The ceramic filter part text is independent of the ceramic output part text.
        /// </summary>
        public string CeramicFilterCapacitorManufacturer
        {
            get { return (string)GetValue(CeramicFilterCapacitorManufacturerProperty); }
            set { SetValue(CeramicFilterCapacitorManufacturerProperty, value); }
        }
        public string CeramicFilterCapacitorPartNumber
        {
            get { return (string)GetValue(CeramicFilterCapacitorPartNumberProperty); }
            set { SetValue(CeramicFilterCapacitorPartNumberProperty, value); }
        }
        /// <summary>
        /// Dimensions for the ceramic filter part only.
        /// </summary>
        public double CeramicFilterCapacitorLength
        {
            get { return (double)GetValue(CeramicFilterCapacitorLengthProperty); }
            set { SetValue(CeramicFilterCapacitorLengthProperty, value); }
        }

        public double CeramicFilterCapacitorWidth
        {
            get { return (double)GetValue(CeramicFilterCapacitorWidthProperty); }
            set { SetValue(CeramicFilterCapacitorWidthProperty, value); }
        }

        public double CeramicFilterCapacitorHeight
        {
            get { return (double)GetValue(CeramicFilterCapacitorHeightProperty); }
            set { SetValue(CeramicFilterCapacitorHeightProperty, value); }
        }

        public string CeramicFilterCapacitorPackage
        {
            get { return (string)GetValue(CeramicFilterCapacitorPackageProperty); }
            set { SetValue(CeramicFilterCapacitorPackageProperty, value); }
        }

        public string CeramicFilterCapacitorUserNote
        {
            get { return (string)GetValue(CeramicFilterCapacitorUserNoteProperty); }
            set { SetValue(CeramicFilterCapacitorUserNoteProperty, value); }
        }


        /// <summary>
        /// Stored as given. Like the other derating points, it is not calculated in this wrapper.
        /// </summary>
        public double CocfAtHalfRated
        {
            get { return (double)GetValue(CocfAtHalfRatedProperty); }
            set { SetValue(CocfAtHalfRatedProperty, value); }
        }

        #endregion /* Ceramic filter OUTPUT Capacitor */





        #endregion Dependency Properties that just carry data


        #endregion Dependency Properties
    }
}
