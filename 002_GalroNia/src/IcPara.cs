using System;
using System.Linq;
using System.Windows;

namespace GalroNia
{
    /// <summary>
    /// Electrical and feature parameters of one controller chip in one operating mode. GetPartInfo
    /// fills them from three database tables. Most string properties hold lists that other code
    /// splits and parses.
    /// </summary>
    public class IcPara
    {

        #region Properties

        string _controlType;
        /// <summary>
        /// The type is associated with the control method of the chip, such as Hysteretic(V2), Hysteretic(constant OnTime), PeakCurrentMode, etc.  
        /// </summary>
        public string ControlType
        {
            get { return _controlType; }
            set { _controlType = value; }
        }

        EnumVsenseMaxProgType _vsenseMaxProgType;
        /// <summary>
        /// The approach to set the Vsense maximum. 
        /// </summary>
        public EnumVsenseMaxProgType VsenseMaxProgType
        {
            get { return _vsenseMaxProgType; }
            set { _vsenseMaxProgType = value; }
        }

        EnumTopology _topology;
        /// <summary>
        /// The conversion topology, Buck or Boost. 
        /// </summary>
        public EnumTopology Topology
        {
            get { return _topology; }
            set { _topology = value; }
        }

        int _compensatorType;
        public int CompensatorType
        {
            get { return _compensatorType; }
            set { _compensatorType = value; }
        }

        bool _hasInterInductor;
        /// <summary>
        /// If the inductor can be selected from the library or input by the user, if selected from the library
        /// the inductance may be out of the recommended range. 
        /// </summary>
        public bool HasInterInductor
        {
            get { return _hasInterInductor; }
            set { _hasInterInductor = value; }
        }

        bool _hasInterComp;
        /// <summary>
        /// If the compensator can be selected by the user. 
        /// </summary>
        public bool HasInterComp
        {
            get { return _hasInterComp; }
            set { _hasInterComp = value; }
        }

        bool _hasInterOutputCap;
        /// <summary>
        /// If the output capacitor can be selected by the user. 
        /// </summary>
        public bool HasInterOutputCap
        {
            get { return _hasInterOutputCap; }
            set { _hasInterOutputCap = value; }
        }

        bool _hasInterMOSFET;
        /// <summary>
        /// If the MOSFETs can be selected by the user. 
        /// </summary>
        public bool HasInterMOSFET
        {
            get { return _hasInterMOSFET; }
            set { _hasInterMOSFET = value; }
        }

        bool _hasInterFreqSetting;
        /// <summary>
        /// If the frequency can be selected or input by the user. 
        /// </summary>
        public bool HasInterFreqSetting
        {
            get { return _hasInterFreqSetting; }
            set { _hasInterFreqSetting = value; }
        }

        string _partName;
        /// <summary>
        /// Part name, often the ordering part number.
        /// </summary>
        public string PartName
        {
            get { return _partName; }
            set { _partName = value; }
        }

        string _ilimSelections;
        /// <summary>
        /// This is a string that contains one or more selections for the IC ILIM,  like "LOW_RANGE,HIGH_RANGE" or "LOW_RANGE,LOW_RANGE" or "LOW_RANGE','HIGH_RANGE".
        /// </summary>
        public string IlimSelections
        {
            get { return _ilimSelections; }
            set { _ilimSelections = value; }
        }

        string _vRNGBoundClampPairs;
        /// <summary>
        /// A string for all possible thresholds for current Vsense clamps used by VRNG. 
        /// </summary>
        public string VRNGBoundClampPairs
        {
            get { return _vRNGBoundClampPairs; }
            set { _vRNGBoundClampPairs = value; }
        }


        double _vRNGToVsenseMaxConstant;
        /// <summary>
        /// The conversion factor from VRNG to Vsense Max. 
        /// </summary>
        public double VRNGToVsenseMaxConstant
        {
            get { return _vRNGToVsenseMaxConstant; }
            set { _vRNGToVsenseMaxConstant = value; }
        }

        double _vref;
        /// <summary>
        /// Voltage reference, in volts.
        /// </summary>
        public double Vref
        {
            get { return _vref; }
            set { _vref = value; }
        }

        double _vdr;
        /// <summary>
        /// The voltage of the gate driving powers, in volts.  
        /// </summary>
        public double Vdr
        {
            get { return _vdr; }
            set { _vdr = value; }
        }

        double _intvcc;
        /// <summary>
        /// The internal voltage of the chip, in volts.
        /// </summary>
        public double Intvcc
        {
            get { return _intvcc; }
            set { _intvcc = value; }
        }

        double _rdriverPullUp;
        /// <summary>
        /// The nominal impedance of the driver pulling up, in ohm. 
        /// </summary>
        public double RdriverPullUp
        {
            get { return _rdriverPullUp; }
            set { _rdriverPullUp = value; }
        }

        double _rdriverPullDown;
        /// <summary>
        /// The nominal impedance of the driver pulling down, in ohm. 
        /// </summary>
        public double RdriverPullDown
        {
            get { return _rdriverPullDown; }
            set { _rdriverPullDown = value; }
        }

        double _deadTimeOn;
        /// <summary>
        /// The time between the receipt of PWM pulse from the PWM modulator and the time that the high side MOSFET begins to close, in second.
        /// </summary>
        public double DeadTimeOn
        {
            get { return _deadTimeOn; }
            set { _deadTimeOn = value; }
        }

        double _deadTimeOff;
        /// <summary>
        /// The time between the removal of PWM pulse from the PWM switch and the time that the high side MOSFET begins to turn off. 
        /// </summary>
        public double DeadTimeOff
        {
            get { return _deadTimeOff; }
            set { _deadTimeOff = value; }
        }

        double _roth;
        /// <summary>
        /// The ITH internal pull-up impedance for different compesator/freqSetting/Topology config settings. 
        /// </summary>
        public double Roth
        {
            get { return _roth; }
            set { _roth = value; }
        }

        double _vith;
        /// <summary>
        /// The voltage decrease from ITH to the voltage of the inductor current sense negative terminal. This does not hold true if the chip has the slope compesator.  
        /// </summary>
        public double Vith
        {
            get { return _vith; }
            set { _vith = value; }
        }

        bool _hasAthFixed;
        /// <summary>
        /// If the chip has fixed Ath that is not reported from the parametric database online. 
        /// </summary>
        public bool HasAthFixed
        {
            get { return _hasAthFixed; }
            set { _hasAthFixed = value; }
        }

        string _fixedAth;
        /// <summary>
        /// The fixed Ath when HasAthFixed is set to true.
        /// </summary>
        public string FixedAth
        {
            get { return _fixedAth; }
            set { _fixedAth = value; }
        }

        double _gm;
        /// <summary>
        /// The associated transconductance from Vfb input voltage to Ith pin output current. 
        /// </summary>
        public double Gm
        {
            get { return _gm; }
            set { _gm = value; }
        }

        bool _hasSelectableGm;
        /// <summary>
        /// If the chip has selectable Gm. 
        /// </summary>
        public bool HasSelectableGm
        {
            get { return _hasSelectableGm; }
            set { _hasSelectableGm = value; }
        }

