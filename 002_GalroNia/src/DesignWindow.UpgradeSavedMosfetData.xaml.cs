/*
 * Copies the per-channel MOSFET fields that older project files kept on ConverterSpec into the
 * matching OutputRailData records, so rails loaded from such a file carry them in the per-rail
 * layout. The work happens only when the file's update version is below both the running version
 * and 5, and HasInterMOSFET is false; then rail index i receives the CH(i+1) values for i from 0
 * to 3. The spec's Top set fills control stage 1 and its Control…Stage2 set fills control stage 2.
 * Only when supportsSynchronousSyncFet is true do the Bot set and the Sync…Stage2 set fill sync
 * stages 1 and 2. The rails are edited in place and the same list is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Data.Entity;
using System.Windows;
using System.Windows.Forms.DataVisualization.Charting;
using System.Timers;
using System.Windows.Markup;
using System.Resources;
using System.Windows.Media.Animation;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for DesignWindow.xaml
    /// </summary>
    public partial class DesignWindow : Window
    {
        /// <summary>
        /// The inputs are the version stored in the file, the running version, the project's spec
        /// and the rails read from that file. If the version test fails, outputRailDataList comes
        /// back untouched, even when it is null. If the test passes, a null list makes Count()
        /// throw ArgumentNullException whatever HasInterMOSFET is. When HasInterMOSFET is false, a
        /// null projectConverterSpec or a null rail at index 0 to 3 throws NullReferenceException
        /// on its first access. The returned reference is outputRailDataList itself, so callers may
        /// use either one afterwards.
        /// </summary>
        private List<OutputRailData> appendAnyConverterSpecDataToOutputRailData(double fileGalroNiaUpdateVer, double thisGalroNiaUpdateVer, ConverterSpec projectConverterSpec, List<OutputRailData> outputRailDataList)
        {
            List<OutputRailData> tempOutputRailDataList = new List<OutputRailData>();

            // After this line both names refer to one List object, not a copy, so each assignment
            // below changes an OutputRailData owned by the caller's list. OutputRailData must be a
            // class, because assigning a property through a List indexer does not compile for a
            // struct element. A caller that needs the loaded values kept must copy the list and
            // its items before calling.
            tempOutputRailDataList = outputRailDataList; //set temp set equal to the incoming list

            //Add fet info from the previous format to the new format... only needed if the file was saved with an older update version
            if (fileGalroNiaUpdateVer < thisGalroNiaUpdateVer && fileGalroNiaUpdateVer < 5)
            {
                // The guard above needs both of its tests to pass. For example, a file at 4.5 with
                // a running version of 6 passes both. A file at 5 with a running version of 6
                // fails the second test. A file at 3 with a running version of 3 fails the first
                // test, even though 3 is below 5. The versions are plain doubles, so 4.99 still
                // counts as older than 5. The loop visits every rail, but only indices 0 to 3 have
                // a branch, so a fifth or later rail passes through unchanged. An empty list skips
                // the loop and is returned empty.
                for (int i = 0; i < outputRailDataList.Count(); i++)
                {
                    // HasInterMOSFET is a member of this class and is read again on each pass;
                    // this method never assigns it. When it is true, no field on any rail is
                    // touched, so passing the version test alone does not mean a migration
                    // happens. Rails after index 3 are excluded by the index branches below, not
                    // by this test.
                    if (!HasInterMOSFET)
                    {
                        //only supports 4 rails, so use an if else statement
                        if (i == 0)
                        {
                            //control fets stage 1 ch1
                            tempOutputRailDataList[i].PartNameControlStage1 = projectConverterSpec.TopFetCH1PartName;
                            // Rail 0 takes channel 1's values. The spec names put the position
                            // word and the channel number in varying order (TopFetCH1PartName,
                            // NumOfCH1TopMosfets, RdsOnTopCH1), so pairs are matched by kind
                            // rather than by one name pattern. When adding a field, check the
                            // spec's spelling for each of the four channels. Nothing is scaled,
                            // clamped or defaulted here, so a zero count in the spec becomes a
                            // zero count on the rail.
                            tempOutputRailDataList[i].NumFetsControlStage1 = projectConverterSpec.NumOfCH1TopMosfets;
                            tempOutputRailDataList[i].RdsonControlStage1 = projectConverterSpec.RdsOnTopCH1;
                            // The spec's RdsOn, RdsOn1 and RdsOn2 become the rail's Rdson, Rdson1
                            // and Rdson2; only the case of "On" changes. Because of that, a
                            // case-sensitive search for "RdsOn" finds the spec side but not the
                            // rail side.
                            tempOutputRailDataList[i].Rdson1ControlStage1 = projectConverterSpec.RdsOn1TopCH1;
                            tempOutputRailDataList[i].Vgs1ControlStage1 = projectConverterSpec.Vgs1TopCH1;
                            tempOutputRailDataList[i].Vgs2ControlStage1 = projectConverterSpec.Vgs2TopCH1;
                            // Qg, Qgs, Qgd and, further down, Qg2 are each copied on their own
                            // line. None is computed from another here, so if the spec holds
                            // values that disagree with each other, the rail receives them
                            // unchanged.
                            tempOutputRailDataList[i].QgControlStage1 = projectConverterSpec.QgTopCH1;
                            tempOutputRailDataList[i].QgsControlStage1 = projectConverterSpec.QgsTopCH1;
                            tempOutputRailDataList[i].QgdControlStage1 = projectConverterSpec.QgdTopCH1;
                            // Coss, Vdss and Vdiode are copied the same way as the gate fields.
                            // They do not depend on supportsSynchronousSyncFet, because that flag
                            // only guards the sync groups.
                            tempOutputRailDataList[i].CossControlStage1 = projectConverterSpec.CossTopCH1;
                            tempOutputRailDataList[i].Rdson2ControlStage1 = projectConverterSpec.RdsOn2TopCH1;
                            tempOutputRailDataList[i].Qg2ControlStage1 = projectConverterSpec.Qg2TopCH1;
                            tempOutputRailDataList[i].VmillerControlStage1 = projectConverterSpec.VmillerTopCH1;
                            tempOutputRailDataList[i].VthControlStage1 = projectConverterSpec.VthTopCH1;
                            // The rail's Rg field reads the spec's Rgate field. This is one of the
                            // pairs whose names differ by more than position and channel, so
                            // searching for the rail name alone will not find the source.
                            tempOutputRailDataList[i].RgControlStage1 = projectConverterSpec.RgateTopCH1;
                            // Vendor, package and user note are copied in the same block as the
                            // numeric fields. A migrated stage therefore gets its descriptive
                            // fields and its values from the same channel.
                            tempOutputRailDataList[i].VendorControlStage1 = projectConverterSpec.TopMosfetVendorCH1;
                            tempOutputRailDataList[i].VdssControlStage1 = projectConverterSpec.VdssTopCH1;
                            tempOutputRailDataList[i].VdiodeControlStage1 = projectConverterSpec.VdiodeTopCH1;
                            // Length, width and height are copied one by one into the rail's three
                            // size fields, in the same order on both sides. Nothing here checks
                            // that the three values match each other or the package field.
                            tempOutputRailDataList[i].LengthControlStage1 = projectConverterSpec.TopMosfetLengthCH1;
                            tempOutputRailDataList[i].WidthControlStage1 = projectConverterSpec.TopMosfetWidthCH1;
                            tempOutputRailDataList[i].HeightControlStage1 = projectConverterSpec.TopMosfetHeightCH1;
                            tempOutputRailDataList[i].PackageControlStage1 = projectConverterSpec.TopMosfetPackageCH1;
                            tempOutputRailDataList[i].UserNoteControlStage1 = projectConverterSpec.TopMosfetUserNoteCH1;
                            // The rail's ThetaJX is filled from the spec's
                            // TopFetThermalImpedanceCH1. Here too the two sides use different
                            // words for the same slot, which matters when tracing a rail field
                            // back to its source.
                            tempOutputRailDataList[i].ThetaJXControlStage1 = projectConverterSpec.TopFetThermalImpedanceCH1;

                            //control fets stage 2 ch1
                            tempOutputRailDataList[i].PartNameControlStage2 = projectConverterSpec.ControlFetCH1PartNameStage2;
                            // Control stage 2 for rail 0 is copied whether or not
                            // supportsSynchronousSyncFet is set. The spec names switch here from
                            // the Top pattern to ControlFet/Control…CH1Stage2, with the channel
                            // number in the middle and the stage at the end.
                            tempOutputRailDataList[i].NumFetsControlStage2 = projectConverterSpec.NumOfCH1ControlMosfetsStage2;
                            tempOutputRailDataList[i].RdsonControlStage2 = projectConverterSpec.RdsOnControlCH1Stage2;
                            tempOutputRailDataList[i].Rdson1ControlStage2 = projectConverterSpec.RdsOn1ControlCH1Stage2;
                            tempOutputRailDataList[i].Vgs1ControlStage2 = projectConverterSpec.Vgs1ControlCH1Stage2;
                            tempOutputRailDataList[i].Vgs2ControlStage2 = projectConverterSpec.Vgs2ControlCH1Stage2;
                            tempOutputRailDataList[i].QgControlStage2 = projectConverterSpec.QgControlCH1Stage2;
                            tempOutputRailDataList[i].QgsControlStage2 = projectConverterSpec.QgsControlCH1Stage2;
                            tempOutputRailDataList[i].QgdControlStage2 = projectConverterSpec.QgdControlCH1Stage2;
                            tempOutputRailDataList[i].CossControlStage2 = projectConverterSpec.CossControlCH1Stage2;
                            tempOutputRailDataList[i].Rdson2ControlStage2 = projectConverterSpec.RdsOn2ControlCH1Stage2;
                            tempOutputRailDataList[i].Qg2ControlStage2 = projectConverterSpec.Qg2ControlCH1Stage2;
                            tempOutputRailDataList[i].VmillerControlStage2 = projectConverterSpec.VmillerControlCH1Stage2;
                            tempOutputRailDataList[i].VthControlStage2 = projectConverterSpec.VthControlCH1Stage2;
                            // Again the rail's Rg is taken from a source named Rgate, this time
                            // RgateControlCH1Stage2.
                            tempOutputRailDataList[i].RgControlStage2 = projectConverterSpec.RgateControlCH1Stage2;
                            tempOutputRailDataList[i].VendorControlStage2 = projectConverterSpec.ControlMosfetVendorCH1Stage2;
                            tempOutputRailDataList[i].VdssControlStage2 = projectConverterSpec.VdssControlCH1Stage2;
                            tempOutputRailDataList[i].VdiodeControlStage2 = projectConverterSpec.VdiodeControlCH1Stage2;
                            tempOutputRailDataList[i].LengthControlStage2 = projectConverterSpec.ControlMosfetLengthCH1Stage2;
                            tempOutputRailDataList[i].WidthControlStage2 = projectConverterSpec.ControlMosfetWidthCH1Stage2;
                            tempOutputRailDataList[i].HeightControlStage2 = projectConverterSpec.ControlMosfetHeightCH1Stage2;
                            tempOutputRailDataList[i].PackageControlStage2 = projectConverterSpec.ControlMosfetPackageCH1Stage2;
                            tempOutputRailDataList[i].UserNoteControlStage2 = projectConverterSpec.ControlMosfetUserNoteCH1Stage2;
                            // This is the last unconditional field for rail 0. Everything after it
                            // on this rail depends on the sync flag.
                            tempOutputRailDataList[i].ThetaJXControlStage2 = projectConverterSpec.ControlFetThermalImpedanceCH1Stage2;

                            // The flag is checked separately inside each rail branch. When it is
                            // false, all sync fields for this rail keep whatever values the rail
                            // had when it was passed in, while both control stages are still
                            // overwritten. For example, a version 4 file with the flag off ends up
                            // with control stages 1 and 2 filled from CH1 and sync stages 1 and 2
                            // as loaded.
                            if (supportsSynchronousSyncFet)
                            {
                                //Sync fet stage1
                                tempOutputRailDataList[i].PartNameSyncStage1 = projectConverterSpec.BotFetCH1PartName;
                                // Sync stage 1 takes the spec's Bot fields for the same channel.
                                // Several source names lack the "On" used on the control side:
                                // RdsonSyncStage1 comes from RdsBotCH1, and Rdson1/Rdson2 come
                                // from Rds1BotCH1/Rds2BotCH1.
                                tempOutputRailDataList[i].NumFetsSyncStage1 = projectConverterSpec.NumOfCH1BotMosfets;
                                tempOutputRailDataList[i].RdsonSyncStage1 = projectConverterSpec.RdsBotCH1;
                                tempOutputRailDataList[i].Rdson1SyncStage1 = projectConverterSpec.Rds1BotCH1;
                                tempOutputRailDataList[i].Vgs1SyncStage1 = projectConverterSpec.Vgs1BotCH1;
                                tempOutputRailDataList[i].Vgs2SyncStage1 = projectConverterSpec.Vgs2BotCH1;
                                tempOutputRailDataList[i].QgSyncStage1 = projectConverterSpec.QgBotCH1;
                                // The sync groups set their fields in a different order from the
                                // control groups; Rg, Vdiode and Vendor come early and Qgs comes
                                // late. To check that a group is complete, compare the groups by
                                // property name, not by position.
                                tempOutputRailDataList[i].RgSyncStage1 = projectConverterSpec.RgateBotCH1;
                                // The diode source is VdiodeBotFetsCH1, with "Fets" in its name,
                                // unlike the control side's VdiodeTopCH1.
                                tempOutputRailDataList[i].VdiodeSyncStage1 = projectConverterSpec.VdiodeBotFetsCH1;
                                tempOutputRailDataList[i].VendorSyncStage1 = projectConverterSpec.BotMosfetVendorCH1;
                                tempOutputRailDataList[i].VdssSyncStage1 = projectConverterSpec.VdssBotCH1;
                                tempOutputRailDataList[i].QgdSyncStage1 = projectConverterSpec.QgdBotCH1;
                                tempOutputRailDataList[i].CossSyncStage1 = projectConverterSpec.CossBotCH1;
                                tempOutputRailDataList[i].Rdson2SyncStage1 = projectConverterSpec.Rds2BotCH1;
                                tempOutputRailDataList[i].Qg2SyncStage1 = projectConverterSpec.Qg2BotCH1;
                                tempOutputRailDataList[i].QgsSyncStage1 = projectConverterSpec.QgsBotCH1;
                                tempOutputRailDataList[i].VmillerSyncStage1 = projectConverterSpec.VmillerBotCH1;
                                tempOutputRailDataList[i].VthSyncStage1 = projectConverterSpec.VthBotCH1;
                                tempOutputRailDataList[i].LengthSyncStage1 = projectConverterSpec.BotMosfetLengthCH1;
                                tempOutputRailDataList[i].WidthSyncStage1 = projectConverterSpec.BotMosfetWidthCH1;
                                tempOutputRailDataList[i].HeightSyncStage1 = projectConverterSpec.BotMosfetHeightCH1;
                                tempOutputRailDataList[i].PackageSyncStage1 = projectConverterSpec.BotMosfetPackageCH1;
                                tempOutputRailDataList[i].UserNoteSyncStage1 = projectConverterSpec.BotMosfetUserNoteCH1;
                                // Sync stage 1 ends with the thermal field taken from
                                // BotFetThermalImpedanceCH1. The group below reads
                                // SyncFet/Sync…Stage2 names, not Bot names.
                                tempOutputRailDataList[i].ThetaJXSyncStage1 = projectConverterSpec.BotFetThermalImpedanceCH1;

                                //Sync fet stage2
                                tempOutputRailDataList[i].PartNameSyncStage2 = projectConverterSpec.SyncFetCH1PartNameStage2;
                                // Sync stage 2 reads the Sync…CH1Stage2 fields, which put the
                                // channel before the stage, the same way control stage 2 does. Its
                                // Rds sources also drop "On" (RdsSyncCH1Stage2, Rds1SyncCH1Stage2,
                                // Rds2SyncCH1Stage2).
                                tempOutputRailDataList[i].NumFetsSyncStage2 = projectConverterSpec.NumOfCH1SyncMosfetsStage2;
                                tempOutputRailDataList[i].RdsonSyncStage2 = projectConverterSpec.RdsSyncCH1Stage2;
                                tempOutputRailDataList[i].Rdson1SyncStage2 = projectConverterSpec.Rds1SyncCH1Stage2;
                                tempOutputRailDataList[i].Vgs1SyncStage2 = projectConverterSpec.Vgs1SyncCH1Stage2;
                                tempOutputRailDataList[i].Vgs2SyncStage2 = projectConverterSpec.Vgs2SyncCH1Stage2;
                                tempOutputRailDataList[i].QgSyncStage2 = projectConverterSpec.QgSyncCH1Stage2;
                                tempOutputRailDataList[i].RgSyncStage2 = projectConverterSpec.RgateSyncCH1Stage2;
                                tempOutputRailDataList[i].VdiodeSyncStage2 = projectConverterSpec.VdiodeSyncFetsCH1Stage2;
                                tempOutputRailDataList[i].VendorSyncStage2 = projectConverterSpec.SyncMosfetVendorCH1Stage2;
                                tempOutputRailDataList[i].VdssSyncStage2 = projectConverterSpec.VdssSyncCH1Stage2;
                                tempOutputRailDataList[i].QgdSyncStage2 = projectConverterSpec.QgdSyncCH1Stage2;
                                tempOutputRailDataList[i].CossSyncStage2 = projectConverterSpec.CossSyncCH1Stage2;
                                tempOutputRailDataList[i].Rdson2SyncStage2 = projectConverterSpec.Rds2SyncCH1Stage2;
                                tempOutputRailDataList[i].Qg2SyncStage2 = projectConverterSpec.Qg2SyncCH1Stage2;
                                tempOutputRailDataList[i].QgsSyncStage2 = projectConverterSpec.QgsSyncCH1Stage2;
                                tempOutputRailDataList[i].VmillerSyncStage2 = projectConverterSpec.VmillerSyncCH1Stage2;
                                tempOutputRailDataList[i].VthSyncStage2 = projectConverterSpec.VthSyncCH1Stage2;
                                tempOutputRailDataList[i].LengthSyncStage2 = projectConverterSpec.SyncMosfetLengthCH1Stage2;
                                tempOutputRailDataList[i].WidthSyncStage2 = projectConverterSpec.SyncMosfetWidthCH1Stage2;
                                tempOutputRailDataList[i].HeightSyncStage2 = projectConverterSpec.SyncMosfetHeightCH1Stage2;
                                tempOutputRailDataList[i].PackageSyncStage2 = projectConverterSpec.SyncMosfetPackageCH1Stage2;
                                tempOutputRailDataList[i].UserNoteSyncStage2 = projectConverterSpec.SyncMosfetUserNoteCH1Stage2;
                                // This is the last field copied for rail 0. Rails 1 to 3 below
                                // repeat the same four groups with CH2, CH3 and CH4 sources.
                                tempOutputRailDataList[i].ThetaJXSyncStage2 = projectConverterSpec.SyncFetThermalImpedanceCH1Stage2;
                            }
                        }
                        else if (i == 1)
                        {
                            //control fets stage 1 ch2
                            tempOutputRailDataList[i].PartNameControlStage1 = projectConverterSpec.TopFetCH2PartName;
                            // Rail 1 takes channel 2. The block matches rail 0 field for field,
                            // with only CH1 changed to CH2. A field added to or removed from one
                            // rail block has to be changed in all four, or rails migrated from the
                            // same file would differ in which fields were filled.
                            tempOutputRailDataList[i].NumFetsControlStage1 = projectConverterSpec.NumOfCH2TopMosfets;
                            tempOutputRailDataList[i].RdsonControlStage1 = projectConverterSpec.RdsOnTopCH2;
                            tempOutputRailDataList[i].Rdson1ControlStage1 = projectConverterSpec.RdsOn1TopCH2;
                            tempOutputRailDataList[i].Vgs1ControlStage1 = projectConverterSpec.Vgs1TopCH2;
                            tempOutputRailDataList[i].Vgs2ControlStage1 = projectConverterSpec.Vgs2TopCH2;
                            tempOutputRailDataList[i].QgControlStage1 = projectConverterSpec.QgTopCH2;
                            tempOutputRailDataList[i].QgsControlStage1 = projectConverterSpec.QgsTopCH2;
                            tempOutputRailDataList[i].QgdControlStage1 = projectConverterSpec.QgdTopCH2;
                            tempOutputRailDataList[i].CossControlStage1 = projectConverterSpec.CossTopCH2;
                            tempOutputRailDataList[i].Rdson2ControlStage1 = projectConverterSpec.RdsOn2TopCH2;
                            tempOutputRailDataList[i].Qg2ControlStage1 = projectConverterSpec.Qg2TopCH2;
                            tempOutputRailDataList[i].VmillerControlStage1 = projectConverterSpec.VmillerTopCH2;
                            tempOutputRailDataList[i].VthControlStage1 = projectConverterSpec.VthTopCH2;
                            tempOutputRailDataList[i].RgControlStage1 = projectConverterSpec.RgateTopCH2;
                            tempOutputRailDataList[i].VendorControlStage1 = projectConverterSpec.TopMosfetVendorCH2;
                            tempOutputRailDataList[i].VdssControlStage1 = projectConverterSpec.VdssTopCH2;
                            tempOutputRailDataList[i].VdiodeControlStage1 = projectConverterSpec.VdiodeTopCH2;
                            tempOutputRailDataList[i].LengthControlStage1 = projectConverterSpec.TopMosfetLengthCH2;
                            tempOutputRailDataList[i].WidthControlStage1 = projectConverterSpec.TopMosfetWidthCH2;
                            tempOutputRailDataList[i].HeightControlStage1 = projectConverterSpec.TopMosfetHeightCH2;
                            tempOutputRailDataList[i].PackageControlStage1 = projectConverterSpec.TopMosfetPackageCH2;
                            tempOutputRailDataList[i].UserNoteControlStage1 = projectConverterSpec.TopMosfetUserNoteCH2;
                            tempOutputRailDataList[i].ThetaJXControlStage1 = projectConverterSpec.TopFetThermalImpedanceCH2;

                            //control fets stage 2 ch2
                            tempOutputRailDataList[i].PartNameControlStage2 = projectConverterSpec.ControlFetCH2PartNameStage2;
                            // Control stage 2 for channel 2 uses ControlFetCH2PartNameStage2 and
                            // the other Control…CH2Stage2 fields. Like rail 0, it is copied
                            // without regard to the sync flag.
                            tempOutputRailDataList[i].NumFetsControlStage2 = projectConverterSpec.NumOfCH2ControlMosfetsStage2;
                            tempOutputRailDataList[i].RdsonControlStage2 = projectConverterSpec.RdsOnControlCH2Stage2;
                            tempOutputRailDataList[i].Rdson1ControlStage2 = projectConverterSpec.RdsOn1ControlCH2Stage2;
                            tempOutputRailDataList[i].Vgs1ControlStage2 = projectConverterSpec.Vgs1ControlCH2Stage2;
                            tempOutputRailDataList[i].Vgs2ControlStage2 = projectConverterSpec.Vgs2ControlCH2Stage2;
                            tempOutputRailDataList[i].QgControlStage2 = projectConverterSpec.QgControlCH2Stage2;
                            tempOutputRailDataList[i].QgsControlStage2 = projectConverterSpec.QgsControlCH2Stage2;
                            tempOutputRailDataList[i].QgdControlStage2 = projectConverterSpec.QgdControlCH2Stage2;
                            tempOutputRailDataList[i].CossControlStage2 = projectConverterSpec.CossControlCH2Stage2;
                            tempOutputRailDataList[i].Rdson2ControlStage2 = projectConverterSpec.RdsOn2ControlCH2Stage2;
                            tempOutputRailDataList[i].Qg2ControlStage2 = projectConverterSpec.Qg2ControlCH2Stage2;
                            tempOutputRailDataList[i].VmillerControlStage2 = projectConverterSpec.VmillerControlCH2Stage2;
                            tempOutputRailDataList[i].VthControlStage2 = projectConverterSpec.VthControlCH2Stage2;
                            tempOutputRailDataList[i].RgControlStage2 = projectConverterSpec.RgateControlCH2Stage2;
                            tempOutputRailDataList[i].VendorControlStage2 = projectConverterSpec.ControlMosfetVendorCH2Stage2;
                            tempOutputRailDataList[i].VdssControlStage2 = projectConverterSpec.VdssControlCH2Stage2;
                            tempOutputRailDataList[i].VdiodeControlStage2 = projectConverterSpec.VdiodeControlCH2Stage2;
                            tempOutputRailDataList[i].LengthControlStage2 = projectConverterSpec.ControlMosfetLengthCH2Stage2;
                            tempOutputRailDataList[i].WidthControlStage2 = projectConverterSpec.ControlMosfetWidthCH2Stage2;
                            tempOutputRailDataList[i].HeightControlStage2 = projectConverterSpec.ControlMosfetHeightCH2Stage2;
                            tempOutputRailDataList[i].PackageControlStage2 = projectConverterSpec.ControlMosfetPackageCH2Stage2;
                            tempOutputRailDataList[i].UserNoteControlStage2 = projectConverterSpec.ControlMosfetUserNoteCH2Stage2;
                            tempOutputRailDataList[i].ThetaJXControlStage2 = projectConverterSpec.ControlFetThermalImpedanceCH2Stage2;
                            // This is the same flag test as for rail 0. When it is false, rail 1's
                            // sync fields stay as loaded while its control stages take CH2 values.
                            if (supportsSynchronousSyncFet)
                            {
                                //Sync fet stage1
                                tempOutputRailDataList[i].PartNameSyncStage1 = projectConverterSpec.BotFetCH2PartName;
                                // Sync stage 1 for rail 1 takes the Bot…CH2 fields. The same name
                                // differences apply as on rail 0: Rds without "On", Rgate for Rg,
                                // and VdiodeBotFets for Vdiode.
                                tempOutputRailDataList[i].NumFetsSyncStage1 = projectConverterSpec.NumOfCH2BotMosfets;
                                tempOutputRailDataList[i].RdsonSyncStage1 = projectConverterSpec.RdsBotCH2;
                                tempOutputRailDataList[i].Rdson1SyncStage1 = projectConverterSpec.Rds1BotCH2;
                                tempOutputRailDataList[i].Vgs1SyncStage1 = projectConverterSpec.Vgs1BotCH2;
                                tempOutputRailDataList[i].Vgs2SyncStage1 = projectConverterSpec.Vgs2BotCH2;
                                tempOutputRailDataList[i].QgSyncStage1 = projectConverterSpec.QgBotCH2;
                                tempOutputRailDataList[i].RgSyncStage1 = projectConverterSpec.RgateBotCH2;
                                tempOutputRailDataList[i].VdiodeSyncStage1 = projectConverterSpec.VdiodeBotFetsCH2;
                                tempOutputRailDataList[i].VendorSyncStage1 = projectConverterSpec.BotMosfetVendorCH2;
                                tempOutputRailDataList[i].VdssSyncStage1 = projectConverterSpec.VdssBotCH2;
                                tempOutputRailDataList[i].QgdSyncStage1 = projectConverterSpec.QgdBotCH2;
                                tempOutputRailDataList[i].CossSyncStage1 = projectConverterSpec.CossBotCH2;
                                tempOutputRailDataList[i].Rdson2SyncStage1 = projectConverterSpec.Rds2BotCH2;
                                tempOutputRailDataList[i].Qg2SyncStage1 = projectConverterSpec.Qg2BotCH2;
                                tempOutputRailDataList[i].QgsSyncStage1 = projectConverterSpec.QgsBotCH2;
                                tempOutputRailDataList[i].VmillerSyncStage1 = projectConverterSpec.VmillerBotCH2;
                                tempOutputRailDataList[i].VthSyncStage1 = projectConverterSpec.VthBotCH2;
                                tempOutputRailDataList[i].LengthSyncStage1 = projectConverterSpec.BotMosfetLengthCH2;
                                tempOutputRailDataList[i].WidthSyncStage1 = projectConverterSpec.BotMosfetWidthCH2;
                                tempOutputRailDataList[i].HeightSyncStage1 = projectConverterSpec.BotMosfetHeightCH2;
                                tempOutputRailDataList[i].PackageSyncStage1 = projectConverterSpec.BotMosfetPackageCH2;
                                tempOutputRailDataList[i].UserNoteSyncStage1 = projectConverterSpec.BotMosfetUserNoteCH2;
                                tempOutputRailDataList[i].ThetaJXSyncStage1 = projectConverterSpec.BotFetThermalImpedanceCH2;

                                //Sync fet stage 2
                                tempOutputRailDataList[i].PartNameSyncStage2 = projectConverterSpec.SyncFetCH2PartNameStage2;
                                // Sync stage 2 for rail 1 reads the Sync…CH2Stage2 fields. The
                                // thermal value at the end comes from
                                // SyncFetThermalImpedanceCH2Stage2.
                                tempOutputRailDataList[i].NumFetsSyncStage2 = projectConverterSpec.NumOfCH2SyncMosfetsStage2;
                                tempOutputRailDataList[i].RdsonSyncStage2 = projectConverterSpec.RdsSyncCH2Stage2;
                                tempOutputRailDataList[i].Rdson1SyncStage2 = projectConverterSpec.Rds1SyncCH2Stage2;
                                tempOutputRailDataList[i].Vgs1SyncStage2 = projectConverterSpec.Vgs1SyncCH2Stage2;
                                tempOutputRailDataList[i].Vgs2SyncStage2 = projectConverterSpec.Vgs2SyncCH2Stage2;
                                tempOutputRailDataList[i].QgSyncStage2 = projectConverterSpec.QgSyncCH2Stage2;
                                tempOutputRailDataList[i].RgSyncStage2 = projectConverterSpec.RgateSyncCH2Stage2;
                                tempOutputRailDataList[i].VdiodeSyncStage2 = projectConverterSpec.VdiodeSyncFetsCH2Stage2;
                                tempOutputRailDataList[i].VendorSyncStage2 = projectConverterSpec.SyncMosfetVendorCH2Stage2;
                                tempOutputRailDataList[i].VdssSyncStage2 = projectConverterSpec.VdssSyncCH2Stage2;
                                tempOutputRailDataList[i].QgdSyncStage2 = projectConverterSpec.QgdSyncCH2Stage2;
                                tempOutputRailDataList[i].CossSyncStage2 = projectConverterSpec.CossSyncCH2Stage2;
                                tempOutputRailDataList[i].Rdson2SyncStage2 = projectConverterSpec.Rds2SyncCH2Stage2;
                                tempOutputRailDataList[i].Qg2SyncStage2 = projectConverterSpec.Qg2SyncCH2Stage2;
                                tempOutputRailDataList[i].QgsSyncStage2 = projectConverterSpec.QgsSyncCH2Stage2;
                                tempOutputRailDataList[i].VmillerSyncStage2 = projectConverterSpec.VmillerSyncCH2Stage2;
                                tempOutputRailDataList[i].VthSyncStage2 = projectConverterSpec.VthSyncCH2Stage2;
                                tempOutputRailDataList[i].LengthSyncStage2 = projectConverterSpec.SyncMosfetLengthCH2Stage2;
                                tempOutputRailDataList[i].WidthSyncStage2 = projectConverterSpec.SyncMosfetWidthCH2Stage2;
                                tempOutputRailDataList[i].HeightSyncStage2 = projectConverterSpec.SyncMosfetHeightCH2Stage2;
                                tempOutputRailDataList[i].PackageSyncStage2 = projectConverterSpec.SyncMosfetPackageCH2Stage2;
                                tempOutputRailDataList[i].UserNoteSyncStage2 = projectConverterSpec.SyncMosfetUserNoteCH2Stage2;
                                tempOutputRailDataList[i].ThetaJXSyncStage2 = projectConverterSpec.SyncFetThermalImpedanceCH2Stage2;

                            }
                        }
                        else if (i == 2)
                        {
                            //control fets stage 1 ch3
                            tempOutputRailDataList[i].PartNameControlStage1 = projectConverterSpec.TopFetCH3PartName;
                            // Rail 2 takes channel 3. In a three-rail project this is the last
                            // branch reached, since i stops at 2.
                            tempOutputRailDataList[i].NumFetsControlStage1 = projectConverterSpec.NumOfCH3TopMosfets;
                            tempOutputRailDataList[i].RdsonControlStage1 = projectConverterSpec.RdsOnTopCH3;
                            tempOutputRailDataList[i].Rdson1ControlStage1 = projectConverterSpec.RdsOn1TopCH3;
                            tempOutputRailDataList[i].Vgs1ControlStage1 = projectConverterSpec.Vgs1TopCH3;
                            tempOutputRailDataList[i].Vgs2ControlStage1 = projectConverterSpec.Vgs2TopCH3;
                            tempOutputRailDataList[i].QgControlStage1 = projectConverterSpec.QgTopCH3;
                            tempOutputRailDataList[i].QgsControlStage1 = projectConverterSpec.QgsTopCH3;
                            tempOutputRailDataList[i].QgdControlStage1 = projectConverterSpec.QgdTopCH3;
                            tempOutputRailDataList[i].CossControlStage1 = projectConverterSpec.CossTopCH3;
                            tempOutputRailDataList[i].Rdson2ControlStage1 = projectConverterSpec.RdsOn2TopCH3;
                            tempOutputRailDataList[i].Qg2ControlStage1 = projectConverterSpec.Qg2TopCH3;
                            tempOutputRailDataList[i].VmillerControlStage1 = projectConverterSpec.VmillerTopCH3;
                            tempOutputRailDataList[i].VthControlStage1 = projectConverterSpec.VthTopCH3;
                            tempOutputRailDataList[i].RgControlStage1 = projectConverterSpec.RgateTopCH3;
                            tempOutputRailDataList[i].VendorControlStage1 = projectConverterSpec.TopMosfetVendorCH3;
                            tempOutputRailDataList[i].VdssControlStage1 = projectConverterSpec.VdssTopCH3;
                            tempOutputRailDataList[i].VdiodeControlStage1 = projectConverterSpec.VdiodeTopCH3;
                            tempOutputRailDataList[i].LengthControlStage1 = projectConverterSpec.TopMosfetLengthCH3;
                            tempOutputRailDataList[i].WidthControlStage1 = projectConverterSpec.TopMosfetWidthCH3;
                            tempOutputRailDataList[i].HeightControlStage1 = projectConverterSpec.TopMosfetHeightCH3;
                            tempOutputRailDataList[i].PackageControlStage1 = projectConverterSpec.TopMosfetPackageCH3;
                            tempOutputRailDataList[i].UserNoteControlStage1 = projectConverterSpec.TopMosfetUserNoteCH3;
                            // Control stage 1 for rail 2 ends here; the stage 2 fields follow
                            // directly.
                            tempOutputRailDataList[i].ThetaJXControlStage1 = projectConverterSpec.TopFetThermalImpedanceCH3;


                            //control fets stage 2 ch3
                            tempOutputRailDataList[i].PartNameControlStage2 = projectConverterSpec.ControlFetCH3PartNameStage2;
                            // Control stage 2 for channel 3 comes from the Control…CH3Stage2
                            // fields. It is copied whether or not sync data is supported.
                            tempOutputRailDataList[i].NumFetsControlStage2 = projectConverterSpec.NumOfCH3ControlMosfetsStage2;
                            tempOutputRailDataList[i].RdsonControlStage2 = projectConverterSpec.RdsOnControlCH3Stage2;
                            tempOutputRailDataList[i].Rdson1ControlStage2 = projectConverterSpec.RdsOn1ControlCH3Stage2;
                            tempOutputRailDataList[i].Vgs1ControlStage2 = projectConverterSpec.Vgs1ControlCH3Stage2;
                            tempOutputRailDataList[i].Vgs2ControlStage2 = projectConverterSpec.Vgs2ControlCH3Stage2;
                            tempOutputRailDataList[i].QgControlStage2 = projectConverterSpec.QgControlCH3Stage2;
                            tempOutputRailDataList[i].QgsControlStage2 = projectConverterSpec.QgsControlCH3Stage2;
                            tempOutputRailDataList[i].QgdControlStage2 = projectConverterSpec.QgdControlCH3Stage2;
                            tempOutputRailDataList[i].CossControlStage2 = projectConverterSpec.CossControlCH3Stage2;
                            tempOutputRailDataList[i].Rdson2ControlStage2 = projectConverterSpec.RdsOn2ControlCH3Stage2;
                            tempOutputRailDataList[i].Qg2ControlStage2 = projectConverterSpec.Qg2ControlCH3Stage2;
                            tempOutputRailDataList[i].VmillerControlStage2 = projectConverterSpec.VmillerControlCH3Stage2;
                            tempOutputRailDataList[i].VthControlStage2 = projectConverterSpec.VthControlCH3Stage2;
                            tempOutputRailDataList[i].RgControlStage2 = projectConverterSpec.RgateControlCH3Stage2;
                            tempOutputRailDataList[i].VendorControlStage2 = projectConverterSpec.ControlMosfetVendorCH3Stage2;
                            tempOutputRailDataList[i].VdssControlStage2 = projectConverterSpec.VdssControlCH3Stage2;
                            tempOutputRailDataList[i].VdiodeControlStage2 = projectConverterSpec.VdiodeControlCH3Stage2;
                            tempOutputRailDataList[i].LengthControlStage2 = projectConverterSpec.ControlMosfetLengthCH3Stage2;
                            tempOutputRailDataList[i].WidthControlStage2 = projectConverterSpec.ControlMosfetWidthCH3Stage2;
                            tempOutputRailDataList[i].HeightControlStage2 = projectConverterSpec.ControlMosfetHeightCH3Stage2;
                            tempOutputRailDataList[i].PackageControlStage2 = projectConverterSpec.ControlMosfetPackageCH3Stage2;
                            tempOutputRailDataList[i].UserNoteControlStage2 = projectConverterSpec.ControlMosfetUserNoteCH3Stage2;
                            tempOutputRailDataList[i].ThetaJXControlStage2 = projectConverterSpec.ControlFetThermalImpedanceCH3Stage2;
                            // The sync flag is checked again for rail 2. With it false, only the
                            // two control groups of this rail change.
                            if (supportsSynchronousSyncFet)
                            {
                                //Sync fet stage1
                                tempOutputRailDataList[i].PartNameSyncStage1 = projectConverterSpec.BotFetCH3PartName;
                                // Sync stage 1 for rail 2 is filled from the Bot…CH3 fields, in
                                // the same order as the sync groups of rails 0 and 1.
                                tempOutputRailDataList[i].NumFetsSyncStage1 = projectConverterSpec.NumOfCH3BotMosfets;
                                tempOutputRailDataList[i].RdsonSyncStage1 = projectConverterSpec.RdsBotCH3;
                                tempOutputRailDataList[i].Rdson1SyncStage1 = projectConverterSpec.Rds1BotCH3;
                                tempOutputRailDataList[i].Vgs1SyncStage1 = projectConverterSpec.Vgs1BotCH3;
                                tempOutputRailDataList[i].Vgs2SyncStage1 = projectConverterSpec.Vgs2BotCH3;
                                tempOutputRailDataList[i].QgSyncStage1 = projectConverterSpec.QgBotCH3;
                                tempOutputRailDataList[i].RgSyncStage1 = projectConverterSpec.RgateBotCH3;
                                tempOutputRailDataList[i].VdiodeSyncStage1 = projectConverterSpec.VdiodeBotFetsCH3;
                                tempOutputRailDataList[i].VendorSyncStage1 = projectConverterSpec.BotMosfetVendorCH3;
                                tempOutputRailDataList[i].VdssSyncStage1 = projectConverterSpec.VdssBotCH3;
                                tempOutputRailDataList[i].QgdSyncStage1 = projectConverterSpec.QgdBotCH3;
                                tempOutputRailDataList[i].CossSyncStage1 = projectConverterSpec.CossBotCH3;
                                tempOutputRailDataList[i].Rdson2SyncStage1 = projectConverterSpec.Rds2BotCH3;
                                tempOutputRailDataList[i].Qg2SyncStage1 = projectConverterSpec.Qg2BotCH3;
                                tempOutputRailDataList[i].QgsSyncStage1 = projectConverterSpec.QgsBotCH3;
                                tempOutputRailDataList[i].VmillerSyncStage1 = projectConverterSpec.VmillerBotCH3;
                                tempOutputRailDataList[i].VthSyncStage1 = projectConverterSpec.VthBotCH3;
                                tempOutputRailDataList[i].LengthSyncStage1 = projectConverterSpec.BotMosfetLengthCH3;
                                tempOutputRailDataList[i].WidthSyncStage1 = projectConverterSpec.BotMosfetWidthCH3;
                                tempOutputRailDataList[i].HeightSyncStage1 = projectConverterSpec.BotMosfetHeightCH3;
                                tempOutputRailDataList[i].PackageSyncStage1 = projectConverterSpec.BotMosfetPackageCH3;
                                tempOutputRailDataList[i].UserNoteSyncStage1 = projectConverterSpec.BotMosfetUserNoteCH3;
                                tempOutputRailDataList[i].ThetaJXSyncStage1 = projectConverterSpec.BotFetThermalImpedanceCH3;

                                //Sync fet stage2
                                tempOutputRailDataList[i].PartNameSyncStage2 = projectConverterSpec.SyncFetCH3PartNameStage2;
                                // Sync stage 2 for rail 2 reads the Sync…CH3Stage2 fields, with
                                // the same Rds and Rgate naming as the earlier rails.
                                tempOutputRailDataList[i].NumFetsSyncStage2 = projectConverterSpec.NumOfCH3SyncMosfetsStage2;
                                tempOutputRailDataList[i].RdsonSyncStage2 = projectConverterSpec.RdsSyncCH3Stage2;
                                tempOutputRailDataList[i].Rdson1SyncStage2 = projectConverterSpec.Rds1SyncCH3Stage2;
                                tempOutputRailDataList[i].Vgs1SyncStage2 = projectConverterSpec.Vgs1SyncCH3Stage2;
                                tempOutputRailDataList[i].Vgs2SyncStage2 = projectConverterSpec.Vgs2SyncCH3Stage2;
                                tempOutputRailDataList[i].QgSyncStage2 = projectConverterSpec.QgSyncCH3Stage2;
                                tempOutputRailDataList[i].RgSyncStage2 = projectConverterSpec.RgateSyncCH3Stage2;
                                tempOutputRailDataList[i].VdiodeSyncStage2 = projectConverterSpec.VdiodeSyncFetsCH3Stage2;
                                tempOutputRailDataList[i].VendorSyncStage2 = projectConverterSpec.SyncMosfetVendorCH3Stage2;
                                tempOutputRailDataList[i].VdssSyncStage2 = projectConverterSpec.VdssSyncCH3Stage2;
                                tempOutputRailDataList[i].QgdSyncStage2 = projectConverterSpec.QgdSyncCH3Stage2;
                                tempOutputRailDataList[i].CossSyncStage2 = projectConverterSpec.CossSyncCH3Stage2;
                                tempOutputRailDataList[i].Rdson2SyncStage2 = projectConverterSpec.Rds2SyncCH3Stage2;
                                tempOutputRailDataList[i].Qg2SyncStage2 = projectConverterSpec.Qg2SyncCH3Stage2;
                                tempOutputRailDataList[i].QgsSyncStage2 = projectConverterSpec.QgsSyncCH3Stage2;
                                tempOutputRailDataList[i].VmillerSyncStage2 = projectConverterSpec.VmillerSyncCH3Stage2;
                                tempOutputRailDataList[i].VthSyncStage2 = projectConverterSpec.VthSyncCH3Stage2;
                                tempOutputRailDataList[i].LengthSyncStage2 = projectConverterSpec.SyncMosfetLengthCH3Stage2;
                                tempOutputRailDataList[i].WidthSyncStage2 = projectConverterSpec.SyncMosfetWidthCH3Stage2;
                                tempOutputRailDataList[i].HeightSyncStage2 = projectConverterSpec.SyncMosfetHeightCH3Stage2;
                                tempOutputRailDataList[i].PackageSyncStage2 = projectConverterSpec.SyncMosfetPackageCH3Stage2;
                                tempOutputRailDataList[i].UserNoteSyncStage2 = projectConverterSpec.SyncMosfetUserNoteCH3Stage2;
                                tempOutputRailDataList[i].ThetaJXSyncStage2 = projectConverterSpec.SyncFetThermalImpedanceCH3Stage2;
                            }

                        }
                        else if (i == 3)
                        {
                            //control fets stage 1 ch4
                            tempOutputRailDataList[i].PartNameControlStage1 = projectConverterSpec.TopFetCH4PartName;
                            // Rail 3 takes channel 4, the highest channel the spec offers here. A
                            // rail at index 4 or above matches none of the branches and keeps its
                            // loaded values, even when the version and flag tests pass.
                            tempOutputRailDataList[i].NumFetsControlStage1 = projectConverterSpec.NumOfCH4TopMosfets;
                            tempOutputRailDataList[i].RdsonControlStage1 = projectConverterSpec.RdsOnTopCH4;
                            tempOutputRailDataList[i].Rdson1ControlStage1 = projectConverterSpec.RdsOn1TopCH4;
                            tempOutputRailDataList[i].Vgs1ControlStage1 = projectConverterSpec.Vgs1TopCH4;
                            tempOutputRailDataList[i].Vgs2ControlStage1 = projectConverterSpec.Vgs2TopCH4;
                            tempOutputRailDataList[i].QgControlStage1 = projectConverterSpec.QgTopCH4;
                            tempOutputRailDataList[i].QgsControlStage1 = projectConverterSpec.QgsTopCH4;
                            tempOutputRailDataList[i].QgdControlStage1 = projectConverterSpec.QgdTopCH4;
                            tempOutputRailDataList[i].CossControlStage1 = projectConverterSpec.CossTopCH4;
                            tempOutputRailDataList[i].Rdson2ControlStage1 = projectConverterSpec.RdsOn2TopCH4;
                            tempOutputRailDataList[i].Qg2ControlStage1 = projectConverterSpec.Qg2TopCH4;
                            tempOutputRailDataList[i].VmillerControlStage1 = projectConverterSpec.VmillerTopCH4;
                            tempOutputRailDataList[i].VthControlStage1 = projectConverterSpec.VthTopCH4;
                            tempOutputRailDataList[i].RgControlStage1 = projectConverterSpec.RgateTopCH4;
                            tempOutputRailDataList[i].VendorControlStage1 = projectConverterSpec.TopMosfetVendorCH4;
                            tempOutputRailDataList[i].VdssControlStage1 = projectConverterSpec.VdssTopCH4;
                            tempOutputRailDataList[i].VdiodeControlStage1 = projectConverterSpec.VdiodeTopCH4;
                            tempOutputRailDataList[i].LengthControlStage1 = projectConverterSpec.TopMosfetLengthCH4;
                            tempOutputRailDataList[i].WidthControlStage1 = projectConverterSpec.TopMosfetWidthCH4;
                            tempOutputRailDataList[i].HeightControlStage1 = projectConverterSpec.TopMosfetHeightCH4;
                            tempOutputRailDataList[i].PackageControlStage1 = projectConverterSpec.TopMosfetPackageCH4;
                            tempOutputRailDataList[i].UserNoteControlStage1 = projectConverterSpec.TopMosfetUserNoteCH4;
                            tempOutputRailDataList[i].ThetaJXControlStage1 = projectConverterSpec.TopFetThermalImpedanceCH4;

                            //control fets stage 2 ch4
                            tempOutputRailDataList[i].PartNameControlStage2 = projectConverterSpec.ControlFetCH4PartNameStage2;
                            // Control stage 2 for channel 4 comes from the Control…CH4Stage2
                            // fields. As on every rail, this does not depend on
                            // supportsSynchronousSyncFet.
                            tempOutputRailDataList[i].NumFetsControlStage2 = projectConverterSpec.NumOfCH4ControlMosfetsStage2;
                            tempOutputRailDataList[i].RdsonControlStage2 = projectConverterSpec.RdsOnControlCH4Stage2;
                            tempOutputRailDataList[i].Rdson1ControlStage2 = projectConverterSpec.RdsOn1ControlCH4Stage2;
                            tempOutputRailDataList[i].Vgs1ControlStage2 = projectConverterSpec.Vgs1ControlCH4Stage2;
                            tempOutputRailDataList[i].Vgs2ControlStage2 = projectConverterSpec.Vgs2ControlCH4Stage2;
                            tempOutputRailDataList[i].QgControlStage2 = projectConverterSpec.QgControlCH4Stage2;
                            tempOutputRailDataList[i].QgsControlStage2 = projectConverterSpec.QgsControlCH4Stage2;
                            tempOutputRailDataList[i].QgdControlStage2 = projectConverterSpec.QgdControlCH4Stage2;
                            tempOutputRailDataList[i].CossControlStage2 = projectConverterSpec.CossControlCH4Stage2;
                            tempOutputRailDataList[i].Rdson2ControlStage2 = projectConverterSpec.RdsOn2ControlCH4Stage2;
                            tempOutputRailDataList[i].Qg2ControlStage2 = projectConverterSpec.Qg2ControlCH4Stage2;
                            tempOutputRailDataList[i].VmillerControlStage2 = projectConverterSpec.VmillerControlCH4Stage2;
                            tempOutputRailDataList[i].VthControlStage2 = projectConverterSpec.VthControlCH4Stage2;
                            tempOutputRailDataList[i].RgControlStage2 = projectConverterSpec.RgateControlCH4Stage2;
                            tempOutputRailDataList[i].VendorControlStage2 = projectConverterSpec.ControlMosfetVendorCH4Stage2;
                            tempOutputRailDataList[i].VdssControlStage2 = projectConverterSpec.VdssControlCH4Stage2;
                            tempOutputRailDataList[i].VdiodeControlStage2 = projectConverterSpec.VdiodeControlCH4Stage2;
                            tempOutputRailDataList[i].LengthControlStage2 = projectConverterSpec.ControlMosfetLengthCH4Stage2;
                            tempOutputRailDataList[i].WidthControlStage2 = projectConverterSpec.ControlMosfetWidthCH4Stage2;
                            tempOutputRailDataList[i].HeightControlStage2 = projectConverterSpec.ControlMosfetHeightCH4Stage2;
                            tempOutputRailDataList[i].PackageControlStage2 = projectConverterSpec.ControlMosfetPackageCH4Stage2;
                            tempOutputRailDataList[i].UserNoteControlStage2 = projectConverterSpec.ControlMosfetUserNoteCH4Stage2;
                            tempOutputRailDataList[i].ThetaJXControlStage2 = projectConverterSpec.ControlFetThermalImpedanceCH4Stage2;

                            // This is the last sync flag check. When it is false, rail 3 ends with
                            // CH4 control data and its loaded sync data.
                            if (supportsSynchronousSyncFet)
                            {
                                //Sync fet stage1
                                tempOutputRailDataList[i].PartNameSyncStage1 = projectConverterSpec.BotFetCH4PartName;
                                // Sync stage 1 for rail 3 is filled from the Bot…CH4 fields. The
                                // source for RdsonSyncStage1 is RdsBotCH4, not an RdsOn name.
                                tempOutputRailDataList[i].NumFetsSyncStage1 = projectConverterSpec.NumOfCH4BotMosfets;
                                tempOutputRailDataList[i].RdsonSyncStage1 = projectConverterSpec.RdsBotCH4;
                                tempOutputRailDataList[i].Rdson1SyncStage1 = projectConverterSpec.Rds1BotCH4;
                                tempOutputRailDataList[i].Vgs1SyncStage1 = projectConverterSpec.Vgs1BotCH4;
                                tempOutputRailDataList[i].Vgs2SyncStage1 = projectConverterSpec.Vgs2BotCH4;
                                tempOutputRailDataList[i].QgSyncStage1 = projectConverterSpec.QgBotCH4;
                                tempOutputRailDataList[i].RgSyncStage1 = projectConverterSpec.RgateBotCH4;
                                tempOutputRailDataList[i].VdiodeSyncStage1 = projectConverterSpec.VdiodeBotFetsCH4;
                                tempOutputRailDataList[i].VendorSyncStage1 = projectConverterSpec.BotMosfetVendorCH4;
                                tempOutputRailDataList[i].VdssSyncStage1 = projectConverterSpec.VdssBotCH4;
                                tempOutputRailDataList[i].QgdSyncStage1 = projectConverterSpec.QgdBotCH4;
                                tempOutputRailDataList[i].CossSyncStage1 = projectConverterSpec.CossBotCH4;
                                tempOutputRailDataList[i].Rdson2SyncStage1 = projectConverterSpec.Rds2BotCH4;
                                tempOutputRailDataList[i].Qg2SyncStage1 = projectConverterSpec.Qg2BotCH4;
                                tempOutputRailDataList[i].QgsSyncStage1 = projectConverterSpec.QgsBotCH4;
                                tempOutputRailDataList[i].VmillerSyncStage1 = projectConverterSpec.VmillerBotCH4;
                                tempOutputRailDataList[i].VthSyncStage1 = projectConverterSpec.VthBotCH4;
                                tempOutputRailDataList[i].LengthSyncStage1 = projectConverterSpec.BotMosfetLengthCH4;
                                tempOutputRailDataList[i].WidthSyncStage1 = projectConverterSpec.BotMosfetWidthCH4;
                                tempOutputRailDataList[i].HeightSyncStage1 = projectConverterSpec.BotMosfetHeightCH4;
                                tempOutputRailDataList[i].PackageSyncStage1 = projectConverterSpec.BotMosfetPackageCH4;
                                tempOutputRailDataList[i].UserNoteSyncStage1 = projectConverterSpec.BotMosfetUserNoteCH4;
                                tempOutputRailDataList[i].ThetaJXSyncStage1 = projectConverterSpec.BotFetThermalImpedanceCH4;

                                //Sync fet stage2
                                tempOutputRailDataList[i].PartNameSyncStage2 = projectConverterSpec.SyncFetCH4PartNameStage2;
                                // Sync stage 2 for rail 3 reads the Sync…CH4Stage2 fields. After
                                // the thermal field below, the loop moves to the next rail or
                                // ends.
                                tempOutputRailDataList[i].NumFetsSyncStage2 = projectConverterSpec.NumOfCH4SyncMosfetsStage2;
                                tempOutputRailDataList[i].RdsonSyncStage2 = projectConverterSpec.RdsSyncCH4Stage2;
                                tempOutputRailDataList[i].Rdson1SyncStage2 = projectConverterSpec.Rds1SyncCH4Stage2;
                                tempOutputRailDataList[i].Vgs1SyncStage2 = projectConverterSpec.Vgs1SyncCH4Stage2;
                                tempOutputRailDataList[i].Vgs2SyncStage2 = projectConverterSpec.Vgs2SyncCH4Stage2;
                                tempOutputRailDataList[i].QgSyncStage2 = projectConverterSpec.QgSyncCH4Stage2;
                                tempOutputRailDataList[i].RgSyncStage2 = projectConverterSpec.RgateSyncCH4Stage2;
                                tempOutputRailDataList[i].VdiodeSyncStage2 = projectConverterSpec.VdiodeSyncFetsCH4Stage2;
                                tempOutputRailDataList[i].VendorSyncStage2 = projectConverterSpec.SyncMosfetVendorCH4Stage2;
                                tempOutputRailDataList[i].VdssSyncStage2 = projectConverterSpec.VdssSyncCH4Stage2;
                                tempOutputRailDataList[i].QgdSyncStage2 = projectConverterSpec.QgdSyncCH4Stage2;
                                tempOutputRailDataList[i].CossSyncStage2 = projectConverterSpec.CossSyncCH4Stage2;
                                tempOutputRailDataList[i].Rdson2SyncStage2 = projectConverterSpec.Rds2SyncCH4Stage2;
                                tempOutputRailDataList[i].Qg2SyncStage2 = projectConverterSpec.Qg2SyncCH4Stage2;
                                tempOutputRailDataList[i].QgsSyncStage2 = projectConverterSpec.QgsSyncCH4Stage2;
                                tempOutputRailDataList[i].VmillerSyncStage2 = projectConverterSpec.VmillerSyncCH4Stage2;
                                tempOutputRailDataList[i].VthSyncStage2 = projectConverterSpec.VthSyncCH4Stage2;
                                tempOutputRailDataList[i].LengthSyncStage2 = projectConverterSpec.SyncMosfetLengthCH4Stage2;
                                tempOutputRailDataList[i].WidthSyncStage2 = projectConverterSpec.SyncMosfetWidthCH4Stage2;
                                tempOutputRailDataList[i].HeightSyncStage2 = projectConverterSpec.SyncMosfetHeightCH4Stage2;
                                tempOutputRailDataList[i].PackageSyncStage2 = projectConverterSpec.SyncMosfetPackageCH4Stage2;
                                tempOutputRailDataList[i].UserNoteSyncStage2 = projectConverterSpec.SyncMosfetUserNoteCH4Stage2;
                                tempOutputRailDataList[i].ThetaJXSyncStage2 = projectConverterSpec.SyncFetThermalImpedanceCH4Stage2;
                            }
                        }
                    }
                }
            }


            // The returned reference is outputRailDataList in every path, whether or not any field
            // was copied. With the version test false, the method simply hands back its input.
            return tempOutputRailDataList;
        }
    }
}
