#pragma warning disable 1591

using System;

namespace GalroNia
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TorvoTorDataBaseModel", Name="CustSolution")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class CustSolution : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new CustSolution object.
        /// </summary>
        /// <param name="partName">Initial value of the PartName property.</param>
        /// <param name="solutionName">Initial value of the SolutionName property.</param>
        /// <param name="vinMin">Initial value of the VinMin property.</param>
        /// <param name="vinNom">Initial value of the VinNom property.</param>
        /// <param name="vinMax">Initial value of the VinMax property.</param>
        /// <param name="vouts">Initial value of the Vouts property.</param>
        /// <param name="iouts">Initial value of the Iouts property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="fileName">Initial value of the FileName property.</param>
        public static CustSolution CreateCustSolution(global::System.String partName, global::System.String solutionName, global::System.Double vinMin, global::System.Double vinNom, global::System.Double vinMax, global::System.String vouts, global::System.String iouts, global::System.String description, global::System.String fileName)
        {
            CustSolution custSolution = new CustSolution();
            custSolution.PartName = partName;
            custSolution.SolutionName = solutionName;
            custSolution.VinMin = vinMin;
            custSolution.VinNom = vinNom;
            custSolution.VinMax = vinMax;
            custSolution.Vouts = vouts;
            custSolution.Iouts = iouts;
            custSolution.Description = description;
            custSolution.FileName = fileName;
            return custSolution;
        }

        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PartName
        {
            get
            {
                return _PartName;
            }
            set
            {
                OnPartNameChanging(value);
                ReportPropertyChanging("PartName");
                _PartName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PartName");
                OnPartNameChanged();
            }
        }
        private global::System.String _PartName;
        partial void OnPartNameChanging(global::System.String value);
        partial void OnPartNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SolutionName
        {
            get
            {
                return _SolutionName;
            }
            set
            {
                OnSolutionNameChanging(value);
                ReportPropertyChanging("SolutionName");
                _SolutionName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SolutionName");
                OnSolutionNameChanged();
            }
        }
        private global::System.String _SolutionName;
        partial void OnSolutionNameChanging(global::System.String value);
        partial void OnSolutionNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double VinMin
        {
            get
            {
                return _VinMin;
            }
            set
            {
                OnVinMinChanging(value);
                ReportPropertyChanging("VinMin");
                _VinMin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VinMin");
                OnVinMinChanged();
            }
        }
        private global::System.Double _VinMin;
        partial void OnVinMinChanging(global::System.Double value);
        partial void OnVinMinChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double VinNom
        {
            get
            {
                return _VinNom;
            }
            set
            {
                OnVinNomChanging(value);
                ReportPropertyChanging("VinNom");
                _VinNom = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VinNom");
                OnVinNomChanged();
            }
        }
        private global::System.Double _VinNom;
        partial void OnVinNomChanging(global::System.Double value);
        partial void OnVinNomChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double VinMax
        {
            get
            {
                return _VinMax;
            }
            set
            {
                OnVinMaxChanging(value);
                ReportPropertyChanging("VinMax");
                _VinMax = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VinMax");
                OnVinMaxChanged();
            }
        }
        private global::System.Double _VinMax;
        partial void OnVinMaxChanging(global::System.Double value);
        partial void OnVinMaxChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Vouts
        {
            get
            {
                return _Vouts;
            }
            set
            {
                OnVoutsChanging(value);
                ReportPropertyChanging("Vouts");
                _Vouts = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Vouts");
                OnVoutsChanged();
            }
        }
        private global::System.String _Vouts;
        partial void OnVoutsChanging(global::System.String value);
        partial void OnVoutsChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Iouts
        {
            get
            {
                return _Iouts;
            }
            set
            {
                OnIoutsChanging(value);
                ReportPropertyChanging("Iouts");
                _Iouts = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Iouts");
                OnIoutsChanged();
            }
        }
        private global::System.String _Iouts;
        partial void OnIoutsChanging(global::System.String value);
        partial void OnIoutsChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                if (_FileName != value)
                {
                    OnFileNameChanging(value);
                    ReportPropertyChanging("FileName");
                    _FileName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("FileName");
                    OnFileNameChanged();
                }
            }
        }
        private global::System.String _FileName;
        partial void OnFileNameChanging(global::System.String value);
        partial void OnFileNameChanged();
        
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
        public Nullable<global::System.Double> VoutNum
        {
            get
            {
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
        public Nullable<global::System.Double> Vout1
        {
            get
            {
                return _Vout1;
            }
            set
            {
                OnVout1Changing(value);
                ReportPropertyChanging("Vout1");
                _Vout1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout1");
                OnVout1Changed();
            }
        }
        private Nullable<global::System.Double> _Vout1;
        partial void OnVout1Changing(Nullable<global::System.Double> value);
        partial void OnVout1Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Iout1
        {
            get
            {
                return _Iout1;
            }
            set
            {
                OnIout1Changing(value);
                ReportPropertyChanging("Iout1");
                _Iout1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Iout1");
                OnIout1Changed();
            }
        }
        private Nullable<global::System.Double> _Iout1;
        partial void OnIout1Changing(Nullable<global::System.Double> value);
        partial void OnIout1Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Vout2
        {
            get
            {
                return _Vout2;
            }
            set
            {
                OnVout2Changing(value);
                ReportPropertyChanging("Vout2");
                _Vout2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout2");
                OnVout2Changed();
            }
        }
        private Nullable<global::System.Double> _Vout2;
        partial void OnVout2Changing(Nullable<global::System.Double> value);
        partial void OnVout2Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Iout2
        {
            get
            {
                return _Iout2;
            }
            set
            {
                OnIout2Changing(value);
                ReportPropertyChanging("Iout2");
                _Iout2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Iout2");
                OnIout2Changed();
            }
        }
        private Nullable<global::System.Double> _Iout2;
        partial void OnIout2Changing(Nullable<global::System.Double> value);
        partial void OnIout2Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Vout3
        {
            get
            {
                return _Vout3;
            }
            set
            {
                OnVout3Changing(value);
                ReportPropertyChanging("Vout3");
                _Vout3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout3");
                OnVout3Changed();
            }
        }
        private Nullable<global::System.Double> _Vout3;
        partial void OnVout3Changing(Nullable<global::System.Double> value);
        partial void OnVout3Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Iout3
        {
            get
            {
                return _Iout3;
            }
            set
            {
                OnIout3Changing(value);
                ReportPropertyChanging("Iout3");
                _Iout3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Iout3");
                OnIout3Changed();
            }
        }
        private Nullable<global::System.Double> _Iout3;
        partial void OnIout3Changing(Nullable<global::System.Double> value);
        partial void OnIout3Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Vout4
        {
            get
            {
                return _Vout4;
            }
            set
            {
                OnVout4Changing(value);
                ReportPropertyChanging("Vout4");
                _Vout4 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout4");
                OnVout4Changed();
            }
        }
        private Nullable<global::System.Double> _Vout4;
        partial void OnVout4Changing(Nullable<global::System.Double> value);
        partial void OnVout4Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Iout4
        {
            get
            {
                return _Iout4;
            }
            set
            {
                OnIout4Changing(value);
                ReportPropertyChanging("Iout4");
                _Iout4 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Iout4");
                OnIout4Changed();
            }
        }
        private Nullable<global::System.Double> _Iout4;
        partial void OnIout4Changing(Nullable<global::System.Double> value);
        partial void OnIout4Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> SwitchingFreq
        {
            get
            {
                return _SwitchingFreq;
            }
            set
            {
                OnSwitchingFreqChanging(value);
                ReportPropertyChanging("SwitchingFreq");
                _SwitchingFreq = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SwitchingFreq");
                OnSwitchingFreqChanged();
            }
        }
        private Nullable<global::System.Double> _SwitchingFreq;
        partial void OnSwitchingFreqChanging(Nullable<global::System.Double> value);
        partial void OnSwitchingFreqChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> PhasesNum
        {
            get
            {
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
        public global::System.String CurrentSensing
        {
            get
            {
                return _CurrentSensing;
            }
            set
            {
                OnCurrentSensingChanging(value);
                ReportPropertyChanging("CurrentSensing");
                _CurrentSensing = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CurrentSensing");
                OnCurrentSensingChanged();
            }
        }
        private global::System.String _CurrentSensing;
        partial void OnCurrentSensingChanging(global::System.String value);
        partial void OnCurrentSensingChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BenchTested
        {
            get
            {
                return _BenchTested;
            }
            set
            {
                OnBenchTestedChanging(value);
                ReportPropertyChanging("BenchTested");
                _BenchTested = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BenchTested");
                OnBenchTestedChanged();
            }
        }
        private global::System.String _BenchTested;
        partial void OnBenchTestedChanging(global::System.String value);
        partial void OnBenchTestedChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> SetAsTypicalApplicationForPart
        {
            get
            {
                return _SetAsTypicalApplicationForPart;
            }
            set
            {
                OnSetAsTypicalApplicationForPartChanging(value);
                ReportPropertyChanging("SetAsTypicalApplicationForPart");
                _SetAsTypicalApplicationForPart = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SetAsTypicalApplicationForPart");
                OnSetAsTypicalApplicationForPartChanged();
            }
        }
        private Nullable<global::System.Boolean> _SetAsTypicalApplicationForPart;
        partial void OnSetAsTypicalApplicationForPartChanging(Nullable<global::System.Boolean> value);
        partial void OnSetAsTypicalApplicationForPartChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Topology
        {
            get
            {
                return _Topology;
            }
            set
            {
                OnTopologyChanging(value);
                ReportPropertyChanging("Topology");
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
        public Nullable<global::System.Double> Efficiency1
        {
            get
            {
                return _Efficiency1;
            }
            set
            {
                OnEfficiency1Changing(value);
                ReportPropertyChanging("Efficiency1");
                _Efficiency1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Efficiency1");
                OnEfficiency1Changed();
            }
        }
        private Nullable<global::System.Double> _Efficiency1;
        partial void OnEfficiency1Changing(Nullable<global::System.Double> value);
        partial void OnEfficiency1Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Efficiency2
        {
            get
            {
                return _Efficiency2;
            }
            set
            {
                OnEfficiency2Changing(value);
                ReportPropertyChanging("Efficiency2");
                _Efficiency2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Efficiency2");
                OnEfficiency2Changed();
            }
        }
        private Nullable<global::System.Double> _Efficiency2;
        partial void OnEfficiency2Changing(Nullable<global::System.Double> value);
        partial void OnEfficiency2Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Efficiency3
        {
            get
            {
                return _Efficiency3;
            }
            set
            {
                OnEfficiency3Changing(value);
                ReportPropertyChanging("Efficiency3");
                _Efficiency3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Efficiency3");
                OnEfficiency3Changed();
            }
        }
        private Nullable<global::System.Double> _Efficiency3;
        partial void OnEfficiency3Changing(Nullable<global::System.Double> value);
        partial void OnEfficiency3Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Efficiency4
        {
            get
            {
                return _Efficiency4;
            }
            set
            {
                OnEfficiency4Changing(value);
                ReportPropertyChanging("Efficiency4");
                _Efficiency4 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Efficiency4");
                OnEfficiency4Changed();
            }
        }
        private Nullable<global::System.Double> _Efficiency4;
        partial void OnEfficiency4Changing(Nullable<global::System.Double> value);
        partial void OnEfficiency4Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> SolutionAreamm2
        {
            get
            {
                return _SolutionAreamm2;
            }
            set
            {
                OnSolutionAreamm2Changing(value);
                ReportPropertyChanging("SolutionAreamm2");
                _SolutionAreamm2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SolutionAreamm2");
                OnSolutionAreamm2Changed();
            }
        }
        private Nullable<global::System.Double> _SolutionAreamm2;
        partial void OnSolutionAreamm2Changing(Nullable<global::System.Double> value);
        partial void OnSolutionAreamm2Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Vout1RipplePercent
        {
            get
            {
                return _Vout1RipplePercent;
            }
            set
            {
                OnVout1RipplePercentChanging(value);
                ReportPropertyChanging("Vout1RipplePercent");
                _Vout1RipplePercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout1RipplePercent");
                OnVout1RipplePercentChanged();
            }
        }
        private Nullable<global::System.Double> _Vout1RipplePercent;
        partial void OnVout1RipplePercentChanging(Nullable<global::System.Double> value);
        partial void OnVout1RipplePercentChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Vout2RipplePercent
        {
            get
            {
                return _Vout2RipplePercent;
            }
            set
            {
                OnVout2RipplePercentChanging(value);
                ReportPropertyChanging("Vout2RipplePercent");
                _Vout2RipplePercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout2RipplePercent");
                OnVout2RipplePercentChanged();
            }
        }
        private Nullable<global::System.Double> _Vout2RipplePercent;
        partial void OnVout2RipplePercentChanging(Nullable<global::System.Double> value);
        partial void OnVout2RipplePercentChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Vout3RipplePercent
        {
            get
            {
                return _Vout3RipplePercent;
            }
            set
            {
                OnVout3RipplePercentChanging(value);
                ReportPropertyChanging("Vout3RipplePercent");
                _Vout3RipplePercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout3RipplePercent");
                OnVout3RipplePercentChanged();
            }
        }
        private Nullable<global::System.Double> _Vout3RipplePercent;
        partial void OnVout3RipplePercentChanging(Nullable<global::System.Double> value);
        partial void OnVout3RipplePercentChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Vout4RipplePercent
        {
            get
            {
                return _Vout4RipplePercent;
            }
            set
            {
                OnVout4RipplePercentChanging(value);
                ReportPropertyChanging("Vout4RipplePercent");
                _Vout4RipplePercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Vout4RipplePercent");
                OnVout4RipplePercentChanged();
            }
        }
        private Nullable<global::System.Double> _Vout4RipplePercent;
        partial void OnVout4RipplePercentChanging(Nullable<global::System.Double> value);
        partial void OnVout4RipplePercentChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Vout1LossCoefficients
        {
            get
            {
                return _Vout1LossCoefficients;
            }
            set
            {
                OnVout1LossCoefficientsChanging(value);
                ReportPropertyChanging("Vout1LossCoefficients");
                _Vout1LossCoefficients = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Vout1LossCoefficients");
                OnVout1LossCoefficientsChanged();
            }
        }
        private global::System.String _Vout1LossCoefficients;
        partial void OnVout1LossCoefficientsChanging(global::System.String value);
        partial void OnVout1LossCoefficientsChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Vout2LossCoefficients
        {
            get
            {
                return _Vout2LossCoefficients;
            }
            set
            {
                OnVout2LossCoefficientsChanging(value);
                ReportPropertyChanging("Vout2LossCoefficients");
                _Vout2LossCoefficients = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Vout2LossCoefficients");
                OnVout2LossCoefficientsChanged();
            }
        }
        private global::System.String _Vout2LossCoefficients;
        partial void OnVout2LossCoefficientsChanging(global::System.String value);
        partial void OnVout2LossCoefficientsChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Vout3LossCoefficients
        {
            get
            {
                return _Vout3LossCoefficients;
            }
            set
            {
                OnVout3LossCoefficientsChanging(value);
                ReportPropertyChanging("Vout3LossCoefficients");
                _Vout3LossCoefficients = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Vout3LossCoefficients");
                OnVout3LossCoefficientsChanged();
            }
        }
        private global::System.String _Vout3LossCoefficients;
        partial void OnVout3LossCoefficientsChanging(global::System.String value);
        partial void OnVout3LossCoefficientsChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Vout4LossCoefficients
        {
            get
            {
                return _Vout4LossCoefficients;
            }
            set
            {
                OnVout4LossCoefficientsChanging(value);
                ReportPropertyChanging("Vout4LossCoefficients");
                _Vout4LossCoefficients = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Vout4LossCoefficients");
                OnVout4LossCoefficientsChanged();
            }
        }
        private global::System.String _Vout4LossCoefficients;
        partial void OnVout4LossCoefficientsChanging(global::System.String value);
        partial void OnVout4LossCoefficientsChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> SolutionComponentCount
        {
            get
            {
                return _SolutionComponentCount;
            }
            set
            {
                OnSolutionComponentCountChanging(value);
                ReportPropertyChanging("SolutionComponentCount");
                _SolutionComponentCount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SolutionComponentCount");
                OnSolutionComponentCountChanged();
            }
        }
        private Nullable<global::System.Double> _SolutionComponentCount;
        partial void OnSolutionComponentCountChanging(Nullable<global::System.Double> value);
        partial void OnSolutionComponentCountChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> SolutionMaxHeightmm
        {
            get
            {
                return _SolutionMaxHeightmm;
            }
            set
            {
                OnSolutionMaxHeightmmChanging(value);
                ReportPropertyChanging("SolutionMaxHeightmm");
                _SolutionMaxHeightmm = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SolutionMaxHeightmm");
                OnSolutionMaxHeightmmChanged();
            }
        }
        private Nullable<global::System.Double> _SolutionMaxHeightmm;
        partial void OnSolutionMaxHeightmmChanging(Nullable<global::System.Double> value);
        partial void OnSolutionMaxHeightmmChanged();

        #endregion

    }
}

#pragma warning restore 1591
