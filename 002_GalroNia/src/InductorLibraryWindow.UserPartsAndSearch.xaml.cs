/*
 * Manages the user-parts side of the inductor library window and the search controls shared by
 * both grids. Picking a user part copies its fields into selectedInductor and ends the dialog.
 * Adding a part checks the Add text boxes in a fixed order and inserts a row into
 * LTCustDataBase.sdf in the UserLibraries folder beside the running assembly. Deleting removes
 * rows by part name after a Yes/No prompt. After a successful add or delete, and on search-text or
 * radio-button changes, the CollectionViewSource resources InductorsViewSource and
 * UserInductorsViewSource get new lists. AllPartsRadio decides in each case whether the grids show
 * every part or only the filtered and sorted suggested parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using System.Reflection;
using System.Data.SqlServerCe;
using System.Data.OleDb;
using System.Globalization;
using static GalroNia.CommonFunctionsStaticClass;


namespace GalroNia
{
    /// <summary>
    /// Interaction logic for InductorLibraryWindow.xaml
    /// </summary>
    public partial class InductorLibraryWindow : Window
    {
        /// <summary>
        /// Copies the selected user-library row into selectedInductor field by field, then ends the
        /// dialog with a true result. Each numeric field follows one pattern: a null value becomes
        /// 0.0, and any other value goes through CheckIfNumAndReturnManyConsiderCulture with the
        /// current culture name, keeping only the parsed number in Item2.
        /// </summary>
        private void okUserPartsButton_Click(object sender, RoutedEventArgs e)
        {
            // With no row selected the click does nothing and the window stays open.
            if (UserInductorLibraryDataGrid.SelectedItem == null)
            {
                return;
            }

            

            // The culture name, such as "en-US" or "de-DE", is read once and passed to every parse
            // below, so all fields of the part are read under the same culture.
            string uiCultString = CultureInfo.CurrentCulture.Name;

            // Vendor, part name and core type are copied unchanged; no null check applies to these
            // three.
            selectedInductor.Vendor = ((CustInductor)UserInductorLibraryDataGrid.SelectedItem).Vendor;
            selectedInductor.PartName = ((CustInductor)UserInductorLibraryDataGrid.SelectedItem).PartName;
            selectedInductor.CoreType = ((CustInductor)UserInductorLibraryDataGrid.SelectedItem).CoreType;

            // A missing inductance becomes 0.0 rather than being left empty, so this field of
            // selectedInductor always receives a number. The same null-to-zero rule repeats for
            // every numeric field below.
            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).Inductance == null)
            {
                selectedInductor.Inductance = 0.0;
            }
            else
            {
                // Item2 is taken without looking at Item1, so if parsing reports failure, the
                // stored value is whatever the parser returned alongside that failure.
                selectedInductor.Inductance = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).Inductance, uiCultString).Item2;
            }

            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).LToleranceAbs == null)
            {
                selectedInductor.LToleranceAbs = 0.0;
            }
            else
            {
                selectedInductor.LToleranceAbs = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).LToleranceAbs, uiCultString).Item2;
            }

            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).DCR == null)
            {
                selectedInductor.DCR = 0.0;
            }
            else
            {
                selectedInductor.DCR = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).DCR, uiCultString).Item2;
            }

            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).DCRToleranceAbs == null)
            {
                selectedInductor.DCRToleranceAbs = 0.0;
            }
            else
            {
                selectedInductor.DCRToleranceAbs = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).DCRToleranceAbs, uiCultString).Item2;
            }

            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).IsatCurrent == null)
            {
                selectedInductor.IsatCurrent = 0.0;
            }
            else
            {
                selectedInductor.IsatCurrent = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).IsatCurrent, uiCultString).Item2;
            }

            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).IsatLDecPercent == null)
            {
                selectedInductor.IsatLDecPercent = 0.0;
            }
            else
            {
                selectedInductor.IsatLDecPercent = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).IsatLDecPercent, uiCultString).Item2;
            }

            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).TempRiseCurrent == null)
            {
                selectedInductor.TempRiseCurrent = 0.0;
            }
            else
            {
                selectedInductor.TempRiseCurrent = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).TempRiseCurrent, uiCultString).Item2;
            }

            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).TempRiseTemp == null)
            {
                selectedInductor.TempRiseTemp = 0.0;
            }
            else
            {
                selectedInductor.TempRiseTemp = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).TempRiseTemp, uiCultString).Item2;
            }

            // Length, Width and Height follow the same rule, so a user part with no recorded
            // dimensions reports a size of zero rather than an absent size.
            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).Length == null)
            {
                selectedInductor.Length = 0.0;
            }
            else
            {
                selectedInductor.Length = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).Length, uiCultString).Item2;
            }

            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).Width == null)
            {
                selectedInductor.Width = 0.0;
            }
            else
            {
                selectedInductor.Width = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).Width, uiCultString).Item2;
            }

            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).Height == null)
            {
                selectedInductor.Height = 0.0;
            }
            else
            {
                selectedInductor.Height = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).Height, uiCultString).Item2;
            }

            // The add path can store these two ratings as database NULL. When such a value comes
            // back null, it is passed on as 0.0, not as a missing value.
            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).MaxOperatingVoltage == null)
            {
                selectedInductor.MaxOperatingVoltage = 0.0;
            }
            else
            {
                selectedInductor.MaxOperatingVoltage = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).MaxOperatingVoltage, uiCultString).Item2;
            }

            if (((CustInductor)UserInductorLibraryDataGrid.SelectedItem).MaxOperatingTemperature == null)
            {
                selectedInductor.MaxOperatingTemperature = 0.0;
            }
            else
            {
                selectedInductor.MaxOperatingTemperature = CheckIfNumAndReturnManyConsiderCulture(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).MaxOperatingTemperature, uiCultString).Item2;
            }

            // Convert.ToBoolean maps a null qualification flag to false, so a part with no
            // recorded AEC-Q200 status is passed on as not qualified.
            selectedInductor.AECQ200Qualified = Convert.ToBoolean(((CustInductor)UserInductorLibraryDataGrid.SelectedItem).AECQ200Qualified);

            // DialogResult can only be set on a window opened with ShowDialog, and setting it
            // makes ShowDialog return true. It is set only after every field above has been
            // filled.
            this.DialogResult = true;
            this.Close();

            return;
        }

        /// <summary>
        /// Double-clicking a row of the main library grid behaves exactly like pressing its OK
        /// button. The mouse arguments can be passed on because MouseButtonEventArgs derives from
        /// RoutedEventArgs.
        /// </summary>
        private void InductorLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            okButton_Click(sender, e);
        }

        /// <summary>
        /// The same shortcut applies to the user grid: a double-clicked user part is copied into
        /// selectedInductor and the dialog closes.
        /// </summary>
        private void UserInductorLibraryDataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            okUserPartsButton_Click(sender, e);
        }

        /// <summary>
        /// Deletes the selected user part after a Yes/No prompt. With nothing selected, no prompt
        /// appears.
        /// </summary>
        private void deleteUserPartButton_Click(object sender, RoutedEventArgs e)
        {
            if (UserInductorLibraryDataGrid.SelectedItem == null)
            {
                return;
            }

            // The name is read before the prompt. Deletion matches on name, so every user row with
            // this part name is removed, not just the selected row.
            string partName = ((CustInductor)UserInductorLibraryDataGrid.SelectedItem).PartName;

            MessageBoxResult result = MessageBox.Show("Are you sure you would like to delete this Part?", "Confirm User Part Deletion", MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Any answer other than Yes leaves the database and grids untouched.
            if (result == MessageBoxResult.Yes)
                this.DeletePartRowFromLTCustDataBaseByPartName(partName);
        }

        /// <summary>
        /// Builds a new user part from the Add text boxes. Checks run in a fixed order: vendor,
        /// part name, core type, the eleven required numbers, the two optional maximum ratings,
        /// then the qualification flag. The first failing check returns at once, so nothing is
        /// written and no later box is read.
        /// </summary>
        private void AddPartToLibraryButton_Click(object sender, RoutedEventArgs e)
        {
            bool valuesAreValid = true;
            bool numbersAreValid = true;

            double aInductance;
            double aLToleranceAbs;
            double aDCR;
            double aDCRToleranceAbs;
            double aIsatCurrent;
            double aIsatLDecPercent;
            double aTempRiseCurrent;
            double aTempRiseTemp;
            double aLength;
            double aWidth;
            double aHeight;
            // These two are nullable because their parser returns double?, and a null value ends
            // up in the database as NULL instead of a number.
            double? aMaxOperatingVoltage;
            double? aMaxOperatingTemperature;

            string aVendor;
            string aPartName;
            string aCoreType;
            // The qualification flag is nullable for the same reason; a null is inserted as NULL.
            bool? aAECQ200Qualified;

            // Check if any entries have errors
            // for strings
            Tuple<bool, string> validVendor = CheckStringEntry(AddVendorTextBox.Text, "Vendor");
            // Vendor is checked first, so a rejected vendor stops the method before any other box
            // is read.
            if (!validVendor.Item1)
            {
                return;
            }
            // Item2 holds the value returned by the check, and that value is what gets stored,
            // rather than the raw box text.
            aVendor = validVendor.Item2;
            valuesAreValid = (valuesAreValid && validVendor.Item1);

            // The part name accepted here is the key the delete path later matches on.
            Tuple<bool, string> validPartName = CheckStringEntry(AddPartNameTextBox.Text, "PartName");
            if (!validPartName.Item1)
            {
                return;
            }
            aPartName = validPartName.Item2;
            valuesAreValid = (valuesAreValid && validPartName.Item1);

            Tuple<bool, string> validCoreType = CheckStringEntry(AddCoreTypeTextBox.Text, "CoreType");
            if (!validCoreType.Item1)
            {
                return;
            }
            aCoreType = validCoreType.Item2;
            valuesAreValid = (valuesAreValid && validCoreType.Item1);
            // then for all doubles
            string uiCultString = CultureInfo.CurrentCulture.Name;

            // The number parser receives the field label, "Inductance" here, along with the
            // culture name used for every number in this form.
            Tuple<bool, double> validInductance = CheckIfNumAndReturnMany(AddInductanceTextBox.Text, "Inductance", uiCultString);
            if (!validInductance.Item1)
            {
                return;
            }
            aInductance = validInductance.Item2;
            numbersAreValid = (numbersAreValid && validInductance.Item1);

            Tuple<bool, double> validLToleranceAbs = CheckIfNumAndReturnMany(AddLToleranceAbsTextBox.Text, "LToleranceAbs", uiCultString);
            if (!validLToleranceAbs.Item1)
            {
                return;
            }
            aLToleranceAbs = validLToleranceAbs.Item2;
            numbersAreValid = (numbersAreValid && validLToleranceAbs.Item1);

            Tuple<bool, double> validDCR = CheckIfNumAndReturnMany(AddDCRTextBox.Text, "DCR", uiCultString);
            if (!validDCR.Item1)
            {
                return;
            }
            aDCR = validDCR.Item2;
            numbersAreValid = (numbersAreValid && validDCR.Item1);

            Tuple<bool, double> validDCRToleranceAbs = CheckIfNumAndReturnMany(AddDCRToleranceAbsTextBox.Text, "DCRToleranceAbs", uiCultString);
            if (!validDCRToleranceAbs.Item1)
            {
                return;
            }
            aDCRToleranceAbs = validDCRToleranceAbs.Item2;
            numbersAreValid = (numbersAreValid && validDCRToleranceAbs.Item1);

            Tuple<bool, double> validIsatCurrent = CheckIfNumAndReturnMany(AddIsatCurrentTextBox.Text, "IsatCurrent", uiCultString);
            if (!validIsatCurrent.Item1)
            {
                return;
            }
            aIsatCurrent = validIsatCurrent.Item2;
            numbersAreValid = (numbersAreValid && validIsatCurrent.Item1);

            Tuple<bool, double> validIsatLDecPercent = CheckIfNumAndReturnMany(AddIsatLDecPercentTextBox.Text, "IsatLDecPercent", uiCultString);
            if (!validIsatLDecPercent.Item1)
            {
                return;
            }
            aIsatLDecPercent = validIsatLDecPercent.Item2;
            numbersAreValid = (numbersAreValid && validIsatLDecPercent.Item1);

            Tuple<bool, double> validTempRiseCurrent = CheckIfNumAndReturnMany(AddTempRiseCurrentTextBox.Text, "TempRiseCurrent", uiCultString);
            if (!validTempRiseCurrent.Item1)
            {
                return;
            }
            aTempRiseCurrent = validTempRiseCurrent.Item2;
            numbersAreValid = (numbersAreValid && validTempRiseCurrent.Item1);

            Tuple<bool, double> validTempRiseTemp = CheckIfNumAndReturnMany(AddTempRiseTempTextBox.Text, "TempRiseTemp", uiCultString);
            if (!validTempRiseTemp.Item1)
            {
                return;
            }
            aTempRiseTemp = validTempRiseTemp.Item2;
            numbersAreValid = (numbersAreValid && validTempRiseTemp.Item1);

            Tuple<bool, double> validLength = CheckIfNumAndReturnMany(AddLengthTextBox.Text, "Length", uiCultString);
            if (!validLength.Item1)
            {
                return;
            }
            aLength = validLength.Item2;
            numbersAreValid = (numbersAreValid && validLength.Item1);

            Tuple<bool, double> validWidth = CheckIfNumAndReturnMany(AddWidthTextBox.Text, "Width", uiCultString);
            if (!validWidth.Item1)
            {
                return;
            }
            aWidth = validWidth.Item2;
            numbersAreValid = (numbersAreValid && validWidth.Item1);

            Tuple<bool, double> validHeight = CheckIfNumAndReturnMany(AddHeightTextBox.Text, "Height", uiCultString);
            if (!validHeight.Item1)
            {
                return;
            }
            aHeight = validHeight.Item2;
            numbersAreValid = (numbersAreValid && validHeight.Item1);

            // Only the two maximum ratings use the nullable parser; the eleven numbers above must
            // yield a plain double.
            Tuple<bool, double?> validMaxOperatingVoltage = CheckIfNumAndReturnManyNullable(AddMaxOperatingVoltageTextBox.Text, "MaxOperatingVoltage", uiCultString);
            if (!validMaxOperatingVoltage.Item1)
            {
                return;
            }
            aMaxOperatingVoltage = validMaxOperatingVoltage.Item2;
            numbersAreValid = (numbersAreValid && validMaxOperatingVoltage.Item1);

            Tuple<bool, double?> validMaxOperatingTemperature = CheckIfNumAndReturnManyNullable(AddMaxOperatingTemperatureTextBox.Text, "MaxOperatingTemperature", uiCultString);
            if (!validMaxOperatingTemperature.Item1)
            {
                return;
            }
            aMaxOperatingTemperature = validMaxOperatingTemperature.Item2;
            numbersAreValid = (numbersAreValid && validMaxOperatingTemperature.Item1);

            // then for AECQ200Qualified
            Tuple<bool, bool?> validAECQ200Qualified = CheckStringEntryForBool(AddAECQ200QualifiedTextBox.Text, "AECQ200Qualified");
            if (!validAECQ200Qualified.Item1)
            {
                return;
            }
            // A null here travels to the insert, which sends it as DBNull.
            aAECQ200Qualified = validAECQ200Qualified.Item2;
            valuesAreValid = (valuesAreValid && validAECQ200Qualified.Item1);

            // Decide if SQLstatement will go ahead
            if (numbersAreValid && valuesAreValid)
            {
                // Arguments follow the helper's parameter order, in which core type comes after
                // the temperature-rise values rather than beside vendor and part name.
                UpdatePartToLTCustDataBase(aVendor, aPartName, aInductance, aLToleranceAbs, aDCR, aDCRToleranceAbs, aIsatCurrent, aIsatLDecPercent, aTempRiseCurrent, aTempRiseTemp, aCoreType, aLength, aWidth, aHeight, aMaxOperatingVoltage, aMaxOperatingTemperature, aAECQ200Qualified);
            }
            else
            {
                MessageBox.Show("New Part Not Added", "Invalid Entry", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Once all checks have passed, whatever the insert's outcome, the search boxes are
            // cleared and the grids reloaded so an old filter cannot hide a newly added part. The
            // Add boxes keep their text. The early returns above skip this step, leaving the
            // search entries as they were.
            ClearSearchEntriesButton_Click(sender, e);
        }

        /// <summary>
        /// Inserts one new row into CustInductors; no existing row is modified. On success both
        /// grids are reloaded and a confirmation appears. If the insert fails, the error is shown,
        /// followed by a "New Part Not Added" message.
        /// </summary>
        private void UpdatePartToLTCustDataBase(string vendor, string partName, double inductance, double lToleranceAbs, double dCR, double dCRToleranceAbs, double isatCurrent, double isatLDecPercent, double tempRiseCurrent, double tempRiseTemp, string coreType, double length, double width, double height, double? maxOperatingVoltage, double? maxOperatingTemperature, bool? aECQ200Qualified)
        {
            bool success = true;

            // The database file is found relative to the running assembly: with the assembly in
            // folder X, the path is X\UserLibraries\LTCustDataBase.sdf. The file must therefore
            // sit beside the program, not in the working directory.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string dataBasePath = fileInfo.DirectoryName + "\\" + @"UserLibraries\LTCustDataBase.sdf";
            SqlCeConnection con = new SqlCeConnection("datasource=" + dataBasePath);

            // If the file cannot be opened, the error is shown and the method returns before
            // building the command, with no refresh and no second message.
            try
            {
                if (con.State == System.Data.ConnectionState.Closed)
                {
                    con.Open();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Exception - New Part Not Added", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The column list and the @-names correspond one to one. All values are bound as
            // parameters, so text from the vendor, part name or core type boxes is never spliced
            // into the SQL string.
            string Sql =  "insert into CustInductors "
                         +"(Vendor, "
                         +"PartName, "
                         +"Inductance, "
                         +"LToleranceAbs, "
                         +"DCR, "
                         +"DCRToleranceAbs, "
                         +"IsatCurrent, "
                         +"IsatLDecPercent, "
                         +"TempRiseCurrent, "
                         +"TempRiseTemp, "
                         +"CoreType, "
                         +"Length, "
                         +"Width, "
                         +"Height, "
                         +"MaxOperatingVoltage, "
                         +"MaxOperatingTemperature, "
                         +"AECQ200Qualified)"
                         +"values (" 
                         +"@vendor, @partName, "
                         +"@inductance, @lToleranceAbs, @dCR, @dCRToleranceAbs, @isatCurrent, @isatLDecPercent, @tempRiseCurrent, @tempRiseTemp, "
                         +"@coreType, @length, @width, @height, @maxOperatingVoltage, @maxOperatingTemperature, @aECQ200Qualified"
                         + ")";
            try
            {
                SqlCeCommand sqlcmd = new SqlCeCommand(Sql, con);
                sqlcmd.Parameters.AddWithValue("@vendor", vendor);
                sqlcmd.Parameters.AddWithValue("@partName", partName);
                sqlcmd.Parameters.AddWithValue("@inductance", inductance);
                sqlcmd.Parameters.AddWithValue("@lToleranceAbs", lToleranceAbs);
                sqlcmd.Parameters.AddWithValue("@dCR", dCR);
                sqlcmd.Parameters.AddWithValue("@dCRToleranceAbs", dCRToleranceAbs);
                sqlcmd.Parameters.AddWithValue("@isatCurrent", isatCurrent);
                sqlcmd.Parameters.AddWithValue("@isatLDecPercent", isatLDecPercent);
                sqlcmd.Parameters.AddWithValue("@tempRiseCurrent", tempRiseCurrent);
                sqlcmd.Parameters.AddWithValue("@tempRiseTemp", tempRiseTemp);
                sqlcmd.Parameters.AddWithValue("@coreType", coreType);
                sqlcmd.Parameters.AddWithValue("@length", length);
                sqlcmd.Parameters.AddWithValue("@width", width);
                sqlcmd.Parameters.AddWithValue("@height", height);
                // A null value is sent as DBNull.Value, because ADO.NET treats a parameter whose
                // Value is null as not supplied, while DBNull.Value writes an SQL NULL.
                if (maxOperatingVoltage != null)
                    sqlcmd.Parameters.AddWithValue("@maxOperatingVoltage", maxOperatingVoltage);
                else
                    sqlcmd.Parameters.AddWithValue("@maxOperatingVoltage", DBNull.Value);
                if (maxOperatingTemperature != null)
                    sqlcmd.Parameters.AddWithValue("@maxOperatingTemperature", maxOperatingTemperature);
                else
                    sqlcmd.Parameters.AddWithValue("@maxOperatingTemperature", DBNull.Value);
                if (aECQ200Qualified != null)
                    sqlcmd.Parameters.AddWithValue("@aECQ200Qualified", aECQ200Qualified);
                else
                    sqlcmd.Parameters.AddWithValue("@aECQ200Qualified", DBNull.Value);
                // The affected-row count is not read; getting past this call without an exception
                // counts as success.
                sqlcmd.ExecuteNonQuery();
            }
            catch (SqlCeException ex)
            {
                // SqlCeException is caught ahead of the general handler so database errors get
                // their own title. In both handlers success becomes false.
                MessageBox.Show(ex.Message, "Error Exception", MessageBoxButton.OK, MessageBoxImage.Error);
                success = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Exception - New Part Not Added", MessageBoxButton.OK, MessageBoxImage.Error);
                success = false;
            }
            finally
            {
                // The connection is closed on success and failure alike. This block runs only
                // after Open succeeded, since an open failure has already returned.
                con.Close();
            }

            if (success)
            {
                // The grids are reloaded before the confirmation box, so the new part is already
                // listed when the message appears.
                RefreshLibraryDisplay();
                MessageBox.Show("New Part Added", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
                MessageBox.Show("New Part Not Added", "Invalid Entry", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Deletes every CustInductors row whose PartName equals the given name, using the same
        /// assembly-relative path as the insert. Here Open sits inside the try, so a file that
        /// cannot be opened is reported by the same two handlers as a failing DELETE.
        /// </summary>
        private void DeletePartRowFromLTCustDataBaseByPartName(string partName)
        {
            bool failed = false;

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string dataBasePath = fileInfo.DirectoryName + "\\" + @"UserLibraries\LTCustDataBase.sdf";
            SqlCeConnection con = new SqlCeConnection("datasource=" + dataBasePath);

            string Sql = "DELETE FROM CustInductors WHERE PartName=@partName";
            try
            {
                if (con.State == System.Data.ConnectionState.Closed)
                {
                    con.Open();
                }
                SqlCeCommand sqlcmd = new SqlCeCommand(Sql, con);
                sqlcmd.Parameters.AddWithValue("@partName", partName);
                // The row count is not checked, so the success path runs whether zero, one or
                // several rows matched.
                sqlcmd.ExecuteNonQuery();
            }
            catch (SqlCeException sce)
            {
                MessageBox.Show(sce.Message, "SQL Error Exception - Selected User Part Not Deleted", MessageBoxButton.OK, MessageBoxImage.Error);
                failed = true;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Exception - Selected User Part Not Deleted", MessageBoxButton.OK, MessageBoxImage.Error);
                failed = true;
            }
            finally
            {
                con.Close();
            }

            // Only a run without errors reloads the grids and confirms. On failure, the error box
            // already shown is the only feedback.
            if (!failed)
            {
                RefreshLibraryDisplay();
                MessageBox.Show("Selected User Part Deleted", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Pressing Delete in the user grid goes through the same confirmation as the delete
        /// button. KeyEventArgs derives from RoutedEventArgs, so it can be passed on. Other keys
        /// are ignored.
        /// </summary>
        private void UserPartsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
                deleteUserPartButton_Click(sender, e);
        }

        /// <summary>
        /// Empties every TextBox that is a direct visual child of the clicked button's parent, so
        /// one handler can serve any button placed in the same panel as its search box. Only the
        /// exact TextBox type matches, and children deeper than one level are not visited.
        /// </summary>
        private void SearchClearButton_Click(object sender, RoutedEventArgs e)
        {
            // The cast requires the button's Parent to be a FrameworkElement or null. A null
            // parent leaves the method doing nothing.
            FrameworkElement parent = (FrameworkElement)((Button)sender).Parent;
            DependencyObject child = null;

            if (parent != null)
            {

                // The count is read once. Clearing text adds or removes no children, so the index
                // range stays valid for the whole loop.
                int childCount = VisualTreeHelper.GetChildrenCount(parent);
                for (int i = 0; i < childCount; i++)
                {
                    child = VisualTreeHelper.GetChildrenCount(parent) == 0 ? null : VisualTreeHelper.GetChild(parent, i);
                    if (child.GetType() == typeof(TextBox))
                    {
                        TextBox child_TextBox = child as TextBox;
                        child_TextBox.Text = "";
                    }
                }
            }

        }

        /// <summary>
        /// Every edit in a search box reruns the whole search, querying both databases each time
        /// the text changes.
        /// </summary>
        private void tbSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            SearchForParts();
        }

        /// <summary>
        /// Switching to suggested parts shows the ranking columns of both grids: footprint area,
        /// loss and the DCR-area FOM column pairs. The VDCRPkPK pair is shown only when
        /// isTraditionalDCRSensing is true; otherwise it keeps its current visibility, which
        /// AllPartsRadio_Click leaves collapsed.
        /// </summary>
        private void SuggestedPartsRadio_Click(object sender, RoutedEventArgs e)
        {
            FootprintAreaDataGridTextColumn.Visibility = System.Windows.Visibility.Visible;
            CustFootprintAreaDataGridTextColumn.Visibility = System.Windows.Visibility.Visible;
            LossDataGridTextColumn.Visibility = System.Windows.Visibility.Visible;
            CustLossDataGridTextColumn.Visibility = System.Windows.Visibility.Visible;
            DCRAreaFOMDataGridTextColumn.Visibility = System.Windows.Visibility.Visible;
            CustDCRAreaFOMDataGridTextColumn.Visibility = System.Windows.Visibility.Visible;

            if (isTraditionalDCRSensing)
            {
                VDCRPkPKDataGridTextColumn.Visibility = System.Windows.Visibility.Visible;
                CustVDCRPkPkDataGridTextColumn.Visibility = System.Windows.Visibility.Visible;
            }

            // RefreshLibraryDisplay ignores the search boxes, so switching modes shows the full
            // list for the new mode even if search text is present.
            RefreshLibraryDisplay();

        }

        /// <summary>
        /// Hides all eight ranking columns, including the VDCRPkPK pair whatever the sensing mode,
        /// then reloads in all-parts mode.
        /// </summary>
        private void AllPartsRadio_Click(object sender, RoutedEventArgs e)
        {
            FootprintAreaDataGridTextColumn.Visibility = System.Windows.Visibility.Collapsed;
            CustFootprintAreaDataGridTextColumn.Visibility = System.Windows.Visibility.Collapsed;
            LossDataGridTextColumn.Visibility = System.Windows.Visibility.Collapsed;
            CustLossDataGridTextColumn.Visibility = System.Windows.Visibility.Collapsed;
            DCRAreaFOMDataGridTextColumn.Visibility = System.Windows.Visibility.Collapsed;
            CustDCRAreaFOMDataGridTextColumn.Visibility = System.Windows.Visibility.Collapsed;
            VDCRPkPKDataGridTextColumn.Visibility = System.Windows.Visibility.Collapsed;
            CustVDCRPkPkDataGridTextColumn.Visibility = System.Windows.Visibility.Collapsed;

            RefreshLibraryDisplay();

        }

        /// <summary>
        /// Clears all seventeen search boxes and then reloads explicitly, giving the unfiltered
        /// lists for the current mode.
        /// </summary>
        private void ClearSearchEntriesButton_Click(object sender, RoutedEventArgs e)
        {
            string emptyString = "";
            tbVendorSearch.Text = emptyString;
            tbPartNameSearch.Text = emptyString;
            tbInductanceSearch.Text = emptyString;
            tbLToleranceAbsSearch.Text = emptyString;
            tbDCRSearch.Text = emptyString;
            tbDCRToleranceAbsSearch.Text = emptyString;
            tbIsatCurrentSearch.Text = emptyString;
            tbIsatLDecPercentSearch.Text = emptyString;
            tbTempRiseCurrentSearch.Text = emptyString;
            tbTempRiseTempSearch.Text = emptyString;
            tbCoreTypeSearch.Text = emptyString;
            tbLengthSearch.Text = emptyString;
            tbWidthSearch.Text = emptyString;
            tbHeightSearch.Text = emptyString;
            tbMaxOperatingVoltageSearch.Text = emptyString;
            tbMaxOperatingTemperatureSearch.Text = emptyString;
            tbAECQ200QualifiedSearch.Text = emptyString;

            RefreshLibraryDisplay();
        }

        /// <summary>
        /// Reloads both grids without applying any search entry. In all-parts mode each grid gets
        /// every row as a List&lt;object&gt;. In suggested mode the rows pass through GetFinalList
        /// or GetCustFinalList and stay typed as Inductor or CustInductor lists.
        /// </summary>
        private void RefreshLibraryDisplay()
        {
            // IsChecked is a bool?, and Convert.ToBoolean maps null to false, so an indeterminate
            // AllPartsRadio counts as suggested mode.
            if (Convert.ToBoolean(AllPartsRadio.IsChecked))
            {
                // FindResource throws when the key is missing, so both view-source keys must exist
                // among the window's resources.
                CollectionViewSource inductorsLDBViewSource = ((CollectionViewSource)(FindResource("InductorsViewSource")));
                PrideDor inductorsLDBDataContext = new PrideDor();
                // ToList runs the query while the context is still alive. The grid then holds only
                // the copied list, which is why Dispose below can follow.
                List<object> allLTDataBaseInductors = new List<object>(AllLTDataBaseInductors(inductorsLDBDataContext).ToList());
                        
                inductorsLDBViewSource.Source = allLTDataBaseInductors;

                CollectionViewSource userInductorsLDBViewSource = ((CollectionViewSource)(FindResource("UserInductorsViewSource")));
                LTCustDataBaseEntities userInductorsLDBDataContext = new LTCustDataBaseEntities();
                List<object> allLTCustDataBaseInductors = new List<object>(AllOblaLioDataBaseInductors(userInductorsLDBDataContext).ToList());

                userInductorsLDBViewSource.Source = allLTCustDataBaseInductors;

                // Both contexts are disposed only after both sources have been assigned; a new
                // pair is created on every reload.
                inductorsLDBDataContext.Dispose();
                userInductorsLDBDataContext.Dispose();

            }
            else
            {
                CollectionViewSource inductorsLDBViewSource = ((CollectionViewSource)(FindResource("InductorsViewSource")));
                PrideDor inductorsLDBDataContext = new PrideDor();
                // Suggested mode keeps qualified parts only and orders them by DCR, then footprint
                // area, as described on GetFinalList.
                List<Inductor> allSuggestedLTDataBaseInductors = GetFinalList(AllSuggestedLTDataBaseInductors(inductorsLDBDataContext).ToList());
                inductorsLDBViewSource.Source = allSuggestedLTDataBaseInductors;

                CollectionViewSource userInductorsLDBViewSource = ((CollectionViewSource)(FindResource("UserInductorsViewSource")));
                LTCustDataBaseEntities userInductorsLDBDataContext = new LTCustDataBaseEntities();
                List<CustInductor> allSuggestedLTCustDataBaseInductors = GetCustFinalList(AllSuggestedOblaLioDataBaseInductors(userInductorsLDBDataContext).ToList());
                userInductorsLDBViewSource.Source = allSuggestedLTCustDataBaseInductors;

                inductorsLDBDataContext.Dispose();
                userInductorsLDBDataContext.Dispose();
            }

         }

        /// <summary>
        /// Applies the current search entries to both grids. When every entry is empty, it defers
        /// to RefreshLibraryDisplay. Otherwise it uses FindPart and FindUserPart in all-parts mode,
        /// or FindSuggestedPart and FindSuggestedUserPart followed by GetFinalList and
        /// GetCustFinalList in suggested mode.
        /// </summary>
        public void SearchForParts()
        {
            if (AllSearchEntriesAreEmpty())
            {
                RefreshLibraryDisplay();
                return;
            }
            // Any exception during querying is shown with e.ToString(), which includes the
            // exception type and stack trace. Grids not yet reassigned keep their earlier sources.
            try
            {
                if (Convert.ToBoolean(AllPartsRadio.IsChecked))
                {
                    CollectionViewSource inductorsLDBViewSource = ((CollectionViewSource)(FindResource("InductorsViewSource")));
                    PrideDor inductorsLDBDataContext = new PrideDor();
                    // Here the main grid gets a list typed by FindPart's results, unlike the
                    // List<object> that RefreshLibraryDisplay uses in this mode.
                    inductorsLDBViewSource.Source = FindPart(inductorsLDBDataContext).ToList();

                    CollectionViewSource userInductorsLDBViewSource = ((CollectionViewSource)(FindResource("UserInductorsViewSource")));
                    LTCustDataBaseEntities userInductorsLDBDataContext = new LTCustDataBaseEntities();
                    userInductorsLDBViewSource.Source = FindUserPart(userInductorsLDBDataContext).ToList();

                    inductorsLDBDataContext.Dispose();
                    userInductorsLDBDataContext.Dispose();

                }
                else
                {
                    CollectionViewSource inductorsLDBViewSource = ((CollectionViewSource)(FindResource("InductorsViewSource")));
                    PrideDor inductorsLDBDataContext = new PrideDor();
                    
                    // In suggested mode, search results get the same qualification filter and
                    // DCR-then-area ordering as the unfiltered suggested view.
                    List<Inductor> foundSuggestedParts = GetFinalList(FindSuggestedPart(inductorsLDBDataContext).ToList());
                    inductorsLDBViewSource.Source = foundSuggestedParts;

                    CollectionViewSource userInductorsLDBViewSource = ((CollectionViewSource)(FindResource("UserInductorsViewSource")));
                    LTCustDataBaseEntities userInductorsLDBDataContext = new LTCustDataBaseEntities();
                    List<CustInductor> foundSuggestedUserParts = GetCustFinalList(FindSuggestedUserPart(userInductorsLDBDataContext).ToList());
                    userInductorsLDBViewSource.Source = foundSuggestedUserParts;

                    inductorsLDBDataContext.Dispose();
                    userInductorsLDBDataContext.Dispose();

                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }

        }

        /// <summary>
        /// Keeps only the qualified parts, then sorts them ascending by DCR and breaks ties by
        /// FootprintArea. For example, parts with (DCR, area) of (5, 20), (3, 30) and (3, 10) come
        /// out in the order (3, 10), (3, 30), (5, 20).
        /// </summary>
        private List<Inductor> GetFinalList(List<Inductor> incomingList)
        {
            // Filtering happens before sorting, so only qualified parts are ordered.
            List<Inductor> temp = GetQualifiedList(incomingList);
            List<Inductor> outgoingList = new List<Inductor>();
            // OrderBy and ThenBy are stable, so parts equal in both DCR and FootprintArea keep the
            // order GetQualifiedList gave them. The empty list created on the previous line is
            // replaced here.
            outgoingList = temp.OrderBy(s => s.DCR).ThenBy(s => s.FootprintArea).ToList();
            return outgoingList;
        }

    }
}
