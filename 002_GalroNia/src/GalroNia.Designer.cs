#pragma warning disable 1591

using System;

namespace GalroNia
{
    #region Entities

    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="LTDataBaseModel", Name="Toolbox")]
    public partial class Toolbox : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Toolbox object.
        /// </summary>
        /// <param name="file">Initial value of the File property.</param>
        public static Toolbox CreateToolbox(global::System.String file)
        {
            return new Toolbox
                       {
                           File = file
                       };
        }

        #endregion
        #region Primitive Properties
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String File
        {
            get
            {
                return _File;
            }
            set
            {
                if (_File != value)
                {
                    OnFileChanging(value);
                    ReportPropertyChanging("File");
                    _File = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("File");
                    OnFileChanged();
                }
            }
        }
        private global::System.String _File;
        partial void OnFileChanging(global::System.String value);
        partial void OnFileChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Boolean> CustomerAccess
        {
            get
            {
                return _CustomerAccess;
            }
            set
            {
                OnCustomerAccessChanging(value);
                ReportPropertyChanging("CustomerAccess");
                _CustomerAccess = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CustomerAccess");
                OnCustomerAccessChanged();
            }
        }
        private Nullable<global::System.Boolean> _CustomerAccess;
        partial void OnCustomerAccessChanging(Nullable<global::System.Boolean> value);
        partial void OnCustomerAccessChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> FAEAccess
        {
            get
            {
                return _FAEAccess;
            }
            set
            {
                OnFAEAccessChanging(value);
                ReportPropertyChanging("FAEAccess");
                _FAEAccess = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FAEAccess");
                OnFAEAccessChanged();
            }
        }
        private Nullable<global::System.Boolean> _FAEAccess;
        partial void OnFAEAccessChanging(Nullable<global::System.Boolean> value);
        partial void OnFAEAccessChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> FactoryAccess
        {
            get
            {
                return _FactoryAccess;
            }
            set
            {
                OnFactoryAccessChanging(value);
                ReportPropertyChanging("FactoryAccess");
                _FactoryAccess = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FactoryAccess");
                OnFactoryAccessChanged();
            }
        }
        private Nullable<global::System.Boolean> _FactoryAccess;
        partial void OnFactoryAccessChanging(Nullable<global::System.Boolean> value);
        partial void OnFactoryAccessChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                OnFileNameChanging(value);
                ReportPropertyChanging("FileName");
                _FileName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FileName");
                OnFileNameChanged();
            }
        }
        private global::System.String _FileName;
        partial void OnFileNameChanging(global::System.String value);
        partial void OnFileNameChanged();
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Boolean> IsExcel
        {
            get
            {
                return _IsExcel;
            }
            set
            {
                OnIsExcelChanging(value);
                ReportPropertyChanging("IsExcel");
                _IsExcel = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsExcel");
                OnIsExcelChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsExcel;
        partial void OnIsExcelChanging(Nullable<global::System.Boolean> value);
        partial void OnIsExcelChanged();
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Boolean> IsLTSpice
        {
            get
            {
                return _IsLTSpice;
            }
            set
            {
                OnIsLTSpiceChanging(value);
                ReportPropertyChanging("IsLTSpice");
                _IsLTSpice = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsLTSpice");
                OnIsLTSpiceChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsLTSpice;
        partial void OnIsLTSpiceChanging(Nullable<global::System.Boolean> value);
        partial void OnIsLTSpiceChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> IsExcelFAE
        {
            get
            {
                return _IsExcelFAE;
            }
            set
            {
                OnIsExcelFAEChanging(value);
                ReportPropertyChanging("IsExcelFAE");
                _IsExcelFAE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsExcelFAE");
                OnIsExcelFAEChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsExcelFAE;
        partial void OnIsExcelFAEChanging(Nullable<global::System.Boolean> value);
        partial void OnIsExcelFAEChanged();
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Boolean> IsLTSpiceFAE
        {
            get
            {
                return _IsLTSpiceFAE;
            }
            set
            {
                OnIsLTSpiceFAEChanging(value);
                ReportPropertyChanging("IsLTSpiceFAE");
                _IsLTSpiceFAE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsLTSpiceFAE");
                OnIsLTSpiceFAEChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsLTSpiceFAE;
        partial void OnIsLTSpiceFAEChanging(Nullable<global::System.Boolean> value);
        partial void OnIsLTSpiceFAEChanged();
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Boolean> isEvteRexPlannerFAE
        {
            get
            {
                return _isEvteRexPlannerFAE;
            }
            set
            {
                OnisEvteRexPlannerFAEChanging(value);
                ReportPropertyChanging("isEvteRexPlannerFAE");
                _isEvteRexPlannerFAE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("isEvteRexPlannerFAE");
                OnisEvteRexPlannerFAEChanged();
            }
        }
        private Nullable<global::System.Boolean> _isEvteRexPlannerFAE;
        partial void OnisEvteRexPlannerFAEChanging(Nullable<global::System.Boolean> value);
        partial void OnisEvteRexPlannerFAEChanged();
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Boolean> isEvteRexPlanner
        {
            get
            {
                return _isEvteRexPlanner;
            }
            set
            {
                OnisEvteRexPlannerChanging(value);
                ReportPropertyChanging("isEvteRexPlanner");
                _isEvteRexPlanner = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("isEvteRexPlanner");
                OnisEvteRexPlannerChanged();
            }
        }
        private Nullable<global::System.Boolean> _isEvteRexPlanner;
        partial void OnisEvteRexPlannerChanging(Nullable<global::System.Boolean> value);
        partial void OnisEvteRexPlannerChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> isPDF
        {
            get
            {
                return _isPDF;
            }
            set
            {
                OnisPDFChanging(value);
                ReportPropertyChanging("isPDF");
                _isPDF = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("isPDF");
                OnisPDFChanged();
            }
        }
        private Nullable<global::System.Boolean> _isPDF;
        partial void OnisPDFChanging(Nullable<global::System.Boolean> value);
        partial void OnisPDFChanged();
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Boolean> isPDFFAE
        {
            get
            {
                return _isPDFFAE;
            }
            set
            {
                OnisPDFFAEChanging(value);
                ReportPropertyChanging("isPDFFAE");
                _isPDFFAE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("isPDFFAE");
                OnisPDFFAEChanged();
            }
        }
        private Nullable<global::System.Boolean> _isPDFFAE;
        partial void OnisPDFFAEChanging(Nullable<global::System.Boolean> value);
        partial void OnisPDFFAEChanged();

        #endregion

    }

    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="LTDataBaseModel", Name="Warning")]
    public partial class Warning : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Warning object.
        /// </summary>
        /// <param name="partName">Initial value of the PartName property.</param>
        public static Warning CreateWarning(global::System.String partName)
        {
            return new Warning
                       {
                           PartName = partName
                       };
        }

        #endregion
        #region Primitive Properties
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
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
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> iLRipplePercentMin
        {
            get
            {
                return _iLRipplePercentMin;
            }
            set
            {
                OniLRipplePercentMinChanging(value);
                ReportPropertyChanging("iLRipplePercentMin");
                _iLRipplePercentMin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("iLRipplePercentMin");
                OniLRipplePercentMinChanged();
            }
        }
        private Nullable<global::System.Double> _iLRipplePercentMin;
        partial void OniLRipplePercentMinChanging(Nullable<global::System.Double> value);
        partial void OniLRipplePercentMinChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> iLRipplePercentMax
        {
            get
            {
                return _iLRipplePercentMax;
            }
            set
            {
                OniLRipplePercentMaxChanging(value);
                ReportPropertyChanging("iLRipplePercentMax");
                _iLRipplePercentMax = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("iLRipplePercentMax");
                OniLRipplePercentMaxChanged();
            }
        }
        private Nullable<global::System.Double> _iLRipplePercentMax;
        partial void OniLRipplePercentMaxChanging(Nullable<global::System.Double> value);
        partial void OniLRipplePercentMaxChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> VsenseRippleMin
        {
            get
            {
                return _VsenseRippleMin;
            }
            set
            {
                OnVsenseRippleMinChanging(value);
                ReportPropertyChanging("VsenseRippleMin");
                _VsenseRippleMin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VsenseRippleMin");
                OnVsenseRippleMinChanged();
            }
        }
        private Nullable<global::System.Double> _VsenseRippleMin;
        partial void OnVsenseRippleMinChanging(Nullable<global::System.Double> value);
        partial void OnVsenseRippleMinChanged();
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Double> TonMin
        {
            get
            {
                return _TonMin;
            }
            set
            {
                OnTonMinChanging(value);
                ReportPropertyChanging("TonMin");
                _TonMin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TonMin");
                OnTonMinChanged();
            }
        }
        private Nullable<global::System.Double> _TonMin;
        partial void OnTonMinChanging(Nullable<global::System.Double> value);
        partial void OnTonMinChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> ToffMin
        {
            get
            {
                return _ToffMin;
            }
            set
            {
                OnToffMinChanging(value);
                ReportPropertyChanging("ToffMin");
                _ToffMin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ToffMin");
                OnToffMinChanged();
            }
        }
        private Nullable<global::System.Double> _ToffMin;
        partial void OnToffMinChanging(Nullable<global::System.Double> value);
        partial void OnToffMinChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> iLPeakIoMaxRatingWarning
        {
            get
            {
                return _iLPeakIoMaxRatingWarning;
            }
            set
            {
                OniLPeakIoMaxRatingWarningChanging(value);
                ReportPropertyChanging("iLPeakIoMaxRatingWarning");
                _iLPeakIoMaxRatingWarning = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("iLPeakIoMaxRatingWarning");
                OniLPeakIoMaxRatingWarningChanged();
            }
        }
        private Nullable<global::System.Double> _iLPeakIoMaxRatingWarning;
        partial void OniLPeakIoMaxRatingWarningChanging(Nullable<global::System.Double> value);
        partial void OniLPeakIoMaxRatingWarningChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> iLRippleMinHardWarningHeadroomPercent
        {
            get
            {
                return _iLRippleMinHardWarningHeadroomPercent;
            }
            set
            {
                OniLRippleMinHardWarningHeadroomPercentChanging(value);
                ReportPropertyChanging("iLRippleMinHardWarningHeadroomPercent");
                _iLRippleMinHardWarningHeadroomPercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("iLRippleMinHardWarningHeadroomPercent");
                OniLRippleMinHardWarningHeadroomPercentChanged();
            }
        }
        private Nullable<global::System.Double> _iLRippleMinHardWarningHeadroomPercent;
        partial void OniLRippleMinHardWarningHeadroomPercentChanging(Nullable<global::System.Double> value);
        partial void OniLRippleMinHardWarningHeadroomPercentChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> iLRippleMaxHardWarningHeadroomPercent
        {
            get
            {
                return _iLRippleMaxHardWarningHeadroomPercent;
            }
            set
            {
                OniLRippleMaxHardWarningHeadroomPercentChanging(value);
                ReportPropertyChanging("iLRippleMaxHardWarningHeadroomPercent");
                _iLRippleMaxHardWarningHeadroomPercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("iLRippleMaxHardWarningHeadroomPercent");
                OniLRippleMaxHardWarningHeadroomPercentChanged();
            }
        }
        private Nullable<global::System.Double> _iLRippleMaxHardWarningHeadroomPercent;
        partial void OniLRippleMaxHardWarningHeadroomPercentChanging(Nullable<global::System.Double> value);
        partial void OniLRippleMaxHardWarningHeadroomPercentChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> IlimMax
        {
            get
            {
                return _IlimMax;
            }
            set
            {
                OnIlimMaxChanging(value);
                ReportPropertyChanging("IlimMax");
                _IlimMax = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IlimMax");
                OnIlimMaxChanged();
            }
        }
        private Nullable<global::System.Double> _IlimMax;
        partial void OnIlimMaxChanging(Nullable<global::System.Double> value);
        partial void OnIlimMaxChanged();

        #endregion

    }
    #endregion

    #region EntityDefinitions

    #endregion

    #region SimpleTypes


        #region MOSFETparaEdmProperties

    public class MOSFETpara : global::System.Windows.Controls.Control
    {
        public static readonly global::System.Windows.DependencyProperty VendorProperty =
            global::System.Windows.DependencyProperty.Register("Vendor", typeof(global::System.String), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(null));
        public global::System.String Vendor
        {
            get { return (global::System.String)GetValue(VendorProperty); }
            set { SetValue(VendorProperty, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty PartNameProperty =
            global::System.Windows.DependencyProperty.Register("PartName", typeof(global::System.String), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(null));
        public global::System.String PartName
        {
            get { return (global::System.String)GetValue(PartNameProperty); }
            set { SetValue(PartNameProperty, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty PackageProperty =
            global::System.Windows.DependencyProperty.Register("Package", typeof(global::System.String), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(null));
        public global::System.String Package
        {
            get { return (global::System.String)GetValue(PackageProperty); }
            set { SetValue(PackageProperty, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty TypeProperty =
            global::System.Windows.DependencyProperty.Register("Type", typeof(global::System.String), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(null));
        public global::System.String Type
        {
            get { return (global::System.String)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty VdssProperty =
            global::System.Windows.DependencyProperty.Register("Vdss", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("0")));
        public global::System.Double Vdss
        {
            get { return (global::System.Double)GetValue(VdssProperty); }
            set { SetValue(VdssProperty, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty QgProperty =
            global::System.Windows.DependencyProperty.Register("Qg", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("0")));
        public global::System.Double Qg
        {
            get { return (global::System.Double)GetValue(QgProperty); }
            set { SetValue(QgProperty, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty Qg2Property =
            global::System.Windows.DependencyProperty.Register("Qg2", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("0")));
        public global::System.Double Qg2
        {
            get { return (global::System.Double)GetValue(Qg2Property); }
            set { SetValue(Qg2Property, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty RdsonProperty =
            global::System.Windows.DependencyProperty.Register("Rdson", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("0")));
        public global::System.Double Rdson
        {
            get { return (global::System.Double)GetValue(RdsonProperty); }
            set { SetValue(RdsonProperty, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty Rdson1Property =
            global::System.Windows.DependencyProperty.Register("Rdson1", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("0")));
        public global::System.Double Rdson1
        {
            get { return (global::System.Double)GetValue(Rdson1Property); }
            set { SetValue(Rdson1Property, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty Rdson2Property =
            global::System.Windows.DependencyProperty.Register("Rdson2", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("0")));
        public global::System.Double Rdson2
        {
            get { return (global::System.Double)GetValue(Rdson2Property); }
            set { SetValue(Rdson2Property, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty NumOfControlFetsProperty =
            global::System.Windows.DependencyProperty.Register("NumOfControlMosfets", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("1")));
        public global::System.Double NumOfControlFets
        {
            get { return (global::System.Double)GetValue(NumOfControlFetsProperty); }
            set { SetValue(NumOfControlFetsProperty, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty NumOfSyncFetsProperty =
            global::System.Windows.DependencyProperty.Register("NumOfSyncMosfets", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("1")));
        public global::System.Double NumOfSyncFets
        {
            get { return (global::System.Double)GetValue(NumOfSyncFetsProperty); }
            set { SetValue(NumOfSyncFetsProperty, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty UserNoteProperty =
            global::System.Windows.DependencyProperty.Register("UserNote", typeof(global::System.String), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(null));
        public global::System.String UserNote
        {
            get { return (global::System.String)GetValue(UserNoteProperty); }
            set { SetValue(UserNoteProperty, value); }
        }  

        public static readonly global::System.Windows.DependencyProperty ThetaJXProperty =
            global::System.Windows.DependencyProperty.Register("ThetaJX", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("0")));
        public global::System.Double ThetaJX
        {
            get { return (global::System.Double)GetValue(ThetaJXProperty); }
            set { SetValue(ThetaJXProperty, value); }
        }

        private global::System.Double _vmiller;
        public global::System.Double Vmiller
        {
            get { return _vmiller; }
            set { _vmiller = value; }
        }

        private global::System.Double _qgs;
        public global::System.Double Qgs
        {
            get { return _qgs; }
            set { _qgs = value; }
        }

        private global::System.Double _vth;
        public global::System.Double Vth
        {
            get { return _vth; }
            set { _vth = value; }
        }

        private global::System.Double _qgd;
        public global::System.Double Qgd
        {
            get { return _qgd; }
            set { _qgd = value; }
        }

        private global::System.Double _coss;
        public global::System.Double Coss
        {
            get { return _coss; }
            set { _coss = value; }
        }

        private global::System.Double _rg;
        public global::System.Double Rg
        {
            get { return _rg; }
            set { _rg = value; }
        }

        private global::System.Double _vdiode;
        public global::System.Double Vdiode
        {
            get { return _vdiode; }
            set { _vdiode = value; }
        }

        public static readonly global::System.Windows.DependencyProperty LengthProperty =
            global::System.Windows.DependencyProperty.Register("Length", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata());
        public global::System.Double Length
        {
            get { return (global::System.Double)GetValue(LengthProperty); }
            set { SetValue(LengthProperty, value); }
        }

        public static readonly global::System.Windows.DependencyProperty WidthProperty =
            global::System.Windows.DependencyProperty.Register("Width", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata());
        public global::System.Double Width
        {
            get { return (global::System.Double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        public static readonly global::System.Windows.DependencyProperty HeightProperty =
            global::System.Windows.DependencyProperty.Register("Height", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata());
        public global::System.Double Height
        {
            get { return (global::System.Double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }

        public static readonly global::System.Windows.DependencyProperty Rating1Property =
            global::System.Windows.DependencyProperty.Register("Rating1", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("0")));
        public global::System.Double Rating1
        {
            get { return (global::System.Double)GetValue(Rating1Property); }
            set { SetValue(Rating1Property, value); }
        }

        public static readonly global::System.Windows.DependencyProperty LossProperty =
            global::System.Windows.DependencyProperty.Register("Loss", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("0")));
        public global::System.Double Loss
        {
            get { return (global::System.Double)GetValue(LossProperty); }
            set { SetValue(LossProperty, value); }
        }

        public static readonly global::System.Windows.DependencyProperty AECQ200QualifiedProperty =
            global::System.Windows.DependencyProperty.Register("AECQ200Qualified", typeof(global::System.Boolean), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata());
        public global::System.Boolean AECQ200Qualified
        {
            get { return (global::System.Boolean)GetValue(AECQ200QualifiedProperty); }
            set { SetValue(AECQ200QualifiedProperty, value); }
        }

        public static readonly global::System.Windows.DependencyProperty Vgs1Property =
            global::System.Windows.DependencyProperty.Register("Vgs1", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("0")));
        public global::System.Double Vgs1
        {
            get { return (global::System.Double)GetValue(Vgs1Property); }
            set { SetValue(Vgs1Property, value); }
        }

        public static readonly global::System.Windows.DependencyProperty Vgs2Property =
            global::System.Windows.DependencyProperty.Register("Vgs2", typeof(global::System.Double), typeof(MOSFETpara), new global::System.Windows.PropertyMetadata(Convert.ToDouble("0")));
        public global::System.Double Vgs2
        {
            get { return (global::System.Double)GetValue(Vgs2Property); }
            set { SetValue(Vgs2Property, value); }
        }
    }
        #endregion

    #endregion
}
#pragma warning restore 1591
