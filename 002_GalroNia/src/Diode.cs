#pragma warning disable 1591

using System;

namespace GalroNia
{
    /// <summary>
    /// One factory diode.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="LTDataBaseModel", Name="Diode")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Diode : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Vendor
        {
            // Vendor is an optional text column, so this accessor may return null.
            get
            {
                return _Vendor;
            }
            set
            {
                // The partial hook runs before the change is reported. An implementation that
                // throws leaves the field and the change tracker untouched.
                OnVendorChanging(value);
                // This string and the one passed to ReportPropertyChanged must spell this
                // property's name exactly, because the change tracker finds the member by that
                // name. No equality check guards this setter, so assigning the same value still
                // raises both notifications.
                ReportPropertyChanging("Vendor");
                // Passing true lets null through, matching IsNullable=true on the column.
                _Vendor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Vendor");
                OnVendorChanged();
            }
        }
        private global::System.String _Vendor;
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
                // PartName is the entity key. Without this check, reassigning the same name would
                // still raise the notifications that announce a key change.
                if (_PartName != value)
                {
                    OnPartNameChanging(value);
                    ReportPropertyChanging("PartName");
                    // Passing false makes SetValidValue throw for null, because the key column is
                    // not nullable. By then OnPartNameChanging and ReportPropertyChanging have
                    // already run, but _PartName keeps its old value.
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
        public Nullable<global::System.Double> VF
        {
            get
            {
                return _VF;
            }
            set
            {
                OnVFChanging(value);
                ReportPropertyChanging("VF");
                // A null VF fails the VF >= 0 filter that builds every list, so a part with no
                // forward drop is never shown.
                _VF = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VF");
                OnVFChanged();
            }
        }
        private Nullable<global::System.Double> _VF;
        partial void OnVFChanging(Nullable<global::System.Double> value);
        partial void OnVFChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> VRRM
        {
            get
            {
                return _VRRM;
            }
            set
            {
                OnVRRMChanging(value);
                ReportPropertyChanging("VRRM");
                // A null VRRM fails the VRRM lower limit. Such a part is therefore left out of the
                // suggested list and out of any search that fills the VRRM box.
                _VRRM = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VRRM");
                OnVRRMChanged();
            }
        }
        private Nullable<global::System.Double> _VRRM;
        partial void OnVRRMChanging(Nullable<global::System.Double> value);
        partial void OnVRRMChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // ID is a plain nullable number and not the entity key; PartName is the key. In
                // the search ID is a lower limit, and in the sorted lists it breaks ties after VF.
                OnIDChanging(value);
                ReportPropertyChanging("ID");
                _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ID");
                OnIDChanged();
            }
        }
        private Nullable<global::System.Double> _ID;
        partial void OnIDChanging(Nullable<global::System.Double> value);
        partial void OnIDChanged();
        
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
                // The search reads text columns through Convert.ToString, so a null Package
                // becomes an empty string. That empty string matches only while the Package box is
                // empty.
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
        public Nullable<global::System.Double> Length
        {
            get
            {
                return _Length;
            }
            set
            {
                // Length, Width and Height are upper limits in the search. A null dimension fails
                // its limit, so a part with no size drops out as soon as that size box is filled.
                OnLengthChanging(value);
                ReportPropertyChanging("Length");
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
        public global::System.String Type2
        {
            get
            {
                return _Type2;
            }
            set
            {
                OnType2Changing(value);
                ReportPropertyChanging("Type2");
                _Type2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Type2");
                OnType2Changed();
            }
        }
        private global::System.String _Type2;
        partial void OnType2Changing(global::System.String value);
        partial void OnType2Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> CjAtHalfVRRM
        {
            get
            {
                return _CjAtHalfVRRM;
            }
            set
            {
                OnCjAtHalfVRRMChanging(value);
                ReportPropertyChanging("CjAtHalfVRRM");
                _CjAtHalfVRRM = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CjAtHalfVRRM");
                OnCjAtHalfVRRMChanged();
            }
        }
        private Nullable<global::System.Double> _CjAtHalfVRRM;
        partial void OnCjAtHalfVRRMChanging(Nullable<global::System.Double> value);
        partial void OnCjAtHalfVRRMChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> IReverseAt25C
        {
            get
            {
                return _IReverseAt25C;
            }
            set
            {
                // Both reverse currents and TrrAt25C are upper limits in the search. A null value
                // drops the part once its box is filled.
                OnIReverseAt25CChanging(value);
                ReportPropertyChanging("IReverseAt25C");
                _IReverseAt25C = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IReverseAt25C");
                OnIReverseAt25CChanged();
            }
        }
        private Nullable<global::System.Double> _IReverseAt25C;
        partial void OnIReverseAt25CChanging(Nullable<global::System.Double> value);
        partial void OnIReverseAt25CChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> IReverseAt125C
        {
            get
            {
                return _IReverseAt125C;
            }
            set
            {
                OnIReverseAt125CChanging(value);
                ReportPropertyChanging("IReverseAt125C");
                _IReverseAt125C = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IReverseAt125C");
                OnIReverseAt125CChanged();
            }
        }
        private Nullable<global::System.Double> _IReverseAt125C;
        partial void OnIReverseAt125CChanging(Nullable<global::System.Double> value);
        partial void OnIReverseAt125CChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> TrrAt25C
        {
            get
            {
                return _TrrAt25C;
            }
            set
            {
                OnTrrAt25CChanging(value);
                ReportPropertyChanging("TrrAt25C");
                _TrrAt25C = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TrrAt25C");
                OnTrrAt25CChanged();
            }
        }
        private Nullable<global::System.Double> _TrrAt25C;
        partial void OnTrrAt25CChanging(Nullable<global::System.Double> value);
        partial void OnTrrAt25CChanged();
        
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
                // This flag has three states, and only true passes when showAECQOnly is set. The
                // search matches the texts "True" and "False", and null becomes an empty string
                // that matches no typed text.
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
        /// <summary>
        /// Loss is neither mapped nor a data member, so it is not saved and not carried by
        /// DataContract serialization. It reads 0 until a window sets it.
        /// </summary>
        public double Loss { get; set; }

        #endregion
    }
}

#pragma warning restore 1591
