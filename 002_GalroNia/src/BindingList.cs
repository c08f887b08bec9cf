/*
 * Builds, when constructed, a fixed and ordered table that pairs each text-box or combo-box field
 * type with the name of the property it binds to and, for most fields, a converter object. The
 * only constructor fills the public Entries list with 262 entries in one set order, and the class
 * holds no other state. Each entry sets exactly one of TextboxValueType or ComboBoxValueType, and
 * 13 entries carry no converter. Several property names are bound by two or three field types, so
 * one property can back more than one field.
 */
using System.Collections.Generic;

namespace GalroNia
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly. Its only member besides
    /// the constructor is Entries, so whatever code reads the table gets all of it through that
    /// field.
    /// </summary>
    class BindingList
    {
        /// <summary>
        /// Public and not readonly, so a caller can replace the whole list or add and remove
        /// entries after construction. The List keeps insertion order, so an entry's index is fixed
        /// by its place in the constructor. Right after construction Count is 262: 80 entries
        /// before the first IinRMS, 96 from there through DutyCycleAtVinMinDisplay, and 86 from the
        /// repeated IinRMS to the end.
        /// </summary>
        public IList<Entry> Entries = new List<Entry>(); 
        
         /// <summary>
         /// Takes no parameters and branches on nothing, so every instance gets the same 262
         /// entries in the same order. Each call creates its own Entry objects and its own
         /// converter objects, 249 in all, and no instance shares any of them with another.
         /// Property names are plain string literals, so the compiler never checks them against a
         /// type. Renaming a bound property elsewhere needs the same edit to the matching string
         /// here.
         /// </summary>
         public BindingList()
         {
             // Entries[0]. Each Add uses an object initializer, so Entry's parameterless
             // constructor runs first and the named properties are set afterwards. A property left
             // out of an initializer keeps whatever value Entry itself gives it. Up to VrefIn's
             // neighbours, an entry's index is its position in this run. For example, CompRth, the
             // fifteenth entry after this one, sits at index 26.
             Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputBulkCNom, BindingToPropertyName = "CobAtNoVoltage", BindingConverter = new uValuetoStringConverter() });
                // In the output bulk group, the nominal capacitance (CobAtNoVoltage) and Cob both
                // use uValuetoStringConverter, so the two capacitance fields share one converter
                // class. ESL, ESR and the count each use a different class.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputBulkC, BindingToPropertyName = "Cob", BindingConverter = new uValuetoStringConverter() });
                // ESLb uses nValuetoStringConverter, while ESRb on the next line uses
                // mValuetoStringConverter. Changing one of these converter classes changes only
                // the fields built with it here.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputBulkESL, BindingToPropertyName = "ESLb", BindingConverter = new nValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputBulkESR, BindingToPropertyName = "ESRb", BindingConverter = new mValuetoStringConverter() });
                // The bulk part count uses the plain ValuetoStringConverter, the same class that
                // every count-like field in this table uses, for example Numc, NCin, NPh and
                // NumOfSchottky.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputBulkNum, BindingToPropertyName = "Numb", BindingConverter = new ValuetoStringConverter() });
                // Manufacturer and part-number text fields use StringtoStringConverter here and in
                // the ceramic, inductor, input-capacitor, Schottky and MOSFET-name groups. The
                // Rsense manufacturer and part number further down are the two text fields of this
                // kind with no converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.BulkCapacitorManufacturer, BindingToPropertyName = "BulkCapacitorManufacturer", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.BulkCapacitorPartNumber, BindingToPropertyName = "BulkCapacitorPartNumber", BindingConverter = new StringtoStringConverter() });
                // The output ceramic group repeats the bulk group's field order and converter
                // classes one for one: u, u, n, m, plain, then two string converters. The two
                // groups keep no link, so a converter change made to one group has to be made to
                // the other by hand.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputCeramicCNom, BindingToPropertyName = "CocAtNoVoltage", BindingConverter = new uValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputCeramicC, BindingToPropertyName = "Coc", BindingConverter = new uValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputCeramicESL, BindingToPropertyName = "ESLc", BindingConverter = new nValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputCeramicESR, BindingToPropertyName = "ESRc", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputCeramicNum, BindingToPropertyName = "Numc", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CeramicCapacitorManufacturer, BindingToPropertyName = "CeramicCapacitorManufacturer", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CeramicCapacitorPartNumber, BindingToPropertyName = "CeramicCapacitorPartNumber", BindingConverter = new StringtoStringConverter() });
                // Lo, LoSuggest and LoInternal, the three inductance values in this group, all use
                // uValuetoStringConverter. DCR uses mValuetoStringConverter, and the
                // ripple-percent target is plain.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputInductance, BindingToPropertyName = "Lo", BindingConverter = new uValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputIndDCR, BindingToPropertyName = "DCR", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorRipplePercentDesired, BindingToPropertyName = "InductorRipplePercentDesired", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestInductance, BindingToPropertyName = "LoSuggest", BindingConverter = new uValuetoStringConverter() });
                // The phase-current fields bind PhaseCur, PhaseCurAtVinD and PhaseCurTotal, all
                // with the plain converter. The property name drops "Inductor" from the field
                // type's name, so a search by one name does not find the other.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorPhaseCurrent, BindingToPropertyName = "PhaseCur", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorPhaseCurrentAtVinD, BindingToPropertyName = "PhaseCurAtVinD", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorTotalPhaseCurrent, BindingToPropertyName = "PhaseCurTotal", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.LoInternal, BindingToPropertyName = "LoInternal", BindingConverter = new uValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorManufacturer, BindingToPropertyName = "InductorManufacturer", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorPartNumber, BindingToPropertyName = "InductorPartNumber", BindingConverter = new StringtoStringConverter() });
                // Across the compensation block, names starting with C get pValuetoStringConverter
                // and names starting with R get kValuetoStringConverter, ten entries alternating
                // that way. The Suggest entries near the end of the table follow the same C-to-p
                // and R-to-k pattern.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CompCthp, BindingToPropertyName = "Cthp", BindingConverter = new pValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CompCth, BindingToPropertyName = "Cth", BindingConverter = new pValuetoStringConverter() });
                // CompRth binds the property "Rth", which the combo-box entry Rth at index 46 also
                // binds. Both entries use kValuetoStringConverter, so the two fields pair one
                // property with the same converter class.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CompRth, BindingToPropertyName = "Rth", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.Ccomp, BindingToPropertyName = "Ccomp", BindingConverter = new pValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.R1, BindingToPropertyName = "R1", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.C3, BindingToPropertyName = "C3", BindingConverter = new pValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.R3, BindingToPropertyName = "R3", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.C1, BindingToPropertyName = "C1", BindingConverter = new pValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.R2, BindingToPropertyName = "R2", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.C2, BindingToPropertyName = "C2", BindingConverter = new pValuetoStringConverter() });
                // The property names put "Actual" last (RfbTopActual, RfbBotActual), while the
                // field types put it first. The two tolerances after them use the plain converter,
                // not the k converter the resistances use.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.ActualFeedbackResTop, BindingToPropertyName = "RfbTopActual", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.ActualFeedbackResBot, BindingToPropertyName = "RfbBotActual", BindingConverter = new kValuetoStringConverter() });
                // The tolerance entries list Bot before Top, the reverse of the resistor entries
                // just above. Only the field type and property name tie an entry to its field, so
                // this order changes indexes, not which property a field binds.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.FeedbackRbotTolerance, BindingToPropertyName = "RfbBotTolerance", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.FeedbackRtopTolerance, BindingToPropertyName = "RfbTopTolerance", BindingConverter = new ValuetoStringConverter() });
                // The feedback capacitors use pValuetoStringConverter, like the other capacitors
                // in the compensation block, and unlike the input and output capacitances, which
                // use uValuetoStringConverter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CfbTopActual, BindingToPropertyName = "CfbTopActual", BindingConverter = new pValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CfbBotActual, BindingToPropertyName = "CfbBotActual", BindingConverter = new pValuetoStringConverter() });
                // The first combo-box entry, at index 40. It sets ComboBoxValueType instead of
                // TextboxValueType and leaves BindingConverter unset. It is one of 6 combo-box
                // entries, all at indexes 40 and 42 through 46.
                Entries.Add(new Entry { ComboBoxValueType = EnumTypes.enumComboBoxValueType.DividerSelection, BindingToPropertyName = "DividerSelection" });
                // A text-box entry, index 41, between the two selection combo boxes. It breaks the
                // otherwise continuous run of combo-box entries, so code that relies on the combo
                // entries being contiguous would be wrong about this index.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VrefIn, BindingToPropertyName = "VrefIn", BindingConverter = new ValuetoStringConverter() });
                // Like DividerSelection, this selection combo box sets no converter. These two are
                // the only combo-box entries without one.
                Entries.Add(new Entry { ComboBoxValueType = EnumTypes.enumComboBoxValueType.IlimSelection, BindingToPropertyName = "IlimSelection" });
                // Combo-box entry at index 43 bound to "Ilim". The text-box Ilim at index 47 and
                // IlimReadOnly at index 49 bind the same property, so three fields share it, and
                // all three use mValuetoStringConverter.
                Entries.Add(new Entry { ComboBoxValueType = EnumTypes.enumComboBoxValueType.Ilim, BindingToPropertyName = "Ilim", BindingConverter = new mValuetoStringConverter() });
                // Slope uses the plain converter, while the Gm and Rth combo boxes that follow use
                // m and k. Each combo box's converter is picked on its own, not by a rule shared
                // across the group.
                Entries.Add(new Entry { ComboBoxValueType = EnumTypes.enumComboBoxValueType.Slope, BindingToPropertyName = "Slope", BindingConverter = new ValuetoStringConverter() });
                // Gm is bound here and again by the text-box entry GmForDesign at index 138. Both
                // use mValuetoStringConverter.
                Entries.Add(new Entry { ComboBoxValueType = EnumTypes.enumComboBoxValueType.Gm, BindingToPropertyName = "Gm", BindingConverter = new mValuetoStringConverter() });
                // The last of the 6 combo-box entries, index 46. From here to the end every entry
                // is a text box.
                Entries.Add(new Entry { ComboBoxValueType = EnumTypes.enumComboBoxValueType.Rth, BindingToPropertyName = "Rth", BindingConverter = new kValuetoStringConverter() });
                // This Ilim belongs to enumTextboxValueType, while the earlier Ilim belongs to
                // enumComboBoxValueType. They are members of two different enums, and an entry
                // sets only one of its two type properties, so the shared member name does not
                // make the two entries clash.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.Ilim, BindingToPropertyName = "Ilim", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VRNG, BindingToPropertyName = "VRNG", BindingConverter = new ValuetoStringConverter() });
                // IlimReadOnly is a separate field type that binds the same "Ilim" property with
                // the same converter class as the editable text box two entries earlier.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.IlimReadOnly, BindingToPropertyName = "Ilim", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.MarginIoLimit, BindingToPropertyName = "MarginIoLimit", BindingConverter = new ValuetoStringConverter() });
                // RLIM and RPROG use kValuetoStringConverter, and so do their Suggest counterparts
                // near the end of the table. A change to one pair's converter needs the matching
                // change to the other pair.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RLIM, BindingToPropertyName = "RLIM", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RPROG, BindingToPropertyName = "RPROG", BindingConverter = new kValuetoStringConverter() });
                // The sensing group uses kValuetoStringConverter for the four resistor entries
                // (SenseRs, SenseRsDC, SenseRsDC2, SenseRp) and uValuetoStringConverter for the
                // three capacitor entries after them.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SenseRs, BindingToPropertyName = "SenseRs", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SenseRsDC, BindingToPropertyName = "SenseRsDC", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SenseRsDC2, BindingToPropertyName = "SenseRsDC2", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SenseRp, BindingToPropertyName = "SenseRp", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SenseC, BindingToPropertyName = "SenseC", BindingConverter = new uValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SenseCDC, BindingToPropertyName = "SenseCDC", BindingConverter = new uValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SenseCdcr2, BindingToPropertyName = "SenseCdcr2", BindingConverter = new uValuetoStringConverter() });
                // Rsense uses mValuetoStringConverter, not the k converter the SenseR entries use.
                // The property "Rsense" is bound again by CurrentSensingGainKi at index 143, also
                // with the m converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.Rsense, BindingToPropertyName = "Rsense", BindingConverter = new mValuetoStringConverter() });
                // These two text entries set no converter, unlike every other manufacturer and
                // part-number entry in the table, which uses StringtoStringConverter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RsensePartNumber, BindingToPropertyName = "RsensePartNumber" });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RsenseManufacturer, BindingToPropertyName = "RsenseManufacturer" });
                // RsenseFilterR uses the plain converter, and RsenseFilterC on the next line uses
                // nValuetoStringConverter, not the u or p classes the other capacitors use.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RsenseFilterR, BindingToPropertyName = "RsenseFilterR", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RsenseFilterC, BindingToPropertyName = "RsenseFilterC", BindingConverter = new nValuetoStringConverter() });
                // RinSense and RoutSense use mValuetoStringConverter, and so do their PRinSense,
                // VRinSense, PRoutSense and VRoutSense result entries near the end of the table.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RinSense, BindingToPropertyName = "RinSense", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RoutSense, BindingToPropertyName = "RoutSense", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.Vforward, BindingToPropertyName = "Vforward", BindingConverter = new ValuetoStringConverter() });
                // The Schottky vendor and part-name fields use StringtoStringConverter, with
                // Vforward before them and the diode count after them both plain.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SchottkyVendor, BindingToPropertyName = "SchottkyVendor", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SchottkyPartName, BindingToPropertyName = "SchottkyPartName", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NumOfSchottky, BindingToPropertyName = "NumOfSchottky", BindingConverter = new ValuetoStringConverter() });
                // These three counts use the plain converter and bind properties spelled exactly
                // like their field types, so the field type and property name match one to one
                // here.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NPh, BindingToPropertyName = "NPh", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NPhSlave, BindingToPropertyName = "NPhSlave", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NIc, BindingToPropertyName = "NIc", BindingConverter = new ValuetoStringConverter() });
                // The input bulk-capacitor group uses the same converter classes as the output
                // groups, u, u, m, plain and two string converters, but has no ESL entry. Its
                // property names start with Cin or NCin and do not follow the field-type names.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InputCapCNom, BindingToPropertyName = "CinAtNoVoltage", BindingConverter = new uValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InputCapC, BindingToPropertyName = "Cin", BindingConverter = new uValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InputCapESR, BindingToPropertyName = "CinESR", BindingConverter = new mValuetoStringConverter() });
                // InputCapNum binds "NCin", with the N in front, while the output counts put the
                // suffix last (Numb, Numc). The property names follow no single rule, so each must
                // be checked against its own property.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InputCapNum, BindingToPropertyName = "NCin", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InputCapacitorManufacturer, BindingToPropertyName = "CinManufacturer", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InputCapacitorPartNumber, BindingToPropertyName = "CinPartNumber", BindingConverter = new StringtoStringConverter() });
                // IinRMS, IinRMSBulk and IinRMSCeramic each appear twice in this table, both times
                // unscaled like IinRMSAtVinMax. A search by field type or by property name finds
                // both entries.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.IinRMS, BindingToPropertyName = "IinRMS", BindingConverter = new ValuetoStringConverter() });
                // IinRMSAtVinMax, at index 81, is the one input RMS current entry in this run that
                // is not added a second time later on.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.IinRMSAtVinMax, BindingToPropertyName = "IinRMSAtVinMax", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.IinRMSBulk, BindingToPropertyName = "IinRMSBulk", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.IinRMSCeramic, BindingToPropertyName = "IinRMSCeramic", BindingConverter = new ValuetoStringConverter() });
                // The input ceramic group repeats the input bulk group's converter classes and
                // order, with property names built from "CinCeramic" instead of "Cin".
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InputCeramicCapCNom, BindingToPropertyName = "CinCeramicAtNoVoltage", BindingConverter = new uValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InputCeramicCapC, BindingToPropertyName = "CinCeramic", BindingConverter = new uValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InputCeramicCapESR, BindingToPropertyName = "CinCeramicESR", BindingConverter = new mValuetoStringConverter() });
                // Count field bound to "NCinCeramic". It uses the plain converter, like NCin three
                // entries before IinRMS.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InputCeramicCapNum, BindingToPropertyName = "NCinCeramic", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InputCeramicCapacitorManufacturer, BindingToPropertyName = "CinCeramicManufacturer", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InputCeramicCapacitorPartNumber, BindingToPropertyName = "CinCeramicPartNumber", BindingConverter = new StringtoStringConverter() });
                // SwitchingFreqDesired (index 90) and SwitchingFreqDesiredReadOnly (index 91) bind
                // the same property with the same converter class, so both fields pair one value
                // with one kind of converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SwitchingFreqDesired, BindingToPropertyName = "SwitchingFreqDesired", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SwitchingFreqDesiredReadOnly, BindingToPropertyName = "SwitchingFreqDesired", BindingConverter = new kValuetoStringConverter() });
                // In the frequency-setting group, voltages (Vfreq, Vb, Vvon) use the plain
                // converter and resistors (Rfreq, Rfreq2) use kValuetoStringConverter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.Vfreq, BindingToPropertyName = "Vfreq", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.Rfreq, BindingToPropertyName = "Rfreq", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.Vb, BindingToPropertyName = "Vb", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.Rfreq2, BindingToPropertyName = "Rfreq2", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.Vvon, BindingToPropertyName = "Vvon", BindingConverter = new ValuetoStringConverter() });
                // The field types say Top and Bot while the properties say Control and Sync. The
                // CH1 and CH2 field types carry no stage suffix, but they bind the Stage1
                // properties.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.TopMosfetPartNameCH1, BindingToPropertyName = "ControlMosfetPartNameCH1Stage1", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.BotMosfetPartNameCH1, BindingToPropertyName = "SyncMosfetPartNameCH1Stage1", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.TopMosfetPartNameCH2, BindingToPropertyName = "ControlMosfetPartNameCH2Stage1", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.BotMosfetPartNameCH2, BindingToPropertyName = "SyncMosfetPartNameCH2Stage1", BindingConverter = new StringtoStringConverter() });
                // The four MOSFET counts for stage 1 set no converter, unlike the other counts in
                // the table, which use the plain converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NumOfTopMosfetsCH1, BindingToPropertyName = "NumOfControlMosfetsCH1Stage1" });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NumOfBotMosfetsCH1, BindingToPropertyName = "NumOfSyncMosfetsCH1Stage1" });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NumOfTopMosfetsCH2, BindingToPropertyName = "NumOfControlMosfetsCH2Stage1" });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NumOfBotMosfetsCH2, BindingToPropertyName = "NumOfSyncMosfetsCH2Stage1" });
                // Stage 2 repeats the stage-1 layout: four part names with
                // StringtoStringConverter, then four counts with no converter. Here the field
                // types do carry the Stage2 suffix.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.TopMosfetPartNameCH1Stage2, BindingToPropertyName = "ControlMosfetPartNameCH1Stage2", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.BotMosfetPartNameCH1Stage2, BindingToPropertyName = "SyncMosfetPartNameCH1Stage2", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.TopMosfetPartNameCH2Stage2, BindingToPropertyName = "ControlMosfetPartNameCH2Stage2", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.BotMosfetPartNameCH2Stage2, BindingToPropertyName = "SyncMosfetPartNameCH2Stage2", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NumOfTopMosfetsCH1Stage2, BindingToPropertyName = "NumOfControlMosfetsCH1Stage2" });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NumOfBotMosfetsCH1Stage2, BindingToPropertyName = "NumOfSyncMosfetsCH1Stage2" });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NumOfTopMosfetsCH2Stage2, BindingToPropertyName = "NumOfControlMosfetsCH2Stage2" });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NumOfBotMosfetsCH2Stage2, BindingToPropertyName = "NumOfSyncMosfetsCH2Stage2" });
                // MinVinReadOnly (index 113) and MinVinIC (index 152) both bind "MinVin". Likewise
                // MaxVinReadOnly (index 115) and MaxVinIC (index 153) both bind "MaxVin". Each
                // pair uses the plain converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.MinVinReadOnly, BindingToPropertyName = "MinVin", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.NomVinReadOnly, BindingToPropertyName = "NomVin", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.MaxVinReadOnly, BindingToPropertyName = "MaxVin", BindingConverter = new ValuetoStringConverter() });
                // VinD is bound once, but many result entries below bind "AtVinD" variants of
                // their properties, each as a separate entry with its own converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VinD, BindingToPropertyName = "VinD", BindingConverter = new ValuetoStringConverter() });
                // IoutReadOnly binds "OutputCur", and IoutPhaseCurrent binds "IoutPhaseCur", so
                // neither property name is the field name with a suffix removed.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.IoutReadOnly, BindingToPropertyName = "OutputCur", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.IoutPhaseCurrent, BindingToPropertyName = "IoutPhaseCur", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.Vbias, BindingToPropertyName = "Vbias", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VSD_Desired, BindingToPropertyName = "VSD_Desired", BindingConverter = new ValuetoStringConverter() });
                // RHYST uses kValuetoStringConverter. VRUN on the next line sets no converter, the
                // only entry in this undervoltage group without one.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RHYST, BindingToPropertyName = "RHYST", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VRUN, BindingToPropertyName = "VRUN" });
                // RTUV and RBUV use kValuetoStringConverter. VinStartUp after them uses the plain
                // converter, and the _Sug versions near the end use the k converter too.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RTUV, BindingToPropertyName = "RTUV", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RBUV, BindingToPropertyName = "RBUV", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VinStartUp, BindingToPropertyName = "VinStartUp", BindingConverter = new ValuetoStringConverter() });
                // Both overvoltage targets use the plain converter, while the three resistors
                // RBOV, RMOV and RTOV after them use kValuetoStringConverter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VOV_Latch_Desired, BindingToPropertyName = "VOV_Latch_Desired", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VOV_NonLatch_Desired, BindingToPropertyName = "VOV_NonLatch_Desired", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RBOV, BindingToPropertyName = "RBOV", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RMOV, BindingToPropertyName = "RMOV", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RTOV, BindingToPropertyName = "RTOV", BindingConverter = new kValuetoStringConverter() });
                // Each OVP entry binds a property spelled exactly like its field type: two
                // resistors with k, one capacitor with p, and the desired voltage with the plain
                // converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RTOV_OVP, BindingToPropertyName = "RTOV_OVP", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RBOV_OVP, BindingToPropertyName = "RBOV_OVP", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.COV_OVP, BindingToPropertyName = "COV_OVP", BindingConverter = new pValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VOVP_Desired, BindingToPropertyName = "VOVP_Desired", BindingConverter = new ValuetoStringConverter() });
                // The three project text fields, name, date and designer, all use
                // StringtoStringConverter, like the other text entries that have a converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.ProjectName, BindingToPropertyName = "ProjectName", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.ProjectDate, BindingToPropertyName = "ProjectDate", BindingConverter = new StringtoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.ProjectDesigner, BindingToPropertyName = "ProjectDesigner", BindingConverter = new StringtoStringConverter() });
                // The ForDesign field types bind shorter property names: GmForDesign binds "Gm",
                // which the Gm combo box also binds, and VrefForDesign binds "Vref", a different
                // property from "VrefIn".
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.GmForDesign, BindingToPropertyName = "Gm", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VrefForDesign, BindingToPropertyName = "Vref", BindingConverter = new ValuetoStringConverter() });
                // Roth and OpAmpHFPole both use kValuetoStringConverter, and Vith after them uses
                // the plain converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RothForDesign, BindingToPropertyName = "Roth", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OpAmpHFPoleForDesign, BindingToPropertyName = "OpAmpHFPole", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VithForDesign, BindingToPropertyName = "Vith", BindingConverter = new ValuetoStringConverter() });
                // CurrentSensingGainKi, index 143, binds "Rsense", not a property named after the
                // gain. It shares that property and its m converter class with the Rsense entry at
                // index 60.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CurrentSensingGainKi, BindingToPropertyName = "Rsense", BindingConverter = new mValuetoStringConverter() });
                // The slope point binds a property spelled exactly like its field type, with
                // mValuetoStringConverter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SlopeCompSlopePointForDesign, BindingToPropertyName = "SlopeCompSlopePointForDesign", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VdrForDesign, BindingToPropertyName = "Vdr", BindingConverter = new ValuetoStringConverter() });
                // Both dead times use nValuetoStringConverter, as do TonMin and ToffMin, and
                // TonAtVinMax and ToffAtVinMin later on.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.DeadTimeOnForDesign, BindingToPropertyName = "DeadTimeOn", BindingConverter = new nValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.DeadTimeOffForDesign, BindingToPropertyName = "DeadTimeOff", BindingConverter = new nValuetoStringConverter() });
                // The driver pull-up and pull-down resistances use the plain converter, not the k
                // converter most resistor entries use.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RdriverPullUpForDesign, BindingToPropertyName = "RdriverPullUp", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RdriverPullDownForDesign, BindingToPropertyName = "RdriverPullDown", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.TonMin, BindingToPropertyName = "TonMin", BindingConverter = new nValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.ToffMin, BindingToPropertyName = "ToffMin", BindingConverter = new nValuetoStringConverter() });
                // The IC limit fields reuse the MinVin and MaxVin properties already bound by the
                // ReadOnly entries. MinFsw and MaxFsw use the plain converter, while the
                // switching-frequency entries bound to SwitchingFreqDesired use
                // kValuetoStringConverter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.MinVinIC, BindingToPropertyName = "MinVin", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.MaxVinIC, BindingToPropertyName = "MaxVin", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.MaxVoutIC, BindingToPropertyName = "MaxVout", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.MaxIoutIC, BindingToPropertyName = "MaxIout", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.MinFswIC, BindingToPropertyName = "MinFsw", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.MaxFswIC, BindingToPropertyName = "MaxFsw", BindingConverter = new ValuetoStringConverter() });
                // The peak-current results bind PeakCur, PeakCurAtVinMin and PeakCurAtVinD, with
                // the "Inductor" prefix dropped from the property names. All three use the plain
                // converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorPeakCurrent, BindingToPropertyName = "PeakCur", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorPeakCurrentAtVinMin, BindingToPropertyName = "PeakCurAtVinMin", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorPeakCurrentAtVinD, BindingToPropertyName = "PeakCurAtVinD", BindingConverter = new ValuetoStringConverter() });
                // The ripple field types say InductorRipple, while the properties say CurRipple.
                // The pk-pk value and all three percentages use the plain converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorRipplePkPk, BindingToPropertyName = "CurRipple", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorRipplePercent, BindingToPropertyName = "CurRipplePercent", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorRipplePercentAtVinD, BindingToPropertyName = "CurRipplePercentAtVinD", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorRipplePercentAtVinMax, BindingToPropertyName = "CurRipplePercentAtVinMax", BindingConverter = new ValuetoStringConverter() });
                // ValleyCur drops the prefix, but InductorValleyCurrentAtNoLoad keeps its full
                // name as the property. Each valley property name has to be matched on its own.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorValleyCurrent, BindingToPropertyName = "ValleyCur", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorValleyCurrentAtNoLoad, BindingToPropertyName = "InductorValleyCurrentAtNoLoad", BindingConverter = new ValuetoStringConverter() });
                // The suggested feedback parts follow the same converter classes as the actual
                // ones: resistors with k and capacitors with p. The property names put "Suggest"
                // last, and the field types put it first.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestFeedbackResBot, BindingToPropertyName = "RfbBotSuggest", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestFeedbackResTop, BindingToPropertyName = "RfbTopSuggest", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestFeedbackCapTop, BindingToPropertyName = "CfbTopSuggest", BindingConverter = new pValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestFeedbackCapBot, BindingToPropertyName = "CfbBotSuggest", BindingConverter = new pValuetoStringConverter() });
                // RtopInternal binds "RfbTopInternal", and OutputVoltageProgrammed binds
                // "OutputVoltageActual", so neither field type's name appears in its property
                // name.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RtopInternal, BindingToPropertyName = "RfbTopInternal", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputVoltageProgrammed, BindingToPropertyName = "OutputVoltageActual", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VrefForProgrammingVout, BindingToPropertyName = "VrefForProgrammingVout", BindingConverter = new ValuetoStringConverter() });
                // The two duty-cycle display fields bind properties spelled like their field
                // types, both with the plain converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.DutyCycleDisplay, BindingToPropertyName = "DutyCycleDisplay", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.DutyCycleAtVinMinDisplay, BindingToPropertyName = "DutyCycleAtVinMinDisplay", BindingConverter = new ValuetoStringConverter() });
                // These three entries repeat field types already listed above, with the same
                // unscaled converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.IinRMS, BindingToPropertyName = "IinRMS", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.IinRMSBulk, BindingToPropertyName = "IinRMSBulk", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.IinRMSCeramic, BindingToPropertyName = "IinRMSCeramic", BindingConverter = new ValuetoStringConverter() });
                // The loss field types CinBulkLoss and CinCeramicLoss bind the shorter properties
                // "CinbLoss" and "CincLoss". CinTotalLoss keeps its name, and all three use the
                // plain converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CinBulkLoss, BindingToPropertyName = "CinbLoss", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CinCeramicLoss, BindingToPropertyName = "CincLoss", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CinTotalLoss, BindingToPropertyName = "CinTotalLoss", BindingConverter = new ValuetoStringConverter() });
                // SuggestVfreq uses the plain converter, like Vfreq. The programmed frequency and
                // the two suggested Rfreq resistors use kValuetoStringConverter, like their
                // entered counterparts.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestVfreq, BindingToPropertyName = "SuggestVfreq", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SwitchingFrequencyProgrammed, BindingToPropertyName = "SwitchingFrequencyProgrammed", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestRfreq, BindingToPropertyName = "SuggestRfreq", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestRfreq2, BindingToPropertyName = "SuggestRfreq2", BindingConverter = new kValuetoStringConverter() });
                // Both on-time and off-time limits use nValuetoStringConverter, the same class as
                // TonMin and ToffMin.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.TonAtVinMax, BindingToPropertyName = "TonAtVinMax", BindingConverter = new nValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.ToffAtVinMin, BindingToPropertyName = "ToffAtVinMin", BindingConverter = new nValuetoStringConverter() });
                // The output ripple field types say OutputVoltageRipple, while the properties say
                // VoutRipple. The pk-pk values use mValuetoStringConverter, and the two
                // percentages use the plain converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputVoltageRipple, BindingToPropertyName = "VoutRipplePkPk", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputVoltageRippleAtVinD, BindingToPropertyName = "VoutRipplePkPkAtVinD", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputVoltageRipplePercent, BindingToPropertyName = "VoutRipplePercent", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputVoltageRipplePercentAtVinD, BindingToPropertyName = "VoutRipplePercentAtVinD", BindingConverter = new ValuetoStringConverter() });
                // The RMS output currents and output-capacitor losses, each with an AtVinD
                // partner, all use the plain converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.IoutRMS, BindingToPropertyName = "IoutRMS", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.IoutRMSAtVinD, BindingToPropertyName = "IoutRMSAtVinD", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CoutTotalLoss, BindingToPropertyName = "CoutTotalLoss", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.CoutTotalLossAtVinD, BindingToPropertyName = "CoutTotalLossAtVinD", BindingConverter = new ValuetoStringConverter() });
                // The suggested compensation parts keep the C-to-p and R-to-k converter pattern of
                // the entered compensation entries. Each Suggest entry's property name matches its
                // field type exactly.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestRth, BindingToPropertyName = "SuggestRth", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestCth, BindingToPropertyName = "SuggestCth", BindingConverter = new pValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestCthp, BindingToPropertyName = "SuggestCthp", BindingConverter = new pValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestCcomp, BindingToPropertyName = "SuggestCcomp", BindingConverter = new pValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestC3, BindingToPropertyName = "SuggestC3", BindingConverter = new pValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestR3, BindingToPropertyName = "SuggestR3", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestC1, BindingToPropertyName = "SuggestC1", BindingConverter = new pValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestR2, BindingToPropertyName = "SuggestR2", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestC2, BindingToPropertyName = "SuggestC2", BindingConverter = new pValuetoStringConverter() });
                // ILIMInternal and VsenseMaxProgByVRNG use mValuetoStringConverter, and VRNGActual
                // uses the plain converter, the same class as the entered VRNG.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.ILIMInternal, BindingToPropertyName = "ILIMInternal", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VsenseMaxProgByVRNG, BindingToPropertyName = "VsenseMaxProgByVRNG", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VRNGActual, BindingToPropertyName = "VRNGActual", BindingConverter = new ValuetoStringConverter() });
                // The desired current limit and the inductor peak and valley at that limit use the
                // plain converter. Each binds a property spelled exactly like its field type.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputCurrentLimitDesired, BindingToPropertyName = "OutputCurrentLimitDesired", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorPeakAtDesiredCurrentLimit, BindingToPropertyName = "InductorPeakAtDesiredCurrentLimit", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorValleyAtDesiredCurrentLimit, BindingToPropertyName = "InductorValleyAtDesiredCurrentLimit", BindingConverter = new ValuetoStringConverter() });
                // SuggestRLIM and SuggestRPROG use kValuetoStringConverter, matching RLIM and
                // RPROG.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestRLIM, BindingToPropertyName = "SuggestRLIM", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestRPROG, BindingToPropertyName = "SuggestRPROG", BindingConverter = new kValuetoStringConverter() });
                // SuggestRsense and its AtVinD version use mValuetoStringConverter, the same class
                // as Rsense.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestRsense, BindingToPropertyName = "SuggestRsense", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestRsenseAtVinD, BindingToPropertyName = "SuggestRsenseAtVinD", BindingConverter = new mValuetoStringConverter() });
                // The actual-limit results for Rsense sensing, the two current limits and three
                // inductor peak and valley values, all use the plain converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputCurrentLimitActualRsense, BindingToPropertyName = "OutputCurrentLimitActualRsense", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputCurrentLimitActualRsenseAtVinD, BindingToPropertyName = "OutputCurrentLimitActualRsenseAtVinD", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorPeakAtActualRsenseCurrentLimit, BindingToPropertyName = "InductorPeakAtActualRsenseCurrentLimit", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorPeakAtActualRsenseCurrentLimitAtVinD, BindingToPropertyName = "InductorPeakAtActualRsenseCurrentLimitAtVinD", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorValleyAtActualRsenseCurrentLimit, BindingToPropertyName = "InductorValleyAtActualRsenseCurrentLimit", BindingConverter = new ValuetoStringConverter() });
                // The three sense-resistor power losses use mValuetoStringConverter, while the
                // capacitor losses above use the plain converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.PLossMaxOnRsense, BindingToPropertyName = "PLossMaxOnRsense", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.PLossMaxOnRsenseAtVinD, BindingToPropertyName = "PLossMaxOnRsenseAtVinD", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.PLossMaxOnRsenseAtVinMax, BindingToPropertyName = "PLossMaxOnRsenseAtVinMax", BindingConverter = new mValuetoStringConverter() });
                // All four Vsense results for Rsense sensing use mValuetoStringConverter. The last
                // two list RipplePkPk before Pk, the reverse of the order used for the base
                // versions.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VsensePkRsense, BindingToPropertyName = "VsensePkRsense", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VsenseVlyRsense, BindingToPropertyName = "VsenseVlyRsense", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VsenseRipplePkPkRsense, BindingToPropertyName = "VsenseRipplePkPkRsense", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VsenseRipplePkPkRsenseAtVinD, BindingToPropertyName = "VsenseRipplePkPkRsenseAtVinD", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VsensePkRsenseAtVinD, BindingToPropertyName = "VsensePkRsenseAtVinD", BindingConverter = new mValuetoStringConverter() });
                // DCRInternal uses mValuetoStringConverter, the same class as the entered DCR.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.DCRInternal, BindingToPropertyName = "DCRInternal", BindingConverter = new mValuetoStringConverter() });
                // SuggestRs, SuggestRsDC and SuggestRsDC2 use kValuetoStringConverter, like their
                // SenseRs counterparts. PLossMaxOnRs, between them, uses the m converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestRs, BindingToPropertyName = "SuggestRs", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.PLossMaxOnRs, BindingToPropertyName = "PLossMaxOnRs", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestRsDC, BindingToPropertyName = "SuggestRsDC", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestRsDC2, BindingToPropertyName = "SuggestRsDC2", BindingConverter = new kValuetoStringConverter() });
                // The DCR-sensing ripple entries use mValuetoStringConverter, like the Rsense
                // ripple entries.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VsenseRipplePkPkDCR, BindingToPropertyName = "VsenseRipplePkPkDCR", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VsenseRipplePkPkDCRAtVinD, BindingToPropertyName = "VsenseRipplePkPkDCRAtVinD", BindingConverter = new mValuetoStringConverter() });
                // SuggestRp uses kValuetoStringConverter, matching SenseRp.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestRp, BindingToPropertyName = "SuggestRp", BindingConverter = new kValuetoStringConverter() });
                // The actual-limit results for DCR sensing use the plain converter, like the
                // Rsense versions above. This group has no valley entry at the actual limit.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputCurrentLimitActualDCR, BindingToPropertyName = "OutputCurrentLimitActualDCR", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.OutputCurrentLimitActualDCRAtVinD, BindingToPropertyName = "OutputCurrentLimitActualDCRAtVinD", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorPeakAtActualDCRSensingCurrentLimit, BindingToPropertyName = "InductorPeakAtActualDCRSensingCurrentLimit", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.InductorPeakAtActualDCRSensingCurrentLimitAtVinD, BindingToPropertyName = "InductorPeakAtActualDCRSensingCurrentLimitAtVinD", BindingConverter = new ValuetoStringConverter() });
                // The peak and valley Vsense for DCR sensing use mValuetoStringConverter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VsensePkDCRSense, BindingToPropertyName = "VsensePkDCRSense", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VsenseVlyDCRSense, BindingToPropertyName = "VsenseVlyDCRSense", BindingConverter = new mValuetoStringConverter() });
                // SuggestCdcr2 uses uValuetoStringConverter, the same class as the entered
                // SenseCdcr2.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.SuggestCdcr2, BindingToPropertyName = "SuggestCdcr2", BindingConverter = new uValuetoStringConverter() });
                // The power and voltage entries for RinSense and RoutSense all use
                // mValuetoStringConverter, matching the entered RinSense and RoutSense.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.PRinSense, BindingToPropertyName = "PRinSense", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VRinSense, BindingToPropertyName = "VRinSense", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.PRoutSense, BindingToPropertyName = "PRoutSense", BindingConverter = new mValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VRoutSense, BindingToPropertyName = "VRoutSense", BindingConverter = new mValuetoStringConverter() });
                // The suggested undervoltage resistors use kValuetoStringConverter, as the entered
                // RHYST, RTUV and RBUV do. VSU and VSD after them use the plain converter.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RHYST_Sug, BindingToPropertyName = "RHYST_Sug", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RTUV_Sug, BindingToPropertyName = "RTUV_Sug", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RBUV_Sug, BindingToPropertyName = "RBUV_Sug", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VSU, BindingToPropertyName = "VSU", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VSD, BindingToPropertyName = "VSD", BindingConverter = new ValuetoStringConverter() });
                // The suggested overvoltage resistors use kValuetoStringConverter, and the
                // resulting VOV_Latch and VOV_NonLatch use the plain converter, like their Desired
                // counterparts.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RBOV_Sug, BindingToPropertyName = "RBOV_Sug", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RMOV_Sug, BindingToPropertyName = "RMOV_Sug", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RTOV_Sug, BindingToPropertyName = "RTOV_Sug", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VOV_Latch, BindingToPropertyName = "VOV_Latch", BindingConverter = new ValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VOV_NonLatch, BindingToPropertyName = "VOV_NonLatch", BindingConverter = new ValuetoStringConverter() });
                // The OVP suggestions keep the entered converter classes: two resistors with k and
                // one capacitor with p.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RTOV_OVPSug, BindingToPropertyName = "RTOV_OVPSug", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.RBOV_OVPSug, BindingToPropertyName = "RBOV_OVPSug", BindingConverter = new kValuetoStringConverter() });
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.COV_OVPSug, BindingToPropertyName = "COV_OVPSug", BindingConverter = new pValuetoStringConverter() });
                // VOVP_PGM uses the plain converter, like VOVP_Desired.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.VOVP_PGM, BindingToPropertyName = "VOVP_PGM", BindingConverter = new ValuetoStringConverter() });
                // The last entry, at index 261, so Entries.Count is 262 once the constructor
                // returns. A new field added at the end gets index 262 and does not shift any
                // earlier index.
                Entries.Add(new Entry { TextboxValueType = EnumTypes.enumTextboxValueType.PLossmaxOnNonSynchronousDiode, BindingToPropertyName = "PLossmaxOnNonSynchronousDiode", BindingConverter = new ValuetoStringConverter() });


         }
    }
}
