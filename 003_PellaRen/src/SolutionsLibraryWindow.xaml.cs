/*
 * Shows two searchable libraries of saved solutions, a factory one and a user one, each read from
 * its own SQL Server Compact database, filtered by one shared set of filter boxes, and bound to
 * its own grid. Selecting a user row copies its fields into the "New" input boxes and records its
 * name in currentUserSolution, which the cell-edit, rename and overwrite paths use to find the
 * matching template file and database row. Saving inserts a database row first and, only if that
 * succeeds, asks the main window to write a template file whose header lines are tagged metadata
 * such as "<SolN> name". Cell edits rewrite one tagged header line in that file and the matching
 * database column. Import reads the tagged lines back, opens the file in the main window and saves
 * it as a new entry.
 */
using Xceed.Wpf.Toolkit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using System.IO.Compression;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Microsoft.Win32;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for SolutionsLibraryWindow.xaml
    /// </summary>
    public partial class SolutionsLibraryWindow : Window
    {
        /// <summary>
        /// Owner window that supplies the rail and part data at construction and performs every
        /// template Open and Save for this window.
        /// </summary>
        MainWindow mainWindow;


        /// <summary>
        /// Written into every saved solution. Set from the main window in the constructor; an
        /// import replaces them with values read from the imported file, and later saves in this
        /// window keep those values.
        /// </summary>
        String inputRails;
        String outputRails;
        String powerPartNumber;
        /// <summary>
        /// Name of the user solution selected in the grid. It is captured on selection so that a
        /// cell edit can still find the old file and database row after the grid already shows the
        /// edited name; it is updated after a rename.
        /// </summary>
        String currentUserSolution; 


        public SolutionsLibraryWindow(MainWindow mw)
        {
            // Solution data is read before InitializeComponent, while RefreshLibraryDisplay has to
            // come after it because it uses the named grids and text boxes that
            // InitializeComponent creates.
            this.mainWindow = mw;
            String[] stringArray = mainWindow.GetSolutionData();
            // Index 0 holds the input rails, 1 the output rails and 2 the power part number.
            inputRails = stringArray[0];
            outputRails = stringArray[1];
            powerPartNumber = stringArray[2];

            InitializeComponent();
            RefreshLibraryDisplay();

        }
        /// <summary>
        /// Rebuilds both grids from the current filter boxes and then clears the "New" input boxes.
        /// If either database fails to load, the window shows the error, disables itself, closes
        /// and returns early, so later steps are skipped.
        /// </summary>
        private void RefreshLibraryDisplay() {

            // Sets the first Solution's data grid 
            CollectionViewSource solutionsViewSource = ((CollectionViewSource)(FindResource("SolutionsViewSource")));
            // Each call creates a fresh context and disposes it at the end, so nothing from it
            // outlives this method.
            PlannerDataBaseEntities plannerDataBaseEntities = new PlannerDataBaseEntities();

            //Try to load the solutions into the display, or brings up a warning message saying the database is missing
            try
            {
                // ToList runs the filtered query while the context is still open; the grid is
                // given the resulting list rather than the query, because the context is disposed
                // right after.
                List<Object> listViewContexts = new List<object>(FilteredSolutions(plannerDataBaseEntities).ToList());
                solutionsViewSource.Source = listViewContexts;
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show("The database file was not found.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                System.Windows.MessageBox.Show(exception.Message + "\r\n" + exception.InnerException);
                IsEnabled = false;
                plannerDataBaseEntities.Dispose();
                this.Close();
                return;
            }
            plannerDataBaseEntities.Dispose();



            
            // Sets the Custom Solution's data grid

            CollectionViewSource custSolutionsViewSource = ((CollectionViewSource)(FindResource("CustSolutionsViewSource")));
            PlannerCustSolutionDataBaseEntities plannerCustSolutionsDataBaseEntities = new PlannerCustSolutionDataBaseEntities();

            //Try to load the Cust Solutions into the display, or brings up a warning message saying the database is missing
            try
            {
                List<Object> custListViewContexts = new List<object>(FilteredCustSolutions(plannerCustSolutionsDataBaseEntities) .ToList());
                custSolutionsViewSource.Source = custListViewContexts;
                // Leaves no user row selected after a reload, so the grid does not point at an
                // object from the previous load.
                custSolutionDataGrid.SelectedItem = null;
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show("The database file was not found.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                System.Windows.MessageBox.Show(exception.Message + "\r\n" + exception.InnerException);
                IsEnabled = false;
                plannerCustSolutionsDataBaseEntities.Dispose();
                this.Close();
                return;
            }
            plannerCustSolutionsDataBaseEntities.Dispose();

            // The input boxes are cleared on every refresh, including the one that follows a
            // successful save. Callers that need their values must read them before any refresh.
            NewGroupTextBox.Text = "";
            NewVendorTextBox.Text = "";
            NewDeviceTextBox.Text = "";
            NewSolutionNameTextBox.Text = "";
            NewDescriptionTextBox.Text = "";
            NewNoteTextBox.Text = "";
            NewDesignerTextBox.Text = "";
        }

        /// <summary>
        /// Adds a Contains condition for each filter box that is not empty, so all active filters
        /// must match together. With Vendor "AB" and Device "X", only rows whose Vendor contains
        /// "AB" and whose Device contains "X" remain. A box holding only spaces still counts as a
        /// filter here. The query runs when the caller enumerates it.
        /// </summary>
        public IQueryable<Solution> FilteredSolutions(PlannerDataBaseEntities plannerDataBaseEntities)
        {
            IQueryable<Solution> solutions = plannerDataBaseEntities.Solutions;

            if (!String.IsNullOrEmpty(FilterGroupTextBox.Text))
            {
                solutions = solutions.Where(Solutions => Solutions.GroupParam.Contains(FilterGroupTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterVendorTextBox.Text))
            {
                solutions = solutions.Where(Solutions => Solutions.Vendor.Contains(FilterVendorTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterDeviceTextBox.Text))
            {
                solutions = solutions.Where(Solutions => Solutions.Device.Contains(FilterDeviceTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterSolutionNameTextBox.Text))
            {
                solutions = solutions.Where(Solutions => Solutions.SolutionName.Contains(FilterSolutionNameTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterDescriptionTextBox.Text))
            {
                solutions = solutions.Where(Solutions => Solutions.Description.Contains(FilterDescriptionTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterNoteTextBox.Text))
            {
                solutions = solutions.Where(Solutions => Solutions.Note.Contains(FilterNoteTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterPowerPartNumberTextBox.Text))
            {
                solutions = solutions.Where(Solutions => Solutions.PowerPartNumber.Contains(FilterPowerPartNumberTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterDesignerTextBox.Text))
            {
                solutions = solutions.Where(Solutions => Solutions.Designer.Contains(FilterDesignerTextBox.Text));
            }
            return solutions;
        }
        /// <summary>
        /// Same filtering as FilteredSolutions, applied to the user solution table with the same
        /// filter boxes, so both grids always show the same criteria.
        /// </summary>
        public IQueryable<CustSolution> FilteredCustSolutions(PlannerCustSolutionDataBaseEntities plannerCustSolutionsDataBaseEntities)
        {
            IQueryable<CustSolution> solutions = plannerCustSolutionsDataBaseEntities.CustSolutions;

            if (!String.IsNullOrEmpty(FilterGroupTextBox.Text))
            {
                solutions = solutions.Where(CustSolutions => CustSolutions.GroupParam.Contains(FilterGroupTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterVendorTextBox.Text))
            {
                solutions = solutions.Where(CustSolutions => CustSolutions.Vendor.Contains(FilterVendorTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterDeviceTextBox.Text))
            {
                solutions = solutions.Where(CustSolutions => CustSolutions.Device.Contains(FilterDeviceTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterSolutionNameTextBox.Text))
            {
                solutions = solutions.Where(CustSolutions => CustSolutions.SolutionName.Contains(FilterSolutionNameTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterDescriptionTextBox.Text))
            {
                solutions = solutions.Where(CustSolutions => CustSolutions.Description.Contains(FilterDescriptionTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterNoteTextBox.Text))
            {
                solutions = solutions.Where(CustSolutions => CustSolutions.Note.Contains(FilterNoteTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterPowerPartNumberTextBox.Text))
            {
                solutions = solutions.Where(CustSolutions => CustSolutions.PowerPartNumber.Contains(FilterPowerPartNumberTextBox.Text));
            }
            if (!String.IsNullOrEmpty(FilterDesignerTextBox.Text))
            {
                solutions = solutions.Where(CustSolutions => CustSolutions.Designer.Contains(FilterDesignerTextBox.Text));
            }


            return solutions;
        }
        /// <summary>
        /// Opens the factory template for the selected row. The whole Solutions table is loaded
        /// only to check that it is not empty. Nothing happens if the table is empty or no row is
        /// selected.
        /// </summary>
        private void SolutionsLibraryDataGridRow_OpenSolution(object sender, RoutedEventArgs e) {

            Solution rowClicked = this.solutionDataGrid.SelectedItem as Solution;

            PlannerDataBaseEntities plannerDataBaseEntities = new PlannerDataBaseEntities();
            List<Object> listViewContexts = new List<object>(plannerDataBaseEntities.Solutions);
            plannerDataBaseEntities.Dispose();
            if (listViewContexts.Count == 0)
            {
                return;
            }

            if (rowClicked == null)
            {
                return;
            }
            // Template files sit beside the application under PlannerDataBase\FactorySolutions and
            // are named after the solution, for example "Alpha" gives
            // "...\FactorySolutions\Alpha.ltp3t".
            String path = System.Windows.Forms.Application.StartupPath;
            String selectedSolutionPath = path + @"\PlannerDataBase\FactorySolutions\";
            String templatePath = selectedSolutionPath + rowClicked.SolutionName + ".ltp3t";
            // The dialog result is set and the window is closed before the main window opens the
            // file, so a missing-file warning appears after this window has gone.
            DialogResult = true;
            Close();
            if (File.Exists(templatePath))
            {
                mainWindow.Open(templatePath, true);
            }
            else
            {
                System.Windows.MessageBox.Show("The template file was not found.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
        /// <summary>
        /// Same flow as the factory open handler, but uses the user table and the UserSolutions
        /// folder.
        /// </summary>
        private void UserSolutionsLibraryDataGridRow_OpenSolution(object sender, RoutedEventArgs e)
        {

            CustSolution rowClicked = this.custSolutionDataGrid.SelectedItem as CustSolution;

            PlannerCustSolutionDataBaseEntities plannerCustSolutionDataBaseEntities = new PlannerCustSolutionDataBaseEntities();
            List<Object> listViewContexts = new List<object>(plannerCustSolutionDataBaseEntities.CustSolutions);
            plannerCustSolutionDataBaseEntities.Dispose();
            if (listViewContexts.Count == 0)
            {
                return;
            }

            if (rowClicked == null)
            {
                return;
            }
            String path = System.Windows.Forms.Application.StartupPath;
            String selectedSolutionPath =  path + @"\PlannerDataBase\UserSolutions\";
            String templatePath = selectedSolutionPath + rowClicked.SolutionName + ".ltp3t";
            DialogResult = true;
            Close();
            if (File.Exists(templatePath))
            {
                mainWindow.Open(templatePath, true);
            }
            else
            {
                System.Windows.MessageBox.Show("The template file was not found.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
        /// <summary>
        /// Runs on every selection change. The overwrite button is disabled first and enabled again
        /// only when a row is selected. The selected row's fields are then copied into the input
        /// boxes and its name is recorded for later edits.
        /// </summary>
        private void UserSolutionsLibraryDataGridRow_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e) {
            CustSolution selectedRow = (CustSolution)custSolutionDataGrid.SelectedItem;

            PlannerCustSolutionDataBaseEntities plannerCustSolutionDataBaseEntities = new PlannerCustSolutionDataBaseEntities();
            List<Object> custListViewContexts = new List<object>(plannerCustSolutionDataBaseEntities.CustSolutions);
            plannerCustSolutionDataBaseEntities.Dispose();
            overWriteUserSolutionButton.IsEnabled = false;

            if (custSolutionDataGrid.SelectedItem != null) {
                overWriteUserSolutionButton.IsEnabled = true;
                NewGroupTextBox.Text = selectedRow.GroupParam;
                NewVendorTextBox.Text = selectedRow.Vendor;
                NewDeviceTextBox.Text = selectedRow.Device;
                NewSolutionNameTextBox.Text = selectedRow.SolutionName;
                NewDescriptionTextBox.Text = selectedRow.Description;
                NewNoteTextBox.Text = selectedRow.Note;
                NewDesignerTextBox.Text = selectedRow.Designer;

                // Stored here because an in-grid edit to SolutionName changes the bound object
                // before UserSolutionEdit runs, and the old name is still needed to locate the
                // file.
                currentUserSolution = selectedRow.SolutionName;
            }
        }

        /// <summary>
        /// Clearing the other grid's selection keeps at most one grid with a selected row.
        /// </summary>
        private void SolutionsGotFocus(object sender, EventArgs e) {
            custSolutionDataGrid.SelectedItem = null;
        }
        private void UserSolutionsGotFocus(object sender, EventArgs e) {
            solutionDataGrid.SelectedItem = null;
        }
        /// <summary>
        /// Applies a committed cell edit in the user grid to both the template file and the
        /// database. The file is read, one tagged header line is replaced, and the file is written
        /// back. The database column is updated next, with currentUserSolution in the WHERE clause,
        /// and the file is renamed last if the name changed. If the file for currentUserSolution
        /// does not exist, neither the file nor the database is changed.
        /// </summary>
        private void UserSolutionEdit(object sender, DataGridCellEditEndingEventArgs e) {
            if (e.EditAction == DataGridEditAction.Commit) {
                CustSolution custSolution = (this.custSolutionDataGrid.SelectedItem as CustSolution);

                String path = System.Windows.Forms.Application.StartupPath;
                String selectedSolutionPath = path + @"\PlannerDataBase\UserSolutions\";
                String solutionFilePath = selectedSolutionPath + currentUserSolution + ".ltp3t";

                if (File.Exists(solutionFilePath))
                {
                    bool solutionNameEdited = false;
                    // The edited value comes from the editing TextBox; the column is identified by
                    // its header text, so the headers must match the strings compared below.
                    String textEdited = (e.EditingElement as TextBox).Text;
                    String sqlCommand = "";


                    Stream stream = File.Open(solutionFilePath, FileMode.Open);
                    StreamReader streamReader = new StreamReader(stream);
                    streamReader.BaseStream.Position = 0;
                    String solutionFileString = streamReader.ReadToEnd();
                    streamReader.Close();

                    if (e.Column.Header.ToString() == "Group")
                    {
                        // The value starts 7 characters after the tag, 6 for "<Grop>" plus a
                        // space, and ends at the next line break. For "<Grop> Old\r\n" at index 0,
                        // the value starts at 7 and the line break is at 10, so 3 characters are
                        // removed and the new text is inserted at 7.
                        solutionFileString = solutionFileString.Remove(solutionFileString.IndexOf("<Grop> ") + 7, solutionFileString.IndexOf("\r\n", solutionFileString.IndexOf("<Grop> ") + 7) - solutionFileString.IndexOf("<Grop> ") - 7);
                        solutionFileString = solutionFileString.Insert(solutionFileString.IndexOf("<Grop> ") + 7, textEdited);


                        // Only the SET fragment is chosen here. Both the new text and the selected
                        // name are bound as parameters when the UPDATE is built below.
                        sqlCommand = "GroupParam=@textEdited WHERE SolutionName=@currentUserSolution";
                    }
                    else if (e.Column.Header.ToString() == "Vendor")
                    {
                        // The vendor value ends at the line break that comes before the "<Dvce>"
                        // tag rather than at the first line break. This relies on the device line
                        // directly following the vendor line, which is the order saveToSolutions
                        // writes.
                        solutionFileString = solutionFileString.Remove(solutionFileString.IndexOf("<Vend> ") + 7, solutionFileString.IndexOf("\r\n<Dvce>", solutionFileString.IndexOf("<Vend> ") + 7) - solutionFileString.IndexOf("<Vend> ") - 7);
                        solutionFileString = solutionFileString.Insert(solutionFileString.IndexOf("<Vend> ") + 7, textEdited);

                        sqlCommand = "Vendor=@textEdited WHERE SolutionName=@currentUserSolution";
                    }
                    else if (e.Column.Header.ToString() == "Device")
                    {
                        solutionFileString = solutionFileString.Remove(solutionFileString.IndexOf("<Dvce> ") + 7, solutionFileString.IndexOf("\r\n", solutionFileString.IndexOf("<Dvce> ") + 7) - solutionFileString.IndexOf("<Dvce> ") - 7);
                        solutionFileString = solutionFileString.Insert(solutionFileString.IndexOf("<Dvce> ") + 7, textEdited);

                        sqlCommand = "Device=@textEdited WHERE SolutionName=@currentUserSolution";

                    }
                    else if (e.Column.Header.ToString() == "Solution Name")
                    {
                        // A rename is applied only when the name actually changes, is a valid name
                        // and no template with the new name exists. Otherwise the cell is set back
                        // to the old name and neither the file nor the database is touched.
                        if (currentUserSolution != textEdited)
                        {
                            // CheckStringEntry shows its own warning for an invalid name, so an
                            // invalid rename shows that warning and then the error below.
                            if (CheckStringEntry(textEdited, "Solution Name").Item1 && !File.Exists(selectedSolutionPath + textEdited + ".ltp3t"))
                            {
                                solutionFileString = solutionFileString.Remove(solutionFileString.IndexOf("<SolN> ") + 7, solutionFileString.IndexOf("\r\n", solutionFileString.IndexOf("<SolN> ") + 7) - solutionFileString.IndexOf("<SolN> ") - 7);
                                solutionFileString = solutionFileString.Insert(solutionFileString.IndexOf("<SolN> ") + 7, textEdited);

                                sqlCommand = "SolutionName=@textEdited WHERE SolutionName=@currentUserSolution";

                                solutionNameEdited = true;
                            }
                            else
                            {
                                System.Windows.MessageBox.Show("Error editing [" + currentUserSolution + "], enter a unique Solution Name.", "Error Editing Field", MessageBoxButton.OK, MessageBoxImage.Error);
                                // Puts the old name back on the bound object so the grid no longer
                                // shows the rejected name.
                                custSolution.SolutionName = currentUserSolution;

                            }
                        }
                    }
                    else if (e.Column.Header.ToString() == "Description")
                    {
                        solutionFileString = solutionFileString.Remove(solutionFileString.IndexOf("<Desc> ") + 7, solutionFileString.IndexOf("\r\n", solutionFileString.IndexOf("<Desc> ") + 7) - solutionFileString.IndexOf("<Desc> ") - 7);
                        solutionFileString = solutionFileString.Insert(solutionFileString.IndexOf("<Desc> ") + 7, textEdited);

                        sqlCommand = "Description=@textEdited WHERE SolutionName=@currentUserSolution";

                    }
                    else if (e.Column.Header.ToString() == "Note")
                    {
                        solutionFileString = solutionFileString.Remove(solutionFileString.IndexOf("<Note> ") + 7, solutionFileString.IndexOf("\r\n", solutionFileString.IndexOf("<Note> ") + 7) - solutionFileString.IndexOf("<Note> ") - 7);
                        solutionFileString = solutionFileString.Insert(solutionFileString.IndexOf("<Note> ") + 7, textEdited);

                        sqlCommand = "Note=@textEdited WHERE SolutionName=@currentUserSolution";

                    }
                    else if (e.Column.Header.ToString() == "Designer")
                    {
                        solutionFileString = solutionFileString.Remove(solutionFileString.IndexOf("<Desn> ") + 7, solutionFileString.IndexOf("\r\n", solutionFileString.IndexOf("<Desn> ") + 7) - solutionFileString.IndexOf("<Desn> ") - 7);
                        solutionFileString = solutionFileString.Insert(solutionFileString.IndexOf("<Desn> ") + 7, textEdited);

                        sqlCommand = "Designer=@textEdited WHERE SolutionName=@currentUserSolution";
                    }

                    // FileMode.Create truncates the file before writing. When no column matched,
                    // or the name was unchanged, the original contents are written back unchanged.
                    stream = File.Open(solutionFilePath, FileMode.Create);
                    StreamWriter streamWriter = new StreamWriter(stream);
                    streamWriter.Write(solutionFileString);
                    streamWriter.Close();




                    // An empty fragment means no database change was chosen: the column is not one
                    // of those handled above, or the rename was rejected or unchanged.
                    if (sqlCommand != "")
                    {
                            // The database path comes from the directory of the executing
                            // assembly, while template paths come from the application startup
                            // path.
                            String databasePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName + @"\PlannerDataBase\PlannerCustSolutionDataBase.sdf";
                            var sqlConnection = new SqlCeConnection("datasource=" + databasePath);
                            if (sqlConnection.State == ConnectionState.Closed)
                            {
                                sqlConnection.Open();
                            }

                        // With a Vendor edit this gives "UPDATE CustSolutions SET
                        // Vendor=@textEdited WHERE SolutionName=@currentUserSolution".
                        String sqlString = "UPDATE CustSolutions SET " + sqlCommand;

                        try
                        {
                            var cmd = new SqlCeCommand(sqlString, sqlConnection);
                            cmd.Parameters.AddWithValue("@textEdited", textEdited);
                            cmd.Parameters.AddWithValue("@currentUserSolution", currentUserSolution);
                            // Errors from the UPDATE are reported but not rethrown, so a rename
                            // still goes on to move the file below.
                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlCeException sqlException)
                        {
                            System.Windows.MessageBox.Show("Error editing [" + currentUserSolution + "].", "Error Editing Field", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Windows.MessageBox.Show(sqlException.ToString(), "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                        catch (Exception exception)
                        {
                            System.Windows.MessageBox.Show(exception.Message, "Error Exception - Field Not Edited", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        finally
                        {
                            sqlConnection.Close();
                        }
                    }


                    // The move runs after the UPDATE, which still matched the row by the old name.
                    // currentUserSolution takes the new name only after that, so later edits find
                    // the renamed file.
                    if (solutionNameEdited)
                    {
                        String changedSolutionPath = selectedSolutionPath + textEdited + ".ltp3t";
                        File.Move(solutionFilePath, changedSolutionPath);
                        currentUserSolution = textEdited;



                    }



                }
            }
        }
        protected void clearHighlightedCustSolutions() {
            // Iterates the grid's items as rows and repaints every row except the selected one.
            foreach (DataGridRow row in custSolutionDataGrid.Items) {
                if (row != custSolutionDataGrid.SelectedItem)
                {
                    // Builds an opaque white WPF color from the alpha, red, green and blue
                    // components of System.Drawing's White.
                    row.Foreground = new SolidColorBrush(Color.FromArgb(System.Drawing.Color.White.A, System.Drawing.Color.White.R, System.Drawing.Color.White.G, System.Drawing.Color.White.B));
                }
            }
        }

        /// <summary>
        /// Does nothing without a selection. Passing false makes the confirmation read as a delete
        /// and refreshes the grids afterward.
        /// </summary>
        private void deleteUserSolutionButton_Click(object sender, RoutedEventArgs e)
        {

            if (this.custSolutionDataGrid.SelectedItem == null)
            {
                return;
            }
             
            CustSolution custSolution = this.custSolutionDataGrid.SelectedItem as CustSolution;

            deleteUserSolution(custSolution, false);
            
        }
        /// <summary>
        /// Asks for confirmation, worded for delete or overwrite, and on Yes removes the database
        /// row by name and then the template file if it exists. Returns true whenever the user
        /// confirmed; a database error is shown in a message box but does not change the return
        /// value. Returns false on No.
        /// </summary>
        private bool deleteUserSolution(CustSolution rowToDelete ,bool overwrite) {

            string messageBoxText, messageBoxTitle;

            if (!overwrite) {
                messageBoxText = "Are you sure you would like to delete the selected '" + rowToDelete.SolutionName + "' solution?";
                messageBoxTitle = "Confirm User Solution Deletion";
            }
            else {
                messageBoxText = "Are you sure you would like to overwrite the selected '" + rowToDelete.SolutionName + "' solution?";
                messageBoxTitle = "Confirm User Solution Overwrite";
            }


            MessageBoxResult result = System.Windows.MessageBox.Show(messageBoxText, messageBoxTitle, MessageBoxButton.YesNo,MessageBoxImage.Question);


            if (result == MessageBoxResult.Yes)
            {
                String databasePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName + @"\PlannerDataBase\PlannerCustSolutionDataBase.sdf";
                var sqlConnection = new SqlCeConnection("datasource=" + databasePath);
                if (sqlConnection.State == ConnectionState.Closed)
                {
                    sqlConnection.Open();
                }

                String sqlString = "delete from CustSolutions where SolutionName=@solutionName";



                try
                {
                    var cmd = new SqlCeCommand(sqlString, sqlConnection);
                    cmd.Parameters.AddWithValue("@solutionName", rowToDelete.SolutionName);
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException sqlException)
                {
                    System.Windows.MessageBox.Show(sqlException.ToString(), "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                catch (Exception exception)
                {
                    System.Windows.MessageBox.Show(exception.Message, "Error Exception - Solution Not Deleted", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    sqlConnection.Close();
                }

                String path = System.Windows.Forms.Application.StartupPath;
                String selectedSolutionPath = path + @"\PlannerDataBase\UserSolutions\" + rowToDelete.SolutionName + ".ltp3t";
                // The file is deleted only if present, so a library row without a file can still
                // be removed.
                if (File.Exists(selectedSolutionPath))
                {
                    File.Delete(selectedSolutionPath);

                }

                // When overwriting, the refresh is skipped because it would clear the input boxes
                // that the save which follows still has to read. That save refreshes the grids
                // itself once its insert succeeds.
                if (!overwrite) {
                    RefreshLibraryDisplay();

                }
                
                return true;

            }
            else {
                return false;
            }

        }
        /// <summary>
        /// Saves the values in the "New" input boxes as a user solution, together with the rails
        /// and part number held by this window.
        /// </summary>
        private void saveToUserSolutionsButton_Click(object sender, RoutedEventArgs e) {
            saveToSolutions(NewGroupTextBox.Text, NewVendorTextBox.Text, NewDeviceTextBox.Text, NewSolutionNameTextBox.Text, NewDescriptionTextBox.Text, NewNoteTextBox.Text, NewDesignerTextBox.Text, true);
        }
        /// <summary>
        /// Validates the name and description, inserts a row into the user or factory database as
        /// chosen by userSolution, and only if the insert succeeds asks the main window to save the
        /// template file. Both fields are checked even when the first fails, so both warnings can
        /// appear. Returns whether the insert succeeded; false on invalid input.
        /// </summary>
        private bool saveToSolutions(string grp, string vendor, string device, string solutionName, string description, string note, string designer, bool userSolution) {
            bool Complete = false;
            bool validInput = true;
            Tuple<bool, string> SolutionNameVariable = CheckStringEntry(solutionName, "Solution Name");
            solutionName = SolutionNameVariable.Item2;
            validInput = validInput && SolutionNameVariable.Item1;
            Tuple<bool, string> DescriptionVariable = CheckStringEntry(description, "Description");
            description = DescriptionVariable.Item2;
            validInput = validInput && DescriptionVariable.Item1;



            if (validInput) {
                String path = System.Windows.Forms.Application.StartupPath;
                String savingSolutionPath = path + @"\PlannerDataBase\UserSolutions\";

                // Add to data base
                if (userSolution) {
                    // A successful insert also calls RefreshLibraryDisplay, which clears the input
                    // boxes. The values have already been passed in as parameters, so the save is
                    // not affected.
                    Complete = UpdateSolutionToLTCustSolutionsDataBase(grp, vendor, device, solutionName, description, note, inputRails, outputRails, powerPartNumber, DateTime.Now.Date, designer);
                }
                else {
                    // Factory saves go to the factory database and the FactorySolutions folder.
                    Complete = UpdateSolutionToLTFactorySolutionsDataBase(grp, vendor, device, solutionName, description, note, inputRails, outputRails, powerPartNumber, DateTime.Now.Date, designer);
                    savingSolutionPath = path + @"\PlannerDataBase\FactorySolutions\";
                }

                String filePathToSave = savingSolutionPath + solutionName;

                // Each header line is a 6-character tag, a space and the value, in the order that
                // UserSolutionEdit and the import parser expect; for example the name "Alpha"
                // becomes "<SolN> Alpha". The date is written with the current culture's default
                // text form.
                List<String> metaData = new List<string> {
                "<Grop> " + grp, "<Vend> " + vendor, "<Dvce> " + device, "<SolN> " + solutionName, "<Desc> " + description,
                "<Note> " + note, "<IRal> " + inputRails, "<ORal> " + outputRails, "<PPtN> " + powerPartNumber, "<Date> " + DateTime.Now.Date, "<Desn> " + designer
                };

                // The database insert runs before the file write, so a rejected insert, for
                // example a duplicate name, leaves no new template file behind.
                if (Complete) {
                    mainWindow.Save((savingSolutionPath + solutionName + ".ltp3t"), metaData);
                }
            }
            return Complete;
        }
        /// <summary>
        /// Sharing needs Outlook to be registered as a COM class. With no Outlook, or no user row
        /// selected, only an information message is shown.
        /// </summary>
        private void shareUserSolutionButton_Click(object sender, RoutedEventArgs e) {

            Type outlookType = Type.GetTypeFromProgID("Outlook.Application");

            if (outlookType == null)
            {

                // No Outlook installation was found
                System.Windows.MessageBox.Show("Microsoft Outlook is required. Solution sharing unavailable.", "MS Outlook Not Detected", MessageBoxButton.OK, MessageBoxImage.Information);

           
            }
            else
            {
                CustSolution selectedSolution = (this.custSolutionDataGrid.SelectedItem as CustSolution);
                if (selectedSolution != null)            
                {      
            
                    var path = System.Windows.Forms.Application.StartupPath;
                    var savingSolutionPath = path + @"\PlannerDataBase\UserSolutions\";
                    // The file to share is the selected user solution's template in the
                    // UserSolutions folder, which is passed to a modal share dialog.
                    var fileToShare = savingSolutionPath + selectedSolution.SolutionName + ".ltp3t";

                    if (fileToShare != null)
                    {



                        SolutionsLibraryShareSolution shareSolution = new SolutionsLibraryShareSolution(fileToShare);
                        shareSolution.ShowDialog();
                    }
                }
                else
                    System.Windows.MessageBox.Show("Please Select a User Solution to be Shared", "No User Solution Selected", MessageBoxButton.OK, MessageBoxImage.Information);

            }

        }

        /// <summary>
        /// Imports one or more template files. Each file's header tags are parsed, the file is
        /// opened in the main window, and it is saved as a new library entry: as a user solution
        /// normally, or as a factory solution when MainWindow.debugMode is set.
        /// </summary>
        private void importSharedSolutionButton_Click(object sender, RoutedEventArgs e) {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.DefaultExt = ".ltp3t";
            openFileDialog.Filter = "Power Planner Template (.ltp3t)|*.ltp3t";
            if (openFileDialog.ShowDialog() == true) {
                foreach (String fileName in openFileDialog.FileNames) {
                    if (File.Exists(fileName)) {
                        Stream stream = File.Open(fileName, FileMode.Open);
                        StreamReader streamReader = new StreamReader(stream);
                        streamReader.BaseStream.Position = 0;
                        // Line endings are normalized to "\n" so that files using either "\r\n" or
                        // "\n" split into the same lines.
                        String solutionFile = streamReader.ReadToEnd().Replace("\r\n", "\n");
                        streamReader.Close();



                        List<String> metaData = solutionFile.Split('\n').ToList();
                        // Tags missing from the file leave these empty; an empty SolutionName or
                        // Description is then rejected by saveToSolutions.
                        String GroupParam = "", Vendor = "", Device = "", SolutionName = "", Description = "", Note = "", Designer = "";
                        DateTime Date = DateTime.Now.Date;


                        // Only the first 12 lines are examined, and lines too short to hold a tag
                        // and value are skipped. Tags can be in any order within those lines.
                        for (int i = 0; i < 12 && i < metaData.Count; i++) {
                            // A line must be at least 7 characters for both the 6-character tag
                            // check and Substring(7) to work. "<Vend> X" gives "X", while "<Vend>
                            // " on its own gives an empty value.
                            if (metaData[i].Length < 7) {
                                continue;
                            }
                            if (metaData[i].Substring(0, 6) == "<Grop>") {
                                GroupParam = metaData[i].Substring(7, metaData[i].Length - 7);
                            }
                            else if (metaData[i].Substring(0, 6) == "<Vend>") {
                                Vendor = metaData[i].Substring(7, metaData[i].Length - 7);
                            }
                            else if (metaData[i].Substring(0, 6) == "<Dvce>") {
                                Device = metaData[i].Substring(7, metaData[i].Length - 7);
                            }
                            else if (metaData[i].Substring(0, 6) == "<SolN>") {
                                SolutionName = metaData[i].Substring(7, metaData[i].Length - 7);
                            }
                            else if (metaData[i].Substring(0, 6) == "<Desc>") {
                                Description = metaData[i].Substring(7, metaData[i].Length - 7);
                            }
                            else if (metaData[i].Substring(0, 6) == "<Note>") {
                                Note = metaData[i].Substring(7, metaData[i].Length - 7);
                            }
                            else if (metaData[i].Substring(0, 6) == "<IRal>") {
                                // The rails and part number go straight into this window's fields,
                                // not locals, so they are what saveToSolutions stores and they
                                // stay set for later saves.
                                inputRails = metaData[i].Substring(7, metaData[i].Length - 7);
                            }
                            else if (metaData[i].Substring(0, 6) == "<ORal>") {
                                outputRails = metaData[i].Substring(7, metaData[i].Length - 7);
                            }
                            else if (metaData[i].Substring(0, 6) == "<PPtN>") {
                                powerPartNumber = metaData[i].Substring(7, metaData[i].Length - 7);
                            }
                            else if (metaData[i].Substring(0, 6) == "<Date>") {
                                // A date that cannot be parsed falls back to today's date.
                                if (!DateTime.TryParse(metaData[i].Substring(7, metaData[i].Length - 7), out Date)) {
                                    Date = DateTime.Now.Date;
                                }
                            }
                            else if (metaData[i].Substring(0, 6) == "<Desn>") {
                                Designer = metaData[i].Substring(7, metaData[i].Length - 7);
                            }
                        }
                        // The file is opened in the main window before saveToSolutions runs, and
                        // that method's Save call goes through the same main window.
                        mainWindow.Open(fileName, true);
                        saveToSolutions(GroupParam, Vendor, Device, SolutionName, Description, Note, Designer, !MainWindow.debugMode);

                        // The input boxes are filled after the save, whose successful insert
                        // refresh has just cleared them, so the imported values stay visible.
                        NewGroupTextBox.Text = GroupParam;
                        NewVendorTextBox.Text = Vendor;
                        NewDeviceTextBox.Text = Device;
                        NewSolutionNameTextBox.Text = SolutionName;
                        NewDescriptionTextBox.Text = Description;
                        NewNoteTextBox.Text = Note;
                        NewDesignerTextBox.Text = Designer;
                        

                    }
                }
            }

        }

        /// <summary>
        /// Replaces the selected user solution with the values in the input boxes. They are
        /// validated first, so invalid input deletes nothing. After the user confirms the
        /// overwrite, the old row and file are removed and the save handler inserts the new entry.
        /// </summary>
        public void overWriteUserSolutionButton_Click(object sender, RoutedEventArgs e) {
            CustSolution selectedSolution = (this.custSolutionDataGrid.SelectedItem as CustSolution);

            if (selectedSolution != null) {

                bool validInput = true;
                Tuple<bool, string> SolutionNameVariable = CheckStringEntry(NewSolutionNameTextBox.Text, "Solution Name");
                string solutionName = SolutionNameVariable.Item2;
                validInput = validInput && SolutionNameVariable.Item1;
                Tuple<bool, string> DescriptionVariable = CheckStringEntry(NewDescriptionTextBox.Text, "Description");
                string description = DescriptionVariable.Item2;
                validInput = validInput && DescriptionVariable.Item1;

                if (validInput) {
                    if (deleteUserSolution(selectedSolution, true)) {
                        this.saveToUserSolutionsButton_Click(sender, e);
                    }
                }

            }
            
        }
        /// <summary>
        /// Switches between the new-solution inputs and the filter boxes, which share the same
        /// space. The button label always names the panel that is currently hidden.
        /// </summary>
        public void saveSearchButton_Click(object sender, EventArgs e) {
            if (this.GroupBoxInputs.Visibility == Visibility.Visible) {

                this.GroupBoxInputs.Visibility = Visibility.Collapsed;
                this.GroupBoxFilters.Visibility = Visibility.Visible;
                this.SaveSearchButton.Content = "New Solution Inputs";
            }
            else {

                this.GroupBoxInputs.Visibility = Visibility.Visible;
                this.GroupBoxFilters.Visibility = Visibility.Collapsed;
                this.SaveSearchButton.Content = "Filter Results";
            }
        }

        /// <summary>
        /// Inserts one user solution row with all values bound as parameters, then refreshes the
        /// grids on success. Any SqlCeException is reported as a duplicate name. Other exceptions
        /// return false without a message.
        /// </summary>
        private bool UpdateSolutionToLTCustSolutionsDataBase(string grp, string vendor, string device, string solutionName, string description, string note, string inputRails, string outputRails, string powerPartNumber, DateTime date, string designer) {
            bool isValid = true;

            // Get the projects directory path and search for the folder and database file
            String databasePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName + @"\PlannerDataBase\PlannerCustSolutionDataBase.sdf";

            // Create sql connection
            var sqlConnection = new SqlCeConnection("datasource=" + databasePath);

            if (sqlConnection.State == ConnectionState.Closed) {
                sqlConnection.Open();
            }

            // Construct the SQL query
            var sqlString = "insert into CustSolutions (SolutionName, Description, Note, InputRails, OutputRails, PowerPartNumber, Date, Designer, Vendor, Device, GroupParam)" +
                            "values (@solutionName, @description, @note, @inputRails, @outputRails, @powerPartNumber, @date, @designer, @vendor, @device, @group)";

            try {
                var cmd = new SqlCeCommand(sqlString, sqlConnection);
                cmd.Parameters.AddWithValue("@group", grp);
                cmd.Parameters.AddWithValue("@vendor", vendor);
                cmd.Parameters.AddWithValue("@device", device);
                cmd.Parameters.AddWithValue("@solutionName", solutionName);
                cmd.Parameters.AddWithValue("@description", description);
                cmd.Parameters.AddWithValue("@note", note);
                cmd.Parameters.AddWithValue("@inputRails", inputRails);
                cmd.Parameters.AddWithValue("@outputRails", outputRails);
                cmd.Parameters.AddWithValue("@powerPartNumber", powerPartNumber);
                cmd.Parameters.AddWithValue("@date", date);
                cmd.Parameters.AddWithValue("@designer", designer);
                // Execute query
                cmd.ExecuteNonQuery();
            }
            catch (SqlCeException) {
                System.Windows.MessageBox.Show("Solution Name [" + solutionName + "] already exists. Please enter a unique Solution Name.", "Duplicate Name", MessageBoxButton.OK, MessageBoxImage.Error);
                isValid = false;
            }
            catch (Exception) {
                isValid = false;
            }
            finally {
                // The connection is closed in finally, so it is released on both success and
                // error.
                sqlConnection.Close();
            }

            if (isValid) {
                RefreshLibraryDisplay();
            }

            return isValid;
        }
        /// <summary>
        /// Same insert as the user version, aimed at the Solutions table in PlannerDataBase.sdf. On
        /// failure it also shows the exception text and a final "not added" message.
        /// </summary>
        private bool UpdateSolutionToLTFactorySolutionsDataBase(string grp, string vendor, string device, string solutionName, string description, string note, string inputRails, string outputRails, string powerPartNumber, DateTime date, string designer) {
            bool isValid = true;

            // Get the projects directory path and search for the folder and database file
            String databasePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName + @"\PlannerDataBase\PlannerDataBase.sdf";

            // Create sql connection
            var sqlConnection = new SqlCeConnection("datasource=" + databasePath);

            if (sqlConnection.State == ConnectionState.Closed) {
                sqlConnection.Open();
            }

            // Construct the SQL query
            var sqlString = "insert into Solutions (SolutionName, Description, Note, InputRails, OutputRails, PowerPartNumber, Date, Designer, Vendor, Device, GroupParam)" +
                            "values (@solutionName, @description, @note, @inputRails, @outputRails, @powerPartNumber, @date, @designer, @vendor, @device, @group)";

            try {
                var cmd = new SqlCeCommand(sqlString, sqlConnection);
                cmd.Parameters.AddWithValue("@group", grp);
                cmd.Parameters.AddWithValue("@vendor", vendor);
                cmd.Parameters.AddWithValue("@device", device);
                cmd.Parameters.AddWithValue("@solutionName", solutionName);
                cmd.Parameters.AddWithValue("@description", description);
                cmd.Parameters.AddWithValue("@note", note);
                cmd.Parameters.AddWithValue("@inputRails", inputRails);
                cmd.Parameters.AddWithValue("@outputRails", outputRails);
                cmd.Parameters.AddWithValue("@powerPartNumber", powerPartNumber);
                cmd.Parameters.AddWithValue("@date", date);
                cmd.Parameters.AddWithValue("@designer", designer);
                // Execute query
                cmd.ExecuteNonQuery();
            }
            catch (SqlCeException sqlException) {
                System.Windows.MessageBox.Show("Solution Name [" + solutionName + "] already exists. Please enter a unique Solution Name.", "Duplicate Name", MessageBoxButton.OK, MessageBoxImage.Error);
                System.Windows.MessageBox.Show(sqlException.ToString(), "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                isValid = false;


            }
            catch (Exception exception) {
                System.Windows.MessageBox.Show(exception.Message, "Error Exception - New Solution Not Added", MessageBoxButton.OK, MessageBoxImage.Error);
                isValid = false;
            }
            finally {
                sqlConnection.Close();
            }

            if (isValid) {
                RefreshLibraryDisplay();
            }
            else
                System.Windows.MessageBox.Show("New Solution Not Added", "Invalid Entry", MessageBoxButton.OK, MessageBoxImage.Error);


            return isValid;
        }
        /// <summary>
        /// Applies the filter boxes by reloading both grids through RefreshLibraryDisplay.
        /// </summary>
        public void FilterResults(object sender, EventArgs e) {

            RefreshLibraryDisplay();

        }
        /// <summary>
        /// Loads one table, factory or user depending on the flag, with a SQL WHERE clause from
        /// GetFilterCommand. The rows are filled into a DataTable that becomes the matching view
        /// source. Errors are shown in message boxes, and the connection is closed in finally.
        /// </summary>
        public void getFilteredSolutions(bool factorySolution) {

            SqlCeDataAdapter db = null;
            String databasePath;

            if (factorySolution) {
                databasePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName + @"\PlannerDataBase\PlannerDataBase.sdf";
            }
            else {
                databasePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName + @"\PlannerDataBase\PlannerCustSolutionDataBase.sdf";
            }

            var sqlConnection = new SqlCeConnection("datasource=" + databasePath);

            String sqlString = "select * from ";
            if (factorySolution) {
                sqlString += "Solutions";
            }
            else {
                sqlString += "CustSolutions";
            }

            // GetFilterCommand returns an empty string when no filter is set, which leaves a plain
            // "select * from Solutions" or "select * from CustSolutions".
            sqlString += GetFilterCommand();



            try {
                SqlCeCommand filterSolutionCommand = new SqlCeCommand(sqlString, sqlConnection);
                if (sqlConnection.State == ConnectionState.Closed) {
                    sqlConnection.Open();
                }

                // The adapter reads the whole result into memory, so the grid is bound to rows
                // that no longer need the open connection.
                db = new SqlCeDataAdapter(filterSolutionCommand);
                DataTable table = new DataTable();
                db.Fill(table);
                if (factorySolution) {
                    CollectionViewSource solutionsViewSource = ((CollectionViewSource)(FindResource("SolutionsViewSource")));
                    solutionsViewSource.Source = table;
                }
                else {

                    CollectionViewSource custSolutionsViewSource = ((CollectionViewSource)(FindResource("CustSolutionsViewSource")));
                    custSolutionsViewSource.Source = table;
                }

            }

            catch (SqlCeException sqlException) {
                System.Windows.MessageBox.Show(sqlException.ToString(), "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception exception) {
                System.Windows.MessageBox.Show(exception.Message, "Error Exception - Template database could not be loaded", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally {
                sqlConnection.Close();
            }

        }
        /// <summary>
        /// Builds a WHERE clause of LIKE '%text%' tests joined with AND, one for each filter box
        /// that holds more than whitespace. Single quotes are doubled; for example, Vendor "A'B"
        /// plus Note "x" gives " WHERE Vendor LIKE '%A''B%' AND Note LIKE '%x%'". Returns an empty
        /// string when no box is set.
        /// </summary>
        public string GetFilterCommand() {
            string sqlCommandString = " WHERE ";

            if (FilterGroupTextBox.Text.Trim() != "") {
                // Group is double-quoted because GROUP is an SQL keyword.
                sqlCommandString += "\"Group\" LIKE '%" + FilterGroupTextBox.Text.Replace("'", "''") + "%'";
            }

            if (FilterVendorTextBox.Text.Trim() != "") {
                // The clause still equals its starting text only until the first condition is
                // added, so AND is put before every condition except the first.
                if (sqlCommandString != " WHERE ") {
                    sqlCommandString += " AND ";
                }
                sqlCommandString += "Vendor LIKE '%" + FilterVendorTextBox.Text.Replace("'", "''") + "%'";

            }
            if (FilterDeviceTextBox.Text.Trim() != "") {
                if (sqlCommandString != " WHERE ") {
                    sqlCommandString += " AND ";
                }
                sqlCommandString += "Device LIKE '%" + FilterDeviceTextBox.Text.Replace("'", "''") + "%'";

            }
            if (FilterSolutionNameTextBox.Text.Trim() != "") {
                if (sqlCommandString != " WHERE ") {
                    sqlCommandString += " AND ";
                }
                sqlCommandString += "SolutionName LIKE '%" + FilterSolutionNameTextBox.Text.Replace("'", "''") + "%'";

            }
            if (FilterDescriptionTextBox.Text.Trim() != "") {
                if (sqlCommandString != " WHERE ") {
                    sqlCommandString += " AND ";
                }
                sqlCommandString += "Description LIKE '%" + FilterDescriptionTextBox.Text.Replace("'", "''") + "%'";

            }
            if (FilterNoteTextBox.Text.Trim() != "") {
                if (sqlCommandString != " WHERE ") {
                    sqlCommandString += " AND ";
                }
                sqlCommandString += "Note LIKE '%" + FilterNoteTextBox.Text.Replace("'", "''") + "%'";

            }
            if (FilterPowerPartNumberTextBox.Text.Trim() != "") {
                if (sqlCommandString != " WHERE ") {
                    sqlCommandString += " AND ";
                }
                sqlCommandString += "PowerPartNumber LIKE '%" + FilterPowerPartNumberTextBox.Text.Replace("'", "''") + "%'";

            }
            if (FilterDesignerTextBox.Text.Trim() != "") {
                if (sqlCommandString != " WHERE ") {
                    sqlCommandString += " AND ";
                }
                sqlCommandString += "Designer LIKE '%" + FilterDesignerTextBox.Text.Replace("'", "''") + "%'";

            }

            if (sqlCommandString == " WHERE ")
                return "";

            return sqlCommandString;


        }

        // Checks for invalid inputs
        public Tuple<bool, string> CheckStringEntry(string entryToCheck, string variableName)
        {
            var validInput = true;

            // All returns true for an empty string, so "" counts as whitespace and is rejected
            // below.
            bool isWhitespace = entryToCheck.All(Char.IsWhiteSpace);
            bool isNull = entryToCheck == null;

            for (var i = 0; i < entryToCheck.Length; i++)
            {
                string compareToChar = entryToCheck[i].ToString();
                bool isLetterOrDigit = compareToChar.All(Char.IsLetterOrDigit);
                bool isPunc = compareToChar.All(Char.IsPunctuation);
                bool isSymbol = compareToChar.All(Char.IsSymbol);
                bool isSep = compareToChar.All(Char.IsSeparator);

                if (variableName != "Description" && compareToChar.All(Char.IsPunctuation) && compareToChar != "-" && compareToChar != "@" && compareToChar != "#" && compareToChar != "&" && compareToChar != "(" && compareToChar != ")" && compareToChar != "." && compareToChar != "," && compareToChar != ";" && compareToChar != "=" && compareToChar != "+")
                {
                    System.Windows.MessageBox.Show("Please Enter Valid" + variableName + "\n" + variableName + " can't contain any of the following characters: \n \\ /  : * ? < > | ", "Invalid Entry Found : '" + compareToChar + "'", MessageBoxButton.OK, MessageBoxImage.Warning);
                    validInput = false;
                    // The loop stops at the first rejected character, so validInput stays false
                    // and only one character warning is shown.
                    break;
                }
                else if (variableName != "Description" && compareToChar.All(Char.IsSeparator) && compareToChar != " ")
                {
                    System.Windows.MessageBox.Show("Please Enter Valid" + variableName, "Invalid Entry Found : '" + compareToChar + "'", MessageBoxButton.OK, MessageBoxImage.Warning);
                    validInput = false;
                    break;

                }
                else if (variableName != "Description" && compareToChar.All(Char.IsSymbol) && compareToChar != "=" && compareToChar != "+" && compareToChar != "-")
                {
                    System.Windows.MessageBox.Show("Please Enter Valid" + variableName, "Invalid Entry Found : '" + compareToChar + "'", MessageBoxButton.OK, MessageBoxImage.Warning);
                    validInput = false;
                    break;
                }
                else
                {
                    // Any character that passes all three checks, including letters, digits and
                    // the allowed marks, keeps the entry valid.
                    validInput = true;
                }
            }

            // This runs after the character scan, so an empty or all-space entry is rejected even
            // though its characters passed.
            if (isWhitespace || isNull)
            {
                System.Windows.MessageBox.Show("Please Enter" + variableName, "Empty Entry Found", MessageBoxButton.OK, MessageBoxImage.Warning);
                validInput = false;
            }

            return new Tuple<bool, string>(validInput, entryToCheck);
        }
    }
}
