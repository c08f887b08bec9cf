/*
 * Loads the internal component values of one power stage part from the InternalComponents table in
 * a PrideDor database, and holds them as plain properties for the rest of the program to read. The
 * constructor runs GetPartInfo. GetPartInfo picks a row-name suffix with GetOperatingModeAppend,
 * fetches the row through GetIntComp, and copies each InternalComponent property onto the property
 * of this class with the same name, using reflection. During the copy, names containing OnTop or
 * Top are mapped to ControlStage1 and names containing Bot to SyncStage1. For Buck-Boost parts, a
 * second and third pass then fill the Stage1 FET values from the "_Buck" row and the Stage2 FET
 * values from the "_Boost" row. Any property that no source column fills keeps its default of 0,
 * false or null.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;

namespace GalroNia
{
    public class IntComponents
    {
        /// <summary>
        /// Filled only by the reflective copy, from the PartName column of the row first loaded.
        /// For a Buck-Boost part this is the suffixed name, such as a name ending in "_Buck", and
        /// not the bare name passed to the constructor.
        /// </summary>
        private string _partName;

        /// <summary>
        /// Input capacitor values. Like every field below, each one is written only by a same-named
        /// InternalComponent column, or later by a caller through its setter.
        /// </summary>
        private double _IntInputC;
        private double _IntInputESL;
        private double _IntInputESR;
        private double _IntInputCNum;

        /// <summary>
        /// Inductor values, copied straight from the matching columns of the first row loaded.
        /// </summary>
        private double _IntLo;
        private double _IntDCR;

        /// <summary>
        /// Output capacitor values. They come from the mode-specific row, so a Buck-Boost part gets
        /// the output values of the "_Buck" or "_Boost" row, depending on GetOperatingModeAppend.
        /// </summary>
        private double _IntOutputC;
        private double _IntOutputESR;
        private double _IntOutputESL;
        private double _IntOutputCNum;

        /// <summary>
        /// Voltage feedback network values. The reflective copy matches these only by exact name,
        /// because none of these names contain Top or Bot.
        /// </summary>
        private double _IntFBRup;
        /// <summary>
        /// The only bool field. It stays false unless the loaded row has a non-null column with the
        /// same name.
        /// </summary>
        private bool _CanFloatIntFBRup;
        private double _IntFBCup;
        private double _IntFBRbot;
        private double _IntFBCbot;

        /// <summary>
        /// Current-sense values. They are copied only in the first pass, so for Buck-Boost parts
        /// they always come from the row chosen by the operating mode.
        /// </summary>
        private double _IntSenseC;
        private double _IntSenseRs;
        private double _IntSenseRp;
        private double _IntSenseRsDC;
        private double _IntSenseCDC;
        private double _IntIlim;
        private double _IntVRNG;
        private double _IntCurrentSenseR;
        private double _CurrentSensingType;
        private double _UltraLowDCRSensingInternalRx;
        private double _UltraLowDCRSensingInternalCx;
        private double _GmForIntComp;
        private double _RothForIntComp;

        /// <summary>
        /// Thermal values, filled by exact-name match in the first pass.
        /// </summary>
        private double _IntCthp;
        private double _IntCth;
        private double _IntRth;

        /// <summary>
        /// Switching frequency settings. _IntVvon is the one string field in this group.
        /// </summary>
        private double _IntFs;
        private double _IntFreqSetR;

        private string _IntVvon;
        private double _IntFsetR;

        /// <summary>
        /// Stage1 control FET values. They are reached by renaming source properties that contain
        /// OnTop or Top. For Buck-Boost parts they are overwritten by the "_Buck" row, whichever
        /// mode was chosen.
        /// </summary>
        private double _RdsControlStage1;
        private double _QgControlStage1;
        private double _QgsControlStage1;
        private double _QgdControlStage1;
        private double _CossControlStage1;
        private double _RdsOn2ControlStage1;
        private double _Qg2ControlStage1;
        private double _VmillerControlStage1;
        private double _VthControlStage1;
        private double _RgateControlStage1;
        private double _NumOfControlStage1Fets;
        private double _VdiodeControlStage1Fets;

        /// <summary>
        /// Stage1 sync FET values, reached by renaming source properties that contain Bot to
        /// SyncStage1.
        /// </summary>
        private double _RdsSyncStage1;
        private double _QgSyncStage1;
        private double _CossSyncStage1;
        private double _Rds2SyncStage1;
        private double _Qg2SyncStage1;
        private double _RgateSyncStage1;
        private double _NumOfSyncStage1Fets;
        private double _VdiodeSyncStage1Fets;
        private double _QgdSyncStage1;
        private double _QgsSyncStage1;
        private double _VthSyncStage1;
        private double _VmillerSyncStage1;

        /// <summary>
        /// Stage2 control FET values. Only the Buck-Boost third pass writes them, from the "_Boost"
        /// row. For every other topology they stay 0.
        /// </summary>
        private double _RdsControlStage2;
        private double _QgControlStage2;
        private double _QgsControlStage2;
        private double _QgdControlStage2;
        private double _CossControlStage2;
        private double _RdsOn2ControlStage2;
        private double _Qg2ControlStage2;
        private double _VmillerControlStage2;
        private double _VthControlStage2;
        private double _RgateControlStage2;
        private double _NumOfControlStage2Fets;
        private double _VdiodeControlStage2Fets;

        /// <summary>
        /// Stage2 sync FET values. Like the Stage2 control values, only the "_Boost" row of a
        /// Buck-Boost part fills them.
        /// </summary>
        private double _RdsSyncStage2;
        private double _QgSyncStage2;
        private double _CossSyncStage2;
        private double _Rds2SyncStage2;
        private double _Qg2SyncStage2;
        private double _RgateSyncStage2;
        private double _NumOfSyncStage2Fets;
        private double _VdiodeSyncStage2Fets;
        private double _QgdSyncStage2;
        private double _QgsSyncStage2;
        private double _VthSyncStage2;
        private double _VmillerSyncStage2;

        //Internal Components

        public string PartName
        {
            // The getter and setter of every property here only read and write the backing field.
            // There is no validation or change notification, so values from the reflective copy
            // and from later callers are stored unchanged.
            get { return _partName; }
            set
            {
                // GetPartInfo reaches these setters through GetSetMethod, so each property that a
                // database column should fill needs a public setter.
                _partName = value;
            }
        }

        //Input

        public double IntInputC
        {
            get { return _IntInputC; }
            set
            {
                // A value of zero here can mean the loaded row held zero, or that it had no
                // non-null column named IntInputC.
                _IntInputC = value;
            }
        }
        public double IntInputESL
        {
            get { return _IntInputESL; }
            set
            {
                _IntInputESL = value;
            }
        }
        public double IntInputESR
        {
            get { return _IntInputESR; }
            set
            {
                _IntInputESR = value;
            }
        }
        public double IntInputCNum
        {
            get { return _IntInputCNum; }
            set
            {
                _IntInputCNum = value;
            }
        }

        //Inductor

        public double IntLo
        {
            get { return _IntLo; }
            set
            {
                // Stored exactly as the database gives it. No unit conversion happens in this
                // class.
                _IntLo = value;
            }
        }
        public double IntDCR
        {
            get { return _IntDCR; }
            set
            {
                _IntDCR = value;
            }
        }

        //Output

        public double IntOutputC
        {
            get { return _IntOutputC; }
            set
            {
                _IntOutputC = value;
            }
        }
        public double IntOutputESR
        {
            get { return _IntOutputESR; }
            set
            {
                _IntOutputESR = value;
            }
        }
        public double IntOutputESL
        {
            get { return _IntOutputESL; }
            set
            {
                _IntOutputESL = value;
            }
        }
        public double IntOutputCNum
        {
            get { return _IntOutputCNum; }
            set
            {
                _IntOutputCNum = value;
            }
        }


        // Voltage Loop
        public double IntFBRup
        {
            get { return _IntFBRup; }
            set
            {
                _IntFBRup = value;
            }
        }

        /// <summary>
        /// A null database value leaves this false, because the reflective copy skips nulls instead
        /// of writing them.
        /// </summary>
        public bool CanFloatIntFBRup
        {
            get { return _CanFloatIntFBRup; }
            set
            {
                _CanFloatIntFBRup = value;
            }
        }
        public double IntFBCup
        {
            get { return _IntFBCup; }
            set
            {
                _IntFBCup = value;
            }
        }
        public double IntFBRbot
        {
            get { return _IntFBRbot; }
            set
            {
                _IntFBRbot = value;
            }
        }
        public double IntFBCbot
        {
            get { return _IntFBCbot; }
            set
            {
                _IntFBCbot = value;
            }
        }


        // Current Loop
        public double IntSenseC
        {
            get { return _IntSenseC; }
            set
            {
                _IntSenseC = value;
            }
        }
        public double IntSenseRs
        {
            get { return _IntSenseRs; }
            set
            {
                _IntSenseRs = value;
            }
        }
        public double IntSenseRp
        {
            get { return _IntSenseRp; }
            set
            {
                _IntSenseRp = value;
            }
        }

        /// <summary>
        /// A second set of sense values beside IntSenseRs and IntSenseC. Like them, it is filled
        /// only by an exact column-name match.
        /// </summary>
        public double IntSenseRsDC
        {
            get { return _IntSenseRsDC; }
            set
            {
                _IntSenseRsDC = value;
            }
        }
        public double IntSenseCDC
        {
            get { return _IntSenseCDC; }
            set
            {
                _IntSenseCDC = value;
            }
        }
        public double IntIlim
        {
            get { return _IntIlim; }
            set
            {
                _IntIlim = value;
            }
        }
        public double IntVRNG
        {
            get { return _IntVRNG; }
            set
            {
                _IntVRNG = value;
            }
        }
        public double IntCurrentSenseR
        {
            get { return _IntCurrentSenseR; }
            set
            {
                _IntCurrentSenseR = value;
            }
        }

        /// <summary>
        /// Held as a double, like the other values. The default of 0 remains if the row supplies
        /// nothing for it.
        /// </summary>
        public double CurrentSensingType
        {
            get { return _CurrentSensingType; }
            set
            {
                _CurrentSensingType = value;
            }
        }

        /// <summary>
        /// Filled only when the loaded row has a non-null column with exactly this name. Otherwise
        /// it remains 0.
        /// </summary>
        public double UltraLowDCRSensingInternalRx
        {
            get { return _UltraLowDCRSensingInternalRx; }
            set
            {
                _UltraLowDCRSensingInternalRx = value;
            }
        }

        public double UltraLowDCRSensingInternalCx
        {
            get { return _UltraLowDCRSensingInternalCx; }
            set
            {
                _UltraLowDCRSensingInternalCx = value;
            }
        }

        /// <summary>
        /// Copied in the first pass only, so the two extra Buck-Boost passes never change it.
        /// </summary>
        public double GmForIntComp
        {
            get { return _GmForIntComp; }
            set
            {
                _GmForIntComp = value;
            }
        }

        public double RothForIntComp
        {
            get { return _RothForIntComp; }
            set
            {
                _RothForIntComp = value;
            }
        }

        // Thermal
        public double IntCthp
        {
            get { return _IntCthp; }
            set
            {
                _IntCthp = value;
            }
        }
        public double IntCth
        {
            get { return _IntCth; }
            set
            {
                _IntCth = value;
            }
        }
        public double IntRth
        {
            get { return _IntRth; }
            set
            {
                _IntRth = value;
            }
        }

        // Switching frequency
        public double IntFs
        {
            get { return _IntFs; }
            set
            {
                _IntFs = value;
            }
        }
        public double IntFreqSetR
        {
            get { return _IntFreqSetR; }
            set
            {
                _IntFreqSetR = value;
            }
        }
        /// <summary>
        /// Because the copy skips null values, this stays null when the row's column is null or
        /// missing.
        /// </summary>
        public string IntVvon
        {
            get { return _IntVvon; }
            set
            {
                _IntVvon = value;
            }
        }
        /// <summary>
        /// Distinct from IntFreqSetR. Each is matched only by its own exact column name.
        /// </summary>
        public double IntFsetR
        {
            get { return _IntFsetR; }
            set
            {
                _IntFsetR = value;
            }
        }

        // Control FET
        public double RdsControlStage1
        {
            get { return _RdsControlStage1; }
            set
            {
                _RdsControlStage1 = value;
            }
        }
        public double QgControlStage1
        {
            get { return _QgControlStage1; }
            set
            {
                _QgControlStage1 = value;
            }
        }
        public double QgsControlStage1
        {
            get { return _QgsControlStage1; }
            set
            {
                _QgsControlStage1 = value;
            }
        }
        public double QgdControlStage1
        {
            get { return _QgdControlStage1; }
            set
            {
                _QgdControlStage1 = value;
            }
        }
        public double CossControlStage1
        {
            get { return _CossControlStage1; }
            set
            {
                _CossControlStage1 = value;
            }
        }
        /// <summary>
        /// A source property whose name contains Top but not OnTop keeps everything before "Top"
        /// and has only that part replaced. For example, a name ending in "2Top" would map to a
        /// name ending in "2ControlStage1".
        /// </summary>
        public double RdsOn2ControlStage1
        {
            get { return _RdsOn2ControlStage1; }
            set
            {
                _RdsOn2ControlStage1 = value;
            }
        }
        public double Qg2ControlStage1
        {
            get { return _Qg2ControlStage1; }
            set
            {
                _Qg2ControlStage1 = value;
            }
        }
        public double VmillerControlStage1
        {
            get { return _VmillerControlStage1; }
            set
            {
                _VmillerControlStage1 = value;
            }
        }
        public double VthControlStage1
        {
            get { return _VthControlStage1; }
            set
            {
                _VthControlStage1 = value;
            }
        }
        public double RgateControlStage1
        {
            get { return _RgateControlStage1; }
            set
            {
                _RgateControlStage1 = value;
            }
        }
        /// <summary>
        /// A count held as a double. It is 0 if the row gives no value.
        /// </summary>
        public double NumOfControlStage1Fets
        {
            get { return _NumOfControlStage1Fets; }
            set
            {
                _NumOfControlStage1Fets = value;
            }
        }
        public double VdiodeControlStage1Fets
        {
            get { return _VdiodeControlStage1Fets; }
            set
            {
                _VdiodeControlStage1Fets = value;
            }
        }

        // Sync FET
        public double RdsSyncStage1
        {
            get { return _RdsSyncStage1; }
            set
            {
                _RdsSyncStage1 = value;
            }
        }
        public double QgSyncStage1
        {
            get { return _QgSyncStage1; }
            set
            {
                _QgSyncStage1 = value;
            }
        }
        public double CossSyncStage1
        {
            get { return _CossSyncStage1; }
            set
            {
                _CossSyncStage1 = value;
            }
        }
        public double Rds2SyncStage1
        {
            get { return _Rds2SyncStage1; }
            set
            {
                _Rds2SyncStage1 = value;
            }
        }
        public double Qg2SyncStage1
        {
            get { return _Qg2SyncStage1; }
            set
            {
                _Qg2SyncStage1 = value;
            }
        }
        public double RgateSyncStage1
        {
            get { return _RgateSyncStage1; }
            set
            {
                _RgateSyncStage1 = value;
            }
        }
        /// <summary>
        /// Receives its value in the first pass and, for Buck-Boost parts, again in the "_Buck"
        /// pass.
        /// </summary>
        public double NumOfSyncStage1Fets
        {
            get { return _NumOfSyncStage1Fets; }
            set
            {
                _NumOfSyncStage1Fets = value;
            }
        }
        public double VdiodeSyncStage1Fets
        {
            get { return _VdiodeSyncStage1Fets; }
            set
            {
                _VdiodeSyncStage1Fets = value;
            }
        }
        public double QgdSyncStage1
        {
            get { return _QgdSyncStage1; }
            set
            {
                _QgdSyncStage1 = value;
            }
        }
        public double QgsSyncStage1
        {
            get { return _QgsSyncStage1; }
            set
            {
                _QgsSyncStage1 = value;
            }
        }
        public double VthSyncStage1
        {
            get { return _VthSyncStage1; }
            set
            {
                _VthSyncStage1 = value;
            }
        }
        public double VmillerSyncStage1
        {
            get { return _VmillerSyncStage1; }
            set
            {
                _VmillerSyncStage1 = value;
            }
        }




        // Control FET 2
        public double RdsControlStage2
        {
            get { return _RdsControlStage2; }
            set
            {
                _RdsControlStage2 = value;
            }
        }
        public double QgControlStage2
        {
            get { return _QgControlStage2; }
            set
            {
                _QgControlStage2 = value;
            }
        }
        public double QgsControlStage2
        {
            get { return _QgsControlStage2; }
            set
            {
                _QgsControlStage2 = value;
            }
        }
        public double QgdControlStage2
        {
            get { return _QgdControlStage2; }
            set
            {
                _QgdControlStage2 = value;
            }
        }
        public double CossControlStage2
        {
            get { return _CossControlStage2; }
            set
            {
                _CossControlStage2 = value;
            }
        }
        public double RdsOn2ControlStage2
        {
            get { return _RdsOn2ControlStage2; }
            set
            {
                _RdsOn2ControlStage2 = value;
            }
        }
        public double Qg2ControlStage2
        {
            get { return _Qg2ControlStage2; }
            set
            {
                _Qg2ControlStage2 = value;
            }
        }
        public double VmillerControlStage2
        {
            get { return _VmillerControlStage2; }
            set
            {
                _VmillerControlStage2 = value;
            }
        }
        public double VthControlStage2
        {
            get { return _VthControlStage2; }
            set
            {
                _VthControlStage2 = value;
            }
        }
        public double RgateControlStage2
        {
            get { return _RgateControlStage2; }
            set
            {
                _RgateControlStage2 = value;
            }
        }
        /// <summary>
        /// Written only by the Buck-Boost "_Boost" pass, through the rename of Top or OnTop to
        /// ControlStage2.
        /// </summary>
        public double NumOfControlStage2Fets
        {
            get { return _NumOfControlStage2Fets; }
            set
            {
                _NumOfControlStage2Fets = value;
            }
        }
        public double VdiodeControlStage2Fets
        {
            get { return _VdiodeControlStage2Fets; }
            set
            {
                _VdiodeControlStage2Fets = value;
            }
        }

        // Sync FET 2
        public double RdsSyncStage2
        {
            get { return _RdsSyncStage2; }
            set
            {
                _RdsSyncStage2 = value;
            }
        }
        public double QgSyncStage2
        {
            get { return _QgSyncStage2; }
            set
            {
                _QgSyncStage2 = value;
            }
        }
        public double CossSyncStage2
        {
            get { return _CossSyncStage2; }
            set
            {
                _CossSyncStage2 = value;
            }
        }
        public double Rds2SyncStage2
        {
            get { return _Rds2SyncStage2; }
            set
            {
                _Rds2SyncStage2 = value;
            }
        }
        public double Qg2SyncStage2
        {
            get { return _Qg2SyncStage2; }
            set
            {
                _Qg2SyncStage2 = value;
            }
        }
        public double RgateSyncStage2
        {
            get { return _RgateSyncStage2; }
            set
            {
                _RgateSyncStage2 = value;
            }
        }
        public double NumOfSyncStage2Fets
        {
            get { return _NumOfSyncStage2Fets; }
            set
            {
                _NumOfSyncStage2Fets = value;
            }
        }
        /// <summary>
        /// Like all the Stage2 fields, this stays at its default of 0 unless the part's topology is
        /// "Buck-Boost".
        /// </summary>
        public double VdiodeSyncStage2Fets
        {
            get { return _VdiodeSyncStage2Fets; }
            set
            {
                _VdiodeSyncStage2Fets = value;
            }
        }
        public double QgdSyncStage2
        {
            get { return _QgdSyncStage2; }
            set
            {
                _QgdSyncStage2 = value;
            }
        }
        public double QgsSyncStage2
        {
            get { return _QgsSyncStage2; }
            set
            {
                _QgsSyncStage2 = value;
            }
        }
        public double VthSyncStage2
        {
            get { return _VthSyncStage2; }
            set
            {
                _VthSyncStage2 = value;
            }
        }
        public double VmillerSyncStage2
        {
            get { return _VmillerSyncStage2; }
            set
            {
                _VmillerSyncStage2 = value;
            }
        }




        /// <summary>
        /// Returns the suffix added to the part name when querying the table. Only the exact,
        /// case-sensitive topology "Buck-Boost" gets a suffix. Example: NomVin 12 and OutputVol 5
        /// give "_Buck", while OutputVol 12 or 20 give "_Boost", since equal voltages fall through
        /// to Boost. Any other topology returns "", so the bare part name is queried.
        /// </summary>
        private string GetOperatingModeAppend(OutputRailData outData)
        {
            string Topology = outData.PartTopology;
            double NomVin = outData.NomVin;
            double Vout = outData.OutputVol;
            string OperatingModeAppend = "";
            if (Topology == "Buck-Boost")
            {
                if (Vout < NomVin)
                    OperatingModeAppend = "_Buck";
                else
                    OperatingModeAppend = "_Boost";
            }
            return OperatingModeAppend;
        }

        public void GetPartInfo(string partName, OutputRailData outData)
        {
            // The suffix chooses which row fills every property in the first pass, including the
            // non-FET values.
            string OperatingModeAppend = GetOperatingModeAppend(outData);
            string partNameFull = partName + OperatingModeAppend;
            // Fetch initial part info from database
            PrideDor DB = new PrideDor();
            // First runs the query and takes the first matching row. If no row has this exact
            // name, it throws InvalidOperationException, and that exception leaves the
            // constructor.
            InternalComponent Ints = GetIntComp(DB, partNameFull).First();
            PropertyInfo[] properties = typeof(InternalComponent).GetProperties();
            // Walks every public property of InternalComponent. Any property name not found on
            // this class is skipped by the null check further down.
            for (int i = 0; i < properties.Count(); ++i)
            {
                string prop = properties[i].Name;
                string propCompared = prop;
                // OnTop is tested before Top because a name containing OnTop also contains Top.
                // For example, RdsOnTop becomes RdsControlStage1, while a plain Top replacement
                // would give RdsOnControlStage1, which no property here is named.
                if (prop.Contains("OnTop"))
                {
                    propCompared = prop.Replace("OnTop", "ControlStage1");
                }
                else if (prop.Contains("Top"))
                {
                    propCompared = prop.Replace("Top", "ControlStage1");
                }
                else if (prop.Contains("Bot"))
                {
                    // Replace changes every occurrence of "Bot" in the name, and a name containing
                    // both Top and Bot takes the Top branch.
                    propCompared = prop.Replace("Bot", "SyncStage1");
                }

                // Set part data

                // Get value of InternalComponent
                object FieldInternalComponent = typeof(InternalComponent).GetProperty(prop).GetGetMethod().Invoke(Ints, null);

                // Set value in local class. Internal component column MUST match with local class column definition exactly
                if (FieldInternalComponent != null && this.GetType().GetProperty(propCompared) != null)
                {
                    // The setter is invoked with the boxed database value as its single argument.
                    // The value type must be one the setter can accept.
                    object[] value = new object[] { FieldInternalComponent };
                    this.GetType().GetProperty(propCompared).GetSetMethod().Invoke(this, value);
                }
            }

            // Runs only for Buck-Boost parts, after the first pass. The later passes therefore
            // overwrite Stage1 FET values and add Stage2 values, while every non-FET value from
            // the first pass stays.
            if (OperatingModeAppend == "_Buck" || OperatingModeAppend == "_Boost")
            {
                // Loaded even when the first pass already used the "_Buck" row. This makes the
                // Stage1 FET values come from "_Buck" in both modes, so in Boost mode they replace
                // the values from the "_Boost" row.
                InternalComponent BuckInts = GetIntComp(DB, partName + "_Buck").First();
                PropertyInfo[] Bprops = typeof(InternalComponent).GetProperties();
                for (int i = 0; i < Bprops.Count(); ++i)
                {
                    string prop = Bprops[i].Name;
                    string propCompared = prop;
                    // Only FET-related names are copied in this pass, and the rename rules match
                    // the first pass. As a result, PartName and the loop, sense and thermal values
                    // keep the values from the mode row.
                    if (prop.Contains("OnTop") || prop.Contains("Top") || prop.Contains("Bot"))
                    {
                        if (prop.Contains("OnTop"))
                        {
                            propCompared = prop.Replace("OnTop", "ControlStage1");
                        }
                        else if (prop.Contains("Top"))
                        {
                            propCompared = prop.Replace("Top", "ControlStage1");
                        }
                        else if (prop.Contains("Bot"))
                        {
                            propCompared = prop.Replace("Bot", "SyncStage1");
                        }
                        var FieldInternalComponent = typeof(InternalComponent).GetProperty(prop).GetGetMethod().Invoke(BuckInts, null);
                        // As in the first pass, a null database value or a name with no match on
                        // this class leaves the current property untouched.
                        if (FieldInternalComponent != null && this.GetType().GetProperty(propCompared) != null)
                        {
                            object[] value = new object[] { FieldInternalComponent };
                            this.GetType().GetProperty(propCompared).GetSetMethod().Invoke(this, value);
                        }
                    }
                    else
                    {
                    }
                }
                // A second query on the same context. It also throws if no row named with the
                // "_Boost" suffix exists.
                InternalComponent BoostInts = GetIntComp(DB, partName + "_Boost").First();
                PropertyInfo[] BoostProps = typeof(InternalComponent).GetProperties();
                for (int i = 0; i < BoostProps.Count(); ++i)
                {
                    string prop = BoostProps[i].Name;
                    string propCompared = prop;
                    if (prop.Contains("OnTop") || prop.Contains("Top") || prop.Contains("Bot"))
                    {
                        if (prop.Contains("OnTop"))
                        {
                            // Same order rule as before, but the targets are ControlStage2 and
                            // SyncStage2, so the "_Boost" row fills only the Stage2 properties.
                            propCompared = prop.Replace("OnTop", "ControlStage2");
                        }
                        else if (prop.Contains("Top"))
                        {
                            propCompared = prop.Replace("Top", "ControlStage2");
                        }
                        else if (prop.Contains("Bot"))
                        {
                            propCompared = prop.Replace("Bot", "SyncStage2");
                        }
                        var FieldInternalComponent = typeof(InternalComponent).GetProperty(prop).GetGetMethod().Invoke(BoostInts, null);
                        if (FieldInternalComponent != null && this.GetType().GetProperty(propCompared) != null)
                        {
                            object[] value = new object[] { FieldInternalComponent };
                            this.GetType().GetProperty(propCompared).GetSetMethod().Invoke(this, value);
                        }
                    }
                    else
                    {
                    }
                }
            }
            // Disposed only after all three passes have run their queries, because each First call
            // needs the context to be open.
            DB.Dispose();
        }


        /// <summary>
        /// The object is fully populated by the time construction finishes. Any failure in the
        /// lookup, such as a missing row, surfaces as an exception from this constructor.
        /// </summary>
        public IntComponents(string partName, OutputRailData outData)
        {
            // Gets part data from database into local class
            GetPartInfo(partName, outData);
        }

        /// <summary>
        /// Builds a deferred query for rows whose PartName equals the given name exactly. Nothing
        /// is read until a caller enumerates it, for example by calling First. The caller owns the
        /// context and must keep it open until then.
        /// </summary>
        public IQueryable<InternalComponent> GetIntComp(PrideDor prideDor, string partName)
        {
            IQueryable<InternalComponent> query = (from Part in prideDor.InternalComponents
                                                   where Part.PartName == partName
                                                   select Part);
            return query;
        }
    }
}
