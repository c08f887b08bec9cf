#pragma warning disable 1591

using System;

namespace GalroNia
{
    /// <summary>
    /// One factory MOSFET.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="LTDataBaseModel", Name="MOSFET")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class MOSFET : global::System.Data.Objects.DataClasses.EntityObject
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
                // Equal values return early, so the entity is not marked modified and no change
                // events fire.
                if (_PartName != value)
                {
                    OnPartNameChanging(value);
                    // The change must be reported before the field is assigned so the tracker
                    // still sees the old key value.
                    ReportPropertyChanging("PartName");
                    // The false argument makes SetValidValue reject null, because PartName is the
                    // non-nullable key.
                    _PartName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("PartName");
                    OnPartNameChanged();
                }
            }
        }
        private global::System.String _PartName;
        partial void OnPartNameChanging(global::System.String value);
        partial void OnPartNameChanged();

        #endregion
    }
}

#pragma warning restore 1591
