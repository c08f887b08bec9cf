#pragma warning disable 1591

using System;

namespace GalroNia
{
    /// <summary>
    /// One factory sense resistor.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="LTDataBaseModel", Name="SenseResistor")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class SenseResistor : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Vendor
        {
            get
            {
                return _Vendor;
            }
            set
            {
                // Order matters: the Changing hook and ReportPropertyChanging run before the field
                // changes, so the change tracker records the original value. Reporting after the
                // assignment would lose it.
                OnVendorChanging(value);
                ReportPropertyChanging("Vendor");
                // Passing true allows null, matching IsNullable=true; an empty vendor and a
                // missing one stay distinct.
                _Vendor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Vendor");
                OnVendorChanged();
            }
        }
        /// <summary>
        /// Write this only through the setter. Assigning the field directly skips change tracking
        /// and the hooks, so the change would not be saved.
        /// </summary>
        private global::System.String _Vendor;
        /// <summary>
        /// Partial hooks: if no other part of the class gives a body, the compiler drops these
        /// calls entirely.
        /// </summary>
        partial void OnVendorChanging(global::System.String value);
        partial void OnVendorChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PartName
        {
            get
            {
                return _PartName;
            }
            set
            {
                // PartName is the entity key, so assigning the same name again is skipped: no
                // hooks run and nothing is reported. A null assigned over a null key also takes
                // this path and is never validated.
                if (_PartName != value)
                {
                    OnPartNameChanging(value);
                    // Once the context tracks this entity, Entity Framework refuses a key change,
                    // so a different part name means a different entity.
                    ReportPropertyChanging("PartName");
                    // Passing false rejects null because the key column is not nullable; the
                    // ConstraintException leaves the old key in the field.
                    _PartName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("PartName");
                    OnPartNameChanged();
                }
            }
        }
        private global::System.String _PartName;
        partial void OnPartNameChanging(global::System.String value);
        partial void OnPartNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Resistance
        {
            get
            {
                return _Resistance;
            }
            set
            {
                OnResistanceChanging(value);
                ReportPropertyChanging("Resistance");
                // No range check: null means the column holds nothing, and zero or negative values
                // are stored as given.
                _Resistance = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Resistance");
                OnResistanceChanged();
            }
        }
        private Nullable<global::System.Double> _Resistance;
        partial void OnResistanceChanging(Nullable<global::System.Double> value);
        partial void OnResistanceChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Tolerance
        {
            get
            {
                return _Tolerance;
            }
            set
            {
                OnToleranceChanging(value);
                ReportPropertyChanging("Tolerance");
                // Tolerance, PowerRating and the dimensions below follow the same rule: null for
                // no value, no range check.
                _Tolerance = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Tolerance");
                OnToleranceChanged();
            }
        }
        private Nullable<global::System.Double> _Tolerance;
        partial void OnToleranceChanging(Nullable<global::System.Double> value);
        partial void OnToleranceChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> PowerRating
        {
            get
            {
                return _PowerRating;
            }
            set
            {
                OnPowerRatingChanging(value);
                ReportPropertyChanging("PowerRating");
                _PowerRating = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PowerRating");
                OnPowerRatingChanged();
            }
        }
        private Nullable<global::System.Double> _PowerRating;
        partial void OnPowerRatingChanging(Nullable<global::System.Double> value);
        partial void OnPowerRatingChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                // Type and Package allow null like Vendor; no check against any list of known
                // values.
                _Type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.String _Type;
        partial void OnTypeChanging(global::System.String value);
        partial void OnTypeChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Package
        {
            get
            {
                return _Package;
            }
            set
            {
                OnPackageChanging(value);
                ReportPropertyChanging("Package");
                _Package = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Package");
                OnPackageChanged();
            }
        }
        private global::System.String _Package;
        partial void OnPackageChanging(global::System.String value);
        partial void OnPackageChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Length
        {
            get
            {
                return _Length;
            }
            set
            {
                OnLengthChanging(value);
                ReportPropertyChanging("Length");
                // FootprintArea is not recomputed when Length, Width or Height change; it keeps
                // whatever value the library window last stored.
                _Length = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Length");
                OnLengthChanged();
            }
        }
        private Nullable<global::System.Double> _Length;
        partial void OnLengthChanging(Nullable<global::System.Double> value);
        partial void OnLengthChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Width
        {
            get
            {
                return _Width;
            }
            set
            {
                OnWidthChanging(value);
                ReportPropertyChanging("Width");
                _Width = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Width");
                OnWidthChanged();
            }
        }
        private Nullable<global::System.Double> _Width;
        partial void OnWidthChanging(Nullable<global::System.Double> value);
        partial void OnWidthChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Height
        {
            get
            {
                return _Height;
            }
            set
            {
                OnHeightChanging(value);
                ReportPropertyChanging("Height");
                _Height = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Height");
                OnHeightChanged();
            }
        }
        private Nullable<global::System.Double> _Height;
        partial void OnHeightChanging(Nullable<global::System.Double> value);
        partial void OnHeightChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> AECQ200Qualified
        {
            get
            {
                return _AECQ200Qualified;
            }
            set
            {
                OnAECQ200QualifiedChanging(value);
                ReportPropertyChanging("AECQ200Qualified");
                // Null means the column has no value, which differs from false.
                // SenseResistorpara's bool cannot hold null, so a copy there must settle on one
                // value.
                _AECQ200Qualified = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AECQ200Qualified");
                OnAECQ200QualifiedChanged();
            }
        }
        private Nullable<global::System.Boolean> _AECQ200Qualified;
        partial void OnAECQ200QualifiedChanging(Nullable<global::System.Boolean> value);
        partial void OnAECQ200QualifiedChanged();

        #endregion
        #region Derived Values

        // Worked out by the library windows after loading; no column holds them.
        public double? FootprintArea { get; set; }

        #endregion
    }
}

#pragma warning restore 1591