        bool _hasSelectableRth;
        /// <summary>
        /// If the chip has selectable Rth when other compensator parameters do not affect Rth. 
        /// </summary>
        public bool HasSelectableRth
        {
            get { return _hasSelectableRth; }
            set { _hasSelectableRth = value; }
        }

        string _gmSelections;
        /// <summary>
        /// A string for all options of compensator amplifier transconductance if the Gm can be selected. For example, "15e-5,10e-5,5e-5,1e-5".
        /// </summary>
        public string GmSelections
        {
            get { return _gmSelections; }
            set { _gmSelections = value; }
        }

        string _rthSelections;
        /// <summary>
        /// A string for all options of ITH pull-up impedance if the Rth can be selected. For example, "1950.0,13000.0,3250.0,1500.0".
        /// </summary>
        public string RthSelections
        {
            get { return _rthSelections; }
            set { _rthSelections = value; }
        }

        /// <summary>
        /// The continuous slope compensation factor to slope up/down of inductor current sensing signals per percentage duty
        /// cycle, normalized to the inductor average current.
        /// 3%/% for 100% of the 30 mV/us inductor current ramp in IC. In the formula below, Vramp is 30 mV/us, 
        /// Slope comp formula = (((m0+m3)*21+(m1+m2)*48+(m4+m5)*15)/5/100) / (1+(m0+m1) * 21/100)) * Vramp.
        /// </summary>
        double[] _slopCompSlop = new double[101];
        /// <summary>
        /// The setter replaces the whole array. GetPartInfo writes indices 0 to 100, so a
        /// replacement must hold at least 101 entries.
        /// </summary>
        public double[] SlopCompSlop
        {
            get { return _slopCompSlop; }
            set { _slopCompSlop = value; }
        }

        double _ilimOfSlopeCompSlope;
        /// <summary>
        /// The ILIM value of slope compensation slope. 
        /// </summary>
        public double IlimOfSlopeCompSlope
        {
            get { return _ilimOfSlopeCompSlope; }
            set { _ilimOfSlopeCompSlope = value; }
        }

        /// <summary>
        /// The continuous slope compensation factor to slope up/down of inductor current sensing signals per percentage duty
        /// cycle, normalized to the whole 30 mV/us ramp of the IC, without considering the inductor average current.
        /// </summary>
        double[] _slopCompAbsVal = new double[101];
        /// <summary>
        /// Each entry is cumulative over duty cycles 0 to i, and GetPartInfo adds to its existing
        /// contents. A replacement must hold at least 101 entries, starting at zero.
        /// </summary>
        public double[] SlopCompAbsVal
        {
            get { return _slopCompAbsVal; }
            set { _slopCompAbsVal = value; }
        }

        bool _hasInterRfbTop;
        /// <summary>
        /// If Rfb top resistor is selectble. 
        /// </summary>
        public bool HasInterRfbTop
        {
            get { return _hasInterRfbTop; }
            set { _hasInterRfbTop = value; }
        }

        bool _hasInterRfbBot;
        /// <summary>
        /// If Rfb bottom resistor is selectble. 
        /// </summary>
        public bool HasInterRfbBot
        {
            get { return _hasInterRfbBot; }
            set { _hasInterRfbBot = value; }
        }

        bool _canDisableInterComp;
        /// <summary>
        /// If the internal compesator of the chip can be disabled or not. There are some chips that have some modes. The mode modification by PCB engineers like regulation mode, test mode, etc 
        /// won't be considered the modification on the electrical schematic. It won't be related electrical specs as well. 
        /// </summary>
        public bool CanDisableInterComp
        {
            get { return _canDisableInterComp; }
            set { _canDisableInterComp = value; }
        }

        bool _hasInterCurrentSensing;
        /// <summary>
        /// If the current sensing network can be adjusted. Mostly Rcs Ccs. Usually used for DCR sensing configuration. 
        /// </summary>
        public bool HasInterCurrentSensing
        {
            get { return _hasInterCurrentSensing; }
            set { _hasInterCurrentSensing = value; }
        }

        double _opAmpHFPole;
        /// <summary>
        /// Frequency of the high frequency dynamic pole of the remote sensing amp for this part number. The pole can be modeled as an RC low pass filter between the output node and the OPAMP through a sense resistor.
        /// </summary>
        public double OpAmpHFPole
        {
            get { return _opAmpHFPole; }
            set { _opAmpHFPole = value; }
        }

        double _compensatorHFPole;
        /// <summary>
        /// Frequency of the high frequency dynamic pole of the Ith pin for this part number.
        /// </summary>
        public double CompensatorHFPole
        {
            get { return _compensatorHFPole; }
            set { _compensatorHFPole = value; }
        }

        bool _canDisableOtherGmForPara;
        /// <summary>
        /// If other optional gm should be disabled in parallel mode. 
        /// </summary>
        public bool CanDisableOtherGmForPara
        {
            get { return _canDisableOtherGmForPara; }
            set { _canDisableOtherGmForPara = value; }
        }

        bool _canDisableOtherRothForPara;
        /// <summary>
        /// If other optional pull up resistance should be disabled in parallel mode. 
        /// </summary>
        public bool CanDisableOtherRothForPara
        {
            get { return _canDisableOtherRothForPara; }
            set { _canDisableOtherRothForPara = value; }
        }


        bool _canDoUltraLowDCRSensing;
        /// <summary>
        /// If the chip has differential inductor sensing and can be fully configured if the inductor current significantly exceeds the Vsense maximum of the chip.  
        /// </summary>
        public bool CanDoUltraLowDCRSensing
        {
            get { return _canDoUltraLowDCRSensing; }
            set { _canDoUltraLowDCRSensing = value; }
        }

        bool _canDoUltraLowRsenseSensing;
        /// <summary>
        /// If the chip has differential inductor sensing and can be fully configured if the inductor current significantly exceeds the Vsense maximum of the chip.  
        /// </summary>
        public bool CanDoUltraLowRsenseSensing
        {
            get { return _canDoUltraLowRsenseSensing; }
            set { _canDoUltraLowRsenseSensing = value; }
        }

        double _currentSenseDCPathGainKc;
        /// <summary>
        /// Voltage gain into the ILIM pin for DCR and Hall sensing. 
        /// </summary>
        public double CurrentSenseDCPathGainKc
        {
            get { return _currentSenseDCPathGainKc; }
            set { _currentSenseDCPathGainKc = value; }
        }

        int _freqSetType;
        /// <summary>
        /// In what way does the ISET/RFSET pin voltage influences the switching frequency.
        /// </summary>
        public int FreqSetType
        {
            get { return _freqSetType; }
            set { _freqSetType = value; }
        }

        double _freqSetConstant;
        /// <summary>
        /// The parameter that has some linear relationships with  RT pin current over frequency setting. such as 5e9, in Hz*A. It actually stands for how much current the RT pin must output to ensure 1 million Hz of the typical operating frequency.
        /// </summary>
        public double FreqSetConstant
        {
            get { return _freqSetConstant; }
            set { _freqSetConstant = value; }
        }

        double _freqSetOffset;
        /// <summary>
        /// The parameter that has some linear relationships with  RT pin current over frequency setting, in Ampero, or current in the unit of A. It actually stands for how much current the RT pin must output to ensure non-zero frequency in hertz, only for practical reference.
        /// </summary>
        public double FreqSetOffset
        {
            get { return _freqSetOffset; }
            set { _freqSetOffset = value; }
        }

