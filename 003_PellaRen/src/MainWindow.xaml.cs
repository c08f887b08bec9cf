/*
 * Runs the main window of a WPF editor that holds a plan as a set of system tabs, and writes that
 * plan to .ltp3 text files or to an auto-save setting. The constructor runs a fixed sequence. It
 * registers the property panels' routed events, builds the UI, lays out the debug pane, deletes
 * the old debug log, creates the first tab and copies its background into the picker. It then
 * opens either the recovered auto-save or a start-up file, never both. Click_Save decides whether
 * a file dialog is needed and hands the path to Save. Save builds one text block from a version
 * line, optional metadata and per-tab header lines plus each tab's element text. The static mode,
 * debugMode, debugSV and saveIsCurrent are shared by every window instance.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Drawing.Printing;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections.Generic;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    [Serializable()]
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Every assignment, including one that sets the same value again, is passed to debugWrite,
        /// so mode changes appear in the debug log when logging is on.
        /// </summary>
        public static Mode mode
        {
            get { return _mode; }
            set { _mode = value; debugWrite("Mode: " + value.ToString() + "\r\n"); }
        }
        /// <summary>
        /// Static backing field, so all tabs and windows see one current mode.
        /// </summary>
        private static Mode _mode;

        /// <summary>
        /// Read by debugWrite and UpdateDebugMode. While false, debugWrite does nothing and the log
        /// pane is collapsed.
        /// </summary>
        public static bool debugMode = false;
        /// <summary>
        /// One static log pane shared by every window. After each logged write its Content is
        /// replaced with the whole text of debug.txt.
        /// </summary>
        public static ScrollViewer debugSV = new ScrollViewer();
        /// <summary>
        /// True while the open plan matches its file; every undoable change clears it.
        /// </summary>
        public static bool saveIsCurrent = true;
        /// <summary>
        /// Empty means the plan has no file yet. Click_Save shows a dialog whenever this does not
        /// name an existing file, and Save builds the window title from it.
        /// </summary>
        public string filePath = "";
        /// <summary>
        /// Base window title. Save appends " - [name.ltp3]" to it once a file path is known.
        /// </summary>
        public string windowTitle = "PrineVo III V1.0.0";
        /// <summary>
        /// Written as the &lt;Vers&gt; line of every .ltp3 file. The part before the space is the file
        /// format, which CheckVersion compares.
        /// </summary>
        public string version = "V3.0 1.0.0";
        /// <summary>
        /// PrineVo II versions whose .ltp2 files are not imported, as they follow "&lt;Version   " on
        /// the file's second line, ";" included.
        /// </summary>
        public List<string> incompatibleLTP2Versions = new List<string> { "V2.0 1.3.0 INCOMPATIBLE TEST;" };

        /// <summary>
        /// Appends s to debug.txt in the application base directory and then reloads the entire
        /// file into debugSV. A "Mode: Move\r\n" entry is skipped when the pane already ends with
        /// that same text, so repeated Move mode sets do not flood the log. Nothing happens while
        /// debugMode is false or when the base directory does not exist.
        /// </summary>
        public static void debugWrite(string s)
        {
            if (debugMode)
            {
                // Cleared only by the Move-repeat check below. Every other message is written.
                bool debugCreate = true;

                // The empty branch keeps debugCreate true when the pane is still empty or the
                // message is anything but the Move line. Otherwise the last 12 characters of the
                // pane are compared, since "Mode: Move\r\n" is 10 visible characters plus CR and
                // LF, for 12 in all.
                if (debugSV.Content == null || s != "Mode: Move\r\n") { }
                else if (debugSV.Content.ToString().Remove(0, debugSV.Content.ToString().Length-12) == "Mode: Move\r\n")
                    debugCreate = false;

                if (debugCreate)
                {
                    string workingDirectory = "";
                    // With no usable base directory, workingDirectory stays "" and the whole write
                    // and reload are skipped.
                    if (Directory.Exists(AppDomain.CurrentDomain.BaseDirectory))
                    {
                        workingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    }

                    // debug logging
                    if (workingDirectory != "")
                    {
                        // Makes sure debug.txt exists before it is opened for appending.
                        if (!File.Exists(workingDirectory + "\\debug.txt"))
                        {
                            // Create a file to write to.
                            StreamWriter sw = File.CreateText(workingDirectory + "\\debug.txt");
                            sw.Close();
                        }

                        // File.OpenWrite does not truncate an existing file, so the stream is
                        // positioned at its end below. Without that, new text would overwrite the
                        // start of the log.
                        using (FileStream fs = File.OpenWrite(workingDirectory + "\\debug.txt"))
                        {
                            // Encoding.GetBytes never emits the byte-order mark, so no mark
                            // appears in the middle of the log between entries.
                            Byte[] title = new UTF8Encoding(true).GetBytes(s);
                            // Moves to the end so each message is appended after the earlier ones.
                            fs.Position = fs.Length;
                            fs.Write(title, 0, title.Length);
                        }

                        // Open the stream and read it back.
                        using (FileStream fs = File.OpenRead(workingDirectory + "\\debug.txt"))
                        {
                            // The pane is rebuilt from the full file on every call, so each write
                            // costs time in proportion to the whole log size.
                            debugSV.Content = "";
                            // The buffer is sized to the whole file, so the first Read normally
                            // fills it. The next Read returns 0, which ends the loop.
                            byte[] b = new byte[(int)fs.Length];
                            UTF8Encoding temp = new UTF8Encoding(true);
                            while (fs.Read(b, 0, b.Length) > 0)
                            {
                                debugSV.Content += temp.GetString(b);
                            }
                            // Keeps the newest entry in view.
                            debugSV.ScrollToBottom();
                        }
                    }
                }
            }
        }

        #region MainFrame

        /// <summary>
        /// The order matters. Handlers go in first, InitializeComponent creates the named controls,
        /// and only then can UpdateDebugMode, Click_NewTab and the colour picker code use them.
        /// </summary>
        public MainWindow()
        {
            // Registered on the window so that it catches these routed events when they are raised
            // from any tab's property panel. Debug-mode changes relayout the pane, and
            // default-colour changes copy the pickers into the settings.
            AddHandler (PropertyStackPanel.DebugMode_Event, new RoutedEventHandler (UpdateDebugMode));
            AddHandler(PropertyStackPanel.SetDefaultColors_Event, new RoutedEventHandler(SetDefaultColors));

            this.Title = windowTitle;
            InitializeComponent();
            // Runs before any tab exists. Click_NewTab calls SelectMode again for the new tab.
            SelectMode();

            // Clicking on LineComment, Text, etc will override the Debug/OBDERENProductSearch button colors.  By setting up the variable here the 
            // colors can be changed to their correct values later   
            UpdateDebugMode(new object(), new RoutedEventArgs());

            // Erase debug log on fresh run
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\debug.txt"))
                File.Delete(AppDomain.CurrentDomain.BaseDirectory + "\\debug.txt");

            // Enable recovery of the last auto saved file if there is one
            if (PellaRen.Properties.Settings.Default.AutoSave != "")
            {
                // A stored auto-save only enables the menu entry; the RecoverCrashData check below decides
                // whether to prompt.
                RecoverAutoSaveHeader.IsEnabled = true;
            }

            // Set default mouse cursor for main window
            Cursor = Cursors.Arrow;
            // Needs to process before setting correct colors will work
            Click_NewTab(new object(), new RoutedEventArgs());

            // Copies the first tab's canvas background into the window's background picker, so the
            // picker starts with the colour actually shown. This happens only when the background
            // is a SolidColorBrush.
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;

            if (systemTab != null)
            {
                SolidColorBrush systemBackground = systemTab.systemCanvasScrollViewer.Background as SolidColorBrush;

                if (systemBackground != null)
                {
                    this.BackgroundColorPicker.SelectedColor = systemBackground.Color;
                    this.BackgroundColorPicker.Background = systemTab.systemCanvasScrollViewer.Background;
                }
            }

            // Set when the recovered auto-save was opened, so a file passed in at start-up is not
            // also opened over it.
            bool autoSaveIsOpen = false;
            // Load file if user chose to load autosave
            if (PellaRen.Properties.Settings.Default.AutoSave != ""
                &&
                PellaRen.Properties.Settings.Default.RecoverCrashData == true)
            {
                // The prompt appears only when an auto-save exists and the previous run did not
                // reach OnClosed.
                MessageBoxResult result = MessageBox.Show("A file has been recovered.  Would you like to open the recovered file before it is deleted?", "File Recovery",
                                                         MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                if (result == MessageBoxResult.Yes)
                {
                    autoSaveIsOpen = true;
                    // filePath is cleared afterwards, so the first save of recovered data asks for
                    // a location instead of reusing any path.
                    OpenFromString(PellaRen.Properties.Settings.Default.AutoSave);
                    filePath = "";
                }
            }

            // A start-up path stored in the application properties is opened only when that file
            // exists and no recovery was accepted.
            if (Application.Current.Properties["ArbitraryArgName"] != null
                && autoSaveIsOpen == false)
            {
                string openPath = Application.Current.Properties["ArbitraryArgName"].ToString();
                if (File.Exists(openPath))
                    Open(openPath, false);
            }

            // RecoverCrashData is set on every start and cleared by a clean exit (OnClosed), so the
            // next start offers recovery only after a crash.
            PellaRen.Properties.Settings.Default.RecoverCrashData = true;
            // AdjustDefaultColors calls Settings.Upgrade only while Updated is true, so after this
            // line no upgrade runs until something sets it again.
            PellaRen.Properties.Settings.Default.Updated = false;
            // Persists RecoverCrashData and Updated at once, so a crash at any later point still
            // triggers the recovery prompt at the next start.
            PellaRen.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// A clean exit clears RecoverCrashData, so the recovery prompt at the next start follows
        /// only a crash; the auto-save stays available from the menu.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            PellaRen.Properties.Settings.Default.RecoverCrashData = false;
            PellaRen.Properties.Settings.Default.Save();
            base.OnClosed(e);
        }

        /// <summary>
        /// Switches the main grid between two layouts. With debug off, SystemTabs spans both
        /// columns and the log pane is collapsed. With debug on, SystemTabs keeps column 0 and the
        /// styled log pane occupies column 1. The constructor calls this with placeholder arguments
        /// to set the initial layout.
        /// </summary>
        public void UpdateDebugMode(object sender, EventArgs e)
        {
            if (debugMode == false)
            {
                Grid.SetColumnSpan(SystemTabs, 2);
                debugSV.Visibility = Visibility.Collapsed;
            }
            else
            {
                Grid.SetColumnSpan(SystemTabs, 1);
                debugSV.Visibility = Visibility.Visible;
                debugSV.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                // The top margin of 32 keeps the pane's top edge 32 units below the top of the
                // grid cell.
                debugSV.Margin = new Thickness(0, 32, 8, 4);
                debugSV.Padding = new Thickness(8, 2, 8, 2);
                debugSV.Background = Brushes.Black;
                debugSV.Foreground = Brushes.White;
                debugSV.FontFamily = new FontFamily("Lucida Sans Typewriter");
                Grid.SetColumn(debugSV, 1);
                // A WPF element can have only one parent, so adding debugSV a second time would
                // throw. The check lets debug mode be switched on repeatedly.
                if (GridContent.Children.Contains(debugSV) == false)
                    GridContent.Children.Add(debugSV);
            }
        }

        /// <summary>
        /// Handler for the property panel's default-colour event. It copies the picker colours into
        /// the stored settings.
        /// </summary>
        public void SetDefaultColors(object sender, EventArgs e)
        {
            AdjustDefaultColors(false);
        }

        // If propertiesToColorPickers is true, the properties grid's color pickers will be updated with the values
        public void AdjustDefaultColors(bool propertiesToColorPickers)
        {
            foreach (SystemTab systemTab in this.SystemTabs.Items)
            {
                // The "as" cast gives null when a tab's expander holds anything else, and the
                // picker reads below rely on a PropertyStackPanel being there.
                PropertyStackPanel propertyStackPanel = systemTab.PropertiesExpander.Content as PropertyStackPanel;

                // Example: a picker holding #FF102030 becomes FromArgb(255, 16, 32, 48) here
                // before it is compared with the stored background colour.
                System.Drawing.Color adjustedColor = (System.Drawing.Color.FromArgb(propertyStackPanel.ColorPickerDefaultBackgroundColor.SelectedColor.A,
                                                                                  propertyStackPanel.ColorPickerDefaultBackgroundColor.SelectedColor.R,
                                                                                  propertyStackPanel.ColorPickerDefaultBackgroundColor.SelectedColor.G,
                                                                                  propertyStackPanel.ColorPickerDefaultBackgroundColor.SelectedColor.B));
                // Only a differing colour is copied, in the direction chosen by
                // propertiesToColorPickers.
                if (PellaRen.Properties.Settings.Default.BackgroundColor != adjustedColor)
                {
                    if (propertiesToColorPickers) propertyStackPanel.ColorPickerDefaultBackgroundColor.SelectedColor = System.Windows.Media.Color.FromArgb(PellaRen.Properties.Settings.Default.BackgroundColor.A,
                                                                                                                                              PellaRen.Properties.Settings.Default.BackgroundColor.R,
                                                                                                                                              PellaRen.Properties.Settings.Default.BackgroundColor.G,
                                                                                                                                              PellaRen.Properties.Settings.Default.BackgroundColor.B);
                    else PellaRen.Properties.Settings.Default.BackgroundColor = adjustedColor;
                }

                // Same compare-and-copy step for the default text font colour, reusing
                // adjustedColor.
                adjustedColor = (System.Drawing.Color.FromArgb(propertyStackPanel.ColorPickerDefaultTextFontColor.SelectedColor.A,
                                                               propertyStackPanel.ColorPickerDefaultTextFontColor.SelectedColor.R,
                                                               propertyStackPanel.ColorPickerDefaultTextFontColor.SelectedColor.G,
                                                                propertyStackPanel.ColorPickerDefaultTextFontColor.SelectedColor.B));
                if (PellaRen.Properties.Settings.Default.TextFontColor != adjustedColor)
                {
                    if (propertiesToColorPickers) propertyStackPanel.ColorPickerDefaultTextFontColor.SelectedColor = System.Windows.Media.Color.FromArgb(PellaRen.Properties.Settings.Default.TextFontColor.A,
                                                                                                                                            PellaRen.Properties.Settings.Default.TextFontColor.R,
                                                                                                                                            PellaRen.Properties.Settings.Default.TextFontColor.G,
                                                                                                                                            PellaRen.Properties.Settings.Default.TextFontColor.B);
                    else PellaRen.Properties.Settings.Default.TextFontColor = adjustedColor;
                }

                // Same step for the power source colour, which is stored as the PowerColor
                // setting.
                adjustedColor = (System.Drawing.Color.FromArgb(propertyStackPanel.ColorPickerDefaultPowerSourceColor.SelectedColor.A,
                                                                propertyStackPanel.ColorPickerDefaultPowerSourceColor.SelectedColor.R,
                                                                propertyStackPanel.ColorPickerDefaultPowerSourceColor.SelectedColor.G,
                                                                propertyStackPanel.ColorPickerDefaultPowerSourceColor.SelectedColor.B));
                if (PellaRen.Properties.Settings.Default.PowerColor != adjustedColor)
                {
                    if (propertiesToColorPickers) propertyStackPanel.ColorPickerDefaultPowerSourceColor.SelectedColor = System.Windows.Media.Color.FromArgb(PellaRen.Properties.Settings.Default.PowerColor.A,
                                                                                                                                                PellaRen.Properties.Settings.Default.PowerColor.R,
                                                                                                                                                PellaRen.Properties.Settings.Default.PowerColor.G,
                                                                                                                                                PellaRen.Properties.Settings.Default.PowerColor.B);
                    else PellaRen.Properties.Settings.Default.PowerColor = adjustedColor;
                }

                // Same step for the converter colour.
                adjustedColor = (System.Drawing.Color.FromArgb(propertyStackPanel.ColorPickerDefaultConverterColor.SelectedColor.A,
                                                                propertyStackPanel.ColorPickerDefaultConverterColor.SelectedColor.R,
                                                                propertyStackPanel.ColorPickerDefaultConverterColor.SelectedColor.G,
                                                                propertyStackPanel.ColorPickerDefaultConverterColor.SelectedColor.B));
                if (PellaRen.Properties.Settings.Default.ConverterColor != adjustedColor)
                {
                    if (propertiesToColorPickers) propertyStackPanel.ColorPickerDefaultConverterColor.SelectedColor = System.Windows.Media.Color.FromArgb(PellaRen.Properties.Settings.Default.ConverterColor.A,
                                                                                                                                              PellaRen.Properties.Settings.Default.ConverterColor.R,
                                                                                                                                              PellaRen.Properties.Settings.Default.ConverterColor.G,
                                                                                                                                              PellaRen.Properties.Settings.Default.ConverterColor.B);
                    else PellaRen.Properties.Settings.Default.ConverterColor = adjustedColor;
                }
                // Same step for the LDO colour.
                adjustedColor = (System.Drawing.Color.FromArgb(propertyStackPanel.ColorPickerDefaultLDOColor.SelectedColor.A,
                                                                propertyStackPanel.ColorPickerDefaultLDOColor.SelectedColor.R,
                                                                propertyStackPanel.ColorPickerDefaultLDOColor.SelectedColor.G,
                                                                propertyStackPanel.ColorPickerDefaultLDOColor.SelectedColor.B));
                if (PellaRen.Properties.Settings.Default.LDOColor != adjustedColor)
                {
                    if (propertiesToColorPickers) propertyStackPanel.ColorPickerDefaultLDOColor.SelectedColor = System.Windows.Media.Color.FromArgb(PellaRen.Properties.Settings.Default.LDOColor.A,
                                                                                                                                        PellaRen.Properties.Settings.Default.LDOColor.R,
                                                                                                                                        PellaRen.Properties.Settings.Default.LDOColor.G,
                                                                                                                                        PellaRen.Properties.Settings.Default.LDOColor.B);
                    else PellaRen.Properties.Settings.Default.LDOColor = adjustedColor;
                }

                // Same step for the capacitor colour.
                adjustedColor = (System.Drawing.Color.FromArgb(propertyStackPanel.ColorPickerDefaultCapacitorColor.SelectedColor.A,
                                                                propertyStackPanel.ColorPickerDefaultCapacitorColor.SelectedColor.R,
                                                                propertyStackPanel.ColorPickerDefaultCapacitorColor.SelectedColor.G,
                                                                propertyStackPanel.ColorPickerDefaultCapacitorColor.SelectedColor.B));
                if (PellaRen.Properties.Settings.Default.CapacitorColor != adjustedColor)
                {
                    if (propertiesToColorPickers) propertyStackPanel.ColorPickerDefaultCapacitorColor.SelectedColor = System.Windows.Media.Color.FromArgb(PellaRen.Properties.Settings.Default.CapacitorColor.A,
                                                                                                                                              PellaRen.Properties.Settings.Default.CapacitorColor.R,
                                                                                                                                              PellaRen.Properties.Settings.Default.CapacitorColor.G,
                                                                                                                                              PellaRen.Properties.Settings.Default.CapacitorColor.B);
                    else PellaRen.Properties.Settings.Default.CapacitorColor = adjustedColor;
                }

                // Same step for the resistor colour.
                adjustedColor = (System.Drawing.Color.FromArgb(propertyStackPanel.ColorPickerDefaultResistorColor.SelectedColor.A,
                                                                propertyStackPanel.ColorPickerDefaultResistorColor.SelectedColor.R,
                                                                propertyStackPanel.ColorPickerDefaultResistorColor.SelectedColor.G,
                                                                propertyStackPanel.ColorPickerDefaultResistorColor.SelectedColor.B));
                if (PellaRen.Properties.Settings.Default.ResistorColor != adjustedColor)
                {
                    if (propertiesToColorPickers) propertyStackPanel.ColorPickerDefaultResistorColor.SelectedColor = System.Windows.Media.Color.FromArgb(PellaRen.Properties.Settings.Default.ResistorColor.A,
                                                                                                                                              PellaRen.Properties.Settings.Default.ResistorColor.R,
                                                                                                                                              PellaRen.Properties.Settings.Default.ResistorColor.G,
                                                                                                                                              PellaRen.Properties.Settings.Default.ResistorColor.B);
                    else PellaRen.Properties.Settings.Default.ResistorColor = adjustedColor;
                }

                // Same step for the load colour.
                adjustedColor = (System.Drawing.Color.FromArgb(propertyStackPanel.ColorPickerDefaultLoadColor.SelectedColor.A,
                                                                propertyStackPanel.ColorPickerDefaultLoadColor.SelectedColor.R,
                                                                propertyStackPanel.ColorPickerDefaultLoadColor.SelectedColor.G,
                                                                propertyStackPanel.ColorPickerDefaultLoadColor.SelectedColor.B));
                if (PellaRen.Properties.Settings.Default.LoadColor != adjustedColor)
                {
                    if (propertiesToColorPickers) propertyStackPanel.ColorPickerDefaultLoadColor.SelectedColor = System.Windows.Media.Color.FromArgb(PellaRen.Properties.Settings.Default.LoadColor.A,
                                                                                                                                        PellaRen.Properties.Settings.Default.LoadColor.R,
                                                                                                                                        PellaRen.Properties.Settings.Default.LoadColor.G,
                                                                                                                                        PellaRen.Properties.Settings.Default.LoadColor.B);
                    else PellaRen.Properties.Settings.Default.LoadColor = adjustedColor;
                }

                // Same step for the net colour, the ninth and last of the set.
                adjustedColor = (System.Drawing.Color.FromArgb(propertyStackPanel.ColorPickerDefaultNetColor.SelectedColor.A,
                                                                propertyStackPanel.ColorPickerDefaultNetColor.SelectedColor.R,
                                                                propertyStackPanel.ColorPickerDefaultNetColor.SelectedColor.G,
                                                                propertyStackPanel.ColorPickerDefaultNetColor.SelectedColor.B));
                if (PellaRen.Properties.Settings.Default.NetColor != adjustedColor)
                {
                    if (propertiesToColorPickers) propertyStackPanel.ColorPickerDefaultNetColor.SelectedColor = System.Windows.Media.Color.FromArgb(PellaRen.Properties.Settings.Default.NetColor.A,
                                                                                                                                          PellaRen.Properties.Settings.Default.NetColor.R,
                                                                                                                                          PellaRen.Properties.Settings.Default.NetColor.G,
                                                                                                                                          PellaRen.Properties.Settings.Default.NetColor.B);
                    else PellaRen.Properties.Settings.Default.NetColor = adjustedColor;
                }

                // Save runs once per tab, after that tab's nine colours have been handled. Upgrade
                // runs only while the Updated setting is set.
                PellaRen.Properties.Settings.Default.Save();
                if (PellaRen.Properties.Settings.Default.Updated) PellaRen.Properties.Settings.Default.Upgrade();
            }
        }

        #endregion

        #region FileMenu_Click

        /// <summary>
        /// Adds a tab and selects it. The new ID is one more than the highest existing ID, so IDs
        /// stay unique after tabs are removed. With no tabs the ID is 1. The header number comes
        /// from the tab count instead. For example, with tabs of IDs 1 and 4 the new tab gets ID 5
        /// but the header "New Tab 3".
        /// </summary>
        public void Click_NewTab(object sender, RoutedEventArgs e)
        {
            SelectMode();

            int id = 1;
            foreach (SystemTab _systemTab in SystemTabs.Items)
            {
                if (_systemTab.ID >= id)
                    id = _systemTab.ID + 1;
            }

            SystemTab systemTab = new SystemTab(this, "New Tab " + (SystemTabs.Items.Count + 1), id);
            debugWrite("Main Button: Create New Tab " + id.ToString() + "\r\n");
            // Selecting and focusing the tab right after adding it makes it the target of later
            // toolbar and menu actions.
            SystemTabs.Items.Add(systemTab);
            SystemTabs.SelectedItem = systemTab;
            systemTab.Focus();
        }

        /// <summary>
        /// Chooses between Save and Save As. A menu item named SaveFileAsHeader, or a DockPanel key
        /// event with both Ctrl and Shift held, forces the dialog. The dialog is also shown when
        /// filePath does not name an existing file, or when it ends in "ltp2", so an imported .ltp2
        /// file is written as a new .ltp3 file rather than in place.
        /// </summary>
        public void Click_Save(object sender, RoutedEventArgs e)
        {
            
            bool saveAs = false;
            string type = sender.GetType().ToString();
            if (sender.GetType().ToString().Contains("MenuItem"))
            {
                MenuItem menuItem = sender as MenuItem;
                if (menuItem.Name == "SaveFileAsHeader")
                {
                    saveAs = true;
                }
            }
            else if (sender.GetType().ToString().Contains("DockPanel"))
            {
               
                // Both bits must be set. Ctrl alone, or Shift alone, gives an ordinary save to the
                // current path.
                if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == (ModifierKeys.Control | ModifierKeys.Shift))
                {
                        saveAs = true;
                }
                
            }
            // File.Exists("") is false, so an empty filePath never reaches the Substring check.
            // The last four characters are compared case-sensitively, so "x.LTP2" does not match.
            if(File.Exists(filePath) == false || saveAs == true || filePath.Substring(filePath.Length - 4, 4) == "ltp2"){
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            // Creates an "ltp3" folder under the user's Documents folder when it is missing.
            string myDocs = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ltp3";
            if(System.IO.Directory.Exists(myDocs) == false) //If the folder doesn't exist - create it
            {
                System.IO.Directory.CreateDirectory(myDocs);
            }
            dlg.Filter = "ltp3 files (.ltp3)|*.ltp3|All files (*.*)|*.*";           // Filter files by extension
                Nullable<bool> result = dlg.ShowDialog();
                // On cancel, filePath is left unchanged and nothing is written.
                if (result == true)
                {
                    filePath = dlg.FileName;
                    Save(filePath, null);
                }

            }
            else if (filePath != "") Save(filePath, null);
        }

        /// <summary>
        /// Serialises every tab into one string. The string starts with a "&lt;Vers&gt;" line and
        /// any metaData lines. Each tab then adds a "&lt;Tabs&gt;" line, a "&lt;Summ&gt;" line, a
        /// "&lt;DSnn&gt;" line for each unchecked display option, and the text from SaveString for
        /// its canvas elements. A non-empty saveFilePath writes a file and marks the plan saved. An
        /// empty one stores the text in the AutoSave setting instead. Any exception shows a single
        /// warning box.
        /// </summary>
        public void Save(string saveFilePath, List<string> metaData)
        {
            try
            {
                // For example, this gives "<Vers> V3.0 1.0.0\r\n" with the current version field.
                string systemTabsString = "<Vers> " + version + "\r\n";

                if (metaData != null)
                {
                    foreach (string s in metaData)
                    {
                        systemTabsString += s + "\r\n";
                    }
                }

                foreach (SystemTab systemTab in this.SystemTabs.Items)
                {

                    // Fields are ID, canvas background and header text, for example "<Tabs> 2,
                    // #FFFFFFFF, New Tab 2". The header comes last, so commas inside it do not
                    // shift the earlier fields.
                    systemTabsString += "<Tabs> " + systemTab.ID + ", " + systemTab.systemCanvasScrollViewer.Background.ToString() + ", " + systemTab.headerLabel.Content.ToString() + "\r\n";
                    // Records the summary report's canvas position, font size and colour, in that
                    // order.
                    systemTabsString += "<Summ> " + Canvas.GetLeft(systemTab.summaryReport) + ", " + Canvas.GetTop(systemTab.summaryReport) + ", " + systemTab.summaryReport.TextBlock.FontSize.ToString() + ", " + systemTab.summaryReport.color.ToString() + "\r\n";

                    PropertyStackPanel propertyStackPanel = systemTab.PropertiesExpander.Content as PropertyStackPanel;
                    // Each flag is written only when its box is explicitly unchecked. A checked or
                    // null box writes nothing. DS01 to DS07 follow the order of the seven boxes
                    // here.
                    if (propertyStackPanel.CheckBoxSymbolVisibility.IsChecked.HasValue) if (propertyStackPanel.CheckBoxSymbolVisibility.IsChecked == false) systemTabsString += "<DS01>\r\n";
                    if (propertyStackPanel.CheckBoxSummaryReportVisibility.IsChecked.HasValue) if (propertyStackPanel.CheckBoxSummaryReportVisibility.IsChecked == false) systemTabsString += "<DS02>\r\n";
                    if (propertyStackPanel.CheckBoxConverterEfficiency.IsChecked.HasValue) if (propertyStackPanel.CheckBoxConverterEfficiency.IsChecked == false) systemTabsString += "<DS03>\r\n";
                    if (propertyStackPanel.CheckBoxConverterPloss.IsChecked.HasValue) if (propertyStackPanel.CheckBoxConverterPloss.IsChecked == false) systemTabsString += "<DS04>\r\n";
                    if (propertyStackPanel.CheckBoxConverterInput.IsChecked.HasValue) if (propertyStackPanel.CheckBoxConverterInput.IsChecked == false) systemTabsString += "<DS05>\r\n";
                    if (propertyStackPanel.CheckBoxConverterOutput.IsChecked.HasValue) if (propertyStackPanel.CheckBoxConverterOutput.IsChecked == false) systemTabsString += "<DS06>\r\n";
                    if (propertyStackPanel.CheckBoxWarning.IsChecked.HasValue) if (propertyStackPanel.CheckBoxWarning.IsChecked == false) systemTabsString += "<DS07>\r\n";

                    // Every canvas child must be a BaseUIElement. Any other child makes Cast
                    // throw, and the catch below shows the save warning.
                    systemTabsString += SaveString(systemTab.systemCanvas.Children.Cast<BaseUIElement>().ToList());
                }

                // save if regular save
                if (saveFilePath != "")
                {
                    // The dialog is never shown. It only supplies OpenFile for the path set in
                    // FileName.
                    Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                    dlg.FileName = saveFilePath;
                    // The title comes from filePath rather than saveFilePath. Any ".ltp3" is
                    // stripped case-insensitively and then added back in lower case. For example,
                    // "C:\plans\Plan.LTP3" gives "[Plan.ltp3]", and "C:\plans\Plan" also gives
                    // "[Plan.ltp3]".
                    if (filePath != "")
                    {
                        string fileName = filePath.Remove(0, filePath.LastIndexOf("\\") + 1);
                        int extensionIndex = fileName.LastIndexOf(".ltp3", StringComparison.OrdinalIgnoreCase);
                        if (extensionIndex >= 0) fileName = fileName.Remove(extensionIndex, 5);
                        this.Title = windowTitle + " - [" + fileName + ".ltp3]";
                    }

                    // A missing target gets its folder and an empty file created first, so the
                    // open below has a file to write to.
                    if (!File.Exists(saveFilePath))
                    {
                        // Open file for saving
                        Directory.CreateDirectory(saveFilePath.Remove(saveFilePath.LastIndexOf("\\")));
                        FileStream stream = File.Create(saveFilePath);
                        stream.Close();
                    }
                    Stream saveStream = dlg.OpenFile();
                    // Save system tab data to file
                    StreamWriter streamWriter = new StreamWriter(saveStream);
                    streamWriter.Write(systemTabsString);
                    streamWriter.Close();
                    // Only file saves mark the plan as current. An auto-save to settings leaves
                    // saveIsCurrent unchanged.
                    saveIsCurrent = true;
                }
                else
                {
                    // The whole plan text is kept in user settings. At the next start it is
                    // offered for recovery through OpenFromString, and the Recover menu entry is
                    // enabled.
                    PellaRen.Properties.Settings.Default.AutoSave = systemTabsString;

                    PellaRen.Properties.Settings.Default.Save();
                }
            }
            catch { System.Windows.MessageBox.Show("An error occurred while saving.", "Warning",
                                                     MessageBoxButton.OK, MessageBoxImage.Exclamation); }
            // Focus returns to the tab control after a file save, an auto-save or an error.
            SystemTabs.Focus();
        }

        #endregion
    }
}
