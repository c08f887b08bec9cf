/*
 * Loads one part's IC data from a database context into the fields of a WPF control, then runs
 * buck or boost calculations for an output rail. GetPartInfo reads the part row, then the IC
 * parameter and internal component rows, keyed by the part name plus a "_Buck" or "_Boost" suffix
 * for buck-boost parts. UpdateCircuitPara first runs CheckOperatingModeForBuckBoost, which sets
 * Mode and ModeChanged on the shared outputRailData, and then branches on topology and that mode.
 * Only the constructor that takes an OutputRailData sets outputRailData, and the update and mode
 * methods read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroNia
{
    public partial class CircuitPara : System.Windows.Controls.Control
    {
        #region basic numbers

        const double pi = (float)Math.PI;

        /// <summary>
        /// Engineering multipliers, so a value reads as written: 10 * k is 10000 and 4.7 * u is
        /// 4.7e-6.
        /// </summary>
        const int k = 1000;

        const int Meg = 1000 * 1000;

        const double m = 1e-3f;

        const double u = 1e-6f;

        const double na = 1e-9f;

        const double p = 1e-12f;

        #endregion


        #region Read information of the part selected

        // IC specific information from part table

        string partType;

        /// <summary>
        /// Taken from the part table's Imax, not from the IC parameter row that supplies the fields
        /// below.
        /// </summary>
        double IcAbsMaxIoutMax;

        double constant;

        /// <summary>
        /// Kept as the raw column text; nothing in this code parses it.
        /// </summary>
        string VRNGBoundClampPairsString;

        string VsenseMaxProgType;

        string ControlType;

        bool CanDoUltraLowDCRSensing;

        bool CanDoUltraLowRsenseSensing;

        string FreqSetType;

        double FreqSetConstant;

        double FreqSetConstant2;

        double FreqSetOffset;

        double FreqSetExponent;

        bool HasInterFreqSet;

        double IntFreqSetR;

        double VionConstant;

        double VvonClampLow;

        double VvonClampHigh;

        bool HasInterVvonFixed;

        string IntVvon;

        double IntVcc;

        double Vdrive;

        double IntFs;

        double IntIfset;

        string DividerSelectionsString;

        bool dcrSensingNetworkHasCdcr2;

        bool HasRLIM;

        double RLIMCurrent;

        double RLIMSetOffset;

        double RLIMSetConstant;

        double VsenseMaxLimit;

        string VsenseMaxVsDutyConstantsString;

        double Iq;

        double BuckBoostThresholdConstant;

        int BuckBoostThresholdType;

        OutputRailData outputRailData;

        string ControlTypeForBuck;   // control type for IC with buck and boost modes

        string ControlTypeForBoost;  // control type for IC with buck and boost modes

        /// <summary>
        /// Set only for Buck-Boost parts; for other topologies GetPartInfo leaves these holding
        /// whatever they held before.
        /// </summary>
        double IntIlimForBuck;

        double IntIlimForBoost;

        // operating mode append is used to embed operating mode info into Icparameter 
        string GetOperatingModeAppend(OutputRailData outData)
        {
            // The suffix is chosen by comparing voltages: with 12 V in and 5 V out it returns
            // "_Buck", and with 5 V in and 5 V out it returns "_Boost" because vout < vin is
            // false. Buck and Boost parts get an empty suffix.
            string topology = outData.PartTopology;    //"Buck", "Boost", "Buck-Boost"
            double vin = outData.NomVin;
            double vout = outData.OutputVol;
            string outputMode = "";
            if (topology == "Buck-Boost")
            {
                if (vout < vin)
                    outputMode = "_Buck";
                else
                    outputMode = "_Boost";
            }
            return outputMode;
        }

        // called when the part name selected changes or the output name changes--calls the following query methods
        public void GetPartInfo(string partName, OutputRailData outData)
        {
            // The context is disposed only at the end of the method. First() throws
            // InvalidOperationException when a query finds no row, and that exception leaves the
            // method before Dispose runs.
            PrideDor ltEntity = new PrideDor();

            // The part row is looked up by outData.PartName, while the IC rows below use the
            // partName argument.
            PartList part = GetPartList(ltEntity, outData.PartName).First();

            partType = part.Type;

            IcAbsMaxIoutMax = Convert.ToDouble((object)part.Imax);

            string outputMode = GetOperatingModeAppend(outData);

            // For example, part "X" in a buck-boost rail running 12 V to 5 V is looked up as
            // "X_Buck".
            string modifiedPartName = partName + outputMode;

            IcParameter IcPara = GetIcParameters(ltEntity, modifiedPartName).First();

            // Casting to object routes each value through Convert's object overloads. These turn a
            // null column into 0 or false.
            constant = Convert.ToDouble((object)IcPara.VRNGToVsenseMaxConstant);

            VRNGBoundClampPairsString = IcPara.VRNGBoundClampPairs;

            VsenseMaxProgType = IcPara.VsenseMaxProgType;

            ControlType = IcPara.ControlType;

            CanDoUltraLowDCRSensing = Convert.ToBoolean((object)IcPara.CanDoUltraLowDCRSensing);

            CanDoUltraLowRsenseSensing = Convert.ToBoolean((object)IcPara.CanDoUltraLowRsenseSensing);
          
            FreqSetType = Convert.ToString(IcPara.FreqSetType);

            FreqSetConstant = Convert.ToDouble((object)IcPara.FreqSetConstant);

            FreqSetExponent = Convert.ToDouble((object)IcPara.FreqSetExponent);

            FreqSetOffset = Convert.ToDouble((object)IcPara.FreqSetOffset);

            HasInterFreqSet = Convert.ToBoolean((object)IcPara.HasInterFreqSetR);

            VionConstant = Convert.ToDouble((object)IcPara.VionConstant);

            VvonClampLow = Convert.ToDouble((object)IcPara.VvonClampLow);

            VvonClampHigh = Convert.ToDouble((object)IcPara.VvonClampHigh);

            HasInterVvonFixed = Convert.ToBoolean((object)IcPara.HasInterVvonFixed);

            IntVcc = Convert.ToDouble((object)IcPara.Intvcc);

            Vdrive = Convert.ToDouble((object)IcPara.Vdr);

            DividerSelectionsString = IcPara.DividerGainSelections;

            dcrSensingNetworkHasCdcr2 = Convert.ToBoolean((object)IcPara.DCRSensingNetworkHasCdcr2);

            HasRLIM = Convert.ToBoolean((object)IcPara.HasRLIM);

            RLIMCurrent = Convert.ToDouble((object)IcPara.RLIMCurrent);

            RLIMSetOffset = Convert.ToDouble((object)IcPara.RLIMSetOffset);

            RLIMSetConstant = Convert.ToDouble((object)IcPara.RLIMSetConstant);

            VsenseMaxLimit = Convert.ToDouble((object)IcPara.VsenseMaxLimit);

            VsenseMaxVsDutyConstantsString = IcPara.VsenseMaxVsDutyConstants;

            Iq = Convert.ToDouble((object)IcPara.Iq);

            BuckBoostThresholdConstant = Convert.ToDouble((object)IcPara.BuckBoostThresholdConstant);

            // Converted through Int16, so a stored value outside the Int16 range throws
            // OverflowException before it is widened to int.
            BuckBoostThresholdType = Convert.ToInt16((object)IcPara.BuckBoostThresholdType);

            // Keyed by the same suffixed name, so internal values follow the operating mode chosen
            // above.
            InternalComponent IntComp = GetIntComp(ltEntity, modifiedPartName).First();

            IntFreqSetR = Convert.ToDouble((object)IntComp.IntFreqSetR);

            IntVvon = Convert.ToString(IntComp.IntVvon);

            IntFs = Convert.ToDouble((object)IntComp.IntFs);

            IntIfset = Convert.ToDouble((object)IntComp.IntIfset);

            // Both the "_Buck" and "_Boost" rows are read whatever the current mode. This keeps
            // both control types and current limits on hand when the mode switches.
            if (outData.PartTopology.ToString() == "Buck-Boost")
            {
                IcParameter IcParaForBuck = GetIcParameters(ltEntity, partName + "_Buck").First();

                ControlTypeForBuck = IcParaForBuck.ControlType;

                IcParameter IcParaForBoost = GetIcParameters(ltEntity, partName + "_Boost").First();

                ControlTypeForBoost = IcParaForBoost.ControlType;

                InternalComponent IntCompForBuck = GetIntComp(ltEntity, partName + "_Buck").First();

                IntIlimForBuck = Convert.ToDouble((object)IntCompForBuck.IntIlim);

                InternalComponent IntCompForBoost = GetIntComp(ltEntity, partName + "_Boost").First();

                IntIlimForBoost = Convert.ToDouble((object)IntCompForBoost.IntIlim);
            }

            ltEntity.Dispose();
        }

        #endregion


        #region Calculation of circuit parameters

        // collection of functions for design curves calculation
        DesignCurvesFunc designCurvesFunc = new DesignCurvesFunc();

        // constructor, no argument
        public CircuitPara()
        {

        }

        /// <summary>
        /// Loads the part data at once. The parameterless constructor leaves outputRailData null.
        /// </summary>
        public CircuitPara(OutputRailData outputData)
        {
            outputRailData = outputData;
            GetPartInfo(outputRailData.icPara.PartName, outputData);
        }

        /// <summary>
        /// Buck and Boost parts set Mode to the topology name and never flag a change. Buck-Boost
        /// parts derive Mode from the rail's voltages, and other topology strings change nothing.
        /// </summary>
        public void CheckOperatingModeForBuckBoost(string PartTopology)
        {
            switch (PartTopology)
            {
                case "Buck":
                    outputRailData.ModeChanged = false;
                    outputRailData.Mode = PartTopology;
                    break;
                case "Boost":
                    outputRailData.ModeChanged = false;
                    outputRailData.Mode = PartTopology;
                    break;
                case "Buck-Boost":
                    string actualOperationMode;
                    // A rail whose input equals its output is treated as Boost here, like the
                    // "_Boost" parameter rows read at equality.
                    if (outputRailData.NomVin <= outputRailData.OutputVol)
                        actualOperationMode = "Boost";
                    else
                        actualOperationMode = "Buck";
                    // A null Mode is the first evaluation, so Mode is set without flagging a
                    // change or refreshing rail info.
                    if (outputRailData.Mode == null)
                    {
                        outputRailData.Mode = actualOperationMode; // Initialize operation mode
                        outputRailData.ModeChanged = false;
                    }
                    else
                    {
                        // Example: Mode is "Buck" and NomVin falls from 12 V to 5 V with a 5 V
                        // output. The mode becomes "Boost", ModeChanged is true, and
                        // UpdateInfoForModeChange runs.
                        if (outputRailData.Mode != actualOperationMode)
                        {
                            outputRailData.Mode = actualOperationMode;
                            outputRailData.ModeChanged = true;
                        }
                        else
                            outputRailData.ModeChanged = false;
                    }

                    if (outputRailData.ModeChanged)
                        outputRailData.UpdateInfoForModeChange();
                    break;
                default:
                    break;
            }

        }

        //called when the output voltage, nominal vin or part name changes--and updates the outputs
        public void UpdateCircuitPara(string PartTopology, List<OutputRailData> outputRailDataList)
        {
            // Must run before the switch, because the Buck-Boost branch reads the Mode this call
            // sets.
            CheckOperatingModeForBuckBoost(PartTopology);
            switch (PartTopology)
            {
                case "Buck":
                    UpdateCalculatedValuesForBuck(outputRailDataList);
                    break;
                case "Boost":
                    UpdateCalculatedValuesForBoost(outputRailDataList);
                    break;
                case "Buck-Boost":
                    // Buck-Boost parts reuse the single-topology calculations, picked by the mode
                    // just derived from NomVin and OutputVol.
                    if (outputRailData.Mode == "Buck")
                        UpdateCalculatedValuesForBuck(outputRailDataList);
                    else if (outputRailData.Mode == "Boost")
                        UpdateCalculatedValuesForBoost(outputRailDataList);
                    break;
                // An unknown topology string runs no calculation.
                default:
                    break;
            }

        }
        #endregion
    }
}
