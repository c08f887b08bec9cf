/*
 * Copies the design data of up to four output rails into the channel-numbered properties of the
 * ConverterSpec control. List element i fills the properties ending in CH(i+1). Each rail's
 * lossEstimateCtrl supplies the MOSFET data, while the rail object itself supplies the output,
 * Schottky and input values. Converter-wide values come from the first rail only: input range,
 * frequency, topology, part type and IC thermal data. Two settings on that first rail steer every
 * channel: whether the topology equals "Buck-Boost", which adds a second FET stage, and whether
 * the synchronous configuration type equals 1, which replaces bottom FET data with Schottky data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace GalroNia
{
    public partial class ConverterSpec : Control
    {
        /// <summary>
        /// Fills this control's specification properties from a list of rails in one pass and
        /// returns nothing. The list must be non-null and hold at least one element, because index
        /// 0 is read without a check; an empty List throws ArgumentOutOfRangeException on the first
        /// line, before anything is assigned. The first rail's lossEstimateCtrl must also be
        /// non-null, as must that of every further rail up to the fourth. Assignments run in source
        /// order, so an exception partway through leaves the properties above it changed and
        /// everything below it untouched.
        /// </summary>
        public void UpdateConverterSpec(List<OutputRailData> outputRailDataList)
        {
            // The topology name is read once from rail 0 and reused for all four channels, so a
            // Buck-Boost entry on a later rail has no effect of its own. The later tests use == on
            // strings, which is ordinal and case-sensitive. "Buck-Boost" adds the stage-2 blocks,
            // while "buck-boost", "Buck Boost" or null skip them for every channel.
            string topologyType = outputRailDataList[0].PartTopology;
            // Input voltage limits and switching frequency are treated as converter-wide: they
            // come from rail 0, and this method never reads the same fields on rails 1 to 3.
            MinVin = outputRailDataList[0].MinVin;
            NomVin = outputRailDataList[0].NomVin;
            MaxVin = outputRailDataList[0].MaxVin;
            SwitchingFreq = outputRailDataList[0].SwitchingFreq;
            // Channel 1 output voltage and current are set on every call, while channels 2 to 4
            // below are set only when the list is long enough. These output values sit apart from
            // each channel's FET data, which is copied under a second set of length checks further
            // down.
            OutputVol1 = outputRailDataList[0].OutputVol;
            OutputCur1 = outputRailDataList[0].OutputCur;
            // Count() here is the LINQ extension, and on a List it returns the Count property
            // without enumerating. Example: a list of two rails runs this block and skips the next
            // two, so CH1 and CH2 outputs are written while OutputVol3, OutputCur3, OutputVol4 and
            // OutputCur4 keep the values they held before the call.
            if (outputRailDataList.Count() > 1)
            {
                // Unlike input voltage and frequency, output voltage and current are stored
                // separately for each channel, here from rail 1.
                OutputVol2 = outputRailDataList[1].OutputVol;
                OutputCur2 = outputRailDataList[1].OutputCur;
            }
            // Needs at least three rails, because channel 3 reads index 2; a list of exactly two
            // skips this block.
            if (outputRailDataList.Count() > 2)
            {
                // Channel 3 output values come from the element at index 2.
                OutputVol3 = outputRailDataList[2].OutputVol;
                OutputCur3 = outputRailDataList[2].OutputCur;
            }
            // Needs four or more rails. Index 3 is the highest index read anywhere in this method,
            // so a fifth rail or any later one is never copied.
            if (outputRailDataList.Count() > 3)
            {
                // This is the last OutputVol and OutputCur pair the method writes.
                OutputVol4 = outputRailDataList[3].OutputVol;
                OutputCur4 = outputRailDataList[3].OutputCur;
            }

            // NPara receives rail 0's NPh, and the current-sensing configuration also comes from
            // rail 0; neither value is read from any other rail.
            NPara = outputRailDataList[0].NPh;
            CurrentSensingConfiguration = outputRailDataList[0].CurrentSensingConfigurationType;

            // Enum.Parse turns rail 0's PartType text into an enumType member by name,
            // case-sensitively, and it also accepts a numeric string. A null PartType throws
            // ArgumentNullException, and an empty or unmatched name throws ArgumentException. In
            // either case the input, frequency, output, NPara and current-sensing values above are
            // already changed, while all FET data below is not. The cast is needed because this
            // overload returns object.
            Type = (enumType)Enum.Parse(typeof(enumType), outputRailDataList[0].PartType);
            // Stage-1 data for channel 1 starts here. The loss-estimate object names the two
            // switches Control and Sync, and for stage 1 this control maps them to Top and Bot, so
            // every ...Control...Stage1 field feeds a Top...CH1 property. This block runs whatever
            // the topology or synchronous setting is, so channel 1 always receives its top FET
            // values.
            TopFetCH1PartName = outputRailDataList[0].lossEstimateCtrl.ControlMosfetPartNameStage1;
            // The part count is copied as given; nothing here checks it against zero or multiplies
            // any other value by it.
            NumOfCH1TopMosfets = outputRailDataList[0].lossEstimateCtrl.NumOfControlMosfetsStage1;
            // Source and target names differ here: RdsControlStage1 goes into RdsOnTopCH1, while
            // RdsOn1 and RdsOn2 keep their names. The bottom block below uses Rds, Rds1 and Rds2
            // without On, so any rename on either side has to follow these exact pairs.
            RdsOnTopCH1 = outputRailDataList[0].lossEstimateCtrl.RdsControlStage1;
            RdsOn1TopCH1 = outputRailDataList[0].lossEstimateCtrl.RdsOn1ControlStage1;
            Vgs1TopCH1 = outputRailDataList[0].lossEstimateCtrl.Vgs1ControlStage1;
            Vgs2TopCH1 = outputRailDataList[0].lossEstimateCtrl.Vgs2ControlStage1;
            QgTopCH1 = outputRailDataList[0].lossEstimateCtrl.QgControlStage1;
            QgsTopCH1 = outputRailDataList[0].lossEstimateCtrl.QgsControlStage1;
            QgdTopCH1 = outputRailDataList[0].lossEstimateCtrl.QgdControlStage1;
            CossTopCH1 = outputRailDataList[0].lossEstimateCtrl.CossControlStage1;
            RdsOn2TopCH1 = outputRailDataList[0].lossEstimateCtrl.RdsOn2ControlStage1;
            Qg2TopCH1 = outputRailDataList[0].lossEstimateCtrl.Qg2ControlStage1;
            VmillerTopCH1 = outputRailDataList[0].lossEstimateCtrl.VmillerControlStage1;
            VthTopCH1 = outputRailDataList[0].lossEstimateCtrl.VthControlStage1;
            RgateTopCH1 = outputRailDataList[0].lossEstimateCtrl.RgateControlStage1;
            TopMosfetVendorCH1 = outputRailDataList[0].lossEstimateCtrl.ControlMosfetVendorStage1;
            VdssTopCH1 = outputRailDataList[0].lossEstimateCtrl.VdssControlStage1;
            VdiodeTopCH1 = outputRailDataList[0].lossEstimateCtrl.VdiodeControlStage1;
            TopMosfetLengthCH1 = outputRailDataList[0].lossEstimateCtrl.LengthControlStage1;
            TopMosfetWidthCH1 = outputRailDataList[0].lossEstimateCtrl.WidthControlStage1;
            TopMosfetHeightCH1 = outputRailDataList[0].lossEstimateCtrl.HeightControlStage1;
            TopMosfetPackageCH1 = outputRailDataList[0].lossEstimateCtrl.ControlMosfetPackageStage1;
            TopMosfetUserNoteCH1 = outputRailDataList[0].lossEstimateCtrl.ControlMosfetUserNoteStage1;
            // Thermal impedance is copied only for the stage-1 top and bottom FETs of each
            // channel; the stage-2 blocks copy no thermal impedance value.
            TopFetThermalImpedanceCH1 = outputRailDataList[0].lossEstimateCtrl.ControlFetThermalImpedanceStage1;
            // Only a configuration type of exactly 1 on rail 0 takes the else branch with Schottky
            // diode data; 0, 2 or any other value copies the bottom FET instead. The branches are
            // exclusive, so one call fills either the Bot...CH1 properties or the Schottky...CH1
            // and VforwardCH1 properties. The set not chosen is not assigned and keeps its
            // previous values.
            if (outputRailDataList[0].SynchronousOrNonSynchronousConfigurationType != 1)
            {
                // Sync switch data for stage 1 goes into the Bot...CH1 properties. Its lines
                // follow a different order from the top block above, so compare the two blocks by
                // name, not by position.
                BotFetCH1PartName = outputRailDataList[0].lossEstimateCtrl.SyncMosfetPartNameStage1;
                NumOfCH1BotMosfets = outputRailDataList[0].lossEstimateCtrl.NumOfSyncMosfetsStage1;
                RdsBotCH1 = outputRailDataList[0].lossEstimateCtrl.RdsSyncStage1;
                Rds1BotCH1 = outputRailDataList[0].lossEstimateCtrl.Rds1SyncStage1;
                Vgs1BotCH1 = outputRailDataList[0].lossEstimateCtrl.Vgs1SyncStage1;
                Vgs2BotCH1 = outputRailDataList[0].lossEstimateCtrl.Vgs2SyncStage1;
                QgBotCH1 = outputRailDataList[0].lossEstimateCtrl.QgSyncStage1;
                RgateBotCH1 = outputRailDataList[0].lossEstimateCtrl.RgateSyncStage1;
                // VdiodeSyncFetsStage1 feeds VdiodeBotFetsCH1, the one bottom property that keeps
                // Fets in its name; the top block's diode value goes from VdiodeControlStage1 into
                // VdiodeTopCH1.
                VdiodeBotFetsCH1 = outputRailDataList[0].lossEstimateCtrl.VdiodeSyncFetsStage1;
                BotMosfetVendorCH1 = outputRailDataList[0].lossEstimateCtrl.SyncMosfetVendorStage1;
                VdssBotCH1 = outputRailDataList[0].lossEstimateCtrl.VdssSyncStage1;
                QgdBotCH1 = outputRailDataList[0].lossEstimateCtrl.QgdSyncStage1;
                CossBotCH1 = outputRailDataList[0].lossEstimateCtrl.CossSyncStage1;
                Rds2BotCH1 = outputRailDataList[0].lossEstimateCtrl.Rds2SyncStage1;
                Qg2BotCH1 = outputRailDataList[0].lossEstimateCtrl.Qg2SyncStage1;
                QgsBotCH1 = outputRailDataList[0].lossEstimateCtrl.QgsSyncStage1;
                VmillerBotCH1 = outputRailDataList[0].lossEstimateCtrl.VmillerSyncStage1;
                VthBotCH1 = outputRailDataList[0].lossEstimateCtrl.VthSyncStage1;
                BotMosfetLengthCH1 = outputRailDataList[0].lossEstimateCtrl.LengthSyncStage1;
                BotMosfetWidthCH1 = outputRailDataList[0].lossEstimateCtrl.WidthSyncStage1;
                BotMosfetHeightCH1 = outputRailDataList[0].lossEstimateCtrl.HeightSyncStage1;
                BotMosfetPackageCH1 = outputRailDataList[0].lossEstimateCtrl.SyncMosfetPackageStage1;
                BotMosfetUserNoteCH1 = outputRailDataList[0].lossEstimateCtrl.SyncMosfetUserNoteStage1;
                BotFetThermalImpedanceCH1 = outputRailDataList[0].lossEstimateCtrl.SyncFetThermalImpedanceStage1;
            }
            else
            {
                // In this branch the values come from the rail object itself, not from
                // lossEstimateCtrl. Example: with configuration type 1 on rail 0, a call copies
                // VforwardCH1 and the ten Schottky...CH1 properties, and writes none of the
                // Bot...CH1 properties.
                VforwardCH1 = outputRailDataList[0].Vforward;
                SchottkyVendorCH1 = outputRailDataList[0].SchottkyVendor;
                SchottkyPartNameCH1 = outputRailDataList[0].SchottkyPartName;
                // The Schottky count is copied unchanged like the FET counts; no numeric value is
                // checked or scaled anywhere in this method.
                NumOfSchottkyCH1 = outputRailDataList[0].NumOfSchottky;
                SchottkyVRRMCH1 = outputRailDataList[0].SchottkyVRRM;
                SchottkyIDCH1 = outputRailDataList[0].SchottkyID;
                SchottkyPackageCH1 = outputRailDataList[0].SchottkyPackage;
                SchottkyTypeCH1 = outputRailDataList[0].SchottkyType;
                SchottkyLengthCH1 = outputRailDataList[0].SchottkyLength;
                SchottkyWidthCH1 = outputRailDataList[0].SchottkyWidth;
                SchottkyHeightCH1 = outputRailDataList[0].SchottkyHeight;
            }

            //If topology is BUCK-BOOST, there is a FET in stage 2
            if (topologyType == "Buck-Boost")
            {
                // Stage-2 properties keep the source naming, Control and Sync, rather than the Top
                // and Bot used for stage 1, and put the channel before the stage, as in
                // ControlFetCH1PartNameStage2. For any topology other than the exact string
                // "Buck-Boost", this call writes none of the ...Stage2 properties of any channel.
                ControlFetCH1PartNameStage2 = outputRailDataList[0].lossEstimateCtrl.ControlMosfetPartNameStage2;
                NumOfCH1ControlMosfetsStage2 = outputRailDataList[0].lossEstimateCtrl.NumOfControlMosfetsStage2;
                RdsOnControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.RdsControlStage2;
                RdsOn1ControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.RdsOn1ControlStage2;
                Vgs1ControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.Vgs1ControlStage2;
                Vgs2ControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.Vgs2ControlStage2;
                QgControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.QgControlStage2;
                QgsControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.QgsControlStage2;
                QgdControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.QgdControlStage2;
                CossControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.CossControlStage2;
                RdsOn2ControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.RdsOn2ControlStage2;
                Qg2ControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.Qg2ControlStage2;
                VmillerControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.VmillerControlStage2;
                VthControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.VthControlStage2;
                RgateControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.RgateControlStage2;
                ControlMosfetVendorCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.ControlMosfetVendorStage2;
                VdssControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.VdssControlStage2;
                VdiodeControlCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.VdiodeControlStage2;
                ControlMosfetLengthCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.LengthControlStage2;
                ControlMosfetWidthCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.WidthControlStage2;
                ControlMosfetHeightCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.HeightControlStage2;
                ControlMosfetPackageCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.ControlMosfetPackageStage2;
                ControlMosfetUserNoteCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.ControlMosfetUserNoteStage2;
                // Stage-2 sync data needs two conditions at once: Buck-Boost topology, and a
                // configuration type other than 1 on rail 0. There is no Schottky alternative for
                // stage 2, so with type 1 a Buck-Boost call copies the stage-2 control FET values
                // and leaves every stage-2 sync property unassigned.
                if (outputRailDataList[0].SynchronousOrNonSynchronousConfigurationType != 1)
                {
                    SyncFetCH1PartNameStage2 = outputRailDataList[0].lossEstimateCtrl.SyncMosfetPartNameStage2;
                    NumOfCH1SyncMosfetsStage2 = outputRailDataList[0].lossEstimateCtrl.NumOfSyncMosfetsStage2;
                    RdsSyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.RdsSyncStage2;
                    Rds1SyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.Rds1SyncStage2;
                    Vgs1SyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.Vgs1SyncStage2;
                    Vgs2SyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.Vgs2SyncStage2;
                    QgSyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.QgSyncStage2;
                    RgateSyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.RgateSyncStage2;
                    // As in stage 1, the sync diode value comes from the field with Fets in its
                    // name.
                    VdiodeSyncFetsCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.VdiodeSyncFetsStage2;
                    SyncMosfetVendorCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.SyncMosfetVendorStage2;
                    VdssSyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.VdssSyncStage2;
                    QgdSyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.QgdSyncStage2;
                    CossSyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.CossSyncStage2;
                    Rds2SyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.Rds2SyncStage2;
                    Qg2SyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.Qg2SyncStage2;
                    QgsSyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.QgsSyncStage2;
                    VmillerSyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.VmillerSyncStage2;
                    VthSyncCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.VthSyncStage2;
                    SyncMosfetLengthCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.LengthSyncStage2;
                    SyncMosfetWidthCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.WidthSyncStage2;
                    SyncMosfetHeightCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.HeightSyncStage2;
                    SyncMosfetPackageCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.SyncMosfetPackageStage2;
                    SyncMosfetUserNoteCH1Stage2 = outputRailDataList[0].lossEstimateCtrl.SyncMosfetUserNoteStage2;
                }
            }

            // Channel 2's switch data, read from index 1, sits under its own length check,
            // separate from the output-value check near the top; both checks have to change
            // together if the number of channels changes. The structure repeats channel 1 with the
            // same three decisions: stage-1 top FET, then bottom FET or Schottky, then the
            // optional stage 2.
            if (outputRailDataList.Count() > 1)
            {
                // Field-to-property pairs match channel 1 line for line, with CH2 in the target
                // name and index 1 in the source. Keeping the four channel blocks in step is what
                // makes channel N mirror list element N-1.
                TopFetCH2PartName = outputRailDataList[1].lossEstimateCtrl.ControlMosfetPartNameStage1;
                NumOfCH2TopMosfets = outputRailDataList[1].lossEstimateCtrl.NumOfControlMosfetsStage1;
                RdsOnTopCH2 = outputRailDataList[1].lossEstimateCtrl.RdsControlStage1;
                RdsOn1TopCH2 = outputRailDataList[1].lossEstimateCtrl.RdsOn1ControlStage1;
                Vgs1TopCH2 = outputRailDataList[1].lossEstimateCtrl.Vgs1ControlStage1;
                Vgs2TopCH2 = outputRailDataList[1].lossEstimateCtrl.Vgs2ControlStage1;
                QgTopCH2 = outputRailDataList[1].lossEstimateCtrl.QgControlStage1;
                QgsTopCH2 = outputRailDataList[1].lossEstimateCtrl.QgsControlStage1;
                QgdTopCH2 = outputRailDataList[1].lossEstimateCtrl.QgdControlStage1;
                CossTopCH2 = outputRailDataList[1].lossEstimateCtrl.CossControlStage1;
                RdsOn2TopCH2 = outputRailDataList[1].lossEstimateCtrl.RdsOn2ControlStage1;
                Qg2TopCH2 = outputRailDataList[1].lossEstimateCtrl.Qg2ControlStage1;
                VmillerTopCH2 = outputRailDataList[1].lossEstimateCtrl.VmillerControlStage1;
                VthTopCH2 = outputRailDataList[1].lossEstimateCtrl.VthControlStage1;
                RgateTopCH2 = outputRailDataList[1].lossEstimateCtrl.RgateControlStage1;
                TopMosfetVendorCH2 = outputRailDataList[1].lossEstimateCtrl.ControlMosfetVendorStage1;
                VdssTopCH2 = outputRailDataList[1].lossEstimateCtrl.VdssControlStage1;
                VdiodeTopCH2 = outputRailDataList[1].lossEstimateCtrl.VdiodeControlStage1;
                TopMosfetLengthCH2 = outputRailDataList[1].lossEstimateCtrl.LengthControlStage1;
                TopMosfetWidthCH2 = outputRailDataList[1].lossEstimateCtrl.WidthControlStage1;
                TopMosfetHeightCH2 = outputRailDataList[1].lossEstimateCtrl.HeightControlStage1;
                TopMosfetPackageCH2 = outputRailDataList[1].lossEstimateCtrl.ControlMosfetPackageStage1;
                TopMosfetUserNoteCH2 = outputRailDataList[1].lossEstimateCtrl.ControlMosfetUserNoteStage1;
                TopFetThermalImpedanceCH2 = outputRailDataList[1].lossEstimateCtrl.ControlFetThermalImpedanceStage1;
                // The test reads rail 0, not rail 1, so channel 2 follows the first rail's
                // synchronous setting. Example: if rail 0 has type 0 and rail 1 has type 1,
                // channel 2 still gets bottom FET values from rail 1's lossEstimateCtrl, and rail
                // 1's Schottky fields are not read.
                if (outputRailDataList[0].SynchronousOrNonSynchronousConfigurationType != 1)
                {
                    BotFetCH2PartName = outputRailDataList[1].lossEstimateCtrl.SyncMosfetPartNameStage1;
                    NumOfCH2BotMosfets = outputRailDataList[1].lossEstimateCtrl.NumOfSyncMosfetsStage1;
                    RdsBotCH2 = outputRailDataList[1].lossEstimateCtrl.RdsSyncStage1;
                    Rds1BotCH2 = outputRailDataList[1].lossEstimateCtrl.Rds1SyncStage1;
                    Vgs1BotCH2 = outputRailDataList[1].lossEstimateCtrl.Vgs1SyncStage1;
                    Vgs2BotCH2 = outputRailDataList[1].lossEstimateCtrl.Vgs2SyncStage1;
                    QgBotCH2 = outputRailDataList[1].lossEstimateCtrl.QgSyncStage1;
                    RgateBotCH2 = outputRailDataList[1].lossEstimateCtrl.RgateSyncStage1;
                    VdiodeBotFetsCH2 = outputRailDataList[1].lossEstimateCtrl.VdiodeSyncFetsStage1;
                    BotMosfetVendorCH2 = outputRailDataList[1].lossEstimateCtrl.SyncMosfetVendorStage1;
                    VdssBotCH2 = outputRailDataList[1].lossEstimateCtrl.VdssSyncStage1;
                    QgdBotCH2 = outputRailDataList[1].lossEstimateCtrl.QgdSyncStage1;
                    CossBotCH2 = outputRailDataList[1].lossEstimateCtrl.CossSyncStage1;
                    Rds2BotCH2 = outputRailDataList[1].lossEstimateCtrl.Rds2SyncStage1;
                    Qg2BotCH2 = outputRailDataList[1].lossEstimateCtrl.Qg2SyncStage1;
                    QgsBotCH2 = outputRailDataList[1].lossEstimateCtrl.QgsSyncStage1;
                    VmillerBotCH2 = outputRailDataList[1].lossEstimateCtrl.VmillerSyncStage1;
                    VthBotCH2 = outputRailDataList[1].lossEstimateCtrl.VthSyncStage1;
                    BotMosfetLengthCH2 = outputRailDataList[1].lossEstimateCtrl.LengthSyncStage1;
                    BotMosfetWidthCH2 = outputRailDataList[1].lossEstimateCtrl.WidthSyncStage1;
                    BotMosfetHeightCH2 = outputRailDataList[1].lossEstimateCtrl.HeightSyncStage1;
                    BotMosfetPackageCH2 = outputRailDataList[1].lossEstimateCtrl.SyncMosfetPackageStage1;
                    BotMosfetUserNoteCH2 = outputRailDataList[1].lossEstimateCtrl.SyncMosfetUserNoteStage1;
                    BotFetThermalImpedanceCH2 = outputRailDataList[1].lossEstimateCtrl.SyncFetThermalImpedanceStage1;
                }
                else
                {
                    // This branch is reached only when rail 0's type is 1, yet the Schottky values
                    // are taken from rail 1, so the decision and the data come from different list
                    // elements.
                    VforwardCH2 = outputRailDataList[1].Vforward;
                    SchottkyVendorCH2 = outputRailDataList[1].SchottkyVendor;
                    SchottkyPartNameCH2 = outputRailDataList[1].SchottkyPartName;
                    NumOfSchottkyCH2 = outputRailDataList[1].NumOfSchottky;
                    SchottkyVRRMCH2 = outputRailDataList[1].SchottkyVRRM;
                    SchottkyIDCH2 = outputRailDataList[1].SchottkyID;
                    SchottkyPackageCH2 = outputRailDataList[1].SchottkyPackage;
                    SchottkyTypeCH2 = outputRailDataList[1].SchottkyType;
                    SchottkyLengthCH2 = outputRailDataList[1].SchottkyLength;
                    SchottkyWidthCH2 = outputRailDataList[1].SchottkyWidth;
                    SchottkyHeightCH2 = outputRailDataList[1].SchottkyHeight;
                }
                //If topology is BUCK-BOOST, there is a FET in stage 2
                if (topologyType == "Buck-Boost")
                {
                    // The stage-2 control FET of channel 2 is gated by the topology string read
                    // from rail 0 at the start; rail 1's own PartTopology is never consulted.
                    ControlFetCH2PartNameStage2 = outputRailDataList[1].lossEstimateCtrl.ControlMosfetPartNameStage2;
                    NumOfCH2ControlMosfetsStage2 = outputRailDataList[1].lossEstimateCtrl.NumOfControlMosfetsStage2;
                    RdsOnControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.RdsControlStage2;
                    RdsOn1ControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.RdsOn1ControlStage2;
                    Vgs1ControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.Vgs1ControlStage2;
                    Vgs2ControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.Vgs2ControlStage2;
                    QgControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.QgControlStage2;
                    QgsControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.QgsControlStage2;
                    QgdControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.QgdControlStage2;
                    CossControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.CossControlStage2;
                    RdsOn2ControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.RdsOn2ControlStage2;
                    Qg2ControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.Qg2ControlStage2;
                    VmillerControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.VmillerControlStage2;
                    VthControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.VthControlStage2;
                    RgateControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.RgateControlStage2;
                    ControlMosfetVendorCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.ControlMosfetVendorStage2;
                    VdssControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.VdssControlStage2;
                    VdiodeControlCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.VdiodeControlStage2;
                    ControlMosfetLengthCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.LengthControlStage2;
                    ControlMosfetWidthCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.WidthControlStage2;
                    ControlMosfetHeightCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.HeightControlStage2;
                    ControlMosfetPackageCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.ControlMosfetPackageStage2;
                    ControlMosfetUserNoteCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.ControlMosfetUserNoteStage2;
                    // This test is nested inside the Buck-Boost test and again keyed on rail 0's
                    // configuration type, so channel 2's stage-2 sync properties are written only
                    // when both conditions hold for the first rail.
                    if (outputRailDataList[0].SynchronousOrNonSynchronousConfigurationType != 1)
                    {
                        SyncFetCH2PartNameStage2 = outputRailDataList[1].lossEstimateCtrl.SyncMosfetPartNameStage2;
                        NumOfCH2SyncMosfetsStage2 = outputRailDataList[1].lossEstimateCtrl.NumOfSyncMosfetsStage2;
                        RdsSyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.RdsSyncStage2;
                        Rds1SyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.Rds1SyncStage2;
                        Vgs1SyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.Vgs1SyncStage2;
                        Vgs2SyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.Vgs2SyncStage2;
                        QgSyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.QgSyncStage2;
                        RgateSyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.RgateSyncStage2;
                        VdiodeSyncFetsCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.VdiodeSyncFetsStage2;
                        SyncMosfetVendorCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.SyncMosfetVendorStage2;
                        VdssSyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.VdssSyncStage2;
                        QgdSyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.QgdSyncStage2;
                        CossSyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.CossSyncStage2;
                        Rds2SyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.Rds2SyncStage2;
                        Qg2SyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.Qg2SyncStage2;
                        QgsSyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.QgsSyncStage2;
                        VmillerSyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.VmillerSyncStage2;
                        VthSyncCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.VthSyncStage2;
                        SyncMosfetLengthCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.LengthSyncStage2;
                        SyncMosfetWidthCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.WidthSyncStage2;
                        SyncMosfetHeightCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.HeightSyncStage2;
                        SyncMosfetPackageCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.SyncMosfetPackageStage2;
                        SyncMosfetUserNoteCH2Stage2 = outputRailDataList[1].lossEstimateCtrl.SyncMosfetUserNoteStage2;
                    }
                }
            }

            // Channel 3 uses list index 2 and the same decision sequence as channels 1 and 2. With
            // exactly three rails this is the last channel block to run, and all CH4 switch
            // properties keep the values they held before the call.
            if (outputRailDataList.Count() > 2)
            {
                TopFetCH3PartName = outputRailDataList[2].lossEstimateCtrl.ControlMosfetPartNameStage1;
                NumOfCH3TopMosfets = outputRailDataList[2].lossEstimateCtrl.NumOfControlMosfetsStage1;
                RdsOnTopCH3 = outputRailDataList[2].lossEstimateCtrl.RdsControlStage1;
                RdsOn1TopCH3 = outputRailDataList[2].lossEstimateCtrl.RdsOn1ControlStage1;
                Vgs1TopCH3 = outputRailDataList[2].lossEstimateCtrl.Vgs1ControlStage1;
                Vgs2TopCH3 = outputRailDataList[2].lossEstimateCtrl.Vgs2ControlStage1;
                QgTopCH3 = outputRailDataList[2].lossEstimateCtrl.QgControlStage1;
                QgsTopCH3 = outputRailDataList[2].lossEstimateCtrl.QgsControlStage1;
                QgdTopCH3 = outputRailDataList[2].lossEstimateCtrl.QgdControlStage1;
                CossTopCH3 = outputRailDataList[2].lossEstimateCtrl.CossControlStage1;
                RdsOn2TopCH3 = outputRailDataList[2].lossEstimateCtrl.RdsOn2ControlStage1;
                Qg2TopCH3 = outputRailDataList[2].lossEstimateCtrl.Qg2ControlStage1;
                VmillerTopCH3 = outputRailDataList[2].lossEstimateCtrl.VmillerControlStage1;
                VthTopCH3 = outputRailDataList[2].lossEstimateCtrl.VthControlStage1;
                RgateTopCH3 = outputRailDataList[2].lossEstimateCtrl.RgateControlStage1;
                TopMosfetVendorCH3 = outputRailDataList[2].lossEstimateCtrl.ControlMosfetVendorStage1;
                VdssTopCH3 = outputRailDataList[2].lossEstimateCtrl.VdssControlStage1;
                VdiodeTopCH3 = outputRailDataList[2].lossEstimateCtrl.VdiodeControlStage1;
                TopMosfetLengthCH3 = outputRailDataList[2].lossEstimateCtrl.LengthControlStage1;
                TopMosfetWidthCH3 = outputRailDataList[2].lossEstimateCtrl.WidthControlStage1;
                TopMosfetHeightCH3 = outputRailDataList[2].lossEstimateCtrl.HeightControlStage1;
                TopMosfetPackageCH3 = outputRailDataList[2].lossEstimateCtrl.ControlMosfetPackageStage1;
                TopMosfetUserNoteCH3 = outputRailDataList[2].lossEstimateCtrl.ControlMosfetUserNoteStage1;
                TopFetThermalImpedanceCH3 = outputRailDataList[2].lossEstimateCtrl.ControlFetThermalImpedanceStage1;
                // Rail 0's setting again decides between bottom FET and Schottky data, so within
                // one call channel 3 always takes the same branch as channel 1.
                if (outputRailDataList[0].SynchronousOrNonSynchronousConfigurationType != 1)
                {
                    BotFetCH3PartName = outputRailDataList[2].lossEstimateCtrl.SyncMosfetPartNameStage1;
                    NumOfCH3BotMosfets = outputRailDataList[2].lossEstimateCtrl.NumOfSyncMosfetsStage1;
                    RdsBotCH3 = outputRailDataList[2].lossEstimateCtrl.RdsSyncStage1;
                    Rds1BotCH3 = outputRailDataList[2].lossEstimateCtrl.Rds1SyncStage1;
                    Vgs1BotCH3 = outputRailDataList[2].lossEstimateCtrl.Vgs1SyncStage1;
                    Vgs2BotCH3 = outputRailDataList[2].lossEstimateCtrl.Vgs2SyncStage1;
                    QgBotCH3 = outputRailDataList[2].lossEstimateCtrl.QgSyncStage1;
                    RgateBotCH3 = outputRailDataList[2].lossEstimateCtrl.RgateSyncStage1;
                    VdiodeBotFetsCH3 = outputRailDataList[2].lossEstimateCtrl.VdiodeSyncFetsStage1;
                    BotMosfetVendorCH3 = outputRailDataList[2].lossEstimateCtrl.SyncMosfetVendorStage1;
                    VdssBotCH3 = outputRailDataList[2].lossEstimateCtrl.VdssSyncStage1;
                    QgdBotCH3 = outputRailDataList[2].lossEstimateCtrl.QgdSyncStage1;
                    CossBotCH3 = outputRailDataList[2].lossEstimateCtrl.CossSyncStage1;
                    Rds2BotCH3 = outputRailDataList[2].lossEstimateCtrl.Rds2SyncStage1;
                    Qg2BotCH3 = outputRailDataList[2].lossEstimateCtrl.Qg2SyncStage1;
                    QgsBotCH3 = outputRailDataList[2].lossEstimateCtrl.QgsSyncStage1;
                    VmillerBotCH3 = outputRailDataList[2].lossEstimateCtrl.VmillerSyncStage1;
                    VthBotCH3 = outputRailDataList[2].lossEstimateCtrl.VthSyncStage1;
                    BotMosfetLengthCH3 = outputRailDataList[2].lossEstimateCtrl.LengthSyncStage1;
                    BotMosfetWidthCH3 = outputRailDataList[2].lossEstimateCtrl.WidthSyncStage1;
                    BotMosfetHeightCH3 = outputRailDataList[2].lossEstimateCtrl.HeightSyncStage1;
                    BotMosfetPackageCH3 = outputRailDataList[2].lossEstimateCtrl.SyncMosfetPackageStage1;
                    BotMosfetUserNoteCH3 = outputRailDataList[2].lossEstimateCtrl.SyncMosfetUserNoteStage1;
                    BotFetThermalImpedanceCH3 = outputRailDataList[2].lossEstimateCtrl.SyncFetThermalImpedanceStage1;
                }
                else
                {
                    // Schottky data for channel 3, with its forward voltage, comes straight from
                    // the rail at index 2 rather than from its lossEstimateCtrl.
                    VforwardCH3 = outputRailDataList[2].Vforward;
                    SchottkyVendorCH3 = outputRailDataList[2].SchottkyVendor;
                    SchottkyPartNameCH3 = outputRailDataList[2].SchottkyPartName;
                    NumOfSchottkyCH3 = outputRailDataList[2].NumOfSchottky;
                    SchottkyVRRMCH3 = outputRailDataList[2].SchottkyVRRM;
                    SchottkyIDCH3 = outputRailDataList[2].SchottkyID;
                    SchottkyPackageCH3 = outputRailDataList[2].SchottkyPackage;
                    SchottkyTypeCH3 = outputRailDataList[2].SchottkyType;
                    SchottkyLengthCH3 = outputRailDataList[2].SchottkyLength;
                    SchottkyWidthCH3 = outputRailDataList[2].SchottkyWidth;
                    SchottkyHeightCH3 = outputRailDataList[2].SchottkyHeight;
                }
                //If topology is BUCK-BOOST, there is a FET in stage 2
                if (topologyType == "Buck-Boost")
                {
                    // Example: topology "Buck-Boost" with rail 0 type 0 and three rails gives
                    // channels 1 to 3 both stage-2 control and stage-2 sync values. The same list
                    // with topology "Buck" writes no stage-2 property at all.
                    ControlFetCH3PartNameStage2 = outputRailDataList[2].lossEstimateCtrl.ControlMosfetPartNameStage2;
                    NumOfCH3ControlMosfetsStage2 = outputRailDataList[2].lossEstimateCtrl.NumOfControlMosfetsStage2;
                    RdsOnControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.RdsControlStage2;
                    RdsOn1ControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.RdsOn1ControlStage2;
                    Vgs1ControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.Vgs1ControlStage2;
                    Vgs2ControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.Vgs2ControlStage2;
                    QgControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.QgControlStage2;
                    QgsControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.QgsControlStage2;
                    QgdControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.QgdControlStage2;
                    CossControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.CossControlStage2;
                    RdsOn2ControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.RdsOn2ControlStage2;
                    Qg2ControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.Qg2ControlStage2;
                    VmillerControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.VmillerControlStage2;
                    VthControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.VthControlStage2;
                    RgateControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.RgateControlStage2;
                    ControlMosfetVendorCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.ControlMosfetVendorStage2;
                    VdssControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.VdssControlStage2;
                    VdiodeControlCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.VdiodeControlStage2;
                    ControlMosfetLengthCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.LengthControlStage2;
                    ControlMosfetWidthCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.WidthControlStage2;
                    ControlMosfetHeightCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.HeightControlStage2;
                    ControlMosfetPackageCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.ControlMosfetPackageStage2;
                    ControlMosfetUserNoteCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.ControlMosfetUserNoteStage2;
                    if (outputRailDataList[0].SynchronousOrNonSynchronousConfigurationType != 1)
                    {
                        SyncFetCH3PartNameStage2 = outputRailDataList[2].lossEstimateCtrl.SyncMosfetPartNameStage2;
                        NumOfCH3SyncMosfetsStage2 = outputRailDataList[2].lossEstimateCtrl.NumOfSyncMosfetsStage2;
                        RdsSyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.RdsSyncStage2;
                        Rds1SyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.Rds1SyncStage2;
                        Vgs1SyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.Vgs1SyncStage2;
                        Vgs2SyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.Vgs2SyncStage2;
                        QgSyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.QgSyncStage2;
                        RgateSyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.RgateSyncStage2;
                        VdiodeSyncFetsCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.VdiodeSyncFetsStage2;
                        SyncMosfetVendorCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.SyncMosfetVendorStage2;
                        VdssSyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.VdssSyncStage2;
                        QgdSyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.QgdSyncStage2;
                        CossSyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.CossSyncStage2;
                        Rds2SyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.Rds2SyncStage2;
                        Qg2SyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.Qg2SyncStage2;
                        QgsSyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.QgsSyncStage2;
                        VmillerSyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.VmillerSyncStage2;
                        VthSyncCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.VthSyncStage2;
                        SyncMosfetLengthCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.LengthSyncStage2;
                        SyncMosfetWidthCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.WidthSyncStage2;
                        SyncMosfetHeightCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.HeightSyncStage2;
                        SyncMosfetPackageCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.SyncMosfetPackageStage2;
                        SyncMosfetUserNoteCH3Stage2 = outputRailDataList[2].lossEstimateCtrl.SyncMosfetUserNoteStage2;
                    }
                }
            }

            // Channel 4 is the highest channel handled; it needs at least four rails and reads
            // index 3.
            if (outputRailDataList.Count() > 3)
            {
                TopFetCH4PartName = outputRailDataList[3].lossEstimateCtrl.ControlMosfetPartNameStage1;
                NumOfCH4TopMosfets = outputRailDataList[3].lossEstimateCtrl.NumOfControlMosfetsStage1;
                RdsOnTopCH4 = outputRailDataList[3].lossEstimateCtrl.RdsControlStage1;
                RdsOn1TopCH4 = outputRailDataList[3].lossEstimateCtrl.RdsOn1ControlStage1;
                Vgs1TopCH4 = outputRailDataList[3].lossEstimateCtrl.Vgs1ControlStage1;
                Vgs2TopCH4 = outputRailDataList[3].lossEstimateCtrl.Vgs2ControlStage1;
                QgTopCH4 = outputRailDataList[3].lossEstimateCtrl.QgControlStage1;
                QgsTopCH4 = outputRailDataList[3].lossEstimateCtrl.QgsControlStage1;
                QgdTopCH4 = outputRailDataList[3].lossEstimateCtrl.QgdControlStage1;
                CossTopCH4 = outputRailDataList[3].lossEstimateCtrl.CossControlStage1;
                RdsOn2TopCH4 = outputRailDataList[3].lossEstimateCtrl.RdsOn2ControlStage1;
                Qg2TopCH4 = outputRailDataList[3].lossEstimateCtrl.Qg2ControlStage1;
                VmillerTopCH4 = outputRailDataList[3].lossEstimateCtrl.VmillerControlStage1;
                VthTopCH4 = outputRailDataList[3].lossEstimateCtrl.VthControlStage1;
                RgateTopCH4 = outputRailDataList[3].lossEstimateCtrl.RgateControlStage1;
                TopMosfetVendorCH4 = outputRailDataList[3].lossEstimateCtrl.ControlMosfetVendorStage1;
                VdssTopCH4 = outputRailDataList[3].lossEstimateCtrl.VdssControlStage1;
                VdiodeTopCH4 = outputRailDataList[3].lossEstimateCtrl.VdiodeControlStage1;
                TopMosfetLengthCH4 = outputRailDataList[3].lossEstimateCtrl.LengthControlStage1;
                TopMosfetWidthCH4 = outputRailDataList[3].lossEstimateCtrl.WidthControlStage1;
                TopMosfetHeightCH4 = outputRailDataList[3].lossEstimateCtrl.HeightControlStage1;
                TopMosfetPackageCH4 = outputRailDataList[3].lossEstimateCtrl.ControlMosfetPackageStage1;
                TopMosfetUserNoteCH4 = outputRailDataList[3].lossEstimateCtrl.ControlMosfetUserNoteStage1;
                TopFetThermalImpedanceCH4 = outputRailDataList[3].lossEstimateCtrl.ControlFetThermalImpedanceStage1;
                // Every channel's choice between bottom FET and Schottky comes from this one
                // rail-0 value, so the branch taken here matches the branch taken for channels 1
                // to 3 in the same call.
                if (outputRailDataList[0].SynchronousOrNonSynchronousConfigurationType != 1)
                {
                    BotFetCH4PartName = outputRailDataList[3].lossEstimateCtrl.SyncMosfetPartNameStage1;
                    NumOfCH4BotMosfets = outputRailDataList[3].lossEstimateCtrl.NumOfSyncMosfetsStage1;
                    RdsBotCH4 = outputRailDataList[3].lossEstimateCtrl.RdsSyncStage1;
                    Rds1BotCH4 = outputRailDataList[3].lossEstimateCtrl.Rds1SyncStage1;
                    Vgs1BotCH4 = outputRailDataList[3].lossEstimateCtrl.Vgs1SyncStage1;
                    Vgs2BotCH4 = outputRailDataList[3].lossEstimateCtrl.Vgs2SyncStage1;
                    QgBotCH4 = outputRailDataList[3].lossEstimateCtrl.QgSyncStage1;
                    RgateBotCH4 = outputRailDataList[3].lossEstimateCtrl.RgateSyncStage1;
                    VdiodeBotFetsCH4 = outputRailDataList[3].lossEstimateCtrl.VdiodeSyncFetsStage1;
                    BotMosfetVendorCH4 = outputRailDataList[3].lossEstimateCtrl.SyncMosfetVendorStage1;
                    VdssBotCH4 = outputRailDataList[3].lossEstimateCtrl.VdssSyncStage1;
                    QgdBotCH4 = outputRailDataList[3].lossEstimateCtrl.QgdSyncStage1;
                    CossBotCH4 = outputRailDataList[3].lossEstimateCtrl.CossSyncStage1;
                    Rds2BotCH4 = outputRailDataList[3].lossEstimateCtrl.Rds2SyncStage1;
                    Qg2BotCH4 = outputRailDataList[3].lossEstimateCtrl.Qg2SyncStage1;
                    QgsBotCH4 = outputRailDataList[3].lossEstimateCtrl.QgsSyncStage1;
                    VmillerBotCH4 = outputRailDataList[3].lossEstimateCtrl.VmillerSyncStage1;
                    VthBotCH4 = outputRailDataList[3].lossEstimateCtrl.VthSyncStage1;
                    BotMosfetLengthCH4 = outputRailDataList[3].lossEstimateCtrl.LengthSyncStage1;
                    BotMosfetWidthCH4 = outputRailDataList[3].lossEstimateCtrl.WidthSyncStage1;
                    BotMosfetHeightCH4 = outputRailDataList[3].lossEstimateCtrl.HeightSyncStage1;
                    BotMosfetPackageCH4 = outputRailDataList[3].lossEstimateCtrl.SyncMosfetPackageStage1;
                    BotMosfetUserNoteCH4 = outputRailDataList[3].lossEstimateCtrl.SyncMosfetUserNoteStage1;
                    BotFetThermalImpedanceCH4 = outputRailDataList[3].lossEstimateCtrl.SyncFetThermalImpedanceStage1;
                }
                else
                {
                    // Schottky data for channel 4 comes from the rail at index 3.
                    VforwardCH4 = outputRailDataList[3].Vforward;
                    SchottkyVendorCH4 = outputRailDataList[3].SchottkyVendor;
                    SchottkyPartNameCH4 = outputRailDataList[3].SchottkyPartName;
                    NumOfSchottkyCH4 = outputRailDataList[3].NumOfSchottky;
                    SchottkyVRRMCH4 = outputRailDataList[3].SchottkyVRRM;
                    SchottkyIDCH4 = outputRailDataList[3].SchottkyID;
                    SchottkyPackageCH4 = outputRailDataList[3].SchottkyPackage;
                    SchottkyTypeCH4 = outputRailDataList[3].SchottkyType;
                    SchottkyLengthCH4 = outputRailDataList[3].SchottkyLength;
                    SchottkyWidthCH4 = outputRailDataList[3].SchottkyWidth;
                    SchottkyHeightCH4 = outputRailDataList[3].SchottkyHeight;
                }
                //If topology is BUCK-BOOST, there is a FET in stage 2
                if (topologyType == "Buck-Boost")
                {
                    // The Buck-Boost decision for channel 4 uses the same topologyType local as
                    // the first three channels.
                    ControlFetCH4PartNameStage2 = outputRailDataList[3].lossEstimateCtrl.ControlMosfetPartNameStage2;
                    NumOfCH4ControlMosfetsStage2 = outputRailDataList[3].lossEstimateCtrl.NumOfControlMosfetsStage2;
                    RdsOnControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.RdsControlStage2;
                    RdsOn1ControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.RdsOn1ControlStage2;
                    Vgs1ControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.Vgs1ControlStage2;
                    Vgs2ControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.Vgs2ControlStage2;
                    QgControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.QgControlStage2;
                    QgsControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.QgsControlStage2;
                    QgdControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.QgdControlStage2;
                    CossControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.CossControlStage2;
                    RdsOn2ControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.RdsOn2ControlStage2;
                    Qg2ControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.Qg2ControlStage2;
                    VmillerControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.VmillerControlStage2;
                    VthControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.VthControlStage2;
                    RgateControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.RgateControlStage2;
                    ControlMosfetVendorCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.ControlMosfetVendorStage2;
                    VdssControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.VdssControlStage2;
                    VdiodeControlCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.VdiodeControlStage2;
                    ControlMosfetLengthCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.LengthControlStage2;
                    ControlMosfetWidthCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.WidthControlStage2;
                    ControlMosfetHeightCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.HeightControlStage2;
                    ControlMosfetPackageCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.ControlMosfetPackageStage2;
                    ControlMosfetUserNoteCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.ControlMosfetUserNoteStage2;
                    if (outputRailDataList[0].SynchronousOrNonSynchronousConfigurationType != 1)
                    {
                        SyncFetCH4PartNameStage2 = outputRailDataList[3].lossEstimateCtrl.SyncMosfetPartNameStage2;
                        NumOfCH4SyncMosfetsStage2 = outputRailDataList[3].lossEstimateCtrl.NumOfSyncMosfetsStage2;
                        RdsSyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.RdsSyncStage2;
                        Rds1SyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.Rds1SyncStage2;
                        Vgs1SyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.Vgs1SyncStage2;
                        Vgs2SyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.Vgs2SyncStage2;
                        QgSyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.QgSyncStage2;
                        RgateSyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.RgateSyncStage2;
                        VdiodeSyncFetsCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.VdiodeSyncFetsStage2;
                        SyncMosfetVendorCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.SyncMosfetVendorStage2;
                        VdssSyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.VdssSyncStage2;
                        QgdSyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.QgdSyncStage2;
                        CossSyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.CossSyncStage2;
                        Rds2SyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.Rds2SyncStage2;
                        Qg2SyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.Qg2SyncStage2;
                        QgsSyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.QgsSyncStage2;
                        VmillerSyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.VmillerSyncStage2;
                        VthSyncCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.VthSyncStage2;
                        SyncMosfetLengthCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.LengthSyncStage2;
                        SyncMosfetWidthCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.WidthSyncStage2;
                        SyncMosfetHeightCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.HeightSyncStage2;
                        SyncMosfetPackageCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.SyncMosfetPackageStage2;
                        SyncMosfetUserNoteCH4Stage2 = outputRailDataList[3].lossEstimateCtrl.SyncMosfetUserNoteStage2;
                    }
                }
            }

            // IcThetaJA and IcTa exist once per converter here and come only from rail 0's
            // lossEstimateCtrl; the same fields on other rails are ignored.
            IcThetaJA = outputRailDataList[0].lossEstimateCtrl.IcThetaJA;
            IcTa = outputRailDataList[0].lossEstimateCtrl.IcTa;
            // ExtvccVoltage and InductorCoreLoss, by contrast, are stored per channel, and channel
            // 1's values are set on every call.
            ExtvccVoltageCH1 = outputRailDataList[0].lossEstimateCtrl.ExtvccVoltage;
            InductorCoreLossCH1 = outputRailDataList[0].lossEstimateCtrl.InductorCoreLoss;

            // This third set of length checks finishes the per-channel copy. With a single rail
            // only the CH1 values change, and the CH2 to CH4 extvcc and core-loss properties keep
            // their earlier values.
            if (outputRailDataList.Count() > 1)
            {
                ExtvccVoltageCH2 = outputRailDataList[1].lossEstimateCtrl.ExtvccVoltage;
                InductorCoreLossCH2 = outputRailDataList[1].lossEstimateCtrl.InductorCoreLoss;
            }

            // Runs for three or more rails, from index 2.
            if (outputRailDataList.Count() > 2)
            {
                ExtvccVoltageCH3 = outputRailDataList[2].lossEstimateCtrl.ExtvccVoltage;
                InductorCoreLossCH3 = outputRailDataList[2].lossEstimateCtrl.InductorCoreLoss;
            }

            // Runs for four or more rails, from index 3.
            if (outputRailDataList.Count() > 3)
            {
                // This is the last assignment of the method. It returns nothing, so callers see
                // the result only through the properties it has set.
                ExtvccVoltageCH4 = outputRailDataList[3].lossEstimateCtrl.ExtvccVoltage;
                InductorCoreLossCH4 = outputRailDataList[3].lossEstimateCtrl.InductorCoreLoss;
            }
        }
    }
}
