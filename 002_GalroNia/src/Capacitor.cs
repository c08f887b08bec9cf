#pragma warning disable 1591

using System;

namespace GalroNia
{
    /// <summary>
    /// One factory capacitor.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="LTDataBaseModel", Name="Capacitor")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Capacitor : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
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
                // Only PartName skips equal values, so reassigning the same key raises no change
                // notification; every other setter below reports even an unchanged value.
                if (_PartName != value)
                {
                    // The partial hook runs before any notification or assignment, so an
                    // implementation that throws rejects the value and leaves the entity
                    // unchanged.
                    OnPartNameChanging(value);
                    // ReportPropertyChanging must come before the field is overwritten so the
                    // change tracker can see the old value; moving it after the assignment would
                    // hide the original.
                    ReportPropertyChanging("PartName");
                    // Passing false makes SetValidValue throw for null, so this setter never
                    // stores a null key.
                    _PartName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    // Raised only after the assignment, so listeners reading PartName get the new
                    // value.
                    ReportPropertyChanged("PartName");
                    OnPartNameChanged();
                }
            }
        }
        /// <summary>
        /// Stays null on a new instance until the setter runs, even though the key column is
        /// declared non-nullable.
        /// </summary>
        private global::System.String _PartName;
        /// <summary>
        /// If no other part of the class implements these partial methods, the calls to them are
        /// removed, and the setter only notifies and assigns.
        /// </summary>
        partial void OnPartNameChanging(global::System.String value);
        partial void OnPartNameChanged();
        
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
                // There is no equality check here, so setting Vendor to its current value still
                // raises both notifications.
                OnVendorChanging(value);
                ReportPropertyChanging("Vendor");
                // Passing true lets null through, which matches IsNullable=true on the attribute.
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CaseSize
        {
            get
            {
                return _CaseSize;
            }
            set
            {
                OnCaseSizeChanging(value);
                ReportPropertyChanging("CaseSize");
                // Same nullable string handling as Vendor; null is accepted and stored as is.
                _CaseSize = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CaseSize");
                OnCaseSizeChanged();
            }
        }
        private global::System.String _CaseSize;
        partial void OnCaseSizeChanging(global::System.String value);
        partial void OnCaseSizeChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Capacitance
        {
            get
            {
                return _Capacitance;
            }
            set
            {
                OnCapacitanceChanging(value);
                ReportPropertyChanging("Capacitance");
                // The Nullable<double> overload of SetValidValue has no nullable flag; null is
                // stored as is and this setter applies no range check to the number.
                _Capacitance = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Capacitance");
                OnCapacitanceChanged();
            }
        }
        private Nullable<global::System.Double> _Capacitance;
        partial void OnCapacitanceChanging(Nullable<global::System.Double> value);
        partial void OnCapacitanceChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> CapacitanceAtHalfRatedVoltage
        {
            get
            {
                return _CapacitanceAtHalfRatedVoltage;
            }
            set
            {
                OnCapacitanceAtHalfRatedVoltageChanging(value);
                ReportPropertyChanging("CapacitanceAtHalfRatedVoltage");
                // Stored independently; nothing in this setter ties it to Capacitance or
                // VoltageRating, so the three can disagree.
                _CapacitanceAtHalfRatedVoltage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CapacitanceAtHalfRatedVoltage");
                OnCapacitanceAtHalfRatedVoltageChanged();
            }
        }
        private Nullable<global::System.Double> _CapacitanceAtHalfRatedVoltage;
        partial void OnCapacitanceAtHalfRatedVoltageChanging(Nullable<global::System.Double> value);
        partial void OnCapacitanceAtHalfRatedVoltageChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> CapacitanceAtFullRatedVoltage
        {
            get
            {
                return _CapacitanceAtFullRatedVoltage;
            }
            set
            {
                OnCapacitanceAtFullRatedVoltageChanging(value);
                ReportPropertyChanging("CapacitanceAtFullRatedVoltage");
                // Like the half-voltage value, this is not checked against any other property.
                _CapacitanceAtFullRatedVoltage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CapacitanceAtFullRatedVoltage");
                OnCapacitanceAtFullRatedVoltageChanged();
            }
        }
        private Nullable<global::System.Double> _CapacitanceAtFullRatedVoltage;
        partial void OnCapacitanceAtFullRatedVoltageChanging(Nullable<global::System.Double> value);
        partial void OnCapacitanceAtFullRatedVoltageChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> ESR
        {
            get
            {
                return _ESR;
            }
            set
            {
                OnESRChanging(value);
                ReportPropertyChanging("ESR");
                _ESR = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ESR");
                OnESRChanged();
            }
        }
        private Nullable<global::System.Double> _ESR;
        partial void OnESRChanging(Nullable<global::System.Double> value);
        partial void OnESRChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> ESL
        {
            get
            {
                return _ESL;
            }
            set
            {
                OnESLChanging(value);
                ReportPropertyChanging("ESL");
                _ESL = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ESL");
                OnESLChanged();
            }
        }
        private Nullable<global::System.Double> _ESL;
        partial void OnESLChanging(Nullable<global::System.Double> value);
        partial void OnESLChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> RippleCurrentRating
        {
            get
            {
                return _RippleCurrentRating;
            }
            set
            {
                OnRippleCurrentRatingChanging(value);
                ReportPropertyChanging("RippleCurrentRating");
                _RippleCurrentRating = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RippleCurrentRating");
                OnRippleCurrentRatingChanged();
            }
        }
        private Nullable<global::System.Double> _RippleCurrentRating;
        partial void OnRippleCurrentRatingChanging(Nullable<global::System.Double> value);
        partial void OnRippleCurrentRatingChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> VoltageRating
        {
            get
            {
                return _VoltageRating;
            }
            set
            {
                OnVoltageRatingChanging(value);
                ReportPropertyChanging("VoltageRating");
                _VoltageRating = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VoltageRating");
                OnVoltageRatingChanged();
            }
        }
        private Nullable<global::System.Double> _VoltageRating;
        partial void OnVoltageRatingChanging(Nullable<global::System.Double> value);
        partial void OnVoltageRatingChanged();
        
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
                // FootprintArea multiplies this by Width, but no notification is raised for
                // FootprintArea when Length changes, so a binding to it does not refresh on its
                // own.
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
                // Width is the second factor of FootprintArea; with Length 3.2 and Width 1.6 the
                // area is 5.12, and a null in either gives a null area.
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
        public Nullable<global::System.Double> Diameter
        {
            get
            {
                return _Diameter;
            }
            set
            {
                // FootprintArea does not use Diameter, so a part with only Diameter set still has
                // a null area.
                OnDiameterChanging(value);
                ReportPropertyChanging("Diameter");
                _Diameter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Diameter");
                OnDiameterChanged();
            }
        }
        private Nullable<global::System.Double> _Diameter;
        partial void OnDiameterChanging(Nullable<global::System.Double> value);
        partial void OnDiameterChanged();
        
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
                // Type is a free nullable string; no set of allowed values is enforced in this
                // setter.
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
        public Nullable<global::System.Boolean> AECQQualified
        {
            get
            {
                return _AECQQualified;
            }
            set
            {
                OnAECQQualifiedChanging(value);
                ReportPropertyChanging("AECQQualified");
                // This is a three-state value: null is kept distinct from false and is stored as
                // null.
                _AECQQualified = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AECQQualified");
                OnAECQQualifiedChanged();
            }
        }
        private Nullable<global::System.Boolean> _AECQQualified;
        partial void OnAECQQualifiedChanging(Nullable<global::System.Boolean> value);
        partial void OnAECQQualifiedChanged();

        #endregion
        #region Derived Values

        // Worked out from the stored length and width; no column holds it.
        public double? FootprintArea { get { return Length * Width; } }

        #endregion
    }
}

#pragma warning restore 1591
