/*
 * Loads one output rail's part data from the database through the PrideDor context and builds the
 * rail's helper objects. The full constructor first copies values from an entry of the project's
 * rail list: either basic spec values or every saved dependency-property value. GetPartInfo then
 * reads the PartList row by the bare part name, and the Warning, IcParameter, InternalComponent
 * and SlopeCompSlope rows by that name plus a Buck or Boost suffix for Buck-Boost parts. The
 * helper objects are created afterwards, each given this instance. CheckOperatingModeForBuckBoost
 * later recomputes Mode, and when it flips, every helper and this class re-read their part info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using System.IO.Packaging;
using System.IO.Compression;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

using System.Xml.Serialization;

using System.Reflection;
using System.Windows.Markup;

using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Windows.Xps.Packaging;

using System.Windows.Controls.DataVisualization.Charting;

using GalroNia;


namespace GalroNia
{
    public partial class OutputRailData : Control
    {
        /// <summary>
        /// The f suffix makes the literal a float first, so the double holds the float's rounded
        /// value rather than the exact decimal written.
        /// </summary>
        private const double pi = 3.1415927f;

        /// <summary>
        /// k and Meg are decimal multipliers.
        /// </summary>
        private const int k = 1000;
        private const int Meg = 1000000;

        /// <summary>
        /// m is float-rounded like pi. u, na and p are built by repeated multiplication, giving
        /// about 1e-6, 1e-9 and 1e-12, and they carry that rounding error with them.
        /// </summary>
        private const double m = 0.001f;
        private const double u = m * m;
        private const double na = u * m;
        private const double p = na * m;

        
        #region Declaring variables
        /// <summary>
        /// These hold the raw database Freqmin and Freqmax values, unscaled. AbsMinFrequency and
        /// AbsMaxFrequency hold the same values times 1000.
        /// </summary>
        private double partFreqmin;
        private double partFreqmax;

        private string partType;
        private string partTopology;

        public double AbsMinFrequency;
        public double AbsMaxFrequency;
        private double AbsMaxVout;
        private double AbsMinVout;
        private bool supportsSynchronousSyncFet;
        private double switchingFreqNom;
        private bool partIsGeneric;
        
        
        private string IlimSelectionsString;
        private double IcAbsMaxIoutMax;
        private bool supportsDCRSensing;
        private double PhasesNum;

         /// <summary>
         /// When this is "InternalIlim", GetPartInfo copies Ilim from intComponents.
         /// </summary>
         private string VsenseMaxProgType;
        private string ControlType;


        private bool HasRLIM;
         private double RLIMCurrent;
         private double RLIMSetOffset;
         private double RLIMSetConstant;

         private string FixedAthString;

         private string SlopeSelectionsString;

         private string GmSelectionsString;

         private string RthSelectionsString;

        private bool hasExtvcc;

         private double LowToStdDCRIlimFactor;
         private double LowToStdDCRAthFactor;

        private bool IlimRangeDependsOnCurrentSensingConfigurationType;
        private bool FixedAthDependsOnCurrentSensingConfigurationType;  
        private bool SlopeCompSlopeDependsOnCurrentSensingConfigurationType;

        private bool HasNoKcGainForStdDCRSensing;
        private bool HasCombinedIlimPin;

        /// <summary>
        /// These two come from the InternalComponent row. GmOriginal and RothOriginal come from the
        /// IcParameter row.
        /// </summary>
        private double GmForIntComp;
        private double RothForIntComp;
        private double GmOriginal;
        private double RothOriginal;

        private bool CanDoUltraLowDCRSensing;
        private bool CanDoUltraLowRsenseSensing;

        
        private bool isVdrAdjustable;
        #endregion

        #region Declaring member objects
        public ConverterSpec ConvSpc;

        private Tuple<List<string>, List<string>> VsenseMaxSelectionListAll;
        private Tuple<List<string>, List<string>> FixedAthSelectionListAll;
        #endregion

       

        #region modeChange

        /// <summary>
        /// The helper objects stay null here. They are created only by the full constructor.
        /// </summary>
        public OutputRailData()
        { }

        /// <summary>
        /// Returns "" for any topology except Buck-Boost. For Buck-Boost with no Mode yet, it takes
        /// the largest of OutputVol1..OutputVol4, starting from 0, and compares it with NomVin. For
        /// example, NomVin 12 and outputs 5, 15, 0, 0 give 15 ≥ 12, so the result is "_Boost"; an
        /// exact tie also gives "_Boost". Once Mode is set, the result is "_" plus Mode.
        /// </summary>
        private string GetOperatingModeAppend(ConverterSpec convSpec,string partTopology)
        {
            double nomVin = convSpec.NomVin;
            double maxVout = 0;
            string modeAppend="";
            if (partTopology == "Buck-Boost")
            {
                

                if (Mode == null)
                {
                    
                    for (int i = 1; i <= 4; i++)
                    {
                        string addOn = i.ToString();
                        // Reflection needs ConverterSpec to have readable properties OutputVol1 to
                        // OutputVol4. A missing one makes GetProperty return null and the call
                        // throw.
                        double outputVoltage = Convert.ToDouble(typeof(ConverterSpec).GetProperty("OutputVol" + addOn).GetGetMethod().Invoke(convSpec, null));
                        if (outputVoltage > maxVout)
                            maxVout = outputVoltage;
                    }
                   

                    
                    if (maxVout < nomVin)
                        modeAppend = "_Buck";
                    else
                        modeAppend = "_Boost";
                }
                else
                {
                    modeAppend = "_" + Mode;
                }

            }
            return modeAppend;


        }
        #endregion


        #region -----------------------------------------------Get Part INFO from Database------------------------------------------
        /// <summary>
        /// Gets one output rail's part info from the DB. This gets called for each part.
        /// </summary>
        public void GetPartInfo(ConverterSpec convSpec)
        {
            string _selectedPart = convSpec.PartName;
            PrideDor entities = new PrideDor();
            // First throws if no PartList row matches the name.
            PartList partSelected = GetPartList(entities, _selectedPart).First();

            #region Read from PartList table
            // Freqmin and Freqmax must have values, because reading .Value of an empty nullable
            // throws. The Convert calls below instead turn a null into 0.
            partFreqmin = partSelected.Freqmin.Value;
            partFreqmax = partSelected.Freqmax.Value;
            partType = partSelected.Type;
            partTopology = partSelected.Topology;

            AbsMinFrequency = Convert.ToDouble(partSelected.Freqmin) * 1000;//*1000 here only because values in the database are in kHz
            AbsMaxFrequency = Convert.ToDouble(partSelected.Freqmax) * 1000;
            AbsMaxVout = Convert.ToDouble(partSelected.Vomax);
            AbsMinVout = Convert.ToDouble(partSelected.Vomin);
            supportsSynchronousSyncFet = Convert.ToBoolean(partSelected.Synchronous);
            switchingFreqNom = Convert.ToDouble(partSelected.Freqnom);
            partIsGeneric = Convert.ToBoolean(partSelected.IsGeneric);

            
            IcAbsMaxIoutMax = Convert.ToDouble(partSelected.Imax);
            supportsDCRSensing = Convert.ToBoolean(partSelected.DCRSensing);

            PhasesNum = (double)partSelected.PhasesNum;
            hasExtvcc = Convert.ToBoolean(partSelected.Extvcc);
            
            // A missing dimension becomes 0 instead of leaving the previous value.
            if (partSelected.Length.HasValue)
                PartLength = (double)partSelected.Length;
            else
                PartLength = 0;

            if (partSelected.Width.HasValue)
                PartWidth = (double)partSelected.Width;
            else
                PartWidth = 0;

            if (partSelected.Height.HasValue)
                PartHeight = (double)partSelected.Height;
            else
                PartHeight = 0;
            #endregion


            

            #region Buck-Boost mode change
            string modeAppend=GetOperatingModeAppend(convSpec,partTopology);
            #endregion


            #region Waning Parameters
            // A Buck-Boost part named P running as buck is looked up as P_Buck in every table
            // below. PartList was read with the bare name.
            string selectedPart = _selectedPart + modeAppend;

            Warning warningSelected = GetWarningsParameters(entities, selectedPart).First();

            TonMin = Convert.ToDouble(warningSelected.TonMin);
            ToffMin = Convert.ToDouble(warningSelected.ToffMin);
            IlimMax = Convert.ToDouble(warningSelected.IlimMax);
            #endregion


            #region IcParameter
            IcParameter icParameterSelected = GetIcParameters(entities, selectedPart).First();
            IlimSelectionsString = icParameterSelected.IlimSelections;
            VsenseMaxProgType = icParameterSelected.VsenseMaxProgType;            
            HasCombinedIlimPin = Convert.ToBoolean(icParameterSelected.HasCombinedIlimPin);
            // In the constructor, this runs before this instance creates its own intComponents. So
            // the copy only happens on later calls, such as from UpdateInfoForModeChange.
            if (VsenseMaxProgType == "InternalIlim") {
                if (intComponents != null)
                    Ilim = intComponents.IntIlim;
                
            }
           
            ControlType = icParameterSelected.ControlType;

            HasRLIM = Convert.ToBoolean(icParameterSelected.HasRLIM);

            RLIMCurrent=Convert.ToDouble(icParameterSelected.RLIMCurrent);
            RLIMSetOffset =Convert.ToDouble(icParameterSelected.RLIMSetOffset);
            RLIMSetConstant = Convert.ToDouble(icParameterSelected.RLIMSetConstant);

            SlopeSelectionsString = icParameterSelected.SlopePinSelections;
            GmSelectionsString = icParameterSelected.GmSelections;
            RthSelectionsString = icParameterSelected.RthSelections;
            FixedAthString = icParameterSelected.FixedAth;

            LowToStdDCRIlimFactor = Convert.ToDouble(icParameterSelected.LowToStdDCRIlimFactor);
            LowToStdDCRAthFactor = Convert.ToDouble(icParameterSelected.LowToStdDCRAthFactor);

            IlimRangeDependsOnCurrentSensingConfigurationType = Convert.ToBoolean(icParameterSelected.IlimRangeDependsOnCurrentSensingConfigurationType);
            FixedAthDependsOnCurrentSensingConfigurationType = Convert.ToBoolean(icParameterSelected.FixedAthDependsOnCurrentSensingConfigurationType);

            HasNoKcGainForStdDCRSensing = Convert.ToBoolean(icParameterSelected.HasNoKcGainForStdDCRSensing);


            GmOriginal = Convert.ToDouble(icParameterSelected.Gm);
            RothOriginal = Convert.ToDouble(icParameterSelected.Roth);
            
            CanDoUltraLowDCRSensing = Convert.ToBoolean(icParameterSelected.CanDoUltraLowDCRSensing);
            CanDoUltraLowRsenseSensing = Convert.ToBoolean(icParameterSelected.CanDoUltraLowRsenseSensing);

            isVdrAdjustable = Convert.ToBoolean(icParameterSelected.IsVdrAdjustable);

            #endregion

            #region InternalComponents
            InternalComponent intComponentsSelected = GetInternalComponents(entities, selectedPart).First();
            GmForIntComp = Convert.ToDouble(intComponentsSelected.GmForIntComp);
            RothForIntComp = Convert.ToDouble(intComponentsSelected.RothForIntComp);
            #endregion

            #region Slopecomp Slope
            SlopeCompSlope slopeSelected = GetSlopeCompSlope(entities, selectedPart).First();
            SlopeCompSlopeDependsOnCurrentSensingConfigurationType = Convert.ToBoolean(slopeSelected.SlopeCompSlopeDependsOnCurrentSensingConfigurationType);
            #endregion


            // The context is disposed only after all five table lookups have finished.
            entities.Dispose();
        }

        #endregion


        #region -----------Load Output Rail Data-----------------------------
        /// <summary>
        /// Order matters: saved or basic values are copied first, then part data is read, then the
        /// helpers are built. The helpers are handed this instance and can read the values already
        /// set.
        /// </summary>
        public OutputRailData(List<OutputRailData> projectOutputRailDataList, ConverterSpec converterSpec, int OutputRailNum, string partName,
            DesignWindow dsnWindow,IcAbsMax icAbsMax, bool openedFromUserSavedFile, string savedFileName)
        {
            string partNameVer2 = partName;
	     // Only the first listed asymmetrical phase is used. Phases are counted across rails in
	     // list order. For example, rails with NPh 2 and 3 and phase 4 give running counts 1–2 on
	     // rail 1 and 3–5 on rail 2, so rail 2 matches. If the phase exceeds the total count,
	     // foundOutRailNum stays 0 and no rail matches.
	     if (dsnWindow.HasAsymmetricalPhases) {
                int asymmetricalPhase =GetAnyAsymmetricalPhases(dsnWindow.AsymmetricalPhasesString)[0];
                double OutRailNums = projectOutputRailDataList.Count();
                double runTotalPhCount = 0;
                int foundOutRailNum=0;
                
                for (int i = 1; i <= OutRailNums; i++) {
                    
                    double ph=projectOutputRailDataList[i-1].NPh;
                    for (int j = 1; j <= ph; j++) {
                        runTotalPhCount++;
                        if (runTotalPhCount == asymmetricalPhase)
                            foundOutRailNum=i;
                    }
                    
                    
                }
               
                if (OutputRailNum == foundOutRailNum)
                    partNameVer2 = partName + "_ASYM_PH_" + asymmetricalPhase.ToString();
            }
            
           


            // OutputRailNum is 1-based, hence the minus one.
            LoadOutputRailData(projectOutputRailDataList[OutputRailNum - 1], openedFromUserSavedFile);
            
            GetPartInfo(converterSpec); //information from Database
            // LoadBasicOutputRailData ran before GetPartInfo, while partFreqmin and partFreqmax
            // were still unset. This assignment puts the database limits in place. Rails from a
            // saved file keep their stored range.
            if (!openedFromUserSavedFile)
            {
                Freqmin = partFreqmin;
                Freqmax = partFreqmax;
            }

            //Member instances
            ConvSpc = converterSpec;
            PartTopology = partTopology;
            PartType = partType;

            // PartName and the helpers' PartName get the bare name, even when icPara and
            // intComponents were built from the _ASYM_PH_ variant.
            PartName = partName;
            
            icPara = new IcPara(partNameVer2, this, OutputRailNum);
            icPara.PartName = partName;

            intComponents = new IntComponents(partNameVer2, this);
            intComponents.PartName = partName;
            circuitPara = new CircuitPara(this);
            lossEstimateCtrl = new LossEstimateCtrl(this, dsnWindow,converterSpec,OutputRailNum,icAbsMax, openedFromUserSavedFile, savedFileName);//Note that LossEstimeCtrl has a pointer to OutputRailData 
            loopCompCtrl = new LoopCompCtrl(this, dsnWindow,icAbsMax);//This needs LossEstimateCtrl to be built first
            errorWarningsForDisplays = new ErrorWarningsForDisplays(this);
           
        }

        /// <summary>
        /// Splits on ';' and drops empty pieces, so "3;;7;" gives [3, 7]. Each piece must parse as
        /// a 16-bit integer or Convert throws. The caller reads element 0, so at least one entry is
        /// needed.
        /// </summary>
        int[] GetAnyAsymmetricalPhases(string asymmetricalPhasesString) {
            string[] split = { ";" };
            string[] asyPhases = asymmetricalPhasesString.Split(split, StringSplitOptions.RemoveEmptyEntries);
            int[] asyPhaseInt = new int[asyPhases.Count()];
            for (int i = 0; i < asyPhases.Length; i++) {
                asyPhaseInt[i] = Convert.ToInt16(asyPhases[i]);
            }
            return asyPhaseInt;
        }
        /// <summary>
        /// Chooses between a full reflective copy for rails from a saved file and a copy of only
        /// the core spec values.
        /// </summary>
        private void LoadOutputRailData(OutputRailData outRailData, bool openedFromUserSavedFile)
        {
            if (openedFromUserSavedFile)
                LoadSavedOutputRailDataToOutputRailData(outRailData);//this is called by above constructor which is used by DesignWindow_Loaded for saved outputrails.
            else
                LoadBasicOutputRailData(outRailData);//this is called by above constructor which is used by Nex/Previous page nav. This is ok to use for either new or loaded
            
        }


        /// <summary>
        /// Copies the core spec values. Math.Round uses banker's rounding by default, so 500.5 Hz
        /// becomes 500 and 501.5 becomes 502. The calculation point starts at nominal input voltage
        /// and full output current.
        /// </summary>
        private void LoadBasicOutputRailData(OutputRailData outRailData)
        {
            MinVin = outRailData.MinVin;
            NomVin = outRailData.NomVin;
            MaxVin = outRailData.MaxVin;

            Freqmin = partFreqmin;
            Freqmax = partFreqmax;
            
            NPh = outRailData.NPh;
            SwitchingFreq = Math.Round(outRailData.SwitchingFreq,0);
            SwitchingFreqDesired = SwitchingFreq;
            OutputVol = outRailData.OutputVol;
            OutputCur = outRailData.OutputCur;

            VinToCalc = NomVin;
            IoToCalc = OutputCur;
        }

        /// <summary>
        /// Finds every public static readonly field, strips "Property" from its name to get the
        /// matching CLR property, reads that property from outData and writes it onto this
        /// instance. Each property named this way must exist with a public getter, and with a
        /// setter when its value is non-null; otherwise the reflective call throws. Null values are
        /// skipped, so the target keeps its default.
        /// </summary>
        private void LoadSavedOutputRailDataToOutputRailData(OutputRailData outData)
        {
            var specificFields = typeof(OutputRailData).GetFields(BindingFlags.Static | BindingFlags.Public)
                                            .Where(x => x.IsInitOnly)
                                            .Select(x => x.Name);

            List<DependencyProperty> dps = new List<DependencyProperty>();



            foreach (string prop in specificFields)
            {
                string field = prop.ToString().Replace("Property", "");
                object prop_Val = typeof(OutputRailData).GetProperty(field).GetGetMethod().Invoke(outData, null);
                if (prop_Val != null)
                {
                    if (base.GetType().GetProperty(field) != null)
                        base.GetType().GetProperty(field).GetSetMethod().Invoke(this, new object[] { prop_Val });
                }
            }
        }
        #endregion

        public IcPara icPara;
        public List<IntComponents> intComponentsList = new List<IntComponents>();
        public IntComponents intComponents;

        public CircuitPara circuitPara;
        public LossEstimateCtrl lossEstimateCtrl;
        public LoopCompCtrl loopCompCtrl;
        public ErrorWarningsForDisplays errorWarningsForDisplays;

        /// <summary>
        /// For Buck and Boost parts, Mode simply mirrors the topology. Other topologies leave Mode
        /// and ModeChanged untouched.
        /// </summary>
        public void CheckOperatingModeForBuckBoost()
        {
            string modeCompareTemp;
            switch (PartTopology)
            {
                case "Buck":
                    ModeChanged = false;
                    Mode = PartTopology;
                    break;
                case "Boost":
                    ModeChanged = false;
                    Mode = PartTopology;
                    break;
                case "Buck-Boost":

                    // NomVin below OutputVol means boost; equal or higher means buck. For example,
                    // NomVin 5 and OutputVol 12 give "Boost".
                    if (NomVin < OutputVol)
                        modeCompareTemp = "Boost";
                    else
                        modeCompareTemp = "Buck";

                    // The first decision only sets Mode and is not counted as a change, so no
                    // reload happens.
                    if (Mode == null)
                    {
                        Mode = modeCompareTemp;
                        ModeChanged = false;
                    }
                    else
                    {
                        if (Mode != modeCompareTemp)
                        {
                            Mode = modeCompareTemp;
							ModeChanged = true;
                        }
                        else
                            ModeChanged = false;
                    }

                    


                    // Part data is re-read only when the mode actually flips, because the
                    // Buck-Boost tables are keyed by the mode suffix.
                    if (ModeChanged)
                    {
                        UpdateInfoForModeChange();
                    }


                    break;
            }

                   

        }

        /// <summary>
        /// Mode is already set when this runs, so GetPartInfo looks up the "_" plus Mode rows.
        /// Because intComponents is refreshed before GetPartInfo, an "InternalIlim" part picks up
        /// the new IntIlim. The helpers receive the bare PartName, not the asymmetrical-phase
        /// variant.
        /// </summary>
        public void UpdateInfoForModeChange()
        {
            icPara.GetPartInfo(PartName, this);
            intComponents.GetPartInfo(PartName, this);
            GetPartInfo(ConvSpc);
            circuitPara.GetPartInfo(PartName, this);

            lossEstimateCtrl.GetPartInfo(PartName, this);
            loopCompCtrl.GetPartInfo(PartName, this);

        }

    }
}
