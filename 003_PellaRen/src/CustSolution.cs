namespace PellaRen
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    /// <summary>
    /// Entity Framework entity mapped to CustSolution in PlannerCustSolutionDataBaseModel. Every
    /// setter reports the change before and after the write, which is how the object context tracks
    /// edits. IsReference=true makes DataContract serialization keep an object that is reached
    /// twice as one object.
    /// </summary>
    [EdmEntityType(NamespaceName="PlannerCustSolutionDataBaseModel", Name="CustSolution")]
    [Serializable, DataContract(IsReference=true)]
    public class CustSolution : EntityObject
    {
        private string _SolutionName;
        private string _Description;
        private string _Note;
        private string _InputRails;
        private string _OutputRails;
        private string _PowerPartNumber;
        private DateTime _Date;
        private string _Designer;
        private string _Vendor;
        private string _Device;
        /// <summary>
        /// ID is the only entity key.
        /// </summary>
        private int _ID;
        private string _GroupParam;

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string SolutionName
        {
            get
            {
                return this._SolutionName;
            }
            set
            {
                // The property name passed to ReportPropertyChanging and ReportPropertyChanged
                // must match the property itself. The two calls must also come in this order
                // around the write.
                this.ReportPropertyChanging("SolutionName");
                // With false, SetValidValue throws on null. Every non-nullable string property
                // therefore needs at least an empty string, and a null from the caller fails here
                // rather than at save time.
                this._SolutionName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("SolutionName");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                this._Description = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Description");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Note
        {
            get
            {
                return this._Note;
            }
            set
            {
                this.ReportPropertyChanging("Note");
                this._Note = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Note");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string InputRails
        {
            get
            {
                return this._InputRails;
            }
            set
            {
                this.ReportPropertyChanging("InputRails");
                this._InputRails = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("InputRails");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string OutputRails
        {
            get
            {
                return this._OutputRails;
            }
            set
            {
                this.ReportPropertyChanging("OutputRails");
                this._OutputRails = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("OutputRails");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string PowerPartNumber
        {
            get
            {
                return this._PowerPartNumber;
            }
            set
            {
                this.ReportPropertyChanging("PowerPartNumber");
                this._PowerPartNumber = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("PowerPartNumber");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public DateTime Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                this.ReportPropertyChanging("Date");
                // DateTime is a value type, so this overload has no null case to reject.
                this._Date = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Date");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Designer
        {
            get
            {
                return this._Designer;
            }
            set
            {
                this.ReportPropertyChanging("Designer");
                this._Designer = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Designer");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Vendor
        {
            get
            {
                return this._Vendor;
            }
            set
            {
                this.ReportPropertyChanging("Vendor");
                this._Vendor = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Vendor");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Device
        {
            get
            {
                return this._Device;
            }
            set
            {
                this.ReportPropertyChanging("Device");
                this._Device = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Device");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // Assigning the current value again raises no change events. The Entity Framework
                // refuses a reported change to the key of an attached entity with an exception, so
                // a different key can only be set while the entity is detached.
                if (this._ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    this._ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string GroupParam
        {
            get
            {
                return this._GroupParam;
            }
            set
            {
                this.ReportPropertyChanging("GroupParam");
                // GroupParam is the only nullable string, so null is stored as it is given.
                this._GroupParam = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("GroupParam");
            }
        }
    }
}