        double _freqSetExponent;
        /// <summary>
        /// The exponent parameter of the frequency setting characteristics. Act on FreqSetType = 2 only. 
        /// </summary>
        public double FreqSetExponent
        {
            get { return _freqSetExponent; }
            set { _freqSetExponent = value; }
        }

        bool _hasInterFreqSetR;
        /// <summary>
        /// If the chip has internal frequency setting chip within.
        /// </summary>
        public bool HasInterFreqSetR
        {
            get { return _hasInterFreqSetR; }
            set { _hasInterFreqSetR = value; }
        }

        double _vionConstant;
        /// <summary>
        /// The voltage that is subtracted from the input when the ON-time is set. It is usually last a time. Volt in V.
        /// </summary>
        public double VionConstant
        {
            get { return _vionConstant; }
            set { _vionConstant = value; }
        }



        double _vvonClampLow;
        /// <summary>
        /// The voltage that is subtracted from the input when the ON-time is set, in V. The calculation result below this typical value cannot be output.
        /// </summary>
        public double VvonClampLow
        {
            get { return _vvonClampLow; }
            set { _vvonClampLow = value; }
        }

        double _vvonClampHigh;
        /// <summary>
        /// The voltage that is subtracted from the input when the ON-time is set, in V. The calculation result can not exceed this typical value.
        /// </summary>
        public double VvonClampHigh
        {
            get { return _vvonClampHigh; }
            set { _vvonClampHigh = value; }
        }

        bool _hasInterVvonFixed;
        /// <summary>
        /// If the chip has an internal fixed Von. 
        /// </summary>
        public bool HasInterVvonFixed
        {
            get { return _hasInterVvonFixed; }
            set { _hasInterVvonFixed = value; }
        }

        int _voutProgType;
        /// <summary>
        /// In what way does a VOUT pin influence the output voltage. 
        /// </summary>
        public int VoutProgType
        {
            get { return _voutProgType; }
            set { _voutProgType = value; }
        }

        double _isetForVoutProg;
        /// <summary>
        /// The amperage of the VOUT setting current, in amps.
        /// </summary>
        public double IsetForVoutProg
        {
            get { return _isetForVoutProg; }
            set { _isetForVoutProg = value; }
        }


        bool _hasDifferentGmForIntComp;
        /// <summary>
        /// If some compensator pins of the part actually have different pull up/down impedance when the chip does not have an ITH pin. 
        /// </summary>
        public bool HasDifferentGmForIntComp
        {
            get { return _hasDifferentGmForIntComp; }
            set { _hasDifferentGmForIntComp = value; }
        }

        bool _hasNoITHPin;
        /// <summary>
        /// If the chip has no ITH pin exposed for using external compensator. 
        /// </summary>
        public bool HasNoITHPin
        {
            get { return _hasNoITHPin; }
            set { _hasNoITHPin = value; }
        }


        bool _hasDifferentRothForIntComp;
        /// <summary>
        /// If some compensator pins of the part actually have different pull up/down impedance when the chip does not have an ITH pin. 
        /// </summary>
        public bool HasDifferentRothForIntComp
        {
            get { return _hasDifferentRothForIntComp; }
            set { _hasDifferentRothForIntComp = value; }
        }

        bool _isVrefAdjustable;
        /// <summary>
        /// If the Vref is adjustable. 
        /// </summary>
        public bool IsVrefAdjustable
        {
            get { return _isVrefAdjustable; }
            set { _isVrefAdjustable = value; }
        }

        double _voutToVrefScaleFactor;
        /// <summary>
        /// The scale/factor between Vout and Vref if Vref is adjustable. 
        /// </summary>
        public double VoutToVrefScaleFactor
        {
            get { return _voutToVrefScaleFactor; }
            set { _voutToVrefScaleFactor = value; }
        }

        bool _isVdrAdjustable;
        /// <summary>
        /// If the INTVCC is adjustable. 
        /// </summary>
        public bool IsVdrAdjustable
        {
            get { return _isVdrAdjustable; }
            set { _isVdrAdjustable = value; }
        }

        string _sensingElement;
        /// <summary>
        /// "R","C" or "L". Representing sensing output to ground in a resistance network, a capacitance network, or inductance network. 
        /// </summary>
        public string SensingElement
        {
            get { return _sensingElement; }
            set { _sensingElement = value; }
        }

        string _dividerGainSelections;
        /// <summary>
        /// A string for all options for IC sensing output divider gain. For example, "1/3, 1/6, 1/12, 1/24"
        /// </summary>
        public string DividerGainSelections
        {
            get { return _dividerGainSelections; }
            set { _dividerGainSelections = value; }
        }


        int _ioutProgType;
        /// <summary>
        /// In what way does a IOUT pin influence the output current. 
        /// </summary>
        public int IoutProgType
        {
            get { return _ioutProgType; }
            set { _ioutProgType = value; }
        }

        double _remoteSenseAmpR;
        /// <summary>
        /// The sensing impedance for the OPAMP pin or other pins to remote sense the output voltage.
        /// </summary>
        public double RemoteSenseAmpR
        {
            get { return _remoteSenseAmpR; }
            set { _remoteSenseAmpR = value; }
        }

        double _vRunMin;
        /// <summary>
        /// Minimum voltage of the RUN pin for enabling the internal regulator, in V.  
        /// </summary>
        public double VRunMin
        {
            get { return _vRunMin; }
            set { _vRunMin = value; }
        }

        double _vRunMax;
        /// <summary>
        /// Maximum voltage of the RUN pin for enabling the internal regulator, in V.  
        /// </summary>
        public double VRunMax
        {
            get { return _vRunMax; }
            set { _vRunMax = value; }
        }

        bool _hasAsymmetricalPhases;
        /// <summary>
        /// If the part has asymmetrical phase. 
        /// </summary>
        public bool HasAsymmetricalPhases
        {
            get { return _hasAsymmetricalPhases; }
            set { _hasAsymmetricalPhases = value; }
        }

        /// <summary>
        /// The string of asymmetrical phases scale factors. 
        /// </summary>
        string _asymmetricalPhases;
        public string AsymmetricalPhases
        {
            get { return _asymmetricalPhases; }
            set { _asymmetricalPhases = value; }
        }

        double _amod;
        /// <summary>
        /// The factor which usually accompanies Iripple/2 when calculating maximum current. 
        /// </summary>
        public double Amod
        {
            get { return _amod; }
            set { _amod = value; }
        }

        bool _hasRLIM;
        /// <summary>
        /// If the chip has PLL_LPF that is multiplied to Rlim resistor to output Gain requried for Istep. 
        /// </summary>
        public bool HasRLIM
        {
            get { return _hasRLIM; }
            set { _hasRLIM = value; }
        }

        /// <summary>
        /// In specified PartName database entries, each VsenseMax corresponds to a unique ILIM. 
        /// </summary>
        double _vsenseMaxLimit;
        public double VsenseMaxLimit
        {
            get { return _vsenseMaxLimit; }
            set { _vsenseMaxLimit = value; }
        }

