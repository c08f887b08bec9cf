/*
 * Copies edits from the bill-of-materials data grid and from the parts selection window into the
 * per-rail records in outputRailDataList, which is indexed by output rail number. It also supplies
 * the helpers that decide how each BOM component is listed: its display unit and scale factor,
 * whether it is left off for a rail, and how many of it are counted. BOMDataGrid_CellEditEnding
 * finds the rail and component from the grid's selected rows. It hands the typed text to
 * UpdateBOMTextboxEntriesToOutputRailData and then always calls UpdateBOMData followed by
 * UpdateFootprintCalcs, so the rebuilt rows and footprint see the written value. Both writers pick
 * a group of fields with case-sensitive substring tests on the component name, where the first
 * test that matches wins. MOSFET entries are written twice, into a nested parameter object and
 * into a flat property on lossEstimateCtrl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Collections;
using System.Runtime.Hosting;
using System.Globalization;
using Button = System.Windows.Controls.Button;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for DesignWindow_DataGrids.xaml
    /// </summary>
    public partial class DesignWindow : Window
    {

        /// <summary>
        /// Assign selected information from parts selection window information to outputRailDataList
        /// </summary>
        private void UpdateBOMDimensionComboboxEntryToOutputRailData(string componentName,
            int componentOutputRailNum, double Length, double Width, double Height, string Package)
        {
            // Picks one group of rail fields with case-sensitive ordinal substring tests on
            // componentName, and only the first branch that matches runs. 'Cobf' contains 'Cob'
            // and 'Cocf' contains 'Coc', so these two branches must turn the filter names away, or
            // filter capacitors would overwrite the main capacitor fields. A name that matches no
            // branch changes nothing. componentName must not be null, and componentOutputRailNum
            // must be a valid index into outputRailDataList, or the first test or write throws.
            if (componentName.Contains("Cob") && !componentName.Contains("Cobf"))
            {
                // The four values are copied unchanged, with no scaling, rounding or range check,
                // so a zero or negative dimension is stored as given.
                outputRailDataList[componentOutputRailNum].BulkCapacitorLength = Length;
                outputRailDataList[componentOutputRailNum].BulkCapacitorWidth = Width;
                outputRailDataList[componentOutputRailNum].BulkCapacitorHeight = Height;
                outputRailDataList[componentOutputRailNum].BulkCapacitorPackage = Package;
            }
            else if (componentName.Contains("Coc") && !componentName.Contains("Cocf"))
            {

                // Reached only when the name has no 'Cob' and holds 'Coc' without 'Cocf'. For
                // example, 'Coc' lands here and 'Cocf' falls through to the last branch.
                outputRailDataList[componentOutputRailNum].CeramicCapacitorLength = Length;

                outputRailDataList[componentOutputRailNum].CeramicCapacitorWidth = Width;

                outputRailDataList[componentOutputRailNum].CeramicCapacitorHeight = Height;

                outputRailDataList[componentOutputRailNum].CeramicCapacitorPackage = Package;

            }
            else if (componentName.Contains("Cinb"))
            {

                // 'Cinb' and 'Cinc' share no substring with the output capacitor names, so their
                // place in the chain does not change which branch a name takes.
                outputRailDataList[componentOutputRailNum].CinLength = Length;

                outputRailDataList[componentOutputRailNum].CinWidth = Width;

                outputRailDataList[componentOutputRailNum].CinHeight = Height;

                outputRailDataList[componentOutputRailNum].CinPackage = Package;

            }
            else if (componentName.Contains("Cinc"))
            {

                // The ceramic input capacitor has its own Cin fields, separate from the bulk
                // 'Cinb' ones above.
                outputRailDataList[componentOutputRailNum].CinCeramicLength = Length;

                outputRailDataList[componentOutputRailNum].CinCeramicWidth = Width;

                outputRailDataList[componentOutputRailNum].CinCeramicHeight = Height;

                outputRailDataList[componentOutputRailNum].CinCeramicPackage = Package;

            }
            else if (componentName.Contains("Rsense"))
            {

                // The test is case-sensitive, so 'RinSense' and 'RoutSense', with a capital S in
                // 'Sense', do not contain 'Rsense'. They reach their own branches below.
                outputRailDataList[componentOutputRailNum].RsenseLength = Length;

                outputRailDataList[componentOutputRailNum].RsenseWidth = Width;

                outputRailDataList[componentOutputRailNum].RsenseHeight = Height;

                outputRailDataList[componentOutputRailNum].RsensePackage = Package;
            }
            else if (componentName.Contains("RinSense"))
            {

                // Matches only the exact capitalisation 'RinSense'. A lower-case variant would
                // match no branch and would be ignored.
                outputRailDataList[componentOutputRailNum].RinSenseLength = Length;

                outputRailDataList[componentOutputRailNum].RinSenseWidth = Width;

                outputRailDataList[componentOutputRailNum].RinSenseHeight = Height;

                outputRailDataList[componentOutputRailNum].RinSensePackage = Package;
            }
            else if (componentName.Contains("RoutSense"))
            {

                // Same four values again, stored for the output-side sense resistor.
                outputRailDataList[componentOutputRailNum].RoutSenseLength = Length;

                outputRailDataList[componentOutputRailNum].RoutSenseWidth = Width;


                outputRailDataList[componentOutputRailNum].RoutSenseHeight = Height;
                outputRailDataList[componentOutputRailNum].RoutSensePackage = Package;
            }
            else if (componentName.Contains("Qcontrol"))
            {
                // Qcontrol and Mctrl both name the control switch and write the same fields. Each
                // value goes into the nested controlMOSparaStage1 object and into the matching
                // flat property on lossEstimateCtrl. Writing only one of the pair would leave the
                // two copies with different values.
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.Length = Length;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.LengthControlStage1 = Length;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.Width = Width;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.WidthControlStage1 = Width;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.Height = Height;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.HeightControlStage1 = Height;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.Package = Package;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.ControlMosfetPackageStage1 = Package;

            }
            else if (componentName.Contains("Mctrl"))
            {
                // Same eight writes as the Qcontrol branch. It is reached only when the name has
                // no 'Qcontrol'.
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.Length = Length;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.LengthControlStage1 = Length;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.Width = Width;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.WidthControlStage1 = Width;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.Height = Height;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.HeightControlStage1 = Height;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.Package = Package;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.ControlMosfetPackageStage1 = Package;

            }
            else if (componentName.Contains("Qsync"))
            {
                // Sync switch: the values go to syncMOSparaStage1 and to the flat Sync…Stage1
                // properties, paired the same way as the control switch.
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.Length = Length;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.LengthSyncStage1 = Length;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.Width = Width;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.WidthSyncStage1 = Width;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.Height = Height;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.HeightSyncStage1 = Height;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.Package = Package;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.SyncMosfetPackageStage1 = Package;

            }
            else if (componentName.Contains("Msync"))
            {
                // Same writes as the Qsync branch, for names written with 'Msync'.
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.Length = Length;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.LengthSyncStage1 = Length;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.Width = Width;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.WidthSyncStage1 = Width;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.Height = Height;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.HeightSyncStage1 = Height;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.Package = Package;
                outputRailDataList[componentOutputRailNum].lossEstimateCtrl.SyncMosfetPackageStage1 = Package;

            }
            else if (componentName.Contains("Dsync"))
            {

                // 'Dsync' fills the Schottky fields, which are kept apart from the sync MOSFET
                // fields.
                outputRailDataList[componentOutputRailNum].SchottkyLength = Length;

                outputRailDataList[componentOutputRailNum].SchottkyWidth = Width;

                outputRailDataList[componentOutputRailNum].SchottkyHeight = Height;

                outputRailDataList[componentOutputRailNum].SchottkyPackage = Package;
            }
            else if (componentName.Contains("Cobf"))
            {

                // Filter capacitor names reach this branch because the first branch turns 'Cobf'
                // away.
                outputRailDataList[componentOutputRailNum].BulkFilterCapacitorLength = Length;

                outputRailDataList[componentOutputRailNum].BulkFilterCapacitorWidth = Width;

                outputRailDataList[componentOutputRailNum].BulkFilterCapacitorHeight = Height;

                outputRailDataList[componentOutputRailNum].BulkFilterCapacitorPackage = Package;
            }
            else if (componentName.Contains("Cocf"))
            {

                // Likewise reached because the second branch turns 'Cocf' away.
                outputRailDataList[componentOutputRailNum].CeramicFilterCapacitorLength = Length;

                outputRailDataList[componentOutputRailNum].CeramicFilterCapacitorWidth = Width;

                outputRailDataList[componentOutputRailNum].CeramicFilterCapacitorHeight = Height;

                outputRailDataList[componentOutputRailNum].CeramicFilterCapacitorPackage = Package;
            }

        }


        /// <summary>
        /// Event where when TextBox is edited, the information is saved inutputRailDataList
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BOMDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Only text editors are handled. For any other editing element, such as a combo box,
            // nothing is written and the BOM is not refreshed. The text is read from the editor
            // because CellEditEnding fires before the new value is committed to the bound item.
            var editingTextBox = e.EditingElement as TextBox;
            if (editingTextBox != null)
            {
                var newValueString = editingTextBox.Text;

                // The edited row's item. Its package choice decides which columns are written
                // back. Rows must be BOMPartData objects; otherwise this is null and the package
                // test below throws.
                BOMPartData bomPartData = ((FrameworkElement)editingTextBox).DataContext as BOMPartData;

                DataGrid dataGrid = sender as DataGrid;
                // The rail number and component name are read from the grid's selected rows, not
                // from bomPartData. The row being edited is normally among them.
                IList items = dataGrid.SelectedItems;
                DataGridColumn column = e.Column;
                // The header caption is the key that UpdateBOMTextboxEntriesToOutputRailData
                // switches on. Captions must match its case labels exactly, for example 'L(mm)' or
                // 'Mfr. Part #'.
                string columnHeader = Convert.ToString(column.Header);

                string outputRailNumberStr = null;
                string componentName = null;
                // When no catalog package is chosen ('Other' or empty), every column is written
                // back, dimensions included. When a package is chosen, only the three free-text
                // columns below are copied, and typed dimensions are not stored.
                if (bomPartData.ComponentPackageDropDownText == "Other" || bomPartData.ComponentPackageDropDownText == "")
                {
                    // Each selected row that has a rail number overwrites the previous pick. With
                    // several rows selected, the last such row in SelectedItems decides the rail
                    // and the component.
                    foreach (var item in items)
                    {

                        BOMPartData bomPartDataBox = item as BOMPartData;
                        if (bomPartDataBox.ComponentOutputRailNum != null)
                        {
                            outputRailNumberStr = bomPartDataBox.ComponentOutputRailNum;
                            componentName = bomPartDataBox.ComponentName;
                        }

                    }
                    // If no selected row has a rail number, nothing is written, but the BOM and
                    // footprint are still recomputed below.
                    if (outputRailNumberStr != null)
                    {
                        // Convert.ToInt16 throws FormatException for non-numeric text and
                        // OverflowException outside -32768 to 32767. The result must also be a
                        // valid index into outputRailDataList.
                        int outputRailNumber = Convert.ToInt16(outputRailNumberStr);

                        UpdateBOMTextboxEntriesToOutputRailData(newValueString, componentName, columnHeader, outputRailNumber);

                    }

                    // The write comes before these two calls so the refresh sees the new value.
                    // UpdateBOMData always runs before UpdateFootprintCalcs, in all three
                    // branches.
                    UpdateBOMData();
                    UpdateFootprintCalcs();
                }
                else if (columnHeader == "Mfr. Name" || columnHeader == "Mfr. Part #" || columnHeader == "User Note")
                {
                    // Same last-wins choice of rail and component over the selected rows as in the
                    // branch above.
                    foreach (var item in items)
                    {

                        BOMPartData bomPartDataBox = item as BOMPartData;
                        if (bomPartDataBox.ComponentOutputRailNum != null)
                        {
                            outputRailNumberStr = bomPartDataBox.ComponentOutputRailNum;
                            componentName = bomPartDataBox.ComponentName;
                        }

                    }
                    if (outputRailNumberStr != null)
                    {
                        // Same conversion and range rules as the first branch.
                        int outputRailNumber = Convert.ToInt16(outputRailNumberStr);

                        UpdateBOMTextboxEntriesToOutputRailData(newValueString, componentName, columnHeader, outputRailNumber);

                    }

                    UpdateBOMData();
                    UpdateFootprintCalcs();
                }
                else
                {
                    // Any other column on a row with a chosen package, such as a dimension, is not
                    // stored in outputRailDataList. Only the refresh runs.
                    UpdateBOMData();
                    UpdateFootprintCalcs();

                }
            }
        }


        /// <summary>
        /// Sets data in outputRailList once BOM dimension editing is performed
        /// </summary>
        /// <param name="newValueString"></param>
        /// <param name="componentName"></param>
        /// <param name="columnHeader"></param>
        /// <param name="componentOutputRailNum"></param>
        private void UpdateBOMTextboxEntriesToOutputRailData(string newValueString, string componentName, string columnHeader, int componentOutputRailNum)
        {
            // The culture name goes to the parsing helper, and Item2 of its result is used as the
            // number. Parsing runs for every column, but the three text columns ignore newValue
            // and store newValueString exactly as typed.
            String Culture = CultureInfo.CurrentCulture.Name;
            double newValue = CheckIfNumAndReturnManyConsiderCulture(newValueString, Culture).Item2;

            // Headers other than the six case labels do nothing. Within each case, a longer name
            // is tested before any shorter name it contains: 'Cobf' before 'Cob' and 'Cocf' before
            // 'Coc'. The first test that matches wins, and a name that matches none leaves the
            // rail unchanged.
            switch (columnHeader)
            {
                case "L(mm)":
                    // Control and sync MOSFETs write both the nested parameter object and the
                    // mirrored flat property, so the two stay equal after a typed edit as well as
                    // after a selection.
                    if (componentName.Contains("Qcontrol") || componentName.Contains("Mctrl"))
                    {
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.Length = newValue;
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.LengthControlStage1 = newValue;
                    }
                    else if (componentName.Contains("Qsync") || componentName.Contains("Msync"))
                    {
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.Length = newValue;
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.LengthSyncStage1 = newValue;
                    }
                    else if (componentName.Contains("Dsync"))
                    {
                        // Tested before the capacitor names; 'Dsync' contains none of them, so its
                        // position only saves later tests.
                        outputRailDataList[componentOutputRailNum].SchottkyLength = newValue;

                    }
                    else if (componentName.Contains("Cobf"))
                    {
                        // Must come before the 'Cob' test, because 'Cobf' contains 'Cob' and would
                        // otherwise update the main bulk capacitor length.
                        outputRailDataList[componentOutputRailNum].BulkFilterCapacitorLength = newValue;
                    }
                    else if (componentName.Contains("Cocf"))
                    {
                        outputRailDataList[componentOutputRailNum].CeramicFilterCapacitorLength = newValue;
                    }
                    else if (componentName.Contains("Ls"))
                    {
                        // 'Ls' and 'Lo' share no substring, so each inductor name reaches only its
                        // own branch.
                        outputRailDataList[componentOutputRailNum].FilterInductorLength = newValue;
                    }
                    else if (componentName.Contains("Cob"))
                    {
                        outputRailDataList[componentOutputRailNum].BulkCapacitorLength = newValue;

                    }
                    else if (componentName.Contains("Coc"))
                    {
                        outputRailDataList[componentOutputRailNum].CeramicCapacitorLength = newValue;

                    }
                    else if (componentName.Contains("Lo"))
                    {
                        // Main inductor length. 'Lo' must not appear in any name tested earlier in
                        // this chain.
                        outputRailDataList[componentOutputRailNum].InductorLength = newValue;
                    }
                    else if (componentName.Contains("U"))
                    {
                        // 'U' catches any remaining name with a capital U, so it is placed after
                        // the capacitor and inductor tests. 'Cinb' and 'Cinc' have no capital U
                        // and pass on to their own branches below.
                        outputRailDataList[componentOutputRailNum].PartLength = newValue;
                    }
                    else if (componentName.Contains("Cinb"))
                    {
                        outputRailDataList[componentOutputRailNum].CinLength = newValue;

                    }
                    else if (componentName.Contains("Cinc"))
                    {
                        outputRailDataList[componentOutputRailNum].CinCeramicLength = newValue;

                    }
                    else if (componentName.Contains("Rin"))
                    {
                        // 'Rin' and 'Rout' are substrings of 'RinSense' and 'RoutSense'. 'Rsense'
                        // comes last and, being case-sensitive, matches neither of those names.
                        outputRailDataList[componentOutputRailNum].RinSenseLength = newValue;
                    }
                    else if (componentName.Contains("Rout"))
                    {
                        outputRailDataList[componentOutputRailNum].RoutSenseLength = newValue;

                    }
                    else if (componentName.Contains("Rsense"))
                    {
                        outputRailDataList[componentOutputRailNum].RsenseLength = newValue;
                    }

                    break;


                // Same test order and field groups as the length case, applied to widths.
                case "W(mm)":
                    if (componentName.Contains("Qcontrol") || componentName.Contains("Mctrl"))
                    {
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.Width = newValue;
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.WidthControlStage1 = newValue;

                    }
                    else if (componentName.Contains("Qsync") || componentName.Contains("Msync"))
                    {
                        // Sync width goes to both copies on lossEstimateCtrl.
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.Width = newValue;
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.WidthSyncStage1 = newValue;

                    }
                    else if (componentName.Contains("Dsync"))
                    {
                        outputRailDataList[componentOutputRailNum].SchottkyWidth = newValue;

                    }
                    else if (componentName.Contains("Cobf"))
                    {
                        outputRailDataList[componentOutputRailNum].BulkFilterCapacitorWidth = newValue;
                    }
                    else if (componentName.Contains("Cocf"))
                    {
                        outputRailDataList[componentOutputRailNum].CeramicFilterCapacitorWidth = newValue;
                    }
                    else if (componentName.Contains("Ls"))
                    {
                        outputRailDataList[componentOutputRailNum].FilterInductorWidth = newValue;
                    }
                    else if (componentName.Contains("Cob"))
                    {
                        outputRailDataList[componentOutputRailNum].BulkCapacitorWidth = newValue;

                    }
                    else if (componentName.Contains("Coc"))
                    {
                        outputRailDataList[componentOutputRailNum].CeramicCapacitorWidth = newValue;

                    }
                    else if (componentName.Contains("Lo"))
                    {
                        outputRailDataList[componentOutputRailNum].InductorWidth = newValue;

                    }
                    else if (componentName.Contains("U"))
                    {
                        // As in the length case, a name with a capital U left unmatched by the
                        // earlier tests sets PartWidth.
                        outputRailDataList[componentOutputRailNum].PartWidth = newValue;

                    }
                    else if (componentName.Contains("Cinb"))
                    {
                        outputRailDataList[componentOutputRailNum].CinWidth = newValue;

                    }
                    else if (componentName.Contains("Cinc"))
                    {
                        outputRailDataList[componentOutputRailNum].CinCeramicWidth = newValue;

                    }
                    else if (componentName.Contains("Rin"))
                    {
                        outputRailDataList[componentOutputRailNum].RinSenseWidth = newValue;

                    }
                    else if (componentName.Contains("Rout"))
                    {
                        outputRailDataList[componentOutputRailNum].RoutSenseWidth = newValue;
                    }
                    else if (componentName.Contains("Rsense"))
                    {
                        outputRailDataList[componentOutputRailNum].RsenseWidth = newValue;

                    }
                    break;


                // Heights follow the same order and field groups as lengths and widths.
                case "H(mm)":
                    if (componentName.Contains("Qcontrol") || componentName.Contains("Mctrl"))
                    {
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.Height = newValue;
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.HeightControlStage1 = newValue;

                    }
                    else if (componentName.Contains("Qsync") || componentName.Contains("Msync"))
                    {
                        // Sync height goes to both copies, keeping the nested object and the flat
                        // property in step.
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.Height = newValue;
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.HeightSyncStage1 = newValue;

                    }
                    else if (componentName.Contains("Dsync"))
                    {
                        outputRailDataList[componentOutputRailNum].SchottkyHeight = newValue;

                    }
                    else if (componentName.Contains("Cobf"))
                    {
                        outputRailDataList[componentOutputRailNum].BulkFilterCapacitorHeight = newValue;
                    }
                    else if (componentName.Contains("Cocf"))
                    {
                        outputRailDataList[componentOutputRailNum].CeramicFilterCapacitorHeight = newValue;
                    }
                    else if (componentName.Contains("Ls"))
                    {
                        outputRailDataList[componentOutputRailNum].FilterInductorHeight = newValue;
                    }
                    else if (componentName.Contains("Cob"))
                    {
                        outputRailDataList[componentOutputRailNum].BulkCapacitorHeight = newValue;

                    }
                    else if (componentName.Contains("Coc"))
                    {
                        outputRailDataList[componentOutputRailNum].CeramicCapacitorHeight = newValue;

                    }
                    else if (componentName.Contains("Lo"))
                    {
                        outputRailDataList[componentOutputRailNum].InductorHeight = newValue;


                    }
                    else if (componentName.Contains("U"))
                    {
                        // PartHeight is set through the same catch-all 'U' test as length and
                        // width.
                        outputRailDataList[componentOutputRailNum].PartHeight = newValue;

                    }
                    else if (componentName.Contains("Cinb"))
                    {
                        outputRailDataList[componentOutputRailNum].CinHeight = newValue;

                    }
                    else if (componentName.Contains("Cinc"))
                    {
                        outputRailDataList[componentOutputRailNum].CinCeramicHeight = newValue;

                    }
                    else if (componentName.Contains("Rin"))
                    {
                        outputRailDataList[componentOutputRailNum].RinSenseHeight = newValue;

                    }
                    else if (componentName.Contains("Rout"))
                    {
                        outputRailDataList[componentOutputRailNum].RoutSenseHeight = newValue;
                    }
                    else if (componentName.Contains("Rsense"))
                    {
                        outputRailDataList[componentOutputRailNum].RsenseHeight = newValue;
                    }
                    break;


                // Stores the raw text, not a parsed number. This case and 'Mfr. Part #' have no
                // 'U' test, so a name matched only by 'U' gets no manufacturer or part number
                // here.
                case "Mfr. Name":
                    if (componentName.Contains("Qcontrol") || componentName.Contains("Mctrl"))
                    {
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.Vendor = newValueString;
                        // The MOSFET vendor is stored in both copies held on lossEstimateCtrl.
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.ControlMosfetVendorStage1 =
                            newValueString;
                    }
                    else if (componentName.Contains("Qsync") || componentName.Contains("Msync"))
                    {
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.Vendor = newValueString;
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.SyncMosfetVendorStage1 =
                            newValueString;

                    }
                    else if (componentName.Contains("Dsync"))
                    {
                        outputRailDataList[componentOutputRailNum].SchottkyVendor = newValueString;

                    }
                    else if (componentName.Contains("Cobf"))
                    {
                        // 'Cobf' and 'Cocf' are again tested before 'Cob' and 'Coc' so the filter
                        // parts keep separate manufacturer fields.
                        outputRailDataList[componentOutputRailNum].BulkFilterCapacitorManufacturer = newValueString;
                    }
                    else if (componentName.Contains("Cocf"))
                    {
                        outputRailDataList[componentOutputRailNum].CeramicFilterCapacitorManufacturer = newValueString;
                    }
                    else if (componentName.Contains("Ls"))
                    {
                        outputRailDataList[componentOutputRailNum].FilterInductorManufacturer = newValueString;
                    }
                    else if (componentName.Contains("Cob"))
                    {
                        outputRailDataList[componentOutputRailNum].BulkCapacitorManufacturer = newValueString;

                    }
                    else if (componentName.Contains("Coc"))
                    {
                        outputRailDataList[componentOutputRailNum].CeramicCapacitorManufacturer = newValueString;

                    }
                    else if (componentName.Contains("Lo"))
                    {
                        outputRailDataList[componentOutputRailNum].InductorManufacturer = newValueString;

                    }
                    else if (componentName.Contains("Cinb"))
                    {
                        outputRailDataList[componentOutputRailNum].CinManufacturer = newValueString;

                    }
                    else if (componentName.Contains("Cinc"))
                    {
                        outputRailDataList[componentOutputRailNum].CinCeramicManufacturer = newValueString;

                    }
                    else if (componentName.Contains("Rin"))
                    {
                        outputRailDataList[componentOutputRailNum].RinSenseManufacturer = newValueString;

                    }
                    else if (componentName.Contains("Rout"))
                    {
                        outputRailDataList[componentOutputRailNum].RoutSenseManufacturer = newValueString;
                    }
                    else if (componentName.Contains("Rsense"))
                    {
                        outputRailDataList[componentOutputRailNum].RsenseManufacturer = newValueString;

                    }
                    break;

                // Part numbers follow the same test order as the manufacturer case and are stored
                // as typed.
                case "Mfr. Part #":
                    if (componentName.Contains("Qcontrol") || componentName.Contains("Mctrl"))
                    {

                        // The control MOSFET part name goes to the nested PartName and to
                        // ControlMosfetPartNameStage1.
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.PartName = newValueString;
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.ControlMosfetPartNameStage1 =
                            newValueString;
                    }
                    else if (componentName.Contains("Qsync") || componentName.Contains("Msync"))
                    {

                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.PartName = newValueString;
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.SyncMosfetPartNameStage1 =
                            newValueString;
                    }
                    else if (componentName.Contains("Dsync"))
                    {
                        // The Schottky entry stores the text as SchottkyPartName, not as a part
                        // number field.
                        outputRailDataList[componentOutputRailNum].SchottkyPartName = newValueString;

                    }
                    else if (componentName.Contains("Cobf"))
                    {
                        outputRailDataList[componentOutputRailNum].BulkFilterCapacitorPartNumber = newValueString;
                    }
                    else if (componentName.Contains("Cocf"))
                    {
                        outputRailDataList[componentOutputRailNum].CeramicFilterCapacitorPartNumber = newValueString;
                    }
                    else if (componentName.Contains("Ls"))
                    {
                        outputRailDataList[componentOutputRailNum].FilterInductorPartNumber = newValueString;
                    }
                    else if (componentName.Contains("Cob"))
                    {
                        outputRailDataList[componentOutputRailNum].BulkCapacitorPartNumber = newValueString;

                    }
                    else if (componentName.Contains("Coc"))
                    {
                        outputRailDataList[componentOutputRailNum].CeramicCapacitorPartNumber = newValueString;

                    }
                    else if (componentName.Contains("Lo"))
                    {
                        outputRailDataList[componentOutputRailNum].InductorPartNumber = newValueString;

                    }
                    else if (componentName.Contains("Cinb"))
                    {
                        outputRailDataList[componentOutputRailNum].CinPartNumber = newValueString;

                    }
                    else if (componentName.Contains("Cinc"))
                    {
                        outputRailDataList[componentOutputRailNum].CinCeramicPartNumber = newValueString;

                    }
                    else if (componentName.Contains("Rin"))
                    {
                        outputRailDataList[componentOutputRailNum].RinSensePartNumber = newValueString;

                    }
                    else if (componentName.Contains("Rout"))
                    {
                        outputRailDataList[componentOutputRailNum].RoutSensePartNumber = newValueString;

                    }
                    else if (componentName.Contains("Rsense"))
                    {
                        outputRailDataList[componentOutputRailNum].RsensePartNumber = newValueString;
                    }
                    break;


                // 'U' is tested last here, after the resistor tests. In the dimension cases it
                // comes before 'Cinb'. The two orders give different results only for a name that
                // has a capital U and also one of the later substrings.
                case "User Note":
                    if (componentName.Contains("Qcontrol") || componentName.Contains("Mctrl"))
                    {
                        // The note is stored in both MOSFET copies, like vendor and part name.
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.controlMOSparaStage1.UserNote = newValueString;
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.ControlMosfetUserNoteStage1 =
                            newValueString;
                    }
                    else if (componentName.Contains("Qsync") || componentName.Contains("Msync"))
                    {
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.syncMOSparaStage1.UserNote = newValueString;
                        outputRailDataList[componentOutputRailNum].lossEstimateCtrl.SyncMosfetUserNoteStage1 =
                            newValueString;
                    }
                    else if (componentName.Contains("Dsync"))
                    {
                        outputRailDataList[componentOutputRailNum].SchottkyUserNote = newValueString;

                    }
                    else if (componentName.Contains("Cobf"))
                    {
                        outputRailDataList[componentOutputRailNum].BulkFilterCapacitorUserNote = newValueString;
                    }
                    else if (componentName.Contains("Cocf"))
                    {
                        outputRailDataList[componentOutputRailNum].CeramicFilterCapacitorUserNote = newValueString;
                    }
                    else if (componentName.Contains("Ls"))
                    {
                        outputRailDataList[componentOutputRailNum].FilterInductorUserNote = newValueString;
                    }
                    else if (componentName.Contains("Cob"))
                    {
                        outputRailDataList[componentOutputRailNum].BulkCapacitorUserNote = newValueString;

                    }
                    else if (componentName.Contains("Coc"))
                    {
                        outputRailDataList[componentOutputRailNum].CeramicCapacitorUserNote = newValueString;

                    }
                    else if (componentName.Contains("Lo"))
                    {
                        outputRailDataList[componentOutputRailNum].InductorUserNote = newValueString;

                    }

                    else if (componentName.Contains("Cinb"))
                    {
                        outputRailDataList[componentOutputRailNum].CinUserNote = newValueString;

                    }
                    else if (componentName.Contains("Cinc"))
                    {
                        outputRailDataList[componentOutputRailNum].CinCeramicUserNote = newValueString;

                    }
                    else if (componentName.Contains("Rin"))
                    {
                        outputRailDataList[componentOutputRailNum].RinSenseUserNote = newValueString;

                    }
                    else if (componentName.Contains("Rout"))
                    {
                        outputRailDataList[componentOutputRailNum].RoutSenseUserNote = newValueString;

                    }
                    else if (componentName.Contains("Rsense"))
                    {
                        outputRailDataList[componentOutputRailNum].RsenseUserNote = newValueString;

                    }
                    else if (componentName.Contains("U"))
                    {
                        // Notes for names matched only by the capital-U test land in PartUserNote.
                        outputRailDataList[componentOutputRailNum].PartUserNote = newValueString;

                    }
                    break;

            }
        }



        /// <summary>
        /// Method uses component name string to return component units e.g. "nF", "m ohms" and if it requires unit factor conversion
        /// 
        /// </summary>
        /// <param name="componentName"></param>
        /// <returns></returns>
        private Tuple<bool, double, string> CheckForComponents(string componentName)
        {
            // Defaults returned for any name outside the list: no conversion, a factor of 1 and
            // empty units.
            bool requiresConversion = false;
            double componentUnitsFactor = 1;
            string units = "";
            // An exact whole-string match against eleven names, unlike the substring tests used
            // for edits. Names such as 'Rth' or 'Cth' have factors in CheckForComponentUnitsFactor
            // but are not listed here, so this method returns them unconverted.
            if (new List<string> { "Lo", "Cinb", "Cinc", "Cob", "Coc", "Rsense", "RinSense", "RoutSense", "Ls", "Cocf", "Cobf" }.Contains(componentName))
            {
                requiresConversion = true;
                // The lookup runs twice, once for each tuple item. Both calls get the same name
                // and return the same pair.
                componentUnitsFactor = CheckForComponentUnitsFactor(componentName).Item1;
                units = CheckForComponentUnitsFactor(componentName).Item2;

            }

            return new Tuple<bool, double, string>(requiresConversion, componentUnitsFactor, units);
        }


        /// <summary>
        /// Maps an exact, case-sensitive component name to a multiplier and a display unit. A value
        /// in base units times the factor gives the number shown with the unit: 2.2e-6 times
        /// 1/squareUnit, about 1e6, gives 2.2 µF. Names not listed keep a factor of 1 and empty
        /// units.
        /// </summary>
        private Tuple<double, string> CheckForComponentUnitsFactor(string componentName)
        {
            double componentUnitsFactor = 1;
            string units = "";

            // unit is 0.001, and the other scales are built from it: squareUnit 1e-6, cubUnit
            // 1e-9, quadUnit 1e-12. Because these are products of doubles, reciprocals such as
            // 1/quadUnit can sit a rounding step away from an exact power of ten.
            double unit = (double)System.Convert.ToDecimal(0.001);
            double squareUnit = unit * unit;
            // thousandUnit is used by the kilo-ohm cases, which divide by it: 4700 times 1/1000
            // gives 4.7 kΩ.
            double thousandUnit = 1000;
            double cubUnit = unit * unit * unit;
            double quadUnit = squareUnit * squareUnit;
            //switch case for checking which units that components on BOM should be in
            switch (componentName)
            {
                // Inductance shown in microhenries with a factor of about 1e6, so 4.7e-6 becomes
                // 4.7.
                case "Lo":
                    componentUnitsFactor = 1 / squareUnit;
                    units = "µH";
                    break;

                // Every microfarad case uses the same 1/squareUnit factor: 100e-6 becomes 100.
                case "Cinb":
                    componentUnitsFactor = 1 / squareUnit;
                    units = "µF";
                    break;

                case "Cinc":
                    componentUnitsFactor = 1 / squareUnit;
                    units = "µF";
                    break;

                case "Cob":
                    componentUnitsFactor = 1 / squareUnit;
                    units = "µF";
                    break;

                case "Coc":
                    componentUnitsFactor = 1 / squareUnit;
                    units = "µF";
                    break;

                // Picofarads use 1/quadUnit, about 1e12, so 1e-10 becomes 100.
                case "Cth":
                    componentUnitsFactor = 1 / quadUnit;
                    units = "pF";
                    break;

                case "Cthp":
                    componentUnitsFactor = 1 / quadUnit;
                    units = "pF";
                    break;

                // Kilo-ohms: 10000 becomes 10.
                case "Rth":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;

                case "Ccomp":
                    componentUnitsFactor = 1 / quadUnit;
                    units = "pF";
                    break;

                // Feedback resistors are shown in kilo-ohms; the feedback capacitors below are
                // shown in picofarads.
                case "RfbTopActual":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;

                case "RfbBotActual":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;
                case "CfbTopActual":
                    componentUnitsFactor = 1 / quadUnit;
                    units = "pF";
                    break;

                case "CfbBotActual":
                    componentUnitsFactor = 1 / quadUnit;
                    units = "pF";
                    break;

                // Milliohms use 1/unit, which is 1000, so 0.005 becomes 5.
                case "Rsense":
                    componentUnitsFactor = 1 / unit;
                    units = "mΩ";
                    break;
                
                // Ohms are shown as stored, with a factor of 1.
                case "RsenseFilterR":
                    componentUnitsFactor = 1;
                    units = "Ω";
                    break;

                // Nanofarads use 1/cubUnit, about 1e9, so 2.2e-9 becomes 2.2.
                case "RsenseFilterC":
                    componentUnitsFactor = 1 / cubUnit;
                    units = "nF";
                    break;

                case "SenseC":
                    componentUnitsFactor = 1 / squareUnit;
                    units = "µF";
                    break;

                case "SenseRp":
                        componentUnitsFactor = 1 / thousandUnit;
                        units = "kΩ";
                        break;

                case "SenseRs":
                        componentUnitsFactor = 1 / thousandUnit;
                        units = "kΩ";
                        break;

                case "SenseRsDC":
                        componentUnitsFactor = 1 / thousandUnit;
                        units = "kΩ";
                        break;

                case "SenseCDC":
                        componentUnitsFactor = 1 / squareUnit;
                        units = "µF";
                        break;

                // The input and output sense resistors also use milliohms, the same as Rsense.
                case "RinSense":
                    componentUnitsFactor = 1 / unit;
                    units = "mΩ";
                    break;

                case "RoutSense":
                    componentUnitsFactor = 1 / unit;
                    units = "mΩ";
                    break;

                // The frequency, hysteresis and voltage-threshold resistors all use kilo-ohms;
                // COV_OVP, below them, uses picofarads.
                case "Rfreq":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;
                case "Rfreq2":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;
                case "RHYST":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;
                case "RTUV":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;
                case "RBUV":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;
                case "RBOV":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;
                case "RMOV":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;
                case "RTOV":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;
                case "RTOV_OVP":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;
                case "RBOV_OVP":
                    componentUnitsFactor = 1 / thousandUnit;
                    units = "kΩ";
                    break;
                case "COV_OVP":
                    componentUnitsFactor = 1 / quadUnit;
                    units = "pF";
                    break;

                // Ls uses a fixed literal factor rather than one built from unit.
                case "Ls":
                    componentUnitsFactor = 9.999998575076597e+08;
                    units = "nH";
                    break;

                    // The output filter capacitors use microfarads, like Cob and Coc.
                    case "Cocf":
                    componentUnitsFactor = 1 / squareUnit;
                    units = "µF";
                    break;

                    case "Cobf":
                    componentUnitsFactor = 1 / squareUnit;
                    units = "µF";
                    break;
            }

            // For a name with no case, the defaults of factor 1 and empty units come back
            // unchanged.
            return new Tuple<double, string>(componentUnitsFactor, units);

        }

        /// <summary>
        /// Decides whether a named component is left off the BOM for a rail and returns (exclude,
        /// value). The value stays 0 unless a nominal capacitance replaces a zero or too-large
        /// value for Cinb, Cinc, Cob or Coc. The caller's outputRailNumber is compared only against
        /// 1.
        /// </summary>
        private Tuple<bool, double> CheckIfComponentShouldBeExcludedFromBomBasedOnPartType(string name, OutputRailData newOutputRailData, double valueDouble, double outputRailNumber)
        {
            // Returned as 0 in every path except the four capacitor fallbacks below.
            double value = 0;
            bool excludeComponent = false;

            //Checking for zero or placeholder values, and capacitors whose no-voltage value is 0 (then the nominal value is used if set)
            if ((valueDouble == 0) || (valueDouble >= 10000000))
            {
                // Any zero value, or one at or above 1e7, is excluded first, and only the four
                // capacitor groups can be kept below. A negative value fails this test and falls
                // through to the configuration rules.
                excludeComponent = true;
                // A capacitor is kept only when its no-voltage capacitance is 0 and its nominal
                // capacitance is not. For example, CinAtNoVoltage 0 and Cin 10e-6 returns (false,
                // 10e-6). When CinAtNoVoltage is non-zero, Cinb stays excluded with value 0.
                if (name == "Cinb")
                {
                    double cinAtNoVoltage = newOutputRailData.CinAtNoVoltage;
                    double cin = newOutputRailData.Cin;
                    if ((cinAtNoVoltage == 0) && (cin != 0))
                    {
                        excludeComponent = false;
                        value = cin;
                    }
                    else if ((cinAtNoVoltage == 0) && (cin == 0))
                    {
                        // Both values are zero, so the part stays excluded. This repeats the
                        // setting made above.
                        excludeComponent = true;
                    }

                }
                else if (name == "Cinc")
                {
                    double cinCeramicAtNoVoltage = newOutputRailData.CinCeramicAtNoVoltage;
                    double cinCeramic = newOutputRailData.CinCeramic;
                    // Same fallback for the ceramic input capacitor, using CinCeramic as the
                    // substitute value.
                    if ((cinCeramicAtNoVoltage == 0) && (cinCeramic != 0))
                    {
                        excludeComponent = false;
                        value = cinCeramic;
                    }
                    else if ((cinCeramicAtNoVoltage == 0) && (cinCeramic == 0))
                    {
                        excludeComponent = true;
                    }
                }
                else if (name == "Cob")
                {
                    double cobAtNoVoltage = newOutputRailData.CobAtNoVoltage;
                    double cob = newOutputRailData.Cob;
                    // Same fallback for the bulk output capacitor, using Cob.
                    if ((cobAtNoVoltage == 0) && (cob != 0))
                    {
                        excludeComponent = false;
                        value = cob;
                    }
                    else if ((cobAtNoVoltage == 0) && (cob == 0))
                    {
                        excludeComponent = true;
                    }
                }
                else if (name == "Coc")
                {
                    double cocAtNoVoltage = newOutputRailData.CocAtNoVoltage;
                    double coc = newOutputRailData.Coc;
                    // Same fallback for the ceramic output capacitor, using Coc.
                    if ((cocAtNoVoltage == 0) && (coc != 0))
                    {
                        excludeComponent = false;
                        value = coc;
                    }
                    else if ((cocAtNoVoltage == 0) && (coc == 0))
                    {
                        excludeComponent = true;
                    }
                }
            }

            else if (((newOutputRailData.icPara.HasInterComp) && (newOutputRailData.CompConfigurationType == 1)) && ((name == "Rth") || (name == "Cth") || (name == "Cthp")))
            {
                // The rules below run only for values that passed the range test. Only the first
                // rule that matches runs, and every matching rule excludes, so the order does not
                // change the outcome. With icPara.HasInterComp set and CompConfigurationType 1,
                // Rth, Cth and Cthp are excluded.
                excludeComponent = true;
            }
            else if (newOutputRailData.icPara.HasInterInductor && ((name == "Lo") || (name == "Rsense") || (name == "RsenseFilterR") || (name == "RsenseFilterC") || (name == "SenseC") || (name == "SenseRp") || (name == "SenseRs") || (name == "SenseRsDC") || (name == "SenseCDC")))
            {
                // HasInterInductor drops Lo together with every current-sense part.
                excludeComponent = true;
            }
            else if (newOutputRailData.icPara.HasInterCurrentSensing && ((name == "Rsense") || (name == "RsenseFilterR") || (name == "RsenseFilterC") || (name == "SenseC") || (name == "SenseRp") || (name == "SenseRs") || (name == "SenseRsDC") || (name == "SenseCDC")))
            {
                // HasInterCurrentSensing drops the same sense parts but keeps Lo.
                excludeComponent = true;
            }
            else if ((newOutputRailData.CurrentSensingConfigurationType == 0) && ((name == "Rsense") || (name == "RsenseFilterR") || (name == "RsenseFilterC") || (name == "SenseRsDC") || (name == "SenseCDC")))
            {
                // Each sensing configuration keeps a different set. Type 0 keeps SenseC, SenseRp
                // and SenseRs. Type 1 keeps Rsense, RsenseFilterR and RsenseFilterC. Type 2 keeps
                // SenseC, SenseRs, SenseRsDC and SenseCDC. Any other type excludes none of them
                // here.
                excludeComponent = true;
            }
            else if ((newOutputRailData.CurrentSensingConfigurationType == 1) && ((name == "SenseRs") || (name == "SenseC") || (name == "SenseRp") || (name == "SenseRsDC") || (name == "SenseCDC")))
            {
                excludeComponent = true;
            }
            else if ((newOutputRailData.CurrentSensingConfigurationType == 2) && ((name == "Rsense") || (name == "RsenseFilterR") || (name == "RsenseFilterC") || (name == "SenseRp")))
            {
                excludeComponent = true;
            }
            else if (newOutputRailData.icPara.HasInterRfbTop && (name == "RfbTopActual"))
            {
                // Only RfbTopActual is dropped when HasInterRfbTop is set; RfbBotActual has its
                // own flag below.
                excludeComponent = true;
            }
            else if (newOutputRailData.icPara.HasInterRfbBot && (name == "RfbBotActual"))
            {
                excludeComponent = true;
            }
            else if (((newOutputRailData.NPh == 1.0) && (outputRailNumber > 1.0)) && ((name == "Rfreq") || (name == "Rfreq2") || (name == "RHYST") || (name == "RTUV") || (name == "RBUV") || (name == "RBOV") || (name == "RMOV") || (name == "RTOV") || (name == "RTOV_OVP") || (name == "RBOV_OVP") || (name == "COV_OVP")))
            {
                // With NPh exactly 1, rails numbered above 1 drop these parts. For example, NPh 1
                // and outputRailNumber 2 excludes Rfreq, while rail 1 or 0 keeps it. With NPh
                // other than 1, they are kept.
                excludeComponent = true;
            }
            else if (!newOutputRailData.OutputLCFilterEnabled && ((name == "Ls") || (name == "Cocf") || (name == "Cobf")))
            {
                // With the output LC filter disabled, Ls, Cocf and Cobf are dropped.
                excludeComponent = true;
            }
            else
            {
                // A name that no rule matches stays on the BOM.
                excludeComponent = false;
            }

            return new Tuple<bool, double>(excludeComponent, value);
        }


        /// <summary>
        /// Returns how many of a named part to list for a rail. Only Lo and Rsense depend on the
        /// phase count. Capacitor counts come straight from the rail's count fields, Ls is always
        /// 1, and any other name defaults to 1.
        /// </summary>
        private double CheckForComponentCount(string componentName, OutputRailData newOutputRailData)
        {
            double numberOfComponents = 1;
            //Check how many components there should be on BOM depending on if dual phase was selected for a outputRail
            double Nph = newOutputRailData.NPh;
            double Nic = newOutputRailData.NIc;
            // NPh above 1 lists one Lo and one Rsense per phase, so NPh 2 gives 2. An NPh of 1, 0
            // or a negative value takes the single-phase branch and gives 1.
            if (Nph > 1)
            {
                switch (componentName)
                {
                    case "Lo":
                        numberOfComponents = Nph;
                        break;

                    case "Rsense":
                        numberOfComponents = Nph;
                        break;

                    case "Cinb":
                        // Capacitor counts are read as stored, with no check for zero or negative
                        // values, and are the same in both branches.
                        numberOfComponents = newOutputRailData.NCin;
                        break;

                    case "Cinc":
                        numberOfComponents = newOutputRailData.NCinCeramic;
                        break;

                    case "Cob":
                        numberOfComponents = newOutputRailData.Numb;
                        break;

                    case "Coc":
                        numberOfComponents = newOutputRailData.Numc;
                        break;

                    case "Ls":
                        // Ls is counted once whatever the phase count.
                        numberOfComponents = 1;
                        break;

                    case "Cobf":
                        numberOfComponents = newOutputRailData.Numbf;
                        break;

                    case "Cocf":
                        numberOfComponents = newOutputRailData.Numcf;
                        break;
                }
            }
            else
            {
                switch (componentName)
                {
                    case "Lo":
                        // In the single-phase branch there is one inductor and one sense resistor.
                        numberOfComponents = 1;
                        break;

                    case "Rsense":
                        numberOfComponents = 1;
                        break;

                    case "Cinb":
                        numberOfComponents = newOutputRailData.NCin;
                        break;

                    case "Cinc":
                        numberOfComponents = newOutputRailData.NCinCeramic;
                        break;

                    case "Cob":
                        numberOfComponents = newOutputRailData.Numb;
                        break;

                    case "Coc":
                        numberOfComponents = newOutputRailData.Numc;
                        break;

                    case "Ls":
                        numberOfComponents = 1;
                        break;

                    case "Cobf":
                        numberOfComponents = newOutputRailData.Numbf;
                        break;

                    case "Cocf":
                        numberOfComponents = newOutputRailData.Numcf;
                        break;
                }
            }


            // A double, so a fractional NPh or count field passes through unchanged.
            return numberOfComponents;
        }

    }
}
