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
        #region Factory Method
    
        /// <summary>
        /// Create a new MOSFET object.
        /// </summary>
        /// <param name="partName">Initial value of the PartName property.</param>
        public static MOSFET CreateMOSFET(global::System.String partName)
        {
            MOSFET mOSFET = new MOSFET();
            mOSFET.PartName = partName;
            return mOSFET;
        }

        #endregion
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
                if (_PartName != value)
                {
                    OnPartNameChanging(value);
                    ReportPropertyChanging("PartName");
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
