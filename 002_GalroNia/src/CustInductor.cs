#pragma warning disable 1591

using System;

namespace GalroNia
{
    /// <summary>
    /// One inductor the user added to UserLibraries\LTCustDataBase.sdf.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="LTCustDataBaseModel", Name="CustInductor")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class CustInductor : global::System.Data.Objects.DataClasses.EntityObject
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
                // The partial hook runs first and sees the new value while the field still holds
                // the old one. Without an implementation, the compiler removes the call.
                OnVendorChanging(value);
                ReportPropertyChanging("Vendor");
                // Passing true accepts null for this optional column. There is no equality guard,
                // so assigning the current vendor again still raises both change notifications.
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
                // As in the diode, only the key setter skips an unchanged assignment. Reporting a
                // change to the key of a tracked entity that is not in the Added state makes
                // Entity Framework throw, so this guard allows harmless reassignment of the same
                // part name.
                if (_PartName != value)
                {
                    OnPartNameChanging(value);
                    // The tracker must be told before the field changes so it keeps the old key as
                    // the original value. Do not move this below the assignment.
                    ReportPropertyChanging("PartName");
                    // Passing false makes null fail with a ConstraintException, in line with
                    // IsNullable=false. An empty name still passes.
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
        public Nullable<global::System.Double> Inductance
        {
            get
            {
                return _Inductance;
            }
            set
            {
                OnInductanceChanging(value);
                ReportPropertyChanging("Inductance");
                // The setter has no range or sign check, so zero, negative and null inductance
                // values are all stored unchanged. Null marks an empty column.
                _Inductance = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Inductance");
                OnInductanceChanged();
            }
        }
        private Nullable<global::System.Double> _Inductance;
        partial void OnInductanceChanging(Nullable<global::System.Double> value);
        partial void OnInductanceChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> LToleranceAbs
        {
            get
            {
                return _LToleranceAbs;
            }
            set
            {
                OnLToleranceAbsChanging(value);
                ReportPropertyChanging("LToleranceAbs");
                // This column is kept independently of Inductance. Setting one never updates the
                // other.
                _LToleranceAbs = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LToleranceAbs");
                OnLToleranceAbsChanged();
            }
        }
        private Nullable<global::System.Double> _LToleranceAbs;
        partial void OnLToleranceAbsChanging(Nullable<global::System.Double> value);
        partial void OnLToleranceAbsChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> DCR
        {
            get
            {
                return _DCR;
            }
            set
            {
                OnDCRChanging(value);
                ReportPropertyChanging("DCR");
                // DCR and DCRToleranceAbs are independent nullable columns. Either can be null
                // while the other holds a value.
                _DCR = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DCR");
                OnDCRChanged();
            }
        }
        private Nullable<global::System.Double> _DCR;
        partial void OnDCRChanging(Nullable<global::System.Double> value);
        partial void OnDCRChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> DCRToleranceAbs
        {
            get
            {
                return _DCRToleranceAbs;
            }
            set
            {
                OnDCRToleranceAbsChanging(value);
                ReportPropertyChanging("DCRToleranceAbs");
                _DCRToleranceAbs = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DCRToleranceAbs");
                OnDCRToleranceAbsChanged();
            }
        }
        private Nullable<global::System.Double> _DCRToleranceAbs;
        partial void OnDCRToleranceAbsChanging(Nullable<global::System.Double> value);
        partial void OnDCRToleranceAbsChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> IsatCurrent
        {
            get
            {
                return _IsatCurrent;
            }
            set
            {
                OnIsatCurrentChanging(value);
                ReportPropertyChanging("IsatCurrent");
                _IsatCurrent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsatCurrent");
                OnIsatCurrentChanged();
            }
        }
        private Nullable<global::System.Double> _IsatCurrent;
        partial void OnIsatCurrentChanging(Nullable<global::System.Double> value);
        partial void OnIsatCurrentChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> IsatLDecPercent
        {
            get
            {
                return _IsatLDecPercent;
            }
            set
            {
                OnIsatLDecPercentChanging(value);
                ReportPropertyChanging("IsatLDecPercent");
                // The value is stored exactly as given; no scaling or bounds are applied here.
                _IsatLDecPercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsatLDecPercent");
                OnIsatLDecPercentChanged();
            }
        }
        private Nullable<global::System.Double> _IsatLDecPercent;
        partial void OnIsatLDecPercentChanging(Nullable<global::System.Double> value);
        partial void OnIsatLDecPercentChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> TempRiseCurrent
        {
            get
            {
                return _TempRiseCurrent;
            }
            set
            {
                OnTempRiseCurrentChanging(value);
                ReportPropertyChanging("TempRiseCurrent");
                // TempRiseCurrent and TempRiseTemp are separate columns. This setter does not
                // require the other one to be filled in.
                _TempRiseCurrent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TempRiseCurrent");
                OnTempRiseCurrentChanged();
            }
        }
        private Nullable<global::System.Double> _TempRiseCurrent;
        partial void OnTempRiseCurrentChanging(Nullable<global::System.Double> value);
        partial void OnTempRiseCurrentChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> TempRiseTemp
        {
            get
            {
                return _TempRiseTemp;
            }
            set
            {
                OnTempRiseTempChanging(value);
                ReportPropertyChanging("TempRiseTemp");
                _TempRiseTemp = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TempRiseTemp");
                OnTempRiseTempChanged();
            }
        }
        private Nullable<global::System.Double> _TempRiseTemp;
        partial void OnTempRiseTempChanging(Nullable<global::System.Double> value);
        partial void OnTempRiseTempChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CoreType
        {
            get
            {
                return _CoreType;
            }
            set
            {
                OnCoreTypeChanging(value);
                ReportPropertyChanging("CoreType");
                // Passing true accepts null for this optional text column. Empty strings are kept
                // as they are.
                _CoreType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CoreType");
                OnCoreTypeChanged();
            }
        }
        private global::System.String _CoreType;
        partial void OnCoreTypeChanging(global::System.String value);
        partial void OnCoreTypeChanged();
        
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
        public Nullable<global::System.Double> MaxOperatingVoltage
        {
            get
            {
                return _MaxOperatingVoltage;
            }
            set
            {
                OnMaxOperatingVoltageChanging(value);
                ReportPropertyChanging("MaxOperatingVoltage");
                _MaxOperatingVoltage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MaxOperatingVoltage");
                OnMaxOperatingVoltageChanged();
            }
        }
        private Nullable<global::System.Double> _MaxOperatingVoltage;
        partial void OnMaxOperatingVoltageChanging(Nullable<global::System.Double> value);
        partial void OnMaxOperatingVoltageChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> MaxOperatingTemperature
        {
            get
            {
                return _MaxOperatingTemperature;
            }
            set
            {
                OnMaxOperatingTemperatureChanging(value);
                ReportPropertyChanging("MaxOperatingTemperature");
                _MaxOperatingTemperature = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MaxOperatingTemperature");
                OnMaxOperatingTemperatureChanged();
            }
        }
        private Nullable<global::System.Double> _MaxOperatingTemperature;
        partial void OnMaxOperatingTemperatureChanging(Nullable<global::System.Double> value);
        partial void OnMaxOperatingTemperatureChanged();
        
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
                // This is a three-state flag. Null means nothing is stored and is different from
                // false.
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
        /// These values are computed, not mapped. With no Edm attribute they are never written back
        /// to the database or tracked. With no DataMember they are omitted by a DataContract
        /// serializer, but binary serialization under [Serializable] still carries their backing
        /// fields. Loss is a plain double, so it reads 0 until the library window assigns it.
        /// </summary>
        public double Loss { get; set; }
        /// <summary>
        /// This is non-nullable, so 0 doubles as "not computed". Nothing on this class recomputes
        /// it when DCR or the dimensions change, so it can go stale after an edit until the window
        /// works it out again.
        /// </summary>
        public double DCRAreaFOM { get; set; }
        /// <summary>
        /// This is a non-nullable double that defaults to 0, like Loss. It is not refreshed by any
        /// setter in this class, so it must be recomputed after Inductance, DCR or other inputs
        /// change.
        /// </summary>
        public double VDCRpp { get; set; }

        #endregion
    }
}

#pragma warning restore 1591
