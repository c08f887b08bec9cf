#pragma warning disable 1591

using System;

namespace GalroNia
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="IxdeMex", Name="Solution")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Solution : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Solution object.
        /// </summary>
        public static Solution CreateSolution(string partName, string solutionName, global::System.Double vinMin, global::System.Double vinNom, global::System.Double vinMax,  string vouts,  string iouts,  string description, string fileName)
        {
            // Creates the entity with new Solution() and routes every argument through its public
            // setter rather than the private field, so each value gets the same null check and
            // change reports as any later assignment. The nine parameters match exactly the
            // properties marked IsNullable=false, so every optional column stays null (or false/0
            // defaults are never introduced) until the caller sets it.
            Solution solution = new Solution();
            // Assignment order decides where a bad argument fails: CreateSolution("P", null, ...)
            // sets PartName, then SetValidValue throws a ConstraintException on SolutionName, and
            // the partly filled object is never returned to the caller.
            solution.PartName = partName;
            solution.SolutionName = solutionName;
            // The three input values are copied as given; nothing here checks that VinMin <=
            // VinNom <= VinMax, so arguments 12, 5 and 3.3 are stored in that order without
            // complaint.
            solution.VinMin = vinMin;
            solution.VinNom = vinNom;
            solution.VinMax = vinMax;
            solution.Vouts = vouts;
            solution.Iouts = iouts;
            solution.Description = description;
            // FileName is the entity key and is set last; _FileName starts as null, so any
            // non-null fileName differs from it, passes the setter's equality guard and is
            // reported like the other fields.
            solution.FileName = fileName;
            // Nothing in this method attaches the object to an ObjectContext, so it is returned
            // detached and only enters change tracking once the caller adds it to a context.
            return solution;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public string PartName
        {
            get
            {
                return _PartName;
            }
            set
            {
                // The Changing hook runs first, with the incoming value while _PartName still
                // holds the old one; if no other part of this partial class implements
                // OnPartNameChanging, the language drops the call entirely, so the hook costs
                // nothing when unused.
                OnPartNameChanging(value);
                // ReportPropertyChanging has to come before the field is overwritten, because the
                // change tracker uses this call to capture the property's current value as the
                // original; writing the field first would lose the old value.
                ReportPropertyChanging("PartName");
                // With isNullable false, SetValidValue throws a ConstraintException for null and
                // otherwise returns the string as given, so an empty string is accepted; a
                // rejected null leaves _PartName unchanged and skips the two steps after it.
                _PartName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                // Nothing in this setter compares old and new values, so assigning the same text
                // again still runs the full report sequence; only FileName further down guards
                // against equal values.
                ReportPropertyChanged("PartName");
                // The Changed hook runs last, after ReportPropertyChanged has raised
                // PropertyChanged, so an implementation here reads the new PartName and can derive
                // other state from it.
                OnPartNameChanged();
            }
        }
        /// <summary>
        /// Backing field for PartName; a direct write to it bypasses the null check and is never
        /// reported to the change tracker, so other code should assign through the property.
        /// </summary>
        private string _PartName;
        /// <summary>
        /// The paired partial void declarations let another part of this class attach validation or
        /// side effects without editing the setter; an implementation must keep this exact
        /// signature and the void return.
        /// </summary>
        partial void OnPartNameChanging(string value);
        partial void OnPartNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public string SolutionName
        {
            get
            {
                return _SolutionName;
            }
            set
            {
                // SolutionName follows the same five steps as PartName: hook, change report, null
                // check, changed report, hook.
                OnSolutionNameChanging(value);
                ReportPropertyChanging("SolutionName");
                // The false argument makes SolutionName required: null throws here, while ""
                // passes because only null is tested.
                _SolutionName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SolutionName");
                OnSolutionNameChanged();
            }
        }
        private string _SolutionName;
        partial void OnSolutionNameChanging(string value);
        partial void OnSolutionNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Double VinMin
        {
            get
            {
                return _VinMin;
            }
            set
            {
                // Numeric setters use the same hook and report order as the string ones, so
                // OnVinMinChanging still sees the old _VinMin.
                OnVinMinChanging(value);
                ReportPropertyChanging("VinMin");
                // The double overload of SetValidValue takes no nullability flag because a double
                // cannot be null, and it returns the value unchanged, so NaN, infinities and
                // negative numbers are all stored as given.
                _VinMin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VinMin");
                OnVinMinChanged();
            }
        }
        /// <summary>
        /// Holds 0 until assigned; CreateSolution always sets it, but an instance built with new
        /// Solution() and never assigned keeps 0, which reads the same as a real zero.
        /// </summary>
        private global::System.Double _VinMin;
        partial void OnVinMinChanging(global::System.Double value);
        partial void OnVinMinChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Double VinNom
        {
            get
            {
                return _VinNom;
            }
            set
            {
                OnVinNomChanging(value);
                ReportPropertyChanging("VinNom");
                // VinNom is stored independently of VinMin and VinMax; a later write to one of the
                // three does not re-check or adjust the others.
                _VinNom = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VinNom");
                OnVinNomChanged();
            }
        }
        private global::System.Double _VinNom;
        partial void OnVinNomChanging(global::System.Double value);
        partial void OnVinNomChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Double VinMax
        {
            get
            {
                return _VinMax;
            }
            set
            {
                OnVinMaxChanging(value);
                ReportPropertyChanging("VinMax");
                // Same as VinMin: the value is stored as given, and VinMax may end up below VinMin
                // without any exception.
                _VinMax = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VinMax");
                OnVinMaxChanged();
            }
        }
        private global::System.Double _VinMax;
        partial void OnVinMaxChanging(global::System.Double value);
        partial void OnVinMaxChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public string Vouts
        {
            get
            {
                return _Vouts;
            }
            set
            {
                OnVoutsChanging(value);
                ReportPropertyChanging("Vouts");
                // Vouts is a required string kept beside the optional numeric Vout1 to Vout4
                // columns; this setter does nothing to keep the two in step, so they can disagree.
                _Vouts = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Vouts");
                OnVoutsChanged();
            }
        }
        private string _Vouts;
        partial void OnVoutsChanging(string value);
        partial void OnVoutsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public string Iouts
        {
            get
            {
                return _Iouts;
            }
            set
            {
                OnIoutsChanging(value);
                ReportPropertyChanging("Iouts");
                // Iouts is likewise a required string, set independently of Iout1 to Iout4.
                _Iouts = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Iouts");
                OnIoutsChanged();
            }
        }
        private string _Iouts;
        partial void OnIoutsChanging(string value);
        partial void OnIoutsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // Description is required, so an absent description has to be written as "" rather
                // than null or this call throws.
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private string _Description;
        partial void OnDescriptionChanging(string value);
        partial void OnDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                // FileName is the only property that compares the new value with the current one
                // first; string != compares contents, so assigning "a.txt" over an equal "a.txt"
                // skips both hooks and both reports. Because FileName is the entity key, and the
                // state manager rejects key changes on a tracked entity that is unchanged or
                // modified, this guard lets same-value writes pass without reaching that check.
                if (_FileName != value)
                {
                    // Inside the guard the steps match the other setters, so OnFileNameChanging
                    // and OnFileNameChanged only ever see real changes of the key.
                    OnFileNameChanging(value);
                    ReportPropertyChanging("FileName");
                    // The false argument makes the key required, so a non-null key cannot be
                    // overwritten with null here.
                    _FileName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("FileName");
                    OnFileNameChanged();
                }
            }
        }
        /// <summary>
        /// Key field; the entity's identity in an ObjectContext comes from this value, so a
        /// different FileName makes it a different entity rather than an updated one.
        /// </summary>
        private string _FileName;
        partial void OnFileNameChanging(string value);
        partial void OnFileNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                // Type is the first optional string: passing true lets null through, so Type =
                // null clears it instead of throwing as the required strings do.
                _Type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        /// <summary>
        /// Stays null until set, since CreateSolution does not take a Type argument.
        /// </summary>
        private string _Type;
        partial void OnTypeChanging(string value);
        partial void OnTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> VoutNum
        {
            get
            {
                return _VoutNum;
            }
            set
            {
                OnVoutNumChanging(value);
                ReportPropertyChanging("VoutNum");
                // The Nullable<double> overload of SetValidValue returns the value as given, null
                // included, so null means "not recorded" and differs from 0. Nothing restricts
                // VoutNum to whole numbers either: 2.5 is stored as is.
                _VoutNum = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VoutNum");
                OnVoutNumChanged();
            }
        }
        /// <summary>
        /// Null by default; no setter ties this count to how many of Vout1 to Vout4 are filled.
        /// </summary>
        private Nullable<global::System.Double> _VoutNum;
        partial void OnVoutNumChanging(Nullable<global::System.Double> value);
        partial void OnVoutNumChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Vout1
        {
            get
            {
                return _Vout1;
            }
            set
            {
                OnVout1Changing(value);
                ReportPropertyChanging("Vout1");
                // Vout1 to Vout4 and Iout1 to Iout4 are eight independent nullable columns:
                // setting Vout2 does not require Vout1, and no setter checks them against VoutNum
                // or Vouts.
                _Vout1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout1");
                OnVout1Changed();
            }
        }
        private Nullable<global::System.Double> _Vout1;
        partial void OnVout1Changing(Nullable<global::System.Double> value);
        partial void OnVout1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Iout1
        {
            get
            {
                return _Iout1;
            }
            set
            {
                OnIout1Changing(value);
                ReportPropertyChanging("Iout1");
                // Iout1 is stored as given, including null and negative values.
                _Iout1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Iout1");
                OnIout1Changed();
            }
        }
        private Nullable<global::System.Double> _Iout1;
        partial void OnIout1Changing(Nullable<global::System.Double> value);
        partial void OnIout1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Vout2
        {
            get
            {
                return _Vout2;
            }
            set
            {
                OnVout2Changing(value);
                ReportPropertyChanging("Vout2");
                // Vout2 follows the same nullable pattern as Vout1; null clears it.
                _Vout2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout2");
                OnVout2Changed();
            }
        }
        private Nullable<global::System.Double> _Vout2;
        partial void OnVout2Changing(Nullable<global::System.Double> value);
        partial void OnVout2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Iout2
        {
            get
            {
                return _Iout2;
            }
            set
            {
                OnIout2Changing(value);
                ReportPropertyChanging("Iout2");
                // Iout2 is not linked to Vout2, so one may be set while the other stays null.
                _Iout2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Iout2");
                OnIout2Changed();
            }
        }
        private Nullable<global::System.Double> _Iout2;
        partial void OnIout2Changing(Nullable<global::System.Double> value);
        partial void OnIout2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Vout3
        {
            get
            {
                return _Vout3;
            }
            set
            {
                OnVout3Changing(value);
                ReportPropertyChanging("Vout3");
                // Vout3 is stored as given with no range check.
                _Vout3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout3");
                OnVout3Changed();
            }
        }
        private Nullable<global::System.Double> _Vout3;
        partial void OnVout3Changing(Nullable<global::System.Double> value);
        partial void OnVout3Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Iout3
        {
            get
            {
                return _Iout3;
            }
            set
            {
                OnIout3Changing(value);
                ReportPropertyChanging("Iout3");
                // Iout3 is stored as given with no range check.
                _Iout3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Iout3");
                OnIout3Changed();
            }
        }
        private Nullable<global::System.Double> _Iout3;
        partial void OnIout3Changing(Nullable<global::System.Double> value);
        partial void OnIout3Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Vout4
        {
            get
            {
                return _Vout4;
            }
            set
            {
                OnVout4Changing(value);
                ReportPropertyChanging("Vout4");
                // Vout4 is the last voltage column; the class holds no fifth, so any more outputs
                // have nowhere to go here.
                _Vout4 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout4");
                OnVout4Changed();
            }
        }
        private Nullable<global::System.Double> _Vout4;
        partial void OnVout4Changing(Nullable<global::System.Double> value);
        partial void OnVout4Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Iout4
        {
            get
            {
                return _Iout4;
            }
            set
            {
                OnIout4Changing(value);
                ReportPropertyChanging("Iout4");
                // Iout4 is the last current column, paired by name only with Vout4.
                _Iout4 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Iout4");
                OnIout4Changed();
            }
        }
        private Nullable<global::System.Double> _Iout4;
        partial void OnIout4Changing(Nullable<global::System.Double> value);
        partial void OnIout4Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> SwitchingFreq
        {
            get
            {
                return _SwitchingFreq;
            }
            set
            {
                OnSwitchingFreqChanging(value);
                ReportPropertyChanging("SwitchingFreq");
                // SwitchingFreq is an optional double stored as given, with no unit conversion or
                // range check in this setter.
                _SwitchingFreq = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SwitchingFreq");
                OnSwitchingFreqChanged();
            }
        }
        private Nullable<global::System.Double> _SwitchingFreq;
        partial void OnSwitchingFreqChanging(Nullable<global::System.Double> value);
        partial void OnSwitchingFreqChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> PhasesNum
        {
            get
            {
                return _PhasesNum;
            }
            set
            {
                OnPhasesNumChanging(value);
                ReportPropertyChanging("PhasesNum");
                // PhasesNum is a double like VoutNum, so a value such as 1.5 is kept rather than
                // rejected or rounded.
                _PhasesNum = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PhasesNum");
                OnPhasesNumChanged();
            }
        }
        private Nullable<global::System.Double> _PhasesNum;
        partial void OnPhasesNumChanging(Nullable<global::System.Double> value);
        partial void OnPhasesNumChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public string CurrentSensing
        {
            get
            {
                return _CurrentSensing;
            }
            set
            {
                OnCurrentSensingChanging(value);
                ReportPropertyChanging("CurrentSensing");
                // CurrentSensing is optional free text; null is allowed, and any string, including
                // "", is stored unchanged.
                _CurrentSensing = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CurrentSensing");
                OnCurrentSensingChanged();
            }
        }
        private string _CurrentSensing;
        partial void OnCurrentSensingChanging(string value);
        partial void OnCurrentSensingChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public string BenchTested
        {
            get
            {
                return _BenchTested;
            }
            set
            {
                OnBenchTestedChanging(value);
                ReportPropertyChanging("BenchTested");
                // BenchTested is a nullable string rather than a Boolean, so any text passes;
                // compare SetAsTypicalApplicationForPart just below, which has exactly three
                // states.
                _BenchTested = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BenchTested");
                OnBenchTestedChanged();
            }
        }
        private string _BenchTested;
        partial void OnBenchTestedChanging(string value);
        partial void OnBenchTestedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Boolean> SetAsTypicalApplicationForPart
        {
            get
            {
                return _SetAsTypicalApplicationForPart;
            }
            set
            {
                OnSetAsTypicalApplicationForPartChanging(value);
                ReportPropertyChanging("SetAsTypicalApplicationForPart");
                // Three states: true, false, and null for never set. Readers should test it with
                // == true or GetValueOrDefault() rather than .Value, which throws
                // InvalidOperationException when it is null.
                _SetAsTypicalApplicationForPart = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SetAsTypicalApplicationForPart");
                OnSetAsTypicalApplicationForPartChanged();
            }
        }
        /// <summary>
        /// Null until assigned, including on objects returned by CreateSolution.
        /// </summary>
        private Nullable<global::System.Boolean> _SetAsTypicalApplicationForPart;
        partial void OnSetAsTypicalApplicationForPartChanging(Nullable<global::System.Boolean> value);
        partial void OnSetAsTypicalApplicationForPartChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public string Topology
        {
            get
            {
                return _Topology;
            }
            set
            {
                OnTopologyChanging(value);
                ReportPropertyChanging("Topology");
                // Topology is optional text; nothing here restricts it to a fixed list of values.
                _Topology = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Topology");
                OnTopologyChanged();
            }
        }
        private string _Topology;
        partial void OnTopologyChanging(string value);
        partial void OnTopologyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Efficiency1
        {
            get
            {
                return _Efficiency1;
            }
            set
            {
                OnEfficiency1Changing(value);
                ReportPropertyChanging("Efficiency1");
                // Efficiency1 to Efficiency4 are separate nullable doubles with no range check, so
                // neither a value like 0.9 nor one like 90 is checked or rescaled.
                _Efficiency1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Efficiency1");
                OnEfficiency1Changed();
            }
        }
        private Nullable<global::System.Double> _Efficiency1;
        partial void OnEfficiency1Changing(Nullable<global::System.Double> value);
        partial void OnEfficiency1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Efficiency2
        {
            get
            {
                return _Efficiency2;
            }
            set
            {
                OnEfficiency2Changing(value);
                ReportPropertyChanging("Efficiency2");
                // Efficiency2 is stored independently of Efficiency1; filling it does not require
                // the first.
                _Efficiency2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Efficiency2");
                OnEfficiency2Changed();
            }
        }
        private Nullable<global::System.Double> _Efficiency2;
        partial void OnEfficiency2Changing(Nullable<global::System.Double> value);
        partial void OnEfficiency2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Efficiency3
        {
            get
            {
                return _Efficiency3;
            }
            set
            {
                OnEfficiency3Changing(value);
                ReportPropertyChanging("Efficiency3");
                // Efficiency3 follows the same pattern; null clears it.
                _Efficiency3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Efficiency3");
                OnEfficiency3Changed();
            }
        }
        private Nullable<global::System.Double> _Efficiency3;
        partial void OnEfficiency3Changing(Nullable<global::System.Double> value);
        partial void OnEfficiency3Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Efficiency4
        {
            get
            {
                return _Efficiency4;
            }
            set
            {
                OnEfficiency4Changing(value);
                ReportPropertyChanging("Efficiency4");
                // Efficiency4 is the last efficiency column, stored as given.
                _Efficiency4 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Efficiency4");
                OnEfficiency4Changed();
            }
        }
        private Nullable<global::System.Double> _Efficiency4;
        partial void OnEfficiency4Changing(Nullable<global::System.Double> value);
        partial void OnEfficiency4Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> SolutionAreamm2
        {
            get
            {
                return _SolutionAreamm2;
            }
            set
            {
                OnSolutionAreamm2Changing(value);
                ReportPropertyChanging("SolutionAreamm2");
                // SolutionAreamm2 is stored as the caller provides it; this class performs no unit
                // handling.
                _SolutionAreamm2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SolutionAreamm2");
                OnSolutionAreamm2Changed();
            }
        }
        private Nullable<global::System.Double> _SolutionAreamm2;
        partial void OnSolutionAreamm2Changing(Nullable<global::System.Double> value);
        partial void OnSolutionAreamm2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Vout1RipplePercent
        {
            get
            {
                return _Vout1RipplePercent;
            }
            set
            {
                OnVout1RipplePercentChanging(value);
                ReportPropertyChanging("Vout1RipplePercent");
                // Vout1RipplePercent to Vout4RipplePercent are nullable doubles with no 0 to 100
                // bound; a value such as 250 or -1 is accepted.
                _Vout1RipplePercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout1RipplePercent");
                OnVout1RipplePercentChanged();
            }
        }
        private Nullable<global::System.Double> _Vout1RipplePercent;
        partial void OnVout1RipplePercentChanging(Nullable<global::System.Double> value);
        partial void OnVout1RipplePercentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Vout2RipplePercent
        {
            get
            {
                return _Vout2RipplePercent;
            }
            set
            {
                OnVout2RipplePercentChanging(value);
                ReportPropertyChanging("Vout2RipplePercent");
                // Vout2RipplePercent is set independently of Vout2, so a ripple value may exist
                // for an output that is null.
                _Vout2RipplePercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout2RipplePercent");
                OnVout2RipplePercentChanged();
            }
        }
        private Nullable<global::System.Double> _Vout2RipplePercent;
        partial void OnVout2RipplePercentChanging(Nullable<global::System.Double> value);
        partial void OnVout2RipplePercentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Vout3RipplePercent
        {
            get
            {
                return _Vout3RipplePercent;
            }
            set
            {
                OnVout3RipplePercentChanging(value);
                ReportPropertyChanging("Vout3RipplePercent");
                // Vout3RipplePercent is stored as given.
                _Vout3RipplePercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout3RipplePercent");
                OnVout3RipplePercentChanged();
            }
        }
        private Nullable<global::System.Double> _Vout3RipplePercent;
        partial void OnVout3RipplePercentChanging(Nullable<global::System.Double> value);
        partial void OnVout3RipplePercentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> Vout4RipplePercent
        {
            get
            {
                return _Vout4RipplePercent;
            }
            set
            {
                OnVout4RipplePercentChanging(value);
                ReportPropertyChanging("Vout4RipplePercent");
                // Vout4RipplePercent is the last ripple column, stored as given.
                _Vout4RipplePercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout4RipplePercent");
                OnVout4RipplePercentChanged();
            }
        }
        private Nullable<global::System.Double> _Vout4RipplePercent;
        partial void OnVout4RipplePercentChanging(Nullable<global::System.Double> value);
        partial void OnVout4RipplePercentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public string Vout1LossCoefficients
        {
            get
            {
                return _Vout1LossCoefficients;
            }
            set
            {
                OnVout1LossCoefficientsChanging(value);
                ReportPropertyChanging("Vout1LossCoefficients");
                // Each output keeps its loss coefficients as one nullable string; this class does
                // not parse or validate the contents, so any format rules must be applied wherever
                // the text is read.
                _Vout1LossCoefficients = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Vout1LossCoefficients");
                OnVout1LossCoefficientsChanged();
            }
        }
        private string _Vout1LossCoefficients;
        partial void OnVout1LossCoefficientsChanging(string value);
        partial void OnVout1LossCoefficientsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public string Vout2LossCoefficients
        {
            get
            {
                return _Vout2LossCoefficients;
            }
            set
            {
                OnVout2LossCoefficientsChanging(value);
                ReportPropertyChanging("Vout2LossCoefficients");
                // Vout2LossCoefficients takes any text or null, like Vout1LossCoefficients.
                _Vout2LossCoefficients = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Vout2LossCoefficients");
                OnVout2LossCoefficientsChanged();
            }
        }
        private string _Vout2LossCoefficients;
        partial void OnVout2LossCoefficientsChanging(string value);
        partial void OnVout2LossCoefficientsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public string Vout3LossCoefficients
        {
            get
            {
                return _Vout3LossCoefficients;
            }
            set
            {
                OnVout3LossCoefficientsChanging(value);
                ReportPropertyChanging("Vout3LossCoefficients");
                // Vout3LossCoefficients is stored unchanged.
                _Vout3LossCoefficients = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Vout3LossCoefficients");
                OnVout3LossCoefficientsChanged();
            }
        }
        private string _Vout3LossCoefficients;
        partial void OnVout3LossCoefficientsChanging(string value);
        partial void OnVout3LossCoefficientsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public string Vout4LossCoefficients
        {
            get
            {
                return _Vout4LossCoefficients;
            }
            set
            {
                OnVout4LossCoefficientsChanging(value);
                ReportPropertyChanging("Vout4LossCoefficients");
                // Vout4LossCoefficients is the last of the four coefficient strings, stored
                // unchanged.
                _Vout4LossCoefficients = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Vout4LossCoefficients");
                OnVout4LossCoefficientsChanged();
            }
        }
        private string _Vout4LossCoefficients;
        partial void OnVout4LossCoefficientsChanging(string value);
        partial void OnVout4LossCoefficientsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> SolutionComponentCount
        {
            get
            {
                return _SolutionComponentCount;
            }
            set
            {
                OnSolutionComponentCountChanging(value);
                ReportPropertyChanging("SolutionComponentCount");
                // SolutionComponentCount is typed as a nullable double, so fractional values such
                // as 12.5 are accepted and kept.
                _SolutionComponentCount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SolutionComponentCount");
                OnSolutionComponentCountChanged();
            }
        }
        private Nullable<global::System.Double> _SolutionComponentCount;
        partial void OnSolutionComponentCountChanging(Nullable<global::System.Double> value);
        partial void OnSolutionComponentCountChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Double> SolutionMaxHeightmm
        {
            get
            {
                return _SolutionMaxHeightmm;
            }
            set
            {
                OnSolutionMaxHeightmmChanging(value);
                ReportPropertyChanging("SolutionMaxHeightmm");
                // SolutionMaxHeightmm is the last column and follows the same sequence: hook,
                // change report, pass-through SetValidValue, changed report, hook.
                _SolutionMaxHeightmm = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SolutionMaxHeightmm");
                OnSolutionMaxHeightmmChanged();
            }
        }
        /// <summary>
        /// Null until set; like every optional column, it is not touched by CreateSolution.
        /// </summary>
        private Nullable<global::System.Double> _SolutionMaxHeightmm;
        partial void OnSolutionMaxHeightmmChanging(Nullable<global::System.Double> value);
        partial void OnSolutionMaxHeightmmChanged();

        #endregion

    }

    #endregion

}