        /// <summary>
        /// In practice, an error amplifier has a finite gain, a limited bandwidth, and a nominal slew rate which can saturate and have nonzero offset. If the phase and gain margin are not sufficient, the voltage loop stability should be simulated and tested in circuit. The Amplifier Effects tab shows the Gain, Bandwidth, and Slew Rate to be used in simulation.
        /// </summary>
        double _nonIdealEAAvol;
        public double NonIdealEAAvol
        {
            get { return _nonIdealEAAvol; }
            set { _nonIdealEAAvol = value; }
        }

        double _nonIdealEAGBW;
        public double NonIdealEAGBW
        {
            get { return _nonIdealEAGBW; }
            set { _nonIdealEAGBW = value; }
        }

        double _nonIdealEASlope;
        public double NonIdealEASlope
        {
            get { return _nonIdealEASlope; }
            set { _nonIdealEASlope = value; }
        }

        /// <summary>
        /// If non-ideal gain, bandwidth or slew rate effects are accounted for in voltage loop stability plots.
        /// </summary>
        bool _includeNonIdealEASpecs;
        public bool IncludeNonIdealEASpecs
        {
            get { return _includeNonIdealEASpecs; }
            set { _includeNonIdealEASpecs = value; }
        }

        /// <summary>
        /// The type of the lost model approach. 
        /// </summary>
        int _lossModelType;
        public int LossModelType
        {
            get { return _lossModelType; }
            set { _lossModelType = value; }
        }

        double _ibiasVsVin_Slope;
        /// <summary>
        /// The slope factor to calculate the IIN quiescent current varying with the relationship between VIN and swith frequency. 
        /// </summary>
        public double IbiasVsVin_Slope
        {
            get { return _ibiasVsVin_Slope; }
            set { _ibiasVsVin_Slope = value; }
        }

        double _ibiasVsVin_Offset;
        /// <summary>
        /// The offset factor to calculate the IIN quiescent current varying with the relationship between VIN and switching frequency. 
        /// </summary>
        public double IbiasVsVin_Offset
        {
            get { return _ibiasVsVin_Offset; }
            set { _ibiasVsVin_Offset = value; }
        }

        double _ibiasVsVin_FsBias;
        /// <summary>
        /// The external frequency bias of setting switching frequency over the part preferred value for calculating the IIN quiescent current varying with the relationship between VIN and switching frequency. 
        /// </summary>
        public double IbiasVsVin_FsBias
        {
            get { return _ibiasVsVin_FsBias; }
            set { _ibiasVsVin_FsBias = value; }
        }

        /// <summary>
        /// The prime factor of Ibias vs Vin. Include low Vin, high Vin and ultra high Vin. 
        /// </summary>
        double _kv1;
        public double kv1
        {
            get { return _kv1; }
            set { _kv1 = value; }
        }

        double _kv2;
        public double kv2
        {
            get { return _kv2; }
            set { _kv2 = value; }
        }

        /// <summary>
        /// The second factor of Ibias vs Vin. Include low Vin and high Vin. 
        /// </summary>
        double _ki1;
        public double ki1
        {
            get { return _ki1; }
            set { _ki1 = value; }
        }

        double _ki2;
        public double ki2
        {
            get { return _ki2; }
            set { _ki2 = value; }
        }

        double _vbiasMin;
        /// <summary>
        /// The minimum Vin. 
        /// </summary>
        public double VbiasMin
        {
            get { return _vbiasMin; }
            set { _vbiasMin = value; }
        }

        double _vbiasMax;
        /// <summary>
        /// The maximum Vin. 
        /// </summary>
        public double VbiasMax
        {
            get { return _vbiasMax; }
            set { _vbiasMax = value; }
        }

        /// <summary>
        /// The string of Vsense constants relevent to different duty cycles. 
        /// </summary>
        string _vsenseMaxVsDutyConstants;
        public string VsenseMaxVsDutyConstants
        {
            get { return _vsenseMaxVsDutyConstants; }
            set { _vsenseMaxVsDutyConstants = value; }
        }

        double _vsenseMaxVsDutySlopeCondition;
        /// <summary>
        /// The condition for Vsense constants relevent to different duty cycles. 
        /// </summary>
        public double VsenseMaxVsDutySlopeCondition
        {
            get { return _vsenseMaxVsDutySlopeCondition; }
            set { _vsenseMaxVsDutySlopeCondition = value; }
        }

        string _mosfetType;
        /// <summary>
        /// If the driving power is>= 5, "STD";otherwise, "LOGIC".
        /// </summary>
        public string MosfetType
        {
            get { return _mosfetType; }
            set { _mosfetType = value; }
        }

        double _driverLossBeta;
        /// <summary>
        /// Driver loss contains two components, a constant loss and the drive loss related to the gate charge. This is the drive loss related to the gate charge. 
        /// </summary>
        public double DriverLossBeta
        {
            get { return _driverLossBeta; }
            set { _driverLossBeta = value; }
        }

        double _driverLossOffset;
        /// <summary>
        /// Driver loss contains two components, a constant loss and the drive loss related to the gate charge. This is the part of constant loss. 
        /// </summary>
        public double DriverLossOffset
        {
            get { return _driverLossOffset; }
            set { _driverLossOffset = value; }
        }

        bool _hasExtvccLDO;
        /// <summary>
        /// If chip Vin >5 and <30, then the VIN power can be supplied by an external 5V 5.33V or 6V LDO.  
        /// </summary>
        public bool HasExtvccLDO
        {
            get { return _hasExtvccLDO; }
            set { _hasExtvccLDO = value; }
        }

        double _lowToStdDCRIlimFactor;
        public double LowToStdDCRIlimFactor
        {
            get { return _lowToStdDCRIlimFactor; }
            set { _lowToStdDCRIlimFactor = value; }
        }

        double _lowToStdDCRAthFactor;
        public double LowToStdDCRAthFactor
        {
            get { return _lowToStdDCRAthFactor; }
            set { _lowToStdDCRAthFactor = value; }
        }

        string _slopeCompScaleFactors;
        /// <summary>
        /// A string of factor values of slope compensation corresponding to IlimOfSlopeCompSlope. For example, "1.0,1.2,1.3;1.0,1.1,1.2".
        /// </summary>
        public string SlopeCompScaleFactors
        {
            get { return _slopeCompScaleFactors; }
            set { _slopeCompScaleFactors = value; }
        }

        bool _fixedAthDependsOnCurrentSensingConfigurationType;
        /// <summary>
        /// If the fixed Ath, which is the CS Amplifier sum line resistance from inductor or current sense resistor to ILIM, would change when the current sensing configuration type changes. 
        /// </summary>
        public bool FixedAthDependsOnCurrentSensingConfigurationType
        {
            get { return _fixedAthDependsOnCurrentSensingConfigurationType; }
            set { _fixedAthDependsOnCurrentSensingConfigurationType = value; }
        }

        bool _hasNoKcGainForStdDCRSensing;
        /// <summary>
        /// If no Kc has no gain for standard DCR sensing. 
        /// </summary>
        public bool HasNoKcGainForStdDCRSensing
        {
            get { return _hasNoKcGainForStdDCRSensing; }
            set { _hasNoKcGainForStdDCRSensing = value; }
        }

