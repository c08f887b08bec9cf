/*
 * Defines an Entity Framework entity for one keyed record. It is mapped to entity type
 * InternalComponent and keyed by the string PartName. It holds mostly nullable double values, plus
 * one nullable string and one nullable Boolean. Callers build an instance through
 * CreateInternalComponent, which fills only the key, and then assign the other properties. Each
 * setter runs the same chain in the same order: a partial Changing hook, the inherited change
 * report, the store, the changed report and a partial Changed hook. The key's setter runs this
 * chain only when the value differs. Setters share no logic, and none reads or updates another
 * property's field.
 */
namespace GalroNia
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="IxdeMex", Name="InternalComponent")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class InternalComponent : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new InternalComponent object.
        /// </summary>
        /// <param name="partName">Initial value of the PartName property.</param>
        public static InternalComponent CreateInternalComponent(global::System.String partName)
        {
            // The parameterless constructor gives a new, detached instance whose fields start at
            // their defaults. Every Nullable property and both string properties read as null
            // until assigned. Nothing here attaches the instance to an object context, so the
            // caller must add it to one before it can be saved.
            InternalComponent internalComponent = new InternalComponent();
            // Only PartName is set here because it is the only property mapped with
            // IsNullable=false; all the others accept null. The assignment goes through the
            // setter, so a null partName compares null with null, skips the store and throws no
            // ConstraintException. The key then simply stays null.
            internalComponent.PartName = partName;
            // For example, CreateInternalComponent("X1") returns an object whose PartName is "X1"
            // and whose IntInputC, IntVvon and CanFloatIntFBRup are null. IsReference=true on the
            // class makes DataContractSerializer write an instance reached twice in a graph only
            // once and refer back to it afterwards, so identity survives a round trip.
            return internalComponent;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntInputC
        {
            // Every property in this class follows the same pattern and is bound by name, not by
            // declaration order. EdmScalarProperty ties it to a property of entity
            // InternalComponent in model namespace IxdeMex. DataMember includes it in data contract
            // serialization, which writes members alphabetically when no Order is given.
            // Reordering properties in this file changes nothing, but renaming one breaks both the
            // mapping and the serialized shape.
            get
            {
                return _IntInputC;
            }
            set
            {
                // Runs before anything else and receives the incoming value while _IntInputC still
                // holds the old one. An implementation in another part of the class can therefore
                // read IntInputC to compare old and new.
                OnIntInputCChanging(value);
                // Must come before the store. On an attached entity this is where the change
                // tracker sees the value about to be replaced, and PropertyChanging listeners also
                // read the old value here. The literal has to equal the property name character
                // for character.
                ReportPropertyChanging("IntInputC");
                // For a Nullable<double>, SetValidValue hands the argument back unchanged, so
                // null, zero, negatives and NaN are stored as given. This setter performs no range
                // check.
                _IntInputC = StructuralObject.SetValidValue(value);
                // Comes after the store, so PropertyChanged listeners that read IntInputC get the
                // new value. On an attached entity, this pair of reports is what lets the context
                // record the property as changed.
                ReportPropertyChanged("IntInputC");
                // Runs last, after the tracker and listeners have been told. It takes no argument,
                // so an implementation reads IntInputC, which by now holds the stored value.
                OnIntInputCChanged();
            }
        }
        /// <summary>
        /// Backing field, null until first set. Under [Serializable], binary serialization writes
        /// fields by their names, so renaming _IntInputC breaks data written earlier even if the
        /// property keeps its name.
        /// </summary>
        private Nullable<global::System.Double> _IntInputC;
        /// <summary>
        /// When no part of the partial class implements this hook, its calls are removed, including
        /// evaluation of their arguments, so an unimplemented hook costs nothing at run time.
        /// </summary>
        partial void OnIntInputCChanging(Nullable<global::System.Double> value);
        /// <summary>
        /// Partial methods are implicitly private and return void, so derived classes cannot
        /// override these hooks. The Changing hook also cannot replace the stored value, because
        /// the setter stores its own value argument after the hook returns. Code outside the class
        /// observes changes through PropertyChanging and PropertyChanged instead.
        /// </summary>
        partial void OnIntInputCChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntInputESL
        {
            get
            {
                // The getter returns the field with no side effects: reading raises no event and
                // calls no hook.
                return _IntInputESL;
            }
            set
            {
                // This setter has no equality check, unlike the one for PartName. Assigning 0.5
                // when IntInputESL already holds 0.5 still runs every step and raises both events
                // again.
                OnIntInputESLChanging(value);
                ReportPropertyChanging("IntInputESL");
                _IntInputESL = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntInputESL");
                OnIntInputESLChanged();
            }
        }
        /// <summary>
        /// Null stands for unset. Lifted comparisons such as IntInputESL &gt; 0 evaluate to false
        /// when it is null, and IntInputESL.Value throws InvalidOperationException then, so test
        /// HasValue first.
        /// </summary>
        private Nullable<global::System.Double> _IntInputESL;
        partial void OnIntInputESLChanging(Nullable<global::System.Double> value);
        partial void OnIntInputESLChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntInputESR
        {
            get
            {
                return _IntInputESR;
            }
            set
            {
                // Only _IntInputESR changes in this setter. IntInputESL and every other property
                // keep their own fields, since no setter here derives, clears or adjusts any value
                // but its own.
                OnIntInputESRChanging(value);
                ReportPropertyChanging("IntInputESR");
                _IntInputESR = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntInputESR");
                OnIntInputESRChanged();
            }
        }
        /// <summary>
        /// Arithmetic on these nullables is lifted and yields null if either side is null. With
        /// IntInputESR at 0.01 and IntInputESL unset, IntInputESR + IntInputESL gives null, not
        /// 0.01.
        /// </summary>
        private Nullable<global::System.Double> _IntInputESR;
        partial void OnIntInputESRChanging(Nullable<global::System.Double> value);
        partial void OnIntInputESRChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntInputCNum
        {
            get
            {
                return _IntInputCNum;
            }
            set
            {
                // A PropertyChanged handler that assigns IntInputCNum re-enters this setter.
                // Because nothing compares old and new values, a handler that reassigns
                // unconditionally would recurse until the stack overflows; only PartName's setter
                // stops on an equal value.
                OnIntInputCNumChanging(value);
                ReportPropertyChanging("IntInputCNum");
                _IntInputCNum = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntInputCNum");
                OnIntInputCNumChanged();
            }
        }
        /// <summary>
        /// GetValueOrDefault() on the property returns 0 when it is unset, which cannot be told
        /// apart from a stored 0. Use HasValue when that difference matters.
        /// </summary>
        private Nullable<global::System.Double> _IntInputCNum;
        partial void OnIntInputCNumChanging(Nullable<global::System.Double> value);
        partial void OnIntInputCNumChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntDCR
        {
            get
            {
                return _IntDCR;
            }
            set
            {
                // When the entity is not attached, the two Report calls have no tracker to inform
                // and only raise PropertyChanging and PropertyChanged. Once it is attached, the
                // same calls also feed the context's change tracking, so the setter never needs to
                // know which case applies.
                OnIntDCRChanging(value);
                ReportPropertyChanging("IntDCR");
                _IntDCR = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntDCR");
                OnIntDCRChanged();
            }
        }
        /// <summary>
        /// The global:: prefix makes System.Double resolve from the root namespace, so a type or
        /// namespace named System declared under GalroNia cannot capture the name.
        /// </summary>
        private Nullable<global::System.Double> _IntDCR;
        partial void OnIntDCRChanging(Nullable<global::System.Double> value);
        partial void OnIntDCRChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntIlim
        {
            get
            {
                return _IntIlim;
            }
            // DataContractSerializer assigns DataMember properties through their set accessors, so
            // this setter, its hooks and its notifications all run while a payload is read back.
            set
            {
                OnIntIlimChanging(value);
                ReportPropertyChanging("IntIlim");
                _IntIlim = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntIlim");
                OnIntIlimChanged();
            }
        }
        /// <summary>
        /// Binary serialization under [Serializable] works on fields instead: it writes _IntIlim
        /// directly and restores it without calling the setter or any hook.
        /// </summary>
        private Nullable<global::System.Double> _IntIlim;
        partial void OnIntIlimChanging(Nullable<global::System.Double> value);
        partial void OnIntIlimChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntOutputC
        {
            get
            {
                return _IntOutputC;
            }
            set
            {
                // The hook runs before any notification. An implementation that throws to reject a
                // value stops the assignment before listeners or the tracker hear of it, and the
                // field keeps its old value.
                OnIntOutputCChanging(value);
                ReportPropertyChanging("IntOutputC");
                _IntOutputC = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntOutputC");
                OnIntOutputCChanged();
            }
        }
        /// <summary>
        /// Values are binary doubles, so a decimal such as 0.1 is kept as its nearest double. An
        /// exact equality test against a computed 0.1 can fail even when both print the same.
        /// </summary>
        private Nullable<global::System.Double> _IntOutputC;
        partial void OnIntOutputCChanging(Nullable<global::System.Double> value);
        partial void OnIntOutputCChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntOutputESR
        {
            get
            {
                return _IntOutputESR;
            }
            set
            {
                OnIntOutputESRChanging(value);
                ReportPropertyChanging("IntOutputESR");
                _IntOutputESR = StructuralObject.SetValidValue(value);
                // If a PropertyChanged handler throws here, _IntOutputESR already holds the new
                // value but OnIntOutputESRChanged never runs. Code in that hook cannot assume
                // every stored change reached it.
                ReportPropertyChanged("IntOutputESR");
                OnIntOutputESRChanged();
            }
        }
        /// <summary>
        /// Nullable&lt;double&gt; and double? are the same type. A plain double such as 0.02
        /// converts implicitly on assignment, while copying the property into a double needs .Value
        /// or a cast, and both throw when it is null.
        /// </summary>
        private Nullable<global::System.Double> _IntOutputESR;
        partial void OnIntOutputESRChanging(Nullable<global::System.Double> value);
        partial void OnIntOutputESRChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntOutputESL
        {
            get
            {
                return _IntOutputESL;
            }
            set
            {
                // Every assignment produces one PropertyChanging and one PropertyChanged. Copying
                // ten properties from one instance onto another therefore raises ten pairs on the
                // target, even for values that already match.
                OnIntOutputESLChanging(value);
                ReportPropertyChanging("IntOutputESL");
                _IntOutputESL = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntOutputESL");
                OnIntOutputESLChanged();
            }
        }
        private Nullable<global::System.Double> _IntOutputESL;
        partial void OnIntOutputESLChanging(Nullable<global::System.Double> value);
        partial void OnIntOutputESLChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntOutputCNum
        {
            get
            {
                return _IntOutputCNum;
            }
            set
            {
                OnIntOutputCNumChanging(value);
                // If a PropertyChanging handler throws, OnIntOutputCNumChanging has already run,
                // but _IntOutputCNum keeps its old value and no PropertyChanged follows.
                ReportPropertyChanging("IntOutputCNum");
                _IntOutputCNum = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntOutputCNum");
                OnIntOutputCNumChanged();
            }
        }
        /// <summary>
        /// Boxing a null Nullable&lt;double&gt; yields a null reference. So object o =
        /// IntOutputCNum gives null when unset, while a set value boxes as a plain double.
        /// </summary>
        private Nullable<global::System.Double> _IntOutputCNum;
        partial void OnIntOutputCNumChanging(Nullable<global::System.Double> value);
        partial void OnIntOutputCNumChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntFBRup
        {
            get
            {
                return _IntFBRup;
            }
            set
            {
                // CanFloatIntFBRup is a separate Boolean property. This setter neither reads nor
                // changes it, and CanFloatIntFBRup's setter leaves IntFBRup alone as well.
                OnIntFBRupChanging(value);
                ReportPropertyChanging("IntFBRup");
                _IntFBRup = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntFBRup");
                OnIntFBRupChanged();
            }
        }
        private Nullable<global::System.Double> _IntFBRup;
        partial void OnIntFBRupChanging(Nullable<global::System.Double> value);
        /// <summary>
        /// Each property has its own hook pair. An implementation of OnIntFBRupChanged is not
        /// called when IntFBRbot or any other property is assigned.
        /// </summary>
        partial void OnIntFBRupChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntFBCup
        {
            get
            {
                return _IntFBCup;
            }
            set
            {
                // The value passed may be null. An implementation of OnIntFBCupChanging that reads
                // value.Value without checking HasValue throws as soon as a caller clears
                // IntFBCup.
                OnIntFBCupChanging(value);
                ReportPropertyChanging("IntFBCup");
                _IntFBCup = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntFBCup");
                OnIntFBCupChanged();
            }
        }
        private Nullable<global::System.Double> _IntFBCup;
        /// <summary>
        /// An implementation must repeat this signature exactly, including the
        /// Nullable&lt;double&gt; parameter. Otherwise it does not match this declaration and the
        /// build fails.
        /// </summary>
        partial void OnIntFBCupChanging(Nullable<global::System.Double> value);
        partial void OnIntFBCupChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntCthp
        {
            get
            {
                return _IntCthp;
            }
            set
            {
                // Clearing is an ordinary change. IntCthp = null runs the hook with null, raises
                // both events and stores null, just as a number would.
                OnIntCthpChanging(value);
                ReportPropertyChanging("IntCthp");
                _IntCthp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntCthp");
                OnIntCthpChanged();
            }
        }
        /// <summary>
        /// IntCthp and IntCth are stored separately; assigning one never sets, clears or checks the
        /// other.
        /// </summary>
        private Nullable<global::System.Double> _IntCthp;
        partial void OnIntCthpChanging(Nullable<global::System.Double> value);
        partial void OnIntCthpChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntCth
        {
            get
            {
                return _IntCth;
            }
            set
            {
                OnIntCthChanging(value);
                ReportPropertyChanging("IntCth");
                _IntCth = StructuralObject.SetValidValue(value);
                // The reported name is compared as a whole string. A handler that filters on
                // "IntCth" does not react to "IntCthp", and the reverse also holds.
                ReportPropertyChanged("IntCth");
                OnIntCthChanged();
            }
        }
        private Nullable<global::System.Double> _IntCth;
        partial void OnIntCthChanging(Nullable<global::System.Double> value);
        partial void OnIntCthChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntRth
        {
            get
            {
                return _IntRth;
            }
            set
            {
                // NaN passes through SetValidValue unchanged and then compares unequal to
                // everything, itself included. While IntRth holds NaN, IntRth == IntRth is false.
                OnIntRthChanging(value);
                ReportPropertyChanging("IntRth");
                _IntRth = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntRth");
                OnIntRthChanged();
            }
        }
        private Nullable<global::System.Double> _IntRth;
        partial void OnIntRthChanging(Nullable<global::System.Double> value);
        partial void OnIntRthChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntFs
        {
            get
            {
                return _IntFs;
            }
            set
            {
                // Negative values are not rejected. IntFs = -1 is stored and reported exactly like
                // a positive value, so any sign rule has to be applied by callers.
                OnIntFsChanging(value);
                ReportPropertyChanging("IntFs");
                _IntFs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntFs");
                OnIntFsChanged();
            }
        }
        private Nullable<global::System.Double> _IntFs;
        partial void OnIntFsChanging(Nullable<global::System.Double> value);
        partial void OnIntFsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String PartName
        {
            // Returns the key as stored. It is null until a non-null value is assigned, for
            // example on an instance built by CreateInternalComponent(null).
            get
            {
                return _PartName;
            }
            set
            {
                // Unlike every other setter here, this one does nothing when the value is
                // unchanged. String != compares content ordinally and case-sensitively: "Q1" over
                // "Q1" does nothing, while "q1" over "Q1" runs the full chain. The guard also ends
                // recursion when a handler reassigns the same key.
                if (_PartName != value)
                {
                    // The hook sees the raw argument before SetValidValue checks it, so it can
                    // receive null even though null is rejected two steps later.
                    OnPartNameChanging(value);
                    // For an entity already tracked by a context, Entity Framework may refuse a
                    // change to a key property and throw here. That happens after the hook has run
                    // but before the field changes, so assigning PartName before attaching avoids
                    // it.
                    ReportPropertyChanging("PartName");
                    // The false argument forbids null. Assigning null over "A" passes the guard,
                    // runs the hook and PropertyChanging, then throws ConstraintException. "A"
                    // stays stored and no PropertyChanged is raised.
                    _PartName = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("PartName");
                    OnPartNameChanged();
                }
            }
        }
        /// <summary>
        /// PartName is the only property carrying EntityKeyProperty=true, so it alone forms the
        /// entity key. Two instances with the same PartName cannot both be tracked by one context.
        /// </summary>
        private global::System.String _PartName;
        partial void OnPartNameChanging(global::System.String value);
        partial void OnPartNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntLo
        {
            get
            {
                return _IntLo;
            }
            set
            {
                // If a hook implementation itself assigns IntLo, that nested assignment runs its
                // own full chain first. The outer setter then overwrites the field with its own
                // value, so the hook's assignment does not survive.
                OnIntLoChanging(value);
                ReportPropertyChanging("IntLo");
                _IntLo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntLo");
                OnIntLoChanged();
            }
        }
        private Nullable<global::System.Double> _IntLo;
        partial void OnIntLoChanging(Nullable<global::System.Double> value);
        partial void OnIntLoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntSenseRs
        {
            get
            {
                return _IntSenseRs;
            }
            set
            {
                OnIntSenseRsChanging(value);
                ReportPropertyChanging("IntSenseRs");
                _IntSenseRs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntSenseRs");
                OnIntSenseRsChanged();
            }
        }
        /// <summary>
        /// IntSenseRs and IntSenseRsDC are separate fields; setting one leaves the other exactly as
        /// it was.
        /// </summary>
        private Nullable<global::System.Double> _IntSenseRs;
        partial void OnIntSenseRsChanging(Nullable<global::System.Double> value);
        partial void OnIntSenseRsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntSenseC
        {
            get
            {
                return _IntSenseC;
            }
            set
            {
                // An object initializer such as new InternalComponent { IntSenseC = 2.2 } runs
                // this setter and its hooks. Its events reach no one, since no handler can be
                // subscribed before the instance exists.
                OnIntSenseCChanging(value);
                ReportPropertyChanging("IntSenseC");
                _IntSenseC = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntSenseC");
                OnIntSenseCChanged();
            }
        }
        private Nullable<global::System.Double> _IntSenseC;
        partial void OnIntSenseCChanging(Nullable<global::System.Double> value);
        partial void OnIntSenseCChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntSenseRp
        {
            get
            {
                return _IntSenseRp;
            }
            set
            {
                // Casting (double)IntSenseRp throws InvalidOperationException when unset, the same
                // as .Value, whereas a cast to double? keeps the null.
                OnIntSenseRpChanging(value);
                ReportPropertyChanging("IntSenseRp");
                _IntSenseRp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntSenseRp");
                OnIntSenseRpChanged();
            }
        }
        private Nullable<global::System.Double> _IntSenseRp;
        partial void OnIntSenseRpChanging(Nullable<global::System.Double> value);
        partial void OnIntSenseRpChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> RdsOnTop
        {
            get
            {
                return _RdsOnTop;
            }
            set
            {
                // Top and bottom values are independent. Setting RdsOnTop leaves RdsBot untouched,
                // so a handler interested in both must listen for both names.
                OnRdsOnTopChanging(value);
                ReportPropertyChanging("RdsOnTop");
                _RdsOnTop = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RdsOnTop");
                OnRdsOnTopChanged();
            }
        }
        private Nullable<global::System.Double> _RdsOnTop;
        partial void OnRdsOnTopChanging(Nullable<global::System.Double> value);
        partial void OnRdsOnTopChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> QgTop
        {
            get
            {
                return _QgTop;
            }
            set
            {
                // QgTop is stored on its own. No setter keeps it consistent with QgsTop or QgdTop,
                // so each of the three must be assigned separately.
                OnQgTopChanging(value);
                ReportPropertyChanging("QgTop");
                _QgTop = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("QgTop");
                OnQgTopChanged();
            }
        }
        private Nullable<global::System.Double> _QgTop;
        partial void OnQgTopChanging(Nullable<global::System.Double> value);
        partial void OnQgTopChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> QgsTop
        {
            get
            {
                return _QgsTop;
            }
            set
            {
                // Lifted equality treats two nulls as equal. QgsTop == QgsBot is true when both
                // are unset and false when only one is set.
                OnQgsTopChanging(value);
                ReportPropertyChanging("QgsTop");
                _QgsTop = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("QgsTop");
                OnQgsTopChanged();
            }
        }
        private Nullable<global::System.Double> _QgsTop;
        partial void OnQgsTopChanging(Nullable<global::System.Double> value);
        partial void OnQgsTopChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> QgdTop
        {
            get
            {
                return _QgdTop;
            }
            set
            {
                // Comparer<double?>.Default orders null before every number, so sorting instances
                // by QgdTop puts the unset ones first.
                OnQgdTopChanging(value);
                ReportPropertyChanging("QgdTop");
                _QgdTop = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("QgdTop");
                OnQgdTopChanged();
            }
        }
        private Nullable<global::System.Double> _QgdTop;
        partial void OnQgdTopChanging(Nullable<global::System.Double> value);
        partial void OnQgdTopChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> VmillerTop
        {
            get
            {
                return _VmillerTop;
            }
            set
            {
                // ToString() on an unset Nullable<double> returns an empty string rather than
                // throwing, so an unset VmillerTop prints as nothing.
                OnVmillerTopChanging(value);
                ReportPropertyChanging("VmillerTop");
                _VmillerTop = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VmillerTop");
                OnVmillerTopChanged();
            }
        }
        private Nullable<global::System.Double> _VmillerTop;
        partial void OnVmillerTopChanging(Nullable<global::System.Double> value);
        partial void OnVmillerTopChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> VthTop
        {
            get
            {
                return _VthTop;
            }
            set
            {
                // Enumerable.Sum over double? values skips nulls. Three instances with VthTop 0.5,
                // null and 1.0 sum to 1.5.
                OnVthTopChanging(value);
                ReportPropertyChanging("VthTop");
                _VthTop = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VthTop");
                OnVthTopChanged();
            }
        }
        private Nullable<global::System.Double> _VthTop;
        partial void OnVthTopChanging(Nullable<global::System.Double> value);
        partial void OnVthTopChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> RgateTop
        {
            get
            {
                return _RgateTop;
            }
            set
            {
                // Enumerable.Average over double? values also ignores nulls: RgateTop values 2.0,
                // null and 4.0 average to 3.0. If all are null, the result is null.
                OnRgateTopChanging(value);
                ReportPropertyChanging("RgateTop");
                _RgateTop = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RgateTop");
                OnRgateTopChanged();
            }
        }
        private Nullable<global::System.Double> _RgateTop;
        partial void OnRgateTopChanging(Nullable<global::System.Double> value);
        partial void OnRgateTopChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> RdsBot
        {
            get
            {
                return _RdsBot;
            }
            set
            {
                // The events are raised synchronously, so the setter returns only after every
                // PropertyChanging and PropertyChanged handler has finished.
                OnRdsBotChanging(value);
                ReportPropertyChanging("RdsBot");
                _RdsBot = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RdsBot");
                OnRdsBotChanged();
            }
        }
        private Nullable<global::System.Double> _RdsBot;
        partial void OnRdsBotChanging(Nullable<global::System.Double> value);
        partial void OnRdsBotChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> QgBot
        {
            get
            {
                return _QgBot;
            }
            set
            {
                // Nullable Equals follows double.Equals, so a stored NaN is Equals to NaN even
                // though == on the same values gives false.
                OnQgBotChanging(value);
                ReportPropertyChanging("QgBot");
                _QgBot = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("QgBot");
                OnQgBotChanged();
            }
        }
        private Nullable<global::System.Double> _QgBot;
        partial void OnQgBotChanging(Nullable<global::System.Double> value);
        partial void OnQgBotChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> RgateBot
        {
            get
            {
                return _RgateBot;
            }
            set
            {
                // Identity comes from PartName alone. Two instances with equal RgateBot and other
                // values but different PartName are different entities.
                OnRgateBotChanging(value);
                ReportPropertyChanging("RgateBot");
                _RgateBot = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RgateBot");
                OnRgateBotChanged();
            }
        }
        private Nullable<global::System.Double> _RgateBot;
        partial void OnRgateBotChanging(Nullable<global::System.Double> value);
        partial void OnRgateBotChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> NumOfTopFets
        {
            get
            {
                return _NumOfTopFets;
            }
            set
            {
                // Stored as a nullable double, so a fractional value such as 2.5 is kept exactly
                // as assigned. This setter does not round or truncate it.
                OnNumOfTopFetsChanging(value);
                ReportPropertyChanging("NumOfTopFets");
                _NumOfTopFets = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NumOfTopFets");
                OnNumOfTopFetsChanged();
            }
        }
        private Nullable<global::System.Double> _NumOfTopFets;
        partial void OnNumOfTopFetsChanging(Nullable<global::System.Double> value);
        partial void OnNumOfTopFetsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> NumOfBotFets
        {
            get
            {
                return _NumOfBotFets;
            }
            set
            {
                // Zero is stored like any other value. If a caller divides by NumOfBotFets, double
                // arithmetic gives Infinity or NaN rather than throwing, and a null divisor gives
                // null.
                OnNumOfBotFetsChanging(value);
                ReportPropertyChanging("NumOfBotFets");
                _NumOfBotFets = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NumOfBotFets");
                OnNumOfBotFetsChanged();
            }
        }
        private Nullable<global::System.Double> _NumOfBotFets;
        partial void OnNumOfBotFetsChanging(Nullable<global::System.Double> value);
        partial void OnNumOfBotFetsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> VdiodeBotFets
        {
            get
            {
                return _VdiodeBotFets;
            }
            set
            {
                // An int such as 1 converts implicitly, first to double and then to double?, so
                // reading VdiodeBotFets back gives 1.0.
                OnVdiodeBotFetsChanging(value);
                ReportPropertyChanging("VdiodeBotFets");
                _VdiodeBotFets = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VdiodeBotFets");
                OnVdiodeBotFetsChanged();
            }
        }
        private Nullable<global::System.Double> _VdiodeBotFets;
        partial void OnVdiodeBotFetsChanging(Nullable<global::System.Double> value);
        partial void OnVdiodeBotFetsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntCurrentSenseR
        {
            get
            {
                return _IntCurrentSenseR;
            }
            set
            {
                // The caller evaluates the argument before the setter starts. An exception while
                // computing it leaves IntCurrentSenseR unchanged and raises no events.
                OnIntCurrentSenseRChanging(value);
                ReportPropertyChanging("IntCurrentSenseR");
                _IntCurrentSenseR = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntCurrentSenseR");
                OnIntCurrentSenseRChanged();
            }
        }
        private Nullable<global::System.Double> _IntCurrentSenseR;
        partial void OnIntCurrentSenseRChanging(Nullable<global::System.Double> value);
        partial void OnIntCurrentSenseRChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> CurrentSensingType
        {
            get
            {
                return _CurrentSensingType;
            }
            set
            {
                // Typed as double, so any value passes this setter, including 1.5 or -3. An exact
                // comparison such as CurrentSensingType == 1 is true for a stored 1.0.
                OnCurrentSensingTypeChanging(value);
                ReportPropertyChanging("CurrentSensingType");
                _CurrentSensingType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CurrentSensingType");
                OnCurrentSensingTypeChanged();
            }
        }
        private Nullable<global::System.Double> _CurrentSensingType;
        partial void OnCurrentSensingTypeChanging(Nullable<global::System.Double> value);
        partial void OnCurrentSensingTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> UltraLowDCRSensingInternalRx
        {
            get
            {
                return _UltraLowDCRSensingInternalRx;
            }
            set
            {
                // Rx and Cx are reported under their own names in separate assignments. A listener
                // that needs both should check HasValue on each whenever either changes.
                OnUltraLowDCRSensingInternalRxChanging(value);
                ReportPropertyChanging("UltraLowDCRSensingInternalRx");
                _UltraLowDCRSensingInternalRx = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UltraLowDCRSensingInternalRx");
                OnUltraLowDCRSensingInternalRxChanged();
            }
        }
        private Nullable<global::System.Double> _UltraLowDCRSensingInternalRx;
        partial void OnUltraLowDCRSensingInternalRxChanging(Nullable<global::System.Double> value);
        partial void OnUltraLowDCRSensingInternalRxChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> UltraLowDCRSensingInternalCx
        {
            get
            {
                return _UltraLowDCRSensingInternalCx;
            }
            set
            {
                // Positive and negative infinity also pass; double.PositiveInfinity is stored and
                // reported like any finite number.
                OnUltraLowDCRSensingInternalCxChanging(value);
                ReportPropertyChanging("UltraLowDCRSensingInternalCx");
                _UltraLowDCRSensingInternalCx = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UltraLowDCRSensingInternalCx");
                OnUltraLowDCRSensingInternalCxChanged();
            }
        }
        private Nullable<global::System.Double> _UltraLowDCRSensingInternalCx;
        partial void OnUltraLowDCRSensingInternalCxChanging(Nullable<global::System.Double> value);
        partial void OnUltraLowDCRSensingInternalCxChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntFreqSetR
        {
            get
            {
                return _IntFreqSetR;
            }
            set
            {
                // Hook implementations run synchronously on the assigning thread, inside the
                // setter, so a slow OnIntFreqSetRChanged delays the return of every assignment to
                // IntFreqSetR.
                OnIntFreqSetRChanging(value);
                ReportPropertyChanging("IntFreqSetR");
                _IntFreqSetR = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntFreqSetR");
                OnIntFreqSetRChanged();
            }
        }
        private Nullable<global::System.Double> _IntFreqSetR;
        partial void OnIntFreqSetRChanging(Nullable<global::System.Double> value);
        partial void OnIntFreqSetRChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String IntVvon
        {
            get
            {
                return _IntVvon;
            }
            set
            {
                // Unlike most properties here, this one holds a string, and there is no equality
                // guard. Null and the empty string are both accepted, and setting "x" over "x"
                // still raises both events.
                OnIntVvonChanging(value);
                ReportPropertyChanging("IntVvon");
                // The true argument allows null, matching IsNullable=true, and SetValidValue
                // checks nothing beyond nullability, so any length or content is stored. Strings
                // are immutable, so keeping the caller's reference cannot let later edits change
                // the stored text.
                _IntVvon = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("IntVvon");
                OnIntVvonChanged();
            }
        }
        private global::System.String _IntVvon;
        partial void OnIntVvonChanging(global::System.String value);
        partial void OnIntVvonChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CanFloatIntFBRup
        {
            get
            {
                return _CanFloatIntFBRup;
            }
            set
            {
                // Three states are possible: null, true and false. CanFloatIntFBRup == true is
                // false for null, while != true is true for null, so neither test is the same as
                // == false.
                OnCanFloatIntFBRupChanging(value);
                ReportPropertyChanging("CanFloatIntFBRup");
                _CanFloatIntFBRup = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CanFloatIntFBRup");
                OnCanFloatIntFBRupChanged();
            }
        }
        /// <summary>
        /// An unset Boolean reads as null, not false. GetValueOrDefault() turns it into false,
        /// which merges unset with an explicit false.
        /// </summary>
        private Nullable<global::System.Boolean> _CanFloatIntFBRup;
        partial void OnCanFloatIntFBRupChanging(Nullable<global::System.Boolean> value);
        partial void OnCanFloatIntFBRupChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> GmForIntComp
        {
            get
            {
                return _GmForIntComp;
            }
            set
            {
                // PropertyChanging and PropertyChanged both fire on the assigning thread before
                // the setter returns, so a handler that throws propagates out of this assignment.
                OnGmForIntCompChanging(value);
                ReportPropertyChanging("GmForIntComp");
                _GmForIntComp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GmForIntComp");
                OnGmForIntCompChanged();
            }
        }
        private Nullable<global::System.Double> _GmForIntComp;
        partial void OnGmForIntCompChanging(Nullable<global::System.Double> value);
        partial void OnGmForIntCompChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> RothForIntComp
        {
            get
            {
                return _RothForIntComp;
            }
            set
            {
                // Only assignments through the property run the hooks and events. Direct writes to
                // _RothForIntComp from inside the class skip both, leaving listeners and the
                // tracker unaware.
                OnRothForIntCompChanging(value);
                ReportPropertyChanging("RothForIntComp");
                _RothForIntComp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RothForIntComp");
                OnRothForIntCompChanged();
            }
        }
        private Nullable<global::System.Double> _RothForIntComp;
        partial void OnRothForIntCompChanging(Nullable<global::System.Double> value);
        partial void OnRothForIntCompChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntVRNG
        {
            get
            {
                return _IntVRNG;
            }
            set
            {
                // Every non-key property carries EntityKeyProperty=false, so IntVRNG can change on
                // a tracked entity without the key restrictions that apply to PartName.
                OnIntVRNGChanging(value);
                ReportPropertyChanging("IntVRNG");
                _IntVRNG = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntVRNG");
                OnIntVRNGChanged();
            }
        }
        private Nullable<global::System.Double> _IntVRNG;
        partial void OnIntVRNGChanging(Nullable<global::System.Double> value);
        partial void OnIntVRNGChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> RemoteSenseAmpR
        {
            get
            {
                return _RemoteSenseAmpR;
            }
            set
            {
                // Handlers receive the name through PropertyChangedEventArgs.PropertyName, so a
                // handler that switches on names must match "RemoteSenseAmpR" exactly.
                OnRemoteSenseAmpRChanging(value);
                ReportPropertyChanging("RemoteSenseAmpR");
                _RemoteSenseAmpR = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RemoteSenseAmpR");
                OnRemoteSenseAmpRChanged();
            }
        }
        private Nullable<global::System.Double> _RemoteSenseAmpR;
        partial void OnRemoteSenseAmpRChanging(Nullable<global::System.Double> value);
        partial void OnRemoteSenseAmpRChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntIfset
        {
            get
            {
                return _IntIfset;
            }
            set
            {
                // Copying another instance's IntIfset copies the nullable as a value, null
                // included, so the target becomes unset when the source is unset.
                OnIntIfsetChanging(value);
                ReportPropertyChanging("IntIfset");
                _IntIfset = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntIfset");
                OnIntIfsetChanged();
            }
        }
        private Nullable<global::System.Double> _IntIfset;
        partial void OnIntIfsetChanging(Nullable<global::System.Double> value);
        partial void OnIntIfsetChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> QgdBot
        {
            get
            {
                return _QgdBot;
            }
            set
            {
                // Methods are not lifted, so Math.Abs(QgdBot) needs .Value or GetValueOrDefault()
                // first, and each of those treats null differently.
                OnQgdBotChanging(value);
                ReportPropertyChanging("QgdBot");
                _QgdBot = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("QgdBot");
                OnQgdBotChanged();
            }
        }
        private Nullable<global::System.Double> _QgdBot;
        partial void OnQgdBotChanging(Nullable<global::System.Double> value);
        partial void OnQgdBotChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> QgsBot
        {
            get
            {
                return _QgsBot;
            }
            set
            {
                // QgsBot ?? 0.0 supplies a fallback only for null; a stored 0 or NaN comes back
                // unchanged.
                OnQgsBotChanging(value);
                ReportPropertyChanging("QgsBot");
                _QgsBot = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("QgsBot");
                OnQgsBotChanged();
            }
        }
        private Nullable<global::System.Double> _QgsBot;
        partial void OnQgsBotChanging(Nullable<global::System.Double> value);
        partial void OnQgsBotChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> VthBot
        {
            get
            {
                return _VthBot;
            }
            set
            {
                // No setter requires another property to be set first. An instance with VthBot set
                // and VthTop unset is accepted, and assignments may come in any order.
                OnVthBotChanging(value);
                ReportPropertyChanging("VthBot");
                _VthBot = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VthBot");
                OnVthBotChanged();
            }
        }
        private Nullable<global::System.Double> _VthBot;
        partial void OnVthBotChanging(Nullable<global::System.Double> value);
        partial void OnVthBotChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> VmillerBot
        {
            get
            {
                return _VmillerBot;
            }
            set
            {
                // HasValue tells set from unset. VmillerBot = 0 makes HasValue true, and
                // VmillerBot = null makes it false again.
                OnVmillerBotChanging(value);
                ReportPropertyChanging("VmillerBot");
                _VmillerBot = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VmillerBot");
                OnVmillerBotChanged();
            }
        }
        private Nullable<global::System.Double> _VmillerBot;
        partial void OnVmillerBotChanging(Nullable<global::System.Double> value);
        partial void OnVmillerBotChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> VdiodeTopFets
        {
            get
            {
                return _VdiodeTopFets;
            }
            set
            {
                // A float converts implicitly too, but it widens exactly: 0.7f becomes
                // 0.699999988079071, not 0.7.
                OnVdiodeTopFetsChanging(value);
                ReportPropertyChanging("VdiodeTopFets");
                _VdiodeTopFets = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VdiodeTopFets");
                OnVdiodeTopFetsChanged();
            }
        }
        private Nullable<global::System.Double> _VdiodeTopFets;
        partial void OnVdiodeTopFetsChanging(Nullable<global::System.Double> value);
        partial void OnVdiodeTopFetsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> k1Core
        {
            get
            {
                return _k1Core;
            }
            set
            {
                // The hook names capitalise the first letter (OnK1CoreChanging), while the
                // reported literal keeps the property's lowercase "k1Core". Only the literal has
                // to match the property name.
                OnK1CoreChanging(value);
                ReportPropertyChanging("k1Core");
                _k1Core = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("k1Core");
                OnK1CoreChanged();
            }
        }
        private Nullable<global::System.Double> _k1Core;
        partial void OnK1CoreChanging(Nullable<global::System.Double> value);
        partial void OnK1CoreChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> alphaCore
        {
            get
            {
                return _alphaCore;
            }
            set
            {
                // Property names are case-sensitive. The literal must stay "alphaCore";
                // "AlphaCore" would name a member that neither listeners nor the tracker know.
                OnAlphaCoreChanging(value);
                ReportPropertyChanging("alphaCore");
                _alphaCore = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("alphaCore");
                OnAlphaCoreChanged();
            }
        }
        private Nullable<global::System.Double> _alphaCore;
        partial void OnAlphaCoreChanging(Nullable<global::System.Double> value);
        partial void OnAlphaCoreChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> betaCore
        {
            get
            {
                return _betaCore;
            }
            set
            {
                OnBetaCoreChanging(value);
                ReportPropertyChanging("betaCore");
                _betaCore = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("betaCore");
                OnBetaCoreChanged();
            }
        }
        private Nullable<global::System.Double> _betaCore;
        partial void OnBetaCoreChanging(Nullable<global::System.Double> value);
        partial void OnBetaCoreChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> CossTop
        {
            get
            {
                return _CossTop;
            }
            set
            {
                // A PropertyChanging handler that reads CossTop sees the old value, because the
                // store happens only after ReportPropertyChanging returns.
                OnCossTopChanging(value);
                ReportPropertyChanging("CossTop");
                _CossTop = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CossTop");
                OnCossTopChanged();
            }
        }
        private Nullable<global::System.Double> _CossTop;
        partial void OnCossTopChanging(Nullable<global::System.Double> value);
        partial void OnCossTopChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> CossBot
        {
            get
            {
                return _CossBot;
            }
            set
            {
                OnCossBotChanging(value);
                ReportPropertyChanging("CossBot");
                _CossBot = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CossBot");
                OnCossBotChanged();
            }
        }
        private Nullable<global::System.Double> _CossBot;
        partial void OnCossBotChanging(Nullable<global::System.Double> value);
        partial void OnCossBotChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntFBRbot
        {
            get
            {
                return _IntFBRbot;
            }
            set
            {
                OnIntFBRbotChanging(value);
                ReportPropertyChanging("IntFBRbot");
                _IntFBRbot = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntFBRbot");
                OnIntFBRbotChanged();
            }
        }
        private Nullable<global::System.Double> _IntFBRbot;
        partial void OnIntFBRbotChanging(Nullable<global::System.Double> value);
        partial void OnIntFBRbotChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntFBCbot
        {
            get
            {
                return _IntFBCbot;
            }
            set
            {
                OnIntFBCbotChanging(value);
                ReportPropertyChanging("IntFBCbot");
                _IntFBCbot = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntFBCbot");
                OnIntFBCbotChanged();
            }
        }
        private Nullable<global::System.Double> _IntFBCbot;
        partial void OnIntFBCbotChanging(Nullable<global::System.Double> value);
        partial void OnIntFBCbotChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntSenseRsDC
        {
            get
            {
                return _IntSenseRsDC;
            }
            set
            {
                OnIntSenseRsDCChanging(value);
                ReportPropertyChanging("IntSenseRsDC");
                _IntSenseRsDC = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntSenseRsDC");
                OnIntSenseRsDCChanged();
            }
        }
        private Nullable<global::System.Double> _IntSenseRsDC;
        partial void OnIntSenseRsDCChanging(Nullable<global::System.Double> value);
        partial void OnIntSenseRsDCChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IntSenseCDC
        {
            get
            {
                return _IntSenseCDC;
            }
            set
            {
                // This is the last property. A new one needs the same parts: field, both hooks,
                // both Report calls with its own literal, and both EdmScalarProperty and
                // DataMember attributes. Without them it stays outside the model mapping and data
                // contract serialization.
                OnIntSenseCDCChanging(value);
                ReportPropertyChanging("IntSenseCDC");
                _IntSenseCDC = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntSenseCDC");
                OnIntSenseCDCChanged();
            }
        }
        private Nullable<global::System.Double> _IntSenseCDC;
        partial void OnIntSenseCDCChanging(Nullable<global::System.Double> value);
        partial void OnIntSenseCDCChanged();

        #endregion

    
    }
    
}
