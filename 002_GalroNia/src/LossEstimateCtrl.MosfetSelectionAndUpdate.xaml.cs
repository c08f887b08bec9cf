/*
 * Lets the user pick a MOSFET for the control or sync switch of stage 1 or 2, and keeps the loss
 * charts and estimate in step. Each select handler opens a MOSFETLibraryWindow for one role and
 * stage. On OK it copies the chosen part's parameters into this control's properties, derives an
 * Rds-versus-Vgs slope, and then calls the matching UpdateMosfetDataToOutputRailData method, which
 * copies those properties into the shared outputRailData object. The remaining methods build
 * pie-chart palettes, toggle frozen comparison curves, set default chart axes from the load and
 * loss maxima, and route a loss-estimate refresh to the buck or boost calculation.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Data.Objects.SqlClient;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Schema;


namespace GalroNia
{
    public partial class LossEstimateCtrl : System.Windows.Controls.Control
    {

        /// <summary>
        /// Handles selection of the control MOSFET for stage 2: the dialog gets the role "CONTROL",
        /// stage 2 and the current outputRailData. Nothing changes unless the dialog closes with
        /// DialogResult true, so a cancelled dialog keeps the previous part and its stored
        /// parameters.
        /// </summary>
        public void controlMOSselectButtonStage2_Click(object sender, RoutedEventArgs e)
        {

            MOSFETLibraryWindow mOSLibWin = new MOSFETLibraryWindow("MOSFETs",outputRailData, "CONTROL",2); 
            mOSLibWin.ShowDialog();
            // DialogResult is a nullable bool, so both false and null (window closed without a
            // result) skip the update.
            if (mOSLibWin.DialogResult == true)
            {
                controlMOSparaStage2 = mOSLibWin.selectedMOSFET;
                // Pointing the grid's DataContext at the selected object lets the parameter grid
                // show the new part's fields through its bindings.
                controlMOSParaGridStage2.DataContext = controlMOSparaStage2;
                ControlMosfetPartNameStage2 = controlMOSparaStage2.PartName;
                // Control selections read NumOfControlFets from the record, while the sync
                // handlers read NumOfSyncFets.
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
                // The ControlMOSparaStage2 property gets the same selected object that the
                // controlMOSparaStage2 field already holds.
                ControlMOSparaStage2 = controlMOSparaStage2;
                // Slope of on-resistance against gate drive, built from the two Vgs test points:
                // (Rdson - Rdson2) / (Vgs1 - Vgs2). For example, Rdson 5, Rdson2 7, Vgs1 10 and
                // Vgs2 4.5 give (5 - 7) / 5.5 ≈ -0.364. A part whose Vgs1 equals Vgs2 makes the
                // divisor zero.
                this.RdsControlStage2Slope = (this.RdsControlStage2 - this.RdsOn2ControlStage2) / (controlMOSparaStage2.Vgs1 - controlMOSparaStage2.Vgs2);
                // Must run after the assignments above, because the copy reads these properties
                // and not the selected MOSFET object.
                UpdateMosfetDataToOutputRailData_ControlStage2();
            }

        }

        /// <summary>
        /// Handles selection of the sync MOSFET for stage 1. The dialog is opened with role "SYNC"
        /// and stage 1, and the part is applied only when the dialog returns true.
        /// </summary>
        public void syncMOSselectButtonStage1_Click(object sender, RoutedEventArgs e)
        {

            MOSFETLibraryWindow mOSLibWin = new MOSFETLibraryWindow("MOSFETs",outputRailData, "SYNC",1); 
            mOSLibWin.ShowDialog();
            if (mOSLibWin.DialogResult == true)
            {
                syncMOSparaStage1 = mOSLibWin.selectedMOSFET;
                syncMOSParaGridStage1.DataContext = syncMOSparaStage1;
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
                // ThetaJX is cast to double before it is stored in the sync thermal-impedance
                // property.
                SyncFetThermalImpedanceStage1 = (double)syncMOSparaStage1.ThetaJX;

                SyncMOSparaStage1 = syncMOSparaStage1;
                // The slope uses the same formula as the control handler, (Rds - Rds2) / (Vgs1 -
                // Vgs2), and is computed from the property values just assigned.
                this.RdsSyncStage1Slope = (this.RdsSyncStage1 - this.Rds2SyncStage1) / (syncMOSparaStage1.Vgs1 - syncMOSparaStage1.Vgs2);
                // Pushes the freshly set stage 1 sync properties into outputRailData so other
                // consumers of that object see the new part.
                UpdateMosfetDataToOutputRailData_SyncStage1();
            }

        }

        /// <summary>
        /// Works like the stage 1 sync handler, but for stage 2: the dialog gets "SYNC" and 2, and
        /// the result goes into the Stage2 sync properties and grid.
        /// </summary>
        public void syncMOSselectButtonStage2_Click(object sender, RoutedEventArgs e)
        {

            MOSFETLibraryWindow mOSLibWin = new MOSFETLibraryWindow("MOSFETs",outputRailData, "SYNC",2); 
            mOSLibWin.ShowDialog();
            if (mOSLibWin.DialogResult == true)
            {
                syncMOSparaStage2 = mOSLibWin.selectedMOSFET;
                syncMOSParaGridStage2.DataContext = syncMOSparaStage2;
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
                SyncFetThermalImpedanceStage2 = (double)syncMOSparaStage2.ThetaJX;

                SyncMOSparaStage2 = syncMOSparaStage2;
                this.RdsSyncStage2Slope = (this.RdsSyncStage2 - this.Rds2SyncStage2) / (syncMOSparaStage2.Vgs1 - syncMOSparaStage2.Vgs2);
                // The copy to outputRailData comes last, after every Stage2 sync property and the
                // slope have been set.
                UpdateMosfetDataToOutputRailData_SyncStage2();

            }

        }



        #region Update Mosfet Data to OutputRailData
        /// <summary>
        /// Copies the stage 1 control MOSFET properties into outputRailData, one field for each
        /// parameter. Only catalog parameters are copied; the derived Rds slope stays on this
        /// control. The method reads properties, so it publishes whatever values they hold when it
        /// is called.
        /// </summary>
        public void UpdateMosfetDataToOutputRailData_ControlStage1()
        {
            outputRailData.PartNameControlStage1 = ControlMosfetPartNameStage1;
            outputRailData.NumFetsControlStage1 = NumOfControlMosfetsStage1;
            outputRailData.RdsonControlStage1 = RdsControlStage1;
            outputRailData.Rdson1ControlStage1 = RdsOn1ControlStage1;
            outputRailData.Vgs1ControlStage1 = Vgs1ControlStage1;
            outputRailData.Vgs2ControlStage1 = Vgs2ControlStage1;
            outputRailData.QgControlStage1 = QgControlStage1;
            outputRailData.QgsControlStage1 = QgsControlStage1;
            outputRailData.QgdControlStage1 = QgdControlStage1;
            outputRailData.CossControlStage1 = CossControlStage1;
            outputRailData.Rdson2ControlStage1 = RdsOn2ControlStage1;
            outputRailData.Qg2ControlStage1 = Qg2ControlStage1;
            outputRailData.VmillerControlStage1 = VmillerControlStage1;
            outputRailData.VthControlStage1 = VthControlStage1;
            // Names differ between the two sides: RgateControlStage1 maps to RgControlStage1, and
            // the vendor, package and user-note properties map to the Vendor, Package and UserNote
            // fields.
            outputRailData.RgControlStage1 = RgateControlStage1;
            outputRailData.VendorControlStage1 = ControlMosfetVendorStage1;
            outputRailData.VdssControlStage1 = VdssControlStage1;
            outputRailData.VdiodeControlStage1 = VdiodeControlStage1;
            outputRailData.LengthControlStage1 = LengthControlStage1;
            outputRailData.WidthControlStage1 = WidthControlStage1;
            outputRailData.HeightControlStage1 = HeightControlStage1;
            outputRailData.PackageControlStage1 = ControlMosfetPackageStage1;
            outputRailData.UserNoteControlStage1 = ControlMosfetUserNoteStage1;
            outputRailData.ThetaJXControlStage1 = ControlFetThermalImpedanceStage1;
        }

        /// <summary>
        /// Copies the stage 1 sync MOSFET properties into outputRailData. Apart from the property
        /// names, it follows the same pattern as the control copy.
        /// </summary>
        public void UpdateMosfetDataToOutputRailData_SyncStage1()
        {
            outputRailData.PartNameSyncStage1 = SyncMosfetPartNameStage1;
            outputRailData.NumFetsSyncStage1 = NumOfSyncMosfetsStage1;
            outputRailData.RdsonSyncStage1 = RdsSyncStage1;
            outputRailData.Rdson1SyncStage1 = Rds1SyncStage1;
            outputRailData.Vgs1SyncStage1 = Vgs1SyncStage1;
            outputRailData.Vgs2SyncStage1 = Vgs2SyncStage1;
            outputRailData.QgSyncStage1 = QgSyncStage1;
            outputRailData.RgSyncStage1 = RgateSyncStage1;
            // VdiodeSyncFetsStage1 feeds VdiodeSyncStage1, and Rds1/Rds2 feed Rdson1/Rdson2, so
            // renaming either side needs both names kept in step.
            outputRailData.VdiodeSyncStage1 = VdiodeSyncFetsStage1;
            outputRailData.VendorSyncStage1 = SyncMosfetVendorStage1;
            outputRailData.VdssSyncStage1 = VdssSyncStage1;
            outputRailData.QgdSyncStage1 = QgdSyncStage1;
            outputRailData.CossSyncStage1 = CossSyncStage1;
            outputRailData.Rdson2SyncStage1 = Rds2SyncStage1;
            outputRailData.Qg2SyncStage1 = Qg2SyncStage1;
            outputRailData.QgsSyncStage1 = QgsSyncStage1;
            outputRailData.VmillerSyncStage1 = VmillerSyncStage1;
            outputRailData.VthSyncStage1 = VthSyncStage1;
            outputRailData.LengthSyncStage1 = LengthSyncStage1;
            outputRailData.WidthSyncStage1 = WidthSyncStage1;
            outputRailData.HeightSyncStage1 = HeightSyncStage1;
            outputRailData.PackageSyncStage1 = SyncMosfetPackageStage1;
            outputRailData.UserNoteSyncStage1 = SyncMosfetUserNoteStage1;
            outputRailData.ThetaJXSyncStage1 = SyncFetThermalImpedanceStage1;
        }

        /// <summary>
        /// Copies the stage 2 control MOSFET properties into outputRailData. The select handler
        /// calls it after it sets these properties.
        /// </summary>
        public void UpdateMosfetDataToOutputRailData_ControlStage2()
        {
            outputRailData.PartNameControlStage2 = ControlMosfetPartNameStage2;
            outputRailData.NumFetsControlStage2 = NumOfControlMosfetsStage2;
            outputRailData.RdsonControlStage2 = RdsControlStage2;
            outputRailData.Rdson1ControlStage2 = RdsOn1ControlStage2;
            outputRailData.Vgs1ControlStage2 = Vgs1ControlStage2;
            outputRailData.Vgs2ControlStage2 = Vgs2ControlStage2;
            outputRailData.QgControlStage2 = QgControlStage2;
            outputRailData.QgsControlStage2 = QgsControlStage2;
            outputRailData.QgdControlStage2 = QgdControlStage2;
            outputRailData.CossControlStage2 = CossControlStage2;
            outputRailData.Rdson2ControlStage2 = RdsOn2ControlStage2;
            outputRailData.Qg2ControlStage2 = Qg2ControlStage2;
            outputRailData.VmillerControlStage2 = VmillerControlStage2;
            outputRailData.VthControlStage2 = VthControlStage2;
            outputRailData.RgControlStage2 = RgateControlStage2;
            outputRailData.VendorControlStage2 = ControlMosfetVendorStage2;
            outputRailData.VdssControlStage2 = VdssControlStage2;
            outputRailData.VdiodeControlStage2 = VdiodeControlStage2;
            outputRailData.LengthControlStage2 = LengthControlStage2;
            outputRailData.WidthControlStage2 = WidthControlStage2;
            outputRailData.HeightControlStage2 = HeightControlStage2;
            outputRailData.PackageControlStage2 = ControlMosfetPackageStage2;
            outputRailData.UserNoteControlStage2 = ControlMosfetUserNoteStage2;
            outputRailData.ThetaJXControlStage2 = ControlFetThermalImpedanceStage2;
        }

        /// <summary>
        /// Copies the stage 2 sync MOSFET properties into outputRailData, mirroring the stage 1
        /// sync copy field for field.
        /// </summary>
        public void UpdateMosfetDataToOutputRailData_SyncStage2()
        {
            outputRailData.PartNameSyncStage2 = SyncMosfetPartNameStage2;
            outputRailData.NumFetsSyncStage2 = NumOfSyncMosfetsStage2;
            outputRailData.RdsonSyncStage2 = RdsSyncStage2;
            outputRailData.Rdson1SyncStage2 = Rds1SyncStage2;
            outputRailData.Vgs1SyncStage2 = Vgs1SyncStage2;
            outputRailData.Vgs2SyncStage2 = Vgs2SyncStage2;
            outputRailData.QgSyncStage2 = QgSyncStage2;
            outputRailData.RgSyncStage2 = RgateSyncStage2;
            outputRailData.VdiodeSyncStage2 = VdiodeSyncFetsStage2;
            outputRailData.VendorSyncStage2 = SyncMosfetVendorStage2;
            outputRailData.VdssSyncStage2 = VdssSyncStage2;
            outputRailData.QgdSyncStage2 = QgdSyncStage2;
            outputRailData.CossSyncStage2 = CossSyncStage2;
            outputRailData.Rdson2SyncStage2 = Rds2SyncStage2;
            outputRailData.Qg2SyncStage2 = Qg2SyncStage2;
            outputRailData.QgsSyncStage2 = QgsSyncStage2;
            outputRailData.VmillerSyncStage2 = VmillerSyncStage2;
            outputRailData.VthSyncStage2 = VthSyncStage2;
            outputRailData.LengthSyncStage2 = LengthSyncStage2;
            outputRailData.WidthSyncStage2 = WidthSyncStage2;
            outputRailData.HeightSyncStage2 = HeightSyncStage2;
            outputRailData.PackageSyncStage2 = SyncMosfetPackageStage2;
            outputRailData.UserNoteSyncStage2 = SyncMosfetUserNoteStage2;
            outputRailData.ThetaJXSyncStage2 = SyncFetThermalImpedanceStage2;
        }

        #endregion Update Mosfet Data to OutputRailData

        #region Methods

        /// <summary>
        /// Returns a palette with as many entries as data points for the loss breakdown pie. If the
        /// series palette already has numOfDataPoints entries, that palette is reused. Otherwise a
        /// new collection is built from the myPieChartPalette field and trimmed by removing entries
        /// at indexes counting down from numOfDataPoints - 1.
        /// </summary>
        private ResourceDictionaryCollection SetPieChartPalette(int numOfDataPoints)
        {
            // This local shadows the myPieChartPalette field; the loop below reaches the field
            // through this.
            ResourceDictionaryCollection myPieChartPalette = new ResourceDictionaryCollection();
            // Count() here is the LINQ extension over the palette's entries.
            int count = LossBreakDownSeries.Palette.Count();
            if (count != numOfDataPoints)
            {
                // Copies every entry of the field palette into the new local collection before
                // trimming.
                for (int i = 0; i < this.myPieChartPalette.Count(); i++)
                {
                    myPieChartPalette.Add(this.myPieChartPalette[i]);
                }
                // Trace with a field palette of 8 entries and numOfDataPoints 5: the loop removes
                // index 4, then 3, then 2, leaving 5 entries, which are originals 0, 1, 5, 6 and
                // 7.
                int numOfRemovals = numOfDataPoints - 1;
                while (myPieChartPalette.Count() > numOfDataPoints)
                {
                    // Stops the loop once the index goes below zero. With numOfDataPoints 0 this
                    // happens at once, and the full copied palette is returned.
                    if (numOfRemovals < 0)
                    {
                        break;
                    }
                    myPieChartPalette.RemoveAt(numOfRemovals);
                    numOfRemovals--;
                }
            }
            else
            {
                // The as cast yields null if the series palette is not a
                // ResourceDictionaryCollection.
                myPieChartPalette = LossBreakDownSeries.Palette as ResourceDictionaryCollection;
            }
            return myPieChartPalette;
        }
        /// <summary>
        /// Unticking freeze detaches the frozen efficiency and loss series by binding them to
        /// emptySeries, so only the live curves remain plotted.
        /// </summary>
        private void checkIsFreezeCurves_Unchecked(object sender, RoutedEventArgs e)
        {
            FreezeEfficiencySeries.ItemsSource = emptySeries;
            FreezePLossSeries.ItemsSource = emptySeries;
        }
        /// <summary>
        /// Ticking freeze first snapshots the current efficiency, loss and load values into the
        /// Freeze properties. It then binds the frozen series so they show next to the live curves.
        /// </summary>
        private void checkIsFreezeCurves_Checked(object sender, RoutedEventArgs e)
        {
            FreezeEfficiency = ThisEfficiencyNow;
            FreezePowerLoss = ThisPowerLossNow;
            FreezeLoadCurrent = ThisLoadCurrentNow;
            FreezeEfficiencySeries.ItemsSource = frozenEfficiencySeries;
            FreezePLossSeries.ItemsSource = frozenPLossSeries;
        }




        /// <summary>
        /// Sets default ranges on every chart axis set, but only when all nine fields of
        /// editAxesPreferences are zero, which this code treats as having no user-set axes.
        /// Otherwise the axes are left as they are, and the values read into the locals below go
        /// unused.
        /// </summary>
        private void CheckAxesRanges(double IoMax, double PLossMin, double PLossMax)
        {
            double xAxisMin = Convert.ToDouble(LoadAxis.Minimum);
            double xAxisMax = Convert.ToDouble(LoadAxis.Maximum);
            double xAxisInterval = Convert.ToDouble(LoadAxis.Interval);
            double yAxisMin = Convert.ToDouble(EffAxis.Minimum);
            double yAxisMax = Convert.ToDouble(EffAxis.Maximum);
            double yAxisInterval = Convert.ToDouble(EffAxis.Interval);
            double y2AxisMin = Convert.ToDouble(PLossAxis.Minimum);
            double y2AxisMax = Convert.ToDouble(PLossAxis.Maximum);
            double y2AxisInterval = Convert.ToDouble(PLossAxis.Interval);

            // All nine fields must be exactly zero; a single non-zero preference keeps every axis
            // unchanged.
            if ((editAxesPreferences.xAxisMin == 0) && (editAxesPreferences.xAxisMax == 0) && (editAxesPreferences.xAxisInterval == 0)
                && (editAxesPreferences.yAxisMin == 0) && (editAxesPreferences.yAxisMax == 0) && (editAxesPreferences.yAxisInterval == 0)
                && (editAxesPreferences.y2AxisMin == 0) && (editAxesPreferences.y2AxisMax == 0) && (editAxesPreferences.y2AxisInterval == 0))
            {
                xAxisMin = 0;
                xAxisMax = IoMax;
                // Loads below 1 are rounded to four decimals, so 0.123456 becomes a maximum of
                // 0.1235.
                if (IoMax < 1) xAxisMax = Math.Round(IoMax, 4);
                // Interval choice: a load maximum that rounds to 20 or more gets steps of 2 (19.6
                // rounds to 20, so 2). A maximum up to 0.1 gets 0.01, up to 1 gets 0.1, and
                // anything else gets 1.
                if (Math.Round(IoMax, 0) >= 20)
                {
                    xAxisInterval = 2;
                }
                else if (IoMax <= 1)
                {
                    if (IoMax <= 0.1)
                    {
                        xAxisInterval = 0.01;
                    }
                    else
                    {
                        xAxisInterval = 0.1;
                    }
                }
                else
                {
                    xAxisInterval = 1;
                }
                // The efficiency axis always runs from 50 to 100 in steps of 2.
                yAxisMax = 100;
                yAxisMin = 50;
                yAxisInterval = 2;
                // Number of efficiency gridline steps: (100 - 50) / 2 = 25.
                double yAxisRange = (yAxisMax - yAxisMin) / yAxisInterval;
                y2AxisMax = PLossMax;
                y2AxisMin = 0;
                // The loss axis is split into the same 25 steps, so its ticks line up with the
                // efficiency ticks; for example, a PLossMax of 5 gives an interval of 0.2. A
                // PLossMax of 0 gives an interval of 0.
                y2AxisInterval = (y2AxisMax - y2AxisMin) / yAxisRange;

                // Load Efficiency Axis Def
                LoadAxis.Minimum = xAxisMin;
                LoadAxis.Maximum = xAxisMax;
                LoadAxis.Interval = xAxisInterval;
                EffAxis.Minimum = yAxisMin;
                EffAxis.Maximum = yAxisMax;
                EffAxis.Interval = yAxisInterval;
                PLossAxis.Minimum = y2AxisMin;
                PLossAxis.Maximum = y2AxisMax;
                PLossAxis.Interval = y2AxisInterval;
                // The freeze chart axes get the same ranges, so frozen and live curves are drawn
                // on the same scale.
                FreezeLoadAxis.Minimum = xAxisMin;
                FreezeLoadAxis.Maximum = xAxisMax;
                FreezeLoadAxis.Interval = xAxisInterval;
                FreezeEffAxis.Minimum = yAxisMin;
                FreezeEffAxis.Maximum = yAxisMax;
                FreezeEffAxis.Interval = yAxisInterval;
                FreezePLossAxis.Minimum = y2AxisMin;
                FreezePLossAxis.Maximum = y2AxisMax;
                FreezePLossAxis.Interval = y2AxisInterval;

                //Load Efficiency Axis Def
                XyAxis.Minimum = xAxisMin;
                // The XyAxis, Y1Axis and Y2Axis set receives the same load, efficiency and loss
                // ranges.
                XyAxis.Maximum = xAxisMax;
                XyAxis.Interval = xAxisInterval;
                Y1Axis.Minimum = yAxisMin;
                Y1Axis.Maximum = yAxisMax;
                Y1Axis.Interval = yAxisInterval;
                Y2Axis.Minimum = y2AxisMin;
                Y2Axis.Maximum = y2AxisMax;
                Y2Axis.Interval = y2AxisInterval;
                // Load PLoss Axis Def
                XxAxis.Minimum = xAxisMin;
                // XxAxis, X1Axis and X2Axis receive the load, efficiency and loss ranges in that
                // order, matching the other axis sets.
                XxAxis.Maximum = xAxisMax;
                XxAxis.Interval = xAxisInterval;
                X1Axis.Minimum = yAxisMin;
                X1Axis.Maximum = yAxisMax;
                X1Axis.Interval = yAxisInterval;
                X2Axis.Minimum = y2AxisMin;
                X2Axis.Maximum = y2AxisMax;
                X2Axis.Interval = y2AxisInterval;
            }
        }

        /// <summary>
        /// Recalculates losses for the current topology and passes isRequestedByBOMPage through
        /// unchanged. The string matches are exact and case-sensitive; a topology other than the
        /// three cases does nothing.
        /// </summary>
        public void UpdateLossEstimate(bool isRequestedByBOMPage)
        {
            switch (partTopology)
            {
                case "Buck":
                    UpdateLossEstimateBuck(isRequestedByBOMPage);
                    break;
                case "Boost":
                    UpdateLossEstimateBoost(isRequestedByBOMPage);
                    break;
                case "Buck-Boost":
                    // For Buck-Boost, outputRailData.Mode picks the calculation. A mode other than
                    // "Buck" or "Boost" leaves the estimate untouched.
                    if (outputRailData.Mode == "Buck")
                    {
                        UpdateLossEstimateBuck(isRequestedByBOMPage);
                    }
                    else if (outputRailData.Mode == "Boost")
                    {
                        UpdateLossEstimateBoost(isRequestedByBOMPage);
                    }
                    break;
            }
        }
        #endregion Methods

    }

}