        bool _ilimRangeDependsOnCurrentSensingConfigurationType;
        /// <summary>
        /// If the ILIM range, which is associated with chip characteristics, would change when the current sensing configuration type changes. 
        /// </summary>
        public bool IlimRangeDependsOnCurrentSensingConfigurationType
        {
            get { return _ilimRangeDependsOnCurrentSensingConfigurationType; }
            set { _ilimRangeDependsOnCurrentSensingConfigurationType = value; }
        }

        bool _slopeCompSlopeDependsOnCurrentSensingConfigurationType;
        /// <summary>
        /// If the slope compensation slope, which is usually ILIM dependent, would change when the current sensing configuration type changes. 
        /// </summary>
        public bool SlopeCompSlopeDependsOnCurrentSensingConfigurationType
        {
            get { return _slopeCompSlopeDependsOnCurrentSensingConfigurationType; }
            set { _slopeCompSlopeDependsOnCurrentSensingConfigurationType = value; }
        }

        bool _rthAreParalleledForPolyPhase;
        /// <summary>
        /// If the pull-up pin of the compensator are connected in parallel for more then one phase during configuration.
        /// </summary>
        public bool RthAreParalleledForPolyPhase
        {
            get { return _rthAreParalleledForPolyPhase; }
            set { _rthAreParalleledForPolyPhase = value; }
        }

        bool _isMasterSlave;
        /// <summary>
        /// A flag that marks if the part has a controller-driver architecture.
        /// </summary>
        public bool IsMasterSlave
        {
            get { return _isMasterSlave; }
            set { _isMasterSlave = value; }
        }

        /// <summary>
        /// The general name for current sensing elements such as Rx, Gm, Rcs1, Ccs1, Rcs2, Ccs2, Rcs3, Ccs3, ReaFilter, CeaFilter. 
        /// </summary>
        double _currentSensingAmpRx;
        public double CurrentSensingAmpRx
        {
            get { return _currentSensingAmpRx; }
            set { _currentSensingAmpRx = value; }
        }

        double _currentSensingAmpGm;
        public double CurrentSensingAmpGm
        {
            get { return _currentSensingAmpGm; }
            set { _currentSensingAmpGm = value; }
        }

        double _currentSensingAmpRcs1;
        public double CurrentSensingAmpRcs1
        {
            get { return _currentSensingAmpRcs1; }
            set { _currentSensingAmpRcs1 = value; }
        }

        double _currentSensingAmpRcs2;
        public double CurrentSensingAmpRcs2
        {
            get { return _currentSensingAmpRcs2; }
            set { _currentSensingAmpRcs2 = value; }
        }

        double _currentSensingAmpCcs1;
        public double CurrentSensingAmpCcs1
        {
            get { return _currentSensingAmpCcs1; }
            set { _currentSensingAmpCcs1 = value; }
        }

        double _currentSensingAmpCcs2;
        public double CurrentSensingAmpCcs2
        {
            get { return _currentSensingAmpCcs2; }
            set { _currentSensingAmpCcs2 = value; }
        }

        double _currentSensingAmpRcs3;
        public double CurrentSensingAmpRcs3
        {
            get { return _currentSensingAmpRcs3; }
            set { _currentSensingAmpRcs3 = value; }
        }

        double _currentSensingAmpCcs3;
        public double CurrentSensingAmpCcs3
        {
            get { return _currentSensingAmpCcs3; }
            set { _currentSensingAmpCcs3 = value; }
        }

        double _currentSensingAmpRceaFilter;
        public double CurrentSensingAmpRceaFilter
        {
            get { return _currentSensingAmpRceaFilter; }
            set { _currentSensingAmpRceaFilter = value; }
        }

        double _currentSensingAmpCceaFilter;
        public double CurrentSensingAmpCceaFilter
        {
            get { return _currentSensingAmpCceaFilter; }
            set { _currentSensingAmpCceaFilter = value; }
        }


        /// <summary>
        /// The maximum granted current of inductor. 
        /// </summary>
        double _inductorCurrentLimit;
        public double InductorCurrentLimit
        {
            get { return _inductorCurrentLimit; }
            set { _inductorCurrentLimit = value; }
        }

        bool _excludeFBDividerGain;
        /// <summary>
        //// If we should left out the gain of feedback divider when calculating the ideal Gm, corresponds to ODivider/FBDividerGain in some schematics.
        /// </summary>
        public bool ExcludeFBDividerGain
        {
            get { return _excludeFBDividerGain; }
            set { _excludeFBDividerGain = value; }
        }

        bool _hasInterCthpOnly;
        /// <summary>
        /// If the part has Cthp pin while has an internal capacitor to sacrifice the PWM performance for lower EMI.  
        /// </summary>
        public bool HasInterCthpOnly
        {
            get { return _hasInterCthpOnly; }
            set { _hasInterCthpOnly = value; }
        }

        double _pSMVoutMaxForDividerRangeLow;
        /// <summary>
        /// The maximum divider gain that the divider pin allows. 
        /// </summary>
        public double PSMVoutMaxForDividerRangeLow
        {
            get { return _pSMVoutMaxForDividerRangeLow; }
            set { _pSMVoutMaxForDividerRangeLow = value; }
        }

        #endregion

        #region Objects and enums
        /// <summary>
        /// The numeric values are set explicitly, so a numeric string in the database parses to
        /// these members.
        /// </summary>
        public enum EnumTopology
        {
            Buck = 0,
            Boost = 1,
            BuckBoost = 2
        }

        /// <summary>
        /// The members are numbered by position from 0. Reordering them changes what a numeric
        /// database value parses to.
        /// </summary>
        public enum EnumVsenseMaxProgType
        {
            ILIM,
            VRNG,
            InternalIlim,
            InternalVRNG,
            Slope
        }

        #endregion

        /// <summary>
        /// Get the corresponding operating mode appendix. 
        /// </summary>
        /// <param name="outData"></param>
        /// <returns></returns>
        string GetOperatingModeAppend(OutputRailData outData)
        {
            // These locals hide the Topology property. They compare the rail's text topology, not
            // the EnumTopology value.
            string Topology = outData.PartTopology;
            double vinNom = outData.NomVin, vouNom = outData.OutputVol;
            string append = "";

            // Only the exact topology string "Buck-Boost" gets a suffix, so it picks separate
            // database rows for buck and boost operation. Equal input and output voltage counts as
            // boost. Every other topology uses the bare part name.
            if (Topology == "Buck-Boost")
            {
                //Operating mode relevant
                if (vouNom < vinNom)
                    append = "_Buck";
                else
                    append = "_Boost";
            }
            return append;
        }

