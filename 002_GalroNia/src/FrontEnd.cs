/*
 * Defines the numbering used to tag the program's front-end controls, and a ComboBox subclass that
 * carries those tags. EnumTypes only nests enums: which output rail a control belongs to, how a
 * button, label, textbox or combo box is displayed, which group it falls in, and which quantity it
 * holds. ComboBoxCtrl stores such tags in dependency properties, along with a caption, an item and
 * an index, so they can be set from XAML, styles or bindings as well as from code. No code here
 * reads the tags; these types only give them names and defaults.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    /// <summary>
    /// Serves only as a container, so the enums are reached as EnumTypes.enumName; the empty
    /// constructor holds no state, and no instance is needed to use them.
    /// </summary>
    public class EnumTypes
    {
        public EnumTypes()
        {
        }
        
        /// <summary>
        /// Rails are numbered explicitly from 1 to 4, so OutputRail3 casts to 3. No member is 0,
        /// which is the value default(enumOutputRailNum) would give.
        /// </summary>
        public enum enumOutputRailNum : int
        {
            OutputRail1 = 1,
            OutputRail2 = 2,
            OutputRail3 = 3,
            OutputRail4 = 4,
        }

        /// <summary>
        /// The values of IcPara.VoutProgType: 1 output set on the ISET pin (Vout = Vref), 2 Vref
        /// set by the divider selection, 5 Vref following the feedback divider (tracking).
        /// </summary>
        public enum geVoutProgrammableType : int
        {
            /// <summary>
            /// The numbers are fixed and not consecutive: 3 and 4 have no name, so casting 3 or 4
            /// to this type gives an unnamed value rather than an error, and Enum.IsDefined is
            /// false for them.
            /// </summary>
            BuckCnst = 1,
            BuckCnstVAdj = 2,
            BuckTrkngWRfb = 5,
        }

        /// <summary>
        /// Only None is numbered; every later member counts up from it, so RsenseSchHideShow is 2,
        /// DCRSubSchHideShow is 3 and OpenSenseResistorLibrary is 15. Inserting or reordering a
        /// member renumbers all that follow it, which matters wherever these values are stored or
        /// compared as integers.
        /// </summary>
        public enum enumButtonDispType : int
        {
            None = 1,
            RsenseSchHideShow,
            DCRSubSchHideShow,
            InterCompHideShow,
            OpenInductorLibrary,            
            OpenCeramicOutputCapacitorLibrary,
            OpenBulkOutputCapacitorLibrary,
            OpenCtrlMosfetLibrary,
            OpenSyncMosfetLibrary,
            OpenInputCapacitorLibrary,
            OpenInputCeramicCapacitorLibrary,
            OpenDiodeLibrary,
            OpenCtrlMosfetLibraryStage2,
            OpenSyncMosfetLibraryStage2,
            OpenSenseResistorLibrary,
        }

        /// <summary>
        /// Defines only None, so its one possible named value is 1; enumLabelValueType below is the
        /// same.
        /// </summary>
        public enum enumCheckBoxValueType : int
        {
            None = 1,
        }

        /// <summary>
        /// Shares names and numbers with the first three members of enumTextboxDispType and with
        /// enumComboBoxDispType (None 1, SpecFromUser 2, ResultFromCalc 3). The types are still
        /// distinct, so comparing across them needs an explicit cast.
        /// </summary>
        public enum enumLabelDispType : int
        {
            None = 1,
            SpecFromUser,
            ResultFromCalc,
        }

        /// <summary>
        /// Has the same names in the same order as enumTextboxGroupType, so a label group and a
        /// textbox group with the same name also have the same number, from None 1 to Other 7.
        /// </summary>
        public enum enumLabelGroupType : int
        {
            None = 1,
            RsenseCurrentSensing,
            DCRSubCurrentSensing,
            DCRCurrentSensing,
            InterComp,
            ExterComp,
            Other,
        }

        public enum enumLabelValueType : int
        {
            None = 1
        }

        /// <summary>
        /// The later members continue the count after ResultFromCalc: SpecFromDesigner is 4,
        /// SpecFromDesignerLimits 5, SpecFromUserReadOnly 6 and SpecFromUserForDesign 7.
        /// </summary>
        public enum enumTextboxDispType : int
        {
            None = 1,
            SpecFromUser,
            ResultFromCalc,
            SpecFromDesigner,
            SpecFromDesignerLimits,
            SpecFromUserReadOnly,
            SpecFromUserForDesign,
        }
        
        public enum enumTextboxGroupType : int
        {
            None = 1,
            RsenseCurrentSensing,
            DCRSubCurrentSensing,
            DCRCurrentSensing,
            InterComp,
            ExterComp,
            Other,
        }

         /// <summary>
         /// Numbered by position from None at 1, so DutyCycleDisplay is 2 and
         /// DutyCycleAtVinMinDisplay is 3. Suffixed variants are separate values:
         /// InductorPeakCurrent is 12, InductorPeakCurrentAtVinMin 13 and InductorPeakCurrentAtVinD
         /// 14. Adding a member anywhere but the end shifts every value after it.
         /// </summary>
         public enum enumTextboxValueType : int
        {
            None = 1,
            DutyCycleDisplay ,
            DutyCycleAtVinMinDisplay ,
            IinRMS ,
            IinRMSAtVinMax ,
            IinRMSBulk ,
            IinRMSCeramic ,
            CinCeramicLoss ,
            CinBulkLoss ,
            CinTotalLoss ,
            SuggestInductance ,
            InductorPeakCurrent ,
            InductorPeakCurrentAtVinMin ,
            InductorPeakCurrentAtVinD ,
            InductorRipplePkPk ,
            InductorRipplePercent ,
            InductorRipplePercentAtVinD ,
            InductorRipplePercentAtVinMax ,
            InductorValleyCurrent ,
            InductorPhaseCurrent ,
            InductorPhaseCurrentAtVinD ,
            InductorTotalPhaseCurrent ,
            IoutPhaseCurrent ,
            LoInternal ,
            InductorValleyCurrentAtNoLoad ,
            OutputVoltageRipple ,
            OutputVoltageRipplePercent ,
            OutputVoltageRippleAtVinD ,
            OutputVoltageRipplePercentAtVinD ,
            IoutRMS ,
            IoutRMSAtVinD ,
            CoutTotalLoss ,
            CoutTotalLossAtVinD ,
            SuggestFeedbackResTop ,
            SuggestFeedbackResBot ,
            RtopInternal ,
            OutputVoltageProgrammed ,
            SuggestFeedbackCapTop ,
            SuggestFeedbackCapBot ,
            SuggestCthp ,
            SuggestCth ,
            SuggestRth ,
            SuggestCcomp ,
            SuggestC3 ,
            SuggestR3 ,
            SuggestC1 ,
            SuggestR2 ,
            SuggestC2 ,
            ILIMInternal ,
            VsenseMaxProgByVRNG ,
            VRNGActual ,
            InductorPeakAtDesiredCurrentLimit ,
            InductorValleyAtDesiredCurrentLimit ,
            OutputCurrentLimitDesired ,
            SuggestRLIM ,
            SuggestRPROG ,
            SuggestRsense ,
            SuggestRsenseAtVinD ,
            PLossMaxOnRsense ,
            PLossMaxOnRsenseAtVinD ,
            PLossMaxOnRsenseAtVinMax ,
            OutputCurrentLimitActualRsense ,
            OutputCurrentLimitActualRsenseAtVinD ,
            InductorPeakAtActualRsenseCurrentLimit ,
            InductorPeakAtActualRsenseCurrentLimitAtVinD ,
            InductorValleyAtActualRsenseCurrentLimit ,
            VsensePkRsense ,
            VsenseVlyRsense ,
            VsenseRipplePkPkRsense ,
            VsenseRipplePkPkRsenseAtVinD ,
            VsensePkRsenseAtVinD ,
            VRinSense ,
            PRinSense ,
            VRoutSense ,
            PRoutSense ,
            DCRInternal ,
            SuggestRs ,
            PLossMaxOnRs ,
            VsenseRipplePkPkDCR ,
            SuggestRp ,
            OutputCurrentLimitActualDCR ,
            OutputCurrentLimitActualDCRAtVinD ,
            InductorPeakAtActualDCRSensingCurrentLimit ,
            InductorPeakAtActualDCRSensingCurrentLimitAtVinD ,
            VsensePkDCRSense ,
            VsenseVlyDCRSense ,
            SuggestRsDC ,
            SuggestCdcr2 ,
            VsenseRipplePkPkDCRAtVinD ,
            SuggestRsDC2 ,
            PLossmaxOnNonSynchronousDiode ,
            SuggestVfreq ,
            SwitchingFrequencyProgrammed ,
            TonAtVinMax ,
            ToffAtVinMin ,
            SuggestRfreq ,
            SuggestRfreq2 ,
            TopMosfetPartNameCH1 ,
            BotMosfetPartNameCH1 ,
            TopMosfetPartNameCH2 ,
            BotMosfetPartNameCH2 ,
            NumOfTopMosfetsCH1 ,
            NumOfBotMosfetsCH1 ,
            NumOfTopMosfetsCH2 ,
            NumOfBotMosfetsCH2 ,
            TopMosfetPartNameCH1Stage2 ,
            BotMosfetPartNameCH1Stage2 ,
            TopMosfetPartNameCH2Stage2 ,
            BotMosfetPartNameCH2Stage2 ,
            NumOfTopMosfetsCH1Stage2 ,
            NumOfBotMosfetsCH1Stage2 ,
            NumOfTopMosfetsCH2Stage2 ,
            NumOfBotMosfetsCH2Stage2 ,
            VrefForProgrammingVout ,
            RHYST_Sug ,
            RTUV_Sug ,
            RBUV_Sug ,
            VSU ,
            VSD ,
            RBOV_Sug ,
            RMOV_Sug ,
            RTOV_Sug ,
            VOV_Latch ,
            VOV_NonLatch ,
            RTOV_OVPSug ,
            RBOV_OVPSug ,
            COV_OVPSug ,
            VOVP_PGM ,
            InputCapC ,
            InputCapNum ,
            InputCapacitorManufacturer ,
            InputCapacitorPartNumber ,
            InputCapESR ,
            InputCapCNom ,
            InputCeramicCapC ,
            InputCeramicCapNum ,
            InputCeramicCapacitorManufacturer ,
            InputCeramicCapacitorPartNumber ,
            InputCeramicCapESR ,
            InputCeramicCapCNom ,
            OutputInductance ,
            OutputIndDCR ,
            InductorRipplePercentDesired ,
            InductorManufacturer ,
            InductorPartNumber ,
            OutputBulkC ,
            OutputBulkESR ,
            OutputBulkESL ,
            OutputBulkNum ,
            BulkCapacitorManufacturer ,
            BulkCapacitorPartNumber ,
            OutputBulkCNom ,
            OutputCeramicC ,
            OutputCeramicESR ,
            OutputCeramicESL ,
            OutputCeramicNum ,
            CeramicCapacitorManufacturer ,
            CeramicCapacitorPartNumber ,
            OutputCeramicCNom ,
            CompCthp ,
            CompCth ,
            CompRth ,
            Ccomp ,
            C3 ,
            R3 ,
            C1 ,
            R2 ,
            C2 ,
            R1 ,
            ActualFeedbackResTop ,
            ActualFeedbackResBot ,
            FeedbackRbotTolerance ,
            FeedbackRtopTolerance ,
            CfbTopActual ,
            CfbBotActual ,
            VrefIn ,
            Ilim ,
            IlimReadOnly ,
            MarginIoLimit ,
            VRNG ,
            RLIM ,
            RPROG ,
            Rsense ,
            RsenseFilterR ,
            RsenseFilterC ,
            RsenseManufacturer ,
            RsensePartNumber ,
            RinSense ,
            RoutSense ,
            SenseRs ,
            SenseC ,
            SenseRp ,
            SenseRsDC ,
            SenseCDC ,
            SenseCdcr2 ,
            SenseRsDC2 ,
            Vforward ,
            SchottkyVendor ,
            SchottkyPartName ,
            NumOfSchottky ,
            SwitchingFreqDesired ,
            SwitchingFreqDesiredReadOnly ,
            Vfreq ,
            Rfreq ,
            Vb ,
            Rfreq2 ,
            Vvon ,
            NPh ,
            NPhSlave ,
            NIc ,
            /// <summary>
            /// The ReadOnly members are values of their own, distinct from their editable
            /// counterparts, such as Ilim and IlimReadOnly or SwitchingFreqDesired and
            /// SwitchingFreqDesiredReadOnly, so a check for one does not match the other.
            /// </summary>
            MinVinReadOnly ,
            NomVinReadOnly ,
            MaxVinReadOnly ,
            VinD ,
            IoutReadOnly ,
            ProjectName ,
            ProjectDate ,
            ProjectDesigner ,
            Vbias ,
            VinStartUp ,
            VSD_Desired ,
            RHYST ,
            VRUN ,
            RTUV ,
            RBUV ,
            VOV_Latch_Desired ,
            VOV_NonLatch_Desired ,
            RBOV ,
            RMOV ,
            RTOV ,
            RTOV_OVP ,
            RBOV_OVP ,
            COV_OVP ,
            VOVP_Desired ,
            TonMin ,
            ToffMin ,
            RdriverPullUpForDesign ,
            RdriverPullDownForDesign ,
            DeadTimeOnForDesign ,
            DeadTimeOffForDesign ,
            VdrForDesign ,
            GmForDesign ,
            VrefForDesign ,
            RothForDesign ,
            OpAmpHFPoleForDesign ,
            VithForDesign ,
            SlopeCompSlopePointForDesign ,
            MinVinIC ,
            MaxVinIC ,
            MaxVoutIC ,
            MaxIoutIC ,
            MinFswIC ,
            MaxFswIC ,
            /// <summary>
            /// CurrentSensingGainKi is the last member, so members appended after it leave every
            /// earlier number unchanged.
            /// </summary>
            CurrentSensingGainKi ,
        }
 
        public enum enumComboBoxDispType : int
        {
            None = 1,
            SpecFromUser,
            ResultFromCalc,
        }
        
        /// <summary>
        /// The combo box group and value enums name the same items but order Slope and Rth
        /// differently. Here Slope is 6 and Rth 7, while in enumComboBoxValueType Rth is 6 and
        /// Slope 7, so an integer cast from one to the other swaps those two. Only this type has
        /// Other, at 8.
        /// </summary>
        public enum enumComboBoxGroupType : int
        {
            None = 1,
            Ilim,
            DividerSelection,
            IlimSelection,
            Gm,
            Slope,
            Rth,
            Other,
        }

         public enum enumComboBoxValueType : int
        {
            None = 1,
            Ilim,
            DividerSelection,
            IlimSelection,
            Gm,
            Rth,
            Slope,
         }

    }

    /// <summary>
    /// Adds tag properties to the WPF ComboBox. Each is backed by a dependency property registered
    /// with this class as owner, so values set in XAML, styles or bindings go to the same store the
    /// wrappers read.
    /// </summary>
    class ComboBoxCtrl : ComboBox
    {

        /// <summary>
        /// The CLR wrappers only forward to GetValue and SetValue. WPF sets dependency properties
        /// from XAML and bindings without calling these setters, so logic added to a setter would
        /// be skipped in those cases.
        /// </summary>
        public EnumTypes.enumOutputRailNum OutputRailNum
        {
            get { return (EnumTypes.enumOutputRailNum)GetValue(outputRailNumProperty); }
            set { SetValue(outputRailNumProperty, value); }
        }

        /// <summary>
        /// The default OutputRail1 means a combo box with no rail set reads as rail 1, never as the
        /// unnamed 0.
        /// </summary>
        public static readonly DependencyProperty outputRailNumProperty =
            DependencyProperty.Register(
            "OutputRailNum",
            typeof(EnumTypes.enumOutputRailNum),
            typeof(ComboBoxCtrl),
            new PropertyMetadata(EnumTypes.enumOutputRailNum.OutputRail1));

        public EnumTypes.enumComboBoxValueType ValueType
        {
            get { return (EnumTypes.enumComboBoxValueType)GetValue(valueTypeProperty); }
            set { SetValue(valueTypeProperty, value); }
        }

        /// <summary>
        /// Defaults to None (1), so GetValue gives a named member even when nothing has set it;
        /// DisplayType and GroupType below work the same way.
        /// </summary>
        public static readonly DependencyProperty valueTypeProperty =
            DependencyProperty.Register(
            "ValueType",
            typeof(EnumTypes.enumComboBoxValueType),
            typeof(ComboBoxCtrl),
            new PropertyMetadata(EnumTypes.enumComboBoxValueType.None));

        public EnumTypes.enumComboBoxDispType DisplayType
        {
            get { return (EnumTypes.enumComboBoxDispType)GetValue(displayTypeProperty); }
            set { SetValue(displayTypeProperty, value); }
        }

        public static readonly DependencyProperty displayTypeProperty =
            DependencyProperty.Register(
            "DisplayType",
            typeof(EnumTypes.enumComboBoxDispType),
            typeof(ComboBoxCtrl),
            new PropertyMetadata(EnumTypes.enumComboBoxDispType.None));

        /// <summary>
        /// Has the same name as ComboBox.Text and hides that inherited member. Code holding a
        /// ComboBoxCtrl reference gets this separate property, whose default is "ComboBox", while
        /// code holding a plain ComboBox reference gets the base text.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(textProperty); }
            set { SetValue(textProperty, value); }
        }

        public static readonly DependencyProperty textProperty =
            DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(ComboBoxCtrl),
            new PropertyMetadata("ComboBox"));

        public EnumTypes.enumComboBoxGroupType GroupType
        {
            get { return (EnumTypes.enumComboBoxGroupType)GetValue(groupTypeProperty); }
            set { SetValue(groupTypeProperty, value); }
        }

        public static readonly DependencyProperty groupTypeProperty =
            DependencyProperty.Register(
            "GroupType",
            typeof(EnumTypes.enumComboBoxGroupType),
            typeof(ComboBoxCtrl),
            new PropertyMetadata(EnumTypes.enumComboBoxGroupType.None));

        public object Item
        {
            get { return (object)GetValue(itemProperty); }
            set { SetValue(itemProperty, value); }
        }

        /// <summary>
        /// Registered with empty metadata, so Item defaults to null and accepts any object.
        /// </summary>
        public static readonly DependencyProperty itemProperty =
            DependencyProperty.Register(
            "Item",
            typeof(object),
            typeof(ComboBoxCtrl),
            new PropertyMetadata());

        public int Index
        {
            get { return (int)GetValue(indexProperty); }
            set { SetValue(indexProperty, value); }
        }

        /// <summary>
        /// Index defaults to 0 and is separate from the inherited SelectedIndex; no code here links
        /// one to the other.
        /// </summary>
        public static readonly DependencyProperty indexProperty =
            DependencyProperty.Register(
            "Index",
            typeof(int),
            typeof(ComboBoxCtrl),
            new PropertyMetadata(0));
    }
}
