/*
 * Restores and updates the MOSFET, sense-resistor and diode parameters that the loss-estimate
 * control works with. Saved-file loading picks a path by the file's recorded update version. Older
 * files go to a separate loader. Newer ones copy each control and sync stage's values from an
 * OutputRailData into the controlMOSpara and syncMOSpara objects, and then into the control's
 * matching properties. MergeInternalComponent instead overwrites the stage parameter objects from
 * outputRailData.intComponents when the IC reports an internal MOSFET, choosing the fields by
 * topology string. The selection-button handlers open library dialogs and copy the chosen part
 * only on a true dialog result, while simulateOnceAtStartUp is guarded by a flag so that later
 * calls do nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    public partial class LossEstimateCtrl : Control
    {
        /// <summary>
        /// Acts only when the control was opened from a user-saved file and a file name is given;
        /// otherwise nothing is loaded and every field keeps its current value. The copied values
        /// come from the outRailData argument and convSpec. The internal-MOSFET flag and the sync
        /// configuration type that decide which stages are copied are read from the control's own
        /// outputRailData field.
        /// </summary>
        private void LoadAnySavedData(ConverterSpec convSpec, int outputRailNum, bool openedFromUserSavedFile,
            string savedFileName, OutputRailData outRailData)
        {
            if (openedFromUserSavedFile && savedFileName != null)
            {
                var progUserInfo = new ProgramUserInfo();
                // The program info returned for savedFileName supplies the version number that
                // selects the loading path below.
                progUserInfo = mtdGetSavedProgramUserInfo(savedFileName);

                // Versions below 5.0, for example 4.9, take the older-format loader and skip the
                // whole else branch, including ExtvccVoltage, core loss and the IC thermal values.
                // Version 5.0 and above read the fields of outRailData directly.
                if (progUserInfo.GalroNiaUpdateVer < 5.0)
                {
                    // Only convSpec and outputRailNum are passed on; outRailData and savedFileName
                    // are not given to the older-format loader.
                    LoadAnySavedDataOlderFormats(convSpec, outputRailNum);
                }
                else
                {
                    // Saved MOSFET values are applied only when the IC has no internal MOSFET.
                    // With an internal MOSFET this block is skipped, and MergeInternalComponent is
                    // the method here that fills the stage parameters, using intComponents.
                    if (!outputRailData.icPara.HasInterMOSFET)
                    {
                        // The saved stage-1 control fields are first written into the
                        // controlMOSparaStage1 object. The properties below are then set from that
                        // object, so they are read back from it rather than from outRailData.
                        controlMOSparaStage1.PartName = outRailData.PartNameControlStage1;
                        controlMOSparaStage1.NumOfControlFets = outRailData.NumFetsControlStage1;
                        controlMOSparaStage1.Rdson = outRailData.RdsonControlStage1;
                        controlMOSparaStage1.Rdson1 = outRailData.Rdson1ControlStage1;
                        controlMOSparaStage1.Vgs1 = outRailData.Vgs1ControlStage1;
                        controlMOSparaStage1.Vgs2 = outRailData.Vgs2ControlStage1;
                        controlMOSparaStage1.Qg = outRailData.QgControlStage1;
                        controlMOSparaStage1.Qgs = outRailData.QgsControlStage1;
                        controlMOSparaStage1.Qgd = outRailData.QgdControlStage1;
                        controlMOSparaStage1.Coss = outRailData.CossControlStage1;
                        controlMOSparaStage1.Rdson2 = outRailData.Rdson2ControlStage1;
                        controlMOSparaStage1.Qg2 = outRailData.Qg2ControlStage1;
                        controlMOSparaStage1.Vmiller = outRailData.VmillerControlStage1;
                        controlMOSparaStage1.Vth = outRailData.VthControlStage1;
                        controlMOSparaStage1.Rg = outRailData.RgControlStage1;
                        controlMOSparaStage1.Vendor = outRailData.VendorControlStage1;
                        controlMOSparaStage1.Vdss = outRailData.VdssControlStage1;
                        controlMOSparaStage1.Vdiode = outRailData.VdiodeControlStage1;
                        controlMOSparaStage1.Length = outRailData.LengthControlStage1;
                        controlMOSparaStage1.Width = outRailData.WidthControlStage1;
                        controlMOSparaStage1.Height = outRailData.HeightControlStage1;
                        controlMOSparaStage1.Package = outRailData.PackageControlStage1;
                        controlMOSparaStage1.UserNote = outRailData.UserNoteControlStage1;
                        controlMOSparaStage1.ThetaJX = outRailData.ThetaJXControlStage1;

                        // Each property takes the value just stored in the object. The names
                        // differ between the two sets: Rdson maps to RdsControlStage1, Rdson1 to
                        // RdsOn1ControlStage1 and Rg to RgateControlStage1.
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
                        ControlMosfetPackageStage1 = controlMOSparaStage1.Package;
                        ControlMosfetUserNoteStage1 = controlMOSparaStage1.UserNote;
                        ControlFetThermalImpedanceStage1 = controlMOSparaStage1.ThetaJX;
                        // The filled object itself is assigned to ControlMOSparaStage1 only after
                        // all of the individual properties are set.
                        ControlMOSparaStage1 = controlMOSparaStage1;

                        // Stage 2 repeats the stage-1 copy using the Stage2 fields. There is no
                        // topology check here, so the stage-2 values are copied whatever
                        // partTopology holds.
                        controlMOSparaStage2.PartName = outRailData.PartNameControlStage2;
                        controlMOSparaStage2.NumOfControlFets = outRailData.NumFetsControlStage2;
                        controlMOSparaStage2.Rdson = outRailData.RdsonControlStage2;
                        controlMOSparaStage2.Rdson1 = outRailData.Rdson1ControlStage2;
                        controlMOSparaStage2.Vgs1 = outRailData.Vgs1ControlStage2;
                        controlMOSparaStage2.Vgs2 = outRailData.Vgs2ControlStage2;
                        controlMOSparaStage2.Qg = outRailData.QgControlStage2;
                        controlMOSparaStage2.Qgs = outRailData.QgsControlStage2;
                        controlMOSparaStage2.Qgd = outRailData.QgdControlStage2;
                        controlMOSparaStage2.Coss = outRailData.CossControlStage2;
                        controlMOSparaStage2.Rdson2 = outRailData.Rdson2ControlStage2;
                        controlMOSparaStage2.Qg2 = outRailData.Qg2ControlStage2;
                        controlMOSparaStage2.Vmiller = outRailData.VmillerControlStage2;
                        controlMOSparaStage2.Vth = outRailData.VthControlStage2;
                        controlMOSparaStage2.Rg = outRailData.RgControlStage2;
                        controlMOSparaStage2.Vendor = outRailData.VendorControlStage2;
                        controlMOSparaStage2.Vdss = outRailData.VdssControlStage2;
                        controlMOSparaStage2.Vdiode = outRailData.VdiodeControlStage2;
                        controlMOSparaStage2.Length = outRailData.LengthControlStage2;
                        controlMOSparaStage2.Width = outRailData.WidthControlStage2;
                        controlMOSparaStage2.Height = outRailData.HeightControlStage2;
                        controlMOSparaStage2.Package = outRailData.PackageControlStage2;
                        controlMOSparaStage2.UserNote = outRailData.UserNoteControlStage2;
                        controlMOSparaStage2.ThetaJX = outRailData.ThetaJXControlStage2;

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
                        ControlMosfetPackageStage2 = controlMOSparaStage2.Package;
                        ControlMosfetUserNoteStage2 = controlMOSparaStage2.UserNote;
                        ControlFetThermalImpedanceStage2 = controlMOSparaStage2.ThetaJX;

                        ControlMOSparaStage2 = controlMOSparaStage2;

                        // Math.Abs(x - 1.0) < double.Epsilon holds only when the value is exactly
                        // 1.0. A configuration type of 1.0 therefore skips both sync stages and
                        // leaves their previous values, while any other value, such as 0.0 or 2.0,
                        // loads them.
                        if (!(Math.Abs(outputRailData.SynchronousOrNonSynchronousConfigurationType - 1.0) < double.Epsilon))
                        {
                            // The sync stage-1 copy sets the same fields as the control stage, in
                            // a different order. NumOfSyncFets is used here in place of
                            // NumOfControlFets.
                            syncMOSparaStage1.PartName = outRailData.PartNameSyncStage1;
                            syncMOSparaStage1.NumOfSyncFets = outRailData.NumFetsSyncStage1;
                            syncMOSparaStage1.Rdson = outRailData.RdsonSyncStage1;
                            syncMOSparaStage1.Rdson1 = outRailData.Rdson1SyncStage1;
                            syncMOSparaStage1.Vgs1 = outRailData.Vgs1SyncStage1;
                            syncMOSparaStage1.Vgs2 = outRailData.Vgs2SyncStage1;
                            syncMOSparaStage1.Qg = outRailData.QgSyncStage1;
                            syncMOSparaStage1.Rg = outRailData.RgSyncStage1;
                            syncMOSparaStage1.Vdiode = outRailData.VdiodeSyncStage1;
                            syncMOSparaStage1.Vendor = outRailData.VendorSyncStage1;
                            syncMOSparaStage1.Vdss = outRailData.VdssSyncStage1;
                            syncMOSparaStage1.Qgd = outRailData.QgdSyncStage1;
                            syncMOSparaStage1.Coss = outRailData.CossSyncStage1;
                            syncMOSparaStage1.Rdson2 = outRailData.Rdson2SyncStage1;
                            syncMOSparaStage1.Qg2 = outRailData.Qg2SyncStage1;
                            syncMOSparaStage1.Qgs = outRailData.QgsSyncStage1;
                            syncMOSparaStage1.Vmiller = outRailData.VmillerSyncStage1;
                            syncMOSparaStage1.Vth = outRailData.VthSyncStage1;
                            syncMOSparaStage1.Length = outRailData.LengthSyncStage1;
                            syncMOSparaStage1.Width = outRailData.WidthSyncStage1;
                            syncMOSparaStage1.Height = outRailData.HeightSyncStage1;
                            syncMOSparaStage1.Package = outRailData.PackageSyncStage1;
                            syncMOSparaStage1.UserNote = outRailData.UserNoteSyncStage1;
                            syncMOSparaStage1.ThetaJX = outRailData.ThetaJXSyncStage1;

                            // Several sync property names differ from the object's: Rdson1 maps to
                            // Rds1SyncStage1, Rdson2 to Rds2SyncStage1, Rg to RgateSyncStage1 and
                            // Vdiode to VdiodeSyncFetsStage1.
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
                            SyncMosfetPackageStage1 = syncMOSparaStage1.Package;
                            SyncMosfetUserNoteStage1 = syncMOSparaStage1.UserNote;
                            SyncFetThermalImpedanceStage1 = syncMOSparaStage1.ThetaJX;
                            SyncMOSparaStage1 = syncMOSparaStage1;

                            // Stage-2 sync mirrors stage 1, reading the Stage2 fields of
                            // outRailData.
                            syncMOSparaStage2.PartName = outRailData.PartNameSyncStage2;
                            syncMOSparaStage2.NumOfSyncFets = outRailData.NumFetsSyncStage2;
                            syncMOSparaStage2.Rdson = outRailData.RdsonSyncStage2;
                            syncMOSparaStage2.Rdson1 = outRailData.Rdson1SyncStage2;
                            syncMOSparaStage2.Vgs1 = outRailData.Vgs1SyncStage2;
                            syncMOSparaStage2.Vgs2 = outRailData.Vgs2SyncStage2;
                            syncMOSparaStage2.Qg = outRailData.QgSyncStage2;
                            syncMOSparaStage2.Rg = outRailData.RgSyncStage2;
                            syncMOSparaStage2.Vdiode = outRailData.VdiodeSyncStage2;
                            syncMOSparaStage2.Vendor = outRailData.VendorSyncStage2;
                            syncMOSparaStage2.Vdss = outRailData.VdssSyncStage2;
                            syncMOSparaStage2.Qgd = outRailData.QgdSyncStage2;
                            syncMOSparaStage2.Coss = outRailData.CossSyncStage2;
                            syncMOSparaStage2.Rdson2 = outRailData.Rdson2SyncStage2;
                            syncMOSparaStage2.Qg2 = outRailData.Qg2SyncStage2;
                            syncMOSparaStage2.Qgs = outRailData.QgsSyncStage2;
                            syncMOSparaStage2.Vmiller = outRailData.VmillerSyncStage2;
                            syncMOSparaStage2.Vth = outRailData.VthSyncStage2;
                            syncMOSparaStage2.Length = outRailData.LengthSyncStage2;
                            syncMOSparaStage2.Width = outRailData.WidthSyncStage2;
                            syncMOSparaStage2.Height = outRailData.HeightSyncStage2;
                            syncMOSparaStage2.Package = outRailData.PackageSyncStage2;
                            syncMOSparaStage2.UserNote = outRailData.UserNoteSyncStage2;
                            syncMOSparaStage2.ThetaJX = outRailData.ThetaJXSyncStage2;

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
                            SyncMosfetPackageStage2 = syncMOSparaStage2.Package;
                            SyncMosfetUserNoteStage2 = syncMOSparaStage2.UserNote;
                            SyncFetThermalImpedanceStage2 = syncMOSparaStage2.ThetaJX;
                            SyncMOSparaStage2 = syncMOSparaStage2;
                        }

                        // This is set whenever the no-internal-MOSFET branch runs, even when the
                        // sync stages were skipped. This method does not set it on the
                        // older-format path or when the IC has an internal MOSFET.
                        SavedMosfetDataHasBeenLoaded = true;
                    }

                    // These four values are applied for every file of version 5.0 or later, with
                    // or without an internal MOSFET. The IC thermal values come from convSpec
                    // rather than from outRailData.
                    ExtvccVoltage = outRailData.ExtvccVoltage;
                    InductorCoreLoss = outRailData.InductorCoreLoss;
                    IcThetaJA = convSpec.IcThetaJA;
                    IcTa = convSpec.IcTa;
                }
            }
        }

        /// <summary>
        /// Does nothing unless outputRailData.icPara.HasInterMOSFET is true, and then acts only for
        /// the exact, case-sensitive topology strings Buck, Boost and Buck-Boost; any other value
        /// leaves every parameter object unchanged. Only the listed fields are written, so part
        /// name, vendor, package, dimensions and any field a case omits keep their earlier values.
        /// The control properties, such as RdsControlStage1, are not updated here.
        /// </summary>
        private void MergeInternalComponent()
        {
            if (outputRailData.icPara.HasInterMOSFET)
                switch (partTopology)
                {
                    // Buck sets only the control and sync stage-1 objects and leaves the stage-2
                    // objects untouched. Sync Qgd, Qgs, Vth and Vmiller are not set in this case.
                    case "Buck":

                        controlMOSparaStage1.Rdson = outputRailData.intComponents.RdsControlStage1;
                        controlMOSparaStage1.Qg = outputRailData.intComponents.QgControlStage1;
                        controlMOSparaStage1.Qgs = outputRailData.intComponents.QgsControlStage1;
                        controlMOSparaStage1.Qgd = outputRailData.intComponents.QgdControlStage1;
                        controlMOSparaStage1.Coss = outputRailData.intComponents.CossControlStage1;
                        // The zero is written back into intComponents before it is copied. As a
                        // result, outputRailData itself keeps RdsOn2 and Qg2 at zero afterwards,
                        // and not only the parameter object does.
                        outputRailData.intComponents.RdsOn2ControlStage1 = 0; //no reverse coduction for in package
                        controlMOSparaStage1.Rdson2 = outputRailData.intComponents.RdsOn2ControlStage1;
                        outputRailData.intComponents.Qg2ControlStage1 = 0;
                        controlMOSparaStage1.Qg2 = outputRailData.intComponents.Qg2ControlStage1; //no 2nd plateau for in package
                        controlMOSparaStage1.Vmiller = outputRailData.intComponents.VmillerControlStage1;
                        controlMOSparaStage1.Vth = outputRailData.intComponents.VthControlStage1;
                        controlMOSparaStage1.Rg = outputRailData.intComponents.RgateControlStage1;
                        // The FET count is also taken from the internal component data, replacing
                        // any count from a saved file or a library selection.
                        controlMOSparaStage1.NumOfControlFets = outputRailData.intComponents.NumOfControlStage1Fets;

                        syncMOSparaStage1.Rdson = outputRailData.intComponents.RdsSyncStage1;
                        syncMOSparaStage1.Qg = outputRailData.intComponents.QgSyncStage1;
                        syncMOSparaStage1.Coss = outputRailData.intComponents.CossSyncStage1;
                        outputRailData.intComponents.Rds2SyncStage1 = 0; //no reverse coduction for in package
                        syncMOSparaStage1.Rdson2 = outputRailData.intComponents.Rds2SyncStage1;
                        outputRailData.intComponents.Qg2SyncStage1 = 0;
                        syncMOSparaStage1.Qg2 = outputRailData.intComponents.Qg2SyncStage1; //no 2nd plateau for in package
                        syncMOSparaStage1.Rg = outputRailData.intComponents.RgateSyncStage1;
                        syncMOSparaStage1.NumOfSyncFets = outputRailData.intComponents.NumOfSyncStage1Fets;
                        syncMOSparaStage1.Vdiode = outputRailData.intComponents.VdiodeSyncStage1Fets;
                        break;
                    // Boost also forces Coss to zero for both control and sync stage 1, again by
                    // writing zero into intComponents first. It additionally copies the control
                    // Vdiode and the sync Qgd, Qgs, Vth and Vmiller, which the Buck case leaves
                    // alone.
                    case "Boost":

                        controlMOSparaStage1.Rdson = outputRailData.intComponents.RdsControlStage1;
                        controlMOSparaStage1.Qg = outputRailData.intComponents.QgControlStage1;
                        controlMOSparaStage1.Qgs = outputRailData.intComponents.QgsControlStage1;
                        controlMOSparaStage1.Qgd = outputRailData.intComponents.QgdControlStage1;
                        outputRailData.intComponents.CossControlStage1 = 0;
                        controlMOSparaStage1.Coss = outputRailData.intComponents.CossControlStage1;
                        outputRailData.intComponents.RdsOn2ControlStage1 = 0; // no reverse conduction for in_package case
                        controlMOSparaStage1.Rdson2 = outputRailData.intComponents.RdsOn2ControlStage1;
                        outputRailData.intComponents.Qg2ControlStage1 = 0;
                        controlMOSparaStage1.Qg2 = outputRailData.intComponents.Qg2ControlStage1; // no 2nd plateau for in_pakcage case
                        controlMOSparaStage1.Vmiller = outputRailData.intComponents.VmillerControlStage1;
                        controlMOSparaStage1.Vth = outputRailData.intComponents.VthControlStage1;
                        controlMOSparaStage1.Rg = outputRailData.intComponents.RgateControlStage1;
                        controlMOSparaStage1.NumOfControlFets = outputRailData.intComponents.NumOfControlStage1Fets;
                        controlMOSparaStage1.Vdiode = outputRailData.intComponents.VdiodeControlStage1Fets;

                        syncMOSparaStage1.Rdson = outputRailData.intComponents.RdsSyncStage1;
                        syncMOSparaStage1.Qg = outputRailData.intComponents.QgSyncStage1;
                        syncMOSparaStage1.Rg = outputRailData.intComponents.RgateSyncStage1;
                        syncMOSparaStage1.NumOfSyncFets = outputRailData.intComponents.NumOfSyncStage1Fets;
                        syncMOSparaStage1.Vdiode = outputRailData.intComponents.VdiodeSyncStage1Fets;
                        syncMOSparaStage1.Qgd = outputRailData.intComponents.QgdSyncStage1;
                        outputRailData.intComponents.CossSyncStage1 = 0;
                        syncMOSparaStage1.Coss = outputRailData.intComponents.CossSyncStage1;
                        outputRailData.intComponents.Rds2SyncStage1 = 0; // no reverse conduction for in_package cas
                        syncMOSparaStage1.Rdson2 = outputRailData.intComponents.Rds2SyncStage1;
                        outputRailData.intComponents.Qg2SyncStage1 = 0;
                        syncMOSparaStage1.Qg2 = outputRailData.intComponents.Qg2SyncStage1; // no 2nd plateau for in_package case
                        syncMOSparaStage1.Qgs = outputRailData.intComponents.QgsSyncStage1;
                        syncMOSparaStage1.Vth = outputRailData.intComponents.VthSyncStage1;
                        syncMOSparaStage1.Vmiller = outputRailData.intComponents.VmillerSyncStage1;
                        break;
                    // Buck-Boost fills both stages. It sets Coss, Rdson2 and Qg2 to zero on the
                    // parameter objects directly, so intComponents keeps its own values for those
                    // fields in this case.
                    case "Buck-Boost":

                        controlMOSparaStage1.Rdson = outputRailData.intComponents.RdsControlStage1;
                        controlMOSparaStage1.Qg = outputRailData.intComponents.QgControlStage1;
                        controlMOSparaStage1.Qgs = outputRailData.intComponents.QgsControlStage1;
                        controlMOSparaStage1.Qgd = outputRailData.intComponents.QgdControlStage1;
                        controlMOSparaStage1.Coss = 0;
                        controlMOSparaStage1.Rdson2 = 0;
                        controlMOSparaStage1.Qg2 = 0;
                        controlMOSparaStage1.Vmiller = outputRailData.intComponents.VmillerControlStage1;
                        controlMOSparaStage1.Vth = outputRailData.intComponents.VthControlStage1;
                        controlMOSparaStage1.Rg = outputRailData.intComponents.RgateControlStage1;
                        controlMOSparaStage1.NumOfControlFets = outputRailData.intComponents.NumOfControlStage1Fets;

                        syncMOSparaStage1.Rdson = outputRailData.intComponents.RdsSyncStage1;
                        syncMOSparaStage1.Qg = outputRailData.intComponents.QgSyncStage1;
                        syncMOSparaStage1.Coss = 0;
                        syncMOSparaStage1.Rdson2 = 0;
                        syncMOSparaStage1.Qg2 = 0;
                        syncMOSparaStage1.Rg = outputRailData.intComponents.RgateSyncStage1;
                        syncMOSparaStage1.NumOfSyncFets = outputRailData.intComponents.NumOfSyncStage1Fets;
                        syncMOSparaStage1.Vdiode = outputRailData.intComponents.VdiodeSyncStage1Fets;

                        //secondary stage
                        controlMOSparaStage2.Rdson = outputRailData.intComponents.RdsControlStage2;
                        controlMOSparaStage2.Qg = outputRailData.intComponents.QgControlStage2;
                        controlMOSparaStage2.Qgs = outputRailData.intComponents.QgsControlStage2;
                        controlMOSparaStage2.Qgd = outputRailData.intComponents.QgdControlStage2;
                        controlMOSparaStage2.Coss = 0;
                        controlMOSparaStage2.Rdson2 = 0;
                        controlMOSparaStage2.Qg2 = 0;
                        controlMOSparaStage2.Vmiller = outputRailData.intComponents.VmillerControlStage2;
                        controlMOSparaStage2.Vth = outputRailData.intComponents.VthControlStage2;
                        controlMOSparaStage2.Rg = outputRailData.intComponents.RgateControlStage2;
                        controlMOSparaStage2.NumOfControlFets = outputRailData.intComponents.NumOfControlStage2Fets;
                        // Control Vdiode is copied for stage 2 only; the stage-1 control Vdiode
                        // keeps its earlier value in this case.
                        controlMOSparaStage2.Vdiode = outputRailData.intComponents.VdiodeControlStage2Fets;

                        // Stage-2 sync copies Qgd, Qgs, Vth and Vmiller, as the Boost case does,
                        // while stage-1 sync in this case does not.
                        syncMOSparaStage2.Rdson = outputRailData.intComponents.RdsSyncStage2;
                        syncMOSparaStage2.Qg = outputRailData.intComponents.QgSyncStage2;
                        syncMOSparaStage2.Rg = outputRailData.intComponents.RgateSyncStage2;
                        syncMOSparaStage2.NumOfSyncFets = outputRailData.intComponents.NumOfSyncStage2Fets;
                        syncMOSparaStage2.Vdiode = outputRailData.intComponents.VdiodeSyncStage2Fets;
                        syncMOSparaStage2.Qgd = outputRailData.intComponents.QgdSyncStage2;

                        syncMOSparaStage2.Coss = 0;
                        syncMOSparaStage2.Rdson2 = 0;
                        syncMOSparaStage2.Qg2 = 0;
                        syncMOSparaStage2.Qgs = outputRailData.intComponents.QgsSyncStage2;
                        syncMOSparaStage2.Vth = outputRailData.intComponents.VthSyncStage2;
                        syncMOSparaStage2.Vmiller = outputRailData.intComponents.VmillerSyncStage2;
                        break;
                }
        }

        public void ChartSetupToDisplayWarnings(bool setToDisplayWarnings)
        {
        }

        /// <summary>
        /// Runs the loss-estimate and efficiency-curve updates only while
        /// alreadySimulatedOnceAtStartUp is false, and only for a positive valley current with an
        /// internal MOSFET.
        /// </summary>
        public void simulateOnceAtStartUp()
        {
            if (!alreadySimulatedOnceAtStartUp)
            {
                // The flag is set before the checks, so the first call uses up the one chance. If
                // the valley current is zero or negative, or the IC has no internal MOSFET, later
                // calls still return at once without simulating.
                alreadySimulatedOnceAtStartUp = true;
                // CalcValleyCur receives VinToCalc, OutputVol, OutputCur, Lo and SwitchingFreq
                // from outputRailData. Only a strictly positive result lets the update run; for
                // example, a result of 0 skips it.
                if (outputRailData.circuitPara.CalcValleyCur(outputRailData.VinToCalc, outputRailData.OutputVol,
                        outputRailData.OutputCur, outputRailData.Lo, outputRailData.SwitchingFreq) > 0)
                    if (outputRailData.icPara.HasInterMOSFET)
                    {
                        // The loss estimate is updated before the efficiency curve, and both
                        // receive false as their argument.
                        UpdateLossEstimate(false);
                        UpdateEfficiencyCurve(false);
                    }
            }
        }

        #region Selection Buttons

        /// <summary>
        /// Opens the SenseResistors library with the current rail data through ShowDialog, then
        /// reads DialogResult once the window has closed.
        /// </summary>
        public void senseResistorSelectButton_Click(object sender, RoutedEventArgs e)
        {
            var lib = new SenseResistorLibraryWindow("SenseResistors", outputRailData);
            lib.ShowDialog();
            // Only a result of exactly true copies the selection. False, or null for a nullable
            // result, leaves every Rsense field of outputRailData unchanged.
            if (lib.DialogResult == true)
            {
                // These ten fields are all replaced together from the single
                // selectedSenseResistor. Resistance goes into Rsense, and the other values go into
                // the Rsense-prefixed fields with matching names.
                outputRailData.RsenseManufacturer = lib.selectedSenseResistor.Vendor;
                outputRailData.RsensePartNumber = lib.selectedSenseResistor.PartName;
                outputRailData.Rsense = lib.selectedSenseResistor.Resistance;
                outputRailData.RsenseTolerance = lib.selectedSenseResistor.Tolerance;
                outputRailData.RsensePowerRating = lib.selectedSenseResistor.PowerRating;
                outputRailData.RsenseType = lib.selectedSenseResistor.Type;
                outputRailData.RsensePackage = lib.selectedSenseResistor.Package;
                outputRailData.RsenseLength = lib.selectedSenseResistor.Length;
                outputRailData.RsenseWidth = lib.selectedSenseResistor.Width;
                outputRailData.RsenseHeight = lib.selectedSenseResistor.Height;
            }
        }

        /// <summary>
        /// Follows the same pattern as the sense-resistor handler but uses the Diodes library. On a
        /// true result, the diode's VF goes into Vforward and its VRRM, ID, package, type and
        /// dimensions go into the Schottky-prefixed fields of outputRailData.
        /// </summary>
        public void syncDiodeSelectButton_Click(object sender, RoutedEventArgs e)
        {
            var lib = new DiodeLibraryWindow("Diodes", outputRailData);
            lib.ShowDialog();
            if (lib.DialogResult == true)
            {
                outputRailData.SchottkyVendor = lib.selectedDiode.Vendor;
                outputRailData.SchottkyPartName = lib.selectedDiode.PartName;
                outputRailData.Vforward = lib.selectedDiode.VF;
                outputRailData.SchottkyVRRM = lib.selectedDiode.VRRM;
                outputRailData.SchottkyID = lib.selectedDiode.ID;
                outputRailData.SchottkyID = lib.selectedDiode.ID;
                outputRailData.SchottkyPackage = lib.selectedDiode.Package;
                outputRailData.SchottkyType = lib.selectedDiode.Type;
                outputRailData.SchottkyLength = lib.selectedDiode.Length;
                outputRailData.SchottkyWidth = lib.selectedDiode.Width;
                outputRailData.SchottkyHeight = lib.selectedDiode.Height;
            }
        }

        /// <summary>
        /// Opens the MOSFETs library with the rail data, the string CONTROL and the number 1. On a
        /// true result, the selected MOSFET replaces controlMOSparaStage1 and its values are copied
        /// into the stage-1 control properties. On any other result, nothing changes.
        /// </summary>
        public void controlMOSselectButtonStage1_Click(object sender, RoutedEventArgs e)
        {
            var lib = new MOSFETLibraryWindow("MOSFETs", outputRailData, "CONTROL", 1);
            lib.ShowDialog();
            if (lib.DialogResult == true)
            {
                // From here on, the field refers to lib.selectedMOSFET, so every later read in
                // this handler sees the newly chosen part.
                controlMOSparaStage1 = lib.selectedMOSFET;
                // Setting the grid's DataContext to the new object rebinds the stage-1 parameter
                // grid to the chosen part.
                controlMOSParaGridStage1.DataContext = controlMOSparaStage1;

                // This property copy matches the stage-1 block in LoadAnySavedData, so a chosen
                // part and a loaded file fill the same set of properties.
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
                ControlMosfetPackageStage1 = controlMOSparaStage1.Package;
                ControlMosfetUserNoteStage1 = controlMOSparaStage1.UserNote;
                ControlFetThermalImpedanceStage1 = controlMOSparaStage1.ThetaJX;
                ControlMOSparaStage1 = controlMOSparaStage1;

                // Reads the RdsControlStage1 and RdsOn2ControlStage1 properties assigned just
                // above, so it must come after them. Example: Rdson 5, Rdson2 8, Vgs1 10 and Vgs2
                // 4.5 give (5 − 8) / (10 − 4.5) ≈ −0.545. The divisor is zero when Vgs1 equals
                // Vgs2. LoadAnySavedData does not compute this slope.
                RdsControlStage1Slope = (RdsControlStage1 - RdsOn2ControlStage1) /
                                        (controlMOSparaStage1.Vgs1 - controlMOSparaStage1.Vgs2);

                // Called last, once the object, the properties and the slope are all set.
                UpdateMosfetDataToOutputRailData_ControlStage1();
            }
        }

        #endregion
    }
}