        /// <summary>
        /// Assignment to standard model proerties according to part number.
        /// </summary>
        public void GetPartInfo(string partName, OutputRailData outData)
        {
            //Get some related values
            string cultureInfo = "en-US";

            // Vout and Vref are the rail's values. Vref here hides the Vref property until the
            // property is assigned below.
            double Vout = outData.OutputVol;
            double Vref = outData.VrefIn;
            string append = GetOperatingModeAppend(outData);

            // The database key is the part name plus the operating-mode suffix, e.g. "X_Buck". All
            // three tables are keyed on this combined name.
            string partNameInDB = partName + append;

            //Query IC parameters out from database.
            PrideDor db = new PrideDor();
            // First() runs each query immediately and throws InvalidOperationException if no row
            // has this exact name, suffix included. IcParameters, SlopeCompSlopes and
            // InternalComponents must all hold a row for it. Running the queries here also loads
            // the rows before the context is disposed below.
            var icPara = GetIcPara(db, partNameInDB).First();
            var slopeCompSlope = GetSlopeCompSlope(db, partNameInDB).First();
            var internalComponent = GetInternalComponents(db, partNameInDB).First();

            //At this place after calling db.Dispose(), the db object is disposed. So once db operation expired, db.Disopse()
            db.Dispose();

            #region Assignment

            //Shared properties
            this.MosfetType = icPara.MosfetType;
            this.HasAthFixed = Convert.ToBoolean(icPara.HasAthFixed);
            this.FixedAth = icPara.FixedAth;
            this.Vith = Convert.ToDouble(icPara.Vith);
            this.Gm = Convert.ToDouble(icPara.Gm);
            this.HasSelectableGm = Convert.ToBoolean(icPara.HasSelectableGm);
            this.GmSelections = icPara.GmSelections;
            this.HasSelectableRth = Convert.ToBoolean(icPara.HasSelectableRth);
            this.RthSelections = icPara.RthSelections;
            this.Vdr = Convert.ToDouble(icPara.Vdr);
            this.Intvcc = Convert.ToDouble(icPara.Intvcc);
            this.DeadTimeOn = Convert.ToDouble(icPara.DeadTimeOn);
            this.DeadTimeOff = Convert.ToDouble(icPara.DeadTimeOff);
            this.PartName = Convert.ToString(icPara.PartName);
            this.VRNGToVsenseMaxConstant = Convert.ToDouble(icPara.VRNGToVsenseMaxConstant);
            this.Roth = Convert.ToDouble(icPara.Roth);
            this.ControlType = icPara.ControlType;
            // Enum.Parse is case-sensitive. It accepts a member name such as "VRNG" or a numeric
            // string, and throws ArgumentException for anything else, including an empty value.
            this.VsenseMaxProgType = ((EnumVsenseMaxProgType)Enum.Parse(typeof(EnumVsenseMaxProgType), Convert.ToString(icPara.VsenseMaxProgType)));
            // The Topology column must hold "Buck", "Boost", "BuckBoost" or their numbers 0 to 2.
            // The "Buck-Boost" text used for the mode suffix would not parse here.
            this.Topology = (EnumTopology)Enum.Parse(typeof(EnumTopology), Convert.ToString(icPara.Topology));
            // Convert.ToInt16 throws OverflowException outside -32768 to 32767 and rounds
            // fractional values to the nearest whole number.
            this.CompensatorType = Convert.ToInt16(icPara.CompensatorType);
            this.HasInterInductor = Convert.ToBoolean(icPara.HasInterInductor);
            this.HasInterComp = Convert.ToBoolean(icPara.HasInterComp);
            this.HasInterOutputCap = Convert.ToBoolean(icPara.HasInterOutputCap);
            this.HasInterMOSFET = Convert.ToBoolean(icPara.HasInterMOSFET);
            this.HasInterFreqSetting = Convert.ToBoolean(icPara.HasInterFreqSetting);
            this.RdriverPullUp = Convert.ToDouble(icPara.RdriverPullUp);
            this.RdriverPullDown = Convert.ToDouble(icPara.RdriverPullDown);
            this.HasInterRfbTop = Convert.ToBoolean(icPara.HasInterRfbTop);
            this.HasInterRfbBot = Convert.ToBoolean(icPara.HasInterRfbBot);
            this.CanDisableInterComp = Convert.ToBoolean(icPara.CanDisableInterComp);
            this.HasInterCurrentSensing = Convert.ToBoolean(icPara.HasInterCurrentSensing);
            this.IlimSelections = icPara.IlimSelections;
            this.VRNGBoundClampPairs = icPara.VRNGBoundClampPairs;
            this.OpAmpHFPole = Convert.ToDouble(icPara.OpAmpHFPole);
            this.CompensatorHFPole = Convert.ToDouble(icPara.CompensatorHFPole);
            this.CanDisableOtherGmForPara = Convert.ToBoolean(icPara.CanDisableOtherGmForPara);
            this.CanDisableOtherRothForPara = Convert.ToBoolean(icPara.CanDisableOtherRothForPara);
            this.CanDoUltraLowDCRSensing = Convert.ToBoolean(icPara.CanDoUltraLowDCRSensing);
            this.CanDoUltraLowRsenseSensing = Convert.ToBoolean(icPara.CanDoUltraLowRsenseSensing);
            this.CurrentSenseDCPathGainKc = Convert.ToDouble(icPara.CurrentSenseDCPathGainKc);
            this.FreqSetType = Convert.ToInt16(icPara.FreqSetType);
            this.FreqSetConstant = Convert.ToDouble(icPara.FreqSetConstant);
            this.FreqSetOffset = Convert.ToDouble(icPara.FreqSetOffset);
            this.VoutToVrefScaleFactor = Convert.ToDouble(icPara.VoutToVrefScaleFactor);
            this.FreqSetExponent = Convert.ToDouble(icPara.FreqSetExponent);
            this.HasInterFreqSetR = Convert.ToBoolean(icPara.HasInterFreqSetR);
            this.VionConstant = Convert.ToDouble(icPara.VionConstant);
            this.VvonClampLow = Convert.ToDouble(icPara.VvonClampLow);
            this.VvonClampHigh = Convert.ToDouble(icPara.VvonClampHigh);
            this.HasInterVvonFixed = Convert.ToBoolean(icPara.HasInterVvonFixed);
            this.VoutProgType = Convert.ToInt16(icPara.VoutProgType);
            this.IsetForVoutProg = Convert.ToDouble(icPara.IsetForVoutProg);
            // The reference voltage depends on how the output is programmed. Type 1 uses the rail
            // output voltage, type 4 scales the rail's input reference down by
            // VoutToVrefScaleFactor, and type 5 uses the rail's input reference directly. Every
            // other type takes the database value. VoutToVrefScaleFactor is assigned above, so it
            // must stay ahead of this step for type 4.
            if (VoutProgType == 1)  // Side tracking
                this.Vref = Vout;
            else if (VoutProgType == 4)  // Side divider tracking
                this.Vref = Vref / this.VoutToVrefScaleFactor;
            else if (VoutProgType == 5)  // direct tracking
                this.Vref = Vref;
            else
                this.Vref = Convert.ToDouble(icPara.Vref);
            // This is the only value taken from the InternalComponents row.
            this.RemoteSenseAmpR = Convert.ToDouble(internalComponent.RemoteSenseAmpR);
            this.HasDifferentGmForIntComp = Convert.ToBoolean(icPara.HasDifferentGmForIntComp);
            this.HasDifferentRothForIntComp = Convert.ToBoolean(icPara.HasDifferentRothForIntComp);
            this.IsVrefAdjustable = Convert.ToBoolean(icPara.IsVrefAdjustable);
            this.IsVdrAdjustable = Convert.ToBoolean(icPara.IsVdrAdjustable);
            this.SensingElement = Convert.ToString(icPara.SensingElement);
            this.DividerGainSelections = icPara.DividerGainSelections;
            this.IoutProgType = Convert.ToInt16(icPara.IoutProgType);
            this.VRunMin = Convert.ToDouble(icPara.VRunMin);
            this.VRunMax = Convert.ToDouble(icPara.VRunMax);

            //Slope Compesator related
            this.SlopeCompScaleFactors = slopeCompSlope.SlopeCompScaleFactors;
            this.SlopeCompSlopeDependsOnCurrentSensingConfigurationType =
                Convert.ToBoolean(slopeCompSlope.SlopeCompSlopeDependsOnCurrentSensingConfigurationType);
            this.IlimOfSlopeCompSlope = Convert.ToDouble(slopeCompSlope.IlimOfSlopeCompSlope);
            // Fills all 101 duty entries, 0 to 100 percent. The array index is the duty cycle in
            // percent, and each entry is read by reflection from the matching column Duty0 to
            // Duty100.
            for (int i = 0; i <= 100; i++)
            {
                // With no format arguments, String.Format returns its input unchanged, so the name
                // is just "Duty" followed by the number, e.g. "Duty37".
                string propStr = String.Format("Duty" + Convert.ToString(i));
                this.SlopCompSlop[i] = Convert.ToDouble(typeof(SlopeCompSlope).GetProperty(propStr).GetGetMethod().Invoke(slopeCompSlope, null));
                // The scale-factor string is split again on every duty step. The result is the
                // same on each pass, so the factor chosen for a rail is the same for all 101
                // entries.
                if (this.SlopeCompSlopeDependsOnCurrentSensingConfigurationType == true)
                {
                    var splitCharArr1 = new string[] { ";" };
                    var splitCharArr2 = new string[] { "," };
                    // SlopeCompScaleFactors must hold at least two groups separated by ';'. The
                    // first group serves configuration type "2" and the second serves type "0".
                    // Within each group the first value is LOW_RANGE and the second is HIGH_RANGE.
                    // Empty pieces are dropped, so fewer than two groups, or fewer than two values
                    // in the group used, throws IndexOutOfRangeException.
                    var para1Pare0 = this.SlopeCompScaleFactors.Split(splitCharArr1, StringSplitOptions.RemoveEmptyEntries);
                    var para1Pare1Arr = para1Pare0[0].Split(splitCharArr2, StringSplitOptions.RemoveEmptyEntries);
                    var para2Pare2Arr = para1Pare0[1].Split(splitCharArr2, StringSplitOptions.RemoveEmptyEntries);
                    var scaleFactor = 1.0;
                    // The configuration type is compared through its string form, so an enum value
                    // would have to print as "0" or "2" to match. Any other type keeps the factor
                    // at 1.0.
                    switch (Convert.ToString(outData.CurrentSensingConfigurationType))
                    {
                        // Example: with "1.0,1.2,1.3;1.0,1.1,1.2", type "0" and HIGH_RANGE give
                        // 1.1, taken from the second group.
                        case "0":  //(int)CurrentSensingNetworkConfigurationType.STD_DCR
                            // Any ILIM selection other than exactly "LOW_RANGE" or "HIGH_RANGE"
                            // leaves the factor at 1.0.
                            if (outData.IlimSelection == "LOW_RANGE")
                            {
                                // Item2 is the parsed number. Text that fails to parse under en-US
                                // and is neither empty nor contains "OPEN" comes back as 0, and
                                // that zeroes this duty entry.
                                scaleFactor = this.CheckIfNumAndReturnManyConsiderCulture(para2Pare2Arr[0], cultureInfo).Item2;
                            }
                            else if (outData.IlimSelection == "HIGH_RANGE")
                            {
                                scaleFactor = this.CheckIfNumAndReturnManyConsiderCulture(para2Pare2Arr[1], cultureInfo).Item2;
                            }
                            break;
                        // Example: with "1.0,1.2,1.3;1.0,1.1,1.2", type "2" and LOW_RANGE give
                        // 1.0, taken from the first group.
                        case "2":
                            if (outData.IlimSelection == "LOW_RANGE")
                            {
                                scaleFactor = this.CheckIfNumAndReturnManyConsiderCulture(para1Pare1Arr[0], cultureInfo).Item2;
                            }
                            else if (outData.IlimSelection == "HIGH_RANGE")
                            {
                                scaleFactor = this.CheckIfNumAndReturnManyConsiderCulture(para1Pare1Arr[1], cultureInfo).Item2;
                            }
                            break;
                        default:
                            scaleFactor = 1.0;
                            break;
                    }
                    // Scaling is applied before the running sum below, so the cumulative table
                    // also reflects the chosen factor.
                    this.SlopCompSlop[i] = this.SlopCompSlop[i] * scaleFactor;
                }
                // Each SlopCompAbsVal[i] becomes the running sum of SlopCompSlop[0..i] divided by
                // 100, turning a per-percent slope into an accumulated value at duty i. Example:
                // if every slope entry is 3, index 10 gets 11 * 3 / 100 = 0.33. The sum is added
                // onto whatever the entry already holds, and a freshly created instance starts at
                // zero.
                for (int j = 0; j <= i; j++)
                {
                    this.SlopCompAbsVal[i] = this.SlopCompAbsVal[i] + this.SlopCompSlop[j] / 100.0;
                }
            }

            //Missing properties, lost or disabled fields in the database.
            this.HasNoITHPin = Convert.ToBoolean(icPara.HasNoITHPin);
            this.HasAsymmetricalPhases = Convert.ToBoolean(icPara.HasAsymmetricalPhases);
            this.AsymmetricalPhases = icPara.AsymmetricalPhases;
            this.Amod = Convert.ToDouble(icPara.Amod);
            this.HasRLIM = Convert.ToBoolean(icPara.HasRLIM);
            this.VsenseMaxLimit = Convert.ToDouble(icPara.VsenseMaxLimit);
            this.NonIdealEAAvol = Convert.ToDouble(icPara.NonIdealEAAvol);
            this.NonIdealEAGBW = Convert.ToDouble(icPara.NonIdealEAGBW);
            this.NonIdealEASlope = Convert.ToDouble(icPara.NonIdealEASlope);
            this.IncludeNonIdealEASpecs = Convert.ToBoolean(icPara.IncludeNonIdealEASpecs);
            this.LossModelType = Convert.ToInt16(icPara.LossModelType);
            this.IbiasVsVin_Slope = Convert.ToDouble(icPara.IbiasVsVin_Slope);
            this.IbiasVsVin_Offset = Convert.ToDouble(icPara.IbiasVsVin_Offset);
            this.IbiasVsVin_FsBias = Convert.ToDouble(icPara.IbiasVsVin_FsBias);
            this.kv1 = Convert.ToDouble(icPara.kv1);
            this.kv2 = Convert.ToDouble(icPara.kv2);
            this.ki1 = Convert.ToDouble(icPara.ki1);
            this.ki2 = Convert.ToDouble(icPara.ki2);
            this.VbiasMin = Convert.ToDouble(icPara.VbiasMin);
            this.VbiasMax = Convert.ToDouble(icPara.VbiasMax);
            this.VsenseMaxVsDutyConstants = icPara.VsenseMaxVsDutyConstants;
            this.VsenseMaxVsDutySlopeCondition = Convert.ToDouble(icPara.VsenseMaxVsDutySlopeCondition);
            this.DriverLossBeta = Convert.ToDouble(icPara.DriverLossBeta);
            this.DriverLossOffset = Convert.ToDouble(icPara.DriverLossOffset);
            this.HasExtvccLDO = Convert.ToBoolean(icPara.HasExtvccLDO);
            this.LowToStdDCRIlimFactor = Convert.ToDouble(icPara.LowToStdDCRIlimFactor);
            this.LowToStdDCRAthFactor = Convert.ToDouble(icPara.LowToStdDCRAthFactor);
            this.IlimRangeDependsOnCurrentSensingConfigurationType =
                Convert.ToBoolean(icPara.IlimRangeDependsOnCurrentSensingConfigurationType);
            this.FixedAthDependsOnCurrentSensingConfigurationType =
                Convert.ToBoolean(icPara.FixedAthDependsOnCurrentSensingConfigurationType);
            this.HasNoKcGainForStdDCRSensing = Convert.ToBoolean(icPara.HasNoKcGainForStdDCRSensing);
            this.RthAreParalleledForPolyPhase = Convert.ToBoolean(icPara.RthAreParalleledForPolyPhase);
            this.IsMasterSlave = Convert.ToBoolean(icPara.IsMasterSlave);
            this.CurrentSensingAmpRx = Convert.ToDouble(icPara.CurrentSensingAmpRx);
            this.CurrentSensingAmpGm = Convert.ToDouble(icPara.CurrentSensingAmpGm);
            this.CurrentSensingAmpRcs1 = Convert.ToDouble(icPara.CurrentSensingAmpRcs1);
            this.CurrentSensingAmpRcs2 = Convert.ToDouble(icPara.CurrentSensingAmpRcs2);
            this.CurrentSensingAmpCcs1 = Convert.ToDouble(icPara.CurrentSensingAmpCcs1);
            this.CurrentSensingAmpCcs2 = Convert.ToDouble(icPara.CurrentSensingAmpCcs2);
            this.CurrentSensingAmpRcs3 = Convert.ToDouble(icPara.CurrentSensingAmpRcs3);
            this.CurrentSensingAmpCcs3 = Convert.ToDouble(icPara.CurrentSensingAmpCcs3);
            this.CurrentSensingAmpRceaFilter = Convert.ToDouble(icPara.CurrentSensingAmpRceaFilter);
            this.CurrentSensingAmpCceaFilter = Convert.ToDouble(icPara.CurrentSensingAmpCceaFilter);
            this.InductorCurrentLimit = Convert.ToDouble(icPara.InductorCurrentLimit);
            this.ExcludeFBDividerGain = Convert.ToBoolean(icPara.ExcludeFBDividerGain);
            this.HasInterCthpOnly = Convert.ToBoolean(icPara.HasInterCthpOnly);
            this.PSMVoutMaxForDividerRangeLow = Convert.ToDouble(icPara.PSMVoutMaxForDividerRangeLow);
            #endregion

            db.Dispose();

        }

