using System.Data.Objects.DataClasses;

namespace GalroNia {
	
	#region Entities
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="LTDataBaseModel", Name="IcParameter")]
	[global::System.Serializable()]
	public partial class IcParameter : global::System.Data.Objects.DataClasses.EntityObject {
		/// <summary>
		/// Create a new IcParameter object.
		/// </summary>
		/// <param name="partName">Initial value of the PartName property.</param>
		public static IcParameter CreateIcParameter(global::System.String partName) {
			IcParameter icParameter = new IcParameter();
			icParameter.PartName = partName;
			return icParameter;
		}

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> Vith
		{
			get
			{
				return _Vith;
			}
			set
			{
				OnVithChanging(value);
				ReportPropertyChanging("Vith");
				_Vith = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Vith");
				OnVithChanged();
			}
		}
		private global::System.Nullable<double> _Vith;
		partial void OnVithChanging(global::System.Nullable<double> value);
		partial void OnVithChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> Gm
		{
			get
			{
				return _Gm;
			}
			set
			{
				OnGmChanging(value);
				ReportPropertyChanging("Gm");
				_Gm = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Gm");
				OnGmChanged();
			}
		}
		private global::System.Nullable<double> _Gm;
		partial void OnGmChanging(global::System.Nullable<double> value);
		partial void OnGmChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> Vdr
		{
			get
			{
				return _Vdr;
			}
			set
			{
				OnVdrChanging(value);
				ReportPropertyChanging("Vdr");
				_Vdr = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Vdr");
				OnVdrChanged();
			}
		}
		private global::System.Nullable<double> _Vdr;
		partial void OnVdrChanging(global::System.Nullable<double> value);
		partial void OnVdrChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> DeadTimeOn
		{
			get
			{
				return _DeadTimeOn;
			}
			set
			{
				OnDeadTimeOnChanging(value);
				ReportPropertyChanging("DeadTimeOn");
				_DeadTimeOn = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("DeadTimeOn");
				OnDeadTimeOnChanged();
			}
		}
		private global::System.Nullable<double> _DeadTimeOn;
		partial void OnDeadTimeOnChanging(global::System.Nullable<double> value);
		partial void OnDeadTimeOnChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> DeadTimeOff
		{
			get
			{
				return _DeadTimeOff;
			}
			set
			{
				OnDeadTimeOffChanging(value);
				ReportPropertyChanging("DeadTimeOff");
				_DeadTimeOff = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("DeadTimeOff");
				OnDeadTimeOffChanged();
			}
		}
		private global::System.Nullable<double> _DeadTimeOff;
		partial void OnDeadTimeOffChanging(global::System.Nullable<double> value);
		partial void OnDeadTimeOffChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> Vref
		{
			get
			{
				return _Vref;
			}
			set
			{
				OnVrefChanging(value);
				ReportPropertyChanging("Vref");
				_Vref = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Vref");
				OnVrefChanged();
			}
		}
		private global::System.Nullable<double> _Vref;
		partial void OnVrefChanging(global::System.Nullable<double> value);
		partial void OnVrefChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> Roth
		{
			get
			{
				return _Roth;
			}
			set
			{
				OnRothChanging(value);
				ReportPropertyChanging("Roth");
				_Roth = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Roth");
				OnRothChanged();
			}
		}
		private global::System.Nullable<double> _Roth;
		partial void OnRothChanging(global::System.Nullable<double> value);
		partial void OnRothChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		public string PartName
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
					_PartName = StructuralObject.SetValidValue(value, false);
					ReportPropertyChanged("PartName");
					OnPartNameChanged();
				}
			}
		}
		private string _PartName;
		partial void OnPartNameChanging(string value);
		partial void OnPartNameChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string ControlType
		{
			get
			{
				return _ControlType;
			}
			set
			{
				OnControlTypeChanging(value);
				ReportPropertyChanging("ControlType");
				_ControlType = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("ControlType");
				OnControlTypeChanged();
			}
		}
		private string _ControlType;
		partial void OnControlTypeChanging(string value);
		partial void OnControlTypeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string Topology
		{
			get
			{
				return _Topology;
			}
			set
			{
				OnTopologyChanging(value);
				ReportPropertyChanging("Topology");
				_Topology = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Topology");
				OnTopologyChanged();
			}
		}
		private string _Topology;
		partial void OnTopologyChanging(string value);
		partial void OnTopologyChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<int> CompensatorType
		{
			get
			{
				return _CompensatorType;
			}
			set
			{
				OnCompensatorTypeChanging(value);
				ReportPropertyChanging("CompensatorType");
				_CompensatorType = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CompensatorType");
				OnCompensatorTypeChanged();
			}
		}
		private global::System.Nullable<int> _CompensatorType;
		partial void OnCompensatorTypeChanging(global::System.Nullable<int> value);
		partial void OnCompensatorTypeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInterInductor
		{
			get
			{
				return _HasInterInductor;
			}
			set
			{
				OnHasInterInductorChanging(value);
				ReportPropertyChanging("HasInterInductor");
				_HasInterInductor = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInterInductor");
				OnHasInterInductorChanged();
			}
		}
		private global::System.Nullable<bool> _HasInterInductor;
		partial void OnHasInterInductorChanging(global::System.Nullable<bool> value);
		partial void OnHasInterInductorChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInterComp
		{
			get
			{
				return _HasInterComp;
			}
			set
			{
				OnHasInterCompChanging(value);
				ReportPropertyChanging("HasInterComp");
				_HasInterComp = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInterComp");
				OnHasInterCompChanged();
			}
		}
		private global::System.Nullable<bool> _HasInterComp;
		partial void OnHasInterCompChanging(global::System.Nullable<bool> value);
		partial void OnHasInterCompChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInterOutputCap
		{
			get
			{
				return _HasInterOutputCap;
			}
			set
			{
				OnHasInterOutputCapChanging(value);
				ReportPropertyChanging("HasInterOutputCap");
				_HasInterOutputCap = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInterOutputCap");
				OnHasInterOutputCapChanged();
			}
		}
		private global::System.Nullable<bool> _HasInterOutputCap;
		partial void OnHasInterOutputCapChanging(global::System.Nullable<bool> value);
		partial void OnHasInterOutputCapChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInterMOSFET
		{
			get
			{
				return _HasInterMOSFET;
			}
			set
			{
				OnHasInterMOSFETChanging(value);
				ReportPropertyChanging("HasInterMOSFET");
				_HasInterMOSFET = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInterMOSFET");
				OnHasInterMOSFETChanged();
			}
		}
		private global::System.Nullable<bool> _HasInterMOSFET;
		partial void OnHasInterMOSFETChanging(global::System.Nullable<bool> value);
		partial void OnHasInterMOSFETChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInterFreqSetting
		{
			get
			{
				return _HasInterFreqSetting;
			}
			set
			{
				OnHasInterFreqSettingChanging(value);
				ReportPropertyChanging("HasInterFreqSetting");
				_HasInterFreqSetting = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInterFreqSetting");
				OnHasInterFreqSettingChanged();
			}
		}
		private global::System.Nullable<bool> _HasInterFreqSetting;
		partial void OnHasInterFreqSettingChanging(global::System.Nullable<bool> value);
		partial void OnHasInterFreqSettingChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> RdriverPullUp
		{
			get
			{
				return _RdriverPullUp;
			}
			set
			{
				OnRdriverPullUpChanging(value);
				ReportPropertyChanging("RdriverPullUp");
				_RdriverPullUp = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("RdriverPullUp");
				OnRdriverPullUpChanged();
			}
		}
		private global::System.Nullable<double> _RdriverPullUp;
		partial void OnRdriverPullUpChanging(global::System.Nullable<double> value);
		partial void OnRdriverPullUpChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> RdriverPullDown
		{
			get
			{
				return _RdriverPullDown;
			}
			set
			{
				OnRdriverPullDownChanging(value);
				ReportPropertyChanging("RdriverPullDown");
				_RdriverPullDown = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("RdriverPullDown");
				OnRdriverPullDownChanged();
			}
		}
		private global::System.Nullable<double> _RdriverPullDown;
		partial void OnRdriverPullDownChanging(global::System.Nullable<double> value);
		partial void OnRdriverPullDownChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInterRfbTop
		{
			get
			{
				return _HasInterRfbTop;
			}
			set
			{
				OnHasInterRfbTopChanging(value);
				ReportPropertyChanging("HasInterRfbTop");
				_HasInterRfbTop = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInterRfbTop");
				OnHasInterRfbTopChanged();
			}
		}
		private global::System.Nullable<bool> _HasInterRfbTop;
		partial void OnHasInterRfbTopChanging(global::System.Nullable<bool> value);
		partial void OnHasInterRfbTopChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInterRfbBot
		{
			get
			{
				return _HasInterRfbBot;
			}
			set
			{
				OnHasInterRfbBotChanging(value);
				ReportPropertyChanging("HasInterRfbBot");
				_HasInterRfbBot = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInterRfbBot");
				OnHasInterRfbBotChanged();
			}
		}
		private global::System.Nullable<bool> _HasInterRfbBot;
		partial void OnHasInterRfbBotChanging(global::System.Nullable<bool> value);
		partial void OnHasInterRfbBotChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> CanDisableInterComp
		{
			get
			{
				return _CanDisableInterComp;
			}
			set
			{
				OnCanDisableInterCompChanging(value);
				ReportPropertyChanging("CanDisableInterComp");
				_CanDisableInterComp = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CanDisableInterComp");
				OnCanDisableInterCompChanged();
			}
		}
		private global::System.Nullable<bool> _CanDisableInterComp;
		partial void OnCanDisableInterCompChanging(global::System.Nullable<bool> value);
		partial void OnCanDisableInterCompChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInterCurrentSensing
		{
			get
			{
				return _HasInterCurrentSensing;
			}
			set
			{
				OnHasInterCurrentSensingChanging(value);
				ReportPropertyChanging("HasInterCurrentSensing");
				_HasInterCurrentSensing = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInterCurrentSensing");
				OnHasInterCurrentSensingChanged();
			}
		}
		private global::System.Nullable<bool> _HasInterCurrentSensing;
		partial void OnHasInterCurrentSensingChanging(global::System.Nullable<bool> value);
		partial void OnHasInterCurrentSensingChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string IlimSelections
		{
			get
			{
				return _IlimSelections;
			}
			set
			{
				OnIlimSelectionsChanging(value);
				ReportPropertyChanging("IlimSelections");
				_IlimSelections = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("IlimSelections");
				OnIlimSelectionsChanged();
			}
		}
		private string _IlimSelections;
		partial void OnIlimSelectionsChanging(string value);
		partial void OnIlimSelectionsChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> OpAmpHFPole
		{
			get
			{
				return _OpAmpHFPole;
			}
			set
			{
				OnOpAmpHFPoleChanging(value);
				ReportPropertyChanging("OpAmpHFPole");
				_OpAmpHFPole = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("OpAmpHFPole");
				OnOpAmpHFPoleChanged();
			}
		}
		private global::System.Nullable<double> _OpAmpHFPole;
		partial void OnOpAmpHFPoleChanging(global::System.Nullable<double> value);
		partial void OnOpAmpHFPoleChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string VRNGBoundClampPairs
		{
			get
			{
				return _VRNGBoundClampPairs;
			}
			set
			{
				OnVRNGBoundClampPairsChanging(value);
				ReportPropertyChanging("VRNGBoundClampPairs");
				_VRNGBoundClampPairs = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("VRNGBoundClampPairs");
				OnVRNGBoundClampPairsChanged();
			}
		}
		private string _VRNGBoundClampPairs;
		partial void OnVRNGBoundClampPairsChanging(string value);
		partial void OnVRNGBoundClampPairsChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> VRNGToVsenseMaxConstant
		{
			get
			{
				return _VRNGToVsenseMaxConstant;
			}
			set
			{
				OnVRNGToVsenseMaxConstantChanging(value);
				ReportPropertyChanging("VRNGToVsenseMaxConstant");
				_VRNGToVsenseMaxConstant = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("VRNGToVsenseMaxConstant");
				OnVRNGToVsenseMaxConstantChanged();
			}
		}
		private global::System.Nullable<double> _VRNGToVsenseMaxConstant;
		partial void OnVRNGToVsenseMaxConstantChanging(global::System.Nullable<double> value);
		partial void OnVRNGToVsenseMaxConstantChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string VsenseMaxProgType
		{
			get
			{
				return _VsenseMaxProgType;
			}
			set
			{
				OnVsenseMaxProgTypeChanging(value);
				ReportPropertyChanging("VsenseMaxProgType");
				_VsenseMaxProgType = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("VsenseMaxProgType");
				OnVsenseMaxProgTypeChanged();
			}
		}
		private string _VsenseMaxProgType;
		partial void OnVsenseMaxProgTypeChanging(string value);
		partial void OnVsenseMaxProgTypeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> CanDisableOtherGmForPara
		{
			get
			{
				return _CanDisableOtherGmForPara;
			}
			set
			{
				OnCanDisableOtherGmForParaChanging(value);
				ReportPropertyChanging("CanDisableOtherGmForPara");
				_CanDisableOtherGmForPara = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CanDisableOtherGmForPara");
				OnCanDisableOtherGmForParaChanged();
			}
		}
		private global::System.Nullable<bool> _CanDisableOtherGmForPara;
		partial void OnCanDisableOtherGmForParaChanging(global::System.Nullable<bool> value);
		partial void OnCanDisableOtherGmForParaChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> CanDoUltraLowDCRSensing
		{
			get
			{
				return _CanDoUltraLowDCRSensing;
			}
			set
			{
				OnCanDoUltraLowDCRSensingChanging(value);
				ReportPropertyChanging("CanDoUltraLowDCRSensing");
				_CanDoUltraLowDCRSensing = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CanDoUltraLowDCRSensing");
				OnCanDoUltraLowDCRSensingChanged();
			}
		}
		private global::System.Nullable<bool> _CanDoUltraLowDCRSensing;
		partial void OnCanDoUltraLowDCRSensingChanging(global::System.Nullable<bool> value);
		partial void OnCanDoUltraLowDCRSensingChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> CurrentSenseDCPathGainKc
		{
			get
			{
				return _CurrentSenseDCPathGainKc;
			}
			set
			{
				OnCurrentSenseDCPathGainKcChanging(value);
				ReportPropertyChanging("CurrentSenseDCPathGainKc");
				_CurrentSenseDCPathGainKc = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CurrentSenseDCPathGainKc");
				OnCurrentSenseDCPathGainKcChanged();
			}
		}
		private global::System.Nullable<double> _CurrentSenseDCPathGainKc;
		partial void OnCurrentSenseDCPathGainKcChanging(global::System.Nullable<double> value);
		partial void OnCurrentSenseDCPathGainKcChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<int> FreqSetType
		{
			get
			{
				return _FreqSetType;
			}
			set
			{
				OnFreqSetTypeChanging(value);
				ReportPropertyChanging("FreqSetType");
				_FreqSetType = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("FreqSetType");
				OnFreqSetTypeChanged();
			}
		}
		private global::System.Nullable<int> _FreqSetType;
		partial void OnFreqSetTypeChanging(global::System.Nullable<int> value);
		partial void OnFreqSetTypeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> FreqSetConstant
		{
			get
			{
				return _FreqSetConstant;
			}
			set
			{
				OnFreqSetConstantChanging(value);
				ReportPropertyChanging("FreqSetConstant");
				_FreqSetConstant = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("FreqSetConstant");
				OnFreqSetConstantChanged();
			}
		}
		private global::System.Nullable<double> _FreqSetConstant;
		partial void OnFreqSetConstantChanging(global::System.Nullable<double> value);
		partial void OnFreqSetConstantChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> FreqSetOffset
		{
			get
			{
				return _FreqSetOffset;
			}
			set
			{
				OnFreqSetOffsetChanging(value);
				ReportPropertyChanging("FreqSetOffset");
				_FreqSetOffset = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("FreqSetOffset");
				OnFreqSetOffsetChanged();
			}
		}
		private global::System.Nullable<double> _FreqSetOffset;
		partial void OnFreqSetOffsetChanging(global::System.Nullable<double> value);
		partial void OnFreqSetOffsetChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInterFreqSetR
		{
			get
			{
				return _HasInterFreqSetR;
			}
			set
			{
				OnHasInterFreqSetRChanging(value);
				ReportPropertyChanging("HasInterFreqSetR");
				_HasInterFreqSetR = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInterFreqSetR");
				OnHasInterFreqSetRChanged();
			}
		}
		private global::System.Nullable<bool> _HasInterFreqSetR;
		partial void OnHasInterFreqSetRChanging(global::System.Nullable<bool> value);
		partial void OnHasInterFreqSetRChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> VvonClampLow
		{
			get
			{
				return _VvonClampLow;
			}
			set
			{
				OnVvonClampLowChanging(value);
				ReportPropertyChanging("VvonClampLow");
				_VvonClampLow = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("VvonClampLow");
				OnVvonClampLowChanged();
			}
		}
		private global::System.Nullable<double> _VvonClampLow;
		partial void OnVvonClampLowChanging(global::System.Nullable<double> value);
		partial void OnVvonClampLowChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> VvonClampHigh
		{
			get
			{
				return _VvonClampHigh;
			}
			set
			{
				OnVvonClampHighChanging(value);
				ReportPropertyChanging("VvonClampHigh");
				_VvonClampHigh = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("VvonClampHigh");
				OnVvonClampHighChanged();
			}
		}
		private global::System.Nullable<double> _VvonClampHigh;
		partial void OnVvonClampHighChanging(global::System.Nullable<double> value);
		partial void OnVvonClampHighChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> VionConstant
		{
			get
			{
				return _VionConstant;
			}
			set
			{
				OnVionConstantChanging(value);
				ReportPropertyChanging("VionConstant");
				_VionConstant = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("VionConstant");
				OnVionConstantChanged();
			}
		}
		private global::System.Nullable<double> _VionConstant;
		partial void OnVionConstantChanging(global::System.Nullable<double> value);
		partial void OnVionConstantChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInterVvonFixed
		{
			get
			{
				return _HasInterVvonFixed;
			}
			set
			{
				OnHasInterVvonFixedChanging(value);
				ReportPropertyChanging("HasInterVvonFixed");
				_HasInterVvonFixed = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInterVvonFixed");
				OnHasInterVvonFixedChanged();
			}
		}
		private global::System.Nullable<bool> _HasInterVvonFixed;
		partial void OnHasInterVvonFixedChanging(global::System.Nullable<bool> value);
		partial void OnHasInterVvonFixedChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<int> VoutProgType
		{
			get
			{
				return _VoutProgType;
			}
			set
			{
				OnVoutProgTypeChanging(value);
				ReportPropertyChanging("VoutProgType");
				_VoutProgType = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("VoutProgType");
				OnVoutProgTypeChanged();
			}
		}
		private global::System.Nullable<int> _VoutProgType;
		partial void OnVoutProgTypeChanging(global::System.Nullable<int> value);
		partial void OnVoutProgTypeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> IsetForVoutProg
		{
			get
			{
				return _IsetForVoutProg;
			}
			set
			{
				OnIsetForVoutProgChanging(value);
				ReportPropertyChanging("IsetForVoutProg");
				_IsetForVoutProg = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsetForVoutProg");
				OnIsetForVoutProgChanged();
			}
		}
		private global::System.Nullable<double> _IsetForVoutProg;
		partial void OnIsetForVoutProgChanging(global::System.Nullable<double> value);
		partial void OnIsetForVoutProgChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasDifferentGmForIntComp
		{
			get
			{
				return _HasDifferentGmForIntComp;
			}
			set
			{
				OnHasDifferentGmForIntCompChanging(value);
				ReportPropertyChanging("HasDifferentGmForIntComp");
				_HasDifferentGmForIntComp = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasDifferentGmForIntComp");
				OnHasDifferentGmForIntCompChanged();
			}
		}
		private global::System.Nullable<bool> _HasDifferentGmForIntComp;
		partial void OnHasDifferentGmForIntCompChanging(global::System.Nullable<bool> value);
		partial void OnHasDifferentGmForIntCompChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasDifferentRothForIntComp
		{
			get
			{
				return _HasDifferentRothForIntComp;
			}
			set
			{
				OnHasDifferentRothForIntCompChanging(value);
				ReportPropertyChanging("HasDifferentRothForIntComp");
				_HasDifferentRothForIntComp = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasDifferentRothForIntComp");
				OnHasDifferentRothForIntCompChanged();
			}
		}
		private global::System.Nullable<bool> _HasDifferentRothForIntComp;
		partial void OnHasDifferentRothForIntCompChanging(global::System.Nullable<bool> value);
		partial void OnHasDifferentRothForIntCompChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> IsVrefAdjustable
		{
			get
			{
				return _IsVrefAdjustable;
			}
			set
			{
				OnIsVrefAdjustableChanging(value);
				ReportPropertyChanging("IsVrefAdjustable");
				_IsVrefAdjustable = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsVrefAdjustable");
				OnIsVrefAdjustableChanged();
			}
		}
		private global::System.Nullable<bool> _IsVrefAdjustable;
		partial void OnIsVrefAdjustableChanging(global::System.Nullable<bool> value);
		partial void OnIsVrefAdjustableChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string SensingElement
		{
			get
			{
				return _SensingElement;
			}
			set
			{
				OnSensingElementChanging(value);
				ReportPropertyChanging("SensingElement");
				_SensingElement = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("SensingElement");
				OnSensingElementChanged();
			}
		}
		private string _SensingElement;
		partial void OnSensingElementChanging(string value);
		partial void OnSensingElementChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string DividerGainSelections
		{
			get
			{
				return _DividerGainSelections;
			}
			set
			{
				OnDividerGainSelectionsChanging(value);
				ReportPropertyChanging("DividerGainSelections");
				_DividerGainSelections = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("DividerGainSelections");
				OnDividerGainSelectionsChanged();
			}
		}
		private string _DividerGainSelections;
		partial void OnDividerGainSelectionsChanging(string value);
		partial void OnDividerGainSelectionsChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<int> IoutProgType
		{
			get
			{
				return _IoutProgType;
			}
			set
			{
				OnIoutProgTypeChanging(value);
				ReportPropertyChanging("IoutProgType");
				_IoutProgType = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IoutProgType");
				OnIoutProgTypeChanged();
			}
		}
		private global::System.Nullable<int> _IoutProgType;
		partial void OnIoutProgTypeChanging(global::System.Nullable<int> value);
		partial void OnIoutProgTypeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInputCurrentSensing
		{
			get
			{
				return _HasInputCurrentSensing;
			}
			set
			{
				OnHasInputCurrentSensingChanging(value);
				ReportPropertyChanging("HasInputCurrentSensing");
				_HasInputCurrentSensing = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInputCurrentSensing");
				OnHasInputCurrentSensingChanged();
			}
		}
		private global::System.Nullable<bool> _HasInputCurrentSensing;
		partial void OnHasInputCurrentSensingChanging(global::System.Nullable<bool> value);
		partial void OnHasInputCurrentSensingChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInputUVLOFeatureShown
		{
			get
			{
				return _HasInputUVLOFeatureShown;
			}
			set
			{
				OnHasInputUVLOFeatureShownChanging(value);
				ReportPropertyChanging("HasInputUVLOFeatureShown");
				_HasInputUVLOFeatureShown = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInputUVLOFeatureShown");
				OnHasInputUVLOFeatureShownChanged();
			}
		}
		private global::System.Nullable<bool> _HasInputUVLOFeatureShown;
		partial void OnHasInputUVLOFeatureShownChanging(global::System.Nullable<bool> value);
		partial void OnHasInputUVLOFeatureShownChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInputOVLOFeatureShown
		{
			get
			{
				return _HasInputOVLOFeatureShown;
			}
			set
			{
				OnHasInputOVLOFeatureShownChanging(value);
				ReportPropertyChanging("HasInputOVLOFeatureShown");
				_HasInputOVLOFeatureShown = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInputOVLOFeatureShown");
				OnHasInputOVLOFeatureShownChanged();
			}
		}
		private global::System.Nullable<bool> _HasInputOVLOFeatureShown;
		partial void OnHasInputOVLOFeatureShownChanging(global::System.Nullable<bool> value);
		partial void OnHasInputOVLOFeatureShownChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> VRunMin
		{
			get
			{
				return _VRunMin;
			}
			set
			{
				OnVRunMinChanging(value);
				ReportPropertyChanging("VRunMin");
				_VRunMin = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("VRunMin");
				OnVRunMinChanged();
			}
		}
		private global::System.Nullable<double> _VRunMin;
		partial void OnVRunMinChanging(global::System.Nullable<double> value);
		partial void OnVRunMinChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> VRunMax
		{
			get
			{
				return _VRunMax;
			}
			set
			{
				OnVRunMaxChanging(value);
				ReportPropertyChanging("VRunMax");
				_VRunMax = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("VRunMax");
				OnVRunMaxChanged();
			}
		}
		private global::System.Nullable<double> _VRunMax;
		partial void OnVRunMaxChanging(global::System.Nullable<double> value);
		partial void OnVRunMaxChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasOutputOVThresholdFeatureShown
		{
			get
			{
				return _HasOutputOVThresholdFeatureShown;
			}
			set
			{
				OnHasOutputOVThresholdFeatureShownChanging(value);
				ReportPropertyChanging("HasOutputOVThresholdFeatureShown");
				_HasOutputOVThresholdFeatureShown = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasOutputOVThresholdFeatureShown");
				OnHasOutputOVThresholdFeatureShownChanged();
			}
		}
		private global::System.Nullable<bool> _HasOutputOVThresholdFeatureShown;
		partial void OnHasOutputOVThresholdFeatureShownChanging(global::System.Nullable<bool> value);
		partial void OnHasOutputOVThresholdFeatureShownChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasCombinedIlimPin
		{
			get
			{
				return _HasCombinedIlimPin;
			}
			set
			{
				OnHasCombinedIlimPinChanging(value);
				ReportPropertyChanging("HasCombinedIlimPin");
				_HasCombinedIlimPin = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasCombinedIlimPin");
				OnHasCombinedIlimPinChanged();
			}
		}
		private global::System.Nullable<bool> _HasCombinedIlimPin;
		partial void OnHasCombinedIlimPinChanging(global::System.Nullable<bool> value);
		partial void OnHasCombinedIlimPinChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasNoITHPin
		{
			get
			{
				return _HasNoITHPin;
			}
			set
			{
				OnHasNoITHPinChanging(value);
				ReportPropertyChanging("HasNoITHPin");
				_HasNoITHPin = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasNoITHPin");
				OnHasNoITHPinChanged();
			}
		}
		private global::System.Nullable<bool> _HasNoITHPin;
		partial void OnHasNoITHPinChanging(global::System.Nullable<bool> value);
		partial void OnHasNoITHPinChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasAsymmetricalPhases
		{
			get
			{
				return _HasAsymmetricalPhases;
			}
			set
			{
				OnHasAsymmetricalPhasesChanging(value);
				ReportPropertyChanging("HasAsymmetricalPhases");
				_HasAsymmetricalPhases = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasAsymmetricalPhases");
				OnHasAsymmetricalPhasesChanged();
			}
		}
		private global::System.Nullable<bool> _HasAsymmetricalPhases;
		partial void OnHasAsymmetricalPhasesChanging(global::System.Nullable<bool> value);
		partial void OnHasAsymmetricalPhasesChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string AsymmetricalPhases
		{
			get
			{
				return _AsymmetricalPhases;
			}
			set
			{
				OnAsymmetricalPhasesChanging(value);
				ReportPropertyChanging("AsymmetricalPhases");
				_AsymmetricalPhases = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("AsymmetricalPhases");
				OnAsymmetricalPhasesChanged();
			}
		}
		private string _AsymmetricalPhases;
		partial void OnAsymmetricalPhasesChanging(string value);
		partial void OnAsymmetricalPhasesChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> DCRSensingNetworkHasCdcr2
		{
			get
			{
				return _DCRSensingNetworkHasCdcr2;
			}
			set
			{
				OnDCRSensingNetworkHasCdcr2Changing(value);
				ReportPropertyChanging("DCRSensingNetworkHasCdcr2");
				_DCRSensingNetworkHasCdcr2 = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("DCRSensingNetworkHasCdcr2");
				OnDCRSensingNetworkHasCdcr2Changed();
			}
		}
		private global::System.Nullable<bool> _DCRSensingNetworkHasCdcr2;
		partial void OnDCRSensingNetworkHasCdcr2Changing(global::System.Nullable<bool> value);
		partial void OnDCRSensingNetworkHasCdcr2Changed();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> Amod
		{
			get
			{
				return _Amod;
			}
			set
			{
				OnAmodChanging(value);
				ReportPropertyChanging("Amod");
				_Amod = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Amod");
				OnAmodChanged();
			}
		}
		private global::System.Nullable<double> _Amod;
		partial void OnAmodChanging(global::System.Nullable<double> value);
		partial void OnAmodChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasRLIM
		{
			get
			{
				return _HasRLIM;
			}
			set
			{
				OnHasRLIMChanging(value);
				ReportPropertyChanging("HasRLIM");
				_HasRLIM = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasRLIM");
				OnHasRLIMChanged();
			}
		}
		private global::System.Nullable<bool> _HasRLIM;
		partial void OnHasRLIMChanging(global::System.Nullable<bool> value);
		partial void OnHasRLIMChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> RLIMSetConstant
		{
			get
			{
				return _RLIMSetConstant;
			}
			set
			{
				OnRLIMSetConstantChanging(value);
				ReportPropertyChanging("RLIMSetConstant");
				_RLIMSetConstant = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("RLIMSetConstant");
				OnRLIMSetConstantChanged();
			}
		}
		private global::System.Nullable<double> _RLIMSetConstant;
		partial void OnRLIMSetConstantChanging(global::System.Nullable<double> value);
		partial void OnRLIMSetConstantChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> RLIMSetOffset
		{
			get
			{
				return _RLIMSetOffset;
			}
			set
			{
				OnRLIMSetOffsetChanging(value);
				ReportPropertyChanging("RLIMSetOffset");
				_RLIMSetOffset = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("RLIMSetOffset");
				OnRLIMSetOffsetChanged();
			}
		}
		private global::System.Nullable<double> _RLIMSetOffset;
		partial void OnRLIMSetOffsetChanging(global::System.Nullable<double> value);
		partial void OnRLIMSetOffsetChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> RLIMCurrent
		{
			get
			{
				return _RLIMCurrent;
			}
			set
			{
				OnRLIMCurrentChanging(value);
				ReportPropertyChanging("RLIMCurrent");
				_RLIMCurrent = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("RLIMCurrent");
				OnRLIMCurrentChanged();
			}
		}
		private global::System.Nullable<double> _RLIMCurrent;
		partial void OnRLIMCurrentChanging(global::System.Nullable<double> value);
		partial void OnRLIMCurrentChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> VsenseMaxLimit
		{
			get
			{
				return _VsenseMaxLimit;
			}
			set
			{
				OnVsenseMaxLimitChanging(value);
				ReportPropertyChanging("VsenseMaxLimit");
				_VsenseMaxLimit = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("VsenseMaxLimit");
				OnVsenseMaxLimitChanged();
			}
		}
		private global::System.Nullable<double> _VsenseMaxLimit;
		partial void OnVsenseMaxLimitChanging(global::System.Nullable<double> value);
		partial void OnVsenseMaxLimitChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> NonIdealEAAvol
		{
			get
			{
				return _NonIdealEAAvol;
			}
			set
			{
				OnNonIdealEAAvolChanging(value);
				ReportPropertyChanging("NonIdealEAAvol");
				_NonIdealEAAvol = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("NonIdealEAAvol");
				OnNonIdealEAAvolChanged();
			}
		}
		private global::System.Nullable<double> _NonIdealEAAvol;
		partial void OnNonIdealEAAvolChanging(global::System.Nullable<double> value);
		partial void OnNonIdealEAAvolChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> NonIdealEAGBW
		{
			get
			{
				return _NonIdealEAGBW;
			}
			set
			{
				OnNonIdealEAGBWChanging(value);
				ReportPropertyChanging("NonIdealEAGBW");
				_NonIdealEAGBW = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("NonIdealEAGBW");
				OnNonIdealEAGBWChanged();
			}
		}
		private global::System.Nullable<double> _NonIdealEAGBW;
		partial void OnNonIdealEAGBWChanging(global::System.Nullable<double> value);
		partial void OnNonIdealEAGBWChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> NonIdealEASlope
		{
			get
			{
				return _NonIdealEASlope;
			}
			set
			{
				OnNonIdealEASlopeChanging(value);
				ReportPropertyChanging("NonIdealEASlope");
				_NonIdealEASlope = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("NonIdealEASlope");
				OnNonIdealEASlopeChanged();
			}
		}
		private global::System.Nullable<double> _NonIdealEASlope;
		partial void OnNonIdealEASlopeChanging(global::System.Nullable<double> value);
		partial void OnNonIdealEASlopeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> IncludeNonIdealEASpecs
		{
			get
			{
				return _IncludeNonIdealEASpecs;
			}
			set
			{
				OnIncludeNonIdealEASpecsChanging(value);
				ReportPropertyChanging("IncludeNonIdealEASpecs");
				_IncludeNonIdealEASpecs = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IncludeNonIdealEASpecs");
				OnIncludeNonIdealEASpecsChanged();
			}
		}
		private global::System.Nullable<bool> _IncludeNonIdealEASpecs;
		partial void OnIncludeNonIdealEASpecsChanging(global::System.Nullable<bool> value);
		partial void OnIncludeNonIdealEASpecsChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<int> LossModelType
		{
			get
			{
				return _LossModelType;
			}
			set
			{
				OnLossModelTypeChanging(value);
				ReportPropertyChanging("LossModelType");
				_LossModelType = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("LossModelType");
				OnLossModelTypeChanged();
			}
		}
		private global::System.Nullable<int> _LossModelType;
		partial void OnLossModelTypeChanging(global::System.Nullable<int> value);
		partial void OnLossModelTypeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> IbiasVsVin_Slope
		{
			get
			{
				return _IbiasVsVin_Slope;
			}
			set
			{
				OnIbiasVsVin_SlopeChanging(value);
				ReportPropertyChanging("IbiasVsVin_Slope");
				_IbiasVsVin_Slope = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IbiasVsVin_Slope");
				OnIbiasVsVin_SlopeChanged();
			}
		}
		private global::System.Nullable<double> _IbiasVsVin_Slope;
		partial void OnIbiasVsVin_SlopeChanging(global::System.Nullable<double> value);
		partial void OnIbiasVsVin_SlopeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> IbiasVsVin_Offset
		{
			get
			{
				return _IbiasVsVin_Offset;
			}
			set
			{
				OnIbiasVsVin_OffsetChanging(value);
				ReportPropertyChanging("IbiasVsVin_Offset");
				_IbiasVsVin_Offset = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IbiasVsVin_Offset");
				OnIbiasVsVin_OffsetChanged();
			}
		}
		private global::System.Nullable<double> _IbiasVsVin_Offset;
		partial void OnIbiasVsVin_OffsetChanging(global::System.Nullable<double> value);
		partial void OnIbiasVsVin_OffsetChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> IbiasVsVin_FsBias
		{
			get
			{
				return _IbiasVsVin_FsBias;
			}
			set
			{
				OnIbiasVsVin_FsBiasChanging(value);
				ReportPropertyChanging("IbiasVsVin_FsBias");
				_IbiasVsVin_FsBias = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IbiasVsVin_FsBias");
				OnIbiasVsVin_FsBiasChanged();
			}
		}
		private global::System.Nullable<double> _IbiasVsVin_FsBias;
		partial void OnIbiasVsVin_FsBiasChanging(global::System.Nullable<double> value);
		partial void OnIbiasVsVin_FsBiasChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> kv1
		{
			get
			{
				return _kv1;
			}
			set
			{
				Onkv1Changing(value);
				ReportPropertyChanging("kv1");
				_kv1 = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("kv1");
				Onkv1Changed();
			}
		}
		private global::System.Nullable<double> _kv1;
		partial void Onkv1Changing(global::System.Nullable<double> value);
		partial void Onkv1Changed();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> kv2
		{
			get
			{
				return _kv2;
			}
			set
			{
				Onkv2Changing(value);
				ReportPropertyChanging("kv2");
				_kv2 = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("kv2");
				Onkv2Changed();
			}
		}
		private global::System.Nullable<double> _kv2;
		partial void Onkv2Changing(global::System.Nullable<double> value);
		partial void Onkv2Changed();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> ki1
		{
			get
			{
				return _ki1;
			}
			set
			{
				Onki1Changing(value);
				ReportPropertyChanging("ki1");
				_ki1 = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ki1");
				Onki1Changed();
			}
		}
		private global::System.Nullable<double> _ki1;
		partial void Onki1Changing(global::System.Nullable<double> value);
		partial void Onki1Changed();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> ki2
		{
			get
			{
				return _ki2;
			}
			set
			{
				Onki2Changing(value);
				ReportPropertyChanging("ki2");
				_ki2 = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ki2");
				Onki2Changed();
			}
		}
		private global::System.Nullable<double> _ki2;
		partial void Onki2Changing(global::System.Nullable<double> value);
		partial void Onki2Changed();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> VbiasMin
		{
			get
			{
				return _VbiasMin;
			}
			set
			{
				OnVbiasMinChanging(value);
				ReportPropertyChanging("VbiasMin");
				_VbiasMin = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("VbiasMin");
				OnVbiasMinChanged();
			}
		}
		private global::System.Nullable<double> _VbiasMin;
		partial void OnVbiasMinChanging(global::System.Nullable<double> value);
		partial void OnVbiasMinChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> VbiasMax
		{
			get
			{
				return _VbiasMax;
			}
			set
			{
				OnVbiasMaxChanging(value);
				ReportPropertyChanging("VbiasMax");
				_VbiasMax = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("VbiasMax");
				OnVbiasMaxChanged();
			}
		}
		private global::System.Nullable<double> _VbiasMax;
		partial void OnVbiasMaxChanging(global::System.Nullable<double> value);
		partial void OnVbiasMaxChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string VsenseMaxVsDutyConstants
		{
			get
			{
				return _VsenseMaxVsDutyConstants;
			}
			set
			{
				OnVsenseMaxVsDutyConstantsChanging(value);
				ReportPropertyChanging("VsenseMaxVsDutyConstants");
				_VsenseMaxVsDutyConstants = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("VsenseMaxVsDutyConstants");
				OnVsenseMaxVsDutyConstantsChanged();
			}
		}
		private string _VsenseMaxVsDutyConstants;
		partial void OnVsenseMaxVsDutyConstantsChanging(string value);
		partial void OnVsenseMaxVsDutyConstantsChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string SlopePinSelections
		{
			get
			{
				return _SlopePinSelections;
			}
			set
			{
				OnSlopePinSelectionsChanging(value);
				ReportPropertyChanging("SlopePinSelections");
				_SlopePinSelections = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("SlopePinSelections");
				OnSlopePinSelectionsChanged();
			}
		}
		private string _SlopePinSelections;
		partial void OnSlopePinSelectionsChanging(string value);
		partial void OnSlopePinSelectionsChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> VsenseMaxVsDutySlopeCondition
		{
			get
			{
				return _VsenseMaxVsDutySlopeCondition;
			}
			set
			{
				OnVsenseMaxVsDutySlopeConditionChanging(value);
				ReportPropertyChanging("VsenseMaxVsDutySlopeCondition");
				_VsenseMaxVsDutySlopeCondition = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("VsenseMaxVsDutySlopeCondition");
				OnVsenseMaxVsDutySlopeConditionChanged();
			}
		}
		private global::System.Nullable<double> _VsenseMaxVsDutySlopeCondition;
		partial void OnVsenseMaxVsDutySlopeConditionChanging(global::System.Nullable<double> value);
		partial void OnVsenseMaxVsDutySlopeConditionChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> Iq
		{
			get
			{
				return _Iq;
			}
			set
			{
				OnIqChanging(value);
				ReportPropertyChanging("Iq");
				_Iq = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Iq");
				OnIqChanged();
			}
		}
		private global::System.Nullable<double> _Iq;
		partial void OnIqChanging(global::System.Nullable<double> value);
		partial void OnIqChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasAthFixed
		{
			get
			{
				return _HasAthFixed;
			}
			set
			{
				OnHasAthFixedChanging(value);
				ReportPropertyChanging("HasAthFixed");
				_HasAthFixed = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasAthFixed");
				OnHasAthFixedChanged();
			}
		}
		private global::System.Nullable<bool> _HasAthFixed;
		partial void OnHasAthFixedChanging(global::System.Nullable<bool> value);
		partial void OnHasAthFixedChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string FixedAth
		{
			get
			{
				return _FixedAth;
			}
			set
			{
				OnFixedAthChanging(value);
				ReportPropertyChanging("FixedAth");
				_FixedAth = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("FixedAth");
				OnFixedAthChanged();
			}
		}
		private string _FixedAth;
		partial void OnFixedAthChanging(string value);
		partial void OnFixedAthChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string MosfetType
		{
			get
			{
				return _MosfetType;
			}
			set
			{
				OnMosfetTypeChanging(value);
				ReportPropertyChanging("MosfetType");
				_MosfetType = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("MosfetType");
				OnMosfetTypeChanged();
			}
		}
		private string _MosfetType;
		partial void OnMosfetTypeChanging(string value);
		partial void OnMosfetTypeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> DriverLossBeta
		{
			get
			{
				return _DriverLossBeta;
			}
			set
			{
				OnDriverLossBetaChanging(value);
				ReportPropertyChanging("DriverLossBeta");
				_DriverLossBeta = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("DriverLossBeta");
				OnDriverLossBetaChanged();
			}
		}
		private global::System.Nullable<double> _DriverLossBeta;
		partial void OnDriverLossBetaChanging(global::System.Nullable<double> value);
		partial void OnDriverLossBetaChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> DriverLossOffset
		{
			get
			{
				return _DriverLossOffset;
			}
			set
			{
				OnDriverLossOffsetChanging(value);
				ReportPropertyChanging("DriverLossOffset");
				_DriverLossOffset = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("DriverLossOffset");
				OnDriverLossOffsetChanged();
			}
		}
		private global::System.Nullable<double> _DriverLossOffset;
		partial void OnDriverLossOffsetChanging(global::System.Nullable<double> value);
		partial void OnDriverLossOffsetChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasExtvccLDO
		{
			get
			{
				return _HasExtvccLDO;
			}
			set
			{
				OnHasExtvccLDOChanging(value);
				ReportPropertyChanging("HasExtvccLDO");
				_HasExtvccLDO = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasExtvccLDO");
				OnHasExtvccLDOChanged();
			}
		}
		private global::System.Nullable<bool> _HasExtvccLDO;
		partial void OnHasExtvccLDOChanging(global::System.Nullable<bool> value);
		partial void OnHasExtvccLDOChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasSelectableGm
		{
			get
			{
				return _HasSelectableGm;
			}
			set
			{
				OnHasSelectableGmChanging(value);
				ReportPropertyChanging("HasSelectableGm");
				_HasSelectableGm = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasSelectableGm");
				OnHasSelectableGmChanged();
			}
		}
		private global::System.Nullable<bool> _HasSelectableGm;
		partial void OnHasSelectableGmChanging(global::System.Nullable<bool> value);
		partial void OnHasSelectableGmChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string GmSelections
		{
			get
			{
				return _GmSelections;
			}
			set
			{
				OnGmSelectionsChanging(value);
				ReportPropertyChanging("GmSelections");
				_GmSelections = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("GmSelections");
				OnGmSelectionsChanged();
			}
		}
		private string _GmSelections;
		partial void OnGmSelectionsChanging(string value);
		partial void OnGmSelectionsChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasSelectableRth
		{
			get
			{
				return _HasSelectableRth;
			}
			set
			{
				OnHasSelectableRthChanging(value);
				ReportPropertyChanging("HasSelectableRth");
				_HasSelectableRth = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasSelectableRth");
				OnHasSelectableRthChanged();
			}
		}
		private global::System.Nullable<bool> _HasSelectableRth;
		partial void OnHasSelectableRthChanging(global::System.Nullable<bool> value);
		partial void OnHasSelectableRthChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public string RthSelections
		{
			get
			{
				return _RthSelections;
			}
			set
			{
				OnRthSelectionsChanging(value);
				ReportPropertyChanging("RthSelections");
				_RthSelections = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("RthSelections");
				OnRthSelectionsChanged();
			}
		}
		private string _RthSelections;
		partial void OnRthSelectionsChanging(string value);
		partial void OnRthSelectionsChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> IsVdrAdjustable
		{
			get
			{
				return _IsVdrAdjustable;
			}
			set
			{
				OnIsVdrAdjustableChanging(value);
				ReportPropertyChanging("IsVdrAdjustable");
				_IsVdrAdjustable = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsVdrAdjustable");
				OnIsVdrAdjustableChanged();
			}
		}
		private global::System.Nullable<bool> _IsVdrAdjustable;
		partial void OnIsVdrAdjustableChanging(global::System.Nullable<bool> value);
		partial void OnIsVdrAdjustableChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> Intvcc
		{
			get
			{
				return _Intvcc;
			}
			set
			{
				OnIntvccChanging(value);
				ReportPropertyChanging("Intvcc");
				_Intvcc = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Intvcc");
				OnIntvccChanged();
			}
		}
		private global::System.Nullable<double> _Intvcc;
		partial void OnIntvccChanging(global::System.Nullable<double> value);
		partial void OnIntvccChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasOutputCurrentSensing
		{
			get
			{
				return _HasOutputCurrentSensing;
			}
			set
			{
				OnHasOutputCurrentSensingChanging(value);
				ReportPropertyChanging("HasOutputCurrentSensing");
				_HasOutputCurrentSensing = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasOutputCurrentSensing");
				OnHasOutputCurrentSensingChanged();
			}
		}
		private global::System.Nullable<bool> _HasOutputCurrentSensing;
		partial void OnHasOutputCurrentSensingChanging(global::System.Nullable<bool> value);
		partial void OnHasOutputCurrentSensingChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> BuckBoostThresholdConstant
		{
			get
			{
				return _BuckBoostThresholdConstant;
			}
			set
			{
				OnBuckBoostThresholdConstantChanging(value);
				ReportPropertyChanging("BuckBoostThresholdConstant");
				_BuckBoostThresholdConstant = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("BuckBoostThresholdConstant");
				OnBuckBoostThresholdConstantChanged();
			}
		}
		private global::System.Nullable<double> _BuckBoostThresholdConstant;
		partial void OnBuckBoostThresholdConstantChanging(global::System.Nullable<double> value);
		partial void OnBuckBoostThresholdConstantChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<int> BuckBoostThresholdType
		{
			get
			{
				return _BuckBoostThresholdType;
			}
			set
			{
				OnBuckBoostThresholdTypeChanging(value);
				ReportPropertyChanging("BuckBoostThresholdType");
				_BuckBoostThresholdType = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("BuckBoostThresholdType");
				OnBuckBoostThresholdTypeChanged();
			}
		}
		private global::System.Nullable<int> _BuckBoostThresholdType;
		partial void OnBuckBoostThresholdTypeChanging(global::System.Nullable<int> value);
		partial void OnBuckBoostThresholdTypeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> LowToStdDCRIlimFactor
		{
			get
			{
				return _LowToStdDCRIlimFactor;
			}
			set
			{
				OnLowToStdDCRIlimFactorChanging(value);
				ReportPropertyChanging("LowToStdDCRIlimFactor");
				_LowToStdDCRIlimFactor = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("LowToStdDCRIlimFactor");
				OnLowToStdDCRIlimFactorChanged();
			}
		}
		private global::System.Nullable<double> _LowToStdDCRIlimFactor;
		partial void OnLowToStdDCRIlimFactorChanging(global::System.Nullable<double> value);
		partial void OnLowToStdDCRIlimFactorChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> LowToStdDCRAthFactor
		{
			get
			{
				return _LowToStdDCRAthFactor;
			}
			set
			{
				OnLowToStdDCRAthFactorChanging(value);
				ReportPropertyChanging("LowToStdDCRAthFactor");
				_LowToStdDCRAthFactor = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("LowToStdDCRAthFactor");
				OnLowToStdDCRAthFactorChanged();
			}
		}
		private global::System.Nullable<double> _LowToStdDCRAthFactor;
		partial void OnLowToStdDCRAthFactorChanging(global::System.Nullable<double> value);
		partial void OnLowToStdDCRAthFactorChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> IlimRangeDependsOnCurrentSensingConfigurationType
		{
			get
			{
				return _IlimRangeDependsOnCurrentSensingConfigurationType;
			}
			set
			{
				OnIlimRangeDependsOnCurrentSensingConfigurationTypeChanging(value);
				ReportPropertyChanging("IlimRangeDependsOnCurrentSensingConfigurationType");
				_IlimRangeDependsOnCurrentSensingConfigurationType = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IlimRangeDependsOnCurrentSensingConfigurationType");
				OnIlimRangeDependsOnCurrentSensingConfigurationTypeChanged();
			}
		}
		private global::System.Nullable<bool> _IlimRangeDependsOnCurrentSensingConfigurationType;
		partial void OnIlimRangeDependsOnCurrentSensingConfigurationTypeChanging(global::System.Nullable<bool> value);
		partial void OnIlimRangeDependsOnCurrentSensingConfigurationTypeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> FixedAthDependsOnCurrentSensingConfigurationType
		{
			get
			{
				return _FixedAthDependsOnCurrentSensingConfigurationType;
			}
			set
			{
				OnFixedAthDependsOnCurrentSensingConfigurationTypeChanging(value);
				ReportPropertyChanging("FixedAthDependsOnCurrentSensingConfigurationType");
				_FixedAthDependsOnCurrentSensingConfigurationType = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("FixedAthDependsOnCurrentSensingConfigurationType");
				OnFixedAthDependsOnCurrentSensingConfigurationTypeChanged();
			}
		}
		private global::System.Nullable<bool> _FixedAthDependsOnCurrentSensingConfigurationType;
		partial void OnFixedAthDependsOnCurrentSensingConfigurationTypeChanging(global::System.Nullable<bool> value);
		partial void OnFixedAthDependsOnCurrentSensingConfigurationTypeChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasNoKcGainForStdDCRSensing
		{
			get
			{
				return _HasNoKcGainForStdDCRSensing;
			}
			set
			{
				OnHasNoKcGainForStdDCRSensingChanging(value);
				ReportPropertyChanging("HasNoKcGainForStdDCRSensing");
				_HasNoKcGainForStdDCRSensing = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasNoKcGainForStdDCRSensing");
				OnHasNoKcGainForStdDCRSensingChanged();
			}
		}
		private global::System.Nullable<bool> _HasNoKcGainForStdDCRSensing;
		partial void OnHasNoKcGainForStdDCRSensingChanging(global::System.Nullable<bool> value);
		partial void OnHasNoKcGainForStdDCRSensingChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> RthAreParalleledForPolyPhase
		{
			get
			{
				return _RthAreParalleledForPolyPhase;
			}
			set
			{
				OnRthAreParalleledForPolyPhaseChanging(value);
				ReportPropertyChanging("RthAreParalleledForPolyPhase");
				_RthAreParalleledForPolyPhase = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("RthAreParalleledForPolyPhase");
				OnRthAreParalleledForPolyPhaseChanged();
			}
		}
		private global::System.Nullable<bool> _RthAreParalleledForPolyPhase;
		partial void OnRthAreParalleledForPolyPhaseChanging(global::System.Nullable<bool> value);
		partial void OnRthAreParalleledForPolyPhaseChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> IsMasterSlave
		{
			get
			{
				return _IsMasterSlave;
			}
			set
			{
				OnIsMasterSlaveChanging(value);
				ReportPropertyChanging("IsMasterSlave");
				_IsMasterSlave = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsMasterSlave");
				OnIsMasterSlaveChanged();
			}
		}
		private global::System.Nullable<bool> _IsMasterSlave;
		partial void OnIsMasterSlaveChanging(global::System.Nullable<bool> value);
		partial void OnIsMasterSlaveChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> CurrentSensingAmpRx
		{
			get
			{
				return _CurrentSensingAmpRx;
			}
			set
			{
				OnCurrentSensingAmpRxChanging(value);
				ReportPropertyChanging("CurrentSensingAmpRx");
				_CurrentSensingAmpRx = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CurrentSensingAmpRx");
				OnCurrentSensingAmpRxChanged();
			}
		}
		private global::System.Nullable<double> _CurrentSensingAmpRx;
		partial void OnCurrentSensingAmpRxChanging(global::System.Nullable<double> value);
		partial void OnCurrentSensingAmpRxChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> CurrentSensingAmpGm
		{
			get
			{
				return _CurrentSensingAmpGm;
			}
			set
			{
				OnCurrentSensingAmpGmChanging(value);
				ReportPropertyChanging("CurrentSensingAmpGm");
				_CurrentSensingAmpGm = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CurrentSensingAmpGm");
				OnCurrentSensingAmpGmChanged();
			}
		}
		private global::System.Nullable<double> _CurrentSensingAmpGm;
		partial void OnCurrentSensingAmpGmChanging(global::System.Nullable<double> value);
		partial void OnCurrentSensingAmpGmChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> CurrentSensingAmpRcs1
		{
			get
			{
				return _CurrentSensingAmpRcs1;
			}
			set
			{
				OnCurrentSensingAmpRcs1Changing(value);
				ReportPropertyChanging("CurrentSensingAmpRcs1");
				_CurrentSensingAmpRcs1 = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CurrentSensingAmpRcs1");
				OnCurrentSensingAmpRcs1Changed();
			}
		}
		private global::System.Nullable<double> _CurrentSensingAmpRcs1;
		partial void OnCurrentSensingAmpRcs1Changing(global::System.Nullable<double> value);
		partial void OnCurrentSensingAmpRcs1Changed();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> CurrentSensingAmpRcs2
		{
			get
			{
				return _CurrentSensingAmpRcs2;
			}
			set
			{
				OnCurrentSensingAmpRcs2Changing(value);
				ReportPropertyChanging("CurrentSensingAmpRcs2");
				_CurrentSensingAmpRcs2 = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CurrentSensingAmpRcs2");
				OnCurrentSensingAmpRcs2Changed();
			}
		}
		private global::System.Nullable<double> _CurrentSensingAmpRcs2;
		partial void OnCurrentSensingAmpRcs2Changing(global::System.Nullable<double> value);
		partial void OnCurrentSensingAmpRcs2Changed();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> CurrentSensingAmpCcs1
		{
			get
			{
				return _CurrentSensingAmpCcs1;
			}
			set
			{
				OnCurrentSensingAmpCcs1Changing(value);
				ReportPropertyChanging("CurrentSensingAmpCcs1");
				_CurrentSensingAmpCcs1 = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CurrentSensingAmpCcs1");
				OnCurrentSensingAmpCcs1Changed();
			}
		}
		private global::System.Nullable<double> _CurrentSensingAmpCcs1;
		partial void OnCurrentSensingAmpCcs1Changing(global::System.Nullable<double> value);
		partial void OnCurrentSensingAmpCcs1Changed();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> CurrentSensingAmpCcs2
		{
			get
			{
				return _CurrentSensingAmpCcs2;
			}
			set
			{
				OnCurrentSensingAmpCcs2Changing(value);
				ReportPropertyChanging("CurrentSensingAmpCcs2");
				_CurrentSensingAmpCcs2 = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CurrentSensingAmpCcs2");
				OnCurrentSensingAmpCcs2Changed();
			}
		}
		private global::System.Nullable<double> _CurrentSensingAmpCcs2;
		partial void OnCurrentSensingAmpCcs2Changing(global::System.Nullable<double> value);
		partial void OnCurrentSensingAmpCcs2Changed();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> InductorCurrentLimit
		{
			get
			{
				return _InductorCurrentLimit;
			}
			set
			{
				OnInductorCurrentLimitChanging(value);
				ReportPropertyChanging("InductorCurrentLimit");
				_InductorCurrentLimit = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("InductorCurrentLimit");
				OnInductorCurrentLimitChanged();
			}
		}
		private global::System.Nullable<double> _InductorCurrentLimit;
		partial void OnInductorCurrentLimitChanging(global::System.Nullable<double> value);
		partial void OnInductorCurrentLimitChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> FreqSetExponent
		{
			get
			{
				return _FreqSetExponent;
			}
			set
			{
				OnFreqSetExponentChanging(value);
				ReportPropertyChanging("FreqSetExponent");
				_FreqSetExponent = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("FreqSetExponent");
				OnFreqSetExponentChanged();
			}
		}
		private global::System.Nullable<double> _FreqSetExponent;
		partial void OnFreqSetExponentChanging(global::System.Nullable<double> value);
		partial void OnFreqSetExponentChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> VoutToVrefScaleFactor
		{
			get
			{
				return _VoutToVrefScaleFactor;
			}
			set
			{
				OnVoutToVrefScaleFactorChanging(value);
				ReportPropertyChanging("VoutToVrefScaleFactor");
				_VoutToVrefScaleFactor = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("VoutToVrefScaleFactor");
				OnVoutToVrefScaleFactorChanged();
			}
		}
		private global::System.Nullable<double> _VoutToVrefScaleFactor;
		partial void OnVoutToVrefScaleFactorChanging(global::System.Nullable<double> value);
		partial void OnVoutToVrefScaleFactorChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasFixedNegCurrentLimit
		{
			get
			{
				return _HasFixedNegCurrentLimit;
			}
			set
			{
				OnHasFixedNegCurrentLimitChanging(value);
				ReportPropertyChanging("HasFixedNegCurrentLimit");
				_HasFixedNegCurrentLimit = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasFixedNegCurrentLimit");
				OnHasFixedNegCurrentLimitChanged();
			}
		}
		private global::System.Nullable<bool> _HasFixedNegCurrentLimit;
		partial void OnHasFixedNegCurrentLimitChanging(global::System.Nullable<bool> value);
		partial void OnHasFixedNegCurrentLimitChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> FixedNegCurrentLimit
		{
			get
			{
				return _FixedNegCurrentLimit;
			}
			set
			{
				OnFixedNegCurrentLimitChanging(value);
				ReportPropertyChanging("FixedNegCurrentLimit");
				_FixedNegCurrentLimit = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("FixedNegCurrentLimit");
				OnFixedNegCurrentLimitChanged();
			}
		}
		private global::System.Nullable<double> _FixedNegCurrentLimit;
		partial void OnFixedNegCurrentLimitChanging(global::System.Nullable<double> value);
		partial void OnFixedNegCurrentLimitChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> ExcludeFBDividerGain
		{
			get
			{
				return _ExcludeFBDividerGain;
			}
			set
			{
				OnExcludeFBDividerGainChanging(value);
				ReportPropertyChanging("ExcludeFBDividerGain");
				_ExcludeFBDividerGain = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ExcludeFBDividerGain");
				OnExcludeFBDividerGainChanged();
			}
		}
		private global::System.Nullable<bool> _ExcludeFBDividerGain;
		partial void OnExcludeFBDividerGainChanging(global::System.Nullable<bool> value);
		partial void OnExcludeFBDividerGainChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> HasInterCthpOnly
		{
			get
			{
				return _HasInterCthpOnly;
			}
			set
			{
				OnHasInterCthpOnlyChanging(value);
				ReportPropertyChanging("HasInterCthpOnly");
				_HasInterCthpOnly = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("HasInterCthpOnly");
				OnHasInterCthpOnlyChanged();
			}
		}
		private global::System.Nullable<bool> _HasInterCthpOnly;
		partial void OnHasInterCthpOnlyChanging(global::System.Nullable<bool> value);
		partial void OnHasInterCthpOnlyChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> CurrentSensingAmpRcs3
		{
			get
			{
				return _CurrentSensingAmpRcs3;
			}
			set
			{
				OnCurrentSensingAmpRcs3Changing(value);
				ReportPropertyChanging("CurrentSensingAmpRcs3");
				_CurrentSensingAmpRcs3 = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CurrentSensingAmpRcs3");
				OnCurrentSensingAmpRcs3Changed();
			}
		}
		private global::System.Nullable<double> _CurrentSensingAmpRcs3;
		partial void OnCurrentSensingAmpRcs3Changing(global::System.Nullable<double> value);
		partial void OnCurrentSensingAmpRcs3Changed();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> CurrentSensingAmpCcs3
		{
			get
			{
				return _CurrentSensingAmpCcs3;
			}
			set
			{
				OnCurrentSensingAmpCcs3Changing(value);
				ReportPropertyChanging("CurrentSensingAmpCcs3");
				_CurrentSensingAmpCcs3 = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CurrentSensingAmpCcs3");
				OnCurrentSensingAmpCcs3Changed();
			}
		}
		private global::System.Nullable<double> _CurrentSensingAmpCcs3;
		partial void OnCurrentSensingAmpCcs3Changing(global::System.Nullable<double> value);
		partial void OnCurrentSensingAmpCcs3Changed();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> CurrentSensingAmpRceaFilter
		{
			get
			{
				return _CurrentSensingAmpRceaFilter;
			}
			set
			{
				OnCurrentSensingAmpRceaFilterChanging(value);
				ReportPropertyChanging("CurrentSensingAmpRceaFilter");
				_CurrentSensingAmpRceaFilter = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CurrentSensingAmpRceaFilter");
				OnCurrentSensingAmpRceaFilterChanged();
			}
		}
		private global::System.Nullable<double> _CurrentSensingAmpRceaFilter;
		partial void OnCurrentSensingAmpRceaFilterChanging(global::System.Nullable<double> value);
		partial void OnCurrentSensingAmpRceaFilterChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> CurrentSensingAmpCceaFilter
		{
			get
			{
				return _CurrentSensingAmpCceaFilter;
			}
			set
			{
				OnCurrentSensingAmpCceaFilterChanging(value);
				ReportPropertyChanging("CurrentSensingAmpCceaFilter");
				_CurrentSensingAmpCceaFilter = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CurrentSensingAmpCceaFilter");
				OnCurrentSensingAmpCceaFilterChanged();
			}
		}
		private global::System.Nullable<double> _CurrentSensingAmpCceaFilter;
		partial void OnCurrentSensingAmpCceaFilterChanging(global::System.Nullable<double> value);
		partial void OnCurrentSensingAmpCceaFilterChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> CompensatorHFPole
		{
			get
			{
				return _CompensatorHFPole;
			}
			set
			{
				OnCompensatorHFPoleChanging(value);
				ReportPropertyChanging("CompensatorHFPole");
				_CompensatorHFPole = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CompensatorHFPole");
				OnCompensatorHFPoleChanged();
			}
		}
		private global::System.Nullable<double> _CompensatorHFPole;
		partial void OnCompensatorHFPoleChanging(global::System.Nullable<double> value);
		partial void OnCompensatorHFPoleChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> CanDoUltraLowRsenseSensing
		{
			get
			{
				return _CanDoUltraLowRsenseSensing;
			}
			set
			{
				OnCanDoUltraLowRsenseSensingChanging(value);
				ReportPropertyChanging("CanDoUltraLowRsenseSensing");
				_CanDoUltraLowRsenseSensing = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CanDoUltraLowRsenseSensing");
				OnCanDoUltraLowRsenseSensingChanged();
			}
		}
		private global::System.Nullable<bool> _CanDoUltraLowRsenseSensing;
		partial void OnCanDoUltraLowRsenseSensingChanging(global::System.Nullable<bool> value);
		partial void OnCanDoUltraLowRsenseSensingChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<bool> CanDisableOtherRothForPara
		{
			get
			{
				return _CanDisableOtherRothForPara;
			}
			set
			{
				OnCanDisableOtherRothForParaChanging(value);
				ReportPropertyChanging("CanDisableOtherRothForPara");
				_CanDisableOtherRothForPara = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CanDisableOtherRothForPara");
				OnCanDisableOtherRothForParaChanged();
			}
		}
		private global::System.Nullable<bool> _CanDisableOtherRothForPara;
		partial void OnCanDisableOtherRothForParaChanging(global::System.Nullable<bool> value);
		partial void OnCanDisableOtherRothForParaChanged();

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public System.Nullable<double> PSMVoutMaxForDividerRangeLow
		{
			get
			{
				return _PSMVoutMaxForDividerRangeLow;
			}
			set
			{
				OnPSMVoutMaxForDividerRangeLowChanging(value);
				ReportPropertyChanging("PSMVoutMaxForDividerRangeLow");
				_PSMVoutMaxForDividerRangeLow = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("PSMVoutMaxForDividerRangeLow");
				OnPSMVoutMaxForDividerRangeLowChanged();
			}
		}
		private global::System.Nullable<double> _PSMVoutMaxForDividerRangeLow;
		partial void OnPSMVoutMaxForDividerRangeLowChanging(global::System.Nullable<double> value);
		partial void OnPSMVoutMaxForDividerRangeLowChanged();
		#endregion
	}
}
