/*
 * Backs a WPF window that lists factory-supplied and user-saved converter solutions for the
 * current part, and lets the user load, save, overwrite, delete, share and import them.
 * RefreshLibraryDisplay fills both grids from two data contexts, each filtered on the PartName of
 * the first output rail, and runs again after every successful insert or delete of a user row.
 * Loading and saving a project file is handed to the DesignWindow passed in, while user solution
 * rows are added and removed with SQL Server Compact commands against LTCustSolutionsDataBase.sdf.
 * Sharing writes a temporary .ltpcSLN file, which is the project XML with a SolutionSpecs block
 * appended. Importing reads that block back as a list of 40 strings in a fixed order, copies the
 * file into the user folder and inserts a row built from those strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data.SqlServerCe;
using System.Reflection;
using System.IO;
using System.Xml.Linq;
using static GalroNia.CommonFunctionsStaticClass;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for SolutionsLibraryWindow.xaml
    /// </summary>
    public partial class SolutionsLibraryWindow : Window
    {
        const double pi = 3.1415927410125732;
        const int k = 1000;
        const int Meg = 1000000;
        const double m = 0.0010000000474974513;
        const double u = 1.0000000949949049e-06;
        const double na = 1.0000001424923606e-09;
        const double p = 1.0000001899898186e-12;

        /// <summary>
        /// Public copy of the selected built-in row, filled field by field by
        /// selectBuiltInSolutionButton_Click just before the load is confirmed.
        /// </summary>
        public Solutionspara selectedBuiltInSolution = new Solutionspara();
        /// <summary>
        /// Public copy of the selected user row, filled by selectUserSolutionButton_Click in the
        /// same way as the built-in copy.
        /// </summary>
        public Solutionspara selectedUserSolution = new Solutionspara();
        public Solutionspara selectedUserSolutionToDelete = new Solutionspara();
        /// <summary>
        /// Output rails of the current design. Element 0 supplies the part name that filters both
        /// grids, plus the part-level values stored with a saved solution, so the list must hold at
        /// least one rail before any query runs.
        /// </summary>
        public List<OutputRailData> outputRailDataList = new List<OutputRailData>();
        /// <summary>
        /// Loads and saves the .ltpc project files on this window's behalf; this window only builds
        /// the full paths.
        /// </summary>
        private DesignWindow designWindow;
        /// <summary>
        /// Supplies the solution area, component count and maximum height that are stored with a
        /// saved user solution.
        /// </summary>
        private ConverterSpec converterSpec;


        /// <summary>
        /// The three arguments are stored first, because RefreshLibraryDisplay, called just below,
        /// already reads outputRailDataList[0].
        /// </summary>
        public SolutionsLibraryWindow(string LibraryType, List<OutputRailData> outputDataList, DesignWindow dsnWindow, ConverterSpec convSpec)
        {

            outputRailDataList = outputDataList;
            designWindow = dsnWindow;
            converterSpec = convSpec;
            // The XAML components are built and both grids filled only when LibraryType is exactly
            // "Solutions".
            if (LibraryType == "Solutions")
            {
                InitializeComponent();
                RefreshLibraryDisplay();
            }

            NewSolutionNameTextBox.ToolTip = "A Solution Name can't contain any of the following characters: \\ / : * ? \" < > |";
        }

        private void RefreshLibraryDisplay()
        {
            // The key must be declared in the window's XAML resources, because FindResource throws
            // when a key is not found.
            System.Windows.Data.CollectionViewSource SolutionsViewSource =
                ((System.Windows.Data.CollectionViewSource)(this.FindResource("SolutionsViewSource")));
            // Load data by setting the CollectionViewSource.Source property:
            PrideDor prideDor = new PrideDor();
            // ToList runs the deferred query now, while the context is still open. The context is
            // disposed two lines later, and the view source keeps only the materialized rows.
            List<object> lst = new List<object>(FindBuiltInSolutionsByPartNumber(prideDor).ToList());
            SolutionsViewSource.Source = lst;
            prideDor.Dispose();

            System.Windows.Data.CollectionViewSource userSolutionsViewSource =
                ((System.Windows.Data.CollectionViewSource)(this.FindResource("CustSolutionsViewSource")));
            // Load data by setting the CollectionViewSource.Source property:
            BririVex bririVex = new BririVex();
            // Same pattern for the user library: the query is materialized with ToList before
            // bririVex is disposed.
            List<object> userLst = new List<object>(FindCustSolutionsByPartNumber(bririVex).ToList());
            userSolutionsViewSource.Source = userLst;
            bririVex.Dispose();
        }


        /// <summary>
        /// Access all of the built-in Solution records
        /// </summary>
        /// <param name="prideDor"></param>
        /// <returns></returns>
        public IQueryable<Solution> AllLTDataBaseSolutions(PrideDor prideDor)
        {
            // Returns the whole unfiltered set. The Find methods add their Where clauses on top of
            // it, so no rows are read until a caller enumerates the result.
            return prideDor.Solutions;
        }

        /// <summary>
        /// Access all of the User Solution records
        /// </summary>
        /// <param name="bririVex"></param>
        /// <returns></returns>
        public IQueryable<CustSolution> AllLTCustSolutionsDataBaseSolutions(BririVex bririVex)
        {
            // Unfiltered user rows; filtering and enumeration are left to the callers, as with the
            // built-in set.
            return bririVex.CustSolutions;
        }


        /// <summary>
        /// Find all User Solutions whose Part Name contains the current Part Name
        /// </summary>
        /// <param name="bririVex"></param>
        /// <returns></returns>
        public IQueryable<CustSolution> FindCustSolutionsByPartNumber(BririVex bririVex)
        {
            // Indexing [0] requires a non-empty rail list. Matching is a substring test: with a
            // current part name "ABC", stored rows named "ABC" and "ABC-1" both match, while "AB"
            // does not.
            var partName = outputRailDataList[0].PartName;
            var query = AllLTCustSolutionsDataBaseSolutions(bririVex).Where(CustSolutions => CustSolutions.PartName.Contains(partName));
            return query;
        }

        /// <summary>
        /// Find all Built-in Solutions whose Part Name contains the current Part Name
        /// </summary>
        /// <param name="prideDor"></param>
        /// <returns></returns>
        public IQueryable<Solution> FindBuiltInSolutionsByPartNumber(PrideDor prideDor)
        {
            var partName = outputRailDataList[0].PartName;
            // Uses the same substring rule as FindCustSolutionsByPartNumber, applied to the
            // built-in table.
            var query = AllLTDataBaseSolutions(prideDor).Where(Solutions => Solutions.PartName.Contains(partName));
            return query;
        }

        /// <summary>
        /// Find all User Solutions that match a specific User Solution Name
        /// </summary>
        /// <param name="bririVex"></param>
        /// <param name="solutionName"></param>
        /// <returns></returns>
        public IQueryable<CustSolution> FindCustSolutionsBySolutionName(BririVex bririVex, string solutionName)
        {


            // Matches the whole name exactly. deleteUserSolution uses it to find out whether the
            // name typed in the box already belongs to a row.
            var query = AllLTCustSolutionsDataBaseSolutions(bririVex).Where(CustSolutions => CustSolutions.SolutionName.Equals(solutionName));
            return query;
        }

        private void SolutionsLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click goes through the same checks and confirmation as the Select button.
            // MouseButtonEventArgs derives from RoutedEventArgs, so it can be passed straight on.
            selectBuiltInSolutionButton_Click(sender, e);
        }

        private void UserSolutionsLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The user grid's double-click likewise reuses the Select handler for user solutions.
            selectUserSolutionButton_Click(sender, e);
        }

        private void selectBuiltInSolutionButton_Click(object sender, RoutedEventArgs e)
        {
            // The database is queried again only to learn whether any built-in solution matches
            // the part. When none does, the click does nothing.
            PrideDor prideDor = new PrideDor();
            List<object> lst = new List<object>(FindBuiltInSolutionsByPartNumber(prideDor).ToList());
            prideDor.Dispose();
            if (lst.Count != 0)
            {
                // SelectedItem is cast to Solution. A row without a PartName or FileName cannot
                // name a file to load, so the click is ignored.
                if ((SolutionsLibraryDataGrid.SelectedItem == null) || (((Solution)SolutionsLibraryDataGrid.SelectedItem).PartName == null) || (((Solution)SolutionsLibraryDataGrid.SelectedItem).FileName == null))
                {
                    return;
                }
                else
                {
                    // Fields are copied into the public selectedBuiltInSolution before the user is
                    // asked to confirm, so they are set even if the answer is No.
                    selectedBuiltInSolution.PartName = ((Solution)SolutionsLibraryDataGrid.SelectedItem).PartName;
                    selectedBuiltInSolution.SolutionName = ((Solution)SolutionsLibraryDataGrid.SelectedItem).SolutionName;
                    selectedBuiltInSolution.VinMin = ((Solution)SolutionsLibraryDataGrid.SelectedItem).VinMin;
                    selectedBuiltInSolution.VinNom = ((Solution)SolutionsLibraryDataGrid.SelectedItem).VinNom;
                    selectedBuiltInSolution.VinMax = ((Solution)SolutionsLibraryDataGrid.SelectedItem).VinMax;
                    selectedBuiltInSolution.Vouts = ((Solution)SolutionsLibraryDataGrid.SelectedItem).Vouts;
                    selectedBuiltInSolution.Iouts = ((Solution)SolutionsLibraryDataGrid.SelectedItem).Iouts;
                    selectedBuiltInSolution.Description = ((Solution)SolutionsLibraryDataGrid.SelectedItem).Description;
                    selectedBuiltInSolution.FileName = ((Solution)SolutionsLibraryDataGrid.SelectedItem).FileName;
                    string partSolutionFile = selectedBuiltInSolution.FileName;
                    string projectPath = System.Windows.Forms.Application.StartupPath;
                    // The full path is StartupPath\LTCDataBase\FactorySolutions\ plus the row's
                    // FileName; for example, "ABC Test.ltpc" gives ...\FactorySolutions\ABC
                    // Test.ltpc.
                    string solutionsDir = projectPath + "\\LTCDataBase\\FactorySolutions\\";
                    string solutionsFilePathUseFactoryBuiltInSolution = solutionsDir + partSolutionFile;
                    MessageBoxResult result = MessageBox.Show("The current project will close. Are you sure you would like to load this Solution?",
                                                              "Confirm To Load Solution",
                                                              MessageBoxButton.YesNo,
                                                              MessageBoxImage.Warning);
                    if (result == MessageBoxResult.Yes)
                    {
                        // Setting DialogResult to true makes ShowDialog return true to the code
                        // that opened this window; WPF allows this only on a window shown with
                        // ShowDialog. The window closes before the design window loads the file,
                        // so the load and the "Solution Loaded" message happen after the library
                        // is gone.
                        DialogResult = true;
                        Close();

                        designWindow.LoadProjectFromSolutionsFolder(solutionsFilePathUseFactoryBuiltInSolution);

                        MessageBox.Show("Solution Loaded", "Success",
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    }
                }
            }
        }

        private void selectUserSolutionButton_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the built-in handler, but against the user library context,
            // CustSolution rows and the UserLibraries\UserSolutions folder.
            BririVex bririVex = new BririVex();
            List<object> lst = new List<object>(FindCustSolutionsByPartNumber(bririVex).ToList());
            bririVex.Dispose();

            if (lst.Count != 0)
            {
                // A missing selection, or a selected row without a PartName or FileName, ends the
                // click silently.
                if ((UserSolutionsLibraryDataGrid.SelectedItem == null) || (((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).PartName == null) || (((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).FileName == null))
                {
                    return;
                }
                else
                {

                    selectedUserSolution.PartName = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).PartName;
                    selectedUserSolution.SolutionName = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).SolutionName;
                    selectedUserSolution.VinMin = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).VinMin;
                    selectedUserSolution.VinNom = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).VinNom;
                    selectedUserSolution.VinMax = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).VinMax;
                    selectedUserSolution.Vouts = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vouts;
                    selectedUserSolution.Iouts = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Iouts;
                    selectedUserSolution.Description = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Description;
                    selectedUserSolution.FileName = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).FileName;

                    string partSolutionFile = selectedUserSolution.FileName;
                    string projectPath = System.Windows.Forms.Application.StartupPath;
                    // User solution files live under StartupPath\UserLibraries\UserSolutions\, the
                    // same folder the save, overwrite, share and import paths use.
                    string solutionsDir = projectPath + "\\UserLibraries\\UserSolutions\\";
                    string solutionsFilePathUseUserSolution = solutionsDir + partSolutionFile;
                    MessageBoxResult result = MessageBox.Show("The current project will close. Are you sure you would like to load this Solution?",
                                                              "Confirm To Load Solution",
                                                              MessageBoxButton.YesNo,
                                                              MessageBoxImage.Warning);
                    if (result == MessageBoxResult.Yes)
                    {
                        // As with built-in solutions, the dialog result is set and the window
                        // closed before LoadProjectFromSolutionsFolder runs.
                        DialogResult = true;
                        Close();

                        designWindow.LoadProjectFromSolutionsFolder(solutionsFilePathUseUserSolution);
                        MessageBox.Show("Solution Loaded", "Success",
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    }
                }
            }

        }

        private void deleteUserSolutionButton_Click(object sender, RoutedEventArgs e)
        {
            // Passing true selects the Delete wording and skips the duplicate-name check that the
            // overwrite mode uses.
            deleteUserSolution(sender, e, true);
        }

        /// <summary>
        /// Serves both Delete (isdeleteUserSolutionButton true) and Overwrite (false). It returns
        /// true when the caller must stop: either the user answered No, or an overwrite would take
        /// a name held by another row. It returns false after a deletion, and also when nothing is
        /// selected, in which case no dialog is shown.
        /// </summary>
        private bool deleteUserSolution(object sender, RoutedEventArgs e, bool isdeleteUserSolutionButton)
        {
            bool abortsolutionsfiledeletion = false;
            // The selection is cast to CustSolution; the user grid holds only rows from the
            // CustSolutions set.
            var item = (CustSolution)UserSolutionsLibraryDataGrid.SelectedItem;
            if (item == null)
                return abortsolutionsfiledeletion;

            string solutionName = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).SolutionName;
            string fileName = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).FileName;
            string description = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Description;
            // Only when both boxes are empty are they filled from the selected row, so an
            // overwrite that follows saves under the same name and description. If either box has
            // text, the user's text is kept.
            if ((NewSolutionNameTextBox.Text == "") && (NewSolutionDescriptionTextBox.Text == ""))
            {
                NewSolutionNameTextBox.Text = solutionName;
                NewSolutionDescriptionTextBox.Text = description;
            }
            // The name checked for duplicates is whatever the box now holds: either what the user
            // typed or the selected name copied in above.
            string solutionNameToMatch = NewSolutionNameTextBox.Text;


            string dialogTextBox;
            string dialogCaption;
            string invalidEntitytDialogCaption;
            // The two modes differ here only in wording. The actual difference is the duplicate
            // check, which only the overwrite branch applies.
            if (isdeleteUserSolutionButton)
            {
                dialogTextBox = "Are you sure you would like to delete the selected '" + solutionName + "' solution?";
                dialogCaption = "Confirm User Solution Deletion";
                invalidEntitytDialogCaption = "Solution Not Deleted. Please enter a unique Solution Name";
            }
            else
            {
                dialogTextBox = "Are you sure you would like to overwrite the selected '" + solutionName + "' solution?";
                dialogCaption = "Confirm User Solution Overwrite";
                invalidEntitytDialogCaption = "Solution Not Overwritten. Please enter a unique Solution Name";
            }

            MessageBoxResult result = MessageBox.Show(dialogTextBox,
                                          dialogCaption,
                                          MessageBoxButton.YesNo,
                                          MessageBoxImage.Warning);
            if (result == MessageBoxResult.Yes)
            {
                BririVex bririVex = new BririVex();
                // Finds rows whose SolutionName equals the box text exactly. The result is looked
                // at only in overwrite mode.
                List<object> lst = new List<object>(FindCustSolutionsBySolutionName(bririVex, solutionNameToMatch).ToList());
                bririVex.Dispose();
                if (!isdeleteUserSolutionButton)
                {
                    // Overwrite proceeds when no row has the new name, or when the new name is the
                    // selected row's own name. Example: selected "A" with box "B" aborts if "B"
                    // exists (count 1, names differ); box "A" proceeds even though "A" exists,
                    // since that is the row being replaced.
                    if ((lst.Count == 0) || (solutionName == solutionNameToMatch))
                    {
                        // The old row is removed first (DeleteRow refreshes the grids on success),
                        // then its .ltpc file. saveToUserSolutionsButton_Click then creates both
                        // again under the box name.
                        DeleteRowFromLTCustSolutionsDataBaseBySolutionName(solutionName);
                        string projectPath = System.Windows.Forms.Application.StartupPath;
                        string solutionsDir = projectPath + "\\UserLibraries\\UserSolutions\\";
                        string solutionsFilePathUseUserSolution = solutionsDir + fileName;
                        // A missing file is skipped, so a row whose file is already gone can still
                        // be removed.
                        if (File.Exists(solutionsFilePathUseUserSolution))
                            File.Delete(solutionsFilePathUseUserSolution);
                    }
                    else
                    {
                        // Marks the operation as aborted so overWriteUserSolutionButton_Click does
                        // not go on to save.
                        abortsolutionsfiledeletion = true;
                        MessageBox.Show(invalidEntitytDialogCaption, "Duplicate Solution Name",
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                    }
                }
                else
                {
                    // Delete mode removes the selected row and its file without looking at the
                    // name-match result.
                    DeleteRowFromLTCustSolutionsDataBaseBySolutionName(solutionName);
                    string projectPath = System.Windows.Forms.Application.StartupPath;
                    string solutionsDir = projectPath + "\\UserLibraries\\UserSolutions\\";
                    string solutionsFilePathUseUserSolution = solutionsDir + fileName;
                    if (File.Exists(solutionsFilePathUseUserSolution))
                        File.Delete(solutionsFilePathUseUserSolution);
                }

            }
            else
            {
                // Answering No aborts in both modes; the row, the file and both text boxes are
                // left as they are.
                abortsolutionsfiledeletion = true;
                return abortsolutionsfiledeletion;
            }
            return abortsolutionsfiledeletion;


        }

        private void overWriteUserSolutionButton_Click(object sender, RoutedEventArgs e)
        {
            // The save runs only when deleteUserSolution did not abort, so the old row and file
            // are gone before a new row with the box's name is inserted.
            bool abortsolutionsfiledeletion = deleteUserSolution(sender, e, false);
            if (!abortsolutionsfiledeletion)
                saveToUserSolutionsButton_Click(sender, e);
        }

        /// <summary>
        /// Store a solution to the userSolutionsLibrary table
        /// </summary>
        private void saveToUserSolutionsButton_Click(object sender, RoutedEventArgs e)
        {

            // Starts valid; each CheckStringEntry result below can only turn it false.
            bool isNewUserSolutionEntryValid = true;

            // CheckStringEntry comes from CommonFunctionsStaticClass through the static using. Its
            // Item2 is the text used from here on, and its Item1 feeds the validity flag.
            var solutionNameTuple = CheckStringEntry(NewSolutionNameTextBox.Text, "Solution Name");
            string solutionName = solutionNameTuple.Item2;
            isNewUserSolutionEntryValid = isNewUserSolutionEntryValid && solutionNameTuple.Item1;

            var solutionDescriptionTuple = CheckStringEntry(NewSolutionDescriptionTextBox.Text, "Description");
            string solutionDescription = solutionDescriptionTuple.Item2;
            isNewUserSolutionEntryValid = isNewUserSolutionEntryValid && solutionDescriptionTuple.Item1;


            // Part name and the three input voltages are taken from rail 0 only; the per-rail
            // values are gathered below.
            string partName = outputRailDataList[0].PartName;
            double vinMin = outputRailDataList[0].MinVin;
            double vinNom = outputRailDataList[0].NomVin;
            double vinMax = outputRailDataList[0].MaxVin;
            string vouts = null;
            string iouts = null;
            // Builds one summary string for voltages and one for currents. With rails of 3.34 V/2
            // A and 1.8 V/1.5 A, it gives "Vout1 = 3.3V, Vout2 = 1.8V" and "Iout1 = 2A, Iout2 =
            // 1.5A". Starting from null works because C# string concatenation treats null as
            // empty. Convert.ToString uses the current culture, so the decimal mark follows it.
            for (int outputCounter = 0; outputCounter < outputRailDataList.Count(); outputCounter++)
            {
                vouts = vouts + "Vout" + (outputCounter + 1).ToString() + " = " + Convert.ToString(Math.Round(outputRailDataList[outputCounter].OutputVol, 1)) + "V";
                iouts = iouts + "Iout" + (outputCounter + 1).ToString() + " = " + Convert.ToString(Math.Round(outputRailDataList[outputCounter].OutputCur, 1)) + "A";
                // The separator goes only between items, never after the last rail.
                if ((outputCounter + 1) < outputRailDataList.Count())
                {
                    vouts = vouts + ", ";
                    iouts = iouts + ", ";
                }
            }

            // The row's file name joins part and solution name with a space, e.g. "ABC" and "Test"
            // give "ABC Test.ltpc". This name is both stored in the row and used for the project
            // file written below.
            string fileName = partName + " " + solutionName + ".ltpc";
            string type = outputRailDataList[0].PartType;
            string topology = outputRailDataList[0].PartTopology;

            // The rail count is held as a double so it can go into the numeric VoutNum column; the
            // switch below compares its text form, "1" to "4".
            double voutNum = outputRailDataList.Count();
            double solutionAreamm2 = converterSpec.SolutionAreamm2;
            double solutionComponentCount = converterSpec.SolutionComponentCount;
            double solutionMaxHeightmm = converterSpec.SolutionMaxHeightmm;

            double vout1, iout1, vout2, iout2, vout3, iout3, vout4, iout4;
            double efficiency1, efficiency2, efficiency3, efficiency4;
            double vout1RipplePercent, vout2RipplePercent, vout3RipplePercent, vout4RipplePercent;
            string vout1LossCoefficients, vout2LossCoefficients, vout3LossCoefficients, vout4LossCoefficients;

            // Each case fills as many slots as there are rails and leaves the rest at 0 or null,
            // which UpdateSolutionToLTCustSolutionsDataBase turns into DBNull. Any count other
            // than 1 to 4 takes the default branch, which saves only rail 1, like a single-rail
            // design.
            switch (Convert.ToString(voutNum))
            {
                case "1":

                    vout1 = outputRailDataList[0].OutputVol;
                    iout1 = outputRailDataList[0].OutputCur;
                    vout2 = 0; // NA [param SPEC.VOUT_2Type Number] [default 0]
                    iout2 = 0; // NA [param SPEC.IOUT_2Type Number] [default 0]
                    vout3 = 0; // NA [param SPEC.VOUT_3Type Number] [default 0]
                    iout3 = 0; // NA [param SPEC.IOUT_3Type Number] [default 0]
                    vout4 = 0; // NA [param SPEC.VOUT_4Type Number] [default 0]
                    iout4 = 0; // NA [param SPEC.IOUT_4Type Number] [default 0]
                    efficiency1 = outputRailDataList[0].Efficiency;
                    efficiency2 = 0; // NA [param SPEC.EFFICIENCY_2Type Number] [default 0]
                    efficiency3 = 0; // NA [param SPEC.EFFICIENCY_3Type Number] [default 0]
                    efficiency4 = 0; // NA [param SPEC.EFFICIENCY_4Type Number] [default 0]
                    // Ripple percent is rounded to 10 decimal places before it is stored.
                    vout1RipplePercent = Math.Round(outputRailDataList[0].VoutRipplePercent, 10);
                    vout2RipplePercent = 0; // NA [param SPEC.VOUT_2_RIPPLE_VALUEType Number] [default 0]
                    vout3RipplePercent = 0; // NA [param SPEC.VOUT_3_RIPPLE_VALUEType Number] [default 0]
                    vout4RipplePercent = 0; // NA [param SPEC.VOUT_4_RIPPLE_VALUEType Number] [default 0]
                    // The loss coefficients are stored as one text value in the order A2, A1, A0,
                    // R2, joined by ", "; for example, 0.1, 0.2, 0.3, 0.4 gives "0.1, 0.2, 0.3,
                    // 0.4" when the culture formats numbers that way.
                    vout1LossCoefficients = outputRailDataList[0].LossCurveA2 + ", " + outputRailDataList[0].LossCurveA1 + ", " + outputRailDataList[0].LossCurveA0 + ", " + outputRailDataList[0].LossCurveR2;
                    vout2LossCoefficients = null; // NA [param SPEC.VOUT_2_LOSS_COEFF_VALUE1Type Text] [default NULL]
                    vout3LossCoefficients = null; // NA [param SPEC.VOUT_3_LOSS_COEFF_VALUE1Type Text] [default NULL]
                    vout4LossCoefficients = null; // NA [param SPEC.VOUT_4_LOSS_COEFF_VALUE1Type Text] [default NULL]
                    break;
                case "2":

                    vout1 = outputRailDataList[0].OutputVol;
                    iout1 = outputRailDataList[0].OutputCur;
                    vout2 = outputRailDataList[1].OutputVol;
                    iout2 = outputRailDataList[1].OutputCur;
                    vout3 = 0; // NA [param SPEC.VOUT_3Type Number] [default 0]
                    iout3 = 0; // NA [param SPEC.IOUT_3Type Number] [default 0]
                    vout4 = 0; // NA [param SPEC.VOUT_4Type Number] [default 0]
                    iout4 = 0; // NA [param SPEC.IOUT_4Type Number] [default 0]
                    efficiency1 = outputRailDataList[0].Efficiency;
                    efficiency2 = outputRailDataList[1].Efficiency;
                    efficiency3 = 0; // NA [param SPEC.EFFICIENCY_3Type Number] [default 0]
                    efficiency4 = 0; // NA [param SPEC.EFFICIENCY_4Type Number] [default 0]
                    vout1RipplePercent = Math.Round(outputRailDataList[0].VoutRipplePercent, 10);
                    vout2RipplePercent = Math.Round(outputRailDataList[1].VoutRipplePercent, 10);
                    vout3RipplePercent = 0; // NA [param SPEC.VOUT_3_RIPPLE_VALUEType Number] [default 0]
                    vout4RipplePercent = 0; // NA [param SPEC.VOUT_4_RIPPLE_VALUEType Number] [default 0]
                    vout1LossCoefficients = outputRailDataList[0].LossCurveA2 + ", " + outputRailDataList[0].LossCurveA1 + ", " + outputRailDataList[0].LossCurveA0 + ", " + outputRailDataList[0].LossCurveR2;
                    vout2LossCoefficients = outputRailDataList[1].LossCurveA2 + ", " + outputRailDataList[1].LossCurveA1 + ", " + outputRailDataList[1].LossCurveA0 + ", " + outputRailDataList[1].LossCurveR2;
                    vout3LossCoefficients = null; // NA [param SPEC.VOUT_3_LOSS_COEFF_VALUE1Type Text] [default NULL]
                    vout4LossCoefficients = null; // NA [param SPEC.VOUT_4_LOSS_COEFF_VALUE1Type Text] [default NULL]
                    break;
                case "3":

                    vout1 = outputRailDataList[0].OutputVol;
                    iout1 = outputRailDataList[0].OutputCur;
                    vout2 = outputRailDataList[1].OutputVol;
                    iout2 = outputRailDataList[1].OutputCur;
                    vout3 = outputRailDataList[2].OutputVol;
                    iout3 = outputRailDataList[2].OutputCur;
                    vout4 = 0; // NA [param SPEC.VOUT_4Type Number] [default 0]
                    iout4 = 0; // NA [param SPEC.IOUT_4Type Number] [default 0]
                    efficiency1 = outputRailDataList[0].Efficiency;
                    efficiency2 = outputRailDataList[1].Efficiency;
                    efficiency3 = outputRailDataList[2].Efficiency;
                    efficiency4 = 0; // NA [param SPEC.EFFICIENCY_4Type Number] [default 0]
                    vout1RipplePercent = Math.Round(outputRailDataList[0].VoutRipplePercent, 10);
                    vout2RipplePercent = Math.Round(outputRailDataList[1].VoutRipplePercent, 10);
                    vout3RipplePercent = Math.Round(outputRailDataList[2].VoutRipplePercent, 10);
                    vout4RipplePercent = 0; // NA [param SPEC.VOUT_4_RIPPLE_VALUEType Number] [default 0]
                    vout1LossCoefficients = outputRailDataList[0].LossCurveA2 + ", " + outputRailDataList[0].LossCurveA1 + ", " + outputRailDataList[0].LossCurveA0 + ", " + outputRailDataList[0].LossCurveR2;
                    vout2LossCoefficients = outputRailDataList[1].LossCurveA2 + ", " + outputRailDataList[1].LossCurveA1 + ", " + outputRailDataList[1].LossCurveA0 + ", " + outputRailDataList[1].LossCurveR2;
                    vout3LossCoefficients = outputRailDataList[2].LossCurveA2 + ", " + outputRailDataList[2].LossCurveA1 + ", " + outputRailDataList[2].LossCurveA0 + ", " + outputRailDataList[2].LossCurveR2;
                    vout4LossCoefficients = null; // NA [param SPEC.VOUT_4_LOSS_COEFF_VALUE1Type Text] [default NULL]
                    break;
                case "4":

                    vout1 = outputRailDataList[0].OutputVol;
                    iout1 = outputRailDataList[0].OutputCur;
                    vout2 = outputRailDataList[1].OutputVol;
                    iout2 = outputRailDataList[1].OutputCur;
                    vout3 = outputRailDataList[2].OutputVol;
                    iout3 = outputRailDataList[2].OutputCur;
                    vout4 = outputRailDataList[3].OutputVol;
                    iout4 = outputRailDataList[3].OutputCur;
                    efficiency1 = outputRailDataList[0].Efficiency;
                    efficiency2 = outputRailDataList[1].Efficiency;
                    efficiency3 = outputRailDataList[2].Efficiency;
                    efficiency4 = outputRailDataList[3].Efficiency;
                    vout1RipplePercent = Math.Round(outputRailDataList[0].VoutRipplePercent, 10);
                    vout2RipplePercent = Math.Round(outputRailDataList[1].VoutRipplePercent, 10);
                    vout3RipplePercent = Math.Round(outputRailDataList[2].VoutRipplePercent, 10);
                    vout4RipplePercent = Math.Round(outputRailDataList[3].VoutRipplePercent, 10);
                    vout1LossCoefficients = outputRailDataList[0].LossCurveA2 + ", " + outputRailDataList[0].LossCurveA1 + ", " + outputRailDataList[0].LossCurveA0 + ", " + outputRailDataList[0].LossCurveR2;
                    vout2LossCoefficients = outputRailDataList[1].LossCurveA2 + ", " + outputRailDataList[1].LossCurveA1 + ", " + outputRailDataList[1].LossCurveA0 + ", " + outputRailDataList[1].LossCurveR2;
                    vout3LossCoefficients = outputRailDataList[2].LossCurveA2 + ", " + outputRailDataList[2].LossCurveA1 + ", " + outputRailDataList[2].LossCurveA0 + ", " + outputRailDataList[2].LossCurveR2;
                    vout4LossCoefficients = outputRailDataList[3].LossCurveA2 + ", " + outputRailDataList[3].LossCurveA1 + ", " + outputRailDataList[3].LossCurveA0 + ", " + outputRailDataList[3].LossCurveR2;
                    break;
                // Reached for counts above four, and for any other count that is not 1 to 4; it
                // reads rail 0 exactly as case "1" does.
                default:
                    vout1 = outputRailDataList[0].OutputVol;
                    iout1 = outputRailDataList[0].OutputCur;
                    vout2 = 0; // NA [param SPEC.VOUT_2Type Number] [default 0]
                    iout2 = 0; // NA [param SPEC.IOUT_2Type Number] [default 0]
                    vout3 = 0; // NA [param SPEC.VOUT_3Type Number] [default 0]
                    iout3 = 0; // NA [param SPEC.IOUT_3Type Number] [default 0]
                    vout4 = 0; // NA [param SPEC.VOUT_4Type Number] [default 0]
                    iout4 = 0; // NA [param SPEC.IOUT_4Type Number] [default 0]
                    efficiency1 = outputRailDataList[0].Efficiency;
                    efficiency2 = 0; // NA [param SPEC.EFFICIENCY_2Type Number] [default 0]
                    efficiency3 = 0; // NA [param SPEC.EFFICIENCY_3Type Number] [default 0]
                    efficiency4 = 0; // NA [param SPEC.EFFICIENCY_4Type Number] [default 0]
                    vout1RipplePercent = Math.Round(outputRailDataList[0].VoutRipplePercent, 10);
                    vout2RipplePercent = 0; // NA [param SPEC.VOUT_2_RIPPLE_VALUEType Number] [default 0]
                    vout3RipplePercent = 0; // NA [param SPEC.VOUT_3_RIPPLE_VALUEType Number] [default 0]
                    vout4RipplePercent = 0; // NA [param SPEC.VOUT_4_RIPPLE_VALUEType Number] [default 0]
                    vout1LossCoefficients = outputRailDataList[0].LossCurveA2 + ", " + outputRailDataList[0].LossCurveA1 + ", " + outputRailDataList[0].LossCurveA0 + ", " + outputRailDataList[0].LossCurveR2;
                    vout2LossCoefficients = null; // NA [param SPEC.VOUT_2_LOSS_COEFF_VALUE1Type Text] [default NULL]
                    vout3LossCoefficients = null; // NA [param SPEC.VOUT_3_LOSS_COEFF_VALUE1Type Text] [default NULL]
                    vout4LossCoefficients = null; // NA [param SPEC.VOUT_4_LOSS_COEFF_VALUE1Type Text] [default NULL]
                    break;

            }


            // Rail 0's switching frequency is divided by 1000 before storage, e.g. 500000 becomes
            // 500.
            double switchingFreq = outputRailDataList[0].SwitchingFreq / 1000;

            double phasesNum;
            // With more than one rail, the stored phase count is the rail count (3 rails give 3).
            // With a single rail, it is rail 0's NPh.
            if (voutNum > 1)
                phasesNum = Convert.ToDouble(voutNum);
            else
                phasesNum = outputRailDataList[0].NPh;

            string currentSensing;
            // Internal sensing reported by the IC gives "Internal". Otherwise, configuration 1
            // gives "Rsense", and 0, 2 or any other value gives "DCR".
            if (outputRailDataList[0].icPara.HasInterCurrentSensing)
                currentSensing = "Internal";
            else
            {
                Double currentSensingConfiguration = outputRailDataList[0].CurrentSensingConfigurationType;
                if ((currentSensingConfiguration == 0) || (currentSensingConfiguration == 2))
                    currentSensing = "DCR";
                else if (currentSensingConfiguration == 1)
                    currentSensing = "Rsense";
                else
                    currentSensing = "DCR";
            }

            // New user solutions are always stored with BenchTested "FALSE".
            string benchTested = "FALSE";

            // Passed on for completeness; the insert writes DBNull to this column whatever value
            // it receives.
            bool setAsTypicalApplicationForPart = false;

            // Nothing is inserted or written when the name or description failed CheckStringEntry.
            if (isNewUserSolutionEntryValid)
            {
                // Returns true when the row was inserted. A failed insert has already shown its
                // own error messages by the time this returns.
                bool newSolutionWasAdded = UpdateSolutionToLTCustSolutionsDataBase(
                                                partName,
                                               solutionName,
                                               vinMin,
                                               vinNom,
                                               vinMax,
                                               vouts,
                                               iouts,
                                               solutionDescription,
                                               fileName,
                                               type,
                                               voutNum,
                                               vout1,
                                               iout1,
                                               vout2,
                                               iout2,
                                               vout3,
                                               iout3,
                                               vout4,
                                               iout4,
                                               switchingFreq,
                                               phasesNum,
                                               currentSensing,
                                               benchTested,
                                               setAsTypicalApplicationForPart,
                                               topology,
                                               efficiency1,
                                               efficiency2,
                                               efficiency3,
                                               efficiency4,
                                               solutionAreamm2,
                                               vout1RipplePercent,
                                               vout2RipplePercent,
                                               vout3RipplePercent,
                                               vout4RipplePercent,
                                               vout1LossCoefficients,
                                               vout2LossCoefficients,
                                               vout3LossCoefficients,
                                               vout4LossCoefficients,
                                               solutionComponentCount,
                                               solutionMaxHeightmm
                                                            );
                string projectPath = System.Windows.Forms.Application.StartupPath;
                string solutionsDir = projectPath + "\\UserLibraries\\UserSolutions\\";
                string solutionsFilePathUseUserSolution = solutionsDir + fileName;
                // The project file is written by the design window to UserSolutions\fileName, the
                // same name the new row records.
                bool savedOut = designWindow.SaveProjectToUserSolutionsFolder(solutionsFilePathUseUserSolution);
            }
        }

        /// <summary>
        /// Delete the User Solution row that matches the given Solution Name
        /// </summary>
        /// <param name="solutionName"></param>
        private void DeleteRowFromLTCustSolutionsDataBaseBySolutionName(string solutionName)
        {
            // Set when any exception is caught; the grid refresh at the end runs only when it
            // stays false.
            bool sqlCeDbExceptionCaught = false;
            // The database path comes from the executing assembly's folder, whereas the solution
            // files use Application.StartupPath.
            var cei = Assembly.GetExecutingAssembly().Location;
            var fi = new FileInfo(cei);
            var di = fi.DirectoryName;

            // Create the connection to the database
            var dataPath = di + "\\UserLibraries\\LTCustSolutionsDataBase.sdf";
            var connectionString = "datasource=" + dataPath;
            var connection = new SqlCeConnection(connectionString);

            // The statement is parameterized and removes every row whose SolutionName equals the
            // argument exactly.
            const string sqltextDeleteRow = "DELETE FROM CustSolutions WHERE SolutionName=@solutionName";

            try
            {
                // A newly created connection starts Closed, so in practice this always opens it.
                if (connection.State == System.Data.ConnectionState.Closed)
                {
                    connection.Open();
                }
                var commandDeleteRow = new SqlCeCommand(sqltextDeleteRow, connection);
                commandDeleteRow.Parameters.AddWithValue("@solutionName", @solutionName);

                // The number of affected rows is not looked at, so a name with no matching row
                // completes silently.
                commandDeleteRow.ExecuteNonQuery();

            }

            catch (SqlCeException ex)
            {
                // Failures are reported to the user rather than rethrown; the caller still goes on
                // to delete the file.
                var result2 = MessageBox.Show(ex.Message,
                    "SQL Error Exception - Selected User Solution Not Deleted",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                sqlCeDbExceptionCaught = true;
            }
            catch (Exception ex)
            {

                var result2 = MessageBox.Show(ex.Message,
                    "Error Exception - Selected User Solution Not Deleted",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                sqlCeDbExceptionCaught = true;

            }
            finally
            {
                // The connection is closed in finally, whether or not the delete succeeded.
                connection.Close();
            }
            if (!sqlCeDbExceptionCaught)
            {
                // The grids are refreshed only after a delete completed without an exception.
                RefreshLibraryDisplay();
            }
        }

        /// <summary>
        /// Add a solution Row to the LTCustSolutionsDataBase
        /// </summary>
        /// <param name="partName"></param>
        /// <param name="solutionName"></param>
        /// <param name="vinMin"></param>
        /// <param name="vinNom"></param>
        /// <param name="vinMax"></param>
        /// <param name="vouts"></param>
        /// <param name="iouts"></param>
        /// <param name="description"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool UpdateSolutionToLTCustSolutionsDataBase(string partName, string solutionName, double vinMin, double vinNom, double vinMax, string vouts, string iouts, string description, string fileName,
                                            string type, double voutNum, double vout1, double iout1, double vout2, double iout2, double vout3, double iout3, double vout4, double iout4, double switchingFreq, double phasesNum,
                                            string currentSensing, string benchTested, bool setAsTypicalApplicationForPart, string topology, double efficiency1, double efficiency2, double efficiency3, double efficiency4, double solutionAreamm2,
                                            double vout1RipplePercent, double vout2RipplePercent, double vout3RipplePercent, double vout4RipplePercent, string vout1LossCoefficients, string vout2LossCoefficients, string vout3LossCoefficients, string vout4LossCoefficients, double solutionComponentCount, double solutionMaxHeightmm)
        {
            // In this method the flag means success: it starts true, either catch sets it false,
            // and it becomes the return value.
            bool sqlCeDbExceptionCaught = true;

            var cei = Assembly.GetExecutingAssembly().Location;
            var fi = new FileInfo(cei);
            var di = fi.DirectoryName;

            // Create the connection to the database
            var dataPath = di + "\\UserLibraries\\LTCustSolutionsDataBase.sdf";
            var connectionString = "datasource=" + dataPath;
            var connection = new SqlCeConnection(connectionString);


            // If the connection cannot open, the error is shown and false is returned, with no
            // grid refresh and no "New Solution Not Added" message.
            try
            {
                if (connection.State == System.Data.ConnectionState.Closed)
                {
                    connection.Open();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    "Error Exception - New Solution Not Added",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return false;
            }

            // Forty columns and forty parameters, listed in the same order; a new column must be
            // added to both lists and given a parameter below.
            const string sqltextAddRow = "insert into CustSolutions (PartName, SolutionName, VinMin, VinNom, VinMax, Vouts, Iouts, Description, FileName, Type, VoutNum, Vout1, Iout1, Vout2, Iout2, Vout3, Iout3, Vout4, Iout4, SwitchingFreq, PhasesNum, CurrentSensing, BenchTested, SetAsTypicalApplicationForPart, Topology, Efficiency1, Efficiency2, Efficiency3, Efficiency4, SolutionAreamm2, Vout1RipplePercent, Vout2RipplePercent, Vout3RipplePercent, Vout4RipplePercent, Vout1LossCoefficients, Vout2LossCoefficients, Vout3LossCoefficients, Vout4LossCoefficients, SolutionComponentCount, SolutionMaxHeightmm)values (@partName, @solutionName, @vinMin, @vinNom, @vinMax, @vouts, @iouts, @description, @fileName, @type, @voutNum, @vout1, @iout1, @vout2, @iout2, @vout3, @iout3, @vout4, @iout4, @switchingFreq, @phasesNum, @currentSensing, @benchTested, @setAsTypicalApplicationForPart, @topology, @efficiency1, @efficiency2, @efficiency3, @efficiency4, @solutionAreamm2, @vout1RipplePercent, @vout2RipplePercent, @vout3RipplePercent, @vout4RipplePercent, @vout1LossCoefficients, @vout2LossCoefficients, @vout3LossCoefficients, @vout4LossCoefficients, @solutionComponentCount, @solutionMaxHeightmm)";

            try
            {
                var commandAddRow = new SqlCeCommand(sqltextAddRow, connection);
                commandAddRow.Parameters.AddWithValue("@partName", @partName);
                commandAddRow.Parameters.AddWithValue("@solutionName", @solutionName);
                commandAddRow.Parameters.AddWithValue("@vinMin", @vinMin);
                commandAddRow.Parameters.AddWithValue("@vinNom", @vinNom);
                commandAddRow.Parameters.AddWithValue("@vinMax", @vinMax);

                commandAddRow.Parameters.AddWithValue("@vouts", @vouts);
                commandAddRow.Parameters.AddWithValue("@iouts", @iouts);
                commandAddRow.Parameters.AddWithValue("@description", @description);
                commandAddRow.Parameters.AddWithValue("@fileName", @fileName);
                commandAddRow.Parameters.AddWithValue("@type", @type);
                // A numeric value of exactly 0 is stored as NULL, so 0 stands for "not set". For
                // example, a single-rail save passes vout2 = 0 and the Vout2 column gets NULL;
                // imported numbers that failed to parse arrive as 0 and become NULL too.
                if (voutNum != 0)
                    commandAddRow.Parameters.AddWithValue("@voutNum", @voutNum);
                else
                    commandAddRow.Parameters.AddWithValue("@voutNum", DBNull.Value);
                if (vout1 != 0)
                    commandAddRow.Parameters.AddWithValue("@vout1", @vout1);
                else
                    commandAddRow.Parameters.AddWithValue("@vout1", DBNull.Value);
                if (iout1 != 0)
                    commandAddRow.Parameters.AddWithValue("@iout1", @iout1);
                else
                    commandAddRow.Parameters.AddWithValue("@iout1", DBNull.Value);
                if (vout2 != 0)
                    commandAddRow.Parameters.AddWithValue("@vout2", @vout2);
                else
                    commandAddRow.Parameters.AddWithValue("@vout2", DBNull.Value);
                if (iout2 != 0)
                    commandAddRow.Parameters.AddWithValue("@iout2", @iout2);
                else
                    commandAddRow.Parameters.AddWithValue("@iout2", DBNull.Value);
                if (vout3 != 0)
                    commandAddRow.Parameters.AddWithValue("@vout3", @vout3);
                else
                    commandAddRow.Parameters.AddWithValue("@vout3", DBNull.Value);
                if (iout3 != 0)
                    commandAddRow.Parameters.AddWithValue("@iout3", @iout3);
                else
                    commandAddRow.Parameters.AddWithValue("@iout3", DBNull.Value);
                if (vout4 != 0)
                    commandAddRow.Parameters.AddWithValue("@vout4", @vout4);
                else
                    commandAddRow.Parameters.AddWithValue("@vout4", DBNull.Value);
                if (iout4 != 0)
                    commandAddRow.Parameters.AddWithValue("@iout4", @iout4);
                else
                    commandAddRow.Parameters.AddWithValue("@iout4", DBNull.Value);
                if (switchingFreq != 0)
                    commandAddRow.Parameters.AddWithValue("@switchingFreq", @switchingFreq);
                else
                    commandAddRow.Parameters.AddWithValue("@switchingFreq", DBNull.Value);
                if (phasesNum != 0)
                    commandAddRow.Parameters.AddWithValue("@phasesNum", @phasesNum);
                else
                    commandAddRow.Parameters.AddWithValue("@phasesNum", DBNull.Value);
                // The text parameters are added as given; only the loss coefficient strings below
                // are checked for null.
                commandAddRow.Parameters.AddWithValue("@currentSensing", @currentSensing);
                commandAddRow.Parameters.AddWithValue("@benchTested", @benchTested);
                // SetAsTypicalApplicationForPart is always written as NULL, whatever value the
                // argument carries.
                commandAddRow.Parameters.AddWithValue("@setAsTypicalApplicationForPart", DBNull.Value);
                commandAddRow.Parameters.AddWithValue("@topology", @topology);
                if (efficiency1 != 0)
                    commandAddRow.Parameters.AddWithValue("@efficiency1", @efficiency1);
                else
                    commandAddRow.Parameters.AddWithValue("@efficiency1", DBNull.Value);
                if (efficiency2 != 0)
                    commandAddRow.Parameters.AddWithValue("@efficiency2", @efficiency2);
                else
                    commandAddRow.Parameters.AddWithValue("@efficiency2", DBNull.Value);
                if (efficiency3 != 0)
                    commandAddRow.Parameters.AddWithValue("@efficiency3", @efficiency3);
                else
                    commandAddRow.Parameters.AddWithValue("@efficiency3", DBNull.Value);
                if (efficiency4 != 0)
                    commandAddRow.Parameters.AddWithValue("@efficiency4", @efficiency4);
                else
                    commandAddRow.Parameters.AddWithValue("@efficiency4", DBNull.Value);
                if (solutionAreamm2 != 0)
                    commandAddRow.Parameters.AddWithValue("@solutionAreamm2", @solutionAreamm2);
                else
                    commandAddRow.Parameters.AddWithValue("@solutionAreamm2", DBNull.Value);
                if (solutionComponentCount != 0)
                    commandAddRow.Parameters.AddWithValue("@solutionComponentCount", @solutionComponentCount);
                else
                    commandAddRow.Parameters.AddWithValue("@solutionComponentCount", DBNull.Value);
                if (solutionMaxHeightmm != 0)
                    commandAddRow.Parameters.AddWithValue("@solutionMaxHeightmm", @solutionMaxHeightmm);
                else
                    commandAddRow.Parameters.AddWithValue("@solutionMaxHeightmm", DBNull.Value);
                if (vout1RipplePercent != 0)
                    commandAddRow.Parameters.AddWithValue("@vout1RipplePercent", @vout1RipplePercent);
                else
                    commandAddRow.Parameters.AddWithValue("@vout1RipplePercent", DBNull.Value);
                if (vout2RipplePercent != 0)
                    commandAddRow.Parameters.AddWithValue("@vout2RipplePercent", @vout2RipplePercent);
                else
                    commandAddRow.Parameters.AddWithValue("@vout2RipplePercent", DBNull.Value);
                if (vout3RipplePercent != 0)
                    commandAddRow.Parameters.AddWithValue("@vout3RipplePercent", @vout3RipplePercent);
                else
                    commandAddRow.Parameters.AddWithValue("@vout3RipplePercent", DBNull.Value);
                if (vout4RipplePercent != 0)
                    commandAddRow.Parameters.AddWithValue("@vout4RipplePercent", @vout4RipplePercent);
                else
                    commandAddRow.Parameters.AddWithValue("@vout4RipplePercent", DBNull.Value);

                // A null coefficient string becomes NULL. An empty string, such as one read back
                // from a shared file's empty element, is stored as empty text.
                if (vout1LossCoefficients != null)
                    commandAddRow.Parameters.AddWithValue("@vout1LossCoefficients", @vout1LossCoefficients);
                else
                    commandAddRow.Parameters.AddWithValue("@vout1LossCoefficients", DBNull.Value);
                if (vout2LossCoefficients != null)
                    commandAddRow.Parameters.AddWithValue("@vout2LossCoefficients", @vout2LossCoefficients);
                else
                    commandAddRow.Parameters.AddWithValue("@vout2LossCoefficients", DBNull.Value);
                if (vout3LossCoefficients != null)
                    commandAddRow.Parameters.AddWithValue("@vout3LossCoefficients", @vout3LossCoefficients);
                else
                    commandAddRow.Parameters.AddWithValue("@vout3LossCoefficients", DBNull.Value);
                if (vout4LossCoefficients != null)
                    commandAddRow.Parameters.AddWithValue("@vout4LossCoefficients", @vout4LossCoefficients);
                else
                    commandAddRow.Parameters.AddWithValue("@vout4LossCoefficients", DBNull.Value);


                // Inserts a single row; the grids pick it up through the refresh below.
                commandAddRow.ExecuteNonQuery();

            }

            catch (SqlCeException ex)
            {
                // Any SqlCeException is reported to the user as a duplicate solution name,
                // followed by the full exception text in a second box.
                var result1 = MessageBox.Show("Solution Name [" + solutionName + "] already exists. Please enter a unique Solution Name.",
                "Duplicate Name",
                MessageBoxButton.OK,
                MessageBoxImage.Error);
                var result2 = MessageBox.Show(ex.ToString(),
                    "Error Message",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                sqlCeDbExceptionCaught = false;
            }
            catch (Exception ex)
            {

                var result2 = MessageBox.Show(ex.Message,
                    "Error Exception - New Solution Not Added",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                sqlCeDbExceptionCaught = false;

            }
            finally
            {
                // The connection is closed in finally, after either outcome of the insert.
                connection.Close();
            }
            // On success both grids are reloaded. On failure a closing "New Solution Not Added"
            // message follows the earlier ones.
            if (sqlCeDbExceptionCaught)
            {
                RefreshLibraryDisplay();
            }
            else
                MessageBox.Show("New Solution Not Added", "Invalid Entry",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
            return sqlCeDbExceptionCaught;

        }


        /// <summary>
        /// Parse a number using the given culture, accepting empty text, "OPEN" and other decimal separators
        /// </summary>
        /// <param name="Expression"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(Object Expression, string cultureInfo)
        {
            // Returns (parsed?, value).
            bool isNum;
            double retNum;
            // NumberStyles.Any accepts sign, thousands separators, currency symbol and exponent as
            // the named culture defines them; in en-US, "1,234.5" gives 1234.5.
            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out retNum);
            if (!isNum)
            {
                // Empty text counts as a valid number with value 0.
                if (Convert.ToString(Expression) == "")
                {
                    retNum = 0;
                    isNum = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Meg is 1,000,000, so any text containing "OPEN" in any letter case, such as
                    // "open", yields 10,000,000 and counts as valid.
                    double meg = 1 * (double)Meg;
                    retNum = 10 * meg;
                    isNum = true;
                }
                else if (cultureInfo != "en-US")
                {
                    // For cultures other than en-US, commas and apostrophes are turned into points
                    // and the text is parsed as invariant. For example, "1,5" becomes 1.5.
                    // Text it still cannot read gives 0.
                    String Qtemp = "'";
                    String Stemp = ",";
                    String Ttemp = ".";

                    String sExpression = Convert.ToString(Expression).Replace(Stemp, Ttemp).Replace(Qtemp, Ttemp);
                    double tempD;
                    double.TryParse(sExpression, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out tempD);
                    // A fallback result of 0 is treated as unreadable and isNum stays false, while
                    // retNum stays 0 from the failed first parse. In en-US, unreadable text ends
                    // the same way: false and 0.
                    if (tempD != 0)
                    {
                        retNum = tempD;
                        isNum = true;
                    }
                }

            }
            // Callers in this window read only Item2, so unreadable text becomes 0, which the
            // insert then stores as NULL.
            return Tuple.Create(isNum, retNum);
        }

        private void shareUserSolutionButton_Click(object sender, RoutedEventArgs e)
        {
            // Sharing requires the Outlook COM ProgID to be registered; GetTypeFromProgID returns
            // null when it is not.
            Type officeType = Type.GetTypeFromProgID("Outlook.Application");
            if (officeType == null)
            {
                MessageBox.Show("Microsoft Outlook is required. Solution sharing unavailable.", "MS Outlook Not Detected",
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);
                return;
            }

            // Without a selected user row, only an information message is shown.
            if ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem != null)
            {
                string partName = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).PartName;
                string solutionName = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).SolutionName;
                double vinMin = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).VinMin;
                double vinNom = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).VinNom;
                double vinMax = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).VinMax;
                string vouts = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vouts;
                string iouts = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Iouts;
                string description = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Description;
                string fileName = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).FileName;
                string type = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Type;
                // VoutNum, SwitchingFreq and PhasesNum are cast without a null check, so the
                // selected row must have values in those three columns. The other nullable numbers
                // below read as 0 when null, and SetAsTypicalApplicationForPart reads as false.
                double voutNum = (Double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).VoutNum;
                double vout1 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout1 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout1;
                double iout1 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Iout1 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Iout1;
                double vout2 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout2 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout2;
                double iout2 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Iout2 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Iout2;
                double vout3 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout3 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout3;
                double iout3 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Iout3 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Iout3;
                double vout4 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout4 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout4;
                double iout4 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Iout4 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Iout4;
                double efficiency1 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Efficiency1 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Efficiency1;
                double efficiency2 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Efficiency2 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Efficiency2;
                double efficiency3 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Efficiency3 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Efficiency3;
                double efficiency4 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Efficiency4 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Efficiency4;
                double solutionAreamm2 = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).SolutionAreamm2 == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).SolutionAreamm2;
                double solutionComponentCount = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).SolutionComponentCount == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).SolutionComponentCount;
                double solutionMaxHeightmm = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).SolutionMaxHeightmm == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).SolutionMaxHeightmm;

                double vout1RipplePercent = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout1RipplePercent == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout1RipplePercent;
                double vout2RipplePercent = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout2RipplePercent == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout2RipplePercent;
                double vout3RipplePercent = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout3RipplePercent == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout3RipplePercent;
                double vout4RipplePercent = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout4RipplePercent == null ? 0 : (double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout4RipplePercent;
                // The loss coefficient strings are passed as stored, null included;
                // SerializeSolutionSpec writes a null as an empty element.
                string vout1LossCoefficients = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout1LossCoefficients;
                string vout2LossCoefficients = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout2LossCoefficients;
                string vout3LossCoefficients = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout3LossCoefficients;
                string vout4LossCoefficients = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Vout4LossCoefficients;
                double switchingFreq = (Double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).SwitchingFreq;
                double phasesNum = (Double)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).PhasesNum;
                string currentSensing = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).CurrentSensing;
                string benchTested = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).BenchTested;
                bool setAsTypicalApplicationForPart = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).SetAsTypicalApplicationForPart == null ? false : (bool)((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).SetAsTypicalApplicationForPart;
                string topology = ((CustSolution)UserSolutionsLibraryDataGrid.SelectedItem).Topology;

                string projectPath = System.Windows.Forms.Application.StartupPath;
                string solutionsDir = projectPath + "\\UserLibraries\\UserSolutions\\";
                // Built from StartupPath\UserLibraries\UserSolutions\ plus the row's FileName.
                // mtdSaveToTempSLNFile derives the .ltpcSLN path from it, so the .ltpc file must
                // exist there for the XML to load.
                string solutionsFilePathUseUserSolution = solutionsDir + fileName;
                string xmlFileForSolutionSharing = mtdSaveToTempSLNFile(solutionsFilePathUseUserSolution, solutionName, description, partName, vinMin, vinNom, vinMax, vouts, iouts, fileName, type, voutNum, vout1, iout1, vout2, iout2, vout3, iout3, vout4, iout4, switchingFreq,
                                                phasesNum, currentSensing, benchTested, setAsTypicalApplicationForPart, topology, efficiency1, efficiency2, efficiency3, efficiency4, solutionAreamm2, vout1RipplePercent, vout2RipplePercent, vout3RipplePercent, vout4RipplePercent,
                    vout1LossCoefficients, vout2LossCoefficients, vout3LossCoefficients, vout4LossCoefficients, solutionComponentCount, solutionMaxHeightmm);



                if (xmlFileForSolutionSharing != null)
                {
                    // The share dialog gets the temporary file path and runs modally, so the file
                    // is still present while the dialog is open.
                    SolutionsLibraryShareSolution lwss = new SolutionsLibraryShareSolution(xmlFileForSolutionSharing);
                    lwss.ShowDialog();

                }
                // The temporary .ltpcSLN is removed as soon as the share dialog closes.
                if (System.IO.File.Exists(xmlFileForSolutionSharing))
                    System.IO.File.Delete(xmlFileForSolutionSharing);

            }
            else
            {
                MessageBox.Show("Please Select a User Solution to be Shared", "No User Solution Selected",
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);
            }

        }
        /// <summary>
        /// Used to save the Solution to a custom ltpcSLN (solution sharing file format) file
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="SolutionName"></param>
        /// <param name="SolutionDescription"></param>
        /// <param name="PartName"></param>
        /// <param name="VinMin"></param>
        /// <param name="VinNom"></param>
        /// <param name="VinMax"></param>
        /// <param name="Vouts"></param>
        /// <param name="Iouts"></param>
        /// <param name="FileName"></param>
        /// <param name="type"></param>
        /// <param name="voutNum"></param>
        /// <param name="vout1"></param>
        /// <param name="iout1"></param>
        /// <param name="vout2"></param>
        /// <param name="iout2"></param>
        /// <param name="vout3"></param>
        /// <param name="iout3"></param>
        /// <param name="vout4"></param>
        /// <param name="iout4"></param>
        /// <param name="switchingFreq"></param>
        /// <param name="phasesNum"></param>
        /// <param name="currentSensing"></param>
        /// <param name="benchTested"></param>
        /// <param name="setAsTypicalApplicationForPart"></param>
        /// <param name="topology"></param>
        /// <param name="efficiency1"></param>
        /// <param name="efficiency2"></param>
        /// <param name="efficiency3"></param>
        /// <param name="efficiency4"></param>
        /// <param name="solutionAreamm2"></param>
        /// <param name="vout1RipplePercent"></param>
        /// <param name="vout2RipplePercent"></param>
        /// <param name="vout3RipplePercent"></param>
        /// <param name="vout4RipplePercent"></param>
        /// <param name="vout1LossCoefficients"></param>
        /// <param name="vout2LossCoefficients"></param>
        /// <param name="vout3LossCoefficients"></param>
        /// <param name="vout4LossCoefficients"></param>
        /// <param name="solutionComponentCount"></param>
        /// <param name="solutionMaxHeightmm"></param>
        /// <returns></returns>
        public string mtdSaveToTempSLNFile(string FilePath, string SolutionName, string SolutionDescription,
                                           string PartName, double VinMin, double VinNom, double VinMax, string Vouts, string Iouts, string FileName, string type, double voutNum, double vout1, double iout1, double vout2, double iout2, double vout3, double iout3, double vout4, double iout4,
                                           double switchingFreq, double phasesNum, string currentSensing, string benchTested, bool setAsTypicalApplicationForPart, string topology, double efficiency1, double efficiency2, double efficiency3, double efficiency4, double solutionAreamm2, double vout1RipplePercent,
                                           double vout2RipplePercent, double vout3RipplePercent, double vout4RipplePercent, string vout1LossCoefficients, string vout2LossCoefficients, string vout3LossCoefficients, string vout4LossCoefficients, double solutionComponentCount, double solutionMaxHeightmm)
        {
            // Replace changes every ".ltpc" in the path, e.g. "ABC Test.ltpc" becomes "ABC
            // Test.ltpcSLN". Any older file at that path is deleted before the new one is written.
            string SolutionFilePathName = FilePath.Replace(".ltpc", ".ltpcSLN");
            if (System.IO.File.Exists(SolutionFilePathName))
                System.IO.File.Delete(SolutionFilePathName);
            bool solutionSaved = AppendSolutionSpec(FilePath, SolutionName, SolutionDescription, SolutionFilePathName, PartName, VinMin, VinNom, VinMax, Vouts, Iouts, FileName, type, voutNum, vout1, iout1, vout2, iout2, vout3, iout3, vout4, iout4,
                                                              switchingFreq, phasesNum, currentSensing, benchTested, setAsTypicalApplicationForPart, topology, efficiency1, efficiency2, efficiency3, efficiency4, solutionAreamm2, vout1RipplePercent,
                                           vout2RipplePercent, vout3RipplePercent, vout4RipplePercent, vout1LossCoefficients, vout2LossCoefficients, vout3LossCoefficients, vout4LossCoefficients, solutionComponentCount, solutionMaxHeightmm);
            // The derived path is returned whatever AppendSolutionSpec reported; the share handler
            // checks File.Exists before deleting it.
            return SolutionFilePathName;
        }

        /// <summary>
        /// Save the Export Spec
        /// </summary>
        /// <param name="FilePathName"></param>
        /// <param name="SolutionName"></param>
        /// <param name="SolutionDescription"></param>
        /// <param name="SolutionFilePathName"></param>
        /// <param name="PartName"></param>
        /// <param name="VinMin"></param>
        /// <param name="VinNom"></param>
        /// <param name="VinMax"></param>
        /// <param name="Vouts"></param>
        /// <param name="Iouts"></param>
        /// <param name="FileName"></param>
        /// <param name="type"></param>
        /// <param name="voutNum"></param>
        /// <param name="vout1"></param>
        /// <param name="iout1"></param>
        /// <param name="vout2"></param>
        /// <param name="iout2"></param>
        /// <param name="vout3"></param>
        /// <param name="iout3"></param>
        /// <param name="vout4"></param>
        /// <param name="iout4"></param>
        /// <param name="switchingFreq"></param>
        /// <param name="phasesNum"></param>
        /// <param name="currentSensing"></param>
        /// <param name="benchTested"></param>
        /// <param name="setAsTypicalApplicationForPart"></param>
        /// <param name="topology"></param>
        /// <param name="efficiency1"></param>
        /// <param name="efficiency2"></param>
        /// <param name="efficiency3"></param>
        /// <param name="efficiency4"></param>
        /// <param name="solutionAreamm2"></param>
        /// <param name="vout1RipplePercent"></param>
        /// <param name="vout2RipplePercent"></param>
        /// <param name="vout3RipplePercent"></param>
        /// <param name="vout4RipplePercent"></param>
        /// <param name="vout1LossCoefficients"></param>
        /// <param name="vout2LossCoefficients"></param>
        /// <param name="vout3LossCoefficients"></param>
        /// <param name="vout4LossCoefficients"></param>
        /// <param name="solutionComponentCount"></param>
        /// <param name="solutionMaxHeightmm"></param>
        /// <returns></returns>
        private bool AppendSolutionSpec(string FilePathName, string SolutionName, string SolutionDescription,
                                        string SolutionFilePathName, string PartName, double VinMin, double VinNom, double VinMax, string Vouts, string Iouts, string FileName, string type,  double voutNum, double vout1, double iout1, double vout2, double iout2, double vout3, double iout3, double vout4, double iout4, double switchingFreq, double phasesNum, string currentSensing,
                                            string benchTested, bool setAsTypicalApplicationForPart, string topology, double efficiency1, double efficiency2, double efficiency3, double efficiency4, double solutionAreamm2, double vout1RipplePercent, double vout2RipplePercent, double vout3RipplePercent, double vout4RipplePercent,
                                            string vout1LossCoefficients, string vout2LossCoefficients, string vout3LossCoefficients, string vout4LossCoefficients, double solutionComponentCount, double solutionMaxHeightmm)
        {
            bool solutionWritten = false;
            // The .ltpc project file is loaded as an XML root element. The .ltpcSLN written below
            // is that same root with a SolutionSpecs child appended at the end, so the shared file
            // carries both the project and its spec.
            XElement xmlFile = LoadSerializedDataFromFile(FilePathName);
            var savedSolutionSpecList = new List<string>();
            // SerializeSolutionSpec makes one SolutionSpec per list item, so this single-item list
            // yields exactly one. The item's text itself is never written.
            savedSolutionSpecList.Add(SolutionName);
            var solution = SerializeSolutionSpec(savedSolutionSpecList, PartName, SolutionName, VinMin, VinNom, VinMax, Vouts, Iouts,
                                        SolutionDescription, FileName, type, voutNum, vout1, iout1, vout2, iout2, vout3, iout3, vout4, iout4, switchingFreq, phasesNum, currentSensing,
                                        benchTested, setAsTypicalApplicationForPart, topology, efficiency1, efficiency2, efficiency3, efficiency4, solutionAreamm2, vout1RipplePercent,
                                        vout2RipplePercent, vout3RipplePercent, vout4RipplePercent, vout1LossCoefficients, vout2LossCoefficients, vout3LossCoefficients, vout4LossCoefficients, solutionComponentCount, solutionMaxHeightmm);

            // The spec is appended in memory only; the .ltpc file on disk is left unchanged.
            xmlFile.Add(solution);

            #region "Save the Solution Specification to the Solution File"
            try
            {
                // Writes to the .ltpcSLN path. Any exception is shown with its stack trace, and
                // false is returned.
                xmlFile.Save(SolutionFilePathName);

                solutionWritten = true;

                return solutionWritten;
            }
            catch (Exception ex)
            {
                solutionWritten = false;
                MessageBox.Show(ex.StackTrace, ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
                return solutionWritten;
            }
            #endregion
        }



        /// <summary>
        /// Return the Solutions
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private XElement LoadSerializedDataFromFile(string fileName)
        {
            try
            {
                var readerSettings = new System.Xml.XmlReaderSettings();
                // DTDs are ignored, and with no resolver no external resource named in the file is
                // fetched while loading.
                readerSettings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                using (var reader = System.Xml.XmlReader.Create(fileName, readerSettings))
                {
                    // Returns the document's root element; the using block disposes the reader
                    // either way.
                    return XElement.Load(reader);
                }
            }
            catch (Exception ex)
            {
                // On any load error the message is shown and null is returned.
                // mtdGetSavedSolutionSpec turns null into an empty list, which the import handler
                // rejects.
                MessageBox.Show(ex.StackTrace, ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return null;
        }

        private XElement SerializeSolutionSpec(List<string> savedSolutionSpecList, string PartName, string SolutionName,
                                               double VinMin, double VinNom, double VinMax, string Vouts, string Iouts,
                                               string Description, string FileName, string Type, double VoutNum, double Vout1, double Iout1, double Vout2, double Iout2, double Vout3, double Iout3, double Vout4, double Iout4, double SwitchingFreq, double PhasesNum, string CurrentSensing,
                                            string BenchTested, bool SetAsTypicalApplicationForPart, string Topology, double Efficiency1, double Efficiency2, double Efficiency3, double Efficiency4, double SolutionAreamm2, double Vout1RipplePercent,
                                            double Vout2RipplePercent, double Vout3RipplePercent, double Vout4RipplePercent, string Vout1LossCoefficients, string Vout2LossCoefficients, string Vout3LossCoefficients, string Vout4LossCoefficients, double SolutionComponentCount, double SolutionMaxHeightmm
                                              )
        {
            // Builds one SolutionSpec per list item, each with the same parameter values. XElement
            // writes doubles and booleans with XmlConvert, so 3.3 is written as "3.3" and true as
            // "true" whatever the current culture. A null string gives an empty element, read back
            // later as "". The child order here must match mtdGetSavedSolutionSpec.
            var specifications = new XElement("SolutionSpecs",
                from item in savedSolutionSpecList
                select new XElement("SolutionSpec",
                                new XElement("PartName", PartName),
                                new XElement("SolutionName", SolutionName),
                                new XElement("VinMin", VinMin),
                                new XElement("VinNom", VinNom),
                                new XElement("VinMax", VinMax),
                                new XElement("Vouts", Vouts),
                                new XElement("Iouts", Iouts),
                                new XElement("Description", Description),
                                new XElement("FileName", FileName),
                                new XElement("Type", Type),
                                new XElement("VoutNum", VoutNum),
                                new XElement("Vout1", Vout1),
                                new XElement("Iout1", Iout1),
                                new XElement("Vout2", Vout2),
                                new XElement("Iout2", Iout2),
                                new XElement("Vout3", Vout3),
                                new XElement("Iout3", Iout3),
                                new XElement("Vout4", Vout4),
                                new XElement("Iout4", Iout4),
                                new XElement("SwitchingFreq", SwitchingFreq),
                                new XElement("PhasesNum", PhasesNum),
                                new XElement("CurrentSensing", CurrentSensing),
                                new XElement("BenchTested", BenchTested),
                                new XElement("SetAsTypicalApplicationForPart", SetAsTypicalApplicationForPart),
                                new XElement("Topology", Topology),
                                new XElement("Efficiency1", Efficiency1),
                                new XElement("Efficiency2", Efficiency2),
                                new XElement("Efficiency3", Efficiency3),
                                new XElement("Efficiency4", Efficiency4),
                                new XElement("SolutionAreamm2", SolutionAreamm2),
                                new XElement("Vout1RipplePercent", Vout1RipplePercent),
                                new XElement("Vout2RipplePercent", Vout2RipplePercent),
                                new XElement("Vout3RipplePercent", Vout3RipplePercent),
                                new XElement("Vout4RipplePercent", Vout4RipplePercent),
                                new XElement("Vout1LossCoefficients", Vout1LossCoefficients),
                                new XElement("Vout2LossCoefficients", Vout2LossCoefficients),
                                new XElement("Vout3LossCoefficients", Vout3LossCoefficients),
                                new XElement("Vout4LossCoefficients", Vout4LossCoefficients),
                                new XElement("SolutionComponentCount", SolutionComponentCount),
                                new XElement("SolutionMaxHeightmm", SolutionMaxHeightmm)
                            )
                    );
            return specifications;
        }

        private void importSharedSolutionButton_Click(object sender, RoutedEventArgs e)
        {
            // Configure open file dialog box
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            // The dialog offers only .ltpcSLN files, the format written by the share handler.
            dlg.DefaultExt = ".ltpcSLN"; // Default file extension
            dlg.Filter = "Design Tool Solution File (.ltpcSLN)|*.ltpcSLN"; // Filter files by extension
            var savedSolutionSpecList = new List<string>();
            // Show open file dialog box
            bool? result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                // Open document
                string importPartName;
                string importSolutionName;
                bool solutionWasImportedSuccessfully;

                string selectedSolutionFilePath = dlg.FileName;

                // Yields 40 strings for each SolutionSpec in the file, or an empty list when the
                // file cannot be loaded.
                savedSolutionSpecList = mtdGetSavedSolutionSpec(selectedSolutionFilePath);
                // Fewer than 40 strings means no complete spec was found. A file with two specs
                // gives 80 strings, and only the first 40 are used.
                if (savedSolutionSpecList.Count < 40)
                {
                    MessageBox.Show("Solution Not Imported", "Solution File Import Error",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                    return;
                }

                importPartName = savedSolutionSpecList[0];
                importSolutionName = savedSolutionSpecList[1];
                // A false result adds a message naming the imported solution. Errors raised inside
                // the import have already been shown with their stack trace.
                solutionWasImportedSuccessfully = SaveSharedSolutionToLibrary(savedSolutionSpecList, selectedSolutionFilePath);
                if (!solutionWasImportedSuccessfully)
                    MessageBox.Show(importSolutionName + " Solution Not Imported", "Solution File Import Error",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                    
            }
            else
            {
                // Cancelling the file dialog is also reported as "Solution Not Imported".
                MessageBox.Show("Solution Not Imported", "Solution File Import Error",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private bool SaveSharedSolutionToLibrary(List<string> importedSpecList, string importSolutionFilePath)
        {
            bool solutionWasImported = false;

            // The current culture's name, for example "de-DE", decides how the numeric strings
            // below are parsed.
            string CurrentCulture = System.Globalization.CultureInfo.CurrentCulture.Name;


            string importSolutionName;
            string importDescription;
            string importPartName;
            double importVinMin;
            double importVinNom;
            double importVinMax;
            string importVouts;
            string importIouts;
            string importFileName;
            string importtype;
            double importvoutNum;
            double importvout1;
            double importiout1;
            double importvout2;
            double importiout2;
            double importvout3;
            double importiout3;
            double importvout4;
            double importiout4;
            double importswitchingFreq;
            double importphasesNum;
            string importcurrentSensing;
            string importbenchTested;
            bool importsetAsTypicalApplicationForPart;
            string importtopology;
            double importefficiency1;
            double importefficiency2;
            double importefficiency3;
            double importefficiency4;
            double importsolutionAreamm2;
            double importvout1RipplePercent;
            double importvout2RipplePercent;
            double importvout3RipplePercent;
            double importvout4RipplePercent;
            string importvout1LossCoefficients;
            string importvout2LossCoefficients;
            string importvout3LossCoefficients;
            string importvout4LossCoefficients;
            double importsolutionComponentCount;
            double importsolutionMaxHeightmm;

            // Indexes follow the order of mtdGetSavedSolutionSpec: 0 PartName, 1 SolutionName, 2
            // to 4 VinMin, VinNom and VinMax, and so on up to 39 SolutionMaxHeightmm. Numbers that
            // fail to parse arrive as 0 and are later stored as NULL.
            importPartName = importedSpecList[0];
            importSolutionName = importedSpecList[1];
            importVinMin = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[2], CurrentCulture).Item2;
            importVinNom = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[3], CurrentCulture).Item2;
            importVinMax = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[4], CurrentCulture).Item2;
            importVouts = importedSpecList[5];
            importIouts = importedSpecList[6];
            importDescription = importedSpecList[7];
            importFileName = importedSpecList[8];
            string projectPath = System.Windows.Forms.Application.StartupPath;
            // The same UserSolutions folder that the save, load and share paths build from
            // StartupPath.
            string solutionsFilePathUseUserSolution = projectPath + "\\UserLibraries\\UserSolutions\\";
            importtype = importedSpecList[9];
            importvoutNum = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[10], CurrentCulture).Item2;
            importvout1 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[11], CurrentCulture).Item2;
            importiout1 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[12], CurrentCulture).Item2;
            importvout2 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[13], CurrentCulture).Item2;
            importiout2 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[14], CurrentCulture).Item2;
            importvout3 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[15], CurrentCulture).Item2;
            importiout3 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[16], CurrentCulture).Item2;
            importvout4 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[17], CurrentCulture).Item2;
            importiout4 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[18], CurrentCulture).Item2;
            importswitchingFreq = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[19], CurrentCulture).Item2;
            importphasesNum = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[20], CurrentCulture).Item2;
            importcurrentSensing = importedSpecList[21];
            importbenchTested = importedSpecList[22];
            // Convert.ToBoolean accepts "true" or "false" in any letter case, matching what
            // SerializeSolutionSpec writes.
            importsetAsTypicalApplicationForPart = Convert.ToBoolean(importedSpecList[23]);
            importtopology = importedSpecList[24];
            importefficiency1 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[25], CurrentCulture).Item2;
            importefficiency2 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[26], CurrentCulture).Item2;
            importefficiency3 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[27], CurrentCulture).Item2;
            importefficiency4 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[28], CurrentCulture).Item2;
            importsolutionAreamm2 = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[29], CurrentCulture).Item2;
            importvout1RipplePercent = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[30], CurrentCulture).Item2;
            importvout2RipplePercent = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[31], CurrentCulture).Item2;
            importvout3RipplePercent = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[32], CurrentCulture).Item2;
            importvout4RipplePercent = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[33], CurrentCulture).Item2;
            importvout1LossCoefficients = importedSpecList[34];
            importvout2LossCoefficients = importedSpecList[35];
            importvout3LossCoefficients = importedSpecList[36];
            importvout4LossCoefficients = importedSpecList[37];
            importsolutionComponentCount = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[38], CurrentCulture).Item2;
            importsolutionMaxHeightmm = CheckIfNumAndReturnManyConsiderCulture(importedSpecList[39], CurrentCulture).Item2;
            bool directoryCreatedorExists;

            // Creates the UserSolutions folder when it is missing, so the copy below has a target
            // directory.
            if (!Directory.Exists(solutionsFilePathUseUserSolution))
                directoryCreatedorExists = Directory.CreateDirectory(solutionsFilePathUseUserSolution).Exists;
            string fileNamePathToSaveTo = solutionsFilePathUseUserSolution + importFileName;
            string sourceFile = importSolutionFilePath;
            string destinationFile = fileNamePathToSaveTo;
            

            try
            {
                // Both paths are resolved to full form. The destination must lie inside the
                // UserSolutions folder and be longer than it. For example, a FileName of
                // "..\x.ltpc" resolves to UserLibraries\x.ltpc, outside the folder, so the method
                // returns false and nothing is copied or inserted.
                string fullDestinationFile = Path.GetFullPath(destinationFile);
                string fullSolutionsDir = Path.GetFullPath(solutionsFilePathUseUserSolution);
                if (!fullDestinationFile.StartsWith(fullSolutionsDir, StringComparison.OrdinalIgnoreCase) || fullDestinationFile.Length == fullSolutionsDir.Length)
                    return false;
                // Copies the whole .ltpcSLN (project plus spec block) under the imported FileName,
                // overwriting any file of that name. The copy happens before the row is inserted.
                System.IO.File.Copy(sourceFile, destinationFile, true);
                // Inserts the parsed values as a new user row; a duplicate or failed insert is
                // reported by that method's own messages.
                bool updatedLibraryWIthImportedSolution =  UpdateSolutionToLTCustSolutionsDataBase(
                                                                      importPartName,
                                                                       importSolutionName,
                                                                       importVinMin,
                                                                       importVinNom,
                                                                       importVinMax,
                                                                       importVouts,
                                                                       importIouts,
                                                                       importDescription,
                                                                       importFileName,
                                                                       importtype,
                                                                       importvoutNum,
                                                                       importvout1,
                                                                       importiout1,
                                                                       importvout2,
                                                                       importiout2,
                                                                       importvout3,
                                                                       importiout3,
                                                                       importvout4,
                                                                       importiout4,
                                                                       importswitchingFreq,
                                                                       importphasesNum,
                                                                       importcurrentSensing,
                                                                       importbenchTested,
                                                                       importsetAsTypicalApplicationForPart,
                                                                       importtopology,
                                                                       importefficiency1,
                                                                       importefficiency2,
                                                                       importefficiency3,
                                                                       importefficiency4,
                                                                       importsolutionAreamm2,
                                                                       importvout1RipplePercent,
                                                                       importvout2RipplePercent,
                                                                       importvout3RipplePercent,
                                                                       importvout4RipplePercent,
                                                                       importvout1LossCoefficients,
                                                                       importvout2LossCoefficients,
                                                                       importvout3LossCoefficients,
                                                                       importvout4LossCoefficients,
                                                                       importsolutionComponentCount,
                                                                       importsolutionMaxHeightmm
                                                                      );
                // Set once the copy and the insert call have both returned; the insert's own
                // result is reported by its messages rather than here.
                solutionWasImported = true;
            }
            catch (Exception ex)
            {
                // Path, copy and other exceptions raised inside the try end here and are shown
                // with their stack trace.
                solutionWasImported = false;
                MessageBox.Show(ex.StackTrace, ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return solutionWasImported;
        }

        private List<string> mtdGetSavedSolutionSpec(string SolutionFileName)
        {
            var savedSolutionSpecList = new List<string>();
            XElement xmlFile;
            xmlFile = LoadSerializedDataFromFile(SolutionFileName);
            if (xmlFile != null)
            {
                // SolutionSpecs is looked for among the root's direct children, which is where
                // AppendSolutionSpec adds it.
                var specifications =
                    from solutionSpec in xmlFile.Elements("SolutionSpecs").Elements("SolutionSpec")
                    select solutionSpec;

                // Get ALL the Solution Specifications 
                foreach (XElement solution in specifications)
                {
                    // Each spec adds 40 strings in this fixed order, and
                    // SaveSharedSolutionToLibrary reads them by index. Every named child must be
                    // present, because Element returns null for a missing child and reading Value
                    // on it throws.
                    savedSolutionSpecList.Add(solution.Element("PartName").Value);
                    savedSolutionSpecList.Add(solution.Element("SolutionName").Value);
                    savedSolutionSpecList.Add(solution.Element("VinMin").Value);
                    savedSolutionSpecList.Add(solution.Element("VinNom").Value);
                    savedSolutionSpecList.Add(solution.Element("VinMax").Value);
                    savedSolutionSpecList.Add(solution.Element("Vouts").Value);
                    savedSolutionSpecList.Add(solution.Element("Iouts").Value);
                    savedSolutionSpecList.Add(solution.Element("Description").Value);
                    savedSolutionSpecList.Add(solution.Element("FileName").Value);
                    savedSolutionSpecList.Add(solution.Element("Type").Value);
                    savedSolutionSpecList.Add(solution.Element("VoutNum").Value);
                    savedSolutionSpecList.Add(solution.Element("Vout1").Value);
                    savedSolutionSpecList.Add(solution.Element("Iout1").Value);
                    savedSolutionSpecList.Add(solution.Element("Vout2").Value);
                    savedSolutionSpecList.Add(solution.Element("Iout2").Value);
                    savedSolutionSpecList.Add(solution.Element("Vout3").Value);
                    savedSolutionSpecList.Add(solution.Element("Iout3").Value);
                    savedSolutionSpecList.Add(solution.Element("Vout4").Value);
                    savedSolutionSpecList.Add(solution.Element("Iout4").Value);
                    savedSolutionSpecList.Add(solution.Element("SwitchingFreq").Value);
                    savedSolutionSpecList.Add(solution.Element("PhasesNum").Value);
                    savedSolutionSpecList.Add(solution.Element("CurrentSensing").Value);
                    savedSolutionSpecList.Add(solution.Element("BenchTested").Value);
                    savedSolutionSpecList.Add(solution.Element("SetAsTypicalApplicationForPart").Value);
                    savedSolutionSpecList.Add(solution.Element("Topology").Value);
                    savedSolutionSpecList.Add(solution.Element("Efficiency1").Value);
                    savedSolutionSpecList.Add(solution.Element("Efficiency2").Value);
                    savedSolutionSpecList.Add(solution.Element("Efficiency3").Value);
                    savedSolutionSpecList.Add(solution.Element("Efficiency4").Value);
                    savedSolutionSpecList.Add(solution.Element("SolutionAreamm2").Value);
                    savedSolutionSpecList.Add(solution.Element("Vout1RipplePercent").Value);
                    savedSolutionSpecList.Add(solution.Element("Vout2RipplePercent").Value);
                    savedSolutionSpecList.Add(solution.Element("Vout3RipplePercent").Value);
                    savedSolutionSpecList.Add(solution.Element("Vout4RipplePercent").Value);
                    savedSolutionSpecList.Add(solution.Element("Vout1LossCoefficients").Value);
                    savedSolutionSpecList.Add(solution.Element("Vout2LossCoefficients").Value);
                    savedSolutionSpecList.Add(solution.Element("Vout3LossCoefficients").Value);
                    savedSolutionSpecList.Add(solution.Element("Vout4LossCoefficients").Value);
                    savedSolutionSpecList.Add(solution.Element("SolutionComponentCount").Value);
                    savedSolutionSpecList.Add(solution.Element("SolutionMaxHeightmm").Value);
                }
            }
            // Empty when the file could not be loaded or held no SolutionSpec.
            return savedSolutionSpecList;
        }



        #region LibraryWindow Postioning

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
        }
        #endregion

    }

}
