/*
 * Lets the diode library window add parts to and delete parts from a local SQL Server Compact user
 * database, and fills the two grids (library parts and user parts) according to the All/Suggested
 * radio buttons and the search boxes. Both grids are fed by replacing the Source of the
 * DiodesViewSource and UserDiodesViewSource resources with freshly loaded lists. Each refresh or
 * search opens a new PrideDor and a new LTCustDataBaseEntities context, materialises the rows with
 * ToList, and then disposes both contexts. The insert and delete methods use a raw SqlCeConnection
 * instead of the contexts, and they call RefreshLibraryDisplay only after the change succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data.Entity;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for DiodeLibraryWindow.xaml
    /// </summary>
    public partial class DiodeLibraryWindow : Window
    {
        // adds a new part to the user parts dB
        private void UpdatePartToLTCustDataBase(string vendor, string partName, double vF, double vRRM,
                                                double iD, string package, string type, double length,
                                                double width, double height, string type2, double cjAtHalfVRRM,
                                                double iReverseAt25C, double iReverseAt125C, double trrAt25C,
                                                bool? aECQ200Qualified)
        {
            // Starts true and is cleared by either catch block, so the success message and the
            // grid refresh below run only when ExecuteNonQuery returned without throwing.
            bool success = true;
            string assyPath = Assembly.GetExecutingAssembly().Location;
            FileInfo parentDir = new FileInfo(assyPath);
            string dir = parentDir.DirectoryName;
            // The database file is always UserLibraries\LTCustDataBase.sdf under the folder that
            // holds the running assembly, whatever the current working directory is.
            string databasePath = dir + @"\UserLibraries\LTCustDataBase.sdf";
            string connectString = @"datasource=" + databasePath;
            SqlCeConnection conn = new SqlCeConnection(connectString);

            try
            {
                // An open failure shows a message and returns at once, so the insert is never
                // attempted and neither the success nor the invalid-entry message appears.
                if (conn.State == ConnectionState.Closed) conn.Open();
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message, "Error Exception - New Part Not Added", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Values are passed as named parameters rather than concatenated into the SQL text, so
            // quotes or other characters in vendor or part names are sent as data.
            string sqlCommandString = "insert into CustDiodes (Vendor, PartName, VF, VRRM, ID, Package, Type, Length, Width, Height, Type2, CjAtHalfVRRM, IReverseAt25C, IReverseAt125C, TrrAt25C, AECQ200Qualified)"
                                    + "values (@vendor, @partName, @vF, @vRRM, @iD, @package, @type, @length, @width, @height, @type2, @cjAtHalfVRRM, @iReverseAt25C, @iReverseAt125C, @trrAt25C, @aECQ200Qualified)";

            try
            {
                // The column order in the insert must match the parameter names; AddWithValue
                // takes the SQL type from each argument's .NET type, with doubles for the ratings
                // and strings for the text fields.
                SqlCeCommand command = new SqlCeCommand(sqlCommandString, conn);
                command.Parameters.AddWithValue("@vendor", vendor);
                command.Parameters.AddWithValue("@partName", partName);
                command.Parameters.AddWithValue("@vF", vF);
                command.Parameters.AddWithValue("@vRRM", vRRM);
                command.Parameters.AddWithValue("@iD", iD);
                command.Parameters.AddWithValue("@package", package);
                command.Parameters.AddWithValue("@type", type);
                command.Parameters.AddWithValue("@length", length);
                command.Parameters.AddWithValue("@width", width);
                command.Parameters.AddWithValue("@height", height);
                command.Parameters.AddWithValue("@type2", type2);
                command.Parameters.AddWithValue("@cjAtHalfVRRM", cjAtHalfVRRM);
                command.Parameters.AddWithValue("@iReverseAt25C", iReverseAt25C);
                command.Parameters.AddWithValue("@iReverseAt125C", iReverseAt125C);
                command.Parameters.AddWithValue("@trrAt25C", trrAt25C);
                command.Parameters.AddWithValue("@aECQ200Qualified", aECQ200Qualified);
                command.ExecuteNonQuery();
            }
            catch (SqlCeException ex)
            {
                // Any SqlCeException from the insert is reported under the duplicate-name title;
                // every other exception type gets the generic title in the next catch.
                MessageBox.Show(ex.Message, "Error Exception - Duplicate Part Name", MessageBoxButton.OK, MessageBoxImage.Error);
                success = false;
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message, "Error Exception - New Part Not Added", MessageBoxButton.OK, MessageBoxImage.Error);
                success = false;
            }
            finally
            {
                // The connection is closed on every path. A failure while opening was already
                // reported above and the add abandoned.
                conn.Close();
            }

            if (success)
            {
                // The grid refresh runs after the finally block has closed the connection, so the
                // reload reads the committed row through its own context.
                RefreshLibraryDisplay();
                MessageBox.Show("New Part Added", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
                MessageBox.Show("New Part Not Added", "Invalid Entry", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        // chosen part deleted from user part dB
        private void DeletePartRowFromLTCustDataBaseByPartName(string partName)
        {
            // Set by either catch block; only when it stays false is the grid refreshed and
            // success reported. Unlike the insert, a failure here shows no second summary message.
            bool error = false;
            string assyPath = Assembly.GetExecutingAssembly().Location;
            FileInfo parentDir = new FileInfo(assyPath);
            string dir = parentDir.DirectoryName;
            string databasePath = dir + @"\UserLibraries\LTCustDataBase.sdf";
            string connectString = @"datasource=" + databasePath;
            SqlCeConnection conn = new SqlCeConnection(connectString);

            string sqlCommandString = "DELETE FROM CustDiodes WHERE PartName=@partName";

            try
            {
                // Opening the connection sits inside the same try as the command, so an open
                // failure is reported under the generic not-deleted title and the finally block
                // still closes the connection.
                if (conn.State == ConnectionState.Closed) conn.Open();
                SqlCeCommand command = new SqlCeCommand(sqlCommandString, conn);
                command.Parameters.AddWithValue("@partName", partName);
                // Every row whose PartName equals the argument is removed; if no row matches,
                // nothing is deleted, no exception is raised, and the success message is still
                // shown.
                command.ExecuteNonQuery();
            }
            catch (SqlCeException ex)
            {
                MessageBox.Show(ex.Message, "SQL Error Exception - Selected User Part Not Deleted", MessageBoxButton.OK, MessageBoxImage.Error);
                error = true;
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message, "Error Exception - Selected User Part Not Deleted", MessageBoxButton.OK, MessageBoxImage.Error);
                error = true;
            }
            finally
            {
                conn.Close();
            }
            if (!error)
            {
                RefreshLibraryDisplay();
                MessageBox.Show("Selected User Part Deleted", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        // if user parts data grid has focus and delete key is pressed, then delete the selected row
        private void UserPartsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys fall through untouched; Delete is forwarded to the delete button handler,
            // with the KeyEventArgs passed as its RoutedEventArgs, so the key and the button share
            // one deletion path.
            if (e.Key == Key.Delete)
            {
                deleteUserPartButton_Click(sender, e);
            }
        }

        // clears all data from the objects named with "tb"
        private void SearchClearButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the direct visual children of the button's parent are scanned, so text boxes
            // nested deeper inside other panels are not cleared.
            FrameworkElement containerControl = (FrameworkElement)((Button)sender).Parent;
            DependencyObject child = null;
            if (containerControl != null)
            {
                int n = VisualTreeHelper.GetChildrenCount(containerControl);
                for (int i = 0; i < n; i++)
                {
                    child = (VisualTreeHelper.GetChildrenCount(containerControl) == 0) ? null : VisualTreeHelper.GetChild(containerControl, i);

                    // The exact-type comparison matches plain TextBox only; controls derived from
                    // TextBox are skipped.
                    if (child.GetType() == typeof(TextBox))
                    {
                        TextBox tb = child as TextBox;
                        tb.Text = "";
                    }
                }
            }
        }

        // calls the search for parts method whenever text entry changes
        private void tbSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every text change, so each keystroke in any search box reloads both grids
            // from the databases.
            SearchForParts();
        }

        // refreshes the suggested parts library when toggle is clicked
        private void SuggestedPartsRadio_Click(object sender, RoutedEventArgs e)
        {
            // The grid contents are reloaded before the loss columns are shown or hidden, so the
            // columns match the mode just selected.
            RefreshLibraryDisplay();
            ManageColumns();
        }

        // refreshes the all parts library when toggle is clicked
        private void AllPartsRadio_Click(object sender, RoutedEventArgs e)
        {
            RefreshLibraryDisplay();
            ManageColumns();
        }

        // manages display of loss columns
        private void ManageColumns()
        {
            // Convert.ToBoolean turns an unset IsChecked into false. If neither radio button is
            // checked, both loss columns keep their current visibility.
            if (Convert.ToBoolean(AllPartsRadio.IsChecked))
            {
                LossDataGridTextColumn.Visibility = System.Windows.Visibility.Collapsed;
                CustLossDataGridTextColumn.Visibility = System.Windows.Visibility.Collapsed;
            }

            else if (Convert.ToBoolean(SuggestedPartsRadio.IsChecked))
            {
                LossDataGridTextColumn.Visibility = System.Windows.Visibility.Visible;
                CustLossDataGridTextColumn.Visibility = System.Windows.Visibility.Visible;
            }

            try
            {
                // Forces both grids to re-measure after the column visibility change; any
                // exception is shown in full rather than propagated to the click handler.
                DiodeLibraryDataGrid.UpdateLayout();
                UserDiodeLibraryDataGrid.UpdateLayout();
            }
            catch (Exception t)
            {
                MessageBox.Show(t.ToString());
            }
        }

        // clears the search entries and refreshes the dB
        private void ClearSearchEntriesButton_Click(object sender, RoutedEventArgs e)
        {
            // Sixteen search boxes are blanked, one for each column the insert method writes, and
            // then the unfiltered listing is reloaded.
            string blankText = "";
            tbVendorSearch.Text         = blankText;
            tbPartNameSearch.Text       = blankText;
            tbVFSearch.Text             = blankText;
            tbVRRMSearch.Text           = blankText;
            tbIDSearch.Text             = blankText;
            tbPackageSearch.Text        = blankText;
            tbTypeSearch.Text           = blankText;
            tbLengthSearch.Text         = blankText;
            tbWidthSearch.Text          = blankText;
            tbHeightSearch.Text         = blankText;
            tbType2Search.Text          = blankText;
            tbCjAtHalfVRRMSearch.Text   = blankText;
            tbIReverseAt25CSearch.Text  = blankText;
            tbIReverseAt125CSearch.Text = blankText;
            tbTrrAt25CSearch.Text       = blankText;
            tbAECQ200QualifiedSearch.Text = blankText;

            RefreshLibraryDisplay();
        }

        // refreshes the library window to full  default listing (no search filter)
        private void RefreshLibraryDisplay()
        {
            // All mode loads every stored part that passes the base filter, in database order,
            // wrapped as List<object>. Suggested mode keeps the typed lists and runs them through
            // GetFinalList and GetCustFinalList, which sort them.
            if (Convert.ToBoolean(AllPartsRadio.IsChecked))
            {
                CollectionViewSource diodeViewSource = ((CollectionViewSource)(FindResource("DiodesViewSource")));

                PrideDor prideDor = new PrideDor();
                // ToList runs the query while the context is still alive; the contexts are
                // disposed only after both lists have been built and assigned.
                List<object> newDiodeList = new List<object>(AllLTDataBaseDiodes(prideDor).ToList());
                diodeViewSource.Source = newDiodeList;

                CollectionViewSource userDiodeViewSource = ((CollectionViewSource)(FindResource("UserDiodesViewSource")));

                LTCustDataBaseEntities lTCustDataBaseEntities = new LTCustDataBaseEntities();
                List<object> newUserDiodeList = new List<object>(AllLTCustDataBaseDiodes(lTCustDataBaseEntities).ToList());
                userDiodeViewSource.Source = newUserDiodeList;

                // dispose of dB context objects
                prideDor.Dispose();
                // Disposal happens after the grids already hold in-memory lists, so the displayed
                // rows do not need the context afterwards.
                lTCustDataBaseEntities.Dispose();
            }

            else
            {
                CollectionViewSource diodeViewSource = ((CollectionViewSource)(FindResource("DiodesViewSource")));

                PrideDor prideDor = new PrideDor();
                List<Diode> newDiodeList = GetFinalList(AllSuggestedLTDataBaseDiodes(prideDor).ToList());
                diodeViewSource.Source = newDiodeList;

                CollectionViewSource userDiodeViewSource = ((CollectionViewSource)(FindResource("UserDiodesViewSource")));

                LTCustDataBaseEntities lTCustDataBaseEntities = new LTCustDataBaseEntities();
                List<CustDiode> newUserDiodeList = GetCustFinalList(AllSuggestedLTCustDataBaseDiodes(lTCustDataBaseEntities).ToList());
                userDiodeViewSource.Source = newUserDiodeList;

                // dispose of dB context objects
                prideDor.Dispose();
                lTCustDataBaseEntities.Dispose();
            }
        }

        /// <summary>
        ///filtering search work
        /// </summary>
        public void SearchForParts()
        {
            // With every search box empty the search is the same as a full refresh, so that path
            // is reused and the Find methods are not called.
            if (AllSearchEntriesAreEmpty())
            {
                RefreshLibraryDisplay();
            }
            else
            {
                try
                {
                    if (Convert.ToBoolean(AllPartsRadio.IsChecked))
                    {
                        CollectionViewSource diodeViewSource = ((CollectionViewSource)(FindResource("DiodesViewSource")));

                        PrideDor prideDor = new PrideDor();
                        // FindPart and FindUserPart are materialised with ToList before their
                        // contexts are disposed a few lines below.
                        diodeViewSource.Source = FindPart(prideDor).ToList();

                        CollectionViewSource userDiodeViewSource = ((CollectionViewSource)(FindResource("UserDiodesViewSource")));

                        LTCustDataBaseEntities lTCustDataBaseEntities = new LTCustDataBaseEntities();
                        userDiodeViewSource.Source = FindUserPart(lTCustDataBaseEntities).ToList();

                        // dispose of dB context objects
                        prideDor.Dispose();
                        lTCustDataBaseEntities.Dispose();
                    }
                    else
                    {
                        CollectionViewSource diodeViewSource = ((CollectionViewSource)(FindResource("DiodesViewSource")));

                        PrideDor prideDor = new PrideDor();

                        // Suggested search results go through the same VF and ID ordering as the
                        // suggested listing, so the sort order does not change when a filter is
                        // typed.
                        List<Diode> finalList = GetFinalList(FindSuggestedPart(prideDor).ToList());
                        diodeViewSource.Source = finalList;

                        CollectionViewSource userDiodeViewSource = ((CollectionViewSource)(FindResource("UserDiodesViewSource")));

                        LTCustDataBaseEntities lTCustDataBaseEntities = new LTCustDataBaseEntities();

                        List<CustDiode> custFinalList = GetCustFinalList(FindSuggestedUserPart(lTCustDataBaseEntities).ToList());
                        userDiodeViewSource.Source = custFinalList;

                        // dispose of dB context objects
                        prideDor.Dispose();
                        lTCustDataBaseEntities.Dispose();
                    }
                }
                catch (Exception t)
                {
                    // Any failure while searching is shown as the full exception text, and the
                    // grids keep whatever Source they had before the failing assignment.
                    MessageBox.Show(t.ToString());
                }
            }
        }

        /// <summary>
        /// Sorts ascending by VF, breaking ties by ID. Example: parts with (VF 0.5, ID 3), (VF 0.4,
        /// ID 1) and (VF 0.5, ID 1) come out as 0.4/1, then 0.5/1, then 0.5/3.
        /// </summary>
        private List<Diode> GetFinalList(List<Diode> incomingList)
        {
            List<Diode> preliminaryList = GetQualifiedList(incomingList);

            // reorder by VF
            List<Diode> finalList = new List<Diode>();
            // The empty list created on the line above is replaced here by the new sorted list.
            finalList = preliminaryList.OrderBy(p => p.VF).ThenBy(p => p.ID).ToList();
            return finalList;
        }

        /// <summary>
        /// Copies every entry of the incoming list, in order, into a new list without filtering any
        /// out.
        /// </summary>
        private List<Diode> GetQualifiedList(List<Diode> incomingList)
        {
            List<Diode> QualifiedList = new List<Diode>();

            for (int i = 0; i < incomingList.Count(); i++)
            {
                Diode entry = incomingList[i];
                QualifiedList.Add(entry);
            }

            return QualifiedList;
        }

        /// <summary>
        /// ToList loads the whole Diodes table into memory, so the where clause runs as LINQ to
        /// Objects over those rows rather than as SQL.
        /// </summary>
        public IQueryable<Diode> AllLTDataBaseDiodes(PrideDor prideDor)
        {
            // Parts with negative VF are dropped. When showAECQOnly is true only parts with
            // AECQ200Qualified true remain; when it is false the qualification is ignored.
            var query = (from Part in prideDor.Diodes.ToList().AsQueryable()
                         where Part.VF >= 0
                            && ((showAECQOnly == true && Part.AECQ200Qualified == true) || (showAECQOnly == false))
                            select Part);
            return query;
        }

        public IQueryable<CustDiode> AllLTCustDataBaseDiodes(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            // Same base filter as the library query, applied in memory to every row of the
            // CustDiodes table.
            var query = (from Part in lTCustDataBaseEntities.CustDiodes.ToList().AsQueryable()
                         where Part.VF >= 0
                            && ((showAECQOnly == true && Part.AECQ200Qualified == true) || (showAECQOnly == false))
                            select Part);
            return query;
        }

        public IQueryable<Diode> AllSuggestedLTDataBaseDiodes(PrideDor prideDor)
        {
            // GetApplicationParameters is called before the query is built, and the query reads
            // the VRRMRating_Sch and IDAvg_Sch fields only when it is enumerated by the caller's
            // ToList.
            GetApplicationParameters();

            // get the flyback or hystersis dv/dt value calculated in the main program and get diodes that are rated at least that Vrrm
            IQueryable<Diode> testQuery = GetExtraRatings(prideDor);

            // Builds on the base query, so the VF and AEC-Q200 rules still apply. Example: with
            // thresholds of 40 V and 2 A, a 45 V, 3 A part passes, while a 30 V part or a 1 A part
            // is excluded; a part exactly at 40 V and 2 A passes.
            var query = (from Part in AllLTDataBaseDiodes(prideDor)
                         where Part.VRRM >= VRRMRating_Sch
                            && IDAvg_Sch <= Part.ID
                         select Part);
            return query;
        }

        public IQueryable<CustDiode> AllSuggestedLTCustDataBaseDiodes(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            // Same order as the library version: parameters first, then the in-memory filter on
            // VRRM and average forward current.
            GetApplicationParameters();

            // get the flyback or hystersis dv/dt value calculated in the main program and get diodes that are rated at least that Vrrm
            IQueryable<CustDiode> testQuery = GetUserExtraRatings(lTCustDataBaseEntities);

            // The base list is materialised a second time with ToList before the threshold filter,
            // so both conditions run in memory against the thresholds as they stand at
            // enumeration.
            var query = (from Part in AllLTCustDataBaseDiodes(lTCustDataBaseEntities).ToList().AsQueryable()
                         where Part.VRRM >= VRRMRating_Sch
                             && IDAvg_Sch <= Part.ID
                         select Part);
            return query;
        }
    }
}
