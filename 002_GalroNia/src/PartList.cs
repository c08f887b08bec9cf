#pragma warning disable 1591

using System;

namespace GalroNia
{
    /// <summary>
    /// One controller part of the factory parts database: its topology, ranges and design-tool flags.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="LTDataBaseModel", Name="PartList")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class PartList : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PartName
        {
            // PartName is the entity key and the only property the model marks non-nullable. The
            // search matches it with Contains, the results are sorted by it, and the design window
            // builds its config file name from it. IsReference on the class's DataContract keeps
            // object identity when serialized, so a part reached twice is written once.
            get
            {
                return _PartName;
            }
            set
            {
                // Only this setter checks for equality first. Assigning the name it already holds
                // raises no hooks and reports nothing to the change tracker.
                if (_PartName != value)
                {
                    // The order is the same in every setter. The Changing hook and
                    // ReportPropertyChanging run while the old value is still stored;
                    // ReportPropertyChanged and the Changed hook run after the new value is in
                    // place.
                    OnPartNameChanging(value);
                    // The string has to match the property's name in the model. Renaming the
                    // property means changing these strings and the mapping together.
                    ReportPropertyChanging("PartName");
                    // SetValidValue with isNullable false throws on null, so the setter never
                    // stores a null name. A newly constructed instance still holds null until a
                    // name is assigned.
                    _PartName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("PartName");
                    OnPartNameChanged();
                }
            }
        }
        private global::System.String _PartName;
        /// <summary>
        /// If these partial methods have no implementation, the compiler drops the calls, including
        /// the evaluation of their arguments.
        /// </summary>
        partial void OnPartNameChanging(global::System.String value);
        partial void OnPartNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Topology
        {
            get
            {
                // The search drops hyphens from this value and ignores case before comparing it
                // with the chosen topology's name, so "A-B" here matches a topology named AB. A
                // null topology never matches a specific choice and passes only when the spec's
                // topology is All.
                return _Topology;
            }
            set
            {
                // There is no equality check here. Every assignment, even of the same value, runs
                // both hooks and is reported to the change tracker as a change.
                OnTopologyChanging(value);
                ReportPropertyChanging("Topology");
                // isNullable true lets null through, and it is stored as null.
                _Topology = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Topology");
                OnTopologyChanged();
            }
        }
        private global::System.String _Topology;
        partial void OnTopologyChanging(global::System.String value);
        partial void OnTopologyChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Type
        {
            get
            {
                // Compared with the chosen type's name ignoring case, with hyphens kept. Null
                // passes only when the spec's type is All.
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
        public global::System.String WebLink
        {
            get
            {
                return _WebLink;
            }
            set
            {
                OnWebLinkChanging(value);
                ReportPropertyChanging("WebLink");
                _WebLink = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("WebLink");
                OnWebLinkChanged();
            }
        }
        private global::System.String _WebLink;
        partial void OnWebLinkChanging(global::System.String value);
        partial void OnWebLinkChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> Synchronous
        {
            get
            {
                return _Synchronous;
            }
            set
            {
                OnSynchronousChanging(value);
                ReportPropertyChanging("Synchronous");
                // For a nullable value type, SetValidValue returns the value unchanged, so null
                // stays null.
                _Synchronous = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Synchronous");
                OnSynchronousChanged();
            }
        }
        private Nullable<global::System.Boolean> _Synchronous;
        partial void OnSynchronousChanging(Nullable<global::System.Boolean> value);
        partial void OnSynchronousChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> Extvcc
        {
            get
            {
                return _Extvcc;
            }
            set
            {
                OnExtvccChanging(value);
                ReportPropertyChanging("Extvcc");
                _Extvcc = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Extvcc");
                OnExtvccChanged();
            }
        }
        private Nullable<global::System.Boolean> _Extvcc;
        partial void OnExtvccChanging(Nullable<global::System.Boolean> value);
        partial void OnExtvccChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> DCRSensing
        {
            get
            {
                return _DCRSensing;
            }
            set
            {
                OnDCRSensingChanging(value);
                ReportPropertyChanging("DCRSensing");
                _DCRSensing = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DCRSensing");
                OnDCRSensingChanged();
            }
        }
        private Nullable<global::System.Boolean> _DCRSensing;
        partial void OnDCRSensingChanging(Nullable<global::System.Boolean> value);
        partial void OnDCRSensingChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> IsGeneric
        {
            get
            {
                return _IsGeneric;
            }
            set
            {
                OnIsGenericChanging(value);
                ReportPropertyChanging("IsGeneric");
                _IsGeneric = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsGeneric");
                OnIsGenericChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsGeneric;
        partial void OnIsGenericChanging(Nullable<global::System.Boolean> value);
        partial void OnIsGenericChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> ParaConfig
        {
            get
            {
                // Only true selects the PARA config; null and false both use the plain config. It
                // also needs a design with exactly one output whose rail gets more than one phase.
                return _ParaConfig;
            }
            set
            {
                OnParaConfigChanging(value);
                ReportPropertyChanging("ParaConfig");
                _ParaConfig = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ParaConfig");
                OnParaConfigChanged();
            }
        }
        private Nullable<global::System.Boolean> _ParaConfig;
        partial void OnParaConfigChanging(Nullable<global::System.Boolean> value);
        partial void OnParaConfigChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> PolyPhase
        {
            get
            {
                return _PolyPhase;
            }
            set
            {
                OnPolyPhaseChanging(value);
                ReportPropertyChanging("PolyPhase");
                _PolyPhase = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PolyPhase");
                OnPolyPhaseChanged();
            }
        }
        private Nullable<global::System.Boolean> _PolyPhase;
        partial void OnPolyPhaseChanging(Nullable<global::System.Boolean> value);
        partial void OnPolyPhaseChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> SupportsDrMOS
        {
            get
            {
                return _SupportsDrMOS;
            }
            set
            {
                OnSupportsDrMOSChanging(value);
                ReportPropertyChanging("SupportsDrMOS");
                _SupportsDrMOS = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SupportsDrMOS");
                OnSupportsDrMOSChanged();
            }
        }
        private Nullable<global::System.Boolean> _SupportsDrMOS;
        partial void OnSupportsDrMOSChanging(Nullable<global::System.Boolean> value);
        partial void OnSupportsDrMOSChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> IsMasterSlaveDesignTool
        {
            get
            {
                return _IsMasterSlaveDesignTool;
            }
            set
            {
                OnIsMasterSlaveDesignToolChanging(value);
                ReportPropertyChanging("IsMasterSlaveDesignTool");
                _IsMasterSlaveDesignTool = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsMasterSlaveDesignTool");
                OnIsMasterSlaveDesignToolChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsMasterSlaveDesignTool;
        partial void OnIsMasterSlaveDesignToolChanging(Nullable<global::System.Boolean> value);
        partial void OnIsMasterSlaveDesignToolChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> SeparateToolsForVinAsymmetry
        {
            get
            {
                return _SeparateToolsForVinAsymmetry;
            }
            set
            {
                OnSeparateToolsForVinAsymmetryChanging(value);
                ReportPropertyChanging("SeparateToolsForVinAsymmetry");
                _SeparateToolsForVinAsymmetry = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SeparateToolsForVinAsymmetry");
                OnSeparateToolsForVinAsymmetryChanged();
            }
        }
        private Nullable<global::System.Boolean> _SeparateToolsForVinAsymmetry;
        partial void OnSeparateToolsForVinAsymmetryChanging(Nullable<global::System.Boolean> value);
        partial void OnSeparateToolsForVinAsymmetryChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Freqmin
        {
            get
            {
                return _Freqmin;
            }
            set
            {
                OnFreqminChanging(value);
                ReportPropertyChanging("Freqmin");
                _Freqmin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Freqmin");
                OnFreqminChanged();
            }
        }
        private Nullable<global::System.Double> _Freqmin;
        partial void OnFreqminChanging(Nullable<global::System.Double> value);
        partial void OnFreqminChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Freqmax
        {
            get
            {
                return _Freqmax;
            }
            set
            {
                OnFreqmaxChanging(value);
                ReportPropertyChanging("Freqmax");
                _Freqmax = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Freqmax");
                OnFreqmaxChanged();
            }
        }
        private Nullable<global::System.Double> _Freqmax;
        partial void OnFreqmaxChanging(Nullable<global::System.Double> value);
        partial void OnFreqmaxChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Freqnom
        {
            get
            {
                return _Freqnom;
            }
            set
            {
                OnFreqnomChanging(value);
                ReportPropertyChanging("Freqnom");
                _Freqnom = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Freqnom");
                OnFreqnomChanged();
            }
        }
        private Nullable<global::System.Double> _Freqnom;
        partial void OnFreqnomChanging(Nullable<global::System.Double> value);
        partial void OnFreqnomChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Imax
        {
            get
            {
                // The search reads this as current per phase. Imax times PhasesNum (1 when null)
                // must reach the sum of the requested output currents. Example: Imax 15 with 4
                // phases gives 60, which covers rails of 25 and 30 (55 in all). A null Imax makes
                // the product null, so the part is not excluded on current.
                return _Imax;
            }
            set
            {
                OnImaxChanging(value);
                ReportPropertyChanging("Imax");
                _Imax = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Imax");
                OnImaxChanged();
            }
        }
        private Nullable<global::System.Double> _Imax;
        partial void OnImaxChanging(Nullable<global::System.Double> value);
        partial void OnImaxChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> PhasesNum
        {
            get
            {
                // This is stored as a double but used as a phase count, and null counts as one
                // phase in both the search and the design window. The design window splits it over
                // the outputs, rounding down but never below one. Example: 6 phases over 2 outputs
                // gives 3 per rail; 3 over 2 gives 1; 1 over 2 also gives 1.
                return _PhasesNum;
            }
            set
            {
                OnPhasesNumChanging(value);
                ReportPropertyChanging("PhasesNum");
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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> VoutNum
        {
            get
            {
                // Compared with the whole number of requested outputs. A part with 2 passes for 1
                // or 2 outputs and is dropped for 3. Null passes any count.
                return _VoutNum;
            }
            set
            {
                OnVoutNumChanging(value);
                ReportPropertyChanging("VoutNum");
                _VoutNum = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VoutNum");
                OnVoutNumChanged();
            }
        }
        private Nullable<global::System.Double> _VoutNum;
        partial void OnVoutNumChanging(Nullable<global::System.Double> value);
        partial void OnVoutNumChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Vinmin
        {
            get
            {
                // The part's input range must cover the spec's, with both ends inclusive. Vinmin
                // must be at or below the spec's MinVin, and Vinmax at or above its MaxVin.
                // Example: a part rated 4.5 to 38 fits a spec of 5 to 24 but not one of 4 to 24. A
                // null bound never excludes, because a lifted comparison with null is false and
                // the search negates it.
                return _Vinmin;
            }
            set
            {
                OnVinminChanging(value);
                ReportPropertyChanging("Vinmin");
                _Vinmin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vinmin");
                OnVinminChanged();
            }
        }
        private Nullable<global::System.Double> _Vinmin;
        partial void OnVinminChanging(Nullable<global::System.Double> value);
        partial void OnVinminChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Vinmax
        {
            get
            {
                // Checked only against the spec's MaxVin. The spec's nominal input is not compared
                // with either bound.
                return _Vinmax;
            }
            set
            {
                OnVinmaxChanging(value);
                ReportPropertyChanging("Vinmax");
                _Vinmax = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vinmax");
                OnVinmaxChanged();
            }
        }
        private Nullable<global::System.Double> _Vinmax;
        partial void OnVinmaxChanging(Nullable<global::System.Double> value);
        partial void OnVinmaxChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Vomin
        {
            get
            {
                // Every requested rail voltage must lie within Vomin to Vomax inclusive, and only
                // the first OutputNum voltages are checked. Example: with 0.6 and 5.5, rails of
                // 1.2 and 5.5 fit but 6 does not. A null bound passes every rail.
                return _Vomin;
            }
            set
            {
                OnVominChanging(value);
                ReportPropertyChanging("Vomin");
                _Vomin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vomin");
                OnVominChanged();
            }
        }
        private Nullable<global::System.Double> _Vomin;
        partial void OnVominChanging(Nullable<global::System.Double> value);
        partial void OnVominChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Vomax
        {
            get
            {
                return _Vomax;
            }
            set
            {
                OnVomaxChanging(value);
                ReportPropertyChanging("Vomax");
                _Vomax = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vomax");
                OnVomaxChanged();
            }
        }
        private Nullable<global::System.Double> _Vomax;
        partial void OnVomaxChanging(Nullable<global::System.Double> value);
        partial void OnVomaxChanged();
        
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

        #endregion
    }
}

#pragma warning restore 1591
