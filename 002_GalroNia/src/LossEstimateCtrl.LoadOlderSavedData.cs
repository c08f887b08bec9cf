/*
 * Copies the MOSFET, EXTVCC, inductor core loss and IC thermal values held in a ConverterSpec into
 * this control's working fields and bound properties, for specs that keep one set of fields per
 * output rail. A rail number from 1 to 4 picks the CH1 to CH4 set of ConverterSpec members. For
 * each MOSFET slot the values are first written into the matching MOSFET parameter holder, and
 * then the control's flat properties are filled by reading them back from that holder. Whether any
 * MOSFET data is copied depends on outputRailData, which must already be set before the call. The
 * IC thermal values are copied last, whatever the rail number or configuration.
 */
using System.Windows.Controls;
using System.Windows;
using System.Numerics;
using Microsoft.Win32;
using System.Windows.Controls.DataVisualization.Charting;
using MathNet.Numerics.LinearAlgebra;

namespace GalroNia
{
    public partial class LossEstimateCtrl : Control
    {
        #region Custom Methods
        /// <summary>
        /// Takes a spec and a rail number and fills four parameter holders: control and sync, stage
        /// 1 and stage 2. It also fills the matching Stage1/Stage2 properties and the EXTVCC and
        /// core-loss values. There is no validation. A rail number outside 1 to 4 matches no
        /// branch, so nothing changes except IcThetaJA and IcTa. For example, outputRailNum = 0
        /// leaves every MOSFET field, ExtvccVoltage, InductorCoreLoss and
        /// SavedMosfetDataHasBeenLoaded exactly as they were before the call. outputRailData is
        /// dereferenced first, so it must be assigned before this method runs.
        /// </summary>
        private void LoadAnySavedDataOlderFormats(ConverterSpec convSpec, int outputRailNum)
        {
            // Only rails without an intermediate MOSFET copy MOSFET data from the spec. When
            // HasInterMOSFET is true, the else branch at the end runs instead. It copies only
            // ExtvccVoltage and InductorCoreLoss and does not touch the control and sync holders
            // or their properties. In that case SavedMosfetDataHasBeenLoaded is also left
            // unchanged, so whatever value it had before the call remains.
            if (!outputRailData.icPara.HasInterMOSFET)
            {
                // Rail 1 reads every ConverterSpec member carrying the CH1 tag. The rail 2, 3 and
                // 4 blocks below repeat this one with CH2, CH3 and CH4, so a new MOSFET parameter
                // must be added in all four blocks. The mapping must also be added to both the
                // holder assignments and the property read-backs, or the four rails will drift
                // apart.
                if (outputRailNum == 1)
                {
                    //Load control fet data
                    controlMOSparaStage1.PartName = convSpec.TopFetCH1PartName;
                    // Stage 1 control values come from the spec's "Top" members
                    // (TopFetCH1PartName, RdsOnTopCH1 and so on). Stage 2 further down uses the
                    // "Control...Stage2" members instead, so the two stages have differently named
                    // source fields in the spec.
                    controlMOSparaStage1.NumOfControlFets = convSpec.NumOfCH1TopMosfets;
                    // The spec keeps three on-resistance values (RdsOn, RdsOn1, RdsOn2) alongside
                    // two gate voltages and two gate charges. They are copied one to one into
                    // Rdson, Rdson1, Rdson2, Vgs1, Vgs2, Qg and Qg2 with no conversion or scaling.
                    controlMOSparaStage1.Rdson = convSpec.RdsOnTopCH1;
                    controlMOSparaStage1.Rdson1 = convSpec.RdsOn1TopCH1;
                    controlMOSparaStage1.Vgs1 = convSpec.Vgs1TopCH1;
                    controlMOSparaStage1.Vgs2 = convSpec.Vgs2TopCH1;
                    controlMOSparaStage1.Qg = convSpec.QgTopCH1;
                    controlMOSparaStage1.Qgs = convSpec.QgsTopCH1;
                    controlMOSparaStage1.Qgd = convSpec.QgdTopCH1;
                    controlMOSparaStage1.Coss = convSpec.CossTopCH1;
                    controlMOSparaStage1.Rdson2 = convSpec.RdsOn2TopCH1;
                    controlMOSparaStage1.Qg2 = convSpec.Qg2TopCH1;
                    controlMOSparaStage1.Vmiller = convSpec.VmillerTopCH1;
                    controlMOSparaStage1.Vth = convSpec.VthTopCH1;
                    controlMOSparaStage1.Rg = convSpec.RgateTopCH1;
                    // Vendor and PartName are copied as they are, with no check for null or empty.
                    // Whatever the spec holds, including null, ends up both in the holder and in
                    // the matching property below.
                    controlMOSparaStage1.Vendor = convSpec.TopMosfetVendorCH1;
                    controlMOSparaStage1.Vdss = convSpec.VdssTopCH1;
                    controlMOSparaStage1.Vdiode = convSpec.VdiodeTopCH1;
                    // The package dimensions Length, Width and Height and the thermal impedance
                    // ThetaJX are copied here together with the electrical values. They are part
                    // of the same holder, so they travel with the rail's MOSFET selection.
                    controlMOSparaStage1.Length = convSpec.TopMosfetLengthCH1;
                    controlMOSparaStage1.Width = convSpec.TopMosfetWidthCH1;
                    controlMOSparaStage1.Height = convSpec.TopMosfetHeightCH1;
                    controlMOSparaStage1.ThetaJX = convSpec.TopFetThermalImpedanceCH1;

                    // The properties are filled from controlMOSparaStage1 and not directly from
                    // convSpec. This makes them mirror what the holder contains after the
                    // assignments above. The read-back must come after the holder is filled: moved
                    // earlier, it would publish the values left from the previous load instead of
                    // this rail's values.
                    ControlMosfetPartNameStage1 = controlMOSparaStage1.PartName;
                    NumOfControlMosfetsStage1 = controlMOSparaStage1.NumOfControlFets;
                    RdsControlStage1 = controlMOSparaStage1.Rdson;
                    RdsOn1ControlStage1 = controlMOSparaStage1.Rdson1;
                    Vgs1ControlStage1 = controlMOSparaStage1.Vgs1;
                    Vgs2ControlStage1 = controlMOSparaStage1.Vgs2;
                    QgControlStage1 = controlMOSparaStage1.Qg;
                    QgsControlStage1 = controlMOSparaStage1.Qgs;
                    QgdControlStage1 = controlMOSparaStage1.Qgd;
                    CossControlStage1 = controlMOSparaStage1.Coss;
                    RdsOn2ControlStage1 = controlMOSparaStage1.Rdson2;
                    Qg2ControlStage1 = controlMOSparaStage1.Qg2;
                    VmillerControlStage1 = controlMOSparaStage1.Vmiller;
                    VthControlStage1 = controlMOSparaStage1.Vth;
                    RgateControlStage1 = controlMOSparaStage1.Rg;
                    ControlMosfetVendorStage1 = controlMOSparaStage1.Vendor;
                    VdssControlStage1 = controlMOSparaStage1.Vdss;
                    VdiodeControlStage1 = controlMOSparaStage1.Vdiode;
                    LengthControlStage1 = controlMOSparaStage1.Length;
                    WidthControlStage1 = controlMOSparaStage1.Width;
                    HeightControlStage1 = controlMOSparaStage1.Height;
                    // This is the last stage 1 control property. After it, the holder and the flat
                    // Stage1 control properties agree field for field.
                    ControlFetThermalImpedanceStage1 = controlMOSparaStage1.ThetaJX;

                    //Load control fet data stage 2
                    controlMOSparaStage2.PartName = convSpec.ControlFetCH1PartNameStage2;
                    // Stage 2 control values come from the "...ControlCH1Stage2" members of the
                    // spec. Note the naming change from "Top" to "Control", and the Stage2 suffix
                    // placed after the channel tag.
                    controlMOSparaStage2.NumOfControlFets = convSpec.NumOfCH1ControlMosfetsStage2;
                    controlMOSparaStage2.Rdson = convSpec.RdsOnControlCH1Stage2;
                    controlMOSparaStage2.Rdson1 = convSpec.RdsOn1ControlCH1Stage2;
                    controlMOSparaStage2.Vgs1 = convSpec.Vgs1ControlCH1Stage2;
                    controlMOSparaStage2.Vgs2 = convSpec.Vgs2ControlCH1Stage2;
                    controlMOSparaStage2.Qg = convSpec.QgControlCH1Stage2;
                    controlMOSparaStage2.Qgs = convSpec.QgsControlCH1Stage2;
                    controlMOSparaStage2.Qgd = convSpec.QgdControlCH1Stage2;
                    controlMOSparaStage2.Coss = convSpec.CossControlCH1Stage2;
                    controlMOSparaStage2.Rdson2 = convSpec.RdsOn2ControlCH1Stage2;
                    controlMOSparaStage2.Qg2 = convSpec.Qg2ControlCH1Stage2;
                    controlMOSparaStage2.Vmiller = convSpec.VmillerControlCH1Stage2;
                    controlMOSparaStage2.Vth = convSpec.VthControlCH1Stage2;
                    controlMOSparaStage2.Rg = convSpec.RgateControlCH1Stage2;
                    controlMOSparaStage2.Vendor = convSpec.ControlMosfetVendorCH1Stage2;
                    controlMOSparaStage2.Vdss = convSpec.VdssControlCH1Stage2;
                    controlMOSparaStage2.Vdiode = convSpec.VdiodeControlCH1Stage2;
                    controlMOSparaStage2.Length = convSpec.ControlMosfetLengthCH1Stage2;
                    controlMOSparaStage2.Width = convSpec.ControlMosfetWidthCH1Stage2;
                    controlMOSparaStage2.Height = convSpec.ControlMosfetHeightCH1Stage2;
                    controlMOSparaStage2.ThetaJX = convSpec.ControlFetThermalImpedanceCH1Stage2;

                    // The same read-back pattern is used for stage 2. The Stage2 control
                    // properties are taken from controlMOSparaStage2 once it has been filled, so
                    // their order relative to the block above must be kept.
                    ControlMosfetPartNameStage2 = controlMOSparaStage2.PartName;
                    NumOfControlMosfetsStage2 = controlMOSparaStage2.NumOfControlFets;
                    RdsControlStage2 = controlMOSparaStage2.Rdson;
                    RdsOn1ControlStage2 = controlMOSparaStage2.Rdson1;
                    Vgs1ControlStage2 = controlMOSparaStage2.Vgs1;
                    Vgs2ControlStage2 = controlMOSparaStage2.Vgs2;
                    QgControlStage2 = controlMOSparaStage2.Qg;
                    QgsControlStage2 = controlMOSparaStage2.Qgs;
                    QgdControlStage2 = controlMOSparaStage2.Qgd;
                    CossControlStage2 = controlMOSparaStage2.Coss;
                    RdsOn2ControlStage2 = controlMOSparaStage2.Rdson2;
                    Qg2ControlStage2 = controlMOSparaStage2.Qg2;
                    VmillerControlStage2 = controlMOSparaStage2.Vmiller;
                    VthControlStage2 = controlMOSparaStage2.Vth;
                    RgateControlStage2 = controlMOSparaStage2.Rg;
                    ControlMosfetVendorStage2 = controlMOSparaStage2.Vendor;
                    VdssControlStage2 = controlMOSparaStage2.Vdss;
                    VdiodeControlStage2 = controlMOSparaStage2.Vdiode;
                    LengthControlStage2 = controlMOSparaStage2.Length;
                    WidthControlStage2 = controlMOSparaStage2.Width;
                    HeightControlStage2 = controlMOSparaStage2.Height;
                    ControlFetThermalImpedanceStage2 = controlMOSparaStage2.ThetaJX;

                    // The sync MOSFET blocks run only when the configuration type is not exactly
                    // 1.0. This is a direct double comparison against 1d. When the type equals 1,
                    // both sync holders and every Sync...Stage1/Stage2 property keep whatever
                    // values they held before the call. Those are not cleared or reset here. For
                    // example, type 0 or 2 loads sync data from the CH1 "Bot" and "Sync" members,
                    // while type 1 skips both sync stages.
                    if (outputRailData.SynchronousOrNonSynchronousConfigurationType != 1d)
                    {
                        //Load sync fet data
                        syncMOSparaStage1.PartName = convSpec.BotFetCH1PartName;
                        // Stage 1 sync values come from the spec's "Bot" members
                        // (BotFetCH1PartName, RdsBotCH1, VdiodeBotFetsCH1 and so on). The spec
                        // names these Rds, Rds1 and Rds2 rather than RdsOn, but they land in the
                        // same Rdson, Rdson1 and Rdson2 holder fields as the control values. The
                        // holder field for the device count is NumOfSyncFets rather than
                        // NumOfControlFets.
                        syncMOSparaStage1.NumOfSyncFets = convSpec.NumOfCH1BotMosfets;
                        syncMOSparaStage1.Rdson = convSpec.RdsBotCH1;
                        syncMOSparaStage1.Rdson1 = convSpec.Rds1BotCH1;
                        syncMOSparaStage1.Vgs1 = convSpec.Vgs1BotCH1;
                        syncMOSparaStage1.Vgs2 = convSpec.Vgs2BotCH1;
                        syncMOSparaStage1.Qg = convSpec.QgBotCH1;
                        syncMOSparaStage1.Rg = convSpec.RgateBotCH1;
                        syncMOSparaStage1.Vdiode = convSpec.VdiodeBotFetsCH1;
                        syncMOSparaStage1.Vendor = convSpec.BotMosfetVendorCH1;
                        syncMOSparaStage1.Vdss = convSpec.VdssBotCH1;
                        syncMOSparaStage1.Qgd = convSpec.QgdBotCH1;
                        syncMOSparaStage1.Coss = convSpec.CossBotCH1;
                        syncMOSparaStage1.Rdson2 = convSpec.Rds2BotCH1;
                        syncMOSparaStage1.Qg2 = convSpec.Qg2BotCH1;
                        syncMOSparaStage1.Qgs = convSpec.QgsBotCH1;
                        syncMOSparaStage1.Vmiller = convSpec.VmillerBotCH1;
                        syncMOSparaStage1.Vth = convSpec.VthBotCH1;
                        syncMOSparaStage1.Length = convSpec.BotMosfetLengthCH1;
                        syncMOSparaStage1.Width = convSpec.BotMosfetWidthCH1;
                        syncMOSparaStage1.Height = convSpec.BotMosfetHeightCH1;
                        syncMOSparaStage1.ThetaJX = convSpec.BotFetThermalImpedanceCH1;

                        // The stage 1 sync properties are filled from syncMOSparaStage1 after it
                        // is complete. Their names use Rds, Rds1 and Rds2 and VdiodeSyncFets, so a
                        // search for RdsOn will not find the sync-side properties.
                        SyncMosfetPartNameStage1 = syncMOSparaStage1.PartName;
                        NumOfSyncMosfetsStage1 = syncMOSparaStage1.NumOfSyncFets;
                        RdsSyncStage1 = syncMOSparaStage1.Rdson;
                        Rds1SyncStage1 = syncMOSparaStage1.Rdson1;
                        Vgs1SyncStage1 = syncMOSparaStage1.Vgs1;
                        Vgs2SyncStage1 = syncMOSparaStage1.Vgs2;
                        QgSyncStage1 = syncMOSparaStage1.Qg;
                        RgateSyncStage1 = syncMOSparaStage1.Rg;
                        VdiodeSyncFetsStage1 = syncMOSparaStage1.Vdiode;
                        SyncMosfetVendorStage1 = syncMOSparaStage1.Vendor;
                        VdssSyncStage1 = syncMOSparaStage1.Vdss;
                        QgdSyncStage1 = syncMOSparaStage1.Qgd;
                        CossSyncStage1 = syncMOSparaStage1.Coss;
                        Rds2SyncStage1 = syncMOSparaStage1.Rdson2;
                        Qg2SyncStage1 = syncMOSparaStage1.Qg2;
                        QgsSyncStage1 = syncMOSparaStage1.Qgs;
                        VmillerSyncStage1 = syncMOSparaStage1.Vmiller;
                        VthSyncStage1 = syncMOSparaStage1.Vth;
                        LengthSyncStage1 = syncMOSparaStage1.Length;
                        WidthSyncStage1 = syncMOSparaStage1.Width;
                        HeightSyncStage1 = syncMOSparaStage1.Height;
                        SyncFetThermalImpedanceStage1 = syncMOSparaStage1.ThetaJX;

                        //Load sync fet data stage 2
                        syncMOSparaStage2.PartName = convSpec.SyncFetCH1PartNameStage2;
                        // Stage 2 sync values come from the "...SyncCH1Stage2" members. This
                        // mirrors the switch from "Top" to "Control" on the control side.
                        syncMOSparaStage2.NumOfSyncFets = convSpec.NumOfCH1SyncMosfetsStage2;
                        syncMOSparaStage2.Rdson = convSpec.RdsSyncCH1Stage2;
                        syncMOSparaStage2.Rdson1 = convSpec.Rds1SyncCH1Stage2;
                        syncMOSparaStage2.Vgs1 = convSpec.Vgs1SyncCH1Stage2;
                        syncMOSparaStage2.Vgs2 = convSpec.Vgs2SyncCH1Stage2;
                        syncMOSparaStage2.Qg = convSpec.QgSyncCH1Stage2;
                        syncMOSparaStage2.Rg = convSpec.RgateSyncCH1Stage2;
                        syncMOSparaStage2.Vdiode = convSpec.VdiodeSyncFetsCH1Stage2;
                        syncMOSparaStage2.Vendor = convSpec.SyncMosfetVendorCH1Stage2;
                        syncMOSparaStage2.Vdss = convSpec.VdssSyncCH1Stage2;
                        syncMOSparaStage2.Qgd = convSpec.QgdSyncCH1Stage2;
                        syncMOSparaStage2.Coss = convSpec.CossSyncCH1Stage2;
                        syncMOSparaStage2.Rdson2 = convSpec.Rds2SyncCH1Stage2;
                        syncMOSparaStage2.Qg2 = convSpec.Qg2SyncCH1Stage2;
                        syncMOSparaStage2.Qgs = convSpec.QgsSyncCH1Stage2;
                        syncMOSparaStage2.Vmiller = convSpec.VmillerSyncCH1Stage2;
                        syncMOSparaStage2.Vth = convSpec.VthSyncCH1Stage2;
                        syncMOSparaStage2.Length = convSpec.SyncMosfetLengthCH1Stage2;
                        syncMOSparaStage2.Width = convSpec.SyncMosfetWidthCH1Stage2;
                        syncMOSparaStage2.Height = convSpec.SyncMosfetHeightCH1Stage2;
                        syncMOSparaStage2.ThetaJX = convSpec.SyncFetThermalImpedanceCH1Stage2;

                        // The Stage2 sync properties are read back from syncMOSparaStage2, in the
                        // same order as the holder assignments above. After this, every sync
                        // property agrees with its holder.
                        SyncMosfetPartNameStage2 = syncMOSparaStage2.PartName;
                        NumOfSyncMosfetsStage2 = syncMOSparaStage2.NumOfSyncFets;
                        RdsSyncStage2 = syncMOSparaStage2.Rdson;
                        Rds1SyncStage2 = syncMOSparaStage2.Rdson1;
                        Vgs1SyncStage2 = syncMOSparaStage2.Vgs1;
                        Vgs2SyncStage2 = syncMOSparaStage2.Vgs2;
                        QgSyncStage2 = syncMOSparaStage2.Qg;
                        RgateSyncStage2 = syncMOSparaStage2.Rg;
                        VdiodeSyncFetsStage2 = syncMOSparaStage2.Vdiode;
                        SyncMosfetVendorStage2 = syncMOSparaStage2.Vendor;
                        VdssSyncStage2 = syncMOSparaStage2.Vdss;
                        QgdSyncStage2 = syncMOSparaStage2.Qgd;
                        CossSyncStage2 = syncMOSparaStage2.Coss;
                        Rds2SyncStage2 = syncMOSparaStage2.Rdson2;
                        Qg2SyncStage2 = syncMOSparaStage2.Qg2;
                        QgsSyncStage2 = syncMOSparaStage2.Qgs;
                        VmillerSyncStage2 = syncMOSparaStage2.Vmiller;
                        VthSyncStage2 = syncMOSparaStage2.Vth;
                        LengthSyncStage2 = syncMOSparaStage2.Length;
                        WidthSyncStage2 = syncMOSparaStage2.Width;
                        HeightSyncStage2 = syncMOSparaStage2.Height;
                        SyncFetThermalImpedanceStage2 = syncMOSparaStage2.ThetaJX;
                    }

                    // The flag is set to true only inside the MOSFET-loading branches for rails 1
                    // to 4. It is set whether or not the sync blocks ran. It is never set to false
                    // in this method.
                    SavedMosfetDataHasBeenLoaded = true;
                    // EXTVCC voltage is a per-channel value. For rail 1 it comes from
                    // ExtvccVoltageCH1. It is copied in this branch and again in the
                    // intermediate-MOSFET branch below, so every rail from 1 to 4 receives it.
                    ExtvccVoltage = convSpec.ExtvccVoltageCH1;
                    // The inductor core loss is also taken per channel, from InductorCoreLossCH1
                    // here. It is assigned in both outer branches, so it tracks the chosen rail
                    // whether or not MOSFET data is copied.
                    InductorCoreLoss = convSpec.InductorCoreLossCH1;
                }
                else if (outputRailNum == 2)
                {
                    //Load control fet data
                    controlMOSparaStage1.PartName = convSpec.TopFetCH2PartName;
                    // Rail 2 repeats the rail 1 mapping with every CH1 source swapped for CH2. The
                    // control "Top" members feed stage 1 and the "Control...Stage2" members feed
                    // stage 2, into the same holders and properties. A rail 2 load therefore
                    // overwrites whatever an earlier rail 1 load put there.
                    controlMOSparaStage1.NumOfControlFets = convSpec.NumOfCH2TopMosfets;
                    controlMOSparaStage1.Rdson = convSpec.RdsOnTopCH2;
                    controlMOSparaStage1.Rdson1 = convSpec.RdsOn1TopCH2;
                    controlMOSparaStage1.Vgs1 = convSpec.Vgs1TopCH2;
                    controlMOSparaStage1.Vgs2 = convSpec.Vgs2TopCH2;
                    controlMOSparaStage1.Qg = convSpec.QgTopCH2;
                    controlMOSparaStage1.Qgs = convSpec.QgsTopCH2;
                    controlMOSparaStage1.Qgd = convSpec.QgdTopCH2;
                    controlMOSparaStage1.Coss = convSpec.CossTopCH2;
                    controlMOSparaStage1.Rdson2 = convSpec.RdsOn2TopCH2;
                    controlMOSparaStage1.Qg2 = convSpec.Qg2TopCH2;
                    controlMOSparaStage1.Vmiller = convSpec.VmillerTopCH2;
                    controlMOSparaStage1.Vth = convSpec.VthTopCH2;
                    controlMOSparaStage1.Rg = convSpec.RgateTopCH2;
                    controlMOSparaStage1.Vendor = convSpec.TopMosfetVendorCH2;
                    controlMOSparaStage1.Vdss = convSpec.VdssTopCH2;
                    controlMOSparaStage1.Vdiode = convSpec.VdiodeTopCH2;
                    controlMOSparaStage1.Length = convSpec.TopMosfetLengthCH2;
                    controlMOSparaStage1.Width = convSpec.TopMosfetWidthCH2;
                    controlMOSparaStage1.Height = convSpec.TopMosfetHeightCH2;
                    controlMOSparaStage1.ThetaJX = convSpec.TopFetThermalImpedanceCH2;

                    // The Stage1 control properties are read back from the holder filled above, so
                    // they show the CH2 values only after those assignments have run.
                    ControlMosfetPartNameStage1 = controlMOSparaStage1.PartName;
                    NumOfControlMosfetsStage1 = controlMOSparaStage1.NumOfControlFets;
                    RdsControlStage1 = controlMOSparaStage1.Rdson;
                    RdsOn1ControlStage1 = controlMOSparaStage1.Rdson1;
                    Vgs1ControlStage1 = controlMOSparaStage1.Vgs1;
                    Vgs2ControlStage1 = controlMOSparaStage1.Vgs2;
                    QgControlStage1 = controlMOSparaStage1.Qg;
                    QgsControlStage1 = controlMOSparaStage1.Qgs;
                    QgdControlStage1 = controlMOSparaStage1.Qgd;
                    CossControlStage1 = controlMOSparaStage1.Coss;
                    RdsOn2ControlStage1 = controlMOSparaStage1.Rdson2;
                    Qg2ControlStage1 = controlMOSparaStage1.Qg2;
                    VmillerControlStage1 = controlMOSparaStage1.Vmiller;
                    VthControlStage1 = controlMOSparaStage1.Vth;
                    RgateControlStage1 = controlMOSparaStage1.Rg;
                    ControlMosfetVendorStage1 = controlMOSparaStage1.Vendor;
                    VdssControlStage1 = controlMOSparaStage1.Vdss;
                    VdiodeControlStage1 = controlMOSparaStage1.Vdiode;
                    LengthControlStage1 = controlMOSparaStage1.Length;
                    WidthControlStage1 = controlMOSparaStage1.Width;
                    HeightControlStage1 = controlMOSparaStage1.Height;
                    ControlFetThermalImpedanceStage1 = controlMOSparaStage1.ThetaJX;

                    //Load control fet data stage 2
                    controlMOSparaStage2.PartName = convSpec.ControlFetCH2PartNameStage2;
                    // Stage 2 control data for rail 2 comes from the "...ControlCH2Stage2"
                    // members. It uses the same field order as the rail 1 block.
                    controlMOSparaStage2.NumOfControlFets = convSpec.NumOfCH2ControlMosfetsStage2;
                    controlMOSparaStage2.Rdson = convSpec.RdsOnControlCH2Stage2;
                    controlMOSparaStage2.Rdson1 = convSpec.RdsOn1ControlCH2Stage2;
                    controlMOSparaStage2.Vgs1 = convSpec.Vgs1ControlCH2Stage2;
                    controlMOSparaStage2.Vgs2 = convSpec.Vgs2ControlCH2Stage2;
                    controlMOSparaStage2.Qg = convSpec.QgControlCH2Stage2;
                    controlMOSparaStage2.Qgs = convSpec.QgsControlCH2Stage2;
                    controlMOSparaStage2.Qgd = convSpec.QgdControlCH2Stage2;
                    controlMOSparaStage2.Coss = convSpec.CossControlCH2Stage2;
                    controlMOSparaStage2.Rdson2 = convSpec.RdsOn2ControlCH2Stage2;
                    controlMOSparaStage2.Qg2 = convSpec.Qg2ControlCH2Stage2;
                    controlMOSparaStage2.Vmiller = convSpec.VmillerControlCH2Stage2;
                    controlMOSparaStage2.Vth = convSpec.VthControlCH2Stage2;
                    controlMOSparaStage2.Rg = convSpec.RgateControlCH2Stage2;
                    controlMOSparaStage2.Vendor = convSpec.ControlMosfetVendorCH2Stage2;
                    controlMOSparaStage2.Vdss = convSpec.VdssControlCH2Stage2;
                    controlMOSparaStage2.Vdiode = convSpec.VdiodeControlCH2Stage2;
                    controlMOSparaStage2.Length = convSpec.ControlMosfetLengthCH2Stage2;
                    controlMOSparaStage2.Width = convSpec.ControlMosfetWidthCH2Stage2;
                    controlMOSparaStage2.Height = convSpec.ControlMosfetHeightCH2Stage2;
                    controlMOSparaStage2.ThetaJX = convSpec.ControlFetThermalImpedanceCH2Stage2;

                    // The read-back of the rail 2 stage 2 control values. The properties are
                    // shared by every rail, so only the values of the rail loaded most recently
                    // remain.
                    ControlMosfetPartNameStage2 = controlMOSparaStage2.PartName;
                    NumOfControlMosfetsStage2 = controlMOSparaStage2.NumOfControlFets;
                    RdsControlStage2 = controlMOSparaStage2.Rdson;
                    RdsOn1ControlStage2 = controlMOSparaStage2.Rdson1;
                    Vgs1ControlStage2 = controlMOSparaStage2.Vgs1;
                    Vgs2ControlStage2 = controlMOSparaStage2.Vgs2;
                    QgControlStage2 = controlMOSparaStage2.Qg;
                    QgsControlStage2 = controlMOSparaStage2.Qgs;
                    QgdControlStage2 = controlMOSparaStage2.Qgd;
                    CossControlStage2 = controlMOSparaStage2.Coss;
                    RdsOn2ControlStage2 = controlMOSparaStage2.Rdson2;
                    Qg2ControlStage2 = controlMOSparaStage2.Qg2;
                    VmillerControlStage2 = controlMOSparaStage2.Vmiller;
                    VthControlStage2 = controlMOSparaStage2.Vth;
                    RgateControlStage2 = controlMOSparaStage2.Rg;
                    ControlMosfetVendorStage2 = controlMOSparaStage2.Vendor;
                    VdssControlStage2 = controlMOSparaStage2.Vdss;
                    VdiodeControlStage2 = controlMOSparaStage2.Vdiode;
                    LengthControlStage2 = controlMOSparaStage2.Length;
                    WidthControlStage2 = controlMOSparaStage2.Width;
                    HeightControlStage2 = controlMOSparaStage2.Height;
                    ControlFetThermalImpedanceStage2 = controlMOSparaStage2.ThetaJX;

                    // The same exact-equality test against 1.0 as for rail 1. A configuration type
                    // of 1 leaves the sync holders and properties holding their previous contents,
                    // which may be from another rail.
                    if (outputRailData.SynchronousOrNonSynchronousConfigurationType != 1d)
                    {
                        //Load sync fet data
                        syncMOSparaStage1.PartName = convSpec.BotFetCH2PartName;
                        // Stage 1 sync data for rail 2 comes from the "Bot...CH2" members,
                        // together with the device count NumOfCH2BotMosfets.
                        syncMOSparaStage1.NumOfSyncFets = convSpec.NumOfCH2BotMosfets;
                        syncMOSparaStage1.Rdson = convSpec.RdsBotCH2;
                        syncMOSparaStage1.Rdson1 = convSpec.Rds1BotCH2;
                        syncMOSparaStage1.Vgs1 = convSpec.Vgs1BotCH2;
                        syncMOSparaStage1.Vgs2 = convSpec.Vgs2BotCH2;
                        syncMOSparaStage1.Qg = convSpec.QgBotCH2;
                        syncMOSparaStage1.Rg = convSpec.RgateBotCH2;
                        syncMOSparaStage1.NumOfSyncFets = convSpec.NumOfCH2BotMosfets;
                        syncMOSparaStage1.Vdiode = convSpec.VdiodeBotFetsCH2;
                        syncMOSparaStage1.Vendor = convSpec.BotMosfetVendorCH2;
                        syncMOSparaStage1.Vdss = convSpec.VdssBotCH2;
                        syncMOSparaStage1.Qgd = convSpec.QgdBotCH2;
                        syncMOSparaStage1.Coss = convSpec.CossBotCH2;
                        syncMOSparaStage1.Rdson2 = convSpec.Rds2BotCH2;
                        syncMOSparaStage1.Qg2 = convSpec.Qg2BotCH2;
                        syncMOSparaStage1.Qgs = convSpec.QgsBotCH2;
                        syncMOSparaStage1.Vmiller = convSpec.VmillerBotCH2;
                        syncMOSparaStage1.Vth = convSpec.VthBotCH2;
                        syncMOSparaStage1.Length = convSpec.BotMosfetLengthCH2;
                        syncMOSparaStage1.Width = convSpec.BotMosfetWidthCH2;
                        syncMOSparaStage1.Height = convSpec.BotMosfetHeightCH2;
                        syncMOSparaStage1.ThetaJX = convSpec.BotFetThermalImpedanceCH2;

                        // The Stage1 sync properties for rail 2 mirror syncMOSparaStage1 once
                        // every field above has been written.
                        SyncMosfetPartNameStage1 = syncMOSparaStage1.PartName;
                        NumOfSyncMosfetsStage1 = syncMOSparaStage1.NumOfSyncFets;
                        RdsSyncStage1 = syncMOSparaStage1.Rdson;
                        Rds1SyncStage1 = syncMOSparaStage1.Rdson1;
                        Vgs1SyncStage1 = syncMOSparaStage1.Vgs1;
                        Vgs2SyncStage1 = syncMOSparaStage1.Vgs2;
                        QgSyncStage1 = syncMOSparaStage1.Qg;
                        RgateSyncStage1 = syncMOSparaStage1.Rg;
                        VdiodeSyncFetsStage1 = syncMOSparaStage1.Vdiode;
                        SyncMosfetVendorStage1 = syncMOSparaStage1.Vendor;
                        VdssSyncStage1 = syncMOSparaStage1.Vdss;
                        QgdSyncStage1 = syncMOSparaStage1.Qgd;
                        CossSyncStage1 = syncMOSparaStage1.Coss;
                        Rds2SyncStage1 = syncMOSparaStage1.Rdson2;
                        Qg2SyncStage1 = syncMOSparaStage1.Qg2;
                        QgsSyncStage1 = syncMOSparaStage1.Qgs;
                        VmillerSyncStage1 = syncMOSparaStage1.Vmiller;
                        VthSyncStage1 = syncMOSparaStage1.Vth;
                        LengthSyncStage1 = syncMOSparaStage1.Length;
                        WidthSyncStage1 = syncMOSparaStage1.Width;
                        HeightSyncStage1 = syncMOSparaStage1.Height;
                        SyncFetThermalImpedanceStage1 = syncMOSparaStage1.ThetaJX;

                        //Load sync fet data stage 2
                        syncMOSparaStage2.PartName = convSpec.SyncFetCH2PartNameStage2;
                        // Stage 2 sync data for rail 2 comes from the "...SyncCH2Stage2" members.
                        syncMOSparaStage2.NumOfSyncFets = convSpec.NumOfCH2SyncMosfetsStage2;
                        syncMOSparaStage2.Rdson = convSpec.RdsSyncCH2Stage2;
                        syncMOSparaStage2.Rdson1 = convSpec.Rds1SyncCH2Stage2;
                        syncMOSparaStage2.Vgs1 = convSpec.Vgs1SyncCH2Stage2;
                        syncMOSparaStage2.Vgs2 = convSpec.Vgs2SyncCH2Stage2;
                        syncMOSparaStage2.Qg = convSpec.QgSyncCH2Stage2;
                        syncMOSparaStage2.Rg = convSpec.RgateSyncCH2Stage2;
                        syncMOSparaStage2.Vdiode = convSpec.VdiodeSyncFetsCH2Stage2;
                        syncMOSparaStage2.Vendor = convSpec.SyncMosfetVendorCH2Stage2;
                        syncMOSparaStage2.Vdss = convSpec.VdssSyncCH2Stage2;
                        syncMOSparaStage2.Qgd = convSpec.QgdSyncCH2Stage2;
                        syncMOSparaStage2.Coss = convSpec.CossSyncCH2Stage2;
                        syncMOSparaStage2.Rdson2 = convSpec.Rds2SyncCH2Stage2;
                        syncMOSparaStage2.Qg2 = convSpec.Qg2SyncCH2Stage2;
                        syncMOSparaStage2.Qgs = convSpec.QgsSyncCH2Stage2;
                        syncMOSparaStage2.Vmiller = convSpec.VmillerSyncCH2Stage2;
                        syncMOSparaStage2.Vth = convSpec.VthSyncCH2Stage2;
                        syncMOSparaStage2.Length = convSpec.SyncMosfetLengthCH2Stage2;
                        syncMOSparaStage2.Width = convSpec.SyncMosfetWidthCH2Stage2;
                        syncMOSparaStage2.Height = convSpec.SyncMosfetHeightCH2Stage2;
                        syncMOSparaStage2.ThetaJX = convSpec.SyncFetThermalImpedanceCH2Stage2;

                        // The read-back of the rail 2 stage 2 sync holder into the shared Stage2
                        // sync properties.
                        SyncMosfetPartNameStage2 = syncMOSparaStage2.PartName;
                        NumOfSyncMosfetsStage2 = syncMOSparaStage2.NumOfSyncFets;
                        RdsSyncStage2 = syncMOSparaStage2.Rdson;
                        Rds1SyncStage2 = syncMOSparaStage2.Rdson1;
                        Vgs1SyncStage2 = syncMOSparaStage2.Vgs1;
                        Vgs2SyncStage2 = syncMOSparaStage2.Vgs2;
                        QgSyncStage2 = syncMOSparaStage2.Qg;
                        RgateSyncStage2 = syncMOSparaStage2.Rg;
                        VdiodeSyncFetsStage2 = syncMOSparaStage2.Vdiode;
                        SyncMosfetVendorStage2 = syncMOSparaStage2.Vendor;
                        VdssSyncStage2 = syncMOSparaStage2.Vdss;
                        QgdSyncStage2 = syncMOSparaStage2.Qgd;
                        CossSyncStage2 = syncMOSparaStage2.Coss;
                        Rds2SyncStage2 = syncMOSparaStage2.Rdson2;
                        Qg2SyncStage2 = syncMOSparaStage2.Qg2;
                        QgsSyncStage2 = syncMOSparaStage2.Qgs;
                        VmillerSyncStage2 = syncMOSparaStage2.Vmiller;
                        VthSyncStage2 = syncMOSparaStage2.Vth;
                        LengthSyncStage2 = syncMOSparaStage2.Length;
                        WidthSyncStage2 = syncMOSparaStage2.Width;
                        HeightSyncStage2 = syncMOSparaStage2.Height;
                        SyncFetThermalImpedanceStage2 = syncMOSparaStage2.ThetaJX;
                    }

                    // Marks saved MOSFET data as loaded for rail 2, then copies the CH2 EXTVCC
                    // voltage and core loss.
                    SavedMosfetDataHasBeenLoaded = true;
                    ExtvccVoltage = convSpec.ExtvccVoltageCH2;
                    InductorCoreLoss = convSpec.InductorCoreLossCH2;
                }
                else if (outputRailNum == 3)
                {
                    //Load control fet data
                    controlMOSparaStage1.PartName = convSpec.TopFetCH3PartName;
                    // Rail 3 follows the same pattern with CH3 sources. For example, outputRailNum
                    // = 3 with HasInterMOSFET false reads TopFetCH3PartName,
                    // ControlFetCH3PartNameStage2 and, if sync data is loaded, BotFetCH3PartName
                    // and SyncFetCH3PartNameStage2 as the four part names.
                    controlMOSparaStage1.NumOfControlFets = convSpec.NumOfCH3TopMosfets;
                    controlMOSparaStage1.Rdson = convSpec.RdsOnTopCH3;
                    controlMOSparaStage1.Rdson1 = convSpec.RdsOn1TopCH3;
                    controlMOSparaStage1.Vgs1 = convSpec.Vgs1TopCH3;
                    controlMOSparaStage1.Vgs2 = convSpec.Vgs2TopCH3;
                    controlMOSparaStage1.Qg = convSpec.QgTopCH3;
                    controlMOSparaStage1.Qgs = convSpec.QgsTopCH3;
                    controlMOSparaStage1.Qgd = convSpec.QgdTopCH3;
                    controlMOSparaStage1.Coss = convSpec.CossTopCH3;
                    controlMOSparaStage1.Rdson2 = convSpec.RdsOn2TopCH3;
                    controlMOSparaStage1.Qg2 = convSpec.Qg2TopCH3;
                    controlMOSparaStage1.Vmiller = convSpec.VmillerTopCH3;
                    controlMOSparaStage1.Vth = convSpec.VthTopCH3;
                    controlMOSparaStage1.Rg = convSpec.RgateTopCH3;
                    controlMOSparaStage1.Vendor = convSpec.TopMosfetVendorCH3;
                    controlMOSparaStage1.Vdss = convSpec.VdssTopCH3;
                    controlMOSparaStage1.Vdiode = convSpec.VdiodeTopCH3;
                    controlMOSparaStage1.Length = convSpec.TopMosfetLengthCH3;
                    controlMOSparaStage1.Width = convSpec.TopMosfetWidthCH3;
                    controlMOSparaStage1.Height = convSpec.TopMosfetHeightCH3;
                    controlMOSparaStage1.ThetaJX = convSpec.TopFetThermalImpedanceCH3;

                    // The Stage1 control properties for rail 3, read back from
                    // controlMOSparaStage1 after it has been filled from the CH3 "Top" members.
                    ControlMosfetPartNameStage1 = controlMOSparaStage1.PartName;
                    NumOfControlMosfetsStage1 = controlMOSparaStage1.NumOfControlFets;
                    RdsControlStage1 = controlMOSparaStage1.Rdson;
                    RdsOn1ControlStage1 = controlMOSparaStage1.Rdson1;
                    Vgs1ControlStage1 = controlMOSparaStage1.Vgs1;
                    Vgs2ControlStage1 = controlMOSparaStage1.Vgs2;
                    QgControlStage1 = controlMOSparaStage1.Qg;
                    QgsControlStage1 = controlMOSparaStage1.Qgs;
                    QgdControlStage1 = controlMOSparaStage1.Qgd;
                    CossControlStage1 = controlMOSparaStage1.Coss;
                    RdsOn2ControlStage1 = controlMOSparaStage1.Rdson2;
                    Qg2ControlStage1 = controlMOSparaStage1.Qg2;
                    VmillerControlStage1 = controlMOSparaStage1.Vmiller;
                    VthControlStage1 = controlMOSparaStage1.Vth;
                    RgateControlStage1 = controlMOSparaStage1.Rg;
                    ControlMosfetVendorStage1 = controlMOSparaStage1.Vendor;
                    VdssControlStage1 = controlMOSparaStage1.Vdss;
                    VdiodeControlStage1 = controlMOSparaStage1.Vdiode;
                    LengthControlStage1 = controlMOSparaStage1.Length;
                    WidthControlStage1 = controlMOSparaStage1.Width;
                    HeightControlStage1 = controlMOSparaStage1.Height;
                    ControlFetThermalImpedanceStage1 = controlMOSparaStage1.ThetaJX;

                    //Load control fet data stage 2
                    controlMOSparaStage2.PartName = convSpec.ControlFetCH3PartNameStage2;
                    // Stage 2 control data for rail 3 comes from the "...ControlCH3Stage2"
                    // members.
                    controlMOSparaStage2.NumOfControlFets = convSpec.NumOfCH3ControlMosfetsStage2;
                    controlMOSparaStage2.Rdson = convSpec.RdsOnControlCH3Stage2;
                    controlMOSparaStage2.Rdson1 = convSpec.RdsOn1ControlCH3Stage2;
                    controlMOSparaStage2.Vgs1 = convSpec.Vgs1ControlCH3Stage2;
                    controlMOSparaStage2.Vgs2 = convSpec.Vgs2ControlCH3Stage2;
                    controlMOSparaStage2.Qg = convSpec.QgControlCH3Stage2;
                    controlMOSparaStage2.Qgs = convSpec.QgsControlCH3Stage2;
                    controlMOSparaStage2.Qgd = convSpec.QgdControlCH3Stage2;
                    controlMOSparaStage2.Coss = convSpec.CossControlCH3Stage2;
                    controlMOSparaStage2.Rdson2 = convSpec.RdsOn2ControlCH3Stage2;
                    controlMOSparaStage2.Qg2 = convSpec.Qg2ControlCH3Stage2;
                    controlMOSparaStage2.Vmiller = convSpec.VmillerControlCH3Stage2;
                    controlMOSparaStage2.Vth = convSpec.VthControlCH3Stage2;
                    controlMOSparaStage2.Rg = convSpec.RgateControlCH3Stage2;
                    controlMOSparaStage2.Vendor = convSpec.ControlMosfetVendorCH3Stage2;
                    controlMOSparaStage2.Vdss = convSpec.VdssControlCH3Stage2;
                    controlMOSparaStage2.Vdiode = convSpec.VdiodeControlCH3Stage2;
                    controlMOSparaStage2.Length = convSpec.ControlMosfetLengthCH3Stage2;
                    controlMOSparaStage2.Width = convSpec.ControlMosfetWidthCH3Stage2;
                    controlMOSparaStage2.Height = convSpec.ControlMosfetHeightCH3Stage2;
                    controlMOSparaStage2.ThetaJX = convSpec.ControlFetThermalImpedanceCH3Stage2;

                    // The read-back of the rail 3 stage 2 control holder into the shared Stage2
                    // control properties.
                    ControlMosfetPartNameStage2 = controlMOSparaStage2.PartName;
                    NumOfControlMosfetsStage2 = controlMOSparaStage2.NumOfControlFets;
                    RdsControlStage2 = controlMOSparaStage2.Rdson;
                    RdsOn1ControlStage2 = controlMOSparaStage2.Rdson1;
                    Vgs1ControlStage2 = controlMOSparaStage2.Vgs1;
                    Vgs2ControlStage2 = controlMOSparaStage2.Vgs2;
                    QgControlStage2 = controlMOSparaStage2.Qg;
                    QgsControlStage2 = controlMOSparaStage2.Qgs;
                    QgdControlStage2 = controlMOSparaStage2.Qgd;
                    CossControlStage2 = controlMOSparaStage2.Coss;
                    RdsOn2ControlStage2 = controlMOSparaStage2.Rdson2;
                    Qg2ControlStage2 = controlMOSparaStage2.Qg2;
                    VmillerControlStage2 = controlMOSparaStage2.Vmiller;
                    VthControlStage2 = controlMOSparaStage2.Vth;
                    RgateControlStage2 = controlMOSparaStage2.Rg;
                    ControlMosfetVendorStage2 = controlMOSparaStage2.Vendor;
                    VdssControlStage2 = controlMOSparaStage2.Vdss;
                    VdiodeControlStage2 = controlMOSparaStage2.Vdiode;
                    LengthControlStage2 = controlMOSparaStage2.Length;
                    WidthControlStage2 = controlMOSparaStage2.Width;
                    HeightControlStage2 = controlMOSparaStage2.Height;
                    ControlFetThermalImpedanceStage2 = controlMOSparaStage2.ThetaJX;

                    // The sync blocks for rail 3 are skipped when the configuration type equals
                    // 1.0, just as for the other rails.
                    if (outputRailData.SynchronousOrNonSynchronousConfigurationType != 1d)
                    {
                        //Load sync fet data
                        syncMOSparaStage1.PartName = convSpec.BotFetCH3PartName;
                        // Stage 1 sync data for rail 3 comes from the "Bot...CH3" members. These
                        // fill the same Rdson, Rdson1 and Rdson2 holder fields that the control
                        // side uses.
                        syncMOSparaStage1.NumOfSyncFets = convSpec.NumOfCH3BotMosfets;
                        syncMOSparaStage1.Rdson = convSpec.RdsBotCH3;
                        syncMOSparaStage1.Rdson1 = convSpec.Rds1BotCH3;
                        syncMOSparaStage1.Vgs1 = convSpec.Vgs1BotCH3;
                        syncMOSparaStage1.Vgs2 = convSpec.Vgs2BotCH3;
                        syncMOSparaStage1.Qg = convSpec.QgBotCH3;
                        syncMOSparaStage1.Rg = convSpec.RgateBotCH3;
                        syncMOSparaStage1.NumOfSyncFets = convSpec.NumOfCH3BotMosfets;
                        syncMOSparaStage1.Vdiode = convSpec.VdiodeBotFetsCH3;
                        syncMOSparaStage1.Vendor = convSpec.BotMosfetVendorCH3;
                        syncMOSparaStage1.Vdss = convSpec.VdssBotCH3;
                        syncMOSparaStage1.Qgd = convSpec.QgdBotCH3;
                        syncMOSparaStage1.Coss = convSpec.CossBotCH3;
                        syncMOSparaStage1.Rdson2 = convSpec.Rds2BotCH3;
                        syncMOSparaStage1.Qg2 = convSpec.Qg2BotCH3;
                        syncMOSparaStage1.Qgs = convSpec.QgsBotCH3;
                        syncMOSparaStage1.Vmiller = convSpec.VmillerBotCH3;
                        syncMOSparaStage1.Vth = convSpec.VthBotCH3;
                        syncMOSparaStage1.Length = convSpec.BotMosfetLengthCH3;
                        syncMOSparaStage1.Width = convSpec.BotMosfetWidthCH3;
                        syncMOSparaStage1.Height = convSpec.BotMosfetHeightCH3;
                        syncMOSparaStage1.ThetaJX = convSpec.BotFetThermalImpedanceCH3;

                        // The Stage1 sync properties for rail 3 mirror syncMOSparaStage1.
                        SyncMosfetPartNameStage1 = syncMOSparaStage1.PartName;
                        NumOfSyncMosfetsStage1 = syncMOSparaStage1.NumOfSyncFets;
                        RdsSyncStage1 = syncMOSparaStage1.Rdson;
                        Rds1SyncStage1 = syncMOSparaStage1.Rdson1;
                        Vgs1SyncStage1 = syncMOSparaStage1.Vgs1;
                        Vgs2SyncStage1 = syncMOSparaStage1.Vgs2;
                        QgSyncStage1 = syncMOSparaStage1.Qg;
                        RgateSyncStage1 = syncMOSparaStage1.Rg;
                        VdiodeSyncFetsStage1 = syncMOSparaStage1.Vdiode;
                        SyncMosfetVendorStage1 = syncMOSparaStage1.Vendor;
                        VdssSyncStage1 = syncMOSparaStage1.Vdss;
                        QgdSyncStage1 = syncMOSparaStage1.Qgd;
                        CossSyncStage1 = syncMOSparaStage1.Coss;
                        Rds2SyncStage1 = syncMOSparaStage1.Rdson2;
                        Qg2SyncStage1 = syncMOSparaStage1.Qg2;
                        QgsSyncStage1 = syncMOSparaStage1.Qgs;
                        VmillerSyncStage1 = syncMOSparaStage1.Vmiller;
                        VthSyncStage1 = syncMOSparaStage1.Vth;
                        LengthSyncStage1 = syncMOSparaStage1.Length;
                        WidthSyncStage1 = syncMOSparaStage1.Width;
                        HeightSyncStage1 = syncMOSparaStage1.Height;
                        SyncFetThermalImpedanceStage1 = syncMOSparaStage1.ThetaJX;

                        //Load sync fet data stage 2
                        syncMOSparaStage2.PartName = convSpec.SyncFetCH3PartNameStage2;
                        // Stage 2 sync data for rail 3 comes from the "...SyncCH3Stage2" members.
                        syncMOSparaStage2.NumOfSyncFets = convSpec.NumOfCH3SyncMosfetsStage2;
                        syncMOSparaStage2.Rdson = convSpec.RdsSyncCH3Stage2;
                        syncMOSparaStage2.Rdson1 = convSpec.Rds1SyncCH3Stage2;
                        syncMOSparaStage2.Vgs1 = convSpec.Vgs1SyncCH3Stage2;
                        syncMOSparaStage2.Vgs2 = convSpec.Vgs2SyncCH3Stage2;
                        syncMOSparaStage2.Qg = convSpec.QgSyncCH3Stage2;
                        syncMOSparaStage2.Rg = convSpec.RgateSyncCH3Stage2;
                        syncMOSparaStage2.Vdiode = convSpec.VdiodeSyncFetsCH3Stage2;
                        syncMOSparaStage2.Vendor = convSpec.SyncMosfetVendorCH3Stage2;
                        syncMOSparaStage2.Vdss = convSpec.VdssSyncCH3Stage2;
                        syncMOSparaStage2.Qgd = convSpec.QgdSyncCH3Stage2;
                        syncMOSparaStage2.Coss = convSpec.CossSyncCH3Stage2;
                        syncMOSparaStage2.Rdson2 = convSpec.Rds2SyncCH3Stage2;
                        syncMOSparaStage2.Qg2 = convSpec.Qg2SyncCH3Stage2;
                        syncMOSparaStage2.Qgs = convSpec.QgsSyncCH3Stage2;
                        syncMOSparaStage2.Vmiller = convSpec.VmillerSyncCH3Stage2;
                        syncMOSparaStage2.Vth = convSpec.VthSyncCH3Stage2;
                        syncMOSparaStage2.Length = convSpec.SyncMosfetLengthCH3Stage2;
                        syncMOSparaStage2.Width = convSpec.SyncMosfetWidthCH3Stage2;
                        syncMOSparaStage2.Height = convSpec.SyncMosfetHeightCH3Stage2;
                        syncMOSparaStage2.ThetaJX = convSpec.SyncFetThermalImpedanceCH3Stage2;

                        // The read-back of the rail 3 stage 2 sync holder. After it, all four
                        // holders and their properties reflect CH3, apart from the sync pair when
                        // the blocks were skipped.
                        SyncMosfetPartNameStage2 = syncMOSparaStage2.PartName;
                        NumOfSyncMosfetsStage2 = syncMOSparaStage2.NumOfSyncFets;
                        RdsSyncStage2 = syncMOSparaStage2.Rdson;
                        Rds1SyncStage2 = syncMOSparaStage2.Rdson1;
                        Vgs1SyncStage2 = syncMOSparaStage2.Vgs1;
                        Vgs2SyncStage2 = syncMOSparaStage2.Vgs2;
                        QgSyncStage2 = syncMOSparaStage2.Qg;
                        RgateSyncStage2 = syncMOSparaStage2.Rg;
                        VdiodeSyncFetsStage2 = syncMOSparaStage2.Vdiode;
                        SyncMosfetVendorStage2 = syncMOSparaStage2.Vendor;
                        VdssSyncStage2 = syncMOSparaStage2.Vdss;
                        QgdSyncStage2 = syncMOSparaStage2.Qgd;
                        CossSyncStage2 = syncMOSparaStage2.Coss;
                        Rds2SyncStage2 = syncMOSparaStage2.Rdson2;
                        Qg2SyncStage2 = syncMOSparaStage2.Qg2;
                        QgsSyncStage2 = syncMOSparaStage2.Qgs;
                        VmillerSyncStage2 = syncMOSparaStage2.Vmiller;
                        VthSyncStage2 = syncMOSparaStage2.Vth;
                        LengthSyncStage2 = syncMOSparaStage2.Length;
                        WidthSyncStage2 = syncMOSparaStage2.Width;
                        HeightSyncStage2 = syncMOSparaStage2.Height;
                        SyncFetThermalImpedanceStage2 = syncMOSparaStage2.ThetaJX;
                    }

                    // Sets the loaded flag and copies the CH3 EXTVCC voltage and core loss.
                    SavedMosfetDataHasBeenLoaded = true;
                    ExtvccVoltage = convSpec.ExtvccVoltageCH3;
                    InductorCoreLoss = convSpec.InductorCoreLossCH3;
                }
                else if (outputRailNum == 4)
                {
                    //Load control fet data
                    controlMOSparaStage1.PartName = convSpec.TopFetCH4PartName;
                    // Rail 4 is the last rail handled. Any other rail number falls through every
                    // branch, and only the IC thermal values at the end of the method are loaded.
                    controlMOSparaStage1.NumOfControlFets = convSpec.NumOfCH4TopMosfets;
                    controlMOSparaStage1.Rdson = convSpec.RdsOnTopCH4;
                    controlMOSparaStage1.Rdson1 = convSpec.RdsOn1TopCH4;
                    controlMOSparaStage1.Vgs1 = convSpec.Vgs1TopCH4;
                    controlMOSparaStage1.Vgs2 = convSpec.Vgs2TopCH4;
                    controlMOSparaStage1.Qg = convSpec.QgTopCH4;
                    controlMOSparaStage1.Qgs = convSpec.QgsTopCH4;
                    controlMOSparaStage1.Qgd = convSpec.QgdTopCH4;
                    controlMOSparaStage1.Coss = convSpec.CossTopCH4;
                    controlMOSparaStage1.Rdson2 = convSpec.RdsOn2TopCH4;
                    controlMOSparaStage1.Qg2 = convSpec.Qg2TopCH4;
                    controlMOSparaStage1.Vmiller = convSpec.VmillerTopCH4;
                    controlMOSparaStage1.Vth = convSpec.VthTopCH4;
                    controlMOSparaStage1.Rg = convSpec.RgateTopCH4;
                    controlMOSparaStage1.Vendor = convSpec.TopMosfetVendorCH4;
                    controlMOSparaStage1.Vdss = convSpec.VdssTopCH4;
                    controlMOSparaStage1.Vdiode = convSpec.VdiodeTopCH4;
                    controlMOSparaStage1.Length = convSpec.TopMosfetLengthCH4;
                    controlMOSparaStage1.Width = convSpec.TopMosfetWidthCH4;
                    controlMOSparaStage1.Height = convSpec.TopMosfetHeightCH4;
                    controlMOSparaStage1.ThetaJX = convSpec.TopFetThermalImpedanceCH4;

                    // The Stage1 control properties for rail 4, read back from the holder after
                    // the CH4 "Top" values have been written.
                    ControlMosfetPartNameStage1 = controlMOSparaStage1.PartName;
                    NumOfControlMosfetsStage1 = controlMOSparaStage1.NumOfControlFets;
                    RdsControlStage1 = controlMOSparaStage1.Rdson;
                    RdsOn1ControlStage1 = controlMOSparaStage1.Rdson1;
                    Vgs1ControlStage1 = controlMOSparaStage1.Vgs1;
                    Vgs2ControlStage1 = controlMOSparaStage1.Vgs2;
                    QgControlStage1 = controlMOSparaStage1.Qg;
                    QgsControlStage1 = controlMOSparaStage1.Qgs;
                    QgdControlStage1 = controlMOSparaStage1.Qgd;
                    CossControlStage1 = controlMOSparaStage1.Coss;
                    RdsOn2ControlStage1 = controlMOSparaStage1.Rdson2;
                    Qg2ControlStage1 = controlMOSparaStage1.Qg2;
                    VmillerControlStage1 = controlMOSparaStage1.Vmiller;
                    VthControlStage1 = controlMOSparaStage1.Vth;
                    RgateControlStage1 = controlMOSparaStage1.Rg;
                    ControlMosfetVendorStage1 = controlMOSparaStage1.Vendor;
                    VdssControlStage1 = controlMOSparaStage1.Vdss;
                    VdiodeControlStage1 = controlMOSparaStage1.Vdiode;
                    LengthControlStage1 = controlMOSparaStage1.Length;
                    WidthControlStage1 = controlMOSparaStage1.Width;
                    HeightControlStage1 = controlMOSparaStage1.Height;
                    ControlFetThermalImpedanceStage1 = controlMOSparaStage1.ThetaJX;

                    //Load control fet data stage 2
                    controlMOSparaStage2.PartName = convSpec.ControlFetCH4PartNameStage2;
                    // Stage 2 control data for rail 4 comes from the "...ControlCH4Stage2"
                    // members.
                    controlMOSparaStage2.NumOfControlFets = convSpec.NumOfCH4ControlMosfetsStage2;
                    controlMOSparaStage2.Rdson = convSpec.RdsOnControlCH4Stage2;
                    controlMOSparaStage2.Rdson1 = convSpec.RdsOn1ControlCH4Stage2;
                    controlMOSparaStage2.Vgs1 = convSpec.Vgs1ControlCH4Stage2;
                    controlMOSparaStage2.Vgs2 = convSpec.Vgs2ControlCH4Stage2;
                    controlMOSparaStage2.Qg = convSpec.QgControlCH4Stage2;
                    controlMOSparaStage2.Qgs = convSpec.QgsControlCH4Stage2;
                    controlMOSparaStage2.Qgd = convSpec.QgdControlCH4Stage2;
                    controlMOSparaStage2.Coss = convSpec.CossControlCH4Stage2;
                    controlMOSparaStage2.Rdson2 = convSpec.RdsOn2ControlCH4Stage2;
                    controlMOSparaStage2.Qg2 = convSpec.Qg2ControlCH4Stage2;
                    controlMOSparaStage2.Vmiller = convSpec.VmillerControlCH4Stage2;
                    controlMOSparaStage2.Vth = convSpec.VthControlCH4Stage2;
                    controlMOSparaStage2.Rg = convSpec.RgateControlCH4Stage2;
                    controlMOSparaStage2.Vendor = convSpec.ControlMosfetVendorCH4Stage2;
                    controlMOSparaStage2.Vdss = convSpec.VdssControlCH4Stage2;
                    controlMOSparaStage2.Vdiode = convSpec.VdiodeControlCH4Stage2;
                    controlMOSparaStage2.Length = convSpec.ControlMosfetLengthCH4Stage2;
                    controlMOSparaStage2.Width = convSpec.ControlMosfetWidthCH4Stage2;
                    controlMOSparaStage2.Height = convSpec.ControlMosfetHeightCH4Stage2;
                    controlMOSparaStage2.ThetaJX = convSpec.ControlFetThermalImpedanceCH4Stage2;

                    // The read-back of the rail 4 stage 2 control holder into the shared Stage2
                    // control properties.
                    ControlMosfetPartNameStage2 = controlMOSparaStage2.PartName;
                    NumOfControlMosfetsStage2 = controlMOSparaStage2.NumOfControlFets;
                    RdsControlStage2 = controlMOSparaStage2.Rdson;
                    RdsOn1ControlStage2 = controlMOSparaStage2.Rdson1;
                    Vgs1ControlStage2 = controlMOSparaStage2.Vgs1;
                    Vgs2ControlStage2 = controlMOSparaStage2.Vgs2;
                    QgControlStage2 = controlMOSparaStage2.Qg;
                    QgsControlStage2 = controlMOSparaStage2.Qgs;
                    QgdControlStage2 = controlMOSparaStage2.Qgd;
                    CossControlStage2 = controlMOSparaStage2.Coss;
                    RdsOn2ControlStage2 = controlMOSparaStage2.Rdson2;
                    Qg2ControlStage2 = controlMOSparaStage2.Qg2;
                    VmillerControlStage2 = controlMOSparaStage2.Vmiller;
                    VthControlStage2 = controlMOSparaStage2.Vth;
                    RgateControlStage2 = controlMOSparaStage2.Rg;
                    ControlMosfetVendorStage2 = controlMOSparaStage2.Vendor;
                    VdssControlStage2 = controlMOSparaStage2.Vdss;
                    VdiodeControlStage2 = controlMOSparaStage2.Vdiode;
                    LengthControlStage2 = controlMOSparaStage2.Length;
                    WidthControlStage2 = controlMOSparaStage2.Width;
                    HeightControlStage2 = controlMOSparaStage2.Height;
                    ControlFetThermalImpedanceStage2 = controlMOSparaStage2.ThetaJX;

                    // The same sync gate as the other rails. Rail 4 sync data is copied only when
                    // the configuration type is not exactly 1.0.
                    if (outputRailData.SynchronousOrNonSynchronousConfigurationType != 1d)
                    {
                        //Load sync fet data
                        syncMOSparaStage1.PartName = convSpec.BotFetCH4PartName;
                        // Stage 1 sync data for rail 4 comes from the "Bot...CH4" members.
                        syncMOSparaStage1.NumOfSyncFets = convSpec.NumOfCH4BotMosfets;
                        syncMOSparaStage1.Rdson = convSpec.RdsBotCH4;
                        syncMOSparaStage1.Rdson1 = convSpec.Rds1BotCH4;
                        syncMOSparaStage1.Vgs1 = convSpec.Vgs1BotCH4;
                        syncMOSparaStage1.Vgs2 = convSpec.Vgs2BotCH4;
                        syncMOSparaStage1.Qg = convSpec.QgBotCH4;
                        syncMOSparaStage1.Rg = convSpec.RgateBotCH4;
                        syncMOSparaStage1.NumOfSyncFets = convSpec.NumOfCH4BotMosfets;
                        syncMOSparaStage1.Vdiode = convSpec.VdiodeBotFetsCH4;
                        syncMOSparaStage1.Vendor = convSpec.BotMosfetVendorCH4;
                        syncMOSparaStage1.Vdss = convSpec.VdssBotCH4;
                        syncMOSparaStage1.Qgd = convSpec.QgdBotCH4;
                        syncMOSparaStage1.Coss = convSpec.CossBotCH4;
                        syncMOSparaStage1.Rdson2 = convSpec.Rds2BotCH4;
                        syncMOSparaStage1.Qg2 = convSpec.Qg2BotCH4;
                        syncMOSparaStage1.Qgs = convSpec.QgsBotCH4;
                        syncMOSparaStage1.Vmiller = convSpec.VmillerBotCH4;
                        syncMOSparaStage1.Vth = convSpec.VthBotCH4;
                        syncMOSparaStage1.Length = convSpec.BotMosfetLengthCH4;
                        syncMOSparaStage1.Width = convSpec.BotMosfetWidthCH4;
                        syncMOSparaStage1.Height = convSpec.BotMosfetHeightCH4;
                        syncMOSparaStage1.ThetaJX = convSpec.BotFetThermalImpedanceCH4;

                        // The Stage1 sync properties for rail 4 mirror syncMOSparaStage1.
                        SyncMosfetPartNameStage1 = syncMOSparaStage1.PartName;
                        NumOfSyncMosfetsStage1 = syncMOSparaStage1.NumOfSyncFets;
                        RdsSyncStage1 = syncMOSparaStage1.Rdson;
                        Rds1SyncStage1 = syncMOSparaStage1.Rdson1;
                        Vgs1SyncStage1 = syncMOSparaStage1.Vgs1;
                        Vgs2SyncStage1 = syncMOSparaStage1.Vgs2;
                        QgSyncStage1 = syncMOSparaStage1.Qg;
                        RgateSyncStage1 = syncMOSparaStage1.Rg;
                        VdiodeSyncFetsStage1 = syncMOSparaStage1.Vdiode;
                        SyncMosfetVendorStage1 = syncMOSparaStage1.Vendor;
                        VdssSyncStage1 = syncMOSparaStage1.Vdss;
                        QgdSyncStage1 = syncMOSparaStage1.Qgd;
                        CossSyncStage1 = syncMOSparaStage1.Coss;
                        Rds2SyncStage1 = syncMOSparaStage1.Rdson2;
                        Qg2SyncStage1 = syncMOSparaStage1.Qg2;
                        QgsSyncStage1 = syncMOSparaStage1.Qgs;
                        VmillerSyncStage1 = syncMOSparaStage1.Vmiller;
                        VthSyncStage1 = syncMOSparaStage1.Vth;
                        LengthSyncStage1 = syncMOSparaStage1.Length;
                        WidthSyncStage1 = syncMOSparaStage1.Width;
                        HeightSyncStage1 = syncMOSparaStage1.Height;
                        SyncFetThermalImpedanceStage1 = syncMOSparaStage1.ThetaJX;

                        //Load sync fet data stage 2
                        syncMOSparaStage2.PartName = convSpec.SyncFetCH4PartNameStage2;
                        // Stage 2 sync data for rail 4 comes from the "...SyncCH4Stage2" members.
                        syncMOSparaStage2.NumOfSyncFets = convSpec.NumOfCH4SyncMosfetsStage2;
                        syncMOSparaStage2.Rdson = convSpec.RdsSyncCH4Stage2;
                        syncMOSparaStage2.Rdson1 = convSpec.Rds1SyncCH4Stage2;
                        syncMOSparaStage2.Vgs1 = convSpec.Vgs1SyncCH4Stage2;
                        syncMOSparaStage2.Vgs2 = convSpec.Vgs2SyncCH4Stage2;
                        syncMOSparaStage2.Qg = convSpec.QgSyncCH4Stage2;
                        syncMOSparaStage2.Rg = convSpec.RgateSyncCH4Stage2;
                        syncMOSparaStage2.Vdiode = convSpec.VdiodeSyncFetsCH4Stage2;
                        syncMOSparaStage2.Vendor = convSpec.SyncMosfetVendorCH4Stage2;
                        syncMOSparaStage2.Vdss = convSpec.VdssSyncCH4Stage2;
                        syncMOSparaStage2.Qgd = convSpec.QgdSyncCH4Stage2;
                        syncMOSparaStage2.Coss = convSpec.CossSyncCH4Stage2;
                        syncMOSparaStage2.Rdson2 = convSpec.Rds2SyncCH4Stage2;
                        syncMOSparaStage2.Qg2 = convSpec.Qg2SyncCH4Stage2;
                        syncMOSparaStage2.Qgs = convSpec.QgsSyncCH4Stage2;
                        syncMOSparaStage2.Vmiller = convSpec.VmillerSyncCH4Stage2;
                        syncMOSparaStage2.Vth = convSpec.VthSyncCH4Stage2;
                        syncMOSparaStage2.Length = convSpec.SyncMosfetLengthCH4Stage2;
                        syncMOSparaStage2.Width = convSpec.SyncMosfetWidthCH4Stage2;
                        syncMOSparaStage2.Height = convSpec.SyncMosfetHeightCH4Stage2;
                        syncMOSparaStage2.ThetaJX = convSpec.SyncFetThermalImpedanceCH4Stage2;

                        // The read-back of the rail 4 stage 2 sync holder into the Stage2 sync
                        // properties.
                        SyncMosfetPartNameStage2 = syncMOSparaStage2.PartName;
                        NumOfSyncMosfetsStage2 = syncMOSparaStage2.NumOfSyncFets;
                        RdsSyncStage2 = syncMOSparaStage2.Rdson;
                        Rds1SyncStage2 = syncMOSparaStage2.Rdson1;
                        Vgs1SyncStage2 = syncMOSparaStage2.Vgs1;
                        Vgs2SyncStage2 = syncMOSparaStage2.Vgs2;
                        QgSyncStage2 = syncMOSparaStage2.Qg;
                        RgateSyncStage2 = syncMOSparaStage2.Rg;
                        VdiodeSyncFetsStage2 = syncMOSparaStage2.Vdiode;
                        SyncMosfetVendorStage2 = syncMOSparaStage2.Vendor;
                        VdssSyncStage2 = syncMOSparaStage2.Vdss;
                        QgdSyncStage2 = syncMOSparaStage2.Qgd;
                        CossSyncStage2 = syncMOSparaStage2.Coss;
                        Rds2SyncStage2 = syncMOSparaStage2.Rdson2;
                        Qg2SyncStage2 = syncMOSparaStage2.Qg2;
                        QgsSyncStage2 = syncMOSparaStage2.Qgs;
                        VmillerSyncStage2 = syncMOSparaStage2.Vmiller;
                        VthSyncStage2 = syncMOSparaStage2.Vth;
                        LengthSyncStage2 = syncMOSparaStage2.Length;
                        WidthSyncStage2 = syncMOSparaStage2.Width;
                        HeightSyncStage2 = syncMOSparaStage2.Height;
                        SyncFetThermalImpedanceStage2 = syncMOSparaStage2.ThetaJX;
                    }

                    // Sets the loaded flag and copies the CH4 EXTVCC voltage and core loss, which
                    // ends the MOSFET-loading path.
                    SavedMosfetDataHasBeenLoaded = true;
                    ExtvccVoltage = convSpec.ExtvccVoltageCH4;
                    InductorCoreLoss = convSpec.InductorCoreLossCH4;
                }
            }
            else
            {
                // With an intermediate MOSFET present, only the per-channel EXTVCC voltage and
                // inductor core loss are taken from the spec. All control and sync holders and
                // properties keep their current values, and SavedMosfetDataHasBeenLoaded is not
                // changed. The rail number still selects the CH1 to CH4 members, and a number
                // outside 1 to 4 copies neither value.
                if (outputRailNum == 1)
                {
                    // Rail 1 in the intermediate-MOSFET case copies the same two CH1 values as the
                    // end of the rail 1 block above.
                    ExtvccVoltage = convSpec.ExtvccVoltageCH1;
                    InductorCoreLoss = convSpec.InductorCoreLossCH1;
                }
                else if (outputRailNum == 2)
                {
                    // Rail 2 in the intermediate-MOSFET case copies the CH2 EXTVCC voltage and
                    // core loss.
                    ExtvccVoltage = convSpec.ExtvccVoltageCH2;
                    InductorCoreLoss = convSpec.InductorCoreLossCH2;
                }
                else if (outputRailNum == 3)
                {
                    // Rail 3 in the intermediate-MOSFET case copies the CH3 EXTVCC voltage and
                    // core loss.
                    ExtvccVoltage = convSpec.ExtvccVoltageCH3;
                    InductorCoreLoss = convSpec.InductorCoreLossCH3;
                }
                else if (outputRailNum == 4)
                {
                    // Rail 4 in the intermediate-MOSFET case copies the CH4 EXTVCC voltage and
                    // core loss.
                    ExtvccVoltage = convSpec.ExtvccVoltageCH4;
                    InductorCoreLoss = convSpec.InductorCoreLossCH4;
                }
            }

            //Load these new parameters
            IcThetaJA = convSpec.IcThetaJA;
            // IcThetaJA and IcTa are not per channel and sit outside every branch. They are
            // therefore copied on every call, including for a rail number outside 1 to 4 and
            // whether or not an intermediate MOSFET is present.
            IcTa = convSpec.IcTa;
        }
        #endregion
    }
}