        /// <summary>
        /// Loads all parameters for the given part and rail at construction time, so construction
        /// throws whatever GetPartInfo throws.
        /// </summary>
        public IcPara(string partName, OutputRailData outData, int outputRailNum)
        {
            GetPartInfo(partName, outData);
        }

        /// <summary>
        /// Leaves every field at its default, and the two slope tables as 101 zeros.
        /// </summary>
        public IcPara()
        {

        }

        #region "Picked up database queries"
        /// <summary>
        /// The query is deferred and only runs when enumerated. It must be enumerated before the
        /// context is disposed. Matching is exact on PartName, so the operating-mode suffix must
        /// already be appended.
        /// </summary>
        public IQueryable<IcParameter> GetIcPara(PrideDor prideDor, string partName)
        {
            //Query the properties of such IC from database. 
            var query = prideDor.IcParameters.Where(Part => Part.PartName == partName);

            return query;
        }

        /// <summary>
        /// Deferred like GetIcPara. The row must have columns Duty0 to Duty100 for the table loop
        /// in GetPartInfo.
        /// </summary>
        public IQueryable<SlopeCompSlope> GetSlopeCompSlope(PrideDor prideDor, string partName)
        {
            //Query the properties of such IC from database. 
            var query = prideDor.SlopeCompSlopes.Where(Part => Part.PartName == partName);

            return query;
        }

