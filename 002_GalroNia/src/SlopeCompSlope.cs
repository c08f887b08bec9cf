/*
 * Defines SlopeCompSlope, an Entity Framework entity mapped to the LTDataBaseModel type of the
 * same name. The string key PartName identifies each row, which holds 101 optional doubles Duty0
 * through Duty100, an optional double IlimOfSlopeCompSlope, an optional string
 * SlopeCompScaleFactors and an optional boolean. CreateSlopeCompSlope sets only the key, so every
 * other property starts as null. Each setter runs the same chain: an OnXChanging hook,
 * ReportPropertyChanging, StructuralObject.SetValidValue into a private backing field,
 * ReportPropertyChanged, then an OnXChanged hook. Through that chain the ObjectContext change
 * tracker and PropertyChanging/PropertyChanged listeners see every write. Only the PartName setter
 * skips assignments of an equal value; every other setter reports even an unchanged value.
 */
namespace GalroNia
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="LTDataBaseModel", Name="SlopeCompSlope")]
    public partial class SlopeCompSlope : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new SlopeCompSlope object.
        /// </summary>
        /// <param name="partName">Initial value of the PartName property.</param>
        public static SlopeCompSlope CreateSlopeCompSlope(global::System.String partName)
        {
            // Builds through the parameterless constructor and then the PartName setter, so the
            // key goes through the same comparison, validation and notifications as any later
            // assignment. If partName is null, the setter compares it with the fresh null field,
            // finds them equal and does nothing. The object then comes back with a null key and no
            // exception. A name such as "P1" runs the full setter chain.
            SlopeCompSlope slopeCompSlope = new SlopeCompSlope();
            slopeCompSlope.PartName = partName;
            // The new object is not attached to any ObjectContext until a caller adds it, so the
            // change reports made during construction find no tracker entry to update.
            return slopeCompSlope;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String PartName
        {
            // Reads the key as stored, with no defaulting; before the first successful assignment
            // it is null.
            get
            {
                return _PartName;
            }
            set
            {
                // The string != operator compares by ordinal content, so assigning "A1" when "A1"
                // is already stored skips every step below, hooks included. Replacing "A1" with
                // "a1" counts as a change and runs them all.
                if (_PartName != value)
                {
                    // Receives the proposed key while _PartName still holds the old one. If this
                    // hook throws, neither the tracker nor the field has been touched yet.
                    OnPartNameChanging(value);
                    // For an entity tracked in a state other than Added, Entity Framework refuses
                    // changes to a key property, so this call can throw InvalidOperationException
                    // before the field is written.
                    ReportPropertyChanging("PartName");
                    // The false flag makes SetValidValue throw ConstraintException for null. The
                    // throw happens before the assignment completes, so the field keeps its
                    // previous key; once a non-null key is set, it cannot be replaced by null.
                    _PartName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    // Closes the bracket opened by ReportPropertyChanging; the tracker takes the
                    // new value as current only after the field holds it.
                    ReportPropertyChanged("PartName");
                    // Runs after the tracker has been updated, so an implementation reading
                    // PartName sees the new key.
                    OnPartNameChanged();
                }
            }
        }
        /// <summary>
        /// Key storage, written only through the setter so that every key change passes the
        /// equality test and the null check.
        /// </summary>
        private global::System.String _PartName;
        /// <summary>
        /// A partial method returns nothing and can only observe or throw. When no part of the
        /// class supplies a body, C# removes this declaration and every call to it.
        /// </summary>
        partial void OnPartNameChanging(global::System.String value);
        partial void OnPartNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty0
        {
            get
            {
                return _Duty0;
            }
            // No equality test guards this setter, unlike PartName. Assigning 1.5 while Duty0
            // already holds 1.5 still runs both hooks and both reports.
            set
            {
                OnDuty0Changing(value);
                ReportPropertyChanging("Duty0");
                // For a nullable double, SetValidValue hands the value back unchanged, so null,
                // NaN and infinities are all stored exactly as given.
                _Duty0 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty0");
                OnDuty0Changed();
            }
        }
        /// <summary>
        /// Null on every new instance, including one from CreateSlopeCompSlope, until the setter
        /// stores something.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty0;
        partial void OnDuty0Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty0Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty1
        {
            get
            {
                return _Duty1;
            }
            set
            {
                // Runs before the tracker hears of the change, so an implementation that throws
                // leaves both the field and the tracker untouched.
                OnDuty1Changing(value);
                // The string must spell the model's property name, because the tracker locates the
                // member by this text.
                ReportPropertyChanging("Duty1");
                _Duty1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty1");
                OnDuty1Changed();
            }
        }
        /// <summary>
        /// A null here means either that no value was ever stored or that null was assigned; the
        /// two cases cannot be told apart.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty1;
        partial void OnDuty1Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty2
        {
            get
            {
                // Hands back the stored nullable as it is. A caller needing a number must check
                // HasValue, since GetValueOrDefault turns null into 0.0.
                return _Duty2;
            }
            set
            {
                OnDuty2Changing(value);
                ReportPropertyChanging("Duty2");
                _Duty2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty2");
                // Called only after the field holds the new value, so an implementation that reads
                // Duty2 sees what was just assigned.
                OnDuty2Changed();
            }
        }
        /// <summary>
        /// Holds the value between reports. Writing this field directly would bypass the tracker
        /// and both hooks.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty2;
        partial void OnDuty2Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty3
        {
            get
            {
                return _Duty3;
            }
            // Every assignment raises PropertyChanging and PropertyChanged for Duty3 through the
            // two Report calls, even null written over null.
            set
            {
                OnDuty3Changing(value);
                ReportPropertyChanging("Duty3");
                // The IsNullable=true mapping on this property agrees with this overload, which
                // raises no error for null.
                _Duty3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty3");
                OnDuty3Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty3;
        /// <summary>
        /// Gets the proposed value; when no body exists, the language drops the call, so it adds no
        /// work to the setter.
        /// </summary>
        partial void OnDuty3Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty3Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty4
        {
            get
            {
                return _Duty4;
            }
            set
            {
                // The Changing hook gets the incoming value while _Duty4 still holds the old one,
                // so an implementation can compare the two.
                OnDuty4Changing(value);
                ReportPropertyChanging("Duty4");
                _Duty4 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty4");
                // Fires after ReportPropertyChanged, so PropertyChanged listeners have already run
                // by the time this hook sees the new value.
                OnDuty4Changed();
            }
        }
        /// <summary>
        /// Null by default. A stored 0 is distinct from null and reports HasValue true.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty4;
        partial void OnDuty4Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty4Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty5
        {
            get
            {
                return _Duty5;
            }
            // Setting Duty5 to 0.25 twice produces two pairs of change notifications, because
            // nothing compares the old and new values.
            set
            {
                OnDuty5Changing(value);
                // Must run before the assignment below; the tracker expects Changing and Changed
                // to bracket the write in that order.
                ReportPropertyChanging("Duty5");
                _Duty5 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty5");
                OnDuty5Changed();
            }
        }
        /// <summary>
        /// Reached through the Duty5 property, whose DataMember attribute makes the value part of
        /// DataContract serialization in both directions.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty5;
        partial void OnDuty5Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty5Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty6
        {
            get
            {
                // A plain field read, with no computation or database access behind it.
                return _Duty6;
            }
            set
            {
                OnDuty6Changing(value);
                ReportPropertyChanging("Duty6");
                // This overload has no isNullable flag, unlike the PartName call, so null never
                // throws here.
                _Duty6 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty6");
                OnDuty6Changed();
            }
        }
        /// <summary>
        /// Changes only between the Changing and Changed reports, so the tracker observes the old
        /// value first and the new one second.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty6;
        partial void OnDuty6Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty6Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty7
        {
            get
            {
                return _Duty7;
            }
            set
            {
                // If OnDuty7Changing throws for an incoming value such as -1, the exception
                // propagates and no report is made.
                OnDuty7Changing(value);
                ReportPropertyChanging("Duty7");
                _Duty7 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty7");
                // Runs last, so an exception here escapes after the field and the tracker already
                // hold the new value.
                OnDuty7Changed();
            }
        }
        /// <summary>
        /// Reads back null both at construction and after null is assigned.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty7;
        partial void OnDuty7Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty7Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty8
        {
            get
            {
                return _Duty8;
            }
            // No range check exists in this setter, so values such as 1e308 or -0.0 are stored
            // exactly as passed.
            set
            {
                OnDuty8Changing(value);
                // The name "Duty8" ties this report to the mapped scalar of that name in the
                // LTDataBaseModel entity type.
                ReportPropertyChanging("Duty8");
                _Duty8 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty8");
                OnDuty8Changed();
            }
        }
        /// <summary>
        /// Written only inside the Duty8 setter; every other read goes through the getter.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty8;
        partial void OnDuty8Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty8Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty9
        {
            get
            {
                // Returns whatever was stored last, including NaN if NaN was assigned, since
                // nothing filters it.
                return _Duty9;
            }
            set
            {
                OnDuty9Changing(value);
                // Reports the change before the new value lands, so PropertyChanging handlers
                // still see the old Duty9 value.
                ReportPropertyChanging("Duty9");
                _Duty9 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty9");
                // Receives no argument; an implementation that needs the new value reads Duty9
                // itself.
                OnDuty9Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty9;
        partial void OnDuty9Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty9Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty10
        {
            get
            {
                // A null result means that no value is present for Duty10; it does not mean zero.
                return _Duty10;
            }
            set
            {
                // Receives the candidate value as a double?, so an implementation sees null
                // assignments as well as numbers.
                OnDuty10Changing(value);
                ReportPropertyChanging("Duty10");
                _Duty10 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty10");
                OnDuty10Changed();
            }
        }
        /// <summary>
        /// Backing storage that ReportPropertyChanged treats as the current value once the setter
        /// has written it.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty10;
        partial void OnDuty10Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty10Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty11
        {
            get
            {
                // Callers that want arithmetic must unwrap this value; Duty11 + 1 yields null
                // whenever the field is null.
                return _Duty11;
            }
            set
            {
                // Every call of the Duty11 setter reaches this hook, repeats of the same value
                // included.
                OnDuty11Changing(value);
                ReportPropertyChanging("Duty11");
                _Duty11 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty11");
                // Paired with OnDuty11Changing; between the two calls the field, the tracker and
                // any listeners are all updated.
                OnDuty11Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty11;
        partial void OnDuty11Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty11Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty12
        {
            get
            {
                return _Duty12;
            }
            // Writing 3.0 over an existing 3.0 is not skipped: the tracker and both hooks still
            // run for Duty12.
            set
            {
                OnDuty12Changing(value);
                ReportPropertyChanging("Duty12");
                // Null passes straight through, as the model marks this column nullable.
                _Duty12 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty12");
                OnDuty12Changed();
            }
        }
        /// <summary>
        /// Default null; only this property's setter ever replaces it.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty12;
        partial void OnDuty12Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty12Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty13
        {
            get
            {
                // No conversion or rounding happens on read; 0.1 comes back as the same double
                // bits that were stored.
                return _Duty13;
            }
            set
            {
                OnDuty13Changing(value);
                // Raises PropertyChanging with the name "Duty13" for any subscriber before the
                // value is written.
                ReportPropertyChanging("Duty13");
                _Duty13 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty13");
                // Any body given for this hook runs only after the write has succeeded.
                OnDuty13Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty13;
        partial void OnDuty13Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty13Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty14
        {
            get
            {
                // Returns the current field value, which is null until the setter or
                // deserialization has supplied a value.
                return _Duty14;
            }
            set
            {
                // Throwing from this hook is the only way, within this class, to refuse a value
                // for Duty14.
                OnDuty14Changing(value);
                ReportPropertyChanging("Duty14");
                _Duty14 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty14");
                OnDuty14Changed();
            }
        }
        /// <summary>
        /// A nullable double, so it occupies a HasValue flag and a value and can hold every double
        /// as well as null.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty14;
        partial void OnDuty14Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty14Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty15
        {
            get
            {
                return _Duty15;
            }
            // Sequence for Duty15: the hook sees the candidate, the tracker is told, the field
            // changes, the tracker is told again, and the final hook runs.
            set
            {
                OnDuty15Changing(value);
                ReportPropertyChanging("Duty15");
                // Returns its argument unchanged, so a caller's -2.5 lands in the field as -2.5.
                _Duty15 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty15");
                OnDuty15Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty15;
        partial void OnDuty15Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Parameterless by design; it signals only that Duty15 has changed.
        /// </summary>
        partial void OnDuty15Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty16
        {
            get
            {
                // Returns the raw value; nothing here ties Duty16 to any of the other Duty
                // properties.
                return _Duty16;
            }
            set
            {
                OnDuty16Changing(value);
                // The property name is passed as text, so renaming Duty16 requires renaming this
                // string in step.
                ReportPropertyChanging("Duty16");
                _Duty16 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty16");
                OnDuty16Changed();
            }
        }
        /// <summary>
        /// Null until assigned; it is serialized through the Duty16 property, not directly.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty16;
        partial void OnDuty16Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty16Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty17
        {
            get
            {
                // A getter read raises no event and runs no hook; only the setter notifies.
                return _Duty17;
            }
            set
            {
                // Sees the value about to be written to Duty17, for example 42.0, while the old
                // value is still readable.
                OnDuty17Changing(value);
                ReportPropertyChanging("Duty17");
                _Duty17 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                // Tells the tracker that the write is finished; PropertyChanged handlers see
                // Duty17 already holding the new value.
                ReportPropertyChanged("Duty17");
                OnDuty17Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty17;
        partial void OnDuty17Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty17Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty18
        {
            get
            {
                return _Duty18;
            }
            // No short-circuit exists, so assigning null to an already null Duty18 still yields a
            // full pair of notifications.
            set
            {
                OnDuty18Changing(value);
                ReportPropertyChanging("Duty18");
                // Null is accepted here because this overload only passes the value through.
                _Duty18 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty18");
                OnDuty18Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty18;
        partial void OnDuty18Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Declared without a body; it becomes active only if another part of this partial class
        /// implements it.
        /// </summary>
        partial void OnDuty18Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty19
        {
            get
            {
                // Returns the field as stored; nothing clamps or normalises it on the way out.
                return _Duty19;
            }
            set
            {
                OnDuty19Changing(value);
                // Notifies first, then writes below, so the tracker can record the value in Duty19
                // before the change.
                ReportPropertyChanging("Duty19");
                _Duty19 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty19");
                // The last step for Duty19; any exception from it is raised after the value is
                // already stored.
                OnDuty19Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty19;
        partial void OnDuty19Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty19Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty20
        {
            get
            {
                // Null signals an absent Duty20 value, while 0.0 is an explicit zero.
                return _Duty20;
            }
            set
            {
                OnDuty20Changing(value);
                // The literal "Duty20" must match the EDM property name in the attribute-mapped
                // model.
                ReportPropertyChanging("Duty20");
                _Duty20 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty20");
                OnDuty20Changed();
            }
        }
        /// <summary>
        /// Only the setter above writes this field, so every change to Duty20 is reported.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty20;
        partial void OnDuty20Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty20Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty21
        {
            get
            {
                // Callers comparing with == get false for null against any number, since lifted
                // comparisons treat null as unequal.
                return _Duty21;
            }
            set
            {
                // Runs even when the incoming value equals the current one, because no comparison
                // comes first.
                OnDuty21Changing(value);
                ReportPropertyChanging("Duty21");
                _Duty21 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty21");
                // Invoked after both reports; it cannot undo the assignment without setting Duty21
                // again.
                OnDuty21Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty21;
        partial void OnDuty21Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty21Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty22
        {
            get
            {
                return _Duty22;
            }
            // Writing 0.5 to Duty22 calls OnDuty22Changing(0.5), reports the change, stores 0.5,
            // reports again and calls OnDuty22Changed.
            set
            {
                OnDuty22Changing(value);
                ReportPropertyChanging("Duty22");
                // Because this overload performs no checks, any validation must live in the
                // Changing hook.
                _Duty22 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty22");
                OnDuty22Changed();
            }
        }
        /// <summary>
        /// Starts as null because nullable fields default to no value.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty22;
        partial void OnDuty22Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty22Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty23
        {
            get
            {
                // No side effects occur on read, so Duty23 may be read freely during change
                // handlers.
                return _Duty23;
            }
            set
            {
                OnDuty23Changing(value);
                // The report precedes the write, so a PropertyChanging handler reading Duty23
                // still gets the old value.
                ReportPropertyChanging("Duty23");
                _Duty23 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty23");
                // Runs after the tracker has the new value, so work done here observes a
                // consistent state.
                OnDuty23Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty23;
        partial void OnDuty23Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty23Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty24
        {
            // Exposes Duty24 without defaulting; a missing value stays null all the way to the
            // caller.
            get
            {
                return _Duty24;
            }
            set
            {
                // Gets the exact value the caller assigned, before any step of the setter has
                // acted on it.
                OnDuty24Changing(value);
                ReportPropertyChanging("Duty24");
                _Duty24 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty24");
                OnDuty24Changed();
            }
        }
        /// <summary>
        /// Holds either null or a double and is never set by CreateSlopeCompSlope.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty24;
        partial void OnDuty24Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty24Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty25
        {
            get
            {
                return _Duty25;
            }
            // Each write to Duty25 is reported, so setting it in a loop 10 times raises 10
            // PropertyChanging and 10 PropertyChanged events.
            set
            {
                OnDuty25Changing(value);
                ReportPropertyChanging("Duty25");
                // The nullable overload returns its input; nothing is copied into a different
                // form.
                _Duty25 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty25");
                OnDuty25Changed();
            }
        }
        /// <summary>
        /// Written only after ReportPropertyChanging has run, keeping the tracker's view in step
        /// with the field.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty25;
        partial void OnDuty25Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty25Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty26
        {
            get
            {
                // Read without locking, so concurrent writers and readers are not coordinated
                // here.
                return _Duty26;
            }
            set
            {
                OnDuty26Changing(value);
                // Reports under "Duty26"; a handler filtering on PropertyName must use that exact
                // text.
                ReportPropertyChanging("Duty26");
                _Duty26 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty26");
                OnDuty26Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty26;
        partial void OnDuty26Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Takes no arguments; an implementation reads the new value through Duty26.
        /// </summary>
        partial void OnDuty26Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty27
        {
            get
            {
                return _Duty27;
            }
            // Same unconditional chain as the other Duty setters: there is no early return, so
            // null and repeats are reported.
            set
            {
                OnDuty27Changing(value);
                ReportPropertyChanging("Duty27");
                // Null passes because the model declares Duty27 nullable and this overload
                // enforces nothing.
                _Duty27 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty27");
                OnDuty27Changed();
            }
        }
        /// <summary>
        /// Null before any assignment and after null is assigned.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty27;
        partial void OnDuty27Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty27Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty28
        {
            get
            {
                // Returns the last written value, so reading Duty28 right after setting it to 7.25
                // gives 7.25.
                return _Duty28;
            }
            set
            {
                // Runs while _Duty28 still holds the previous value, so an implementation can
                // inspect both values.
                OnDuty28Changing(value);
                ReportPropertyChanging("Duty28");
                _Duty28 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty28");
                OnDuty28Changed();
            }
        }
        /// <summary>
        /// Private, so outside code changes Duty28 only through the reporting setter.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty28;
        partial void OnDuty28Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty28Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty29
        {
            get
            {
                // No fallback value exists: if Duty29 was never set, the result is null rather
                // than 0.
                return _Duty29;
            }
            set
            {
                OnDuty29Changing(value);
                // Has to precede the assignment; reversing the two reports would show the tracker
                // the new value as the old one.
                ReportPropertyChanging("Duty29");
                _Duty29 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty29");
                // Any body supplied for this hook runs once per assignment, since repeats are not
                // filtered.
                OnDuty29Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty29;
        partial void OnDuty29Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty29Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty30
        {
            get
            {
                // A read-only pass-through; all the behaviour of Duty30 sits in the setter.
                return _Duty30;
            }
            set
            {
                // The only pre-write hook for Duty30, and the only place in this class where a
                // value could be rejected.
                OnDuty30Changing(value);
                ReportPropertyChanging("Duty30");
                _Duty30 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty30");
                OnDuty30Changed();
            }
        }
        /// <summary>
        /// Its state is serialized through the Duty30 property because of the DataMember attribute
        /// there.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty30;
        partial void OnDuty30Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty30Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty31
        {
            get
            {
                return _Duty31;
            }
            // Writing Duty31 = -0.75 when it already holds -0.75 still triggers the full
            // notification chain.
            set
            {
                OnDuty31Changing(value);
                ReportPropertyChanging("Duty31");
                // Returns the given value, so a NaN input is stored and later reads return NaN.
                _Duty31 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty31");
                OnDuty31Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty31;
        partial void OnDuty31Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Fires after ReportPropertyChanged("Duty31") in every setter call that does not throw.
        /// </summary>
        partial void OnDuty31Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty32
        {
            get
            {
                // Returns null for a fresh entity, because CreateSlopeCompSlope sets only
                // PartName.
                return _Duty32;
            }
            set
            {
                // Receives the candidate Duty32 value, null included, before any notification goes
                // out.
                OnDuty32Changing(value);
                ReportPropertyChanging("Duty32");
                _Duty32 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty32");
                OnDuty32Changed();
            }
        }
        /// <summary>
        /// Holds the current Duty32 value between calls; no other member reads or writes it.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty32;
        partial void OnDuty32Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty32Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty33
        {
            get
            {
                // The value comes back as stored, with no rounding to the column's precision.
                return _Duty33;
            }
            set
            {
                OnDuty33Changing(value);
                // Tells listeners of an imminent change to "Duty33", a name that must match the
                // mapped property.
                ReportPropertyChanging("Duty33");
                _Duty33 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty33");
                // Called after the field holds the new Duty33 value and the tracker has been told.
                OnDuty33Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty33;
        partial void OnDuty33Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty33Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty34
        {
            get
            {
                return _Duty34;
            }
            // Unconditional: assigning the value Duty34 already has still marks a change through
            // both reports.
            set
            {
                OnDuty34Changing(value);
                ReportPropertyChanging("Duty34");
                // Because Duty34 is nullable in the model, this call never throws for null.
                _Duty34 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty34");
                OnDuty34Changed();
            }
        }
        /// <summary>
        /// Remains null until the setter runs, because the field has no initializer.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty34;
        partial void OnDuty34Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty34Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty35
        {
            get
            {
                // A getter call never reaches the tracker; only the setter reports.
                return _Duty35;
            }
            set
            {
                // A throw here for a value such as 1000 stops the assignment before any listener
                // is notified.
                OnDuty35Changing(value);
                ReportPropertyChanging("Duty35");
                _Duty35 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty35");
                OnDuty35Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty35;
        partial void OnDuty35Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Declared only; without a body, the call in the setter compiles to nothing.
        /// </summary>
        partial void OnDuty35Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty36
        {
            get
            {
                return _Duty36;
            }
            // Assigning 12.0 to Duty36 runs OnDuty36Changing(12.0), then the reports and the
            // write, then OnDuty36Changed.
            set
            {
                OnDuty36Changing(value);
                ReportPropertyChanging("Duty36");
                // Passes the value through untouched; neither range nor NaN is checked at this
                // point.
                _Duty36 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty36");
                OnDuty36Changed();
            }
        }
        /// <summary>
        /// Reachable only through the setter, so every write to Duty36 is reported.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty36;
        partial void OnDuty36Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty36Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty37
        {
            get
            {
                // Reading Duty37 before any write gives null, not zero.
                return _Duty37;
            }
            set
            {
                OnDuty37Changing(value);
                // Must bracket the write together with ReportPropertyChanged below; dropping
                // either one desynchronises the tracker.
                ReportPropertyChanging("Duty37");
                _Duty37 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty37");
                // Runs after the tracker has the new value, so an exception here leaves the new
                // value stored.
                OnDuty37Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty37;
        partial void OnDuty37Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty37Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty38
        {
            get
            {
                // Gives back the field directly; nothing here depends on PartName or on any other
                // property.
                return _Duty38;
            }
            set
            {
                // The incoming value reaches this hook first; the field still holds the earlier
                // Duty38.
                OnDuty38Changing(value);
                ReportPropertyChanging("Duty38");
                _Duty38 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty38");
                OnDuty38Changed();
            }
        }
        /// <summary>
        /// Holds Duty38's current value, null until the setter assigns one.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty38;
        partial void OnDuty38Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty38Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty39
        {
            get
            {
                return _Duty39;
            }
            // Repeated assignment of the same Duty39 value is never skipped, so observers see
            // every set call.
            set
            {
                OnDuty39Changing(value);
                ReportPropertyChanging("Duty39");
                // This overload accepts null, matching IsNullable=true on the property's mapping
                // attribute.
                _Duty39 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty39");
                OnDuty39Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty39;
        partial void OnDuty39Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Its implementation, if any, runs once per Duty39 set call, after the write.
        /// </summary>
        partial void OnDuty39Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty40
        {
            get
            {
                // Lifted arithmetic on this result yields null when Duty40 has no value, e.g.
                // Duty40 * 2 is null.
                return _Duty40;
            }
            set
            {
                OnDuty40Changing(value);
                // The change report uses the literal "Duty40"; PropertyChanging subscribers filter
                // on that name.
                ReportPropertyChanging("Duty40");
                _Duty40 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty40");
                OnDuty40Changed();
            }
        }
        /// <summary>
        /// Default null; a successful set call always overwrites it.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty40;
        partial void OnDuty40Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty40Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty41
        {
            get
            {
                // Returns exactly what the last successful set call stored.
                return _Duty41;
            }
            set
            {
                // Sees the new Duty41 value while the old one is still in the field.
                OnDuty41Changing(value);
                ReportPropertyChanging("Duty41");
                _Duty41 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty41");
                // Called only after every earlier step of the setter has returned without
                // throwing.
                OnDuty41Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty41;
        partial void OnDuty41Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty41Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty42
        {
            get
            {
                return _Duty42;
            }
            // No equality short-circuit exists, so Duty42 = Duty42 reports a change.
            set
            {
                OnDuty42Changing(value);
                ReportPropertyChanging("Duty42");
                // The field receives the argument unchanged, so a value of 3.3 is stored as 3.3.
                _Duty42 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty42");
                OnDuty42Changed();
            }
        }
        /// <summary>
        /// Written only inside the Duty42 setter, between its two change reports.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty42;
        partial void OnDuty42Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty42Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty43
        {
            get
            {
                // Exposes the stored value with no side effects; reading it twice gives the same
                // result.
                return _Duty43;
            }
            set
            {
                OnDuty43Changing(value);
                // Runs before the assignment, so PropertyChanging handlers still observe the old
                // Duty43.
                ReportPropertyChanging("Duty43");
                _Duty43 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty43");
                // Takes no parameter; an implementation reads Duty43 to learn the new value.
                OnDuty43Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty43;
        partial void OnDuty43Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty43Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty44
        {
            // Returns null until a value is set, since the field starts unset.
            get
            {
                return _Duty44;
            }
            set
            {
                // Throwing from this hook is the one way, within this class, to stop a Duty44
                // write before it happens.
                OnDuty44Changing(value);
                ReportPropertyChanging("Duty44");
                _Duty44 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty44");
                OnDuty44Changed();
            }
        }
        /// <summary>
        /// A double? field, so it can represent the absence of a value separately from 0.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty44;
        partial void OnDuty44Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty44Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty45
        {
            get
            {
                return _Duty45;
            }
            // Every Duty45 assignment, even null over null, goes through both hooks and both
            // reports.
            set
            {
                OnDuty45Changing(value);
                ReportPropertyChanging("Duty45");
                // This SetValidValue overload does no validation; infinities and NaN reach the
                // field.
                _Duty45 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty45");
                OnDuty45Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty45;
        partial void OnDuty45Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Runs after the Duty45 field and the tracker are both updated.
        /// </summary>
        partial void OnDuty45Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty46
        {
            get
            {
                // The result reflects only the last write; no history of earlier Duty46 values is
                // kept.
                return _Duty46;
            }
            set
            {
                OnDuty46Changing(value);
                // "Duty46" must stay identical to the property name for the tracker to find the
                // member.
                ReportPropertyChanging("Duty46");
                _Duty46 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty46");
                OnDuty46Changed();
            }
        }
        /// <summary>
        /// Null until assigned; no constructor is declared in this class, so nothing sets it
        /// initially.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty46;
        partial void OnDuty46Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty46Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty47
        {
            get
            {
                // Returns _Duty47 as is, which may be null.
                return _Duty47;
            }
            set
            {
                // Receives the proposed Duty47 before any state changes, so an implementation can
                // reject it by throwing.
                OnDuty47Changing(value);
                ReportPropertyChanging("Duty47");
                _Duty47 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty47");
                // Follows ReportPropertyChanged, so listeners have already been told of the new
                // Duty47 value.
                OnDuty47Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty47;
        partial void OnDuty47Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty47Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty48
        {
            get
            {
                return _Duty48;
            }
            // Writing 100.0 to Duty48 yields one PropertyChanging and one PropertyChanged event,
            // whatever the old value was.
            set
            {
                OnDuty48Changing(value);
                ReportPropertyChanging("Duty48");
                // Null is allowed here, unlike the PartName key, whose SetValidValue call passes
                // false.
                _Duty48 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty48");
                OnDuty48Changed();
            }
        }
        /// <summary>
        /// Holds Duty48; only the setter above writes it.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty48;
        partial void OnDuty48Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty48Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty49
        {
            get
            {
                // A simple read; callers handle null themselves, for example with ?? 0.0.
                return _Duty49;
            }
            set
            {
                OnDuty49Changing(value);
                // Reports before writing so that the tracker can capture the value Duty49 is about
                // to lose.
                ReportPropertyChanging("Duty49");
                _Duty49 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty49");
                // Last step of each Duty49 set call; it runs only if every earlier step succeeds.
                OnDuty49Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty49;
        partial void OnDuty49Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty49Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty50
        {
            get
            {
                // Returns null or the stored double; this property is not part of the entity key.
                return _Duty50;
            }
            set
            {
                // Gets the candidate Duty50 value, which may be null.
                OnDuty50Changing(value);
                ReportPropertyChanging("Duty50");
                _Duty50 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty50");
                OnDuty50Changed();
            }
        }
        /// <summary>
        /// Default null; DataContract deserialization fills it through the property setter.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty50;
        partial void OnDuty50Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty50Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty51
        {
            get
            {
                return _Duty51;
            }
            // No guard clause exists, so setting Duty51 to its current value still raises the
            // events.
            set
            {
                OnDuty51Changing(value);
                ReportPropertyChanging("Duty51");
                // Returns its input unchanged; the nullable overload has no failure path.
                _Duty51 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty51");
                OnDuty51Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty51;
        partial void OnDuty51Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Runs once the new Duty51 value is stored and reported.
        /// </summary>
        partial void OnDuty51Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty52
        {
            get
            {
                // Returns the backing value without any transformation.
                return _Duty52;
            }
            set
            {
                OnDuty52Changing(value);
                // The string "Duty52" must keep matching the property name after any refactoring.
                ReportPropertyChanging("Duty52");
                _Duty52 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty52");
                OnDuty52Changed();
            }
        }
        /// <summary>
        /// Modified only by the Duty52 setter, which reports every write.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty52;
        partial void OnDuty52Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty52Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty53
        {
            get
            {
                // Reading Duty53 on a new entity returns null.
                return _Duty53;
            }
            set
            {
                // An implementation can compare the old _Duty53 with the incoming value, since the
                // field has not changed yet.
                OnDuty53Changing(value);
                ReportPropertyChanging("Duty53");
                _Duty53 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty53");
                OnDuty53Changed();
            }
        }
        /// <summary>
        /// Nullable storage, so null and 0.0 stay distinguishable.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty53;
        partial void OnDuty53Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty53Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty54
        {
            get
            {
                return _Duty54;
            }
            // Setting Duty54 to null when it holds 5.0 reports a change and leaves HasValue false.
            set
            {
                OnDuty54Changing(value);
                ReportPropertyChanging("Duty54");
                // No checks apply; whatever double? arrives is the value stored.
                _Duty54 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty54");
                OnDuty54Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty54;
        partial void OnDuty54Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// A body supplied for this hook runs after the field holds the new Duty54 value.
        /// </summary>
        partial void OnDuty54Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty55
        {
            get
            {
                // The returned value may be null; nothing converts it.
                return _Duty55;
            }
            set
            {
                OnDuty55Changing(value);
                // Tells PropertyChanging subscribers that "Duty55" is about to change.
                ReportPropertyChanging("Duty55");
                _Duty55 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty55");
                // Reached only if the hook, both reports and the assignment all succeed.
                OnDuty55Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty55;
        partial void OnDuty55Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty55Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty56
        {
            get
            {
                // No caching or computation happens; the value comes straight from the field.
                return _Duty56;
            }
            set
            {
                // The earliest point at which the new Duty56 can be inspected or refused.
                OnDuty56Changing(value);
                ReportPropertyChanging("Duty56");
                _Duty56 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty56");
                OnDuty56Changed();
            }
        }
        /// <summary>
        /// Changes only within the Duty56 setter.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty56;
        partial void OnDuty56Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty56Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty57
        {
            get
            {
                return _Duty57;
            }
            // As with every Duty setter, there is no equality check, so a repeat of 8.8 is
            // reported again.
            set
            {
                OnDuty57Changing(value);
                ReportPropertyChanging("Duty57");
                // Returns the argument; null is accepted because the model allows it.
                _Duty57 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty57");
                OnDuty57Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty57;
        partial void OnDuty57Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Runs only after the Duty57 write has been reported to the tracker.
        /// </summary>
        partial void OnDuty57Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty58
        {
            get
            {
                // Returns the stored nullable, which is null until Duty58 is set.
                return _Duty58;
            }
            set
            {
                OnDuty58Changing(value);
                // Reported before the write so that handlers can still read the previous Duty58.
                ReportPropertyChanging("Duty58");
                _Duty58 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty58");
                OnDuty58Changed();
            }
        }
        /// <summary>
        /// Default null; no member other than the Duty58 setter writes it.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty58;
        partial void OnDuty58Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty58Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty59
        {
            get
            {
                // A read with no notifications; PropertyChanged events come only from the setter.
                return _Duty59;
            }
            set
            {
                // Sees every assigned value, because the setter never returns early.
                OnDuty59Changing(value);
                ReportPropertyChanging("Duty59");
                _Duty59 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty59");
                // Called after ReportPropertyChanged("Duty59") has completed.
                OnDuty59Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty59;
        partial void OnDuty59Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty59Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty60
        {
            get
            {
                // Yields null until the Duty60 setter has run at least once with a non-null value.
                return _Duty60;
            }
            set
            {
                OnDuty60Changing(value);
                // The report is keyed by "Duty60", the property name used in the model.
                ReportPropertyChanging("Duty60");
                _Duty60 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty60");
                OnDuty60Changed();
            }
        }
        /// <summary>
        /// Holds Duty60; it is written only between the two reports.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty60;
        partial void OnDuty60Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty60Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty61
        {
            get
            {
                // No defaulting happens; a null Duty61 reaches the caller as null.
                return _Duty61;
            }
            set
            {
                // Throwing here leaves _Duty61 and the tracker exactly as they were.
                OnDuty61Changing(value);
                ReportPropertyChanging("Duty61");
                _Duty61 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty61");
                OnDuty61Changed();
            }
        }
        /// <summary>
        /// Starts null and is never reset automatically.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty61;
        partial void OnDuty61Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty61Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty62
        {
            get
            {
                return _Duty62;
            }
            // Assigning Duty62 = 2.0 twice produces two full change cycles.
            set
            {
                OnDuty62Changing(value);
                ReportPropertyChanging("Duty62");
                // The nullable overload returns the value untouched.
                _Duty62 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty62");
                OnDuty62Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty62;
        partial void OnDuty62Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Runs with the new Duty62 already in the field.
        /// </summary>
        partial void OnDuty62Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty63
        {
            get
            {
                // Exactly the stored value, null included.
                return _Duty63;
            }
            set
            {
                OnDuty63Changing(value);
                // Must precede the field write so that listeners can still see the old value.
                ReportPropertyChanging("Duty63");
                _Duty63 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty63");
                // Runs once per successful Duty63 assignment.
                OnDuty63Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty63;
        partial void OnDuty63Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty63Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty64
        {
            // Returns the field; reading it does not mark the entity as changed.
            get
            {
                return _Duty64;
            }
            set
            {
                // Receives the new Duty64 before any state changes.
                OnDuty64Changing(value);
                ReportPropertyChanging("Duty64");
                _Duty64 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty64");
                OnDuty64Changed();
            }
        }
        /// <summary>
        /// Null until assigned through the setter or by deserialization.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty64;
        partial void OnDuty64Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty64Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty65
        {
            get
            {
                return _Duty65;
            }
            // Reports unconditionally, so writing a value equal to the current one still reaches
            // the tracker.
            set
            {
                OnDuty65Changing(value);
                ReportPropertyChanging("Duty65");
                // Null is a valid argument here; nothing throws.
                _Duty65 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty65");
                OnDuty65Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty65;
        partial void OnDuty65Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Paired with OnDuty65Changing; it runs after the field has changed.
        /// </summary>
        partial void OnDuty65Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty66
        {
            get
            {
                // Returns the current Duty66, or null when none is set.
                return _Duty66;
            }
            set
            {
                OnDuty66Changing(value);
                // The literal "Duty66" must match the property name known to the tracker.
                ReportPropertyChanging("Duty66");
                _Duty66 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty66");
                OnDuty66Changed();
            }
        }
        /// <summary>
        /// Private storage, written only by the setter above.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty66;
        partial void OnDuty66Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty66Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty67
        {
            get
            {
                // No transformation happens on the way out.
                return _Duty67;
            }
            set
            {
                // The incoming value is the only argument; the old one can still be read from
                // _Duty67.
                OnDuty67Changing(value);
                ReportPropertyChanging("Duty67");
                _Duty67 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty67");
                // Runs after both reports have completed for Duty67.
                OnDuty67Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty67;
        partial void OnDuty67Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty67Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty68
        {
            get
            {
                return _Duty68;
            }
            // Setting Duty68 to -1.0 over null runs the hook with -1.0, both reports and the final
            // hook.
            set
            {
                OnDuty68Changing(value);
                ReportPropertyChanging("Duty68");
                // No validation happens at this point; the value is stored as given.
                _Duty68 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty68");
                OnDuty68Changed();
            }
        }
        /// <summary>
        /// Default null; only the setter changes it.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty68;
        partial void OnDuty68Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty68Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty69
        {
            get
            {
                // Returns the stored value, which is null on a new entity.
                return _Duty69;
            }
            set
            {
                OnDuty69Changing(value);
                // Runs before the write, so handlers see the outgoing Duty69.
                ReportPropertyChanging("Duty69");
                _Duty69 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty69");
                // Invoked only after the write has succeeded.
                OnDuty69Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty69;
        partial void OnDuty69Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty69Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty70
        {
            get
            {
                // The result may be null; callers needing a number have to unwrap it.
                return _Duty70;
            }
            set
            {
                // An exception here prevents both the reports and the write for Duty70.
                OnDuty70Changing(value);
                ReportPropertyChanging("Duty70");
                _Duty70 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty70");
                OnDuty70Changed();
            }
        }
        /// <summary>
        /// Holds Duty70; nothing else in the class touches it.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty70;
        partial void OnDuty70Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty70Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty71
        {
            get
            {
                return _Duty71;
            }
            // The chain runs in full even when the value is unchanged.
            set
            {
                OnDuty71Changing(value);
                ReportPropertyChanging("Duty71");
                // Returns the input; null, NaN and infinities are all stored as given.
                _Duty71 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty71");
                OnDuty71Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty71;
        partial void OnDuty71Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Called after the tracker has accepted the new Duty71.
        /// </summary>
        partial void OnDuty71Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty72
        {
            get
            {
                // A side-effect-free read of the field.
                return _Duty72;
            }
            set
            {
                OnDuty72Changing(value);
                // Names the member "Duty72" for the tracker and for event subscribers.
                ReportPropertyChanging("Duty72");
                _Duty72 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty72");
                OnDuty72Changed();
            }
        }
        /// <summary>
        /// Null until the setter assigns a value.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty72;
        partial void OnDuty72Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty72Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty73
        {
            get
            {
                // Returns null when no Duty73 value exists.
                return _Duty73;
            }
            set
            {
                // The proposed Duty73 is visible here before the change takes effect.
                OnDuty73Changing(value);
                ReportPropertyChanging("Duty73");
                _Duty73 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty73");
                OnDuty73Changed();
            }
        }
        /// <summary>
        /// Written only by the Duty73 setter, so every change is reported.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty73;
        partial void OnDuty73Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty73Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty74
        {
            get
            {
                return _Duty74;
            }
            // Assigning 0.0 over null is a real change from no value to zero, and both events
            // fire.
            set
            {
                OnDuty74Changing(value);
                ReportPropertyChanging("Duty74");
                // Passes the value through with no checks on range.
                _Duty74 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty74");
                OnDuty74Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty74;
        partial void OnDuty74Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Runs last in the Duty74 setter.
        /// </summary>
        partial void OnDuty74Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty75
        {
            get
            {
                // Returns the backing field directly.
                return _Duty75;
            }
            set
            {
                OnDuty75Changing(value);
                // Must precede the assignment to keep the tracker's before and after values
                // correct.
                ReportPropertyChanging("Duty75");
                _Duty75 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty75");
                // Its body, if any, sees Duty75 already holding the new value.
                OnDuty75Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty75;
        partial void OnDuty75Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty75Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty76
        {
            get
            {
                // Returns null or the last stored double.
                return _Duty76;
            }
            set
            {
                // The only pre-write hook for Duty76.
                OnDuty76Changing(value);
                ReportPropertyChanging("Duty76");
                _Duty76 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty76");
                OnDuty76Changed();
            }
        }
        /// <summary>
        /// Default null; no constructor sets it.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty76;
        partial void OnDuty76Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty76Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty77
        {
            get
            {
                return _Duty77;
            }
            // Setting Duty77 repeatedly to 1.0 reports each time, since there is no comparison.
            set
            {
                OnDuty77Changing(value);
                ReportPropertyChanging("Duty77");
                // Null is stored without error, matching the nullable mapping.
                _Duty77 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty77");
                OnDuty77Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty77;
        partial void OnDuty77Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Runs after the new Duty77 is stored and reported.
        /// </summary>
        partial void OnDuty77Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty78
        {
            get
            {
                // A plain read; it runs no hooks.
                return _Duty78;
            }
            set
            {
                OnDuty78Changing(value);
                // "Duty78" is the member name the tracker uses to locate this property.
                ReportPropertyChanging("Duty78");
                _Duty78 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty78");
                OnDuty78Changed();
            }
        }
        /// <summary>
        /// Holds Duty78 and is written only inside its setter.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty78;
        partial void OnDuty78Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty78Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty79
        {
            get
            {
                // Null means that no Duty79 value is present.
                return _Duty79;
            }
            set
            {
                // Can veto the write by throwing, before any notification goes out.
                OnDuty79Changing(value);
                ReportPropertyChanging("Duty79");
                _Duty79 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty79");
                OnDuty79Changed();
            }
        }
        /// <summary>
        /// Null on creation and after null is assigned.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty79;
        partial void OnDuty79Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty79Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty80
        {
            get
            {
                return _Duty80;
            }
            // Like the other Duty setters, it never skips a write, so even Duty80 = Duty80
            // notifies.
            set
            {
                OnDuty80Changing(value);
                ReportPropertyChanging("Duty80");
                // Returns its argument as is.
                _Duty80 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty80");
                OnDuty80Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty80;
        partial void OnDuty80Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Runs after both Duty80 reports.
        /// </summary>
        partial void OnDuty80Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty81
        {
            get
            {
                // Returns the field with no transformation.
                return _Duty81;
            }
            set
            {
                OnDuty81Changing(value);
                // Notifies before writing, so handlers still see the old Duty81.
                ReportPropertyChanging("Duty81");
                _Duty81 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty81");
                // Invoked only if every earlier step succeeds.
                OnDuty81Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty81;
        partial void OnDuty81Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty81Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty82
        {
            get
            {
                // Returns null for a new entity.
                return _Duty82;
            }
            set
            {
                // Receives the new Duty82 while the old value is still stored.
                OnDuty82Changing(value);
                ReportPropertyChanging("Duty82");
                _Duty82 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty82");
                OnDuty82Changed();
            }
        }
        /// <summary>
        /// Changed only by the Duty82 setter.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty82;
        partial void OnDuty82Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty82Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty83
        {
            get
            {
                return _Duty83;
            }
            // Setting Duty83 to 4.5 runs OnDuty83Changing(4.5), the reports, the write and
            // OnDuty83Changed, in that order.
            set
            {
                OnDuty83Changing(value);
                ReportPropertyChanging("Duty83");
                // No range check is applied; negatives and NaN are stored as given.
                _Duty83 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty83");
                OnDuty83Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty83;
        partial void OnDuty83Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Runs after the Duty83 field changes.
        /// </summary>
        partial void OnDuty83Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty84
        {
            get
            {
                // A side-effect-free read.
                return _Duty84;
            }
            set
            {
                OnDuty84Changing(value);
                // The literal "Duty84" ties this report to the mapped property.
                ReportPropertyChanging("Duty84");
                _Duty84 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty84");
                OnDuty84Changed();
            }
        }
        /// <summary>
        /// Null until the setter writes it.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty84;
        partial void OnDuty84Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty84Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty85
        {
            get
            {
                // May return null; there is no default number.
                return _Duty85;
            }
            set
            {
                // The first code to see a new Duty85 value.
                OnDuty85Changing(value);
                ReportPropertyChanging("Duty85");
                _Duty85 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty85");
                OnDuty85Changed();
            }
        }
        /// <summary>
        /// Private, so writes go through the reporting setter.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty85;
        partial void OnDuty85Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty85Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty86
        {
            get
            {
                return _Duty86;
            }
            // Each assignment is reported whether or not the value differs.
            set
            {
                OnDuty86Changing(value);
                ReportPropertyChanging("Duty86");
                // Null is allowed, as the model declares this column nullable.
                _Duty86 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty86");
                OnDuty86Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty86;
        partial void OnDuty86Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Runs after the Duty86 value has been stored.
        /// </summary>
        partial void OnDuty86Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty87
        {
            get
            {
                // Returns the stored Duty87 as is.
                return _Duty87;
            }
            set
            {
                OnDuty87Changing(value);
                // Raised before the write so that observers can capture the outgoing value.
                ReportPropertyChanging("Duty87");
                _Duty87 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty87");
                // The last call in the Duty87 setter.
                OnDuty87Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty87;
        partial void OnDuty87Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty87Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty88
        {
            get
            {
                // Null until a value is assigned.
                return _Duty88;
            }
            set
            {
                // Throwing here stops the Duty88 write before any report.
                OnDuty88Changing(value);
                ReportPropertyChanging("Duty88");
                _Duty88 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty88");
                OnDuty88Changed();
            }
        }
        /// <summary>
        /// Holds Duty88; the setter is its only writer.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty88;
        partial void OnDuty88Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty88Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty89
        {
            get
            {
                return _Duty89;
            }
            // Repeats are reported, so setting Duty89 to 9.0 three times yields three change
            // pairs.
            set
            {
                OnDuty89Changing(value);
                ReportPropertyChanging("Duty89");
                // This overload passes the value through without checks.
                _Duty89 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty89");
                OnDuty89Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty89;
        partial void OnDuty89Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Fires after the tracker has seen the new Duty89.
        /// </summary>
        partial void OnDuty89Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty90
        {
            get
            {
                // A plain field read that raises no events.
                return _Duty90;
            }
            set
            {
                OnDuty90Changing(value);
                // "Duty90" must match the property name for the tracker lookup.
                ReportPropertyChanging("Duty90");
                _Duty90 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty90");
                OnDuty90Changed();
            }
        }
        /// <summary>
        /// Default null; only the setter writes it.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty90;
        partial void OnDuty90Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty90Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty91
        {
            get
            {
                // Returns the last value stored, which may be null.
                return _Duty91;
            }
            set
            {
                // Gets the incoming Duty91 before anything changes.
                OnDuty91Changing(value);
                ReportPropertyChanging("Duty91");
                _Duty91 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty91");
                OnDuty91Changed();
            }
        }
        /// <summary>
        /// Changed only by the Duty91 setter.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty91;
        partial void OnDuty91Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty91Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty92
        {
            get
            {
                return _Duty92;
            }
            // No equality check exists, so null over null still reports.
            set
            {
                OnDuty92Changing(value);
                ReportPropertyChanging("Duty92");
                // Returns the value unchanged; null is accepted.
                _Duty92 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty92");
                OnDuty92Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty92;
        partial void OnDuty92Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Runs once the new Duty92 is in place.
        /// </summary>
        partial void OnDuty92Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty93
        {
            get
            {
                // Returns the field directly.
                return _Duty93;
            }
            set
            {
                OnDuty93Changing(value);
                // Reported before the write, so PropertyChanging handlers still see the old value.
                ReportPropertyChanging("Duty93");
                _Duty93 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty93");
                // Runs only after a successful write.
                OnDuty93Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty93;
        partial void OnDuty93Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty93Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty94
        {
            get
            {
                // Null until Duty94 is set.
                return _Duty94;
            }
            set
            {
                // The place where a Duty94 value could be refused by throwing.
                OnDuty94Changing(value);
                ReportPropertyChanging("Duty94");
                _Duty94 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty94");
                OnDuty94Changed();
            }
        }
        /// <summary>
        /// Holds Duty94 between set calls.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty94;
        partial void OnDuty94Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty94Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty95
        {
            get
            {
                return _Duty95;
            }
            // Assigning 6.0 to Duty95 triggers the whole chain, whatever was stored before.
            set
            {
                OnDuty95Changing(value);
                ReportPropertyChanging("Duty95");
                // The value is stored as given, with no validation.
                _Duty95 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty95");
                OnDuty95Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty95;
        partial void OnDuty95Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Called after Duty95 has been stored and reported.
        /// </summary>
        partial void OnDuty95Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty96
        {
            get
            {
                // No side effects happen on read.
                return _Duty96;
            }
            set
            {
                OnDuty96Changing(value);
                // The name "Duty96" has to match the property in the model.
                ReportPropertyChanging("Duty96");
                _Duty96 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty96");
                OnDuty96Changed();
            }
        }
        /// <summary>
        /// Null until the setter assigns it.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty96;
        partial void OnDuty96Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty96Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty97
        {
            get
            {
                // Returns the stored value, or null.
                return _Duty97;
            }
            set
            {
                // Sees the new Duty97 before the field changes.
                OnDuty97Changing(value);
                ReportPropertyChanging("Duty97");
                _Duty97 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty97");
                OnDuty97Changed();
            }
        }
        /// <summary>
        /// Private storage for Duty97, written only in the setter.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty97;
        partial void OnDuty97Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty97Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty98
        {
            get
            {
                return _Duty98;
            }
            // Every assignment, equal or not, runs both hooks and both reports.
            set
            {
                OnDuty98Changing(value);
                ReportPropertyChanging("Duty98");
                // Null and any double are accepted unchanged.
                _Duty98 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty98");
                OnDuty98Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty98;
        partial void OnDuty98Changing(global::System.Nullable<global::System.Double> value);
        /// <summary>
        /// Runs after the Duty98 write.
        /// </summary>
        partial void OnDuty98Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty99
        {
            get
            {
                // Returns the field directly; null on a new entity.
                return _Duty99;
            }
            set
            {
                OnDuty99Changing(value);
                // Reported before the assignment so that the old Duty99 is still readable during
                // the event.
                ReportPropertyChanging("Duty99");
                _Duty99 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty99");
                // The final step of the Duty99 setter.
                OnDuty99Changed();
            }
        }
        private global::System.Nullable<global::System.Double> _Duty99;
        partial void OnDuty99Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty99Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> Duty100
        {
            get
            {
                // Returns the value of the highest-numbered Duty property, which is null until
                // set.
                return _Duty100;
            }
            set
            {
                // Receives the candidate Duty100 value; a throw here cancels the write.
                OnDuty100Changing(value);
                ReportPropertyChanging("Duty100");
                _Duty100 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Duty100");
                OnDuty100Changed();
            }
        }
        /// <summary>
        /// Holds Duty100; the setter is its only writer.
        /// </summary>
        private global::System.Nullable<global::System.Double> _Duty100;
        partial void OnDuty100Changing(global::System.Nullable<global::System.Double> value);
        partial void OnDuty100Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> IlimOfSlopeCompSlope
        {
            get
            {
                // Returns the stored value as is; the IlimOfSlopeCompSlope name is taken unchanged
                // from the model.
                return _IlimOfSlopeCompSlope;
            }
            // Follows the same unconditional chain as the Duty setters: there is no equality
            // check, so a repeat of 2.0 is reported again.
            set
            {
                OnIlimOfSlopeCompSlopeChanging(value);
                ReportPropertyChanging("IlimOfSlopeCompSlope");
                // The nullable overload returns its argument, so null or any double is stored
                // unchanged.
                _IlimOfSlopeCompSlope = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IlimOfSlopeCompSlope");
                OnIlimOfSlopeCompSlopeChanged();
            }
        }
        /// <summary>
        /// Null until assigned; it belongs to no key and is independent of the Duty values.
        /// </summary>
        private global::System.Nullable<global::System.Double> _IlimOfSlopeCompSlope;
        partial void OnIlimOfSlopeCompSlopeChanging(global::System.Nullable<global::System.Double> value);
        partial void OnIlimOfSlopeCompSlopeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String SlopeCompScaleFactors
        {
            // Returns the stored text; this class does not parse it into numbers or any other
            // structure.
            get
            {
                return _SlopeCompScaleFactors;
            }
            // No equality test guards this setter, unlike PartName, so assigning the same text
            // again still reports a change.
            set
            {
                OnSlopeCompScaleFactorsChanging(value);
                ReportPropertyChanging("SlopeCompScaleFactors");
                // Passing true allows null, unlike the PartName call, where false makes null
                // throw. An empty string is stored as an empty string.
                _SlopeCompScaleFactors = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SlopeCompScaleFactors");
                OnSlopeCompScaleFactorsChanged();
            }
        }
        /// <summary>
        /// Null by default; any format the text follows is not enforced here.
        /// </summary>
        private global::System.String _SlopeCompScaleFactors;
        partial void OnSlopeCompScaleFactorsChanging(global::System.String value);
        partial void OnSlopeCompScaleFactorsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Boolean> SlopeCompSlopeDependsOnCurrentSensingConfigurationType
        {
            // Three states are possible: null, true and false, and null means that no setting was
            // stored.
            get
            {
                return _SlopeCompSlopeDependsOnCurrentSensingConfigurationType;
            }
            set
            {
                OnSlopeCompSlopeDependsOnCurrentSensingConfigurationTypeChanging(value);
                ReportPropertyChanging("SlopeCompSlopeDependsOnCurrentSensingConfigurationType");
                // Returns the nullable boolean unchanged, so null is stored without error.
                _SlopeCompSlopeDependsOnCurrentSensingConfigurationType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SlopeCompSlopeDependsOnCurrentSensingConfigurationType");
                OnSlopeCompSlopeDependsOnCurrentSensingConfigurationTypeChanged();
            }
        }
        /// <summary>
        /// Default null, which is distinct from false; callers testing it with == true get false
        /// for null.
        /// </summary>
        private global::System.Nullable<global::System.Boolean> _SlopeCompSlopeDependsOnCurrentSensingConfigurationType;
        partial void OnSlopeCompSlopeDependsOnCurrentSensingConfigurationTypeChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnSlopeCompSlopeDependsOnCurrentSensingConfigurationTypeChanged();

        #endregion
    }

    #endregion
}
