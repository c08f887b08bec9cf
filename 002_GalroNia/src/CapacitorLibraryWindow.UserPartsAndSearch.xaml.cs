/*
 * Manages the user part library and the search grids of the capacitor library window. It adds a
 * validated part to the custom SQL Server Compact file, deletes user parts by part name, clears
 * search boxes, and refreshes or filters the two grids. Add and delete each open their own
 * connection to UserLibraries\LTCustDataBase.sdf beside the executing assembly, and on success
 * call RefreshLibraryDisplay so the user grid shows the change. RefreshLibraryDisplay and
 * SearchForParts both branch on AllPartsRadio: they either bind all parts as loaded or pass
 * suggested parts through sorting by ESR, length and width. The two radio handlers share the
 * originalStyle field to swap the ESR column style and restore it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using static GalroNia.CommonFunctionsStaticClass;

namespace GalroNia
{
    public partial class CapacitorLibraryWindow : Window
    {
        /// <summary>
        /// Reads the add-part text boxes in a fixed order: four strings, then eleven numbers, then
        /// the AEC-Q flag. Each check returns at once on failure. The first invalid field therefore
        /// stops the add, no later field is checked, and the search entries are not cleared.
        /// </summary>
        private void AddPartToLibraryButton_Click(object sender, RoutedEventArgs e)
        {
            bool stringsValid = true;
            bool numbersValid = true;
            double capacitance, capacitanceAtHalfRatedVoltage, capacitanceAtFullRatedVoltage, esr, esl, rippleCurrentRating, voltageRating, length, width, height, diameter;
            string vendor, partName, type, caseSize;
            bool? aecqQualified;

            // The check gives back a pass flag and the value to use; Item2 is what gets stored,
            // not the raw box text.
            Tuple<bool, string> vendorEntry = CheckStringEntry(AddVendorTextBox.Text, "Vendor");
            if (!vendorEntry.Item1) return;
            vendor = vendorEntry.Item2;
            stringsValid = stringsValid && vendorEntry.Item1;

            Tuple<bool, string> partNameEntry = CheckStringEntry(AddPartNameTextBox.Text, "PartName");
            if (!partNameEntry.Item1) return;
            partName = partNameEntry.Item2;
            stringsValid = stringsValid && partNameEntry.Item1;

            Tuple<bool, string> typeEntry = CheckStringEntry(AddCapTypeTextBox.Text, "Type");
            if (!typeEntry.Item1) return;
            type = typeEntry.Item2;
            stringsValid = stringsValid && typeEntry.Item1;

            Tuple<bool, string> caseSizeEntry = CheckStringEntry(AddCaseSizeTextBox.Text, "CaseSize");
            if (!caseSizeEntry.Item1) return;
            caseSize = caseSizeEntry.Item2;
            stringsValid = stringsValid && caseSizeEntry.Item1;

            // The current culture's name is read once and handed to every numeric check below.
            string cultureName = CultureInfo.CurrentCulture.Name;

            Tuple<bool, double> capacitanceEntry = CheckIfNumAndReturnMany(AddCapacitanceTextBox.Text, "Capacitance", cultureName);
            if (!capacitanceEntry.Item1) return;
            capacitance = capacitanceEntry.Item2;
            numbersValid = numbersValid && capacitanceEntry.Item1;

            Tuple<bool, double> halfVoltageEntry = CheckIfNumAndReturnMany(AddCapacitanceAtHalfRatedVoltageTextBox.Text, "CapacitanceAtHalfRatedVoltage", cultureName);
            if (!halfVoltageEntry.Item1) return;
            capacitanceAtHalfRatedVoltage = halfVoltageEntry.Item2;
            numbersValid = numbersValid && halfVoltageEntry.Item1;

            Tuple<bool, double> fullVoltageEntry = CheckIfNumAndReturnMany(AddCapacitanceAtFullRatedVoltageTextBox.Text, "CapacitanceAtFullRatedVoltage", cultureName);
            if (!fullVoltageEntry.Item1) return;
            capacitanceAtFullRatedVoltage = fullVoltageEntry.Item2;
            numbersValid = numbersValid && fullVoltageEntry.Item1;

            Tuple<bool, double> esrEntry = CheckIfNumAndReturnMany(AddESRTextBox.Text, "ESR", cultureName);
            if (!esrEntry.Item1) return;
            esr = esrEntry.Item2;
            numbersValid = numbersValid && esrEntry.Item1;

            Tuple<bool, double> eslEntry = CheckIfNumAndReturnMany(AddESLTextBox.Text, "ESL", cultureName);
            if (!eslEntry.Item1) return;
            esl = eslEntry.Item2;
            numbersValid = numbersValid && eslEntry.Item1;

            Tuple<bool, double> rippleEntry = CheckIfNumAndReturnMany(AddIrmsMaxTextBox.Text, "RippleCurrentRating", cultureName);
            if (!rippleEntry.Item1) return;
            rippleCurrentRating = rippleEntry.Item2;
            numbersValid = numbersValid && rippleEntry.Item1;

            Tuple<bool, double> voltageEntry = CheckIfNumAndReturnMany(AddVoltageRatingTextBox.Text, "VoltageRating", cultureName);
            if (!voltageEntry.Item1) return;
            voltageRating = voltageEntry.Item2;
            numbersValid = numbersValid && voltageEntry.Item1;

            Tuple<bool, double> lengthEntry = CheckIfNumAndReturnMany(AddLengthTextBox.Text, "Length", cultureName);
            if (!lengthEntry.Item1) return;
            length = lengthEntry.Item2;
            numbersValid = numbersValid && lengthEntry.Item1;

            Tuple<bool, double> widthEntry = CheckIfNumAndReturnMany(AddWidthTextBox.Text, "Width", cultureName);
            if (!widthEntry.Item1) return;
            width = widthEntry.Item2;
            numbersValid = numbersValid && widthEntry.Item1;

            Tuple<bool, double> heightEntry = CheckIfNumAndReturnMany(AddHeightTextBox.Text, "Height", cultureName);
            if (!heightEntry.Item1) return;
            height = heightEntry.Item2;
            numbersValid = numbersValid && heightEntry.Item1;

            Tuple<bool, double> diameterEntry = CheckIfNumAndReturnMany(AddDiameterTextBox.Text, "Diameter", cultureName);
            if (!diameterEntry.Item1) return;
            diameter = diameterEntry.Item2;
            numbersValid = numbersValid && diameterEntry.Item1;

            // The flag comes back as a nullable bool; a null value with a passing check is carried
            // into the insert, where it becomes a database NULL.
            Tuple<bool, bool?> aecqEntry = CheckStringEntryForBool(AddAECQQualifiedTextBox.Text, "AECQQualified");
            if (!aecqEntry.Item1) return;
            aecqQualified = aecqEntry.Item2;
            stringsValid = stringsValid && aecqEntry.Item1;

            if (numbersValid && stringsValid)
            {
                // The argument order differs from the reading order above: part name comes before
                // vendor, and type moves to just before the AEC-Q flag, matching the parameter
                // list of UpdatePartToSolteZo.
                UpdatePartToSolteZo(partName, vendor, caseSize, capacitance, capacitanceAtHalfRatedVoltage, capacitanceAtFullRatedVoltage, esr, esl, rippleCurrentRating, voltageRating, length, width, height, diameter, type, aecqQualified);
            }
            else
            {
                MessageBox.Show("New Part Not Added", "Invalid Entry", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // This runs after the insert attempt whether it succeeded or not. It empties all
            // sixteen search boxes and refreshes both grids, so the user grid is reloaded even
            // after a failed insert.
            ClearSearchEntriesButton_Click(sender, e);
        }

        /// <summary>
        /// Inserts one row into the CustCapacitor table through a parameterized command, so entry
        /// text is bound as values rather than spliced into the SQL. Results reach the user only
        /// through message boxes; the caller gets no return value.
        /// </summary>
        private void UpdatePartToSolteZo(string partName, string vendor, string caseSize, double capacitance, double capacitanceAtHalfRatedVoltage, double capacitanceAtFullRatedVoltage, double eSR, double eSL, double rippleCurrentRating, double voltageRating, double length, double width, double height, double diameter, string type, bool? aECQQualified)
        {
            bool success = true;
            // The database file is found relative to the folder of the executing assembly, not the
            // working directory, so it is always <assembly
            // folder>\UserLibraries\LTCustDataBase.sdf.
            string dataBasePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName + "\\UserLibraries\\LTCustDataBase.sdf";
            SqlCeConnection connection = new SqlCeConnection("datasource=" + dataBasePath);
            // A newly built connection is always Closed, so this open always runs; a failure to
            // open is reported and the add is abandoned.
            try
            {
                if (connection.State == ConnectionState.Closed)
                {
                    connection.Open();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error Exception - New Part Not Added", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SqlCeCommand command;
            // The values list maps to the column list by position, and each @name is then bound by
            // name from the Parameters collection filled below.
            string insertQuery = "insert into CustCapacitor (PartName, Vendor, CaseSize, Capacitance, CapacitanceAtHalfRatedVoltage, CapacitanceAtFullRatedVoltage, ESR, ESL, RippleCurrentRating, VoltageRating, Length, Width, Height, Diameter, Type, AECQQualified)values (@partName, @vendor, @caseSize, @capacitance, @capacitanceAtHalfRatedVoltage, @capacitanceAtFullRatedVoltage, @eSR, @eSL, @rippleCurrentRating, @voltageRating, @length, @width, @height, @diameter, @type, @aECQQualified)";
            try
            {
                command = new SqlCeCommand(insertQuery, connection);
                command.Parameters.AddWithValue("@partName", partName);
                command.Parameters.AddWithValue("@vendor", vendor);
                command.Parameters.AddWithValue("@caseSize", caseSize);
                command.Parameters.AddWithValue("@capacitance", capacitance);
                command.Parameters.AddWithValue("@capacitanceAtHalfRatedVoltage", capacitanceAtHalfRatedVoltage);
                command.Parameters.AddWithValue("@capacitanceAtFullRatedVoltage", capacitanceAtFullRatedVoltage);
                command.Parameters.AddWithValue("@eSR", eSR);
                command.Parameters.AddWithValue("@eSL", eSL);
                command.Parameters.AddWithValue("@rippleCurrentRating", rippleCurrentRating);
                command.Parameters.AddWithValue("@voltageRating", voltageRating);
                command.Parameters.AddWithValue("@length", length);
                command.Parameters.AddWithValue("@width", width);
                command.Parameters.AddWithValue("@height", height);
                command.Parameters.AddWithValue("@diameter", diameter);
                command.Parameters.AddWithValue("@type", type);
                // A nullable bool with no value would box to null, which ADO.NET treats as an
                // unset parameter, so DBNull.Value is passed to store SQL NULL.
                if (aECQQualified.HasValue)
                {
                    command.Parameters.AddWithValue("@aECQQualified", aECQQualified);
                }
                else
                {
                    command.Parameters.AddWithValue("@aECQQualified", DBNull.Value);
                }
                command.ExecuteNonQuery();
            }
            catch (SqlCeException sqlException)
            {
                MessageBox.Show(sqlException.Message, "Error Exception - Duplicate Part Name", MessageBoxButton.OK, MessageBoxImage.Error);
                success = false;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error Exception - New Part Not Added", MessageBoxButton.OK, MessageBoxImage.Error);
                success = false;
            }
            finally
            {
                // Closes the connection whether the insert succeeded or threw; the open-failure
                // path above has already returned before this try.
                connection.Close();
            }

            // The grids are refreshed before the success box opens, so the new row is already
            // listed while the message shows.
            if (success)
            {
                RefreshLibraryDisplay();
                MessageBox.Show("New Part Added", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show("New Part Not Added", "Invalid Entry", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Deletes every CustCapacitor row whose PartName equals the given name. Unlike the insert,
        /// the connection is opened inside the try, so a failure to open is caught by the general
        /// handler. A name that matches no row deletes nothing, raises no exception and still
        /// reports success.
        /// </summary>
        private void DeletePartRowFromSolteZoByPartName(string partName)
        {
            bool failed = false;
            string dataBasePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName + "\\UserLibraries\\LTCustDataBase.sdf";
            SqlCeConnection connection = new SqlCeConnection("datasource=" + dataBasePath);
            SqlCeCommand command;
            string deleteQuery = "DELETE FROM CustCapacitor WHERE PartName=@partName";
            try
            {
                if (connection.State == ConnectionState.Closed)
                {
                    connection.Open();
                }
                command = new SqlCeCommand(deleteQuery, connection);
                command.Parameters.AddWithValue("@partName", partName);
                command.ExecuteNonQuery();
            }
            catch (SqlCeException sqlException)
            {
                MessageBox.Show(sqlException.Message, "SQL Error Exception - Selected User Part Not Deleted", MessageBoxButton.OK, MessageBoxImage.Error);
                failed = true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error Exception - Selected User Part Not Deleted", MessageBoxButton.OK, MessageBoxImage.Error);
                failed = true;
            }
            finally
            {
                connection.Close();
            }

            // On failure the grids are left as they were, and only the exception message has been
            // shown.
            if (!failed)
            {
                RefreshLibraryDisplay();
                MessageBox.Show("Selected User Part Deleted", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Only the Delete key is handled; it forwards to the delete button handler with the key
        /// event args, which are RoutedEventArgs. Other keys are ignored and e.Handled is not set.
        /// </summary>
        private void UserPartsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                deleteUserPartButton_Click(sender, e);
            }
        }

        /// <summary>
        /// Clears the TextBoxes among the direct visual children of the clicked button's parent, so
        /// the same handler can serve buttons placed in different containers.
        /// </summary>
        private void SearchClearButton_Click(object sender, RoutedEventArgs e)
        {
            FrameworkElement parent = (FrameworkElement)((Button)sender).Parent;
            if (parent != null)
            {
                int childCount = VisualTreeHelper.GetChildrenCount(parent);
                for (int index = 0; index < childCount; index++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(parent, index);
                    // The exact-type test skips subclasses of TextBox, and the loop never looks
                    // below direct children, so a box wrapped in a Border is left alone.
                    if (child.GetType() == typeof(TextBox))
                    {
                        TextBox textBox = child as TextBox;
                        textBox.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every text change, so each keystroke reruns the whole search with fresh database
        /// contexts.
        /// </summary>
        private void tbSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            SearchForParts();
        }

        /// <summary>
        /// Puts the grids into suggested mode. The footprint-area columns appear, both ESR columns
        /// get a highlight style, and the grids reload through the suggested branch of
        /// RefreshLibraryDisplay.
        /// </summary>
        private void SuggestedPartsRadio_Click(object sender, RoutedEventArgs e)
        {
            FootprintAreaDataGridTextColumn.Visibility = Visibility.Visible;
            CustFootprintAreaDataGridTextColumn.Visibility = Visibility.Visible;
            // The current ESR style is saved in originalStyle before being replaced;
            // AllPartsRadio_Click puts this saved style back on both ESR columns.
            originalStyle = ESRDataGridTextColumn.ElementStyle;
            // One style instance is built per click and shared by both ESR columns; its setters
            // give each ESR cell the brush parsed from the hex string as background and black
            // text.
            Style highlightStyle = new Style(typeof(TextBlock));
            SolidColorBrush highlightBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFFA3"));
            highlightStyle.Setters.Add(new Setter(TextBlock.BackgroundProperty, highlightBrush));
            highlightStyle.Setters.Add(new Setter(TextBlock.ForegroundProperty, Brushes.Black));
            ESRDataGridTextColumn.ElementStyle = highlightStyle;
            UserESRDataGridTextColumn.ElementStyle = highlightStyle;
            RefreshLibraryDisplay();
        }

        /// <summary>
        /// Reverses SuggestedPartsRadio_Click. It hides the footprint-area columns, restores the
        /// saved ESR style and reloads through the all-parts branch.
        /// </summary>
        private void AllPartsRadio_Click(object sender, RoutedEventArgs e)
        {
            FootprintAreaDataGridTextColumn.Visibility = Visibility.Hidden;
            CustFootprintAreaDataGridTextColumn.Visibility = Visibility.Hidden;
            ESRDataGridTextColumn.ElementStyle = originalStyle;
            UserESRDataGridTextColumn.ElementStyle = originalStyle;
            RefreshLibraryDisplay();
        }

        private void ClearSearchEntriesButton_Click(object sender, RoutedEventArgs e)
        {
            // Empties all sixteen search boxes, then refreshes explicitly so both grids show the
            // unfiltered lists for the current radio mode.
            string empty = "";
            tbVendorSearch.Text = empty;
            tbPartNameSearch.Text = empty;
            tbCapacitanceSearch.Text = empty;
            tbCapacitanceAtHalfRatedVoltageSearch.Text = empty;
            tbCapacitanceAtFullRatedVoltageSearch.Text = empty;
            tbESRSearch.Text = empty;
            tbESLSearch.Text = empty;
            tbRippleCurrentRatingSearch.Text = empty;
            tbVoltageRatingSearch.Text = empty;
            tbTypeSearch.Text = empty;
            tbCaseSizeSearch.Text = empty;
            tbLengthSearch.Text = empty;
            tbWidthSearch.Text = empty;
            tbHeightSearch.Text = empty;
            tbDiameterSearch.Text = empty;
            tbAECQQualifiedSearch.Text = empty;
            RefreshLibraryDisplay();
        }

        /// <summary>
        /// Rebinds both grids from fresh contexts: PrideDor feeds CapacitorsViewSource and
        /// SolteZoEntities feeds UserCapacitorsViewSource. Results are made into lists with ToList
        /// before the contexts are disposed, so the view sources hold in-memory objects.
        /// </summary>
        private void RefreshLibraryDisplay()
        {
            CollectionViewSource capacitorsViewSource;
            PrideDor dataBase;
            CollectionViewSource userCapacitorsViewSource;
            SolteZoEntities custDataBase;
            // Convert.ToBoolean on a nullable bool gives false for null, so the suggested branch
            // runs whenever AllPartsRadio is not checked, including when IsChecked is null.
            if (Convert.ToBoolean(AllPartsRadio.IsChecked))
            {
                capacitorsViewSource = (CollectionViewSource)FindResource("CapacitorsViewSource");
                dataBase = new PrideDor();
                // In all-parts mode the rows are wrapped as List<object> in the order the query
                // returns them, with no sorting.
                List<object> parts = new List<object>(AllMelveToCapacitors(dataBase).ToList());
                capacitorsViewSource.Source = parts;
                userCapacitorsViewSource = (CollectionViewSource)FindResource("UserCapacitorsViewSource");
                custDataBase = new SolteZoEntities();
                List<object> userParts = new List<object>(AllSolteZoCapacitors(custDataBase).ToList());
                userCapacitorsViewSource.Source = userParts;
                dataBase.Dispose();
                custDataBase.Dispose();
            }
            else
            {
                capacitorsViewSource = (CollectionViewSource)FindResource("CapacitorsViewSource");
                dataBase = new PrideDor();
                // In suggested mode both lists are sorted before binding: library parts by
                // GetFinalList and user parts by GetCustFinalList.
                List<Capacitor> parts = GetFinalList(AllSuggestedMelveToCapacitors(dataBase).ToList());
                capacitorsViewSource.Source = parts;
                userCapacitorsViewSource = (CollectionViewSource)FindResource("UserCapacitorsViewSource");
                custDataBase = new SolteZoEntities();
                List<CustCapacitor> userParts = GetCustFinalList(AllSuggestedSolteZoCapacitors(custDataBase).ToList());
                userCapacitorsViewSource.Source = userParts;
                dataBase.Dispose();
                custDataBase.Dispose();
            }
        }

        /// <summary>
        /// Public entry point for the search boxes. When every entry is empty it simply reloads the
        /// full lists. Otherwise it binds the Find query results, using the same two modes as
        /// RefreshLibraryDisplay.
        /// </summary>
        public void SearchForParts()
        {
            if (AllSearchEntriesAreEmpty())
            {
                RefreshLibraryDisplay();
            }
            else
            {
                try
                {
                    CollectionViewSource capacitorsViewSource;
                    PrideDor dataBase;
                    CollectionViewSource userCapacitorsViewSource;
                    SolteZoEntities custDataBase;
                    if (Convert.ToBoolean(AllPartsRadio.IsChecked))
                    {
                        capacitorsViewSource = (CollectionViewSource)FindResource("CapacitorsViewSource");
                        dataBase = new PrideDor();
                        capacitorsViewSource.Source = FindPart(dataBase).ToList();
                        userCapacitorsViewSource = (CollectionViewSource)FindResource("UserCapacitorsViewSource");
                        custDataBase = new SolteZoEntities();
                        userCapacitorsViewSource.Source = FindUserPart(custDataBase).ToList();
                        dataBase.Dispose();
                        custDataBase.Dispose();
                    }
                    else
                    {
                        capacitorsViewSource = (CollectionViewSource)FindResource("CapacitorsViewSource");
                        dataBase = new PrideDor();
                        List<Capacitor> parts = GetFinalList(FindSuggestedPart(dataBase).ToList());
                        capacitorsViewSource.Source = parts;
                        userCapacitorsViewSource = (CollectionViewSource)FindResource("UserCapacitorsViewSource");
                        custDataBase = new SolteZoEntities();
                        List<CustCapacitor> userParts = GetCustFinalList(FindSuggestedUserPart(custDataBase).ToList());
                        userCapacitorsViewSource.Source = userParts;
                        dataBase.Dispose();
                        custDataBase.Dispose();
                    }
                }
                catch (Exception exception)
                {
                    // Any exception is shown with its full ToString text; a grid whose Source was
                    // not reassigned before the throw keeps its previous rows.
                    MessageBox.Show(exception.ToString());
                }
            }
        }

        /// <summary>
        /// Sorts suggested library parts by ESR, then length, then width, all ascending. The key
        /// selectors are cached in the esrOrder, lengthOrder and widthOrder fields, built on first
        /// use and reused afterwards. Example: two parts with equal ESR and lengths 3.2 and 2.0
        /// come out with the 2.0 part first; if ESR and length both tie, width decides. Null keys
        /// sort before any value, and full ties keep input order because OrderBy is stable.
        /// </summary>
        private List<Capacitor> GetFinalList(List<Capacitor> incomingList)
        {
            List<Capacitor> qualifiedList = GetQualifiedList(incomingList);
            if (esrOrder == null) esrOrder = new Func<Capacitor, double?>(PartEsr);
            IOrderedEnumerable<Capacitor> ordered = qualifiedList.OrderBy(esrOrder);
            if (lengthOrder == null) lengthOrder = new Func<Capacitor, double?>(PartLength);
            IOrderedEnumerable<Capacitor> thenOrdered = ordered.ThenBy(lengthOrder);
            if (widthOrder == null) widthOrder = new Func<Capacitor, double?>(PartWidth);
            List<Capacitor> finalList = thenOrdered.ThenBy(widthOrder).ToList();
            return finalList;
        }

        /// <summary>
        /// Copies every part into a new list in the same order; nothing is filtered out, so the
        /// result has the same count as the input.
        /// </summary>
        private List<Capacitor> GetQualifiedList(List<Capacitor> incomingList)
        {
            List<Capacitor> qualifiedList = new List<Capacitor>();
            for (int index = 0; index < incomingList.Count(); index++)
            {
                Capacitor part = incomingList[index];
                qualifiedList.Add(part);
            }
            return qualifiedList;
        }

        /// <summary>
        /// Loads the whole Capacitors set into memory with ToList, then AsQueryable makes the Where
        /// below run as LINQ to Objects over that list rather than as a database query.
        /// </summary>
        public IQueryable<Capacitor> AllMelveToCapacitors(PrideDor prideDor)
        {
            List<Capacitor> allParts = prideDor.Capacitors.ToList();
            IQueryable<Capacitor> query = allParts.AsQueryable();
            // A part passes when its Capacitance is at least 0 and, if showAECQOnly is true, its
            // AECQQualified is true; when showAECQOnly is false the AEC-Q test is dropped.
            // Example: with showAECQOnly true, a part with capacitance 10 whose AECQQualified is
            // not true is left out.
            return query.Where(part => part.Capacitance >= 0
                && ((showAECQOnly == true && part.AECQQualified == true) || showAECQOnly == false));
        }
    }
}