        /// <summary>
        /// Deferred like GetIcPara, and keyed on the same suffixed part name.
        /// </summary>
        public IQueryable<InternalComponent> GetInternalComponents(PrideDor prideDor, string partName)
        {
            //Query the properties of such IC from database. 
            var query = prideDor.InternalComponents.Where(Part => Part.PartName == partName);

            return query;
        }

        #endregion



        /// <summary>
        /// Check if the object can be changed to number and return true or false. 
        /// If the input cannot be converted to number, return the value as 0. 
        /// </summary>
        /// <param name="Expression"></param>
        /// <param name="ResultValue"></param>
        /// <returns></returns>
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(Object Expression, string cultureInfo)
        {
            // TryParse sets this to 0 on failure, which is the value returned when no later branch
            // matches.
            double ResultValue;
            // NumberStyles.Any accepts group separators, currency symbols, exponents and
            // parentheses under the given culture. Under en-US, "1,000" parses to 1000 and "15e-5"
            // to 0.00015. An unknown culture name throws CultureNotFoundException.
            bool result = double.TryParse(Convert.ToString(Expression),
                System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out ResultValue);
            //Globalization issue
            if (result == false)
            {
                // Null also reaches here, because Convert.ToString of a null object gives an empty
                // string. Empty or null is treated as a valid 0.
                if (Convert.ToString(Expression) == "")
                {
                    ResultValue = 0;
                    result = true;
                }
                //amendatory for database convinience
                else if (Convert.ToString(Expression).IndexOf("OPEN", System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    var HighLimit = 1.0E+6;
                    ResultValue = 10 * HighLimit;
                    result = true;
                }
                else if (cultureInfo != "en-US")  //Only for cultureInfo != "en-US", for en-US culture, there is none or one comma comes
                                                                             //        from the DB entry, since englished culture has the correct patten pro origin DB entry.
                {
                    var NoGroupSeparator = "'";
                    var wrongSeparator = ",";
                    var properSeparator = ".";
                    string newStr = Convert.ToString(Expression).Replace(wrongSeparator, properSeparator).Replace(NoGroupSeparator, properSeparator);
                    double longerVal;
                    double.TryParse(newStr, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands,
                        System.Globalization.CultureInfo.InvariantCulture, out longerVal);
                    // A conversion that gives exactly 0 leaves the result false, with value 0 from
                    // the failed TryParse.
                    if (longerVal != 0)
                    {
                        ResultValue = longerVal;
                        result = true;
                    }
                }
            }

            // Item1 reports whether a value was obtained, and Item2 holds it. When Item1 is false,
            // Item2 is 0.
            return new Tuple<bool, double>(result, ResultValue);
        }
    }
}
